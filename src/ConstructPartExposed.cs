using UnityEngine;

/// <summary>
/// A ship part offering its free snaps while another part is dragged; its mesh is highlighted until
/// it goes back to idle.
/// </summary>
public class ConstructPartExposed : MonoBehaviour
{
	public const string HighlightShader = "Self-Illumin/Diffuse";

	private void OnEnable()
	{
		GetComponent<Part>().CurrentShader = Shader.Find(HighlightShader);
	}

	private void OnDisable()
	{
		GetComponent<Part>().CurrentShader = GetComponent<Part>().StartingShader;
	}

	private void Update()
	{
		if (!ConstructPartDragging.AnyPartMoving(GetComponent<Part>()))
		{
			this.enabled = false;
			GetComponent<ConstructPartIdle>().enabled = true;
		}
	}
}
