/*
 * Reads tagged property streams into game and editor data objects, with one static reader per type
 * in this part of T_E1035FC4. Each reader loops over field headers from a GALVALOR.T_D5BEB1FC. It
 * assigns each known field number to the object, skips unknown numbers by wire type, and treats
 * field 0 as the end of the type's own fields. At field 0 it reads an inheritance value and passes
 * the same object and reader on to the parent reader, so a type's own fields come before its
 * parent's data in the stream. The list helpers at the end read a size, then a count, then that
 * many elements through ReadObject.
 */
using System.Collections.Generic;
using GALVALOR;

public partial class T_E1035FC4 {
    /// <summary>
    /// Fills a T_E47D74FC from its own fields. When field 0 arrives with the value 59, it passes
    /// the object to _1CD37550D. ReadAttachObjectEvent, ReadSetGameVarEvent,
    /// ReadNodeIdentifierEvent and ReadRumbleEvent share this loop shape and this parent check.
    /// </summary>
    private static void ReadLightProbeUsageEvent(ALRALIA.T_E47D74FC obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int num;
            WireType wt;
            // num and wt are filled fresh on every pass. wt matters twice: typed reads such as
            // ReadUInt and ReadBool take it, and SkipProperty needs it to pass over a field it
            // does not know.
            pr.ReadHeaderOrZero(out num, out wt);
            switch (num) {
            case 0:
                // The varint after header 0 is compared with the value this reader expects for its
                // parent. With 59 the object goes straight to _1CD37550D. With 58 or 60 the
                // warning is logged and the value goes to ReadPropertiesFallback along with the
                // object, so loading continues in both branches.
                var inhSize = (uint)pr.ReadVarUInt();
                if (inhSize != 59) {
                    CoreUtils.Logger.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, inhSize);
                } else {
                    _1CD37550D(obj, pr);
                }
                // Returning here is the only way out of the loop. An object's own fields must
                // therefore be closed by a field-0 header, and parent data is always read after
                // them.
                return;
            case 1:
                // ReadPointer receives the owning type, the field name and the object. The as cast
                // stores null, rather than throwing, if the result is not a BRAROTOR.T_4B84CB26.
                obj.targetObject = pr.ReadPointer(typeof(ALRALIA.T_E47D74FC), "targetObject", obj) as BRAROTOR.T_4B84CB26;
                break;
            case 2:
                // A cast to an enum accepts any number. A value outside eLightProbeUsage is stored
                // as it is rather than rejected.
                obj.lightProbeUsage = (ALRALIA.T_E47D74FC.eLightProbeUsage)pr.ReadUInt(wt);
                break;
            default:
                // Unknown field numbers are passed over using their wire type. This keeps the next
                // header aligned, so data with fields this reader lacks still loads.
                pr.SkipProperty(wt);
                break;
            }
        }
    }
    /// <summary>
    /// Reads save-state strings and two helper-built values. At field 0 it expects 4 before handing
    /// off to _1FFF8B5DC. ReadGameVariables, ReadCheckpointModel, ReadMidLevelCheckpointModel and
    /// ReadEpisodePlaythroughModel use the same parent value and target.
    /// </summary>
    private static void ReadGameDataSave(GameDataSave obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int num;
            WireType wt;
            pr.ReadHeaderOrZero(out num, out wt);
            switch (num) {
            case 0:
                var inhSize = (uint)pr.ReadVarUInt();
                if (inhSize != 4) {
                    CoreUtils.Logger.WarningMsg("Warning, class DataEditor.EditableDataObject has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, inhSize);
                } else {
                    _1FFF8B5DC(obj, pr);
                }
                return;
            case 1:
                obj.currentEpisode = pr.ReadString();
                break;
            case 2:
                obj.currentScene = pr.ReadString();
                break;
            case 3:
                // _1B670F4A9 and _12FCDBBDF get the reader just after the field header. Each must
                // consume exactly that field's bytes, or the next ReadHeaderOrZero starts in the
                // wrong place.
                obj.saveDate = _1B670F4A9(pr);
                break;
            case 4:
                // The assignment replaces cachedEpisodes with the helper's result rather than
                // merging into any earlier value.
                obj.cachedEpisodes = _12FCDBBDF(pr);
                break;
            default:
                pr.SkipProperty(wt);
                break;
            }
        }
    }
    /// <summary>
    /// T_59B7B63D has no fields of its own here, so every numbered field is skipped. Field 0 with
    /// value 34 hands the object to _1F13AB6B0, so all its data comes through that parent reader or
    /// the fallback.
    /// </summary>
    private static void ReadCharAnimSet(T_59B7B63D obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int num;
            WireType wt;
            pr.ReadHeaderOrZero(out num, out wt);
            switch (num) {
            case 0:
                var inhSize = (uint)pr.ReadVarUInt();
                if (inhSize != 34) {
                    CoreUtils.Logger.WarningMsg("Warning, class EngineData.PrefabData has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, inhSize);
                } else {
                    _1F13AB6B0(obj, pr);
                }
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        }
    }
    /// <summary>
    /// Reads two pointer fields and a socket string for a T_B84D0946. After field 0 it checks 59
    /// and continues in _1CD37550D, like the other marker-event readers.
    /// </summary>
    private static void ReadAttachObjectEvent(ALRALIA.T_B84D0946 obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int num;
            WireType wt;
            pr.ReadHeaderOrZero(out num, out wt);
            switch (num) {
            case 0:
                var inhSize = (uint)pr.ReadVarUInt();
                if (inhSize != 59) {
                    CoreUtils.Logger.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, inhSize);
                } else {
                    _1CD37550D(obj, pr);
                }
                return;
            case 1:
                // Both pointer fields pass the event type and their own field name to ReadPointer.
                // A result of another type becomes null through the as cast.
                obj.charAnimSet = pr.ReadPointer(typeof(ALRALIA.T_B84D0946), "charAnimSet", obj) as T_59B7B63D;
                break;
            case 2:
                obj.attachObject = pr.ReadPointer(typeof(ALRALIA.T_B84D0946), "attachObject", obj) as ALDELIX.T_E1C2C083;
                break;
            case 3:
                obj.attachSocket = pr.ReadString();
                break;
            default:
                pr.SkipProperty(wt);
                break;
            }
        }
    }
    /// <summary>
    /// Reads a flag, a variable name and a float value for a T_7F7F4FD7, then takes the same 59
    /// parent path as the other event readers.
    /// </summary>
    private static void ReadSetGameVarEvent(T_7F7F4FD7 obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int num;
            WireType wt;
            pr.ReadHeaderOrZero(out num, out wt);
            switch (num) {
            case 0:
                var inhSize = (uint)pr.ReadVarUInt();
                if (inhSize != 59) {
                    CoreUtils.Logger.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, inhSize);
                } else {
                    _1CD37550D(obj, pr);
                }
                return;
            case 1:
                obj.randomValue = pr.ReadBool(wt);
                break;
            case 2:
                obj.gameVarName = pr.ReadString();
                break;
            case 3:
                // ReadFloat is called without wt, so field 3 is read as a float whatever wire type
                // its header carried. ReadBool and ReadString calls in the same switch handle the
                // other two fields.
                obj.gameVarValue = pr.ReadFloat();
                break;
            default:
                pr.SkipProperty(wt);
                break;
            }
        }
    }
    /// <summary>
    /// Reads the two value collections of a T_4374D5FF, then checks 4 and delegates to _1FFF8B5DC.
    /// </summary>
    private static void ReadGameVariables(T_4374D5FF obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int num;
            WireType wt;
            pr.ReadHeaderOrZero(out num, out wt);
            switch (num) {
            case 0:
                var inhSize = (uint)pr.ReadVarUInt();
                if (inhSize != 4) {
                    CoreUtils.Logger.WarningMsg("Warning, class DataEditor.EditableDataObject has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, inhSize);
                } else {
                    _1FFF8B5DC(obj, pr);
                }
                return;
            case 1:
                // _1C4492FC6 and _13A8BA4F1 build the collections. Each assignment replaces the
                // field's earlier contents, so a repeated field number keeps only the last copy
                // read.
                obj.m_floatValues = _1C4492FC6(pr);
                break;
            case 2:
                obj.m_stringValues = _13A8BA4F1(pr);
                break;
            default:
                pr.SkipProperty(wt);
                break;
            }
        }
    }
    /// <summary>
    /// Reads a checkpoint: an identifier, three helper-built collections and two strings. Parent
    /// handling is the same 4 to _1FFF8B5DC step used by ReadGameDataSave.
    /// </summary>
    private static void ReadCheckpointModel(CheckpointModel obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int num;
            WireType wt;
            pr.ReadHeaderOrZero(out num, out wt);
            switch (num) {
            case 0:
                var inhSize = (uint)pr.ReadVarUInt();
                if (inhSize != 4) {
                    CoreUtils.Logger.WarningMsg("Warning, class DataEditor.EditableDataObject has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, inhSize);
                } else {
                    _1FFF8B5DC(obj, pr);
                }
                return;
            case 1:
                obj.pointIdentifier = pr.ReadString();
                break;
            case 2:
                // variables, items and flags each come from their own helper. Like every field
                // read in this loop, each must leave the reader at the next header.
                obj.variables = _19201CA9C(pr);
                break;
            case 3:
                obj.items = _164A395A3(pr);
                break;
            case 4:
                // _12D398CF5 also builds visitedNodes in ReadMidLevelCheckpointModel and
                // UnlockRelevantValues in ReadAchievementData. A change to what it reads affects
                // all three fields.
                obj.flags = _12D398CF5(pr);
                break;
            case 5:
                obj.currentObjective = pr.ReadString();
                break;
            case 6:
                obj.nodeUID = pr.ReadString();
                break;
            default:
                pr.SkipProperty(wt);
                break;
            }
        }
    }
    /// <summary>
    /// Reads a mid-level checkpoint, which nests a whole CheckpointModel plus episode and scene
    /// strings and flags. It shares the 4 to _1FFF8B5DC parent step.
    /// </summary>
    private static void ReadMidLevelCheckpointModel(MidLevelCheckpointModel obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int num;
            WireType wt;
            pr.ReadHeaderOrZero(out num, out wt);
            switch (num) {
            case 0:
                var inhSize = (uint)pr.ReadVarUInt();
                if (inhSize != 4) {
                    CoreUtils.Logger.WarningMsg("Warning, class DataEditor.EditableDataObject has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, inhSize);
                } else {
                    _1FFF8B5DC(obj, pr);
                }
                return;
            case 1:
                // The nested checkpoint is read as a complete object with ReadObject(pr, true),
                // not as a pointer. If the stream holds another type there, the as cast stores
                // null.
                obj.stateCheckpoint = ReadObject(pr, true) as CheckpointModel;
                break;
            case 2:
                obj.hasMidLevelData = pr.ReadBool(wt);
                break;
            case 3:
                obj.currentEpisode = pr.ReadString();
                break;
            case 4:
                obj.currentScene = pr.ReadString();
                break;
            case 5:
                // visitedNodes uses the same helper as CheckpointModel.flags, so both fields share
                // one stream format.
                obj.visitedNodes = _12D398CF5(pr);
                break;
            case 6:
                obj.goToNext = pr.ReadBool(wt);
                break;
            default:
                pr.SkipProperty(wt);
                break;
            }
        }
    }
    /// <summary>
    /// Reads an identifier string and a flag for a T_15BE0465, then the 59 parent check into
    /// _1CD37550D.
    /// </summary>
    private static void ReadNodeIdentifierEvent(ALRALIA.T_15BE0465 obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int num;
            WireType wt;
            pr.ReadHeaderOrZero(out num, out wt);
            switch (num) {
            case 0:
                var inhSize = (uint)pr.ReadVarUInt();
                if (inhSize != 59) {
                    CoreUtils.Logger.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, inhSize);
                } else {
                    _1CD37550D(obj, pr);
                }
                return;
            case 1:
                obj.identifier = pr.ReadString();
                break;
            case 2:
                obj.evaluateForNextNode = pr.ReadBool(wt);
                break;
            default:
                pr.SkipProperty(wt);
                break;
            }
        }
    }
    /// <summary>
    /// Reads no fields of its own and serves as the parent step for the many content readers below.
    /// After field 0 with value 5 it continues to _163A7C700, which ReadBehaviorSeqEventData also
    /// calls directly. A ReadEpisodeData call therefore runs its own loop, checks 333, runs this
    /// loop, checks 5, and then runs _163A7C700. Each level needs its own header-0 terminator.
    /// </summary>
    private static void ReadGameDataObject(ALRALIA.T_5F9933AE obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int num;
            WireType wt;
            pr.ReadHeaderOrZero(out num, out wt);
            switch (num) {
            case 0:
                var inhSize = (uint)pr.ReadVarUInt();
                // A mismatch at this level falls back through ReadPropertiesFallback even when the
                // child level matched its 333. The two checks are independent.
                if (inhSize != 5) {
                    CoreUtils.Logger.WarningMsg("Warning, class DataEditor.EditableDataObjectTreed has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, inhSize);
                } else {
                    _163A7C700(obj, pr);
                }
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        }
    }
    /// <summary>
    /// Reads episode strings and two menu pointers for a T_3502BF5D. At field 0 it expects 333 and
    /// then runs ReadGameDataObject on the same object.
    /// </summary>
    private static void ReadEpisodeData(_1C948E24B.T_3502BF5D obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int num;
            WireType wt;
            pr.ReadHeaderOrZero(out num, out wt);
            switch (num) {
            case 0:
                var inhSize = (uint)pr.ReadVarUInt();
                // 333 is the value expected before ReadGameDataObject. Every reader here whose
                // parent step is ReadGameDataObject compares against this same number.
                if (inhSize != 333) {
                    CoreUtils.Logger.WarningMsg("Warning, class PrototyperData.GameDataObject has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, inhSize);
                } else {
                    ReadGameDataObject(obj, pr);
                }
                return;
            case 1:
                obj.nameKey = pr.ReadString();
                break;
            case 2:
                obj.keyArt = pr.ReadString();
                break;
            // Numbers 3 to 5 have no case here, so those fields reach SkipProperty and are
            // dropped.
            case 6:
                obj.prodIdXB = pr.ReadString();
                break;
            case 7:
                obj.prodIdPS4 = pr.ReadString();
                break;
            case 8:
                obj.prodIdSteam = pr.ReadString();
                break;
            case 9:
                // initialMenu and finishedEpisodeMenu are resolved through ReadPointer. They are
                // kept only when the result is a T_224FE4D7, the type ReadMenuData fills.
                obj.initialMenu = pr.ReadPointer(typeof(_1C948E24B.T_3502BF5D), "initialMenu", obj) as _1C948E24B.T_224FE4D7;
                break;
            case 10:
                obj.finishedEpisodeMenu = pr.ReadPointer(typeof(_1C948E24B.T_3502BF5D), "finishedEpisodeMenu", obj) as _1C948E24B.T_224FE4D7;
                break;
            case 11:
                obj.keyArtSmall = pr.ReadString();
                break;
            default:
                pr.SkipProperty(wt);
                break;
            }
        }
    }
    /// <summary>
    /// Reads name, art and description keys for a T_D81BBCF4, then the 333 check into
    /// ReadGameDataObject.
    /// </summary>
    private static void ReadGalleryItemData(_1C948E24B.T_D81BBCF4 obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int num;
            WireType wt;
            pr.ReadHeaderOrZero(out num, out wt);
            switch (num) {
            case 0:
                var inhSize = (uint)pr.ReadVarUInt();
                if (inhSize != 333) {
                    CoreUtils.Logger.WarningMsg("Warning, class PrototyperData.GameDataObject has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, inhSize);
                } else {
                    ReadGameDataObject(obj, pr);
                }
                return;
            case 1:
                obj.nameKey = pr.ReadString();
                break;
            case 2:
                obj.keyArt = pr.ReadString();
                break;
            case 3:
                obj.descriptionKey = pr.ReadString();
                break;
            default:
                pr.SkipProperty(wt);
                break;
            }
        }
    }
    /// <summary>
    /// T_224FE4D7 has no own fields in this reader. Every numbered field is skipped, and its data
    /// arrives only through ReadGameDataObject or the fallback.
    /// </summary>
    private static void ReadMenuData(_1C948E24B.T_224FE4D7 obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int num;
            WireType wt;
            pr.ReadHeaderOrZero(out num, out wt);
            switch (num) {
            case 0:
                var inhSize = (uint)pr.ReadVarUInt();
                if (inhSize != 333) {
                    CoreUtils.Logger.WarningMsg("Warning, class PrototyperData.GameDataObject has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, inhSize);
                } else {
                    ReadGameDataObject(obj, pr);
                }
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        }
    }
    /// <summary>
    /// Like ReadMenuData, this skips every numbered field and relies entirely on the 333 parent
    /// step.
    /// </summary>
    private static void ReadContentEntry(_1C948E24B.T_D14C8E7 obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int num;
            WireType wt;
            pr.ReadHeaderOrZero(out num, out wt);
            switch (num) {
            case 0:
                var inhSize = (uint)pr.ReadVarUInt();
                if (inhSize != 333) {
                    CoreUtils.Logger.WarningMsg("Warning, class PrototyperData.GameDataObject has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, inhSize);
                } else {
                    ReadGameDataObject(obj, pr);
                }
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        }
    }
    /// <summary>
    /// Another reader with no own fields. A T_AE1BC6DD gets its data only from the parent chain
    /// starting at ReadGameDataObject.
    /// </summary>
    private static void ReadContentGroup(_1C948E24B.T_AE1BC6DD obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int num;
            WireType wt;
            pr.ReadHeaderOrZero(out num, out wt);
            switch (num) {
            case 0:
                var inhSize = (uint)pr.ReadVarUInt();
                if (inhSize != 333) {
                    CoreUtils.Logger.WarningMsg("Warning, class PrototyperData.GameDataObject has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, inhSize);
                } else {
                    ReadGameDataObject(obj, pr);
                }
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        }
    }
    /// <summary>
    /// Reads a video file name and a skip flag for a graph node. Its parent check expects 37 and
    /// continues in _1A9F9ACBA, not ReadGameDataObject.
    /// </summary>
    private static void ReadVideoNode(_1C948E24B._14FDF87F1.T_D7ACC84B obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int num;
            WireType wt;
            pr.ReadHeaderOrZero(out num, out wt);
            switch (num) {
            case 0:
                var inhSize = (uint)pr.ReadVarUInt();
                if (inhSize != 37) {
                    CoreUtils.Logger.WarningMsg("Warning, class DataEditor.Graph.EditableDataObjectGraphed has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, inhSize);
                } else {
                    _1A9F9ACBA(obj, pr);
                }
                return;
            case 1:
                obj.videoFile = pr.ReadString();
                break;
            case 2:
                obj.canSkip = pr.ReadBool(wt);
                break;
            default:
                pr.SkipProperty(wt);
                break;
            }
        }
    }
    /// <summary>
    /// Reads store and unlock data for a T_50C082ED, then the 333 parent step. Field number 6 has
    /// no case and is skipped.
    /// </summary>
    private static void ReadBonusContentData(_1C948E24B.T_50C082ED obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int num;
            WireType wt;
            pr.ReadHeaderOrZero(out num, out wt);
            switch (num) {
            case 0:
                var inhSize = (uint)pr.ReadVarUInt();
                if (inhSize != 333) {
                    CoreUtils.Logger.WarningMsg("Warning, class PrototyperData.GameDataObject has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, inhSize);
                } else {
                    ReadGameDataObject(obj, pr);
                }
                return;
            case 1:
                obj.nameKey = pr.ReadString();
                break;
            case 2:
                obj.keyArt = pr.ReadString();
                break;
            case 3:
                // variableValue is read with ReadInt32, so it is signed. The enum fields in this
                // file use ReadUInt instead.
                obj.variableValue = pr.ReadInt32(wt);
                break;
            case 4:
                obj.bundleName = pr.ReadString();
                break;
            case 5:
                // dlc uses ReadBool with the header's wire type, as every boolean field here does.
                obj.dlc = pr.ReadBool(wt);
                break;
            case 7:
                obj.optionalVarName = pr.ReadString();
                break;
            case 8:
                obj.prodIdXB = pr.ReadString();
                break;
            case 9:
                obj.prodIdPS4 = pr.ReadString();
                break;
            case 10:
                obj.prodIdSteam = pr.ReadString();
                break;
            default:
                pr.SkipProperty(wt);
                break;
            }
        }
    }
    /// <summary>
    /// Reads a name and a play-state enum for an EpisodePlaythroughModel, then the 4 to _1FFF8B5DC
    /// parent step.
    /// </summary>
    private static void ReadEpisodePlaythroughModel(EpisodePlaythroughModel obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int num;
            WireType wt;
            pr.ReadHeaderOrZero(out num, out wt);
            switch (num) {
            case 0:
                var inhSize = (uint)pr.ReadVarUInt();
                if (inhSize != 4) {
                    CoreUtils.Logger.WarningMsg("Warning, class DataEditor.EditableDataObject has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, inhSize);
                } else {
                    _1FFF8B5DC(obj, pr);
                }
                return;
            case 1:
                obj.name = pr.ReadString();
                break;
            case 2:
                // An unrecognised number still becomes an eEpisodePlayState value through the
                // cast, with no range check.
                obj.episodeState = (EpisodePlaythroughModel.eEpisodePlayState)pr.ReadUInt(wt);
                break;
            default:
                pr.SkipProperty(wt);
                break;
            }
        }
    }
    /// <summary>
    /// Reads file, text-key, art, availability and tab data for a T_217E2223, then the 333 parent
    /// step into ReadGameDataObject.
    /// </summary>
    private static void ReadVideoData(_1C948E24B.T_217E2223 obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int num;
            WireType wt;
            pr.ReadHeaderOrZero(out num, out wt);
            switch (num) {
            case 0:
                var inhSize = (uint)pr.ReadVarUInt();
                if (inhSize != 333) {
                    CoreUtils.Logger.WarningMsg("Warning, class PrototyperData.GameDataObject has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, inhSize);
                } else {
                    ReadGameDataObject(obj, pr);
                }
                return;
            case 1:
                obj.filename = pr.ReadString();
                break;
            case 2:
                obj.nameKey = pr.ReadString();
                break;
            case 3:
                obj.descriptionKey = pr.ReadString();
                break;
            case 4:
                obj.keyArt = pr.ReadString();
                break;
            case 5:
                obj.keyArtSmall = pr.ReadString();
                break;
            case 6:
                obj.available = pr.ReadBool(wt);
                break;
            case 7:
                // videoType is cast from an unsigned read, so any number is stored, including ones
                // that match no eVideoTab member.
                obj.videoType = (_1C948E24B.T_217E2223.eVideoTab)pr.ReadUInt(wt);
                break;
            default:
                pr.SkipProperty(wt);
                break;
            }
        }
    }
    /// <summary>
    /// Reads motor strengths, timing values and flags for a T_A797A44A, then the 59 parent check
    /// into _1CD37550D.
    /// </summary>
    private static void ReadRumbleEvent(ALRALIA.T_A797A44A obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int num;
            WireType wt;
            pr.ReadHeaderOrZero(out num, out wt);
            switch (num) {
            case 0:
                var inhSize = (uint)pr.ReadVarUInt();
                if (inhSize != 59) {
                    CoreUtils.Logger.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, inhSize);
                } else {
                    _1CD37550D(obj, pr);
                }
                return;
            case 1:
                obj.LeftMotorStrength = pr.ReadFloat();
                break;
            case 2:
                obj.RightMotorStrength = pr.ReadFloat();
                break;
            case 3:
                obj.Duration = pr.ReadFloat();
                break;
            case 4:
                obj.Continuous = pr.ReadBool(wt);
                break;
            // Numbers 5, 10, 11, 12 and 14 have no case in this switch. If they appear,
            // SkipProperty discards them and their values never reach the event.
            case 6:
                obj.FadeOutTime = pr.ReadFloat();
                break;
            case 7:
                obj.StopAll = pr.ReadBool(wt);
                break;
            case 8:
                obj.Pulse = pr.ReadBool(wt);
                break;
            case 9:
                obj.PulsePauseDuration = pr.ReadFloat();
                break;
            case 13:
                // FadeInTime and PulseDuration use the higher numbers 13 and 15. The case order
                // follows the field numbers, not the order in which the properties matter.
                obj.FadeInTime = pr.ReadFloat();
                break;
            case 15:
                obj.PulseDuration = pr.ReadFloat();
                break;
            default:
                pr.SkipProperty(wt);
                break;
            }
        }
    }
    /// <summary>
    /// Reads an id key, an unlock condition and two indices for a T_B29E3980, then the 333 parent
    /// step.
    /// </summary>
    private static void ReadAchievementData(_1C948E24B.T_B29E3980 obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int num;
            WireType wt;
            pr.ReadHeaderOrZero(out num, out wt);
            switch (num) {
            case 0:
                var inhSize = (uint)pr.ReadVarUInt();
                if (inhSize != 333) {
                    CoreUtils.Logger.WarningMsg("Warning, class PrototyperData.GameDataObject has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, inhSize);
                } else {
                    ReadGameDataObject(obj, pr);
                }
                return;
            case 1:
                obj.idKey = pr.ReadString();
                break;
            case 2:
                // The condition is a full nested object read with ReadObject(pr, true). If it is
                // not a T_D6554573 it is stored as null.
                obj.UnlockCondition = ReadObject(pr, true) as T_D6554573;
                break;
            case 3:
                // TrophyIndex and AchievementIndex are both signed ReadInt32 values. Each is set
                // only if its field appears, so an index missing from the stream keeps the value
                // the object already had.
                obj.TrophyIndex = pr.ReadInt32(wt);
                break;
            case 4:
                obj.UnlockRelevantValues = _12D398CF5(pr);
                break;
            case 5:
                obj.AchievementIndex = pr.ReadInt32(wt);
                break;
            default:
                pr.SkipProperty(wt);
                break;
            }
        }
    }
    /// <summary>
    /// Reads a sequence pointer and an event type for a T_424E0D59. At field 0 it expects 5 and
    /// goes straight to _163A7C700, the same target ReadGameDataObject reaches.
    /// </summary>
    private static void ReadBehaviorSeqEventData(T_424E0D59 obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int num;
            WireType wt;
            pr.ReadHeaderOrZero(out num, out wt);
            switch (num) {
            case 0:
                var inhSize = (uint)pr.ReadVarUInt();
                if (inhSize != 5) {
                    CoreUtils.Logger.WarningMsg("Warning, class DataEditor.EditableDataObjectTreed has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, inhSize);
                } else {
                    _163A7C700(obj, pr);
                }
                return;
            case 1:
                obj.sequence = pr.ReadPointer(typeof(T_424E0D59), "sequence", obj) as ALRALIA.T_58A5E6E2;
                break;
            case 2:
                // The enum cast targets BehaviorSeqEventType declared on T_12848B04, not on the
                // object's own type. Any unsigned value is accepted.
                obj.Type = (ALRALIA.T_12848B04.BehaviorSeqEventType)pr.ReadUInt(wt);
                break;
            default:
                pr.SkipProperty(wt);
                break;
            }
        }
    }
    /// <summary>
    /// Reads a content name and a flag for a T_69992AF2. Its parent check expects 110 and continues
    /// in _114ADF4B3.
    /// </summary>
    private static void ReadGatedContentCommand(T_69992AF2 obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int num;
            WireType wt;
            pr.ReadHeaderOrZero(out num, out wt);
            switch (num) {
            case 0:
                var inhSize = (uint)pr.ReadVarUInt();
                if (inhSize != 110) {
                    CoreUtils.Logger.WarningMsg("Warning, class STConditionalCommand has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, inhSize);
                } else {
                    _114ADF4B3(obj, pr);
                }
                return;
            case 1:
                obj.gatedContentName = pr.ReadString();
                break;
            case 2:
                obj.requiresSquareAccount = pr.ReadBool(wt);
                break;
            default:
                pr.SkipProperty(wt);
                break;
            }
        }
    }
    /// <summary>
    /// T_7F2FF8AA has no own fields here. Numbered fields are skipped, and the 333 step into
    /// ReadGameDataObject supplies everything.
    /// </summary>
    private static void ReadContentCategory(_1C948E24B.T_7F2FF8AA obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int num;
            WireType wt;
            pr.ReadHeaderOrZero(out num, out wt);
            switch (num) {
            case 0:
                var inhSize = (uint)pr.ReadVarUInt();
                if (inhSize != 333) {
                    CoreUtils.Logger.WarningMsg("Warning, class PrototyperData.GameDataObject has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, inhSize);
                } else {
                    ReadGameDataObject(obj, pr);
                }
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        }
    }
    /// <summary>
    /// Reads a credit type and its text for a T_429B21AA, then the 333 parent step.
    /// </summary>
    private static void ReadCreditsEntry(_1C948E24B.T_429B21AA obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int num;
            WireType wt;
            pr.ReadHeaderOrZero(out num, out wt);
            switch (num) {
            case 0:
                var inhSize = (uint)pr.ReadVarUInt();
                if (inhSize != 333) {
                    CoreUtils.Logger.WarningMsg("Warning, class PrototyperData.GameDataObject has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, inhSize);
                } else {
                    ReadGameDataObject(obj, pr);
                }
                return;
            case 1:
                obj.creditsType = (_1C948E24B.T_429B21AA.CreditType)pr.ReadUInt(wt);
                break;
            case 2:
                obj.text = pr.ReadString();
                break;
            default:
                pr.SkipProperty(wt);
                break;
            }
        }
    }
    /// <summary>
    /// Reads four strings for a BacktalkCue, then the 333 parent step into ReadGameDataObject.
    /// </summary>
    private static void ReadSongData(_1C948E24B.BacktalkCue obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int num;
            WireType wt;
            pr.ReadHeaderOrZero(out num, out wt);
            switch (num) {
            case 0:
                var inhSize = (uint)pr.ReadVarUInt();
                if (inhSize != 333) {
                    CoreUtils.Logger.WarningMsg("Warning, class PrototyperData.GameDataObject has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, inhSize);
                } else {
                    ReadGameDataObject(obj, pr);
                }
                return;
            case 1:
                obj.cueName = pr.ReadString();
                break;
            case 2:
                obj.sheetName = pr.ReadString();
                break;
            case 3:
                obj.songName = pr.ReadString();
                break;
            case 4:
                obj.artist = pr.ReadString();
                break;
            default:
                pr.SkipProperty(wt);
                break;
            }
        }
    }
    /// <summary>
    /// A reader with no own fields. Field 0 with value 98 hands the T_1E7C15EA to _180DC255, and
    /// any other value goes to ReadPropertiesFallback.
    /// </summary>
    private static void _17E9D42F5(ALRALIA.T_1E7C15EA obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int num;
            WireType wt;
            pr.ReadHeaderOrZero(out num, out wt);
            switch (num) {
            case 0:
                var inhSize = (uint)pr.ReadVarUInt();
                if (inhSize != 98) {
                    CoreUtils.Logger.WarningMsg("Warning, class PrototyperData.ImportedObject has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, inhSize);
                } else {
                    _180DC255(obj, pr);
                }
                return;
            default:
                pr.SkipProperty(wt);
                break;
            }
        }
    }
    /// <summary>
    /// Reads a fallback condition, a variable name and a major-choice flag for a T_AFB8A2FB, then
    /// the 333 parent step.
    /// </summary>
    private static void ReadChoiceData(_1C948E24B.T_AFB8A2FB obj, GALVALOR.T_D5BEB1FC pr) {
        while (true) {
            int num;
            WireType wt;
            pr.ReadHeaderOrZero(out num, out wt);
            switch (num) {
            case 0:
                var inhSize = (uint)pr.ReadVarUInt();
                if (inhSize != 333) {
                    CoreUtils.Logger.WarningMsg("Warning, class PrototyperData.GameDataObject has a different parent than the data description. This may cause problems");
                    ReadPropertiesFallback(pr, obj, inhSize);
                } else {
                    ReadGameDataObject(obj, pr);
                }
                return;
            case 1:
                // Like the achievement unlock condition, this nested object is read in full and
                // kept only if it is a T_D6554573.
                obj.fallbackCondition = ReadObject(pr, true) as T_D6554573;
                break;
            case 2:
                obj.fallbackVariable = pr.ReadString();
                break;
            case 3:
                obj.isMajorChoice = pr.ReadBool(wt);
                break;
            default:
                pr.SkipProperty(wt);
                break;
            }
        }
    }
    /// <summary>
    /// Builds a child list for a parent object. After the size value, a varint count says how many
    /// elements follow, and each element is read by ReadObject with parent passed through. This is
    /// the only list reader here that passes a parent.
    /// </summary>
    private static List<BRAROTOR.HierarchicalDataObject> ReadSceneNodeList(BRAROTOR.HierarchicalDataObject parent, GALVALOR.T_D5BEB1FC pr) {
        // The size comes before the count in the stream, so these two reads must stay in this
        // order for the count and elements to line up.
        var size = pr.ReadSize();
        // The count is cast to int. Zero gives an empty list, not null. A negative count makes the
        // List constructor throw ArgumentOutOfRangeException before any element is read.
        var count = (int)pr.ReadVarInt();
        var res = new List<BRAROTOR.HierarchicalDataObject>(count);
        for (var i = 0; i < count; ++i) {
            // An element that is not a HierarchicalDataObject is still added, as null. The list
            // length therefore always equals count. With a count of 3 and one element of another
            // type, the result is three entries, one of them null.
            var v = ReadObject(pr, false, parent) as BRAROTOR.HierarchicalDataObject;
            res.Add(v);
        }
        return res;
    }
    /// <summary>
    /// Same size, count and element layout as ReadSceneNodeList, but with no parent. An element of
    /// another type becomes a null entry.
    /// </summary>
    private static List<BRAROTOR.T_BEF8EFBF> ReadComponentDataList(GALVALOR.T_D5BEB1FC pr) {
        var size = pr.ReadSize();
        var count = (int)pr.ReadVarInt();
        var res = new List<BRAROTOR.T_BEF8EFBF>(count);
        for (var i = 0; i < count; ++i) {
            var v = ReadObject(pr, false) as BRAROTOR.T_BEF8EFBF;
            res.Add(v);
        }
        return res;
    }
    /// <summary>
    /// Reads T_F21F6473 elements with the same layout. The list keeps one slot per counted element,
    /// whatever ReadObject returns.
    /// </summary>
    private static List<BRAROTOR._165972D5F.T_F21F6473> ReadObjectReferenceList(GALVALOR.T_D5BEB1FC pr) {
        var size = pr.ReadSize();
        var count = (int)pr.ReadVarInt();
        var res = new List<BRAROTOR._165972D5F.T_F21F6473>(count);
        for (var i = 0; i < count; ++i) {
            var v = ReadObject(pr, false) as BRAROTOR._165972D5F.T_F21F6473;
            res.Add(v);
        }
        return res;
    }
    /// <summary>
    /// The only list reader using a direct cast instead of as. An element of another type throws
    /// InvalidCastException, and a null result throws NullReferenceException when unboxed, rather
    /// than becoming an entry.
    /// </summary>
    private static List<UnityEngine.Vector3> ReadVector3List(GALVALOR.T_D5BEB1FC pr) {
        var size = pr.ReadSize();
        var count = (int)pr.ReadVarInt();
        var res = new List<UnityEngine.Vector3>(count);
        for (var i = 0; i < count; ++i) {
            var v = (UnityEngine.Vector3) ReadObject(pr, false);
            res.Add(v);
        }
        return res;
    }
    /// <summary>
    /// Reads TimelineEvent elements with the shared layout. Wrong-typed elements become null
    /// entries.
    /// </summary>
    private static List<BRAROTOR.TimelineEvent> ReadAnimationKeyList(GALVALOR.T_D5BEB1FC pr) {
        var size = pr.ReadSize();
        var count = (int)pr.ReadVarInt();
        var res = new List<BRAROTOR.TimelineEvent>(count);
        for (var i = 0; i < count; ++i) {
            var v = ReadObject(pr, false) as BRAROTOR.TimelineEvent;
            res.Add(v);
        }
        return res;
    }
    /// <summary>
    /// The as object cast accepts every element, so whatever ReadObject returns, null included, is
    /// stored unchanged.
    /// </summary>
    private static List<object> ReadCurveKeyList(GALVALOR.T_D5BEB1FC pr) {
        var size = pr.ReadSize();
        var count = (int)pr.ReadVarInt();
        var res = new List<object>(count);
        for (var i = 0; i < count; ++i) {
            var v = ReadObject(pr, false) as object;
            res.Add(v);
        }
        return res;
    }
}
