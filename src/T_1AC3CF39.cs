/// <summary>
/// Data object of PBL class id 117, with the members its generated fill routine T_E1035FC4._1F4BC8C79 sets.
/// </summary>
public class T_1AC3CF39 : T_28222631
{
}
