using System.IO;

/// <summary>
/// Binary helpers of the story-model save format.
/// </summary>
public static class StoryModelManagerV1
{
	/// <summary>
	/// Writes a string as BinaryReader.ReadString reads it back; null is written as an empty string.
	/// </summary>
	public static void WriteString(string value, BinaryWriter writer)
	{
		writer.Write(value ?? string.Empty);
	}
}
