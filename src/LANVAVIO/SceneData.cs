/*
 * Pairs a reflection PropertyInfo with an untyped object; both are settable properties with no
 * logic of their own.
 */
using System.Reflection;

namespace LANVAVIO
{
    public class SceneData
    {
		public PropertyInfo m_propertyInfo { get; set; }

		public object m_owner { get; set; }
    }
}
