/*
 * Static helpers that read typed values out of a parsed JSON tree of Hashtable objects and
 * ArrayList arrays. Each getter returns null or the caller's default when the table is null, the
 * key is missing or the value won't parse. Scalar getters go through Convert.ToString and then
 * TryParse, so a value stored as a number or as a numeric string reads the same way.
 */
using System.Collections
	;

public class TJSON
{

	public static ArrayList JsonArray(Hashtable  _table, string _key)
	{
		if (_table == null)
		{
			return null;
		}
		if (_table.ContainsKey(_key))
		{
			return _table[_key] as ArrayList;
		}
		return null;
	}
	
	public static Hashtable JsonEntry(ArrayList _array, int _index)
	{
		// An index past the end gives null, and an element that is not a Hashtable also gives null
		// through the as cast.
		if (_array == null || _index >= _array.Count)
		{
			return null;
		}
		return _array[_index] as Hashtable;
	}

	public static float JsonFloat(Hashtable  _table, string _key, float defaultValue)
	{
		if (_table == null)
		{
			return defaultValue;
		}
		if (_table.ContainsKey(_key))
		{
			object value = _table[_key];

			string str = System.Convert.ToString(value);
			
			float ret;

			// Any value whose string form parses is accepted, e.g. an int 2 gives 2.0f, while
			// "abc" falls through to defaultValue.
			if (float.TryParse(str, out ret))
				return ret;

		}

		return defaultValue;
	}

	public static bool JsonBool(Hashtable _table, string _key, bool defaultValue)
	{
		if (_table == null)
		{
			return defaultValue;
		}
		if (_table.ContainsKey(_key))
		{
			object			value = _table[_key];

			if (value is bool)
			{
				return (bool) value;
			}

			string str = System.Convert.ToString(value);

			// Only a real bool or the exact lowercase text "true" counts as true here; numeric
			// text is nonzero-means-true, so "0" gives false and "1.5" gives true, while a string
			// "false" fails TryParse and returns defaultValue.
			if (str.Equals("true"))
			{
				return true;
			}

			float ret;

			if (float.TryParse(str, out ret))
				return ret != 0.0f;

		}
		return defaultValue;
	}

	public static string JsonString(Hashtable _table, string _key, string defaultValue)
	{
		if (_table == null)
		{
			return defaultValue;
		}
		if (_table.ContainsKey(_key))
		{
            object value = _table[_key];
		    // A present key always returns its string form, even when that is not what
		    // defaultValue expects; the default is used only when the key is absent.
		    return System.Convert.ToString(value);
		}

		return defaultValue;

	}

	public static int JsonInt(Hashtable _table, string _key, int defaultValue)
	{
		if (_table == null)
		{
			return defaultValue;
		}
		if (_table.ContainsKey(_key))
		{
			object value = _table[_key];

			string str = System.Convert.ToString(value);
			
			int ret;
			
			// Fractional text such as "3.5" fails int parsing and returns defaultValue rather than
			// truncating.
			if (int.TryParse(str, out ret))
				return ret;

		}
		
		return defaultValue;

	}

	public static long JsonInt64(Hashtable _table, string _key, long defaultValue)
	{
		if (_table == null)
		{
			return defaultValue;
		}
		if (_table.ContainsKey(_key))
		{
			object value = _table[_key];

			string str = System.Convert.ToString(value);
			
			long ret;
			
			if (long.TryParse(str, out ret))
				return ret;

		}
		
		return defaultValue;
	}

	public static byte[] JsonByteArray(Hashtable _table, string _key)
	{
		if (_table == null)
		{
			return null;
		}

		if (_table.ContainsKey(_key))
		{
			object value = _table[_key];
			string str = System.Convert.ToString(value);
			// Unlike the other getters, a malformed value is not turned into a default:
			// FromBase64String throws a FormatException to the caller.
			byte[] bytes = System.Convert.FromBase64String(str);
			
			return bytes;
		}

		return null;
	}

}
