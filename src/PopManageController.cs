/*
 * Every frame reads four sliders and writes the population's allotments, each slider's value
 * doubled; the crew slider is first scaled by the ship's population cap. It also shows the current
 * ration stock.
 */
using UnityEngine;

public class PopManageController : MonoBehaviour 
{
	public GameObject FoodSlider;
	public GameObject WaterSlider;
	public GameObject WorkSlider;
	public GameObject CrewCountSlider;
	public GameObject RationStockAmount;
	
	void Update () 
	{	
		float foodSliderValue = FoodSlider.transform.Find("Slider").GetComponent<UISlider>().sliderValue;
		float waterSliderValue = WaterSlider.transform.Find("Slider").GetComponent<UISlider>().sliderValue;
		float workSliderValue = WorkSlider.transform.Find("Slider").GetComponent<UISlider>().sliderValue;
		float crewSliderValue = CrewCountSlider.transform.Find("Slider").GetComponent<UISlider>().sliderValue;
		
		Population.instance.AllottedFoodRation = foodSliderValue * 2f;
		Population.instance.AllottedWaterRation = waterSliderValue * 2f;
		Population.instance.AllottedWorkTime = workSliderValue * 2f;
		// E.g. a slider at 0.5 with a cap of 100 gives 0.5 * 100 * 2 = 100.
		Population.instance.AllottedCrewCount = (crewSliderValue * Ship.instance.Mods.PopulationCap) * 2f;
		
		RationStockAmount.GetComponent<UILabel>().text = Population.instance.RationStock.ToString("N0");
	}
}
