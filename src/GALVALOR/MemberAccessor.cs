/*
 * Wraps either a reflected property or a field behind one GetValue/SetValue pair. Each constructor
 * fills one of m_pi and m_fi and leaves the other null, and both accessors branch on m_pi, falling
 * back to the field. The member's name, its declared type and what TypeUtils.GetElementType
 * returns for that type are stored once, at construction.
 */
using System;
using System.Reflection;

namespace GALVALOR
{
    class MemberAccessor
    {
        public MemberAccessor(PropertyInfo propertyInfo)
        {
            m_mi = propertyInfo;
            m_name = m_mi.Name;
            m_type = propertyInfo.PropertyType;
            m_pi = propertyInfo;
            m_fi = null;

            m_elementType = TypeUtils.GetElementType(m_type);
        }

        public MemberAccessor(FieldInfo fieldInfo)
        {
            m_mi = fieldInfo;
            m_name = m_mi.Name;
            m_type = fieldInfo.FieldType;
            m_pi = null;
            m_fi = fieldInfo;

            m_elementType = TypeUtils.GetElementType(m_type);
        }

        public object GetValue(object obj)
        {
            if (m_pi != null)
            {
                // The null argument passes no index values, as a plain, non-indexed property
                // needs.
                return m_pi.GetValue(obj, null);
            }
            else
            {
                return m_fi.GetValue(obj);
            }
        }

        public void SetValue(object obj, object value)
        {
            if (m_pi != null)
            {
                m_pi.SetValue(obj, value, null);
            }
            else
            {
                // Reached only when the accessor was built from a FieldInfo, because m_pi is null
                // exactly then.
                m_fi.SetValue(obj, value);
            }
        }

        public MemberInfo m_mi;
        public string m_name;
        public Type m_type;
        public Type m_elementType;
        public bool m_isPointer;

        public PropertyInfo m_pi;
        private FieldInfo m_fi;
    }
}
