namespace ALDELIX {
public class T_2D750D33
{
	/// <summary>
	/// Splits at the last '/'. "Root/Spine/Head" gives path "Root/Spine" and name "Head"; a name
	/// without '/' gives an empty path.
	/// </summary>
	public static void GetPathAndNameFromFullBoneName(string fullName, out string path, out string name)
	{
		if ( string.IsNullOrEmpty( fullName))
		{
			// Null and empty input both throw here, so callers never get back a blank name.
			throw new System.ArgumentNullException( "fullName is null or empty" );
		}
		// First let's separate the name from the path, if any
		int separatorIndex = fullName.LastIndexOf( '/' );
		if ( separatorIndex < 0 )
		{
			// There is no path, only a name
			name = fullName;
			path = string.Empty;
			return;
		}
		// The name is the substring after the last '/'
		// The path is the substring before the last '/'
		path = fullName.Substring( 0, separatorIndex );
		// A trailing '/' leaves an empty name, since the length after the separator is zero.
		name = fullName.Substring( separatorIndex + 1, fullName.Length - (separatorIndex + 1) );
	}
	
	
	// This function will return a list of all the bones contained in the input bone name.
	// The function designates the root bones and then increments to the child bones.
	// Note -- if the input node has TD: namespace, then the returned bone names will also have
	// TD: namespace applied to them.
	public static System.Collections.Generic.List<string> GetAllBonesFromBoneName(string fullName)
	{
		// Returns only the ancestor paths, never the input itself. "A/B/C" gives ["A", "A/B"]; a
		// name with no '/' gives an empty list.
		System.Collections.Generic.List<string> bones = new System.Collections.Generic.List<string>();
		// Starting from the end of the bone name, search for '/'.
		string remaining = fullName;
		int separatorIndex = remaining.LastIndexOf('/');
		while (separatorIndex >= 0) 
		{
			// Remove the last bone from the string
			remaining = remaining.Substring(0, separatorIndex);
			bones.Add(remaining);
			// Continue removing the last bone in the bone name, until there is no bone
			separatorIndex = remaining.LastIndexOf('/');
		}
		// Ancestors are collected from the deepest up, so reversing puts the root first.
		bones.Reverse();
		return bones;
	}

	/// <summary>
	/// Counts every '/' in the name, so "A/B/C" has 2 parents.
	/// </summary>
	public static int GetNumBoneParents(string boneName)
	{
		int firstSeparator = boneName.IndexOf("/");
		// A leading '/' (index 0) counts as no parents, just like a name with no separator at all.
		if (firstSeparator <= 0)
			return 0;
	
		int count = 0;
		for (int index = firstSeparator; index >= 0; index = boneName.IndexOf("/", index+1))
			count++;

        return count;
	}

	public static string GetBoneParentName(string boneName)
	{
		string parentName = boneName;
		
		// A name with no '/' has no parent and returns empty rather than itself.
		int lastSeparator = boneName.LastIndexOf("/");
		if (lastSeparator < 0)
			return string.Empty;

		parentName = parentName.Substring(0, lastSeparator);

		return parentName;
	}

	public static string GetBoneTopParentName(string boneName)
	{
		// Returns the first segment, so "A/B/C" gives "A"; a lone name gives empty.
		int firstSeparator = boneName.IndexOf("/");
		if (firstSeparator < 0)
			return string.Empty;
		return boneName.Substring(0, firstSeparator);
	}

	public static string GetBoneEndName( string boneName )
	{
		int lastSeparator = boneName.LastIndexOf("/");
		if (lastSeparator < 0)
			return boneName;
		return boneName.Substring(lastSeparator + 1, boneName.Length - (lastSeparator+1) );
	}

	public static string StripNamespace( string boneName )
	{
		// Only a ':' after the first character counts as a namespace separator, so ":X" is left as
		// it is.
		int namespaceSeparator = boneName.IndexOf( ":" );
		if (namespaceSeparator > 0)
			return boneName.Substring(namespaceSeparator+1);
		return boneName;
	}

	public static string GetBoneEndNameWithoutNamespace( string boneName )
	{
		return StripNamespace(GetBoneEndName( boneName ));
	}

	//This function takes a list of bone names and returns the root of them
	public static string GetRootBoneFromBoneList(System.Collections.Generic.List<string> boneNames)
	{
		// Sorts the caller's list in place by depth, which reorders it as a side effect.
		if (boneNames.Count == 0)
			return string.Empty;
		if (boneNames.Count == 1)
			return boneNames[0];
		boneNames.Sort( delegate( string first, string second ) { return GetNumBoneParents(first).CompareTo(GetNumBoneParents(second)); } );
		// If one bone is strictly shallower than all the others, it is the root. If two share the
		// lowest depth, their parent is returned, which only holds when they are siblings.
		if ( GetNumBoneParents( boneNames[0] ) < GetNumBoneParents( boneNames[1] ) )
			return boneNames[0];
		return GetBoneParentName( boneNames[0] );	//The bone with the least common parent
	}
	
	/// <summary>
	/// Splits the name of the bone.
	/// </summary>
	/// <returns>The bone name split into substrings</returns>
	/// <param name="bone_name">Bone name to be split</param>
	public static string[] SplitBoneName(string bone_name)
	{
		string[] parts = bone_name.Split(new char[]{'/'});
		return parts;
	}
	public  T_2D750D33() {}
}
}
