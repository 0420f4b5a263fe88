/*
 * A part's supplies in three lists, for construction, consumption and production. It also gives a
 * build cost and a field-by-field sum used to combine parts.
 */
using System;
using UnityEngine;

[Serializable]
public class SupplyExchange
{
    public SupplyList construction = new SupplyList();
    public SupplyList consumption = new SupplyList();
    public SupplyList production = new SupplyList();

    public float cost
    {
        get 
        {
            // Adds every construction amount regardless of type, so 5 Metal and 2 Fuel cost 7.
            float result = 0f;
            foreach (Supply supply in construction.supplies)
            {
                result += supply.amount;
            }
            return result;
        }
    }

    public static SupplyExchange operator +(SupplyExchange se1, SupplyExchange se2)
    {
        SupplyExchange returnValue = new SupplyExchange();
        // Every public SupplyList field is added with SupplyList's operator. Float fields are
        // skipped silently, and any other type is logged and left at its default.
        foreach (System.Reflection.FieldInfo fi in typeof(SupplyExchange).GetFields())
        {
            if (fi.FieldType == typeof(SupplyList))
            {
                fi.SetValue(returnValue, (SupplyList)fi.GetValue(se1) + (SupplyList)fi.GetValue(se2));
            }
            else if (fi.FieldType != typeof(float))
            {
                Debug.Log("The " + fi.Name + " field of the " + typeof(SupplyExchange).Name + " class can't be added!");
            }
        }
        return returnValue;
    }
}
