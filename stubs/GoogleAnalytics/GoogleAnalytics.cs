// Stand-in for the analytics plug-in (not the plug-in itself; nothing is sent anywhere): it keeps the
// events the game reports, for the host program to show.
using System.Collections.Generic;

public class GAEvent
{
	public string Category;
	public string Action;

	public GAEvent(string category, string action)
	{
		Category = category;
		Action = action;
	}

	public override string ToString() { return Category + ": " + Action; }
}

public class GoogleAnalytics
{
	public static GoogleAnalytics instance = new GoogleAnalytics();
	public List<GAEvent> events = new List<GAEvent>();

	public void Add(GAEvent e) { events.Add(e); }
}
