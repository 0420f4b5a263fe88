/*
 * An ActionContainer subclass declaring no actions of its own.
 */
using UnityEngine;

public class SocializeActions : ActionContainer
{
}
