/*
 * Attribute types here mark properties and classes with flags, comma-separated name or group
 * lists, or a target type. InstancePropertyEditor is a base class whose virtual hooks do nothing
 * by default. Bind stores the object before passing it to the BoundData hook.
 */
namespace BRAROTOR
{
    [System.AttributeUsageAttribute(System.AttributeTargets.Property, AllowMultiple = false)] 
    public sealed class PropertyTagAAttribute : System.Attribute
    {
        public PropertyTagAAttribute() { }
    }

    [System.AttributeUsageAttribute(System.AttributeTargets.Class, AllowMultiple = false)]
    public sealed class EditablePropertiesAttribute : System.Attribute
    {
        public string[] properties { get; set; }
        /// <summary>
        /// The string is split on commas with no trimming, so "Speed, Mass" gives "Speed" and "
        /// Mass" with a leading space; an empty string gives one empty entry, and null throws.
        /// </summary>
        public EditablePropertiesAttribute(string propertyList) { properties = propertyList.Split(','); }
    }

    [System.AttributeUsageAttribute(System.AttributeTargets.Class, AllowMultiple = false)]
    public sealed class EditClassAttribute : System.Attribute
    {
        public System.Type classToEdit { get; set; }
        /// <summary>
        /// The type is stored as given, with no null check.
        /// </summary>
        public EditClassAttribute(System.Type classType) { classToEdit = classType; }
    }

    [System.AttributeUsageAttribute(System.AttributeTargets.Property, AllowMultiple = false)]
    public sealed class PropertyGroupsAttribute : System.Attribute
    {
        public string[] groups { get; set; }
        /// <summary>
        /// Uses the same untrimmed comma split as EditablePropertiesAttribute.
        /// </summary>
        public PropertyGroupsAttribute(string groupList) { groups = groupList.Split(','); }
    }

    [System.AttributeUsageAttribute(System.AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ClassGroupsAttribute : System.Attribute
    {
        public string[] groups { get; set; }
        public ClassGroupsAttribute(string groupList) { groups = groupList.Split(','); }
    }

    [System.AttributeUsageAttribute(System.AttributeTargets.Property, AllowMultiple = false)]
    public sealed class PropertyTagBAttribute : System.Attribute
    {
        public PropertyTagBAttribute() { }
    }

    [System.AttributeUsageAttribute(System.AttributeTargets.Property, AllowMultiple = false)]
    public sealed class PropertyTagCAttribute : System.Attribute
    {
        public PropertyTagCAttribute() { }
    }

    [System.AttributeUsageAttribute(System.AttributeTargets.Property, AllowMultiple = false)]
    public sealed class PropertyTagDAttribute : System.Attribute
    {
        public PropertyTagDAttribute() { }
    }

    public class InstancePropertyEditor
    {
        public T_78CE2E9C m_boundObj;
        /// <summary>
        /// The field is set before BoundData runs, so overrides can read m_boundObj. Calling Bind
        /// again replaces the binding and runs the hook again.
        /// </summary>
        public void Bind(T_78CE2E9C boundObject) { m_boundObj = boundObject; BoundData(boundObject); }
        /// <summary>
        /// Each hook has an empty body, so a subclass overrides only the ones it needs.
        /// </summary>
        public virtual void BoundData(T_78CE2E9C boundObject) { }
        public virtual void Enable(bool enabled) { }
        public virtual void PropertyChanged(string propertyName) { }
        public virtual void Unload() { }
        public virtual void PostCreate() { }
        public virtual void PostLoad(UnityEngine.Transform parent) { }
        public virtual void PostLoadLate() { }
    }
}
