// Stand-in for the Unity engine, not Unity itself: renderers, text, animation, sound and the camera.
// Nothing is drawn: they keep the state the scripts set, and sound prints what would be heard.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Texture mainTexture;

		public Material(string name) { this.name = name; }

		/// <summary>
		/// The property name is ignored and mainTexture is always set, unlike Unity, where only the
		/// main texture property changes mainTexture.
		/// </summary>
		public void SetTexture(string propertyName, Texture texture) { mainTexture = texture; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = new Material[1];

		/// <summary>
		/// The shared material is returned, unlike Unity, whose renderer.material getter gives the
		/// renderer its own copy.
		/// </summary>
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public Color startColor = Color.white, endColor = Color.white;

		public void SetPosition(int index, Vector3 position) { positions[index] = position; }

		public void SetColors(Color start, Color end)
		{
			startColor = start;
			endColor = end;
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	/// <summary>Play sends the clip's event functions, which the host attaches, to its object.</summary>
	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		public string[] events = new string[0];

		public void Play()
		{
			foreach (string function in events)
				gameObject.SendMessage(function);
		}
	}

	public class AudioSource : Behaviour
	{
		public string clip;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("sound: play " + clip);
		}

		public void Stop()
		{
			if (isPlaying)
				Console.WriteLine("sound: stop " + clip);
			isPlaying = false;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, unlike Unity, where AddComponent also adds the required component.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	/// <summary>An orthographic camera looking along +z.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		private Rect? rect;

		/// <summary>The whole screen unless set.</summary>
		public Rect pixelRect
		{
			get { return rect ?? new Rect(0, 0, Screen.width, Screen.height); }
			set { rect = value; }
		}

		public static Camera main
		{
			get
			{
				// The Camera's enabled flag is not checked, unlike Unity's Camera.main, which
				// needs an enabled camera.
				GameObject found = Host.objects.Find(g => g.tag == "MainCamera" && g.active && g.GetComponent<Camera>());
				return found == null ? null : found.GetComponent<Camera>();
			}
		}

		public static Camera mainCamera { get { return main; } }

		private float UnitsPerPixel { get { return 2 * orthographicSize / pixelRect.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Rect r = pixelRect;
			Vector3 eye = transform.position;
			return new Ray(new Vector3(eye.x + (position.x - r.x - r.width / 2) * UnitsPerPixel,
				eye.y + (position.y - r.y - r.height / 2) * UnitsPerPixel, eye.z), Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Rect r = pixelRect;
			Vector3 eye = transform.position;
			return new Vector3(r.x + r.width / 2 + (position.x - eye.x) / UnitsPerPixel,
				r.y + r.height / 2 + (position.y - eye.y) / UnitsPerPixel, position.z - eye.z);
		}
	}
}
