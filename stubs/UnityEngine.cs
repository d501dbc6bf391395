// A plain stand-in for the Unity engine, with what src/, the example and the tests call. It draws nothing.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
	}

	public class SerializeField : System.Attribute { }

	public class MonoBehaviour : Object {
		// Calls the script's own method of that name, as Unity calls Awake, OnPostRender and OnDestroy.
		public void SendMessage(string methodName) {
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class Animator : Object {
		private readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) => _bools[name] = value;

		public bool GetBool(string name) => _bools.TryGetValue(name, out bool value) && value;
	}

	public class Sprite : Object { }

	public class Material : Object { }

	public class Camera : Object { }

	public class RenderTexture : Object { }

	public struct LayerMask {
		public int value;
	}

	public static class Graphics {
		// What Blit drew last; a null destination is the screen.
		public static (RenderTexture source, RenderTexture destination, Material material, int pass) LastBlit;

		public static void Blit(RenderTexture source, RenderTexture dest, Material mat, int pass) {
			LastBlit = (source, dest, mat, pass);
		}
	}
}

namespace UnityEngine.UI {
	public class Button : Object {
		public bool interactable = true;
	}

	public class Image : Object {
		public Sprite sprite;
	}
}
