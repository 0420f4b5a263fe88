// Stand-in for the Unity engine (not the engine itself): Time, Screen and Input, all set by the host
// program, and the mouse messages that the engine sends to the collider under the mouse.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { None, LeftControl }

	public static class Time
	{
		public static float deltaTime = 1f / 30f;
		public static float time;
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		/// <summary>The "Mouse ScrollWheel" axis, set by the host for one frame.</summary>
		public static float scrollWheel;
		private static Vector3 lastMousePosition;
		private static Vector3 mouseDelta;
		private static HashSet<string> held = new HashSet<string>();
		private static HashSet<string> pressed = new HashSet<string>();
		private static HashSet<string> released = new HashSet<string>();
		private static Collider hovered;
		private static Collider mouseDownOn;

		/// <summary>The host presses and releases keys, buttons ("Jump", "Fire2"), cInput actions and the mouse buttons ("mouse0").</summary>
		public static void Press(string key)
		{
			if (held.Add(key)) pressed.Add(key);
		}

		public static void Release(string key)
		{
			if (held.Remove(key)) released.Add(key);
		}

		internal static void Reset()
		{
			held.Clear();
			pressed.Clear();
			released.Clear();
			hovered = null;
			mouseDownOn = null;
			mousePosition = lastMousePosition = mouseDelta = Vector3.zero;
			scrollWheel = 0f;
		}

		internal static void BeginFrame()
		{
			mouseDelta = mousePosition - lastMousePosition;
			lastMousePosition = mousePosition;
		}

		internal static void EndFrame()
		{
			pressed.Clear();
			released.Clear();
			scrollWheel = 0f;
		}

		public static bool GetKey(string key) { return held.Contains(key); }
		public static bool GetKeyDown(string key) { return pressed.Contains(key); }
		public static bool GetKeyUp(string key) { return released.Contains(key); }
		public static bool GetKey(KeyCode key) { return GetKey(key.ToString()); }
		public static bool GetKeyUp(KeyCode key) { return GetKeyUp(key.ToString()); }
		public static bool GetButton(string button) { return GetKey(button); }
		public static bool GetMouseButton(int button) { return GetKey("mouse" + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown("mouse" + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp("mouse" + button); }

		/// <summary>"Mouse X" and "Mouse Y" are the mouse's move since the last frame, in pixels; "Mouse ScrollWheel" the wheel's turn.</summary>
		public static float GetAxis(string axis)
		{
			if (axis == "Mouse X") return mouseDelta.x;
			if (axis == "Mouse Y") return mouseDelta.y;
			if (axis == "Mouse ScrollWheel") return scrollWheel;
			return 0f;
		}

		/// <summary>OnMouseEnter/Over/Exit go to the collider under the mouse, OnMouseDown/Drag/Up to the one pressed.</summary>
		internal static void SendMouseEvents()
		{
			Collider hit = null;
			Camera cam = Camera.main;
			if (cam != null)
			{
				RaycastHit info;
				Ray ray = cam.ScreenPointToRay(mousePosition);
				if (Physics.Raycast(ray.origin, ray.direction, out info)) hit = info.collider;
			}
			if (hovered != hit)
			{
				if (hovered != null) hovered.gameObject.SendMessage("OnMouseExit");
				if (hit != null) hit.gameObject.SendMessage("OnMouseEnter");
				hovered = hit;
			}
			if (hit != null) hit.gameObject.SendMessage("OnMouseOver");
			if (GetMouseButtonDown(0) && hit != null)
			{
				mouseDownOn = hit;
				hit.gameObject.SendMessage("OnMouseDown");
			}
			if (mouseDownOn != null && GetMouseButton(0)) mouseDownOn.gameObject.SendMessage("OnMouseDrag");
			if (mouseDownOn != null && GetMouseButtonUp(0))
			{
				mouseDownOn.gameObject.SendMessage("OnMouseUp");
				mouseDownOn = null;
			}
		}
	}
}
