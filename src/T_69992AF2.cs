/// <summary>
/// Data object of PBL class id 357 (GatedContentCommand in the data description), with the members its generated fill routine T_E1035FC4.ReadGatedContentCommand sets.
/// Holds while the named content is installed or purchased (as the DLC manager reports it) and, when
/// requiresSquareAccount is set, the player is signed in to the online account.
/// </summary>
public class T_69992AF2 : T_D6554573
{
	public string gatedContentName { get; set; }
	public bool requiresSquareAccount { get; set; }

	public override bool InternalEvaluate(GameStateModel model)
	{
		DLCManager.ContentState state = GameManager.Instance.m_dlcManager.CheckStateOfContent(gatedContentName);
		if (state != DLCManager.ContentState.Installed && state != DLCManager.ContentState.Purchased)
		{
			return false;
		}
		if (requiresSquareAccount)
		{
			OSuite.AuthenticationManager auth = OSuite.AuthenticationManager.Instance;
			return auth != null && auth.PlayerAccount != null && auth.PlayerAccount.IsSignedIn();
		}
		return true;
	}
}
