/*
 * Supply pairs one supply type with an amount, and SupplyList holds such amounts by type. A new
 * list has one zero entry per type, and the copy constructor duplicates each entry. The operators
 * build and return new lists, so their operands are not modified.
 */
using System.Collections.Generic;
using System;

[Serializable]
public class Supply
{
    public enum SupplyTypes
    {
        Metal,
        Rations,
        Fuel,
    }

    public SupplyTypes supplyType;
    public float amount;

    public Supply(SupplyTypes supplyType, float amount)
    {
        this.supplyType = supplyType;
        this.amount = amount;
    }
}

[Serializable]
public class SupplyList
{
    public List<Supply> supplies = new List<Supply>();

    public SupplyList()
    {
        // Enum.GetValues yields every SupplyTypes value, so a new list starts as Metal, Rations
        // and Fuel, each at 0.
        foreach (Supply.SupplyTypes type in Enum.GetValues(typeof(Supply.SupplyTypes)))
        {
            supplies.Add(new Supply(type, 0f));
        }
    }
    /// <summary>
    /// Copies each Supply into a new object, so changing the copy leaves the original untouched.
    /// </summary>
    public SupplyList(SupplyList toCopy)
    {
        foreach (Supply supply in toCopy.supplies)
        {
            supplies.Add(new Supply(supply.supplyType, supply.amount));
        }
    }

    public float GetAmount(Supply.SupplyTypes supplyType)
    {
        foreach (Supply supply in supplies)
        {
            // The first matching entry wins, and a type with no entry reads as 0.
            if (supply.supplyType == supplyType)
            {
                return supply.amount;
            }
        }
        return 0f;
    }

    public void SetAmount(Supply.SupplyTypes supplyType, float newAmount)
    {
        Supply foundOne = null;
        foreach (Supply supply in supplies)
        {
            // There is no break, so if a type appears twice the last entry is the one set. A
            // missing type is appended.
            if (supply.supplyType == supplyType)
            {
                foundOne = supply;
            }
        }
        if (foundOne == null)
        {
            supplies.Add(new Supply(supplyType, newAmount));
        }
        else
        {
            foundOne.amount = newAmount;
        }
    }

    public float GetMass()
    {
        float result = 0f;
        // Mass here is the plain sum of all amounts, with every type weighted equally.
        foreach (Supply s in supplies)
        {
            result += s.amount;
        }
        return result;
    }


    #region Operators

    // Adds a supply amount to a list of supplies.
    public static SupplyList operator +(SupplyList supplyList, Supply supply)
    {
        // The input is copied first, so the caller's list is not changed.
        SupplyList temp = new SupplyList(supplyList);
        bool found = false;
        int cnt = 0;
        // The loop stops at the first index whose type matches, and cnt stays on that index.
        while (!found && cnt < supplyList.supplies.Count)
        {
            if (supplyList.supplies[cnt].supplyType == supply.supplyType)
            {
                found = true;
            }
            else
            {
                cnt++;
            }
        }
        // If the type has no entry, the amount is dropped and an unchanged copy is returned.
        if (found)
        {
            temp.supplies[cnt].amount += supply.amount;
        }
        return temp;
    }


    // Adds two supply lists.
    public static SupplyList operator +(SupplyList s1, SupplyList s2)
    {
        // Starts from a copy of s1 and merges each entry of s2 by type, so {Metal 2, Fuel 1} +
        // {Metal 3, Fuel 0} gives Metal 5, Fuel 1. Types that s1 lacks are dropped.
        SupplyList returnValue = new SupplyList(s1);

        foreach (Supply supply in s2.supplies)
        {
            returnValue += supply;
        }
        return returnValue;
    }

    // Scales a supply list by a scalar.
    public static SupplyList operator *(float scalar, SupplyList s1)
    {
        return s1 * scalar;
    }
    public static SupplyList operator *(SupplyList s1, float scalar)
    {
        // Starts from a fresh list with every type at zero, then writes each scaled amount, so 0.5
        // × {Metal 4, Rations 2, Fuel 0} gives {2, 1, 0}.
        SupplyList returnValue = new SupplyList();
        foreach (Supply supply in s1.supplies)
        {
            returnValue.SetAmount(supply.supplyType, s1.GetAmount(supply.supplyType) * scalar);
        }
        return returnValue;
    }
    #endregion
}
