/*
 * Defines work actions whose goal changes are set once in their constructors and scaled by the
 * population's allotted work time each time they are requested. Negative deltas lower a goal's
 * urgency, and adding them to a person's goals floors each sum at zero.
 */
using UnityEngine;

public class WorkActions : ActionContainer 
{
	#region action type definitions
	
	/// <summary>
	/// The Scaled goal changes of work actions are multiplied by the allotted work time.
	/// </summary>
	public abstract class WorkAction : PersonAction
	{
		protected WorkAction() : base() {}

		#region implemented abstract members of PersonAction
		
		public override GoalManager GoalChanges(Person person)
		{
			// ScaleByType returns a new manager, so the stored deltas stay unscaled across calls;
			// an allotted time of 2 turns ProcessWaste's -8 work change into -16.
			return GoalChanges().ScaleByType(Population.instance.AllottedWorkTime);
		}
		
		#endregion
	}
	
	#endregion
	
	#region action definitions

	public class ProcessWaste : WorkAction
	{
		public ProcessWaste() : base()
		{
			// For this nested type the full name is "WorkActions+ProcessWaste".
			ActionName = GetType().FullName;
			// All of these entries are marked Scaled, so they scale by work time.
			GoalChanges().GetGoal<PersonGoal.Goals.WorkGoal>().SetUrgency(-8.0f, PersonGoal.ScaledTypes.Scaled);
			GoalChanges().GetGoal<PersonGoal.Goals.RelaxGoal>().SetUrgency(2.0f, PersonGoal.ScaledTypes.Scaled);
			GoalChanges().GetGoal<PersonGoal.Goals.ShowerGoal>().SetUrgency(4.0f, PersonGoal.ScaledTypes.Scaled);
			GoalChanges().GetGoal<PersonGoal.Goals.EntertainGoal>().SetUrgency(3.0f, PersonGoal.ScaledTypes.Scaled);
		}
	}

	public class CleanNozzles : WorkAction
	{
		public CleanNozzles() : base()
		{
			ActionName = GetType().FullName;
			// This is half of ProcessWaste's work reduction.
			GoalChanges().GetGoal<PersonGoal.Goals.WorkGoal>().SetUrgency(-4.0f, PersonGoal.ScaledTypes.Scaled);
			GoalChanges().GetGoal<PersonGoal.Goals.RelaxGoal>().SetUrgency(1.0f, PersonGoal.ScaledTypes.Scaled);
			GoalChanges().GetGoal<PersonGoal.Goals.ShowerGoal>().SetUrgency(1.0f, PersonGoal.ScaledTypes.Scaled);
			GoalChanges().GetGoal<PersonGoal.Goals.EntertainGoal>().SetUrgency(1.0f, PersonGoal.ScaledTypes.Scaled);
		}
	}

	#endregion
}
