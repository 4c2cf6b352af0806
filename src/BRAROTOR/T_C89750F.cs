/*
 * Adds an int index property to T_78CE2E9C.
 */
using UnityEngine;

namespace BRAROTOR
{
	public class T_C89750F : T_78CE2E9C
	{
		public T_C89750F()
		{
		}

		public int index { get; set; }
	}
}
