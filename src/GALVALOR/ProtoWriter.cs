/*
 * Serializes an object graph into a tagged binary buffer laid out by a ProtoSchema. Serialize
 * resets a shared static writer, writes a four-byte header and then the root object, which
 * WriteObject emits class by class along a descriptor chain, each level's members going through
 * WriteProperty. WriteProperty picks an encoding from the declared type and recurses through the
 * dictionary, list, array and generic-object writers for nested values. Variable-length bodies are
 * written first and then given a varint length by InsertLengthPrefix, which inserts it at the
 * recorded start position, so inner prefixes are already in place when an outer length is
 * measured.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GALVALOR
{
    public class ProtoWriter
    {
        /// <summary>
        /// Positions are indexes into m_buffer; later prefix inserts land at or after a recorded
        /// start, so a start taken before nested writes still points at the right byte.
        /// </summary>
        private int CurrentPosition
        {
            get
            {
                return m_buffer.Count;
            }
        }
        private bool HasError
        {
            get
            {
                return m_hasError;
            }
        }
        /// <summary>
        /// ToArray copies the bytes, so taking them before the next Serialize call keeps them from
        /// being cleared along with the shared buffer.
        /// </summary>
        public byte[] GetData()
        {
            return m_buffer.ToArray();
        }

        /// <summary>
        /// Returns the bytes, header included, or null after logging if serialization throws.
        /// </summary>
        public static byte[] SerializeToBytes(ProtoSchema schema, object obj, Type rootType)
        {
            try
            {
                ProtoWriter writer = ProtoWriter.Serialize(schema, obj, rootType);
                return writer.GetData();
            }
            catch (System.Exception ex)
            {
                CoreUtils.Logger.ErrorMsg("Error serializing to bytes");
                CoreUtils.Logger.ErrorMsg(ex.Message);

            }
            return null;
        }

        /// <summary>
        /// An exception is logged and not rethrown, so the caller gets no failure signal beyond the
        /// log.
        /// </summary>
        public static void SerializeToFile(ProtoSchema schema, object obj, Type rootType, string filename)
        {
            try
            {
                ProtoWriter writer = ProtoWriter.Serialize(schema, obj, rootType);
                System.IO.File.WriteAllBytes(filename, writer.GetData());
            }
            catch (System.Exception ex)
            {
                CoreUtils.Logger.ErrorMsg("Error serializing file " + filename);
                CoreUtils.Logger.ErrorMsg(ex.Message);

            }
        }

        /// <summary>
        /// Every call reuses the single static writer and clears its buffer, so the same instance
        /// comes back each time and its contents last only until the next call. The buffer is
        /// created once with a capacity of 1048576 bytes.
        /// </summary>
        public static ProtoWriter Serialize(ProtoSchema schema, object obj, Type rootType)
        {
            if (ProtoWriter.s_serializedWriter == null)
            {
                ProtoWriter.s_serializedWriter = new ProtoWriter();
                ProtoWriter.s_serializedWriter.m_buffer = new List<byte>(1048576);
            }
            ProtoWriter.s_serializedWriter.m_buffer.Clear();
            ProtoWriter.s_serializedWriter.m_lastWireType = WireType.kVarint;
            ProtoWriter.s_serializedWriter.m_hasError = false;
            ProtoWriter.s_serializedWriter.m_schema = schema;

            // The header is written before startPosition is taken below, so the root's length
            // prefix covers only the object and goes in after the header.
            ProtoWriter.s_serializedWriter.m_buffer.Add(0x50);
            ProtoWriter.s_serializedWriter.m_buffer.Add(0x42);
            ProtoWriter.s_serializedWriter.m_buffer.Add(0x4C);
            ProtoWriter.s_serializedWriter.m_buffer.Add(0xAA);

            ProtoClassDesc rootClassDesc = schema.GetClassDesc(rootType);
            // With an unknown root type the output is just the four header bytes, and m_hasError
            // is set.
            if (rootClassDesc == null)
            {
                CoreUtils.Logger.ErrorMsg("Error, root type not in schema " + rootType.Name);
                ProtoWriter.s_serializedWriter.m_hasError = true;
            }
            else
            {
                int startPosition = ProtoWriter.s_serializedWriter.CurrentPosition;
                ProtoWriter.s_serializedWriter.WriteObject(obj, rootClassDesc);
                ProtoWriter.s_serializedWriter.InsertLengthPrefix(startPosition);
            }
            return ProtoWriter.s_serializedWriter;
        }

        /// <summary>
        /// The descriptor is looked up from obj's runtime type, so a derived object writes its own
        /// fields. For each descriptor in the _147E84831 chain it writes the class id, that level's
        /// properties and a 0; a final 0 then closes the object. A null object, or one whose type
        /// is not in the schema, comes out as that single 0 byte.
        /// </summary>
        public void WriteObject(object obj, ProtoClassDesc classDesc)
        {
            if (obj == null)
            {
                WriteVarint(0); // null marker
                return;
            }

            ProtoClassDesc objectClassDesc = m_schema.GetClassDesc(obj.GetType());

            if (objectClassDesc == null)
            {
                m_hasError = true;
                CoreUtils.Logger.ErrorMsg("Error, attempted to serialize a type not in the schema " + obj.GetType().FullName);
            }

            ProtoClassDesc currentClassDesc = objectClassDesc;

            while (currentClassDesc != null)
            {
                WriteVarint(currentClassDesc.classId);
                WriteProperties(obj, currentClassDesc);
                WriteVarint(0); // end of class object

                currentClassDesc = currentClassDesc._147E84831; // serialize inherited properties
            }
            WriteVarint(0); // end of outer class object

        }

        private void WriteProperties(object obj, ProtoClassDesc classDesc)
        {
            // Each value is read by reflection and written with its tag; writeNull is false here,
            // so null members leave no bytes at all.
            foreach (ProtoPropertyDesc property in classDesc.properties)
            {
                if (property.m_accessor == null)
                {
                    continue;
                }

                object value = property.m_accessor.GetValue(obj);

                Type t = property.m_accessor.m_type;

                WriteProperty(property, value, t, classDesc, false, true, property.referenceType);
            }
        }

        /// <summary>
        /// Writes a type code and then a payload, for values whose declared type is object. Types
        /// that match no branch are logged and written as code 2 with no payload.
        /// </summary>
        public void WriteGenericObject(object value, Type type)
        {

            // Chosen up front but used only by the two integer branches at the end; enums take the
            // uint64 code.
            ProtoSchema.GenericTypeIds genericTypeId = ProtoSchema.GenericTypeIds.kInvalid;

            if (type == typeof(ulong) || type.IsEnum)
            {
                genericTypeId = ProtoSchema.GenericTypeIds.kUInt64;
            }
            else if (type == typeof(uint))
            {
                genericTypeId = ProtoSchema.GenericTypeIds.kUInt32;
            }
            else if (type == typeof(ushort))
            {
                genericTypeId = ProtoSchema.GenericTypeIds.kUInt16;
            }
            else if (type == typeof(bool))
            {
                genericTypeId = ProtoSchema.GenericTypeIds.kBool;
            }
            else if (type == typeof(byte))
            {
                genericTypeId = ProtoSchema.GenericTypeIds.kByte;
            }
            else if (type == typeof(long))
            {
                genericTypeId = ProtoSchema.GenericTypeIds.kInt64;
            }
            else if (type == typeof(int))
            {
                genericTypeId = ProtoSchema.GenericTypeIds.kInt32;
            }
            else if (type == typeof(short))
            {
                genericTypeId = ProtoSchema.GenericTypeIds.kInt16;
            }
            else if (type == typeof(char))
            {
                genericTypeId = ProtoSchema.GenericTypeIds.kChar;
            }


            // The schema is checked first, so any schema type is written as code 1 plus a full
            // object even where a later branch would also match.
            ProtoClassDesc classDesc = m_schema.GetClassDesc(type);
            if (classDesc != null)
            {
                WriteVarint(1);
                WriteObject(value, classDesc);
            }
            else if (type == typeof(double))
            {
                // Code 3 carries a double narrowed to a 4-byte float, the same payload as code 4;
                // only the code records that the source was a double.
                double number = (double)value;
                float single = (float)number;
                WriteVarint(3);
                WriteFloat(single);
            }
            else if (type == typeof(float))
            {
                WriteVarint(4);
                WriteFloat((float)value);
            }
            else if (type == typeof(UnityEngine.Vector4))
            {
                WriteVarint(5);
                Vector4 v = (Vector4)value;
                WriteFloat(v.x);
                WriteFloat(v.y);
                WriteFloat(v.z);
                WriteFloat(v.w);
            }
            else if (type == typeof(UnityEngine.Vector3))
            {
                WriteVarint(6);
                Vector3 v = (Vector3)value;
                WriteFloat(v.x);
                WriteFloat(v.y);
                WriteFloat(v.z);
            }

            else if (type == typeof(UnityEngine.Vector2))
            {
                WriteVarint(7);
                Vector2 v = (Vector2)value;
                WriteFloat(v.x);
                WriteFloat(v.y);
            }
            else if (type == typeof(UnityEngine.Quaternion))
            {
                WriteVarint(8);
                Quaternion v = (Quaternion)value;
                WriteFloat(v.x);
                WriteFloat(v.y);
                WriteFloat(v.z);
                WriteFloat(v.w);
            }
            else if (type == typeof(UnityEngine.Color32))
            {
                WriteVarint(9);
                Color32 v = (Color32)value;

                // Packs the colour as the readers unpack it, red in the low byte. For example,
                // (1,2,3,4) becomes 0x04030201, which is then written little-endian as 01 02 03 04.
                uint packed = v.a;
                packed <<= 8;
                packed |= v.b;
                packed <<= 8;
                packed |= v.g;
                packed <<= 8;
                packed |= v.r;

                WriteFixedUInt32(packed);
            }
            else if (type == typeof(ulong) || type == typeof(uint) || type == typeof(ushort) || type.IsEnum || type == typeof(bool) || type == typeof(byte))
            {
                // Enums share the unsigned path, as uint64; a signed enum is written as its two's-complement bits.
                UInt64 number = (type.IsEnum && Enum.GetUnderlyingType(type) != typeof(ulong)) ? unchecked((UInt64)System.Convert.ToInt64(value)) : System.Convert.ToUInt64(value);

                // The code is the enum value of genericTypeId, then the varint; a uint of 300
                // writes its code followed by AC 02.
                WriteVarint((int)genericTypeId);
                WriteVarint(number);
            }
            else if (type == typeof(long) || type == typeof(int) || type == typeof(short) || type == typeof(char))
            {
                // Signed integers and char always use zigzag here, whatever their sign, unlike
                // tagged members; a char becomes its code point.
                Int64 number = System.Convert.ToInt64(value);
                WriteVarint((int)genericTypeId);
                WriteZigZag(number);
            }
            else
            {
                CoreUtils.Logger.ErrorMsg("Error, I don't know how to serialize generic property " + type);
                WriteVarint(2);
            }
        }

        /// <summary>
        /// Encodes one value by its declared type. writeTag is true for an object's members and
        /// false for collection elements and dictionary keys and values, whose position gives their
        /// meaning; writeNull is false only for members, so a null member is dropped with no tag.
        /// Object, dictionary, list and array are tested before string, and referenceType only
        /// after string, so a string member is written as text even when it has a referenceType.
        /// </summary>
        private void WriteProperty(ProtoPropertyDesc property, object value, Type type, ProtoClassDesc classDesc, bool writeNull, bool writeTag, string referenceType)
        {
            if (!writeNull && value == null)
            {

                return;
            }
            // value.GetType() is reached only with a non-null value. An object-typed element that
            // is null in a list is written as a null schema object.
            if (type == typeof(System.Object))
            {
                if (writeTag)
                {
                    WriteTag(property.protoId, WireType.kVarLen);
                }
                // The type code and payload are wrapped in one length prefix, inserted at
                // startPosition once both are written.
                int startPosition = CurrentPosition;

                if (value == null)
                {
                    // Code 1 followed by WriteObject's null marker gives 01 00, which becomes 02
                    // 01 00 with its prefix.
                    WriteVarint(1);
                    WriteObject(null, null);
                }
                else
                {
                    WriteGenericObject(value, value.GetType());
                }
                InsertLengthPrefix(startPosition);
            }
            else if (TypeUtils.IsDictionary(type))
            {
                if (writeTag)
                {
                    WriteTag(property.protoId, WireType.kVarLen);
                }
                // Dictionary, list and array bodies are length-prefixed even when untagged, so a
                // collection nested inside another still carries its own length.
                int startPosition = CurrentPosition;
                WriteDictionary(value, property, type, classDesc);
                InsertLengthPrefix(startPosition);
            }
            else if (TypeUtils.IsList(type))
            {
                if (referenceType != null)
                {
                    CoreUtils.Logger.Msg("Test list of pointers");
                }

                if (writeTag)
                {
                    WriteTag(property.protoId, WireType.kVarLen);
                }
                int startPosition = CurrentPosition;
                WriteList(value, property, type, classDesc);
                InsertLengthPrefix(startPosition);
            }
            else if (type.IsArray)
            {
                if (writeTag)
                {
                    WriteTag(property.protoId, WireType.kVarLen);
                }
                int startPosition = CurrentPosition;
                WriteArray(value, property, type, classDesc);
                InsertLengthPrefix(startPosition);
            }
            else if (type == typeof(string))
            {
                if (writeTag)
                {
                    WriteTag(property.protoId, WireType.kVarLen);
                }

                // The attribute is read from the owning member, so for string elements of a list,
                // array or dictionary it applies to each element too; matching values are replaced
                // by T_637DB83B.MakeRelativeFilename's result.
                if (T_919A0028.HasAttribute(property.m_accessor.m_mi, typeof(T_47CEFDA)))
                {
                    value = T_637DB83B.MakeRelativeFilename(value as string);
                }
                // No InsertLengthPrefix here, because WriteString writes its own UTF-8 byte count.
                WriteString(value, property, classDesc);
            }
            else if (referenceType != null)
            {
                if (writeTag)
                {
                    WriteTag(property.protoId, WireType.kVarLen);
                }

                // Only the target's id string is written, not the object; list and array elements
                // inherit the member's referenceType, so each such element lands here.
                WritePointer(value, property, classDesc);
            }
            else if (TypeUtils.IsClassOrStruct(type))
            {
                // The lookup runs before the tag, so an unknown type leaves nothing in the buffer
                // for this member.
                ProtoClassDesc childClassDesc = m_schema.GetClassDesc(type);
                if (childClassDesc == null)
                {
                    CoreUtils.Logger.ErrorMsg("Error writing property " + classDesc.className + "." + property.name + " undefined type " + type.Name);
                    return;
                }
                if (writeTag)
                {
                    WriteTag(property.protoId, WireType.kVarLen);
                }
                int startPosition = CurrentPosition;
                WriteObject(value, childClassDesc);
                // Only tagged members get a length prefix; an object inside a collection is
                // delimited by WriteObject's 0 markers alone.
                if (writeTag)
                {
                    InsertLengthPrefix(startPosition);
                }
            }
            else if (type == typeof(double))
            {
                if (writeTag)
                {
                    WriteTag(property.protoId, WireType.k32bit);
                }

                // Rounded to single precision and sent as 4 bytes under a 32-bit tag; the float
                // cast also matters because WriteFloat unboxes to float.
                double number = (double)value;
                float single = (float)number;
                WriteFloat(single, property, classDesc);
            }
            else if (type == typeof(float))
            {
                if (writeTag)
                {
                    WriteTag(property.protoId, WireType.k32bit);
                }

                WriteFloat((float)value, property, classDesc);
            }
            else if (type == typeof(ulong) || type == typeof(uint) || type == typeof(ushort) || type.IsEnum || type == typeof(bool) || type == typeof(byte))
            {

                if (writeTag)
                {
                    WriteTag(property.protoId, WireType.kVarint);
                }

                // Signed enums go through Int64 so negative values keep their bits: an int-backed
                // enum of -1 becomes 0xFFFFFFFFFFFFFFFF, a ten-byte varint. A bool becomes 0 or 1.
                UInt64 number = (type.IsEnum && Enum.GetUnderlyingType(type) != typeof(ulong)) ? unchecked((UInt64)System.Convert.ToInt64(value)) : System.Convert.ToUInt64(value);

                WriteVarint(number);
            }
            else if (type == typeof(long) || type == typeof(int) || type == typeof(short) || type == typeof(char))
            {
                Int64 number = System.Convert.ToInt64(value);

                // Tagged non-negative values use a plain varint under kVarint; negative ones, and
                // every untagged value, use zigzag. A member of 5 writes 05 after its tag, -1
                // writes 01 under kVarintZ, and 5 inside a list writes 0A.
                if (writeTag && number >= 0)
                {
                    WriteTag(property.protoId, WireType.kVarint);
                    WriteVarint(number);
                }
                else
                {
                    if (writeTag)
                    {
                        WriteTag(property.protoId, WireType.kVarintZ);
                    }
                    WriteZigZag(number);
                }
            }
            else
            {
                CoreUtils.Logger.ErrorMsg("Error, I don't know how to serialize " + type + " for " + classDesc.type.Name + "." + property.name);
            }
        }

        /// <summary>
        /// Layout: count, then key and value for each entry, with no tags. Generic arguments come
        /// from the dictionary's declared type (the member's, or the element's in a collection), as
        /// the reader takes them.
        /// </summary>
        private void WriteDictionary(object obj, ProtoPropertyDesc property, Type dictionaryType, ProtoClassDesc classDesc)
        {
            System.Type[] t = dictionaryType.GetGenericArguments();
            System.Type keyType = t[0];
            System.Type valueType = t[1];
            IDictionary dictionary = obj as IDictionary;

            WriteVarint(dictionary.Count);

            foreach (DictionaryEntry de in dictionary)
            {
                object key = de.Key;

                // Keys implementing T_78CE2E9C are written as their uniqueId through the string
                // path instead of as the key object.
                T_78CE2E9C uniqueKey = key as T_78CE2E9C;
                if (uniqueKey != null)
                {
                    WriteProperty(property, uniqueKey.uniqueId, typeof(string), classDesc, true, false, null);
                }
                else
                {
                    // Entries pass no referenceType, so even on a member that has one, keys and
                    // values are written by their types, never as ids.
                    WriteProperty(property, key, keyType, classDesc, true, false, null);
                }
                WriteProperty(property, de.Value, valueType, classDesc, true, false, null);
            }
        }

        /// <summary>
        /// The count comes from ICollection; a null list and an empty one both write a single 0 and
        /// so look the same. Elements are written untagged, each with the element type taken from
        /// the list's first generic argument.
        /// </summary>
        private void WriteList(object obj, ProtoPropertyDesc property, Type listType, ProtoClassDesc classDesc)
        {
            System.Type elementType = listType.GetGenericArguments()[0];
            ICollection collection = obj as ICollection;
            if (collection == null || collection.Count == 0)
            {
                WriteVarint(0);
                return;
            }

            WriteVarint(collection.Count);
            foreach (object element in collection)
            {
                WriteProperty(property, element, elementType, classDesc, true, false, property.referenceType);
            }
        }

        private void WriteString(object obj, ProtoPropertyDesc property, ProtoClassDesc classDesc)
        {
            WriteString(obj.ToString());
        }

        private void WriteString(string text)
        {
            // The prefix is the UTF-8 byte count, not the character count: "é" writes 02 C3 A9.
            byte[] bytes = ProtoWriter.s_utf8.GetBytes(text);
            WriteVarint(bytes.Length);
            m_buffer.AddRange(bytes);
        }

        private void WriteFloat(object obj, ProtoPropertyDesc property, ProtoClassDesc classDesc)
        {
            WriteFloat(obj);
        }

        /// <summary>
        /// obj must box a float exactly, as unboxing a double to float throws, which is why callers
        /// narrow doubles first. BitConverter follows the machine's byte order, unlike
        /// WriteFixedInt32 below.
        /// </summary>
        private void WriteFloat(object obj)
        {
            byte[] bytes = System.BitConverter.GetBytes((float)obj);
            m_buffer.AddRange(bytes);
        }

        /// <summary>
        /// Writes the rank, each dimension's length, then every element in the order foreach walks
        /// a System.Array, with the last index changing fastest. A 2×3 int array writes 02 02 03
        /// and then six zigzag values.
        /// </summary>
        private void WriteArray(object obj, ProtoPropertyDesc property, Type arrayType, ProtoClassDesc classDesc)
        {
            System.Type elementType = arrayType.GetElementType();
            int rank = arrayType.GetArrayRank();
            WriteVarint(rank);

            System.Array array = (System.Array)obj;
            for (int iDim = 0; iDim < rank; ++iDim)
            {
                WriteVarint(array.GetLength(iDim));
            }

            foreach (object element in array)
            {
                WriteProperty(property, element, elementType, classDesc, true, false, property.referenceType);
            }
        }

        private void WritePointer(object obj, ProtoPropertyDesc property, ProtoClassDesc classDesc)
        {
            // A null target, or one without IHasUniqueId, writes an empty string, the single byte
            // 00, so both read as no target.
            if (obj == null)
            {
                WriteString(string.Empty);
                return;
            }
            IHasUniqueId target = obj as IHasUniqueId;
            if (target == null)
            {
                CoreUtils.Logger.ErrorMsg("Error, pointed to object must implement IHasUniqueId " + "  Property: " + property.m_accessor.m_name + "  Class: " + classDesc.type.FullName);
                WriteString(string.Empty);
            }
            else
            {
                WriteString(target.UniqueId);
            }
        }

        /// <summary>
        /// Packs the field number above a 3-bit wire type, (protoId &lt;&lt; 3) | wireType; protoId
        /// 2 fits in one byte as long as the result stays below 128.
        /// </summary>
        private void WriteTag(int fieldId, WireType wireType)
        {
            fieldId <<= 3;
            fieldId |= (int)wireType;
            WriteVarint(fieldId);
            m_lastWireType = wireType;
        }
        /// <summary>
        /// Measures everything written since startPosition and inserts its varint length there,
        /// shifting the body right; a 200-byte body gets C8 01 in front. Each nested value is
        /// closed before its parent, so inner prefixes are counted in the outer length.
        /// </summary>
        private void InsertLengthPrefix(int startPosition)
        {
            int length = CurrentPosition - startPosition;
            List<byte> prefix = new List<byte>();
            EncodeVarint(length, prefix);
            m_buffer.InsertRange(startPosition, prefix);
        }

        /// <summary>
        /// Builds the varint in its own list so it can go in with one InsertRange; every byte gets
        /// the continuation bit, and the last has it cleared.
        /// </summary>
        private void EncodeVarint(int value, List<byte> output)
        {
            do
            {
                output.Add((byte)((value & 0x7F) | 0x80));
                value >>= 7;
            } while (value != 0);
            output[output.Count - 1] = (byte)(output[output.Count - 1] & 0x7F);
        }

        /// <summary>
        /// Maps signed to unsigned so small magnitudes stay short: 0→0, -1→1, 1→2, -3→5.
        /// </summary>
        private void WriteZigZag(Int64 value)
        {
            UInt64 zigZag = (UInt64)((value << 1) ^ (value >> 63));
            WriteVarint(zigZag);
        }

        /// <summary>
        /// Reinterprets the bits, so a negative value would take ten bytes; the one call shown
        /// passes only non-negative values.
        /// </summary>
        private void WriteVarint(Int64 value)
        {
            WriteVarint((UInt64)value);
        }

        /// <summary>
        /// Seven bits per byte, low group first; the loop sets the high bit on each byte and the
        /// last line clears it on the final one, so 300 becomes AC 02.
        /// </summary>
        private void WriteVarint(UInt64 value)
        {
            do
            {
                m_buffer.Add((byte)((value & 0x7Ful) | 0x80ul));
                value >>= 7;
            } while (value != 0ul);
            m_buffer[CurrentPosition - 1] = (byte)(m_buffer[CurrentPosition - 1] & 0x7F);
        }

        /// <summary>
        /// The int form used for counts, class ids, tags and type codes, with the same byte layout.
        /// </summary>
        private void WriteVarint(int value)
        {
            do
            {
                m_buffer.Add((byte)((value & 0x7F) | 0x80));
                value >>= 7;
            } while (value != 0);
            m_buffer[CurrentPosition - 1] = (byte)(m_buffer[CurrentPosition - 1] & 0x7F);
        }

        private void WriteZeros(int count)
        {
            for (int i = 0; i < count; ++i)
            {
                m_buffer.Add((byte)0);
            }
        }

        private void WriteFixedUInt64(UInt64 value)
        {
            WriteFixedInt64((Int64)value);
        }
        private void WriteFixedInt64(Int64 value)
        {
            m_buffer.Add((byte)(value));
            m_buffer.Add((byte)(value >> 8));
            m_buffer.Add((byte)(value >> 16));
            m_buffer.Add((byte)(value >> 24));
            m_buffer.Add((byte)(value >> 32));
            m_buffer.Add((byte)(value >> 40));
            m_buffer.Add((byte)(value >> 48));
            m_buffer.Add((byte)(value >> 56));
        }

        private void WriteFixedUInt32(UInt32 value)
        {
            WriteFixedInt32((Int32)value);
        }
        /// <summary>
        /// Always little-endian, low byte first, whatever the host's byte order.
        /// </summary>
        private void WriteFixedInt32(Int32 value)
        {
            m_buffer.Add((byte)(value));
            m_buffer.Add((byte)(value >> 8));
            m_buffer.Add((byte)(value >> 16));
            m_buffer.Add((byte)(value >> 24));
        }

        public void WriteInt32Property(int fieldId, int value)
        {
            if (value == 0)
            {
                return;
            }
            m_lastWireType = WireType.kVarint;
            if (value < 0)
            {
                m_lastWireType = WireType.kVarintZ;
            }
        }

        /// <summary>
        /// Set by each Serialize call and used to resolve every nested type.
        /// </summary>
        private ProtoSchema m_schema;
        /// <summary>
        /// Records the wire type of the most recent tag; Serialize resets it to kVarint.
        /// </summary>
        private WireType m_lastWireType;

        public static ProtoWriter s_serializedWriter = null;
        private static readonly System.Text.UTF8Encoding s_utf8 = new System.Text.UTF8Encoding();
        private bool m_hasError;
        /// <summary>
        /// All output accumulates here, header included; length prefixes are inserted into it
        /// rather than appended.
        /// </summary>
        private List<byte> m_buffer;
    }
}
