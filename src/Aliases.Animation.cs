// Names under which the animation-data scripts call classes that stand in src/ under another name.

// The sample classes of ALDELIX/_1B7FBCEAF.cs that the keyed tracks hold.
global using T_AC267A21 = ALDELIX.Vector3Sample;
global using T_1426AD0C = ALDELIX.Vector3Sample;
global using T_2666526C = ALDELIX.FloatSample;
global using T_DBF67E56 = Blending.BlendUtilities;

// Character performance data: the viseme set, its animation asset and the rig holding the mouth root.
global using VisemeSet = ALRALIA.T_A12C79C4;
global using ActorAnimation = ALRALIA.T_8F32748D;
global using CharacterRig = T_FBE2EFC2;
