/// <summary>
/// The main character's walk moves: which move plays at a partial stick, a full stick and with the run
/// key. A walk zone (T_F80B2F8B) sets them while the character is inside it and resets them to the
/// defaults on leaving.
/// </summary>
public partial class T_C3DD66D9
{
    public T_7C97EEE2.eCharMoveAnim m_partialStickWalk = T_7C97EEE2.eCharMoveAnim.kWalkSlow;
    public T_7C97EEE2.eCharMoveAnim m_fullStickWalk = T_7C97EEE2.eCharMoveAnim.kWalk;
    public T_7C97EEE2.eCharMoveAnim m_shiftWalk = T_7C97EEE2.eCharMoveAnim.kWalkFast;

    /// <summary>The moves' animations are looked up (Awake), so the walk moves can be changed.</summary>
    public bool DefaultAnimsInitialized()
    {
        return m_animStates != null;
    }

    public void SetWalkAnims(T_7C97EEE2.eCharMoveAnim partialStick, T_7C97EEE2.eCharMoveAnim fullStick, T_7C97EEE2.eCharMoveAnim shift)
    {
        m_partialStickWalk = partialStick;
        m_fullStickWalk = fullStick;
        m_shiftWalk = shift;
    }

    public void ResetWalkAnims()
    {
        SetWalkAnims(T_7C97EEE2.eCharMoveAnim.kWalkSlow, T_7C97EEE2.eCharMoveAnim.kWalk, T_7C97EEE2.eCharMoveAnim.kWalkFast);
    }
}
