/// <summary>
/// A poster's prompt with a bullet-point list, an action under an entry: the poster window looks for one
/// among a poster's actions and then stops the other posters' running entries. No PBL class id names it,
/// so the story data read here never holds one.
/// </summary>
public abstract class MemTablePromptBulletPointList : ALRALIA.T_1E7C15EA
{
}
