/*
 * An ActionContainer subclass with an empty body.
 */
using UnityEngine;

public class RelaxActions : ActionContainer 
{
}
