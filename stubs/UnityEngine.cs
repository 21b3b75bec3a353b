// Stand-in for the Unity engine: only what Store.cs and the start call; the scene is a list of
// objects, and example/Program.cs plays the engine's loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 { x = v.x, y = v.y }; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public struct Color {
		public float a;
	}

	public enum KeyCode { Escape }

	public static class Screen {
		/// <summary>
		/// Fixed to 1280 by 720 here, whereas Unity reports the real screen size.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public static class Time {
		/// <summary>
		/// A settable fixed step here; Unity's deltaTime is read-only and measured each frame.
		/// </summary>
		public static float deltaTime = 1f / 60;
	}

	/// <summary>Set by the start: the mouse button held and the back key pressed this frame.</summary>
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseHeld, escapeDown;
		/// <summary>
		/// Any button number reads the same held flag in this stub, unlike Unity, which reports
		/// each button separately.
		/// </summary>
		public static bool GetMouseButton (int button) { return mouseHeld; }
		/// <summary>
		/// Any key reads the same flag here, unlike Unity, which checks the key it is given.
		/// </summary>
		public static bool GetKeyDown (KeyCode key) { return escapeDown; }
	}

	public static class Application {
		public static void LoadLevel (string name) {
			GameObject.scene.Clear ();
			Console.WriteLine ("LoadLevel " + name);
		}
		public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); }
	}

	/// <summary>Saved values, in memory; an unset key gives "" and 0.</summary>
	public static class PlayerPrefs {
		static Hashtable saved = new Hashtable ();
		public static void SetInt (string key, int value) { saved [key] = value; }
		public static void SetString (string key, string value) { saved [key] = value; }
		public static int GetInt (string key) { return saved [key] is int value ? value : 0; }
		public static string GetString (string key) { return saved [key] as string ?? ""; }
		public static void DeleteAll () { saved.Clear (); }
	}

	public class GameObject {
		internal static List<GameObject> scene = new List<GameObject> ();
		public string name;
		public bool activeSelf = true;
		public Transform transform = new Transform ();
		List<Component> components = new List<Component> ();

		public GameObject (string name) { this.name = name; scene.Add (this); }
		public static GameObject Find (string name) { return scene.Find (o => o.activeSelf && o.name == name); }
		public GUITexture guiTexture { get { return (GUITexture) components.Find (c => c is GUITexture); } }
		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new () {
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public void SendMessage (string method) {
			foreach (var c in components.ToArray ())
				c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (c, null);
		}
	}

	public class Transform {
		public Vector3 position, localScale;
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class MonoBehaviour : Component { }

	public class GUITexture : Component {
		public Rect pixelInset;
		public Color color;
		/// <summary>The transform places and scales the texture in screen fractions; pixelInset adds pixels.</summary>
		public Rect GetScreenRect () {
			Vector3 p = transform.position, s = transform.localScale;
			return new Rect ((p.x - s.x / 2) * Screen.width + pixelInset.x, (p.y - s.y / 2) * Screen.height + pixelInset.y,
				s.x * Screen.width + pixelInset.width, s.y * Screen.height + pixelInset.height);
		}
	}
}
