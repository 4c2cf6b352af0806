/// <summary>
/// Data object of PBL class id 357 (GatedContentCommand in the data description), with the members its generated fill routine T_E1035FC4._1FC069C32 sets.
/// </summary>
public class T_69992AF2 : T_D6554573
{
	public string gatedContentName { get; set; }
	public bool requiresSquareAccount { get; set; }
}
