/// <summary>
/// The store ids of the game itself, which the episode window opens store pages for: the base game
/// (the running Steam app) and its deluxe edition.
/// </summary>
public static class T_Constants
{
    public static string s_appID
    {
        get { return ((uint)Steamworks.SteamUtils.GetAppID()).ToString(); }
    }

    /// <summary>
    /// Neither the code nor the data names the deluxe edition's store id; 0, like the end screen's
    /// bundle id, names no store page.
    /// </summary>
    public static string s_checkDeluxeID
    {
        get { return "0"; }
    }
}
