/*
 * Models a person's needs as goals holding an urgency, each turning urgency into discontentment
 * through its own curve, with GoalManager as a per-type list of those goals. Curves divide urgency
 * by MaxUrgency (100) to get a fraction, apply the formula, then multiply by 100. GoalManager
 * combines goal sets with + (clamping sums at zero) and *, and ScaleByType rescales only goals
 * marked Scaled. TotalDiscontentment averages the goals' discontentment.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PersonGoal
{
	#region statics

	public static float MinUrgency = 0.0f;
	public static float MaxUrgency = 100.0f;
	public static float MaxDiscontentScalar = 0.65f;
	public static Goals DefaultGoals = new Goals();

	public enum ScaledTypes
	{
		Scaled,
		NotScaled
	};

	#endregion

	#region factory definitions
	
	public class Goals : ChildContainer<PersonGoal>
	{
		public Goals() : base(typeof(PersonGoal))
		{
		}
		
		/// <summary>
		/// Copies the container's children into a new list on every call.
		/// </summary>
		public List<PersonGoal> GetGoals()
		{
			List<PersonGoal> goals = new List<PersonGoal>();
			foreach (var goal in GetChildren())
			{
				goals.Add(goal);
			}
			return goals;
		}

		#region goals
		
		public class EatGoal : PersonGoal
		{
			public EatGoal() : base() {}
			
			/// <summary>
			/// Quadratic up to 75% urgency, then steeper: urgency 50 gives 100*(0.25/4) = 6.25, and
			/// 90 gives 100*(0.140625 + 0.15 + 0.0225/0.09) ≈ 54.06. Both branches give 14.0625 at
			/// 75, so the curve has no jump.
			/// </summary>
			public override float GetDiscontentment(float newUrgency)
			{
				float breakpoint = 0.75f;

				float urgency = newUrgency * (1.0f/MaxUrgency);
				if (urgency < breakpoint)
				{
					return MaxUrgency * (urgency * (urgency/4.0f));
				}
				else
				{
					float delta = urgency - breakpoint;
					return (MaxUrgency * ((breakpoint * (breakpoint/4.0f)) + (delta + (delta * (delta/0.09f)))));
				}
			}
		}

		public class HealGoal : PersonGoal
		{
			public HealGoal() : base() {}
			
			/// <summary>
			/// Same shape with a 65% breakpoint; at 65 both branches give about 24.14, and above it
			/// the squared excess is divided by 0.25.
			/// </summary>
			public override float GetDiscontentment(float newUrgency)
			{
				float breakpoint = 0.65f;
				
				float urgency = newUrgency * (1.0f/MaxUrgency);
				if (urgency < breakpoint)
				{
					return MaxUrgency * (urgency * (urgency/1.75f));
				}
				else
				{
					float delta = urgency - breakpoint;
					return MaxUrgency * ((breakpoint * (breakpoint/1.75f)) + (delta + (delta * (delta/0.25f))));
				}
			}
		}

		public class SleepGoal : PersonGoal
		{
			public SleepGoal() : base() {}
			
			/// <summary>
			/// Flattest below its 60% breakpoint (6 at urgency 60), then steepened by dividing the
			/// squared excess by 0.2.
			/// </summary>
			public override float GetDiscontentment(float newUrgency)
			{
				float breakpoint = 0.6f;
				
				float urgency = newUrgency * (1.0f/MaxUrgency);
				if (urgency < breakpoint)
				{
					return MaxUrgency * (urgency * (urgency/6.0f));
				}
				else
				{
					float delta = urgency - breakpoint;
					return MaxUrgency * ((breakpoint * (breakpoint/6.0f)) + (delta + (delta * (delta/0.2f))));
				}
			}
		}

		public class UrinateGoal : PersonGoal
		{
			public UrinateGoal() : base() {}
			
			/// <summary>
			/// Breakpoint at 80%; urgency 90 gives 100*(0.64/1.85 + 0.1 + 0.01/0.075) ≈ 57.93.
			/// </summary>
			public override float GetDiscontentment(float newUrgency)
			{
				float breakpoint = 0.8f;
				
				float urgency = newUrgency * (1.0f/MaxUrgency);
				if (urgency < breakpoint)
				{
					return MaxUrgency * (urgency * (urgency/1.85f));
				}
				else
				{
					float delta = urgency - breakpoint;
					return MaxUrgency * ((breakpoint * (breakpoint/1.85f)) + (delta + (delta * (delta/0.075f))));
				}
			}
		}

		public class RelaxGoal : PersonGoal
		{
			public RelaxGoal() : base() {}

			public override float GetDiscontentment(float newUrgency)
			{
				float urgency = newUrgency * (1.0f/MaxUrgency);
				// A single quadratic with no breakpoint: urgency 60 gives 100*(0.36/3) = 12.
				return MaxUrgency * (urgency * (urgency/3.0f));
			}
		}

		public class ShowerGoal : PersonGoal
		{
			public ShowerGoal() : base() {}
			
			public override float GetDiscontentment(float newUrgency)
			{
				float urgency = newUrgency * (1.0f/MaxUrgency);
				return MaxUrgency * (urgency * (urgency/2.0f));
			}
		}

		public class EntertainGoal : PersonGoal
		{
			public EntertainGoal() : base() {}
			
			public override float GetDiscontentment(float newUrgency)
			{
				float urgency = newUrgency * (1.0f/MaxUrgency);
				return MaxUrgency * (urgency/4.0f);
			}
		}

		public class SocializeGoal : PersonGoal
		{
			public SocializeGoal() : base() {}
			
			public override float GetDiscontentment(float newUrgency)
			{
				float urgency = newUrgency * (1.0f/MaxUrgency);
				return MaxUrgency * (urgency * (urgency/2.5f));
			}
		}

		public class WorkGoal : PersonGoal
		{
			public WorkGoal() : base() {}
			
			public override float GetDiscontentment(float newUrgency)
			{
				float urgency = newUrgency * (1.0f/MaxUrgency);
				return MaxUrgency * (urgency * (urgency/1.75f));
			}
		}
		
		#endregion
	}

	#endregion

	#region members

	[SerializeField]
	private float urgency;
	private ScaledTypes scaledType = ScaledTypes.NotScaled;

	#endregion

	#region core

	public PersonGoal() {}
	
	public PersonGoal(float urgency)
	{
		this.urgency = urgency;
	}

	/// <summary>
	/// The base curve is the identity, so a plain PersonGoal reports its urgency as discontentment.
	/// </summary>
	public virtual float GetDiscontentment(float newUrgency)
	{
		return newUrgency;
	}

	#endregion

	public float Discontentment
	{
		get { return GetDiscontentment(GetUrgency()); }
	}

	/// <summary>
	/// Rebuilt on every read: each default goal type is set to 100*0.65 = 65 in a fresh manager,
	/// and that manager's mean discontentment is returned.
	/// </summary>
	public static float MaxDiscontentment
	{
		get 
		{
			GoalManager maxGoals = new GoalManager();
			foreach (PersonGoal goal in DefaultGoals.GetGoals())
			{
				maxGoals.GetGoal(goal).SetUrgency(MaxUrgency * MaxDiscontentScalar);
			}
			return maxGoals.TotalDiscontentment;
		}
	}

	#region urgency
	
	public float GetUrgency()
	{
		return urgency;
	}
	
	/// <summary>
	/// Multiplies only when this goal is marked Scaled: urgency -4 with scalar 0.5 gives -2 if
	/// Scaled and -4 if NotScaled.
	/// </summary>
	public float GetUrgency(float scalar)
	{
		if (GetScaledType() == ScaledTypes.Scaled)
		{
			return (GetUrgency() * scalar);
		}
		else
		{
			return GetUrgency();
		}
	}
	
	/// <summary>
	/// Keeps the current scaled type; neither SetUrgency nor AddUrgency clamps to MinUrgency or
	/// MaxUrgency.
	/// </summary>
	public void SetUrgency(float urgency)
	{
		this.urgency = urgency;
	}
	
	public void SetUrgency(float urgency, ScaledTypes scaledType)
	{
		this.urgency = urgency;
		this.scaledType = scaledType;
	}
	
	public void AddUrgency(float urgencyDelta)
	{
		urgency += urgencyDelta;
	}
	
	public ScaledTypes GetScaledType()
	{
		return scaledType;
	}
	
	public void SetScaledType(ScaledTypes scaledType)
	{
		this.scaledType = scaledType;
	}
	
	#endregion
}

[System.Serializable]
public class GoalManager
{
	[SerializeField]
	private List<PersonGoal> goals = PersonGoal.DefaultGoals.GetGoals();

	public GoalManager()
	{
	}

	/// <summary>
	/// Builds a new manager in which each Scaled goal's urgency is multiplied by scalar and each
	/// goal's scaled type is carried over.
	/// </summary>
	public GoalManager ScaleByType(float scalar)
	{
		GoalManager newGoals = new GoalManager();
		foreach (var goal in goals)
		{
			newGoals.GetGoal(goal).SetUrgency(goal.GetUrgency(scalar), goal.GetScaledType());
		}
		return newGoals;
	}
	
	public float TotalDiscontentment
	{
		get
		{
			float sum = 0.0f;
			foreach (var goal in goals)
			{
				sum += goal.Discontentment;
			}
			// Divides by the goal count, so an empty list gives 0f/0, which is NaN.
			return sum/goals.Count;
		}
	}
	
	/// <summary>
	/// Linear search for an exact runtime type match, so a subclass of a goal type does not match;
	/// returns null when no goal of that type is present.
	/// </summary>
	public PersonGoal GetGoal(System.Type goalType)
	{
		PersonGoal outGoal = null;
		int index = 0;
		while(index < goals.Count && outGoal == null)
		{
			if (goals[index].GetType() == goalType)
			{
				outGoal = goals[index];
			}
			else
			{
				index++;
			}
		}
		return outGoal;
	}
	
	public PersonGoal GetGoal(PersonGoal goalType)
	{
		return GetGoal(goalType.GetType());
	}
	
	public PersonGoal GetGoal<T>()
	{
		return GetGoal(typeof(T));
	}
	
	#region operators
	
	/// <summary>
	/// Walks gm1's goals, so each of its goal types must also be in gm2, or GetGoal returns null
	/// there. Only urgency is set, so scaled types are not copied from either side.
	/// </summary>
	public static GoalManager operator+(GoalManager gm1, GoalManager gm2)
	{
		GoalManager ret = new GoalManager();
		foreach (var goal in gm1.goals)
		{
			ret.GetGoal(goal).SetUrgency(Mathf.Max(0.0f, goal.GetUrgency() + gm2.GetGoal(goal).GetUrgency()));
		}
		return ret;
	}
	
	/// <summary>
	/// Unlike ScaleByType, this multiplies every goal whatever its scaled type, and keeps that type
	/// on the result.
	/// </summary>
	public static GoalManager operator*(GoalManager gm, float scalar)
	{
		GoalManager returnGoals = new GoalManager();
		foreach (var goal in gm.goals)
		{
			returnGoals.GetGoal(goal).SetUrgency(goal.GetUrgency() * scalar, goal.GetScaledType());
		}
		
		return returnGoals;
	}
	
	#endregion
}
