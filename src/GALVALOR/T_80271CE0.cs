/*
 * Describes one class from loaded data and, once PostLoad runs, ties it to a runtime Type.
 * PostLoad resolves that type from className through FindType. It then links the description of
 * the nearest non-abstract base through the context. It indexes the properties by protoId and by
 * name, and binds each one to a reflection accessor. FindType tries the plain name, then a
 * UnityEngine-qualified name, then shorter scopes, and finally FindTaggedType.
 */
using System; using Random=UnityEngine.Random; using System.Collections.Generic; using System.Linq; using System.Text; using System.Threading.Tasks; using System.Reflection;

namespace GALVALOR { public class T_80271CE0 {
	public string m_refString=string.Empty;

	[T_37B19211(1)] public string className {get;set;}

	[T_37B19211(2)] public uint classId {get;set;}

	[T_37B19211(3)] public List<T_8B095F59> properties {get;set;}

	/// <summary>
	/// PostLoad fills these: the base description, the resolved Type, and property lookups by name
	/// and by protoId.
	/// </summary>
	internal T_80271CE0 _147E84831; internal bool _137075768; internal bool _12A621845; internal Type _12410D281; internal Dictionary<string,T_8B095F59> _119DEA7D3=new Dictionary<string, T_8B095F59>(); internal Dictionary<int,T_8B095F59> _1E885AB5D=new Dictionary<int, T_8B095F59>();

	public bool canBePointedTo { get{ return _137075768; } }

	public void PostLoad (T_88C054AC context) {
		_12410D281=FindType(className);
		// The base link, as AddClassDescription sets it: the nearest non-abstract base the schema holds.
		Type baseType=_12410D281?.BaseType; while (baseType!=null && baseType.IsAbstract) baseType=baseType.BaseType; _147E84831=baseType==null ? null : context.GetClassDesc(baseType);
		// Both lookups are rebuilt on each PostLoad, so a repeat call does not hit keys added
		// earlier. Within one list, a repeated protoId or name makes Add throw ArgumentException.
		_1E885AB5D=new Dictionary<int, T_8B095F59>();
		_119DEA7D3=new Dictionary<string, T_8B095F59>();
		foreach (T_8B095F59 property in properties) {
			_1E885AB5D.Add(property.protoId,property);
			_119DEA7D3.Add(property.name,property);
			// With no resolved type the lookups are still built, but no property gets an accessor.
			if (_12410D281!=null) {
				PropertyInfo propertyInfo=_12410D281.GetProperty(property.name);
				// Lookup order is property name, property "m_"+name, field name, field "m_"+name,
				// then the same four through ScrambleGenericName.
				FieldInfo fieldInfo=null; if (propertyInfo==null) {
					propertyInfo=_12410D281.GetProperty("m_"+property.name);
					if (propertyInfo==null) fieldInfo=_12410D281.GetField(property.name); if (fieldInfo==null) fieldInfo=_12410D281.GetField("m_"+property.name);
				}

				if (propertyInfo==null && fieldInfo==null) { propertyInfo=_12410D281.GetProperty(NameScrambler.ScrambleGenericName(property.name));
					if (propertyInfo==null) { propertyInfo=_12410D281.GetProperty(NameScrambler.ScrambleGenericName("m_"+property.name));
						if (propertyInfo==null) fieldInfo=_12410D281.GetField(NameScrambler.ScrambleGenericName(property.name)); if (fieldInfo==null) fieldInfo=_12410D281.GetField(NameScrambler.ScrambleGenericName("m_"+property.name));
					}
				}

				// A property match wins over a field match when both are found.
				if (propertyInfo!=null) { property.m_accessor=new T_38052115(propertyInfo); } else if (fieldInfo!=null) { property.m_accessor=new T_38052115(fieldInfo); } else { CoreUtils.Logger.WarningMsg("Property "+className+"."+property.name+" present in data but not in code"); }
			}
		}
	}

	private static Type FindType(string typeName) { Type result=System.Type.GetType(typeName); if (result==null && typeName.Contains("UnityEngine")) result=System.Type.GetType(typeName+",UnityEngine");

		if (result==null && typeName.Contains(".")) {
			// For "A.B.C" the retries are "B.C", then "C", and the tagged lookup gets the last
			// name tried.
			int indexOf=typeName.IndexOf('.');
			// Drops the leading scope and looks for the remaining name
			typeName=typeName.Substring(indexOf+1);
			result=FindType(typeName);
		}

		if (result==null) return FindTaggedType(typeName);
		return result;
	}

	private static Type FindTaggedType(string name) {
		// Converts each part of the dotted name into its tagged form
		string[] splits=name.Split('.');
		string typeName=string.Empty;
		for (int i=0;i<splits.Length-1;i++) {
			typeName+=NameScrambler.MakeTagString(splits[i],"_1")+".";
		}
		typeName+=NameScrambler.MakeTagString(splits[splits.Length-1],"T_");
		// Returns null when no type matches, after logging.
		Type result=System.Type.GetType(typeName); if (result==null) { CoreUtils.Logger.Msg("Uhoh");	}
		return result;
	}

	/// <summary>
	/// Null until PostLoad runs, or when FindType finds nothing.
	/// </summary>
	public Type type { get{ return _12410D281; } }

	[T_37B19211(4)] public int nextPropertyIndex {get;set;}
}}
