/*
 * Keeps a tree of data objects whose properties are set by name through reflection, and passes
 * load, create and unload calls down that tree. EditableDataObject holds the id and name and an
 * optional bound editor, which receives every lifecycle call and property change. It also holds a
 * static PropertyInfo cache shared by all instances. HierarchicalDataObject adds parent and child
 * links and tree searches, and it loads separate assets; each loaded asset is deserialized and
 * attached as a child in a callback. PostLoadLate resolves the owning project by walking parent
 * links and wires up behavior components, so it needs the tree to be linked already.
 * AttributeHelper wraps custom-attribute lookups, and the small classes at the end are plain data
 * holders.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using GALROLIA3;
using _16E58E206;

namespace BRAROTOR
{
	// Base of all editable data objects.
	public class EditableDataObject : GALVALOR.IHasUniqueId
	{
		/// <summary>
		/// The interface view of the id is the public uniqueId property, so it stays null until
		/// GenerateUniqueId or a setter assigns it.
		/// </summary>
		string GALVALOR.IHasUniqueId.UniqueId { get { return uniqueId; } }
		/// <summary>
		/// Filled in HierarchicalDataObject.PostLoadLate with the nearest ancestor, including this
		/// node, assignable to T_1C4E8E29. SetAttribute passes it to T_637DB83B.CreateList.
		/// </summary>
		public HierarchicalDataObject m_owningProject;
		// convenience variable to keep track of what editor is bound to me
		public T_604335FF m_boundEditor;

		/// <summary>
		/// Set to true by UnloadEarly; nothing here sets it back to false.
		/// </summary>
		protected bool IsUnloading { get; set; }

		// unique identifier string
		public string uniqueId { get; set; }

		public string nodeName { get; set; }

		// is this object intended to be directly browsable by Player or other scripts??
		public virtual bool Registerable { get { return false; } }

		// generate the unique identifier
		public void GenerateUniqueId()
		{
			// Each call makes a fresh GUID string and replaces the old id, which changes how
			// EditableDataObjectComparer hashes and matches this object.
			uniqueId = System.Guid.NewGuid().ToString();
		}

		// set up any references that can't be safely created at load time
		public virtual void PostLoad(Transform root)
		{
			// The editor is optional, so each lifecycle hook forwards to it only when one is
			// bound.
			if (m_boundEditor != null)
				m_boundEditor.PostLoad(root);
		}

		// for separate .bytes objects with their own PostLoad().
		public virtual void LoadSeparates(bool instantiate, Transform parentTransform)
		{
		}
		
		/// <summary>
		/// Forwards to the editor first, then runs SetupBehaviorComponents; the base version of
		/// that is empty, and HierarchicalDataObject overrides it.
		/// </summary>
		public virtual void PostLoadLate()
		{
			if (m_boundEditor != null)
				m_boundEditor.PostLoadLate();

			SetupBehaviorComponents();
		}

		public virtual void PostCreate()
		{
			if (m_boundEditor != null)
				m_boundEditor.PostCreate();
		}

		public virtual void Unload()
		{
			if (m_boundEditor != null)
				m_boundEditor.Unload();
		}

		/// <summary>
		/// Unlike the other hooks, this only raises the flag and does not forward to the editor.
		/// </summary>
		public virtual void UnloadEarly()
		{
			IsUnloading = true;
		}
		
		/// <summary>
		/// Every setter below calls this after a successful assignment, passing the attribute name
		/// exactly as the caller gave it.
		/// </summary>
		public virtual void PropertyChanged(string attributeName)
		{
			if (m_boundEditor != null)
				m_boundEditor.PropertyChanged(attributeName);
		}

		public void CreateEditor(System.Type editorType)
		{
			// editorType must have a public parameterless constructor, or Activator throws. If the
			// instance is not a T_604335FF, the cast gives null and the Bind call throws.
			m_boundEditor = System.Activator.CreateInstance(editorType) as T_604335FF;
			m_boundEditor.Bind(this);
		}

		/// <summary>
		/// Per-type, per-name cache shared by every instance. Entries are added on first lookup and
		/// never removed.
		/// </summary>
		static Dictionary<System.Type, Dictionary<string, PropertyInfo>> s_propertyCache = new Dictionary<System.Type, Dictionary<string, PropertyInfo>>();

		protected static PropertyInfo GetCachedProperty(System.Type type, string attributeName)
		{
			Dictionary<string, PropertyInfo> typeProperties;
			if (!s_propertyCache.TryGetValue(type, out typeProperties))
			{
				typeProperties = new Dictionary<string, PropertyInfo>();
				s_propertyCache.Add(type, typeProperties);
			}

			PropertyInfo property = null;
			if (!typeProperties.TryGetValue(attributeName, out property))
			{
				// Tries the name as given, then the form returned by
				// NameScrambler.ScrambleGenericName. The result is stored even when null, so later
				// lookups of a missing property return null without reflecting again.
				property = type.GetProperty(attributeName);
				if (property == null)
					property = type.GetProperty(NameScrambler.ScrambleGenericName(attributeName));
				typeProperties.Add(attributeName, property);
			}

			return property;
		}

		// use reflection to change a property in this object
		public virtual void SetAttribute(string attributeName, object newValue, int index)
		{
			// Sets a property by name, converting newValue to the property's type. An index of -1
			// replaces the whole value; any other index writes one element of the existing array
			// or list in place. An unknown property returns silently with no PropertyChanged. Any
			// exception is logged by type name and rethrown as InvalidOperationException whose
			// text carries the node name, property, message and stack trace.
			try
			{
				PropertyInfo field = GetCachedProperty(GetType(), attributeName);
				if (field == null)
					return;

				// The indexed path edits the current collection in place, so that collection must
				// already exist and be long enough.
				if (index != -1)
				{
					object current = field.GetValue(this, null);
					// Float array elements go through ToString and float.Parse, so the string
					// "2.5" and the double 2.5 both store 2.5f.
					if (field.PropertyType.IsArray && field.PropertyType.GetElementType() == typeof(float))
					{
						float[] array = (float[])current;
						string numstring = newValue.ToString();
						array[index] = float.Parse(numstring);
					}
					else
					{
						// A property that is not an IList returns here without calling
						// PropertyChanged.
						var list = current as System.Collections.IList;
						if (list == null)
							return;

						object val = newValue;
						// Doubles are narrowed to float through their text. Any other value is
						// stored as it is, so the list's element type must accept it.
						if (newValue.GetType() == typeof(double))
						{
							string numstring = newValue.ToString();
							val = float.Parse(numstring);
						}
						list[index] = val;
					}
				}
				else
				{
					// A string assigned to a property marked T_F7663028 is treated as a name and
					// looked up with T_FC8F80C9.GetRegisteredObject; the object found is stored in
					// place of the string.
					if ((newValue is string) && AttributeHelper.HasAttribute(field, typeof(T_F7663028)))
					{
						String name = newValue as string;
						EditableDataObject registered = T_FC8F80C9.GetRegisteredObject(name);
						field.SetValue(this, registered, null);
					}
					else if (field.PropertyType.IsEnum)
					{
						// Enums are parsed from the value's text, so a member name string such as
						// "Walk" is accepted.
						field.SetValue(this, Enum.Parse(field.PropertyType, newValue.ToString()), null);
					}
					else if (field.PropertyType.IsArray && newValue.GetType() == typeof(ArrayList) && field.PropertyType != typeof(System.Collections.ArrayList))
					{
						// Builds a new array of the same length as the ArrayList, converting each
						// element with Convert.ChangeType. For example, {1.0, 3.7} into an int[]
						// gives {1, 4}.
						var elementType = field.PropertyType.GetElementType();
						System.Collections.ArrayList value = newValue as System.Collections.ArrayList;
						object newArray = System.Activator.CreateInstance(field.PropertyType, value.Count);
						var newList = newArray as System.Collections.IList;
						for (int i = 0; i < value.Count; ++i)
							newList[i] = System.Convert.ChangeType(value[i], elementType);
						field.SetValue(this, newArray, null);
					}
					else if (field.PropertyType.IsGenericType && field.PropertyType.GetGenericTypeDefinition() == typeof(List<>) && newValue != null
						&& newValue.GetType() == typeof(ArrayList))
					{
						// ArrayList input for a List<> property is handed to T_637DB83B.CreateList
						// along with the owning project and the T_637DB83B.IsPointer flag for this
						// property.
						System.Collections.ArrayList items = newValue as System.Collections.ArrayList;
						field.SetValue(this, T_637DB83B.CreateList(items, field,
							field.PropertyType, null, null, m_owningProject as T_1C4E8E29,
							T_637DB83B.IsPointer(field)), null);
					}
					else if (field.PropertyType.IsGenericType && field.PropertyType.GetGenericTypeDefinition() == typeof(List<>) && newValue == null)
					{
						// Assigning null is ok.
						field.SetValue(this, null, null);
					}
					else if (field.PropertyType.IsGenericType && field.PropertyType.GetGenericTypeDefinition() == typeof(List<>) && field.PropertyType.GetGenericArguments()[0] == typeof(float) &&
						newValue.GetType().IsGenericType && newValue.GetType().GetGenericTypeDefinition() == typeof(List<>) && (newValue.GetType().GetGenericArguments()[0] == typeof(float) || newValue.GetType().GetGenericArguments()[0] == typeof(object)))
					{
						// Copies element by element into a new List<float>. With a List<object>
						// source, every element must be a boxed float, because unboxing a boxed
						// double to float throws InvalidCastException.
						System.Collections.IList value = newValue as System.Collections.IList;
						List<float> out_value = new List<float>();
						foreach(float item in value)
						{
							out_value.Add(item);
						}
						field.SetValue(this, out_value, null);
					}
					else if(field.PropertyType.IsGenericType && field.PropertyType.GetGenericTypeDefinition() == typeof(List<>) && newValue.GetType() == typeof(float))
					{
						// Only logs: the property keeps its old value, but PropertyChanged still
						// runs below.
						UnityEngine.Debug.Log("got a single float instead of the list we were expecting");
					}
					else if (newValue == null)
					{
						field.SetValue(this, newValue, null);
					}
					else if (field.PropertyType.IsClass && field.PropertyType.IsAssignableFrom(newValue.GetType()))
					{
						// Reference types that already accept the value's runtime type are
						// assigned without conversion, so the property holds the same instance.
						field.SetValue(this, newValue, null);
					}
					else
					{
						// Any other case uses Convert.ChangeType. For example, the double 3.0
						// becomes int 3 and the string "7" becomes int 7. Values that cannot
						// convert throw, and the catch below wraps the error.
						object val2 = System.Convert.ChangeType(newValue, field.PropertyType);
						field.SetValue(this, val2, null);
					}
				}
				PropertyChanged(attributeName);
			}
			catch (System.Exception err)
			{
				// The original exception is not attached as an inner exception; only its message
				// and stack trace appear in the new message text.
				T_EF48DC26.ErrorMsg(err.GetType().ToString());
				throw new System.InvalidOperationException("EditableDataObject.SetAttribute - object: " + nodeName + " - property: " + attributeName + " - error: " + err.Message + "\n" + err.StackTrace);
			}
		}

		/// <summary>
		/// The base version handles no keyed values and returns false.
		/// </summary>
		public virtual bool SetAttributeKeyed(string attributeName, _157877B0D.KeyableProperty.KPValue key, _157877B0D.KeyableProperty track)
		{
			return false;
		}

		/// <summary>
		/// Reduced form of SetAttribute with no index, enum, registered-name or collection
		/// handling. Null is assigned directly, a compatible reference is stored as-is, and
		/// anything else goes through Convert.ChangeType.
		/// </summary>
		public virtual void SetAttributeKeyed(string attributeName, object newValue)
		{
			try
			{
				PropertyInfo field = GetCachedProperty(GetType(), attributeName);

				if (field == null)
					return;

				if (newValue == null)
				{
					field.SetValue(this, newValue, null);
				}
				else if (field.PropertyType.IsClass && field.PropertyType.IsAssignableFrom(newValue.GetType()))
				{
					field.SetValue(this, newValue, null);
				}
				else
				{
					object val = System.Convert.ChangeType(newValue, field.PropertyType);
					field.SetValue(this, val, null);
				}
				PropertyChanged(attributeName);
			}
			catch (System.Exception err)
			{
				T_EF48DC26.ErrorMsg(err.GetType().ToString());
				throw new InvalidOperationException("EditableDataObject.SetAttribute - object: " + nodeName + " - property: " + attributeName + " - error: " + err.Message + "\n" + err.StackTrace);
			}
		}

		/// <summary>
		/// The caller supplies the PropertyInfo, so the cache is skipped. Indexed writes work as in
		/// SetAttribute, but the whole-value path handles only enums, null and Convert.ChangeType.
		/// </summary>
		public virtual void SetSimpleAttribute(string attributeName, PropertyInfo field, object newValue, int index)
		{
			try
			{
				if (index != -1)
				{
					object current = field.GetValue(this, null);
					if (field.PropertyType.IsArray && field.PropertyType.GetElementType() == typeof(float))
					{
						float[] array = (float[])current;
						string numstring = newValue.ToString();
						array[index] = float.Parse(numstring);
					}
					else
					{
						var list = current as System.Collections.IList;
						if (list == null)
							return;

						object val = newValue;
						if (newValue.GetType() == typeof(double))
						{
							string numstring = newValue.ToString();
							val = float.Parse(numstring);
						}
						list[index] = val;
					}
				}
				else
				{
					if (field.PropertyType.IsEnum)
					{
						field.SetValue(this, Enum.Parse(field.PropertyType, newValue.ToString()), null);
					}
					else if (newValue == null)
					{
						field.SetValue(this, newValue, null);
					}
					else
					{
						object val = System.Convert.ChangeType(newValue, field.PropertyType);
						field.SetValue(this, val, null);
					}
				}
				PropertyChanged(attributeName);
			}
			catch (System.Exception err)
			{
				T_EF48DC26.ErrorMsg(err.GetType().ToString());
				throw new InvalidOperationException("EditableDataObject.SetAttribute - object: " + nodeName + " - property: " + attributeName + " - error: " + err.Message + "\n" + err.StackTrace);
			}
		}

		/// <summary>
		/// Assigns without index or enum handling. The PropertyChanged call is wrapped in a
		/// cumulative profile sample named "PropertyChanged", grouped under "GameMaster.Update".
		/// </summary>
		public virtual void SetSimpleAttributeKeyed(string attributeName, PropertyInfo field, object newValue)
		{
			try
			{
				if (newValue == null)
				{
					field.SetValue(this, newValue, null);
				}
				else
				{
					object val = System.Convert.ChangeType(newValue, field.PropertyType);
					field.SetValue(this, val, null);
				}

				ProfileUtil.StartCumulativeProfile("PropertyChanged", "GameMaster.Update", true);
				PropertyChanged(attributeName);
				ProfileUtil.EndProfile("PropertyChanged");
			}
			catch (System.Exception err)
			{
				T_EF48DC26.ErrorMsg(err.GetType().ToString());
				throw new InvalidOperationException("EditableDataObject.SetAttribute - object: " + nodeName + " - property: " + attributeName + " - error: " + err.Message + "\n" + err.StackTrace);
			}
		}

		/// <summary>
		/// Two-level form: it reads property attributeName of this object, then sets
		/// subAttributeName on the object it returns. The sub-property is looked up by that
		/// object's runtime type. There is no try/catch, so exceptions reach the caller unwrapped.
		/// PropertyChanged reports only the outer name.
		/// </summary>
		public virtual void SetAttribute(string attributeName, string subAttributeName, object newValue, int index)
		{
			PropertyInfo field = GetCachedProperty(GetType(), attributeName);
			if (field == null)
				return;

			object owner = field.GetValue(this, null);
			field = GetCachedProperty(owner.GetType(), subAttributeName);

			if (index != -1)
			{
				object subValue = field.GetValue(owner, null);
				var list = subValue as System.Collections.IList;
				// Unlike the single-level form, indexed writes here store newValue with no
				// conversion.
				list[index] = newValue;
			}
			else
			{
				if (AttributeHelper.HasAttribute(field, typeof(T_F7663028)) && newValue is string)
				{
					String name = newValue as string;
					EditableDataObject registered = T_FC8F80C9.GetRegisteredObject(name);
					field.SetValue(owner, registered, null);
				}
				else if (field.PropertyType.IsEnum)
				{
					field.SetValue(owner, Enum.Parse(field.PropertyType, newValue.ToString()), null);
				}
				else if (field.PropertyType.IsArray && newValue.GetType() == typeof(System.Collections.ArrayList) && field.PropertyType != typeof(System.Collections.ArrayList))
				{
					var elementType = field.PropertyType.GetElementType();
					System.Collections.ArrayList value = newValue as System.Collections.ArrayList;
					object newArray = System.Activator.CreateInstance(field.PropertyType, value.Count);
					var newList = newArray as System.Collections.IList;
					for (int i = 0; i < value.Count; ++i)
						newList[i] = System.Convert.ChangeType(value[i], elementType);
					field.SetValue(owner, newArray, null);
				}
				else
				{
					object val = System.Convert.ChangeType(newValue, field.PropertyType);
					field.SetValue(owner, val, null);
				}
			}
			PropertyChanged(attributeName);
		}
		
		/// <summary>
		/// Called from PostLoadLate after the editor's PostLoadLate.
		/// </summary>
		protected virtual void SetupBehaviorComponents()
		{
		}

		public virtual void ClientSetAttribute(string attributeName)
		{
		}
	}

	// define an object serialization/hash code function
	public class EditableDataObjectComparer : System.Collections.Generic.IEqualityComparer<EditableDataObject>
	{
		/// <summary>
		/// Hashing and equality use only uniqueId, so two distinct objects with the same id count
		/// as equal.
		/// </summary>
		public int GetHashCode(EditableDataObject obj)
		{
			return obj.uniqueId.GetHashCode();
		}

		public bool Equals(EditableDataObject x, EditableDataObject y)
		{
			return x.uniqueId.Equals(y.uniqueId);
		}
	}

	// hierarchical data object
	public class HierarchicalDataObject : EditableDataObject
	{
		/// <summary>
		/// Every asset passed to OnSeparateLoaded is appended here, including ones whose m_asset is
		/// null. The list is created on first use.
		/// </summary>
		List<T_299FBC5D> m_loadedSeparates;
		
		// list to use for reporting purposes inside this object without exploding memory
		List<SeparateDataObject> m_separateList = new List<SeparateDataObject>();
		/// <summary>
		/// Scratch list for SetupBehaviorComponents. It is cleared before and after each use, so it
		/// holds no references between calls.
		/// </summary>
		List<_16E58E206.T_EC0FF041> m_behaviorList = new List<_16E58E206.T_EC0FF041>();

		// hierarchical parent
		[T_F7663028, T_787983BB("Parents")]
		public HierarchicalDataObject parent { get; set; }

		// hierarchical children
		public List<HierarchicalDataObject> m_children { get; set; }

		/// <summary>
		/// Runs the editor hook for this node first, then recurses into each child, so the whole
		/// subtree is visited parent before children.
		/// </summary>
		public override void PostLoad(Transform root)
		{
			base.PostLoad(root);
			if (m_children != null)
			{
				for (int i = 0; i < m_children.Count; ++i)
				{
					m_children[i].PostLoad(root);
				}
			}
		}

		// Returns true if we found previous separate data and replaced it.
		public bool ReplaceSeparate(HierarchicalDataObject replacement, Transform parentTransform)
		{
			// Searches the direct SeparateDataObject children for one whose nodeName equals the
			// replacement's. If none matches, each child subtree is searched in order, and the
			// first success stops the search. Each node has its own scratch list, so a recursive
			// call does not disturb this node's list.
			m_separateList.Clear();
			GetChildrenOfType<SeparateDataObject>(m_separateList);
			if (m_separateList != null && m_separateList.Count > 0)
			{
				// this method assumes only single level of recursion, ie only looks at children
				for (int i = 0; i < m_separateList.Count; i++)
				{
					SeparateDataObject data = m_separateList[i];
					if (data.nodeName == replacement.nodeName)
					{
						// The replacement is appended rather than put in the old slot. For
						// example, children [A, S, B] with S matched become [A, B, R].
						m_children.Remove(data);
						T_FC8F80C9.UnregisterObject(data);
						AddChild(replacement, -1);
						replacement.parent = this;
						// Pointers are fixed up after the replacement is linked into the tree and
						// before its PostLoad runs.
						T_FC8F80C9.FixupPointers();
						replacement.PostLoad(parentTransform);

						// early out to not process any more of this, cuz we hit paydirt
						return true;
					}
				}
			}

			// recursively iterate through children to find something to replace
			m_separateList.Clear();
			if (m_children != null)
			{
				for (int i = 0; i < m_children.Count; i++)
				{
					HierarchicalDataObject node = m_children[i];
					if (node != null)
					{
						var result = node.ReplaceSeparate(replacement, parentTransform);
						if(result)
						{
							return true;
						}
					}
				}
			}

			return false;
		}

		// iterate through child prefabs if present and find separate .bytes assets
		public override void LoadSeparates(bool instantiate, Transform parentTransform)
		{
			// Requests the asset named by each direct SeparateDataObject child's exportFilename,
			// then recurses into every child. This method attaches nothing itself;
			// OnSeparateLoaded adds the loaded data as a child of this node.
			base.LoadSeparates(instantiate, parentTransform);
			m_separateList.Clear();
			GetChildrenOfType<SeparateDataObject>(m_separateList);
			if (m_separateList != null && m_separateList.Count > 0)
			{
				// this method assumes only single level of recursion, ie only looks at children
				foreach (var data in m_separateList)
				{
					string filename = T_637DB83B.MakeAbsoluteFilename(data.exportFilename);
					T_317B260D.Singleton.LoadAsset(filename, OnSeparateLoaded, parentTransform, true, instantiate, true);
				}
			}

			// recursively iterate through children to find something to load / instantiate
			m_separateList.Clear();
			if (m_children != null)
			{
				foreach (HierarchicalDataObject node in m_children)
				{
					node.LoadSeparates(instantiate, parentTransform);
				}
			}
		}

		// another way to reference a separate bytes asset
		public void LoadSeparate(string separateFilename, bool instantiate, Transform parentTransform)
		{
			// A null or empty name logs an error and requests nothing.
			if (string.IsNullOrEmpty(separateFilename))
			{
				T_EF48DC26.ErrorMsg("Trying to load a separate file with no filename!");
				return;
			}
			
			string filename = T_637DB83B.MakeAbsoluteFilename(separateFilename);
			T_317B260D.Singleton.LoadAsset(filename, OnSeparateLoaded, parentTransform, true, instantiate, true);
		}

		/// <summary>
		/// When the asset has content, it is deserialized as a HierarchicalDataObject, pointers are
		/// fixed up, and the result is appended as a child, linked back to this node and
		/// post-loaded. userData is cast to Transform, so any other value gives a null root. The
		/// method returns true in every case.
		/// </summary>
		protected bool OnSeparateLoaded(T_299FBC5D asset, object userData)
		{
			if (m_loadedSeparates == null)
				m_loadedSeparates = new List<T_299FBC5D>();

			m_loadedSeparates.Add(asset);
			if (asset.m_asset != null)
			{
				Transform root = userData as Transform;
				HierarchicalDataObject loaded = asset.Deserialize<HierarchicalDataObject>();
				T_FC8F80C9.FixupPointers();
				AddChild(loaded);
				loaded.parent = this;
				loaded.PostLoad(root);
			}
			return true;
		}

		/// <summary>
		/// The base call runs the editor hook and this node's behavior setup first. Then the owning
		/// project is resolved by walking parent links, and the children are processed.
		/// </summary>
		public override void PostLoadLate()
		{
			base.PostLoadLate();
			m_owningProject = GetAncestorOfBaseType(typeof(T_1C4E8E29));
					
			if (m_children != null)
			{
				for (int i = 0; i < m_children.Count; ++i)
				{
					m_children[i].PostLoadLate();
				}
			}
		}
		
		public override void PostCreate()
		{
			base.PostCreate();
			if (m_children != null)
			{
				for (int i = 0; i < m_children.Count; ++i)
				{
					m_children[i].PostCreate();
				}
			}
		}

		/// <summary>
		/// Flags this node and, recursively, every descendant.
		/// </summary>
		public override void UnloadEarly()
		{
			base.UnloadEarly();
			if (m_children != null)
			{
				foreach (HierarchicalDataObject node in m_children)
				{
					node.UnloadEarly();
				}
			}
		}

		/// <summary>
		/// Includes this node in the search. Returns null when no ancestor matches.
		/// </summary>
		public T GetAncestorOfType<T>() where T : HierarchicalDataObject
		{
			EditableDataObject ancestor = GetAncestor(typeof(T));
			return ancestor as T;
		}

		/// <summary>
		/// Returns the first node, starting at this one and moving up, whose type is the given type
		/// or assignable to it; the exact-type test is covered by the second test.
		/// </summary>
		public HierarchicalDataObject GetAncestorOfBaseType(System.Type type)
		{
			for (HierarchicalDataObject node = this; node != null; node = node.parent)
			{
				if (node.GetType() == type)
					return node;
				else if (type.IsAssignableFrom(node.GetType()))
					return node;
			}
			return null;
		}

		/// <summary>
		/// A null type returns null without walking. Otherwise this returns the first node from
		/// this one upward that is assignable to type.
		/// </summary>
		public HierarchicalDataObject GetAncestor(System.Type type)
		{
			for (HierarchicalDataObject node = this; node != null && type != null; node = node.parent)
			{
				if (type.IsAssignableFrom(node.GetType()))
					return node;
			}
			return null;
		}

		/// <summary>
		/// The test direction is the reverse of GetAncestor: a node matches when the given type is
		/// the node's type or derives from it. The stop test runs first on each node, so a node
		/// that matches both returns null. For example, a plain HierarchicalDataObject node matches
		/// when type is SeparateDataObject.
		/// </summary>
		public HierarchicalDataObject GetAncestor(System.Type type, System.Type stopType)
		{
			for (HierarchicalDataObject node = this; node != null; node = node.parent)
			{
				if (node.GetType().IsAssignableFrom(stopType))
					return null;

				if (node.GetType().IsAssignableFrom(type))
					return node;
			}
			return null;
		}

		/// <summary>
		/// Checks only direct children, in list order, and returns the first one assignable to
		/// type.
		/// </summary>
		public HierarchicalDataObject GetChild(System.Type type)
		{
			if (m_children == null)
				return null;

			foreach (HierarchicalDataObject node in m_children)
			{
				if (type.IsAssignableFrom(node.GetType()))
					return node;
			}
			return null;
		}

		/// <summary>
		/// Depth-first: each child is tested before its own subtree, and the first hit in that
		/// order is returned.
		/// </summary>
		public HierarchicalDataObject GetChildRecursive(System.Type type)
		{
			if (m_children == null)
				return null;

			foreach (HierarchicalDataObject node in m_children)
			{
				if (type.IsAssignableFrom(node.GetType()))
					return node;

				HierarchicalDataObject found = node.GetChildRecursive(type);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// Uses string.Equals, an exact case-sensitive comparison, on direct children only.
		/// </summary>
		public HierarchicalDataObject GetChild(string name)
		{
			if (m_children == null)
				return null;

			foreach (HierarchicalDataObject node in m_children)
			{
				if (node.nodeName.Equals(name))
					return node;
			}
			return null;
		}

		/// <summary>
		/// An index of -1 appends; any other index inserts, and List.Insert throws outside
		/// 0..Count. The child's parent link is not set here; callers set it.
		/// </summary>
		public virtual void AddChild(HierarchicalDataObject child, int index = -1)
		{
			if (m_children == null)
				m_children = new List<HierarchicalDataObject>();

			if (index == -1)
				m_children.Add(child);
			else
				m_children.Insert(index, child);
		}

		/// <summary>
		/// Removes the first occurrence only and ignores children that are absent. The child's
		/// parent link is left unchanged.
		/// </summary>
		public virtual void RemoveChild(HierarchicalDataObject child)
		{
			if (m_children == null)
				return;

			if (m_children.Contains(child))
				m_children.Remove(child);
		}
		
		// populate an existing List of requested types child nodes
		public virtual void GetChildrenOfType<T>(List<T> results) where T : HierarchicalDataObject
		{
			// Appends matching direct children to results without clearing the list first.
			if (m_children == null)
				return;

			for (int i = 0; i < m_children.Count; ++i)
			{
				T typed = m_children[i] as T;
				if (typed != null)
					results.Add(typed);
			}
		}

		// populate an existing List of requested types child nodes, including all child leaves on the tree
		public void GetChildrenOfTypeRecursively<T>(List<T> results) where T : HierarchicalDataObject
		{
			// Pre-order: each child is added before its descendants. For example, [A{A1}, B]
			// yields A, A1, B.
			if (m_children == null)
				return;

			for (int i = 0; i < m_children.Count; ++i)
			{
				T typed = m_children[i] as T;
				if (typed != null)
					results.Add(typed);
				m_children[i].GetChildrenOfTypeRecursively<T>(results);
			}
		}

		// populate an existing List of requested types child nodes
		public void GetDescendentsOfType<T>(List<T> results) where T : HierarchicalDataObject
		{
			// Post-order: descendants are added before the child itself. For example, [A{A1}, B]
			// yields A1, A, B.
			if (m_children == null)
				return;

			for (int i = 0; i < m_children.Count; ++i)
			{
				m_children[i].GetDescendentsOfType(results);
				T typed = m_children[i] as T;
				if (typed != null)
					results.Add(typed);
			}
		}

		// get a list of direct children, does not iterate recursively
		public List<HierarchicalDataObject> GetChildren(System.Type type)
		{
			// Returns a new list on every call, empty when there are no children.
			List<HierarchicalDataObject> results = new List<HierarchicalDataObject>();
			if (m_children == null)
				return results;

			for (int i = 0; i < m_children.Count; ++i)
				if (type.IsAssignableFrom(m_children[i].GetType()))
					results.Add(m_children[i]);
			return results;
		}

		// get a list of direct children, iterates through descendants recursively
		public List<HierarchicalDataObject> GetChildrenRecusively(System.Type type)
		{
			// Collects matching descendants, not including this node, in pre-order into a new
			// list.
			return GetChildrenRecusively(type, this);
		}

		static List<HierarchicalDataObject> GetChildrenRecusively(System.Type type, HierarchicalDataObject node)
		{
			List<HierarchicalDataObject> results = new List<HierarchicalDataObject>();
			GetChildrenRecusively(type, node, ref results);
			return results;
		}

		// get a list of direct children, iterates through descendants recursively
		static void GetChildrenRecusively(System.Type type, HierarchicalDataObject node, ref List<HierarchicalDataObject> results)
		{
			if (node.m_children == null)
				return;

			for (int i = 0; i < node.m_children.Count; ++i)
			{
				if (type.IsAssignableFrom(node.m_children[i].GetType()))
					results.Add(node.m_children[i]);
				GetChildrenRecusively(type, node.m_children[i], ref results);
			}
			return;
		}

		public string FullPathName
		{
			get
			{
				// Prepends each ancestor's name and a "|". For example, root "Scene", child
				// "Props" and this node "Lamp" give "Scene|Props|Lamp".
				StringBuilder builder = new StringBuilder();
				builder.Append(nodeName);

				for (HierarchicalDataObject node = parent; node != null; node = node.parent)
				{
					builder.Insert(0, "|");
					builder.Insert(0, node.nodeName);
				}

				return builder.ToString();
			}
		}

		/// <summary>
		/// Unloads the editor, then every child, then clears the child list and drops this node's
		/// parent link. The parent's own child list is not changed here.
		/// </summary>
		public override void Unload()
		{
			base.Unload();
			if (m_children != null)
			{
				for (int i = 0; i < m_children.Count; ++i)
				{
					m_children[i].Unload();
				}
				m_children.Clear();
			}
			parent = null;
		}

		/// <summary>
		/// Setting "parent" through this path also keeps the child lists in step: this node leaves
		/// the old parent's list before the base assignment and joins the new parent's list
		/// afterwards.
		/// </summary>
		public override void SetAttribute(string attributeName, object newValue, int index)
		{
			// remove from old parent
			if (attributeName.Equals("parent"))
			{
				if (parent != null)
					parent.RemoveChild(this);
			}

			base.SetAttribute(attributeName, newValue, index);

			// add to new parent
			if (attributeName.Equals("parent"))
			{
				if (parent != null)
					parent.AddChild(this, index);
			}
		}
		
		/// <summary>
		/// Appends matching direct children to results without clearing it. Only the first one with
		/// a target is tried, and its AttemptChangeToBehavior result is returned; false if none has
		/// a target.
		/// </summary>
		public bool CheckBehaviorEvents<T>(List<T> results) where T : T_EC0FF041
		{
			GetChildrenOfType<T>(results);

			for (int i = 0; i < results.Count; i++)
			{
				if (results[i].target != null)
				{
					return results[i].target.AttemptChangeToBehavior(results[i].behavior, 0.0f, false);
				}
			}
			return false;
		}

		/// <summary>
		/// For each direct T_EC0FF041 child that has both a behavior and a target, calls
		/// SetupActorBehaviorComponent on the target with true.
		/// </summary>
		protected override void SetupBehaviorComponents()
		{
			m_behaviorList.Clear();
			GetChildrenOfType<_16E58E206.T_EC0FF041>(m_behaviorList);
			for (int i = 0; i < m_behaviorList.Count; i++)
			{
				if (m_behaviorList[i].behavior != null && m_behaviorList[i].target != null)
				{
					m_behaviorList[i].target.SetupActorBehaviorComponent(m_behaviorList[i].behavior, true);
				}
			}

			m_behaviorList.Clear();
		}
	}
}

namespace ALDELIX
{
	public class DataCollection : BRAROTOR.HierarchicalDataObject
	{
	}
}

namespace BRAROTOR
{
	/// <summary>
	/// The MemberInfo and PropertyInfo overloads never search inherited attributes; the Type
	/// overloads let the caller choose.
	/// </summary>
	public class AttributeHelper
	{
		public static bool HasAttribute(System.Type type, System.Type attributeType, bool inherit)
		{
			object[] attributes = type.GetCustomAttributes(attributeType, inherit);
			return attributes != null && attributes.Length > 0;
		}

		public static bool HasAttribute(MemberInfo member, System.Type attributeType)
		{
			return ProviderHasAttribute(member, attributeType);
		}

		public static bool HasAttribute(PropertyInfo property, System.Type attributeType)
		{
			return ProviderHasAttribute(property, attributeType);
		}

		static bool ProviderHasAttribute(ICustomAttributeProvider provider, System.Type attributeType)
		{
			object[] attributes = provider.GetCustomAttributes(attributeType, false);
			return attributes != null && attributes.Length > 0;
		}

		public static object GetCustomAttribute(System.Type type, System.Type attributeType, bool inherit)
		{
			object[] attributes = type.GetCustomAttributes(attributeType, inherit);
			if (attributes == null || attributes.Length == 0)
				return null;
			// When several attributes match, only the first element of the reflection result is
			// returned.
			return attributes[0];
		}

		public static object GetCustomAttribute(MemberInfo member, System.Type attributeType)
		{
			return ProviderGetAttribute(member, attributeType);
		}

		public static object GetCustomAttribute(PropertyInfo property, System.Type attributeType)
		{
			return ProviderGetAttribute(property, attributeType);
		}

		static object ProviderGetAttribute(ICustomAttributeProvider provider, System.Type attributeType)
		{
			object[] attributes = provider.GetCustomAttributes(attributeType, false);
			if (attributes == null || attributes.Length == 0)
				return null;
			return attributes[0];
		}
	}

	/// <summary>
	/// LoadSeparates turns exportFilename into an absolute name and requests that asset.
	/// </summary>
	public class SeparateDataObject : HierarchicalDataObject
	{
		public string exportFilename { get; set; }
	}

	public class CategoryDataObject : HierarchicalDataObject
	{
	}

	public class ExportBundleDataObject : HierarchicalDataObject
	{
		public string bundleFile { get; set; }

		// export this object here
		public string exportFile { get; set; }
	}
}

namespace ALDELIX
{
	// ---------------
	// Scene File Type
	// ---------------
	public class SceneFile : BRAROTOR.T_DF4651CC
	{
		// reference to a Unity scene file
		public BRAROTOR.T_1FCDEA54 m_sceneAsset { get; set; }

		public bool additiveScene { get; set; }
	}

	// --------------
	// Prefab Classes
	// --------------

	public class PrefabFile : BRAROTOR.T_DF4651CC
	{
		public BRAROTOR.T_1FCDEA54 m_prefabAsset { get; set; }
	}
}

/// <summary>
/// Plain pair of an integer ID and a name, with no behavior.
/// </summary>
public class IdNamePair {
	public int ID;
	public string Name;
}
