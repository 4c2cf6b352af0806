// Names under which the animation-data scripts call classes that stand in src/ under another name.

// The sample classes of ALDELIX/_1B7FBCEAF.cs that the keyed tracks hold.
global using T_AC267A21 = ALDELIX.Vector3Sample;
global using T_1426AD0C = ALDELIX.Vector3Sample;
global using T_2666526C = ALDELIX.FloatSample;
global using T_DBF67E56 = Blending.BlendUtilities;

// Character performance data: the viseme set, its animation asset, the rig holding the mouth root and the
// animation entry the mouth animator weights.
global using VisemeSet = ALRALIA.T_A12C79C4;
global using AnimInfo = Blackboard.AnimationTrack;
global using ActorAnimation = ALRALIA.T_8F32748D;
global using CharacterRig = T_FBE2EFC2;

// Baked animation: the writer, the chunk streamer and the skeleton under the names their callers use, the
// parts of the baked file (BakedFileData.cs) as the test streamer names them, and the async file loader.
global using T_34C28110 = _18B699770.AnimationBaker;
global using AnimationBaker = _18B699770.AnimationBaker;
global using StreamedAnimationPlayer = _18B699770.BakedAnimStreamer;
global using AnimatedSkeleton = T_FBE2EFC2;
global using MemoryBlockReader = BinaryBufferReader;
global using BakedAnimHeader = _18B699770.AnimSequenceFileHeader;
global using ObjectDataHeader = _18B699770.BakedFrame;
global using BoneDataHeader = _18B699770.BakedObjectData;
global using FrameEntry = _18B699770.FrameEntry;
global using T_FCDC1F18 = _18B699770.ChunkEntry;
global using T_A667289F = AnimationBaking.FileLoadRequest;
global using T_D20FB1BE = AnimationBaking.BakedAnimFile;
global using T_38770746 = AnimationBaking.IBakedAnimSource;
