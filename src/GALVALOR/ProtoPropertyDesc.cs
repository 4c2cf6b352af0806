/*
 * Describes one serialized member: its field number, name, reference type name and a prefix, each
 * marked with a ProtoField number, plus the accessor used to read the value.
 */
using System;

namespace GALVALOR
{
    public class ProtoPropertyDesc
    {
        [ProtoField(1)]
        public int protoId
        {
            get;
            set;
        }
        [ProtoField(2)]
        public string name
        {
            get;
            set;
        }
        [ProtoField(3)]
        public string referenceType
        {
            get;
            set;
        }
        [ProtoField(4)]
        public string gameSidePrefix
        {
            get;
            set;
        }

        public ProtoPropertyDesc()
        {
            gameSidePrefix = string.Empty;
        }

        public Type[] m_allAllowedTypes;

        /// <summary>
        /// ProtoWriter skips any property whose accessor is still null.
        /// </summary>
        internal MemberAccessor m_accessor;
    }
}
