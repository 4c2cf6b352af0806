/*
 * Fills already-created objects from a tagged binary stream, one reader method per class, each
 * method walking that class's own fields and then passing the same reader to the method for its
 * parent class. Every method loops over field headers from pr, stores the value for each field
 * number it knows, and skips the value of any number it doesn't. A field number of 0 ends the
 * class's own fields and is followed by a variable-length type id. When that id is the one the
 * method expects, the parent's reader runs next; otherwise a warning is logged and
 * ReadPropertiesFallback reads the rest. The only shared state is the position of pr, which every
 * call moves forward, so the stream must hold each class's fields before the fields of its parent.
 */
using UnityEngine;
using GALVALOR;
public partial class T_E1035FC4 {
/// <summary>
/// Reads GameStateModel fields until the 0 marker, then hands the parent's fields to _1CE137281
/// when the type id is 103. Collection fields are built by helper readers that return a new value,
/// and that value replaces whatever the field held. If a field number shows up twice, the later
/// value overwrites the earlier one.
/// </summary>
private static void _1E409F861(GameStateModel obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
  // Each pass reads one header. The field number picks the case, and the wire type is kept so that
  // an unknown field's value can still be skipped by its encoding.
  int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt); switch(_prFieldNumber) {
        case 1:
          obj.variables = _19201CA9C(pr);
          break;
        case 2:
          obj.items = _164A395A3(pr);
          break;
        case 3:
          obj.flags = _12D398CF5(pr);
          break;
        case /* string */ 4:
          // ReadString takes no wire type, unlike the integer, enum and bool reads, which are
          // handed _prWt from the header.
          obj.currentObjective = (pr.ReadString());
          break;
        case 9:
          obj.checkpoints = _13BCA1DBD(pr);
          break;
        case /* object */ 10:
          // Because of the as cast, an object of any type other than MidLevelCheckpointModel
          // leaves currentCheckpoint null instead of throwing.
          obj.currentCheckpoint = (ReadObject(pr, true, null) as MidLevelCheckpointModel);
          break;
        case 13:
          obj.episodes = _1889A9437(pr);
          break;
        case 14:
          obj.floatValuesDict = _1C4492FC6(pr);
          break;
        case /* float */ 23:
          obj.gameTime = (pr.ReadFloat());
          break;
        case /* float */ 24:
          obj.timeInGame = (pr.ReadFloat());
          break;
        case 25:
          // Fields 3, 25 and 26 are read by the same helper, _12D398CF5, so flags,
          // majorChoiceVariables and minorChoiceVariables come from the same stream layout.
          obj.majorChoiceVariables = _12D398CF5(pr);
          break;
        case 26:
          obj.minorChoiceVariables = _12D398CF5(pr);
          break;
        case 27:
          obj.infoCastCache = _13A8BA4F1(pr);
          break;
        // Field number 0 is not a property. It marks the end of this class's fields, and a type id
        // for the parent class's reader comes right after it.
        case 0:
          uint _prKnownType = (uint)pr.ReadVarUInt();
          switch (_prKnownType) { 
          case 103:
            _1CE137281(obj, pr);
            break;
          default:
            T_EF48DC26.WarningMsg("Warning, class StoryDataObject has a different parent than the data description. This may cause problems");
            // On a mismatched id the stream still holds the parent's fields.
            // ReadPropertiesFallback gets the id, the object and the reader, so those fields are
            // consumed by the fallback instead of the expected parent reader.
            ReadPropertiesFallback(pr, obj, _prKnownType);
            break;
          }
          // The method returns as soon as the parent part has been read, so the while loop ends
          // only through a 0 field. Numbers 5 to 8 and 11, 12 and 15 to 22 have no case here and
          // go to the skip below.
          return;
        // Example: a header of field 7 lands here, SkipProperty moves pr past that value by its
        // wire type, and the loop reads the next header.
        default: pr.SkipProperty(_prWt); break;
      }
    }
}

/// <summary>
/// Reads a GameStateVariableModel, meaning the story variable object it points to and its current
/// integer value, then moves on to the parent part that follows id 101 through _1F0DA58FE. Example:
/// field 2 followed by field 0 and id 101 sets currentValue and then calls _1F0DA58FE on the same
/// reader.
/// </summary>
private static void _1F1C27F15(GameStateVariableModel obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
  int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt); switch(_prFieldNumber) {
        case /* object */ 1:
          // The nested object is read in full through ReadObject, not as a soft reference. A value
          // of another type leaves storyVariable null because of the as cast.
          obj.storyVariable = (ReadObject(pr, true, null) as T_69248C3C);
          break;
        case /* int */ 2:
          // The integer is decoded with the header's wire type, so the same field can be read
          // however it was encoded.
          obj.currentValue = (pr.ReadInt32(_prWt));
          break;
        case 0:
          uint _prKnownType = (uint)pr.ReadVarUInt();
          switch (_prKnownType) { 
          case 101:
            _1F0DA58FE(obj, pr);
            break;
          default:
            T_EF48DC26.WarningMsg("Warning, class GameStateObjectModel has a different parent than the data description. This may cause problems");
            ReadPropertiesFallback(pr, obj, _prKnownType);
            break;
          }
          return;
        default: pr.SkipProperty(_prWt); break;
      }
    }
}

/// <summary>
/// Reads the initialValue integer of T_69248C3C, then expects id 103. GameStateModel and T_CB9A7F6E
/// expect the same id, so all three continue into _1CE137281.
/// </summary>
private static void _1A597C(T_69248C3C obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
  int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt); switch(_prFieldNumber) {
        case /* int */ 1:
          obj.initialValue = (pr.ReadInt32(_prWt));
          break;
        case 0:
          uint _prKnownType = (uint)pr.ReadVarUInt();
          switch (_prKnownType) { 
          case 103:
            _1CE137281(obj, pr);
            break;
          default:
            T_EF48DC26.WarningMsg("Warning, class StoryDataObject has a different parent than the data description. This may cause problems");
            ReadPropertiesFallback(pr, obj, _prKnownType);
            break;
          }
          return;
        default: pr.SkipProperty(_prWt); break;
      }
    }
}

/// <summary>
/// Reads T_D6554573: two soft references, prev and next, and an objectName string, then expects id
/// 4 and continues into _1FFF8B5DC. Four other readers in this file, _143FE727, _1FC463194,
/// _150799D39 and _17B0DE14F, pass their object here after id 110, so their objects pass through
/// this method as their middle step.
/// </summary>
private static void _114ADF4B3(T_D6554573 obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
  int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt); switch(_prFieldNumber) {
        case /* soft-reference */ 1:
          // Unlike ReadObject, ReadPointer is given the owning type, the field name and the owner
          // object along with the two -1 arguments. Its result is cast with as, so anything that
          // is not a T_D6554573 leaves prev null.
          obj.prev = ((pr.ReadPointer(typeof(T_D6554573), "prev", obj, -1, -1)) as T_D6554573);
          break;
        case /* soft-reference */ 2:
          obj.next = ((pr.ReadPointer(typeof(T_D6554573), "next", obj, -1, -1)) as T_D6554573);
          break;
        case /* string */ 3:
          obj.objectName = (pr.ReadString());
          break;
        case 0:
          uint _prKnownType = (uint)pr.ReadVarUInt();
          switch (_prKnownType) { 
          case 4:
            _1FFF8B5DC(obj, pr);
            break;
          default:
            T_EF48DC26.WarningMsg("Warning, class DataEditor.EditableDataObject has a different parent than the data description. This may cause problems");
            ReadPropertiesFallback(pr, obj, _prKnownType);
            break;
          }
          return;
        default: pr.SkipProperty(_prWt); break;
      }
    }
}

/// <summary>
/// Reads T_89513AE7's operation enum and two strings, then continues into _114ADF4B3 after id 110.
/// Since the object is passed to a T_D6554573 parameter, T_89513AE7 must be assignable to
/// T_D6554573, so the full chain for this object is this method, then _114ADF4B3, then _1FFF8B5DC.
/// </summary>
private static void _143FE727(T_89513AE7 obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
  int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt); switch(_prFieldNumber) {
        case /* enum */ 1:
          // The unsigned value is cast to int and then to the enum with no range check, so a
          // number with no named member is stored unchanged in thisOp.
          obj.thisOp = (T_89513AE7.eInventoryOp) (int)(pr.ReadUInt(_prWt));
          break;
        case /* string */ 2:
          obj.item = (pr.ReadString());
          break;
        case /* string */ 3:
          obj.person = (pr.ReadString());
          break;
        case 0:
          uint _prKnownType = (uint)pr.ReadVarUInt();
          switch (_prKnownType) { 
          case 110:
            _114ADF4B3(obj, pr);
            break;
          default:
            T_EF48DC26.WarningMsg("Warning, class STConditionalCommand has a different parent than the data description. This may cause problems");
            ReadPropertiesFallback(pr, obj, _prKnownType);
            break;
          }
          return;
        default: pr.SkipProperty(_prWt); break;
      }
    }
}

/// <summary>
/// Reads T_EBF56254: a comparison enum, two variable-name strings and an integer right-hand value,
/// then continues into _114ADF4B3 after id 110. Fields left out of the stream keep whatever values
/// the object already had, because this method only assigns fields it finds.
/// </summary>
private static void _1FC463194(T_EBF56254 obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
  int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt); switch(_prFieldNumber) {
        case /* enum */ 1:
          obj.thisOp = (T_EBF56254.eCompareOp) (int)(pr.ReadUInt(_prWt));
          break;
        case /* string */ 2:
          obj.leftVariable = (pr.ReadString());
          break;
        case /* string */ 3:
          obj.rightVariable = (pr.ReadString());
          break;
        case /* int */ 4:
          // Field 4 holds an integer, while field 3 holds a name. The order fields arrive in does
          // not matter, since each case only assigns its own member.
          obj.rightVal = (pr.ReadInt32(_prWt));
          break;
        case 0:
          uint _prKnownType = (uint)pr.ReadVarUInt();
          switch (_prKnownType) { 
          case 110:
            _114ADF4B3(obj, pr);
            break;
          default:
            T_EF48DC26.WarningMsg("Warning, class STConditionalCommand has a different parent than the data description. This may cause problems");
            ReadPropertiesFallback(pr, obj, _prKnownType);
            break;
          }
          return;
        default: pr.SkipProperty(_prWt); break;
      }
    }
}

/// <summary>
/// Reads T_40F121F9, which holds two T_D6554573 objects and an enum combining them, then continues
/// into _114ADF4B3 after id 110.
/// </summary>
private static void _150799D39(T_40F121F9 obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
  int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt); switch(_prFieldNumber) {
        case /* object */ 1:
          // lhs and rhs are read in full through ReadObject. If the stream holds a T_40F121F9
          // here, its own reader can run again, so nesting depth follows the data.
          obj.lhs = (ReadObject(pr, true, null) as T_D6554573);
          break;
        case /* object */ 2:
          obj.rhs = (ReadObject(pr, true, null) as T_D6554573);
          break;
        case /* enum */ 3:
          // The compound operator is stored unchecked, just like the other enum fields.
          obj.compoundOp = (T_40F121F9.eCompoundOp) (int)(pr.ReadUInt(_prWt));
          break;
        case 0:
          uint _prKnownType = (uint)pr.ReadVarUInt();
          switch (_prKnownType) { 
          case 110:
            _114ADF4B3(obj, pr);
            break;
          default:
            T_EF48DC26.WarningMsg("Warning, class STConditionalCommand has a different parent than the data description. This may cause problems");
            ReadPropertiesFallback(pr, obj, _prKnownType);
            break;
          }
          return;
        default: pr.SkipProperty(_prWt); break;
      }
    }
}

/// <summary>
/// T_A5D46B1E has no fields of its own here, so any header other than 0 is skipped. After the 0
/// marker, id 254 sends the object on to _1DE738560.
/// </summary>
private static void _135A05E5E(T_A5D46B1E obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
    int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt);
    if (_prFieldNumber == 0)
    {
        uint _prKnownType = (uint)pr.ReadVarUInt();
        switch (_prKnownType)
        {
            case 254:
                _1DE738560(obj, pr);
                break;
            default:
                T_EF48DC26.WarningMsg(
                    "Warning, class STEvaluateCommand has a different parent than the data description. This may cause problems");
                ReadPropertiesFallback(pr, obj, _prKnownType);
                break;
        }

        return;
    } 
    // The skip covers every nonzero field, so the loop moves past each one until it reaches the 0
    // marker.
    pr.SkipProperty(_prWt); 
}

}

/// <summary>
/// Reads T_E683C16F's item-operation enum plus the giveTarget and giveObject strings, then
/// continues into _1E4A9467B after id 100. T_547556E0, T_C8E4A342 and T_6A7DF63A expect the same id
/// and reach the same parent reader.
/// </summary>
private static void _1B483FEAF(T_E683C16F obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
  int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt); switch(_prFieldNumber) {
        case /* enum */ 1:
          obj.thisOp = (T_E683C16F.eItemOp) (int)(pr.ReadUInt(_prWt));
          break;
        case /* string */ 2:
          obj.giveTarget = (pr.ReadString());
          break;
        case /* string */ 3:
          obj.giveObject = (pr.ReadString());
          break;
        case 0:
          uint _prKnownType = (uint)pr.ReadVarUInt();
          switch (_prKnownType) { 
          case 100:
            _1E4A9467B(obj, pr);
            break;
          default:
            T_EF48DC26.WarningMsg("Warning, class STExecutableCommand has a different parent than the data description. This may cause problems");
            ReadPropertiesFallback(pr, obj, _prKnownType);
            break;
          }
          return;
        default: pr.SkipProperty(_prWt); break;
      }
    }
}

/// <summary>
/// Reads the five collection fields of T_CB9A7F6E, each with its own helper, then continues into
/// _1CE137281 after id 103. Every collection is replaced by the value its helper returns, never
/// merged into the existing one.
/// </summary>
private static void _1EE4583AE(T_CB9A7F6E obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
  int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt); switch(_prFieldNumber) {
        case 1:
          obj.variables = _1489B179B(pr);
          break;
        case 2:
          obj.items = _1AB4A9826(pr);
          break;
        case 3:
          obj.characters = _167402AA4(pr);
          break;
        case 4:
          obj.locations = _15F278436(pr);
          break;
        case 5:
          obj.verbs = _14C12CA8C(pr);
          break;
        case 0:
          uint _prKnownType = (uint)pr.ReadVarUInt();
          switch (_prKnownType) { 
          case 103:
            _1CE137281(obj, pr);
            break;
          default:
            T_EF48DC26.WarningMsg("Warning, class StoryDataObject has a different parent than the data description. This may cause problems");
            ReadPropertiesFallback(pr, obj, _prKnownType);
            break;
          }
          return;
        default: pr.SkipProperty(_prWt); break;
      }
    }
}

/// <summary>
/// T_1AC3CF39 has no fields of its own. Every nonzero field is skipped, and id 105 after the 0
/// marker leads to _16E82EC71.
/// </summary>
private static void _1F4BC8C79(T_1AC3CF39 obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
    int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt);
    if (_prFieldNumber == 0)
    {
        uint _prKnownType = (uint)pr.ReadVarUInt();
        switch (_prKnownType)
        {
            case 105:
                _16E82EC71(obj, pr);
                break;
            default:
                T_EF48DC26.WarningMsg(
                    "Warning, class StoryAssetObject has a different parent than the data description. This may cause problems");
                ReadPropertiesFallback(pr, obj, _prKnownType);
                break;
        }

        return;
    } 
    pr.SkipProperty(_prWt); 
}

}

/// <summary>
/// Reads two enums of T_81306F0B, then continues into _1FFF8B5DC after id 4, skipping the middle
/// step that T_D6554573's subclasses take.
/// </summary>
private static void _11FE27B4B(T_81306F0B obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
  int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt); switch(_prFieldNumber) {
        case /* enum */ 1:
          obj.interactionLocation = (T_81306F0B.eInteractionLoc) (int)(pr.ReadUInt(_prWt));
          break;
        case /* enum */ 2:
          // The flags field is read through the same unchecked enum cast, so any bit combination
          // in the stream is stored as-is.
          obj.flags = (T_81306F0B.StoryVerbFlag) (int)(pr.ReadUInt(_prWt));
          break;
        case 0:
          uint _prKnownType = (uint)pr.ReadVarUInt();
          switch (_prKnownType) { 
          case 4:
            _1FFF8B5DC(obj, pr);
            break;
          default:
            T_EF48DC26.WarningMsg("Warning, class DataEditor.EditableDataObject has a different parent than the data description. This may cause problems");
            ReadPropertiesFallback(pr, obj, _prKnownType);
            break;
          }
          return;
        default: pr.SkipProperty(_prWt); break;
      }
    }
}

/// <summary>
/// Reads a text key string and an objective index integer for T_547556E0, then continues into
/// _1E4A9467B after id 100.
/// </summary>
private static void _1B3043F20(T_547556E0 obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
  int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt); switch(_prFieldNumber) {
        case /* string */ 1:
          obj.textKey = (pr.ReadString());
          break;
        case /* int */ 2:
          obj.objectiveIndex = (pr.ReadInt32(_prWt));
          break;
        case 0:
          uint _prKnownType = (uint)pr.ReadVarUInt();
          switch (_prKnownType) { 
          case 100:
            _1E4A9467B(obj, pr);
            break;
          default:
            T_EF48DC26.WarningMsg("Warning, class STExecutableCommand has a different parent than the data description. This may cause problems");
            ReadPropertiesFallback(pr, obj, _prKnownType);
            break;
          }
          return;
        default: pr.SkipProperty(_prWt); break;
      }
    }
}

/// <summary>
/// T_C8E4A342 has field numbers 1, 3 and 6 only. Headers for 2, 4, 5 or anything above 6 fall
/// through to the skip, so their values are consumed but not stored.
/// </summary>
private static void _1921F8182(T_C8E4A342 obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
  int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt); switch(_prFieldNumber) {
        case /* string */ 1:
          obj.dataScriptName = (pr.ReadString());
          break;
        case /* enum */ 3:
          obj.groupType = (T_C8E4A342.eStoryGroupType) (int)(pr.ReadUInt(_prWt));
          break;
        case /* bool */ 6:
          // ReadBool receives the wire type from the header, as the integer reads do.
          obj.hideNotification = (pr.ReadBool(_prWt));
          break;
        case 0:
          uint _prKnownType = (uint)pr.ReadVarUInt();
          switch (_prKnownType) { 
          case 100:
            _1E4A9467B(obj, pr);
            break;
          default:
            T_EF48DC26.WarningMsg("Warning, class STExecutableCommand has a different parent than the data description. This may cause problems");
            ReadPropertiesFallback(pr, obj, _prKnownType);
            break;
          }
          return;
        default: pr.SkipProperty(_prWt); break;
      }
    }
}

/// <summary>
/// Reads a single flag string for T_DBDCDD0F, then continues into _114ADF4B3 after id 110. An empty
/// stream section, meaning a 0 straight away, leaves flag unchanged.
/// </summary>
private static void _17B0DE14F(T_DBDCDD0F obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
  int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt); switch(_prFieldNumber) {
        case /* string */ 1:
          obj.flag = (pr.ReadString());
          break;
        case 0:
          uint _prKnownType = (uint)pr.ReadVarUInt();
          switch (_prKnownType) { 
          case 110:
            _114ADF4B3(obj, pr);
            break;
          default:
            T_EF48DC26.WarningMsg("Warning, class STConditionalCommand has a different parent than the data description. This may cause problems");
            ReadPropertiesFallback(pr, obj, _prKnownType);
            break;
          }
          return;
        default: pr.SkipProperty(_prWt); break;
      }
    }
}

/// <summary>
/// Reads T_6A7DF63A: a value-operation enum, an integer operand and a variable name. Then id 100
/// leads to _1E4A9467B.
/// </summary>
private static void _1E495E97A(T_6A7DF63A obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
  int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt); switch(_prFieldNumber) {
        case /* enum */ 1:
          obj.thisOp = (T_6A7DF63A.eValueOp) (int)(pr.ReadUInt(_prWt));
          break;
        case /* int */ 2:
          obj.opVal = (pr.ReadInt32(_prWt));
          break;
        case /* string */ 3:
          obj.variable = (pr.ReadString());
          break;
        case 0:
          uint _prKnownType = (uint)pr.ReadVarUInt();
          switch (_prKnownType) { 
          case 100:
            _1E4A9467B(obj, pr);
            break;
          default:
            T_EF48DC26.WarningMsg("Warning, class STExecutableCommand has a different parent than the data description. This may cause problems");
            ReadPropertiesFallback(pr, obj, _prKnownType);
            break;
          }
          return;
        default: pr.SkipProperty(_prWt); break;
      }
    }
}

/// <summary>
/// Reader with no own fields for the nested type T_49D773A4. Every nonzero field is skipped, and id
/// 38 hands the object to _1D6EC4192.
/// </summary>
private static void _1C350184D(_16E58E206._14FDF87F1.T_49D773A4 obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
    int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt);
    if (_prFieldNumber == 0)
    {
        uint _prKnownType = (uint)pr.ReadVarUInt();
        switch (_prKnownType)
        {
            case 38:
                _1D6EC4192(obj, pr);
                break;
            default:
                T_EF48DC26.WarningMsg(
                    "Warning, class DataEditor.Graph.EditableDataGraph has a different parent than the data description. This may cause problems");
                ReadPropertiesFallback(pr, obj, _prKnownType);
                break;
        }

        return;
    } 
    pr.SkipProperty(_prWt); 
}

}

/// <summary>
/// T_F45060BF has no own fields. Id 37 leads to _1A9F9ACBA, the same parent reader that T_74A043F9,
/// T_BBB6DDD9, T_292E8302, T_9C232202 and T_2EBFC594 use.
/// </summary>
private static void _180FFEE35(ALRALIA._14FDF87F1.T_F45060BF obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
    int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt);
    if (_prFieldNumber == 0)
    {
        uint _prKnownType = (uint)pr.ReadVarUInt();
        switch (_prKnownType)
        {
            case 37:
                _1A9F9ACBA(obj, pr);
                break;
            default:
                T_EF48DC26.WarningMsg(
                    "Warning, class DataEditor.Graph.EditableDataObjectGraphed has a different parent than the data description. This may cause problems");
                ReadPropertiesFallback(pr, obj, _prKnownType);
                break;
        }

        return;
    } 
    pr.SkipProperty(_prWt); 
}

}

/// <summary>
/// Same shape as the reader above: skip every nonzero field, then expect id 37 and call _1A9F9ACBA.
/// </summary>
private static void _1826B80C7(ALRALIA._14FDF87F1.T_74A043F9 obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
    int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt);
    if (_prFieldNumber == 0)
    {
        uint _prKnownType = (uint)pr.ReadVarUInt();
        switch (_prKnownType)
        {
            case 37:
                _1A9F9ACBA(obj, pr);
                break;
            default:
                T_EF48DC26.WarningMsg(
                    "Warning, class DataEditor.Graph.EditableDataObjectGraphed has a different parent than the data description. This may cause problems");
                ReadPropertiesFallback(pr, obj, _prKnownType);
                break;
        }

        return;
    } 
    pr.SkipProperty(_prWt); 
}

}

/// <summary>
/// Same shape again for T_BBB6DDD9, with id 37 leading to _1A9F9ACBA.
/// </summary>
private static void _13160623(ALRALIA._14FDF87F1.T_BBB6DDD9 obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
    int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt);
    if (_prFieldNumber == 0)
    {
        uint _prKnownType = (uint)pr.ReadVarUInt();
        switch (_prKnownType)
        {
            case 37:
                _1A9F9ACBA(obj, pr);
                break;
            default:
                T_EF48DC26.WarningMsg(
                    "Warning, class DataEditor.Graph.EditableDataObjectGraphed has a different parent than the data description. This may cause problems");
                ReadPropertiesFallback(pr, obj, _prKnownType);
                break;
        }

        return;
    } 
    pr.SkipProperty(_prWt); 
}

}

/// <summary>
/// Same shape for T_292E8302, with id 37 leading to _1A9F9ACBA.
/// </summary>
private static void _1578C8768(ALRALIA._14FDF87F1.T_292E8302 obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
    int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt);
    if (_prFieldNumber == 0)
    {
        uint _prKnownType = (uint)pr.ReadVarUInt();
        switch (_prKnownType)
        {
            case 37:
                _1A9F9ACBA(obj, pr);
                break;
            default:
                T_EF48DC26.WarningMsg(
                    "Warning, class DataEditor.Graph.EditableDataObjectGraphed has a different parent than the data description. This may cause problems");
                ReadPropertiesFallback(pr, obj, _prKnownType);
                break;
        }

        return;
    } 
    pr.SkipProperty(_prWt); 
}

}

/// <summary>
/// Reads one bool, enterScene, before the parent part that follows id 37.
/// </summary>
private static void _1AE4E7B58(ALRALIA._14FDF87F1.T_9C232202 obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
  int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt); switch(_prFieldNumber) {
        case /* bool */ 1:
          obj.enterScene = (pr.ReadBool(_prWt));
          break;
        case 0:
          uint _prKnownType = (uint)pr.ReadVarUInt();
          switch (_prKnownType) { 
          case 37:
            _1A9F9ACBA(obj, pr);
            break;
          default:
            T_EF48DC26.WarningMsg("Warning, class DataEditor.Graph.EditableDataObjectGraphed has a different parent than the data description. This may cause problems");
            ReadPropertiesFallback(pr, obj, _prKnownType);
            break;
          }
          return;
        default: pr.SkipProperty(_prWt); break;
      }
    }
}

/// <summary>
/// T_2EBFC594's fields are numbered 4 and 5, so headers 1 to 3 are skipped. NextLevelKey and
/// EndOfEpisode are read, then _1A9F9ACBA runs after id 37.
/// </summary>
private static void _19650CBBE(ALRALIA._14FDF87F1.T_2EBFC594 obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
  int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt); switch(_prFieldNumber) {
        case /* string */ 4:
          obj.NextLevelKey = (pr.ReadString());
          break;
        case /* bool */ 5:
          obj.EndOfEpisode = (pr.ReadBool(_prWt));
          break;
        case 0:
          uint _prKnownType = (uint)pr.ReadVarUInt();
          switch (_prKnownType) { 
          case 37:
            _1A9F9ACBA(obj, pr);
            break;
          default:
            T_EF48DC26.WarningMsg("Warning, class DataEditor.Graph.EditableDataObjectGraphed has a different parent than the data description. This may cause problems");
            ReadPropertiesFallback(pr, obj, _prKnownType);
            break;
          }
          return;
        default: pr.SkipProperty(_prWt); break;
      }
    }
}

/// <summary>
/// T_40D3AC06 has no own fields. Id 42 after the 0 marker leads to _1F087AD69.
/// </summary>
private static void _163577373(ALRALIA.T_40D3AC06 obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
    int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt);
    if (_prFieldNumber == 0)
    {
        uint _prKnownType = (uint)pr.ReadVarUInt();
        switch (_prKnownType)
        {
            case 42:
                _1F087AD69(obj, pr);
                break;
            default:
                T_EF48DC26.WarningMsg(
                    "Warning, class DataEditor.ProjectObject has a different parent than the data description. This may cause problems");
                ReadPropertiesFallback(pr, obj, _prKnownType);
                break;
        }

        return;
    } 
    pr.SkipProperty(_prWt); 
}

}

/// <summary>
/// T_D26D92C7 has no own fields. Id 24 after the 0 marker leads to _12539D8CE.
/// </summary>
private static void _18C65A0D8(ALRALIA.T_D26D92C7 obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
    int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt);
    if (_prFieldNumber == 0)
    {
        uint _prKnownType = (uint)pr.ReadVarUInt();
        switch (_prKnownType)
        {
            case 24:
                _12539D8CE(obj, pr);
                break;
            default:
                T_EF48DC26.WarningMsg(
                    "Warning, class EngineData.SceneData has a different parent than the data description. This may cause problems");
                ReadPropertiesFallback(pr, obj, _prKnownType);
                break;
        }

        return;
    } 
    pr.SkipProperty(_prWt); 
}

}

/// <summary>
/// Reads two soft references for T_84CA9E43, then continues into _1F13AB6B0 after id 34.
/// T_16CD17B3, T_42DA86BF and T_28D7A275 share that parent id.
/// </summary>
private static void _110C12D7E(ALRALIA.T_84CA9E43 obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
  int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt); switch(_prFieldNumber) {
        case /* soft-reference */ 1:
          // The owner type passed to ReadPointer is T_84CA9E43, while the result is cast to
          // T_8F32748D. So the type argument names the object holding the reference, not the type
          // it points to.
          obj.neutralAnimation = ((pr.ReadPointer(typeof(ALRALIA.T_84CA9E43), "neutralAnimation", obj, -1, -1)) as ALRALIA.T_8F32748D);
          break;
        case /* soft-reference */ 2:
          // Same pattern with the result cast to T_8A94A29A. A mismatched target leaves
          // dialogFeatherSet null.
          obj.dialogFeatherSet = ((pr.ReadPointer(typeof(ALRALIA.T_84CA9E43), "dialogFeatherSet", obj, -1, -1)) as ALRALIA.T_8A94A29A);
          break;
        case 0:
          uint _prKnownType = (uint)pr.ReadVarUInt();
          switch (_prKnownType) { 
          case 34:
            _1F13AB6B0(obj, pr);
            break;
          default:
            T_EF48DC26.WarningMsg("Warning, class EngineData.PrefabData has a different parent than the data description. This may cause problems");
            ReadPropertiesFallback(pr, obj, _prKnownType);
            break;
          }
          return;
        default: pr.SkipProperty(_prWt); break;
      }
    }
}

/// <summary>
/// T_16CD17B3 has no own fields. Each nonzero field is skipped, and id 34 leads to _1F13AB6B0.
/// </summary>
private static void _1AA66388A(ALRALIA.T_16CD17B3 obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
    int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt);
    if (_prFieldNumber == 0)
    {
        uint _prKnownType = (uint)pr.ReadVarUInt();
        switch (_prKnownType)
        {
            case 34:
                _1F13AB6B0(obj, pr);
                break;
            default:
                T_EF48DC26.WarningMsg(
                    "Warning, class EngineData.PrefabData has a different parent than the data description. This may cause problems");
                ReadPropertiesFallback(pr, obj, _prKnownType);
                break;
        }

        return;
    } 
    pr.SkipProperty(_prWt); 
}

}

/// <summary>
/// Same shape for T_42DA86BF, with id 34 leading to _1F13AB6B0.
/// </summary>
private static void _12B6B1F74(ALRALIA.T_42DA86BF obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
    int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt);
    if (_prFieldNumber == 0)
    {
        uint _prKnownType = (uint)pr.ReadVarUInt();
        switch (_prKnownType)
        {
            case 34:
                _1F13AB6B0(obj, pr);
                break;
            default:
                T_EF48DC26.WarningMsg(
                    "Warning, class EngineData.PrefabData has a different parent than the data description. This may cause problems");
                ReadPropertiesFallback(pr, obj, _prKnownType);
                break;
        }

        return;
    } 
    pr.SkipProperty(_prWt); 
}

}

/// <summary>
/// Reads the Visemes collection through _18E1F13DD, then expects id 5 and continues into _163A7C700
/// instead of the id-4 reader.
/// </summary>
private static void _1B01292F(ALRALIA.T_A12C79C4 obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
  int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt); switch(_prFieldNumber) {
        case 1:
          obj.Visemes = _18E1F13DD(pr);
          break;
        case 0:
          uint _prKnownType = (uint)pr.ReadVarUInt();
          switch (_prKnownType) { 
          case 5:
            _163A7C700(obj, pr);
            break;
          default:
            T_EF48DC26.WarningMsg("Warning, class DataEditor.EditableDataObjectTreed has a different parent than the data description. This may cause problems");
            ReadPropertiesFallback(pr, obj, _prKnownType);
            break;
          }
          return;
        default: pr.SkipProperty(_prWt); break;
      }
    }
}

/// <summary>
/// Reads an Animation soft reference and a float modifier for T_29D6BE04, then continues into
/// _1FFF8B5DC after id 4.
/// </summary>
private static void _15647D313(ALRALIA.T_29D6BE04 obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
  int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt); switch(_prFieldNumber) {
        case /* soft-reference */ 1:
          // As in T_84CA9E43, the owner type T_29D6BE04 is passed and the result is cast to
          // T_8F32748D.
          obj.Animation = ((pr.ReadPointer(typeof(ALRALIA.T_29D6BE04), "Animation", obj, -1, -1)) as ALRALIA.T_8F32748D);
          break;
        case /* float */ 2:
          obj.featherSetModifier = (pr.ReadFloat());
          break;
        case 0:
          uint _prKnownType = (uint)pr.ReadVarUInt();
          switch (_prKnownType) { 
          case 4:
            _1FFF8B5DC(obj, pr);
            break;
          default:
            T_EF48DC26.WarningMsg("Warning, class DataEditor.EditableDataObject has a different parent than the data description. This may cause problems");
            ReadPropertiesFallback(pr, obj, _prKnownType);
            break;
          }
          return;
        default: pr.SkipProperty(_prWt); break;
      }
    }
}

/// <summary>
/// T_28D7A275 has no own fields. Id 34 leads to _1F13AB6B0.
/// </summary>
private static void _159A3CA6E(ALRALIA.T_28D7A275 obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
    int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt);
    if (_prFieldNumber == 0)
    {
        uint _prKnownType = (uint)pr.ReadVarUInt();
        switch (_prKnownType)
        {
            case 34:
                _1F13AB6B0(obj, pr);
                break;
            default:
                T_EF48DC26.WarningMsg(
                    "Warning, class EngineData.PrefabData has a different parent than the data description. This may cause problems");
                ReadPropertiesFallback(pr, obj, _prKnownType);
                break;
        }

        return;
    } 
    pr.SkipProperty(_prWt); 
}

}

/// <summary>
/// Reads the camera and post-effect settings of T_35BF8C49: floats, bools, one int, one enum and
/// several Unity value types. Then id 17 leads to _1BBD66466.
/// </summary>
private static void _1FFF215F8(ALRALIA.T_35BF8C49 obj, GALVALOR.T_D5BEB1FC pr) {
while(true) {
  int _prFieldNumber; GALVALOR.WireType _prWt; pr.ReadHeaderOrZero(out _prFieldNumber, out _prWt); switch(_prFieldNumber) {
        case /* object */ 1:
          // Unlike the reference fields, this is an unboxing cast to a value type. If ReadObject
          // returns null or anything other than a Vector3, the cast throws and the read stops
          // partway through the object.
          obj.orbitPosition = ((UnityEngine.Vector3) ReadObject(pr, true, null));
          break;
        case /* float */ 2:
          obj.focalLength = (pr.ReadFloat());
          break;
        case /* bool */ 3:
          obj.useDepthOfField = (pr.ReadBool(_prWt));
          break;
        case /* float */ 4:
          obj.focalDistance = (pr.ReadFloat());
          break;
        case /* float */ 5:
          obj.focalSize = (pr.ReadFloat());
          break;
        case /* float */ 6:
          obj.aperture = (pr.ReadFloat());
          break;
        case /* float */ 7:
          obj.maxBlurDistance = (pr.ReadFloat());
          break;
        case /* bool */ 8:
          obj.nearBlur = (pr.ReadBool(_prWt));
          break;
        case /* float */ 9:
          obj.nearBlurOverlapSize = (pr.ReadFloat());
          break;
        case /* bool */ 10:
          obj.renderBeforeAlpha = (pr.ReadBool(_prWt));
          break;
        case /* float */ 11:
          obj.colorCorrectionFalloffStart = (pr.ReadFloat());
          break;
        case /* float */ 12:
          obj.colorCorrectionFalloffWidth = (pr.ReadFloat());
          break;
        case /* float */ 13:
          obj.colorCorrectionWeight = (pr.ReadFloat());
          break;
        case /* float */ 14:
          obj.clippingNear = (pr.ReadFloat());
          break;
        case /* float */ 15:
          obj.clippingFar = (pr.ReadFloat());
          break;
        case /* enum */ 16:
          // The blur sample count is an enum stored without a range check, like the other enum
          // fields.
          obj.blurSamples = (ALRALIA.T_35BF8C49.eBlurSamples) (int)(pr.ReadUInt(_prWt));
          break;
        case /* bool */ 17:
          obj.orthographic = (pr.ReadBool(_prWt));
          break;
        case /* float */ 18:
          obj.orthographicSize = (pr.ReadFloat());
          break;
        case /* bool */ 19:
          obj.useCustomVignette = (pr.ReadBool(_prWt));
          break;
        case /* float */ 20:
          obj.vignetting = (pr.ReadFloat());
          break;
        case /* float */ 21:
          obj.blurredCorners = (pr.ReadFloat());
          break;
        case /* float */ 22:
          obj.blurDistance = (pr.ReadFloat());
          break;
        case /* float */ 23:
          obj.chromaticAberration = (pr.ReadFloat());
          break;
        case /* bool */ 24:
          obj.useCustomGlobalFog = (pr.ReadBool(_prWt));
          break;
        case /* object */ 25:
          // Colours are unboxed straight from ReadObject, so the stream must hold a Color32 here
          // or the cast throws.
          obj.globalFogColor = ((UnityEngine.Color32) ReadObject(pr, true, null));
          break;
        case /* float */ 26:
          obj.globalFogMinDistance = (pr.ReadFloat());
          break;
        case /* float */ 27:
          obj.globalFogMaxDistance = (pr.ReadFloat());
          break;
        // Field numbers jump from 27 to 38, and 41, 42, 44 and 45 are missing too. Any of those
        // numbers in the stream goes to the skip case.
        case /* float */ 38:
          obj.dofFocalLength = (pr.ReadFloat());
          break;
        case /* int */ 39:
          obj.kernelSize = (pr.ReadInt32(_prWt));
          break;
        case /* bool */ 40:
          obj.useColorStrokes = (pr.ReadBool(_prWt));
          break;
        case /* object */ 43:
          // The two colour strokes each have a colour, a position and a size, all read as unboxed
          // Unity values. Stroke 0 uses fields 43, 48 and 49, and stroke 1 uses 46, 50 and 51.
          obj.colorStroke0Color = ((UnityEngine.Color32) ReadObject(pr, true, null));
          break;
        case /* object */ 46:
          obj.colorStroke1Color = ((UnityEngine.Color32) ReadObject(pr, true, null));
          break;
        case /* float */ 47:
          obj.smoothness = (pr.ReadFloat());
          break;
        case /* object */ 48:
          obj.colorStroke0Position = ((UnityEngine.Vector3) ReadObject(pr, true, null));
          break;
        case /* object */ 49:
          obj.colorStroke0Size = ((UnityEngine.Vector3) ReadObject(pr, true, null));
          break;
        case /* object */ 50:
          obj.colorStroke1Position = ((UnityEngine.Vector3) ReadObject(pr, true, null));
          break;
        case /* object */ 51:
          obj.colorStroke1Size = ((UnityEngine.Vector3) ReadObject(pr, true, null));
          break;
        case 0:
          uint _prKnownType = (uint)pr.ReadVarUInt();
          switch (_prKnownType) { 
          // Id 17 is the only parent id accepted here. Anything else logs the warning and uses the
          // fallback, which still reads the remaining fields.
          case 17:
            _1BBD66466(obj, pr);
            break;
          default:
            T_EF48DC26.WarningMsg("Warning, class DataEditor.SceneObject has a different parent than the data description. This may cause problems");
            ReadPropertiesFallback(pr, obj, _prKnownType);
            break;
          }
          // Returning here finishes the object. Whatever follows in pr belongs to the caller, so
          // the reader's position after this method marks the end of this object's data.
          return;
        default: pr.SkipProperty(_prWt); break;
      }
    }
}

}
