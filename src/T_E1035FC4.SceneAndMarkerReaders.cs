/*
 * Fills objects that already exist from a tagged binary field stream, with one static reader per
 * object type and all readers following the same pattern. Each reader loops over field headers
 * from the shared reader pr, stores each field id it knows into the matching member of obj, and
 * skips the other field ids by wire type. A header with field id 0 ends the loop. The reader then
 * reads a class id and either passes the same obj and pr to the reader for the expected parent id,
 * or logs a warning and hands both to ReadPropertiesFallback. Because obj and pr travel down the
 * chain, a type's own fields are read first, and whatever follows in the stream is left to its
 * parent's reader. Some full chains appear here, such as _19553998 to _1B06B2FB7 to _17E9D42F5.
 */
using UnityEngine;

public partial class T_E1035FC4
{
    #region Deserializer
    /// <summary>
    /// Reads fields 1 and 2 of T_54CA09FB, then expects parent class id 45 and continues with
    /// _1A29051CC. The for(;;) loop has no exit other than the returns inside case 0, so reading
    /// goes on header after header until the reader reports field id 0.
    /// </summary>
    static void _1FF493044(ALRALIA.T_54CA09FB obj, GALVALOR.T_D5BEB1FC pr)
    {
        for (;;)
        {
            int field_id;
            GALVALOR.WireType wt;
            // ReadHeaderOrZero fills both out values. field_id chooses the case, and wt is kept
            // for the default branch and for readers that take it, such as ReadBool and ReadInt32.
            pr.ReadHeaderOrZero(out field_id, out wt);
            switch (field_id)
            {
            case 1:
                // This is a direct cast, not an as cast, so unlike the reference fields it cannot
                // quietly produce null. Whatever ReadObject returns must convert to Color32.
                obj.fadeColor = (UnityEngine.Color32)(T_E1035FC4.ReadObject(pr, true, null));
                break;
            case 2:
                obj.fadeValue = pr.ReadFloat();
                break;
            // Field id 0 is not a data field but the switch to the parent part. The value after it
            // is a class id, read as a variable-length unsigned number and converted to uint.
            case 0: // there is a parent
                uint clsid=(uint)pr.ReadVarUInt();
                // On a mismatch, the fallback receives the unexpected id together with the same
                // obj, and the method returns without calling _1A29051CC. The expected parent
                // reader runs only when the id is exactly 45.
                if (clsid != 45)
                {
                    // data has a different class than the current one
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
                    T_E1035FC4.ReadPropertiesFallback(pr, obj, clsid);
                    return;
                }
                // The return after the parent call ends this reader. Any data after the id belongs
                // to whatever _1A29051CC reads from pr.
                T_E1035FC4._1A29051CC(obj, pr);
                return;
            default:
                // Field ids without a case are skipped using the wire type, so data that carries
                // extra fields still loads. For this type, every id other than 0, 1 and 2 lands
                // here. If an id repeats, each occurrence is assigned in turn and the last one
                // wins.
                pr.SkipProperty(wt);
                break;
            }
        } // continue pb.ReadHeaderOrZero
    
    
    
    } // func
    /// <summary>
    /// Reads five numeric fields of T_572354F6 in whatever order they appear. Ids 3, 4 and 5 map to
    /// x, z and y, so the wire order is not x, y, z. It shares parent id 45 and the parent reader
    /// _1A29051CC with _1FF493044 and _122DD5D60.
    /// </summary>
    static void _1BE04F907(ALRALIA.T_572354F6 obj, GALVALOR.T_D5BEB1FC pr)
    {
        for (;;)
        {
            int field_id;
            GALVALOR.WireType wt;
            pr.ReadHeaderOrZero(out field_id, out wt);
            switch (field_id)
            {
            case 1:
                obj.magnitude = pr.ReadFloat();
                break;
            case 2:
                // timesPerSecond is stored as read with no range check, so a zero or negative
                // count passes through unchanged.
                obj.timesPerSecond = pr.ReadInt32(wt);
                break;
            case 3:
                obj.xMagnitude = pr.ReadFloat();
                break;
            case 4:
                obj.zMagnitude = pr.ReadFloat();
                break;
            case 5:
                obj.yMagnitude = pr.ReadFloat();
                break;
            case 0: // there is a parent
                uint clsid=(uint)pr.ReadVarUInt();
                if (clsid != 45)
                {
                    // data has a different class than the current one
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
                    T_E1035FC4.ReadPropertiesFallback(pr, obj, clsid);
                    return;
                }
                T_E1035FC4._1A29051CC(obj, pr);
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        } // continue pb.ReadHeaderOrZero
    
    
    
    } // func
    /// <summary>
    /// Reads shake speeds, two Vector3 magnitudes and a randomize flag for T_6EDAA2CA, then follows
    /// the same parent id 45 path as the two readers above.
    /// </summary>
    static void _1B94AB181(ALRALIA.T_6EDAA2CA obj, GALVALOR.T_D5BEB1FC pr)
    {
        for (;;)
        {
            int field_id;
            GALVALOR.WireType wt;
            pr.ReadHeaderOrZero(out field_id, out wt);
            switch (field_id)
            {
            case 1:
                obj.positionShakeSpeed = pr.ReadFloat();
                break;
            case 2:
                // The Vector3 comes through the general ReadObject path rather than a typed
                // reader. Every ReadObject call in this class passes true and null as its last two
                // arguments.
                obj.positionShakeMagnitude = (UnityEngine.Vector3)(T_E1035FC4.ReadObject(pr, true, null));
                break;
            case 3:
                obj.rotationShakeSpeed = pr.ReadFloat();
                break;
            case 4:
                obj.rotationShakeMagnitude = (UnityEngine.Vector3)(T_E1035FC4.ReadObject(pr, true, null));
                break;
            case 5:
                // ReadBool is given the header's wire type, unlike ReadFloat and ReadString, which
                // are called with pr alone.
                obj.randomizeShake = pr.ReadBool(wt);
                break;
            case 0: // there is a parent
                uint clsid=(uint)pr.ReadVarUInt();
                if (clsid != 45)
                {
                    // data has a different class than the current one
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
                    T_E1035FC4.ReadPropertiesFallback(pr, obj, clsid);
                    return;
                }
                T_E1035FC4._1A29051CC(obj, pr);
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        } // continue pb.ReadHeaderOrZero
    
    
    
    } // func
    /// <summary>
    /// Reads one bool and seven floats for T_79119908, then expects parent id 17 and calls
    /// _1BBD66466. _186DF68AB, _1B53236C9 and _1F95C1266 use the same parent id and reader.
    /// </summary>
    static void _18DC33C4B(ALRALIA.T_79119908 obj, GALVALOR.T_D5BEB1FC pr)
    {
        for (;;)
        {
            int field_id;
            GALVALOR.WireType wt;
            pr.ReadHeaderOrZero(out field_id, out wt);
            switch (field_id)
            {
            case 1:
                obj.showOrbitObject = pr.ReadBool(wt);
                break;
            case 2:
                obj.zoomSpeed = pr.ReadFloat();
                break;
            case 3:
                obj.moveSpeed = pr.ReadFloat();
                break;
            case 4:
                obj.rotateSpeed = pr.ReadFloat();
                break;
            case 5:
                obj.orbitSpeed = pr.ReadFloat();
                break;
            case 6:
                obj.slowMoveMod = pr.ReadFloat();
                break;
            case 7:
                obj.planarMod = pr.ReadFloat();
                break;
            case 8:
                // None of these speed or scale floats is range-checked here. A zero or negative
                // value from the stream is kept exactly as read.
                obj.distSensitivityScalar = pr.ReadFloat();
                break;
            case 0: // there is a parent
                uint clsid=(uint)pr.ReadVarUInt();
                if (clsid != 17)
                {
                    // data has a different class than the current one
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.SceneObject has a different parent than the data description. This may cause problems");
                    T_E1035FC4.ReadPropertiesFallback(pr, obj, clsid);
                    return;
                }
                T_E1035FC4._1BBD66466(obj, pr);
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        } // continue pb.ReadHeaderOrZero
    
    
    
    } // func
    /// <summary>
    /// T_91B65A8C has no fields of its own in this format. Any header before id 0 goes to the
    /// default branch, and id 0 leads to the same parent check that readers with fields use.
    /// </summary>
    static void _186DF68AB(ALRALIA.T_91B65A8C obj, GALVALOR.T_D5BEB1FC pr)
    {
        for (;;)
        {
            int field_id;
            GALVALOR.WireType wt;
            pr.ReadHeaderOrZero(out field_id, out wt);
            switch (field_id)
            {
            case 0: // there is a parent
                uint clsid=(uint)pr.ReadVarUInt();
                if (clsid != 17)
                {
                    // data has a different class than the current one
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.SceneObject has a different parent than the data description. This may cause problems");
                    T_E1035FC4.ReadPropertiesFallback(pr, obj, clsid);
                    return;
                }
                // Here the parent reader is called without the class prefix, but it is the same
                // static method that the other readers call as T_E1035FC4._1BBD66466.
                _1BBD66466(obj, pr);
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        } // continue pb.ReadHeaderOrZero
        
    } // func
    /// <summary>
    /// Reads a camera reference and a listener mode for T_934A6E80, then expects parent id 59 and
    /// calls _1CD37550D. _19C455A02 also uses it as the parent reader for T_FAE28767, so it runs
    /// for those objects after their own fields.
    /// </summary>
    static void _1E66EC345(ALRALIA.T_934A6E80 obj, GALVALOR.T_D5BEB1FC pr)
    {
        for (;;)
        {
            int field_id;
            GALVALOR.WireType wt;
            pr.ReadHeaderOrZero(out field_id, out wt);
            switch (field_id)
            {
            case 1:
                // The result passes through as, so a referenced object of another type is stored
                // as null instead of throwing. The field name is passed as a string literal, so
                // renaming the field does not change what is passed.
                obj.cam = pr.ReadPointer(typeof(ALRALIA.T_934A6E80), "cam", obj, -1, -1) as ALRALIA.T_35BF8C49;
                break;
            case 4:
                // Ids 2 and 3 have no case and are skipped. The uint is cast straight to the enum,
                // so a number that matches no ListenerMode member is stored unchanged rather than
                // rejected.
                obj.listenerType = (ALRALIA.T_934A6E80.ListenerMode)pr.ReadUInt(wt);
                break;
            case 0: // there is a parent
                uint clsid=(uint)pr.ReadVarUInt();
                if (clsid != 59)
                {
                    // data has a different class than the current one
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
                    T_E1035FC4.ReadPropertiesFallback(pr, obj, clsid);
                    return;
                }
                T_E1035FC4._1CD37550D(obj, pr);
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        } // continue pb.ReadHeaderOrZero
    
    
    
    } // func
    /// <summary>
    /// Reads transition settings for T_FAE28767, then requires parent id 144 and continues with
    /// _1E66EC345, which reads camera fields and in turn expects id 59. A full record is therefore:
    /// own fields, 0, 144, the T_934A6E80 fields, 0, 59, and then whatever _1CD37550D reads.
    /// </summary>
    static void _19C455A02(ALRALIA.T_FAE28767 obj, GALVALOR.T_D5BEB1FC pr)
    {
        for (;;)
        {
            int field_id;
            GALVALOR.WireType wt;
            pr.ReadHeaderOrZero(out field_id, out wt);
            switch (field_id)
            {
            case 1:
                obj.transitionTime = pr.ReadFloat();
                break;
            case 2:
                obj.transitionMaxSpeed = pr.ReadFloat();
                break;
            case 3:
                obj.forceRePosition = pr.ReadBool(wt);
                break;
            case 0: // there is a parent
                uint clsid=(uint)pr.ReadVarUInt();
                // If this id is anything but 144, the camera fields of _1E66EC345 are not read
                // through this path at all. The fallback receives the object instead.
                if (clsid != 144)
                {
                    // data has a different class than the current one
                    T_EF48DC26.WarningMsg("Warning, class PrototyperData.ActiveCameraMarker has a different parent than the data description. This may cause problems");
                    T_E1035FC4.ReadPropertiesFallback(pr, obj, clsid);
                    return;
                }
                T_E1035FC4._1E66EC345(obj, pr);
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        } // continue pb.ReadHeaderOrZero
    
    
    
    } // func
    /// <summary>
    /// Reads a state string, the integer val, Selector and Label for T_84393D03. Ids 3 to 8 have no
    /// case and are skipped. Parent id 59 leads to _1CD37550D.
    /// </summary>
    static void _1904D539A(ALRALIA.T_84393D03 obj, GALVALOR.T_D5BEB1FC pr)
    {
        for (;;)
        {
            int field_id;
            GALVALOR.WireType wt;
            pr.ReadHeaderOrZero(out field_id, out wt);
            switch (field_id)
            {
            case 1:
                // ReadString is assigned straight to the member with no check, so any previous
                // value of state is replaced.
                obj.state = pr.ReadString();
                break;
            case 2:
                obj.val = pr.ReadInt32(wt);
                break;
            case 9:
                obj.Selector = pr.ReadString();
                break;
            case 10:
                obj.Label = pr.ReadString();
                break;
            case 0: // there is a parent
                uint clsid=(uint)pr.ReadVarUInt();
                if (clsid != 59)
                {
                    // data has a different class than the current one
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
                    T_E1035FC4.ReadPropertiesFallback(pr, obj, clsid);
                    return;
                }
                T_E1035FC4._1CD37550D(obj, pr);
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        } // continue pb.ReadHeaderOrZero
    
    
    
    } // func
    /// <summary>
    /// Reads a cue name and a fade value for T_24A958FC. Parent handling matches _1904D539A, with
    /// id 59 and _1CD37550D.
    /// </summary>
    static void _17E69C363(ALRALIA.T_24A958FC obj, GALVALOR.T_D5BEB1FC pr)
    {
        for (;;)
        {
            int field_id;
            GALVALOR.WireType wt;
            pr.ReadHeaderOrZero(out field_id, out wt);
            switch (field_id)
            {
            case 1:
                obj.CueName = pr.ReadString();
                break;
            case 2:
                obj.fade = pr.ReadFloat();
                break;
            case 0: // there is a parent
                uint clsid=(uint)pr.ReadVarUInt();
                if (clsid != 59)
                {
                    // data has a different class than the current one
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
                    T_E1035FC4.ReadPropertiesFallback(pr, obj, clsid);
                    return;
                }
                T_E1035FC4._1CD37550D(obj, pr);
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        } // continue pb.ReadHeaderOrZero
    
    
    
    } // func
    /// <summary>
    /// Reads one string into noteText for T_30AB365F, then follows the id 45 path to _1A29051CC,
    /// like _1FF493044 and _1BE04F907.
    /// </summary>
    static void _122DD5D60(ALRALIA.T_30AB365F obj, GALVALOR.T_D5BEB1FC pr)
    {
        for (;;)
        {
            int field_id;
            GALVALOR.WireType wt;
            pr.ReadHeaderOrZero(out field_id, out wt);
            switch (field_id)
            {
            case 1:
                obj.noteText = pr.ReadString();
                break;
            case 0: // there is a parent
                uint clsid=(uint)pr.ReadVarUInt();
                if (clsid != 45)
                {
                    // data has a different class than the current one
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
                    T_E1035FC4.ReadPropertiesFallback(pr, obj, clsid);
                    return;
                }
                T_E1035FC4._1A29051CC(obj, pr);
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        } // continue pb.ReadHeaderOrZero
    
    
    
    } // func
    /// <summary>
    /// Reader for T_687B366D with no fields of its own. Every header other than id 0 is skipped,
    /// and id 0 must carry class id 59 for _1CD37550D to run.
    /// </summary>
    static void _1E611F6BA(ALRALIA.T_687B366D obj, GALVALOR.T_D5BEB1FC pr)
    {
        for (;;)
        {
            int field_id;
            GALVALOR.WireType wt;
            pr.ReadHeaderOrZero(out field_id, out wt);
            switch (field_id)
            {
            case 0: // there is a parent
                uint clsid=(uint)pr.ReadVarUInt();
                if (clsid != 59)
                {
                    // data has a different class than the current one
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
                    T_E1035FC4.ReadPropertiesFallback(pr, obj, clsid);
                    return;
                }
                _1CD37550D(obj, pr);
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        } // continue pb.ReadHeaderOrZero
        
    } // func
    /// <summary>
    /// Same shape as _1E611F6BA, for T_58D8C982. Passing obj to _1CD37550D compiles only because
    /// T_58D8C982 converts to that method's parameter type, so the parent call follows the class
    /// hierarchy.
    /// </summary>
    static void _16EC4418B(ALRALIA.T_58D8C982 obj, GALVALOR.T_D5BEB1FC pr)
    {
        for (;;)
        {
            int field_id;
            GALVALOR.WireType wt;
            pr.ReadHeaderOrZero(out field_id, out wt);
            switch (field_id)
            {
            case 0: // there is a parent
                uint clsid=(uint)pr.ReadVarUInt();
                if (clsid != 59)
                {
                    // data has a different class than the current one
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
                    T_E1035FC4.ReadPropertiesFallback(pr, obj, clsid);
                    return;
                }
                _1CD37550D(obj, pr);
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        } // continue pb.ReadHeaderOrZero
        
    } // func
    /// <summary>
    /// Also has no fields of its own, for T_75B4074B. A stream holding fields 1 and 2 and then 0
    /// would skip both fields through SkipProperty and only then read the class id.
    /// </summary>
    static void _12D7E5552(ALRALIA.T_75B4074B obj, GALVALOR.T_D5BEB1FC pr)
    {
        for (;;)
        {
            int field_id;
            GALVALOR.WireType wt;
            pr.ReadHeaderOrZero(out field_id, out wt);
            switch (field_id)
            {
            case 0: // there is a parent
                uint clsid=(uint)pr.ReadVarUInt();
                if (clsid != 59)
                {
                    // data has a different class than the current one
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
                    T_E1035FC4.ReadPropertiesFallback(pr, obj, clsid);
                    return;
                }
                _1CD37550D(obj, pr);
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        } // continue pb.ReadHeaderOrZero
        
    } // func
    /// <summary>
    /// Reader for T_96B348F7 with the same id 59 check and no fields of its own. If the id read is,
    /// say, 45, the warning is logged, ReadPropertiesFallback receives 45 with obj, and _1CD37550D
    /// is not called.
    /// </summary>
    static void _17D05E688(ALRALIA.T_96B348F7 obj, GALVALOR.T_D5BEB1FC pr)
    {
        for (;;)
        {
            int field_id;
            GALVALOR.WireType wt;
            pr.ReadHeaderOrZero(out field_id, out wt);
            switch (field_id)
            {
            case 0: // there is a parent
                uint clsid=(uint)pr.ReadVarUInt();
                if (clsid != 59)
                {
                    // data has a different class than the current one
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
                    T_E1035FC4.ReadPropertiesFallback(pr, obj, clsid);
                    return;
                }
                _1CD37550D(obj, pr);
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        } // continue pb.ReadHeaderOrZero
        
    } // func
    /// <summary>
    /// Reads range, colour, culling mask, intensity, angle, light type, shadow mode, shadow
    /// strength and shadow bias for T_933DDD42. Ids 6 and 7 use Unity's LightType and LightShadows
    /// enums. Parent id 17 leads to _1BBD66466.
    /// </summary>
    static void _1B53236C9(ALRALIA.T_933DDD42 obj, GALVALOR.T_D5BEB1FC pr)
    {
        for (;;)
        {
            int field_id;
            GALVALOR.WireType wt;
            pr.ReadHeaderOrZero(out field_id, out wt);
            switch (field_id)
            {
            case 1:
                obj.range = pr.ReadFloat();
                break;
            case 2:
                obj.color = (UnityEngine.Color32)(T_E1035FC4.ReadObject(pr, true, null));
                break;
            case 3:
                // The mask is read as a signed 32-bit value, so a mask with bit 31 set arrives
                // negative. For example, all 32 layers set comes back as -1.
                obj.cullingMask = pr.ReadInt32(wt);
                break;
            case 4:
                obj.intensity = pr.ReadFloat();
                break;
            case 5:
                obj.angle = pr.ReadFloat();
                break;
            case 6:
                // These are plain enum casts from uint. A number outside the defined LightType or
                // LightShadows values is stored without error.
                obj.type = (UnityEngine.LightType)pr.ReadUInt(wt);
                break;
            case 7:
                obj.shadows = (UnityEngine.LightShadows)pr.ReadUInt(wt);
                break;
            case 8:
                obj.shadowStrength = pr.ReadFloat();
                break;
            case 9:
                obj.shadowBias = pr.ReadFloat();
                break;
            case 0: // there is a parent
                uint clsid=(uint)pr.ReadVarUInt();
                if (clsid != 17)
                {
                    // data has a different class than the current one
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.SceneObject has a different parent than the data description. This may cause problems");
                    T_E1035FC4.ReadPropertiesFallback(pr, obj, clsid);
                    return;
                }
                T_E1035FC4._1BBD66466(obj, pr);
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        } // continue pb.ReadHeaderOrZero
    
    
    
    } // func
    /// <summary>
    /// Reads actionText and localizationKey for T_8B65263E, then expects parent id 361 and
    /// continues with _17E9D42F5. _1124A288D, _1B06B2FB7, _11AE159 and _1A77F04FC use the same
    /// parent reader.
    /// </summary>
    static void _13CE51F6F(ALRALIA.T_8B65263E obj, GALVALOR.T_D5BEB1FC pr)
    {
        for (;;)
        {
            int field_id;
            GALVALOR.WireType wt;
            pr.ReadHeaderOrZero(out field_id, out wt);
            switch (field_id)
            {
            case 1:
                obj.actionText = pr.ReadString();
                break;
            case 2:
                obj.localizationKey = pr.ReadString();
                break;
            case 0: // there is a parent
                uint clsid=(uint)pr.ReadVarUInt();
                if (clsid != 361)
                {
                    // data has a different class than the current one
                    T_EF48DC26.WarningMsg("Warning, class PrototyperData.TriggerableObject has a different parent than the data description. This may cause problems");
                    T_E1035FC4.ReadPropertiesFallback(pr, obj, clsid);
                    return;
                }
                T_E1035FC4._17E9D42F5(obj, pr);
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        } // continue pb.ReadHeaderOrZero
    
    
    
    } // func
    /// <summary>
    /// Reads the actor and animation references, blink and eye settings, flags and behaviour
    /// references for T_FD77464D. Id 9 has no case and is skipped. Parent id 17 leads to
    /// _1BBD66466.
    /// </summary>
    static void _1F95C1266(ALRALIA.T_FD77464D obj, GALVALOR.T_D5BEB1FC pr)
    {
        for (;;)
        {
            int field_id;
            GALVALOR.WireType wt;
            pr.ReadHeaderOrZero(out field_id, out wt);
            switch (field_id)
            {
            case 1:
                obj.actor = pr.ReadPointer(typeof(ALRALIA.T_FD77464D), "actor", obj, -1, -1) as ALRALIA.T_84CA9E43;
                break;
            case 2:
                obj.neutralAnimation = pr.ReadPointer(typeof(ALRALIA.T_FD77464D), "neutralAnimation", obj, -1, -1) as ALRALIA.T_8F32748D;
                break;
            case 3:
                obj.SpeechNeutralPoseStrength = pr.ReadFloat();
                break;
            case 4:
                // blinkMinTime and blinkMaxTime are read independently, and nothing here checks
                // that the minimum is not larger than the maximum.
                obj.blinkMinTime = pr.ReadFloat();
                break;
            case 5:
                obj.blinkMaxTime = pr.ReadFloat();
                break;
            case 6:
                obj.eyeNervousness = pr.ReadFloat();
                break;
            case 7:
                obj.enableDart = pr.ReadBool(wt);
                break;
            case 8:
                obj.enableBlink = pr.ReadBool(wt);
                break;
            case 10:
                obj.isMainCharacter = pr.ReadBool(wt);
                break;
            case 11:
                // idleBehaviorComponent here and defaultDialogBehaviorComponent at id 13 have the
                // same type but separate ids, so a value written for one never fills the other.
                obj.idleBehaviorComponent = pr.ReadPointer(typeof(ALRALIA.T_FD77464D), "idleBehaviorComponent", obj, -1, -1) as _16E58E206.T_DFD666E2;
                break;
            case 12:
                obj.idleUpdateOnStartOverride = pr.ReadBool(wt);
                break;
            case 13:
                obj.defaultDialogBehaviorComponent = pr.ReadPointer(typeof(ALRALIA.T_FD77464D), "defaultDialogBehaviorComponent", obj, -1, -1) as _16E58E206.T_DFD666E2;
                break;
            case 14:
                // As with the other references, a pointer of the wrong type leaves
                // currentLookAtEvent null through as rather than failing the read.
                obj.currentLookAtEvent = pr.ReadPointer(typeof(ALRALIA.T_FD77464D), "currentLookAtEvent", obj, -1, -1) as ALRALIA.T_42CF4D9A;
                break;
            case 0: // there is a parent
                uint clsid=(uint)pr.ReadVarUInt();
                if (clsid != 17)
                {
                    // data has a different class than the current one
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.SceneObject has a different parent than the data description. This may cause problems");
                    T_E1035FC4.ReadPropertiesFallback(pr, obj, clsid);
                    return;
                }
                T_E1035FC4._1BBD66466(obj, pr);
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        } // continue pb.ReadHeaderOrZero
    
    
    
    } // func
    /// <summary>
    /// Reads one nested object into executable through ReadObject, then expects parent id 59. The
    /// as cast means a nested object of another type leaves the field null.
    /// </summary>
    static void _1B57D3F24(ALRALIA.T_728B452F obj, GALVALOR.T_D5BEB1FC pr)
    {
        for (;;)
        {
            int field_id;
            GALVALOR.WireType wt;
            pr.ReadHeaderOrZero(out field_id, out wt);
            switch (field_id)
            {
            case 1:
                obj.executable = T_E1035FC4.ReadObject(pr, true, null) as T_E9523E3B;
                break;
            case 0: // there is a parent
                uint clsid=(uint)pr.ReadVarUInt();
                if (clsid != 59)
                {
                    // data has a different class than the current one
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
                    T_E1035FC4.ReadPropertiesFallback(pr, obj, clsid);
                    return;
                }
                T_E1035FC4._1CD37550D(obj, pr);
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        } // continue pb.ReadHeaderOrZero
    
    
    
    } // func
    /// <summary>
    /// Reader for T_311FD922 with no fields of its own. It forwards to _17E9D42F5 on id 361 and is
    /// itself the parent reader of T_216EE4F2 in _16A761791.
    /// </summary>
    static void _1124A288D(ALRALIA.T_311FD922 obj, GALVALOR.T_D5BEB1FC pr)
    {
        for (;;)
        {
            int field_id;
            GALVALOR.WireType wt;
            pr.ReadHeaderOrZero(out field_id, out wt);
            switch (field_id)
            {
            case 0: // there is a parent
                uint clsid=(uint)pr.ReadVarUInt();
                if (clsid != 361)
                {
                    // data has a different class than the current one
                    T_EF48DC26.WarningMsg("Warning, class PrototyperData.TriggerableObject has a different parent than the data description. This may cause problems");
                    T_E1035FC4.ReadPropertiesFallback(pr, obj, clsid);
                    return;
                }
                _17E9D42F5(obj, pr);
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        } // continue pb.ReadHeaderOrZero
        
    } // func
    /// <summary>
    /// Reads a behaviour reference and a target reference for T_BAD3EBB2, then requires parent id
    /// 98 and calls _180DC255. No other reader in this class expects id 98.
    /// </summary>
    static void _1B32201EF(ALRALIA.T_BAD3EBB2 obj, GALVALOR.T_D5BEB1FC pr)
    {
        for (;;)
        {
            int field_id;
            GALVALOR.WireType wt;
            pr.ReadHeaderOrZero(out field_id, out wt);
            switch (field_id)
            {
            case 1:
                obj.behavior = pr.ReadPointer(typeof(ALRALIA.T_BAD3EBB2), "behavior", obj, -1, -1) as _16E58E206.T_DFD666E2;
                break;
            case 2:
                obj.target = pr.ReadPointer(typeof(ALRALIA.T_BAD3EBB2), "target", obj, -1, -1) as BRAROTOR.T_4B84CB26;
                break;
            case 0: // there is a parent
                uint clsid=(uint)pr.ReadVarUInt();
                if (clsid != 98)
                {
                    // data has a different class than the current one
                    T_EF48DC26.WarningMsg("Warning, class PrototyperData.ImportedObject has a different parent than the data description. This may cause problems");
                    T_E1035FC4.ReadPropertiesFallback(pr, obj, clsid);
                    return;
                }
                T_E1035FC4._180DC255(obj, pr);
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        } // continue pb.ReadHeaderOrZero
    
    
    
    } // func
    /// <summary>
    /// Expects id 158 and forwards to _1124A288D, which reads a second run of headers and expects
    /// id 361. A T_216EE4F2 record therefore holds two parent markers, 0 then 158 and later 0 then
    /// 361, before _17E9D42F5 runs.
    /// </summary>
    static void _16A761791(ALRALIA.T_216EE4F2 obj, GALVALOR.T_D5BEB1FC pr)
    {
        for (;;)
        {
            int field_id;
            GALVALOR.WireType wt;
            pr.ReadHeaderOrZero(out field_id, out wt);
            switch (field_id)
            {
            case 0: // there is a parent
                uint clsid=(uint)pr.ReadVarUInt();
                if (clsid != 158)
                {
                    // data has a different class than the current one
                    T_EF48DC26.WarningMsg("Warning, class PrototyperData.EntryObject has a different parent than the data description. This may cause problems");
                    T_E1035FC4.ReadPropertiesFallback(pr, obj, clsid);
                    return;
                }
                _1124A288D(obj, pr);
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        } // continue pb.ReadHeaderOrZero
        
    } // func
    /// <summary>
    /// Reads a voice clip and an owner reference for T_3CA13950, then expects id 361. _19553998 and
    /// _14688CD9 both call it as their parent reader after id 161, so its check also governs their
    /// records.
    /// </summary>
    static void _1B06B2FB7(ALRALIA.T_3CA13950 obj, GALVALOR.T_D5BEB1FC pr)
    {
        for (;;)
        {
            int field_id;
            GALVALOR.WireType wt;
            pr.ReadHeaderOrZero(out field_id, out wt);
            switch (field_id)
            {
            case 1:
                obj.voClip = pr.ReadPointer(typeof(ALRALIA.T_3CA13950), "voClip", obj, -1, -1) as ALRALIA.T_8074424F;
                break;
            case 2:
                obj.OwnerObject = pr.ReadPointer(typeof(ALRALIA.T_3CA13950), "OwnerObject", obj, -1, -1) as BRAROTOR.T_4B84CB26;
                break;
            case 0: // there is a parent
                uint clsid=(uint)pr.ReadVarUInt();
                if (clsid != 361)
                {
                    // data has a different class than the current one
                    T_EF48DC26.WarningMsg("Warning, class PrototyperData.TriggerableObject has a different parent than the data description. This may cause problems");
                    T_E1035FC4.ReadPropertiesFallback(pr, obj, clsid);
                    return;
                }
                T_E1035FC4._17E9D42F5(obj, pr);
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        } // continue pb.ReadHeaderOrZero
    
    
    
    } // func
    /// <summary>
    /// Has no fields of its own. Id 161 passes the object to _1B06B2FB7. For T_7203ACD9 the stream
    /// runs: 0, 161, then the fields 1 and 2 of _1B06B2FB7, then 0, 361.
    /// </summary>
    static void _19553998(ALRALIA.T_7203ACD9 obj, GALVALOR.T_D5BEB1FC pr)
    {
        for (;;)
        {
            int field_id;
            GALVALOR.WireType wt;
            pr.ReadHeaderOrZero(out field_id, out wt);
            switch (field_id)
            {
            case 0: // there is a parent
                uint clsid=(uint)pr.ReadVarUInt();
                if (clsid != 161)
                {
                    // data has a different class than the current one
                    T_EF48DC26.WarningMsg("Warning, class PrototyperData.AudioObject has a different parent than the data description. This may cause problems");
                    T_E1035FC4.ReadPropertiesFallback(pr, obj, clsid);
                    return;
                }
                _1B06B2FB7(obj, pr);
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        } // continue pb.ReadHeaderOrZero
        
    } // func
    /// <summary>
    /// Reads a dialog clip reference, a target reference of type T_FD77464D and a strength value,
    /// then follows the same id 161 path to _1B06B2FB7 as _19553998.
    /// </summary>
    static void _14688CD9(ALRALIA.T_BDDE6CE0 obj, GALVALOR.T_D5BEB1FC pr)
    {
        for (;;)
        {
            int field_id;
            GALVALOR.WireType wt;
            pr.ReadHeaderOrZero(out field_id, out wt);
            switch (field_id)
            {
            case 1:
                obj.dialogClip = pr.ReadPointer(typeof(ALRALIA.T_BDDE6CE0), "dialogClip", obj, -1, -1) as ALRALIA.T_F24F8B5F;
                break;
            case 2:
                obj.target = pr.ReadPointer(typeof(ALRALIA.T_BDDE6CE0), "target", obj, -1, -1) as ALRALIA.T_FD77464D;
                break;
            case 3:
                obj.strength = pr.ReadFloat();
                break;
            case 0: // there is a parent
                uint clsid=(uint)pr.ReadVarUInt();
                if (clsid != 161)
                {
                    // data has a different class than the current one
                    T_EF48DC26.WarningMsg("Warning, class PrototyperData.AudioObject has a different parent than the data description. This may cause problems");
                    T_E1035FC4.ReadPropertiesFallback(pr, obj, clsid);
                    return;
                }
                T_E1035FC4._1B06B2FB7(obj, pr);
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        } // continue pb.ReadHeaderOrZero
    
    
    
    } // func
    /// <summary>
    /// Reads the choice text, a graph reference, a preferred position, a nested condition object,
    /// two flags and a localization key for T_5B75ACD9. Ids 5 and 8 have no case and are skipped.
    /// Parent id 5 leads to _163A7C700.
    /// </summary>
    static void _1A99EAD4C(ALRALIA.T_5B75ACD9 obj, GALVALOR.T_D5BEB1FC pr)
    {
        for (;;)
        {
            int field_id;
            GALVALOR.WireType wt;
            pr.ReadHeaderOrZero(out field_id, out wt);
            switch (field_id)
            {
            case 1:
                obj.text = pr.ReadString();
                break;
            case 2:
                obj.graphObject = pr.ReadPointer(typeof(ALRALIA.T_5B75ACD9), "graphObject", obj, -1, -1) as BRAROTOR._165972D5F.T_F21F6473;
                break;
            case 3:
                // The position enum is a plain cast from uint, so a number with no matching
                // eChoicePositions member is kept as it is.
                obj.preferredChoice = (ALRALIA.T_5B75ACD9.eChoicePositions)pr.ReadUInt(wt);
                break;
            case 4:
                // conditional comes from ReadObject and is cast with as, so a nested object of
                // another type leaves the field null. _11AE159 reads its conditional the same way.
                obj.conditional = T_E1035FC4.ReadObject(pr, true, null) as T_D6554573;
                break;
            case 6:
                obj.isMinorChoice = pr.ReadBool(wt);
                break;
            case 7:
                obj.underlineChoice = pr.ReadBool(wt);
                break;
            case 9:
                obj.localizationKey = pr.ReadString();
                break;
            case 0: // there is a parent
                uint clsid=(uint)pr.ReadVarUInt();
                if (clsid != 5)
                {
                    // data has a different class than the current one
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.EditableDataObjectTreed has a different parent than the data description. This may cause problems");
                    T_E1035FC4.ReadPropertiesFallback(pr, obj, clsid);
                    return;
                }
                T_E1035FC4._163A7C700(obj, pr);
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        } // continue pb.ReadHeaderOrZero
    
    
    
    } // func
    /// <summary>
    /// The only reader here whose parameter is StoryEngine.ConditionNode rather than a type in
    /// ALRALIA. It reads conditional and active, then goes to _17E9D42F5 on id 361.
    /// </summary>
    static void _11AE159(StoryEngine.ConditionNode obj, GALVALOR.T_D5BEB1FC pr)
    {
        for (;;)
        {
            int field_id;
            GALVALOR.WireType wt;
            pr.ReadHeaderOrZero(out field_id, out wt);
            switch (field_id)
            {
            case 1:
                obj.conditional = T_E1035FC4.ReadObject(pr, true, null) as T_D6554573;
                break;
            case 2:
                obj.active = pr.ReadBool(wt);
                break;
            case 0: // there is a parent
                uint clsid=(uint)pr.ReadVarUInt();
                if (clsid != 361)
                {
                    // data has a different class than the current one
                    T_EF48DC26.WarningMsg("Warning, class PrototyperData.TriggerableObject has a different parent than the data description. This may cause problems");
                    T_E1035FC4.ReadPropertiesFallback(pr, obj, clsid);
                    return;
                }
                T_E1035FC4._17E9D42F5(obj, pr);
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        } // continue pb.ReadHeaderOrZero
    
    
    
    } // func
    /// <summary>
    /// Reads two flags and a fallback graph reference for T_A6A72625, then expects parent id 30 and
    /// calls _11D074555, as _1AC116880 does.
    /// </summary>
    static void _1F4CDB1EC(ALRALIA.T_A6A72625 obj, GALVALOR.T_D5BEB1FC pr)
    {
        for (;;)
        {
            int field_id;
            GALVALOR.WireType wt;
            pr.ReadHeaderOrZero(out field_id, out wt);
            switch (field_id)
            {
            case 1:
                obj.isMajorChoice = pr.ReadBool(wt);
                break;
            case 2:
                obj.autoComplete = pr.ReadBool(wt);
                break;
            case 3:
                obj.fallbackGraphObject = pr.ReadPointer(typeof(ALRALIA.T_A6A72625), "fallbackGraphObject", obj, -1, -1) as ALRALIA._14FDF87F1.T_F45060BF;
                break;
            case 0: // there is a parent
                uint clsid=(uint)pr.ReadVarUInt();
                if (clsid != 30)
                {
                    // data has a different class than the current one
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.ModeObject has a different parent than the data description. This may cause problems");
                    T_E1035FC4.ReadPropertiesFallback(pr, obj, clsid);
                    return;
                }
                T_E1035FC4._11D074555(obj, pr);
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        } // continue pb.ReadHeaderOrZero
    
    
    
    } // func
    /// <summary>
    /// Reader for T_3E49B377 with no fields of its own. It passes control to _17E9D42F5 on id 361,
    /// in the same way as _1124A288D.
    /// </summary>
    static void _1A77F04FC(ALRALIA.T_3E49B377 obj, GALVALOR.T_D5BEB1FC pr)
    {
        for (;;)
        {
            int field_id;
            GALVALOR.WireType wt;
            pr.ReadHeaderOrZero(out field_id, out wt);
            switch (field_id)
            {
            case 0: // there is a parent
                uint clsid=(uint)pr.ReadVarUInt();
                if (clsid != 361)
                {
                    // data has a different class than the current one
                    T_EF48DC26.WarningMsg("Warning, class PrototyperData.TriggerableObject has a different parent than the data description. This may cause problems");
                    T_E1035FC4.ReadPropertiesFallback(pr, obj, clsid);
                    return;
                }
                _17E9D42F5(obj, pr);
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        } // continue pb.ReadHeaderOrZero
        
    } // func
    /// <summary>
    /// The largest reader here, with eighteen cases covering ids 1 to 17 and 19 of T_A0855345. Id
    /// 18 has no case, so it and any unknown id are skipped. Parent id 30 leads to _11D074555.
    /// </summary>
    static void _1AC116880(ALRALIA.T_A0855345 obj, GALVALOR.T_D5BEB1FC pr)
    {
        for (;;)
        {
            int field_id;
            GALVALOR.WireType wt;
            pr.ReadHeaderOrZero(out field_id, out wt);
            switch (field_id)
            {
            case 1:
                obj.transitionTime = pr.ReadFloat();
                break;
            case 2:
                obj.transitionMaxSpeed = pr.ReadFloat();
                break;
            case 3:
                obj.isFreeLook = pr.ReadBool(wt);
                break;
            case 4:
                // overlayCookie uses an enum declared on T_A7F99C25, and lockTypeEnum uses one
                // nested in T_A0855345. Both are plain casts from uint with no range check.
                obj.overlayCookie = (T_A7F99C25.eCookieChoices)pr.ReadUInt(wt);
                break;
            case 5:
                obj.lockTypeEnum = (ALRALIA.T_A0855345.eLockType)pr.ReadUInt(wt);
                break;
            case 6:
                obj.lockPosition = (UnityEngine.Vector3)(T_E1035FC4.ReadObject(pr, true, null));
                break;
            case 7:
                obj.focalLengthOverride = pr.ReadFloat();
                break;
            case 8:
                obj.canExitWithKey = pr.ReadBool(wt);
                break;
            case 9:
                // defaultExitTarget has the same reference type as graphObject in _1A99EAD4C, and
                // freeroamCamera below has the same type as cam in _1E66EC345.
                obj.defaultExitTarget = pr.ReadPointer(typeof(ALRALIA.T_A0855345), "defaultExitTarget", obj, -1, -1) as BRAROTOR._165972D5F.T_F21F6473;
                break;
            case 10:
                obj.doesModifyCamera = pr.ReadBool(wt);
                break;
            case 11:
                // The Vector2 overrides go through ReadObject like the Vector3 and Vector4 fields,
                // and the direct cast means the value read must convert to Vector2.
                obj.mouseSensitivityOverride = (UnityEngine.Vector2)(T_E1035FC4.ReadObject(pr, true, null));
                break;
            case 12:
                obj.joystickSensitivityOverride = (UnityEngine.Vector2)(T_E1035FC4.ReadObject(pr, true, null));
                break;
            case 13:
                obj.momentumCarrythrough = pr.ReadFloat();
                break;
            case 14:
                obj.initialAimDirection = (UnityEngine.Vector3)(T_E1035FC4.ReadObject(pr, true, null));
                break;
            case 15:
                // cameraAimLimits holds four numbers in one Vector4. This reader assigns it whole
                // and does not interpret its components.
                obj.cameraAimLimits = (UnityEngine.Vector4)(T_E1035FC4.ReadObject(pr, true, null));
                break;
            case 16:
                obj.freeroamCamera = pr.ReadPointer(typeof(ALRALIA.T_A0855345), "freeroamCamera", obj, -1, -1) as ALRALIA.T_35BF8C49;
                break;
            case 17:
                obj.momentumMax = pr.ReadFloat();
                break;
            case 19:
                obj.hideUnusedVerbButtons = pr.ReadBool(wt);
                break;
            case 0: // there is a parent
                uint clsid=(uint)pr.ReadVarUInt();
                if (clsid != 30)
                {
                    // data has a different class than the current one
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.ModeObject has a different parent than the data description. This may cause problems");
                    T_E1035FC4.ReadPropertiesFallback(pr, obj, clsid);
                    return;
                }
                // On id 30, _11D074555 continues on the same pr with the same obj, so the fields
                // it reads land on this T_A0855345 instance.
                T_E1035FC4._11D074555(obj, pr);
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        } // continue pb.ReadHeaderOrZero
    
    
    
    } // func
    #endregion Deserializer
}// class
