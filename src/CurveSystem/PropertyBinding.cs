/*
 * Describes one bound property by class and property name, keeps a TagHash id in step with each
 * name, and maps its type tag to a runtime Type.
 */
using System;
using BRAROTOR;
using UnityEngine;

namespace CurveSystem
{
	public class PropertyBinding
	{
		private string m_className;
		private string m_propertyName;
		/// <summary>
		/// These are public fields, so writing them directly bypasses the setters and can leave an
		/// id out of step with its name.
		/// </summary>
		public uint m_classId;
		public uint m_propertyId;
		public string className
		{
			get
			{
				return this.m_className;
			}
			set
			{
				this.m_className = value;
				this.m_classId = Common.Hashing.TagHash.MakeTag(this.m_className);
			}
		}
		public string propertyName
		{
			get
			{
				return this.m_propertyName;
			}
			set
			{
				this.m_propertyName = value;
				this.m_propertyId = Common.Hashing.TagHash.MakeTag(this.m_propertyName);
			}
		}
		public PropertyType propertyType { get; set;}
		public object propertyValue { get; set;}
		public Type GetPropertyType()
		{
			switch (this.propertyType)
			{
			case PropertyType.Single:
				return typeof(float);
			case PropertyType.Vector2:
				return typeof(Vector2);
			case PropertyType.Vector3:
				return typeof(Vector3);
			case PropertyType.Vector4:
				return typeof(Vector4);
			case PropertyType.Color:
				// Color is reported as the byte-based Color32, not Color.
				return typeof(Color32);
			case PropertyType.Int:
				return typeof(int);
			case PropertyType.Bool:
				return typeof(bool);
			default:
				// Any unlisted tag yields null, which callers must handle.
				return null;
			}
		}
	}
}
