/*
 * Decodes a tagged binary buffer that begins with four fixed signature bytes, using one cursor,
 * m_pos, that every read and skip advances. Values are varints, zigzag varints, fixed
 * little-endian integers, floats and length-prefixed UTF-8 strings. Field headers pack a field
 * number with a wire type, and SkipProperty, SkipClass and SkipObject use them to pass over data a
 * caller does not want. Object references are read as id strings and looked up in
 * DataObjectRegistry. Ids not yet registered are queued as pending fixups that carry the target
 * object, property and indexes.
 */
using System;


using System.Text;

namespace GALVALOR
{
    public class T_D5BEB1FC
    {
        /// <summary>
        /// The whole input buffer; reads index it directly, so reading past its end throws
        /// IndexOutOfRangeException from the array access.
        /// </summary>
        protected byte[] m_data;

        /// <summary>
        /// Index of the next unread byte; GetPos and SetPos let a caller save it and rewind to it.
        /// </summary>
        protected int m_pos = 0;

        /// <summary>
        /// Static, so one value is shared by every reader; SetActiveProject writes it through any
        /// instance.
        /// </summary>
        public static BRAROTOR.T_1C4E8E29 s_activeProject = null;

        /// <summary>
        /// One shared encoder that ReadString uses to turn byte ranges into text.
        /// </summary>
        private static readonly System.Text.UTF8Encoding s_utf8 = new System.Text.UTF8Encoding();

        public T_D5BEB1FC()
        {
        }

        /// <summary>
        /// Keeps a reference to the caller's array, not a copy, so later changes to that array show
        /// through; Init then runs the signature check.
        /// </summary>
        public T_D5BEB1FC(byte[] data)
        {
            this.m_data = data;
            this.m_pos = 0;
            this.Init();
        }

        /// <summary>
        /// True only when Init found the signature; a reader from the parameterless constructor
        /// never runs Init and stays false.
        /// </summary>
        public bool isValid
        {
            get
            {
                return this.m_isValid;
            }
        }

        private bool m_isValid = false;

        /// <summary>
        /// Arrays that are null or shorter than four bytes give false before any byte is compared.
        /// </summary>
        public static bool IsProtoData(byte[] data)
        {
            if (data == null || data.Length < 4)
            {
                return false;
            }

            if (data[0] == 0x50 && data[1] == 0x42 && data[2] == 0x4C && data[3] == 0xAA)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The cursor is set past the four signature bytes even when the check fails, so an invalid
        /// buffer is still read from byte 4.
        /// </summary>
        protected void Init()
        {
            this.m_pos = 4;
            this.m_isValid = ValidatePBLData(this.m_data);
        }

        /// <summary>
        /// Applies the same test as IsProtoData; Init stores its result in m_isValid.
        /// </summary>
        public static bool ValidatePBLData(byte[] data)
        {
            if (data == null || data.Length < 4)
            {
                return false;
            }

            if (data[0] == 0x50 && data[1] == 0x42 && data[2] == 0x4C && data[3] == 0xAA)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gives null only when reading the file throws, after logging the path and message; a file
        /// with a bad signature still yields a reader, so callers must check isValid.
        /// </summary>
        public static T_D5BEB1FC CreateFromFile(String path)
        {
            try
            {
                byte[] bytes = System.IO.File.ReadAllBytes(path);
                T_D5BEB1FC reader = new T_D5BEB1FC(bytes);
                return reader;
            }
            catch (Exception e)
            {
                CoreUtils.Logger.ErrorMsg("Error creating ProtoReader from file " + path);
                CoreUtils.Logger.ErrorMsg(e.Message);
            }

            return null;
        }

        /// <summary>
        /// A null or too-short array still returns a reader with isValid false, because the
        /// signature test rejects such input without throwing.
        /// </summary>
        public static T_D5BEB1FC CreateFromBytes(byte[] data)
        {
            try
            {
                T_D5BEB1FC reader = new T_D5BEB1FC(data);
                return reader;
            }
            catch (Exception e)
            {
                CoreUtils.Logger.ErrorMsg("Error creating ProtoReader from bytes");
                CoreUtils.Logger.ErrorMsg(e.Message);
                CoreUtils.Logger.ErrorMsg(Environment.StackTrace);
            }

            return null;
        }

        /// <summary>
        /// When the id is not registered yet, the property is looked up by name and then by its
        /// scrambled name, so pi can still be null. A fixup is then queued and null is returned.
        /// The rank indexes are stored in the fixup unchanged.
        /// </summary>
        public BRAROTOR.EditableDataObject ReadPointer(Type ownerType, String propertyName, object objToFixup, int rank1Index = -1, int rank2Index = -1)
        {
            String objectId = this.ReadString();
            BRAROTOR.EditableDataObject obj = BRAROTOR.DataObjectRegistry.GetRegisteredObject(objectId);
            if (obj == null)
            {
                System.Reflection.PropertyInfo pi = ownerType.GetProperty(propertyName);
                if (pi == null)
                {
                    pi = ownerType.GetProperty(NameScrambler.ScrambleGenericName(propertyName));
                }

                BRAROTOR.DataObjectRegistry.AddPendingFixup(new T_475238DB
                {
                    m_objectId = objectId, m_objTofixup = objToFixup, m_pi = pi,
                    m_rank1Index = rank1Index, m_rank2Index = rank2Index
                });
            }

            return obj;
        }

        /// <summary>
        /// Does the same as the overload above, but takes the PropertyInfo directly and skips the
        /// name lookup.
        /// </summary>
        public BRAROTOR.EditableDataObject ReadPointer(System.Reflection.PropertyInfo pi, object objToFixup, int rank1Index, int rank2Index)
        {
            String objectId = this.ReadString();
            BRAROTOR.EditableDataObject obj = BRAROTOR.DataObjectRegistry.GetRegisteredObject(objectId);
            if (obj == null)
            {
                BRAROTOR.DataObjectRegistry.AddPendingFixup(new T_475238DB
                {
                    m_objectId = objectId, m_objTofixup = objToFixup, m_pi = pi,
                    m_rank1Index = rank1Index, m_rank2Index = rank2Index
                });
            }

            return obj;
        }

        public int GetPos()
        {
            return m_pos;
        }

        /// <summary>
        /// No range check; a position outside the buffer makes the next read throw.
        /// </summary>
        public void SetPos(int pos)
        {
            m_pos = pos;
        }

        public void SetActiveProject(BRAROTOR.T_1C4E8E29 project)
        {
            s_activeProject = project;
        }

        /// <summary>
        /// Varint and zigzag varint are both passed as one varint, and fixed types skip 4 or 8
        /// bytes. A variable-length value skips its varint length and then that many bytes: prefix
        /// 3 moves the cursor 4 bytes. Any other wire type logs, leaves the cursor unchanged and
        /// returns false.
        /// </summary>
        public bool SkipProperty(WireType wireType)
        {
            switch (wireType)
            {
                case WireType.kVarint:
                case WireType.kVarintZ:
                    ReadVarInt();
                    return true;
                case WireType.k32bit:
                    m_pos += 4;
                    return true;
                case WireType.k64bit:
                    m_pos += 8;
                    return true;
                case WireType.kVarLen:
                    int length = (int)ReadVarInt();
                    m_pos += length;
                    return true;
                default:
                    CoreUtils.Logger.ErrorMsg("Error, invalid wiretype for SkipProperty");
                    CoreUtils.Logger.ErrorMsg(Environment.StackTrace);
                    break;
            }

            return false;
        }

        public void SkipObject(int size)
        {
            // The size counts from the class id, just read after it: step back to the id's first byte.
            int start = m_pos - 1; while ((m_data[start - 1] & 0x80) != 0) start--;
            // Example: the id is two bytes, 0x85 0x01, at offsets 10 and 11, and the cursor is at
            // 12. Start becomes 11, then 10, because byte 10 has its high bit set. A size of 20
            // puts the cursor at 30.
            m_pos = start + size;
        }

        /// <summary>
        /// A zero length returns String.Empty without touching the buffer. Otherwise the cursor
        /// moves by the length of the varint prefix plus the decoded byte count.
        /// </summary>
        public String ReadString()
        {
            int length = (int)ReadVarInt();
            if (length == 0)
            {
                return String.Empty;
            }

            String result = s_utf8.GetString(m_data, m_pos, length);
            m_pos += length;
            return result;
        }

        /// <summary>
        /// Fields are skipped until a header with field number zero, which is any header value
        /// below 8. A varint flag follows; when it is nonzero, a base-class section in the same
        /// layout comes next and is skipped by recursion.
        /// </summary>
        public void SkipClass()
        {
            int fieldNumber;
            WireType wireType;

            while (true)
            {
                ReadHeaderOrZero(out fieldNumber, out wireType);
                if (fieldNumber == 0)
                {
                    break;
                }

                SkipProperty(wireType);
            }

            uint hasBase = (uint)ReadVarUInt();
            if (hasBase != 0)
            {
                SkipClass();
            }
        }

        /// <summary>
        /// The low three bits hold the wire type and the rest hold the field number: header 26
        /// gives wire type value 2 and field 3.
        /// </summary>
        public void ReadHeaderOrZero(out int fieldNumber, out WireType wireType)
        {
            ulong header = ReadVarUInt();
            wireType = (WireType)(header & 7);
            fieldNumber = (int)(header >> 3);
        }

        public int ReadSize()
        {
            return (int)ReadVarInt();
        }

        /// <summary>
        /// The varint is little-endian base-128, seven bits per byte, and a set high bit means
        /// another byte follows: 0xAC 0x02 gives 44 | (2 &lt;&lt; 7) = 300.
        /// </summary>
        public long ReadVarInt()
        {
            long result = 0;
            int shift = 0;
            byte b;

            do
            {
                b = m_data[m_pos++];
                result |= (long)(b & 0x7F) << shift;
                shift += 7;
            } while ((b & 0x80) == 0x80);

            return result;
        }

        /// <summary>
        /// Unsigned counterpart of ReadVarInt, with the same byte layout and cursor movement.
        /// </summary>
        public ulong ReadVarUInt()
        {
            ulong result = 0;
            int shift = 0;
            byte b;

            do
            {
                b = m_data[m_pos++];
                result |= (ulong)(b & 0x7F) << shift;
                shift += 7;
            } while ((b & 0x80) == 0x80);

            return result;
        }

        /// <summary>
        /// Zigzag decode maps 0, 1, 2, 3 to 0, -1, 1, -2; for 3, (3 &gt;&gt; 1) ^ -(1) = 1 ^ -1 =
        /// -2.
        /// </summary>
        public long ReadVarIntZ()
        {
            long value = ReadVarInt();
            return ((value >> 1) ^ -(value & 1));
        }

        /// <summary>
        /// BitConverter reads the four bytes in the machine's byte order.
        /// </summary>
        public float ReadFloat()
        {
            float value = BitConverter.ToSingle(m_data, m_pos);
            m_pos += 4;
            return value;
        }

        public UInt64 ReadUInt64(WireType wireType)
        {
            return ReadUInt(wireType);
        }

        /// <summary>
        /// The narrowing casts here and below keep only the low bits: a varint of 300 read by
        /// ReadByte gives 44.
        /// </summary>
        public UInt32 ReadUInt32(WireType wireType)
        {
            UInt64 value = ReadUInt(wireType);
            return (UInt32)(value);
        }

        public UInt16 ReadUInt16(WireType wireType)
        {
            UInt64 value = ReadUInt(wireType);
            return (UInt16)(value);
        }

        public Byte ReadByte(WireType wireType)
        {
            UInt64 value = ReadUInt(wireType);
            return (Byte)(value);
        }

        public bool ReadBool(WireType wireType)
        {
            UInt64 value = ReadUInt(wireType);
            return !(value == 0);
        }

        public Int64 ReadInt64(WireType wireType)
        {
            return ReadInt(wireType);
        }

        public Int32 ReadInt32(WireType wireType)
        {
            Int64 value = ReadInt(wireType);
            return (Int32)(value);
        }

        public Int16 ReadInt16(WireType wireType)
        {
            Int64 value = ReadInt(wireType);
            return (Int16)(value);
        }

        public char ReadChar(WireType wireType)
        {
            Int64 value = ReadInt(wireType);
            return (char)(value);
        }

        /// <summary>
        /// Zigzag and variable-length wire types are not handled here; like any other unsupported
        /// type, they log and return 0 without moving the cursor.
        /// </summary>
        public UInt64 ReadUInt(WireType wireType)
        {
            switch (wireType)
            {
                case WireType.k32bit:
                    return this.ReadFixedUInt32();
                case WireType.k64bit:
                    return this.ReadFixedUInt64();
                case WireType.kVarint:
                    return ReadVarUInt();
                default:
                    CoreUtils.Logger.ErrorMsg("Error, invalid wiretype");
                    CoreUtils.Logger.ErrorMsg(Environment.StackTrace);
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Unlike ReadUInt, this accepts zigzag varints, so signed readers such as ReadChar can
        /// decode them.
        /// </summary>
        public Int64 ReadInt(WireType wireType)
        {
            switch (wireType)
            {
                case WireType.k32bit:
                    return this.ReadFixedInt32();
                case WireType.k64bit:
                    return this.ReadFixedInt64();
                case WireType.kVarint:
                    return ReadVarInt();
                case WireType.kVarintZ:
                    return ReadVarIntZ();
                default:
                    CoreUtils.Logger.ErrorMsg("Error, invalid wiretype");
                    CoreUtils.Logger.ErrorMsg(Environment.StackTrace);
                    break;
            }

            return 0;
        }

        /// <summary>
        /// C# evaluates operands left to right, so each m_pos++ takes the next byte in order and
        /// the first byte lands lowest: little-endian.
        /// </summary>
        private Int32 ReadFixedInt32()
        {
            return (((int)m_data[m_pos++]) | (m_data[m_pos++] << 8) |
                    (m_data[m_pos++] << 16) | (m_data[m_pos++] << 24));
        }

        private UInt32 ReadFixedUInt32()
        {
            return (uint)(m_data[m_pos++] | (m_data[m_pos++] << 8) |
                          (m_data[m_pos++] << 16) | (m_data[m_pos++] << 24));
        }

        /// <summary>
        /// Bytes are widened to long before shifting, because an int shift count is masked to five
        /// bits, and a shift of 32 or more would wrap.
        /// </summary>
        private Int64 ReadFixedInt64()
        {
            return (Int64)(m_data[m_pos++] | ((long)m_data[m_pos++] << 8) |
                           ((long)m_data[m_pos++] << 16) | ((long)m_data[m_pos++] << 24) |
                           ((long)m_data[m_pos++] << 32) | ((long)m_data[m_pos++] << 40) |
                           ((long)m_data[m_pos++] << 48) | ((long)m_data[m_pos++] << 56));
        }

        private UInt64 ReadFixedUInt64()
        {
            return (ulong)m_data[m_pos++] | ((ulong)m_data[m_pos++] << 8) |
                   ((ulong)m_data[m_pos++] << 16) | ((ulong)m_data[m_pos++] << 24) |
                   ((ulong)m_data[m_pos++] << 32) | ((ulong)m_data[m_pos++] << 40) |
                   ((ulong)m_data[m_pos++] << 48) | ((ulong)m_data[m_pos++] << 56);
        }

        /// <summary>
        /// A leading size is read, then a type id chooses how the value that follows is decoded.
        /// Invalid ids return null; unknown ids return null after skipping the whole sized value.
        /// </summary>
        public Object ReadGenericObjectFromGeneratedCode(Object owner)
        {
            // The size is read first so that an unknown id can still be skipped; SkipObject counts
            // this size from the first byte of the id.
            int size = ReadSize();

            switch ((T_88C054AC.GenericTypeIds)ReadVarInt())
            {
                case T_88C054AC.GenericTypeIds.kBool:
                    return ReadVarUInt() != 0;

                case T_88C054AC.GenericTypeIds.kByte:
                    return (byte)ReadVarUInt();

                case T_88C054AC.GenericTypeIds.kChar:
                    return (Char)ReadVarIntZ();

                // The color is one fixed 32-bit value with red in the lowest byte: 0xFF0000FF
                // gives r 255, g 0, b 0, a 255.
                case T_88C054AC.GenericTypeIds.kColor:
                    UInt32 packed = (UInt32)ReadUInt(WireType.k32bit);
                    byte r = (byte)((packed >> 0) & 0xff);
                    byte g = (byte)((packed >> 8) & 0xff);
                    byte b = (byte)((packed >> 16) & 0xff);
                    byte a = (byte)((packed >> 24) & 0xff);
                    UnityEngine.Color32 color = new UnityEngine.Color32(r, g, b, a);
                    return color;

                case T_88C054AC.GenericTypeIds.kDouble:
                    float doubleValue = ReadFloat();
                    return (double)doubleValue;

                case T_88C054AC.GenericTypeIds.kFloat:
                    return ReadFloat();

                case T_88C054AC.GenericTypeIds.kInt16:
                    return (Int16)ReadVarIntZ();

                case T_88C054AC.GenericTypeIds.kInt32:
                    return (Int32)ReadVarIntZ();

                case T_88C054AC.GenericTypeIds.kInt64:
                    return ReadVarIntZ();

                // The as cast passes null when the owner is not a HierarchicalDataObject.
                case T_88C054AC.GenericTypeIds.kKnownType:
                    return T_E1035FC4.ReadObject(this, false, owner as BRAROTOR.HierarchicalDataObject);

                // Left-to-right argument evaluation fills x, y, z and w in stream order; the
                // vector cases below rely on the same rule.
                case T_88C054AC.GenericTypeIds.kQuaternion:
                    UnityEngine.Quaternion quaternion = new UnityEngine.Quaternion(ReadFloat(), ReadFloat(),
                        ReadFloat(), ReadFloat());
                    return quaternion;

                case T_88C054AC.GenericTypeIds.kUInt16:
                    return (UInt16)ReadVarUInt();

                case T_88C054AC.GenericTypeIds.kUInt32:
                    return (UInt32)ReadVarUInt();

                case T_88C054AC.GenericTypeIds.kUInt64:
                    return ReadVarUInt();

                case T_88C054AC.GenericTypeIds.kVector2:
                    UnityEngine.Vector2 vector2 = new UnityEngine.Vector2(ReadFloat(), ReadFloat());
                    return vector2;

                case T_88C054AC.GenericTypeIds.kVector3:
                    UnityEngine.Vector3 vector3 = new UnityEngine.Vector3(ReadFloat(), ReadFloat(), ReadFloat());
                    return vector3;

                case T_88C054AC.GenericTypeIds.kVector4:
                    UnityEngine.Vector4 vector4 = new UnityEngine.Vector4(ReadFloat(), ReadFloat(), ReadFloat(),
                        ReadFloat());
                    return vector4;

                // An invalid id returns null without skipping, so the cursor is left just after
                // the id; unknown ids jump past the whole sized value first.
                case T_88C054AC.GenericTypeIds.kInvalid:
                    break;
                default:
                    SkipObject(size);
                    break;
            }

            return null;
        }
    }
}
