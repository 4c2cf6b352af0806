/*
 * Declares attributes for serializable dictionary drawing; besides PrefixAttribute's string and
 * PriorityAttribute's tag, they carry no data.
 */
using System;
using UnityEngine;

namespace RotaryHeart.Lib
{
	namespace SerializableDictionaryPropertyDrawer
	{
		[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, Inherited = true)]
		public class PriorityAttribute : Attribute, IComparable
		{
			public int m_tag;
			/// <summary>
			/// The constructor is internal, so only code inside this assembly can apply the
			/// attribute.
			/// </summary>
			internal PriorityAttribute(int tag) { m_tag = tag; }

			/// <summary>
			/// Any object that is not a PriorityAttribute becomes null and so compares as -1.
			/// </summary>
			public int CompareTo(object obj) { return CompareTo(obj as PriorityAttribute); }
			public int CompareTo(PriorityAttribute other)
			{
				// A null other makes this attribute sort first.
				if (other == null)
					return -1;

				if (ReferenceEquals(this, other))
					return 0;

				// Ordering is ascending by tag: tag 1 against tag 3 gives a negative result, so
				// tag 1 sorts first.
				int num = m_tag.CompareTo(other.m_tag);

				return num;
			}
		}

		[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, Inherited = true)]
		public class PrefixAttribute : Attribute
		{
			public string m_prefix;
			public PrefixAttribute(string prefix)
			{
				m_prefix = prefix;
			}
		}

		[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, Inherited = true)]
		public class SuffixAttribute : Attribute
		{
			public SuffixAttribute()
			{

			}
		}

		[AttributeUsage(AttributeTargets.Class, Inherited = true)]
		public class OnDeserializedAttribute : Attribute
		{
			public OnDeserializedAttribute()
			{

			}
		}

		[AttributeUsage(AttributeTargets.Class, Inherited = true)]
		public class ClassMarkerAttribute : Attribute
		{
			public ClassMarkerAttribute()
			{

			}
		}

		/// <summary>
		/// This attribute can be applied only once per type, and derived types do not inherit it.
		/// </summary>
		[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface, AllowMultiple = false, Inherited = false)]
		public sealed class SerializableDictionaryAttribute : Attribute
		{
			public SerializableDictionaryAttribute()
			{

			}
		}
	}
}
