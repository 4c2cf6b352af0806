namespace GALVALOR
{
	/// <summary>
	/// Marks a member with the prefix its name carries on the game side; the schema records it as
	/// the property's gameSidePrefix.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Property | System.AttributeTargets.Field, AllowMultiple = false)]
	public sealed class GameSidePrefixAttribute : System.Attribute
	{
		public string m_prefix;

		public GameSidePrefixAttribute(string prefix)
		{
			m_prefix = prefix;
		}
	}
}
