/// <summary>
/// Data object of PBL class id 100 (STExecutableCommand in the data description), with the members its generated fill routine T_E1035FC4._1E4A9467B sets.
/// A command on the game state (StateCommand, IActionParameter); each kind says what Do does.
/// </summary>
public abstract class T_E9523E3B : BRAROTOR.EditableDataObject
{
	public string objectName { get; set; }

	public abstract void Do(GameStateModel model);
}
