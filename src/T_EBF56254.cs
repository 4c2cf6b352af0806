/// <summary>
/// Data object of PBL class id 112, with the members its generated fill routine T_E1035FC4._1FC463194 sets.
/// Compares a variable with another variable, or with rightVal when no right variable is named.
/// </summary>
public class T_EBF56254 : T_D6554573
{
	public enum eCompareOp
	{
		kEqual,
		kNotEqual,
		kLess,
		kLessOrEqual,
		kGreater,
		kGreaterOrEqual,
	}
	public T_EBF56254.eCompareOp thisOp { get; set; }
	public string leftVariable { get; set; }
	public string rightVariable { get; set; }
	public int rightVal { get; set; }

	public override bool InternalEvaluate(GameStateModel model)
	{
		int left = model.GetVal(leftVariable);
		int right = string.IsNullOrEmpty(rightVariable) ? rightVal : model.GetVal(rightVariable);
		switch (thisOp)
		{
			case eCompareOp.kNotEqual:
				return left != right;
			case eCompareOp.kLess:
				return left < right;
			case eCompareOp.kLessOrEqual:
				return left <= right;
			case eCompareOp.kGreater:
				return left > right;
			case eCompareOp.kGreaterOrEqual:
				return left >= right;
			default:
				return left == right;
		}
	}
}
