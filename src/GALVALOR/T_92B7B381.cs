/*
 * Reads a binary stream, which the header check calls protobuf-like, into live objects, using a
 * T_88C054AC schema to turn class ids and property ids into types and accessors. Deserialize
 * checks the header through Init, then ReadObject reads a class id and a run of property headers.
 * ReadValue dispatches each property by its CLR type to pointer, dictionary, list, array, generic,
 * string, nested-object or numeric readers, and these recurse back into ReadValue for their
 * elements. Finished objects are linked to a parent or registered where their type allows, and
 * dictionary keys that name registered objects not yet read are queued as pending fixups. The
 * public DeserializeFrom wrappers catch exceptions, log them and return null; the overloads
 * without a schema use s_globalSchema.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
namespace GALVALOR
{
	public class T_92B7B381 : T_D5BEB1FC
	{
		T_88C054AC m_schema = null;
		private bool isFailed { get { return m_failed; } }
		public object rootObject { get { return m_rootObject; } }
		bool m_failed = false;
		object m_rootObject = null;

		public static T DeserializeFromBytes<T>(byte[] bytes) where T : class {
			return DeserializeFromBytes(T_88C054AC.s_globalSchema,bytes) as T;
		}
		public static object DeserializeFromBytes(byte[] bytes) {
			return DeserializeFromBytes(T_88C054AC.s_globalSchema,bytes);
		}
		public static T DeserializeFromBytes<T>(T_88C054AC schema, byte[] bytes) where T : class {
			return DeserializeFromBytes(schema, bytes ) as T;
		}
		public static object DeserializeFromFile(T_88C054AC schema, string path) {
			try
			{
				byte[] fileBytes = System.IO.File.ReadAllBytes(path);
				T_92B7B381 reader = Deserialize(schema, fileBytes);
				return reader.rootObject;
			}
			catch(Exception ex) {
				CoreUtils.Logger.ErrorMsg("Error deserializing from file "+path);
				CoreUtils.Logger.ErrorMsg(ex.Message);
			}
			return null;
		}
		public static object DeserializeFromBytes(T_88C054AC schema, byte[] bytes) {
			try
			{
				T_92B7B381 reader = Deserialize(schema, bytes);
				return reader.rootObject;
			}
			catch(Exception ex) {
				CoreUtils.Logger.ErrorMsg("Error deserializing from bytes");
				CoreUtils.Logger.ErrorMsg(ex.Message);
			}
			return null;
		}
		/// <summary>
		/// Returns null, not a reader, when the header check fails; otherwise it returns the reader
		/// with the root object already read.
		/// </summary>
		public static T_92B7B381 Deserialize(T_88C054AC schema, byte[] bytes) {
			T_92B7B381 reader = new T_92B7B381();
			reader.m_schema = schema;
			reader.m_data = bytes;
			reader.Init();		// Verify    header constants
			if( reader.isValid == false ) {
				CoreUtils.Logger.ErrorMsg("Error, this is not a protobuflike file");
				reader.m_failed = true;
				return null;
			}
			// The root object carries a size prefix, like objects read as property values.
			reader.m_rootObject = reader.ReadObject(null, true);
			return reader;
		}
		public object ReadObject(object parent, bool readSize) {
			int size = 0;
			if( readSize ) {
				size = ReadSize();
			}
			// A class id of 0 encodes a null object.
			uint classId = (uint)ReadVarUInt();
			if( classId == 0 )
				return null;
			T_80271CE0 classDesc = m_schema.GetClassDesc(classId);
			if( classDesc == null ) {
				CoreUtils.Logger.Msg("Error creating object of type "+classId);
				CoreUtils.Logger.ErrorMsg("This should only happen if your data description is out of sync with the data you are loading");
			} else if( classDesc._12410D281 == null ) {
				CoreUtils.Logger.Msg("Error creating object of type "+classDesc.className);
				CoreUtils.Logger.ErrorMsg("This should only happen if your tool namespaces are different from your game namespaces");
			}
			// Only sized objects can be skipped when their class is unknown or has no CLR type.
			if( size > 0 ) {
				if( classDesc == null || classDesc._12410D281 == null ) {
					SkipObject(size);
					return null;
				}
			}
			object result = Activator.CreateInstance(classDesc._12410D281);
			// HierarchicalDataObject results get the caller-supplied parent before their fields
			// are read.
			BRAROTOR.HierarchicalDataObject node = result as BRAROTOR.HierarchicalDataObject;
			if( node != null )
				node.parent = parent as BRAROTOR.HierarchicalDataObject;
			// Reads property headers until the end. A proto id of 0 is followed by a class id: 0
			// ends the object, and any other id switches classDesc, so later property ids are
			// looked up in that class's table. For example, the sequence 0, 5, then fields, then
			// 0, 0 reads those fields through class 5 and then stops.
			while( true ) {
				WireType wireType;
				int protoId;
				ReadHeaderOrZero(out protoId, out wireType );
				if( protoId == 0 ) {
					classId = (uint)ReadVarUInt();
					if( classId == 0 )
						break;
					classDesc = m_schema.GetClassDesc(classId);
					continue;
				}
				T_8B095F59 propDesc = m_schema.GetPropertyDesc(classDesc,protoId);
				// Unknown proto ids, or properties with no bound accessor, are skipped by wire
				// type; if skipping fails, the class name is logged.
				if( propDesc == null || propDesc.m_accessor == null ) {
					if( !SkipProperty(wireType) )
						CoreUtils.Logger.ErrorMsg(classDesc.className);
					continue;
				}
				object value = ReadValue(result,propDesc,propDesc.m_accessor.m_type,classDesc,propDesc.referenceType, wireType, true );
				propDesc.m_accessor.SetValue(result,value);
			}
			// Registration and asset loading happen only after every field has been set.
			BRAROTOR.EditableDataObject registrable = result as BRAROTOR.EditableDataObject;
			if( registrable != null )
				BRAROTOR.DataObjectRegistry.RegisterObject(registrable);
			BRAROTOR.T_1FCDEA54 asset = result as BRAROTOR.T_1FCDEA54;
			if( asset != null && !string.IsNullOrEmpty(asset.m_bundleGuidName) && asset.bundledAsset )
				// Right now I'm forcing a load here down in the toolkit, so the rest of your code can expect this to be preloaded.
				T_E714B491.Singleton.LoadAsset(asset, T_11E143C6.m_currentLoadedAsset);
			return result;
		}
		/// <summary>
		/// Advances a multi-dimensional index like an odometer, with the last dimension fastest.
		/// For lengths [2,3], [0,2] becomes [0,3], resets to [0,0] and carries to give [1,0].
		/// Callers must stop before the last element, or the carry would run past index 0.
		/// </summary>
		void IncrementIndices(int[] indices, int[] lengths) {
			int rank = indices.Length - 1;
			while( true ) {
				indices[rank] = indices[rank] + 1;
				if( indices[rank] == lengths[rank] ) {
					indices[rank] = 0;
					--rank;
				} else
					break;
			}
		}
		/// <summary>
		/// Values typed as object carry their own type id. Unknown ids return null after skipping
		/// the whole sized value.
		/// </summary>
		public object ReadGenericObject(object parent) {
			// The size is used only to skip unknown ids; the known cases read their payload
			// straight after the type id.
			int size = ReadSize();
			T_88C054AC.GenericTypeIds typeId = (T_88C054AC.GenericTypeIds)ReadVarInt();
			switch(typeId) {
                case T_88C054AC.GenericTypeIds.kBool:
					return (ReadVarUInt()!=0);
				case T_88C054AC.GenericTypeIds.kByte:
					return (byte)ReadVarUInt();
				case T_88C054AC.GenericTypeIds.kChar:
					return (char)ReadVarIntZ();
				case T_88C054AC.GenericTypeIds.kColor: {
					// One 32-bit word, red in the lowest byte. For example, 0xFF000080 gives
					// r=0x80, g=0, b=0, a=0xFF.
					uint packed = (uint)ReadUInt(WireType.k32bit);
					byte r = (byte)((packed>>0)&0xff);
					byte g = (byte)((packed>>8)&0xff);
					byte b = (byte)((packed>>16)&0xff);
					byte a = (byte)((packed>>24)&0xff);
					Color32 color = new Color32(r,g,b,a);
					return color;
				}
				case T_88C054AC.GenericTypeIds.kDouble: {
					float value = ReadFloat();
					return (double)value;
				}
				case T_88C054AC.GenericTypeIds.kFloat:
					return ReadFloat();
				case T_88C054AC.GenericTypeIds.kInt16:
					return (Int16)ReadVarIntZ();
				case T_88C054AC.GenericTypeIds.kInt32:
					return (Int32)ReadVarIntZ();
				case T_88C054AC.GenericTypeIds.kInt64:
					return ReadVarIntZ();
                case T_88C054AC.GenericTypeIds.kKnownType:
					// The size was already read above, so ReadObject is told not to read another.
					return ReadObject(parent,false);
				case T_88C054AC.GenericTypeIds.kQuaternion: {
					Quaternion quaternion = new Quaternion(ReadFloat(),ReadFloat(),ReadFloat(),ReadFloat());
					return quaternion;
				}
				case T_88C054AC.GenericTypeIds.kUInt16:
					return (UInt16)ReadVarUInt();
				case T_88C054AC.GenericTypeIds.kUInt32:
					return (UInt32)ReadVarUInt();
				case T_88C054AC.GenericTypeIds.kUInt64:
					return ReadVarUInt();
				case T_88C054AC.GenericTypeIds.kVector2: {
					Vector2 vector2 = new Vector2( ReadFloat(), ReadFloat());
					return vector2;
				}
				case T_88C054AC.GenericTypeIds.kVector3: {
					Vector3 vector3 = new Vector3( ReadFloat(), ReadFloat(), ReadFloat() );
					return vector3;
				}
				case T_88C054AC.GenericTypeIds.kVector4: {
					Vector4 vector4 = new Vector4( ReadFloat(), ReadFloat(), ReadFloat(), ReadFloat() );
					return vector4;
				}
				default:
					SkipObject(size);
					break;
			}
			return null;
		}
		private object ReadValue(object owner, T_8B095F59 propDesc, Type valueType, T_80271CE0 classDesc, string referenceType, WireType wireType, bool readSize) {
			// Checked before any other type test, so a list or object property marked as a
			// reference is still read as a pointer.
			if( referenceType != null ) {
				object result = ReadPointer(propDesc.m_accessor.m_pi,owner,-1,-1);
				return result;
			}
			if (TypeUtils.IsDictionary(valueType)) {
				object result = ReadDictionary(propDesc,valueType,classDesc,referenceType,wireType);
				return result;
			}
			if (TypeUtils.IsList(valueType)) {
				object listParent = null;
				// Only a list named m_children passes the owner down, so its elements get the
				// owner as parent; other lists pass null.
				if (propDesc.name.Equals("m_children"))
					listParent = owner;
				object result = ReadList(listParent, propDesc,valueType,classDesc,referenceType,wireType);
				return result;
			}
			if (valueType.IsArray) {
				object result = ReadArray(propDesc,valueType,classDesc,referenceType,wireType);
				return result;
			}
			// These come before IsClassOrStruct, which is true for string and object, so they must
			// be tested first.
			if (valueType == typeof(object)) {
				return ReadGenericObject(owner);
			}
			if (valueType == typeof(string)) {
				return ReadString();
			}
			if (TypeUtils.IsClassOrStruct(valueType)) {
				return ReadObject(owner,readSize);
			}
			if (valueType == typeof(float)) {
				return ReadFloat();
			}
			// Enums are read as unsigned values and converted to the enum's underlying value.
			if (valueType.IsEnum) {
				ulong rawValue = ReadUInt(wireType);
				object enumValue = Enum.ToObject(valueType,rawValue);
				return enumValue;
			}
			// Convert.ChangeType narrows the ulong; for bool, any nonzero value becomes true.
			if (valueType == typeof(ulong) || valueType == typeof(uint) || valueType == typeof(ushort) || valueType == typeof(bool) || valueType == typeof(byte)) {
				ulong unsignedValue = ReadUInt(wireType);
				object result = Convert.ChangeType(unsignedValue,valueType);
				return result;
			}
			if (valueType == typeof(long)) {
				long signedValue = ReadInt(wireType);
				object result = Convert.ChangeType(signedValue,valueType);
				return result;
			}
			if (valueType == typeof(int)) {
				long signedValue = ReadInt(wireType);
				object result = Convert.ChangeType(signedValue,valueType);
				return result;
			}
			if (valueType == typeof(short)) {
				long signedValue = ReadInt(wireType);
				object result = Convert.ChangeType(signedValue,valueType);
				return result;
			}
			if (valueType == typeof(char)) {
				long signedValue = ReadInt(wireType);
				object result = Convert.ChangeType(signedValue,valueType);
				return result;
			}
			// An unhandled type is logged with the class and property names, its bytes are
			// skipped, and the property is set to null.
			CoreUtils.Logger.ErrorMsg("Error, I don't know how to deserialize "+valueType+" for "+classDesc._12410D281.Name+"."+propDesc.name);
			SkipProperty(wireType);
			return null;
		}
		private object ReadArray(T_8B095F59 propDesc, Type arrayType, T_80271CE0 classDesc, string referenceType, WireType wireType) {
			// Layout: size (ignored), rank, one length per dimension, then every element in
			// row-major order. A 2x3 array reads 6 elements.
			ReadSize();
			int rank = (int)ReadVarInt();
			int[] lengths = new int[rank];
			for( int i=0; i<rank; i++ )
				lengths[i] = (int)ReadVarInt();
			Type elementType = arrayType.GetElementType();
			WireType elementWireType = wireType;
			// The element wire type comes from the element type and replaces the property's own
			// wire type.
			elementWireType = TypeUtils.GetWireType( elementType );
			Array array = Array.CreateInstance(elementType,lengths);
			int[] indices = new int[rank];
			for( int i=0; i<array.Length; i++ ) {
				object element = ReadValue(null,propDesc,elementType,classDesc,referenceType,elementWireType, false );
				array.SetValue( element, indices );
				if( i < array.Length-1 )
					IncrementIndices( indices, lengths );
			}
			object result = array;
			return result;
		}
		private object ReadList(object parent, T_8B095F59 propDesc, Type listType, T_80271CE0 classDesc, string referenceType, WireType wireType) {
			// Only the count drives the loop; each element is read without its own size prefix.
			int size = ReadSize();
			int count = (int)ReadVarInt();
			Type elementType = listType.GetGenericArguments()[0];
			WireType elementWireType = wireType;
			elementWireType = TypeUtils.GetWireType( elementType );
			if( size == 744 && count == 15 )
				CoreUtils.Logger.Msg("Blat");
			object result = Activator.CreateInstance(listType);
			for( int n = 0 ; n < count ; n++ ) {
				object element = ReadValue(parent,propDesc,elementType,classDesc,referenceType,elementWireType, false );
				// List<T>.Add is found by reflection because the element type is known only at run
				// time.
				listType.GetMethod("Add").Invoke(result,new object[] {element});
			}
			return result;
		}
		private object ReadDictionary(T_8B095F59 propDesc, Type dictionaryType, T_80271CE0 classDesc, string referenceType, WireType wireType) {
			ReadSize();
			int count = (int)ReadVarInt();
			Type[] genericArguments = dictionaryType.GetGenericArguments();
			Type keyType = genericArguments[0];
			Type valueType = genericArguments[1];
			WireType keyWireType = TypeUtils.GetWireType(keyType);
			WireType valueWireType = TypeUtils.GetWireType(valueType);
			// Keys that are registered data objects are stored as object id strings rather than
			// inline.
			bool keyIsRegistered = typeof(BRAROTOR.EditableDataObject).IsAssignableFrom(keyType);
			IDictionary dictionary = (IDictionary)Activator.CreateInstance(dictionaryType);
			for( int n = 0 ; n < count ; n++ ) {
				if( keyIsRegistered ) {
					string objectId = ReadString();
					// The value is read first, so the stream stays in step even when the key
					// cannot be resolved yet. An unknown id queues a fixup holding the dictionary
					// and value, with -1 for both rank indices.
					object value = ReadValue(null,propDesc,valueType,classDesc,null,valueWireType,false);
					BRAROTOR.EditableDataObject key = BRAROTOR.DataObjectRegistry.GetRegisteredObject(objectId);
					if( key != null ) {
						dictionary.Add(key,value);
					} else {
						T_475238DB fixup = new T_475238DB();
						fixup.m_objectId = objectId;
						if( fixup.m_objectId == null )
							fixup.m_objectId = string.Empty;
						fixup.m_objTofixup = dictionary;
						fixup.m_linkedObject = value;
						fixup.m_rank1Index = -1;
						fixup.m_rank2Index = -1;
						BRAROTOR.DataObjectRegistry.AddPendingFixup(fixup);
					}
				} else {
					// Other keys are read inline, key then value.
					object key = ReadValue(null,propDesc,keyType,classDesc,null,keyWireType,false);
					object value = ReadValue(null,propDesc,valueType,classDesc,null,valueWireType,false);
					dictionary.Add( key, value );
				}
			}
			return dictionary;
		}
	};
}
