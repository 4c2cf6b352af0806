/*
 * Holds one interaction verb: a localization key that is always looked up in the "global" sheet,
 * an on-screen side, a tag, a story verb, an exit target and an active flag that starts true.
 * verbPosition exposes verbPositionEnum as an int, so 0 means kTop and 3 means kLeft.
 */
using BRAROTOR._165972D5F;
using BRAROTOR;
using GALROLIA3;
using UnityEngine;

namespace ALRALIA
{
	public class T_6160F3EF : BRAROTOR.HierarchicalDataObject
	{
		public enum eInteractionLoc : int
		{
			kTop,
			kRight,
			kBottom,
			kLeft
		}
		
		private bool m_active = true;

        public string localizationKey { get; set; }
		public string LocalizationSheet { get { return "global"; } }
        public int verbPosition { get { return (int)verbPositionEnum; } set { verbPositionEnum = (eInteractionLoc)value; } }
        public eInteractionLoc verbPositionEnum { get; set; }
        public string tagReference { get; set; }
        [BRAROTOR.PropertyTagA] public T_81306F0B storyVerb { get; set; }
        [BRAROTOR.PropertyTagA] public T_F21F6473 exitTarget { get; set; }
		public bool ignoreLookAt { get; set; }
		public bool active { get { return m_active;  } set { m_active = value;  } }
	}
}
