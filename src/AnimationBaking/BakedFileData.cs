using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

/*
 *
 * 
 * Read and write binary data
 * 
 * */
public partial class BinaryBufferReader
{
    /// <summary>
    /// Creates an empty reader; Setup must be called before any read, since every read indexes the
    /// buffer field.
    /// </summary>
    public BinaryBufferReader()
    { }

    /// <summary>
    /// Wraps the whole array with a start offset of zero, so Position and buffer offsets are the
    /// same.
    /// </summary>
    public BinaryBufferReader( byte[] buffer )
    {
        Setup( buffer, 0 );
    }
    /// <summary>
    /// Goes back to the start of the wrapped region, not to absolute zero in the file when the
    /// start offset is nonzero.
    /// </summary>
    public void Rewind()
    {
        _buffOffset = 0;
    }
    /// <summary>
    /// Positions are absolute: the internal offset plus the start offset, so they match the file
    /// offsets stored in the tables.
    /// </summary>
    public int Position()
    {
        return _buffOffset + _startOffset;
    }
    /// <summary>
    /// Seek takes absolute offsets and subtracts the start offset. With start 100, Seek(140, Begin)
    /// sets the internal offset to 40 and returns 140. No bounds check is made, so a bad offset
    /// only fails on the next read.
    /// </summary>
    public int Seek( int offset, System.IO.SeekOrigin origin )
    {
        switch ( origin )
        {
            case System.IO.SeekOrigin.Begin:
                _buffOffset = offset - _startOffset;
                break;
            case System.IO.SeekOrigin.End:
                // End is measured from the length of the whole array, offset by the start offset.
                _buffOffset = _buffArray.Length + offset - _startOffset;
                break;
            case System.IO.SeekOrigin.Current:
                _buffOffset += offset;
                break;
        }
        return _buffOffset + _startOffset;
    }
    public float ReadFloat()
    {
        // Reads use BitConverter, so they follow the machine's byte order, which is little endian
        // on the usual Unity targets and matches what BinaryWriter writes.
        float value = BitConverter.ToSingle( _buffArray, _buffOffset );
        _buffOffset += 4;
        return value;
    }
    public uint ReadUInt32()
    {
        uint value = BitConverter.ToUInt32( _buffArray, _buffOffset );
        _buffOffset += 4;
        return value;
    }
    public int ReadInt32()
    {
        int value = BitConverter.ToInt32( _buffArray, _buffOffset );
        _buffOffset += 4;
        return value;
    }
    public ushort ReadUInt16()
    {
        ushort value = BitConverter.ToUInt16( _buffArray, _buffOffset );
        _buffOffset += 2;
        return value;
    }
    public short ReadInt16()
    {
        short value = BitConverter.ToInt16( _buffArray, _buffOffset );
        _buffOffset += 2;
        return value;
    }
    /// <summary>
    /// Reads a string in the same layout BinaryWriter.Write(string) uses: a 7-bit encoded byte
    /// count, then that many UTF-8 bytes.
    /// </summary>
    public string ReadString()
    {
        // length is stored 7 bits per byte, high bit set while more bytes follow
        uint length = 0;
        byte b = ReadByte();
        int shift = 0;
        for ( ; b >> 7 != 0; b = ReadByte() )
        {
            // Each continuation byte adds its low 7 bits at the next 7-bit position. A length of
            // 300 is stored as 0xAC 0x02: 44 + (2 << 7) = 300.
            length += (uint)( b & 0x7f ) << ( 7 * shift );
            shift++;
        }
        // The last byte has its top bit clear and adds its whole value at the final position.
        length += (uint)b << ( 7 * shift );
        // The length counts bytes, not characters, so the offset moves by the byte count.
        string value = System.Text.Encoding.UTF8.GetString( _buffArray, _buffOffset, (int)length );
        _buffOffset += (int)length;
        return value;
    }
    public byte ReadByte()
    {
        _buffOffset++;
        return _buffArray[ _buffOffset - 1 ];
    }
    /// <summary>
    /// Copies count bytes and always returns count. Reading past the end throws instead of
    /// returning a short count.
    /// </summary>
    public int Read( byte[] buffer, int offset, int count )
    {
        Array.Copy( _buffArray, _buffOffset, buffer, offset, count );
        _buffOffset += count;
        return count;
    }
    private int _buffOffset;
    private int _startOffset;
    private byte[] _buffArray;
}

namespace AnimationBaking
{
    /**
* @llr
* @fn Write
* @param [in] writer, the binary writer to write to
* @brief write out the baked scene data
* @description  Write the baked scene data in the following format
* 2 bytes - number of objects
* 2 bytes - number of Sequences
* then the header of each object
* then the sequence names
*  followed by the sequence offset table - each as 4 bytes
*/
    public class BakedSceneData
    {
        public ushort m_numObjects;
        public ushort m_numSequences;

        public List<T_10EE1EC3> m_objects;

        public List<string> m_sequenceIds;
        public List<uint> m_sequenceOffsets;

        /// <summary>
        /// Writes the scene index file: object count, sequence count, each object header, then all
        /// sequence names, then all sequence offsets. Read expects this same order.
        /// </summary>
        public void Write( BinaryWriter writer )
        {
            // The counts are written as stored. They must equal the list lengths, because Read
            // loops on the counts and not on any list.
            writer.Write( m_numObjects );
            writer.Write( m_numSequences );
            for( int i = 0; i < m_objects.Count; ++i )
            {
                T_10EE1EC3 o = m_objects[i];
                o.Write( writer );
            }
            // sequence names
            for( int i = 0; i < m_sequenceIds.Count; ++i )
            {
                // Strings are written with a 7-bit length prefix, which
                // BinaryBufferReader.ReadString decodes.
                writer.Write( m_sequenceIds[i] );
            }
            // sequence offsets
            for( int i = 0; i < m_sequenceOffsets.Count; ++i )
            {
                // Each offset is the byte position of that sequence's header in the .str.bytes
                // file.
                writer.Write( m_sequenceOffsets[i] );
            }
        }

        /// <summary>
        /// Reads fields in the same order Write writes them. The name and offset tables are both
        /// sized by the sequence count.
        /// </summary>
        public void Read( BinaryBufferReader reader )
        {
            m_numObjects = reader.ReadUInt16();
            m_numSequences = reader.ReadUInt16();

            m_objects = new List<T_10EE1EC3>( m_numObjects );
            for( int i = 0; i < m_numObjects; ++i )
            {
                T_10EE1EC3 o = new T_10EE1EC3();
                o.Read( reader );
                m_objects.Add( o );
            }

            m_sequenceIds = new List<string>( m_numSequences );
            for( int i = 0; i < m_numSequences; ++i )
            {
                m_sequenceIds.Add( reader.ReadString() );
            }

            m_sequenceOffsets = new List<uint>( m_numSequences );
            for( int i = 0; i < m_numSequences; ++i )
            {
                m_sequenceOffsets.Add( reader.ReadUInt32() );
            }
        }
    }

    /**
* @llr
* @class AnimSequenceFileHeader
*   
* @brief header of a baked animation sequence with its chunk and frame tables
* @description 
* header
* 1 - size 4
* 2 - largestFrame 4
* 3 - chunk count 2
* 4 - frameCount 2
* 5 - objectCount 2
* 6 - object index 2 bytes * objectCount
* chunks * chunk count
* 7 - offset 4 bytes
* 8 - size 4 bytes
* 9 - first frame 2 bytes
* 10 - last frame 2 bytes
* frames * frame Count
* 11 - offset 4 bytes
* 12 - chunkIndex 2 bytes
*/
    public class AnimSequenceFileHeader
    {
        /// <summary>
        /// Total header size in bytes, including the chunk and frame tables. Frame data begins this
        /// many bytes after the header start.
        /// </summary>
        public uint m_headerSize;       // derived 4
        /// <summary>
        /// Size in bytes of the largest frame. A player can allocate one buffer of this size and
        /// reuse it for every frame.
        /// </summary>
        public uint m_largestFrame;     // derived 4
        public ushort m_numChunks;    // chunks information - derived
        public ushort m_numFrames;    // frames information - derived
        public ushort m_numObjects;   // included animated objects count
        public BetterList<ushort> m_objectIndices = new BetterList<ushort>(); // collection of those indices included in the ASFH file

        public BetterList<ChunkEntry> m_chunkEntries = new BetterList<ChunkEntry>(); // created sorted into chunks with a number of frames in
        public T_84BBCC44<ChunkEntry> m_chunkPool = new T_84BBCC44<ChunkEntry>();

        public BetterList<FrameEntry> m_frameEntries = new BetterList<FrameEntry>();
        public T_84BBCC44<FrameEntry> m_framePool = new T_84BBCC44<FrameEntry>();

        /// <summary>
        /// Pre-sizes the backing arrays only when none exist yet, so calling it again never shrinks
        /// or replaces existing storage.
        /// </summary>
        public void SetInitialSize( int num_chunks, int num_frames )
        {
            if ( m_chunkEntries.buffer == null )
            {
                m_chunkEntries.buffer = new ChunkEntry[ num_chunks ];
            }
            if ( m_frameEntries.buffer == null )
            {
                m_frameEntries.buffer = new FrameEntry[ num_frames ];
            }
        }

        /* chunk max size in bytes 128k */
        public const int c_maxChunkSIze = 128 * 1024;
        /// <summary>
        /// Fixed header bytes: 4 + 4 + 2 + 2 + 2 = 14, before the object index list.
        /// </summary>
        public const int c_structSize = 14;

        /// <summary>
        /// The header must be read before the tables, because the tables are sized by the counts
        /// the header holds.
        /// </summary>
        public void Read( BinaryBufferReader reader )
        {
            ReadHeader( reader );
            ReadTables( reader );
        }

        /**
        * @llr
        * @fn TableSize()
        * @returns [out] size - size of the table containing the chunks and frames mappings
        * @brief return the size of the ASFH offset tables
        * @description calculate the size of the offset tables is:
        * number of chunks * 12 + number of frames * 6 
        * first table is the chunk table - 2 x unsigned ints & 2 x unsigned shorts - total c_structSize (12 bytes)
        * second table is the frame table - 1 unsigned int & 1 unsigned short - total c_structSize (6 bytes)
        */
        public int TableSize()
        {
            // For example, 3 chunks and 100 frames give 3 × 12 + 100 × 6 = 636 bytes.
            return( m_numChunks * ChunkEntry.c_structSize ) + ( m_numFrames * FrameEntry.c_structSize);
        }

        public void ReadHeader( BinaryBufferReader reader )
        {
            m_headerSize = reader.ReadUInt32();
            m_largestFrame = reader.ReadUInt32();
            m_numChunks = reader.ReadUInt16();
            m_numFrames = reader.ReadUInt16();
            m_numObjects = reader.ReadUInt16();

            // The header clears the lists and frees the pools so the header can be reused for
            // another sequence without entries piling up.
            m_objectIndices.Clear();
            for ( int i = 0; i < m_numObjects; ++i )
            {
                // Stored as unsigned on write but read as signed and cast back, which gives the
                // same 16 bits.
                m_objectIndices.Add( (ushort)reader.ReadInt16() );
            }
            m_chunkEntries.Clear();
            m_chunkPool.FreeAll();
            m_frameEntries.Clear();
            m_framePool.FreeAll();
        }

        public void ReadTables( BinaryBufferReader reader )
        {
            for ( int i = 0; i < m_numChunks; ++i )
            {
                // Entries come from pools that were freed in ReadHeader, so ReadTables must follow
                // ReadHeader.
                ChunkEntry chunk = m_chunkPool.ReserveObject().Value;
                m_chunkEntries.Add( chunk );
                chunk.Read( reader );
            }
            for ( int i = 0; i < m_numFrames; ++i )
            {
                FrameEntry frame = m_framePool.ReserveObject().Value;
                m_frameEntries.Add( frame );
                frame.Read( reader );
            }
        }

        /**
        * @llr
        * @fn Write
        * @param [in] writer, the binary writer to write to
        * @param [in] frames, the baked frames of the sequence
        * @param [in] chunkMaxSize, the largest size of a chunk in bytes
        * @brief write out the baked animation header as parsed by the runtime animation player, followed by the frames
        * @description  Write the baked animation header in the following format
        * 4 bytes - size of the asfh header in bytes
        * 4 bytes - largestFrameSize - largest frame
        * 2 bytes - number of chunks
        * 2 bytes - number of frames
        * 2 bytes - number of included objects
        * 2 bytes - object index * number of included objects
        * CHUNKS * number of chunks
        * 4 bytes - absolute offset to the chunk start in bytes
        * 4 bytes - size in bytes of the chunk
        * 2 bytes - first frame
        * 2 bytes - last frame
        * FRAMES * number of frames
        * 4 bytes - absolute offset to the frame in bytes
        * 2 bytes - index to the chunkId this frame is a part of
        * THEN each FRAME is written out
        */
        public void Write( BinaryWriter writer, List<BakedFrame> frames, uint chunkMaxSize )
        {
            // offset is truly absolute in the file
            uint chunk_offset = (uint)writer.BaseStream.Position;
            
            ChunkEntry chunk = new ChunkEntry();
            chunk.m_offset = chunk_offset;
            // Assumes at least one frame; an empty list throws here.
            chunk.m_firstFrame = frames[0].frameNum;
            m_chunkEntries.Add( chunk );
            m_largestFrame = 0;
            for ( int i = 0; i < frames.Count; ++i )
            {
                 uint len = frames[i].size;

                FrameEntry fme = new FrameEntry();                
                // The frame belongs to the newest chunk at this point. If the chunk then
                // overflows, this frame's entry is moved to the new chunk below.
                fme.m_chunkIndex = (ushort)( ( this.m_chunkEntries.size - 1 ) );
                // At this point the offset is relative to the header start; the header size is
                // added when the table is written.
                fme.m_offset = chunk_offset;
                m_frameEntries.Add( fme );

                // We track the size of the biggest frame because when unpacking,
                // we need a contiguous buffer big enough to accomodate the biggest frame.
                // This means we can unpack every frame without any memory allocations.
                if ( len > m_largestFrame )
                {
                    // The full size is kept, so a frame over 65535 bytes is recorded whole.
                    m_largestFrame = len;
                }

                // A new chunk starts when adding this frame would go over the limit. The last
                // frame is set after the check, so frame i ends only the chunk that holds it.
                if ( chunk.m_chunkSize + len > chunkMaxSize )
                {
                    // A frame larger than the limit still gets placed, starting its own new chunk,
                    // which then exceeds the limit.
                    chunk = new ChunkEntry();
                    chunk.m_offset = chunk_offset;
                    chunk.m_firstFrame = (ushort)(i);     
					m_chunkEntries.Add( chunk );
                    fme.m_chunkIndex = (ushort)( ( this.m_chunkEntries.size - 1 ) );
                }
				// ensure this chunk header is absolutely up to date
                chunk.m_lastFrame = (ushort)(i);
                chunk.m_chunkSize += len;
                chunk_offset += len;
            }
            // Counts are read back from the collections, because the chunk count is only known
            // after the split loop.
            m_numChunks = (ushort)( m_chunkEntries.size );
            m_numFrames = (ushort)( m_frameEntries.size );
            m_numObjects = (ushort)( m_objectIndices.size );
            // Header size is 14 + 12 per chunk + 6 per frame + 2 per object. For example, 1
            // object, 2 chunks and 10 frames give 14 + 24 + 60 + 2 = 100.
            m_headerSize = (uint)(
                ( this.m_numChunks * ChunkEntry.c_structSize ) +
                ( this.m_numFrames * FrameEntry.c_structSize ) +
                ( this.m_numObjects * sizeof( ushort ) )
                + c_structSize );

            // Here we write linear no alignment / pad 
            writer.Write( m_headerSize ); // in bytes
            writer.Write( m_largestFrame ); // in bytes
            writer.Write( m_numChunks );
            writer.Write( m_numFrames );

            writer.Write( m_numObjects );
            for ( int i = 0; i < m_objectIndices.size; i++ )
            {
                writer.Write( m_objectIndices[ i ] );
            }

            for ( int i = 0; i < m_chunkEntries.size; i++ )
            {
                // in this write we convert the data into absolute pointers
                this.m_chunkEntries[ i ].m_offset += m_headerSize;
                m_chunkEntries[ i ].Write( writer );
            }

            for ( int i = 0; i < m_frameEntries.size; i++ )
            {
                // in this write we convert the data into absolute pointers
                this.m_frameEntries[ i ].m_offset += m_headerSize;
                m_frameEntries[ i ].Write( writer );
            }

            // Checks the layout: the first frame must begin exactly at the stream position right
            // after the tables.
            long w = writer.BaseStream.Position;
            if ( this.m_frameEntries[ 0 ].m_offset != (uint)w )
            {
                T_EF48DC26.ErrorMsg( "Error, you're baking code isn't so great" );
            }
            // Frame data goes out in the same order as the frame table, so the offsets stay
            // correct.
            for ( int i = 0; i < frames.Count; i++ )
            {
                frames[i].Write( writer );
            }
        }
    }

    public class BakedFrame
    {
        ushort m_frameOffset;       //!< 0:2 frame number - 2 bytes
        /// <summary>
        /// Holds the frame size in the top 24 bits and the object count in the low 8 bits. A 1000
        /// byte frame with 3 objects is stored as (1000 &lt;&lt; 8) | 3.
        /// </summary>
        uint m_framedataSize;       //!< 2:4 frame size in the upper 24 bits, object count in the lower 8 bits - 4 bytes
        public const int c_structSize = 6;  // !< 2 bytes + 4 bytes

        public List<BakedObjectData> m_data;

        public BakedFrame()
        {
        }

        /// <summary>
        /// Reads only the 6 byte header; object data is read on its own.
        /// </summary>
        public void Read( BinaryBufferReader reader )
        {
            m_frameOffset = reader.ReadUInt16();
            m_framedataSize = reader.ReadUInt32();
        }

        public void Write( BinaryWriter writer )
        {
            writer.Write( m_frameOffset );
            writer.Write( m_framedataSize );

            for ( int i = 0; i < m_data.Count; i++ )
            {
                m_data[i].Write( writer );
            }
        }

        public ushort frameNum
        {
            get { return m_frameOffset; }
            set { m_frameOffset = value; }
        }

        public uint size
        {
            get { return m_framedataSize >> 8 & 0x00ffffff; }
            // Keeps the object count byte. A size of 2^24 or more loses its top bits in the shift.
            set { m_framedataSize = value << 8 | ( m_framedataSize & 0xff ); }
        }

        public uint numObjects
        {
            get { return m_framedataSize & 0xff; }
            // Keeps the size bits. A count over 255 would spill into the size, since the value is
            // not masked.
            set { m_framedataSize = value | ( m_framedataSize & 0xffffff00 ); }
        }
    }

    /**
* @llr
* @class BakedObjectData
*   
* @brief the baked transforms of one object for one frame
* @description 
* 2 bytes - object index
* 2 bytes - size
* then 12 bytes per bone - 3 x 2 bytes translation, 6 bytes packed rotation
*/
    public class BakedObjectData
    {
        public ushort m_objIndex;    // 1.2 object index
        public ushort m_size;   // 2.2      
        public const int c_structSize = 4;  // !< 4 bytes (2) objectIndex + 2 bytes (2) size
        /// <summary>
        /// Positions are stored as 1/3200 units in signed 16 bits, giving about ±10.24 range. For
        /// example, 1.5 is stored as 4800.
        /// </summary>
        private const float c_translatePrecision = 3200f;
        /// <summary>
        /// 23168 is about 16384 × √2. The three smaller quaternion parts are each at most 1/√2, so
        /// they fit in signed 15 bits.
        /// </summary>
        private const float c_rotatePrecision = 23168f;

        public byte[] m_data;
        private byte[] m_packedRotation = new byte[ 6 ];

        public void Read( BinaryBufferReader reader )
        {
            m_objIndex = reader.ReadUInt16();
            m_size = reader.ReadUInt16();
        }

        /// <summary>
        /// Writes the 4 byte object header and then the raw bone bytes. m_size must match 4 plus
        /// the data length.
        /// </summary>
        public void Write( BinaryWriter writer )
        {
            writer.Write( m_objIndex );
            writer.Write( m_size );
            writer.Write( m_data );
        }

        public void Init( int bone_count )
        {

            // Each bone takes 12 bytes: three 2 byte positions and then 6 bytes of packed
            // rotation.
            m_data = new byte[ bone_count * ( sizeof( short ) * 3 + 6 ) ];
        }

        private void WriteShort( int value_, int index )
        {
            // Values outside the range are only logged, and the cast then wraps them.
            if ( value_ > 32767 || value_ < -32768 )
            {
                T_EF48DC26.ErrorMsg( "Error, a short value is out of range" );
            }
            short svalue = (short)value_;
            // Uses machine byte order, which matches ReadInt16 on the reader side.
            byte[] value = BitConverter.GetBytes( svalue );
            m_data[ index ] = value[ 0 ];
            m_data[ index + 1 ] = value[ 1 ];
        }

        private float ReadPreciseTranslate( BinaryBufferReader reader )
        {
            short sval = reader.ReadInt16();
            float fval = (float)sval;
            fval /= c_translatePrecision;
            return fval;
        }

        public void SetTranslate( Vector3 position, int boneIndex )
        {
            int offset = boneIndex * ( sizeof( short ) * 3 + 6 );
            int x = Mathf.RoundToInt( position.x * c_translatePrecision );
            int y = Mathf.RoundToInt( position.y * c_translatePrecision );
            int z = Mathf.RoundToInt( position.z * c_translatePrecision );
            WriteShort( x, offset );
            offset += sizeof( short );
            WriteShort( y, offset );
            offset += sizeof( short );
            WriteShort( z, offset );
            offset += sizeof( short );
        }

        private void WriteCompactTransform( ref byte[] bytes, float val, int vi )
        {
            // Values past ±16383/16384 are logged and are then cut by the bit masks below.
            int sval = Mathf.RoundToInt( val * c_rotatePrecision );
            if ( sval > 16383 || sval < -16384 )
            {
                T_EF48DC26.ErrorMsg( "Error, a 15 bit short value is out of range" );
            }
            // Each of the three values takes 15 bits (two's complement, masked) spread over the 6
            // bytes: bits 0–14, 15–29 and 30–44. That leaves bits 45–47 of byte 5 for the index of
            // the largest part.
            uint uval = (uint)sval;
            if ( vi == 0 )
            {
                bytes[ 0 ] = (byte)( uval & 0xff );
                bytes[ 1 ] = (byte)( ( uval >> 8 ) & 127 );
            }
            else if ( vi == 1 )
            {
                // Value 1's low bit takes the top bit of byte 1, so value 0 must already be
                // written there.
                bytes[ 1 ] |= (byte)( ( uval & 1u ) << 7 );
                bytes[ 2 ] = (byte)( uval >> 1 );
                bytes[ 3 ] = (byte)( ( uval >> 9 ) & 63 );
            }
            else if ( vi == 2 )
            {
                // Value 2's low two bits go into the top of byte 3 after value 1 has filled its
                // lower six bits.
                bytes[ 3 ] |= (byte)( ( uval & 3u ) << 6 );
                bytes[ 4 ] = (byte)( uval >> 2 );
                bytes[ 5 ] = (byte)( ( uval >> 10 ) & 31 );
            }
        }

        private float ReadCompactTransform( byte[] bytes, int vi )
        {
            uint uval = 0;
            if ( vi == 0 )
            {
                uval = (uint)bytes[ 0 ];
                uval |= ( ( (uint)bytes[ 1 ] ) & 127u ) << 8;
            }
            else if ( vi == 1 )
            {
                uval = (uint)( bytes[ 1 ]) >> (7) & 1u;
                uval |= (uint)bytes[ 2 ] << 1;
                uval |= ( ( (uint)bytes[ 3 ] ) & 63u ) << 9;
            }
            else if ( vi == 2 )
            {
                uval = (uint)( bytes[ 3 ] ) >> ( 6 ) & 3u;
                uval |= (uint)bytes[ 4 ] << 2;
                uval |= ( ( (uint)bytes[ 5 ] ) & 31u ) << 10;
            }

            // Sign-extends from 15 bits to 16. The subtract of 1 makes each negative value read
            // back one lower than it was written; for example, -1 (0x7FFF) reads back as -2.
            if ( ( uval & 16384u ) == 16384u )
            {
                uval |= 32768u;
                uval -= 1u;
            }
            short sval = (short) uval;
            int ival = (int)sval;

            float fval = ival;
            fval /= c_rotatePrecision;
            return fval;
        }

        /// <summary>
        /// Smallest-three packing: the largest part (by size) is left out and rebuilt from the unit
        /// length on reading. Its index and sign go in the top three bits of byte 5.
        /// </summary>
        public void SetRotate( Quaternion quaternion, int boneIndex )
        {
            int offset = boneIndex * ( sizeof( short ) * 3 + 6 ) + 6;
            for ( int i = 0; i < 6; ++i )
            {
                m_packedRotation[ i ] = 0;
            }
            // A sort that puts the largest size first; only v[0] is used afterwards.
            float[] v = new float[ 4 ];
            v[ 0 ] = Mathf.Abs( quaternion.x );
            v[ 1 ] = Mathf.Abs( quaternion.y );
            v[ 2 ] = Mathf.Abs( quaternion.z );
            v[ 3 ] = Mathf.Abs( quaternion.w );
            for ( int i = 0; i < 3; i++ )
            {
                for ( int j = i + 1; j < 4; j++ )
                {
                    if ( v[ j ] > v[ i ] )
                    {
                        float t = v[ i ];
                        v[ i ] = v[ j ];
                        v[ j ] = t;
                    }
                }
            }
            uint mi = 0;
            bool neg = false;
            // On a tie, the first matching part in x, y, z, w order is the one left out.
            if ( v[ 0 ] == Mathf.Abs( quaternion.x ) )
            {
                mi = 0u;
                if ( quaternion.x < 0 )
                {
                    neg = true;
                }
                WriteCompactTransform( ref m_packedRotation, quaternion.y, 0 );
                WriteCompactTransform( ref m_packedRotation, quaternion.z, 1 );
                WriteCompactTransform( ref m_packedRotation, quaternion.w, 2 );
            }
            else if ( v[ 0 ] == Mathf.Abs( quaternion.y ) )
            {
                mi = 1u;
                if ( quaternion.y < 0 )
                {
                    neg = true;
                }
                WriteCompactTransform( ref m_packedRotation, quaternion.x, 0 );
                WriteCompactTransform( ref m_packedRotation, quaternion.z, 1 );
                WriteCompactTransform( ref m_packedRotation, quaternion.w, 2 );
            }
            else if ( v[ 0 ] == Mathf.Abs( quaternion.z ) )
            {
                mi = 2u;
                if ( quaternion.z < 0 )
                {
                    neg = true;
                }
                WriteCompactTransform( ref m_packedRotation, quaternion.x, 0 );
                WriteCompactTransform( ref m_packedRotation, quaternion.y, 1 );
                WriteCompactTransform( ref m_packedRotation, quaternion.w, 2 );
            }
            else if ( v[ 0 ] == Mathf.Abs( quaternion.w ) )
            {
                mi = 3u;
                if ( quaternion.w < 0 )
                {
                    neg = true;
                }
                WriteCompactTransform( ref m_packedRotation, quaternion.x, 0 );
                WriteCompactTransform( ref m_packedRotation, quaternion.y, 1 );
                WriteCompactTransform( ref m_packedRotation, quaternion.z, 2 );
            }

            // Bit 2 of the index records the sign of the largest part, so ReadRotate can restore
            // it. Bit 7 of byte 5 then holds that sign.
            if ( neg )
            {
                mi |= 4u;
            }
            m_packedRotation[ 5 ] |= (byte)( mi << 5 );


            for ( int i = 0; i < 6; i++ )
            {
                m_data[ offset++ ] = m_packedRotation[ i ];
            }
        }

		public void ReadTranslate(ref Vector3 ov, BinaryBufferReader reader )
		{
			ov.x = ReadPreciseTranslate( reader );
			ov.y = ReadPreciseTranslate( reader );
			ov.z = ReadPreciseTranslate( reader );
		}

		/// <summary>
		/// Reverses SetRotate: bits 5–6 of byte 5 pick the missing part and bit 7 gives its sign.
		/// </summary>
		public void ReadRotate(ref Quaternion q, BinaryBufferReader reader )
		{
			reader.Read( m_packedRotation, 0, 6 );
			uint mi = 0;
			mi = (uint)(m_packedRotation[ 5 ] & 96) >> (5);
			bool neg = ( m_packedRotation[ 5 ] & 128 ) == 128;

			float r1 = ReadCompactTransform( m_packedRotation, 0 );
			float r2 = ReadCompactTransform( m_packedRotation, 1 );
			float r3 = ReadCompactTransform( m_packedRotation, 2 );
			float r0 = r1 * r1 + r2 * r2 + r3 * r3;
			// The missing part is √(1 − sum of squares), which assumes a unit quaternion. Rounding
			// can push the sum just past 1 and give NaN.
			r0 = 1 - r0;
			r0 = Mathf.Sqrt( r0 );
			if ( neg )
			{
				r0 = -r0;
			}
			if ( mi == 0u )
			{
				q.x = r0;
				q.y = r1;
				q.z = r2;
				q.w = r3;
			}
			else if ( mi == 1u )
			{
				q. x = r1;
				q.y = r0;
				q.z = r2;
				q.w = r3;
			}
			else if ( mi == 2u )
			{
				q.x = r1;
				q.y = r2;
				q.z = r0;
				q.w = r3;
			}
			else if ( mi == 3u )
			{
				q.x = r1;
				q.y = r2;
				q.z = r3;
				q.w = r0;
			}
		}
	}

	public class ChunkEntry
    {
        /// <summary>
        /// Written as a file offset after Write adds the header size.
        /// </summary>
        public uint m_offset;       //!< 0:4 absolute file offset - the start of the chunk data
        public uint m_chunkSize;    //!< 4:4 size - the size of the chunk on disk
        public ushort m_firstFrame;  //!< 8:2 the starting frame in the sequence that this chunk represents
        public ushort m_lastFrame;   //!< 10:2 find the frame index that is in this chunk last
        /// <summary>
        /// 4 + 4 + 2 + 2 bytes.
        /// </summary>
        public const int c_structSize = 12;  // !< 4 bytes offset + 4 bytes size + 2 bytes index + 2 bytes index

        public void Read( BinaryBufferReader reader )
        {
            m_offset = reader.ReadUInt32();
            m_chunkSize = reader.ReadUInt32();
            m_firstFrame = reader.ReadUInt16();
            m_lastFrame = reader.ReadUInt16();
        }

        public void Write( BinaryWriter writer )
        {
            writer.Write( m_offset );
            writer.Write( m_chunkSize );
            writer.Write( m_firstFrame );
            writer.Write( m_lastFrame );
        }
    }

    public class FrameEntry
    {
        public uint m_offset;       //!< 4: the start of the frame data   
        public ushort m_chunkIndex;    //!< 2: the index of the containing chunk
        /// <summary>
        /// 4 + 2 bytes.
        /// </summary>
        public const int c_structSize = 6;  // !< 4 bytes offset (uint) + 2 bytes index (ushort)

        public void Read( BinaryBufferReader reader )
        {
            m_offset = reader.ReadUInt32();
            m_chunkIndex = reader.ReadUInt16();
        }

        public void Write( BinaryWriter writer )
        {
            writer.Write( m_offset );
            writer.Write( m_chunkIndex );
        }

    }
}
