namespace ALRALIA._14FDF87F1
{
	/// <summary>
	/// Data object of PBL class id 126, with the members its generated fill routine T_E1035FC4._13160623 sets.
	/// </summary>
	public class T_BBB6DDD9 : BRAROTOR._165972D5F.T_F21F6473
	{
		/// <summary>Where the player leaves free roam to (set by the free-roam controls, T_F8FE3E1C).</summary>
		public BRAROTOR._165972D5F.T_F21F6473 m_exitGraphObject;

		/// <summary>The free-roam settings of the node: its mode object.</summary>
		public ALRALIA.T_A0855345 freeroamObject
		{
			get { return modeObject as ALRALIA.T_A0855345; }
		}

		protected override bool OnEnter()
		{
			m_exitGraphObject = null;
			return base.OnEnter();
		}

		/// <summary>Free roam lasts until an exit target is set.</summary>
		public override bool ShouldExit()
		{
			return m_exitGraphObject != null;
		}

		protected override void _191A4D8E6()
		{
		}

		public override BRAROTOR._165972D5F.T_F21F6473 GetNext(bool consumeConditional)
		{
			if (m_exitGraphObject != null)
			{
				return m_exitGraphObject;
			}
			return base.GetNext(consumeConditional);
		}
	}
}
