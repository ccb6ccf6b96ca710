// A small working replacement for the CnControls asset: virtual axes, and a joystick whose stick
// the host drags by the pointer's offset.
using System.Collections.Generic;
using UnityEngine;

namespace CnControls
{
	public static class CnInputManager
	{
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }
	}

	public class SimpleJoystick : MonoBehaviour
	{
		RectTransform stick;
		Vector2 rest;
		float range;

		public void Awake()
		{
			stick = transform.FindChild("Stick").GetComponent<RectTransform>();
			rest = stick.anchoredPosition;
			range = transform.FindChild("JoystickBase").GetComponent<RectTransform>().sizeDelta.x / 2;
			OnPointerUp();
		}

		public void OnDrag(Vector2 offset)
		{
			if (offset.magnitude > range)
				offset = offset * (range / offset.magnitude);
			stick.anchoredPosition = rest + offset;
			CnInputManager.axes["Horizontal"] = offset.x / range;
			CnInputManager.axes["Vertical"] = offset.y / range;
		}

		public void OnPointerUp() { OnDrag(Vector2.zero); }
	}
}
