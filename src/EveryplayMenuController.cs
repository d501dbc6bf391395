using UnityEngine;
using UnityEngine.UI;

public class EveryplayMenuController : MonoBehaviour {
	[SerializeField]
	private Animator _animator;
	[SerializeField]
	private Button _faceCamButton;
	[SerializeField]
	private Image _faceCamButtonImage;
	[SerializeField]
	private Button _recordingButton;
	[SerializeField]
	private Image _recordingButtonImage;
	[SerializeField]
	private Sprite _faceCamOnSprite;
	[SerializeField]
	private Sprite _recordingOnSprite;

	private bool _shouldStartFaceCamRecording = false;
	private Sprite _recordingOffSprite;
	private Sprite _faceCamOffSprite;

	void Awake() {
		Check.Null(_animator);
		Check.Null(_faceCamButton);
		Check.Null(_faceCamButtonImage);
		Check.Null(_recordingButton);
		Check.Null(_recordingButtonImage);
		Check.Null(_faceCamOnSprite);
		Check.Null(_recordingOnSprite);

		// Recording permission
		Everyplay.FaceCamRecordingPermission += HandleFaceCamRecordingPermission;

		// FaceCam
		Everyplay.FaceCamSessionStarted += HandleFaceCamSessionStarted;
		Everyplay.FaceCamSessionStopped += HandleFaceCamSessionStopped;

		// Recording
		Everyplay.ReadyForRecording += HandleReadyForRecording;
		Everyplay.RecordingStarted += HandleRecordingStarted;
		Everyplay.RecordingStopped += HandleRecordingStopped;

		// Check the start states of facecam and recording
		// Store buttons default sprites
		_recordingOffSprite = _recordingButtonImage.sprite;
		_faceCamOffSprite = _faceCamButtonImage.sprite;

		// Set preview size to original retina scale
		Everyplay.FaceCamSetPreviewOrigin(Everyplay.FaceCamPreviewOrigin.TopLeft);
		Everyplay.FaceCamSetPreviewScaleRetina(true);

		// FaceCam status sprites and interaction status
		_faceCamButton.interactable = Everyplay.FaceCamIsVideoRecordingSupported();
		
		_faceCamButtonImage.sprite = Everyplay.FaceCamIsSessionRunning() ? _faceCamOnSprite : _faceCamOffSprite;

		// Check Everyplay recording status and interaction capability
		_recordingButton.interactable = Everyplay.IsRecordingSupported();

		// Events only report changes, so the current state is read here in case recording is
		// already running.
		_recordingButtonImage.sprite = Everyplay.IsRecording() ? _recordingOnSprite : _recordingOffSprite;
	}

	/// <summary>
	/// Everyplay events are static, so each handler must be removed or it would keep calling into
	/// this destroyed object.
	/// </summary>
	void OnDestroy()
	{
		// Recording permission
		Everyplay.FaceCamRecordingPermission -= HandleFaceCamRecordingPermission;
		
		// FaceCam
		Everyplay.FaceCamSessionStarted -= HandleFaceCamSessionStarted;
		Everyplay.FaceCamSessionStopped -= HandleFaceCamSessionStopped;
		
		// Recording
		Everyplay.ReadyForRecording -= HandleReadyForRecording;
		Everyplay.RecordingStarted -= HandleRecordingStarted;
		Everyplay.RecordingStopped -= HandleRecordingStopped;
	}

	private void HandleRecordingStarted() {
		_recordingButtonImage.sprite = _recordingOnSprite;
	}

	private void HandleRecordingStopped() {
		_recordingButtonImage.sprite = _recordingOffSprite;
	}

	private void HandleReadyForRecording(bool enabled) {
		// This replaces the support check made in Awake with whatever Everyplay reports later.
		_recordingButton.interactable = enabled;
	}

	private void HandleFaceCamSessionStarted() {
		_faceCamButtonImage.sprite = _faceCamOnSprite;
	}

	private void HandleFaceCamSessionStopped() {
		_faceCamButtonImage.sprite = _faceCamOffSprite;
	}

	/// <summary>
	/// This is raised for any permission result, so only a request started from the FaceCam button
	/// may start a session.
	/// </summary>
	private void HandleFaceCamRecordingPermission(bool granted) {

		// Check whether we should start FaceCam recording after recording permission is granted
		if (granted && _shouldStartFaceCamRecording) {

			// Start the FaceCam recording session
			Everyplay.FaceCamStartSession();

			// The flag stays set if the session did not start, so a later grant still starts it.
			if (Everyplay.FaceCamIsSessionRunning()) {
				_shouldStartFaceCamRecording = false;
			}
		}
	}

	public void ShowMenu() {
		_animator.SetBool ("Show", true);
	}

	public void HideMenu() {
		_animator.SetBool ("Show", false);
	}

	public void CloseButtonPressed() {
		HideMenu ();
	}

	public void EveryplayVideosButtonPressed() {
		Everyplay.Show();
	}

	public void FaceCamButtonPressed() {
		if (Everyplay.FaceCamIsSessionRunning()) {
			// Clearing this stops a permission result that arrives later from restarting a session
			// the player just stopped.
			_shouldStartFaceCamRecording = false;
			// Video recording is on, so stop it
			Everyplay.FaceCamStopSession();
		} else {
			// Video recording is off, so check if we have permission to start it
			if (Everyplay.FaceCamIsRecordingPermissionGranted()) {

				// We have the permission, so start the FaceCam recording session
				Everyplay.FaceCamStartSession();
			} else {
				// We don't have the permission, so ask for it
				// Note that this will show a system popup asking for permission
				// FaceCam recording will start after the permission is given (or permission has been given already)
				_shouldStartFaceCamRecording = true;
				// The session is started in HandleFaceCamRecordingPermission once the grant
				// arrives, not here.
				Everyplay.FaceCamRequestRecordingPermission();
			}
		}
	}

	public void RecordingButtonPressed() {
		// Check if recording is supported
		if (Everyplay.IsRecordingSupported()) {
		
			// Check if Everyplay is recording
			if (Everyplay.IsRecording()) {
			
				// Recording, so stop it, save the recording and show it in sharing view
				Everyplay.StopRecording();
			}
			else {
				// A paused recording is resumed rather than restarted, which keeps the footage
				// already captured.
				if (Everyplay.IsPaused()) {
					
					// Not recording, but the paused, so resume recording
					Everyplay.ResumeRecording();
				}
				else if (!Everyplay.IsRecording())
				{
					// Not recording and not paused, so start it
					Everyplay.StartRecording();
				}
			}
		}
	}

	public void ShareButtonPressed() {
		Everyplay.ShowSharingModal();
	}
}
