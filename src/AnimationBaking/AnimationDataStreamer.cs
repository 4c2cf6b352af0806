/*
 * Plays back a baked animation file by reading per-frame bone data from an in-memory copy.
 * ActivateSequence sizes and allocates the buffer, wraps it in a reader and starts the file load.
 * Update polls that load; on completion it reads the file header and marks the stream loaded. From
 * then on, LateUpdate reads the frame or frames around the current time and advances the clock at
 * 60 frames per second. Objects registered through AddObject are matched to the file's objects by
 * position.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;

namespace AnimationBaking 
{
    public class AnimationDataStreamer : UnityEngine.MonoBehaviour
    {
	    private BakedAnimFile m_file;
	    private FileLoadRequest m_fileRequest;
	    private byte[] m_rawData;
	    private MemoryBlockReader m_memBlock;
	    private BakedAnimHeader m_headerData;
	    private ObjectDataHeader m_objDataHeader;
	    private BoneDataHeader m_boneDataHeader;

	    private List<AnimatedSkeleton> m_objectList = new List<AnimatedSkeleton>();
	    private StreamWriter m_file_data;

	    private bool DEBUG_BAKED_SET_INPUT = false;

	    /// <summary>
	    /// Starts at kUnitialized, the enum default, so Update and LateUpdate do nothing until
	    /// ActivateSequence runs.
	    /// </summary>
	    private State m_state;
	    private uint m_curFrameNum;
	    private float m_curTime;

	    private void Awake()
	    {
		    m_file = new BakedAnimFile();
		    m_fileRequest = new FileLoadRequest();
		    m_headerData = new BakedAnimHeader();
		    m_objDataHeader = new ObjectDataHeader();
		    m_boneDataHeader = new BoneDataHeader();
	    }

	    // Use this for initialization
	    private void Start () {
	    }
	
	    // Update is called once per frame
	    private void Update () {
		    // Complete moves the state to kLoaded through OnLoadComplete, so it is handled once.
		    // Any status other than Complete or Loading logs an error every frame while the state
		    // stays kLoading.
		    if (m_state == State.kLoading) {
			    switch(m_fileRequest.GetStatus())
				{
				case FileLoadRequest.Status.Complete:
					OnLoadComplete(m_rawData);
					break;
				case FileLoadRequest.Status.Loading:
					break;
				default:
					DebugLog.Msg("Error with file load");
					break;
				}
		    }
	    }

        enum State 
        {
            kUnitialized,
            kLoading,
            kLoaded,
        }

	    void LateUpdate()
	    {
		    // Bones are read for the current time before the clock advances, so the first loaded
		    // frame reads frame 0.
		    if (m_state == State.kLoaded) 
            {
			    UpdateBonePositions();

			    // The debug path steps exactly one frame per call. The normal path follows real
			    // time: for example, 0.5 s elapsed gives frame floor(0.5*60) = 30.
			    if (DEBUG_BAKED_SET_INPUT) 
                {
				    m_curFrameNum++;
				    m_curTime = (float)m_curFrameNum/60.0f;
			    }
			    else
			    {
				    m_curTime += Time.deltaTime;
				    m_curFrameNum = (uint)Mathf.FloorToInt(m_curTime*60.0f);
			    }
		    }
	    }

	    /// <summary>
	    /// Parses the header, including the frame count and frame offset table, through m_memBlock,
	    /// which wraps the array the load filled.
	    /// </summary>
	    void OnLoadComplete( byte[] readData )
	    {
		    m_headerData.Read(m_memBlock);
		    m_state = State.kLoaded;
	    }

	    public void LoadScene( string baseFilename ) 
	    {
	    }

	    public void AddObject( AnimatedSkeleton obj ) 
	    {
		    m_objectList.Add(obj);
	    }

	    void UpdateBonePositions()
	    {
		    // Example: a time of 0.105 s gives raw frame 6.3, so frame 6 is read and then frame 7
		    // with fraction 0.3. A fraction within 0.001 of a whole number reads just that one
		    // frame.
		    float flRawFrame = m_curTime*60.0f;
		    float flFractFrame = flRawFrame-Mathf.Floor(flRawFrame);

		    int baseFrame = Mathf.FloorToInt(flRawFrame);
		    int nextFrame = Mathf.CeilToInt(flRawFrame);

		    if (flFractFrame <= 0.001f)
		    {
			    UpdateBonePositionsForFrame( baseFrame );
		    } 
		    else if (flFractFrame >= 0.999f)
		    {
			    UpdateBonePositionsForFrame( nextFrame );
		    }
		    else
		    {
			    UpdateBonePositionsForFrame( baseFrame );
			    // The next frame is skipped when it lies past the last frame, so the final frame
			    // is read alone.
			    if (nextFrame < m_headerData.m_numFrames) 
			    {
				    UpdateBonePositionsForFrame2( nextFrame, flFractFrame );
			    }
		    }
	    }

	    void DebugBone( Vector3 translate, Quaternion rotate, int boneIdx)
	    {
		    if (DEBUG_BAKED_SET_INPUT == false) 
		    {
			    return;
		    }

		    m_file_data.WriteLine("Bone " + boneIdx.ToString());
		    m_file_data.WriteLine(string.Format("T {0:#0.00000},{1:#0.00000},{2:#0.00000}",translate.x,translate.y,translate.z));
		    m_file_data.WriteLine(string.Format("Q {0:#0.00000},{1:#0.00000},{2:#0.00000},{3:#0.00000}",rotate.x,rotate.y,rotate.z,rotate.w));
	    }

	    void DebugFrameStart( int frameNum, int numObjects )
	    {
		    if (DEBUG_BAKED_SET_INPUT == false) 
		    {
			    return;
		    }

		    // The writer is opened on the first debug frame and closed once playback runs past the
		    // last frame.
		    if (m_file_data == null) 
		    {
			    m_file_data = new StreamWriter("J:/tmp/BakedAnimIn.txt");
		    }
		    m_file_data.WriteLine(string.Format("Frame {0},  numObjects {1} ======================================================",frameNum, numObjects));
	    }

	    void UpdateBonePositionsForFrame( int frameNum )
	    {
		    // Past the end nothing is read, and this is also where the debug writer is closed.
		    if (frameNum >= m_headerData.m_numFrames) 
		    {
			    if (m_file_data != null) 
			    {
				    m_file_data.Close();
				    m_file_data = null;
			    }
			    return;
		    }

		    FrameEntry frameInfo = m_headerData.m_frameEntries[frameNum];
		    // Each frame's data starts at its offset in the header table and is read strictly in
		    // order: an object header, then for each object a bone header followed by its bones.
		    m_memBlock.Seek((int)frameInfo.m_offset,SeekOrigin.Begin);

		    m_objDataHeader.Read(m_memBlock);

		    DebugFrameStart(frameNum,(int)m_objDataHeader.numObjects);
		    Vector3 boneTrans = Vector3.zero;
		    Quaternion boneQuat = Quaternion.identity;

		    for (int objIdx=0; objIdx<(int)m_objDataHeader.numObjects; objIdx++) 
		    {
			    // At least numObjects objects must be registered, because the list is indexed by
			    // the file's object index.
			    AnimatedSkeleton obj = m_objectList[objIdx];

			    m_boneDataHeader.Read(m_memBlock);
			    // The bone count comes from the block size: for example, m_size 124 gives
			    // (124-4)/12 = 10 bones.
			    int numBones = (m_boneDataHeader.m_size-4)/12;
			    for (int boneIdx=0; boneIdx<numBones; boneIdx++) 
			    {
				    m_boneDataHeader.ReadTranslate(ref boneTrans,m_memBlock);
				    m_boneDataHeader.ReadRotate(ref boneQuat,m_memBlock);

				    DebugBone(boneTrans,boneQuat,boneIdx);
			    }
		    }
	    }

	    /// <summary>
	    /// Walks the next frame in the same layout. Callers pass only a frame below the frame
	    /// count, so it has no end check of its own.
	    /// </summary>
	    void UpdateBonePositionsForFrame2( int frameNum, float fraction )
	    {
		    FrameEntry frameInfo = m_headerData.m_frameEntries[frameNum];
		    m_memBlock.Seek((int)frameInfo.m_offset,SeekOrigin.Begin);

		    m_objDataHeader.Read(m_memBlock);

		    Vector3 boneTrans = Vector3.zero;
		    Quaternion boneQuat = Quaternion.identity;

		    for (int objIdx=0; objIdx<(int)m_objDataHeader.numObjects; objIdx++) 
		    {
			    AnimatedSkeleton obj = m_objectList[objIdx];

			    m_boneDataHeader.Read(m_memBlock);
			    int numBones = (m_boneDataHeader.m_size-4)/12;
			    for (int boneIdx=0; boneIdx<numBones; boneIdx++) 
			    {
				    m_boneDataHeader.ReadTranslate(ref boneTrans,m_memBlock);
				    m_boneDataHeader.ReadRotate(ref boneQuat,m_memBlock);
			    }
		    }
	    }

	    /// <summary>
	    /// A size of zero or less logs an error and leaves the state untouched. Otherwise the
	    /// buffer, reader and clock are replaced or reset and the load starts.
	    /// </summary>
	    public void ActivateSequence( string baseFilename ) 
	    {
		    int size = (int)m_file.GetFileSize(baseFilename);
		    if (size <= 0) 
		    {
			    DebugLog.ErrorMsg("Error opening file " + baseFilename);
			    return;
		    }

		    m_rawData = new byte[size];
		    m_memBlock = new MemoryBlockReader(m_rawData);
		    m_fileRequest.Load(m_file,baseFilename,0,size,m_rawData);
		    m_curFrameNum = 0;
		    m_curTime = 0.0f;
		    m_state = State.kLoading;
	    }
    }
}
