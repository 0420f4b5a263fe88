/*
 * Every frame fills each morale bar from the population's average discontent: nine per-goal bars
 * and one overall bar, whose entry objects come from the sibling MoraleGraphController.
 * Discontentment is divided by 100 to get a slider fraction, so a value of 50 shows as a half-full
 * bar.
 */
using UnityEngine;

public class MoraleBarGraph : MonoBehaviour 
{
	MoraleGraphController graphController;
	
	void Start () 
	{	
		// The graph controller must sit on the same GameObject; Update reads its entries through
		// this reference.
		graphController = GetComponent<MoraleGraphController>();
	}
	
	void OnEnable () 
	{	
	}
	
	void Update () 
	{		
		SetBar(graphController.EatEntry, Population.instance.AverageDiscontent.GetGoal<PersonGoal.Goals.EatGoal>());
		SetBar(graphController.HealEntry, Population.instance.AverageDiscontent.GetGoal<PersonGoal.Goals.HealGoal>());
		SetBar(graphController.SleepEntry, Population.instance.AverageDiscontent.GetGoal<PersonGoal.Goals.SleepGoal>());
		SetBar(graphController.UrinateEntry, Population.instance.AverageDiscontent.GetGoal<PersonGoal.Goals.UrinateGoal>());
		SetBar(graphController.RelaxEntry, Population.instance.AverageDiscontent.GetGoal<PersonGoal.Goals.RelaxGoal>());
		SetBar(graphController.ShowerEntry, Population.instance.AverageDiscontent.GetGoal<PersonGoal.Goals.ShowerGoal>());
		SetBar(graphController.EntertainEntry, Population.instance.AverageDiscontent.GetGoal<PersonGoal.Goals.EntertainGoal>());
		SetBar(graphController.SocializeEntry, Population.instance.AverageDiscontent.GetGoal<PersonGoal.Goals.SocializeGoal>());
		SetBar(graphController.WorkEntry, Population.instance.AverageDiscontent.GetGoal<PersonGoal.Goals.WorkGoal>());
		SetBar(graphController.AverageEntry, Population.instance.AverageDiscontent.TotalDiscontentment/100f);
	}
	
	void SetBar(GameObject moraleEntry, PersonGoal goal)
	{
		SetBar(moraleEntry, goal.Discontentment/100f);
	}
	
	void SetBar(GameObject moraleEntry, float scalar)
	{
		// Each entry needs a child named "Progress Bar" carrying a UISlider.
		moraleEntry.transform.FindChild("Progress Bar").GetComponent<UISlider>().sliderValue = scalar;
	}
}
