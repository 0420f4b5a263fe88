/*
 * Checks the crew simulation of the travel scene: a year of life, the population panels, how
 * allotments scale actions, which actions are offered, recruitment, dying out into FailScene and
 * the size-bound action log. Voyage launches towards a star so that running frames advances
 * mission time, 30 frames a year in these checks. Tests that need no voyage call actions, goals
 * and the log directly on the travel scene's objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CrewTests
{
	/// <summary>Launched towards the first star of the map: ship time runs a year a second.</summary>
	private static void Voyage()
	{
		Host.ToTravel();
		Host.Run("click UI Root/StarMap/Star 1", "click UI Root/InterstellarLaunchMenu/Launch", "frames 1");
	}

	private static float Urgency<T>(Person person)
	{
		return person.Goals.GetGoal<T>().GetUrgency();
	}

	[Fact]
	public void AYearOfCrewLifeUsesSuppliesChangesGoalsAndIsLogged()
	{
		Voyage();
		Person person = Population.instance.people[0];
		float age = person.age;
		float rations = Ship.instance.supplies.GetAmount(Supply.SupplyTypes.Rations);
		// Every default goal's urgency is joined into one string, so a change to any of them over
		// the year makes the later string differ.
		string goals = string.Join(",", PersonGoal.DefaultGoals.GetGoals().Select(g => person.Goals.GetGoal(g).GetUrgency()));
		Host.Run("frames 30");
		// 30 frames make exactly one year of mission time and one year of age.
		Assert.Equal(1f, Ship.instance.MissionTime);
		Assert.Equal(age + 1f, person.age);
		Assert.True(Ship.instance.supplies.GetAmount(Supply.SupplyTypes.Rations) < rations);
		Assert.NotEqual(goals, string.Join(",", PersonGoal.DefaultGoals.GetGoals().Select(g => person.Goals.GetGoal(g).GetUrgency())));
		ActionLogEntry latest = Population.instance.PopulationActionsLog.Latest(PersonAction.WarningLevel.Minor);
		Assert.Equal(1f, latest.Year);
		// The newest minor log entry is dated year 1, and its text appears in the output of the
		// ship command.
		Assert.Contains(latest.ToString(), Host.Run("ship"));
		Assert.True(Population.instance.AverageDiscontent.TotalDiscontentment > 0f);
	}

	[Fact]
	public void ThePanelsShowThePopulationsFigures()
	{
		Voyage();
		Host.Run("click UI Root/PopManageButton");
		Assert.True(Host.Find("UI Root/PopManage").activeSelf);
		Assert.Contains("event UI: OpenedPopManageMenu", Host.Run("events"));
		// The food, water and work allotments come out at twice the slider value (1 gives 2, 0.25
		// gives 0.5, 0.75 gives 1.5), while the crew slider at 0.25 gives 60.
		Host.Run("slide UI Root/PopManage/Food/Slider 1", "slide UI Root/PopManage/Water/Slider 0.25",
			"slide UI Root/PopManage/Work/Slider 0.75", "slide UI Root/PopManage/CrewCount/Slider 0.25");
		Population population = Population.instance;
		Assert.Equal(2f, population.AllottedFoodRation);
		Assert.Equal(0.5f, population.AllottedWaterRation);
		Assert.Equal(1.5f, population.AllottedWorkTime);
		Assert.Equal(60f, population.AllottedCrewCount);
		Assert.Equal(population.RationStock.ToString("N0"), Host.Text("UI Root/PopManage/RationStock"));

		Host.Run("frames 30");
		Assert.Equal(population.Size.ToString("N0"), Host.Text("UI Root/Population"));
		// Morale bars show discontentment over 100, compared to five decimal places; the average
		// bar is also clamped to 0..1.
		Assert.Equal(population.AverageDiscontent.GetGoal<PersonGoal.Goals.EatGoal>().Discontentment / 100f,
			Host.Get<UISlider>("UI Root/MoraleGraph/Eat/Progress Bar").sliderValue, 5);
		Assert.Equal(Mathf.Clamp01(population.AverageDiscontent.TotalDiscontentment / 100f),
			Host.Get<UISlider>("UI Root/MoraleGraph/Average/Progress Bar").sliderValue, 5);
		// The bar foreground and the label background both take the entry's BarColor, compared
		// through ToString.
		Color eat = Host.Get<MoraleEntryController>("UI Root/MoraleGraph/Eat").BarColor;
		Assert.Equal(eat.ToString(), Host.Get<UISprite>("UI Root/MoraleGraph/Eat/Progress Bar/Foreground").color.ToString());
		Assert.Equal(eat.ToString(), Host.Get<UISprite>("UI Root/MoraleGraph/Eat/LabelBG").color.ToString());
		// The ration bar shows the ration stock over the ship's storage.
		Assert.Equal(Ship.instance.supplies.GetAmount(Supply.SupplyTypes.Rations) / Ship.instance.Mods.Storage,
			Host.Get<UISlider>("UI Root/RationBar").sliderValue, 5);

		Host.Run("click UI Root/PopManageButton");
		Assert.False(Host.Find("UI Root/PopManage").activeSelf);
	}

	[Fact]
	public void TheAllotmentsScaleHowMuchAnActionHelps()
	{
		Host.ToTravel();
		Person person = Population.instance.people[0];
		// Both urgencies start at 50, so the expected values below follow from the actions alone.
		person.Goals.GetGoal<PersonGoal.Goals.EatGoal>().SetUrgency(50f);
		person.Goals.GetGoal<PersonGoal.Goals.WorkGoal>().SetUrgency(50f);
		float rations = Ship.instance.supplies.GetAmount(Supply.SupplyTypes.Rations);

		Population.instance.AllottedFoodRation = 2f;
		new EatActions.DiningHall().ApplyAction(person.Goals, person);
		// At a food ration of 2, the dining hall takes the eat urgency from 50 to 42 and uses 2
		// rations.
		Assert.Equal(42f, Urgency<PersonGoal.Goals.EatGoal>(person));
		Assert.Equal(rations - 2f, Ship.instance.supplies.GetAmount(Supply.SupplyTypes.Rations));

		Population.instance.AllottedWorkTime = 0.5f;
		new WorkActions.ProcessWaste().ApplyAction(person.Goals, person);
		// Each expected value is written as the urgency before the action less what the action
		// removed: 58 − 4 at work time 0.5, then from that 54, 54 − 8 at work time 2.
		Assert.Equal(58f - 4f, Urgency<PersonGoal.Goals.WorkGoal>(person));
		Population.instance.AllottedWorkTime = 2f;
		new WorkActions.CleanNozzles().ApplyAction(person.Goals, person);
		Assert.Equal(54f - 8f, Urgency<PersonGoal.Goals.WorkGoal>(person));
	}

	[Fact]
	public void CannibalismIsOfferedOnlyWhenTheTripHoldsNoRations()
	{
		Host.ToTravel();
		Ship ship = Ship.instance;
		ship.currTripBudget.SetAmount(Supply.SupplyTypes.Rations, 10f);
		string[] offered = ship.AvailableActions.Select(a => a.ActionName).ToArray();
		// Action names read Outer+Nested, the form .NET gives nested type names.
		Assert.DoesNotContain("DefaultActions+Cannabalize", offered);
		Assert.Contains("DefaultActions+RationBathing", offered);
		Assert.Contains("EatActions+DiningHall", offered);

		// With rations at zero in both the trip budget and the supplies, cannibalism is offered
		// and the ration-using actions vanish, while sleep actions stay.
		ship.currTripBudget.SetAmount(Supply.SupplyTypes.Rations, 0f);
		ship.supplies.SetAmount(Supply.SupplyTypes.Rations, 0f);
		offered = ship.AvailableActions.Select(a => a.ActionName).ToArray();
		Assert.Contains("DefaultActions+Cannabalize", offered);
		Assert.DoesNotContain("DefaultActions+RationBathing", offered);
		Assert.DoesNotContain("EatActions+DiningHall", offered);
		Assert.Contains("SleepActions+TwinBeds", offered);
	}

	[Fact]
	public void OneRecruitJoinsAYearWhileRationsLastAndTheCrewIsShort()
	{
		Voyage();
		// Launch gives 60 crew, so a target of 62 adds one a year: 61, then 62, then no more.
		Population.instance.AllottedCrewCount = 62f;
		Host.Run("frames 30");
		Assert.Equal(61, Population.instance.Size);
		Host.Run("frames 30");
		Assert.Equal(62, Population.instance.Size);
		Host.Run("frames 30");
		Assert.Equal(62, Population.instance.Size);

		Population.instance.AllottedCrewCount = 70f;
		// With rations at zero nobody joins, even though the target is 70.
		Ship.instance.supplies.SetAmount(Supply.SupplyTypes.Rations, 0f);
		Host.Run("frames 30");
		Assert.Equal(62, Population.instance.Size);
	}

	[Fact]
	public void ACrewWithNoRationsDiesOutAndTheFailSceneLoads()
	{
		Voyage();
		Ship.instance.supplies.SetAmount(Supply.SupplyTypes.Rations, 0f);
		string output = string.Empty;
		// Up to 150 years run, stopping once the level is no longer TravelScene. Every year's
		// output is gathered, so the single level line must be all that the frames printed.
		for (int year = 0; year < 150 && Application.loadedLevelName == "TravelScene"; year++)
		{
			output += Host.Run("frames 30");
		}
		Assert.Equal("Level: FailScene\n", output);
		Assert.Equal(0, Population.instance.Size);
	}

	[Fact]
	public void TheActionsLogKeepsLogSizeEntriesNewestFirst()
	{
		Host.ToTravel();
		int size = ActionsLog.LogSize;
		try
		{
			// LogSize is static and shared by all tests, so the old value goes back in finally
			// even when an assertion fails.
			ActionsLog.LogSize = 2;
			ActionsLog log = new ActionsLog();
			Person person = Population.instance.people[0];
			log.Log(new SleepActions.TwinBeds(), person);
			log.Log(new SleepActions.BunkBeds(), person);
			log.Log(new UrinateActions.PublicToilet(), person);
			log.Log(new DefaultActions.Riot(), person);
			// Two minor entries remain although a critical one was logged after them, so the bound
			// holds within one warning level. The oldest minor entry, TwinBeds, is gone, and the
			// rest read newest first.
			string[] minor = log.ToString(PersonAction.WarningLevel.Minor).Trim().Split('\n');
			Assert.Equal(2, minor.Length);
			Assert.EndsWith("UrinateActions+PublicToilet", minor[0]);
			Assert.EndsWith("SleepActions+BunkBeds", minor[1]);
			Assert.Equal("DefaultActions+Riot", log.Latest(PersonAction.WarningLevel.Critical).ActionTaken.ActionName);
			// No major entry was logged, so Latest gives null.
			Assert.Null(log.Latest(PersonAction.WarningLevel.Major));
		}
		finally
		{
			ActionsLog.LogSize = size;
		}
	}
}
