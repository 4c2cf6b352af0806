/*
 * Empty MonoBehaviour with only a public parameterless constructor.
 */
using UnityEngine;

public class T_637BA730 : MonoBehaviour {
	public  T_637BA730() {}
}
