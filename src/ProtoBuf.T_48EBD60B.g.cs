using System;
// These setters are the other half of T_E1035FC4. The aliases name the classes that its reader
// creates under each id of the switches below.
using ProtoSerializer = T_E1035FC4;
using ProtoBuffer = GALVALOR.T_D5BEB1FC;
using TimelineDurationEvent = BRAROTOR.T_7EEB648C;
using CameraTransitionEvent = ALRALIA.T_54CA09FB;
using CameraShakeEvent = ALRALIA.T_572354F6;
using CameraHandheldEvent = ALRALIA.T_6EDAA2CA;
using LightInstance = ALRALIA.T_933DDD42;
using ActorInstance = ALRALIA.T_FD77464D;
using SoundEventBase = ALRALIA.T_F4836FF5;
using ActorLookatEvent = ALRALIA.T_42CF4D9A;
using AnimationEvent = ALRALIA.T_90901777;
using CameraLookAtEvent = ALRALIA.T_2AFDDAA6;
using DialogEvent = ALRALIA.T_6C80F463;
using EmotionEvent = ALRALIA.T_2188093C;
using ParticleSystemEvent = ALRALIA.T_EA2BF618;
using PointAtEvent = ALRALIA.T_7875334A;
using ScriptPropertyEvent = ALRALIA.T_49982C9;
using WrinkleEvent = ALRALIA.FaceWrinkleProperties;
using AisacEvent = TVR.T_FAD775F2;
using LoopingEnvironmentControl = ALRALIA.T_443419F3;
using LightIntensityEvent = ALRALIA.T_EE0D8DE;

public partial class T_E1035FC4
{
        
    /// <summary>
    /// Deserializes a serialized byte array to a new object.
    /// </summary>
    /// <param name="source">Byte array to deserialize from</param>
    /// <returns>object deserialized from the data, or null if the data is not protobuffer data</returns>
    public static object DeserializeFromBytes (byte[] source)
    {
        
        ProtoBuffer buffer = new ProtoBuffer (source); 
        
        
        if (!buffer.isValid) {
            Log.ErrorMsg ("Error, attempting to deserialize something that isn't protobuffer data");
            return null;
        }

		object rootObject = ReadObject (buffer, true, null); 

        return rootObject;
    }
    
    public static void SetAttributeBool (object obj, uint typeId, int tag, bool value)
    {
        switch (typeId) {
            
            case 17:
                ProtoSerializer.SetAttributeBool_DataEditor_SceneObject (obj as SceneObject, tag, value);
            break;
            
            case 138:
                ProtoSerializer.SetAttributeBool_PrototyperData_CameraInstance (obj as CameraInstance, tag, value);
            break;
            
            case 141:
                ProtoSerializer.SetAttributeBool_PrototyperData_CameraHandheldEvent (obj as CameraHandheldEvent, tag, value);
            break;
            
            case 156:
                ProtoSerializer.SetAttributeBool_PrototyperData_ActorInstance (obj as ActorInstance, tag, value);
            break;
            
            case 188:
                ProtoSerializer.SetAttributeBool_PrototyperData_ActorLookatEvent (obj as ActorLookatEvent, tag, value);
            break;
            
            case 193:
                ProtoSerializer.SetAttributeBool_PrototyperData_DialogEvent (obj as DialogEvent, tag, value);
            break;
            
            case 198:
                ProtoSerializer.SetAttributeBool_PrototyperData_ParticleSystemEvent (obj as ParticleSystemEvent, tag, value);
            break;
            
            default:
                Log.WarningMsg ("Unknown Class or Property");
            break;
        }          
    }
    
    public static void SetAttributeUInt (object obj, uint typeId, int tag, uint value)
    {
        switch (typeId) {
            default:
                Log.WarningMsg ("Unknown Class or Property");
            break;
        }          
    }
    
    public static void SetAttributeInt (object obj, uint typeId, int tag, int value)
    {
        switch (typeId) {
            
            case 138:
                ProtoSerializer.SetAttributeInt_PrototyperData_CameraInstance (obj as CameraInstance, tag, value);
            break;
            
            case 140:
                ProtoSerializer.SetAttributeInt_PrototyperData_CameraShakeEvent (obj as CameraShakeEvent, tag, value);
            break;
            
            case 200:
                ProtoSerializer.SetAttributeInt_PrototyperData_ScriptPropertyEvent (obj as ScriptPropertyEvent, tag, value);
            break;
            
            default:
                Log.WarningMsg ("Unknown Class or Property");
            break;
        }          
    }
    
    public static void SetAttributeFloat (object obj, uint typeId, int tag, float value)
    {
        switch (typeId) {
            
            case 45:
                ProtoSerializer.SetAttributeFloat_DataEditor_TimelineDurationEvent (obj as TimelineDurationEvent, tag, value);
            break;
            
            case 138:
                ProtoSerializer.SetAttributeFloat_PrototyperData_CameraInstance (obj as CameraInstance, tag, value);
            break;
            
            case 139:
                ProtoSerializer.SetAttributeFloat_PrototyperData_CameraTransitionEvent (obj as CameraTransitionEvent, tag, value);
            break;
            
            case 140:
                ProtoSerializer.SetAttributeFloat_PrototyperData_CameraShakeEvent (obj as CameraShakeEvent, tag, value);
            break;
            
            case 141:
                ProtoSerializer.SetAttributeFloat_PrototyperData_CameraHandheldEvent (obj as CameraHandheldEvent, tag, value);
            break;
            
            case 153:
                ProtoSerializer.SetAttributeFloat_PrototyperData_LightInstance (obj as LightInstance, tag, value);
            break;
            
            case 156:
                ProtoSerializer.SetAttributeFloat_PrototyperData_ActorInstance (obj as ActorInstance, tag, value);
            break;
            
            case 185:
                ProtoSerializer.SetAttributeFloat_PrototyperData_SoundEventBase (obj as SoundEventBase, tag, value);
            break;
            
            case 188:
                ProtoSerializer.SetAttributeFloat_PrototyperData_ActorLookatEvent (obj as ActorLookatEvent, tag, value);
            break;
            
            case 189:
                ProtoSerializer.SetAttributeFloat_PrototyperData_AnimationEvent (obj as AnimationEvent, tag, value);
            break;
            
            case 193:
                ProtoSerializer.SetAttributeFloat_PrototyperData_DialogEvent (obj as DialogEvent, tag, value);
            break;
            
            case 194:
                ProtoSerializer.SetAttributeFloat_PrototyperData_EmotionEvent (obj as EmotionEvent, tag, value);
            break;
            
            case 200:
                ProtoSerializer.SetAttributeFloat_PrototyperData_ScriptPropertyEvent (obj as ScriptPropertyEvent, tag, value);
            break;
            
            case 250:
                ProtoSerializer.SetAttributeFloat_PrototyperData_WrinkleEvent (obj as WrinkleEvent, tag, value);
            break;
            
            case 255:
                ProtoSerializer.SetAttributeFloat_PrototyperData_AisacEvent (obj as AisacEvent, tag, value);
            break;
            
            case 258:
                ProtoSerializer.SetAttributeFloat_PrototyperData_LoopingEnvironmentControl (obj as LoopingEnvironmentControl, tag, value);
            break;
            
            case 306:
                ProtoSerializer.SetAttributeFloat_PrototyperData_LightIntensityEvent (obj as LightIntensityEvent, tag, value);
            break;
            
            default:
                Log.WarningMsg ("Unknown Class or Property");
            break;
        }          
    }
    
    public static void SetAttributeColor32 (object obj, uint typeId, int tag, UnityEngine.Color32 value)
    {
        switch (typeId) {
            
            case 138:
                ProtoSerializer.SetAttributeColor32_PrototyperData_CameraInstance (obj as CameraInstance, tag, value);
            break;
            
            case 153:
                ProtoSerializer.SetAttributeColor32_PrototyperData_LightInstance (obj as LightInstance, tag, value);
            break;
            
            case 200:
                ProtoSerializer.SetAttributeColor32_PrototyperData_ScriptPropertyEvent (obj as ScriptPropertyEvent, tag, value);
            break;
            
            default:
                Log.WarningMsg ("Unknown Class or Property");
            break;
        }          
    }
    
    public static void SetAttributeVector3 (object obj, uint typeId, int tag, UnityEngine.Vector3 value)
    {
        switch (typeId) {
            
            case 17:
                ProtoSerializer.SetAttributeVector3_DataEditor_SceneObject (obj as SceneObject, tag, value);
            break;
            
            case 138:
                ProtoSerializer.SetAttributeVector3_PrototyperData_CameraInstance (obj as CameraInstance, tag, value);
            break;
            
            case 141:
                ProtoSerializer.SetAttributeVector3_PrototyperData_CameraHandheldEvent (obj as CameraHandheldEvent, tag, value);
            break;
            
            case 188:
                ProtoSerializer.SetAttributeVector3_PrototyperData_ActorLookatEvent (obj as ActorLookatEvent, tag, value);
            break;
            
            case 190:
                ProtoSerializer.SetAttributeVector3_PrototyperData_CameraLookAtEvent (obj as CameraLookAtEvent, tag, value);
            break;
            
            case 199:
                ProtoSerializer.SetAttributeVector3_PrototyperData_PointAtEvent (obj as PointAtEvent, tag, value);
            break;
            
            default:
                Log.WarningMsg ("Unknown Class or Property");
            break;
        }          
    }
    
    public static void SetAttributeQuaternion (object obj, uint typeId, int tag, UnityEngine.Quaternion value)
    {
        switch (typeId) {
            
            case 17:
                ProtoSerializer.SetAttributeQuaternion_DataEditor_SceneObject (obj as SceneObject, tag, value);
            break;
            
            default:
                Log.WarningMsg ("Unknown Class or Property");
            break;
        }          
    }
    
    #region SetAttribute Methods
    public static void SetAttributeBool_DataEditor_SceneObject (SceneObject obj, int tag, bool value)
    {
        
        switch (tag) {
            
            
            case 4:
                obj.active = value;
            break;
        }
    }
    
    public static void SetAttributeBool_PrototyperData_CameraInstance (CameraInstance obj, int tag, bool value)
    {
        
        switch (tag) {
            
            
            case 3:
                obj.useDepthOfField = value;
            break;
            
            case 8:
                obj.nearBlur = value;
            break;
            
            case 10:
                obj.renderBeforeAlpha = value;
            break;
            
            case 19:
                obj.useCustomVignette = value;
            break;
            
            case 24:
                obj.useCustomGlobalFog = value;
            break;
            
            case 40:
                obj.useColorStrokes = value;
            break;
        }
    }
    
    public static void SetAttributeBool_PrototyperData_CameraHandheldEvent (CameraHandheldEvent obj, int tag, bool value)
    {
        
        switch (tag) {
            
            
            case 5:
                obj.randomizeShake = value;
            break;
        }
    }
    
    public static void SetAttributeBool_PrototyperData_ActorInstance (ActorInstance obj, int tag, bool value)
    {
        
        switch (tag) {
            
            
            case 7:
                obj.enableDart = value;
            break;
            
            case 8:
                obj.enableBlink = value;
            break;
        }
    }
    
    public static void SetAttributeBool_PrototyperData_ActorLookatEvent (ActorLookatEvent obj, int tag, bool value)
    {
        
        switch (tag) {
            
            
            case 12:
                obj.isSelected = value;
            break;
            
            case 15:
                obj.offsetGizmo = value;
            break;
            
            case 16:
                obj.eyeOffsetGizmo = value;
            break;
        }
    }
    
    public static void SetAttributeBool_PrototyperData_DialogEvent (DialogEvent obj, int tag, bool value)
    {
        
        switch (tag) {
            
            
            case 8:
                obj.UseSubtitles = value;
            break;
        }
    }
    
    public static void SetAttributeBool_PrototyperData_ParticleSystemEvent (ParticleSystemEvent obj, int tag, bool value)
    {
        
        switch (tag) {
            
            
            case 7:
                obj.emitEnabled = value;
            break;
        }
    }
    
    public static void SetAttributeInt_PrototyperData_CameraInstance (CameraInstance obj, int tag, int value)
    {
        
        switch (tag) {
            
            
            case 39:
                obj.kernelSize = value;
            break;
        }
    }
    
    public static void SetAttributeInt_PrototyperData_CameraShakeEvent (CameraShakeEvent obj, int tag, int value)
    {
        
        switch (tag) {
            
            
            case 2:
                obj.timesPerSecond = value;
            break;
        }
    }
    
    public static void SetAttributeInt_PrototyperData_ScriptPropertyEvent (ScriptPropertyEvent obj, int tag, int value)
    {
        
        switch (tag) {
            
            
            case 6:
                obj.IntValue = value;
            break;
        }
    }
    
    public static void SetAttributeFloat_DataEditor_TimelineDurationEvent (TimelineDurationEvent obj, int tag, float value)
    {
        
        switch (tag) {
            
            
            case 4:
                obj.crossFade = value;
            break;
            
            case 6:
                obj.blend = value;
            break;
        }
    }
    
    public static void SetAttributeFloat_PrototyperData_CameraInstance (CameraInstance obj, int tag, float value)
    {
        
        switch (tag) {
            
            
            case 2:
                obj.focalLength = value;
            break;
            
            case 4:
                obj.focalDistance = value;
            break;
            
            case 5:
                obj.focalSize = value;
            break;
            
            case 6:
                obj.aperture = value;
            break;
            
            case 7:
                obj.maxBlurDistance = value;
            break;
            
            case 9:
                obj.nearBlurOverlapSize = value;
            break;
            
            case 11:
                obj.colorCorrectionFalloffStart = value;
            break;
            
            case 12:
                obj.colorCorrectionFalloffWidth = value;
            break;
            
            case 13:
                obj.colorCorrectionWeight = value;
            break;
            
            case 20:
                obj.vignetting = value;
            break;
            
            case 21:
                obj.blurredCorners = value;
            break;
            
            case 22:
                obj.blurDistance = value;
            break;
            
            case 23:
                obj.chromaticAberration = value;
            break;
            
            case 26:
                obj.globalFogMinDistance = value;
            break;
            
            case 27:
                obj.globalFogMaxDistance = value;
            break;
            
            case 38:
                obj.dofFocalLength = value;
            break;
            
            case 47:
                obj.smoothness = value;
            break;
        }
    }
    
    public static void SetAttributeFloat_PrototyperData_CameraTransitionEvent (CameraTransitionEvent obj, int tag, float value)
    {
        
        switch (tag) {
            
            
            case 2:
                obj.fadeValue = value;
            break;
        }
    }
    
    public static void SetAttributeFloat_PrototyperData_CameraShakeEvent (CameraShakeEvent obj, int tag, float value)
    {
        
        switch (tag) {
            
            
            case 1:
                obj.magnitude = value;
            break;
            
            case 3:
                obj.xMagnitude = value;
            break;
            
            case 4:
                obj.zMagnitude = value;
            break;
            
            case 5:
                obj.yMagnitude = value;
            break;
        }
    }
    
    public static void SetAttributeFloat_PrototyperData_CameraHandheldEvent (CameraHandheldEvent obj, int tag, float value)
    {
        
        switch (tag) {
            
            
            case 1:
                obj.positionShakeSpeed = value;
            break;
            
            case 3:
                obj.rotationShakeSpeed = value;
            break;
        }
    }
    
    public static void SetAttributeFloat_PrototyperData_LightInstance (LightInstance obj, int tag, float value)
    {
        
        switch (tag) {
            
            
            case 1:
                obj.range = value;
            break;
            
            case 4:
                obj.intensity = value;
            break;
            
            case 5:
                obj.angle = value;
            break;
            
            case 8:
                obj.shadowStrength = value;
            break;
            
            case 9:
                obj.shadowBias = value;
            break;
        }
    }
    
    public static void SetAttributeFloat_PrototyperData_ActorInstance (ActorInstance obj, int tag, float value)
    {
        
        switch (tag) {
            
            
            case 4:
                obj.blinkMinTime = value;
            break;
            
            case 5:
                obj.blinkMaxTime = value;
            break;
            
            case 6:
                obj.eyeNervousness = value;
            break;
        }
    }
    
    public static void SetAttributeFloat_PrototyperData_SoundEventBase (SoundEventBase obj, int tag, float value)
    {
        
        switch (tag) {
            
            
            case 2:
                obj.volume = value;
            break;
            
            case 3:
                obj.pitch = value;
            break;
            
            case 4:
                obj.pan = value;
            break;
            
            case 8:
                obj.aisacValue = value;
            break;
        }
    }
    
    public static void SetAttributeFloat_PrototyperData_ActorLookatEvent (ActorLookatEvent obj, int tag, float value)
    {
        
        switch (tag) {
            
            
            case 7:
                obj.overallWeight = value;
            break;
            
            case 8:
                obj.bodyWeight = value;
            break;
            
            case 9:
                obj.headWeight = value;
            break;
            
            case 10:
                obj.eyesWeight = value;
            break;
            
            case 11:
                obj.clampWeightEyes = value;
            break;
        }
    }
    
    public static void SetAttributeFloat_PrototyperData_AnimationEvent (AnimationEvent obj, int tag, float value)
    {
        
        switch (tag) {
            
            
            case 2:
                obj.blend = value;
            break;
        }
    }
    
    public static void SetAttributeFloat_PrototyperData_DialogEvent (DialogEvent obj, int tag, float value)
    {
        
        switch (tag) {
            
            
            case 1:
                obj.strength = value;
            break;
        }
    }
    
    public static void SetAttributeFloat_PrototyperData_EmotionEvent (EmotionEvent obj, int tag, float value)
    {
        
        switch (tag) {
            
            
            case 1:
                obj.strength = value;
            break;
        }
    }
    
    public static void SetAttributeFloat_PrototyperData_ScriptPropertyEvent (ScriptPropertyEvent obj, int tag, float value)
    {
        
        switch (tag) {
            
            
            case 4:
                obj.FloatValue = value;
            break;
        }
    }
    
    public static void SetAttributeFloat_PrototyperData_WrinkleEvent (WrinkleEvent obj, int tag, float value)
    {
        
        switch (tag) {
            
            
            case 1:
                obj.WrinkleWeight0 = value;
            break;
            
            case 2:
                obj.WrinkleWeight1 = value;
            break;
            
            case 3:
                obj.WrinkleWeight2 = value;
            break;
            
            case 4:
                obj.WrinkleWeight3 = value;
            break;
            
            case 5:
                obj.WrinkleWeight4 = value;
            break;
            
            case 6:
                obj.WrinkleWeight5 = value;
            break;
            
            case 7:
                obj.WrinkleWeight6 = value;
            break;
            
            case 8:
                obj.WrinkleWeight7 = value;
            break;
        }
    }
    
    public static void SetAttributeFloat_PrototyperData_AisacEvent (AisacEvent obj, int tag, float value)
    {
        
        switch (tag) {
            
            
            case 4:
                obj.aisacValue = value;
            break;
        }
    }
    
    public static void SetAttributeFloat_PrototyperData_LoopingEnvironmentControl (LoopingEnvironmentControl obj, int tag, float value)
    {
        
        switch (tag) {
            
            
            case 1:
                obj.normalizedTime = value;
            break;
        }
    }
    
    public static void SetAttributeFloat_PrototyperData_LightIntensityEvent (LightIntensityEvent obj, int tag, float value)
    {
        
        switch (tag) {
            
            
            case 1:
                obj.intensity = value;
            break;
        }
    }
    
    public static void SetAttributeColor32_PrototyperData_CameraInstance (CameraInstance obj, int tag, UnityEngine.Color32 value)
    {
        
        switch (tag) {
            
            
            case 25:
                obj.globalFogColor = value;
            break;
            
            case 43:
                obj.colorStroke0Color = value;
            break;
            
            case 46:
                obj.colorStroke1Color = value;
            break;
        }
    }
    
    public static void SetAttributeColor32_PrototyperData_LightInstance (LightInstance obj, int tag, UnityEngine.Color32 value)
    {
        
        switch (tag) {
            
            
            case 2:
                obj.color = value;
            break;
        }
    }
    
    public static void SetAttributeColor32_PrototyperData_ScriptPropertyEvent (ScriptPropertyEvent obj, int tag, UnityEngine.Color32 value)
    {
        
        switch (tag) {
            
            
            case 5:
                obj.ColorValue = value;
            break;
        }
    }
    
    public static void SetAttributeVector3_DataEditor_SceneObject (SceneObject obj, int tag, UnityEngine.Vector3 value)
    {
        
        switch (tag) {
            
            
            case 1:
                obj.localPosition = value;
            break;
            
            case 3:
                obj.localScale = value;
            break;
        }
    }
    
    public static void SetAttributeVector3_PrototyperData_CameraInstance (CameraInstance obj, int tag, UnityEngine.Vector3 value)
    {
        
        switch (tag) {
            
            
            case 1:
                obj.orbitPosition = value;
            break;
            
            case 48:
                obj.colorStroke0Position = value;
            break;
            
            case 49:
                obj.colorStroke0Size = value;
            break;
            
            case 50:
                obj.colorStroke1Position = value;
            break;
            
            case 51:
                obj.colorStroke1Size = value;
            break;
        }
    }
    
    public static void SetAttributeVector3_PrototyperData_CameraHandheldEvent (CameraHandheldEvent obj, int tag, UnityEngine.Vector3 value)
    {
        
        switch (tag) {
            
            
            case 2:
                obj.positionShakeMagnitude = value;
            break;
            
            case 4:
                obj.rotationShakeMagnitude = value;
            break;
        }
    }
    
    public static void SetAttributeVector3_PrototyperData_ActorLookatEvent (ActorLookatEvent obj, int tag, UnityEngine.Vector3 value)
    {
        
        switch (tag) {
            
            
            case 3:
                obj.offset = value;
            break;
            
            case 6:
                obj.eyesOffset = value;
            break;
        }
    }
    
    public static void SetAttributeVector3_PrototyperData_CameraLookAtEvent (CameraLookAtEvent obj, int tag, UnityEngine.Vector3 value)
    {
        
        switch (tag) {
            
            
            case 2:
                obj.offset = value;
            break;
        }
    }
    
    public static void SetAttributeVector3_PrototyperData_PointAtEvent (PointAtEvent obj, int tag, UnityEngine.Vector3 value)
    {
        
        switch (tag) {
            
            
            case 3:
                obj.offset = value;
            break;
        }
    }
    
    public static void SetAttributeQuaternion_DataEditor_SceneObject (SceneObject obj, int tag, UnityEngine.Quaternion value)
    {
        
        switch (tag) {
            
            
            case 2:
                obj.localRotation = value;
            break;
        }
    }
    #endregion
}
