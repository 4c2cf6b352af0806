/*
 * Builds and looks up a schema of class descriptions, each holding numbered property descriptions,
 * which the reader in T_92B7B381 uses to map ids in a stream to CLR types and properties. Each
 * description can be found by full class name in classDescriptionsDict, and by class id in
 * classDescriptionsList, where id n sits at index n-1. AddClassDescription builds descriptions by
 * reflection over properties marked with T_37B19211, recursing into base and member types.
 * LoadSchema instead reads a saved schema through a meta schema that describes these schema
 * classes themselves, then PostLoad rebuilds the id list and the extra name keys.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;
namespace GALVALOR
{
	public class T_88C054AC
	{
		/// <summary>
		/// Type tags written before values whose declared type is object; ReadGenericObject in
		/// T_92B7B381 switches on them. kInvalid is 0 and the rest count up from 1 in order, so
		/// reordering members changes the stored numbers.
		/// </summary>
		public enum GenericTypeIds
		{
			kInvalid = 0x0,
			kKnownType,
			kInvalidType,
			kDouble,
			kFloat,
			kVector4,
			kVector3,
			kVector2,
			kQuaternion,
			kColor,
			kUInt64,
			kUInt32,
			kUInt16,
			kBool,
			kByte,
			kInt64,
			kInt32,
			kInt16,
			kChar,
		};
		[ T_37B19211(1) ]
		public Dictionary<string, T_80271CE0> classDescriptionsDict { get; set; }
		[ T_37B19211(2) ]
		public uint nextClassIndex { get; set; }
		/// <summary>
		/// Not serialized. PostLoad rebuilds it from the dictionary, and AddClassDescription grows
		/// it alongside the dictionary.
		/// </summary>
		private List<T_80271CE0> classDescriptionsList { get; set; }
		public bool dirty { get { return m_dirty; } }
		public bool changed { get; set; }
		/// <summary>
		/// Set when AddClassDescription adds a property description the schema did not already
		/// have.
		/// </summary>
		private bool m_dirty = false;
		private string m_name = null;
		private static T_88C054AC s_metaSchema = null;
		public static T_88C054AC s_globalSchema;
		/// <summary>
		/// Ids start at 1. Describing the schema, class description and property description types
		/// here lets LoadSchema read a schema file with the ordinary reader.
		/// </summary>
		static void CreateMetaSchema() {
			s_metaSchema = new T_88C054AC();
			s_metaSchema.classDescriptionsDict = new Dictionary<string, T_80271CE0>();
			s_metaSchema.classDescriptionsList = new List<T_80271CE0>();
			s_metaSchema.nextClassIndex = 1;
			s_metaSchema.AddClassDescription(typeof(T_88C054AC));
			s_metaSchema.AddClassDescription(typeof(T_80271CE0));
			s_metaSchema.AddClassDescription(typeof(T_8B095F59));
		}
		public T_80271CE0 GetClassDesc(uint classId) {
			// Ids start at 1. Id 0 wraps round to uint.MaxValue, which is never below Count, so it
			// returns null like any id past the end.
			classId--;
			if( classId >= classDescriptionsList.Count )
				return null;
			return classDescriptionsList[(int)classId];
		}
		public T_80271CE0 GetClassDesc(Type type) {
			T_80271CE0 classDesc = null;
			classDescriptionsDict.TryGetValue(type.FullName, out classDesc);
			return classDesc;
		}
		public T_80271CE0 GetClassDesc(string className) {
			T_80271CE0 classDesc = null;
			classDescriptionsDict.TryGetValue(className, out classDesc);
			return classDesc;
		}
		public T_8B095F59 GetPropertyDesc(T_80271CE0 classDesc, int protoId) {
			T_8B095F59 propDesc = null;
			classDesc._1E885AB5D.TryGetValue(protoId, out propDesc);
			return propDesc;
		}
		void PostLoad() {
			// Sized to nextClassIndex slots, one more than the highest id handed out, so every
			// classId-1 index is in range; slots with no class stay null.
			classDescriptionsList = new List<T_80271CE0>((int)nextClassIndex);
			for( int i=0; i<nextClassIndex; i++ )
				classDescriptionsList.Add(null);
			foreach( T_80271CE0 classDesc in classDescriptionsDict.Values ) {
				classDescriptionsList[(int)classDesc.classId-1] = classDesc;
			}
			foreach( T_80271CE0 classDesc in classDescriptionsDict.Values ) {
				classDesc.PostLoad(this);
			}
			// Pairs are copied out first because adding keys to the dictionary while enumerating
			// it would throw.
			List<string> keys = new List<string>( classDescriptionsDict.Count );
			List<T_80271CE0> values = new List<T_80271CE0>( classDescriptionsDict.Count );
			foreach( KeyValuePair<string,T_80271CE0> pair in classDescriptionsDict ) {
				keys.Add( pair.Key );
				values.Add( pair.Value );
			}
			for( int i=0; i<keys.Count; i++ ) {
				if( !string.IsNullOrEmpty( keys[i] ) ) {
					// Each class is also reachable under its scrambled name (the same name when it is
					// already scrambled).
					string scrambledName = NameScrambler.ScrambleClassname(keys[i]);
					classDescriptionsDict[scrambledName] = values[i];
				}
			}
		}
		public static void LoadGlobalSchema(string path) {
			s_globalSchema = LoadSchema(path);
		}
		/// <summary>
		/// Returns null when the file is missing, or when reading or PostLoad throws; the path and
		/// message are logged.
		/// </summary>
		public static T_88C054AC LoadSchema(string path) {
			T_88C054AC schema = null;
			if( System.IO.File.Exists(path)) {
				try
				{
					if( s_metaSchema == null )
						CreateMetaSchema();
					byte[] bytes = System.IO.File.ReadAllBytes(path);
					T_92B7B381 reader = T_92B7B381.Deserialize(s_metaSchema, bytes);
					schema = reader.rootObject as T_88C054AC;
					schema.PostLoad();
				}
				catch(Exception ex) {
					CoreUtils.Logger.ErrorMsg("Error reading schema "+path);
					CoreUtils.Logger.ErrorMsg(ex.Message);
					schema = null;
				}
			}
			return schema;
		}
		private List<T_38052115> CollectSerializedProperties(Type type) {
			List<T_38052115> result = new List<T_38052115>();
			PropertyInfo[] properties = type.GetProperties(BindingFlags.Public|BindingFlags.Instance|BindingFlags.DeclaredOnly);
			foreach( PropertyInfo property in properties ) {
				if( HasAttribute(property, typeof(T_37B19211)) == false )
					continue;
				T_38052115 member = new T_38052115(property);
				result.Add( member );
			}
			return result;
		}
		private void AddClassDescription(Type type) {
			if( type.IsAbstract )
				return;
			// Abstract bases are stepped over, so a class's base description is its nearest
			// concrete ancestor; bases in System.* get no description.
			Type baseType = type.BaseType;
			while( baseType.IsAbstract )
				baseType = baseType.BaseType;
			T_80271CE0 baseDesc = null;
			if( baseType != null && !baseType.FullName.StartsWith("System.")) {
				classDescriptionsDict.TryGetValue(baseType.FullName, out baseDesc);
				if( baseDesc == null || !baseDesc._12A621845 )
					AddClassDescription(baseType);
				baseDesc = classDescriptionsDict[baseType.FullName];
			}
			T_80271CE0 classDesc = null;
			if( classDescriptionsDict.TryGetValue(type.FullName, out classDesc) == false ) {
				classDesc = new T_80271CE0();
				classDesc.className = type.FullName;
				classDesc.nextPropertyIndex = 1;
				// The list must hold exactly the ids handed out so far, which keeps id n at index
				// n-1 for GetClassDesc(uint).
				if( classDescriptionsList.Count != (nextClassIndex-1) )
					CoreUtils.Logger.BailMsg("Error with protobuf indexing");
				classDesc.classId = nextClassIndex++;
				classDesc.properties = new List<T_8B095F59>();
				classDescriptionsDict.Add( type.FullName, classDesc );
				classDescriptionsList.Add( classDesc );
			}
			if( classDesc._12A621845 )		// Early check here to prevent infinite recursion through member variables of the top level class
				return;
			classDesc._147E84831 = baseDesc;
			classDesc._12410D281 = type;
			if( type.IsValueType )
				classDesc.m_refString = "ref ";
			// Marked before the members are walked, so a member whose type leads back to this
			// class stops at the check above.
			classDesc._12A621845 = true;
			List<T_38052115> members = CollectSerializedProperties(type);
			foreach( T_38052115 member in members ) {
				if( TypeUtils.IsCustomClassOrStruct(member.m_elementType) ) {
					T_80271CE0 memberDesc = null;
					classDescriptionsDict.TryGetValue(member.m_elementType.FullName, out memberDesc);
					if( memberDesc == null || !memberDesc._12A621845 ) {
						CoreUtils.Logger.Msg("    Member adding class "+classDesc.className+"."+member.m_name);
						AddClassDescription(member.m_elementType);
					}
				}
				T_8B095F59 propDesc;
				// Properties already present, for example from a loaded schema, keep their proto
				// id and are not re-added; only new ones get an id and mark the schema dirty. In
				// both cases the accessor is rebound at the end.
				if( classDesc._119DEA7D3.TryGetValue(member.m_name,out propDesc ) == false ) {
					propDesc = new T_8B095F59();
					propDesc.name = member.m_name;
					T_37B19211 protoAttribute = GetCustomAttribute(member.m_mi, typeof(T_37B19211)) as T_37B19211;
					if( protoAttribute != null )
						propDesc.protoId = protoAttribute.m_tag;
					else
						propDesc.protoId = classDesc.nextPropertyIndex;
					// Reference properties store the member's type name with the nested-type '+'
					// turned into '.', e.g. A.Outer+Inner becomes A.Outer.Inner. ReadValue reads
					// any property with a referenceType as a pointer.
					if( HasAttribute(member.m_mi,typeof(T_C90879DC)) || member.m_isPointer )
						propDesc.referenceType = TypeUtils.CleanTypeName(member.m_type.FullName);
					else
						propDesc.referenceType = null;
					T_D38262DD prefixAttribute = GetCustomAttribute(member.m_mi, typeof(T_D38262DD) ) as T_D38262DD;
					if( prefixAttribute != null )
						propDesc.gameSidePrefix = prefixAttribute.m_prefix;
					classDesc.properties.Add(propDesc);
					classDesc._1E885AB5D.Add(propDesc.protoId,propDesc);
					classDesc._119DEA7D3.Add(propDesc.name,propDesc);
					classDesc.nextPropertyIndex++;
					m_dirty = true;
				}
				propDesc.m_accessor = member;
			}
		}
		public static bool HasAttribute(PropertyInfo provider, Type attributeType) {
			return HasAttribute( (ICustomAttributeProvider)provider, attributeType );
		}
		static bool HasAttribute(ICustomAttributeProvider provider, Type attributeType) {
			// Only attributes declared directly on the member count; inherited ones are ignored.
			object[] attributes = provider.GetCustomAttributes( attributeType, false );
			return attributes != null && attributes.Length > 0;
		}
		public static object GetCustomAttribute(Type provider, Type attributeType, bool inherit) {
			object[] attributes = provider.GetCustomAttributes( attributeType, inherit );
			return attributes == null || attributes.Length == 0 ? null : attributes[0];
		}
		public static object GetCustomAttribute( MemberInfo provider, Type attributeType ) {
			return GetCustomAttribute2( (ICustomAttributeProvider)provider, attributeType );
		}
		public static object GetCustomAttribute(PropertyInfo provider, Type attributeType) {
			return GetCustomAttribute2( (ICustomAttributeProvider)provider, attributeType );
		}
		static object GetCustomAttribute2(ICustomAttributeProvider provider, Type attributeType) {
			object[] attributes = provider.GetCustomAttributes( attributeType, false );
			return attributes == null || attributes.Length == 0 ? null : attributes[0];
		}
	};
}
