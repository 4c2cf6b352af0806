/// <summary>
/// The character's movement; of it only its list of move animations is called: what the character's animation
/// plays (T_C3DD66D9.m_charAnimState), which walk a zone swaps in (T_F80B2F8B) and the objective look (T_1928221C).
/// </summary>
public class T_7C97EEE2
{
	/// <summary>
	/// The moves, each indexing its animation state in T_C3DD66D9.m_animStates; T_1928221C reads the state of
	/// kObjectiveLookEnter at index 6.
	/// </summary>
	public enum eCharMoveAnim
	{
		kIdle,
		kWalkSlow,
		kWalk,
		kWalkFast,
		kBoundary,
		kObjectiveLookHold,
		kObjectiveLookEnter,
		kObjectiveLookExit,
	}
}
