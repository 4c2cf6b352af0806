/*
 * Classifies CLR types for the schema builder and reader, deciding which types get class
 * descriptions and which wire type each value uses.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Reflection;
namespace GALVALOR
{
	public class TypeUtils
	{
		public static bool IsDictionary(Type type) {
			// Compares the open generic definition, so Dictionary<K,V> matches because
			// Dictionary<,> implements IDictionary.
			return type.IsGenericType && typeof(IDictionary).IsAssignableFrom( type.GetGenericTypeDefinition() );
		}
		public static bool IsList(Type type) {
			return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
		}
		public static bool IsClassOrStruct(Type type) {
			if( IsList(type) || type.IsArray )
				return false;
			return ( type.IsClass || ( type.IsValueType && !type.IsEnum && !type.IsPrimitive ) );
		}
		public static bool IsCustomClassOrStruct(Type type) {
			if( IsClassOrStruct(type) == false )
				return false;
			// Types under System.* get no class description of their own.
			if( type.Namespace != null && type.FullName.StartsWith("System.") )
				return false;
			return true;
		}
		public static Type GetElementType(Type type) {
			bool unwrapped = true;
			while( unwrapped == true ) {
				unwrapped = false;
				// Unwraps arrays and lists repeatedly, so List<int[]>[] unwraps to int.
				for( ; type.IsArray; type = type.GetElementType() )
					unwrapped = true;
				if( IsList(type) ) {
					type = type.GetGenericArguments()[0];
					unwrapped = true;
				}
			}
			return type;
		}
		public static WireType GetWireType(Type type) {
			// Strings and classes or structs are length-delimited, float is 32-bit, signed
			// integers and char use kVarintZ, and unsigned types, bool, byte and enums use
			// kVarint.
			WireType wireType = WireType.kVarint;
			if( type == typeof(string) )
				wireType = WireType.kVarLen;
			else if( IsClassOrStruct(type) )
				wireType = WireType.kVarLen;
			else if( type == typeof(float) )
				wireType = WireType.k32bit;
			else if( type == typeof(long) || type == typeof(int) || type == typeof(short) || type == typeof(char) )
				wireType = WireType.kVarintZ;
			else
				wireType = WireType.kVarint;
			return wireType;
		}
		public static string ShortName(string name) {
			int lastDot = name.LastIndexOf(".");
			if( lastDot != -1 )
				name = name.Substring(lastDot+1);
			return name;
		}
		public static string CleanTypeName(string typeName) {
			string cleanName = typeName.Replace("+",".");
			return cleanName;
		}
	}
}
