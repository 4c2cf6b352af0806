/*
 * Base for journal entries. It stores show and seen states as flags in the current game-state
 * model, named "Show_" or "Seen_" plus the node name unless a subclass overrides the name. It can
 * limit traversal to T_8B65263E text actions.
 */
namespace ALRALIA
{
	public class T_BA92A050 : T_311FD922
	{
		public bool m_actionObjectsOnly;

        public virtual string ShouldShowSaveName { get { return "Show_" + nodeName; } }
        public virtual string SeenSaveName { get { return "Seen_" + nodeName; } }

		/// <summary>
		/// With m_actionObjectsOnly set, every other action type is refused before the base rule is
		/// consulted.
		/// </summary>
		protected override bool TriggerInTraversal(T_1E7C15EA action)
		{
			if (m_actionObjectsOnly && !(action is T_8B65263E))
			{
				return false;
			}

			return base.TriggerInTraversal(action);
		}

        public virtual bool ShouldShow 
        { 
            get 
            { 
                // Reads and writes go to whichever model is current, so the value follows the
                // loaded game state.
                return T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetFlag(ShouldShowSaveName);
            }
            set
            {
                T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().SetFlag(ShouldShowSaveName, value);
            }
        }

        public virtual bool Seen
        {
            get 
            {
                return T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetFlag(SeenSaveName);
            }
            set
            {
                T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().SetFlag(SeenSaveName, value);
            }
        }
	}
}
