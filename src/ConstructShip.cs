/*
 * Switches the ship into and out of construction mode. Enabling shows the grid and sets every ship
 * part to the idle construct state. Disabling hides the grid, turns off all construct state
 * components, and destroys parts still in the dropped state. It then rebuilds the ship's modifiers
 * and supply exchange. Awake publishes the component through the static instance, which gizmos
 * check every frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConstructShip : MonoBehaviour
{
    public static ConstructShip instance;
    public GameObject ConstructGrid;

    private void Awake()
    {
        instance = this;
    }

    private void OnEnable()
    {
        ConstructGrid.SetActive(true);

        foreach (Part p in Ship.instance.parts)
        {
            p.GetComponent<ConstructPartIdle>().enabled = true;
        }
    }

    private void OnDisable()
    {
        ConstructGrid.SetActive(false);

        // First remove constructed parts.
        List<Part> toRemove = new List<Part>();
        foreach (Part p in Ship.instance.parts)
        {
            // The dropped flag is read before it is cleared below, because it marks the parts to
            // discard.
            if (p.GetComponent<ConstructPartDropped>().enabled)
            {
                toRemove.Add(p);
            }
            p.GetComponent<ConstructPartDropped>().enabled = false;
            p.GetComponent<ConstructPartIdle>().enabled = false;
            p.GetComponent<ConstructPartExposed>().enabled = false;
            p.GetComponent<ConstructPartDragging>().enabled = false;
            p.GetComponent<ConstructPartSnapping>().enabled = false;
            p.GetComponent<ConstructPartDropped>().enabled = false;
        }

        // Removal happens in a second loop because removing from Ship.instance.parts while
        // enumerating it would throw.
        foreach (Part p in toRemove)
        {
            Ship.instance.parts.Remove(p);
            Destroy(p.gameObject);
        }

        // The rebuilds run after the removals, so the totals leave out the destroyed parts.
        Ship.instance.RebuildPartModifiers();
        Ship.instance.RebuildPartExchange();
    }

    private void Update()
    {

    }
}
