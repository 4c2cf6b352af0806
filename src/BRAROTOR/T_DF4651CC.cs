/*
 * Extends T_C03E2C0 with a settable stripAndRelink flag.
 */
namespace BRAROTOR
{
	public class T_DF4651CC : T_C03E2C0
	{
		public T_DF4651CC()
		{
		}

		public bool stripAndRelink { get; set; }
	}
}
