namespace ALRALIA
{
	/// <summary>
	/// Data object of PBL class id 98 (PrototyperData.ImportedObject in the data description): a node of
	/// the story-object tree, the base of the triggerable objects; its tree (m_children, ancestors)
	/// comes from HierarchicalDataObject, parent id 5.
	/// </summary>
	public class T_BBF8B9E4 : BRAROTOR.HierarchicalDataObject
	{
	}
}
