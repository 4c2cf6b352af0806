/// <summary>
/// One loaded asset: a data file or a bundle, with the object it holds.
/// </summary>
public class LoadedAsset
{
}
