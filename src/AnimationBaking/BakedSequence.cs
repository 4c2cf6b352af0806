using UnityEngine;
using System.Collections.Generic;
using System.IO;

namespace AnimationBaking
{
    /// <summary>
    /// Keeps everything needed for one sequence until SaveBakedScene writes it.
    /// </summary>
    class BakedSequenceData
    {
        public int m_activeFrameNumber;
        public string m_sequenceId;
        public List<int> m_objectIndices = new List<int>();
        public AnimSequenceFileHeader m_asfh;
        public List<BakedFrame> m_frames = new List<BakedFrame>();   // frames in the asfh
        /// <summary>
        /// Where this sequence's header starts in the .str.bytes file; it is set while saving.
        /// </summary>
        public uint m_offset;
    }

    // top level baking class produces
    // header with string table
    // array of asfh for each sequence
    // concatenated into one file
    public class AnimationBaker
    {
        List<BakedSequenceData> m_sequences;
        BakedSceneData m_sceneData;    // String loader header
        string m_outputPath;
        BakedSequenceData m_currentSequence;

        List<T_10EE1EC3> m_objectHeaders;
        List<int> m_seqObjects;


		List<T_FBE2EFC2> m_objects = new List<T_FBE2EFC2>();
		List<T_10EE1EC3> m_animObjectHeaders = new List<T_10EE1EC3>();
        private StreamWriter _textWriter;
		private bool _doDebug = false;

		// set up the info needed to bake one full scene
		public void StartBakeScene(string path )
        {
            m_outputPath = path;
            m_sceneData = new BakedSceneData();
			m_objectHeaders = new List<T_10EE1EC3>();
            m_sequences = new List<BakedSequenceData>();
        }

		public int AddObject(T_FBE2EFC2 animmanager_)
        {
			m_objects.Add( animmanager_ );
			T_10EE1EC3 oh = new T_10EE1EC3();

			oh.m_objectId = string.Empty;
			RotaryHeart.Lib.ObjectPointer o169 = animmanager_.GetComponent<RotaryHeart.Lib.ObjectPointer>();
			if ( o169 != null &&
				o169.SceneObject != null )
			{
				oh.m_objectId = o169.SceneObject.uniqueId;
			}
			// The index is the order of addition; BakeFrame and the sequence lists refer to
			// objects by this index.
			oh.m_typeId = (ushort)this.m_animObjectHeaders.Count;
			m_animObjectHeaders.Add( oh );

			// bake the bone names ...
			Transform[] bones = animmanager_.GetBakedBones();
			List<string> names = new List<string>( bones.Length );
			for ( int i = 0; i < bones.Length; ++i )
			{
				names.Add( (bones[ i ] as Transform).name );
			}
			oh.m_boneNames = names;

            this.m_objectHeaders.Add( oh );
			return oh.m_typeId;
        }

/**
 * @llr
 * @fn StartBakeSequence
 * @param [in] name the name of the sequence
 * @param [in] seqObjs_ - the list of objects in the sequence, null for all objects
 * @brief set up to bake a sequence of packed transforms
 * @description
 * This is the first step when baking a sequence - the objects of the sequence that have a scene object are recorded
 */
        public void StartBakeSequence( string name, List<int> seqObjs_ = null )
        {
            m_seqObjects = seqObjs_;
            m_currentSequence = new BakedSequenceData();
            m_currentSequence.m_sequenceId = name;
			for ( int o = 0; o < this.m_objects.Count; o++ )
			{
				// Passing null selects every object added so far.
				if ( seqObjs_ == null || seqObjs_.Contains( o ) )
				{
					RotaryHeart.Lib.ObjectPointer animated169Object = this.m_objects[o].GetComponent<RotaryHeart.Lib.ObjectPointer>();
					if ( animated169Object != null && animated169Object.SceneObject != null )
					{
                        this.m_currentSequence.m_objectIndices.Add( o );
					}
				}
			}
            m_sequences.Add( m_currentSequence );
        }

        /**
         * @llr
         * @fn BakeFrame
         * @brief bake calculated transforms into an array of bytes ready for writing in a file
             * @description
         * This is the second step when baking the animation - a header is added for each frame that is baked out.
         */
        // bake the object in the list
        public void BakeFrame()
        {
            BakedFrame pd = new BakedFrame();
            pd.m_data = new List<BakedObjectData>();
            // The frame number is the frame's place in the sequence, so it wraps after 65535
            // frames.
            pd.frameNum = (ushort)m_currentSequence.m_frames.Count;
            pd.numObjects = (uint)( m_seqObjects != null ? m_seqObjects.Count : m_objects.Count );
            m_currentSequence.m_frames.Add( pd );
            int tbytes = 0;

            _logDebugFrame( pd.frameNum, (int)pd.numObjects );
            for ( int i = 0; i < this.m_objects.Count; i++ ) 
            {
                if ( m_seqObjects == null || m_seqObjects.Contains( i ) )
                {
                    BakedObjectData d = GetObjectBake( i );      // bake one object in the animation
                    tbytes += d.m_size;
                    pd.m_data.Add( d );
                }
            }
            // Frame size is the 6 byte header plus every object's size (which already counts their
            // 4 byte headers). For example, 2 objects with 20 bones each give 6 + 2 × (4 + 240) =
            // 494.
            pd.size = (uint)( BakedFrame.c_structSize + tbytes );
        }

        private void _logDebugFrame( int frameNumber_ , int objectCount_ )
        {
			if ( !_doDebug )
			{
				return;
			}
            if ( _textWriter == null )
            {
                _textWriter = new StreamWriter( "J:/tmp/BakedAnimOut.txt");
            }
            // Write out the name followed by a dotted line
            _textWriter.WriteLine( string.Format( "Frame {0},  numObjects {1} ======================================================",
                frameNumber_, objectCount_ ));
        }

        private void debugLogLine( Transform t, int boneIndex )
        {
			if ( !_doDebug )
			{
				return;
			}
            // Write out the name followed by a dotted line
            _textWriter.WriteLine( "Bone " + boneIndex.ToString() );
            _textWriter.WriteLine( string.Format( "T {0:#0.00000},{1:#0.00000},{2:#0.00000}",
                t.localPosition.x,t.localPosition.y,t.localPosition.z ));
            _textWriter.WriteLine( string.Format( "Q {0:#0.00000},{1:#0.00000},{2:#0.00000},{3:#0.00000}",
                t.localRotation.x,t.localRotation.y,t.localRotation.z,t.localRotation.w ));
        }

        private BakedObjectData GetObjectBake( int idx )
        {
            BakedObjectData pod = new BakedObjectData();
			T_FBE2EFC2 animator = m_objects[ idx ];
			Transform[] bones = animator.GetBakedBones();
			pod.Init( bones.Length );

			pod.m_objIndex = (ushort)idx;
            // Size is 4 plus 12 per bone; the cast to ushort wraps above 5461 bones.
            pod.m_size = (ushort)( BakedObjectData.c_structSize + pod.m_data.Length );

            for ( int i = 0; i < bones.Length; ++i )
            {
               Transform bn = bones[ i ];
                debugLogLine( bn, i );
                // Uses local transforms, so each bone is stored relative to its parent.
                pod.SetTranslate( bn.localPosition, i );
                pod.SetRotate( bn.localRotation, i );
			}
			return pod;
        }

        /**
        * @llr
        * @fn SaveBakedScene
        * @brief save the baked anims files for a scene
        * @description
        * the sequences are written to the .str.bytes file,
        * the object headers, sequence names and sequence offsets to the .bytes file
        */
        public void SaveBakedScene()
        {
            using ( BinaryWriter binWriter = new BinaryWriter( File.Open( m_outputPath+ ".str.bytes", FileMode.Create ) ) )
            {
                for( int i = 0; i < m_sequences.Count; ++i )
                {
                    BakedSequenceData sd = m_sequences[i];
                    // get the header
                    AnimSequenceFileHeader asfh = new AnimSequenceFileHeader();
                    sd.m_asfh = asfh;
                    // The offset comes from the stream before the header is written, so it points
                    // at the header start.
                    sd.m_offset = (uint)binWriter.BaseStream.Position;
					// add any objects
					for ( int oi = 0; oi < sd.m_objectIndices.Count; ++oi )
					{
						asfh.m_objectIndices.Add( (ushort)sd.m_objectIndices[ oi ] );
					}
                    // write the proper header - with sizes
                    asfh.Write( binWriter, sd.m_frames, AnimSequenceFileHeader.c_maxChunkSIze );
                }
            }

            // save the other collected parameters needed for the animms
            m_sceneData.m_numObjects = (ushort)this.m_objectHeaders.Count;
            // Counts are cast to ushort; more than 65535 sequences or objects would wrap.
            m_sceneData.m_numSequences = (ushort)m_sequences.Count;
            m_sceneData.m_objects = this.m_objectHeaders;

            //  update tables and offsets
            m_sceneData.m_sequenceIds = new List<string>( m_sequences.Count );
            m_sceneData.m_sequenceOffsets = new List<uint>( m_sequences.Count );
            for ( int i = 0; i < m_sequences.Count; ++i )
            {
                m_sceneData.m_sequenceIds.Add( m_sequences[ i ].m_sequenceId );
                m_sceneData.m_sequenceOffsets.Add( m_sequences[ i ].m_offset );
            }


            // write the anim information
            using ( BinaryWriter binWriter = new BinaryWriter( File.Open( m_outputPath + ".bytes", FileMode.Create ) ) )
            {
                m_sceneData.Write( binWriter );
            }
            T_EF48DC26.Msg( "Wrote test baked anim file " + this.m_outputPath );
        }
    }
}
