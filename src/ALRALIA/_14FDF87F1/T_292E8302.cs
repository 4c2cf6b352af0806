namespace ALRALIA._14FDF87F1
{
	/// <summary>
	/// Data object of PBL class id 127, with the members its generated fill routine T_E1035FC4._1578C8768 sets.
	/// </summary>
	public class T_292E8302 : BRAROTOR._165972D5F.T_F21F6473
	{
		/// <summary>Nothing holds the graph here: the node is left at once, by its connections.</summary>
		public override bool ShouldExit()
		{
			return true;
		}

		protected override void _191A4D8E6()
		{
		}
	}
}
