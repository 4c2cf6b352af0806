using System;

namespace GALVALOR
{
    /// <summary>
    /// Marks a member for the PBL schema and gives its field number on the wire (m_tag).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class ProtoField : Attribute
    {
        public ProtoField(int tag)
        {
            m_tag = tag;
        }

        public int m_tag;
    }
}
