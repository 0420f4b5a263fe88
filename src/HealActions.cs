/*
 * An ActionContainer subclass with no actions declared inside it.
 */
using UnityEngine;

public class HealActions : ActionContainer 
{
}
