/*
 * Keeps a newest-first list of logged person actions for each warning level and renders those
 * lists as text. Log stamps each action with the person's ship mission time and full name and
 * files it under the action's LogWarning level. Latest and the ToString overloads read the lists
 * back. A level that was never logged gives null from Latest and an empty string from ToString.
 */
using System.Collections.Generic;
using System;

public class ActionsLog
{
    /// <summary>
    /// This is static, so changing it affects every log; an existing list is only trimmed the next
    /// time Log adds to its level.
    /// </summary>
    public static int LogSize = 100;
    private Dictionary<PersonAction.WarningLevel, List<ActionLogEntry>> latestActions = new Dictionary<PersonAction.WarningLevel, List<ActionLogEntry>>();
    public ActionsLog() { }
    public void Log(PersonAction action, Person person)
    {
        ActionLogEntry temp = new ActionLogEntry(person.ship.MissionTime, person.FullName, action);
        if (latestActions.ContainsKey(temp.ActionTaken.LogWarning))
        {
            // Inserting at index 0 keeps the newest entry first. The loop then removes whatever
            // sits at index LogSize until the count is back at LogSize, so with LogSize 100 a
            // 101st entry causes one removal of the oldest.
            latestActions[temp.ActionTaken.LogWarning].Insert(0, temp);
            while (LogSize < latestActions[temp.ActionTaken.LogWarning].Count)
            {
                latestActions[temp.ActionTaken.LogWarning].RemoveAt(LogSize);
            }
        }
        else
        {
            // The first entry for a level creates its list and is not trimmed, so with LogSize 0
            // that first entry still stays.
            latestActions.Add(temp.ActionTaken.LogWarning, new List<ActionLogEntry>());
            latestActions[temp.ActionTaken.LogWarning].Insert(0, temp);
        }
    }

    public ActionLogEntry Latest(PersonAction.WarningLevel warning)
    {
        if (latestActions.ContainsKey(warning))
        {
            // Index 0 is the most recent entry for the level.
            return latestActions[warning][0];
        }
        return null;
    }

    public override string ToString()
    {
        // A level with no entries prints only its heading line.
        return "Minor:\n" + ToString(PersonAction.WarningLevel.Minor) +
            "Major:\n" + ToString(PersonAction.WarningLevel.Major) +
            "Critical:\n" + ToString(PersonAction.WarningLevel.Critical);
            
    }

    public string ToString(PersonAction.WarningLevel warning)
    {
        string returnValue = string.Empty;
        if (latestActions.ContainsKey(warning))
        {
            foreach (ActionLogEntry ale in latestActions[warning])
            {
                returnValue += ale.ToString() + "\n";
            }
        }
        return returnValue;
    }
}

public class ActionLogEntry
{
    private float year;
    private string personName;
    private PersonAction actionTaken;

    public ActionLogEntry(float year, string personName, PersonAction actionTaken)
    {
        this.year = year;
        this.personName = personName;
        this.actionTaken = actionTaken;
    }
    public float Year
    {
        get { return year; }
    }
    public string PersonName
    {
        get { return personName; }
    }
    public PersonAction ActionTaken
    {
        get { return actionTaken; }
    }

    public override string ToString()
    {
        // "N0" rounds the mission time to a whole number with group separators, so 2501.6 prints
        // as "2,502" in a culture that uses commas.
        return "Year: " + Year.ToString("N0") + ": " + PersonName + " - " + actionTaken.ActionName;
    }
}
