// Stand-in for the NGUI widgets the game's scripts use (not NGUI itself; nothing is drawn): labels,
// sprites, sliders that notify their receiver when moved, and inputs that send their text when
// submitted.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UISprite : MonoBehaviour
{
	public Color color = Color.white;
}

public class UISlider : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";
	private float rawValue = 1f;

	/// <summary>Kept within 0 and 1; a change is sent to eventReceiver's functionName with the new value.</summary>
	public float sliderValue
	{
		get { return rawValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == rawValue) return;
			rawValue = v;
			if (eventReceiver != null && !string.IsNullOrEmpty(functionName)) eventReceiver.SendMessage(functionName, v);
		}
	}
}

public class UIInput : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName = "OnSubmit";
	public string text = string.Empty;

	/// <summary>What the return key does: the text goes to eventReceiver's functionName.</summary>
	public void Submit()
	{
		if (eventReceiver != null) eventReceiver.SendMessage(functionName, text);
	}
}
