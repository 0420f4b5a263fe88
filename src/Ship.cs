using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The ship on the object "Ship": its parts, supplies, place in the galaxy and ship time. It stays
/// across level loads, as its parts do.
/// </summary>
public class Ship : MonoBehaviour
{
	public static Ship instance;

	#region members

	public List<Part> parts = new List<Part>();
	public SupplyList supplies = new SupplyList();
	public SupplyList currTripBudget = new SupplyList();
	public float Budget = 10000f;

	/// <summary>
	/// Real seconds one ship year takes; 0 stops ship time, as in the designer, where the crew is
	/// still empty.
	/// </summary>
	public float YearInterval = 0f;

	private float yearTimer;
	private int yearDelta;
	private float missionTime;

	private PartModifiers mods = new PartModifiers();
	private SupplyExchange exchange = new SupplyExchange();

	private Galaxy currGalaxy;
	private GalacticVector posInGalaxy;
	private StarSystem currSystem;
	private GalacticVector currTarget;
	private float currTargetETA;

	#endregion

	#region core

	private void Awake()
	{
		instance = this;
		DontDestroyOnLoad(this.gameObject);
		posInGalaxy = GameObject.Find("SL_Settings").GetComponent<SL_PersistentGameData>().StartingPos;
	}

	private void Update()
	{
		yearDelta = 0;
		if (0f < YearInterval)
		{
			yearTimer += Time.deltaTime;
			yearDelta = (int)(yearTimer / YearInterval);
			yearTimer -= yearDelta * YearInterval;
			missionTime += yearDelta;
		}
	}

	public void RebuildPartModifiers()
	{
		mods = new PartModifiers();
		foreach (Part part in parts)
		{
			mods += part.mods;
		}
	}

	public void RebuildPartExchange()
	{
		exchange = new SupplyExchange();
		foreach (Part part in parts)
		{
			exchange += part.exchange;
		}
	}

	/// <summary>
	/// The ship's parts become copies of the prefabs of the given parts, in their order.
	/// </summary>
	public void RebuildShip(List<Part> newParts)
	{
		foreach (Part part in parts)
		{
			Destroy(part.gameObject);
		}
		parts = new List<Part>();

		foreach (Part part in newParts)
		{
			GameObject partObj = (GameObject)Instantiate(PartLoader.instance.GetPart(part.info.name).gameObject, transform.position, transform.rotation);
			partObj.transform.parent = transform;
			parts.Add(partObj.GetComponent<Part>());
		}

		RebuildPartModifiers();
		RebuildPartExchange();
	}

	/// <summary>
	/// Joins the row: each part's Front snap to the next part's Back snap, the next part placed so
	/// the two snap points meet. A part without the snap it needs stays unjoined.
	/// </summary>
	public void SnapParts()
	{
		foreach (Part part in parts)
		{
			if (part.PartSnapPoints.Count == 0)
			{
				part.BuildPartSnapPoints();
			}
		}

		for (int i = 0; i + 1 < parts.Count; i++)
		{
			PartSnap front = FindSnap(parts[i], Part.SnapPoints.Front);
			PartSnap back = FindSnap(parts[i + 1], Part.SnapPoints.Back);
			if (front != null && back != null)
			{
				parts[i + 1].transform.position = front.SnapTransform.position + back.Offset;
				front.Snap(back);
			}
		}
	}

	private PartSnap FindSnap(Part part, Part.SnapPoints snapPoint)
	{
		foreach (PartSnap snap in part.PartSnapPoints)
		{
			if (snap.SnapTransform.name == snapPoint.ToString())
			{
				return snap;
			}
		}
		return null;
	}

	#endregion

	#region accessors

	public PartModifiers Mods
	{
		get { return mods; }
	}
	public SupplyExchange Exchange
	{
		get { return exchange; }
	}
	public float GrossMass
	{
		get { return Mods.Mass + supplies.GetMass(); }
	}

	/// <summary>
	/// Whole ship years that passed in this frame; 0 on most frames.
	/// </summary>
	public int YearDelta
	{
		get { return yearDelta; }
	}
	public float MissionTime
	{
		get { return missionTime; }
	}

	public Galaxy CurrGalaxy
	{
		get { return currGalaxy; }
		set { currGalaxy = value; }
	}
	public GalacticVector PosInGalaxy
	{
		get { return posInGalaxy; }
		set { posInGalaxy = value; }
	}
	public GalacticSector CurrSector
	{
		get { return currGalaxy.GetSector(posInGalaxy); }
	}
	public StarSystem CurrSystem
	{
		get { return currSystem; }
		set { currSystem = value; }
	}

	/// <summary>
	/// Null when not travelling. Clearing it on arrival stops ship time and puts the ship back in
	/// orbit of the system it reached.
	/// </summary>
	public GalacticVector CurrTarget
	{
		get { return currTarget; }
		set
		{
			currTarget = value;
			if (value == null)
			{
				YearInterval = 0f;
				GetComponent<ShipStarSystem>().enabled = true;
			}
		}
	}
	public float CurrTargetETA
	{
		get { return currTargetETA; }
		set { currTargetETA = value; }
	}

	/// <summary>
	/// What the ship offers a crew member now: its parts' actions and the default ones.
	/// </summary>
	public List<PersonAction> AvailableActions
	{
		get
		{
			List<PersonAction> actions = new List<PersonAction>();
			foreach (Part part in parts)
			{
				foreach (PersonAction action in part.Actions)
				{
					if (action.Available(null))
					{
						actions.Add(action);
					}
				}
			}
			actions.AddRange(new DefaultActions().Available(this, null));
			return actions;
		}
	}

	#endregion
}
