using UnityEngine;

public class ProgressThumbColor : MonoBehaviour {

    public GameObject Thumb;
	
	// Update is called once per frame
	void Update () {
        // Keeps the bar colour matched to the thumb each frame.
        GetComponent<UISprite>().color = Thumb.GetComponent<UISprite>().color;
	}
}
