/*
 * Writes one object's id, type id and ordered bone names, with the bone count as an Int32 prefix;
 * Read expects the same fields in the same order from its reader.
 */
using System.Collections.Generic;

namespace AnimationBaking
{
	public class BakedObjectInfo {
		internal string                  m_objectId;
		internal ushort                  m_typeId;
		internal List<string>            m_boneNames;
		
		public BakedObjectInfo ()  {
		}
		
		public void Write(System.IO.BinaryWriter writer) {
			writer.Write(m_objectId);
			writer.Write(m_typeId);
			writer.Write(m_boneNames.Count);
			
			for (int i = 0; i < m_boneNames.Count; ++i) {
				writer.Write(m_boneNames[i]);
			}
		}
		
		public void     Read    (T_E4B0F715 reader) {
			m_objectId     = reader.ReadString();
			m_typeId     = reader.ReadUInt16();
			int count           = reader.ReadInt32();

			// Capacity comes from the stored count, so a negative count makes the List constructor
			// throw before any name is read.
			m_boneNames = new List<string>( count );
			
			for (int i = 0; i < count; ++i) {
                m_boneNames.Add( reader.ReadString() );
			}
		}
	}
}
