// Stand-in for the iTween tweening library (not the library itself): MoveTo moves an object to a
// position over the frames of its "time", with the named ease.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutExpo, easeOutBounce, easeOutBack }

	private Vector3 from;
	private Vector3 to;
	private float time = 1f;
	private float elapsed;
	private bool isLocal;
	/// <summary>
	/// This stub eases linearly by default, while iTween's own default ease is easeOutExpo.
	/// </summary>
	private EaseType ease = EaseType.linear;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>A new move replaces the one the object was making.</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		foreach (iTween old in target.GetComponents<iTween>()) Destroy(old);
		iTween tween = target.AddComponent<iTween>();
		tween.isLocal = args.ContainsKey("isLocal") && (bool)args["isLocal"];
		tween.from = tween.isLocal ? target.transform.localPosition : target.transform.position;
		tween.to = (Vector3)args["position"];
		if (args.ContainsKey("time")) tween.time = Convert.ToSingle(args["time"]);
		// Here easetype must already be an EaseType, whereas iTween also accepts the curve's name
		// as a string.
		if (args.ContainsKey("easetype")) tween.ease = (EaseType)args["easetype"];
	}

	private void Update()
	{
		elapsed += Time.deltaTime;
		float t = Mathf.Clamp01(elapsed / time);
		Vector3 p = from + (to - from) * Ease(t);
		if (isLocal) transform.localPosition = p;
		else transform.position = p;
		if (t >= 1f) Destroy(this);
	}

	private float Ease(float t)
	{
		switch (ease)
		{
			case EaseType.easeOutExpo:
				return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
			case EaseType.easeOutBack:
				float s = 1.70158f;
				t -= 1f;
				return t * t * ((s + 1f) * t + s) + 1f;
			case EaseType.easeOutBounce:
				if (t < 1f / 2.75f) return 7.5625f * t * t;
				if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
				if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
				t -= 2.625f / 2.75f;
				return 7.5625f * t * t + 0.984375f;
			default:
				return t;
		}
	}
}
