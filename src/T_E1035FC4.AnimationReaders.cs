public partial class T_E1035FC4 {
    /// <summary>
    /// Reads the three SplineCurve members of a KeyableQuaternionProperty from the stream. Its own
    /// tagged fields come first, in any order, until a zero tag. After that comes the id of the
    /// parent class whose fields follow. When that id is 43, the same object is passed on to
    /// _1ED6B4101 to read the inherited part.
    /// </summary>
    private static void _1ADE354FA(BRAROTOR._157877B0D.KeyableQuaternionProperty obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            // A zero tag ends this class's own fields. Any other tag picks a member, and the wire
            // type tells how the value is encoded.
            pr.ReadHeaderOrZero(out tag, out wiretype);
            switch (tag) {
            case 1:
                // ReadObject's result is cast with "as", so an object of any other type is stored
                // as null instead of throwing. If the same tag appears twice, the later value
                // overwrites the earlier one.
                obj.x = ReadObject(pr, true, null) as CurveSystem.SplineCurve;
                break;
            case 2:
                obj.y = ReadObject(pr, true, null) as CurveSystem.SplineCurve;
                break;
            case 3:
                obj.z = ReadObject(pr, true, null) as CurveSystem.SplineCurve;
                break;
            case 0:
                // Once the zero tag has been read, a varint follows that names the parent class of
                // the fields still to come. Here only 43 sends reading to the matching parent
                // reader.
                uint field = (uint)pr.ReadVarUInt();
                if (field != 43u) {
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.Keyframe.KeyedProperty has a different parent than the data description. This may cause problems");
                    // On a different parent id, the warning is logged and ReadPropertiesFallback
                    // is given that id. The rest of the inherited data is then read into the same
                    // obj under that id, not dropped.
                    ReadPropertiesFallback(pr, obj, field);
                } else {
                    // The parent reader fills the inherited members of this same object from the
                    // same stream position. This is why the order is own fields first, then parent
                    // id, then parent fields.
                    _1ED6B4101(obj, pr);
                }
                // Returning right after the parent part is needed: looping again would read the
                // headers of whatever follows this object as if they were its own fields.
                return;
            default:
                // Tags this reader does not know are skipped by their wire type, so the stream
                // lines up again on the next header and newer fields do not break older readers.
                pr.SkipProperty(wiretype);
                break;
            }
        }
    }

    /// <summary>
    /// Reads a T_152E9445, whose own section has no known fields. Every nonzero tag is skipped
    /// until the zero tag. The parent id 45 then hands the object to _1A29051CC; any other id goes
    /// to the fallback with a warning.
    /// </summary>
    private static void _13FCDCC70(ALDELIX.T_152E9445 obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            if (tag != 0) {
                pr.SkipProperty(wiretype);
                // continue keeps skipping until the zero tag is found. Only then is the parent id
                // read.
                continue;
            }
            uint field = (uint)pr.ReadVarUInt();
            if (field != 45u) {
                T_EF48DC26.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
                ReadPropertiesFallback(pr, obj, field);
            } else {
                _1A29051CC(obj, pr);
            }
            return;
        }
    }

    /// <summary>
    /// T_FBA18AF7 has no own fields and expects parent id 57. It then calls _13FCDCC70, which skips
    /// to its own zero tag and expects 45 before reaching _1A29051CC. A complete read therefore
    /// sees the ids 57 and then 45 in that order, and the object is accepted where T_152E9445 is
    /// expected.
    /// </summary>
    private static void _141327C37(BRAROTOR.T_FBA18AF7 obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            if (tag != 0) {
                pr.SkipProperty(wiretype);
                continue;
            }
            uint field = (uint)pr.ReadVarUInt();
            if (field != 57u) {
                T_EF48DC26.WarningMsg("Warning, class EngineData.MotionDataEvent has a different parent than the data description. This may cause problems");
                ReadPropertiesFallback(pr, obj, field);
            } else {
                _13FCDCC70(obj, pr);
            }
            return;
        }
    }

    /// <summary>
    /// Same shape for T_5CE5BCCD: own fields are all skipped, and parent id 44 leads to _1BB812694.
    /// The marker reader _17FAF1B5F reaches this method after its own parent id 59.
    /// </summary>
    private static void _1CD37550D(BRAROTOR.T_5CE5BCCD obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            if (tag != 0) {
                pr.SkipProperty(wiretype);
                continue;
            }
            uint field = (uint)pr.ReadVarUInt();
            if (field != 44u) {
                T_EF48DC26.WarningMsg("Warning, class DataEditor.TimelineEvent has a different parent than the data description. This may cause problems");
                ReadPropertiesFallback(pr, obj, field);
            } else {
                _1BB812694(obj, pr);
            }
            return;
        }
    }

    /// <summary>
    /// T_B6AF9197 is read exactly like T_152E9445 in _13FCDCC70. There are no own fields, and
    /// parent id 45 goes to _1A29051CC.
    /// </summary>
    private static void _15F34B6D7(BRAROTOR.T_B6AF9197 obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            if (tag != 0) {
                pr.SkipProperty(wiretype);
                continue;
            }
            uint field = (uint)pr.ReadVarUInt();
            if (field != 45u) {
                T_EF48DC26.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
                ReadPropertiesFallback(pr, obj, field);
            } else {
                _1A29051CC(obj, pr);
            }
            return;
        }
    }

    /// <summary>
    /// Color32 is a value type, so this reader builds a local, fills it and returns it instead of
    /// filling a passed-in object. Channels that never appear keep the zero of new Color32(). For
    /// example, a stream holding only tags 1 and 4 with values 200 and 255 returns r=200, g=0, b=0,
    /// a=255.
    /// </summary>
    private static UnityEngine.Color32 _1A8A60EB9(GALVALOR.T_D5BEB1FC pr) {
        UnityEngine.Color32 obj = new UnityEngine.Color32();
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            switch (tag) {
            case 1:
                // Each channel is read as a byte using the header's wire type. A repeated tag
                // replaces the channel set earlier.
                obj.r = pr.ReadByte(wiretype);
                break;
            case 2:
                obj.g = pr.ReadByte(wiretype);
                break;
            case 3:
                obj.b = pr.ReadByte(wiretype);
                break;
            case 4:
                obj.a = pr.ReadByte(wiretype);
                break;
            case 0:
                uint field = (uint)pr.ReadVarUInt();
                // A parent id of 0 means no parent part follows, which is the only expected case
                // for this type. Any other id logs with Msg and calls SkipClass to step over the
                // unexpected inherited data.
                if (field != 0u) {
                    T_EF48DC26.Msg("Warning, class UnityEngine.Color32 has no defined parent, this code should be unreachable");
                    pr.SkipClass();
                }
                // The color is returned even after a skipped parent part, holding whatever
                // channels were read before the zero tag.
                return obj;
            default:
                pr.SkipProperty(wiretype);
                break;
            }
        }
    }

    /// <summary>
    /// Reads the pose animation collection that _194508723 returns and stores it whole in
    /// poseAnimations. Parent id 5 then continues with _163A7C700, like the other readers here that
    /// expect 5.
    /// </summary>
    private static void _13D60D385(ALRALIA.T_2DF7735C obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            switch (tag) {
            case 1:
                // The returned collection replaces any earlier value, so a repeated tag 1 keeps
                // only the last list.
                obj.poseAnimations = _194508723(pr);
                break;
            case 0:
                uint field = (uint)pr.ReadVarUInt();
                if (field != 5u) {
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.EditableDataObjectTreed has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, field);
                } else {
                    _163A7C700(obj, pr);
                }
                return;
            default:
                pr.SkipProperty(wiretype);
                break;
            }
        }
    }

    /// <summary>
    /// Reads a single poseAnim link as a pointer and expects parent id 4, which leads to
    /// _1FFF8B5DC.
    /// </summary>
    private static void _11722A9C1(ALRALIA.T_A1DC6F28 obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            switch (tag) {
            case 1:
                // ReadPointer is given the owning type, the member name and the owning object
                // along with the stream. Its result is cast with "as", so a target of another type
                // is stored as null.
                obj.poseAnim = pr.ReadPointer(typeof(ALRALIA.T_A1DC6F28), "poseAnim", obj, -1, -1) as ALRALIA.T_8F32748D;
                break;
            case 0:
                uint field = (uint)pr.ReadVarUInt();
                if (field != 4u) {
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.EditableDataObject has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, field);
                } else {
                    _1FFF8B5DC(obj, pr);
                }
                return;
            default:
                pr.SkipProperty(wiretype);
                break;
            }
        }
    }

    /// <summary>
    /// Reads clip settings for a T_8F32748D: a name, a speed, a root motion mode, root motion data
    /// and an asset. Parent id 16 then continues with _15FAEF20C, the same parent reader the audio
    /// reader _111432D00 uses.
    /// </summary>
    private static void _14A876DCE(ALRALIA.T_8F32748D obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            switch (tag) {
            case 1:
                obj.clipName = pr.ReadString();
                break;
            case 2:
                obj.AnimSpeed = pr.ReadFloat();
                break;
            case 3:
                // The unsigned value is cast to int and then to the enum. An enum cast keeps
                // numbers that match no named value. In an unchecked context a value such as
                // 3000000000 wraps to -1294967296.
                obj.rootMotion = (ALRALIA.T_8F32748D.RootMotionType)(int)pr.ReadUInt(wiretype);
                break;
            case 4:
                // Nested objects are read with ReadObject and kept only if they have the expected
                // type; otherwise the field becomes null.
                obj.rootMotionData = ReadObject(pr, true, null) as ALDELIX.T_EA18063B;
                break;
            case 5:
                obj.animAsset = ReadObject(pr, true, null) as BRAROTOR.T_1FCDEA54;
                break;
            case 0:
                uint field = (uint)pr.ReadVarUInt();
                if (field != 16u) {
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.EditableDataObjectWithAsset has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, field);
                } else {
                    _15FAEF20C(obj, pr);
                }
                return;
            default:
                pr.SkipProperty(wiretype);
                break;
            }
        }
    }

    /// <summary>
    /// Reads the four curves of a T_EA18063B: translation on three axes and facing. This type
    /// expects no parent, so a parent id of 0 is the normal end. A nonzero id is logged with Msg,
    /// and the following data is stepped over with SkipClass.
    /// </summary>
    private static void _1CC2D555C(ALDELIX.T_EA18063B obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            switch (tag) {
            case 1:
                obj.transX = ReadObject(pr, true, null) as CurveSystem.SplineCurve;
                break;
            case 2:
                obj.transY = ReadObject(pr, true, null) as CurveSystem.SplineCurve;
                break;
            case 3:
                obj.transZ = ReadObject(pr, true, null) as CurveSystem.SplineCurve;
                break;
            case 4:
                obj.facing = ReadObject(pr, true, null) as CurveSystem.SplineCurve;
                break;
            case 0:
                uint field = (uint)pr.ReadVarUInt();
                if (field != 0u) {
                    T_EF48DC26.Msg("Warning, class EngineData.RootMotionData has no defined parent, this code should be unreachable");
                    pr.SkipClass();
                }
                return;
            default:
                pr.SkipProperty(wiretype);
                break;
            }
        }
    }

    /// <summary>
    /// Reads the bone weight collection that _135431B04 returns, then expects parent id 5 and
    /// _163A7C700 for the inherited part.
    /// </summary>
    private static void _1B433BA63(ALRALIA.T_8A94A29A obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            switch (tag) {
            case 1:
                obj.boneWeights = _135431B04(pr);
                break;
            case 0:
                uint field = (uint)pr.ReadVarUInt();
                if (field != 5u) {
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.EditableDataObjectTreed has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, field);
                } else {
                    _163A7C700(obj, pr);
                }
                return;
            default:
                pr.SkipProperty(wiretype);
                break;
            }
        }
    }

    /// <summary>
    /// Reads one bone name and its float weight. Parent id 4 then leads to _1FFF8B5DC.
    /// </summary>
    private static void _11DAA607D(ALRALIA.T_2EC06D7A obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            switch (tag) {
            case 1:
                obj.boneName = pr.ReadString();
                break;
            case 2:
                obj.boneWeight = pr.ReadFloat();
                break;
            case 0:
                uint field = (uint)pr.ReadVarUInt();
                if (field != 4u) {
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.EditableDataObject has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, field);
                } else {
                    _1FFF8B5DC(obj, pr);
                }
                return;
            default:
                pr.SkipProperty(wiretype);
                break;
            }
        }
    }

    /// <summary>
    /// Reads two strings for a project object. Parent id 42 leads to _1F087AD69.
    /// </summary>
    private static void _1A2B6AEFD(ALRALIA.T_2AB4DCD8 obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            switch (tag) {
            case 1:
                obj.projectDirectory = pr.ReadString();
                break;
            case 2:
                obj.localizationSheet = pr.ReadString();
                break;
            case 0:
                uint field = (uint)pr.ReadVarUInt();
                if (field != 42u) {
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.ProjectObject has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, field);
                } else {
                    _1F087AD69(obj, pr);
                }
                return;
            default:
                pr.SkipProperty(wiretype);
                break;
            }
        }
    }

    /// <summary>
    /// Reads a sequence pointer and an event type, then expects parent id 59. _1CD37550D then skips
    /// to its own zero tag and expects 44 before _1BB812694, so the stream carries this class's
    /// fields, then 59, then 44, then the fields of the last parent.
    /// </summary>
    private static void _17FAF1B5F(ALRALIA.T_12848B04 obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            switch (tag) {
            case 1:
                obj.sequence = pr.ReadPointer(typeof(ALRALIA.T_12848B04), "sequence", obj, -1, -1) as ALRALIA.T_58A5E6E2;
                break;
            case 2:
                // The enum is taken from an unsigned read cast through int, so out-of-range
                // numbers are kept as-is rather than rejected.
                obj.Type = (ALRALIA.T_12848B04.BehaviorSeqEventType)(int)pr.ReadUInt(wiretype);
                break;
            case 0:
                uint field = (uint)pr.ReadVarUInt();
                if (field != 59u) {
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, field);
                } else {
                    _1CD37550D(obj, pr);
                }
                return;
            default:
                pr.SkipProperty(wiretype);
                break;
            }
        }
    }

    /// <summary>
    /// T_58A5E6E2 has no own fields. Every nonzero tag is skipped, and parent id 30 leads to
    /// _11D074555.
    /// </summary>
    private static void _18881516B(ALRALIA.T_58A5E6E2 obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            if (tag != 0) {
                pr.SkipProperty(wiretype);
                continue;
            }
            uint field = (uint)pr.ReadVarUInt();
            if (field != 30u) {
                T_EF48DC26.WarningMsg("Warning, class DataEditor.ModeObject has a different parent than the data description. This may cause problems");
                ReadPropertiesFallback(pr, obj, field);
            } else {
                _11D074555(obj, pr);
            }
            return;
        }
    }

    /// <summary>
    /// Reads the behavior and target pointers for a T_EC0FF041 and expects parent id 5. It is
    /// shared by the three event readers below, which reach it after parent id 84.
    /// </summary>
    private static void _19A4943F9(_16E58E206.T_EC0FF041 obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            switch (tag) {
            case 1:
                // The owner type, member name and owning object are passed along with the stream.
                // The result is cast with "as", so a pointer to another type leaves the member
                // null.
                obj.behavior = pr.ReadPointer(typeof(_16E58E206.T_EC0FF041), "behavior", obj, -1, -1) as _16E58E206.T_DFD666E2;
                break;
            case 2:
                obj.target = pr.ReadPointer(typeof(_16E58E206.T_EC0FF041), "target", obj, -1, -1) as BRAROTOR.T_4B84CB26;
                break;
            case 0:
                uint field = (uint)pr.ReadVarUInt();
                if (field != 5u) {
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.EditableDataObjectTreed has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, field);
                } else {
                    _163A7C700(obj, pr);
                }
                return;
            default:
                pr.SkipProperty(wiretype);
                break;
            }
        }
    }

    /// <summary>
    /// Reads a name, a weight decay count and an update-on-start flag. Parent id 34 then continues
    /// with _1F13AB6B0.
    /// </summary>
    private static void _1BEFF515A(_16E58E206.T_DFD666E2 obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            switch (tag) {
            case 1:
                obj.name = pr.ReadString();
                break;
            case 2:
                // ReadInt32 takes the wire type so it can decode the encoding the header
                // announced, and the result is stored as an int.
                obj.weightDecay = (int)pr.ReadInt32(wiretype);
                break;
            case 3:
                obj.updateOnStart = pr.ReadBool(wiretype);
                break;
            case 0:
                uint field = (uint)pr.ReadVarUInt();
                if (field != 34u) {
                    T_EF48DC26.WarningMsg("Warning, class EngineData.PrefabData has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, field);
                } else {
                    _1F13AB6B0(obj, pr);
                }
                return;
            default:
                pr.SkipProperty(wiretype);
                break;
            }
        }
    }

    /// <summary>
    /// T_CA818FEF has no own fields. After the zero tag, parent id 84 sends it to _19A4943F9, which
    /// reads behavior and target and then expects 5 for _163A7C700.
    /// </summary>
    private static void _1CBBB94C7(_16E58E206.T_CA818FEF obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            if (tag != 0) {
                pr.SkipProperty(wiretype);
                continue;
            }
            uint field = (uint)pr.ReadVarUInt();
            if (field != 84u) {
                T_EF48DC26.WarningMsg("Warning, class PrototyperCommon.BehaviorEvent has a different parent than the data description. This may cause problems");
                ReadPropertiesFallback(pr, obj, field);
            } else {
                _19A4943F9(obj, pr);
            }
            return;
        }
    }

    /// <summary>
    /// T_2F37D64F is read the same way as T_CA818FEF: all own tags are skipped, and parent id 84
    /// leads to _19A4943F9.
    /// </summary>
    private static void _1B5ECF147(_16E58E206.T_2F37D64F obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            if (tag != 0) {
                pr.SkipProperty(wiretype);
                continue;
            }
            uint field = (uint)pr.ReadVarUInt();
            if (field != 84u) {
                T_EF48DC26.WarningMsg("Warning, class PrototyperCommon.BehaviorEvent has a different parent than the data description. This may cause problems");
                ReadPropertiesFallback(pr, obj, field);
            } else {
                _19A4943F9(obj, pr);
            }
            return;
        }
    }

    /// <summary>
    /// T_4DDFD83B follows the same path: no own fields, parent id 84, then _19A4943F9 and from
    /// there parent id 5.
    /// </summary>
    private static void _19987C553(_16E58E206.T_4DDFD83B obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            if (tag != 0) {
                pr.SkipProperty(wiretype);
                continue;
            }
            uint field = (uint)pr.ReadVarUInt();
            if (field != 84u) {
                T_EF48DC26.WarningMsg("Warning, class PrototyperCommon.BehaviorEvent has a different parent than the data description. This may cause problems");
                ReadPropertiesFallback(pr, obj, field);
            } else {
                _19A4943F9(obj, pr);
            }
            return;
        }
    }

    /// <summary>
    /// Reads audio settings: a streaming flag, a wave asset, a duration, a looping flag and a loop
    /// count. Parent id 16 then continues with _15FAEF20C.
    /// </summary>
    private static void _111432D00(ALRALIA.T_8074424F obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            switch (tag) {
            case 1:
                obj.StreamingAsset = pr.ReadBool(wiretype);
                break;
            case 2:
                obj.waveFile = ReadObject(pr, true, null) as BRAROTOR.T_1FCDEA54;
                break;
            case 3:
                obj.duration = pr.ReadFloat();
                break;
            case 4:
                obj.looping = pr.ReadBool(wiretype);
                break;
            case 5:
                // The loop count is read as a signed 32-bit value with the header's wire type. A
                // stream that never sends tag 5 leaves the member unchanged.
                obj.loopCount = (int)pr.ReadInt32(wiretype);
                break;
            case 0:
                uint field = (uint)pr.ReadVarUInt();
                if (field != 16u) {
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.EditableDataObjectWithAsset has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, field);
                } else {
                    _15FAEF20C(obj, pr);
                }
                return;
            default:
                pr.SkipProperty(wiretype);
                break;
            }
        }
    }

    /// <summary>
    /// Only tags 1 and 4 are read here, as dialog text and a localization key. Tags 2 and 3, like
    /// any other, fall to the default branch and are skipped. Parent id 89 continues with
    /// _111432D00, so this object also gets the five audio fields.
    /// </summary>
    private static void _122959AE9(ALRALIA.T_82A838F2 obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            switch (tag) {
            case 1:
                obj.dialogText = pr.ReadString();
                break;
            case 4:
                obj.localizationTextKey = pr.ReadString();
                break;
            case 0:
                uint field = (uint)pr.ReadVarUInt();
                if (field != 89u) {
                    T_EF48DC26.WarningMsg("Warning, class PrototyperData.AudioClip has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, field);
                } else {
                    _111432D00(obj, pr);
                }
                return;
            default:
                pr.SkipProperty(wiretype);
                break;
            }
        }
    }

    /// <summary>
    /// Reads only tag 2, the animation track; tag 1 and any others are skipped. Parent id 90 starts
    /// a chain of three parents: _122959AE9 expects 89, _111432D00 then expects 16, and _15FAEF20C
    /// finishes the read. The stream must hold those ids in the order 90, 89, 16.
    /// </summary>
    private static void _1DA18CEAE(ALRALIA.T_F24F8B5F obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            switch (tag) {
            case 2:
                obj.AnimationTrack = ReadObject(pr, true, null) as ALDELIX.T_760B8346;
                break;
            case 0:
                uint field = (uint)pr.ReadVarUInt();
                if (field != 90u) {
                    T_EF48DC26.WarningMsg("Warning, class PrototyperData.MonologueClip has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, field);
                } else {
                    _122959AE9(obj, pr);
                }
                return;
            default:
                pr.SkipProperty(wiretype);
                break;
            }
        }
    }

    /// <summary>
    /// Reads the frame collection of a track from _146A684FC. The type expects no parent, so a zero
    /// id ends the read. Any other id is logged with Msg and stepped over with SkipClass.
    /// </summary>
    private static void _1B4BC5125(ALDELIX.T_760B8346 obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            switch (tag) {
            case 1:
                obj.Frames = _146A684FC(pr);
                break;
            case 0:
                uint field = (uint)pr.ReadVarUInt();
                if (field != 0u) {
                    T_EF48DC26.Msg("Warning, class EngineData.DialogAnimationTrack has no defined parent, this code should be unreachable");
                    pr.SkipClass();
                }
                return;
            default:
                pr.SkipProperty(wiretype);
                break;
            }
        }
    }

    /// <summary>
    /// Reads one frame: its float time and the element collection that _1E67A9894 returns. This is
    /// a root type, so only a parent id of 0 is expected.
    /// </summary>
    private static void _1EC235527(ALDELIX.T_E6DC38C8 obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            switch (tag) {
            case 1:
                obj.Time = pr.ReadFloat();
                break;
            case 2:
                obj.Elements = _1E67A9894(pr);
                break;
            case 0:
                uint field = (uint)pr.ReadVarUInt();
                if (field != 0u) {
                    T_EF48DC26.Msg("Warning, class EngineData.DialogAnimationFrame has no defined parent, this code should be unreachable");
                    pr.SkipClass();
                }
                return;
            default:
                pr.SkipProperty(wiretype);
                break;
            }
        }
    }

    private static void _1962FE50D(ALDELIX.T_7F406960 obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            switch (tag) {
            case 1:
                // Reads a viseme index and its weight for one frame element. The extra float cast
                // leaves the value as read. There is no parent part, so a nonzero id is logged and
                // skipped.
                obj.VisemeIndex = (int)pr.ReadInt32(wiretype);
                break;
            case 2:
                obj.Weight = (float)pr.ReadFloat();
                break;
            case 0:
                uint field = (uint)pr.ReadVarUInt();
                if (field != 0u) {
                    T_EF48DC26.Msg("Warning, class EngineData.DialogAnimationFrameElement has no defined parent, this code should be unreachable");
                    pr.SkipClass();
                }
                return;
            default:
                pr.SkipProperty(wiretype);
                break;
            }
        }
    }

    /// <summary>
    /// Reads a single name string and then expects parent id 5 for _163A7C700.
    /// </summary>
    private static void _19407ED0E(ALRALIA.T_5E1D6E11 obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            switch (tag) {
            case 1:
                obj.name = pr.ReadString();
                break;
            case 0:
                uint field = (uint)pr.ReadVarUInt();
                if (field != 5u) {
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.EditableDataObjectTreed has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, field);
                } else {
                    _163A7C700(obj, pr);
                }
                return;
            default:
                pr.SkipProperty(wiretype);
                break;
            }
        }
    }

    /// <summary>
    /// T_BBF8B9E4 has no own fields. Every nonzero tag is skipped, and parent id 5 leads to
    /// _163A7C700.
    /// </summary>
    private static void _180DC255(ALRALIA.T_BBF8B9E4 obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            if (tag != 0) {
                pr.SkipProperty(wiretype);
                continue;
            }
            uint field = (uint)pr.ReadVarUInt();
            if (field != 5u) {
                T_EF48DC26.WarningMsg("Warning, class DataEditor.EditableDataObjectTreed has a different parent than the data description. This may cause problems");
                ReadPropertiesFallback(pr, obj, field);
            } else {
                _163A7C700(obj, pr);
            }
            return;
        }
    }

    /// <summary>
    /// Reads the command action's executable object, keeping it only if it is a T_E9523E3B. The
    /// parent id must be 361, which leads to _17E9D42F5; any other id goes to the fallback.
    /// </summary>
    private static void _15121DC31(Gameplay.ExecuteCommandAction obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            switch (tag) {
            case 1:
                obj.executable = ReadObject(pr, true, null) as T_E9523E3B;
                break;
            case 0:
                uint field = (uint)pr.ReadVarUInt();
                if (field != 361u) {
                    T_EF48DC26.WarningMsg("Warning, class PrototyperData.TriggerableObject has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, field);
                } else {
                    _17E9D42F5(obj, pr);
                }
                return;
            default:
                pr.SkipProperty(wiretype);
                break;
            }
        }
    }

    /// <summary>
    /// Reads objectName for a T_E9523E3B. Parent id 4 leads to _1FFF8B5DC.
    /// </summary>
    private static void _1E4A9467B(T_E9523E3B obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            switch (tag) {
            case 1:
                obj.objectName = pr.ReadString();
                break;
            case 0:
                uint field = (uint)pr.ReadVarUInt();
                if (field != 4u) {
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.EditableDataObject has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, field);
                } else {
                    _1FFF8B5DC(obj, pr);
                }
                return;
            default:
                pr.SkipProperty(wiretype);
                break;
            }
        }
    }

    /// <summary>
    /// Reads objectName for a T_B3312BBE and expects parent id 4. _1C1B18D7E reaches this method
    /// after parent id 101.
    /// </summary>
    private static void _1F0DA58FE(T_B3312BBE obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            switch (tag) {
            case 1:
                obj.objectName = pr.ReadString();
                break;
            case 0:
                uint field = (uint)pr.ReadVarUInt();
                if (field != 4u) {
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.EditableDataObject has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, field);
                } else {
                    _1FFF8B5DC(obj, pr);
                }
                return;
            default:
                pr.SkipProperty(wiretype);
                break;
            }
        }
    }

    /// <summary>
    /// Reads the story item and its current owner as nested objects. Parent id 101 then continues
    /// with _1F0DA58FE, so the stream holds these two fields, then 101, objectName, then 4 and the
    /// last parent's fields.
    /// </summary>
    private static void _1C1B18D7E(GameStateItemModel obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            switch (tag) {
            case 1:
                // Both members use ReadObject with an "as" cast, so an object of the wrong type
                // becomes null while the stream still moves past it.
                obj.storyItem = ReadObject(pr, true, null) as T_20DE3741;
                break;
            case 2:
                obj.currentOwnedBy = ReadObject(pr, true, null) as T_EE20AC91;
                break;
            case 0:
                uint field = (uint)pr.ReadVarUInt();
                if (field != 101u) {
                    T_EF48DC26.WarningMsg("Warning, class GameStateObjectModel has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, field);
                } else {
                    _1F0DA58FE(obj, pr);
                }
                return;
            default:
                pr.SkipProperty(wiretype);
                break;
            }
        }
    }

    /// <summary>
    /// Reads a comment and objectName for a T_9F07CE41. Parent id 4 then leads to _1FFF8B5DC. Both
    /// _1BD15D981 and _16E82EC71 reach this method after parent id 103.
    /// </summary>
    private static void _1CE137281(T_9F07CE41 obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            switch (tag) {
            case 1:
                obj.comment = pr.ReadString();
                break;
            case 2:
                obj.objectName = pr.ReadString();
                break;
            case 0:
                uint field = (uint)pr.ReadVarUInt();
                if (field != 4u) {
                    T_EF48DC26.WarningMsg("Warning, class DataEditor.EditableDataObject has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, field);
                } else {
                    _1FFF8B5DC(obj, pr);
                }
                return;
            default:
                pr.SkipProperty(wiretype);
                break;
            }
        }
    }

    /// <summary>
    /// Reads the initial owner as a pointer and a texture name. Parent id 103 then continues with
    /// _1CE137281 for comment and objectName.
    /// </summary>
    private static void _1BD15D981(T_20DE3741 obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            switch (tag) {
            case 1:
                // The pointer is given the owner type, the member name as written and the owning
                // object, and the result is kept only if it is a T_EE20AC91.
                obj.initalOwnedBy = pr.ReadPointer(typeof(T_20DE3741), "initalOwnedBy", obj, -1, -1) as T_EE20AC91;
                break;
            case 2:
                obj.textureName = pr.ReadString();
                break;
            case 0:
                uint field = (uint)pr.ReadVarUInt();
                if (field != 103u) {
                    T_EF48DC26.WarningMsg("Warning, class StoryDataObject has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, field);
                } else {
                    _1CE137281(obj, pr);
                }
                return;
            default:
                pr.SkipProperty(wiretype);
                break;
            }
        }
    }

    /// <summary>
    /// Reads an asset file name and expects parent id 103, which leads to _1CE137281.
    /// </summary>
    private static void _16E82EC71(T_28222631 obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            switch (tag) {
            case 1:
                obj.assetFilename = pr.ReadString();
                break;
            case 0:
                uint field = (uint)pr.ReadVarUInt();
                if (field != 103u) {
                    T_EF48DC26.WarningMsg("Warning, class StoryDataObject has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, field);
                } else {
                    _1CE137281(obj, pr);
                }
                return;
            default:
                pr.SkipProperty(wiretype);
                break;
            }
        }
    }

    /// <summary>
    /// Reads the sex enum of a T_EE20AC91, then walks three parents. Id 105 goes to _16E82EC71 for
    /// assetFilename, 103 goes to _1CE137281 for comment and objectName, and 4 goes to _1FFF8B5DC.
    /// A mismatch at any step sends the rest of the stream to ReadPropertiesFallback from that
    /// point.
    /// </summary>
    private static void _1FF613BD1(T_EE20AC91 obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int tag;
            GALVALOR.WireType wiretype;
            pr.ReadHeaderOrZero(out tag, out wiretype);
            switch (tag) {
            case 1:
                // The value is read unsigned and cast through int into the enum type, so numbers
                // with no named member are stored unchanged.
                obj.sex = (T_EE20AC91.eSex)(int)pr.ReadUInt(wiretype);
                break;
            case 0:
                uint field = (uint)pr.ReadVarUInt();
                if (field != 105u) {
                    T_EF48DC26.WarningMsg("Warning, class StoryAssetObject has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, field);
                } else {
                    _16E82EC71(obj, pr);
                }
                return;
            default:
                pr.SkipProperty(wiretype);
                break;
            }
        }
    }

}
