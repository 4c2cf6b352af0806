/*
 * Adds only a settable string name to its base type T_C03E2C0.
 */
using GALROLIA3;
using ALDELIX;
using BRAROTOR;

namespace ALRALIA
{
	public class T_5E1D6E11 : T_C03E2C0
	{
		public string name { get; set; }
	}
}
