/*
 * Fills existing objects from a tagged binary stream, one class level at a time.
 * ReadPropertiesFallback maps a numeric class id to the reader for that class and casts the target
 * to the matching type. Each per-class reader consumes field-number and wire-type headers, assigns
 * the fields it knows and skips the others. On field 0 it reads the parent class id and hands the
 * same target to the parent's reader, so one object is filled from its most derived level down to
 * its base. A parent id that differs from the expected one is logged and re-dispatched through
 * ReadPropertiesFallback, while an unknown class id is logged and its whole class is skipped. The
 * reader is shared state that every call advances, so the calls must follow the stream's order
 * exactly.
 */
using System;
using UnityEngine;

public partial class T_E1035FC4
{
	/// <summary>
	/// Each case casts target with `as` to the class that the id names and passes it to that
	/// class's reader. That reader fills the object in place and returns only after its whole
	/// parent chain has been read. The per-class readers also call this method when a stored parent
	/// id does not match the one they expect, so the id found in the stream picks the reader that
	/// handles the remaining data.
	/// </summary>
	public static void ReadPropertiesFallback(GALVALOR.T_D5BEB1FC reader, object target, uint classId)
	{
		// Ids with no case, for example 1 to 3 or 26 to 28, fall through to default. The `as`
		// casts give null instead of throwing when target is not of the named type, so the id
		// alone decides which reader runs.
		switch (classId)
		{
			// Id 0 means there is no further parent level. Unlike default, this case logs only and
			// skips nothing: the root reader also treats parent id 0 as the end of the chain and
			// reads nothing after it.
			case 0U:
				CoreUtils.Logger.WarningMsg("Warning unknown class ID " + classId);
				break;
			case 4U:
				// In most cases, as here, the reader receives the cast object, writes its fields
				// into it and returns nothing.
				_1FFF8B5DC(target as BRAROTOR.EditableDataObject, reader);
				break;
			case 5U:
				_163A7C700(target as BRAROTOR.HierarchicalDataObject, reader);
				break;
			case 16U:
				_15FAEF20C(target as BRAROTOR.T_DF4651CC, reader);
				break;
			case 17U:
				_1BBD66466(target as BRAROTOR.T_4B84CB26, reader);
				break;
			case 18U:
				// Ids 18, 19, 50, 69 and 169 call readers that take only the stream and return a
				// value, instead of filling the object passed in.
				target = _18623D77B(reader);
				break;
			case 19U:
				target = _1FDC80B09(reader);
				break;
			case 20U:
				_1CBA6BA55(target as BRAROTOR.T_2C991095, reader);
				break;
			case 21U:
				_1155BBF19(target as BRAROTOR.T_5A1E79D9, reader);
				break;
			case 22U:
				_15238FF(target as BRAROTOR.T_BEF8EFBF, reader);
				break;
			case 23U:
				_1BCE55FFC(target as BRAROTOR.T_B343783C, reader);
				break;
			case 24U:
				_12539D8CE(target as ALDELIX.T_E5431E8F, reader);
				break;
			case 25U:
				_179EC3794(target as BRAROTOR.T_1FCDEA54, reader);
				break;
			case 29U:
				_12FF42AFE(target as BRAROTOR.T_CBE7ABE, reader);
				break;
			case 30U:
				_11D074555(target as BRAROTOR.T_F53DDC15, reader);
				break;
			case 33U:
				_1B041C948(target as ALDELIX.T_878B0075, reader);
				break;
			case 34U:
				_1F13AB6B0(target as ALDELIX.T_E1C2C083, reader);
				break;
			case 36U:
				_19E572D4E(target as BRAROTOR._165972D5F.T_7808CA07, reader);
				break;
			case 37U:
				_1A9F9ACBA(target as BRAROTOR._165972D5F.T_F21F6473, reader);
				break;
			case 38U:
				_1D6EC4192(target as BRAROTOR._165972D5F.T_645A627, reader);
				break;
			case 39U:
				_12036514F(target as BRAROTOR.T_C89750F, reader);
				break;
			case 40U:
				_1EB5D9E2(target as BRAROTOR.T_D14DA6A2, reader);
				break;
			case 41U:
				_1CF413ECB(target as BRAROTOR.T_46AF848B, reader);
				break;
			case 42U:
				_1F087AD69(target as BRAROTOR.T_1C4E8E29, reader);
				break;
			case 43U:
				// The Keyable property classes each have their own id (43 and 46 to 56), so every
				// value type of a keyable property is read by its own reader.
				_1ED6B4101(target as BRAROTOR._157877B0D.KeyableProperty, reader);
				break;
			case 44U:
				_1BB812694(target as BRAROTOR.TimelineEvent, reader);
				break;
			case 45U:
				_1A29051CC(target as BRAROTOR.T_7EEB648C, reader);
				break;
			case 46U:
				_1A9D75CEC(target as BRAROTOR._157877B0D.KeyableFloatListProperty, reader);
				break;
			case 47U:
				_1C34686C8(target as BRAROTOR._157877B0D.KeyableVector3Property, reader);
				break;
			case 49U:
				_12130D7E3(target as CurveSystem.SplineCurve, reader);
				break;
			case 50U:
				target = _18623D77C(reader);
				break;
			case 51U:
				_1B791927A(target as BRAROTOR._157877B0D.KeyableFloatProperty, reader);
				break;
			case 52U:
				_1F7ABAB04(target as BRAROTOR._157877B0D.KeyableBoolProperty, reader);
				break;
			case 53U:
				_1307B4543(target as BRAROTOR._157877B0D.KeyableIntProperty, reader);
				break;
			case 54U:
				_1A0EF3574(target as BRAROTOR._157877B0D.KeyableUIntProperty, reader);
				break;
			case 55U:
				_11CCE25AA(target as BRAROTOR._157877B0D.KeyableColor32Property, reader);
				break;
			case 56U:
				_1ADE354FA(target as BRAROTOR._157877B0D.KeyableQuaternionProperty, reader);
				break;
			case 57U:
				_13FCDCC70(target as ALDELIX.T_152E9445, reader);
				break;
			case 58U:
				_141327C37(target as BRAROTOR.T_FBA18AF7, reader);
				break;
			case 59U:
				_1CD37550D(target as BRAROTOR.T_5CE5BCCD, reader);
				break;
			case 60U:
				_15F34B6D7(target as BRAROTOR.T_B6AF9197, reader);
				break;
			case 69U:
				target = _1A8A60EB9(reader);
				break;
			case 73U:
				_13D60D385(target as ALRALIA.T_2DF7735C, reader);
				break;
			case 74U:
				_11722A9C1(target as ALRALIA.T_A1DC6F28, reader);
				break;
			case 75U:
				_14A876DCE(target as ALRALIA.T_8F32748D, reader);
				break;
			case 76U:
				_1CC2D555C(target as ALDELIX.T_EA18063B, reader);
				break;
			case 78U:
				_1B433BA63(target as ALRALIA.T_8A94A29A, reader);
				break;
			case 79U:
				_11DAA607D(target as ALRALIA.T_2EC06D7A, reader);
				break;
			case 81U:
				_1A2B6AEFD(target as ALRALIA.T_2AB4DCD8, reader);
				break;
			case 82U:
				_17FAF1B5F(target as ALRALIA.T_12848B04, reader);
				break;
			case 83U:
				_18881516B(target as ALRALIA.T_58A5E6E2, reader);
				break;
			case 84U:
				_19A4943F9(target as _16E58E206.T_EC0FF041, reader);
				break;
			case 85U:
				_1BEFF515A(target as _16E58E206.T_DFD666E2, reader);
				break;
			case 86U:
				_1CBBB94C7(target as _16E58E206.T_CA818FEF, reader);
				break;
			case 87U:
				_1B5ECF147(target as _16E58E206.T_2F37D64F, reader);
				break;
			case 88U:
				_19987C553(target as _16E58E206.T_4DDFD83B, reader);
				break;
			case 89U:
				_111432D00(target as ALRALIA.T_8074424F, reader);
				break;
			case 90U:
				_122959AE9(target as ALRALIA.T_82A838F2, reader);
				break;
			case 91U:
				_1DA18CEAE(target as ALRALIA.T_F24F8B5F, reader);
				break;
			case 94U:
				_1B4BC5125(target as ALDELIX.T_760B8346, reader);
				break;
			case 95U:
				_1EC235527(target as ALDELIX.T_E6DC38C8, reader);
				break;
			case 96U:
				_1962FE50D(target as ALDELIX.T_7F406960, reader);
				break;
			case 97U:
				_19407ED0E(target as ALRALIA.T_5E1D6E11, reader);
				break;
			case 98U:
				_180DC255(target as ALRALIA.T_BBF8B9E4, reader);
				break;
			case 99U:
				_15121DC31(target as Gameplay.ExecuteCommandAction, reader);
				break;
			case 100U:
				_1E4A9467B(target as T_E9523E3B, reader);
				break;
			case 101U:
				_1F0DA58FE(target as T_B3312BBE, reader);
				break;
			case 102U:
				_1C1B18D7E(target as global::GameStateItemModel, reader);
				break;
			case 103U:
				_1CE137281(target as T_9F07CE41, reader);
				break;
			case 104U:
				_1BD15D981(target as T_20DE3741, reader);
				break;
			case 105U:
				_16E82EC71(target as T_28222631, reader);
				break;
			case 106U:
				_1FF613BD1(target as T_EE20AC91, reader);
				break;
			case 107U:
				_1E409F861(target as global::GameStateModel, reader);
				break;
			case 108U:
				_1F1C27F15(target as global::GameStateVariableModel, reader);
				break;
			case 109U:
				_1A597C(target as T_69248C3C, reader);
				break;
			case 110U:
				_114ADF4B3(target as T_D6554573, reader);
				break;
			case 111U:
				_143FE727(target as T_89513AE7, reader);
				break;
			case 112U:
				_1FC463194(target as T_EBF56254, reader);
				break;
			case 113U:
				_150799D39(target as T_40F121F9, reader);
				break;
			case 114U:
				_135A05E5E(target as T_A5D46B1E, reader);
				break;
			case 115U:
				_1B483FEAF(target as T_E683C16F, reader);
				break;
			case 116U:
				_1EE4583AE(target as T_CB9A7F6E, reader);
				break;
			case 117U:
				_1F4BC8C79(target as T_1AC3CF39, reader);
				break;
			case 118U:
				_11FE27B4B(target as T_81306F0B, reader);
				break;
			case 119U:
				_1B3043F20(target as T_547556E0, reader);
				break;
			case 120U:
				_1921F8182(target as T_C8E4A342, reader);
				break;
			case 121U:
				_17B0DE14F(target as T_DBDCDD0F, reader);
				break;
			case 122U:
				_1E495E97A(target as T_6A7DF63A, reader);
				break;
			case 123U:
				_1C350184D(target as _16E58E206._14FDF87F1.T_49D773A4, reader);
				break;
			case 124U:
				_180FFEE35(target as ALRALIA._14FDF87F1.T_F45060BF, reader);
				break;
			case 125U:
				_1826B80C7(target as ALRALIA._14FDF87F1.T_74A043F9, reader);
				break;
			case 126U:
				_13160623(target as ALRALIA._14FDF87F1.T_BBB6DDD9, reader);
				break;
			case 127U:
				_1578C8768(target as ALRALIA._14FDF87F1.T_292E8302, reader);
				break;
			case 128U:
				_1AE4E7B58(target as ALRALIA._14FDF87F1.T_9C232202, reader);
				break;
			case 129U:
				_19650CBBE(target as ALRALIA._14FDF87F1.T_2EBFC594, reader);
				break;
			case 130U:
				_163577373(target as ALRALIA.T_40D3AC06, reader);
				break;
			case 131U:
				_18C65A0D8(target as ALRALIA.T_D26D92C7, reader);
				break;
			case 132U:
				_110C12D7E(target as ALRALIA.T_84CA9E43, reader);
				break;
			case 133U:
				_1AA66388A(target as ALRALIA.T_16CD17B3, reader);
				break;
			case 134U:
				_12B6B1F74(target as ALRALIA.T_42DA86BF, reader);
				break;
			case 135U:
				_1B01292F(target as ALRALIA.T_A12C79C4, reader);
				break;
			case 136U:
				_15647D313(target as ALRALIA.T_29D6BE04, reader);
				break;
			case 137U:
				_159A3CA6E(target as ALRALIA.T_28D7A275, reader);
				break;
			case 138U:
				_1FFF215F8(target as ALRALIA.T_35BF8C49, reader);
				break;
			case 139U:
				_1FF493044(target as ALRALIA.T_54CA09FB, reader);
				break;
			case 140U:
				_1BE04F907(target as ALRALIA.T_572354F6, reader);
				break;
			case 141U:
				_1B94AB181(target as ALRALIA.T_6EDAA2CA, reader);
				break;
			case 142U:
				_18DC33C4B(target as ALRALIA.T_79119908, reader);
				break;
			case 143U:
				_186DF68AB(target as ALRALIA.T_91B65A8C, reader);
				break;
			case 144U:
				_1E66EC345(target as ALRALIA.T_934A6E80, reader);
				break;
			case 145U:
				_19C455A02(target as ALRALIA.T_FAE28767, reader);
				break;
			case 146U:
				_1904D539A(target as ALRALIA.T_84393D03, reader);
				break;
			case 147U:
				_17E69C363(target as ALRALIA.T_24A958FC, reader);
				break;
			case 148U:
				_122DD5D60(target as ALRALIA.T_30AB365F, reader);
				break;
			case 149U:
				_1E611F6BA(target as ALRALIA.T_687B366D, reader);
				break;
			case 150U:
				_16EC4418B(target as ALRALIA.T_58D8C982, reader);
				break;
			case 151U:
				_12D7E5552(target as ALRALIA.T_75B4074B, reader);
				break;
			case 152U:
				_17D05E688(target as ALRALIA.T_96B348F7, reader);
				break;
			case 153U:
				_1B53236C9(target as ALRALIA.T_933DDD42, reader);
				break;
			case 155U:
				_13CE51F6F(target as ALRALIA.T_8B65263E, reader);
				break;
			case 156U:
				_1F95C1266(target as ALRALIA.T_FD77464D, reader);
				break;
			case 157U:
				_1B57D3F24(target as ALRALIA.T_728B452F, reader);
				break;
			case 158U:
				_1124A288D(target as ALRALIA.T_311FD922, reader);
				break;
			case 159U:
				_1B32201EF(target as ALRALIA.T_BAD3EBB2, reader);
				break;
			case 160U:
				_16A761791(target as ALRALIA.T_216EE4F2, reader);
				break;
			case 161U:
				_1B06B2FB7(target as ALRALIA.T_3CA13950, reader);
				break;
			case 162U:
				_19553998(target as ALRALIA.T_7203ACD9, reader);
				break;
			case 163U:
				_14688CD9(target as ALRALIA.T_BDDE6CE0, reader);
				break;
			case 164U:
				_1A99EAD4C(target as ALRALIA.T_5B75ACD9, reader);
				break;
			case 165U:
				_11AE159(target as StoryEngine.ConditionNode, reader);
				break;
			case 166U:
				_1F4CDB1EC(target as ALRALIA.T_A6A72625, reader);
				break;
			case 167U:
				_1A77F04FC(target as ALRALIA.T_3E49B377, reader);
				break;
			case 168U:
				_1AC116880(target as ALRALIA.T_A0855345, reader);
				break;
			case 169U:
				// From this id on, the readers carry descriptive names, but they are dispatched
				// the same way as the hashed ones above.
				target = ReadVector2(reader);
				break;
			case 170U:
				ReadDataObjectTreed(target as T_244D769F, reader);
				break;
			case 171U:
				ReadDayEntryObject(target as ALRALIA.T_6483A877, reader);
				break;
			case 172U:
				ReadVOClipObject(target as ALRALIA.T_A2F7D4CB, reader);
				break;
			case 173U:
				ReadBasicEntryObject(target as ALRALIA.T_D5E5C3A6, reader);
				break;
			case 174U:
				ReadCameraMode(target as BRAROTOR.T_16EBAA47, reader);
				break;
			case 175U:
				ReadTextureEntryObject(target as ALRALIA.T_76D7E5BB, reader);
				break;
			case 176U:
				ReadPostersModeObject(target as ALRALIA.T_951AB390, reader);
				break;
			case 177U:
				ReadLocationSceneObject(target as ALRALIA.T_23E75CD1, reader);
				break;
			case 178U:
				ReadBasicSceneObject(target as ALRALIA.T_8F250E48, reader);
				break;
			case 179U:
				ReadPropSceneObject(target as ALRALIA.T_77D91A7F, reader);
				break;
			case 180U:
				ReadContactEntryObject(target as ALRALIA.T_BFD9C065, reader);
				break;
			case 181U:
				ReadMessageObject(target as ALRALIA.T_200B34A4, reader);
				break;
			case 182U:
				ReadTimerObject(target as ALRALIA.T_754F058A, reader);
				break;
			case 183U:
				ReadInteractionObject(target as ALRALIA.T_6160F3EF, reader);
				break;
			case 184U:
				ReadPrototyperProject(target as ALRALIA.T_8BE82202, reader);
				break;
			case 185U:
				ReadSoundEventBase(target as ALRALIA.T_F4836FF5, reader);
				break;
			case 186U:
				ReadSoundEvent(target as ALRALIA.T_CDBD5D02, reader);
				break;
			case 187U:
				ReadSoundMarkerEvent(target as ALRALIA.T_C5B41164, reader);
				break;
			case 188U:
				ReadLookAtIKEvent(target as ALRALIA.T_42CF4D9A, reader);
				break;
			case 189U:
				ReadAnimationEvent(target as ALRALIA.T_90901777, reader);
				break;
			case 190U:
				ReadLookAtEvent(target as ALRALIA.T_2AFDDAA6, reader);
				break;
			case 191U:
				ReadFollowPathEvent(target as ALRALIA.T_BF260004, reader);
				break;
			case 192U:
				ReadBehaviorEvent(target as _16E58E206.T_BB1470A2, reader);
				break;
			case 193U:
				ReadFaceAnimationEvent(target as ALRALIA.T_6C80F463, reader);
				break;
			case 194U:
				ReadBlendShapeEvent(target as ALRALIA.T_2188093C, reader);
				break;
			case 195U:
				ReadAnimationSessionEvent(target as ALRALIA.T_5F5C2F3C, reader);
				break;
			case 196U:
				ReadTransformAnimationEvent(target as ALRALIA.T_98E8F2F9, reader);
				break;
			case 197U:
				ReadAudioEvent(target as ALRALIA.T_D04D04C8, reader);
				break;
			case 198U:
				ReadObject_ClassPrototyperData_TimelineDurationEvent(target as ALRALIA.T_EA2BF618, reader);
				break;
			case 199U:
				ReadObject_ClassPrototyperData_TimelineWebEvent(target as ALRALIA.T_7875334A, reader);
				break;
			case 200U:
				ReadObject_ClassPrototyperData_TimelineSetPropertyEvent(target as ALRALIA.T_49982C9, reader);
				break;
			case 201U:
				ReadObject_ClassPrototyperData_AnimationEvent(target as ALRALIA.T_8E76DC4F, reader);
				break;
			case 231U:
				ReadObject_ClassPrototyperData_Workspace_WorkspaceCamera_CameraInstance(target as ALRALIA._1BC36F1AC.T_E3D19C71, reader);
				break;
			case 232U:
				ReadObject_ClassPrototyperData_Workspace_WorkspaceCamera_Enhanced_Accurate(target as ALRALIA._1BC36F1AC.T_524DBAE5, reader);
				break;
			case 236U:
				ReadObject_ClassDataEditor_CoreMode_BacktalkMode(target as _1C948E24B.BacktalkPuzzle, reader);
				break;
			case 237U:
				ReadObject_ClassDataEditor_CoreMode_BacktalkMode_Reference(target as _1C948E24B._14FDF87F1.T_4A9FCA5A, reader);
				break;
			case 238U:
				ReadObject_ClassDataEditor_CoreMode_ModeObjectTree(target as _1C948E24B.BacktalkResult, reader);
				break;
			case 239U:
				ReadObject_ClassDataEditor_CoreMode_BacktalkMode_Singular(target as Cutscenes.Nodes.BacktalkCutscene, reader);
				break;
			case 240U:
				ReadObject_ClassDataEditor_CoreMode_BacktalkMode_Reference_Sequence(target as _1C948E24B._14FDF87F1.T_20C23D, reader);
				break;
			case 241U:
				ReadObject_ClassDataEditor_CoreMode_BacktalkMode_Reference_Hotspotted(target as _1C948E24B._14FDF87F1.T_425E4DF5, reader);
				break;
			case 244U:
				ReadObject_ClassEventNarrative_MarkerEvent_TutorialStepEvent(target as _1C948E24B._19184704F.T_D99F44CE, reader);
				break;
			case 245U:
				ReadObject_ClassEventNarrative_MarkerEvent_ForceCharacterToStateEvent(target as _1C948E24B._19184704F.T_5E46479F, reader);
				break;
			case 246U:
				ReadObject_ClassEventNarrative_MarkerEvent_UnlockEntryViaMarkerEvent(target as _1C948E24B._19184704F.T_7AC75CD5, reader);
				break;
			case 247U:
				ReadObject_ClassEventNarrative_MarkerEvent_StopTutorialAtStepEvent(target as _1C948E24B._19184704F.T_76410BF8, reader);
				break;
			case 248U:
				ReadObject_ClassEventNarrative_MarkerEvent_NitronicCounterMarkerEvent(target as _1C948E24B._19184704F.T_C2D90DE2, reader);
				break;
			case 249U:
				ReadObject_ClassEventNarrative_MarkerEvent_ForceSongByInstanceMarkerEvent(target as _1C948E24B._19184704F.T_F296587D, reader);
				break;
			case 250U:
				ReadObject_ClassPrototyperData_TimelineWrinkleEvent(target as ALRALIA.FaceWrinkleProperties, reader);
				break;
			case 251U:
				ReadObject_ClassDataEditor_Graph_Serialized_KeyablePropertyValue(target as CurveSystem.PropertyBinding, reader);
				break;
			case 252U:
				ReadObject_ClassEventNarrative_MarkerEvent_DisplayEvent(target as _1C948E24B._19184704F.T_D957619D, reader);
				break;
			case 253U:
				ReadObject_ClassPrototyperData_Environs_DynamicCamera_CameraMarkerEvent(target as ALRALIA.T_B33477CE, reader);
				break;
			case 254U:
				_1DE738560(target as T_F6DEE320, reader);
				break;
			case 255U:
				ReadObject_ClassPrototyperData_TimelineCustomAudioEvent(target as TVR.T_FAD775F2, reader);
				break;
			case 256U:
				ReadObject_ClassPrototyperData_EntryObject(target as ALRALIA.T_6468FA9D, reader);
				break;
			case 258U:
				ReadObject_ClassPrototyperData_TimelineActionTimeEvent(target as ALRALIA.T_443419F3, reader);
				break;
			case 259U:
				ReadObject_ClassEventNarrative_MarkerEvent_ChangeEnvironmentMarkerEvent(target as ALRALIA.T_CA572B05, reader);
				break;
			case 306U:
				ReadObject_ClassPrototyperData_TimelineActionFloatEvent(target as ALRALIA.T_EE0D8DE, reader);
				break;
			case 307U:
				ReadLightProbeUsageEvent(target as ALRALIA.T_E47D74FC, reader);
				break;
			case 315U:
				ReadGameDataSave(target as GameDataSave, reader);
				break;
			case 316U:
				ReadCharAnimSet(target as T_59B7B63D, reader);
				break;
			case 317U:
				ReadAttachObjectEvent(target as ALRALIA.T_B84D0946, reader);
				break;
			case 321U:
				ReadSetGameVarEvent(target as T_7F7F4FD7, reader);
				break;
			case 329U:
				ReadGameVariables(target as T_4374D5FF, reader);
				break;
			case 330U:
				ReadCheckpointModel(target as CheckpointModel, reader);
				break;
			case 331U:
				ReadMidLevelCheckpointModel(target as MidLevelCheckpointModel, reader);
				break;
			case 332U:
				ReadNodeIdentifierEvent(target as ALRALIA.T_15BE0465, reader);
				break;
			case 333U:
				ReadGameDataObject(target as ALRALIA.T_5F9933AE, reader);
				break;
			case 334U:
				ReadEpisodeData(target as _1C948E24B.T_3502BF5D, reader);
				break;
			case 335U:
				ReadGalleryItemData(target as _1C948E24B.T_D81BBCF4, reader);
				break;
			case 336U:
				ReadMenuData(target as _1C948E24B.T_224FE4D7, reader);
				break;
			case 337U:
				ReadContentEntry(target as _1C948E24B.T_D14C8E7, reader);
				break;
			case 338U:
				ReadContentGroup(target as _1C948E24B.T_AE1BC6DD, reader);
				break;
			case 339U:
				ReadVideoNode(target as _1C948E24B._14FDF87F1.T_D7ACC84B, reader);
				break;
			case 341U:
				ReadBonusContentData(target as _1C948E24B.T_50C082ED, reader);
				break;
			case 342U:
				ReadEpisodePlaythroughModel(target as global::EpisodePlaythroughModel, reader);
				break;
			case 343U:
				ReadVideoData(target as _1C948E24B.T_217E2223, reader);
				break;
			case 346U:
				ReadRumbleEvent(target as ALRALIA.T_A797A44A, reader);
				break;
			case 347U:
				ReadAchievementData(target as _1C948E24B.T_B29E3980, reader);
				break;
			case 349U:
				ReadBehaviorSeqEventData(target as T_424E0D59, reader);
				break;
			case 357U:
				ReadGatedContentCommand(target as T_69992AF2, reader);
				break;
			case 358U:
				ReadContentCategory(target as _1C948E24B.T_7F2FF8AA, reader);
				break;
			case 359U:
				ReadCreditsEntry(target as _1C948E24B.T_429B21AA, reader);
				break;
			case 360U:
				ReadSongData(target as _1C948E24B.BacktalkCue, reader);
				break;
			case 361U:
				_17E9D42F5(target as ALRALIA.T_1E7C15EA, reader);
				break;
			case 364U:
				ReadChoiceData(target as _1C948E24B.T_AFB8A2FB, reader);
				break;
			// An id with no case has no reader. SkipClass consumes that class's data so the stream
			// stays positioned for whatever the caller reads next. Without it, the next header
			// would be read from the middle of the unread class.
			default:
				CoreUtils.Logger.WarningMsg("Warning unknown class " + classId);
				reader.SkipClass();
				break;
		}
	}

	/// <summary>
	/// Reads the base level of the chain, which holds uniqueId and nodeName. The expected parent id
	/// is 0, meaning the chain ends here. Any other id is logged and the rest of that class is
	/// skipped rather than dispatched, because this level has no parent reader to pass it to.
	/// </summary>
	private static void _1FFF8B5DC(BRAROTOR.EditableDataObject target, GALVALOR.T_D5BEB1FC reader)
	{
		// The loop ends only through the return in case 0. Every other field number, known or not,
		// consumes its payload and the loop continues with the next header.
		for (;;)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			// A header gives a field number that is local to this class level, plus the wire type
			// of its payload. Field 0 separates this level's fields from the parent class id that
			// follows.
			reader.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 0:
					{
						uint parentClassId = (uint)reader.ReadVarUInt();
						// A non-zero id here means the stream describes a parent that this class
						// is not declared to have. The data after it belongs to that parent, so it
						// must be consumed to keep the stream aligned.
						if (parentClassId != 0U)
						{
							CoreUtils.Logger.Msg("Warning, class DataEditor.EditableDataObject has no defined parent, this code should be unreachable");
							reader.SkipClass();
						}
						// Returning ends this level. Control goes back to the derived reader that
						// called it, which in turn returns right away.
						return;
					}
				case 1:
					// Assigns whatever string the stream holds. A later read of the same field
					// number at this level overwrites it.
					target.uniqueId = reader.ReadString();
					break;
				case 2:
					target.nodeName = reader.ReadString();
					break;
				// An unknown field number is skipped by using the wire type from its header, so
				// the reader lands exactly on the next header. Fields added to the data format are
				// consumed without error.
				default:
					reader.SkipProperty(wireType);
					break;
			}
		}
	}

	/// <summary>
	/// Reads the level above EditableDataObject and expects parent id 4. The direct call to
	/// _1FFF8B5DC compiles only because HierarchicalDataObject derives from EditableDataObject.
	/// </summary>
	private static void _163A7C700(BRAROTOR.HierarchicalDataObject target, GALVALOR.T_D5BEB1FC reader)
	{
		for (; ; )
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			reader.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 0:
					{
						uint parentClassId = (uint)reader.ReadVarUInt();
						// The expected parent id is hard-coded to match the class id of
						// EditableDataObject in ReadPropertiesFallback. Changing either one
						// without the other sends every object of this class through the warning
						// path.
						if (parentClassId != 4U)
						{
							CoreUtils.Logger.WarningMsg("Warning, class DataEditor.EditableDataObject has a different parent than the data description. This may cause problems");
							// The same target goes back through the dispatcher with the stored id,
							// so it is cast there to whatever class that id names.
							ReadPropertiesFallback(reader, target, parentClassId);
						}
						else
						{
							// The parent reader keeps reading the same stream from the current
							// position, so no header may be consumed between this call and the
							// parent id.
							_1FFF8B5DC(target, reader);
						}
						return;
					}
				case 1:
					// The child list is read by a helper that is given the owning object as well
					// as the reader. The result replaces m_children outright.
					target.m_children = ReadSceneNodeList(target, reader);
					break;
				// Field 2 here and field 2 at the EditableDataObject level both assign nodeName.
				// Levels are read derived-first, so if both are present, the base level's value is
				// assigned last and is the one that stays.
				case 2:
					target.nodeName = reader.ReadString();
					break;
				// Skipping uses the header's wire type, the same as at every other level, so
				// unknown fields never desynchronize the chain.
				default:
					reader.SkipProperty(wireType);
					break;
			}
		}
	}

	/// <summary>
	/// Reads the level between HierarchicalDataObject and T_4B84CB26. Its only own field is
	/// stripAndRelink, and it expects parent id 5.
	/// </summary>
	private static void _15FAEF20C(BRAROTOR.T_DF4651CC target, GALVALOR.T_D5BEB1FC reader)
	{
		for (; ; )
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			reader.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 0:
					{
						uint parentClassId = (uint)reader.ReadVarUInt();
						// When this id is 5, the call below continues the chain in order: 5 leads
						// to _163A7C700, which then expects 4.
						if (parentClassId != 5U)
						{
							CoreUtils.Logger.WarningMsg("Warning, class DataEditor.EditableDataObjectTreed has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(reader, target, parentClassId);
						}
						else
						{
							_163A7C700(target, reader);
						}
						return;
					}
				case 1:
					// Unlike ReadString, ReadBool is given the header's wire type, so the bool's
					// decoding depends on the header that preceded it.
					target.stripAndRelink = reader.ReadBool(wireType);
					break;
				default:
					reader.SkipProperty(wireType);
					break;
			}
		}
	}

	/// <summary>
	/// Reads transform, visibility, event tracks and keyable values, then expects parent id 16. For
	/// a class 17 object, the stream holds this level's fields, then 0 and 16, which lead to
	/// _15FAEF20C. That level reads stripAndRelink, then 0 and 5 lead to _163A7C700, then 0 and 4
	/// lead to _1FFF8B5DC, and finally 0 and 0 end the chain. The four nested calls then unwind.
	/// </summary>
	private static void _1BBD66466(BRAROTOR.T_4B84CB26 target, GALVALOR.T_D5BEB1FC reader)
	{
		for (;;)
		{
			int fieldNumber;
			GALVALOR.WireType wireType;
			reader.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 0:
					{
						uint parentClassId = (uint)reader.ReadVarUInt();
						// The expected id 16 is the class id of T_DF4651CC, which is the type
						// accepted by the parent reader called below.
						if (parentClassId != 16U)
						{
							CoreUtils.Logger.WarningMsg("Warning, class DataEditor.EditableDataObjectWithAsset has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(reader, target, parentClassId);
						}
						else
						{
							_15FAEF20C(target, reader);
						}
						return;
					}
				case 1:
					// The value is read as a generic object and unboxed. ReadObject must return a
					// boxed Vector3, because any other type or null makes this cast throw and
					// aborts the read of the whole object.
					target.localPosition = (Vector3)ReadObject(reader, true, null);
					break;
				case 2:
					// The same unboxing rule applies here: the returned object must be a boxed
					// Quaternion.
					target.localRotation = (Quaternion)ReadObject(reader, true, null);
					break;
				case 3:
					// The scale is read and unboxed like localPosition, so the same type
					// requirement holds.
					target.localScale = (Vector3)ReadObject(reader, true, null);
					break;
				case 4:
					target.active = reader.ReadBool(wireType);
					break;
				case 5:
					target.gizmoVisible = reader.ReadBool(wireType);
					break;
				case 6:
					// Event tracks come from a list helper that takes only the reader. The result
					// replaces the existing eventTracks instead of being merged with it.
					target.eventTracks = ReadAnimationKeyList(reader);
					break;
				case 7:
					// Keyable property values are read by a separate helper. The assignment
					// replaces any values the object already held.
					target.keyablePropertiesValues = _1BEBB4CB7(reader);
					break;
				case 8:
					target.DebugMode = reader.ReadBool(wireType);
					break;
				// Fields numbered 9 and above, or any other number with no case, are skipped here
				// without a warning.
				default:
					reader.SkipProperty(wireType);
					break;
			}
		}
	}
}
