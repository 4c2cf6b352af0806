/// <summary>
/// Data object of PBL class id 254 (STEvaluateCommand in the data description), with the members its generated fill routine T_E1035FC4._1DE738560 sets.
/// </summary>
public class T_F6DEE320 : T_E9523E3B
{
	public System.Collections.Generic.List<string> flags { get; set; }
}
