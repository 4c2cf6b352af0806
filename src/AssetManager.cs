/// <summary>
/// Loads assets by path from the game's data and hands them to a callback.
/// </summary>
public class AssetManager
{
}
