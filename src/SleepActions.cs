/*
 * Two sleep actions that derive directly from PersonAction, so they are always available, touch no
 * supplies and apply their deltas unscaled; TwinBeds lowers sleep more but adds work.
 */
using UnityEngine;

public class SleepActions : ActionContainer
{
	public class TwinBeds : PersonAction
	{
		public TwinBeds() : base()
		{
			ActionName = GetType().FullName;
			GoalChanges().GetGoal<PersonGoal.Goals.SleepGoal>().SetUrgency(-8.0f);
			GoalChanges().GetGoal<PersonGoal.Goals.RelaxGoal>().SetUrgency(-2.0f);
			GoalChanges().GetGoal<PersonGoal.Goals.WorkGoal>().SetUrgency(4.0f);
		}
	}

	public class BunkBeds : PersonAction
	{
		public BunkBeds() : base()
		{
			ActionName = GetType().FullName;
			GoalChanges().GetGoal<PersonGoal.Goals.SleepGoal>().SetUrgency(-6.0f);
			GoalChanges().GetGoal<PersonGoal.Goals.RelaxGoal>().SetUrgency(1.0f);
		}
	}
}
