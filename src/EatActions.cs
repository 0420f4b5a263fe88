/*
 * Groups eating actions that share EatAction's behaviour: each use subtracts the population's
 * allotted food ration from the ship's Rations supply and scales its Scaled goal changes by that
 * same ration. DiningHall and Cafeteria differ only in their goal deltas.
 */
using UnityEngine;

public class EatActions : ActionContainer 
{
	#region action type definitions

	public abstract class EatAction : PersonAction
	{
		protected EatAction() : base() {}

		#region implemented abstract members of PersonAction

		public override void OnApplyAction(Person person)
		{
			// Clamps at zero, so 0.3 rations left with an allotment of 0.5 become 0, not -0.2.
			Ship.instance.supplies.SetAmount(Supply.SupplyTypes.Rations, Mathf.Max(0.0f, Ship.instance.supplies.GetAmount(Supply.SupplyTypes.Rations) - Population.instance.AllottedFoodRation));
		}
		
		public override bool Available(Person person)
		{
			if (Ship.instance.supplies.GetAmount(Supply.SupplyTypes.Rations) > 0.0f) return true;
			return false;
		}

		public override GoalManager GoalChanges(Person person)
		{
			// ScaleByType builds a new manager, so the stored template is never changed by
			// scaling.
			return GoalChanges().ScaleByType(Population.instance.AllottedFoodRation);
		}

		#endregion
	}

	#endregion

	#region  actions

	public class DiningHall : EatAction
	{
		public DiningHall() : base()
		{
			ActionName = GetType().FullName;
			// A ration of 1 gives -4 eat, +1 urinate, +8 work and -1 relax; only the first two
			// follow the ration.
			GoalChanges().GetGoal<PersonGoal.Goals.EatGoal>().SetUrgency(-4.0f, PersonGoal.ScaledTypes.Scaled);
			GoalChanges().GetGoal<PersonGoal.Goals.UrinateGoal>().SetUrgency(1.0f, PersonGoal.ScaledTypes.Scaled);
			GoalChanges().GetGoal<PersonGoal.Goals.WorkGoal>().SetUrgency(8.0f);
			GoalChanges().GetGoal<PersonGoal.Goals.RelaxGoal>().SetUrgency(-1.0f);
		}
	}

	public class Cafeteria : EatAction
	{
		public Cafeteria() : base()
		{
			ActionName = GetType().FullName;
			GoalChanges().GetGoal<PersonGoal.Goals.EatGoal>().SetUrgency(-1.0f, PersonGoal.ScaledTypes.Scaled);
			GoalChanges().GetGoal<PersonGoal.Goals.UrinateGoal>().SetUrgency(1.0f, PersonGoal.ScaledTypes.Scaled);
			GoalChanges().GetGoal<PersonGoal.Goals.SocializeGoal>().SetUrgency(-1.0f);
		}
	}

	#endregion
}
