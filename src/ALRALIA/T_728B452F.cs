/*
 * Timeline event that runs its executable through the game state manager when started, reports
 * false for evaluateDuringSkip, and gives the executable this event's owning project after load.
 */
using BRAROTOR;

namespace ALRALIA
{
	public class T_728B452F : BRAROTOR.T_5CE5BCCD
	{
        public override bool evaluateDuringSkip
        {
            get
            {
                // dont skip, doesnt need to execute - will execute a second time if so
                return false;
            }
        }

        public T_E9523E3B executable { get; set; }

        public override void Started()
        {
            base.Started();
            T_A6E913D1.Instance.m_gameStateManager.ExecuteCommand(executable);
        }

        public override void PostLoadLate()
        {
            base.PostLoadLate();
            if (executable != null)
                executable.m_owningProject = m_owningProject;
        }
	}
}
