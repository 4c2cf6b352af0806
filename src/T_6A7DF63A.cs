/// <summary>
/// Data object of PBL class id 122, with the members its generated fill routine T_E1035FC4._1E495E97A sets.
/// Sets, adds to or subtracts from a variable.
/// </summary>
public class T_6A7DF63A : T_E9523E3B
{
	public enum eValueOp
	{
		kSet,
		kAdd,
		kSubtract,
	}
	public T_6A7DF63A.eValueOp thisOp { get; set; }
	public int opVal { get; set; }
	public string variable { get; set; }

	public override void Do(GameStateModel model)
	{
		switch (thisOp)
		{
			case eValueOp.kAdd:
				model.AddValue(variable, opVal);
				break;
			case eValueOp.kSubtract:
				model.SubValue(variable, opVal);
				break;
			default:
				model.SetValue(variable, opVal);
				break;
		}
	}
}
