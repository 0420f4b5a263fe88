/*
 * Keeps the fuel and ration sliders, which share one storage capacity, from summing past 1: when
 * one slider changes and the total exceeds 1, the other is cut to the remainder.
 */
using UnityEngine;

public class SupplyBalancer : MonoBehaviour {

    public GameObject FuelSlider;
    public GameObject RationSlider;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnFuelChange() {
        // For example, raising fuel to 0.7 with rations at 0.5 sets rations to 0.3.
        if (1f < RationSlider.GetComponent<UISlider>().sliderValue + FuelSlider.GetComponent<UISlider>().sliderValue) {
            RationSlider.GetComponent<UISlider>().sliderValue = 1f - FuelSlider.GetComponent<UISlider>().sliderValue;
        }
    }
    void OnRationChange() {
        if (1f < RationSlider.GetComponent<UISlider>().sliderValue + FuelSlider.GetComponent<UISlider>().sliderValue) {
            FuelSlider.GetComponent<UISlider>().sliderValue = 1f - RationSlider.GetComponent<UISlider>().sliderValue;
        }
    }
}
