/*
 * Reads serialized objects from a tagged binary stream held by pr, with one method per type that
 * either returns a filled Unity struct or fills an object passed in. Each method loops over
 * headers: a known positive field number stores a value into the matching member, an unknown one
 * is skipped by its wire type, and field number 0 ends the type's own section and is followed by a
 * varint parent id. When that id is the one the method expects, the same reader is handed to the
 * parent type's reader, so a derived object's own fields come first and its inherited fields
 * after, down to a root whose expected id is 0. A mismatched id logs a warning and passes the rest
 * to ReadPropertiesFallback, while a root that meets a non-zero id logs a message and calls
 * SkipClass.
 */
#pragma warning disable 1591
public partial class T_E1035FC4
{
	/// <summary>
	/// Builds a Vector3 from fields 1 to 3 (x, y, z). The struct starts zeroed, so any field absent
	/// from the stream stays 0: a stream holding only field 2 = 1.5 then a zero header and parent
	/// id 0 yields (0, 1.5, 0).
	/// </summary>
	private static UnityEngine.Vector3 _18623D77B(GALVALOR.T_D5BEB1FC pr)
	{
		UnityEngine.Vector3 result;
		result = new UnityEngine.Vector3();
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			// Each pass reads one header. The loop ends only through the return in case 0 or an
			// exception from the reader, so every object in the stream has to close its fields
			// with a zero field number.
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					result.x = pr.ReadFloat();
					break;
				case 2:
					result.y = pr.ReadFloat();
					break;
				case 3:
					result.z = pr.ReadFloat();
					break;
				// Field number 0 closes this type's own fields, and the varint read next names the
				// parent section that follows in the stream.
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						// A root type expects parent id 0. Any other id means inherited data
						// follows that this reader has no parent method for, so it is logged and
						// handed to SkipClass before the struct is returned.
						if (parentId != 0x0U)
						{
							T_EF48DC26.Msg("Warning, class UnityEngine.Vector3 has no defined parent, this code should be unreachable");
							pr.SkipClass();
						}
						return result;
					}
				default:
					// Field numbers this reader does not know are passed over by their wire type,
					// so the next header is read from the right position instead of from inside a
					// value.
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
	/// <summary>
	/// Reads a Quaternion with w as field 1 and then x, y, z, which places w differently from the
	/// Vector4 reader. Because new Quaternion() is all zeros, a stream with none of the four fields
	/// yields (0, 0, 0, 0), not the identity rotation.
	/// </summary>
	private static UnityEngine.Quaternion _1FDC80B09(GALVALOR.T_D5BEB1FC pr)
	{
		UnityEngine.Quaternion result;
		result = new UnityEngine.Quaternion();
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					result.w = pr.ReadFloat();
					break;
				case 2:
					result.x = pr.ReadFloat();
					break;
				case 3:
					result.y = pr.ReadFloat();
					break;
				case 4:
					result.z = pr.ReadFloat();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x0U)
						{
							T_EF48DC26.Msg("Warning, class UnityEngine.Quaternion has no defined parent, this code should be unreachable");
							pr.SkipClass();
						}
						return result;
					}
				default:
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
	/// <summary>
	/// Reads bezier and closed for T_2C991095, then on parent id 0x11 passes the same reader to
	/// _1BBD66466 for the inherited section.
	/// </summary>
	private static void _1CBA6BA55(BRAROTOR.T_2C991095 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					// ReadObject returns the nested object, and the as cast turns any object that
					// is not a T_B343783C into null. A wrong type therefore leaves bezier null
					// without an error.
					obj.bezier = ReadObject(pr, true, null) as BRAROTOR.T_B343783C;
					break;
				case 2:
					obj.closed = pr.ReadBool(wireType);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						// Only the expected parent id lets the typed parent reader run. Any other
						// id is logged and handed to ReadPropertiesFallback instead.
						if (parentId != 0x11U)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.SceneObject has a different parent than the data description. This may cause problems");
							// The fallback receives obj and the id as actually read, not the
							// expected one.
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1BBD66466(obj, pr);
						}
						// Returns after the parent section is handled, and the caller goes on
						// reading after this object.
						return;
					}
				default:
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
	/// <summary>
	/// Root reader for T_5A1E79D9, which expects parent id 0 after its zero header. _1BCE55FFC
	/// calls it as its parent, so for a T_B343783C the fields pathLength and segInfo arrive after
	/// points.
	/// </summary>
	private static void _1155BBF19(BRAROTOR.T_5A1E79D9 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.pathLength = pr.ReadFloat();
					break;
				case 2:
					// The list returned by ReadComponentDataList replaces whatever list segInfo
					// held before.
					obj.segInfo = ReadComponentDataList(pr);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x0U)
						{
							T_EF48DC26.Msg("Warning, class DataEditor.BezierPath has no defined parent, this code should be unreachable");
							pr.SkipClass();
						}
						return;
					}
				default:
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
	/// <summary>
	/// Root reader for four float fields of T_BEF8EFBF. Only fields present in the stream are
	/// assigned, so a missing field keeps the value the object already had.
	/// </summary>
	private static void _15238FF(BRAROTOR.T_BEF8EFBF obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.segLength = pr.ReadFloat();
					break;
				case 2:
					obj.priorLength = pr.ReadFloat();
					break;
				case 3:
					obj.parameter = pr.ReadFloat();
					break;
				case 4:
					obj.fractionOfWhole = pr.ReadFloat();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x0U)
						{
							T_EF48DC26.Msg("Warning, class DataEditor.BezierSegInfo has no defined parent, this code should be unreachable");
							pr.SkipClass();
						}
						return;
					}
				default:
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
	/// <summary>
	/// Reads points for T_B343783C, then continues with _1155BBF19 on parent id 0x15. One object's
	/// stream is thus points, a zero header, 0x15, pathLength and segInfo, a second zero header,
	/// then 0. Passing obj to _1155BBF19 compiles only because T_B343783C converts to T_5A1E79D9.
	/// </summary>
	private static void _1BCE55FFC(BRAROTOR.T_B343783C obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.points = ReadVector3List(pr);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x15U)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.BezierPath has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1155BBF19(obj, pr);
						}
						return;
					}
				default:
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
	/// <summary>
	/// Reads the scene asset and the additive flag of T_E5431E8F, then continues with _15FAEF20C on
	/// parent id 0x10.
	/// </summary>
	private static void _12539D8CE(ALDELIX.T_E5431E8F obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					// A nested object that is not a T_1FCDEA54 becomes null through the as cast.
					obj.m_sceneAsset = ReadObject(pr, true, null) as BRAROTOR.T_1FCDEA54;
					break;
				case 2:
					obj.additiveScene = pr.ReadBool(wireType);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x10U)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.EditableDataObjectWithAsset has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_15FAEF20C(obj, pr);
						}
						return;
					}
				default:
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
	/// <summary>
	/// Root reader for T_1FCDEA54, the type that m_sceneAsset and m_prefabAsset are cast to. It
	/// reads two strings and a bool and ends with parent id 0.
	/// </summary>
	private static void _179EC3794(BRAROTOR.T_1FCDEA54 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.m_resourcename = pr.ReadString();
					break;
				case 2:
					obj.m_bundleGuidName = pr.ReadString();
					break;
				case 3:
					obj.bundledAsset = pr.ReadBool(wireType);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x0U)
						{
							T_EF48DC26.Msg("Warning, class DataEditor.EditableDataObjectAsset has no defined parent, this code should be unreachable");
							pr.SkipClass();
						}
						return;
					}
				default:
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
	/// <summary>
	/// Reads exportFilename of T_CBE7ABE, then continues with _163A7C700 on parent id 0x5.
	/// </summary>
	private static void _12FF42AFE(BRAROTOR.T_CBE7ABE obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.exportFilename = pr.ReadString();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x5U)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.EditableDataObjectTreed has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_163A7C700(obj, pr);
						}
						return;
					}
				default:
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
	/// <summary>
	/// Reads timelineEventsPerSceneObject through _1D852B5D4, then continues with _1BBD66466 on
	/// parent id 0x11. This is the same parent path that _1CBA6BA55 takes.
	/// </summary>
	private static void _11D074555(BRAROTOR.T_F53DDC15 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.timelineEventsPerSceneObject = _1D852B5D4(pr);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x11U)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.SceneObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1BBD66466(obj, pr);
						}
						return;
					}
				default:
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
	/// <summary>
	/// T_878B0075 has no fields of its own. Every non-zero field number is skipped, and the first
	/// zero header leads straight to the parent check for 0x5.
	/// </summary>
	private static void _1B041C948(ALDELIX.T_878B0075 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x5U)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.EditableDataObjectTreed has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_163A7C700(obj, pr);
						}
						return;
					}
				default:
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
	/// <summary>
	/// Reads m_prefabAsset with ReadObject, then continues with _15FAEF20C on parent id 0x10, the
	/// same parent path as _12539D8CE.
	/// </summary>
	private static void _1F13AB6B0(ALDELIX.T_E1C2C083 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.m_prefabAsset = ReadObject(pr, true, null) as BRAROTOR.T_1FCDEA54;
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x10U)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.EditableDataObjectWithAsset has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_15FAEF20C(obj, pr);
						}
						return;
					}
				default:
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
	/// <summary>
	/// Reads two int fields, two references to T_F21F6473 objects and a nested conditional object,
	/// then continues with _1FFF8B5DC on parent id 0x4.
	/// </summary>
	private static void _19E572D4E(BRAROTOR._165972D5F.T_7808CA07 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.fromProp = pr.ReadInt32(wireType);
					break;
				case 2:
					// References go through ReadPointer rather than ReadObject, which is passed
					// the owning type, the field name and the object being filled. The result is
					// cast to T_F21F6473, so an object of any other type gives null.
					obj.from = pr.ReadPointer(typeof(BRAROTOR._165972D5F.T_7808CA07), "from", obj, -1, -1) as BRAROTOR._165972D5F.T_F21F6473;
					break;
				case 3:
					obj.toProp = pr.ReadInt32(wireType);
					break;
				case 4:
					obj.to = pr.ReadPointer(typeof(BRAROTOR._165972D5F.T_7808CA07), "to", obj, -1, -1) as BRAROTOR._165972D5F.T_F21F6473;
					break;
				case 5:
					// Unlike from and to, conditional is read with ReadObject rather than
					// ReadPointer.
					obj.conditional = ReadObject(pr, true, null) as T_D6554573;
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x4U)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.EditableDataObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1FFF8B5DC(obj, pr);
						}
						return;
					}
				default:
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
	/// <summary>
	/// Reads the modeObject and containingGraph references of T_F21F6473 through ReadPointer, then
	/// continues with _1FFF8B5DC on parent id 0x4. This is the type that from, to, graphEntry and
	/// graphExit are cast to.
	/// </summary>
	private static void _1A9F9ACBA(BRAROTOR._165972D5F.T_F21F6473 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.modeObject = pr.ReadPointer(typeof(BRAROTOR._165972D5F.T_F21F6473), "modeObject", obj, -1, -1) as BRAROTOR.T_F53DDC15;
					break;
				case 2:
					obj.containingGraph = pr.ReadPointer(typeof(BRAROTOR._165972D5F.T_F21F6473), "containingGraph", obj, -1, -1) as BRAROTOR._165972D5F.T_645A627;
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x4U)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.EditableDataObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1FFF8B5DC(obj, pr);
						}
						return;
					}
				default:
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
	/// <summary>
	/// Reads the entry and exit references, a node list and a connection list of T_645A627, then
	/// continues with _163A7C700 on parent id 0x5. containingGraph in _1A9F9ACBA is cast to this
	/// type.
	/// </summary>
	private static void _1D6EC4192(BRAROTOR._165972D5F.T_645A627 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.graphEntry = pr.ReadPointer(typeof(BRAROTOR._165972D5F.T_645A627), "graphEntry", obj, -1, -1) as BRAROTOR._165972D5F.T_F21F6473;
					break;
				case 2:
					obj.graphExit = pr.ReadPointer(typeof(BRAROTOR._165972D5F.T_645A627), "graphExit", obj, -1, -1) as BRAROTOR._165972D5F.T_F21F6473;
					break;
				case 3:
					// graphNodes comes from ReadObjectReferenceList and connections from
					// _1F21DAB6B. Each field is replaced by the list returned.
					obj.graphNodes = ReadObjectReferenceList(pr);
					break;
				case 4:
					obj.connections = _1F21DAB6B(pr);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x5U)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.EditableDataObjectTreed has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_163A7C700(obj, pr);
						}
						return;
					}
				default:
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
	/// <summary>
	/// Reads index of T_C89750F, the type that TimelineEvent.track is cast to, then continues with
	/// _1FFF8B5DC on parent id 0x4.
	/// </summary>
	private static void _12036514F(BRAROTOR.T_C89750F obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.index = pr.ReadInt32(wireType);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x4U)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.EditableDataObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1FFF8B5DC(obj, pr);
						}
						return;
					}
				default:
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
	/// <summary>
	/// T_D14DA6A2 has no fields of its own, so only the parent section under id 0x5 carries data
	/// and any other field number is skipped.
	/// </summary>
	private static void _1EB5D9E2(BRAROTOR.T_D14DA6A2 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x5U)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.EditableDataObjectTreed has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_163A7C700(obj, pr);
						}
						return;
					}
				default:
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
	/// <summary>
	/// Reads the two file name strings of T_46AF848B, then continues with _163A7C700 on parent id
	/// 0x5.
	/// </summary>
	private static void _1CF413ECB(BRAROTOR.T_46AF848B obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.bundleFile = pr.ReadString();
					break;
				case 2:
					obj.exportFile = pr.ReadString();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x5U)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.EditableDataObjectTreed has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_163A7C700(obj, pr);
						}
						return;
					}
				default:
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
	/// <summary>
	/// Reads localizationSheet of T_1C4E8E29, then continues with _15FAEF20C on parent id 0x10.
	/// </summary>
	private static void _1F087AD69(BRAROTOR.T_1C4E8E29 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.localizationSheet = pr.ReadString();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x10U)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.EditableDataObjectWithAsset has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_15FAEF20C(obj, pr);
						}
						return;
					}
				default:
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
	/// <summary>
	/// Reads the part shared by every keyable property: the property name, its index and the
	/// ownerEvent reference. It then continues with _1FFF8B5DC on parent id 0x4. Each Keyable
	/// reader in this document calls this method when it meets parent id 0x2B.
	/// </summary>
	private static void _1ED6B4101(BRAROTOR._157877B0D.KeyableProperty obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.property = pr.ReadString();
					break;
				case 2:
					obj.propIndex = pr.ReadInt32(wireType);
					break;
				case 3:
					// ownerEvent is read through ReadPointer and cast to T_7EEB648C, so a
					// referenced object of another type gives null.
					obj.ownerEvent = pr.ReadPointer(typeof(BRAROTOR._157877B0D.KeyableProperty), "ownerEvent", obj, -1, -1) as BRAROTOR.T_7EEB648C;
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x4U)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.EditableDataObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1FFF8B5DC(obj, pr);
						}
						return;
					}
				default:
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
	/// <summary>
	/// Reads the start time, the owner, mode and track references, and two flags of TimelineEvent,
	/// then continues with _1FFF8B5DC on parent id 0x4. T_7EEB648C reaches this reader through
	/// parent id 0x2C.
	/// </summary>
	private static void _1BB812694(BRAROTOR.TimelineEvent obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.startTime = pr.ReadFloat();
					break;
				case 2:
					obj.owner = pr.ReadPointer(typeof(BRAROTOR.TimelineEvent), "owner", obj, -1, -1) as BRAROTOR.T_4B84CB26;
					break;
				case 3:
					// mode is cast to T_F53DDC15, the type read by _11D074555, and track is cast
					// to T_C89750F, the type read by _12036514F.
					obj.mode = pr.ReadPointer(typeof(BRAROTOR.TimelineEvent), "mode", obj, -1, -1) as BRAROTOR.T_F53DDC15;
					break;
				case 4:
					obj.track = pr.ReadPointer(typeof(BRAROTOR.TimelineEvent), "track", obj, -1, -1) as BRAROTOR.T_C89750F;
					break;
				case 5:
					obj.enabled = pr.ReadBool(wireType);
					break;
				case 6:
					obj.DebugMode = pr.ReadBool(wireType);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x4U)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.EditableDataObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1FFF8B5DC(obj, pr);
						}
						return;
					}
				default:
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
	/// <summary>
	/// Reads seven fields of T_7EEB648C, then continues with _1BB812694 on parent id 0x2C. A full
	/// event is therefore read as its own fields, then the TimelineEvent fields after 0x2C, then
	/// what _1FFF8B5DC reads after 0x4.
	/// </summary>
	private static void _1A29051CC(BRAROTOR.T_7EEB648C obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.duration = pr.ReadFloat();
					break;
				case 2:
					obj.startOffset = pr.ReadFloat();
					break;
				case 3:
					obj.endOffset = pr.ReadFloat();
					break;
				case 4:
					obj.crossFade = pr.ReadFloat();
					break;
				case 5:
					// keyedProperties and KeyableFloatListProperty.childProperties are both read
					// by _12945AA16.
					obj.keyedProperties = _12945AA16(pr);
					break;
				case 6:
					obj.blend = pr.ReadFloat();
					break;
				case 7:
					obj.activeOnly = pr.ReadBool(wireType);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x2CU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.TimelineEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1BB812694(obj, pr);
						}
						return;
					}
				default:
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
	/// <summary>
	/// Reads childProperties, then the shared keyable fields through _1ED6B4101 on parent id 0x2B.
	/// A full read is childProperties, a zero header, 0x2B, the three shared fields, a zero header,
	/// 0x4, then the rest via _1FFF8B5DC.
	/// </summary>
	private static void _1A9D75CEC(BRAROTOR._157877B0D.KeyableFloatListProperty obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.childProperties = _12945AA16(pr);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x2BU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.Keyframe.KeyedProperty has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1ED6B4101(obj, pr);
						}
						return;
					}
				default:
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
	/// <summary>
	/// Reads one SplineCurve per axis (x, y and z) through ReadObject. A nested value of another
	/// type leaves that axis null.
	/// </summary>
	private static void _1C34686C8(BRAROTOR._157877B0D.KeyableVector3Property obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.x = ReadObject(pr, true, null) as CurveSystem.SplineCurve;
					break;
				case 2:
					obj.y = ReadObject(pr, true, null) as CurveSystem.SplineCurve;
					break;
				case 3:
					obj.z = ReadObject(pr, true, null) as CurveSystem.SplineCurve;
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x2BU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.Keyframe.KeyedProperty has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1ED6B4101(obj, pr);
						}
						return;
					}
				default:
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
	/// <summary>
	/// Root reader for SplineCurve: two scale floats, an additive offset, and fCoeff and fx1, which
	/// are decoded by _1C95D488E and _1AEC4E9DF. It ends with parent id 0.
	/// </summary>
	private static void _12130D7E3(CurveSystem.SplineCurve obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.xScale = pr.ReadFloat();
					break;
				case 2:
					obj.yScale = pr.ReadFloat();
					break;
				case 3:
					obj.yAdd = pr.ReadFloat();
					break;
				case 4:
					obj.fCoeff = _1C95D488E(pr);
					break;
				case 5:
					obj.fx1 = _1AEC4E9DF(pr);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x0U)
						{
							T_EF48DC26.Msg("Warning, class DataEditor.AnimCurveData has no defined parent, this code should be unreachable");
							// SplineCurve has no parent reader, so any non-zero id makes the
							// following parent section go to SkipClass instead of into the object.
							pr.SkipClass();
						}
						return;
					}
				default:
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
	/// <summary>
	/// Builds a Vector4 from x, y, z, w as fields 1 to 4. Here w is field 4, whereas the Quaternion
	/// reader takes w as field 1, and any field missing from the stream stays 0.
	/// </summary>
	private static UnityEngine.Vector4 _18623D77C(GALVALOR.T_D5BEB1FC pr)
	{
		UnityEngine.Vector4 result;
		result = new UnityEngine.Vector4();
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					result.x = pr.ReadFloat();
					break;
				case 2:
					result.y = pr.ReadFloat();
					break;
				case 3:
					result.z = pr.ReadFloat();
					break;
				case 4:
					result.w = pr.ReadFloat();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x0U)
						{
							T_EF48DC26.Msg("Warning, class UnityEngine.Vector4 has no defined parent, this code should be unreachable");
							pr.SkipClass();
						}
						return result;
					}
				default:
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
	/// <summary>
	/// The float, bool, int and uint keyable properties share one layout: field 1 is a SplineCurve
	/// stored in fVal, followed by the shared keyable fields under parent id 0x2B.
	/// </summary>
	private static void _1B791927A(BRAROTOR._157877B0D.KeyableFloatProperty obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					// A nested value that is not a SplineCurve leaves fVal null, and a stream
					// without field 1 leaves fVal as it was.
					obj.fVal = ReadObject(pr, true, null) as CurveSystem.SplineCurve;
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x2BU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.Keyframe.KeyedProperty has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1ED6B4101(obj, pr);
						}
						return;
					}
				default:
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
	/// <summary>
	/// Same layout as _1B791927A: the bool value is also held as a SplineCurve in fVal.
	/// </summary>
	private static void _1F7ABAB04(BRAROTOR._157877B0D.KeyableBoolProperty obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.fVal = ReadObject(pr, true, null) as CurveSystem.SplineCurve;
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x2BU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.Keyframe.KeyedProperty has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1ED6B4101(obj, pr);
						}
						return;
					}
				default:
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
	/// <summary>
	/// Same layout as _1B791927A, with the int value held as a SplineCurve in fVal.
	/// </summary>
	private static void _1307B4543(BRAROTOR._157877B0D.KeyableIntProperty obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.fVal = ReadObject(pr, true, null) as CurveSystem.SplineCurve;
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x2BU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.Keyframe.KeyedProperty has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1ED6B4101(obj, pr);
						}
						return;
					}
				default:
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
	/// <summary>
	/// Same layout as _1B791927A, with the uint value held as a SplineCurve in fVal.
	/// </summary>
	private static void _1A0EF3574(BRAROTOR._157877B0D.KeyableUIntProperty obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.fVal = ReadObject(pr, true, null) as CurveSystem.SplineCurve;
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x2BU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.Keyframe.KeyedProperty has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1ED6B4101(obj, pr);
						}
						return;
					}
				default:
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
	/// <summary>
	/// Reads one SplineCurve per colour channel r, g, b and a, then the shared keyable fields on
	/// parent id 0x2B. A channel missing from the stream keeps its earlier value, and a channel of
	/// the wrong type becomes null.
	/// </summary>
	private static void _11CCE25AA(BRAROTOR._157877B0D.KeyableColor32Property obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.r = ReadObject(pr, true, null) as CurveSystem.SplineCurve;
					break;
				case 2:
					obj.g = ReadObject(pr, true, null) as CurveSystem.SplineCurve;
					break;
				case 3:
					obj.b = ReadObject(pr, true, null) as CurveSystem.SplineCurve;
					break;
				case 4:
					obj.a = ReadObject(pr, true, null) as CurveSystem.SplineCurve;
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x2BU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.Keyframe.KeyedProperty has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1ED6B4101(obj, pr);
						}
						return;
					}
				default:
					pr.SkipProperty(wireType);
					break;
			}
		}
	}
}
