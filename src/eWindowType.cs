/*
 * Names three window kinds with fixed values: base 0, overlay 1 and modal 2.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Types = System.Type;


public enum eWindowType
{
	kBase		= 0,
	kOverlay	= 1,
	kModal		= 2,
	
}
