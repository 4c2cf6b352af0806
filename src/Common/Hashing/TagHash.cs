namespace Common.Hashing
{
	/// <summary>
	/// Turns a name into a 32-bit tag (FNV-1a over its UTF-8 bytes), so names can be compared as ids.
	/// A null name gives 0.
	/// </summary>
	public static class TagHash
	{
		public static uint MakeTag(string name)
		{
			if (name == null)
				return 0;
			uint hash = 2166136261;
			foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name))
			{
				hash ^= b;
				hash *= 16777619;
			}
			return hash;
		}
	}
}
