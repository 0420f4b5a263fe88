/*
 * An ActionContainer subclass that declares no actions of its own.
 */
using UnityEngine;

public class EntertainActions : ActionContainer 
{
}
