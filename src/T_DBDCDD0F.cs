/// <summary>
/// Data object of PBL class id 121, with the members its generated fill routine T_E1035FC4._17B0DE14F sets:
/// holds while the named flag is set.
/// </summary>
public class T_DBDCDD0F : T_D6554573
{
	public string flag { get; set; }

	public override bool InternalEvaluate(GameStateModel model)
	{
		return model.GetFlag(flag);
	}
}
