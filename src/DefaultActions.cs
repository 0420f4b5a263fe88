/*
 * Defines a set of actions, each built in its constructor by writing urgency deltas into its own
 * goal template, where negative numbers lower a need and positive ones raise it.
 * ConsumeNormalRation reuses the eating behaviour of EatActions.EatAction, while the rest derive
 * straight from PersonAction and mark themselves Major or Critical for logging. Cannabalize,
 * RationBathing and FoodFight also override availability and effects, gating on the Rations in the
 * ship's trip budget: Cannabalize only when that amount is zero or below, the other two only while
 * it is positive.
 */
using UnityEngine;

public class DefaultActions : ActionContainer
{
	#region action definitions

	/// <summary>
	/// Inherits the food deduction, the supplies check and the ration scaling from EatAction, so
	/// with an allotted ration of 0.5 the Scaled -0.75 eat change becomes -0.375 and the Scaled +1
	/// urinate change becomes +0.5.
	/// </summary>
	public class ConsumeNormalRation : EatActions.EatAction
	{
		public ConsumeNormalRation() : base()
		{
			// Names the action by its full type name, which for a nested class has the form
			// DefaultActions+ConsumeNormalRation.
			ActionName = GetType().FullName;
			GoalChanges().GetGoal<PersonGoal.Goals.EatGoal>().SetUrgency(-0.75f, PersonGoal.ScaledTypes.Scaled);
			GoalChanges().GetGoal<PersonGoal.Goals.UrinateGoal>().SetUrgency(1.0f, PersonGoal.ScaledTypes.Scaled);
		}
	}

	public class Cannabalize : PersonAction
	{
		public Cannabalize() : base()
		{
			ActionName = GetType().FullName;
			LogWarning = WarningLevel.Critical;
			// With no GoalChanges(Person) override and no Scaled marks, these deltas apply at full
			// size whenever the action runs.
			GoalChanges().GetGoal<PersonGoal.Goals.EatGoal>().SetUrgency(-1.0f);
			GoalChanges().GetGoal<PersonGoal.Goals.UrinateGoal>().SetUrgency(1.0f);
			GoalChanges().GetGoal<PersonGoal.Goals.RelaxGoal>().SetUrgency(1.0f);
			GoalChanges().GetGoal<PersonGoal.Goals.ShowerGoal>().SetUrgency(8.0f);
			GoalChanges().GetGoal<PersonGoal.Goals.SocializeGoal>().SetUrgency(10.0f);
			GoalChanges().GetGoal<PersonGoal.Goals.EntertainGoal>().SetUrgency(5.0f);
		}

		#region implemented abstract members of PersonAction
		
		public override void OnApplyAction(Person person)
		{
			// Any member of the population can be picked, since the acting person is not passed to
			// GetRandom.
			var victim = Population.instance.GetRandom();
			victim.Die();
		}

		public override bool Available(Person person)
		{
			// The inverse of RationBathing and FoodFight: a trip budget of exactly 0 rations makes
			// this true, while 0.5 makes it false.
			if (Ship.instance.currTripBudget.GetAmount(Supply.SupplyTypes.Rations) > 0.0f) return false;
			return true;
		}

		#endregion
	}

	public class RagHealing : PersonAction
	{
		public RagHealing() : base()
		{
			ActionName = GetType().FullName;
			LogWarning = WarningLevel.Major;
			// With no Available override the base reports this as always available; lowering heal
			// by 1 costs +10 relax, +8 sleep and +4 shower.
			GoalChanges().GetGoal<PersonGoal.Goals.HealGoal>().SetUrgency(-1.0f);
			GoalChanges().GetGoal<PersonGoal.Goals.RelaxGoal>().SetUrgency(10.0f);
			GoalChanges().GetGoal<PersonGoal.Goals.SleepGoal>().SetUrgency(8.0f);
			GoalChanges().GetGoal<PersonGoal.Goals.ShowerGoal>().SetUrgency(4.0f);
		}
	}

	public class SleepCollapse : PersonAction
	{
		public SleepCollapse() : base()
		{
			ActionName = GetType().FullName;
			LogWarning = WarningLevel.Major;
			GoalChanges().GetGoal<PersonGoal.Goals.SleepGoal>().SetUrgency(-1.0f);
			GoalChanges().GetGoal<PersonGoal.Goals.RelaxGoal>().SetUrgency(8.0f);
			GoalChanges().GetGoal<PersonGoal.Goals.ShowerGoal>().SetUrgency(4.0f);
		}
	}

	public class PublicUrinate : PersonAction
	{
		public PublicUrinate() : base()
		{
			ActionName = GetType().FullName;
			LogWarning = WarningLevel.Major;
			GoalChanges().GetGoal<PersonGoal.Goals.UrinateGoal>().SetUrgency(-1.0f);
			GoalChanges().GetGoal<PersonGoal.Goals.RelaxGoal>().SetUrgency(8.0f);
			GoalChanges().GetGoal<PersonGoal.Goals.ShowerGoal>().SetUrgency(4.0f);
		}
	}

	public class SnuggleReactor : PersonAction
	{
		public SnuggleReactor() : base()
		{
			ActionName = GetType().FullName;
			LogWarning = WarningLevel.Major;
			GoalChanges().GetGoal<PersonGoal.Goals.RelaxGoal>().SetUrgency(-1.0f);
			GoalChanges().GetGoal<PersonGoal.Goals.HealGoal>().SetUrgency(10.0f);
		}
	}

	public class RationBathing : PersonAction
	{
		public RationBathing() : base()
		{
			ActionName = GetType().FullName;
			LogWarning = WarningLevel.Critical;
			GoalChanges().GetGoal<PersonGoal.Goals.ShowerGoal>().SetUrgency(-1.0f);
			GoalChanges().GetGoal<PersonGoal.Goals.RelaxGoal>().SetUrgency(10.0f);
			GoalChanges().GetGoal<PersonGoal.Goals.EatGoal>().SetUrgency(4.0f);
		}

		#region implemented abstract members of PersonAction
		
		public override void OnApplyAction(Person person)
		{
			// Removes one ration from the trip budget of the person's own ship, clamped so that
			// 0.4 rations become 0 rather than -0.6.
			person.ship.currTripBudget.SetAmount(Supply.SupplyTypes.Rations, Mathf.Max(0.0f, person.ship.currTripBudget.GetAmount(Supply.SupplyTypes.Rations) - 1.0f));
		}
		
		public override bool Available(Person person)
		{
			// Reads the trip budget through Ship.instance, while the deduction above goes through
			// person.ship.
			if (Ship.instance.currTripBudget.GetAmount(Supply.SupplyTypes.Rations) > 0.0f) return true;
			return false;
		}
		
		#endregion
	}

	public class FoodFight : PersonAction
	{
		public FoodFight() : base()
		{
			ActionName = GetType().FullName;
			LogWarning = WarningLevel.Critical;
			GoalChanges().GetGoal<PersonGoal.Goals.EntertainGoal>().SetUrgency(-1.0f);
			GoalChanges().GetGoal<PersonGoal.Goals.ShowerGoal>().SetUrgency(10.0f);
			GoalChanges().GetGoal<PersonGoal.Goals.EatGoal>().SetUrgency(4.0f);
		}

		#region implemented abstract members of PersonAction
		
		public override void OnApplyAction(Person person)
		{
			// Same one-ration deduction as RationBathing, with the same clamp at zero.
			person.ship.currTripBudget.SetAmount(Supply.SupplyTypes.Rations, Mathf.Max(0.0f, person.ship.currTripBudget.GetAmount(Supply.SupplyTypes.Rations) - 1.0f));
		}
		
		public override bool Available(Person person)
		{
			if (Ship.instance.currTripBudget.GetAmount(Supply.SupplyTypes.Rations) > 0.0f) return true;
			return false;
		}
		
		#endregion
	}

	public class CryInPublic : PersonAction
	{
		public CryInPublic() : base()
		{
			ActionName = GetType().FullName;
			LogWarning = WarningLevel.Major;
			GoalChanges().GetGoal<PersonGoal.Goals.SocializeGoal>().SetUrgency(-1.0f);
			GoalChanges().GetGoal<PersonGoal.Goals.RelaxGoal>().SetUrgency(10.0f);
			GoalChanges().GetGoal<PersonGoal.Goals.EatGoal>().SetUrgency(4.0f);
			GoalChanges().GetGoal<PersonGoal.Goals.SleepGoal>().SetUrgency(2.0f);
		}
	}

	public class Riot : PersonAction
	{
		public Riot() : base()
		{
			ActionName = GetType().FullName;
			LogWarning = WarningLevel.Critical;
			// Lowers two goals at once, socialize and work, each by 1.
			GoalChanges().GetGoal<PersonGoal.Goals.SocializeGoal>().SetUrgency(-1.0f);
			GoalChanges().GetGoal<PersonGoal.Goals.WorkGoal>().SetUrgency(-1.0f);
			GoalChanges().GetGoal<PersonGoal.Goals.RelaxGoal>().SetUrgency(10.0f);
			GoalChanges().GetGoal<PersonGoal.Goals.HealGoal>().SetUrgency(8.0f);
			GoalChanges().GetGoal<PersonGoal.Goals.SleepGoal>().SetUrgency(5.0f);
		}
	}

	#endregion
}
