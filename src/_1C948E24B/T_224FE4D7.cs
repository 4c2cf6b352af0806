/*
 * Empty subclass of ALRALIA.T_5F9933AE that adds no fields or behavior.
 */
namespace _1C948E24B
{
	public class T_224FE4D7 : ALRALIA.T_5F9933AE
	{
		public T_224FE4D7() 
		{
		}
	}
}
