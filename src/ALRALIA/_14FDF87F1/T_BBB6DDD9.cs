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

		/// <summary>
		/// Makes the mode's scene project the active one (its scene objects shown, other modes off), hands
		/// the mode's verbs to their hot spots and switches to free roam, which opens the free-roam window.
		/// </summary>
		protected override bool OnEnter()
		{
			m_exitGraphObject = null;
			ALRALIA.T_8BE82202 project = freeroamObject != null ? freeroamObject.m_owningProject as ALRALIA.T_8BE82202 : null;
			if (project != null)
			{
				project.SetActiveProject(freeroamObject);
			}
			SetHotspots(true);
			T_A6E913D1.Instance.m_gameModeManager.SetMode(eGameMode.kFreeRoam);
			return base.OnEnter();
		}

		/// <summary>Free roam lasts until an exit target is set.</summary>
		public override bool ShouldExit()
		{
			return m_exitGraphObject != null;
		}

		/// <summary>On leaving, the hot spots give their verbs back and are no longer active.</summary>
		protected override void _191A4D8E6()
		{
			SetHotspots(false);
		}

		/// <summary>
		/// Each active verb of the free-roam mode (its children) goes to the hot spot on the object its tag
		/// names, which then stands for the mode (enabled while the node runs); taken back, a hot spot
		/// left with no verb stops being active and out of range.
		/// </summary>
		private void SetHotspots(bool active)
		{
			if (freeroamObject == null || freeroamObject.m_children == null)
			{
				return;
			}
			for (int i = 0; i < freeroamObject.m_children.Count; i++)
			{
				ALRALIA.T_6160F3EF verb = freeroamObject.m_children[i] as ALRALIA.T_6160F3EF;
				TaggedObject tag = verb != null && verb.active ? T_A6E913D1.Instance.m_tagManager.GetTag(null, null, verb.tagReference) : null;
				ALRALIA.T_6FD30C1C hotspot = tag != null ? tag.GetComponent<ALRALIA.T_6FD30C1C>() : null;
				if (hotspot == null)
				{
					continue;
				}
				if (active)
				{
					hotspot.m_hotspotObj = freeroamObject;
					if (!hotspot.m_activeVerbs.Contains(verb))
					{
						hotspot.m_activeVerbs.Add(verb);
					}
				}
				else
				{
					hotspot.m_activeVerbs.Remove(verb);
					if (hotspot.m_activeVerbs.Count == 0)
					{
						hotspot.m_hotspotObj = null;
						if (T_F8FE3E1C.HasTrigger(hotspot))
						{
							T_F8FE3E1C.RemoveTrigger(hotspot);
						}
					}
				}
			}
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
