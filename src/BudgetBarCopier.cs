using UnityEngine;

public class BudgetBarCopier : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Looks up Foreground by name every frame; mirrors its colour onto this sprite.
        GetComponent<UISprite>().color = transform.parent.FindChild("Foreground").GetComponent<UISprite>().color;
	}
}
