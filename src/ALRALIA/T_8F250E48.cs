/*
 * Calls _1DF89EC9C before the base hook, after both loading and creation.
 */
namespace ALRALIA
{
	public class T_8F250E48 : BRAROTOR.T_4B84CB26
	{
		public override void PostLoadLate()
		{
			_1DF89EC9C();
			base.PostLoadLate();
		}
		
		public override void PostCreate()
		{
			_1DF89EC9C();
			base.PostCreate();
		}
	}
}
