// Stand-in for the Unity engine: Input (keys, touches, mouse position set by the host for the coming frame), Touch, TouchPhase, KeyCode.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Input {
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static Touch[] nextTouches = new Touch[0], touches = new Touch[0];

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static Vector3 mousePosition { get; set; }

		// Host-facing: GetKeyDown is true during the next frame, the key stays held until ReleaseKey.
		public static void PressKey(KeyCode k) { pressed.Add(k); held.Add(k); }
		// Host-facing: GetKeyUp is true during the next frame.
		public static void ReleaseKey(KeyCode k) { released.Add(k); held.Remove(k); }
		// Host-facing: the touches of the next frame only.
		public static void SetTouches(params Touch[] t) { nextTouches = t ?? new Touch[0]; }

		internal static void BeginFrame() {
			down.Clear(); down.UnionWith(pressed); pressed.Clear();
			up.Clear(); up.UnionWith(released); released.Clear();
			touches = nextTouches;
			nextTouches = new Touch[0];
		}
		internal static void Clear() {
			held.Clear(); pressed.Clear(); released.Clear(); down.Clear(); up.Clear();
			touches = nextTouches = new Touch[0];
			mousePosition = Vector3.zero;
		}
	}

	public struct Touch {
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public enum KeyCode {
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
		Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
	}
}
