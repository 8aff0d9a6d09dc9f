// Stand-in for Unity's Input and Time, fed by whoever drives the player loop.
namespace UnityEngine
{
	public enum KeyCode { None, Return, Escape, Space }

	public static class Input
	{
		static bool held, wasHeld;
		static KeyCode pressed;

		public static Vector3 mousePosition { get; private set; }

		public static int touchCount => 0;

		public static bool GetButton(string buttonName) => buttonName == "Fire1" && held;

		public static bool GetButtonDown(string buttonName) => GetButton(buttonName) && !wasHeld;

		public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == pressed;

		// The mouse for the coming frames, in screen pixels, with its left button down or up.
		public static void SetMouse(Vector3 position, bool buttonDown)
		{
			mousePosition = position;
			held = buttonDown;
		}

		// Down in the coming frame only.
		public static void PressKey(KeyCode key)
		{
			pressed = key;
		}

		internal static void EndFrame()
		{
			wasHeld = held;
			pressed = KeyCode.None;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;

		public static float time => (float)PlayerLoop.now;

		public static float deltaTime => PlayerLoop.Step * timeScale;
	}
}
