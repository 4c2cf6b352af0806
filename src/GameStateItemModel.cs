/// <summary>
/// Data object of PBL class id 102, with the members its generated fill routine T_E1035FC4._1C1B18D7E sets:
/// one story item of a playthrough and the character who owns it now (null when nobody does). Names come
/// from the story item, as GameStateVariableModel takes them from its story variable.
/// </summary>
public class GameStateItemModel : T_B3312BBE
{
	public GameStateItemModel()
	{
	}

	/// <summary>
	/// Starts with the story item's initial owner.
	/// </summary>
	public GameStateItemModel(ItemModel sourceStoryItem) : this(sourceStoryItem, sourceStoryItem.initalOwnedBy)
	{
	}

	public GameStateItemModel(ItemModel sourceStoryItem, DialogModel owner)
	{
		storyItem = sourceStoryItem;
		currentOwnedBy = owner;
		nodeName = sourceStoryItem != null ? sourceStoryItem.nodeName : null;
	}

	public T_20DE3741 storyItem { get; set; }
	public T_EE20AC91 currentOwnedBy { get; set; }

	public void CurrentOwnedBySet(DialogModel owner)
	{
		currentOwnedBy = owner;
	}

	/// <summary>
	/// The owner's node name, or an empty string when nobody owns the item.
	/// </summary>
	public string CurrentOwner()
	{
		return currentOwnedBy != null ? currentOwnedBy.nodeName : string.Empty;
	}

	/// <summary>
	/// The node name of the story item's initial owner, or an empty string.
	/// </summary>
	public string InitialOwner()
	{
		if (storyItem != null && storyItem.initalOwnedBy != null)
		{
			return storyItem.initalOwnedBy.nodeName;
		}
		return string.Empty;
	}

	public string Name()
	{
		return storyItem != null ? storyItem.nodeName : string.Empty;
	}

	/// <summary>
	/// Keeps the unique id, so the clone stands for the same entry.
	/// </summary>
	public GameStateItemModel Clone()
	{
		return new GameStateItemModel(storyItem, currentOwnedBy) { uniqueId = this.uniqueId };
	}

	public void SetFromExisting(GameStateItemModel source)
	{
		storyItem = source.storyItem;
		currentOwnedBy = source.currentOwnedBy;
	}
}
