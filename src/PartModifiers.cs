/*
 * Holds a part's numeric stats, all zero by default, and adds two sets field by field so per-part
 * values can be summed into ship totals.
 */
using UnityEngine;
using System;

[Serializable]
public class PartModifiers
{
    public float Mass = 0f;
    public float HitPoints = 0f;
    public float Thrust = 0f;
    public float PopulationCap = 0f;
    public float Storage = 0f;
    public float RecyceEfficiency = 0f;
    public float ShuttleCapacity = 0f;
    public PartModifiers() { }

    public static PartModifiers operator +(PartModifiers pm1, PartModifiers pm2)
    {
        PartModifiers returnValue = new PartModifiers();
        // Reflection walks the public fields, so a new float field is summed automatically.
        // SupplyList fields use SupplyList's own addition. Any other field type is only logged and
        // stays at its default in the result.
        foreach (System.Reflection.FieldInfo fi in typeof(PartModifiers).GetFields())
        {
            if (fi.FieldType == typeof(float))
            {
                fi.SetValue(returnValue, (float)fi.GetValue(pm1) + (float)fi.GetValue(pm2));
            }
            else if (fi.FieldType == typeof(SupplyList))
            {
                fi.SetValue(returnValue, (SupplyList)fi.GetValue(pm1) + (SupplyList)fi.GetValue(pm2));
            }
            else
            {
                Debug.Log("The " + fi.Name + " field of the " + typeof(PartModifiers).Name + " class can't be added!");
            }
        }
        return returnValue;
    }
}
