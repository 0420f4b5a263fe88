using UnityEngine;

public class GalaxyEditor : MonoBehaviour 
{
	public float previewScalar;			//Scales size of preview
	/// <summary>
	/// Only the previewer builds galaxies. Other instances forward to the object named
	/// GalaxyPreview.
	/// </summary>
	public bool IsPreviewer;			//Used in generation to determine which component valuess

	public Galaxy currGalaxy;			//The current galaxy of the component
	
	private int currSeed = 1234;		//The seed that the galaxy is using
	private GalaxyRange currType = new SpiralGalaxy();	//The type of the galaxy (galaxy range)
	
	//Reference to the galaxy editor's previewer
	public GalaxyEditor GalaxyPreviewer
	{
		// This is looked up on every access and needs an object named GalaxyPreview with a
		// GalaxyEditor.
		get{ return GameObject.Find("GalaxyPreview").GetComponent<GalaxyEditor>(); }
	}
	
	//Rotates if it's the preview
	void FixedUpdate()
	{
		if(IsPreviewer)
			transform.FindChild("GalaxyQuad").Rotate(Vector3.forward, -1*0.025f);
	}

	//Makes a preview of the galaxy type and renders it into the texture of a plane
	private void PreviewGalaxy()
	{
		// The type is compared by reference. Each SetType match creates a new instance and so
		// rebuilds, while an unmatched name keeps the old type.
		if(currGalaxy == null || currGalaxy.Seed != currSeed || currGalaxy.galaxyRange != currType)
		{
			//Make galaxy
			currGalaxy = new Galaxy(currSeed, currType);

			Texture2D tex = new Texture2D(currGalaxy.GalacticChunkHWL, currGalaxy.GalacticChunkHWL);
			// Point filtering keeps each chunk as one sharp pixel.
			tex.filterMode = FilterMode.Point;

			for(int i = 0; i < currGalaxy.GalacticChunkHWL; i ++)
			{
				for(int j = 0; j < currGalaxy.GalacticChunkHWL; j ++)
				{
					// For example, a chunk holding an average share (1/15625 of 125*125) with
					// 1,000,000 systems gives alpha 64/15625, about 0.004.
					float val = currGalaxy.StarSystemOccurance[i, j] * (currGalaxy.galaxyProperties.systemCount / Mathf.Pow(currGalaxy.GalacticChunkHWL, 2));
					Color tempColor = new Color(1, 1, 1, val);
					tex.SetPixel(i, j, tempColor);
					tex.Apply();
				}
			}
			tex.Apply();

			GameObject prevQuad = transform.FindChild("GalaxyQuad").gameObject;
			prevQuad.renderer.material.mainTexture = tex;

			prevQuad.transform.localScale = Vector3.one;
			// The quad size follows the chunk count, so the preview scales with the galaxy
			// diameter.
			prevQuad.transform.localScale *= currGalaxy.GalacticChunkHWL;
			prevQuad.transform.localScale *= previewScalar;
		}
	}
	
	public void SetSeed(string newSeed)
	{
		if(IsPreviewer)
		{
			currSeed = SL_Random.ParseSeed(newSeed);
			PreviewGalaxy();
		}
		else
		{
			GalaxyPreviewer.SetSeed(newSeed);
		}
	}
	
	public void SetType(string newType)
	{		
		if(IsPreviewer)
		{
			//Find the type with the matching string
			if(newType.ToLower() == "spiral")
			{
				currType = new SpiralGalaxy();
			}
			else if(newType.ToLower() == "elliptical")
			{
				currType = new EllipticalGalaxy();
			}
			else if(newType.ToLower() == "irregular")
			{
				currType = new IrregularGalaxy();
			}
			
			PreviewGalaxy();
		}
		else
		{
			GalaxyPreviewer.SetType(newType);
		}
	}
}
