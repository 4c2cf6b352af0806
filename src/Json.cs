using System.Collections;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// JSON text to and from plain containers: objects become Hashtables, arrays ArrayLists, every
/// number a double (callers unbox numbers as double), and true, false and null themselves.
/// </summary>
public static class Json
{
    public enum eSerializeFormat
    {
        kStreamlined
    }

    /// <summary>
    /// Returns null when the text is not valid JSON.
    /// </summary>
    public static object jsonDecode(string json)
    {
        if (json == null)
        {
            return null;
        }
        try
        {
            return ToPlain(JToken.Parse(json));
        }
        catch (JsonReaderException)
        {
            return null;
        }
    }

    /// <summary>
    /// Characters outside ASCII are written as \u escapes, so the text stays ASCII.
    /// </summary>
    public static string jsonEncode(object json, eSerializeFormat format)
    {
        return JsonConvert.SerializeObject(json, Formatting.None, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });
    }

    private static object ToPlain(JToken token)
    {
        switch (token.Type)
        {
            case JTokenType.Object:
                Hashtable table = new Hashtable();
                foreach (JProperty property in ((JObject)token).Properties())
                {
                    table[property.Name] = ToPlain(property.Value);
                }
                return table;
            case JTokenType.Array:
                ArrayList list = new ArrayList();
                foreach (JToken item in (JArray)token)
                {
                    list.Add(ToPlain(item));
                }
                return list;
            case JTokenType.Integer:
            case JTokenType.Float:
                return token.Value<double>();
            case JTokenType.Boolean:
                return token.Value<bool>();
            case JTokenType.Null:
                return null;
            default:
                return token.ToString();
        }
    }
}
