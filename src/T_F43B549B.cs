/*
 * A subclass of the selectable highlight control that adds no members of its own.
 */
using UnityEngine;

public class T_F43B549B : T_EE22C7E6
{
}
