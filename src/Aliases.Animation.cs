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
global using T_34C28110 = AnimationBaking.AnimationBaker;
global using AnimationBaker = AnimationBaking.AnimationBaker;
global using StreamedAnimationPlayer = AnimationBaking.BakedAnimStreamer;
global using AnimatedSkeleton = T_FBE2EFC2;
global using MemoryBlockReader = BinaryBufferReader;
global using BakedAnimHeader = AnimationBaking.AnimSequenceFileHeader;
global using ObjectDataHeader = AnimationBaking.BakedFrame;
global using BoneDataHeader = AnimationBaking.BakedObjectData;
global using FrameEntry = AnimationBaking.FrameEntry;
global using T_FCDC1F18 = AnimationBaking.ChunkEntry;
global using T_A667289F = AnimationBaking.FileLoadRequest;
global using T_D20FB1BE = AnimationBaking.BakedAnimFile;
global using T_38770746 = AnimationBaking.IBakedAnimSource;
