/*
 * Empty subclass of ALRALIA.T_5F9933AE that adds no fields or behavior.
 */
namespace _1C948E24B
{
	public class T_AE1BC6DD : ALRALIA.T_5F9933AE
	{
		public T_AE1BC6DD()
		{
		}
	}
}
