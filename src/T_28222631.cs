/// <summary>
/// Data object of PBL class id 105 (StoryAssetObject in the data description), with the members its generated fill routine T_E1035FC4._16E82EC71 sets.
/// </summary>
public class T_28222631 : T_9F07CE41
{
	public string assetFilename { get; set; }
}
