// Stand-in for UnityEngine.Input, Touch, TouchPhase and KeyCode (Unity engine): input the host sets for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Only these keys exist here, though Unity's KeyCode has many more; these members keep Unity's
	/// numeric values.
	/// </summary>
	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Menu = 319 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
		public int tapCount { get; set; }

		public Touch(int fingerId, Vector2 position, TouchPhase phase, int tapCount)
		{
			this.fingerId = fingerId;
			this.position = position;
			this.phase = phase;
			this.tapCount = tapCount;
		}
	}

	public static class Input
	{
		static Touch[] touchList = new Touch[0];
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		static readonly HashSet<int> mouseDown = new HashSet<int>();

		public static Vector3 acceleration { get; set; }
		public static int touchCount { get { return touchList.Length; } }
		public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return mouseDown.Contains(button); }

		public static void SetTouches(params Touch[] touches) { touchList = touches ?? new Touch[0]; }
		public static void SetKeyDown(KeyCode key) { keysDown.Add(key); }
		public static void SetKeyUp(KeyCode key) { keysUp.Add(key); }
		public static void SetMouseButtonDown(int button) { mouseDown.Add(button); }

		internal static void Clear()
		{
			touchList = new Touch[0];
			keysDown.Clear();
			keysUp.Clear();
			mouseDown.Clear();
		}

		internal static void Reset()
		{
			Clear();
			acceleration = default(Vector3);
		}
	}
}
