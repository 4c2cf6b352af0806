/*
 * Declares a delegate type for parameterless callbacks that return a bool.
 */
using UnityEngine;

public delegate bool ColliderPressedCallback();
