/*
 * Holds the ship's crew as a list of Person objects and advances it one simulated year for each
 * unit of the ship's YearDelta. Each year it updates every person and averages their goals into a
 * discontent value. It then applies queued deaths, possibly adds one recruit, and applies queued
 * births. Die and Birth only queue people, so the people list is not changed by them while the
 * update loop walks it. Ratios, ages and ration stock are derived on demand from the list, the
 * allotted targets and the ship's supplies.
 */
using UnityEngine;
using System.Collections.Generic;

public class Population : MonoBehaviour {

    public List<Person> people = new List<Person>();

    /// <summary>
    /// Staging lists filled by Birth and Die; Update applies and clears them once per simulated
    /// year.
    /// </summary>
    public List<Person> births = new List<Person>();
    public List<Person> deaths = new List<Person>();

    /// <summary>
    /// Set in Awake; other scripts reach the population through this static reference.
    /// </summary>
    public static Population instance;

    /// <summary>
    /// Rebuilt every frame from people; maps each surname to how many current people carry it, and
    /// RarerSurname reads it.
    /// </summary>
    public Dictionary<string, int> surnameOccurance = new Dictionary<string, int>();

    private float allottedCrewCount = 50f; //how many crew are we trying to maintain
    private float allottedFoodRation = 1f; //how much food per person we are trying to maintain
    private float allottedWaterRation = 1f; //how much water per person we are trying to maintain
    private float allottedWorkTime = 1f; //how much labor time we are trying to acheive

    private float maxLifeSpan = 100f;
    private float averageLifeSpan = 75f;

    public const int LastLifeSpanSampling = 100;

    private List<float> lastLifeSpans = new List<float>();

    public static float[] MaxLifeSpanByDifficulty = {100f, 75f, 45f, 30f};

    /// <summary>
    /// Per-person average of all goals, refreshed once per simulated year.
    /// </summary>
    private GoalManager averageDiscontent = new GoalManager();

    private ActionsLog populationActionsLog = new ActionsLog();

    // Use this for initialization
    void Awake() {
        instance = this;
    }

    // Update is called once per frame
    void Update() {

        // Recounted from scratch each frame, so removed people drop out and counts never
        // accumulate across frames; for example, two people named A and one named B give A=2 and
        // B=1.
        surnameOccurance = new Dictionary<string, int>();
        foreach (Person person in people) {
            if (surnameOccurance.ContainsKey(person.surname)) {
                surnameOccurance[person.surname] += 1;
            } else {
                surnameOccurance.Add(person.surname, 1);
            }
        }

        // YearDelta counts the whole years that passed this frame: 3 runs three years, 0 runs
        // none.
        for (int i = 0; i < Ship.instance.YearDelta; ++i) {

            GoalManager totalGoals = new GoalManager();

            foreach (Person person in people) {
                person.Update();

                totalGoals += person.Goals;
            }

            // Scaling the summed goals by 1/Count gives the mean; for example, three people give a
            // factor of 1/3.
            averageDiscontent = totalGoals * (1f / people.Count);

            // Deaths are removed only after the update loop above, because removing from people
            // while the foreach walks it would break the enumeration.
            foreach (Person deadman in deaths) {
                people.Remove(deadman);
            }
            deaths.Clear();

            // Adds at most one new person per simulated year, and only while rations remain and
            // the crew is below the allotted target; with a target of 50 and 48 people and no
            // deaths, two years bring the crew to 50.
            if (Ship.instance.supplies.GetAmount(Supply.SupplyTypes.Rations) > 0f
                && people.Count < AllottedCrewCount) {
                IncreasePopulation(1, Ship.instance);
            }

            // Babies join after the recruit check, so births in this year do not count toward it.
            foreach (Person baby in births) {
                people.Add(baby);
            }
            births.Clear();

            // Runs inside each year iteration; an empty crew loads the failure scene.
            if (people.Count <= 0) {
                Application.LoadLevel("FailScene");
            }

        }
    }

    /// <summary>
    /// Adds new people straight to the people list, skipping the births staging list; zero or a
    /// negative amount adds nothing.
    /// </summary>
    public void IncreasePopulation(int amount, Ship ship) {
        for (int i = 0; i < amount; ++i) {
            people.Add(new Person(ship));
        }
    }

    /// <summary>
    /// The baby joins people only at the end of the current simulated year in Update.
    /// </summary>
    public void Birth(Person person) {
        births.Add(person);
        Debug.Log("A baby was born!");
    }
    /// <summary>
    /// Removal happens in Update's next death pass; a repeated entry finds nothing left to remove.
    /// </summary>
    public void Die(Person person) {
        deaths.Add(person);
    }

    /// <summary>
    /// This isn't actually how many people are on the ship, instead it is how many the player wants.
    /// If we pick people up or they get born we'll try to get the population *back* down to this number.
    /// </summary>
    public float AllottedCrewCount {
        get { return allottedCrewCount; }
        set {
                allottedCrewCount = value;
        }
    }
    public float AllottedFoodRation {
        get { return allottedFoodRation; }
        set { 
                allottedFoodRation = value;
        }
    }
    public float AllottedWaterRation {
        get { return allottedWaterRation; }
        set { 
                allottedWaterRation = value;
        }
    }
    public float AllottedWorkTime {
        get { return allottedWorkTime; }
        set {
                allottedWorkTime = value;
        }
    }

    /// <summary>
    /// Half the sum of the food and water rations, times the target crew rather than the actual
    /// size; for example, (1 + 1) * 0.5 * 50 = 50 per year.
    /// </summary>
    public float AnnualRationConsumption {
        get { return (AllottedFoodRation + AllottedWaterRation) * 0.5f * AllottedCrewCount; }
    }

    /// <summary>
    /// Years the current rations would last at that rate; for example, 200 rations at 50 per year
    /// gives 4.
    /// </summary>
    public float RationStock {
        get { return Ship.instance.supplies.GetAmount(Supply.SupplyTypes.Rations) / AnnualRationConsumption; }
    }

    public float MaxLifeSpan {
        get { return maxLifeSpan; }
    }

    public float AverageLifeSpan {
        get { return averageLifeSpan; }
    }

    public int Size {
        get { return people.Count; }
    }

    /// <summary>
    /// Counts the people whose age has reached Person.Adulthood; ChildPopulation counts everyone
    /// else.
    /// </summary>
    public int AdultPopulation {
        get {
            int count = 0;
            foreach (Person person in people) {
                if (person.age >= Person.Adulthood) {
                    ++count;
                } 
            }
            return count;
        }
    }

    public int ChildPopulation {
        get { return Size - AdultPopulation; }
    }

    /// <summary>
    /// Mean age of the people, or 0 for an empty crew, which avoids dividing by zero.
    /// </summary>
    public float AverageAge {
        get {
            float averageAge = 0;
            if (Size > 0) {
                foreach (Person person in people) {
                    averageAge += person.age;
                }
                return averageAge / people.Count;
            }
            else {
                return averageAge;
            }
        }
    }

    /// <summary>
    /// Fraction of the people who are male, or 0 when the crew is empty; for example, 3 males out
    /// of 4 people gives 0.75.
    /// </summary>
    public float MaleRatio {
        get {
            if (Size > 0) {
                float males = 0;
                foreach (Person person in people) {
                    if (person.gender == Person.Genders.Male)
                        ++males;
                }
                return males / Size;
            }
            else {
                return 0f;
            }
        }
    }

    /// <summary>
    /// Computed as the complement of MaleRatio, so any gender other than male counts here.
    /// </summary>
    public float FemaleRatio {
        get {
            if (Size > 0)
                return 1f - MaleRatio;
            else {
                return 0f;
            }
        }
    }

    //A random person
    public Person GetRandom() {
        // The integer Random.Range excludes its upper bound, so the index stays inside the list;
        // an empty list has no valid index, and the access throws.
        return people[Random.Range(0, people.Count)];
    }

    public float OverPopulationScalar(Ship ship) {
        return ship.Mods.PopulationCap / Size;
    }

    /// <summary>
    /// Builds a new list on each call, so callers may change it without touching people.
    /// </summary>
    public List<Person> GetGender(Person.Genders gender) {
        List<Person> pop = new List<Person>();
        foreach (Person person in people) {
            if (person.gender == gender) {
                pop.Add(person);
            }
        }
        return pop;
    }

    /// <summary>
    /// Returns the surname with fewer bearers, or the first one on a tie; both names must be keys
    /// from this frame's recount, or the lookup throws.
    /// </summary>
    public string RarerSurname(string surname1, string surname2) {
        return surnameOccurance[surname1] <= surnameOccurance[surname2] ? surname1 : surname2;
    }

    public List<Person> GetMales { get { return GetGender(Person.Genders.Male); } }
    public List<Person> GetFemales { get { return GetGender(Person.Genders.Female); } }

    public ActionsLog PopulationActionsLog {
        get { return populationActionsLog; }
    }

    public GoalManager AverageDiscontent {
        get { return averageDiscontent; }
    }
}
