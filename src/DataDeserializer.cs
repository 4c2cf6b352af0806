using System;
using UnityEngine;

public partial class DataDeserializer
{
	public static void ReadPropertiesFallback(Serialization.DataReader reader, object target, uint classId)
	{
		switch (classId)
		{
			case 0U:
				Logging.Logger.WarningMsg("Warning unknown class ID " + classId);
				break;
			case 4U:
				ReadEditableDataObject(target as DataEditor.EditableDataObject, reader);
				break;
			case 5U:
				ReadEditableDataObjectTreed(target as DataEditor.EditableDataObjectTreed, reader);
				break;
			case 16U:
				ReadEditableDataObjectWithAsset(target as DataEditor.EditableDataObjectWithAsset, reader);
				break;
			case 17U:
				ReadClass17(target as DataEditor.DataClass17, reader);
				break;
			case 18U:
				target = ReadClass18Value(reader);
				break;
			case 19U:
				target = ReadClass19Value(reader);
				break;
			case 20U:
				ReadClass20(target as DataEditor.DataClass20, reader);
				break;
			case 21U:
				ReadClass21(target as DataEditor.DataClass21, reader);
				break;
			case 22U:
				ReadClass22(target as DataEditor.DataClass22, reader);
				break;
			case 23U:
				ReadClass23(target as DataEditor.DataClass23, reader);
				break;
			case 24U:
				ReadClass24(target as Core.DataClass24, reader);
				break;
			case 25U:
				ReadClass25(target as DataEditor.DataClass25, reader);
				break;
			case 29U:
				ReadClass29(target as DataEditor.DataClass29, reader);
				break;
			case 30U:
				ReadClass30(target as DataEditor.DataClass30, reader);
				break;
			case 33U:
				ReadClass33(target as Core.DataClass33, reader);
				break;
			case 34U:
				ReadClass34(target as Core.DataClass34, reader);
				break;
			case 36U:
				ReadClass36(target as DataEditor.Visuals.DataClass36, reader);
				break;
			case 37U:
				ReadClass37(target as DataEditor.Visuals.DataClass37, reader);
				break;
			case 38U:
				ReadClass38(target as DataEditor.Visuals.DataClass38, reader);
				break;
			case 39U:
				ReadClass39(target as DataEditor.DataClass39, reader);
				break;
			case 40U:
				ReadClass40(target as DataEditor.DataClass40, reader);
				break;
			case 41U:
				ReadClass41(target as DataEditor.DataClass41, reader);
				break;
			case 42U:
				ReadClass42(target as DataEditor.DataClass42, reader);
				break;
			case 43U:
				ReadClass43(target as DataEditor.Nodes.DataClass43, reader);
				break;
			case 44U:
				ReadClass44(target as DataEditor.DataClass44, reader);
				break;
			case 45U:
				ReadClass45(target as DataEditor.DataClass45, reader);
				break;
			case 46U:
				ReadClass46(target as DataEditor.Nodes.DataClass46, reader);
				break;
			case 47U:
				ReadClass47(target as DataEditor.Nodes.DataClass47, reader);
				break;
			case 49U:
				ReadClass49(target as DataEditor.DataClass49, reader);
				break;
			case 50U:
				target = ReadClass50Value(reader);
				break;
			case 51U:
				ReadClass51(target as DataEditor.Nodes.DataClass51, reader);
				break;
			case 52U:
				ReadClass52(target as DataEditor.Nodes.DataClass52, reader);
				break;
			case 53U:
				ReadClass53(target as DataEditor.Nodes.DataClass53, reader);
				break;
			case 54U:
				ReadClass54(target as DataEditor.Nodes.DataClass54, reader);
				break;
			case 55U:
				ReadClass55(target as DataEditor.Nodes.DataClass55, reader);
				break;
			case 56U:
				ReadClass56(target as DataEditor.Nodes.DataClass56, reader);
				break;
			case 57U:
				ReadClass57(target as Core.DataClass57, reader);
				break;
			case 58U:
				ReadClass58(target as DataEditor.DataClass58, reader);
				break;
			case 59U:
				ReadClass59(target as DataEditor.DataClass59, reader);
				break;
			case 60U:
				ReadClass60(target as DataEditor.DataClass60, reader);
				break;
			case 69U:
				target = ReadClass69Value(reader);
				break;
			case 73U:
				ReadClass73(target as Gameplay.DataClass73, reader);
				break;
			case 74U:
				ReadClass74(target as Gameplay.DataClass74, reader);
				break;
			case 75U:
				ReadClass75(target as Gameplay.DataClass75, reader);
				break;
			case 76U:
				ReadClass76(target as Core.DataClass76, reader);
				break;
			case 78U:
				ReadClass78(target as Gameplay.DataClass78, reader);
				break;
			case 79U:
				ReadClass79(target as Gameplay.DataClass79, reader);
				break;
			case 81U:
				ReadClass81(target as Gameplay.DataClass81, reader);
				break;
			case 82U:
				ReadClass82(target as Gameplay.DataClass82, reader);
				break;
			case 83U:
				ReadClass83(target as Gameplay.DataClass83, reader);
				break;
			case 84U:
				ReadClass84(target as Story.DataClass84, reader);
				break;
			case 85U:
				ReadClass85(target as Story.DataClass85, reader);
				break;
			case 86U:
				ReadClass86(target as Story.DataClass86, reader);
				break;
			case 87U:
				ReadClass87(target as Story.DataClass87, reader);
				break;
			case 88U:
				ReadClass88(target as Story.DataClass88, reader);
				break;
			case 89U:
				ReadClass89(target as Gameplay.DataClass89, reader);
				break;
			case 90U:
				ReadClass90(target as Gameplay.DataClass90, reader);
				break;
			case 91U:
				ReadClass91(target as Gameplay.DataClass91, reader);
				break;
			case 94U:
				ReadClass94(target as Core.DataClass94, reader);
				break;
			case 95U:
				ReadClass95(target as Core.DataClass95, reader);
				break;
			case 96U:
				ReadClass96(target as Core.DataClass96, reader);
				break;
			case 97U:
				ReadClass97(target as Gameplay.DataClass97, reader);
				break;
			case 98U:
				ReadClass98(target as Gameplay.DataClass98, reader);
				break;
			case 99U:
				ReadClass99(target as Gameplay.DataClass99, reader);
				break;
			case 100U:
				ReadClass100(target as DataClass100, reader);
				break;
			case 101U:
				ReadClass101(target as DataClass101, reader);
				break;
			case 102U:
				ReadClass102(target as global::GameStateItemModel, reader);
				break;
			case 103U:
				ReadClass103(target as DataClass103, reader);
				break;
			case 104U:
				ReadClass104(target as DataClass104, reader);
				break;
			case 105U:
				ReadClass105(target as DataClass105, reader);
				break;
			case 106U:
				ReadClass106(target as DataClass106, reader);
				break;
			case 107U:
				ReadClass107(target as global::GameStateModel, reader);
				break;
			case 108U:
				ReadClass108(target as global::GameStateVariableModel, reader);
				break;
			case 109U:
				ReadClass109(target as DataClass109, reader);
				break;
			case 110U:
				ReadClass110(target as DataClass110, reader);
				break;
			case 111U:
				ReadClass111(target as DataClass111, reader);
				break;
			case 112U:
				ReadClass112(target as DataClass112, reader);
				break;
			case 113U:
				ReadClass113(target as DataClass113, reader);
				break;
			case 114U:
				ReadClass114(target as DataClass114, reader);
				break;
			case 115U:
				ReadClass115(target as DataClass115, reader);
				break;
			case 116U:
				ReadClass116(target as DataClass116, reader);
				break;
			case 117U:
				ReadClass117(target as DataClass117, reader);
				break;
			case 118U:
				ReadClass118(target as DataClass118, reader);
				break;
			case 119U:
				ReadClass119(target as DataClass119, reader);
				break;
			case 120U:
				ReadClass120(target as DataClass120, reader);
				break;
			case 121U:
				ReadClass121(target as DataClass121, reader);
				break;
			case 122U:
				ReadClass122(target as DataClass122, reader);
				break;
			case 123U:
				ReadClass123(target as Story.Conditions.DataClass123, reader);
				break;
			case 124U:
				ReadClass124(target as Gameplay.Conditions.DataClass124, reader);
				break;
			case 125U:
				ReadClass125(target as Gameplay.Conditions.DataClass125, reader);
				break;
			case 126U:
				ReadClass126(target as Gameplay.Conditions.DataClass126, reader);
				break;
			case 127U:
				ReadClass127(target as Gameplay.Conditions.DataClass127, reader);
				break;
			case 128U:
				ReadClass128(target as Gameplay.Conditions.DataClass128, reader);
				break;
			case 129U:
				ReadClass129(target as Gameplay.Conditions.DataClass129, reader);
				break;
			case 130U:
				ReadClass130(target as Gameplay.DataClass130, reader);
				break;
			case 131U:
				ReadClass131(target as Gameplay.DataClass131, reader);
				break;
			case 132U:
				ReadClass132(target as Gameplay.DataClass132, reader);
				break;
			case 133U:
				ReadClass133(target as Gameplay.DataClass133, reader);
				break;
			case 134U:
				ReadClass134(target as Gameplay.DataClass134, reader);
				break;
			case 135U:
				ReadClass135(target as Gameplay.DataClass135, reader);
				break;
			case 136U:
				ReadClass136(target as Gameplay.DataClass136, reader);
				break;
			case 137U:
				ReadClass137(target as Gameplay.DataClass137, reader);
				break;
			case 138U:
				ReadClass138(target as Gameplay.DataClass138, reader);
				break;
			case 139U:
				ReadClass139(target as Gameplay.DataClass139, reader);
				break;
			case 140U:
				ReadClass140(target as Gameplay.DataClass140, reader);
				break;
			case 141U:
				ReadClass141(target as Gameplay.DataClass141, reader);
				break;
			case 142U:
				ReadClass142(target as Gameplay.DataClass142, reader);
				break;
			case 143U:
				ReadClass143(target as Gameplay.DataClass143, reader);
				break;
			case 144U:
				ReadClass144(target as Gameplay.DataClass144, reader);
				break;
			case 145U:
				ReadClass145(target as Gameplay.DataClass145, reader);
				break;
			case 146U:
				ReadClass146(target as Gameplay.DataClass146, reader);
				break;
			case 147U:
				ReadClass147(target as Gameplay.DataClass147, reader);
				break;
			case 148U:
				ReadClass148(target as Gameplay.DataClass148, reader);
				break;
			case 149U:
				ReadClass149(target as Gameplay.DataClass149, reader);
				break;
			case 150U:
				ReadClass150(target as Gameplay.DataClass150, reader);
				break;
			case 151U:
				ReadClass151(target as Gameplay.DataClass151, reader);
				break;
			case 152U:
				ReadClass152(target as Gameplay.DataClass152, reader);
				break;
			case 153U:
				ReadClass153(target as Gameplay.DataClass153, reader);
				break;
			case 155U:
				ReadClass155(target as Gameplay.DataClass155, reader);
				break;
			case 156U:
				ReadClass156(target as Gameplay.DataClass156, reader);
				break;
			case 157U:
				ReadClass157(target as Gameplay.DataClass157, reader);
				break;
			case 158U:
				ReadClass158(target as Gameplay.DataClass158, reader);
				break;
			case 159U:
				ReadClass159(target as Gameplay.DataClass159, reader);
				break;
			case 160U:
				ReadClass160(target as Gameplay.DataClass160, reader);
				break;
			case 161U:
				ReadClass161(target as Gameplay.DataClass161, reader);
				break;
			case 162U:
				ReadClass162(target as Gameplay.DataClass162, reader);
				break;
			case 163U:
				ReadClass163(target as Gameplay.DataClass163, reader);
				break;
			case 164U:
				ReadClass164(target as Gameplay.DataClass164, reader);
				break;
			case 165U:
				ReadClass165(target as Gameplay.DataClass165, reader);
				break;
			case 166U:
				ReadClass166(target as Gameplay.DataClass166, reader);
				break;
			case 167U:
				ReadClass167(target as Gameplay.DataClass167, reader);
				break;
			case 168U:
				ReadClass168(target as Gameplay.DataClass168, reader);
				break;
			case 169U:
				target = ReadClass169Value(reader);
				break;
			case 170U:
				ReadClass170(target as DataClass170, reader);
				break;
			case 171U:
				ReadClass171(target as Gameplay.DataClass171, reader);
				break;
			case 172U:
				ReadClass172(target as Gameplay.DataClass172, reader);
				break;
			case 173U:
				ReadClass173(target as Gameplay.DataClass173, reader);
				break;
			case 174U:
				ReadClass174(target as DataEditor.DataClass174, reader);
				break;
			case 175U:
				ReadClass175(target as Gameplay.DataClass175, reader);
				break;
			case 176U:
				ReadClass176(target as Gameplay.DataClass176, reader);
				break;
			case 177U:
				ReadClass177(target as Gameplay.DataClass177, reader);
				break;
			case 178U:
				ReadClass178(target as Gameplay.DataClass178, reader);
				break;
			case 179U:
				ReadClass179(target as Gameplay.DataClass179, reader);
				break;
			case 180U:
				ReadClass180(target as Gameplay.DataClass180, reader);
				break;
			case 181U:
				ReadClass181(target as Gameplay.DataClass181, reader);
				break;
			case 182U:
				ReadClass182(target as Gameplay.DataClass182, reader);
				break;
			case 183U:
				ReadClass183(target as Gameplay.DataClass183, reader);
				break;
			case 184U:
				ReadClass184(target as Gameplay.DataClass184, reader);
				break;
			case 185U:
				ReadClass185(target as Gameplay.DataClass185, reader);
				break;
			case 186U:
				ReadClass186(target as Gameplay.DataClass186, reader);
				break;
			case 187U:
				ReadClass187(target as Gameplay.DataClass187, reader);
				break;
			case 188U:
				ReadClass188(target as Gameplay.DataClass188, reader);
				break;
			case 189U:
				ReadClass189(target as Gameplay.DataClass189, reader);
				break;
			case 190U:
				ReadClass190(target as Gameplay.DataClass190, reader);
				break;
			case 191U:
				ReadClass191(target as Gameplay.DataClass191, reader);
				break;
			case 192U:
				ReadClass192(target as Story.DataClass192, reader);
				break;
			case 193U:
				ReadClass193(target as Gameplay.DataClass193, reader);
				break;
			case 194U:
				ReadClass194(target as Gameplay.DataClass194, reader);
				break;
			case 195U:
				ReadClass195(target as Gameplay.DataClass195, reader);
				break;
			case 196U:
				ReadClass196(target as Gameplay.DataClass196, reader);
				break;
			case 197U:
				ReadClass197(target as Gameplay.DataClass197, reader);
				break;
			case 198U:
				ReadClass198(target as Gameplay.DataClass198, reader);
				break;
			case 199U:
				ReadClass199(target as Gameplay.DataClass199, reader);
				break;
			case 200U:
				ReadClass200(target as Gameplay.DataClass200, reader);
				break;
			case 201U:
				ReadClass201(target as Gameplay.DataClass201, reader);
				break;
			case 231U:
				ReadClass231(target as Gameplay.Actions.DataClass231, reader);
				break;
			case 232U:
				ReadClass232(target as Gameplay.Actions.DataClass232, reader);
				break;
			case 236U:
				ReadClass236(target as Progress.DataClass236, reader);
				break;
			case 237U:
				ReadClass237(target as Progress.Conditions.DataClass237, reader);
				break;
			case 238U:
				ReadClass238(target as Progress.DataClass238, reader);
				break;
			case 239U:
				ReadClass239(target as Progress.Conditions.DataClass239, reader);
				break;
			case 240U:
				ReadClass240(target as Progress.Conditions.DataClass240, reader);
				break;
			case 241U:
				ReadClass241(target as Progress.Conditions.DataClass241, reader);
				break;
			case 244U:
				ReadClass244(target as Progress.Rewards.DataClass244, reader);
				break;
			case 245U:
				ReadClass245(target as Progress.Rewards.DataClass245, reader);
				break;
			case 246U:
				ReadClass246(target as Progress.Rewards.DataClass246, reader);
				break;
			case 247U:
				ReadClass247(target as Progress.Rewards.DataClass247, reader);
				break;
			case 248U:
				ReadClass248(target as Progress.Rewards.DataClass248, reader);
				break;
			case 249U:
				ReadClass249(target as Progress.Rewards.DataClass249, reader);
				break;
			case 250U:
				ReadClass250(target as Gameplay.DataClass250, reader);
				break;
			case 251U:
				ReadClass251(target as DataEditor.DataClass251, reader);
				break;
			case 252U:
				ReadClass252(target as Progress.Rewards.DataClass252, reader);
				break;
			case 253U:
				ReadClass253(target as Gameplay.DataClass253, reader);
				break;
			case 254U:
				ReadClass254(target as DataClass254, reader);
				break;
			case 255U:
				ReadClass255(target as Gameplay.DataClass255, reader);
				break;
			case 256U:
				ReadClass256(target as Gameplay.DataClass256, reader);
				break;
			case 258U:
				ReadClass258(target as Gameplay.DataClass258, reader);
				break;
			case 259U:
				ReadClass259(target as Gameplay.DataClass259, reader);
				break;
			case 306U:
				ReadClass306(target as Gameplay.DataClass306, reader);
				break;
			case 307U:
				ReadClass307(target as Gameplay.DataClass307, reader);
				break;
			case 315U:
				ReadClass315(target as GameDataSave, reader);
				break;
			case 316U:
				ReadClass316(target as DataClass316, reader);
				break;
			case 317U:
				ReadClass317(target as Gameplay.DataClass317, reader);
				break;
			case 321U:
				ReadClass321(target as DataClass321, reader);
				break;
			case 329U:
				ReadClass329(target as DataClass329, reader);
				break;
			case 330U:
				ReadClass330(target as CheckpointModel, reader);
				break;
			case 331U:
				ReadClass331(target as MidLevelCheckpointModel, reader);
				break;
			case 332U:
				ReadClass332(target as Gameplay.DataClass332, reader);
				break;
			case 333U:
				ReadClass333(target as Gameplay.DataClass333, reader);
				break;
			case 334U:
				ReadClass334(target as Progress.DataClass334, reader);
				break;
			case 335U:
				ReadClass335(target as Progress.DataClass335, reader);
				break;
			case 336U:
				ReadClass336(target as Progress.DataClass336, reader);
				break;
			case 337U:
				ReadClass337(target as Progress.DataClass337, reader);
				break;
			case 338U:
				ReadClass338(target as Progress.DataClass338, reader);
				break;
			case 339U:
				ReadClass339(target as Progress.Conditions.DataClass339, reader);
				break;
			case 341U:
				ReadClass341(target as Progress.DataClass341, reader);
				break;
			case 342U:
				ReadClass342(target as global::EpisodePlaythroughModel, reader);
				break;
			case 343U:
				ReadClass343(target as Progress.DataClass343, reader);
				break;
			case 346U:
				ReadClass346(target as Gameplay.DataClass346, reader);
				break;
			case 347U:
				ReadClass347(target as Progress.DataClass347, reader);
				break;
			case 349U:
				ReadClass349(target as DataClass349, reader);
				break;
			case 357U:
				ReadClass357(target as DataClass357, reader);
				break;
			case 358U:
				ReadClass358(target as Progress.DataClass358, reader);
				break;
			case 359U:
				ReadClass359(target as Progress.DataClass359, reader);
				break;
			case 360U:
				ReadClass360(target as Progress.DataClass360, reader);
				break;
			case 361U:
				ReadClass361(target as Gameplay.DataClass361, reader);
				break;
			case 364U:
				ReadClass364(target as Progress.DataClass364, reader);
				break;
			default:
				Logging.Logger.WarningMsg("Warning unknown class " + classId);
				reader.SkipClass();
				break;
		}
	}

	private static void ReadEditableDataObject(DataEditor.EditableDataObject target, Serialization.DataReader reader)
	{
		for (;;)
		{
			int fieldNumber;
			Serialization.WireType wireType;
			reader.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 0:
					{
						uint parentClassId = (uint)reader.ReadVarUInt();
						if (parentClassId != 0U)
						{
							Logging.Logger.Msg("Warning, class DataEditor.EditableDataObject has no defined parent, this code should be unreachable");
							reader.SkipClass();
						}
						return;
					}
				case 1:
					target.uniqueId = reader.ReadString();
					break;
				case 2:
					target.nodeName = reader.ReadString();
					break;
				default:
					reader.SkipProperty(wireType);
					break;
			}
		}
	}

	private static void ReadEditableDataObjectTreed(DataEditor.EditableDataObjectTreed target, Serialization.DataReader reader)
	{
		for (; ; )
		{
			int fieldNumber;
			Serialization.WireType wireType;
			reader.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 0:
					{
						uint parentClassId = (uint)reader.ReadVarUInt();
						if (parentClassId != 4U)
						{
							Logging.Logger.WarningMsg("Warning, class DataEditor.EditableDataObject has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(reader, target, parentClassId);
						}
						else
						{
							ReadEditableDataObject(target, reader);
						}
						return;
					}
				case 1:
					target.m_children = ReadChildren(target, reader);
					break;
				case 2:
					target.nodeName = reader.ReadString();
					break;
				default:
					reader.SkipProperty(wireType);
					break;
			}
		}
	}

	private static void ReadEditableDataObjectWithAsset(DataEditor.EditableDataObjectWithAsset target, Serialization.DataReader reader)
	{
		for (; ; )
		{
			int fieldNumber;
			Serialization.WireType wireType;
			reader.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 0:
					{
						uint parentClassId = (uint)reader.ReadVarUInt();
						if (parentClassId != 5U)
						{
							Logging.Logger.WarningMsg("Warning, class DataEditor.EditableDataObjectTreed has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(reader, target, parentClassId);
						}
						else
						{
							ReadEditableDataObjectTreed(target, reader);
						}
						return;
					}
				case 1:
					target.stripAndRelink = reader.ReadBool(wireType);
					break;
				default:
					reader.SkipProperty(wireType);
					break;
			}
		}
	}

	private static void ReadClass17(DataEditor.DataClass17 target, Serialization.DataReader reader)
	{
		for (;;)
		{
			int fieldNumber;
			Serialization.WireType wireType;
			reader.ReadHeaderOrZero(out fieldNumber, out wireType);
			switch (fieldNumber)
			{
				case 0:
					{
						uint parentClassId = (uint)reader.ReadVarUInt();
						if (parentClassId != 16U)
						{
							Logging.Logger.WarningMsg("Warning, class DataEditor.EditableDataObjectWithAsset has a different parent than the data description. This may cause problems");
							ReadPropertiesFallback(reader, target, parentClassId);
						}
						else
						{
							ReadEditableDataObjectWithAsset(target, reader);
						}
						return;
					}
				case 1:
					target.localPosition = (Vector3)ReadObject(reader, true, null);
					break;
				case 2:
					target.localRotation = (Quaternion)ReadObject(reader, true, null);
					break;
				case 3:
					target.localScale = (Vector3)ReadObject(reader, true, null);
					break;
				case 4:
					target.active = reader.ReadBool(wireType);
					break;
				case 5:
					target.gizmoVisible = reader.ReadBool(wireType);
					break;
				case 6:
					target.eventTracks = ReadEventTracks(reader);
					break;
				case 7:
					target.keyablePropertiesValues = ReadKeyablePropertiesValues(reader);
					break;
				case 8:
					target.DebugMode = reader.ReadBool(wireType);
					break;
				default:
					reader.SkipProperty(wireType);
					break;
			}
		}
	}
}
