/*
 * Static readers in this part of T_E1035FC4 each fill an already created object of one type from
 * the stream reader pr, one tagged field at a time. Every reader loops over field headers and
 * stores each known field number into obj. Unknown numbers are skipped by wire type. Field number
 * 0 ends the object's own fields. All but the KeyablePropertyValue reader then read a varint
 * parent hash and pass the same obj and pr to the parent's reader, so one object is filled from
 * its most derived fields down to its base fields.
 */
using UnityEngine;

public partial class T_E1035FC4
{
    #region Internal Serializers

    /// <summary>
    /// Reads the duration event's own fields in whatever order the stream holds them, then reads
    /// its parent's fields. Example: a stream holding field 4, field 8, then 0 followed by hash 45
    /// sets killParticlesAtEnd and attachmentPoint, leaves every other field of obj as it was, and
    /// then calls _1A29051CC. A field number that appears twice is assigned twice, so the later
    /// value wins.
    /// </summary>
    static void ReadObject_ClassPrototyperData_TimelineDurationEvent (ALRALIA.T_EA2BF618 obj, GALVALOR.T_D5BEB1FC pr)
    {
        // The only way out of this loop is the return in case 0, so any number of the object's own
        // fields may come before the terminator.
        while (true)
        {
            int nextFieldNumber;
            GALVALOR.WireType nextWireType;
            // The wire type is kept with the field number because the bool, integer, enum and skip
            // reads take it to know how the value is encoded. The float, string and pointer reads
            // here do not take it.
            pr.ReadHeaderOrZero(out nextFieldNumber, out nextWireType);
            switch (nextFieldNumber)
            {
                // ReadObject returns an object, so this cast unboxes it. Unboxing to Vector3
                // requires the boxed value to be exactly a Vector3. A null or any other type
                // throws instead of giving a default vector.
                case 1: obj.localPosition = (UnityEngine.Vector3)ReadObject(pr, true, null); break;
                case 2: obj.localRotation = (UnityEngine.Quaternion)ReadObject(pr, true, null); break;
                case 3: obj.localScale = (UnityEngine.Vector3)ReadObject(pr, true, null); break;
                case 4: obj.killParticlesAtEnd = pr.ReadBool(nextWireType); break;
                // The pointer read gets the owning type, the field name and obj itself. The "as"
                // cast turns a result that is not an EditableDataObject into null instead of
                // throwing, so a mismatched reference leaves ParticlesModel null.
                case 5: obj.ParticlesModel = pr.ReadPointer(typeof(ALRALIA.T_EA2BF618), "ParticlesModel", obj, -1, -1) as BRAROTOR.EditableDataObject; break;
                case 6: obj.emitWhenPaused = pr.ReadBool(nextWireType); break;
                case 7: obj.emitEnabled = pr.ReadBool(nextWireType); break;
                case 8: obj.attachmentPoint = pr.ReadString(); break;
                // attachmentOffset is stored on its own. Nothing here links it to attachmentPoint,
                // so either can be set without the other.
                case 9: obj.attachmentOffset = (UnityEngine.Vector3)ReadObject(pr, true, null); break;
                // Field number 0 ends this class's own fields. The value after it is a varint hash
                // of the parent layout that was written with the data.
                case 0:
                {
                    uint nextParentHash = (uint)pr.ReadVarUInt();
                    // 45u is the parent hash this reader expects. On a match, _1A29051CC goes on
                    // reading the parent's fields into the same obj from the same position in pr.
                    if (nextParentHash == 45u)
                    {
                        _1A29051CC(obj, pr);
                    }
                    else
                    {
                        // On a different hash, a warning is logged and ReadPropertiesFallback gets
                        // the hash that was found, so loading goes on with that layout instead of
                        // stopping.
                        CoreUtils.Logger.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
                        ReadPropertiesFallback(pr, obj, nextParentHash);
                    }
                    // Returning right after the parent read matters: the parent reader has
                    // consumed the rest of this object's data, so this loop must not read another
                    // header.
                    return;
                }
                // A field number with no case, for example 10 here, is skipped by its wire type so
                // that the next header read starts at the right place. The value is dropped.
                default: pr.SkipProperty(nextWireType); break;
            }
        }
    }

    /// <summary>
    /// Reads three own fields, then the parent with hash 45 through _1A29051CC, the same parent
    /// reader the duration event uses. There is no case 2, so a field 2 in the stream goes to
    /// default and is skipped.
    /// </summary>
    static void ReadObject_ClassPrototyperData_TimelineWebEvent (ALRALIA.T_7875334A obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int nextFieldNumber;
            GALVALOR.WireType nextWireType;
            pr.ReadHeaderOrZero(out nextFieldNumber, out nextWireType);
            switch (nextFieldNumber)
            {
                // The "as" cast gives null when the referenced object is not a T_4B84CB26.
                case 1: obj.lookAtObject = pr.ReadPointer(typeof(ALRALIA.T_7875334A), "lookAtObject", obj, -1, -1) as BRAROTOR.T_4B84CB26; break;
                case 3: obj.offset = (UnityEngine.Vector3)ReadObject(pr, true, null); break;
                // springMagnitude is read as a raw float with no wire type. It is stored as read,
                // with no range check.
                case 4: obj.springMagnitude = pr.ReadFloat(); break;
                case 0:
                {
                    uint nextParentHash = (uint)pr.ReadVarUInt();
                    // Same expected parent hash and parent reader as the other timeline event
                    // readers in this file, so their shared base fields are read by one method.
                    if (nextParentHash == 45u)
                    {
                        _1A29051CC(obj, pr);
                    }
                    else
                    {
                        CoreUtils.Logger.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
                        ReadPropertiesFallback(pr, obj, nextParentHash);
                    }
                    return;
                }
                default: pr.SkipProperty(nextWireType); break;
            }
        }
    }

    /// <summary>
    /// Reads the fields of a set-property event. Every value field that is present is stored,
    /// whatever PropertyType says. If the stream holds FloatValue, ColorValue and IntValue
    /// together, all three are kept.
    /// </summary>
    static void ReadObject_ClassPrototyperData_TimelineSetPropertyEvent (ALRALIA.T_49982C9 obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int nextFieldNumber;
            GALVALOR.WireType nextWireType;
            pr.ReadHeaderOrZero(out nextFieldNumber, out nextWireType);
            switch (nextFieldNumber)
            {
                case 1: obj.ScriptType = pr.ReadString(); break;
                case 2: obj.PropertyName = pr.ReadString(); break;
                // Casting the read uint to the enum does not check it. A number with no named
                // member, such as 99, is stored as 99.
                case 3: obj.PropertyType = (ALRALIA.T_49982C9.ePropertyType)pr.ReadUInt(nextWireType); break;
                case 4: obj.FloatValue = pr.ReadFloat(); break;
                // Color32 is unboxed from ReadObject, so the boxed value must be exactly a Color32
                // or the cast throws.
                case 5: obj.ColorValue = (UnityEngine.Color32)ReadObject(pr, true, null); break;
                // The integer read takes the wire type because the same number can be encoded in
                // more than one way.
                case 6: obj.IntValue = pr.ReadInt32(nextWireType); break;
                case 0:
                {
                    uint nextParentHash = (uint)pr.ReadVarUInt();
                    // The parent is again hash 45, read by _1A29051CC, so ScriptType and the value
                    // fields sit on top of the same base fields as the other timeline events.
                    if (nextParentHash == 45u)
                    {
                        _1A29051CC(obj, pr);
                    }
                    else
                    {
                        CoreUtils.Logger.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
                        ReadPropertiesFallback(pr, obj, nextParentHash);
                    }
                    return;
                }
                default: pr.SkipProperty(nextWireType); break;
            }
        }
    }

    /// <summary>
    /// Reads two reference fields, then a different parent: hash 189, read by ReadAnimationEvent
    /// rather than the timeline parent reader.
    /// </summary>
    static void ReadObject_ClassPrototyperData_AnimationEvent (ALRALIA.T_8E76DC4F obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int nextFieldNumber;
            GALVALOR.WireType nextWireType;
            pr.ReadHeaderOrZero(out nextFieldNumber, out nextWireType);
            switch (nextFieldNumber)
            {
                // destination and origin are both resolved through ReadPointer and cast with "as"
                // to T_8F250E48. A reference of another type becomes null.
                case 1: obj.destination = pr.ReadPointer(typeof(ALRALIA.T_8E76DC4F), "destination", obj, -1, -1) as ALRALIA.T_8F250E48; break;
                case 2: obj.origin = pr.ReadPointer(typeof(ALRALIA.T_8E76DC4F), "origin", obj, -1, -1) as ALRALIA.T_8F250E48; break;
                case 0:
                {
                    uint nextParentHash = (uint)pr.ReadVarUInt();
                    // Only hash 189 leads to ReadAnimationEvent. Any other hash logs the warning
                    // and uses the fallback.
                    if (nextParentHash == 189u)
                    {
                        ReadAnimationEvent(obj, pr);
                    }
                    else
                    {
                        CoreUtils.Logger.WarningMsg("Warning, class PrototyperData.AnimationEvent has a different parent than the data description. This may cause problems");
                        ReadPropertiesFallback(pr, obj, nextParentHash);
                    }
                    return;
                }
                default: pr.SkipProperty(nextWireType); break;
            }
        }
    }

    /// <summary>
    /// This type has no own fields here. The loop skips any field it meets until field 0, then
    /// expects parent hash 138 and reads the base through _1FFF215F8.
    /// </summary>
    static void ReadObject_ClassPrototyperData_Workspace_WorkspaceCamera_CameraInstance (ALRALIA._1BC36F1AC.T_E3D19C71 obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int nextFieldNumber;
            GALVALOR.WireType nextWireType;
            pr.ReadHeaderOrZero(out nextFieldNumber, out nextWireType);
            switch (nextFieldNumber)
            {
                // Because case 0 is the only named case, even a stream holding only the terminator
                // and hash is enough to reach the parent read.
                case 0:
                {
                    uint nextParentHash = (uint)pr.ReadVarUInt();
                    if (nextParentHash == 138u)
                    {
                        _1FFF215F8(obj, pr);
                    }
                    else
                    {
                        CoreUtils.Logger.WarningMsg("Warning, class PrototyperData.CameraInstance has a different parent than the data description. This may cause problems");
                        ReadPropertiesFallback(pr, obj, nextParentHash);
                    }
                    return;
                }
                default: pr.SkipProperty(nextWireType); break;
            }
        }
    }

    /// <summary>
    /// Reads cullplaneY, then goes up two levels. Hash 231 calls the CameraInstance reader above,
    /// which reads on until its own terminator and expects hash 138 before calling _1FFF215F8. A
    /// full stream is therefore: field 1, 0, 231, 0, 138, then the base data.
    /// </summary>
    static void ReadObject_ClassPrototyperData_Workspace_WorkspaceCamera_Enhanced_Accurate (ALRALIA._1BC36F1AC.T_524DBAE5 obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int nextFieldNumber;
            GALVALOR.WireType nextWireType;
            pr.ReadHeaderOrZero(out nextFieldNumber, out nextWireType);
            switch (nextFieldNumber)
            {
                // cullplaneY is stored as read. There is no check against any other camera value.
                case 1: obj.cullplaneY = pr.ReadFloat(); break;
                case 0:
                {
                    uint nextParentHash = (uint)pr.ReadVarUInt();
                    // Here the parent reader is another reader in this file, not a base reader, so
                    // the two methods must agree on the order of terminators and hashes.
                    if (nextParentHash == 231u)
                    {
                        ReadObject_ClassPrototyperData_Workspace_WorkspaceCamera_CameraInstance(obj, pr);
                    }
                    else
                    {
                        CoreUtils.Logger.WarningMsg("Warning, class PrototyperData.Workspace.WorkspaceCamera has a different parent than the data description. This may cause problems");
                        ReadPropertiesFallback(pr, obj, nextParentHash);
                    }
                    return;
                }
                default: pr.SkipProperty(nextWireType); break;
            }
        }
    }

    /// <summary>
    /// Reads the puzzle's numbers, its end reference and the opponent string, then the parent with
    /// hash 30 through _11D074555.
    /// </summary>
    static void ReadObject_ClassDataEditor_CoreMode_BacktalkMode (_1C948E24B.BacktalkPuzzle obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int nextFieldNumber;
            GALVALOR.WireType nextWireType;
            pr.ReadHeaderOrZero(out nextFieldNumber, out nextWireType);
            switch (nextFieldNumber)
            {
                // DrainRate, StartValue and SucceedValue are three separate floats. Nothing here
                // orders them or checks that StartValue lies below SucceedValue.
                case 1: obj.DrainRate = pr.ReadFloat(); break;
                case 2: obj.StartValue = pr.ReadFloat(); break;
                case 3: obj.SucceedValue = pr.ReadFloat(); break;
                // RequiredPoints and PointsPossible are read on their own. Nothing here checks
                // that one fits within the other. For example, 5 and 3 are both stored as given.
                case 4: obj.RequiredPoints = pr.ReadInt32(nextWireType); break;
                case 5: obj.PointsPossible = pr.ReadInt32(nextWireType); break;
                // BacktalkEnd points to a T_4A9FCA5A, and the reader for that type below stores a
                // backtalk reference back to a BacktalkPuzzle. The two types refer to each other
                // only through ReadPointer.
                case 6: obj.BacktalkEnd = pr.ReadPointer(typeof(_1C948E24B.BacktalkPuzzle), "BacktalkEnd", obj, -1, -1) as _1C948E24B._14FDF87F1.T_4A9FCA5A; break;
                case 7: obj.Opponent = pr.ReadString(); break;
                case 0:
                {
                    uint nextParentHash = (uint)pr.ReadVarUInt();
                    // Hash 30 is the only parent this reader accepts without the warning path.
                    if (nextParentHash == 30u)
                    {
                        _11D074555(obj, pr);
                    }
                    else
                    {
                        CoreUtils.Logger.WarningMsg("Warning, class DataEditor.ModeObject has a different parent than the data description. This may cause problems");
                        ReadPropertiesFallback(pr, obj, nextParentHash);
                    }
                    return;
                }
                default: pr.SkipProperty(nextWireType); break;
            }
        }
    }

    /// <summary>
    /// The only own field is number 3. Numbers 1 and 2 go to default and are skipped. The parent is
    /// hash 37, read by _1A9F9ACBA.
    /// </summary>
    static void ReadObject_ClassDataEditor_CoreMode_BacktalkMode_Reference (_1C948E24B._14FDF87F1.T_4A9FCA5A obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int nextFieldNumber;
            GALVALOR.WireType nextWireType;
            pr.ReadHeaderOrZero(out nextFieldNumber, out nextWireType);
            switch (nextFieldNumber)
            {
                // The "as" cast gives null when the referenced object is not a BacktalkPuzzle, so
                // the back reference is either the right type or null.
                case 3: obj.backtalk = pr.ReadPointer(typeof(_1C948E24B._14FDF87F1.T_4A9FCA5A), "backtalk", obj, -1, -1) as _1C948E24B.BacktalkPuzzle; break;
                case 0:
                {
                    uint nextParentHash = (uint)pr.ReadVarUInt();
                    // Hash 37 and _1A9F9ACBA are shared with the Singular and Hotspotted readers,
                    // so all three types get the same base fields.
                    if (nextParentHash == 37u)
                    {
                        _1A9F9ACBA(obj, pr);
                    }
                    else
                    {
                        CoreUtils.Logger.WarningMsg("Warning, class DataEditor.Graph.EditableDataObjectGraphed has a different parent than the data description. This may cause problems");
                        ReadPropertiesFallback(pr, obj, nextParentHash);
                    }
                    return;
                }
                default: pr.SkipProperty(nextWireType); break;
            }
        }
    }

    /// <summary>
    /// Reads one float for BacktalkResult, then the parent with hash 5 through _163A7C700.
    /// </summary>
    static void ReadObject_ClassDataEditor_CoreMode_ModeObjectTree (_1C948E24B.BacktalkResult obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int nextFieldNumber;
            GALVALOR.WireType nextWireType;
            pr.ReadHeaderOrZero(out nextFieldNumber, out nextWireType);
            switch (nextFieldNumber)
            {
                // BacktalkValue is stored with no range check.
                case 1: obj.BacktalkValue = pr.ReadFloat(); break;
                case 0:
                {
                    uint nextParentHash = (uint)pr.ReadVarUInt();
                    if (nextParentHash == 5u)
                    {
                        _163A7C700(obj, pr);
                    }
                    else
                    {
                        CoreUtils.Logger.WarningMsg("Warning, class DataEditor.EditableDataObjectTreed has a different parent than the data description. This may cause problems");
                        ReadPropertiesFallback(pr, obj, nextParentHash);
                    }
                    return;
                }
                default: pr.SkipProperty(nextWireType); break;
            }
        }
    }

    /// <summary>
    /// BacktalkCutscene has no own fields here. Any field before the terminator is skipped, and
    /// then the shared parent with hash 37 is read.
    /// </summary>
    static void ReadObject_ClassDataEditor_CoreMode_BacktalkMode_Singular (Cutscenes.Nodes.BacktalkCutscene obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int nextFieldNumber;
            GALVALOR.WireType nextWireType;
            pr.ReadHeaderOrZero(out nextFieldNumber, out nextWireType);
            switch (nextFieldNumber)
            {
                case 0:
                {
                    uint nextParentHash = (uint)pr.ReadVarUInt();
                    if (nextParentHash == 37u)
                    {
                        _1A9F9ACBA(obj, pr);
                    }
                    else
                    {
                        CoreUtils.Logger.WarningMsg("Warning, class DataEditor.Graph.EditableDataObjectGraphed has a different parent than the data description. This may cause problems");
                        ReadPropertiesFallback(pr, obj, nextParentHash);
                    }
                    return;
                }
                default: pr.SkipProperty(nextWireType); break;
            }
        }
    }

    /// <summary>
    /// Reads the loop count, two times and a verb string, then the parent with hash 124 through
    /// _180FFEE35. This is the type that the Hotspotted reader's sequence references point to.
    /// </summary>
    static void ReadObject_ClassDataEditor_CoreMode_BacktalkMode_Reference_Sequence (_1C948E24B._14FDF87F1.T_20C23D obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int nextFieldNumber;
            GALVALOR.WireType nextWireType;
            pr.ReadHeaderOrZero(out nextFieldNumber, out nextWireType);
            switch (nextFieldNumber)
            {
                // numLoops is read as a signed 32-bit value, so zero or a negative count is stored
                // as given.
                case 1: obj.numLoops = pr.ReadInt32(nextWireType); break;
                // fadeTime and maxTime are independent floats. Nothing here checks that fadeTime
                // fits within maxTime.
                case 2: obj.fadeTime = pr.ReadFloat(); break;
                case 3: obj.maxTime = pr.ReadFloat(); break;
                case 4: obj.zenVerb = pr.ReadString(); break;
                case 0:
                {
                    uint nextParentHash = (uint)pr.ReadVarUInt();
                    if (nextParentHash == 124u)
                    {
                        _180FFEE35(obj, pr);
                    }
                    else
                    {
                        CoreUtils.Logger.WarningMsg("Warning, class PrototyperData.GraphObjects.SequenceGraphObject has a different parent than the data description. This may cause problems");
                        ReadPropertiesFallback(pr, obj, nextParentHash);
                    }
                    return;
                }
                default: pr.SkipProperty(nextWireType); break;
            }
        }
    }

    /// <summary>
    /// Reads the largest set of fields in this file: sequence references, scene references, camera
    /// settings and three choice references, then the parent with hash 37.
    /// </summary>
    static void ReadObject_ClassDataEditor_CoreMode_BacktalkMode_Reference_Hotspotted (_1C948E24B._14FDF87F1.T_425E4DF5 obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int nextFieldNumber;
            GALVALOR.WireType nextWireType;
            pr.ReadHeaderOrZero(out nextFieldNumber, out nextWireType);
            switch (nextFieldNumber)
            {
                // Each sequence field passes its own name to ReadPointer and is cast with "as" to
                // T_20C23D, the type read by the Sequence reader above.
                case 1: obj.sequenceChanging = pr.ReadPointer(typeof(_1C948E24B._14FDF87F1.T_425E4DF5), "sequenceChanging", obj, -1, -1) as _1C948E24B._14FDF87F1.T_20C23D; break;
                case 2: obj.sequenceExitDresser = pr.ReadPointer(typeof(_1C948E24B._14FDF87F1.T_425E4DF5), "sequenceExitDresser", obj, -1, -1) as _1C948E24B._14FDF87F1.T_20C23D; break;
                case 3: obj.sequenceExitMirror = pr.ReadPointer(typeof(_1C948E24B._14FDF87F1.T_425E4DF5), "sequenceExitMirror", obj, -1, -1) as _1C948E24B._14FDF87F1.T_20C23D; break;
                case 4: obj.sequenceBackFromMirror = pr.ReadPointer(typeof(_1C948E24B._14FDF87F1.T_425E4DF5), "sequenceBackFromMirror", obj, -1, -1) as _1C948E24B._14FDF87F1.T_20C23D; break;
                case 5: obj.sequenceToMirror = pr.ReadPointer(typeof(_1C948E24B._14FDF87F1.T_425E4DF5), "sequenceToMirror", obj, -1, -1) as _1C948E24B._14FDF87F1.T_20C23D; break;
                case 6: obj.sequenceToMirrorLoop = pr.ReadPointer(typeof(_1C948E24B._14FDF87F1.T_425E4DF5), "sequenceToMirrorLoop", obj, -1, -1) as _1C948E24B._14FDF87F1.T_20C23D; break;
                // mainCharacter and Hotspot are kept as the general EditableDataObject type, and
                // animatedPropObject as T_4B84CB26.
                case 7: obj.mainCharacter = pr.ReadPointer(typeof(_1C948E24B._14FDF87F1.T_425E4DF5), "mainCharacter", obj, -1, -1) as BRAROTOR.EditableDataObject; break;
                case 8: obj.animatedPropObject = pr.ReadPointer(typeof(_1C948E24B._14FDF87F1.T_425E4DF5), "animatedPropObject", obj, -1, -1) as BRAROTOR.T_4B84CB26; break;
                case 9: obj.Hotspot = pr.ReadPointer(typeof(_1C948E24B._14FDF87F1.T_425E4DF5), "Hotspot", obj, -1, -1) as BRAROTOR.EditableDataObject; break;
                // FreeLookCam is cast to T_35BF8C49, the same type the camera marker event stores
                // in cam.
                case 10: obj.FreeLookCam = pr.ReadPointer(typeof(_1C948E24B._14FDF87F1.T_425E4DF5), "FreeLookCam", obj, -1, -1) as ALRALIA.T_35BF8C49; break;
                // Vector4 and, below, Vector2 values are unboxed from ReadObject and must be
                // exactly those struct types or the cast throws.
                case 11: obj.CameraAimLimits = (UnityEngine.Vector4)ReadObject(pr, true, null); break;
                case 12: obj.MouseSensitivityOverride = (UnityEngine.Vector2)ReadObject(pr, true, null); break;
                case 13: obj.JoystickSensitivityOverride = (UnityEngine.Vector2)ReadObject(pr, true, null); break;
                case 14: obj.MomentumCarrythroughOverride = pr.ReadFloat(); break;
                // A bool read that takes the wire type, like the other bool reads here.
                case 15: obj.ReverseLinearControls = pr.ReadBool(nextWireType); break;
                // The numbering jumps from 15 to 22. A field numbered 16 to 21 goes to default and
                // is skipped.
                case 22: obj.DLCDialogChoice01 = pr.ReadPointer(typeof(_1C948E24B._14FDF87F1.T_425E4DF5), "DLCDialogChoice01", obj, -1, -1) as _1C948E24B._14FDF87F1.T_20C23D; break;
                case 23: obj.DLCDialogChoice02 = pr.ReadPointer(typeof(_1C948E24B._14FDF87F1.T_425E4DF5), "DLCDialogChoice02", obj, -1, -1) as _1C948E24B._14FDF87F1.T_20C23D; break;
                case 24: obj.DLCDialogChoice03 = pr.ReadPointer(typeof(_1C948E24B._14FDF87F1.T_425E4DF5), "DLCDialogChoice03", obj, -1, -1) as _1C948E24B._14FDF87F1.T_20C23D; break;
                case 0:
                {
                    uint nextParentHash = (uint)pr.ReadVarUInt();
                    if (nextParentHash == 37u)
                    {
                        _1A9F9ACBA(obj, pr);
                    }
                    else
                    {
                        CoreUtils.Logger.WarningMsg("Warning, class DataEditor.Graph.EditableDataObjectGraphed has a different parent than the data description. This may cause problems");
                        ReadPropertiesFallback(pr, obj, nextParentHash);
                    }
                    return;
                }
                default: pr.SkipProperty(nextWireType); break;
            }
        }
    }

    /// <summary>
    /// No own fields. The parent hash must be 59, read by _1CD37550D. Eight other marker event
    /// readers in this file share that hash and parent reader.
    /// </summary>
    static void ReadObject_ClassEventNarrative_MarkerEvent_TutorialStepEvent (_1C948E24B._19184704F.T_D99F44CE obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int nextFieldNumber;
            GALVALOR.WireType nextWireType;
            pr.ReadHeaderOrZero(out nextFieldNumber, out nextWireType);
            switch (nextFieldNumber)
            {
                case 0:
                {
                    uint nextParentHash = (uint)pr.ReadVarUInt();
                    if (nextParentHash == 59u)
                    {
                        _1CD37550D(obj, pr);
                    }
                    else
                    {
                        CoreUtils.Logger.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
                        ReadPropertiesFallback(pr, obj, nextParentHash);
                    }
                    return;
                }
                default: pr.SkipProperty(nextWireType); break;
            }
        }
    }

    /// <summary>
    /// Like the tutorial step reader, this type has no own fields here and only reaches the shared
    /// marker parent through hash 59.
    /// </summary>
    static void ReadObject_ClassEventNarrative_MarkerEvent_ForceCharacterToStateEvent (_1C948E24B._19184704F.T_5E46479F obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int nextFieldNumber;
            GALVALOR.WireType nextWireType;
            pr.ReadHeaderOrZero(out nextFieldNumber, out nextWireType);
            switch (nextFieldNumber)
            {
                case 0:
                {
                    uint nextParentHash = (uint)pr.ReadVarUInt();
                    if (nextParentHash == 59u)
                    {
                        _1CD37550D(obj, pr);
                    }
                    else
                    {
                        CoreUtils.Logger.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
                        ReadPropertiesFallback(pr, obj, nextParentHash);
                    }
                    return;
                }
                default: pr.SkipProperty(nextWireType); break;
            }
        }
    }

    /// <summary>
    /// Again only the terminator and hash 59 matter. Every field number before it is skipped.
    /// </summary>
    static void ReadObject_ClassEventNarrative_MarkerEvent_UnlockEntryViaMarkerEvent (_1C948E24B._19184704F.T_7AC75CD5 obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int nextFieldNumber;
            GALVALOR.WireType nextWireType;
            pr.ReadHeaderOrZero(out nextFieldNumber, out nextWireType);
            switch (nextFieldNumber)
            {
                case 0:
                {
                    uint nextParentHash = (uint)pr.ReadVarUInt();
                    if (nextParentHash == 59u)
                    {
                        _1CD37550D(obj, pr);
                    }
                    else
                    {
                        CoreUtils.Logger.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
                        ReadPropertiesFallback(pr, obj, nextParentHash);
                    }
                    return;
                }
                default: pr.SkipProperty(nextWireType); break;
            }
        }
    }

    /// <summary>
    /// Reads one enum step, then the marker parent with hash 59.
    /// </summary>
    static void ReadObject_ClassEventNarrative_MarkerEvent_StopTutorialAtStepEvent (_1C948E24B._19184704F.T_76410BF8 obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int nextFieldNumber;
            GALVALOR.WireType nextWireType;
            pr.ReadHeaderOrZero(out nextFieldNumber, out nextWireType);
            switch (nextFieldNumber)
            {
                // The uint is cast to eBTTutorialStep without a check, so an unnamed number is
                // stored as it is.
                case 1: obj.Step = (_1C948E24B._19184704F.eBTTutorialStep)pr.ReadUInt(nextWireType); break;
                case 0:
                {
                    uint nextParentHash = (uint)pr.ReadVarUInt();
                    if (nextParentHash == 59u)
                    {
                        _1CD37550D(obj, pr);
                    }
                    else
                    {
                        CoreUtils.Logger.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
                        ReadPropertiesFallback(pr, obj, nextParentHash);
                    }
                    return;
                }
                default: pr.SkipProperty(nextWireType); break;
            }
        }
    }

    /// <summary>
    /// No own fields. Reads straight through to the shared marker parent.
    /// </summary>
    static void ReadObject_ClassEventNarrative_MarkerEvent_NitronicCounterMarkerEvent (_1C948E24B._19184704F.T_C2D90DE2 obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int nextFieldNumber;
            GALVALOR.WireType nextWireType;
            pr.ReadHeaderOrZero(out nextFieldNumber, out nextWireType);
            switch (nextFieldNumber)
            {
                case 0:
                {
                    uint nextParentHash = (uint)pr.ReadVarUInt();
                    if (nextParentHash == 59u)
                    {
                        _1CD37550D(obj, pr);
                    }
                    else
                    {
                        CoreUtils.Logger.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
                        ReadPropertiesFallback(pr, obj, nextParentHash);
                    }
                    return;
                }
                default: pr.SkipProperty(nextWireType); break;
            }
        }
    }

    /// <summary>
    /// Reads a song number and a loop flag, then the marker parent.
    /// </summary>
    static void ReadObject_ClassEventNarrative_MarkerEvent_ForceSongByInstanceMarkerEvent (_1C948E24B._19184704F.T_F296587D obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int nextFieldNumber;
            GALVALOR.WireType nextWireType;
            pr.ReadHeaderOrZero(out nextFieldNumber, out nextWireType);
            switch (nextFieldNumber)
            {
                // song is a plain int read with the wire type. Nothing here checks it against any
                // list of songs.
                case 1: obj.song = pr.ReadInt32(nextWireType); break;
                case 2: obj.loop = pr.ReadBool(nextWireType); break;
                case 0:
                {
                    uint nextParentHash = (uint)pr.ReadVarUInt();
                    if (nextParentHash == 59u)
                    {
                        _1CD37550D(obj, pr);
                    }
                    else
                    {
                        CoreUtils.Logger.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
                        ReadPropertiesFallback(pr, obj, nextParentHash);
                    }
                    return;
                }
                default: pr.SkipProperty(nextWireType); break;
            }
        }
    }

    /// <summary>
    /// Field numbers 1 to 8 map one to one to WrinkleWeight0 to WrinkleWeight7, so field n sets
    /// weight n minus 1. For example, field 3 sets WrinkleWeight2. The parent is the timeline hash
    /// 45.
    /// </summary>
    static void ReadObject_ClassPrototyperData_TimelineWrinkleEvent (ALRALIA.FaceWrinkleProperties obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int nextFieldNumber;
            GALVALOR.WireType nextWireType;
            pr.ReadHeaderOrZero(out nextFieldNumber, out nextWireType);
            switch (nextFieldNumber)
            {
                // Each weight is stored as read, with no clamping. A value of 1.5 is kept as 1.5.
                case 1: obj.WrinkleWeight0 = pr.ReadFloat(); break;
                case 2: obj.WrinkleWeight1 = pr.ReadFloat(); break;
                case 3: obj.WrinkleWeight2 = pr.ReadFloat(); break;
                case 4: obj.WrinkleWeight3 = pr.ReadFloat(); break;
                case 5: obj.WrinkleWeight4 = pr.ReadFloat(); break;
                case 6: obj.WrinkleWeight5 = pr.ReadFloat(); break;
                case 7: obj.WrinkleWeight6 = pr.ReadFloat(); break;
                case 8: obj.WrinkleWeight7 = pr.ReadFloat(); break;
                case 0:
                {
                    uint nextParentHash = (uint)pr.ReadVarUInt();
                    if (nextParentHash == 45u)
                    {
                        _1A29051CC(obj, pr);
                    }
                    else
                    {
                        CoreUtils.Logger.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
                        ReadPropertiesFallback(pr, obj, nextParentHash);
                    }
                    return;
                }
                default: pr.SkipProperty(nextWireType); break;
            }
        }
    }

    /// <summary>
    /// Unlike every other reader in this file, this type expects no parent. After field 0, a hash
    /// of 0 just returns. Any other hash is logged and the rest of the class data is skipped, so
    /// the object keeps only its own fields.
    /// </summary>
    static void ReadObject_ClassDataEditor_Graph_Serialized_KeyablePropertyValue (CurveSystem.PropertyBinding obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int nextFieldNumber;
            GALVALOR.WireType nextWireType;
            pr.ReadHeaderOrZero(out nextFieldNumber, out nextWireType);
            switch (nextFieldNumber)
            {
                case 1: obj.className = pr.ReadString(); break;
                case 2: obj.propertyName = pr.ReadString(); break;
                // propertyType is an unchecked enum cast. It does not steer how field 4 is read.
                case 3: obj.propertyType = (BRAROTOR.PropertyType)pr.ReadUInt(nextWireType); break;
                // propertyValue is read by ReadGenericObjectFromGeneratedCode with a null argument
                // and stored as returned, in whatever order field 3 and field 4 arrive.
                case 4: obj.propertyValue = pr.ReadGenericObjectFromGeneratedCode(null); break;
                case 0:
                {
                    uint nextParentHash = (uint)pr.ReadVarUInt();
                    // Here 0u is the expected value, because there is no parent to read.
                    if (nextParentHash != 0u)
                    {
                       CoreUtils.Logger.Msg("Warning, class DataEditor.KeyablePropertyValue has no defined parent, this code should be unreachable");
                       // SkipClass consumes the rest of this object's data so that reading can go
                       // on after it. Msg is used here, not WarningMsg.
                       pr.SkipClass();
                    }
                    return;
                }
                default: pr.SkipProperty(nextWireType); break;
            }
        }
    }

    /// <summary>
    /// Reads the overlay action, its duration, a choice, a default-position flag and a position,
    /// then the marker parent with hash 59.
    /// </summary>
    static void ReadObject_ClassEventNarrative_MarkerEvent_DisplayEvent (_1C948E24B._19184704F.T_D957619D obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int nextFieldNumber;
            GALVALOR.WireType nextWireType;
            pr.ReadHeaderOrZero(out nextFieldNumber, out nextWireType);
            switch (nextFieldNumber)
            {
                // Both enum fields in this reader are unchecked casts from uint.
                case 1: obj.action = (_1C948E24B._19184704F.T_D957619D.eOverlayAction)pr.ReadUInt(nextWireType); break;
                case 2: obj.actionDuration = pr.ReadFloat(); break;
                case 3: obj.binocularChoice = (T_A7F99C25.eCookieChoices)pr.ReadUInt(nextWireType); break;
                case 4: obj.dontUseDefaultPos = pr.ReadBool(nextWireType); break;
                // actionXPos and actionYPos are stored even when dontUseDefaultPos is false or
                // missing. This reader does not choose between them.
                case 5: obj.actionXPos = pr.ReadFloat(); break;
                case 6: obj.actionYPos = pr.ReadFloat(); break;
                case 0:
                {
                    uint nextParentHash = (uint)pr.ReadVarUInt();
                    if (nextParentHash == 59u)
                    {
                        _1CD37550D(obj, pr);
                    }
                    else
                    {
                        CoreUtils.Logger.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
                        ReadPropertiesFallback(pr, obj, nextParentHash);
                    }
                    return;
                }
                default: pr.SkipProperty(nextWireType); break;
            }
        }
    }

    /// <summary>
    /// Reads a sequence reference and a camera reference, then the marker parent with hash 59.
    /// </summary>
    static void ReadObject_ClassPrototyperData_Environs_DynamicCamera_CameraMarkerEvent (ALRALIA.T_B33477CE obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int nextFieldNumber;
            GALVALOR.WireType nextWireType;
            pr.ReadHeaderOrZero(out nextFieldNumber, out nextWireType);
            switch (nextFieldNumber)
            {
                // The "as" casts give null for a reference of the wrong type: T_58A5E6E2 for
                // sequence and T_35BF8C49 for cam.
                case 1: obj.sequence = pr.ReadPointer(typeof(ALRALIA.T_B33477CE), "sequence", obj, -1, -1) as ALRALIA.T_58A5E6E2; break;
                case 2: obj.cam = pr.ReadPointer(typeof(ALRALIA.T_B33477CE), "cam", obj, -1, -1) as ALRALIA.T_35BF8C49; break;
                case 0:
                {
                    uint nextParentHash = (uint)pr.ReadVarUInt();
                    if (nextParentHash == 59u)
                    {
                        _1CD37550D(obj, pr);
                    }
                    else
                    {
                        CoreUtils.Logger.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
                        ReadPropertiesFallback(pr, obj, nextParentHash);
                    }
                    return;
                }
                default: pr.SkipProperty(nextWireType); break;
            }
        }
    }

    /// <summary>
    /// Reads one field through a helper, then the parent with hash 100 through _1E4A9467B.
    /// </summary>
    static void _1DE738560 (T_F6DEE320 obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int nextFieldNumber;
            GALVALOR.WireType nextWireType;
            pr.ReadHeaderOrZero(out nextFieldNumber, out nextWireType);
            switch (nextFieldNumber)
            {
                // _12D398CF5 is given pr and reads the value from the current position. Unlike the
                // other fields in this file, this read does not take the wire type.
                case 1: obj.flags = _12D398CF5(pr); break;
                case 0:
                {
                    uint nextParentHash = (uint)pr.ReadVarUInt();
                    // Only hash 100 leads to _1E4A9467B. Any other hash takes the warning and
                    // fallback path.
                    if (nextParentHash == 100u)
                    {
                        _1E4A9467B(obj, pr);
                    }
                    else
                    {
                        CoreUtils.Logger.WarningMsg("Warning, class STExecutableCommand has a different parent than the data description. This may cause problems");
                        ReadPropertiesFallback(pr, obj, nextParentHash);
                    }
                    return;
                }
                default: pr.SkipProperty(nextWireType); break;
            }
        }
    }

    /// <summary>
    /// Reads two sound references, an AISAC name and its value, then the timeline parent with hash
    /// 45.
    /// </summary>
    static void ReadObject_ClassPrototyperData_TimelineCustomAudioEvent (TVR.T_FAD775F2 obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int nextFieldNumber;
            GALVALOR.WireType nextWireType;
            pr.ReadHeaderOrZero(out nextFieldNumber, out nextWireType);
            switch (nextFieldNumber)
            {
                // soundReference and SoundCueSheetReference are separate strings. Nothing here
                // checks that either is set.
                case 1: obj.soundReference = pr.ReadString(); break;
                case 2: obj.SoundCueSheetReference = pr.ReadString(); break;
                case 3: obj.aisacName = pr.ReadString(); break;
                // aisacValue is stored as read, with no range check.
                case 4: obj.aisacValue = pr.ReadFloat(); break;
                case 0:
                {
                    uint nextParentHash = (uint)pr.ReadVarUInt();
                    if (nextParentHash == 45u)
                    {
                        _1A29051CC(obj, pr);
                    }
                    else
                    {
                        CoreUtils.Logger.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
                        ReadPropertiesFallback(pr, obj, nextParentHash);
                    }
                    return;
                }
                default: pr.SkipProperty(nextWireType); break;
            }
        }
    }

    /// <summary>
    /// The only own field is number 2. A field 1 in the stream is skipped. The parent is hash 158,
    /// read by _1124A288D.
    /// </summary>
    static void ReadObject_ClassPrototyperData_EntryObject (ALRALIA.T_6468FA9D obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int nextFieldNumber;
            GALVALOR.WireType nextWireType;
            pr.ReadHeaderOrZero(out nextFieldNumber, out nextWireType);
            switch (nextFieldNumber)
            {
                // unlockedAtStart keeps its prior value when field 2 is missing, because only
                // present fields are assigned.
                case 2: obj.unlockedAtStart = pr.ReadBool(nextWireType); break;
                case 0:
                {
                    uint nextParentHash = (uint)pr.ReadVarUInt();
                    if (nextParentHash == 158u)
                    {
                        _1124A288D(obj, pr);
                    }
                    else
                    {
                        CoreUtils.Logger.WarningMsg("Warning, class PrototyperData.EntryObject has a different parent than the data description. This may cause problems");
                        ReadPropertiesFallback(pr, obj, nextParentHash);
                    }
                    return;
                }
                default: pr.SkipProperty(nextWireType); break;
            }
        }
    }

    /// <summary>
    /// Reads one normalized time, then the timeline parent with hash 45.
    /// </summary>
    static void ReadObject_ClassPrototyperData_TimelineActionTimeEvent (ALRALIA.T_443419F3 obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int nextFieldNumber;
            GALVALOR.WireType nextWireType;
            pr.ReadHeaderOrZero(out nextFieldNumber, out nextWireType);
            switch (nextFieldNumber)
            {
                // normalizedTime is not clamped here. A value such as 1.2 is kept as 1.2.
                case 1: obj.normalizedTime = pr.ReadFloat(); break;
                case 0:
                {
                    uint nextParentHash = (uint)pr.ReadVarUInt();
                    if (nextParentHash == 45u)
                    {
                        _1A29051CC(obj, pr);
                    }
                    else
                    {
                        CoreUtils.Logger.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
                        ReadPropertiesFallback(pr, obj, nextParentHash);
                    }
                    return;
                }
                default: pr.SkipProperty(nextWireType); break;
            }
        }
    }

    /// <summary>
    /// Reads the environment name, then the marker parent with hash 59.
    /// </summary>
    static void ReadObject_ClassEventNarrative_MarkerEvent_ChangeEnvironmentMarkerEvent (ALRALIA.T_CA572B05 obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int nextFieldNumber;
            GALVALOR.WireType nextWireType;
            pr.ReadHeaderOrZero(out nextFieldNumber, out nextWireType);
            switch (nextFieldNumber)
            {
                // envName is stored as read. Nothing here checks it.
                case 1: obj.envName = pr.ReadString(); break;
                case 0:
                {
                    uint nextParentHash = (uint)pr.ReadVarUInt();
                    if (nextParentHash == 59u)
                    {
                        _1CD37550D(obj, pr);
                    }
                    else
                    {
                        CoreUtils.Logger.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
                        ReadPropertiesFallback(pr, obj, nextParentHash);
                    }
                    return;
                }
                default: pr.SkipProperty(nextWireType); break;
            }
        }
    }

    /// <summary>
    /// Reads one intensity float, then the timeline parent with hash 45 through _1A29051CC, the
    /// parent reader shared by the seven timeline event readers in this file.
    /// </summary>
    static void ReadObject_ClassPrototyperData_TimelineActionFloatEvent (ALRALIA.T_EE0D8DE obj, GALVALOR.T_D5BEB1FC pr)
    {
        while (true)
        {
            int nextFieldNumber;
            GALVALOR.WireType nextWireType;
            pr.ReadHeaderOrZero(out nextFieldNumber, out nextWireType);
            switch (nextFieldNumber)
            {
                // intensity is stored with no range check.
                case 1: obj.intensity = pr.ReadFloat(); break;
                case 0:
                {
                    uint nextParentHash = (uint)pr.ReadVarUInt();
                    if (nextParentHash == 45u)
                    {
                        _1A29051CC(obj, pr);
                    }
                    else
                    {
                        CoreUtils.Logger.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
                        ReadPropertiesFallback(pr, obj, nextParentHash);
                    }
                    return;
                }
                default: pr.SkipProperty(nextWireType); break;
            }
        }
    }

    #endregion

}
