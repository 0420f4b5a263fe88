/*
 * Holds one instance of each of eleven action containers in a static array, built when ZooActions
 * is first used.
 */
using UnityEngine;

public class ZooActions
{
	public static ActionContainer[] Containers = new ActionContainer[]
	{
		new DefaultActions(), new PartActions(), new EatActions(), new HealActions(), new SleepActions(), new UrinateActions(), new RelaxActions(), 
		new ShowerActions(), new EntertainActions(), new SocializeActions(), new WorkActions()
	};
}
