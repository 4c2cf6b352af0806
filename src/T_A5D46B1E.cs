/// <summary>
/// Data object of PBL class id 114, with the members its generated fill routine T_E1035FC4._135A05E5E sets.
/// </summary>
public class T_A5D46B1E : T_F6DEE320
{
}
