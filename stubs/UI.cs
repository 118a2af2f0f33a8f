// A stand-in for the Unity engine's UI, event system and TextMesh Pro, not the engine: the fields
// src/ sets, and which pointers are over UI.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Slider : Component
	{
		public float value;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		public static EventSystem current;

		// The pointers (finger ids) that the host marks as over a UI element.
		public readonly HashSet<int> pointersOverUI = new HashSet<int>();

		void Awake() => current = this;

		public bool IsPointerOverGameObject(int pointerId) => pointersOverUI.Contains(pointerId);
	}
}

namespace TMPro
{
	public class TextMeshProUGUI : UnityEngine.Component
	{
		public string text;
	}
}
