/*
 * Base class for actions a person can take, holding a goal-change template plus flags. ApplyAction
 * adds the template, or a per-person override of it, to the given goals, then runs the action's
 * effect hook, then logs the action.
 */
using UnityEngine;

[System.Serializable]
public abstract class PersonAction
{

	#region statics

	public enum WarningLevel
	{
		Minor,
		Major,
		Critical
	}

	#endregion

	#region members

	[SerializeField]
	private string actionName;
	private Part parentPart = null;
	private bool hidden = false;
	private bool consumeUse = false;
	private WarningLevel logWarning = WarningLevel.Minor;
	[SerializeField]
	private GoalManager goalChanges = new GoalManager();

	#endregion

	#region core

	protected PersonAction(){}
	
	public void ApplyAction(GoalManager goals, Person person)
	{
		// The sum is a new manager with every urgency clamped at 0, so a -4 change on an urgency
		// of 3 yields 0.
		person.Goals = goals + GoalChanges(person);
		OnApplyAction(person);
		Population.instance.PopulationActionsLog.Log(this, person);
	}
	
	public virtual void OnApplyAction(Person person)
	{
		
	}
	
	public virtual bool Available(Person person)
	{
		return true;
	}

	/// <summary>
	/// Returns the stored template itself, so constructors that call SetUrgency on it change this
	/// action's deltas for every later use.
	/// </summary>
	protected GoalManager GoalChanges()
	{
		return goalChanges;
	}

	#endregion

	#region properties

	#region goal changes based on self
	
	public virtual GoalManager GoalChanges(Person person)
	{
		return GoalChanges();
	}
	
	#endregion

	public string ActionName
	{
		get { return actionName; }
		set { actionName = value; }
	}
	
	public Part ParentPart
	{
		get { return parentPart; }
		set { parentPart = value; }
	}

	public bool Hidden
	{
		get { return hidden; }
		set { hidden = value; }
	}

	public bool ConsumeUse
	{
		get { return consumeUse; }
		set { consumeUse = value; }
	}

	public WarningLevel LogWarning
	{
		get { return logWarning; }
		set { logWarning = value; }
	}

	#endregion
}
