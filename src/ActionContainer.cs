/*
 * Keeps PersonAction children through its base container and hands them out as new lists, either
 * all of them or only those whose own check accepts a given person.
 */
using System.Collections.Generic;

public class ActionContainer : ChildContainer<PersonAction>
{
    public ActionContainer()
        : base(typeof(PersonAction))
    {

    }
    public List<PersonAction> GetActions()
    {
        // A new list on each call, so callers can add or remove entries without changing the
        // stored children.
        List<PersonAction> temp = new List<PersonAction>();
        foreach (PersonAction pa in GetChildren())
        {
            temp.Add(pa);
        }
        return temp;
    }

    /// <summary>
    /// Filters by the person only; ship is not used in the check.
    /// </summary>
    public List<PersonAction> Available(Ship ship, Person person)
    {
        List<PersonAction> temp = new List<PersonAction>();
        foreach (PersonAction pa in GetActions())
        {
            if (pa.Available(person))
            {
                temp.Add(pa);
            }
        }
        return temp;
    }
}
