/*
 * An ActionContainer subclass that declares no nested actions yet.
 */
using UnityEngine;

public class PartActions : ActionContainer
{
}
