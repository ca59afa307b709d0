// A stand-in for the Unity engine, which can't run here: only the members this project calls,
// written from those callers. Input, time and screen, which Scene (the frame driver) feeds.
namespace UnityEngine {
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		internal static bool rightButtonDown;
		internal static Touch[] touches=new Touch[0];

		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount { get { return touches.Length; } }

		public static bool GetMouseButtonDown (int button) {
			return button==1 && rightButtonDown;
		}
		public static Touch GetTouch (int index) {
			return touches[index];
		}
	}

	public static class Time {
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get; internal set; }
	}

	public static class Screen {
		public static int width { get { return 800; } }
		public static int height { get { return 600; } }
	}
}
