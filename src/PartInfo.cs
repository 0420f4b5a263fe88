/*
 * Serializable name and description for a part, both empty by default.
 */
using UnityEngine;
using System;

[Serializable]
public class PartInfo
{
    public string name = string.Empty;
    public string description = string.Empty;
}
