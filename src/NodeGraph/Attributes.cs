namespace NodeGraph
{
	/// <summary>Marks a graph node's property as shown in the graph editor.</summary>
	[System.AttributeUsage(System.AttributeTargets.Property)]
	public sealed class ExposedAttribute : System.Attribute
	{
	}

	/// <summary>Marks a graph node's property as stored with the graph.</summary>
	[System.AttributeUsage(System.AttributeTargets.Property)]
	public sealed class SerializedAttribute : System.Attribute
	{
	}
}
