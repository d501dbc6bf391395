// A plain stand-in for the Everyplay SDK: it records and shows nothing, but keeps its states and raises its events.
using System;

public static class Everyplay {
	public enum FaceCamPreviewOrigin { TopLeft }

	public static event Action<bool> FaceCamRecordingPermission, ReadyForRecording;
	public static event Action FaceCamSessionStarted, FaceCamSessionStopped, RecordingStarted, RecordingStopped;

	private static bool _recording, _paused, _faceCamSession, _permissionGranted, _recordingSupported;

	public static string OpenView { get; private set; }

	public static bool IsRecordingSupported() => _recordingSupported;
	public static bool FaceCamIsVideoRecordingSupported() => _recordingSupported;
	public static bool IsRecording() => _recording;
	public static bool IsPaused() => _paused;
	public static bool FaceCamIsSessionRunning() => _faceCamSession;
	public static bool FaceCamIsRecordingPermissionGranted() => _permissionGranted;

	public static void FaceCamSetPreviewOrigin(FaceCamPreviewOrigin origin) { }
	public static void FaceCamSetPreviewScaleRetina(bool retina) { }

	public static void StartRecording() {
		_recording = true;
		_paused = false;
		RecordingStarted?.Invoke();
	}

	public static void StopRecording() {
		_recording = _paused = false;
		RecordingStopped?.Invoke();
	}

	public static void PauseRecording() {
		_paused |= _recording;
		_recording = false;
	}

	public static void ResumeRecording() {
		_recording |= _paused;
		_paused = false;
	}

	public static void FaceCamStartSession() {
		_faceCamSession = true;
		FaceCamSessionStarted?.Invoke();
	}

	public static void FaceCamStopSession() {
		_faceCamSession = false;
		FaceCamSessionStopped?.Invoke();
	}

	// Only asks, as the system popup does: the player answers later.
	public static void FaceCamRequestRecordingPermission() { }

	public static void Show() => OpenView = "videos";

	public static void ShowSharingModal() => OpenView = "sharing";

	// Stands for the player answering the permission popup.
	public static void FaceCamAnswerRecordingPermission(bool granted) {
		_permissionGranted = granted;
		FaceCamRecordingPermission?.Invoke(granted);
	}

	// Stands for the device reporting whether it can record.
	public static void SetRecordingSupported(bool supported) {
		_recordingSupported = supported;
		ReadyForRecording?.Invoke(supported);
	}

	// For tests.
	public static void Reset() {
		_recording = _paused = _faceCamSession = _permissionGranted = _recordingSupported = false;
		OpenView = null;
		FaceCamRecordingPermission = ReadyForRecording = null;
		FaceCamSessionStarted = FaceCamSessionStopped = RecordingStarted = RecordingStopped = null;
	}
}
