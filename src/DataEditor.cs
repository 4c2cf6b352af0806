/*
 * Rebuilds objects from a tagged binary stream. Each reader loops over headers from pr, stores
 * each field number it knows into obj, and skips any other number using the header's wire type. A
 * field number of 0 ends the class's own fields, and a varint parent class id follows it. If the
 * id matches the one expected, the same obj and reader go to that parent's reader, so subclass
 * fields come first and each ancestor section follows, each closed by its own 0. Any other id is
 * logged and passed to ReadPropertiesFallback.
 */
using System.Diagnostics.CodeAnalysis;
using System;
using UnityEngine;

public partial class T_E1035FC4 // begin generation target
{
    /// <summary>
    /// Builds a Vector2 from field 1 (x) and field 2 (y), both read as floats without the wire
    /// type. The struct starts at (0,0), so a missing field stays 0 and a repeated field keeps its
    /// last value. For the stream 1:3.5, 2:-1, 0, parent 0 the result is (3.5, -1). It is the only
    /// reader here that returns a value instead of filling a passed-in object.
    /// </summary>
    private static Vector2 ReadVector2(GALVALOR.T_D5BEB1FC pr)
    {
        var obj = new UnityEngine.Vector2();

        // The only ways out of this loop are the return under field 0 or an exception from the
        // reader, so every object in the stream has to be closed by a 0 header.
        while (true)
        {
            int fieldNumber;
            GALVALOR.WireType fieldWireType;

            // fieldWireType is used only when the number is unknown: it is passed to SkipProperty
            // in the default branch.
            pr.ReadHeaderOrZero(out fieldNumber, out fieldWireType);

            switch (fieldNumber)
            {
                // region of properties
                case 1:
                    obj.x = pr.ReadFloat();

                    break;
                case 2:
                    obj.y = pr.ReadFloat();

                    break;
                case 0:
                    {
                        // read correct first level inheritance


                        UInt32 parentClassId = (UInt32)pr.ReadVarUInt();

						// default parent
						if (parentClassId != 0)
						{
							// Vector2 has no parent section, so a nonzero id is logged through Msg
							// rather than WarningMsg and the following class data is dropped with
							// SkipClass. obj is still returned with whatever x and y were read
							// before the 0 header.
							CoreUtils.Logger.Msg("Warning, class UnityEngine.Vector2 has no defined parent, this code should be unreachable");
							pr.SkipClass();
						}

                        // With a parent id of 0 nothing more is read, so pr is left just past that
                        // id for the caller.
                        return obj;
                    }
                default:

                    // Field numbers without a case are skipped so reading resumes at the next
                    // header instead of misreading the value as a header.
                    pr.SkipProperty(fieldWireType);

                    break;
            }
        }
    }
    
    /// <summary>
    /// Fills an existing obj in place: tagReference from field 1 and localizationKey from field 4
    /// as strings, and active from field 2 as a bool decoded with the header's wire type. Field 3
    /// has no case and is skipped. Nothing is returned, so callers see the result only through obj.
    /// </summary>
    private static void ReadDataObjectTreed(T_244D769F obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int fieldNumber;
            GALVALOR.WireType fieldWireType;

            pr.ReadHeaderOrZero(out fieldNumber, out fieldWireType);

            switch (fieldNumber)
            {
                // region of properties
                case 1:
                    obj.tagReference = pr.ReadString();

                    break;
                case 2:
                    obj.active = pr.ReadBool(fieldWireType);

                    break;
                case 4:
                    obj.localizationKey = pr.ReadString();

                    break;
                case 0:
                    {
                        // read correct first level inheritance


                        UInt32 parentClassId = (UInt32)pr.ReadVarUInt();

                        // Id 5 is the only parent accepted. _163A7C700 receives the same obj and
                        // reader and consumes what follows from the current position, so every
                        // field read above is already set when it starts.
                        if (parentClassId == 5)
                        {
                            _163A7C700(obj, pr);

                        }
                        else
                        {
                            // Any other id, 0 included, is not treated as "no parent" the way
                            // ReadVector2 treats it: it is logged and handed to
                            // ReadPropertiesFallback together with obj.
                            CoreUtils.Logger.WarningMsg("Warning, class DataEditor.EditableDataObjectTreed has a different parent than the data description. This may cause problems");
                            ReadPropertiesFallback(pr, obj, parentClassId);
                        }

                        return;
                    }
                default:

                    pr.SkipProperty(fieldWireType);

                    break;
            }
        }
    }
    
    /// <summary>
    /// Reads day (field 2) as a 32-bit integer, dreamScene (3) as a string and unlockedAtStart (4)
    /// as a bool. Field 1 has no case, so a value under it is skipped rather than stored. The
    /// expected parent id 158 is shared with the basic, texture and contact entry readers.
    /// </summary>
    private static void ReadDayEntryObject(ALRALIA.T_6483A877 obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int fieldNumber;
            GALVALOR.WireType fieldWireType;

            pr.ReadHeaderOrZero(out fieldNumber, out fieldWireType);

            switch (fieldNumber)
            {
                // region of properties
                case 2:
                    obj.day = pr.ReadInt32(fieldWireType);

                    break;
                case 3:
                    obj.dreamScene = pr.ReadString();

                    break;
                case 4:
                    obj.unlockedAtStart = pr.ReadBool(fieldWireType);

                    break;
                case 0:
                    {
                        // read correct first level inheritance


                        UInt32 parentClassId = (UInt32)pr.ReadVarUInt();

                        // Example: the headers 2:7, 3:"x", 0, 158 store day = 7 and dreamScene =
                        // "x", then _1124A288D continues on the same stream. unlockedAtStart keeps
                        // whatever value obj already had because field 4 never came.
                        if (parentClassId == 158)
                        {
                            _1124A288D(obj, pr);

                        }
                        else
                        {
                            // After the fallback the method returns normally, so a caller cannot
                            // tell a mismatched parent from a matching one except through the log.
                            CoreUtils.Logger.WarningMsg("Warning, class PrototyperData.EntryObject has a different parent than the data description. This may cause problems");
                            ReadPropertiesFallback(pr, obj, parentClassId);
                        }

                        return;
                    }
                default:

                    pr.SkipProperty(fieldWireType);

                    break;
            }
        }
    }
    
    /// <summary>
    /// Only field 1 is known. voClip is obtained from ReadPointer, which is given this class's
    /// type, the member name and obj itself. The result is narrowed with as, so a returned object
    /// of another type, or null, leaves voClip null. Parent id 162 leads to _19553998.
    /// </summary>
    private static void ReadVOClipObject(ALRALIA.T_A2F7D4CB obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int fieldNumber;
            GALVALOR.WireType fieldWireType;

            pr.ReadHeaderOrZero(out fieldNumber, out fieldWireType);

            switch (fieldNumber)
            {
                // region of properties
                case 1:
                    obj.voClip = pr.ReadPointer(typeof(ALRALIA.T_A2F7D4CB), "voClip", obj) as ALRALIA.T_8074424F;

                    break;
                case 0:
                    {
                        // read correct first level inheritance


                        UInt32 parentClassId = (UInt32)pr.ReadVarUInt();

                        if (parentClassId == 162)
                        {
                            _19553998(obj, pr);

                        }
                        else
                        {
                            CoreUtils.Logger.WarningMsg("Warning, class PrototyperData.VOObject has a different parent than the data description. This may cause problems");
                            ReadPropertiesFallback(pr, obj, parentClassId);
                        }

                        return;
                    }
                default:

                    pr.SkipProperty(fieldWireType);

                    break;
            }
        }
    }
    
    /// <summary>
    /// Declares no fields of its own, so every header before the 0 goes to SkipProperty. In a
    /// stream written for this layout the first header is 0, and parent id 158 follows immediately.
    /// All data on obj then comes from _1124A288D or, on another id, from ReadPropertiesFallback.
    /// </summary>
    private static void ReadBasicEntryObject(ALRALIA.T_D5E5C3A6 obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int fieldNumber;
            GALVALOR.WireType fieldWireType;

            pr.ReadHeaderOrZero(out fieldNumber, out fieldWireType);

            switch (fieldNumber)
            {
                case 0:
                    {
                        // read correct first level inheritance


                        UInt32 parentClassId = (UInt32)pr.ReadVarUInt();

                        if (parentClassId == 158)
                        {
                            _1124A288D(obj, pr);

                        }
                        else
                        {
                            CoreUtils.Logger.WarningMsg("Warning, class PrototyperData.EntryObject has a different parent than the data description. This may cause problems");
                            ReadPropertiesFallback(pr, obj, parentClassId);
                        }

                        return;
                    }
                default:

                    pr.SkipProperty(fieldWireType);

                    break;
            }
        }
    }
    
    /// <summary>
    /// Reads thirteen fields: eight floats (focal length, focal distance, aperture, three
    /// color-correction values, far clipping, DoF focal length), four bools and one enum. Numbers
    /// 5, 7 to 9 and 17 to 20 have no case and are skipped. Parent id 30 leads to _11D074555, the
    /// same as in ReadPostersModeObject.
    /// </summary>
    private static void ReadCameraMode(BRAROTOR.T_16EBAA47 obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int fieldNumber;
            GALVALOR.WireType fieldWireType;

            pr.ReadHeaderOrZero(out fieldNumber, out fieldWireType);

            switch (fieldNumber)
            {
                // region of properties
                case 1:
                    obj.focalLength = pr.ReadFloat();

                    break;
                case 2:
                    obj.useDepthOfField = pr.ReadBool(fieldWireType);

                    break;
                case 3:
                    obj.dofVisualize = pr.ReadBool(fieldWireType);

                    break;
                case 4:
                    obj.focalDistance = pr.ReadFloat();

                    break;
                case 6:
                    obj.aperture = pr.ReadFloat();

                    break;
                case 10:
                    obj.renderBeforeAlpha = pr.ReadBool(fieldWireType);

                    break;
                case 11:
                    obj.colorCorrectionDebug = pr.ReadBool(fieldWireType);

                    break;
                case 12:
                    obj.colorCorrectionFalloffStart = pr.ReadFloat();

                    break;
                case 13:
                    obj.colorCorrectionFalloffWidth = pr.ReadFloat();

                    break;
                case 14:
                    obj.colorCorrectionWeight = pr.ReadFloat();

                    break;
                case 15:
                    obj.clippingFar = pr.ReadFloat();

                    break;
                case 16:
                    // The unsigned value is cast to int and then to eBlurSamples with no range
                    // check, so a number the enum does not define is stored as it is.
                    obj.m_blurSamples = (ALRALIA.T_35BF8C49.eBlurSamples)(int)pr.ReadUInt(fieldWireType);

                    break;
                case 21:
                    obj.dofFocalLength = pr.ReadFloat();

                    break;
                case 0:
                    {
                        // read correct first level inheritance


                        UInt32 parentClassId = (UInt32)pr.ReadVarUInt();

                        // Fields that arrived above are set before the parent section starts. If
                        // both sections assign the same member, the parent's value is the one
                        // left.
                        if (parentClassId == 30)
                        {
                            _11D074555(obj, pr);

                        }
                        else
                        {
                            CoreUtils.Logger.WarningMsg("Warning, class DataEditor.ModeObject has a different parent than the data description. This may cause problems");
                            ReadPropertiesFallback(pr, obj, parentClassId);
                        }

                        return;
                    }
                default:

                    pr.SkipProperty(fieldWireType);

                    break;
            }
        }
    }
    
    /// <summary>
    /// Stores textureName (field 1) and location (field 2) as strings. Both are plain assignments,
    /// so a second occurrence of either field in the section overwrites the first. Its parent
    /// section is expected under id 158.
    /// </summary>
    private static void ReadTextureEntryObject(ALRALIA.T_76D7E5BB obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int fieldNumber;
            GALVALOR.WireType fieldWireType;

            pr.ReadHeaderOrZero(out fieldNumber, out fieldWireType);

            switch (fieldNumber)
            {
                // region of properties
                case 1:
                    obj.textureName = pr.ReadString();

                    break;
                case 2:
                    obj.location = pr.ReadString();

                    break;
                case 0:
                    {
                        // read correct first level inheritance


                        UInt32 parentClassId = (UInt32)pr.ReadVarUInt();

                        if (parentClassId == 158)
                        {
                            _1124A288D(obj, pr);

                        }
                        else
                        {
                            CoreUtils.Logger.WarningMsg("Warning, class PrototyperData.EntryObject has a different parent than the data description. This may cause problems");
                            ReadPropertiesFallback(pr, obj, parentClassId);
                        }

                        return;
                    }
                default:

                    pr.SkipProperty(fieldWireType);

                    break;
            }
        }
    }
    
    /// <summary>
    /// Field 1 is handed whole to _12D398CF5, and its return value replaces posters. That call has
    /// to leave pr at the next header, because the loop reads one straight after. The expected
    /// parent id is 30, the same as in ReadCameraMode.
    /// </summary>
    private static void ReadPostersModeObject(ALRALIA.T_951AB390 obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int fieldNumber;
            GALVALOR.WireType fieldWireType;

            pr.ReadHeaderOrZero(out fieldNumber, out fieldWireType);

            switch (fieldNumber)
            {
                // region of properties
                case 1:
                    obj.posters = _12D398CF5(pr);

                    break;
                case 0:
                    {
                        // read correct first level inheritance


                        UInt32 parentClassId = (UInt32)pr.ReadVarUInt();

                        if (parentClassId == 30)
                        {
                            _11D074555(obj, pr);

                        }
                        else
                        {
                            CoreUtils.Logger.WarningMsg("Warning, class DataEditor.ModeObject has a different parent than the data description. This may cause problems");
                            ReadPropertiesFallback(pr, obj, parentClassId);
                        }

                        return;
                    }
                default:

                    pr.SkipProperty(fieldWireType);

                    break;
            }
        }
    }
    
    /// <summary>
    /// Two reference fields, location (1) and sunShaftsCaster (2), come from ReadPointer with this
    /// class's type and the member name. Each is then narrowed with as, which gives null for an
    /// object of another type. Parent id 17 leads to _1BBD66466, which the basic and prop scene
    /// readers share.
    /// </summary>
    private static void ReadLocationSceneObject(ALRALIA.T_23E75CD1 obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int fieldNumber;
            GALVALOR.WireType fieldWireType;

            pr.ReadHeaderOrZero(out fieldNumber, out fieldWireType);

            switch (fieldNumber)
            {
                // region of properties
                case 1:
                    obj.location = pr.ReadPointer(typeof(ALRALIA.T_23E75CD1), "location", obj) as BRAROTOR.EditableDataObject;

                    break;
                case 2:
                    obj.sunShaftsCaster = pr.ReadPointer(typeof(ALRALIA.T_23E75CD1), "sunShaftsCaster", obj) as BRAROTOR.T_4B84CB26;

                    break;
                case 0:
                    {
                        // read correct first level inheritance


                        UInt32 parentClassId = (UInt32)pr.ReadVarUInt();

                        if (parentClassId == 17)
                        {
                            _1BBD66466(obj, pr);

                        }
                        else
                        {
                            CoreUtils.Logger.WarningMsg("Warning, class DataEditor.SceneObject has a different parent than the data description. This may cause problems");
                            ReadPropertiesFallback(pr, obj, parentClassId);
                        }

                        return;
                    }
                default:

                    pr.SkipProperty(fieldWireType);

                    break;
            }
        }
    }
    
    /// <summary>
    /// Has no fields of its own: anything before the 0 header is skipped, and obj gets its data
    /// only from the section under parent id 17 or from the fallback.
    /// </summary>
    private static void ReadBasicSceneObject(ALRALIA.T_8F250E48 obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int fieldNumber;
            GALVALOR.WireType fieldWireType;

            pr.ReadHeaderOrZero(out fieldNumber, out fieldWireType);

            switch (fieldNumber)
            {
                case 0:
                    {
                        // read correct first level inheritance


                        UInt32 parentClassId = (UInt32)pr.ReadVarUInt();

                        if (parentClassId == 17)
                        {
                            _1BBD66466(obj, pr);

                        }
                        else
                        {
                            CoreUtils.Logger.WarningMsg("Warning, class DataEditor.SceneObject has a different parent than the data description. This may cause problems");
                            ReadPropertiesFallback(pr, obj, parentClassId);
                        }

                        return;
                    }
                default:

                    pr.SkipProperty(fieldWireType);

                    break;
            }
        }
    }
    
    /// <summary>
    /// Reads prop (1) as a narrowed reference and hideInFreeroam (2) as a bool. Example: 2:true, 0,
    /// 17 sets hideInFreeroam, leaves prop as it was, then passes obj to _1BBD66466.
    /// </summary>
    private static void ReadPropSceneObject(ALRALIA.T_77D91A7F obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int fieldNumber;
            GALVALOR.WireType fieldWireType;

            pr.ReadHeaderOrZero(out fieldNumber, out fieldWireType);

            switch (fieldNumber)
            {
                // region of properties
                case 1:
                    obj.prop = pr.ReadPointer(typeof(ALRALIA.T_77D91A7F), "prop", obj) as ALRALIA.T_28D7A275;

                    break;
                case 2:
                    obj.hideInFreeroam = pr.ReadBool(fieldWireType);

                    break;
                case 0:
                    {
                        // read correct first level inheritance


                        UInt32 parentClassId = (UInt32)pr.ReadVarUInt();

                        if (parentClassId == 17)
                        {
                            _1BBD66466(obj, pr);

                        }
                        else
                        {
                            CoreUtils.Logger.WarningMsg("Warning, class DataEditor.SceneObject has a different parent than the data description. This may cause problems");
                            ReadPropertiesFallback(pr, obj, parentClassId);
                        }

                        return;
                    }
                default:

                    pr.SkipProperty(fieldWireType);

                    break;
            }
        }
    }
    
    /// <summary>
    /// Reads contact (1) and dreamScene (2) as strings and unlockedAtStart (3) as a bool, with
    /// parent id 158. dreamScene and unlockedAtStart are fields 2 and 3 here but 3 and 4 in
    /// ReadDayEntryObject, so numbers are assigned per class, not per member name.
    /// </summary>
    private static void ReadContactEntryObject(ALRALIA.T_BFD9C065 obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int fieldNumber;
            GALVALOR.WireType fieldWireType;

            pr.ReadHeaderOrZero(out fieldNumber, out fieldWireType);

            switch (fieldNumber)
            {
                // region of properties
                case 1:
                    obj.contact = pr.ReadString();

                    break;
                case 2:
                    obj.dreamScene = pr.ReadString();

                    break;
                case 3:
                    obj.unlockedAtStart = pr.ReadBool(fieldWireType);

                    break;
                case 0:
                    {
                        // read correct first level inheritance


                        UInt32 parentClassId = (UInt32)pr.ReadVarUInt();

                        if (parentClassId == 158)
                        {
                            _1124A288D(obj, pr);

                        }
                        else
                        {
                            CoreUtils.Logger.WarningMsg("Warning, class PrototyperData.EntryObject has a different parent than the data description. This may cause problems");
                            ReadPropertiesFallback(pr, obj, parentClassId);
                        }

                        return;
                    }
                default:

                    pr.SkipProperty(fieldWireType);

                    break;
            }
        }
    }
    
    /// <summary>
    /// Reads sender (1) and content (2) as strings. Parent id 361 leads to _17E9D42F5, which
    /// ReadTimerObject shares.
    /// </summary>
    private static void ReadMessageObject(ALRALIA.T_200B34A4 obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int fieldNumber;
            GALVALOR.WireType fieldWireType;

            pr.ReadHeaderOrZero(out fieldNumber, out fieldWireType);

            switch (fieldNumber)
            {
                // region of properties
                case 1:
                    obj.sender = pr.ReadString();

                    break;
                case 2:
                    obj.content = pr.ReadString();

                    break;
                case 0:
                    {
                        // read correct first level inheritance


                        UInt32 parentClassId = (UInt32)pr.ReadVarUInt();

                        if (parentClassId == 361)
                        {
                            _17E9D42F5(obj, pr);

                        }
                        else
                        {
                            CoreUtils.Logger.WarningMsg("Warning, class PrototyperData.TriggerableObject has a different parent than the data description. This may cause problems");
                            ReadPropertiesFallback(pr, obj, parentClassId);
                        }

                        return;
                    }
                default:

                    pr.SkipProperty(fieldWireType);

                    break;
            }
        }
    }
    
    /// <summary>
    /// Reads timeDelay (1) and minTime (2) as floats. Neither sign nor the order of the two values
    /// is checked, so negative or inverted values are stored unchanged. Parent id 361.
    /// </summary>
    private static void ReadTimerObject(ALRALIA.T_754F058A obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int fieldNumber;
            GALVALOR.WireType fieldWireType;

            pr.ReadHeaderOrZero(out fieldNumber, out fieldWireType);

            switch (fieldNumber)
            {
                // region of properties
                case 1:
                    obj.timeDelay = pr.ReadFloat();

                    break;
                case 2:
                    obj.minTime = pr.ReadFloat();

                    break;
                case 0:
                    {
                        // read correct first level inheritance


                        UInt32 parentClassId = (UInt32)pr.ReadVarUInt();

                        if (parentClassId == 361)
                        {
                            _17E9D42F5(obj, pr);

                        }
                        else
                        {
                            CoreUtils.Logger.WarningMsg("Warning, class PrototyperData.TriggerableObject has a different parent than the data description. This may cause problems");
                            ReadPropertiesFallback(pr, obj, parentClassId);
                        }

                        return;
                    }
                default:

                    pr.SkipProperty(fieldWireType);

                    break;
            }
        }
    }
    
    /// <summary>
    /// Reads seven fields: an enum (1), the strings tagReference (2) and localizationKey (8), the
    /// references exitTarget (3) and storyVerb (4), and the bools active (5) and ignoreLookAt (6).
    /// Field 7 is skipped. Parent id 5 leads to _163A7C700, the parent that ReadDataObjectTreed
    /// also expects, but this reader never calls ReadDataObjectTreed.
    /// </summary>
    private static void ReadInteractionObject(ALRALIA.T_6160F3EF obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int fieldNumber;
            GALVALOR.WireType fieldWireType;

            pr.ReadHeaderOrZero(out fieldNumber, out fieldWireType);

            switch (fieldNumber)
            {
                // region of properties
                case 1:
                    // Cast as in ReadCameraMode's blur samples: there is no range check, so
                    // undefined numbers are kept as raw enum values.
                    obj.verbPositionEnum = (ALRALIA.T_6160F3EF.eInteractionLoc)(int)pr.ReadUInt(fieldWireType);

                    break;
                case 2:
                    obj.tagReference = pr.ReadString();

                    break;
                case 3:
                    // As with the other references, as yields null when ReadPointer returns
                    // anything that is not the expected type.
                    obj.exitTarget = pr.ReadPointer(typeof(ALRALIA.T_6160F3EF), "exitTarget", obj) as BRAROTOR._165972D5F.T_F21F6473;

                    break;
                case 4:
                    obj.storyVerb = pr.ReadPointer(typeof(ALRALIA.T_6160F3EF), "storyVerb", obj) as T_81306F0B;

                    break;
                case 5:
                    obj.active = pr.ReadBool(fieldWireType);

                    break;
                case 6:
                    obj.ignoreLookAt = pr.ReadBool(fieldWireType);

                    break;
                case 8:
                    obj.localizationKey = pr.ReadString();

                    break;
                case 0:
                    {
                        // read correct first level inheritance


                        UInt32 parentClassId = (UInt32)pr.ReadVarUInt();

                        // tagReference, active and localizationKey use different field numbers
                        // here than in ReadDataObjectTreed, and that layout is never consulted on
                        // this path.
                        if (parentClassId == 5)
                        {
                            _163A7C700(obj, pr);

                        }
                        else
                        {
                            CoreUtils.Logger.WarningMsg("Warning, class DataEditor.EditableDataObjectTreed has a different parent than the data description. This may cause problems");
                            ReadPropertiesFallback(pr, obj, parentClassId);
                        }

                        return;
                    }
                default:

                    pr.SkipProperty(fieldWireType);

                    break;
            }
        }
    }
    
    /// <summary>
    /// No fields of its own. In a stream written for this layout the 0 header comes first, followed
    /// by parent id 42 for _1F087AD69.
    /// </summary>
    private static void ReadPrototyperProject(ALRALIA.T_8BE82202 obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int fieldNumber;
            GALVALOR.WireType fieldWireType;

            pr.ReadHeaderOrZero(out fieldNumber, out fieldWireType);

            switch (fieldNumber)
            {
                case 0:
                    {
                        // read correct first level inheritance


                        UInt32 parentClassId = (UInt32)pr.ReadVarUInt();

                        if (parentClassId == 42)
                        {
                            _1F087AD69(obj, pr);

                        }
                        else
                        {
                            CoreUtils.Logger.WarningMsg("Warning, class DataEditor.ProjectObject has a different parent than the data description. This may cause problems");
                            ReadPropertiesFallback(pr, obj, parentClassId);
                        }

                        return;
                    }
                default:

                    pr.SkipProperty(fieldWireType);

                    break;
            }
        }
    }
    
    /// <summary>
    /// Reads eight fields: floats spatial3DBlend, volume, pitch and pan (1 to 4) and aisacValue
    /// (8), and strings Sheet_Name, Cue_Name and aisacName (5 to 7). No value is clamped.
    /// ReadSoundEvent, ReadFaceAnimationEvent and ReadAudioEvent call it as their parent step under
    /// id 185, and it passes on to _1A29051CC under id 45.
    /// </summary>
    private static void ReadSoundEventBase(ALRALIA.T_F4836FF5 obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int fieldNumber;
            GALVALOR.WireType fieldWireType;

            pr.ReadHeaderOrZero(out fieldNumber, out fieldWireType);

            switch (fieldNumber)
            {
                // region of properties
                case 1:
                    obj.spatial3DBlend = pr.ReadFloat();

                    break;
                case 2:
                    obj.volume = pr.ReadFloat();

                    break;
                case 3:
                    obj.pitch = pr.ReadFloat();

                    break;
                case 4:
                    obj.pan = pr.ReadFloat();

                    break;
                case 5:
                    obj.Sheet_Name = pr.ReadString();

                    break;
                case 6:
                    obj.Cue_Name = pr.ReadString();

                    break;
                case 7:
                    obj.aisacName = pr.ReadString();

                    break;
                case 8:
                    obj.aisacValue = pr.ReadFloat();

                    break;
                case 0:
                    {
                        // read correct first level inheritance


                        UInt32 parentClassId = (UInt32)pr.ReadVarUInt();

                        // Example chain starting in ReadAudioEvent: 1:wav, 0, 185 brings control
                        // here. Then 2:0.5, 0, 45 sets volume = 0.5 and continues in _1A29051CC,
                        // so one obj collects three sections in order.
                        if (parentClassId == 45)
                        {
                            _1A29051CC(obj, pr);

                        }
                        else
                        {
                            CoreUtils.Logger.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
                            ReadPropertiesFallback(pr, obj, parentClassId);
                        }

                        return;
                    }
                default:

                    pr.SkipProperty(fieldWireType);

                    break;
            }
        }
    }
    
    /// <summary>
    /// Reads looping (1), a narrowed wav reference (2), and Sheet_Name and Cue_Name (3, 4). It then
    /// expects parent id 185 and calls ReadSoundEventBase directly.
    /// </summary>
    private static void ReadSoundEvent(ALRALIA.T_CDBD5D02 obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int fieldNumber;
            GALVALOR.WireType fieldWireType;

            pr.ReadHeaderOrZero(out fieldNumber, out fieldWireType);

            switch (fieldNumber)
            {
                // region of properties
                case 1:
                    obj.looping = pr.ReadBool(fieldWireType);

                    break;
                case 2:
                    obj.wav = pr.ReadPointer(typeof(ALRALIA.T_CDBD5D02), "wav", obj) as ALRALIA.T_8074424F;

                    break;
                case 3:
                    obj.Sheet_Name = pr.ReadString();

                    break;
                case 4:
                    obj.Cue_Name = pr.ReadString();

                    break;
                case 0:
                    {
                        // read correct first level inheritance


                        UInt32 parentClassId = (UInt32)pr.ReadVarUInt();

                        // Sheet_Name and Cue_Name are also fields 5 and 6 in the base section read
                        // next. If both sections carry them and they name the same members, the
                        // base section's values are assigned later and remain.
                        if (parentClassId == 185)
                        {
                            ReadSoundEventBase(obj, pr);

                        }
                        else
                        {
                            CoreUtils.Logger.WarningMsg("Warning, class PrototyperData.SoundEventBase has a different parent than the data description. This may cause problems");
                            ReadPropertiesFallback(pr, obj, parentClassId);
                        }

                        return;
                    }
                default:

                    pr.SkipProperty(fieldWireType);

                    break;
            }
        }
    }
    
    /// <summary>
    /// Reads nine fields: floats volume and pitch, bools loop, is3D and exemption, and strings
    /// Sheet_Name, Cue_Name, Selector and Label. Numbers 8 and 9 are skipped. Unlike the other
    /// sound readers it expects parent id 59, for _1CD37550D, and never passes through
    /// ReadSoundEventBase.
    /// </summary>
    private static void ReadSoundMarkerEvent(ALRALIA.T_C5B41164 obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int fieldNumber;
            GALVALOR.WireType fieldWireType;

            pr.ReadHeaderOrZero(out fieldNumber, out fieldWireType);

            switch (fieldNumber)
            {
                // region of properties
                case 1:
                    obj.volume = pr.ReadFloat();

                    break;
                case 2:
                    obj.pitch = pr.ReadFloat();

                    break;
                case 3:
                    obj.loop = pr.ReadBool(fieldWireType);

                    break;
                case 4:
                    obj.Sheet_Name = pr.ReadString();

                    break;
                case 5:
                    obj.Cue_Name = pr.ReadString();

                    break;
                case 6:
                    obj.is3D = pr.ReadBool(fieldWireType);

                    break;
                case 7:
                    obj.exemption = pr.ReadBool(fieldWireType);

                    break;
                case 10:
                    obj.Selector = pr.ReadString();

                    break;
                case 11:
                    obj.Label = pr.ReadString();

                    break;
                case 0:
                    {
                        // read correct first level inheritance


                        UInt32 parentClassId = (UInt32)pr.ReadVarUInt();

                        if (parentClassId == 59)
                        {
                            _1CD37550D(obj, pr);

                        }
                        else
                        {
                            CoreUtils.Logger.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
                            ReadPropertiesFallback(pr, obj, parentClassId);
                        }

                        return;
                    }
                default:

                    pr.SkipProperty(fieldWireType);

                    break;
            }
        }
    }
    
    /// <summary>
    /// Reads fourteen fields. The first six form two groups, one per target (1 to 3 and 4 to 6),
    /// each with a narrowed reference, a subtarget string and a Vector3 offset. Next come five
    /// weight floats (7 to 11) and three bools (12, 15, 16). Numbers 13 and 14 are skipped. Parent
    /// id 45.
    /// </summary>
    private static void ReadLookAtIKEvent(ALRALIA.T_42CF4D9A obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int fieldNumber;
            GALVALOR.WireType fieldWireType;

            pr.ReadHeaderOrZero(out fieldNumber, out fieldWireType);

            switch (fieldNumber)
            {
                // region of properties
                case 1:
                    obj.target = pr.ReadPointer(typeof(ALRALIA.T_42CF4D9A), "target", obj) as BRAROTOR.T_4B84CB26;

                    break;
                case 2:
                    obj.subTarget = pr.ReadString();

                    break;
                case 3:
                    // ReadObject returns an object that is unboxed to Vector3. A value of any
                    // other type throws InvalidCastException, null throws NullReferenceException,
                    // and either exception leaves this method with obj partly filled.
                    obj.offset = (UnityEngine.Vector3)ReadObject(pr);

                    break;
                case 4:
                    obj.eyesTarget = pr.ReadPointer(typeof(ALRALIA.T_42CF4D9A), "eyesTarget", obj) as BRAROTOR.T_4B84CB26;

                    break;
                case 5:
                    obj.eyesSubTarget = pr.ReadString();

                    break;
                case 6:
                    // Same unboxing rule as field 3. The two offsets are independent, so a stream
                    // may carry either, both or neither.
                    obj.eyesOffset = (UnityEngine.Vector3)ReadObject(pr);

                    break;
                case 7:
                    obj.overallWeight = pr.ReadFloat();

                    break;
                case 8:
                    obj.bodyWeight = pr.ReadFloat();

                    break;
                case 9:
                    obj.headWeight = pr.ReadFloat();

                    break;
                case 10:
                    obj.eyesWeight = pr.ReadFloat();

                    break;
                case 11:
                    obj.clampWeightEyes = pr.ReadFloat();

                    break;
                case 12:
                    obj.isSelected = pr.ReadBool(fieldWireType);

                    break;
                case 15:
                    obj.offsetGizmo = pr.ReadBool(fieldWireType);

                    break;
                case 16:
                    obj.eyeOffsetGizmo = pr.ReadBool(fieldWireType);

                    break;
                case 0:
                    {
                        // read correct first level inheritance


                        UInt32 parentClassId = (UInt32)pr.ReadVarUInt();

                        if (parentClassId == 45)
                        {
                            _1A29051CC(obj, pr);

                        }
                        else
                        {
                            CoreUtils.Logger.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
                            ReadPropertiesFallback(pr, obj, parentClassId);
                        }

                        return;
                    }
                default:

                    pr.SkipProperty(fieldWireType);

                    break;
            }
        }
    }
    
    /// <summary>
    /// Reads an animation reference (1), a float blend (2) and the bool isLibrary (3), then expects
    /// parent id 57 for _13FCDCC70. ReadAnimationSessionEvent reaches this method as its parent
    /// step under id 189.
    /// </summary>
    private static void ReadAnimationEvent(ALRALIA.T_90901777 obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int fieldNumber;
            GALVALOR.WireType fieldWireType;

            pr.ReadHeaderOrZero(out fieldNumber, out fieldWireType);

            switch (fieldNumber)
            {
                // region of properties
                case 1:
                    obj.animation = pr.ReadPointer(typeof(ALRALIA.T_90901777), "animation", obj) as ALRALIA.T_8F32748D;

                    break;
                case 2:
                    obj.blend = pr.ReadFloat();

                    break;
                case 3:
                    obj.isLibrary = pr.ReadBool(fieldWireType);

                    break;
                case 0:
                    {
                        // read correct first level inheritance


                        UInt32 parentClassId = (UInt32)pr.ReadVarUInt();

                        if (parentClassId == 57)
                        {
                            _13FCDCC70(obj, pr);

                        }
                        else
                        {
                            CoreUtils.Logger.WarningMsg("Warning, class EngineData.MotionDataEvent has a different parent than the data description. This may cause problems");
                            ReadPropertiesFallback(pr, obj, parentClassId);
                        }

                        return;
                    }
                default:

                    pr.SkipProperty(fieldWireType);

                    break;
            }
        }
    }
    
    /// <summary>
    /// Reads lookAtObject (1) as a narrowed reference, offset (2) through ReadObject with the same
    /// Vector3 unboxing as ReadLookAtIKEvent, and springMagnitude (3) as a float. Parent id 45.
    /// </summary>
    private static void ReadLookAtEvent(ALRALIA.T_2AFDDAA6 obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int fieldNumber;
            GALVALOR.WireType fieldWireType;

            pr.ReadHeaderOrZero(out fieldNumber, out fieldWireType);

            switch (fieldNumber)
            {
                // region of properties
                case 1:
                    obj.lookAtObject = pr.ReadPointer(typeof(ALRALIA.T_2AFDDAA6), "lookAtObject", obj) as BRAROTOR.T_4B84CB26;

                    break;
                case 2:
                    obj.offset = (UnityEngine.Vector3)ReadObject(pr);

                    break;
                case 3:
                    obj.springMagnitude = pr.ReadFloat();

                    break;
                case 0:
                    {
                        // read correct first level inheritance


                        UInt32 parentClassId = (UInt32)pr.ReadVarUInt();

                        if (parentClassId == 45)
                        {
                            _1A29051CC(obj, pr);

                        }
                        else
                        {
                            CoreUtils.Logger.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
                            ReadPropertiesFallback(pr, obj, parentClassId);
                        }

                        return;
                    }
                default:

                    pr.SkipProperty(fieldWireType);

                    break;
            }
        }
    }
    
    /// <summary>
    /// Only pathToFollow (1) is read. It is narrowed to the same type that
    /// ReadTransformAnimationEvent and ReadAnimationSessionEvent use for their path fields. Parent
    /// id 45.
    /// </summary>
    private static void ReadFollowPathEvent(ALRALIA.T_BF260004 obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int fieldNumber;
            GALVALOR.WireType fieldWireType;

            pr.ReadHeaderOrZero(out fieldNumber, out fieldWireType);

            switch (fieldNumber)
            {
                // region of properties
                case 1:
                    obj.pathToFollow = pr.ReadPointer(typeof(ALRALIA.T_BF260004), "pathToFollow", obj) as BRAROTOR.T_2C991095;

                    break;
                case 0:
                    {
                        // read correct first level inheritance


                        UInt32 parentClassId = (UInt32)pr.ReadVarUInt();

                        if (parentClassId == 45)
                        {
                            _1A29051CC(obj, pr);

                        }
                        else
                        {
                            CoreUtils.Logger.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
                            ReadPropertiesFallback(pr, obj, parentClassId);
                        }

                        return;
                    }
                default:

                    pr.SkipProperty(fieldWireType);

                    break;
            }
        }
    }
    
    /// <summary>
    /// Reads a behavior reference (1) and three bools (2 to 4). Parent id 59 leads to _1CD37550D,
    /// which ReadSoundMarkerEvent shares.
    /// </summary>
    private static void ReadBehaviorEvent(_16E58E206.T_BB1470A2 obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int fieldNumber;
            GALVALOR.WireType fieldWireType;

            pr.ReadHeaderOrZero(out fieldNumber, out fieldWireType);

            switch (fieldNumber)
            {
                // region of properties
                case 1:
                    obj.behavior = pr.ReadPointer(typeof(_16E58E206.T_BB1470A2), "behavior", obj) as _16E58E206.T_DFD666E2;

                    break;
                case 2:
                    obj.noBlendPlayNow = pr.ReadBool(fieldWireType);

                    break;
                case 3:
                    obj.setAsDefaultIdle = pr.ReadBool(fieldWireType);

                    break;
                case 4:
                    obj.doBlendOutNow = pr.ReadBool(fieldWireType);

                    break;
                case 0:
                    {
                        // read correct first level inheritance


                        UInt32 parentClassId = (UInt32)pr.ReadVarUInt();

                        if (parentClassId == 59)
                        {
                            _1CD37550D(obj, pr);

                        }
                        else
                        {
                            CoreUtils.Logger.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
                            ReadPropertiesFallback(pr, obj, parentClassId);
                        }

                        return;
                    }
                default:

                    pr.SkipProperty(fieldWireType);

                    break;
            }
        }
    }
    
    /// <summary>
    /// Reads eight fields, among them Sheet_Name and Cue_Name at 2 and 3 and wav at 7. It then runs
    /// ReadSoundEventBase under id 185, so obj gets this section, then the base section's eight
    /// fields, then the id-45 section reached from there.
    /// </summary>
    private static void ReadFaceAnimationEvent(ALRALIA.T_6C80F463 obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int fieldNumber;
            GALVALOR.WireType fieldWireType;

            pr.ReadHeaderOrZero(out fieldNumber, out fieldWireType);

            switch (fieldNumber)
            {
                // region of properties
                case 1:
                    obj.strength = pr.ReadFloat();

                    break;
                case 2:
                    obj.Sheet_Name = pr.ReadString();

                    break;
                case 3:
                    obj.Cue_Name = pr.ReadString();

                    break;
                case 4:
                    obj.FeatherSetOffset = pr.ReadFloat();

                    break;
                case 5:
                    obj.InterpolateFrames = pr.ReadBool(fieldWireType);

                    break;
                case 6:
                    obj.speechOffsetDelay = pr.ReadFloat();

                    break;
                case 7:
                    obj.wav = pr.ReadPointer(typeof(ALRALIA.T_6C80F463), "wav", obj) as ALRALIA.T_8074424F;

                    break;
                case 8:
                    obj.UseSubtitles = pr.ReadBool(fieldWireType);

                    break;
                case 0:
                    {
                        // read correct first level inheritance


                        UInt32 parentClassId = (UInt32)pr.ReadVarUInt();

                        // Fields 2 and 3 here and fields 5 and 6 in the base section carry the
                        // same names. Where they refer to the same members, whichever section is
                        // read last decides the stored value, and that is the base section.
                        if (parentClassId == 185)
                        {
                            ReadSoundEventBase(obj, pr);

                        }
                        else
                        {
                            CoreUtils.Logger.WarningMsg("Warning, class PrototyperData.SoundEventBase has a different parent than the data description. This may cause problems");
                            ReadPropertiesFallback(pr, obj, parentClassId);
                        }

                        return;
                    }
                default:

                    pr.SkipProperty(fieldWireType);

                    break;
            }
        }
    }
    
    /// <summary>
    /// Reads strength (1) as a float and weights (2), which is built from the stream by _136664792
    /// and assigned as returned. Parent id 45.
    /// </summary>
    private static void ReadBlendShapeEvent(ALRALIA.T_2188093C obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int fieldNumber;
            GALVALOR.WireType fieldWireType;

            pr.ReadHeaderOrZero(out fieldNumber, out fieldWireType);

            switch (fieldNumber)
            {
                // region of properties
                case 1:
                    obj.strength = pr.ReadFloat();

                    break;
                case 2:
                    obj.weights = _136664792(pr);

                    break;
                case 0:
                    {
                        // read correct first level inheritance


                        UInt32 parentClassId = (UInt32)pr.ReadVarUInt();

                        if (parentClassId == 45)
                        {
                            _1A29051CC(obj, pr);

                        }
                        else
                        {
                            CoreUtils.Logger.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
                            ReadPropertiesFallback(pr, obj, parentClassId);
                        }

                        return;
                    }
                default:

                    pr.SkipProperty(fieldWireType);

                    break;
            }
        }
    }
    
    /// <summary>
    /// Reads curve (1) and then calls ReadAnimationEvent under id 189, which continues to
    /// _13FCDCC70 under id 57. Example: 1:curve, 0, 189, 2:0.25, 0, 57 sets curve and then blend =
    /// 0.25 on the same obj.
    /// </summary>
    private static void ReadAnimationSessionEvent(ALRALIA.T_5F5C2F3C obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int fieldNumber;
            GALVALOR.WireType fieldWireType;

            pr.ReadHeaderOrZero(out fieldNumber, out fieldWireType);

            switch (fieldNumber)
            {
                // region of properties
                case 1:
                    obj.curve = pr.ReadPointer(typeof(ALRALIA.T_5F5C2F3C), "curve", obj) as BRAROTOR.T_2C991095;

                    break;
                case 0:
                    {
                        // read correct first level inheritance


                        UInt32 parentClassId = (UInt32)pr.ReadVarUInt();

                        if (parentClassId == 189)
                        {
                            ReadAnimationEvent(obj, pr);

                        }
                        else
                        {
                            CoreUtils.Logger.WarningMsg("Warning, class PrototyperData.AnimationEvent has a different parent than the data description. This may cause problems");
                            ReadPropertiesFallback(pr, obj, parentClassId);
                        }

                        return;
                    }
                default:

                    pr.SkipProperty(fieldWireType);

                    break;
            }
        }
    }
    
    /// <summary>
    /// Reads pathToFollow (1) as a narrowed reference and rotateToTangent (2) as a bool. Parent id
    /// 45.
    /// </summary>
    private static void ReadTransformAnimationEvent(ALRALIA.T_98E8F2F9 obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int fieldNumber;
            GALVALOR.WireType fieldWireType;

            pr.ReadHeaderOrZero(out fieldNumber, out fieldWireType);

            switch (fieldNumber)
            {
                // region of properties
                case 1:
                    obj.pathToFollow = pr.ReadPointer(typeof(ALRALIA.T_98E8F2F9), "pathToFollow", obj) as BRAROTOR.T_2C991095;

                    break;
                case 2:
                    obj.rotateToTangent = pr.ReadBool(fieldWireType);

                    break;
                case 0:
                    {
                        // read correct first level inheritance


                        UInt32 parentClassId = (UInt32)pr.ReadVarUInt();

                        if (parentClassId == 45)
                        {
                            _1A29051CC(obj, pr);

                        }
                        else
                        {
                            CoreUtils.Logger.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
                            ReadPropertiesFallback(pr, obj, parentClassId);
                        }

                        return;
                    }
                default:

                    pr.SkipProperty(fieldWireType);

                    break;
            }
        }
    }
    
    /// <summary>
    /// Reads wav (1), Sheet_Name (2) and Cue_Name (3), then runs ReadSoundEventBase under id 185.
    /// As in ReadSoundEvent, the base section's fields 5 and 6 are read later and replace these two
    /// names if they target the same members.
    /// </summary>
    private static void ReadAudioEvent(ALRALIA.T_D04D04C8 obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int fieldNumber;
            GALVALOR.WireType fieldWireType;

            pr.ReadHeaderOrZero(out fieldNumber, out fieldWireType);

            switch (fieldNumber)
            {
                // region of properties
                case 1:
                    obj.wav = pr.ReadPointer(typeof(ALRALIA.T_D04D04C8), "wav", obj) as ALRALIA.T_8074424F;

                    break;
                case 2:
                    obj.Sheet_Name = pr.ReadString();

                    break;
                case 3:
                    obj.Cue_Name = pr.ReadString();

                    break;
                case 0:
                    {
                        // read correct first level inheritance


                        UInt32 parentClassId = (UInt32)pr.ReadVarUInt();

                        if (parentClassId == 185)
                        {
                            ReadSoundEventBase(obj, pr);

                        }
                        else
                        {
                            CoreUtils.Logger.WarningMsg("Warning, class PrototyperData.SoundEventBase has a different parent than the data description. This may cause problems");
                            // A mismatch here also skips ReadSoundEventBase and its id-45 parent,
                            // so none of the base fields are assigned by this path.
                            ReadPropertiesFallback(pr, obj, parentClassId);
                        }

                        return;
                    }
                default:

                    pr.SkipProperty(fieldWireType);

                    break;
            }
        }
    }
} // end generation target
