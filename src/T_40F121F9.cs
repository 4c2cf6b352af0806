/// <summary>
/// Data object of PBL class id 113, with the members its generated fill routine T_E1035FC4._150799D39 sets.
/// Joins two conditions: both must hold (kAnd) or either (kOr); a missing side does not hold, as
/// GameStateManager.EvaluateConditional treats a missing condition.
/// </summary>
public class T_40F121F9 : T_D6554573
{
	public enum eCompoundOp
	{
		kAnd,
		kOr,
	}
	public T_D6554573 lhs { get; set; }
	public T_D6554573 rhs { get; set; }
	public T_40F121F9.eCompoundOp compoundOp { get; set; }

	public override bool InternalEvaluate(GameStateModel model)
	{
		bool left = lhs != null && lhs.InternalEvaluate(model);
		bool right = rhs != null && rhs.InternalEvaluate(model);
		return compoundOp == eCompoundOp.kOr ? left || right : left && right;
	}

	public override void Consume()
	{
		if (lhs != null)
		{
			lhs.Consume();
		}
		if (rhs != null)
		{
			rhs.Consume();
		}
	}
}
