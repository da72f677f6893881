// Stand-in for the Unity engine (not Unity itself): the UnityEngine.UI components the scripts use.
// An input field or slider may carry the handler its level wires to its change; a button carries
// the name of the handler it calls on its target script.
using System;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
		public Color color = Color.black;
	}

	public class Image : Component
	{
		public Sprite sprite;
	}

	public class InputField : Component
	{
		public string text = "";
		public Action onValueChange;
	}

	public class Slider : Component
	{
		public float value;
		public Action onValueChanged;
	}

	public class Button : Component
	{
		public MonoBehaviour target;
		public string handler;
		public void Press() => Engine.Call(target, handler);
	}
}
