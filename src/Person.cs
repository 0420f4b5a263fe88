/*
 * Models one crew member of a ship. The constructor picks a gender and name, seeds goal urgencies,
 * and sets surnames and starting age either from two parents or at random. Each Update call ages
 * the person by one and raises every goal's urgency by a random amount. The person is then removed
 * through the population once they reach the maximum lifespan; otherwise, if adult, they apply
 * whichever ship action leaves the lowest total discontentment.
 */
using UnityEngine;
using System.Collections.Generic;

public class Person {
    public enum Genders {
        Male,
        Female
    }

    public Ship ship;
    public string fatherSurname;
    public string motherSurname;
    public string name;
    public string surname;
    public float age;
    public Genders gender;

    public Person(Ship ship) : this(ship, null, null) { }

    /// <summary>
    /// Field initializers run before the constructor body, so Goals already exists when the
    /// constructor seeds urgencies.
    /// </summary>
    public GoalManager Goals = new GoalManager();

    public Person(Ship ship, Person mother, Person father) {
        this.ship = ship;

        if (Random.Range(0, 2) == 0) {
            this.gender = Genders.Male;
        }
        else {
            this.gender = Genders.Female;
        }
        this.name = NameLoader.instance.GetRandomName(this.gender);

        // initialize goals with random urgencies
        Goals.GetGoal<PersonGoal.Goals.EatGoal>().AddUrgency(Random.Range(PersonGoal.MinUrgency, PersonGoal.MaxUrgency * 0.5f));
        // Each starting urgency falls between MinUrgency and half of MaxUrgency; HealGoal is not
        // seeded here, though Update raises it.
        Goals.GetGoal<PersonGoal.Goals.SleepGoal>().AddUrgency(Random.Range(PersonGoal.MinUrgency, PersonGoal.MaxUrgency * 0.5f));
        Goals.GetGoal<PersonGoal.Goals.UrinateGoal>().AddUrgency(Random.Range(PersonGoal.MinUrgency, PersonGoal.MaxUrgency * 0.5f));
        Goals.GetGoal<PersonGoal.Goals.RelaxGoal>().AddUrgency(Random.Range(PersonGoal.MinUrgency, PersonGoal.MaxUrgency * 0.5f));
        Goals.GetGoal<PersonGoal.Goals.ShowerGoal>().AddUrgency(Random.Range(PersonGoal.MinUrgency, PersonGoal.MaxUrgency * 0.5f));
        Goals.GetGoal<PersonGoal.Goals.EntertainGoal>().AddUrgency(Random.Range(PersonGoal.MinUrgency, PersonGoal.MaxUrgency * 0.5f));
        Goals.GetGoal<PersonGoal.Goals.SocializeGoal>().AddUrgency(Random.Range(PersonGoal.MinUrgency, PersonGoal.MaxUrgency * 0.5f));
        Goals.GetGoal<PersonGoal.Goals.WorkGoal>().AddUrgency(Random.Range(PersonGoal.MinUrgency, PersonGoal.MaxUrgency * 0.5f));

        // When the current trip budget exists and holds no rations, eat urgency is forced to the
        // maximum, replacing the random seed above.
        if (ship.currTripBudget != null && ship.currTripBudget.GetAmount(Supply.SupplyTypes.Rations) <= 0) {
            Goals.GetGoal<PersonGoal.Goals.EatGoal>().SetUrgency(PersonGoal.MaxUrgency);
        }

        if (mother != null && father != null) {
            motherSurname = mother.surname;
            fatherSurname = father.surname;
            // A child with both parents takes whichever parental surname the population reports as
            // rarer, and starts at age zero.
            surname = Population.instance.RarerSurname(motherSurname, fatherSurname);
            age = 0;
        }
        else {
            surname = NameLoader.instance.GetRandomSurname();
            // Without parents, one of the two invented parental surnames always equals the
            // person's own, chosen with even odds.
            if (Random.Range(0, 2) == 0) {
                fatherSurname = surname;
                motherSurname = NameLoader.instance.GetRandomSurname();
            }
            else {
                fatherSurname = NameLoader.instance.GetRandomSurname();
                motherSurname = surname;
            }
            // For example, with MaxLifeSpan 80 the age is 18 + 62 × [0, 0.5], so between 18 and
            // 49.
            age = Adulthood + (Population.instance.MaxLifeSpan - Adulthood) * Random.Range(0.0f, 0.5f);
        }
    }

    /// <summary>
    /// Shared threshold: people younger than this only age and accumulate urgency in Update, never
    /// choosing actions.
    /// </summary>
    public static float Adulthood = 18.0f;

    public void Update() {
        age = age + 1.0f;
        Goals.GetGoal<PersonGoal.Goals.EatGoal>().AddUrgency(Random.Range(0, 1f));
        Goals.GetGoal<PersonGoal.Goals.HealGoal>().AddUrgency(Random.Range(0, 1f));
        Goals.GetGoal<PersonGoal.Goals.SleepGoal>().AddUrgency(Random.Range(0, 1f));
        Goals.GetGoal<PersonGoal.Goals.UrinateGoal>().AddUrgency(Random.Range(0, 1f));
        Goals.GetGoal<PersonGoal.Goals.RelaxGoal>().AddUrgency(Random.Range(0, 1f));
        Goals.GetGoal<PersonGoal.Goals.ShowerGoal>().AddUrgency(Random.Range(0, 1f));
        Goals.GetGoal<PersonGoal.Goals.EntertainGoal>().AddUrgency(Random.Range(0, 1f));
        Goals.GetGoal<PersonGoal.Goals.SocializeGoal>().AddUrgency(Random.Range(0, 1f));
        Goals.GetGoal<PersonGoal.Goals.WorkGoal>().AddUrgency(Random.Range(0, 1f));

        float maxAge = Population.instance.MaxLifeSpan;
        // The lifespan check comes after urgencies rise, so a dying person still has their goals
        // updated on that call.
        if (maxAge <= age) {
            Die();
        }
        else if (Adulthood <= this.age) {
            PersonAction bestAction = null;
            // Each action's goal changes are added to the current goals and scored; the strict
            // comparison keeps the earlier action on a tie.
            foreach (PersonAction action in ship.AvailableActions) {
                if (bestAction == null || ((action.GoalChanges(this) + Goals).TotalDiscontentment <
                    (bestAction.GoalChanges(this) + Goals).TotalDiscontentment)) {
                    bestAction = action;
                }
            }
            bestAction.ApplyAction(Goals, this);
        }
    }

    public void Die() {
        Population.instance.Die(this);
    }

    /// <summary>
    /// Returns 0, 0.5 or 1: half a point for each of the other person's parental surnames found
    /// among this person's two.
    /// </summary>
    public float RelationRatio(Person person) {
        List<string> surnames = new List<string>();
        surnames.Add(fatherSurname);
        surnames.Add(motherSurname);
        int count = 0;
        if (surnames.Contains(person.fatherSurname)) {
            count++;
        }
        if (surnames.Contains(person.motherSurname)) {
            count++;
        }
        return count * 0.5f;
    }

    /// <summary>
    /// Joins given name and surname with a single space.
    /// </summary>
    public string FullName {
        get {
            return this.name + " " + this.surname;
        }
    }
}
