// The example: does Unity's part. It builds the scene, sets the inspector fields, sends Awake, then runs commands.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The fields are public and readonly so tests can read the same Animator, buttons, images,
/// material and camera that the scripts were given, and check what Awake and each command changed.
/// </summary>
public class Program {
	public readonly EveryplayMenuController Menu = new EveryplayMenuController();
	public readonly Animator Animator = new Animator();
	public readonly Button FaceCamButton = new Button(), RecordingButton = new Button();
	/// <summary>
	/// Both images start on their Off sprites while the On sprites go only into the menu's fields,
	/// so the status line shows which sprite the menu has put on each image.
	/// </summary>
	public readonly Image FaceCamImage = new Image { sprite = new Sprite { name = "FaceCamOff" } },
		RecordingImage = new Image { sprite = new Sprite { name = "RecordingOff" } };
	public readonly Material Material = new Material { name = "BlitMaterial" };
	public readonly LastCamera LastCamera = new LastCamera {
		_camera = new Camera(), _sourceRenderTexture = new RenderTexture { name = "SceneTexture" }
	};

	public Program() {
		// Every private field must be loaded before Awake is sent; the tests show LastCamera's
		// Awake throws ArgumentNullException when _material is left unset.
		Load(Menu, "_animator", Animator);
		Load(Menu, "_faceCamButton", FaceCamButton);
		Load(Menu, "_faceCamButtonImage", FaceCamImage);
		Load(Menu, "_recordingButton", RecordingButton);
		Load(Menu, "_recordingButtonImage", RecordingImage);
		Load(Menu, "_faceCamOnSprite", new Sprite { name = "FaceCamOn" });
		Load(Menu, "_recordingOnSprite", new Sprite { name = "RecordingOn" });
		Load(LastCamera, "_material", Material);
		Menu.SendMessage("Awake");
		LastCamera.SendMessage("Awake");
	}

	private static void Load(MonoBehaviour script, string field, object value) {
		// A misspelled or public field name makes GetField return null, and SetValue then throws
		// NullReferenceException.
		script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
	}

	public string Do(string command) {
		switch (command) {
			case "show": Menu.ShowMenu(); break;
			case "hide": Menu.HideMenu(); break;
			case "close": Menu.CloseButtonPressed(); break;
			case "videos": Menu.EveryplayVideosButtonPressed(); break;
			case "share": Menu.ShareButtonPressed(); break;
			case "facecam": Menu.FaceCamButtonPressed(); break;
			case "record": Menu.RecordingButtonPressed(); break;
			// One case serves both answers: comparing the command to "allow" gives the flag, so
			// "deny" passes false.
			case "allow": case "deny": Everyplay.FaceCamAnswerRecordingPermission(command == "allow"); break;
			case "pause": Everyplay.PauseRecording(); break;
			case "ready": case "unready": Everyplay.SetRecordingSupported(command == "ready"); break;
			case "render":
				// Graphics.LastBlit holds the previous blit, so OnPostRender must run first; with
				// the loaded names this prints "blit SceneTexture to screen via BlitMaterial pass
				// 0".
				LastCamera.SendMessage("OnPostRender");
				var blit = Graphics.LastBlit;
				return $"blit {blit.source.name} to {blit.destination?.name ?? "screen"} via {blit.material.name} pass {blit.pass}";
			default: return "unknown command: " + command;
		}
		// An Animator bool never set reads false, and a null OpenView prints "none".
		return $"shown {Animator.GetBool("Show")}; facecam {FaceCamImage.sprite.name} interactable {FaceCamButton.interactable}; "
			+ $"recording {RecordingImage.sprite.name} interactable {RecordingButton.interactable}; view {Everyplay.OpenView ?? "none"}";
	}

	static void Main() {
		var scene = new Program();
		// Input ends when ReadLine returns null; trimming lets " show " match "show".
		for (string line; (line = System.Console.ReadLine()) != null;) {
			System.Console.WriteLine(scene.Do(line.Trim()));
		}
		// The menu stops following Everyplay events only after OnDestroy, which runs once input is
		// exhausted.
		scene.Menu.SendMessage("OnDestroy");
	}
}
