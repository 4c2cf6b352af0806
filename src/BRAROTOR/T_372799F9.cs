/*
 * Holds a single value of type T in the public field m_ptr.
 */
using UnityEngine;

namespace BRAROTOR
{
	public class T_372799F9<T>
	{
		public T_372799F9()
		{
		}

		public T m_ptr;
	}
}
