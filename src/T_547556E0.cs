/// <summary>
/// Data object of PBL class id 119, with the members its generated fill routine T_E1035FC4._1B3043F20 sets.
/// Makes textKey (a localization key) the current objective; objectiveIndex numbers it within its episode.
/// </summary>
public class T_547556E0 : T_E9523E3B
{
	public string textKey { get; set; }
	public int objectiveIndex { get; set; }

	public override void Do(GameStateModel model)
	{
		model.SetCurrentObjective(textKey);
	}
}
