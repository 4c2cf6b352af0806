/// <summary>
/// Data object of PBL class id 329 (GameVariables in the data description), with the members its generated fill routine T_E1035FC4._176EDD13F sets.
/// </summary>
public class T_4374D5FF : BRAROTOR.EditableDataObject
{
	public System.Collections.Generic.Dictionary<string, float> m_floatValues { get; set; }
	public System.Collections.Generic.Dictionary<string, string> m_stringValues { get; set; }
}
