// Stand-in for the Unity engine: rendering, animation, GUI, input, time and logging. Nothing is drawn
// or animated; each part keeps the state the scripts set, for the host to read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color;
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class MeshRenderer : Renderer { }

	public class Animation : Behaviour
	{
		string playing;

		/// <summary>Records the clip now playing.</summary>
		public bool Play(string animation) { playing = animation; return true; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	/// <summary>A screen-space image; pixelInset is its rectangle in screen pixels.</summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(new Vector2(screenPosition.x, screenPosition.y)); }
	}

	public enum ScaleMode {ScaleToFit};

	public static class GUI
	{
		public static Matrix4x4 matrix;
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class PlayerPrefs
	{
		/// <summary>Nothing is saved in this stand-in, so there is nothing to delete.</summary>
		public static void DeleteAll() { }
	}

	public enum KeyCode {UpArrow,DownArrow,Space};
	public enum TouchPhase {Began,Moved,Stationary,Ended,Canceled};

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Read by the scripts; the Set calls are the host's, and a change shows from the next frame.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static bool mouseHeld, mouseDown, mouseUp;
		static readonly List<Touch> touches = new List<Touch>();

		public static bool multiTouchEnabled { get; set; }
		public static Vector3 mousePosition { get; private set; }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed && held.Add(key)) down.Add(key);
			if (!pressed && held.Remove(key)) up.Add(key);
		}

		/// <summary>The left button, at a screen pixel counted from the bottom left.</summary>
		public static void SetMouseButton(bool pressed, Vector3 position)
		{
			mousePosition = position;
			if (pressed == mouseHeld) return;
			mouseHeld = pressed;
			if (pressed) mouseDown = true; else mouseUp = true;
		}

		/// <summary>One finger; after a frame it stands still until it moves or ends, and an ended one is gone.</summary>
		public static void SetTouch(int fingerId, TouchPhase phase, Vector2 position)
		{
			touches.RemoveAll(t => t.fingerId == fingerId);
			touches.Add(new Touch { fingerId = fingerId, phase = phase, position = position });
		}

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
			mouseDown = mouseUp = false;
			touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < touches.Count; i++)
				touches[i] = new Touch { fingerId = touches[i].fingerId, phase = TouchPhase.Stationary, position = touches[i].position };
		}

		internal static void Clear()
		{
			EndFrame();
			held.Clear();
			touches.Clear();
			mouseHeld = false;
		}
	}
}
