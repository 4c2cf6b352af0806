/// <summary>
/// Data object of PBL class id 316 (CharAnimSet in the data description), with the members its generated fill routine T_E1035FC4.ReadCharAnimSet sets.
/// </summary>
public class T_59B7B63D : ALDELIX.T_E1C2C083
{
}
