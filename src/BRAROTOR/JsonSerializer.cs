using System;
using System.IO;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using GALROLIA3;

#nullable enable

namespace BRAROTOR
{
	/// <summary>
	/// Static class that can be used for serializing/de-serializing objects
	/// to and from Json text.
	///
	/// JsonSerializer scans a set of attributes added to C# classes
	/// to figure out what to serialize.
	/// </summary>
	public class JsonSerializer
	{
		//================================================================
		static private Common.SystemManagement.FilenameManager s_baseFolders = new Common.SystemManagement.FilenameManager();
		static public void RegisterBaseFolder( string key, string folder ) { s_baseFolders.RegisterReplaceString( key, folder ); }
		static public void ReplaceRegisteredBaseFolder( string key, string folder )
		{
			if (s_baseFolders.HasReplaceString( key ))
				s_baseFolders.UnregisterReplaceString( key );
			s_baseFolders.RegisterReplaceString( key, folder );
		}
		static public string MakeRelativeFilename( string filename ) { return s_baseFolders.MakeRelativeFilename( filename ); }
		static public string? MakeAbsoluteFilename( string? filename ) { return s_baseFolders.MakeAbsoluteFilename( filename ); }
		static public bool HasBaseFolder( string? key ) { return s_baseFolders.HasReplaceString( key ); }
		static public string? GetBaseFolder( string key ) { return s_baseFolders.GetReplaceString( key ); }

		/// <summary>
		/// Creates an object of class T from a Json file.
		/// </summary>
		static public T DeserializeObject<T>(string path)
		{
			return (T)DeserializeObject(path)!;
		}


		/// <summary>
		/// Creates an object of class T from Json text.
		/// </summary>
		static public T DeserializeJsonObject<T>(string jsonText)
		{
            T newObj = (T)DeserializeJsonObject(jsonText)!;
			return newObj;
		}


		/// <summary>
		/// Creates a new object from the specified json encoded file
		/// </summary>
		static public object? DeserializeObject(string path)
		{
			if (File.Exists(path))
			{
				//load the json file into a string.
				StreamReader sr = new StreamReader(path);
				string ?jsonText = sr.ReadToEnd();
				sr.Close();

				return DeserializeJsonObject(jsonText);
			}

			return null;
		}


		/// <summary>
		/// Create an object from the given jsonText.
		/// </summary>
		static public object ?DeserializeJsonObject(string jsonText)
		{
			Hashtable? jsonObject = T_30B8C6F6.jsonDecode(jsonText) as Hashtable;
            object ?newObj = CreateObject(jsonObject, null, null, null, -1, -1);
            return newObj;
		}


		/// <summary>
		/// Serializes to disk the object given.
		/// </summary>
		/// <param name="serializeMe"></param>
		/// <param name="path"></param>
        static public void SerializeObject(object serializeMe, string? path, bool streamlined = true)
		{
			string hashString = SerializeObject(serializeMe, T_30B8C6F6.eSerializeFormat.kStreamlined);

			//actually save the object into a file.
			StreamWriter sw = new StreamWriter(path);
			sw.Write(hashString);
			sw.Close();
		}

		static public string SerializeObject(object serializeMe, T_30B8C6F6.eSerializeFormat format = T_30B8C6F6.eSerializeFormat.kStreamlined)
		{
			Hashtable hash = new Hashtable();
			HashObject(serializeMe, hash);

			string hashString = T_30B8C6F6.jsonEncode(hash, format);
			return hashString;
		}

		static public void HashObject(object serializeMe, Hashtable fieldHash)
		{
			//Get the list of fields to serialize
			Type t = serializeMe.GetType();

			try
			{
				fieldHash.Add(s_typeKey, t.FullName);
			}
			catch (ArgumentException e)
			{
				T_EF48DC26.WarningMsg("Hashing a type failed! " + e.Message);
			}

			if (IsDictionary(t))
			{
				HashDictionary(serializeMe, fieldHash);
				return;
			}

			//If it has the "buildUsingDataVersion" set up,
			//remove properties in that Json data that arn't there anymore.
			Attribute? oldDataAttr = T_919A0028.GetCustomAttribute(t, typeof(T_6225D840), true) as Attribute;
			T_6225D840 ? oldDataVersion = oldDataAttr as T_6225D840;

			//For a class instance
			PropertyInfo[] props = t.GetProperties(BindingFlags.Instance | BindingFlags.Public);
			foreach (PropertyInfo p in props)
			{
				//Is it protected by one of the attributes that specifically forbids encoding it?
                bool bIsProtected = T_919A0028.HasAttribute(p, typeof(T_4AB6F8E1)) || T_919A0028.HasAttribute(p, typeof(T_A83E49E2));

				//Inclusion groups
				if (bIsProtected == false)
				{
					T_787983BB? groupAttr = T_919A0028.GetCustomAttribute(p, typeof(T_787983BB)) as T_787983BB;
					if ( groupAttr != null)
					{
                        bIsProtected = GroupsActive(groupAttr.groups) == false;
					}
				}

				if (bIsProtected == false)
				{
					//The type of data being managed.
					Type propType = p.PropertyType;

					//The data itself.
					object? propValue = p.GetValue(serializeMe, null);
					if (propValue == null)
						continue;

					//Actual type of the argument, not the method signature type.
					if (propType.FullName.Equals("System.Object"))
					{
						propType = propValue.GetType();
					}

					//Don't serialize properties that don't have a public setter
					MethodInfo? setMethod = p.GetSetMethod(false);
					if (setMethod == null)
						continue;
										
					if (oldDataVersion != null && oldDataVersion.properties.Contains(p.Name))
						continue;

					if ( IsDictionary( propType) )
					{
						Hashtable subHash = new Hashtable();
						fieldHash.Add(p.Name, subHash);
						HashObject( propValue, subHash);
					}
					else if ( IsList(propType) || IsOrderedList(propType) || IsOrderedArray(propType) )
					{
						fieldHash.Add( p.Name, HashList( propValue, IsPointer(p)) );
					}
					else if (propType.IsArray)
					{
						fieldHash.Add( p.Name, HashArray(p, propValue, propType) );
					}
					else if (propType == typeof(string))
					{
						//Only bother if it's not null?
						if (propValue != null)
						{
							if ( T_919A0028.HasAttribute( p, typeof(T_47CEFDA) ) )
							{
								propValue = MakeRelativeFilename((propValue as string)!);
							}

							fieldHash.Add( p.Name, propValue );
						}
					}
					else if (propType == typeof(DateTime))
					{                        
                        fieldHash.Add( p.Name, propValue.ToString() );
					}
					else if (IsStruct(propType))
					{
						Hashtable subHash = new Hashtable();
						fieldHash.Add(p.Name, subHash);
						HashStruct(propValue, subHash);
					}
					else if (IsPointer(p) )
					{
						//Use the fixup ID instead of trying to encode the pointer
						T_78CE2E9C ?uid = propValue as T_78CE2E9C;
						fieldHash.Add(p.Name, uid!.uniqueId);
					}
					else if (IsRecursed(propType))
					{
						Hashtable subHash = new Hashtable();
						fieldHash.Add(p.Name, subHash);
						HashObject(propValue, subHash);
					}
					else
					{
						try
						{
							if (p.PropertyType.IsEnum)
							{
								fieldHash.Add(p.Name, propValue.ToString());
							}
							else
							{
								fieldHash.Add(p.Name, propValue);
							}
						}
						catch (Exception e)
						{
							//The JSon formatting failed after all our checks for type
							T_EF48DC26.ErrorMsg("Error json exporting type " + e.Message);
						}
					}
				}
			}
		}


		//================================================================
		static public void HashDictionary(object serializeMe, Hashtable fieldHash)
		{
			Type[]? types = serializeMe.GetType().GetGenericArguments();

			bool bIsPointer = typeof(T_78CE2E9C).IsAssignableFrom(types[0]);
			IDictionary? dictObj = serializeMe as IDictionary;
			foreach (DictionaryEntry entry in dictObj!)
			{
				object key;
				if (bIsPointer && entry.Key is T_78CE2E9C)
				{
					//Hash keys get inlined - but we can't inline because pointers need extra 
					//deserialization which means we need to side-load the key.
					key = (entry.Key as T_78CE2E9C)!.uniqueId;
				}
				else
				{
					//It's a regular hash key.
					key = HashDictionaryValue(entry.Key, types[0]);
				}
				object value = HashDictionaryValue(entry.Value, types[1]);
				fieldHash.Add(key, value);
			}
		}

		///------------------------------------------------------------------------
		static public object HashDictionaryValue(object serializeMe, Type t)
		{
			//Actual type, not the class type which can be object.
			if (t.FullName.Equals("System.Object"))
			{
				t = serializeMe.GetType();
			}

			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				return HashList(serializeMe, false);
			}
			else if (IsOrderedArray(t) || IsOrderedList(t))
			{
				return HashList(serializeMe, false);
			}
			else if (t.IsArray)
			{
				return HashArray(serializeMe, t.GetArrayRank())!;
			}
			else if (t == typeof(string))
			{
				return (!string.IsNullOrEmpty(serializeMe as string)) ? (serializeMe as string)! : string.Empty;
			}
			else if (IsStruct(t))
			{
				Hashtable subHash = new Hashtable();
				HashStruct(serializeMe, subHash);
				return subHash;
			}
			else if (IsRecursed(t))
			{
				Hashtable subHash = new Hashtable();
				HashObject(serializeMe, subHash);
				return subHash;
			}
			else
			{
				try
				{
					if (t.IsEnum)
					{
						return serializeMe.ToString()!;
					}
					else
					{
						return serializeMe;
					}
				}
				catch (Exception e)
				{
					//The JSon formatting failed after all our checks for type
					T_EF48DC26.ErrorMsg("Error json exporting type " + e.Message);
				}
			}

			return null!;
		}

		//================================================================
		static public void HashStruct(object serializeMe, Hashtable fieldHash)
		{
			//Get the list of fields to serialize
			Type type = serializeMe.GetType();

			try
			{
				fieldHash.Add(s_typeKey, type.FullName);
			}
			catch (ArgumentException e)
			{
				T_EF48DC26.WarningMsg("Hashing a type failed! " + e.Message);
			}

			MemberInfo[] members = type.GetMembers(BindingFlags.Public | BindingFlags.Instance);
			foreach (MemberInfo member in members)
			{
				FieldInfo? fieldInfo = member as FieldInfo;
				if (fieldInfo != null)
				{
					//The data itself.
					object value = fieldInfo.GetValue(serializeMe) !;

					//Either use a string or an int
					if (fieldInfo.FieldType.IsEnum)
					{
						fieldHash.Add(fieldInfo.Name, value.ToString());
					}
					else
					{
						fieldHash.Add(fieldInfo.Name, value);
					}
				}
			}
		}

        /// <summary>
        /// Is the given type a generic dictionary?
        /// </summary>
        static private bool IsDictionary( Type type )
        {
            return type.IsGenericType && typeof(IDictionary).IsAssignableFrom(type.GetGenericTypeDefinition());
        }

        /// <summary>
        /// Is the given type considered an ordered array link datastructure?
        /// </summary>
        /// <param name="type"></param>
        static private bool IsOrderedArray(Type type)
        {
            return IsList(type);
        }

        /// <summary>
        /// Is the given type considered an ordered list datastructure?
        /// </summary>
        /// <param name="type"></param>
        static private bool IsOrderedList( Type type )
        {
            return IsList(type);
        }

        /// <summary>
        /// Is the given type a generic list?
        /// </summary>
        /// <param name="type"></param>
        static private bool IsList( Type type )
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
        }
        //================================================================
        static private bool IsList(PropertyInfo property)
        {
            return IsList(property.PropertyType);
        }

        /// <summary>
        /// Is the given type a struct?
        /// </summary>
        static private bool IsStruct( Type type )
        {
            return type.IsValueType && !type.IsEnum && !type.IsPrimitive;
        }

        /// <summary>
        /// Is the given property a reference to another object, serialized by its unique id?
        /// </summary>
        static public bool IsPointer(PropertyInfo? property)
        {
	        if (property != null && property.PropertyType.IsClass)
	        {
		        var hasAttribute = T_919A0028.HasAttribute(property, typeof(T_F7663028));
		        return hasAttribute;
	        }

	        return false;
        }

        /// <summary>
        /// Is the given type recursed in order to determine how to json encode it?
        /// </summary>
        static private bool IsRecursed( Type type )
        {
            return type.IsClass || (type.IsValueType && !type.IsEnum && !type.IsPrimitive);
        }

		//================================================================
		static private object HashList( object source, bool isPointer )
		{
			ArrayList arrayList = new ArrayList();
			IEnumerable enumerable = (IEnumerable)source!;

			foreach (object value in enumerable)
			{
				if (value == null)
				{
					arrayList.Add(null);
					continue;
				}
				Type t = value.GetType();
				if (IsList(t))
				{
					arrayList.Add(HashList(value, false));
				}
				else if (IsOrderedArray(t) || IsOrderedList(t))
				{
					arrayList.Add(HashList(value, false));
				}
				else if (t == typeof(string))
				{
					arrayList.Add(value);
				}
				else if (t == typeof(DateTime))
				{
					arrayList.Add(value.ToString());
				}
				else if (IsStruct(t))
				{
					Hashtable hashtable = new Hashtable();
					arrayList.Add(hashtable);
					HashStruct(value, hashtable);
				}
				else if (IsRecursed(t))
				{
					if (isPointer)
					{
						//Hash keys get inlined - but we can't inline because pointers need extra 
						//deserialization which means we need to side-load the key.
						T_78CE2E9C ?uid = value as T_78CE2E9C;
						arrayList.Add(uid != null ? uid.uniqueId : new Guid().ToString("N"));
					}
					else
					{
						Hashtable hashtable = new Hashtable();
						arrayList.Add(hashtable);
						HashObject(value, hashtable);
					}
				}
				else
				{
					arrayList.Add(t.IsEnum ? value.ToString() : value);
				}
			}

			return arrayList;
		}

		//================================================================
		static private object? HashArray(PropertyInfo? property, object source, Type arrayType)
		{
			int rank = arrayType.GetArrayRank();
			if (rank == 2)
			{
				return Hash2DArray(property, source);
			}
			else if (rank != 1)
			{
				T_EF48DC26.ErrorMsg("Don't currently support arrays of " + rank + " dimensions");
				return null;
			}

			//It's a one dimensional array.
			ArrayList arrayList = new ArrayList();
			IEnumerable enumerable = (IEnumerable)source!;

			foreach (object value in enumerable)
			{
				arrayList.Add(HashArrayElement(value, property));
			}

			return arrayList;
		}

		static private object? HashArray(object source, int rank)
		{
			if (rank == 2)
			{
				return Hash2DArray(null, source);
			}
			else if (rank != 1)
			{
				T_EF48DC26.ErrorMsg("Don't currently support arrays of " + rank + " dimensions");
				return null;
			}

			//It's a one dimensional array.
			ArrayList arrayList = new ArrayList();
			IEnumerable enumerable = (IEnumerable)source!;

			foreach (object value in enumerable)
			{
				arrayList.Add(HashArrayElement(value, null));
			}

			return arrayList;
		}

		//================================================================
		static private object? HashArrayElement(object? value, PropertyInfo? property)
		{
			if (value == null)
			{
				return null;
			}

			Type t = value.GetType();
			if (IsList(t) || IsOrderedArray(t) || IsOrderedList(t))
			{
				return HashList(value, false);
			}
			else if (t == typeof(string))
			{
				if (property != null && T_919A0028.HasAttribute(property, typeof(T_47CEFDA)))
				{
					string? path = MakeRelativeFilename((value as string)!);
					return path;
				}
				else
				{
					return value;
				}
			}
			else if (t == typeof(DateTime))
			{                
				return value.ToString();
			}
			else if (IsStruct(t))
			{
				Hashtable hashtable = new Hashtable();
				HashStruct(value, hashtable);
				return hashtable;
			}
			else if (IsRecursed(t))
			{
				Hashtable hashtable = new Hashtable();
				HashObject(value, hashtable);
				return hashtable;
			}
			else if (t.IsEnum)
			{
				return value.ToString();
			}
			else
			{
				return value;
			}
		}

		//================================================================
		static private object? Hash2DArray(PropertyInfo? property, object source)
		{
			ArrayList arrayList = new ArrayList();
			Array obj = (System.Array)source;            
			for (int i = 0; i < obj.GetLength(0); i++)
			{
				ArrayList arrayList2 = new ArrayList();
				for (int j = 0; j < obj.GetLength(1); j++)
				{
					object value = obj.GetValue(i, j);
					if (value == null)
					{
						arrayList2.Add(value);
					}
					else
					{
						arrayList2.Add(HashArrayElement(value, property)!);
					}
				}

				arrayList.Add(arrayList2);
			}

			return arrayList;
		}


        // ===============================================================
        static public string[]? ActiveGroups { get; set; }

        /// <summary>
        /// Returns true if the given groups are active in this json serialization context.
        /// "A" is the first group and "B" is the second for example.
        /// </summary>
        /// <param name="groups"></param>
        static public bool GroupsActive( string[] groups )
        {
			if (groups == null)
				return true;
			if (groups.Length == 0)
				return true;
			if (ActiveGroups == null)
				return false;
			if (ActiveGroups.Length == 0)
				return false;
            string[] s = groups.Intersect(ActiveGroups!).ToArray();
			return s.Length > 0;
        }

        /// <summary>
        /// Returns the value stored under the key as a string, or the default value if it is missing.
        /// </summary>
        static public string JsonString(Hashtable? jsonObject, string? key, string? defaultValue)
        {
	        if (jsonObject == null)
		        return defaultValue!;            
	        bool hasKey = jsonObject.ContainsKey(key);
	        if (hasKey)
	        {
		        object jsonVal = jsonObject[key];
		        return Convert.ToString(jsonVal)!;
	        }
	        return defaultValue!;
	    }

		/// <summary>
		/// Finds the type matching the given json type name.
		/// </summary>
		static private Type FindType(string typeName, bool isTagged = false)
		{
			Assembly ?unityAssembly = Assembly.GetAssembly(typeof(UnityEngine.Vector3));

			//See if we can map the type directly
			string[] types = typeName.Split('.');
			Type? t = Type.GetType( typeName );
			if (t == null && types.Length > 1)
				t = Type.GetType(types[1]);

			if (t == null && types.Length > 1)
				t = unityAssembly!.GetType("UnityEngine." + types[1]);

			if (t == null && types.Length == 1)
				t = unityAssembly!.GetType("UnityEngine." + types[0]);

			if (t == null && types.Length == 1)
				t = Type.GetType("DataEditor." + types[0]);

			if (t == null && types.Length == 1)
				t = Type.GetType("DataEditor.RemoteCommunications." + types[0]);

			if (t == null && types.Length == 1)
				t = Type.GetType("System." + types[0]);

			if (t == null && types.Length > 1)
				t = Type.GetType(typeName + ", " + types[0]);

			if (t == null)
			{
				//Hack - renamed class: a SpeechWord under its old namespace
				if (types[types.Length - 1] == "SpeechWord")
				{
					t = Type.GetType("EngineData.SpeechWord");
					if (t == null)
						t = Type.GetType("SpeechWord");
				}

				if (t == null)
				{
					//Look for anything in the types assembly, eg. trying 
					//to get a chest type string "mytree" we get "T_myTree"
					//(Because all data assets have a partial class for type saftey, there is no nice way
					//around this in the serialization, so the solution is to create all the class 
					//names accordingly.)
					if (isTagged == false)
					{
						//This is slower.
						return FindTaggedType(types)!;
					}
					else
					{
						T_EF48DC26.ErrorMsg("Error, encountered a JSON object with type " + typeName + ". There is no matching type in your code");
					}
				}
			}

			return t!;
		}


		/// <summary>
		/// Finds the type using the tagged names of each part of the type name.
		/// </summary>
		static private Type? FindTaggedType(string[] parts)
		{
			string taggedName = string.Empty;
			for (int i = 0; i < (parts.Length - 1); i++)
			{
				taggedName += NameScrambler.MakeTagString(parts[i], "_1") + ".";
			}
			taggedName += NameScrambler.MakeTagString(parts[parts.Length - 1], "T_") ;
			return FindType(taggedName, true);
		}

		/// <summary>
		/// Uses the given json object to instantiate a c#
		/// class instance. The parent is passed in to the class construct
		/// if provided.
		/// </summary>
		/// <param name="jsonObject"></param>
		/// <param name="parent"></param>
		static public object? CreateObject(Hashtable? jsonObject, object? parent, MemberInfo? member, T_1C4E8E29? project, int rank1Index = -1, int rank2Index = -1)
		{
			string jsonType = JsonString(jsonObject, s_typeKey, null!);
			if (jsonType == null)
			{
				T_EF48DC26.ErrorMsg("Error, encountered a JSON object with no " + s_typeKey + " identifier. Can't serialize it");
				return null;
			}

			Type? type = FindType( jsonType, false );

            return CreateObject(type!, jsonObject, parent, member, project, rank1Index, rank2Index);
		}


		/// <summary>
		/// Overrides the mapping system to instantiate the specified class,
		/// but allows mapping on child objects.
		/// </summary>
		/// <param name="t"></param>
		/// <param name="jsonObject"></param>
		/// <param name="parent"></param>
		static public object? CreateObject(Type t, Hashtable? jsonObject, object? parent, MemberInfo? member, T_1C4E8E29? project, int rank1Index = -1, int rank2Index = -1)
		{
			if (t == null)
				T_EF48DC26.ErrorMsg("Create Object's type is null somehow!");
            //Create the appropriate object
		    object? serializedObject = Activator.CreateInstance(t);

		    T_C03E2C0? subDataTableParent = serializedObject as T_C03E2C0;
		    if (subDataTableParent != null)
		    {
		        subDataTableParent.parent = parent as T_C03E2C0;
		    }
		    
			T_1C4E8E29? objectBase = serializedObject as T_1C4E8E29;
			if (objectBase != null)
				project = objectBase;

			//Serialize dictionaries first.
			if (IsDictionary(t))
			{
				serializedObject = CreateDictionary(serializedObject as IDictionary, null, jsonObject!, project);
			}
			//Structures always fail the "IsClass or IsInterface" and could be done faster
			//by comparing each property.
			else if (IsStruct(t))
			{
				MemberInfo[] members = t.GetMembers(BindingFlags.Public | BindingFlags.Instance);

				//For each json element - find the corresponding member.
				foreach (DictionaryEntry item in jsonObject!)
				{
					string ?fieldName = item.Key as string;

					//Skip type information
					if (fieldName!.Equals(s_typeKey))
						continue;

					FieldInfo ?fieldInfo = FindField(members, fieldName);
					if (fieldInfo != null)
					{
						object? val;
						Type fieldType = fieldInfo.FieldType;
						if (fieldType.IsEnum && item.Value is string)
						{
							val = Enum.Parse(fieldType, item.Value as string);
						}
						//31/01 need this for bool?
						else if (item.Value is string && fieldType == typeof(bool))
						{
							string chk = (string)item.Value;
							if (chk == "1")
								val = true;
							else
								val = false;
						}
						else
						{
							val = Convert.ChangeType(item.Value, fieldType);
						}
						fieldInfo.SetValue(serializedObject, val);
					}
				}
			}
			else
            {
				PropertyInfo[] properties = t.GetProperties();                
				foreach (DictionaryEntry item in jsonObject!)
				{
					//Enums are serialized as a string so we have to take that into consideration when serializing.
					string ?fieldName = item.Key as string;

					//Skip type information
					if (fieldName!.Equals(s_typeKey))
						continue;

					PropertyInfo ?property = FindProperty(properties, fieldName);
					if (property != null)
					{
						if (IsPointer(property) && !IsList(property))
						{
							// An object written in place of its id (one that nothing else holds, as a clip event's track) is made here.
							if (item.Value is Hashtable inlineObject)
							{
								property.SetValue(serializedObject, CreateObject(inlineObject, serializedObject, property, project, -1, -1), null);
								continue;
							}
							//Take an existing object or create one based upon the id
							string? uniqueId = item.Value as string;
							T_78CE2E9C ?registered = T_FC8F80C9.GetRegisteredObject(uniqueId);
							if (registered != null)
							{
								property.SetValue(serializedObject, registered, null);
							}
							else
							{
								var fixup = new T_475238DB();
								fixup.m_objectId = uniqueId;
								//Seeing some issues with null object ids - so convert them all to something readable - so we can see when they happen again?
								if (fixup.m_objectId == null)
								{
									fixup.m_objectId = string.Empty;
								}
								fixup.m_objTofixup = serializedObject;
								fixup.m_pi = property;
								fixup.m_rank1Index = -1;
								fixup.m_rank2Index = -1;
								T_FC8F80C9.AddPendingFixup(fixup);
							}
						}
						else
						{
							//Use the actual type of the json object to instantiate entries.
							Type elementType = property.PropertyType;
							if (elementType == typeof(object))
								elementType = item.Value.GetType();
							object val = CreateElement(item.Value, property, elementType, serializedObject, null, project, -1, -1)!;
							if (elementType == typeof(string) && T_919A0028.HasAttribute(property, typeof(T_47CEFDA))) val = MakeAbsoluteFilename(val as string)!;
							property.SetValue(serializedObject, val, null);
							
							//If the object is addressable in the dataportal, we need to handle
							//communicating name changes in the E/C rather than in the MS if it's changed
							//in the E/C otherwise there's confusion over who owns the data and so 
							//the C&C panel gets really messy.
							if (property.PropertyType == typeof(string) && fieldName.Equals("objectName", StringComparison.CurrentCultureIgnoreCase))
							{
								//Find the nodeName property that we need to mutate, and use this data.
								PropertyInfo ?nodeNameProperty = FindProperty(properties, "nodeName");
								if (nodeNameProperty != null)
								{
									nodeNameProperty.SetValue(serializedObject, val, null);
								}
								else
								{
									T_EF48DC26.ErrorMsg("Error in JsonSerializer.CreateObject - objectName property found without nodeName property.");
								}
							}
						}
					}
				}
			}


			T_78CE2E9C ?networkObj = serializedObject as T_78CE2E9C;
			if (networkObj != null)
			{
				networkObj.m_owningProject = project;
				T_FC8F80C9.RegisterObject(networkObj);				
			}

			//Bundled assets get loaded as soon as they are created.
			T_1FCDEA54 ?bundledObj = serializedObject as T_1FCDEA54;
			if (bundledObj != null && !string.IsNullOrEmpty(bundledObj.m_bundleGuidName) && bundledObj.bundledAsset)
			{
				T_E714B491.Singleton.LoadAsset(bundledObj, T_11E143C6.m_currentLoadedAsset);
			}

			return serializedObject;
		}


		/// <summary>
		/// Fills the given dictionary, or a new one of the given type, from the json object.
		/// </summary>
        static private IDictionary? CreateDictionary(IDictionary? dictionary, Type? t, Hashtable jsonObject, T_1C4E8E29? project)
        {            
            IDictionary? dictObject = dictionary;
            if (dictObject == null)
            {
                if (t == null)
                    T_EF48DC26.ErrorMsg("Trying to create a dictionary without knowing its type!");
                dictObject = Activator.CreateInstance(t!) as IDictionary;
            }
            Type[] genericArgs = dictObject!.GetType().GetGenericArguments();

			//Because we need to side load pointers even if they are keys.
			//https://stackoverflow.com/questions/3177691/how-to-object-create-with-gettype

			foreach (DictionaryEntry item in jsonObject)
            {
                string? key = item.Key as string;

                //Skip type header.
				if (key!.Equals(s_typeKey))
					continue;

				if (key.Equals(s_dataVersionKey))
					continue;

				if (key.Equals(s_toolVersionKey))
					continue;
				//Load dictionary elements
                object? value = CreateValue( genericArgs[1], item.Value, project);

                if ( typeof(T_78CE2E9C).IsAssignableFrom( genericArgs[0] ) )
                {
                    //If the key is an object we must side-load it, using the unique id
					T_78CE2E9C ?uniqueIdObj = T_FC8F80C9.GetRegisteredObject(key);
					if (uniqueIdObj != null)
					{
						dictObject.Add( uniqueIdObj, value );
					}
					else
                    {
                        var fixup = new T_475238DB();
                        fixup.m_objectId = key;
						//Seeing some issues with null object ids - so convert them all to something readable - so we can see when they happen again?
						if (fixup.m_objectId == null)
						{
							fixup.m_objectId = string.Empty;
						}

						fixup.m_objTofixup = dictObject;
                        fixup.m_linkedObject = value;
                        fixup.m_rank1Index = -1;
                        fixup.m_rank2Index = -1;
                        T_FC8F80C9.AddPendingFixup(fixup);
                    }
                }
				else
				{
					object? newKeyValue = CreateValue( genericArgs[0], key, project);
					dictObject.Add( newKeyValue, value );
				}
            }

            return dictObject;
        }

		/// <summary>
		/// Converts a json value into the given type.
		/// </summary>
		static private object? CreateValue(Type type, object? jsonValue, T_1C4E8E29? project)
		{
		    return CreateElement( jsonValue, null, type, null, null, project, -1, -1 );
		}


		/// <summary>
		/// Safe way to get a property by name - because property info array can't be used like a lookup table.
		/// </summary>
		static private PropertyInfo? FindProperty( PropertyInfo[] properties, string name )
		{
			foreach (PropertyInfo p in properties)
			{
				if (p.Name.Equals(name))
					return p;
			}
			//I think the former version is "m_next" - which becomes "next" in the E/C
			//So we handle it here by looking for "m_next"
			if (name.StartsWith("m_") == false)
			{
				return FindProperty(properties, "m_" + name);
			}
			return null;
		}

		/// <summary>
		/// Safe way to get a field by name.
		/// </summary>
		static private FieldInfo? FindField(MemberInfo[] members, string name)
		{
			foreach (MemberInfo mi in members)
			{
				if (mi.Name.Equals(name))
					return mi as FieldInfo;
			}
			//I think the former version is "m_next" - which becomes "next" in the E/C
			//So we handle it here by looking for "m_next"
			if (name.StartsWith("m_") == false)
			{
				return FindField(members, "m_" + name);
			}
			return null;
		}

        /// <summary>
        /// Creates a list of the desired type from a json list.
        /// </summary>
        static public object? CreateList(ArrayList? jsonList, PropertyInfo? property, Type desiredType, object? parent, MemberInfo? member, T_1C4E8E29? project, bool isPointer)
        {
            if (jsonList == null)
                T_EF48DC26.Msg("Looking at null!");
            object? list = null;
            Type? elementType = null;

			//As of studio 2017.1Beta19, we can no longer find IList


			if (desiredType.GetGenericArguments().Length == 0)
			{
				throw new InvalidOperationException("desiredType.GetGenericArguments().Length == 0; desiredType: " + desiredType);
			}

			elementType = desiredType.GetGenericArguments()[0];

			try
            {
                list = System.Activator.CreateInstance( desiredType );
                for (int i = 0; i < jsonList!.Count; i++)
                {
                    if (isPointer)
                    {
                        //True to data names.
                        string? objectId = jsonList[i] as string;
                        T_78CE2E9C? id = T_FC8F80C9.GetRegisteredObject(objectId);
                        if (id == null)
                        {
							var fixup = new T_475238DB();
                            fixup.m_objectId = objectId;
							//Seeing some issues with null object ids - so convert them all to something readable - so we can see when they happen again?
							if (fixup.m_objectId == null)
							{
								fixup.m_objectId = string.Empty;
							}

							fixup.m_objTofixup = parent;
                            fixup.m_pi = member as PropertyInfo;
                            fixup.m_rank1Index = i;
                            fixup.m_rank2Index = -1;
                            T_FC8F80C9.AddPendingFixup(fixup);
                        }
                        desiredType.GetMethod("Add")!.Invoke(list, new[] { id });
                    }
                    else
                    {
                        object? value = CreateElement(jsonList[i], null, elementType, parent, member, project, i, -1);
                        desiredType.GetMethod("Add")!.Invoke(list, new[] { value });
                    }
                }
            }
            catch (Exception ex)
            {
                if (project != null)
                {
                    T_EF48DC26.ErrorMsg("Deserialize error converting JSON data " + ex.ToString() + " Parent: " + (parent == null ? "null" : parent.GetType().ToString()) + " Project " + project.nodeName);
                }
				else
                {
					T_EF48DC26.ErrorMsg("Deserialize error converting JSON data " + ex.ToString());
                }
            }

            return list!;
		}

		/// <summary>
		/// Converts a json value into an instance of the desired type.
		/// </summary>
        static private object? CreateElement(object? jsonValue, PropertyInfo? property, Type desiredType, object? parent, MemberInfo? member, T_1C4E8E29? project, int rank1Index = -1, int rank2Index = -1)
        {
            object? val = null;

            if (IsDictionary(desiredType))
            {
                val = CreateDictionary(null, desiredType, (jsonValue as Hashtable)!, project);
            }
            //Checking for any kind of iList not just List<X> produces a compilation error with
            //Studio 2017.1B19 - but List<T> still seems to resolve to IList - eg. List.Contains is OK to use against a PropertyInfo 
            //typed as IList.
            else if (IsOrderedList(desiredType))
            {
                val = CreateList( jsonValue as ArrayList, property, desiredType,
                    parent, member, project, IsPointer(property));
            }
            else if (IsOrderedArray(desiredType))
            {
                val = CreateList( jsonValue as ArrayList, property, desiredType,
                    parent, member, project, IsPointer(property));
            }
            else if (IsList(desiredType))
            {
                val = CreateList( jsonValue as ArrayList, property, desiredType,
                    parent, member, project, IsPointer(property));
            }
            else if (desiredType.IsArray)
            {
                val = CreateArray(jsonValue as ArrayList, property, desiredType, parent, member, project);
            }
            else // For others the actual type just needs to be passed into the constructor.
            {
				//05/07/14 - handle structs
				if (jsonValue is Hashtable)
				{
					val = CreateObject(jsonValue as Hashtable, parent, member, project, rank1Index, rank2Index);
				}
				else
				{
					try
					{
						if (desiredType.IsEnum && jsonValue is string)
						{
							string? chk = jsonValue as string;
							if (!string.IsNullOrEmpty(chk))
							{
								val = Enum.Parse(desiredType, chk);
							}
						}
						//31/01 need this for bool?
						else if (jsonValue is string && desiredType == typeof(bool))
						{
							string chk = (string)jsonValue;
							if (chk == "1")
								val = true;
							else
								val = false;
						}
						else
						{
							val = System.Convert.ChangeType(jsonValue, desiredType);
						}
					}
					catch (Exception e)
					{
						if (parent != null && member != null)
						{                            
							T_EF48DC26.WarningMsg("Attempting to set value: " + parent.ToString() + " - Member: " + member.Name);
						}
						else if (member != null)
						{
							T_EF48DC26.WarningMsg("Attempting to set value to missing parent - Member: " + member.Name);
						}
						else
						{
							T_EF48DC26.WarningMsg("Attempting to set value to missing parent");
						}
						T_EF48DC26.WarningMsg("JsonVal: " + jsonValue!.GetType() + " - ElementType: " + desiredType);
						T_EF48DC26.ErrorMsg("Error converting type " + e.Message);
					}
				}
			}

            return val;
        }

		/// <summary>
		/// Creates an array of the desired type from a json list.
		/// </summary>
		static private object? CreateArray(ArrayList? jsonList, PropertyInfo? property, Type desiredType, object? parent, MemberInfo? member, T_1C4E8E29? project)
        {
            object? arrayObject = null;
            Type elementType = desiredType.GetElementType()!;

            try
            {
                //Create a multidimensional array
                int rank = desiredType.GetArrayRank();
                if (rank == 2)
                {
                    return Create2DArray(jsonList, property, desiredType, parent, member, project);
                }
                else if (rank != 1)
                {
                    T_EF48DC26.ErrorMsg("EditableDataObjectFactory can't handle arrays with " + rank + " dimensions");
                    return null;
                }
                else
                {
					//It's a normal single dimensional array.
					arrayObject = Activator.CreateInstance(desiredType, new object[] { jsonList!.Count });
				}

				//Assign each array entry in turn
				Array? array = arrayObject as Array;
				if (array == null)
                {
                    T_EF48DC26.ErrorMsg("Error in deserializing an array");
                    return null;
                }

				int index = 0;
				foreach (object item in jsonList!)
				{
					if (jsonList[index] != null)
					{
						object ?outVal = CreateElement(jsonList[index], null, elementType, parent, member, project, index, -1);
						if (property != null && elementType == typeof(string) && T_919A0028.HasAttribute(property, typeof(T_47CEFDA)))
						{
							outVal = MakeAbsoluteFilename(outVal as string);
						}
						array.SetValue(outVal, index);
					}
					else
					{
						array.SetValue(null, index);
					}
					index++;
				}
            }
            catch (Exception ex)
            {
                T_EF48DC26.ErrorMsg("Deserialize error converting JSON data " + ex.ToString() + " Project " + (project != null ? project.nodeName : "null"));
            }

            return arrayObject;
        }

		/// <summary>
		/// Reads the Json as an array of arraylists
		/// </summary>
		static private object? Create2DArray(ArrayList? jsonList, PropertyInfo? property, Type desiredType, object? parent, MemberInfo? member, T_1C4E8E29? project)
        {
            object? arrayObject = null;
            Type elementType = desiredType.GetElementType()!;

            try
            {
                int rows = jsonList!.Count;
                var firstRow = jsonList[0] as ArrayList;
                if (firstRow == null)
                {
                    T_EF48DC26.ErrorMsg("Error in deserializing 2D array");
                    return null;
                }
                int columns = firstRow.Count;
                arrayObject = Activator.CreateInstance(desiredType, new object[]{rows, columns});

                //Assign each array entry in turn
                Array? array = arrayObject as Array;
                if (array == null)
                {
                    T_EF48DC26.ErrorMsg("Error in deserializing a 2D array");
                    return null;
                }

                int[] index = new int[2];
                for (int i = 0; i < jsonList.Count; ++i)
                {
                    index[0] = i;

                    var row = jsonList[i] as ArrayList;
                    if (row == null)
                    {
                        T_EF48DC26.ErrorMsg("Error in deserializing 2D array");
                        return null;
                    }
                    if (row.Count != columns)
                    {
                        T_EF48DC26.ErrorMsg("Error, 2D array with different sized rows");
                        return null;
                    }
                    
                    for (int j = 0; j < row.Count; ++j)
                    {
                        index[1] = j;

                        object ?outVal = CreateElement( row[j], property, elementType, parent, member, project, i, j );
                        if (outVal != null && property != null && elementType == typeof(string) && T_919A0028.HasAttribute(property, typeof(T_47CEFDA)))
                        {
                            outVal = MakeAbsoluteFilename(outVal as string);
                        }
                        array.SetValue(outVal, index);
                    }
                }
            }
            catch (Exception ex)
            {
                T_EF48DC26.ErrorMsg("Deserialize error converting JSON data " + ex.ToString() + " Project " + (project != null ? project.nodeName : "null"));
            }

            return arrayObject;
        }


        //================================================================
        static private string s_typeKey = "$type";
		//When exported from the Editor.
		static private string s_dataVersionKey = "$dataVersion";
		//When exported from the Editor.
		static private string s_toolVersionKey = "$toolVersion";

	}
}
