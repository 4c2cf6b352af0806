/// <summary>
/// Data object of PBL class id 111, with the members its generated fill routine T_E1035FC4._143FE727 sets.
/// Holds while the person owns the item (kHas) or does not (kDoesNotHave).
/// </summary>
public class T_89513AE7 : T_D6554573
{
	public enum eInventoryOp
	{
		kHas,
		kDoesNotHave,
	}
	public T_89513AE7.eInventoryOp thisOp { get; set; }
	public string item { get; set; }
	public string person { get; set; }

	public override bool InternalEvaluate(GameStateModel model)
	{
		bool has = model.HasItem(person, item);
		return thisOp == eInventoryOp.kHas ? has : !has;
	}
}
