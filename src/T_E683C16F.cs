/// <summary>
/// Data object of PBL class id 115, with the members its generated fill routine T_E1035FC4._1B483FEAF sets.
/// Gives an item to a character, or takes it from whoever owns it.
/// </summary>
public class T_E683C16F : T_E9523E3B
{
	public enum eItemOp
	{
		kGive,
		kTake,
	}
	public T_E683C16F.eItemOp thisOp { get; set; }
	public string giveTarget { get; set; }
	public string giveObject { get; set; }

	public override void Do(GameStateModel model)
	{
		if (thisOp == eItemOp.kTake)
		{
			model.Take(giveObject);
		}
		else
		{
			model.Give(giveObject, giveTarget);
		}
	}
}
