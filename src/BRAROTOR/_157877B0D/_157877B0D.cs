/*
 * Turns animation curves into typed values at a given time, scaled by a weight, and combines or
 * applies those values. Each KeyableProperty subclass overrides exactly one Implements* flag and
 * its matching typed getter. PostCreate or PostLoad registers one builder per concrete subclass in
 * a shared static dictionary that GetBuilder reads. After load, the owner event's keyed type and
 * the global schema give a class id and property id, which KPValue.Set passes to the typed
 * attribute setters. KPValue holds one slot per supported type, and the builders read and write
 * those slots through Init, Add and GetValue.
 */
namespace BRAROTOR._157877B0D
{
	using System;
	using System.Collections.Generic;
	using System.Reflection;
	using UnityEngine;
	using GALVALOR;
	using GALROLIA3;

	/// <summary>
	/// Base for every keyable kind: subclasses supply GetFrame and CreateBuilder, and override the
	/// one typed getter and Implements* flag that match their value type.
	/// </summary>
	public abstract class KeyableProperty : T_78CE2E9C
	{
		/// <summary>
		/// Each Implements* flag is false here, so a caller can test the flag before calling a
		/// typed getter rather than reaching the logging fallback.
		/// </summary>
		public virtual  bool ImplementsFloatFrame()
		{
			return false;
		}
		
		
		
		public virtual  bool ImplementsFloatListFrame()
		{
			return false;
		}
		
		
		
		public virtual  bool ImplementsVector3Frame()
		{
			return false;
		}
		
		
		
		public virtual  bool ImplementsBoolFrame()
		{
			return false;
		}
		
		
		
		public virtual  bool ImplementsQuatFrame()
		{
			return false;
		}
		
		
		
		public virtual  bool ImplementsIntFrame()
		{
			return false;
		}
		
		
		
		public virtual  bool ImplementsUIntFrame()
		{
			return false;
		}
		
		
		
		public virtual  bool ImplementsColor32Frame()
		{
			return false;
		}
		
		
		
		/// <summary>
		/// No-op by default; the float list subclass overrides it to pass the time on to its
		/// children.
		/// </summary>
		public virtual  void UpdateTime(float time)
		{
		}
		
		public string property
		{
			get
			{
				return m_property;
			}
			// The cache is reset first, and it is refilled through the owner only when an owner
			// exists and the name is non-empty; with no owner it stays null until ownerEvent is
			// assigned.
			set
			{
				m_property = value;
				m_cachedPropertyInfo = null;
				if (ownerEvent != null && !string.IsNullOrEmpty(m_property))
				{
					m_cachedPropertyInfo = ownerEvent.GetKeyablePropertyInfo(m_property);
				}
			}
		}
		
		public int propIndex
		{
			get
			{
				return m_propIndex;
			}
			set
			{
				m_propIndex = value;
			}
		}
		
		public PropertyInfo cachedPropertyInfo
		{
			get
			{
				return m_cachedPropertyInfo;
			}
		}
		
		/// <summary>
		/// Keeps uint.MaxValue, and GenPropertyID keeps -1, until SetupClassAndProperty finds a
		/// matching schema entry.
		/// </summary>
		public uint GenClassID
		{
			get
			{
				return m_genClassId;
			}
		}
		
		public int GenPropertyID
		{
			get
			{
				return m_genPropertyId;
			}
		}
		
		/// <summary>
		/// Set to the runtime subclass in PostLoad and PostCreate; KPValue.Set branches on it, and
		/// after Unload sets it to null no branch matches, so Set only logs the error message.
		/// </summary>
		public Type KeyType { get; set; }
		
		/// <summary>
		/// Reads ownerEvent without a null check, so the owner must be assigned before this runs;
		/// the builder is created only for the first instance of each subclass, and later instances
		/// share it.
		/// </summary>
		public override  void PostLoad(Transform parent)
		{
			base.PostLoad(parent);
			m_owningProject = ownerEvent.m_owningProject;
			KeyType = GetType();
			if (!s_builders.ContainsKey(KeyType))
			{
				s_builders.Add(KeyType, CreateBuilder());
			}
		}
		
		/// <summary>
		/// Resolves the generated ids once loading is complete; with no owner the ids keep their
		/// sentinel values.
		/// </summary>
		public override  void PostLoadLate()
		{
			base.PostLoadLate();
			if (ownerEvent != null)
			{
				m_owningProject = ownerEvent.m_owningProject;
				Type keyedType = ownerEvent.GetTypeToKey(property);
				SetupClassAndProperty(keyedType);
			}
		}
		
		/// <summary>
		/// If the schema has no class entry neither id changes; if the class is found but not the
		/// property, only the class id is set. Example: property declared on base B of keyed type
		/// D, so the schema is searched under B's full name.
		/// </summary>
		public void SetupClassAndProperty(Type keyedType)
		{
			var className = FindDeclaringTypeName(keyedType, property);
			T_80271CE0 classDescription = null;
			if (T_88C054AC.s_globalSchema.classDescriptionsDict.TryGetValue(
				className, out classDescription))
			{
				m_genClassId = classDescription.classId;
				T_8B095F59 propertyDescription = null;
				if (classDescription._119DEA7D3.TryGetValue(property, out propertyDescription))
				{
					m_genPropertyId = propertyDescription.protoId;
				}
			}
		}

		/// <summary>
		/// Checks only public instance properties declared directly on each level, walking up
		/// through base types, so it returns the most derived type that declares the name, or an
		/// empty string when none does; type must not be null.
		/// </summary>
		private static string FindDeclaringTypeName(Type type, string propertyName)
		{
			PropertyInfo[] properties = type.GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public);
			for (var i = 0; i < properties.Length; i++)
			{
				if (properties[i]
					.Name == propertyName)
				{
					return type.FullName;
				}
			}
			if (type.BaseType != null)
			{
				return FindDeclaringTypeName(
					type.BaseType, propertyName);
			}
			return string.Empty;
		}
		
		/// <summary>
		/// Unlike PostLoad, this requires an owner and throws InvalidOperationException without
		/// one; the throw comes before builder registration, so that call registers no builder.
		/// </summary>
		public override  void PostCreate()
		{
			base.PostCreate();
			KeyType = GetType();
			if (ownerEvent != null)
			{
				m_owningProject = ownerEvent.m_owningProject;
				Type keyedType = ownerEvent.GetTypeToKey(property);
				SetupClassAndProperty(keyedType);
			}
			else
			{
				throw new InvalidOperationException("ownerEvent is null");
			}
			
			if (!s_builders.ContainsKey(KeyType))
			{
				s_builders.Add(KeyType, CreateBuilder());
			}
		}
		
		/// <summary>
		/// Whichever of property and ownerEvent is assigned last decides how the cache is found:
		/// the property setter asks the owner, while this setter reflects on the owner's runtime
		/// type.
		/// </summary>
		[T_F7663028]
		public T_7EEB648C ownerEvent
		{
			get
			{
				return m_ownerEvent;
			}
			set
			{
				m_ownerEvent = value;
				m_cachedPropertyInfo = null;
				if (ownerEvent != null && !string.IsNullOrEmpty(m_property))
				{
					m_cachedPropertyInfo = ownerEvent.GetType().GetProperty(m_property);
					if (m_cachedPropertyInfo == null)
					{
						// Retries the lookup with the name passed through
						// T_EEDA808A.ScrambleGenericName when the plain name finds no property.
						m_cachedPropertyInfo = ownerEvent.GetType().GetProperty(T_EEDA808A.ScrambleGenericName(m_property));
					}
				}
			}
		}
		
		/// <summary>
		/// Returns the value boxed; the base typed getters fall back to it.
		/// </summary>
		public abstract  object GetFrame(float time, float weight = 1);
		
		/// <summary>
		/// Logs an error, then unboxes the GetFrame result; unboxing needs the exact type, so a
		/// boxed int from KeyableIntProperty would throw InvalidCastException here.
		/// </summary>
		public virtual  float GetFloatFrame(float time, float weight = 1)
		{
			T_EF48DC26.ErrorMsg("GetFloatFrame:Implement this for your type");
			return (float)GetFrame(time, weight);
		}
		
		public virtual  List<float> GetFloatListFrame(float time, float weight = 1)
		{
			T_EF48DC26.ErrorMsg("GetFloatListFrame:Implement this for your type");
			return (List<float>)GetFrame(time, weight);
		}
		
		public virtual  Vector3 GetVector3Frame(float time, float weight = 1)
		{
			T_EF48DC26.ErrorMsg("GetVector3Frame:Implement this for your type");
			return (Vector3)GetFrame(time, weight);
		}
		
		public virtual  bool GetBoolFrame(float time, float weight = 1)
		{
			T_EF48DC26.ErrorMsg("GetBoolFrame:Implement this for your type");
			return (bool)GetFrame(time, weight);
		}
		
		public virtual  Quaternion GetQuatFrame(float time, float weight = 1)
		{
			T_EF48DC26.ErrorMsg("GetQuatFrame:Implement this for your type");
			return (Quaternion)GetFrame(time, weight);
		}
		
		public virtual  int GetIntFrame(float time, float weight = 1)
		{
			T_EF48DC26.ErrorMsg("GetIntFrame:Implement this for your type");
			return (int)GetFrame(time, weight);
		}
		
		public virtual  uint GetUIntFrame(float time, float weight = 1)
		{
			T_EF48DC26.ErrorMsg("GetUIntFrame:Implement this for your type");
			return (uint)GetFrame(time, weight);
		}
		
		public virtual  Color32 GetColor32Frame(float time, float weight = 1)
		{
			T_EF48DC26.ErrorMsg("GetColor32Frame:Implement this for your type");
			return (Color32)GetFrame(time, weight);
		}
		
		/// <summary>
		/// Scratch holder with one slot per supported type; builders and the Set methods pick the
		/// slot that matches the keyable's type.
		/// </summary>
		public class KPValue
		{
			public List<float> m_listFloat;
			
			
			public Vector3 m_vector;
			
			
			public float m_float;
			
			
			public bool m_bool, m_prevBool;
			
			
			public Quaternion m_quat;
			
			
			public int m_int;
			
			
			public uint m_uint;
			
			
			public Color32 m_color;
			
			
			public KPValue()
			{
				m_listFloat = new List<float>();
				m_vector = Vector3.zero;
				m_float = 0f;
				m_bool = false;
				m_prevBool = false;
				m_quat = Quaternion.identity;
				m_int = 0;
				m_uint = 0u;
				m_color = new Color32();
				m_value = null;
			}
			
			/// <summary>
			/// Accepts either a keyable subclass type or its value type: typeof(KeyableIntProperty)
			/// and typeof(int) both return m_int. Struct slots come back boxed as snapshots, while
			/// the list comes back as the live instance.
			/// </summary>
			public object GetValueType(Type type)
			{
				// Reset so an unmatched type returns null rather than the previous result.
				m_value = null;
				if (type == typeof(KeyableFloatListProperty)
					|| type == typeof(List<float>))
				{
					m_value = m_listFloat;
				}
				else if (type == typeof(KeyableVector3Property)
					|| type == typeof(Vector3))
				{
					m_value = m_vector;
				}
				else if (type == typeof(KeyableFloatProperty)
					|| type == typeof(float))
				{
					m_value = m_float;
				}
				else if (type == typeof(KeyableBoolProperty)
					|| type == typeof(bool))
				{
					m_value = m_bool;
				}
				else if (type == typeof(KeyableQuaternionProperty)
					|| (type == typeof(Quaternion)))
				{
					m_value = m_quat;
				}
				else if (type == typeof(KeyableIntProperty)
					|| type == typeof(int))
				{
					m_value = m_int;
				}
				else if (type == typeof(KeyableUIntProperty)
					|| type == typeof(uint))
				{
					m_value = m_uint;
				}
				else if (type == typeof(KeyableColor32Property)
					|| type == typeof(Color32))
				{
					m_value = m_color;
				}
				if (m_value == null)
				{
					T_EF48DC26.ErrorMsg(
						"KPValue.GetValueType: Cannot find generic type of pased in type");
				}
				return m_value;
			}

			private object m_value;
			
			/// <summary>
			/// Does nothing when keyable or target is null. The float list branch needs the target
			/// to be a T_78CE2E9C, and uses the cached reflection info when there is one, otherwise
			/// the name-based setter. The other branches depend on ids that SetupClassAndProperty
			/// has resolved.
			/// </summary>
			public void Set(KeyableProperty keyable, object target)
			{
				if (keyable != null && target != null)
				{
					var keyType = keyable.KeyType;
					if (keyType == typeof(KeyableFloatListProperty))
					{
						T_78CE2E9C keyedObject = target as T_78CE2E9C;
						if (keyable.cachedPropertyInfo != null)
						{
							keyedObject.SetSimpleAttributeKeyed(
								keyable.property, keyable.cachedPropertyInfo, m_listFloat);
						}
						else
						{
							keyedObject.SetAttributeKeyed(
								keyable.property, (object)m_listFloat);
						}
					}
					else if (keyType == typeof(KeyableVector3Property))
					{
						T_E1035FC4.SetAttributeVector3(
							target, keyable.GenClassID,
							keyable.GenPropertyID, m_vector);
					}
					else if (keyType == typeof(KeyableFloatProperty))
					{
						T_E1035FC4.SetAttributeFloat(
							target, keyable.GenClassID,
							keyable.GenPropertyID, m_float);
					}
					else if (keyType == typeof(KeyableBoolProperty))
					{
						T_E1035FC4.SetAttributeBool(
							target, keyable.GenClassID,
							keyable.GenPropertyID, m_bool);
					}
					else if (keyType == typeof(KeyableQuaternionProperty))
					{
						T_E1035FC4.SetAttributeQuaternion(
							target, keyable.GenClassID,
							keyable.GenPropertyID, m_quat);
					}
					else if (keyType == typeof(KeyableIntProperty))
					{
						T_E1035FC4.SetAttributeInt(
							target, keyable.GenClassID,
							keyable.GenPropertyID, m_int);
					}
					else if (keyType == typeof(KeyableUIntProperty))
					{
						T_E1035FC4.SetAttributeUInt(
							target, keyable.GenClassID,
							keyable.GenPropertyID, m_uint);
					}
					else if (keyType == typeof(KeyableColor32Property))
					{
						T_E1035FC4.SetAttributeColor32(
							target, keyable.GenClassID,
							keyable.GenPropertyID, m_color);
					}
					else
					{
						T_EF48DC26.ErrorMsg(
							"Attempting to set generated key: "
							+ keyable.property);
					}
				}
			}
			
			/// <summary>
			/// Same dispatch on KeyType as Set, but the class id and property id come from
			/// extraKeyable and the writes go through T_65A0379D; all three arguments must be
			/// non-null.
			/// </summary>
			public void SetExtraKeyable(KeyableProperty keyable,
				T_8EA9939C extraKeyable, object target)
			{
				if (keyable != null && target != null && extraKeyable != null)
				{
					var keyType = keyable.KeyType;
					if (keyType == typeof(KeyableFloatListProperty))
					{
						T_78CE2E9C keyedObject = target as T_78CE2E9C;
						if (keyable.cachedPropertyInfo != null)
						{
							keyedObject.SetSimpleAttributeKeyed(
								keyable.property,
								keyable.cachedPropertyInfo, m_listFloat);
						}
						else
						{
							keyedObject.SetAttributeKeyed(
								keyable.property, (object)m_listFloat);
						}
					}
					else if (keyType == typeof(KeyableVector3Property))
					{
						T_65A0379D.SetAttributeVector3(
							target, extraKeyable.m_classId,
							extraKeyable.m_propertyId, m_vector);
					}
					else if (keyType == typeof(KeyableFloatProperty))
					{
						T_65A0379D.SetAttributeFloat(
							target, extraKeyable.m_classId,
							extraKeyable.m_propertyId, m_float);
					}
					else if (keyType == typeof(KeyableBoolProperty))
					{
						T_65A0379D.SetAttributeBool(
							target, extraKeyable.m_classId,
							extraKeyable.m_propertyId, m_bool);
					}
					else if (keyType == typeof(KeyableIntProperty))
					{
						T_65A0379D.SetAttributeInt(
							target, extraKeyable.m_classId,
							extraKeyable.m_propertyId, m_int);
					}
					else if (keyType == typeof(KeyableUIntProperty))
					{
						T_65A0379D.SetAttributeInt(
							target, extraKeyable.m_classId,
							extraKeyable.m_propertyId, (int)m_uint);
					}
					else if (keyType == typeof(KeyableColor32Property))
					{
						T_65A0379D.SetAttributeColor32(
							target, extraKeyable.m_classId,
							extraKeyable.m_propertyId, m_color);
					}
					else
					{
						T_EF48DC26.ErrorMsg(
							"Attempting to set generated extra key: "
							+ keyable.property);
					}
				}
			}
		}

		/// <summary>
		/// Called at most once per concrete subclass, by PostLoad or PostCreate, to fill
		/// s_builders.
		/// </summary>
		protected abstract T_F37E1BA3 CreateBuilder();

		private string m_property;

		protected PropertyInfo m_cachedPropertyInfo;

		private int m_propIndex = -1;

		private T_7EEB648C m_ownerEvent;

		/// <summary>
		/// Static and keyed by runtime subclass, so one builder instance is shared by every
		/// property of that kind.
		/// </summary>
		private static Dictionary<Type, T_F37E1BA3> s_builders = new Dictionary<Type, T_F37E1BA3>();

		/// <summary>
		/// Returns null for a type that no PostLoad or PostCreate call has registered yet.
		/// </summary>
		public static T_F37E1BA3 GetBuilder(Type type)
		{
			T_F37E1BA3 builder = null;
			if (s_builders.TryGetValue(type, out builder))
			{
				return builder;
			}
			return null;
		}

		protected uint m_genClassId = uint.MaxValue;

		protected int m_genPropertyId = -1;

		public object m_tempOverrideValue;

		protected KeyableProperty()
		{
		}
		
		/// <summary>
		/// Clears the cache, KeyType and owner, but leaves the generated ids and the static builder
		/// entry in place.
		/// </summary>
		public override  void Unload()
		{
			base.Unload();
			m_cachedPropertyInfo = null;
			KeyType = null;
			m_ownerEvent = null;
		}
	}
	
	/// <summary>
	/// Composite whose frame is one float per child property, in child order.
	/// </summary>
	public class KeyableFloatListProperty : KeyableProperty
	{
		private List<float> m_values = new List<float>();
		
		public List<KeyableProperty> childProperties { get; set; }
		
		/// <summary>
		/// Refills and returns the same m_values list on every call, so a caller that needs an
		/// earlier frame must copy it. childProperties must be non-null.
		/// </summary>
		public override  object GetFrame(float time, float weight = 1)
		{
			m_values.Clear();
			for (int i = 0;
				i < childProperties.Count; i++)
			{
				m_values.Add(
					childProperties[i].GetFloatFrame(
						time, weight));
			}
			return m_values;
		}
		
		/// <summary>
		/// With float children whose curves give 2, 4 and 6, weight 0.5 yields [1, 2, 3], since
		/// each child multiplies by the weight.
		/// </summary>
		public override  List<float> GetFloatListFrame(float time, float weight = 1)
		{
			m_values.Clear();
			for (int i = 0;
				i < childProperties.Count; i++)
			{
				m_values.Add(
					childProperties[i].GetFloatFrame(
						time, weight));
			}
			return m_values;
		}
		
		public override  bool ImplementsFloatListFrame()
		{
			return true;
		}
		
		/// <summary>
		/// Passes the time to every child only when ownerEvent._1A93291DB returns true for it.
		/// </summary>
		public override  void UpdateTime(float time)
		{
			if (ownerEvent._1A93291DB(
				time))
			{
				for (int i = 0;
					i < childProperties.Count; i++)
				{
					childProperties[i].UpdateTime(time);
				}
			}
		}
		
		/// <summary>
		/// Resolves its own ids first, then cascades to each child; Unload follows the same order.
		/// </summary>
		public override  void PostLoadLate()
		{
			base.PostLoadLate();
			for (int i = 0;
				i < childProperties.Count; i++)
			{
				childProperties[i].PostLoadLate();
			}
		}
		
		public override  void Unload()
		{
			base.Unload();
			for (int i = 0;
				i < childProperties.Count; i++)
			{
				childProperties[i].Unload();
			}
		}
		
		protected override T_F37E1BA3 CreateBuilder()
		{
			return new T_6D00952B();
		}
	}
	
	/// <summary>
	/// The x, y and z curves are not created by a constructor here, so they must be assigned before
	/// any evaluation.
	/// </summary>
	public class KeyableVector3Property : KeyableProperty
	{
		private Vector3 m_frame;
		
		public T_AC451CA3 x { get; set; }
		
		public T_AC451CA3 y { get; set; }
		
		public T_AC451CA3 z { get; set; }
		
		public override  object GetFrame(float time, float weight = 1)
		{
			var frame = new Vector3();
			frame.x = x.EvaluateCurve(time);
			frame.y = y.EvaluateCurve(time);
			frame.z = z.EvaluateCurve(time);
			frame *= weight;
			return frame;
		}
		
		/// <summary>
		/// Reuses the m_frame field, but Vector3 is a struct, so the caller receives a copy. Curves
		/// giving (1, 2, 3) with weight 0.5 yield (0.5, 1, 1.5).
		/// </summary>
		public override  Vector3 GetVector3Frame(float time, float weight = 1)
		{
			m_frame = Vector3.zero;
			m_frame.x = x.EvaluateCurve(time);
			m_frame.y = y.EvaluateCurve(time);
			m_frame.z = z.EvaluateCurve(time);
			m_frame *= weight;
			return m_frame;
		}
		
		public override  bool ImplementsVector3Frame()
		{
			return true;
		}

		protected override T_F37E1BA3 CreateBuilder()
		{
			return new Vector3ValueBuilder();
		}
	}
	/// <summary>
	/// Builders are called as Init with the first value, Add for each further value, then GetValue.
	/// The instance is shared per type, so its state lasts until the next Init. Example: (1,0,0)
	/// then Add (0,2,0) gives (1,2,0).
	/// </summary>
	public class Vector3ValueBuilder : T_F37E1BA3 //vector3
	{
		private Vector3 m_value = Vector3.zero;

		public override void Init(KeyableProperty.KPValue value)
		{
			m_value = value.m_vector;
		}

		public override void Add(KeyableProperty.KPValue value)
		{
			m_value += value.m_vector;
		}

		public override void GetValue(KeyableProperty.KPValue value)
		{
			value.m_vector = m_value;
		}
	}

	public class KeyableFloatProperty : KeyableProperty
	{
		public T_AC451CA3 fVal { get; set; }
		
		public override  object GetFrame(float time, float weight = 1)
		{
			// Curve value times weight: a curve value of 4 with weight 0.25 gives 1.
			var result = fVal.EvaluateCurve(time) * weight;
			return result;
		}
		
		public override  float GetFloatFrame(float time, float weight = 1)
		{
			var result = fVal.EvaluateCurve(time) * weight;
			return result;
		}
		
		public override  bool ImplementsFloatFrame()
		{
			return true;
		}
		
		public override  void UpdateTime(float time)
		{
		}

		protected override T_F37E1BA3 CreateBuilder()
		{
			return new FloatValueBuilder();
		}
	}
	/// <summary>
	/// Sums the float slot of each value added after Init.
	/// </summary>
	public class FloatValueBuilder : T_F37E1BA3 //float
	{
		private float m_value;

		public override void Init(KeyableProperty.KPValue value)
		{
			m_value = value.m_float;
		}

		public override void Add(KeyableProperty.KPValue value)
		{
			m_value += value.m_float;
		}

		public override void GetValue(KeyableProperty.KPValue value)
		{
			value.m_float = m_value;
		}
	}

	public class KeyableBoolProperty : KeyableProperty
	{
		public T_AC451CA3 fVal { get; set; }
		
		/// <summary>
		/// Ignores the weight; the result is true only when the curve is strictly above 0.9, so
		/// exactly 0.9 yields false.
		/// </summary>
		public override  object GetFrame(float time, float weight = 1)
		{
			bool result = false;
			if (fVal.EvaluateCurve(time) > 0.9f)
			{
				result = true;
			}
			return result;
		}
		
		public override  bool GetBoolFrame(float time, float weight = 1)
		{
			return fVal.EvaluateCurve(time) > 0.9f;
		}
		
		public override  bool ImplementsBoolFrame()
		{
			return true;
		}

		protected override T_F37E1BA3 CreateBuilder()
		{
			return new BoolValueBuilder();
		}
	}

	/// <summary>
	/// Majority vote with ties going to true. Example: Init false gives false=1; Add true makes a
	/// 1:1 tie, so true; Add false makes 2:1, so false.
	/// </summary>
	public class BoolValueBuilder : T_F37E1BA3 //bool
	{
		private bool m_value;

		private int m_trueCount;

		private int m_falseCount;

		public override void Init(KeyableProperty.KPValue value)
		{
			m_value = value.m_bool;
			m_falseCount = m_trueCount = 0;
			if (m_value)
			{
				m_trueCount = 1;
			}
			else
			{
				m_falseCount = 1;
			}
		}

		public override void Add(KeyableProperty.KPValue value)
		{
			if (value.m_bool)
			{
				m_trueCount++;
			}
			else
			{
				m_falseCount++;
			}

			if (m_trueCount >= m_falseCount)
			{
				m_value = true;
			}
			else
			{
				m_value = false;
			}
		}

		public override void GetValue(KeyableProperty.KPValue value)
		{
			value.m_bool = m_value;
		}
	}

	public class KeyableQuaternionProperty : KeyableProperty
	{
		/// <summary>
		/// Creates the three curves up front, so they are non-null even before any assignment.
		/// </summary>
		public KeyableQuaternionProperty()
		{
			x = new T_AC451CA3();
			y = new T_AC451CA3();
			z = new T_AC451CA3();
		}
		
		public T_AC451CA3 x { get; set; }
		
		public T_AC451CA3 y { get; set; }
		
		public T_AC451CA3 z { get; set; }
		
		/// <summary>
		/// The weight scales the Euler angles before conversion, so it scales the rotation angle:
		/// curves (0, 90, 0) with weight 0.5 give a 45-degree turn about y. Both getters write the
		/// shared m_euler field.
		/// </summary>
		public override  object GetFrame(float time, float weight = 1)
		{
			m_euler.x = x.EvaluateCurve(time);
			m_euler.y = y.EvaluateCurve(time);
			m_euler.z = z.EvaluateCurve(time);
			m_euler *= weight;
			return Quaternion.Euler(m_euler);
		}
		
		public override  Quaternion GetQuatFrame(float time, float weight = 1)
		{
			m_quat = Quaternion.identity;
			m_euler.x = x.EvaluateCurve(time);
			m_euler.y = y.EvaluateCurve(time);
			m_euler.z = z.EvaluateCurve(time);
			m_euler *= weight;
			m_quat = Quaternion.Euler(m_euler);
			return m_quat;
		}
		
		public override  bool ImplementsQuatFrame()
		{
			return true;
		}
		
		private Quaternion m_quat;
		
		private Vector3 m_euler = new Vector3();

		protected override T_F37E1BA3 CreateBuilder()
		{
			return new QuaternionValueBuilder();
		}
	}
	/// <summary>
	/// Add composes rotations by multiplication rather than summing, so order matters: the result
	/// is first * second * and so on, in call order.
	/// </summary>
	public class QuaternionValueBuilder : T_F37E1BA3 //quaternion
	{
		private Quaternion m_value = Quaternion.identity;

		public override void Init(KeyableProperty.KPValue value)
		{
			m_value = value.m_quat;
		}

		public override void Add(KeyableProperty.KPValue value)
		{
			m_value *= value.m_quat;
		}

		public override void GetValue(KeyableProperty.KPValue value)
		{
			value.m_quat = m_value;
		}
	}

	public class KeyableIntProperty : KeyableProperty
	{
		public T_AC451CA3 fVal { get; set; }
		
		public override  object GetFrame(float time, float weight = 1)
		{
			// The cast truncates toward zero, so 2.7 gives 2 and -2.7 gives -2.
			var result = (int)(fVal.EvaluateCurve(
				time) * weight);
			return result;
		}
		
		public override  int GetIntFrame(float time, float weight = 1)
		{
			var result = (int)(fVal.EvaluateCurve(
				time) * weight);
			return result;
		}
		
		public override  bool ImplementsIntFrame()
		{
			return true;
		}

		protected override T_F37E1BA3 CreateBuilder()
		{
			return new IntValueBuilder();
		}
	}
	public class IntValueBuilder : T_F37E1BA3 //int
	{
		private int m_value;

		public override void Init(KeyableProperty.KPValue value)
		{
			m_value = value.m_int;
		}

		public override void Add(KeyableProperty.KPValue value)
		{
			m_value += value.m_int;
		}

		public override void GetValue(KeyableProperty.KPValue value)
		{
			value.m_int = m_value;
		}
	}

	public class KeyableUIntProperty : KeyableProperty
	{
		public T_AC451CA3 fVal { get; set; }
		
		public override  object GetFrame(float time, float weight = 1)
		{
			// The cast drops the fractional part, so 3.9 gives 3.
			var result = (uint)(fVal.EvaluateCurve(
				time) * weight);
			return result;
		}
		
		public override  uint GetUIntFrame(float time, float weight = 1)
		{
			var result = (uint)(fVal.EvaluateCurve(
				time) * weight);
			return result;
		}
		
		public override  bool ImplementsUIntFrame()
		{
			return true;
		}

		protected override T_F37E1BA3 CreateBuilder()
		{
			return new UIntValueBuilder();
		}
	}
	public class UIntValueBuilder : T_F37E1BA3 //uint
	{
		private uint m_value;

		public override void Init(KeyableProperty.KPValue value)
		{
			m_value = value.m_uint;
		}

		public override void Add(KeyableProperty.KPValue value)
		{
			m_value += value.m_uint;
		}

		public override void GetValue(KeyableProperty.KPValue value)
		{
			value.m_uint = m_value;
		}
	}

	public class KeyableColor32Property : KeyableProperty
	{
		public T_AC451CA3 r { get; set; }
		
		public T_AC451CA3 g { get; set; }
		
		public T_AC451CA3 b { get; set; }
		
		public T_AC451CA3 a { get; set; }
		
		/// <summary>
		/// Each channel is curve times weight cast to byte, dropping the fraction, so 127.9 gives
		/// 127; GetColor32Frame does the same into the reused m_color field.
		/// </summary>
		public override  object GetFrame(float time, float weight = 1)
		{
			byte red = (byte)(r.EvaluateCurve(time) * weight);
			byte green = (byte)(g.EvaluateCurve(
				time) * weight);
			byte blue = (byte)(b.EvaluateCurve(
				time) * weight);
			byte alpha = (byte)(a.EvaluateCurve(
				time) * weight);
			Color32 color = new Color32(
				red, green, blue, alpha);
			return color;
		}
		
		public override  Color32 GetColor32Frame(float time, float weight = 1)
		{
			m_color.r = (byte)(r.EvaluateCurve(
				time) * weight);
			m_color.g = (byte)(g.EvaluateCurve(
				time) * weight);
			m_color.b = (byte)(b.EvaluateCurve(
				time) * weight);
			m_color.a = (byte)(a.EvaluateCurve(
				time) * weight);
			return m_color;
		}
		
		public override  bool ImplementsColor32Frame()
		{
			return true;
		}
		
		private Color32 m_color = new Color32();

		protected override T_F37E1BA3 CreateBuilder()
		{
			return new Color32ValueBuilder();
		}
	}
	/// <summary>
	/// Add sums channel by channel in byte fields; the compound assignment narrows each sum back to
	/// a byte, which in the default unchecked context wraps, so 200 + 100 gives 44.
	/// </summary>
	public class Color32ValueBuilder : T_F37E1BA3 //color32
	{
		private Color32 m_value;

		public override void Init(KeyableProperty.KPValue value)
		{
			m_value = value.m_color;
		}

		public override void Add(KeyableProperty.KPValue value)
		{
			m_value.r += value.m_color.r;
			m_value.g += value.m_color.g;
			m_value.b += value.m_color.b;
			m_value.a += value.m_color.a;
		}

		public override void GetValue(KeyableProperty.KPValue value)
		{
			value.m_color = m_value;
		}
	}
}
