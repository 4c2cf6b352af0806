/// <summary>
/// Data object of PBL class id 110 (STConditionalCommand in the data description), with the members its generated fill routine T_E1035FC4._114ADF4B3 sets.
/// A condition on the game state (StateConditional). prev and next link the conditions of one if / else-if / else
/// chain; this plain condition tests nothing, so it holds, which makes it the chain's "else".
/// </summary>
public class T_D6554573 : BRAROTOR.EditableDataObject
{
	public T_D6554573 prev { get; set; }
	public T_D6554573 next { get; set; }
	public string objectName { get; set; }

	/// <summary>
	/// Whether the condition holds for the given state; the kinds of condition override it.
	/// </summary>
	public virtual bool InternalEvaluate(GameStateModel model)
	{
		return true;
	}

	/// <summary>
	/// Called once a condition that held has been acted on; a plain condition holds nothing to take up.
	/// </summary>
	public virtual void Consume()
	{
	}
}
