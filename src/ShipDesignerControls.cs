/*
 * Drives the ship designer screen each frame. It sums the mods, cost and exchange of every part on
 * the gizmo chain, and turns the population, fuel and ration sliders into whole quantities. From
 * these it updates the budget bar, a maximum velocity estimate and whether launching is allowed.
 * It also moves this object with the scroll wheel, sideways while left control is held. Releasing
 * control twice in quick succession returns the object to its starting x. BuildShip repeats the
 * same slider math to create the ship, crew and supplies for launch.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShipDesignerControls : MonoBehaviour {

    /// <summary>
    /// Window in seconds: releasing left control again within this time after the previous release
    /// returns the object to its starting x; at the default of 0 the reset never fires.
    /// </summary>
    public float scrollReset = 0f;

    public GameObject BudgetAmount;
    public GameObject BudgetProgressBar;
    public GameObject OverBudget;
    public GameObject PartInfoContext;
    public GameObject MaxVelocity;
    public GameObject PopulationSlider;
    public GameObject PopulationCount;
    public GameObject FuelSlider;
    public GameObject FuelCount;
    public GameObject RationSlider;
    public GameObject RationCount;
    public GameObject LaunchButton;

	private Vector3 originalPos;

    /// <summary>
    /// Seconds since left control was last released; it stops growing once it passes scrollReset,
    /// which is all the comparison needs.
    /// </summary>
    private float lastCntrlPress;

	// Use this for initialization
	void Start () {
        originalPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        //Update Budget Text
        BudgetAmount.GetComponent<UILabel>().text = Ship.instance.Budget.ToString();

        //Calc total cost
        float totalCost = 0f;
        PartModifiers totalMods = new PartModifiers();
        SupplyExchange totalExch = new SupplyExchange();
        // GetAllParts on the tagged gizmo yields every part in the chain.
        List<Part> parts = GameObject.FindWithTag("PartGizmo").GetComponent<PartGizmo>().GetAllParts();
        foreach (Part part in parts) {
            totalMods += part.mods;
            totalCost += part.exchange.cost;
            totalExch += part.exchange;
        }

        // Each slider fraction scales a capacity and is rounded to a whole count; for example, a
        // cap of 40 at 0.25 gives 10 people. Fuel and rations share the same Storage capacity.
        float population = Mathf.Round(totalMods.PopulationCap * PopulationSlider.GetComponent<UISlider>().sliderValue);
        float fuel = Mathf.Round(totalMods.Storage * FuelSlider.GetComponent<UISlider>().sliderValue);
        float rations = Mathf.Round(totalMods.Storage * RationSlider.GetComponent<UISlider>().sliderValue);

        PopulationCount.GetComponent<UILabel>().text = population.ToString();
        FuelCount.GetComponent<UILabel>().text = fuel.ToString();
        RationCount.GetComponent<UILabel>().text = rations.ToString();

        // Each crew member, fuel unit and ration unit adds one to the cost on top of the part
        // prices, so the bar shows the remaining fraction; a cost of 300 against a budget of 1000
        // gives 0.7.
        totalCost = totalCost + population + fuel + rations;
        
        //Update progress bar
        BudgetProgressBar.GetComponent<UISlider>().sliderValue = 1f - totalCost / Ship.instance.Budget;
        
        //Update boost value
        float thrust = totalMods.Thrust;
        float consumption = totalExch.consumption.GetAmount(Supply.SupplyTypes.Fuel);

        float dryMass = totalMods.Mass;
        // Wet mass adds one mass unit per fuel unit to the parts' dry mass.
        float wetMass = dryMass + fuel;

        float maxVelocity = SL_Math.MaxVelocity(thrust,consumption,dryMass,wetMass);

        // The N0 format prints thousands separators and no decimals.
        MaxVelocity.GetComponent<UILabel>().text = maxVelocity.ToString("N0") + " (m/s)";

        // Hiding the launch button stops BuildShip from being reached through it while the cost
        // exceeds the budget; a cost equal to the budget is allowed.
        if (Ship.instance.Budget < totalCost) {
            OverBudget.GetComponent<UILabel>().text = "OVERBUDGET!";
            LaunchButton.SetActive(false);
        }
        else {
            OverBudget.GetComponent<UILabel>().text = string.Empty;
            LaunchButton.SetActive(true);
        }

        // Only x is restored; y and z keep their current values.
        if (lastCntrlPress < scrollReset && Input.GetKeyUp(KeyCode.LeftControl)) {
            transform.position = new Vector3(originalPos.x,transform.position.y,transform.position.z);

            lastCntrlPress = 0f;
        } else { 
            if (Input.GetKeyUp(KeyCode.LeftControl)) {
                lastCntrlPress = 0f;
            } else if (lastCntrlPress <= scrollReset) {
                lastCntrlPress += Time.deltaTime;
            }
            float scroll = Input.GetAxis("Mouse ScrollWheel");

            if (Input.GetKey(KeyCode.LeftControl)) {

                // Each frame that reports scroll moves the object one step, whatever the scroll
                // magnitude.
                if (scroll < 0)
                    gameObject.transform.Translate(-transform.right);
                else if (scroll > 0)
                    gameObject.transform.Translate(transform.right);

            }
            else {
                if (scroll < 0)
                    gameObject.transform.Translate(transform.forward);
                else if (scroll > 0)
                    gameObject.transform.Translate(-transform.forward);
            }
        }
	}

    /// <summary>
    /// Recomputes the slider quantities the same way Update does, so the launched ship matches what
    /// the screen showed.
    /// </summary>
    public void BuildShip() {
        PartModifiers totalMods = new PartModifiers();
        List<Part> parts = GameObject.FindWithTag("PartGizmo").GetComponent<PartGizmo>().GetAllParts();
        foreach (Part part in parts) {
            totalMods += part.mods;
        }

        float population = Mathf.Round(totalMods.PopulationCap * PopulationSlider.GetComponent<UISlider>().sliderValue);
        float fuel = Mathf.Round(totalMods.Storage * FuelSlider.GetComponent<UISlider>().sliderValue);
        float rations = Mathf.Round(totalMods.Storage * RationSlider.GetComponent<UISlider>().sliderValue);

        // The ship is rebuilt from the parts first, and crew and supplies are added afterward.
        Ship.instance.RebuildShip(parts);

        // The same rounded population becomes both the starting crew and the target that
        // Population tops up toward.
        Population.instance.IncreasePopulation((int)population, Ship.instance);
        Population.instance.AllottedCrewCount = population;
        // Fuel and rations are combined with the ship's existing supplies through Supply's +
        // operator.
        Ship.instance.supplies = Ship.instance.supplies + new Supply(Supply.SupplyTypes.Fuel, fuel);
        Ship.instance.supplies = Ship.instance.supplies + new Supply(Supply.SupplyTypes.Rations, rations);

		// Uses the first galaxy stored on the SL_Settings object; the lookup throws if that object
		// is missing.
		Ship.instance.CurrGalaxy = GameObject.Find("SL_Settings").GetComponent<SL_PersistentGameData>().Galaxies[0];

    }
}
