/*
 * Groups washing actions that share ShowerAction's behaviour: each use subtracts the allotted
 * water ration from the ship's supplies, and Scaled goal changes are multiplied by that ration.
 * BathTubs and PublicShowers differ only in their deltas.
 */
using UnityEngine;

public class ShowerActions : ActionContainer 
{
	#region action type definitions
	
	public abstract class ShowerAction : PersonAction
	{
		protected ShowerAction() : base() {}
		
		#region implemented abstract members of PersonAction
		
		public override void OnApplyAction(Person person)
		{
			// The amount taken is AllottedWaterRation, but the supply type read and written is
			// Rations, clamped at zero.
			person.ship.supplies.SetAmount(Supply.SupplyTypes.Rations,  Mathf.Max(0.0f, person.ship.supplies.GetAmount(Supply.SupplyTypes.Rations) - Population.instance.AllottedWaterRation));
		}
		
		public override bool Available(Person person)
		{
			if (Ship.instance.supplies.GetAmount(Supply.SupplyTypes.Rations) > 0.0f) return true;
			return false;
		}
		
		public override GoalManager GoalChanges(Person person)
		{
			return GoalChanges().ScaleByType(Population.instance.AllottedWaterRation);
		}

		#endregion
	}

	#endregion
	
	#region  actions

	public class BathTubs : ShowerAction
	{
		public BathTubs() : base()
		{
			ActionName = GetType().FullName;
			// With a water ration of 0.5 this yields -3 shower and -2 relax, while the +6 work
			// stays unscaled.
			GoalChanges().GetGoal<PersonGoal.Goals.ShowerGoal>().SetUrgency(-6.0f, PersonGoal.ScaledTypes.Scaled);
			GoalChanges().GetGoal<PersonGoal.Goals.RelaxGoal>().SetUrgency(-4.0f, PersonGoal.ScaledTypes.Scaled);
			GoalChanges().GetGoal<PersonGoal.Goals.WorkGoal>().SetUrgency(6.0f);
		}
	}
	
	public class PublicShowers : ShowerAction
	{
		public PublicShowers() : base()
		{
			ActionName = GetType().FullName;
			GoalChanges().GetGoal<PersonGoal.Goals.ShowerGoal>().SetUrgency(-4.0f, PersonGoal.ScaledTypes.Scaled);
			GoalChanges().GetGoal<PersonGoal.Goals.RelaxGoal>().SetUrgency(2.0f);
		}
	}

	#endregion
}
