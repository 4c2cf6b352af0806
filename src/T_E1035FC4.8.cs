#pragma warning disable 1591
// Fill routines of the generated PBL reader for the class ids whose routines were missing
// (4, 5, 16, 17, 169-364), and the list readers they and the other halves call.
public partial class T_E1035FC4
{
	/// <summary>
	/// Reads a Vector2 stored as tagged fields 1..2 (x, y) up to a field-0 terminator. Missing
	/// fields stay 0.
	/// </summary>
	private static UnityEngine.Vector2 _18623D77A(GALVALOR.T_D5BEB1FC pr)
	{
		UnityEngine.Vector2 result;
		result = new UnityEngine.Vector2();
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
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x0U)
						{
							T_EF48DC26.Msg("Warning, class UnityEngine.Vector2 has no defined parent, this code should be unreachable");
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
	/// Reads id 4 (DataEditor.EditableDataObject in the data description): 1 = uniqueId, 2 = nodeName. It has no parent, so the chain stops here.
	/// </summary>
	private static void _1FFF8B5DC(BRAROTOR.EditableDataObject obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.uniqueId = pr.ReadString();
					break;
				case 2:
					obj.nodeName = pr.ReadString();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x0U)
						{
							T_EF48DC26.Msg("Warning, class DataEditor.EditableDataObject has no defined parent, this code should be unreachable");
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
	/// Reads id 5 (DataEditor.EditableDataObjectTreed in the data description): 1 = m_children, 2 = nodeName; then parent id 4 (DataEditor.EditableDataObject) through _1FFF8B5DC.
	/// </summary>
	private static void _163A7C700(BRAROTOR.HierarchicalDataObject obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.m_children = ReadChildren(obj, pr);
					break;
				case 2:
					obj.nodeName = pr.ReadString();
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
	/// Reads id 16 (DataEditor.EditableDataObjectWithAsset in the data description): 1 = stripAndRelink; then parent id 5 (DataEditor.EditableDataObjectTreed) through _163A7C700.
	/// </summary>
	private static void _15FAEF20C(BRAROTOR.T_DF4651CC obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.stripAndRelink = pr.ReadBool(wireType);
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
	/// Reads id 17 (DataEditor.DataClass17 in the data description): 1 = localPosition, 2 = localRotation, 3 = localScale, 4 = active, 5 = gizmoVisible, 6 = eventTracks, 7 = keyablePropertiesValues, 8 = DebugMode; then parent id 16 (DataEditor.EditableDataObjectWithAsset) through _15FAEF20C.
	/// </summary>
	private static void _1BBD66466(BRAROTOR.T_4B84CB26 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.localPosition = (UnityEngine.Vector3)ReadObject(pr, true, null);
					break;
				case 2:
					obj.localRotation = (UnityEngine.Quaternion)ReadObject(pr, true, null);
					break;
				case 3:
					obj.localScale = (UnityEngine.Vector3)ReadObject(pr, true, null);
					break;
				case 4:
					obj.active = pr.ReadBool(wireType);
					break;
				case 5:
					obj.gizmoVisible = pr.ReadBool(wireType);
					break;
				case 6:
					obj.eventTracks = _1D9381C6D(pr);
					break;
				case 7:
					obj.keyablePropertiesValues = _1BEBB4CB7(pr);
					break;
				case 8:
					obj.DebugMode = pr.ReadBool(wireType);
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
	/// Reads id 170 (DataEditor.DataObjectTreed in the data description): 1 = tagReference, 2 = active, 4 = localizationKey; then parent id 5 (DataEditor.EditableDataObjectTreed) through _163A7C700.
	/// </summary>
	private static void _1928E54DF(T_244D769F obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.tagReference = pr.ReadString();
					break;
				case 2:
					obj.active = pr.ReadBool(wireType);
					break;
				case 4:
					obj.localizationKey = pr.ReadString();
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
	/// Reads id 171 (PrototyperData.DayEntryObject in the data description): 2 = day, 3 = dreamScene, 4 = unlockedAtStart; then parent id 158 (PrototyperData.EntryObject) through _1124A288D.
	/// </summary>
	private static void _1FBA1B4A0(ALRALIA.T_6483A877 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 2:
					obj.day = pr.ReadInt32(wireType);
					break;
				case 3:
					obj.dreamScene = pr.ReadString();
					break;
				case 4:
					obj.unlockedAtStart = pr.ReadBool(wireType);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x9EU)
						{
							T_EF48DC26.WarningMsg("Warning, class PrototyperData.EntryObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1124A288D(obj, pr);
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
	/// Reads id 172 (PrototyperData.VOClipObject in the data description): 1 = voClip; then parent id 162 (PrototyperData.VOObject) through _19553998.
	/// </summary>
	private static void _15CB6F796(ALRALIA.T_A2F7D4CB obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.voClip = pr.ReadPointer(typeof(ALRALIA.T_A2F7D4CB), "voClip", obj, -1, -1) as ALRALIA.T_8074424F;
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0xA2U)
						{
							T_EF48DC26.WarningMsg("Warning, class PrototyperData.VOObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_19553998(obj, pr);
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
	/// Reads id 173 (PrototyperData.BasicEntryObject in the data description): no fields of its own; then parent id 158 (PrototyperData.EntryObject) through _1124A288D.
	/// </summary>
	private static void _1EA9C2287(ALRALIA.T_D5E5C3A6 obj, GALVALOR.T_D5BEB1FC pr)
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
						if (parentId != 0x9EU)
						{
							T_EF48DC26.WarningMsg("Warning, class PrototyperData.EntryObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1124A288D(obj, pr);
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
	/// Reads id 174 (SceneData.CameraMode in the data description): 1 = focalLength, 2 = useDepthOfField, 3 = dofVisualize, 4 = focalDistance, 6 = aperture, 10 = renderBeforeAlpha, 11 = colorCorrectionDebug, 12 = colorCorrectionFalloffStart, 13 = colorCorrectionFalloffWidth, 14 = colorCorrectionWeight, 15 = clippingFar, 16 = m_blurSamples, 21 = dofFocalLength; then parent id 30 (DataEditor.ModeObject) through _11D074555.
	/// </summary>
	private static void _1B0D50487(BRAROTOR.T_16EBAA47 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.focalLength = pr.ReadFloat();
					break;
				case 2:
					obj.useDepthOfField = pr.ReadBool(wireType);
					break;
				case 3:
					obj.dofVisualize = pr.ReadBool(wireType);
					break;
				case 4:
					obj.focalDistance = pr.ReadFloat();
					break;
				case 6:
					obj.aperture = pr.ReadFloat();
					break;
				case 10:
					obj.renderBeforeAlpha = pr.ReadBool(wireType);
					break;
				case 11:
					obj.colorCorrectionDebug = pr.ReadBool(wireType);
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
					obj.m_blurSamples = (ALRALIA.T_35BF8C49.eBlurSamples)pr.ReadUInt(wireType);
					break;
				case 21:
					obj.dofFocalLength = pr.ReadFloat();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x1EU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.ModeObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_11D074555(obj, pr);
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
	/// Reads id 175 (PrototyperData.TextureEntryObject in the data description): 1 = textureName, 2 = location; then parent id 158 (PrototyperData.EntryObject) through _1124A288D.
	/// </summary>
	private static void _1F74B0B1A(ALRALIA.T_76D7E5BB obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.textureName = pr.ReadString();
					break;
				case 2:
					obj.location = pr.ReadString();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x9EU)
						{
							T_EF48DC26.WarningMsg("Warning, class PrototyperData.EntryObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1124A288D(obj, pr);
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
	/// Reads id 176 (PrototyperData.PostersModeObject in the data description): 1 = posters; then parent id 30 (DataEditor.ModeObject) through _11D074555.
	/// </summary>
	private static void _15AB88B67(ALRALIA.T_951AB390 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.posters = _12D398CF5(pr);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x1EU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.ModeObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_11D074555(obj, pr);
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
	/// Reads id 177 (PrototyperData.LocationSceneObject in the data description): 1 = location, 2 = sunShaftsCaster; then parent id 17 (DataEditor.SceneObject) through _1BBD66466.
	/// </summary>
	private static void _17D0C7528(ALRALIA.T_23E75CD1 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.location = pr.ReadPointer(typeof(ALRALIA.T_23E75CD1), "location", obj, -1, -1) as BRAROTOR.EditableDataObject;
					break;
				case 2:
					obj.sunShaftsCaster = pr.ReadPointer(typeof(ALRALIA.T_23E75CD1), "sunShaftsCaster", obj, -1, -1) as BRAROTOR.T_4B84CB26;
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
	/// Reads id 178 (PrototyperData.BasicSceneObject in the data description): no fields of its own; then parent id 17 (DataEditor.SceneObject) through _1BBD66466.
	/// </summary>
	private static void _17548972B(ALRALIA.T_8F250E48 obj, GALVALOR.T_D5BEB1FC pr)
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
	/// Reads id 179 (PrototyperData.PropSceneObject in the data description): 1 = prop, 2 = hideInFreeroam; then parent id 17 (DataEditor.SceneObject) through _1BBD66466.
	/// </summary>
	private static void _136E73F76(ALRALIA.T_77D91A7F obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.prop = pr.ReadPointer(typeof(ALRALIA.T_77D91A7F), "prop", obj, -1, -1) as ALRALIA.T_28D7A275;
					break;
				case 2:
					obj.hideInFreeroam = pr.ReadBool(wireType);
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
	/// Reads id 180 (PrototyperData.ContactEntryObject in the data description): 1 = contact, 2 = dreamScene, 3 = unlockedAtStart; then parent id 158 (PrototyperData.EntryObject) through _1124A288D.
	/// </summary>
	private static void _121A37562(ALRALIA.T_BFD9C065 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.contact = pr.ReadString();
					break;
				case 2:
					obj.dreamScene = pr.ReadString();
					break;
				case 3:
					obj.unlockedAtStart = pr.ReadBool(wireType);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x9EU)
						{
							T_EF48DC26.WarningMsg("Warning, class PrototyperData.EntryObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1124A288D(obj, pr);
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
	/// Reads id 181 (PrototyperData.MessageObject in the data description): 1 = sender, 2 = content; then parent id 361 (PrototyperData.TriggerableObject) through _17E9D42F5.
	/// </summary>
	private static void _1D3EFF81B(ALRALIA.T_200B34A4 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.sender = pr.ReadString();
					break;
				case 2:
					obj.content = pr.ReadString();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x169U)
						{
							T_EF48DC26.WarningMsg("Warning, class PrototyperData.TriggerableObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_17E9D42F5(obj, pr);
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
	/// Reads id 182 (PrototyperData.TimerObject in the data description): 1 = timeDelay, 2 = minTime; then parent id 361 (PrototyperData.TriggerableObject) through _17E9D42F5.
	/// </summary>
	private static void _15F94BE9D(ALRALIA.T_754F058A obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.timeDelay = pr.ReadFloat();
					break;
				case 2:
					obj.minTime = pr.ReadFloat();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x169U)
						{
							T_EF48DC26.WarningMsg("Warning, class PrototyperData.TriggerableObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_17E9D42F5(obj, pr);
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
	/// Reads id 183 (PrototyperData.InteractionObject in the data description): 1 = verbPositionEnum, 2 = tagReference, 3 = exitTarget, 4 = storyVerb, 5 = active, 6 = ignoreLookAt, 8 = localizationKey; then parent id 5 (DataEditor.EditableDataObjectTreed) through _163A7C700.
	/// </summary>
	private static void _1DB13980A(ALRALIA.T_6160F3EF obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.verbPositionEnum = (ALRALIA.T_6160F3EF.eInteractionLoc)pr.ReadUInt(wireType);
					break;
				case 2:
					obj.tagReference = pr.ReadString();
					break;
				case 3:
					obj.exitTarget = pr.ReadPointer(typeof(ALRALIA.T_6160F3EF), "exitTarget", obj, -1, -1) as BRAROTOR._165972D5F.T_F21F6473;
					break;
				case 4:
					obj.storyVerb = pr.ReadPointer(typeof(ALRALIA.T_6160F3EF), "storyVerb", obj, -1, -1) as T_81306F0B;
					break;
				case 5:
					obj.active = pr.ReadBool(wireType);
					break;
				case 6:
					obj.ignoreLookAt = pr.ReadBool(wireType);
					break;
				case 8:
					obj.localizationKey = pr.ReadString();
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
	/// Reads id 184 (PrototyperData.PrototyperProject in the data description): no fields of its own; then parent id 42 (DataEditor.ProjectObject) through _1F087AD69.
	/// </summary>
	private static void _19FE598B3(ALRALIA.T_8BE82202 obj, GALVALOR.T_D5BEB1FC pr)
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
						if (parentId != 0x2AU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.ProjectObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1F087AD69(obj, pr);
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
	/// Reads id 185 (PrototyperData.SoundEventBase in the data description): 1 = spatial3DBlend, 2 = volume, 3 = pitch, 4 = pan, 5 = Sheet_Name, 6 = Cue_Name, 7 = aisacName, 8 = aisacValue; then parent id 45 (DataEditor.TimelineDurationEvent) through _1A29051CC.
	/// </summary>
	private static void ReadSoundEventBase(ALRALIA.T_F4836FF5 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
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
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x2DU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1A29051CC(obj, pr);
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
	/// Reads id 186 (PrototyperData.SoundEvent in the data description): 1 = looping, 2 = wav, 3 = Sheet_Name, 4 = Cue_Name; then parent id 185 (PrototyperData.SoundEventBase) through ReadSoundEventBase.
	/// </summary>
	private static void _1F91BBCE7(ALRALIA.T_CDBD5D02 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.looping = pr.ReadBool(wireType);
					break;
				case 2:
					obj.wav = pr.ReadPointer(typeof(ALRALIA.T_CDBD5D02), "wav", obj, -1, -1) as ALRALIA.T_8074424F;
					break;
				case 3:
					obj.Sheet_Name = pr.ReadString();
					break;
				case 4:
					obj.Cue_Name = pr.ReadString();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0xB9U)
						{
							T_EF48DC26.WarningMsg("Warning, class PrototyperData.SoundEventBase has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							ReadSoundEventBase(obj, pr);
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
	/// Reads id 187 (PrototyperData.SoundMarkerEvent in the data description): 1 = volume, 2 = pitch, 3 = loop, 4 = Sheet_Name, 5 = Cue_Name, 6 = is3D, 7 = exemption, 10 = Selector, 11 = Label; then parent id 59 (DataEditor.MarkerEvent) through _1CD37550D.
	/// </summary>
	private static void _13C2BEB2B(ALRALIA.T_C5B41164 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.volume = pr.ReadFloat();
					break;
				case 2:
					obj.pitch = pr.ReadFloat();
					break;
				case 3:
					obj.loop = pr.ReadBool(wireType);
					break;
				case 4:
					obj.Sheet_Name = pr.ReadString();
					break;
				case 5:
					obj.Cue_Name = pr.ReadString();
					break;
				case 6:
					obj.is3D = pr.ReadBool(wireType);
					break;
				case 7:
					obj.exemption = pr.ReadBool(wireType);
					break;
				case 10:
					obj.Selector = pr.ReadString();
					break;
				case 11:
					obj.Label = pr.ReadString();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x3BU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1CD37550D(obj, pr);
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
	/// Reads id 188 (PrototyperData.LookAtIKEvent in the data description): 1 = target, 2 = subTarget, 3 = offset, 4 = eyesTarget, 5 = eyesSubTarget, 6 = eyesOffset, 7 = overallWeight, 8 = bodyWeight, 9 = headWeight, 10 = eyesWeight, 11 = clampWeightEyes, 12 = isSelected, 15 = offsetGizmo, 16 = eyeOffsetGizmo; then parent id 45 (DataEditor.TimelineDurationEvent) through _1A29051CC.
	/// </summary>
	private static void _1D42AE0FB(ALRALIA.T_42CF4D9A obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.target = pr.ReadPointer(typeof(ALRALIA.T_42CF4D9A), "target", obj, -1, -1) as BRAROTOR.T_4B84CB26;
					break;
				case 2:
					obj.subTarget = pr.ReadString();
					break;
				case 3:
					obj.offset = (UnityEngine.Vector3)ReadObject(pr, true, null);
					break;
				case 4:
					obj.eyesTarget = pr.ReadPointer(typeof(ALRALIA.T_42CF4D9A), "eyesTarget", obj, -1, -1) as BRAROTOR.T_4B84CB26;
					break;
				case 5:
					obj.eyesSubTarget = pr.ReadString();
					break;
				case 6:
					obj.eyesOffset = (UnityEngine.Vector3)ReadObject(pr, true, null);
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
					obj.isSelected = pr.ReadBool(wireType);
					break;
				case 15:
					obj.offsetGizmo = pr.ReadBool(wireType);
					break;
				case 16:
					obj.eyeOffsetGizmo = pr.ReadBool(wireType);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x2DU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1A29051CC(obj, pr);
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
	/// Reads id 189 (PrototyperData.AnimationEvent in the data description): 1 = animation, 2 = blend, 3 = isLibrary; then parent id 57 (EngineData.MotionDataEvent) through _13FCDCC70.
	/// </summary>
	private static void _1C12FBEA2(ALRALIA.T_90901777 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.animation = pr.ReadPointer(typeof(ALRALIA.T_90901777), "animation", obj, -1, -1) as ALRALIA.T_8F32748D;
					break;
				case 2:
					obj.blend = pr.ReadFloat();
					break;
				case 3:
					obj.isLibrary = pr.ReadBool(wireType);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x39U)
						{
							T_EF48DC26.WarningMsg("Warning, class EngineData.MotionDataEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_13FCDCC70(obj, pr);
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
	/// Reads id 190 (PrototyperData.LookAtEvent in the data description): 1 = lookAtObject, 2 = offset, 3 = springMagnitude; then parent id 45 (DataEditor.TimelineDurationEvent) through _1A29051CC.
	/// </summary>
	private static void _183319B9D(ALRALIA.T_2AFDDAA6 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.lookAtObject = pr.ReadPointer(typeof(ALRALIA.T_2AFDDAA6), "lookAtObject", obj, -1, -1) as BRAROTOR.T_4B84CB26;
					break;
				case 2:
					obj.offset = (UnityEngine.Vector3)ReadObject(pr, true, null);
					break;
				case 3:
					obj.springMagnitude = pr.ReadFloat();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x2DU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1A29051CC(obj, pr);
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
	/// Reads id 191 (PrototyperData.FollowPathEvent in the data description): 1 = pathToFollow; then parent id 45 (DataEditor.TimelineDurationEvent) through _1A29051CC.
	/// </summary>
	private static void _11A759BDF(ALRALIA.T_BF260004 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.pathToFollow = pr.ReadPointer(typeof(ALRALIA.T_BF260004), "pathToFollow", obj, -1, -1) as BRAROTOR.T_2C991095;
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x2DU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1A29051CC(obj, pr);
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
	/// Reads id 192 (EngineData.BehaviorEvent in the data description): 1 = behavior, 2 = noBlendPlayNow, 3 = setAsDefaultIdle, 4 = doBlendOutNow; then parent id 59 (DataEditor.MarkerEvent) through _1CD37550D.
	/// </summary>
	private static void _1849B2B6A(_16E58E206.T_BB1470A2 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.behavior = pr.ReadPointer(typeof(_16E58E206.T_BB1470A2), "behavior", obj, -1, -1) as _16E58E206.T_DFD666E2;
					break;
				case 2:
					obj.noBlendPlayNow = pr.ReadBool(wireType);
					break;
				case 3:
					obj.setAsDefaultIdle = pr.ReadBool(wireType);
					break;
				case 4:
					obj.doBlendOutNow = pr.ReadBool(wireType);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x3BU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1CD37550D(obj, pr);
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
	/// Reads id 193 (PrototyperData.FaceAnimationEvent in the data description): 1 = strength, 2 = Sheet_Name, 3 = Cue_Name, 4 = FeatherSetOffset, 5 = InterpolateFrames, 6 = speechOffsetDelay, 7 = wav, 8 = UseSubtitles; then parent id 185 (PrototyperData.SoundEventBase) through ReadSoundEventBase.
	/// </summary>
	private static void _11142708C(ALRALIA.T_6C80F463 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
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
					obj.InterpolateFrames = pr.ReadBool(wireType);
					break;
				case 6:
					obj.speechOffsetDelay = pr.ReadFloat();
					break;
				case 7:
					obj.wav = pr.ReadPointer(typeof(ALRALIA.T_6C80F463), "wav", obj, -1, -1) as ALRALIA.T_8074424F;
					break;
				case 8:
					obj.UseSubtitles = pr.ReadBool(wireType);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0xB9U)
						{
							T_EF48DC26.WarningMsg("Warning, class PrototyperData.SoundEventBase has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							ReadSoundEventBase(obj, pr);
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
	/// Reads id 194 (PrototyperData.BlendShapeEvent in the data description): 1 = strength, 2 = weights; then parent id 45 (DataEditor.TimelineDurationEvent) through _1A29051CC.
	/// </summary>
	private static void _1758A4C71(ALRALIA.T_2188093C obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.strength = pr.ReadFloat();
					break;
				case 2:
					obj.weights = _136664792(pr);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x2DU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1A29051CC(obj, pr);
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
	/// Reads id 195 (PrototyperData.AnimationSessionEvent in the data description): 1 = curve; then parent id 189 (PrototyperData.AnimationEvent) through _1C12FBEA2.
	/// </summary>
	private static void _1125BD0CD(ALRALIA.T_5F5C2F3C obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.curve = pr.ReadPointer(typeof(ALRALIA.T_5F5C2F3C), "curve", obj, -1, -1) as BRAROTOR.T_2C991095;
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0xBDU)
						{
							T_EF48DC26.WarningMsg("Warning, class PrototyperData.AnimationEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1C12FBEA2(obj, pr);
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
	/// Reads id 196 (PrototyperData.TransformAnimationEvent in the data description): 1 = pathToFollow, 2 = rotateToTangent; then parent id 45 (DataEditor.TimelineDurationEvent) through _1A29051CC.
	/// </summary>
	private static void _1BA40443A(ALRALIA.T_98E8F2F9 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.pathToFollow = pr.ReadPointer(typeof(ALRALIA.T_98E8F2F9), "pathToFollow", obj, -1, -1) as BRAROTOR.T_2C991095;
					break;
				case 2:
					obj.rotateToTangent = pr.ReadBool(wireType);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x2DU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1A29051CC(obj, pr);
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
	/// Reads id 197 (PrototyperData.AudioEvent in the data description): 1 = wav, 2 = Sheet_Name, 3 = Cue_Name; then parent id 185 (PrototyperData.SoundEventBase) through ReadSoundEventBase.
	/// </summary>
	private static void _1B06145F5(ALRALIA.T_D04D04C8 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.wav = pr.ReadPointer(typeof(ALRALIA.T_D04D04C8), "wav", obj, -1, -1) as ALRALIA.T_8074424F;
					break;
				case 2:
					obj.Sheet_Name = pr.ReadString();
					break;
				case 3:
					obj.Cue_Name = pr.ReadString();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0xB9U)
						{
							T_EF48DC26.WarningMsg("Warning, class PrototyperData.SoundEventBase has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							ReadSoundEventBase(obj, pr);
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
	/// Reads id 198 (PrototyperData.TimelineDurationEvent in the data description): 1 = localPosition, 2 = localRotation, 3 = localScale, 4 = killParticlesAtEnd, 5 = ParticlesModel, 6 = emitWhenPaused, 7 = emitEnabled, 8 = attachmentPoint, 9 = attachmentOffset; then parent id 45 (DataEditor.TimelineDurationEvent) through _1A29051CC.
	/// </summary>
	private static void _1D7D3E0EF(ALRALIA.T_EA2BF618 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.localPosition = (UnityEngine.Vector3)ReadObject(pr, true, null);
					break;
				case 2:
					obj.localRotation = (UnityEngine.Quaternion)ReadObject(pr, true, null);
					break;
				case 3:
					obj.localScale = (UnityEngine.Vector3)ReadObject(pr, true, null);
					break;
				case 4:
					obj.killParticlesAtEnd = pr.ReadBool(wireType);
					break;
				case 5:
					obj.ParticlesModel = pr.ReadPointer(typeof(ALRALIA.T_EA2BF618), "ParticlesModel", obj, -1, -1) as BRAROTOR.EditableDataObject;
					break;
				case 6:
					obj.emitWhenPaused = pr.ReadBool(wireType);
					break;
				case 7:
					obj.emitEnabled = pr.ReadBool(wireType);
					break;
				case 8:
					obj.attachmentPoint = pr.ReadString();
					break;
				case 9:
					obj.attachmentOffset = (UnityEngine.Vector3)ReadObject(pr, true, null);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x2DU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1A29051CC(obj, pr);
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
	/// Reads id 199 (PrototyperData.TimelineWebEvent in the data description): 1 = lookAtObject, 3 = offset, 4 = springMagnitude; then parent id 45 (DataEditor.TimelineDurationEvent) through _1A29051CC.
	/// </summary>
	private static void _1D1E46EB7(ALRALIA.T_7875334A obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.lookAtObject = pr.ReadPointer(typeof(ALRALIA.T_7875334A), "lookAtObject", obj, -1, -1) as BRAROTOR.T_4B84CB26;
					break;
				case 3:
					obj.offset = (UnityEngine.Vector3)ReadObject(pr, true, null);
					break;
				case 4:
					obj.springMagnitude = pr.ReadFloat();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x2DU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1A29051CC(obj, pr);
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
	/// Reads id 200 (PrototyperData.TimelineSetPropertyEvent in the data description): 1 = ScriptType, 2 = PropertyName, 3 = PropertyType, 4 = FloatValue, 5 = ColorValue, 6 = IntValue; then parent id 45 (DataEditor.TimelineDurationEvent) through _1A29051CC.
	/// </summary>
	private static void _17F832F86(ALRALIA.T_49982C9 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.ScriptType = pr.ReadString();
					break;
				case 2:
					obj.PropertyName = pr.ReadString();
					break;
				case 3:
					obj.PropertyType = (ALRALIA.T_49982C9.ePropertyType)pr.ReadUInt(wireType);
					break;
				case 4:
					obj.FloatValue = pr.ReadFloat();
					break;
				case 5:
					obj.ColorValue = (UnityEngine.Color32)ReadObject(pr, true, null);
					break;
				case 6:
					obj.IntValue = pr.ReadInt32(wireType);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x2DU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1A29051CC(obj, pr);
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
	/// Reads id 201 (PrototyperData.AnimationEvent in the data description): 1 = destination, 2 = origin; then parent id 189 (PrototyperData.AnimationEvent) through _1C12FBEA2.
	/// </summary>
	private static void _14F8DAFE6(ALRALIA.T_8E76DC4F obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.destination = pr.ReadPointer(typeof(ALRALIA.T_8E76DC4F), "destination", obj, -1, -1) as ALRALIA.T_8F250E48;
					break;
				case 2:
					obj.origin = pr.ReadPointer(typeof(ALRALIA.T_8E76DC4F), "origin", obj, -1, -1) as ALRALIA.T_8F250E48;
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0xBDU)
						{
							T_EF48DC26.WarningMsg("Warning, class PrototyperData.AnimationEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1C12FBEA2(obj, pr);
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
	/// Reads id 231 (PrototyperData.Workspace.WorkspaceCamera.CameraInstance in the data description): no fields of its own; then parent id 138 (PrototyperData.CameraInstance) through _1FFF215F8.
	/// </summary>
	private static void _1F03796C(ALRALIA._1BC36F1AC.T_E3D19C71 obj, GALVALOR.T_D5BEB1FC pr)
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
						if (parentId != 0x8AU)
						{
							T_EF48DC26.WarningMsg("Warning, class PrototyperData.CameraInstance has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1FFF215F8(obj, pr);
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
	/// Reads id 232 (PrototyperData.Workspace.WorkspaceCamera.Enhanced_Accurate in the data description): 1 = cullplaneY; then parent id 231 (PrototyperData.Workspace.WorkspaceCamera) through _1F03796C.
	/// </summary>
	private static void _17896E998(ALRALIA._1BC36F1AC.T_524DBAE5 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.cullplaneY = pr.ReadFloat();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0xE7U)
						{
							T_EF48DC26.WarningMsg("Warning, class PrototyperData.Workspace.WorkspaceCamera has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1F03796C(obj, pr);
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
	/// Reads id 236 (DataEditor.CoreMode.BacktalkMode in the data description): 1 = DrainRate, 2 = StartValue, 3 = SucceedValue, 4 = RequiredPoints, 5 = PointsPossible, 6 = BacktalkEnd, 7 = Opponent; then parent id 30 (DataEditor.ModeObject) through _11D074555.
	/// </summary>
	private static void _11CEDCF78(_1C948E24B.BacktalkPuzzle obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.DrainRate = pr.ReadFloat();
					break;
				case 2:
					obj.StartValue = pr.ReadFloat();
					break;
				case 3:
					obj.SucceedValue = pr.ReadFloat();
					break;
				case 4:
					obj.RequiredPoints = pr.ReadInt32(wireType);
					break;
				case 5:
					obj.PointsPossible = pr.ReadInt32(wireType);
					break;
				case 6:
					obj.BacktalkEnd = pr.ReadPointer(typeof(_1C948E24B.BacktalkPuzzle), "BacktalkEnd", obj, -1, -1) as _1C948E24B._14FDF87F1.T_4A9FCA5A;
					break;
				case 7:
					obj.Opponent = pr.ReadString();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x1EU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.ModeObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_11D074555(obj, pr);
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
	/// Reads id 237 (DataEditor.CoreMode.BacktalkMode.Reference in the data description): 3 = backtalk; then parent id 37 (DataEditor.Graph.EditableDataObjectGraphed) through _1A9F9ACBA.
	/// </summary>
	private static void _1F221068E(_1C948E24B._14FDF87F1.T_4A9FCA5A obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 3:
					obj.backtalk = pr.ReadPointer(typeof(_1C948E24B._14FDF87F1.T_4A9FCA5A), "backtalk", obj, -1, -1) as _1C948E24B.BacktalkPuzzle;
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x25U)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.Graph.EditableDataObjectGraphed has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1A9F9ACBA(obj, pr);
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
	/// Reads id 238 (DataEditor.CoreMode.ModeObjectTree in the data description): 1 = BacktalkValue; then parent id 5 (DataEditor.EditableDataObjectTreed) through _163A7C700.
	/// </summary>
	private static void _1867BEB9D(_1C948E24B.BacktalkResult obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.BacktalkValue = pr.ReadFloat();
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
	/// Reads id 239 (DataEditor.CoreMode.BacktalkMode.Singular in the data description): no fields of its own; then parent id 37 (DataEditor.Graph.EditableDataObjectGraphed) through _1A9F9ACBA.
	/// </summary>
	private static void _1D5C0F6F3(Cutscenes.Nodes.BacktalkCutscene obj, GALVALOR.T_D5BEB1FC pr)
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
						if (parentId != 0x25U)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.Graph.EditableDataObjectGraphed has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1A9F9ACBA(obj, pr);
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
	/// Reads id 240 (DataEditor.CoreMode.BacktalkMode.Reference.Sequence in the data description): 1 = numLoops, 2 = fadeTime, 3 = maxTime, 4 = zenVerb; then parent id 124 (PrototyperData.GraphObjects.SequenceGraphObject) through _180FFEE35.
	/// </summary>
	private static void _1FD976409(_1C948E24B._14FDF87F1.T_20C23D obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.numLoops = pr.ReadInt32(wireType);
					break;
				case 2:
					obj.fadeTime = pr.ReadFloat();
					break;
				case 3:
					obj.maxTime = pr.ReadFloat();
					break;
				case 4:
					obj.zenVerb = pr.ReadString();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x7CU)
						{
							T_EF48DC26.WarningMsg("Warning, class PrototyperData.GraphObjects.SequenceGraphObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_180FFEE35(obj, pr);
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
	/// Reads id 241 (DataEditor.CoreMode.BacktalkMode.Reference.Hotspotted in the data description): 1 = sequenceChanging, 2 = sequenceExitDresser, 3 = sequenceExitMirror, 4 = sequenceBackFromMirror, 5 = sequenceToMirror, 6 = sequenceToMirrorLoop, 7 = mainCharacter, 8 = animatedPropObject, 9 = Hotspot, 10 = FreeLookCam, 11 = CameraAimLimits, 12 = MouseSensitivityOverride, 13 = JoystickSensitivityOverride, 14 = MomentumCarrythroughOverride, 15 = ReverseLinearControls, 22 = DLCDialogChoice01, 23 = DLCDialogChoice02, 24 = DLCDialogChoice03; then parent id 37 (DataEditor.Graph.EditableDataObjectGraphed) through _1A9F9ACBA.
	/// </summary>
	private static void _12A992409(_1C948E24B._14FDF87F1.T_425E4DF5 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.sequenceChanging = pr.ReadPointer(typeof(_1C948E24B._14FDF87F1.T_425E4DF5), "sequenceChanging", obj, -1, -1) as _1C948E24B._14FDF87F1.T_20C23D;
					break;
				case 2:
					obj.sequenceExitDresser = pr.ReadPointer(typeof(_1C948E24B._14FDF87F1.T_425E4DF5), "sequenceExitDresser", obj, -1, -1) as _1C948E24B._14FDF87F1.T_20C23D;
					break;
				case 3:
					obj.sequenceExitMirror = pr.ReadPointer(typeof(_1C948E24B._14FDF87F1.T_425E4DF5), "sequenceExitMirror", obj, -1, -1) as _1C948E24B._14FDF87F1.T_20C23D;
					break;
				case 4:
					obj.sequenceBackFromMirror = pr.ReadPointer(typeof(_1C948E24B._14FDF87F1.T_425E4DF5), "sequenceBackFromMirror", obj, -1, -1) as _1C948E24B._14FDF87F1.T_20C23D;
					break;
				case 5:
					obj.sequenceToMirror = pr.ReadPointer(typeof(_1C948E24B._14FDF87F1.T_425E4DF5), "sequenceToMirror", obj, -1, -1) as _1C948E24B._14FDF87F1.T_20C23D;
					break;
				case 6:
					obj.sequenceToMirrorLoop = pr.ReadPointer(typeof(_1C948E24B._14FDF87F1.T_425E4DF5), "sequenceToMirrorLoop", obj, -1, -1) as _1C948E24B._14FDF87F1.T_20C23D;
					break;
				case 7:
					obj.mainCharacter = pr.ReadPointer(typeof(_1C948E24B._14FDF87F1.T_425E4DF5), "mainCharacter", obj, -1, -1) as BRAROTOR.EditableDataObject;
					break;
				case 8:
					obj.animatedPropObject = pr.ReadPointer(typeof(_1C948E24B._14FDF87F1.T_425E4DF5), "animatedPropObject", obj, -1, -1) as BRAROTOR.T_4B84CB26;
					break;
				case 9:
					obj.Hotspot = pr.ReadPointer(typeof(_1C948E24B._14FDF87F1.T_425E4DF5), "Hotspot", obj, -1, -1) as BRAROTOR.EditableDataObject;
					break;
				case 10:
					obj.FreeLookCam = pr.ReadPointer(typeof(_1C948E24B._14FDF87F1.T_425E4DF5), "FreeLookCam", obj, -1, -1) as ALRALIA.T_35BF8C49;
					break;
				case 11:
					obj.CameraAimLimits = (UnityEngine.Vector4)ReadObject(pr, true, null);
					break;
				case 12:
					obj.MouseSensitivityOverride = (UnityEngine.Vector2)ReadObject(pr, true, null);
					break;
				case 13:
					obj.JoystickSensitivityOverride = (UnityEngine.Vector2)ReadObject(pr, true, null);
					break;
				case 14:
					obj.MomentumCarrythroughOverride = pr.ReadFloat();
					break;
				case 15:
					obj.ReverseLinearControls = pr.ReadBool(wireType);
					break;
				case 22:
					obj.DLCDialogChoice01 = pr.ReadPointer(typeof(_1C948E24B._14FDF87F1.T_425E4DF5), "DLCDialogChoice01", obj, -1, -1) as _1C948E24B._14FDF87F1.T_20C23D;
					break;
				case 23:
					obj.DLCDialogChoice02 = pr.ReadPointer(typeof(_1C948E24B._14FDF87F1.T_425E4DF5), "DLCDialogChoice02", obj, -1, -1) as _1C948E24B._14FDF87F1.T_20C23D;
					break;
				case 24:
					obj.DLCDialogChoice03 = pr.ReadPointer(typeof(_1C948E24B._14FDF87F1.T_425E4DF5), "DLCDialogChoice03", obj, -1, -1) as _1C948E24B._14FDF87F1.T_20C23D;
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x25U)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.Graph.EditableDataObjectGraphed has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1A9F9ACBA(obj, pr);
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
	/// Reads id 244 (EventNarrative.MarkerEvent.TutorialStepEvent in the data description): no fields of its own; then parent id 59 (DataEditor.MarkerEvent) through _1CD37550D.
	/// </summary>
	private static void _1B83F1948(_1C948E24B._19184704F.T_D99F44CE obj, GALVALOR.T_D5BEB1FC pr)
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
						if (parentId != 0x3BU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1CD37550D(obj, pr);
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
	/// Reads id 245 (EventNarrative.MarkerEvent.ForceCharacterToStateEvent in the data description): no fields of its own; then parent id 59 (DataEditor.MarkerEvent) through _1CD37550D.
	/// </summary>
	private static void _1BA7BC965(_1C948E24B._19184704F.T_5E46479F obj, GALVALOR.T_D5BEB1FC pr)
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
						if (parentId != 0x3BU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1CD37550D(obj, pr);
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
	/// Reads id 246 (EventNarrative.MarkerEvent.UnlockEntryViaMarkerEvent in the data description): no fields of its own; then parent id 59 (DataEditor.MarkerEvent) through _1CD37550D.
	/// </summary>
	private static void _1D4D81027(_1C948E24B._19184704F.T_7AC75CD5 obj, GALVALOR.T_D5BEB1FC pr)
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
						if (parentId != 0x3BU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1CD37550D(obj, pr);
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
	/// Reads id 247 (EventNarrative.MarkerEvent.StopTutorialAtStepEvent in the data description): 1 = Step; then parent id 59 (DataEditor.MarkerEvent) through _1CD37550D.
	/// </summary>
	private static void _1D0B12656(_1C948E24B._19184704F.T_76410BF8 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.Step = (_1C948E24B._19184704F.eBTTutorialStep)pr.ReadUInt(wireType);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x3BU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1CD37550D(obj, pr);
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
	/// Reads id 248 (EventNarrative.MarkerEvent.NitronicCounterMarkerEvent in the data description): no fields of its own; then parent id 59 (DataEditor.MarkerEvent) through _1CD37550D.
	/// </summary>
	private static void _13E20B7A8(_1C948E24B._19184704F.T_C2D90DE2 obj, GALVALOR.T_D5BEB1FC pr)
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
						if (parentId != 0x3BU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1CD37550D(obj, pr);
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
	/// Reads id 249 (EventNarrative.MarkerEvent.ForceSongByInstanceMarkerEvent in the data description): 1 = song, 2 = loop; then parent id 59 (DataEditor.MarkerEvent) through _1CD37550D.
	/// </summary>
	private static void _151E628E7(_1C948E24B._19184704F.T_F296587D obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.song = pr.ReadInt32(wireType);
					break;
				case 2:
					obj.loop = pr.ReadBool(wireType);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x3BU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1CD37550D(obj, pr);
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
	/// Reads id 250 (PrototyperData.BlendWeights.Wrinkles.WrinkledCharacter.TimelineWrinkleEvent in the data description): 1 = WrinkleWeight0, 2 = WrinkleWeight1, 3 = WrinkleWeight2, 4 = WrinkleWeight3, 5 = WrinkleWeight4, 6 = WrinkleWeight5, 7 = WrinkleWeight6, 8 = WrinkleWeight7; then parent id 45 (DataEditor.TimelineDurationEvent) through _1A29051CC.
	/// </summary>
	private static void _1FE0B6F60(ALRALIA.FaceWrinkleProperties obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.WrinkleWeight0 = pr.ReadFloat();
					break;
				case 2:
					obj.WrinkleWeight1 = pr.ReadFloat();
					break;
				case 3:
					obj.WrinkleWeight2 = pr.ReadFloat();
					break;
				case 4:
					obj.WrinkleWeight3 = pr.ReadFloat();
					break;
				case 5:
					obj.WrinkleWeight4 = pr.ReadFloat();
					break;
				case 6:
					obj.WrinkleWeight5 = pr.ReadFloat();
					break;
				case 7:
					obj.WrinkleWeight6 = pr.ReadFloat();
					break;
				case 8:
					obj.WrinkleWeight7 = pr.ReadFloat();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x2DU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1A29051CC(obj, pr);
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
	/// Reads id 251 (DataEditor.Graph.Serialized.KeyablePropertyValue in the data description): 1 = className, 2 = propertyName, 3 = propertyType, 4 = propertyValue. It has no parent, so the chain stops here.
	/// </summary>
	private static void _1311449DC(CurveSystem.PropertyBinding obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.className = pr.ReadString();
					break;
				case 2:
					obj.propertyName = pr.ReadString();
					break;
				case 3:
					obj.propertyType = (BRAROTOR.PropertyType)pr.ReadUInt(wireType);
					break;
				case 4:
					obj.propertyValue = pr.ReadGenericObjectFromGeneratedCode(null);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x0U)
						{
							T_EF48DC26.Msg("Warning, class DataEditor.KeyablePropertyValue has no defined parent, this code should be unreachable");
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
	/// Reads id 252 (EventNarrative.MarkerEvent.DisplayEvent in the data description): 1 = action, 2 = actionDuration, 3 = binocularChoice, 4 = dontUseDefaultPos, 5 = actionXPos, 6 = actionYPos; then parent id 59 (DataEditor.MarkerEvent) through _1CD37550D.
	/// </summary>
	private static void _192719507(_1C948E24B._19184704F.T_D957619D obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.action = (_1C948E24B._19184704F.T_D957619D.eOverlayAction)pr.ReadUInt(wireType);
					break;
				case 2:
					obj.actionDuration = pr.ReadFloat();
					break;
				case 3:
					obj.binocularChoice = (T_A7F99C25.eCookieChoices)pr.ReadUInt(wireType);
					break;
				case 4:
					obj.dontUseDefaultPos = pr.ReadBool(wireType);
					break;
				case 5:
					obj.actionXPos = pr.ReadFloat();
					break;
				case 6:
					obj.actionYPos = pr.ReadFloat();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x3BU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1CD37550D(obj, pr);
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
	/// Reads id 253 (PrototyperData.Environs.DynamicCamera.CameraMarkerEvent in the data description): 1 = sequence, 2 = cam; then parent id 59 (DataEditor.MarkerEvent) through _1CD37550D.
	/// </summary>
	private static void _18301BE3(ALRALIA.T_B33477CE obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.sequence = pr.ReadPointer(typeof(ALRALIA.T_B33477CE), "sequence", obj, -1, -1) as ALRALIA.T_58A5E6E2;
					break;
				case 2:
					obj.cam = pr.ReadPointer(typeof(ALRALIA.T_B33477CE), "cam", obj, -1, -1) as ALRALIA.T_35BF8C49;
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x3BU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1CD37550D(obj, pr);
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
	/// Reads id 254 (STExecutableCommand in the data description): 1 = flags; then parent id 100 (STExecutableCommand) through _1E4A9467B.
	/// </summary>
	private static void _1DE738560(T_F6DEE320 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.flags = _12D398CF5(pr);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x64U)
						{
							T_EF48DC26.WarningMsg("Warning, class STExecutableCommand has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1E4A9467B(obj, pr);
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
	/// Reads id 255 (PrototyperData.TimelineCustomAudioEvent in the data description): 1 = soundReference, 2 = SoundCueSheetReference, 3 = aisacName, 4 = aisacValue; then parent id 45 (DataEditor.TimelineDurationEvent) through _1A29051CC.
	/// </summary>
	private static void _1E218B267(TVR.T_FAD775F2 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.soundReference = pr.ReadString();
					break;
				case 2:
					obj.SoundCueSheetReference = pr.ReadString();
					break;
				case 3:
					obj.aisacName = pr.ReadString();
					break;
				case 4:
					obj.aisacValue = pr.ReadFloat();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x2DU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1A29051CC(obj, pr);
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
	/// Reads id 256 (PrototyperData.EntryObject in the data description): 2 = unlockedAtStart; then parent id 158 (PrototyperData.EntryObject) through _1124A288D.
	/// </summary>
	private static void _126DF0348(ALRALIA.T_6468FA9D obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 2:
					obj.unlockedAtStart = pr.ReadBool(wireType);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x9EU)
						{
							T_EF48DC26.WarningMsg("Warning, class PrototyperData.EntryObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1124A288D(obj, pr);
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
	/// Reads id 258 (PrototyperData.TimelineActionTimeEvent in the data description): 1 = normalizedTime; then parent id 45 (DataEditor.TimelineDurationEvent) through _1A29051CC.
	/// </summary>
	private static void _16115A544(ALRALIA.T_443419F3 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.normalizedTime = pr.ReadFloat();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x2DU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1A29051CC(obj, pr);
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
	/// Reads id 259 (EventNarrative.MarkerEvent.ChangeEnvironmentMarkerEvent in the data description): 1 = envName; then parent id 59 (DataEditor.MarkerEvent) through _1CD37550D.
	/// </summary>
	private static void _159B54D8A(ALRALIA.T_CA572B05 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.envName = pr.ReadString();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x3BU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1CD37550D(obj, pr);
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
	/// Reads id 306 (PrototyperData.TimelineActionFloatEvent in the data description): 1 = intensity; then parent id 45 (DataEditor.TimelineDurationEvent) through _1A29051CC.
	/// </summary>
	private static void _11BAC54A9(ALRALIA.T_EE0D8DE obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.intensity = pr.ReadFloat();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x2DU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.TimelineDurationEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1A29051CC(obj, pr);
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
	/// Reads id 307 (PrototyperData.LightProbeUsageEvent in the data description): 1 = targetObject, 2 = lightProbeUsage; then parent id 59 (DataEditor.MarkerEvent) through _1CD37550D.
	/// </summary>
	private static void _19640D167(ALRALIA.T_E47D74FC obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.targetObject = pr.ReadPointer(typeof(ALRALIA.T_E47D74FC), "targetObject", obj, -1, -1) as BRAROTOR.T_4B84CB26;
					break;
				case 2:
					obj.lightProbeUsage = (ALRALIA.T_E47D74FC.eLightProbeUsage)pr.ReadUInt(wireType);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x3BU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1CD37550D(obj, pr);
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
	/// Reads id 315 (GameDataSave in the data description): 1 = currentEpisode, 2 = currentScene, 3 = saveDate, 4 = cachedEpisodes; then parent id 4 (DataEditor.EditableDataObject) through _1FFF8B5DC.
	/// </summary>
	private static void _1A08EDB08(GameDataSave obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.currentEpisode = pr.ReadString();
					break;
				case 2:
					obj.currentScene = pr.ReadString();
					break;
				case 3:
					obj.saveDate = _1B670F4A9(pr);
					break;
				case 4:
					obj.cachedEpisodes = _12FCDBBDF(pr);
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
	/// Reads id 316 (CharAnimSet in the data description): no fields of its own; then parent id 34 (EngineData.PrefabData) through _1F13AB6B0.
	/// </summary>
	private static void _132CF9A7D(T_59B7B63D obj, GALVALOR.T_D5BEB1FC pr)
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
						if (parentId != 0x22U)
						{
							T_EF48DC26.WarningMsg("Warning, class EngineData.PrefabData has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1F13AB6B0(obj, pr);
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
	/// Reads id 317 (PrototyperData.AttachObjectEvent in the data description): 1 = charAnimSet, 2 = attachObject, 3 = attachSocket; then parent id 59 (DataEditor.MarkerEvent) through _1CD37550D.
	/// </summary>
	private static void _1E1443A43(ALRALIA.T_B84D0946 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.charAnimSet = pr.ReadPointer(typeof(ALRALIA.T_B84D0946), "charAnimSet", obj, -1, -1) as T_59B7B63D;
					break;
				case 2:
					obj.attachObject = pr.ReadPointer(typeof(ALRALIA.T_B84D0946), "attachObject", obj, -1, -1) as ALDELIX.T_E1C2C083;
					break;
				case 3:
					obj.attachSocket = pr.ReadString();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x3BU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1CD37550D(obj, pr);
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
	/// Reads id 321 (SetGameVarEvent in the data description): 1 = randomValue, 2 = gameVarName, 3 = gameVarValue; then parent id 59 (DataEditor.MarkerEvent) through _1CD37550D.
	/// </summary>
	private static void _1748BB017(T_7F7F4FD7 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.randomValue = pr.ReadBool(wireType);
					break;
				case 2:
					obj.gameVarName = pr.ReadString();
					break;
				case 3:
					obj.gameVarValue = pr.ReadFloat();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x3BU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1CD37550D(obj, pr);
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
	/// Reads id 329 (GameVariables in the data description): 1 = m_floatValues, 2 = m_stringValues; then parent id 4 (DataEditor.EditableDataObject) through _1FFF8B5DC.
	/// </summary>
	private static void _176EDD13F(T_4374D5FF obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.m_floatValues = _1C4492FC6(pr);
					break;
				case 2:
					obj.m_stringValues = _13A8BA4F1(pr);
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
	/// Reads id 330 (CheckpointModel in the data description): 1 = pointIdentifier, 2 = variables, 3 = items, 4 = flags, 5 = currentObjective, 6 = nodeUID; then parent id 4 (DataEditor.EditableDataObject) through _1FFF8B5DC.
	/// </summary>
	private static void _1617E7816(CheckpointModel obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.pointIdentifier = pr.ReadString();
					break;
				case 2:
					obj.variables = _19201CA9C(pr);
					break;
				case 3:
					obj.items = _164A395A3(pr);
					break;
				case 4:
					obj.flags = _12D398CF5(pr);
					break;
				case 5:
					obj.currentObjective = pr.ReadString();
					break;
				case 6:
					obj.nodeUID = pr.ReadString();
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
	/// Reads id 331 (MidLevelCheckpointModel in the data description): 1 = stateCheckpoint, 2 = hasMidLevelData, 3 = currentEpisode, 4 = currentScene, 5 = visitedNodes, 6 = goToNext; then parent id 4 (DataEditor.EditableDataObject) through _1FFF8B5DC.
	/// </summary>
	private static void _160093E0A(MidLevelCheckpointModel obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.stateCheckpoint = ReadObject(pr, true, null) as CheckpointModel;
					break;
				case 2:
					obj.hasMidLevelData = pr.ReadBool(wireType);
					break;
				case 3:
					obj.currentEpisode = pr.ReadString();
					break;
				case 4:
					obj.currentScene = pr.ReadString();
					break;
				case 5:
					obj.visitedNodes = _12D398CF5(pr);
					break;
				case 6:
					obj.goToNext = pr.ReadBool(wireType);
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
	/// Reads id 332 (PrototyperData.NodeIdentifierEvent in the data description): 1 = identifier, 2 = evaluateForNextNode; then parent id 59 (DataEditor.MarkerEvent) through _1CD37550D.
	/// </summary>
	private static void _1B08FF130(ALRALIA.T_15BE0465 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.identifier = pr.ReadString();
					break;
				case 2:
					obj.evaluateForNextNode = pr.ReadBool(wireType);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x3BU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1CD37550D(obj, pr);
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
	/// Reads id 333 (PrototyperData.GameDataObject in the data description): no fields of its own; then parent id 5 (DataEditor.EditableDataObjectTreed) through _163A7C700.
	/// </summary>
	private static void ReadGameDataObject(ALRALIA.T_5F9933AE obj, GALVALOR.T_D5BEB1FC pr)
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
	/// Reads id 334 (ContentData.EpisodeData in the data description): 1 = nameKey, 2 = keyArt, 6 = prodIdXB, 7 = prodIdPS4, 8 = prodIdSteam, 9 = initialMenu, 10 = finishedEpisodeMenu, 11 = keyArtSmall; then parent id 333 (PrototyperData.GameDataObject) through ReadGameDataObject.
	/// </summary>
	private static void _1F361B5EC(_1C948E24B.T_3502BF5D obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.nameKey = pr.ReadString();
					break;
				case 2:
					obj.keyArt = pr.ReadString();
					break;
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
					obj.initialMenu = pr.ReadPointer(typeof(_1C948E24B.T_3502BF5D), "initialMenu", obj, -1, -1) as _1C948E24B.T_224FE4D7;
					break;
				case 10:
					obj.finishedEpisodeMenu = pr.ReadPointer(typeof(_1C948E24B.T_3502BF5D), "finishedEpisodeMenu", obj, -1, -1) as _1C948E24B.T_224FE4D7;
					break;
				case 11:
					obj.keyArtSmall = pr.ReadString();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x14DU)
						{
							T_EF48DC26.WarningMsg("Warning, class PrototyperData.GameDataObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							ReadGameDataObject(obj, pr);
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
	/// Reads id 335 (ContentData.GalleryItemData in the data description): 1 = nameKey, 2 = keyArt, 3 = descriptionKey; then parent id 333 (PrototyperData.GameDataObject) through ReadGameDataObject.
	/// </summary>
	private static void _1C76EF45(_1C948E24B.T_D81BBCF4 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.nameKey = pr.ReadString();
					break;
				case 2:
					obj.keyArt = pr.ReadString();
					break;
				case 3:
					obj.descriptionKey = pr.ReadString();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x14DU)
						{
							T_EF48DC26.WarningMsg("Warning, class PrototyperData.GameDataObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							ReadGameDataObject(obj, pr);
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
	/// Reads id 336 (ContentData.MenuData in the data description): no fields of its own; then parent id 333 (PrototyperData.GameDataObject) through ReadGameDataObject.
	/// </summary>
	private static void _16BF6258E(_1C948E24B.T_224FE4D7 obj, GALVALOR.T_D5BEB1FC pr)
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
						if (parentId != 0x14DU)
						{
							T_EF48DC26.WarningMsg("Warning, class PrototyperData.GameDataObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							ReadGameDataObject(obj, pr);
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
	/// Reads id 337 (ContentData.ContentEntry in the data description): no fields of its own; then parent id 333 (PrototyperData.GameDataObject) through ReadGameDataObject.
	/// </summary>
	private static void _1951BC32(_1C948E24B.T_D14C8E7 obj, GALVALOR.T_D5BEB1FC pr)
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
						if (parentId != 0x14DU)
						{
							T_EF48DC26.WarningMsg("Warning, class PrototyperData.GameDataObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							ReadGameDataObject(obj, pr);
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
	/// Reads id 338 (ContentData.ContentGroup in the data description): no fields of its own; then parent id 333 (PrototyperData.GameDataObject) through ReadGameDataObject.
	/// </summary>
	private static void _18562E156(_1C948E24B.T_AE1BC6DD obj, GALVALOR.T_D5BEB1FC pr)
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
						if (parentId != 0x14DU)
						{
							T_EF48DC26.WarningMsg("Warning, class PrototyperData.GameDataObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							ReadGameDataObject(obj, pr);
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
	/// Reads id 339 (ContentData.Nodes.VideoNode in the data description): 1 = videoFile, 2 = canSkip; then parent id 37 (DataEditor.Graph.EditableDataObjectGraphed) through _1A9F9ACBA.
	/// </summary>
	private static void _18D738797(_1C948E24B._14FDF87F1.T_D7ACC84B obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.videoFile = pr.ReadString();
					break;
				case 2:
					obj.canSkip = pr.ReadBool(wireType);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x25U)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.Graph.EditableDataObjectGraphed has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1A9F9ACBA(obj, pr);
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
	/// Reads id 341 (ContentData.BonusContentData in the data description): 1 = nameKey, 2 = keyArt, 3 = variableValue, 4 = bundleName, 5 = dlc, 7 = optionalVarName, 8 = prodIdXB, 9 = prodIdPS4, 10 = prodIdSteam; then parent id 333 (PrototyperData.GameDataObject) through ReadGameDataObject.
	/// </summary>
	private static void _14F39A9DE(_1C948E24B.T_50C082ED obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.nameKey = pr.ReadString();
					break;
				case 2:
					obj.keyArt = pr.ReadString();
					break;
				case 3:
					obj.variableValue = pr.ReadInt32(wireType);
					break;
				case 4:
					obj.bundleName = pr.ReadString();
					break;
				case 5:
					obj.dlc = pr.ReadBool(wireType);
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
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x14DU)
						{
							T_EF48DC26.WarningMsg("Warning, class PrototyperData.GameDataObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							ReadGameDataObject(obj, pr);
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
	/// Reads id 342 (EpisodePlaythroughModel in the data description): 1 = name, 2 = episodeState; then parent id 4 (DataEditor.EditableDataObject) through _1FFF8B5DC.
	/// </summary>
	private static void _17B7FFCB8(EpisodePlaythroughModel obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.name = pr.ReadString();
					break;
				case 2:
					obj.episodeState = (EpisodePlaythroughModel.eEpisodePlayState)pr.ReadUInt(wireType);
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
	/// Reads id 343 (ContentData.VideoData in the data description): 1 = filename, 2 = nameKey, 3 = descriptionKey, 4 = keyArt, 5 = keyArtSmall, 6 = available, 7 = videoType; then parent id 333 (PrototyperData.GameDataObject) through ReadGameDataObject.
	/// </summary>
	private static void _17D8BFE6A(_1C948E24B.T_217E2223 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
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
					obj.available = pr.ReadBool(wireType);
					break;
				case 7:
					obj.videoType = (_1C948E24B.T_217E2223.eVideoTab)pr.ReadUInt(wireType);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x14DU)
						{
							T_EF48DC26.WarningMsg("Warning, class PrototyperData.GameDataObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							ReadGameDataObject(obj, pr);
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
	/// Reads id 346 (PrototyperData.RumbleEvent in the data description): 1 = LeftMotorStrength, 2 = RightMotorStrength, 3 = Duration, 4 = Continuous, 6 = FadeOutTime, 7 = StopAll, 8 = Pulse, 9 = PulsePauseDuration, 13 = FadeInTime, 15 = PulseDuration; then parent id 59 (DataEditor.MarkerEvent) through _1CD37550D.
	/// </summary>
	private static void _135FF9519(ALRALIA.T_A797A44A obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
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
					obj.Continuous = pr.ReadBool(wireType);
					break;
				case 6:
					obj.FadeOutTime = pr.ReadFloat();
					break;
				case 7:
					obj.StopAll = pr.ReadBool(wireType);
					break;
				case 8:
					obj.Pulse = pr.ReadBool(wireType);
					break;
				case 9:
					obj.PulsePauseDuration = pr.ReadFloat();
					break;
				case 13:
					obj.FadeInTime = pr.ReadFloat();
					break;
				case 15:
					obj.PulseDuration = pr.ReadFloat();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x3BU)
						{
							T_EF48DC26.WarningMsg("Warning, class DataEditor.MarkerEvent has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_1CD37550D(obj, pr);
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
	/// Reads id 347 (ContentData.AchievementData in the data description): 1 = idKey, 2 = UnlockCondition, 3 = TrophyIndex, 4 = UnlockRelevantValues, 5 = AchievementIndex; then parent id 333 (PrototyperData.GameDataObject) through ReadGameDataObject.
	/// </summary>
	private static void _14E6FF6CF(_1C948E24B.T_B29E3980 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.idKey = pr.ReadString();
					break;
				case 2:
					obj.UnlockCondition = ReadObject(pr, true, null) as T_D6554573;
					break;
				case 3:
					obj.TrophyIndex = pr.ReadInt32(wireType);
					break;
				case 4:
					obj.UnlockRelevantValues = _12D398CF5(pr);
					break;
				case 5:
					obj.AchievementIndex = pr.ReadInt32(wireType);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x14DU)
						{
							T_EF48DC26.WarningMsg("Warning, class PrototyperData.GameDataObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							ReadGameDataObject(obj, pr);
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
	/// Reads id 349 (BehaviorSeqEventData in the data description): 1 = sequence, 2 = Type; then parent id 5 (DataEditor.EditableDataObjectTreed) through _163A7C700.
	/// </summary>
	private static void _18AE0E499(T_424E0D59 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.sequence = pr.ReadPointer(typeof(T_424E0D59), "sequence", obj, -1, -1) as ALRALIA.T_58A5E6E2;
					break;
				case 2:
					obj.Type = (ALRALIA.T_12848B04.BehaviorSeqEventType)pr.ReadUInt(wireType);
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
	/// Reads id 357 (GatedContentCommand in the data description): 1 = gatedContentName, 2 = requiresSquareAccount; then parent id 110 (STConditionalCommand) through _114ADF4B3.
	/// </summary>
	private static void _1FC069C32(T_69992AF2 obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.gatedContentName = pr.ReadString();
					break;
				case 2:
					obj.requiresSquareAccount = pr.ReadBool(wireType);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x6EU)
						{
							T_EF48DC26.WarningMsg("Warning, class STConditionalCommand has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_114ADF4B3(obj, pr);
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
	/// Reads id 358 (ContentData.ContentCategory in the data description): no fields of its own; then parent id 333 (PrototyperData.GameDataObject) through ReadGameDataObject.
	/// </summary>
	private static void _196452395(_1C948E24B.T_7F2FF8AA obj, GALVALOR.T_D5BEB1FC pr)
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
						if (parentId != 0x14DU)
						{
							T_EF48DC26.WarningMsg("Warning, class PrototyperData.GameDataObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							ReadGameDataObject(obj, pr);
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
	/// Reads id 359 (ContentData.CreditsEntry in the data description): 1 = creditsType, 2 = text; then parent id 333 (PrototyperData.GameDataObject) through ReadGameDataObject.
	/// </summary>
	private static void _141B91687(_1C948E24B.T_429B21AA obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.creditsType = (_1C948E24B.T_429B21AA.CreditType)pr.ReadUInt(wireType);
					break;
				case 2:
					obj.text = pr.ReadString();
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x14DU)
						{
							T_EF48DC26.WarningMsg("Warning, class PrototyperData.GameDataObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							ReadGameDataObject(obj, pr);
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
	/// Reads id 360 (ContentData.SongData in the data description): 1 = cueName, 2 = sheetName, 3 = songName, 4 = artist; then parent id 333 (PrototyperData.GameDataObject) through ReadGameDataObject.
	/// </summary>
	private static void _1BD084FA8(_1C948E24B.BacktalkCue obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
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
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x14DU)
						{
							T_EF48DC26.WarningMsg("Warning, class PrototyperData.GameDataObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							ReadGameDataObject(obj, pr);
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
	/// Reads id 361 (PrototyperData.ImportedAsset in the data description): no fields of its own; then parent id 98 (PrototyperData.ImportedObject) through _180DC255.
	/// </summary>
	private static void _17E9D42F5(ALRALIA.T_1E7C15EA obj, GALVALOR.T_D5BEB1FC pr)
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
						if (parentId != 0x62U)
						{
							T_EF48DC26.WarningMsg("Warning, class PrototyperData.ImportedObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							_180DC255(obj, pr);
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
	/// Reads id 364 (ContentData.ChoiceData in the data description): 1 = fallbackCondition, 2 = fallbackVariable, 3 = isMajorChoice; then parent id 333 (PrototyperData.GameDataObject) through ReadGameDataObject.
	/// </summary>
	private static void _1AF7536D0(_1C948E24B.T_AFB8A2FB obj, GALVALOR.T_D5BEB1FC pr)
	{
		while (true)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			pr.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 1:
					obj.fallbackCondition = ReadObject(pr, true, null) as T_D6554573;
					break;
				case 2:
					obj.fallbackVariable = pr.ReadString();
					break;
				case 3:
					obj.isMajorChoice = pr.ReadBool(wireType);
					break;
				case 0:
					{
						uint parentId;
						parentId = (uint)pr.ReadVarUInt();
						if (parentId != 0x14DU)
						{
							T_EF48DC26.WarningMsg("Warning, class PrototyperData.GameDataObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(pr, obj, parentId);
						}
						else
						{
							ReadGameDataObject(obj, pr);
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
	/// Reads the child list of a tree node: each child record gets the node as its parent before it is filled.
	/// </summary>
	private static System.Collections.Generic.List<BRAROTOR.HierarchicalDataObject> ReadChildren(BRAROTOR.HierarchicalDataObject parent, GALVALOR.T_D5BEB1FC pr)
	{
		int num = pr.ReadSize();
		int capacity = (int)pr.ReadVarInt();
		System.Collections.Generic.List<BRAROTOR.HierarchicalDataObject> list = new System.Collections.Generic.List<BRAROTOR.HierarchicalDataObject>();
		for (int i = 0; i < capacity; i++)
		{
			BRAROTOR.HierarchicalDataObject item = ReadObject(pr, false, parent) as BRAROTOR.HierarchicalDataObject;
			list.Add(item);
		}
		return list;
	}
	private static System.Collections.Generic.List<BRAROTOR.T_BEF8EFBF> _1F8CD7DE(GALVALOR.T_D5BEB1FC pr)
	{
		int num = pr.ReadSize();
		int capacity = (int)pr.ReadVarInt();
		System.Collections.Generic.List<BRAROTOR.T_BEF8EFBF> list = new System.Collections.Generic.List<BRAROTOR.T_BEF8EFBF>();
		for (int i = 0; i < capacity; i++)
		{
			BRAROTOR.T_BEF8EFBF item = ReadObject(pr, false, null) as BRAROTOR.T_BEF8EFBF;
			list.Add(item);
		}
		return list;
	}
	private static System.Collections.Generic.List<UnityEngine.Vector3> _1F19CAF7C(GALVALOR.T_D5BEB1FC pr)
	{
		int num = pr.ReadSize();
		int capacity = (int)pr.ReadVarInt();
		System.Collections.Generic.List<UnityEngine.Vector3> list = new System.Collections.Generic.List<UnityEngine.Vector3>();
		for (int i = 0; i < capacity; i++)
		{
			UnityEngine.Vector3 item = (UnityEngine.Vector3)ReadObject(pr, false, null);
			list.Add(item);
		}
		return list;
	}
	private static System.Collections.Generic.List<BRAROTOR._165972D5F.T_F21F6473> _1E8800CAF(GALVALOR.T_D5BEB1FC pr)
	{
		int num = pr.ReadSize();
		int capacity = (int)pr.ReadVarInt();
		System.Collections.Generic.List<BRAROTOR._165972D5F.T_F21F6473> list = new System.Collections.Generic.List<BRAROTOR._165972D5F.T_F21F6473>();
		for (int i = 0; i < capacity; i++)
		{
			BRAROTOR._165972D5F.T_F21F6473 item = ReadObject(pr, false, null) as BRAROTOR._165972D5F.T_F21F6473;
			list.Add(item);
		}
		return list;
	}
	private static System.Collections.Generic.List<BRAROTOR.TimelineEvent> _1D9381C6D(GALVALOR.T_D5BEB1FC pr)
	{
		int num = pr.ReadSize();
		int capacity = (int)pr.ReadVarInt();
		System.Collections.Generic.List<BRAROTOR.TimelineEvent> list = new System.Collections.Generic.List<BRAROTOR.TimelineEvent>();
		for (int i = 0; i < capacity; i++)
		{
			BRAROTOR.TimelineEvent item = ReadObject(pr, false, null) as BRAROTOR.TimelineEvent;
			list.Add(item);
		}
		return list;
	}
}
