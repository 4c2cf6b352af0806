/// <summary>
/// Data object of PBL class id 321 (SetGameVarEvent in the data description), with the members its generated fill routine T_E1035FC4._1748BB017 sets.
/// </summary>
public class T_7F7F4FD7 : BRAROTOR.T_5CE5BCCD
{
	public bool randomValue { get; set; }
	public string gameVarName { get; set; }
	public float gameVarValue { get; set; }
}
