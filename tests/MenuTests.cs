using System;
using UnityEngine;
using Xunit;

// Everyplay's state is static, as the SDK's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests {
	private readonly Program _scene;

	public MenuTests() {
		// Reset must come before new Program, because the constructor sends Awake, and Awake reads
		// Everyplay's states and subscribes again; otherwise handlers and recording state from an
		// earlier test would remain.
		Everyplay.Reset();
		_scene = new Program();
	}

	[Fact]
	public void MenuShowsHidesAndCloses() {
		_scene.Do("show");
		Assert.True(_scene.Animator.GetBool("Show"));
		_scene.Do("hide");
		Assert.False(_scene.Animator.GetBool("Show"));
		_scene.Do("show");
		_scene.Do("close");
		Assert.False(_scene.Animator.GetBool("Show"));
	}

	[Theory, InlineData("videos", "videos"), InlineData("share", "sharing")]
	public void ButtonsOpenEveryplayViews(string command, string view) {
		_scene.Do(command);
		Assert.Equal(view, Everyplay.OpenView);
	}

	[Fact]
	public void FaceCamAsksForPermissionThenStartsAndStops() {
		// Pressing facecam only requests permission; the session starts once "allow" arrives, and
		// the third press starts it without another answer because permission is already granted.
		_scene.Do("facecam");
		_scene.Do("allow");
		Assert.Equal("FaceCamOn", _scene.FaceCamImage.sprite.name);
		_scene.Do("facecam");
		Assert.Equal("FaceCamOff", _scene.FaceCamImage.sprite.name);
		_scene.Do("facecam");
		Assert.True(Everyplay.FaceCamIsSessionRunning());
	}

	[Fact]
	public void FaceCamStartsNeitherOnADenialNorOnAGrantItDidNotAskFor() {
		// A grant nobody requested starts nothing, and a denial after a real request starts
		// nothing either.
		_scene.Do("allow");
		Assert.False(Everyplay.FaceCamIsSessionRunning());
		_scene.Do("deny");
		_scene.Do("facecam");
		_scene.Do("deny");
		Assert.False(Everyplay.FaceCamIsSessionRunning());
	}

	[Fact]
	public void RecordingStartsStopsAndResumesWhereSupported() {
		int starts = 0;
		// Counting starts shows that pressing record while paused resumes instead of starting
		// again: only StartRecording raises the event, so a count of 1 holds.
		Everyplay.RecordingStarted += () => starts++;
		// Before "ready" reports support, the record press leaves recording off.
		_scene.Do("record");
		Assert.False(Everyplay.IsRecording());
		_scene.Do("ready");
		_scene.Do("record");
		_scene.Do("pause");
		_scene.Do("record");
		Assert.True(Everyplay.IsRecording() && starts == 1);
		_scene.Do("record");
		Assert.False(Everyplay.IsRecording());
	}

	[Fact]
	public void AwakeReadsEveryplaysStates() {
		// The states are set before the scene exists, so only Awake can have set both On sprites
		// and the interactable flags.
		Everyplay.SetRecordingSupported(true);
		Everyplay.StartRecording();
		Everyplay.FaceCamStartSession();
		var scene = new Program();
		Assert.True(scene.FaceCamButton.interactable && scene.RecordingButton.interactable);
		Assert.Equal("FaceCamOn RecordingOn", scene.FaceCamImage.sprite.name + " " + scene.RecordingImage.sprite.name);
	}

	[Fact]
	public void ButtonsFollowEventsUntilDestroyed() {
		_scene.Do("ready");
		_scene.Do("record");
		Assert.True(_scene.RecordingButton.interactable);
		_scene.Do("facecam");
		// After OnDestroy, "unready", the granted permission and the session and recording events
		// all go unhandled: the button stays interactable, no session starts, and the sprites stay
		// as they were.
		_scene.Menu.SendMessage("OnDestroy");
		_scene.Do("unready");
		_scene.Do("allow");
		Assert.False(Everyplay.FaceCamIsSessionRunning());
		Everyplay.StopRecording();
		Everyplay.FaceCamStartSession();
		Assert.True(_scene.RecordingButton.interactable);
		Assert.Equal("FaceCamOff RecordingOn", _scene.FaceCamImage.sprite.name + " " + _scene.RecordingImage.sprite.name);
	}

	[Fact]
	public void LastCameraBlitsItsTextureToTheScreen() {
		_scene.Do("render");
		Assert.Equal((_scene.LastCamera._sourceRenderTexture, null, _scene.Material, 0), Graphics.LastBlit);
	}

	[Fact]
	public void ChecksStopNullAndBadValues() {
		var sprite = new Sprite();
		Check.Null(sprite);
		Assert.Throws<ArgumentNullException>(() => Check.Null(null));
		Check.Array(new[] { sprite, sprite }, 2);
		// With true, two sprites pass a count of 1 while one sprite fails a count of 2; without
		// it, the length must equal the count and a null element fails.
		Check.Array(new[] { sprite, sprite }, 1, true);
		Assert.Throws<ArgumentNullException>(() => Check.Array(null, 0));
		Assert.Throws<ArgumentException>(() => Check.Array(new[] { sprite, sprite }, 1));
		Assert.Throws<ArgumentException>(() => Check.Array(new[] { sprite }, 2, true));
		Assert.Throws<ArgumentException>(() => Check.Array(new[] { sprite, null }, 2));
		Check.LayerMask(new LayerMask { value = 1 });
		Assert.Throws<ArgumentException>(() => Check.LayerMask(new LayerMask()));
		Check.Zero(1);
		Assert.Throws<ArgumentException>(() => Check.Zero(0));
		Check.String("s");
		Assert.Throws<ArgumentException>(() => Check.String(""));
	}

	[Fact]
	public void ScriptWithAnUnassignedFieldStopsInAwake() {
		// _material is never loaded, so Awake stops with ArgumentNullException.
		var camera = new LastCamera { _camera = new Camera() };
		Assert.Throws<ArgumentNullException>(() => camera.SendMessage("Awake"));
	}
}
