public partial class T_E1035FC4
{
	/// <summary>
	/// Reads one record and returns the object it describes, or null. Ids 1 to 364 are handled,
	/// with gaps. A record is either a null marker, a known id whose object is created and filled,
	/// or an unknown id that is logged and skipped. The parent argument is attached only for the
	/// ids whose case assigns it. Every other case ignores it, and the default of null leaves the
	/// link empty.
	/// </summary>
	public static object ReadObject(GALVALOR.T_D5BEB1FC reader, bool hasSize, BRAROTOR.HierarchicalDataObject parent = null)
	{
		// Stays null for null records and for unknown ids. Null results get no registration or
		// asset loading further down.
		object result = null;
		// Stays 0 when hasSize is false. That 0 later makes an unknown id fall back to SkipClass
		// rather than a sized skip.
		int size = 0;
		if (hasSize)
		{
			// A sized record carries its byte length ahead of the id. A length of 0 is a null
			// record and has no id after it, so the method returns before reading one.
			size = reader.ReadSize();
			if (size == 0)
			{
				return null;
			}
		}
		// The id is always read when a record gets this far, whether or not a size came first.
		uint classId = (uint)reader.ReadVarUInt();
		// Id 0 is the null marker. Nothing follows it, so the stream is left just after the id.
		if (classId == 0)
		{
			return null;
		}
		// Each known id maps to exactly one type and one fill routine. Ids missing from this list
		// are treated as unknown and skipped, not read. The fill routine must consume exactly that
		// type's fields, or every record read after it is misaligned. In cases that link a parent,
		// the link is set before the fill call, so it is already in place while the fields are
		// read.
		switch (classId)
		{
		// This type is the one tested for registration after the switch. A plain instance created
		// here is registered like any derived object.
		case 4u:
			result = new BRAROTOR.EditableDataObject();
			_1FFF8B5DC(result as BRAROTOR.EditableDataObject, reader);
			break;
		// The fill routine runs after the parent is set, so the new object already points at its
		// owner during filling. Moving the assignment after the fill would leave it null for that
		// whole step.
		case 5u:
			result = new BRAROTOR.HierarchicalDataObject();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_163A7C700(result as BRAROTOR.HierarchicalDataObject, reader);
			break;
		// Casting to the type created in case 5 before assigning parent means this object must be
		// one of those. Otherwise the cast yields null and the assignment throws.
		case 17u:
			result = new BRAROTOR.T_4B84CB26();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1BBD66466(result as BRAROTOR.T_4B84CB26, reader);
			break;
		// These helper cases read and build the object themselves and are not given the parent.
		// Whatever they return still goes through the registration and asset checks below. Ids 19,
		// 50, 69 and 169 follow the same pattern.
		case 18u:
			result = _18623D77B(reader);
			break;
		case 19u:
			result = _1FDC80B09(reader);
			break;
		case 20u:
			result = new BRAROTOR.T_2C991095();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1CBA6BA55(result as BRAROTOR.T_2C991095, reader);
			break;
		case 22u:
			result = new BRAROTOR.T_BEF8EFBF();
			_15238FF(result as BRAROTOR.T_BEF8EFBF, reader);
			break;
		case 23u:
			result = new BRAROTOR.T_B343783C();
			_1BCE55FFC(result as BRAROTOR.T_B343783C, reader);
			break;
		case 24u:
			result = new ALDELIX.T_E5431E8F();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_12539D8CE(result as ALDELIX.T_E5431E8F, reader);
			break;
		case 25u:
			// The type created here is the one tested for bundled-asset loading after the switch.
			// A record of this id can trigger an asset load once it is filled.
			result = new BRAROTOR.T_1FCDEA54();
			_179EC3794(result as BRAROTOR.T_1FCDEA54, reader);
			break;
		case 29u:
			result = new BRAROTOR.T_CBE7ABE();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_12FF42AFE(result as BRAROTOR.T_CBE7ABE, reader);
			break;
		case 30u:
			result = new BRAROTOR.T_F53DDC15();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_11D074555(result as BRAROTOR.T_F53DDC15, reader);
			break;
		case 33u:
			result = new ALDELIX.T_878B0075();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1B041C948(result as ALDELIX.T_878B0075, reader);
			break;
		case 34u:
			result = new ALDELIX.T_E1C2C083();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1F13AB6B0(result as ALDELIX.T_E1C2C083, reader);
			break;
		case 36u:
			result = new BRAROTOR._165972D5F.T_7808CA07();
			_19E572D4E(result as BRAROTOR._165972D5F.T_7808CA07, reader);
			break;
		case 38u:
			result = new BRAROTOR._165972D5F.T_645A627();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1D6EC4192(result as BRAROTOR._165972D5F.T_645A627, reader);
			break;
		case 39u:
			result = new BRAROTOR.T_C89750F();
			_12036514F(result as BRAROTOR.T_C89750F, reader);
			break;
		case 40u:
			result = new BRAROTOR.T_D14DA6A2();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1EB5D9E2(result as BRAROTOR.T_D14DA6A2, reader);
			break;
		case 41u:
			result = new BRAROTOR.T_46AF848B();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1CF413ECB(result as BRAROTOR.T_46AF848B, reader);
			break;
		case 42u:
			result = new BRAROTOR.T_1C4E8E29();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1F087AD69(result as BRAROTOR.T_1C4E8E29, reader);
			break;
		case 46u:
			result = new BRAROTOR._157877B0D.KeyableFloatListProperty();
			_1A9D75CEC(result as BRAROTOR._157877B0D.KeyableFloatListProperty, reader);
			break;
		case 47u:
			result = new BRAROTOR._157877B0D.KeyableVector3Property();
			_1C34686C8(result as BRAROTOR._157877B0D.KeyableVector3Property, reader);
			break;
		case 49u:
			result = new CurveSystem.SplineCurve();
			_12130D7E3(result as CurveSystem.SplineCurve, reader);
			break;
		case 50u:
			result = _18623D77C(reader);
			break;
		case 51u:
			result = new BRAROTOR._157877B0D.KeyableFloatProperty();
			_1B791927A(result as BRAROTOR._157877B0D.KeyableFloatProperty, reader);
			break;
		case 52u:
			result = new BRAROTOR._157877B0D.KeyableBoolProperty();
			_1F7ABAB04(result as BRAROTOR._157877B0D.KeyableBoolProperty, reader);
			break;
		case 53u:
			result = new BRAROTOR._157877B0D.KeyableIntProperty();
			_1307B4543(result as BRAROTOR._157877B0D.KeyableIntProperty, reader);
			break;
		case 54u:
			result = new BRAROTOR._157877B0D.KeyableUIntProperty();
			_1A0EF3574(result as BRAROTOR._157877B0D.KeyableUIntProperty, reader);
			break;
		case 55u:
			result = new BRAROTOR._157877B0D.KeyableColor32Property();
			_11CCE25AA(result as BRAROTOR._157877B0D.KeyableColor32Property, reader);
			break;
		case 56u:
			result = new BRAROTOR._157877B0D.KeyableQuaternionProperty();
			_1ADE354FA(result as BRAROTOR._157877B0D.KeyableQuaternionProperty, reader);
			break;
		case 58u:
			result = new BRAROTOR.T_FBA18AF7();
			_141327C37(result as BRAROTOR.T_FBA18AF7, reader);
			break;
		case 59u:
			result = new BRAROTOR.T_5CE5BCCD();
			_1CD37550D(result as BRAROTOR.T_5CE5BCCD, reader);
			break;
		case 60u:
			result = new BRAROTOR.T_B6AF9197();
			_15F34B6D7(result as BRAROTOR.T_B6AF9197, reader);
			break;
		case 69u:
			result = _1A8A60EB9(reader);
			break;
		case 73u:
			result = new ALRALIA.T_2DF7735C();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_13D60D385(result as ALRALIA.T_2DF7735C, reader);
			break;
		case 74u:
			result = new ALRALIA.T_A1DC6F28();
			_11722A9C1(result as ALRALIA.T_A1DC6F28, reader);
			break;
		case 75u:
			result = new ALRALIA.T_8F32748D();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_14A876DCE(result as ALRALIA.T_8F32748D, reader);
			break;
		case 76u:
			result = new ALDELIX.T_EA18063B();
			_1CC2D555C(result as ALDELIX.T_EA18063B, reader);
			break;
		case 78u:
			result = new ALRALIA.T_8A94A29A();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1B433BA63(result as ALRALIA.T_8A94A29A, reader);
			break;
		case 79u:
			result = new ALRALIA.T_2EC06D7A();
			_11DAA607D(result as ALRALIA.T_2EC06D7A, reader);
			break;
		case 81u:
			result = new ALRALIA.T_2AB4DCD8();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1A2B6AEFD(result as ALRALIA.T_2AB4DCD8, reader);
			break;
		case 82u:
			result = new ALRALIA.T_12848B04();
			_17FAF1B5F(result as ALRALIA.T_12848B04, reader);
			break;
		case 83u:
			result = new ALRALIA.T_58A5E6E2();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_18881516B(result as ALRALIA.T_58A5E6E2, reader);
			break;
		case 84u:
			result = new _16E58E206.T_EC0FF041();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_19A4943F9(result as _16E58E206.T_EC0FF041, reader);
			break;
		case 85u:
			result = new _16E58E206.T_DFD666E2();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1BEFF515A(result as _16E58E206.T_DFD666E2, reader);
			break;
		case 86u:
			result = new _16E58E206.T_CA818FEF();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1CBBB94C7(result as _16E58E206.T_CA818FEF, reader);
			break;
		case 87u:
			result = new _16E58E206.T_2F37D64F();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1B5ECF147(result as _16E58E206.T_2F37D64F, reader);
			break;
		case 88u:
			result = new _16E58E206.T_4DDFD83B();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_19987C553(result as _16E58E206.T_4DDFD83B, reader);
			break;
		case 89u:
			result = new ALRALIA.T_8074424F();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_111432D00(result as ALRALIA.T_8074424F, reader);
			break;
		case 90u:
			result = new ALRALIA.T_82A838F2();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_122959AE9(result as ALRALIA.T_82A838F2, reader);
			break;
		case 91u:
			result = new ALRALIA.T_F24F8B5F();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1DA18CEAE(result as ALRALIA.T_F24F8B5F, reader);
			break;
		case 94u:
			result = new ALDELIX.T_760B8346();
			_1B4BC5125(result as ALDELIX.T_760B8346, reader);
			break;
		case 95u:
			result = new ALDELIX.T_E6DC38C8();
			_1EC235527(result as ALDELIX.T_E6DC38C8, reader);
			break;
		case 96u:
			result = new ALDELIX.T_7F406960();
			_1962FE50D(result as ALDELIX.T_7F406960, reader);
			break;
		case 97u:
			result = new ALRALIA.T_5E1D6E11();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_19407ED0E(result as ALRALIA.T_5E1D6E11, reader);
			break;
		case 99u:
			result = new Gameplay.ExecuteCommandAction();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_15121DC31(result as Gameplay.ExecuteCommandAction, reader);
			break;
		case 101u:
			result = new T_B3312BBE();
			_1F0DA58FE(result as T_B3312BBE, reader);
			break;
		case 102u:
			result = new GameStateItemModel();
			_1C1B18D7E(result as GameStateItemModel, reader);
			break;
		case 103u:
			result = new T_9F07CE41();
			_1CE137281(result as T_9F07CE41, reader);
			break;
		case 104u:
			result = new T_20DE3741();
			_1BD15D981(result as T_20DE3741, reader);
			break;
		case 105u:
			result = new T_28222631();
			_16E82EC71(result as T_28222631, reader);
			break;
		case 106u:
			result = new T_EE20AC91();
			_1FF613BD1(result as T_EE20AC91, reader);
			break;
		case 107u:
			result = new GameStateModel();
			_1E409F861(result as GameStateModel, reader);
			break;
		case 108u:
			result = new GameStateVariableModel();
			_1F1C27F15(result as GameStateVariableModel, reader);
			break;
		case 109u:
			result = new T_69248C3C();
			_1A597C(result as T_69248C3C, reader);
			break;
		case 110u:
			result = new T_D6554573();
			_114ADF4B3(result as T_D6554573, reader);
			break;
		case 111u:
			result = new T_89513AE7();
			_143FE727(result as T_89513AE7, reader);
			break;
		case 112u:
			result = new T_EBF56254();
			_1FC463194(result as T_EBF56254, reader);
			break;
		case 113u:
			result = new T_40F121F9();
			_150799D39(result as T_40F121F9, reader);
			break;
		case 114u:
			result = new T_A5D46B1E();
			_135A05E5E(result as T_A5D46B1E, reader);
			break;
		case 115u:
			result = new T_E683C16F();
			_1B483FEAF(result as T_E683C16F, reader);
			break;
		case 116u:
			result = new T_CB9A7F6E();
			_1EE4583AE(result as T_CB9A7F6E, reader);
			break;
		case 117u:
			result = new T_1AC3CF39();
			_1F4BC8C79(result as T_1AC3CF39, reader);
			break;
		case 118u:
			result = new T_81306F0B();
			_11FE27B4B(result as T_81306F0B, reader);
			break;
		case 119u:
			result = new T_547556E0();
			_1B3043F20(result as T_547556E0, reader);
			break;
		case 120u:
			result = new T_C8E4A342();
			_1921F8182(result as T_C8E4A342, reader);
			break;
		case 121u:
			result = new T_DBDCDD0F();
			_17B0DE14F(result as T_DBDCDD0F, reader);
			break;
		case 122u:
			result = new T_6A7DF63A();
			_1E495E97A(result as T_6A7DF63A, reader);
			break;
		case 123u:
			result = new _16E58E206._14FDF87F1.T_49D773A4();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1C350184D(result as _16E58E206._14FDF87F1.T_49D773A4, reader);
			break;
		case 124u:
			result = new ALRALIA._14FDF87F1.T_F45060BF();
			_180FFEE35(result as ALRALIA._14FDF87F1.T_F45060BF, reader);
			break;
		case 125u:
			result = new ALRALIA._14FDF87F1.T_74A043F9();
			_1826B80C7(result as ALRALIA._14FDF87F1.T_74A043F9, reader);
			break;
		case 126u:
			result = new ALRALIA._14FDF87F1.T_BBB6DDD9();
			_13160623(result as ALRALIA._14FDF87F1.T_BBB6DDD9, reader);
			break;
		case 127u:
			result = new ALRALIA._14FDF87F1.T_292E8302();
			_1578C8768(result as ALRALIA._14FDF87F1.T_292E8302, reader);
			break;
		case 128u:
			result = new ALRALIA._14FDF87F1.T_9C232202();
			_1AE4E7B58(result as ALRALIA._14FDF87F1.T_9C232202, reader);
			break;
		case 129u:
			result = new ALRALIA._14FDF87F1.T_2EBFC594();
			_19650CBBE(result as ALRALIA._14FDF87F1.T_2EBFC594, reader);
			break;
		case 130u:
			result = new ALRALIA.T_40D3AC06();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_163577373(result as ALRALIA.T_40D3AC06, reader);
			break;
		case 131u:
			result = new ALRALIA.T_D26D92C7();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_18C65A0D8(result as ALRALIA.T_D26D92C7, reader);
			break;
		case 132u:
			result = new ALRALIA.T_84CA9E43();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_110C12D7E(result as ALRALIA.T_84CA9E43, reader);
			break;
		case 133u:
			result = new ALRALIA.T_16CD17B3();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1AA66388A(result as ALRALIA.T_16CD17B3, reader);
			break;
		case 134u:
			result = new ALRALIA.T_42DA86BF();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_12B6B1F74(result as ALRALIA.T_42DA86BF, reader);
			break;
		case 135u:
			result = new ALRALIA.T_A12C79C4();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1B01292F(result as ALRALIA.T_A12C79C4, reader);
			break;
		case 136u:
			result = new ALRALIA.T_29D6BE04();
			_15647D313(result as ALRALIA.T_29D6BE04, reader);
			break;
		case 137u:
			result = new ALRALIA.T_28D7A275();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_159A3CA6E(result as ALRALIA.T_28D7A275, reader);
			break;
		case 138u:
			result = new ALRALIA.T_35BF8C49();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1FFF215F8(result as ALRALIA.T_35BF8C49, reader);
			break;
		case 139u:
			result = new ALRALIA.T_54CA09FB();
			_1FF493044(result as ALRALIA.T_54CA09FB, reader);
			break;
		case 140u:
			result = new ALRALIA.T_572354F6();
			_1BE04F907(result as ALRALIA.T_572354F6, reader);
			break;
		case 141u:
			result = new ALRALIA.T_6EDAA2CA();
			_1B94AB181(result as ALRALIA.T_6EDAA2CA, reader);
			break;
		case 142u:
			result = new ALRALIA.T_79119908();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_18DC33C4B(result as ALRALIA.T_79119908, reader);
			break;
		case 143u:
			result = new ALRALIA.T_91B65A8C();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_186DF68AB(result as ALRALIA.T_91B65A8C, reader);
			break;
		case 144u:
			result = new ALRALIA.T_934A6E80();
			_1E66EC345(result as ALRALIA.T_934A6E80, reader);
			break;
		case 145u:
			result = new ALRALIA.T_FAE28767();
			_19C455A02(result as ALRALIA.T_FAE28767, reader);
			break;
		case 146u:
			result = new ALRALIA.T_84393D03();
			_1904D539A(result as ALRALIA.T_84393D03, reader);
			break;
		case 147u:
			result = new ALRALIA.T_24A958FC();
			_17E69C363(result as ALRALIA.T_24A958FC, reader);
			break;
		case 148u:
			result = new ALRALIA.T_30AB365F();
			_122DD5D60(result as ALRALIA.T_30AB365F, reader);
			break;
		case 149u:
			result = new ALRALIA.T_687B366D();
			_1E611F6BA(result as ALRALIA.T_687B366D, reader);
			break;
		case 150u:
			result = new ALRALIA.T_58D8C982();
			_16EC4418B(result as ALRALIA.T_58D8C982, reader);
			break;
		case 151u:
			result = new ALRALIA.T_75B4074B();
			_12D7E5552(result as ALRALIA.T_75B4074B, reader);
			break;
		case 152u:
			result = new ALRALIA.T_96B348F7();
			_17D05E688(result as ALRALIA.T_96B348F7, reader);
			break;
		case 153u:
			result = new ALRALIA.T_933DDD42();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1B53236C9(result as ALRALIA.T_933DDD42, reader);
			break;
		case 155u:
			result = new ALRALIA.T_8B65263E();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_13CE51F6F(result as ALRALIA.T_8B65263E, reader);
			break;
		case 156u:
			result = new ALRALIA.T_FD77464D();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1F95C1266(result as ALRALIA.T_FD77464D, reader);
			break;
		case 157u:
			result = new ALRALIA.T_728B452F();
			_1B57D3F24(result as ALRALIA.T_728B452F, reader);
			break;
		case 159u:
			result = new ALRALIA.T_BAD3EBB2();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1B32201EF(result as ALRALIA.T_BAD3EBB2, reader);
			break;
		case 160u:
			result = new ALRALIA.T_216EE4F2();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_16A761791(result as ALRALIA.T_216EE4F2, reader);
			break;
		case 162u:
			result = new ALRALIA.T_7203ACD9();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_19553998(result as ALRALIA.T_7203ACD9, reader);
			break;
		case 163u:
			result = new ALRALIA.T_BDDE6CE0();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_14688CD9(result as ALRALIA.T_BDDE6CE0, reader);
			break;
		case 164u:
			result = new ALRALIA.T_5B75ACD9();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1A99EAD4C(result as ALRALIA.T_5B75ACD9, reader);
			break;
		case 165u:
			result = new StoryEngine.ConditionNode();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_11AE159(result as StoryEngine.ConditionNode, reader);
			break;
		case 166u:
			result = new ALRALIA.T_A6A72625();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1F4CDB1EC(result as ALRALIA.T_A6A72625, reader);
			break;
		case 167u:
			result = new ALRALIA.T_3E49B377();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1A77F04FC(result as ALRALIA.T_3E49B377, reader);
			break;
		case 168u:
			result = new ALRALIA.T_A0855345();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1AC116880(result as ALRALIA.T_A0855345, reader);
			break;
		case 169u:
			result = _18623D77A(reader);
			break;
		case 170u:
			result = new T_244D769F();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1928E54DF(result as T_244D769F, reader);
			break;
		case 171u:
			result = new ALRALIA.T_6483A877();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1FBA1B4A0(result as ALRALIA.T_6483A877, reader);
			break;
		case 172u:
			result = new ALRALIA.T_A2F7D4CB();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_15CB6F796(result as ALRALIA.T_A2F7D4CB, reader);
			break;
		case 173u:
			result = new ALRALIA.T_D5E5C3A6();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1EA9C2287(result as ALRALIA.T_D5E5C3A6, reader);
			break;
		case 174u:
			result = new BRAROTOR.T_16EBAA47();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1B0D50487(result as BRAROTOR.T_16EBAA47, reader);
			break;
		case 175u:
			result = new ALRALIA.T_76D7E5BB();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1F74B0B1A(result as ALRALIA.T_76D7E5BB, reader);
			break;
		case 176u:
			result = new ALRALIA.T_951AB390();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_15AB88B67(result as ALRALIA.T_951AB390, reader);
			break;
		case 177u:
			result = new ALRALIA.T_23E75CD1();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_17D0C7528(result as ALRALIA.T_23E75CD1, reader);
			break;
		case 178u:
			result = new ALRALIA.T_8F250E48();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_17548972B(result as ALRALIA.T_8F250E48, reader);
			break;
		case 179u:
			result = new ALRALIA.T_77D91A7F();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_136E73F76(result as ALRALIA.T_77D91A7F, reader);
			break;
		case 180u:
			result = new ALRALIA.T_BFD9C065();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_121A37562(result as ALRALIA.T_BFD9C065, reader);
			break;
		case 181u:
			result = new ALRALIA.T_200B34A4();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1D3EFF81B(result as ALRALIA.T_200B34A4, reader);
			break;
		case 182u:
			result = new ALRALIA.T_754F058A();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_15F94BE9D(result as ALRALIA.T_754F058A, reader);
			break;
		case 183u:
			result = new ALRALIA.T_6160F3EF();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1DB13980A(result as ALRALIA.T_6160F3EF, reader);
			break;
		case 184u:
			result = new ALRALIA.T_8BE82202();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_19FE598B3(result as ALRALIA.T_8BE82202, reader);
			break;
		case 186u:
			result = new ALRALIA.T_CDBD5D02();
			_1F91BBCE7(result as ALRALIA.T_CDBD5D02, reader);
			break;
		case 187u:
			result = new ALRALIA.T_C5B41164();
			_13C2BEB2B(result as ALRALIA.T_C5B41164, reader);
			break;
		case 188u:
			result = new ALRALIA.T_42CF4D9A();
			_1D42AE0FB(result as ALRALIA.T_42CF4D9A, reader);
			break;
		case 189u:
			result = new ALRALIA.T_90901777();
			_1C12FBEA2(result as ALRALIA.T_90901777, reader);
			break;
		case 190u:
			result = new ALRALIA.T_2AFDDAA6();
			_183319B9D(result as ALRALIA.T_2AFDDAA6, reader);
			break;
		case 191u:
			result = new ALRALIA.T_BF260004();
			_11A759BDF(result as ALRALIA.T_BF260004, reader);
			break;
		case 192u:
			result = new _16E58E206.T_BB1470A2();
			_1849B2B6A(result as _16E58E206.T_BB1470A2, reader);
			break;
		case 193u:
			result = new ALRALIA.T_6C80F463();
			_11142708C(result as ALRALIA.T_6C80F463, reader);
			break;
		case 194u:
			result = new ALRALIA.T_2188093C();
			_1758A4C71(result as ALRALIA.T_2188093C, reader);
			break;
		case 195u:
			result = new ALRALIA.T_5F5C2F3C();
			_1125BD0CD(result as ALRALIA.T_5F5C2F3C, reader);
			break;
		case 196u:
			result = new ALRALIA.T_98E8F2F9();
			_1BA40443A(result as ALRALIA.T_98E8F2F9, reader);
			break;
		case 197u:
			result = new ALRALIA.T_D04D04C8();
			_1B06145F5(result as ALRALIA.T_D04D04C8, reader);
			break;
		case 198u:
			result = new ALRALIA.T_EA2BF618();
			_1D7D3E0EF(result as ALRALIA.T_EA2BF618, reader);
			break;
		case 199u:
			result = new ALRALIA.T_7875334A();
			_1D1E46EB7(result as ALRALIA.T_7875334A, reader);
			break;
		case 200u:
			result = new ALRALIA.T_49982C9();
			_17F832F86(result as ALRALIA.T_49982C9, reader);
			break;
		case 201u:
			result = new ALRALIA.T_8E76DC4F();
			_14F8DAFE6(result as ALRALIA.T_8E76DC4F, reader);
			break;
		case 231u:
			result = new ALRALIA._1BC36F1AC.T_E3D19C71();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1F03796C(result as ALRALIA._1BC36F1AC.T_E3D19C71, reader);
			break;
		case 232u:
			result = new ALRALIA._1BC36F1AC.T_524DBAE5();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_17896E998(result as ALRALIA._1BC36F1AC.T_524DBAE5, reader);
			break;
		case 236u:
			result = new _1C948E24B.BacktalkPuzzle();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_11CEDCF78(result as _1C948E24B.BacktalkPuzzle, reader);
			break;
		case 237u:
			result = new _1C948E24B._14FDF87F1.T_4A9FCA5A();
			_1F221068E(result as _1C948E24B._14FDF87F1.T_4A9FCA5A, reader);
			break;
		case 238u:
			result = new _1C948E24B.BacktalkResult();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1867BEB9D(result as _1C948E24B.BacktalkResult, reader);
			break;
		case 239u:
			result = new Cutscenes.Nodes.BacktalkCutscene();
			_1D5C0F6F3(result as Cutscenes.Nodes.BacktalkCutscene, reader);
			break;
		case 240u:
			result = new _1C948E24B._14FDF87F1.T_20C23D();
			_1FD976409(result as _1C948E24B._14FDF87F1.T_20C23D, reader);
			break;
		case 241u:
			result = new _1C948E24B._14FDF87F1.T_425E4DF5();
			_12A992409(result as _1C948E24B._14FDF87F1.T_425E4DF5, reader);
			break;
		case 244u:
			result = new _1C948E24B._19184704F.T_D99F44CE();
			_1B83F1948(result as _1C948E24B._19184704F.T_D99F44CE, reader);
			break;
		case 245u:
			result = new _1C948E24B._19184704F.T_5E46479F();
			_1BA7BC965(result as _1C948E24B._19184704F.T_5E46479F, reader);
			break;
		case 246u:
			result = new _1C948E24B._19184704F.T_7AC75CD5();
			_1D4D81027(result as _1C948E24B._19184704F.T_7AC75CD5, reader);
			break;
		case 247u:
			result = new _1C948E24B._19184704F.T_76410BF8();
			_1D0B12656(result as _1C948E24B._19184704F.T_76410BF8, reader);
			break;
		case 248u:
			result = new _1C948E24B._19184704F.T_C2D90DE2();
			_13E20B7A8(result as _1C948E24B._19184704F.T_C2D90DE2, reader);
			break;
		case 249u:
			result = new _1C948E24B._19184704F.T_F296587D();
			_151E628E7(result as _1C948E24B._19184704F.T_F296587D, reader);
			break;
		case 250u:
			result = new ALRALIA.FaceWrinkleProperties();
			_1FE0B6F60(result as ALRALIA.FaceWrinkleProperties, reader);
			break;
		case 251u:
			result = new CurveSystem.PropertyBinding();
			_1311449DC(result as CurveSystem.PropertyBinding, reader);
			break;
		case 252u:
			result = new _1C948E24B._19184704F.T_D957619D();
			_192719507(result as _1C948E24B._19184704F.T_D957619D, reader);
			break;
		case 253u:
			result = new ALRALIA.T_B33477CE();
			_18301BE3(result as ALRALIA.T_B33477CE, reader);
			break;
		case 254u:
			result = new T_F6DEE320();
			_1DE738560(result as T_F6DEE320, reader);
			break;
		case 255u:
			result = new TVR.T_FAD775F2();
			_1E218B267(result as TVR.T_FAD775F2, reader);
			break;
		case 256u:
			result = new ALRALIA.T_6468FA9D();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_126DF0348(result as ALRALIA.T_6468FA9D, reader);
			break;
		case 258u:
			result = new ALRALIA.T_443419F3();
			_16115A544(result as ALRALIA.T_443419F3, reader);
			break;
		case 259u:
			result = new ALRALIA.T_CA572B05();
			_159B54D8A(result as ALRALIA.T_CA572B05, reader);
			break;
		case 306u:
			result = new ALRALIA.T_EE0D8DE();
			_11BAC54A9(result as ALRALIA.T_EE0D8DE, reader);
			break;
		case 307u:
			result = new ALRALIA.T_E47D74FC();
			_19640D167(result as ALRALIA.T_E47D74FC, reader);
			break;
		case 315u:
			result = new GameDataSave();
			_1A08EDB08(result as GameDataSave, reader);
			break;
		case 316u:
			result = new T_59B7B63D();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_132CF9A7D(result as T_59B7B63D, reader);
			break;
		case 317u:
			result = new ALRALIA.T_B84D0946();
			_1E1443A43(result as ALRALIA.T_B84D0946, reader);
			break;
		case 321u:
			result = new T_7F7F4FD7();
			_1748BB017(result as T_7F7F4FD7, reader);
			break;
		case 329u:
			result = new T_4374D5FF();
			_176EDD13F(result as T_4374D5FF, reader);
			break;
		case 330u:
			result = new CheckpointModel();
			_1617E7816(result as CheckpointModel, reader);
			break;
		case 331u:
			result = new MidLevelCheckpointModel();
			_160093E0A(result as MidLevelCheckpointModel, reader);
			break;
		case 332u:
			result = new ALRALIA.T_15BE0465();
			_1B08FF130(result as ALRALIA.T_15BE0465, reader);
			break;
		case 334u:
			result = new _1C948E24B.T_3502BF5D();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1F361B5EC(result as _1C948E24B.T_3502BF5D, reader);
			break;
		case 335u:
			result = new _1C948E24B.T_D81BBCF4();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1C76EF45(result as _1C948E24B.T_D81BBCF4, reader);
			break;
		case 336u:
			result = new _1C948E24B.T_224FE4D7();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_16BF6258E(result as _1C948E24B.T_224FE4D7, reader);
			break;
		case 337u:
			result = new _1C948E24B.T_D14C8E7();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1951BC32(result as _1C948E24B.T_D14C8E7, reader);
			break;
		case 338u:
			result = new _1C948E24B.T_AE1BC6DD();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_18562E156(result as _1C948E24B.T_AE1BC6DD, reader);
			break;
		case 339u:
			result = new _1C948E24B._14FDF87F1.T_D7ACC84B();
			_18D738797(result as _1C948E24B._14FDF87F1.T_D7ACC84B, reader);
			break;
		case 341u:
			result = new _1C948E24B.T_50C082ED();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_14F39A9DE(result as _1C948E24B.T_50C082ED, reader);
			break;
		case 342u:
			result = new EpisodePlaythroughModel();
			_17B7FFCB8(result as EpisodePlaythroughModel, reader);
			break;
		case 343u:
			result = new _1C948E24B.T_217E2223();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_17D8BFE6A(result as _1C948E24B.T_217E2223, reader);
			break;
		case 346u:
			result = new ALRALIA.T_A797A44A();
			_135FF9519(result as ALRALIA.T_A797A44A, reader);
			break;
		case 347u:
			result = new _1C948E24B.T_B29E3980();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_14E6FF6CF(result as _1C948E24B.T_B29E3980, reader);
			break;
		case 349u:
			result = new T_424E0D59();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_18AE0E499(result as T_424E0D59, reader);
			break;
		case 357u:
			result = new T_69992AF2();
			_1FC069C32(result as T_69992AF2, reader);
			break;
		case 358u:
			result = new _1C948E24B.T_7F2FF8AA();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_196452395(result as _1C948E24B.T_7F2FF8AA, reader);
			break;
		case 359u:
			result = new _1C948E24B.T_429B21AA();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_141B91687(result as _1C948E24B.T_429B21AA, reader);
			break;
		case 360u:
			result = new _1C948E24B.BacktalkCue();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1BD084FA8(result as _1C948E24B.BacktalkCue, reader);
			break;
		case 364u:
			result = new _1C948E24B.T_AFB8A2FB();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1AF7536D0(result as _1C948E24B.T_AFB8A2FB, reader);
			break;
		// An unknown id is not an error. A warning is logged, result stays null, and the record's
		// bytes are skipped so later records stay aligned.
		default:
			T_EF48DC26.WarningMsg("Warning unknown class " + classId);
			// With a known length the whole record can be passed over by byte count. This covers
			// sized records only; unsized ones reach here with size still 0.
			if (size > 0)
			{
				reader.SkipObject(size);
			}
			else
			{
				// Without a length the reader must find the record's end by itself. This path is
				// taken for every unknown id read with hasSize false.
				reader.SkipClass();
			}
			break;
		}
		// Registration runs only after filling, so a registered object already holds all of its
		// fields. Any type that derives from the one in case 4 is registered too, whichever case
		// created it. A null result gives null here and is skipped.
		BRAROTOR.EditableDataObject registrable = result as BRAROTOR.EditableDataObject;
		if (registrable != null)
		{
			// Each registered object goes through this call exactly once per read.
			BRAROTOR.DataObjectRegistry.RegisterObject(registrable);
		}
		// Asset loading is also done after filling, because the condition below depends on fields
		// the fill routine set.
		BRAROTOR.T_1FCDEA54 asset = result as BRAROTOR.T_1FCDEA54;
		// All three checks must pass. The result must be the asset type or derived from it, the
		// bundle name must be neither null nor empty, and bundledAsset must be true. With any one
		// of them failing, the object is returned as read and no load is requested.
		if (asset != null && !string.IsNullOrEmpty(asset.m_bundleGuidName) && asset.bundledAsset)
		{
			// The load starts while the stream is still being read, once per qualifying record.
			// The asset currently being loaded is passed with it.
			T_E714B491.Singleton.LoadAsset(asset, T_11E143C6.m_currentLoadedAsset);
		}
		// Null here means a size of 0, an id of 0, an unknown id, or a helper case that produced
		// null.
		return result;
	}
	/// <summary>
	/// Reads a parent-class block by the class id the data gives, when that id differs from the
	/// one a fill routine expects. Value ids read and drop their value; an unknown id skips the block.
	/// </summary>
	public static void ReadPropertiesFallback(GALVALOR.T_D5BEB1FC reader, object target, uint classId)
	{
		switch (classId)
		{
		case 0U:
			CoreUtils.Logger.WarningMsg("Warning unknown class ID " + classId);
			break;
		case 4U:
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
			_1C1B18D7E(target as GameStateItemModel, reader);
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
			_1E409F861(target as GameStateModel, reader);
			break;
		case 108U:
			_1F1C27F15(target as GameStateVariableModel, reader);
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
			target = _18623D77A(reader);
			break;
		case 170U:
			_1928E54DF(target as T_244D769F, reader);
			break;
		case 171U:
			_1FBA1B4A0(target as ALRALIA.T_6483A877, reader);
			break;
		case 172U:
			_15CB6F796(target as ALRALIA.T_A2F7D4CB, reader);
			break;
		case 173U:
			_1EA9C2287(target as ALRALIA.T_D5E5C3A6, reader);
			break;
		case 174U:
			_1B0D50487(target as BRAROTOR.T_16EBAA47, reader);
			break;
		case 175U:
			_1F74B0B1A(target as ALRALIA.T_76D7E5BB, reader);
			break;
		case 176U:
			_15AB88B67(target as ALRALIA.T_951AB390, reader);
			break;
		case 177U:
			_17D0C7528(target as ALRALIA.T_23E75CD1, reader);
			break;
		case 178U:
			_17548972B(target as ALRALIA.T_8F250E48, reader);
			break;
		case 179U:
			_136E73F76(target as ALRALIA.T_77D91A7F, reader);
			break;
		case 180U:
			_121A37562(target as ALRALIA.T_BFD9C065, reader);
			break;
		case 181U:
			_1D3EFF81B(target as ALRALIA.T_200B34A4, reader);
			break;
		case 182U:
			_15F94BE9D(target as ALRALIA.T_754F058A, reader);
			break;
		case 183U:
			_1DB13980A(target as ALRALIA.T_6160F3EF, reader);
			break;
		case 184U:
			_19FE598B3(target as ALRALIA.T_8BE82202, reader);
			break;
		case 185U:
			ReadSoundEventBase(target as ALRALIA.T_F4836FF5, reader);
			break;
		case 186U:
			_1F91BBCE7(target as ALRALIA.T_CDBD5D02, reader);
			break;
		case 187U:
			_13C2BEB2B(target as ALRALIA.T_C5B41164, reader);
			break;
		case 188U:
			_1D42AE0FB(target as ALRALIA.T_42CF4D9A, reader);
			break;
		case 189U:
			_1C12FBEA2(target as ALRALIA.T_90901777, reader);
			break;
		case 190U:
			_183319B9D(target as ALRALIA.T_2AFDDAA6, reader);
			break;
		case 191U:
			_11A759BDF(target as ALRALIA.T_BF260004, reader);
			break;
		case 192U:
			_1849B2B6A(target as _16E58E206.T_BB1470A2, reader);
			break;
		case 193U:
			_11142708C(target as ALRALIA.T_6C80F463, reader);
			break;
		case 194U:
			_1758A4C71(target as ALRALIA.T_2188093C, reader);
			break;
		case 195U:
			_1125BD0CD(target as ALRALIA.T_5F5C2F3C, reader);
			break;
		case 196U:
			_1BA40443A(target as ALRALIA.T_98E8F2F9, reader);
			break;
		case 197U:
			_1B06145F5(target as ALRALIA.T_D04D04C8, reader);
			break;
		case 198U:
			_1D7D3E0EF(target as ALRALIA.T_EA2BF618, reader);
			break;
		case 199U:
			_1D1E46EB7(target as ALRALIA.T_7875334A, reader);
			break;
		case 200U:
			_17F832F86(target as ALRALIA.T_49982C9, reader);
			break;
		case 201U:
			_14F8DAFE6(target as ALRALIA.T_8E76DC4F, reader);
			break;
		case 231U:
			_1F03796C(target as ALRALIA._1BC36F1AC.T_E3D19C71, reader);
			break;
		case 232U:
			_17896E998(target as ALRALIA._1BC36F1AC.T_524DBAE5, reader);
			break;
		case 236U:
			_11CEDCF78(target as _1C948E24B.BacktalkPuzzle, reader);
			break;
		case 237U:
			_1F221068E(target as _1C948E24B._14FDF87F1.T_4A9FCA5A, reader);
			break;
		case 238U:
			_1867BEB9D(target as _1C948E24B.BacktalkResult, reader);
			break;
		case 239U:
			_1D5C0F6F3(target as Cutscenes.Nodes.BacktalkCutscene, reader);
			break;
		case 240U:
			_1FD976409(target as _1C948E24B._14FDF87F1.T_20C23D, reader);
			break;
		case 241U:
			_12A992409(target as _1C948E24B._14FDF87F1.T_425E4DF5, reader);
			break;
		case 244U:
			_1B83F1948(target as _1C948E24B._19184704F.T_D99F44CE, reader);
			break;
		case 245U:
			_1BA7BC965(target as _1C948E24B._19184704F.T_5E46479F, reader);
			break;
		case 246U:
			_1D4D81027(target as _1C948E24B._19184704F.T_7AC75CD5, reader);
			break;
		case 247U:
			_1D0B12656(target as _1C948E24B._19184704F.T_76410BF8, reader);
			break;
		case 248U:
			_13E20B7A8(target as _1C948E24B._19184704F.T_C2D90DE2, reader);
			break;
		case 249U:
			_151E628E7(target as _1C948E24B._19184704F.T_F296587D, reader);
			break;
		case 250U:
			_1FE0B6F60(target as ALRALIA.FaceWrinkleProperties, reader);
			break;
		case 251U:
			_1311449DC(target as CurveSystem.PropertyBinding, reader);
			break;
		case 252U:
			_192719507(target as _1C948E24B._19184704F.T_D957619D, reader);
			break;
		case 253U:
			_18301BE3(target as ALRALIA.T_B33477CE, reader);
			break;
		case 254U:
			_1DE738560(target as T_F6DEE320, reader);
			break;
		case 255U:
			_1E218B267(target as TVR.T_FAD775F2, reader);
			break;
		case 256U:
			_126DF0348(target as ALRALIA.T_6468FA9D, reader);
			break;
		case 258U:
			_16115A544(target as ALRALIA.T_443419F3, reader);
			break;
		case 259U:
			_159B54D8A(target as ALRALIA.T_CA572B05, reader);
			break;
		case 306U:
			_11BAC54A9(target as ALRALIA.T_EE0D8DE, reader);
			break;
		case 307U:
			_19640D167(target as ALRALIA.T_E47D74FC, reader);
			break;
		case 315U:
			_1A08EDB08(target as GameDataSave, reader);
			break;
		case 316U:
			_132CF9A7D(target as T_59B7B63D, reader);
			break;
		case 317U:
			_1E1443A43(target as ALRALIA.T_B84D0946, reader);
			break;
		case 321U:
			_1748BB017(target as T_7F7F4FD7, reader);
			break;
		case 329U:
			_176EDD13F(target as T_4374D5FF, reader);
			break;
		case 330U:
			_1617E7816(target as CheckpointModel, reader);
			break;
		case 331U:
			_160093E0A(target as MidLevelCheckpointModel, reader);
			break;
		case 332U:
			_1B08FF130(target as ALRALIA.T_15BE0465, reader);
			break;
		case 333U:
			ReadGameDataObject(target as ALRALIA.T_5F9933AE, reader);
			break;
		case 334U:
			_1F361B5EC(target as _1C948E24B.T_3502BF5D, reader);
			break;
		case 335U:
			_1C76EF45(target as _1C948E24B.T_D81BBCF4, reader);
			break;
		case 336U:
			_16BF6258E(target as _1C948E24B.T_224FE4D7, reader);
			break;
		case 337U:
			_1951BC32(target as _1C948E24B.T_D14C8E7, reader);
			break;
		case 338U:
			_18562E156(target as _1C948E24B.T_AE1BC6DD, reader);
			break;
		case 339U:
			_18D738797(target as _1C948E24B._14FDF87F1.T_D7ACC84B, reader);
			break;
		case 341U:
			_14F39A9DE(target as _1C948E24B.T_50C082ED, reader);
			break;
		case 342U:
			_17B7FFCB8(target as EpisodePlaythroughModel, reader);
			break;
		case 343U:
			_17D8BFE6A(target as _1C948E24B.T_217E2223, reader);
			break;
		case 346U:
			_135FF9519(target as ALRALIA.T_A797A44A, reader);
			break;
		case 347U:
			_14E6FF6CF(target as _1C948E24B.T_B29E3980, reader);
			break;
		case 349U:
			_18AE0E499(target as T_424E0D59, reader);
			break;
		case 357U:
			_1FC069C32(target as T_69992AF2, reader);
			break;
		case 358U:
			_196452395(target as _1C948E24B.T_7F2FF8AA, reader);
			break;
		case 359U:
			_141B91687(target as _1C948E24B.T_429B21AA, reader);
			break;
		case 360U:
			_1BD084FA8(target as _1C948E24B.BacktalkCue, reader);
			break;
		case 361U:
			_17E9D42F5(target as ALRALIA.T_1E7C15EA, reader);
			break;
		case 364U:
			_1AF7536D0(target as _1C948E24B.T_AFB8A2FB, reader);
			break;
		default:
			CoreUtils.Logger.WarningMsg("Warning unknown class " + classId);
			reader.SkipClass();
			break;
		}
	}
}
