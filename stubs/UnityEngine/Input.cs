// Stand-in for the Unity engine: Input (keys set by the host for the coming frame; no touches, the mouse at (0, 0)), Touch, TouchPhase, KeyCode.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Input {
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly Touch[] touches = new Touch[0];

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static Vector3 mousePosition { get; }

		// Host-facing: GetKeyDown is true during the next frame, the key stays held until ReleaseKey.
		public static void PressKey(KeyCode k) { pressed.Add(k); held.Add(k); }
		// Host-facing: GetKeyUp is true during the next frame.
		public static void ReleaseKey(KeyCode k) { released.Add(k); held.Remove(k); }

		internal static void BeginFrame() {
			down.Clear(); down.UnionWith(pressed); pressed.Clear();
			up.Clear(); up.UnionWith(released); released.Clear();
		}
		internal static void Clear() {
			held.Clear(); pressed.Clear(); released.Clear(); down.Clear(); up.Clear();
		}
	}

	public struct Touch {
		public int fingerId { get; }
		public Vector2 position { get; }
		public TouchPhase phase { get; }
	}

	public enum TouchPhase { Began = 0, Moved = 1, Ended = 3, Canceled = 4 }

	public enum KeyCode {
		Return = 13, Space = 32,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276
	}
}
