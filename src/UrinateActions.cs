/*
 * Two toilet actions using only base PersonAction behaviour, so they are always available and
 * consume no supplies; PrivateToilet removes twice the urinate urgency of PublicToilet, at a cost
 * of +3 work rather than +1 shower.
 */
using UnityEngine;

public class UrinateActions : ActionContainer 
{
	#region actions

	public class PrivateToilet : PersonAction
	{
		public PrivateToilet() : base()
		{
			ActionName = GetType().FullName;
			GoalChanges().GetGoal<PersonGoal.Goals.UrinateGoal>().SetUrgency(-4.0f);
			GoalChanges().GetGoal<PersonGoal.Goals.WorkGoal>().SetUrgency(3.0f);
		}
	}

	public class PublicToilet : PersonAction
	{
		public PublicToilet() : base()
		{
			ActionName = GetType().FullName;
			GoalChanges().GetGoal<PersonGoal.Goals.UrinateGoal>().SetUrgency(-2.0f);
			GoalChanges().GetGoal<PersonGoal.Goals.ShowerGoal>().SetUrgency(1.0f);
		}
	}

	#endregion
}
