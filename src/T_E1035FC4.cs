public partial class T_E1035FC4
{
	/// <summary>
	/// Reads one serialized object from reader and returns it, or null. The stream layout is an
	/// optional size prefix (read only when hasSize is true), then a variable-length class id, then
	/// the payload. The id selects a concrete type. Most branches construct an empty instance and
	/// hand it to a per-type helper that fills it from the same reader. After the switch, the
	/// result may be registered and may trigger an asset load. A null return has three causes: a
	/// zero size, a zero class id, or an id with no case.
	/// </summary>
	public static object ReadObject(GALVALOR.T_D5BEB1FC reader, bool hasSize = true, BRAROTOR.HierarchicalDataObject parent = null)
	{
		// Stays null when the id falls to the default branch, because that branch only skips data
		// and never assigns. The null result then makes both post-switch checks fail, so nothing
		// is registered or loaded for an unknown id.
		object result = null;
		// Remains 0 when hasSize is false. The default branch relies on this to choose between
		// skipping by a known length and skipping by class.
		int size = 0;
		// When hasSize is false, reading starts directly at the class id, so the caller must have
		// positioned the reader there.
		if (hasSize)
		{
			// The size is consumed before the class id. Callers that pass hasSize true must
			// therefore write or hold data in size-then-id order.
			size = reader.ReadSize();
			// A zero size marks an empty entry. Returning here means the class id is never read,
			// so the reader moves only past the size value. For example, a size of 0 returns null
			// and leaves the next entry's bytes untouched.
			if (size == 0)
			{
				return null;
			}
		}
		// The class id is read as a variable-length unsigned integer and cast to uint. Every case
		// label below is compared against this cast value.
		uint classId = (uint)reader.ReadVarUInt();
		// A zero id also yields null. At this point the reader has consumed the size (if any) and
		// the id, and nothing after them.
		if (classId == 0)
		{
			return null;
		}
		// Case labels are sparse, for example 4, 5, 17, 18, and then jumps such as 259 to 306. Any
		// id without a label, including ones in the gaps, goes to default. Where a case assigns
		// parent, it does so through an as-cast to HierarchicalDataObject before the fill helper
		// runs, so the link is already set while the helper reads. Such a case depends on its type
		// deriving from HierarchicalDataObject; otherwise the cast gives null and the assignment
		// throws NullReferenceException. Cases without that step ignore the parent argument.
		switch (classId)
		{
		case 4u:
			// The instance is filled by _1FFF8B5DC. Because it is an EditableDataObject, the
			// registration step after the switch always applies to it.
			result = new BRAROTOR.EditableDataObject();
			_1FFF8B5DC(result as BRAROTOR.EditableDataObject, reader);
			break;
		case 5u:
			// Parent is assigned before _163A7C700 runs. A caller that wants this object attached
			// to a tree passes that tree's node as parent; with the default null, the object is
			// read without one.
			result = new BRAROTOR.HierarchicalDataObject();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_163A7C700(result as BRAROTOR.HierarchicalDataObject, reader);
			break;
		case 17u:
			// T_4B84CB26 is given the parent through the HierarchicalDataObject cast, so this case
			// relies on T_4B84CB26 deriving from that class.
			result = new BRAROTOR.T_4B84CB26();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1BBD66466(result as BRAROTOR.T_4B84CB26, reader);
			break;
		case 18u:
			// Unlike most branches, no instance is created here. _18623D77B reads the reader and
			// returns the value itself, and parent is not passed to it.
			result = _18623D77B(reader);
			break;
		case 19u:
			// _1FDC80B09 also supplies the result directly from the reader, with no parent and no
			// separate fill call.
			result = _1FDC80B09(reader);
			break;
		case 20u:
			result = new BRAROTOR.T_2C991095();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_1CBA6BA55(result as BRAROTOR.T_2C991095, reader);
			break;
		case 22u:
			// Ids 22 and 23 construct their types without a parent link. Only the fill helper
			// touches them before the post-switch checks.
			result = new BRAROTOR.T_BEF8EFBF();
			_15238FF(result as BRAROTOR.T_BEF8EFBF, reader);
			break;
		case 23u:
			result = new BRAROTOR.T_B343783C();
			_1BCE55FFC(result as BRAROTOR.T_B343783C, reader);
			break;
		case 24u:
			// This type lives in ALDELIX but is still linked to parent through the
			// HierarchicalDataObject cast, like the BRAROTOR types in ids 5, 17 and 20.
			result = new ALDELIX.T_E5431E8F();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_12539D8CE(result as ALDELIX.T_E5431E8F, reader);
			break;
		case 25u:
			// A T_1FCDEA54 built here is the type checked after the switch for a bundled asset.
			// Its fields m_bundleGuidName and bundledAsset must therefore be filled by _179EC3794
			// before that check reads them.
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
			// Id 36 constructs its type without a parent link, while id 38 in the same namespace
			// does receive one.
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
			// Ids 40, 41 and 42 each receive the parent before their fill helpers run.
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
			// The Keyable property branches (ids 46, 47 and 51 to 56) never receive the parent.
			// Each has its own fill helper, one per value kind.
			result = new BRAROTOR._157877B0D.KeyableFloatListProperty();
			_1A9D75CEC(result as BRAROTOR._157877B0D.KeyableFloatListProperty, reader);
			break;
		case 47u:
			result = new BRAROTOR._157877B0D.KeyableVector3Property();
			_1C34686C8(result as BRAROTOR._157877B0D.KeyableVector3Property, reader);
			break;
		case 49u:
			// Id 49 builds a SplineCurve, filled by _12130D7E3, with no parent link.
			result = new CurveSystem.SplineCurve();
			_12130D7E3(result as CurveSystem.SplineCurve, reader);
			break;
		case 50u:
			// Id 50 returns whatever _18623D77C reads, the same pattern as id 18.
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
			// Ids 58, 59 and 60 are built without a parent and filled by their own helpers.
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
			// Id 69 takes its result straight from _1A8A60EB9 rather than filling a new instance.
			result = _1A8A60EB9(reader);
			break;
		case 73u:
			// From id 73 onward the ALRALIA types alternate. Ids 73, 75, 78, 81 and 83 take the
			// parent; ids 74, 76, 79 and 82 do not.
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
			// Ids 84 through 91 all take the parent before filling, whether their type is in
			// _16E58E206 or ALRALIA.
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
			// Ids 94, 95 and 96 construct ALDELIX types without a parent link.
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
			// Ids 97 and 99 take the parent. Id 99 builds an ExecuteCommandAction and fills it
			// with _15121DC31.
			result = new Gameplay.ExecuteCommandAction();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			_15121DC31(result as Gameplay.ExecuteCommandAction, reader);
			break;
		case 101u:
			// Ids 101 through 122 construct types from the global namespace, such as
			// GameStateModel and GameStateVariableModel. None of them receives the parent
			// argument.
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
			// Id 123 takes the parent. The following ids 124 to 129, which share the _14FDF87F1
			// namespace segment under ALRALIA, do not.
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
			// Ids 130 through 135 all take the parent. Ids 136, 139, 140, 141 and 144 to 152 do
			// not, and 137, 138, 142 and 143 do.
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
			// Ids 153, 155, 156, 159 and 160 take the parent, while 157 does not.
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
			// Ids 162 through 168, including the ConditionNode at 165, all take the parent before
			// filling.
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
			// Id 169 returns whatever ReadVector2 reads, with no parent and no fill helper.
			result = ReadVector2(reader);
			break;
		case 170u:
			// Ids 170 through 184 all take the parent and use descriptively named readers, such as
			// ReadDataObjectTreed and ReadPrototyperProject, in place of the short-named helpers.
			result = new T_244D769F();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadDataObjectTreed(result as T_244D769F, reader);
			break;
		case 171u:
			result = new ALRALIA.T_6483A877();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadDayEntryObject(result as ALRALIA.T_6483A877, reader);
			break;
		case 172u:
			result = new ALRALIA.T_A2F7D4CB();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadVOClipObject(result as ALRALIA.T_A2F7D4CB, reader);
			break;
		case 173u:
			result = new ALRALIA.T_D5E5C3A6();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadBasicEntryObject(result as ALRALIA.T_D5E5C3A6, reader);
			break;
		case 174u:
			result = new BRAROTOR.T_16EBAA47();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadCameraMode(result as BRAROTOR.T_16EBAA47, reader);
			break;
		case 175u:
			result = new ALRALIA.T_76D7E5BB();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadTextureEntryObject(result as ALRALIA.T_76D7E5BB, reader);
			break;
		case 176u:
			result = new ALRALIA.T_951AB390();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadPostersModeObject(result as ALRALIA.T_951AB390, reader);
			break;
		case 177u:
			result = new ALRALIA.T_23E75CD1();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadLocationSceneObject(result as ALRALIA.T_23E75CD1, reader);
			break;
		case 178u:
			result = new ALRALIA.T_8F250E48();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadBasicSceneObject(result as ALRALIA.T_8F250E48, reader);
			break;
		case 179u:
			result = new ALRALIA.T_77D91A7F();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadPropSceneObject(result as ALRALIA.T_77D91A7F, reader);
			break;
		case 180u:
			result = new ALRALIA.T_BFD9C065();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadContactEntryObject(result as ALRALIA.T_BFD9C065, reader);
			break;
		case 181u:
			result = new ALRALIA.T_200B34A4();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadMessageObject(result as ALRALIA.T_200B34A4, reader);
			break;
		case 182u:
			result = new ALRALIA.T_754F058A();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadTimerObject(result as ALRALIA.T_754F058A, reader);
			break;
		case 183u:
			result = new ALRALIA.T_6160F3EF();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadInteractionObject(result as ALRALIA.T_6160F3EF, reader);
			break;
		case 184u:
			result = new ALRALIA.T_8BE82202();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadPrototyperProject(result as ALRALIA.T_8BE82202, reader);
			break;
		case 186u:
			// Ids 186 through 201 are event types filled by their own readers. None of them is
			// linked to parent.
			result = new ALRALIA.T_CDBD5D02();
			ReadSoundEvent(result as ALRALIA.T_CDBD5D02, reader);
			break;
		case 187u:
			result = new ALRALIA.T_C5B41164();
			ReadSoundMarkerEvent(result as ALRALIA.T_C5B41164, reader);
			break;
		case 188u:
			result = new ALRALIA.T_42CF4D9A();
			ReadLookAtIKEvent(result as ALRALIA.T_42CF4D9A, reader);
			break;
		case 189u:
			result = new ALRALIA.T_90901777();
			ReadAnimationEvent(result as ALRALIA.T_90901777, reader);
			break;
		case 190u:
			result = new ALRALIA.T_2AFDDAA6();
			ReadLookAtEvent(result as ALRALIA.T_2AFDDAA6, reader);
			break;
		case 191u:
			result = new ALRALIA.T_BF260004();
			ReadFollowPathEvent(result as ALRALIA.T_BF260004, reader);
			break;
		case 192u:
			result = new _16E58E206.T_BB1470A2();
			ReadBehaviorEvent(result as _16E58E206.T_BB1470A2, reader);
			break;
		case 193u:
			result = new ALRALIA.T_6C80F463();
			ReadFaceAnimationEvent(result as ALRALIA.T_6C80F463, reader);
			break;
		case 194u:
			result = new ALRALIA.T_2188093C();
			ReadBlendShapeEvent(result as ALRALIA.T_2188093C, reader);
			break;
		case 195u:
			result = new ALRALIA.T_5F5C2F3C();
			ReadAnimationSessionEvent(result as ALRALIA.T_5F5C2F3C, reader);
			break;
		case 196u:
			result = new ALRALIA.T_98E8F2F9();
			ReadTransformAnimationEvent(result as ALRALIA.T_98E8F2F9, reader);
			break;
		case 197u:
			result = new ALRALIA.T_D04D04C8();
			ReadAudioEvent(result as ALRALIA.T_D04D04C8, reader);
			break;
		case 198u:
			result = new ALRALIA.T_EA2BF618();
			ReadObject_ClassPrototyperData_TimelineDurationEvent(result as ALRALIA.T_EA2BF618, reader);
			break;
		case 199u:
			result = new ALRALIA.T_7875334A();
			ReadObject_ClassPrototyperData_TimelineWebEvent(result as ALRALIA.T_7875334A, reader);
			break;
		case 200u:
			result = new ALRALIA.T_49982C9();
			ReadObject_ClassPrototyperData_TimelineSetPropertyEvent(result as ALRALIA.T_49982C9, reader);
			break;
		case 201u:
			result = new ALRALIA.T_8E76DC4F();
			ReadObject_ClassPrototyperData_AnimationEvent(result as ALRALIA.T_8E76DC4F, reader);
			break;
		case 231u:
			// Ids 231 and 232 construct types under _1BC36F1AC and take the parent.
			result = new ALRALIA._1BC36F1AC.T_E3D19C71();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadObject_ClassPrototyperData_Workspace_WorkspaceCamera_CameraInstance(result as ALRALIA._1BC36F1AC.T_E3D19C71, reader);
			break;
		case 232u:
			result = new ALRALIA._1BC36F1AC.T_524DBAE5();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadObject_ClassPrototyperData_Workspace_WorkspaceCamera_Enhanced_Accurate(result as ALRALIA._1BC36F1AC.T_524DBAE5, reader);
			break;
		case 236u:
			// Among ids 236 to 241, only 236 and 238 take the parent. Ids 237, 239, 240 and 241
			// are filled without it.
			result = new _1C948E24B.BacktalkPuzzle();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadObject_ClassDataEditor_CoreMode_BacktalkMode(result as _1C948E24B.BacktalkPuzzle, reader);
			break;
		case 237u:
			result = new _1C948E24B._14FDF87F1.T_4A9FCA5A();
			ReadObject_ClassDataEditor_CoreMode_BacktalkMode_Reference(result as _1C948E24B._14FDF87F1.T_4A9FCA5A, reader);
			break;
		case 238u:
			result = new _1C948E24B.BacktalkResult();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadObject_ClassDataEditor_CoreMode_ModeObjectTree(result as _1C948E24B.BacktalkResult, reader);
			break;
		case 239u:
			result = new Cutscenes.Nodes.BacktalkCutscene();
			ReadObject_ClassDataEditor_CoreMode_BacktalkMode_Singular(result as Cutscenes.Nodes.BacktalkCutscene, reader);
			break;
		case 240u:
			result = new _1C948E24B._14FDF87F1.T_20C23D();
			ReadObject_ClassDataEditor_CoreMode_BacktalkMode_Reference_Sequence(result as _1C948E24B._14FDF87F1.T_20C23D, reader);
			break;
		case 241u:
			result = new _1C948E24B._14FDF87F1.T_425E4DF5();
			ReadObject_ClassDataEditor_CoreMode_BacktalkMode_Reference_Hotspotted(result as _1C948E24B._14FDF87F1.T_425E4DF5, reader);
			break;
		case 244u:
			// Ids 244 through 249 construct types under _19184704F without a parent link, each
			// with a matching reader.
			result = new _1C948E24B._19184704F.T_D99F44CE();
			ReadObject_ClassEventNarrative_MarkerEvent_TutorialStepEvent(result as _1C948E24B._19184704F.T_D99F44CE, reader);
			break;
		case 245u:
			result = new _1C948E24B._19184704F.T_5E46479F();
			ReadObject_ClassEventNarrative_MarkerEvent_ForceCharacterToStateEvent(result as _1C948E24B._19184704F.T_5E46479F, reader);
			break;
		case 246u:
			result = new _1C948E24B._19184704F.T_7AC75CD5();
			ReadObject_ClassEventNarrative_MarkerEvent_UnlockEntryViaMarkerEvent(result as _1C948E24B._19184704F.T_7AC75CD5, reader);
			break;
		case 247u:
			result = new _1C948E24B._19184704F.T_76410BF8();
			ReadObject_ClassEventNarrative_MarkerEvent_StopTutorialAtStepEvent(result as _1C948E24B._19184704F.T_76410BF8, reader);
			break;
		case 248u:
			result = new _1C948E24B._19184704F.T_C2D90DE2();
			ReadObject_ClassEventNarrative_MarkerEvent_NitronicCounterMarkerEvent(result as _1C948E24B._19184704F.T_C2D90DE2, reader);
			break;
		case 249u:
			result = new _1C948E24B._19184704F.T_F296587D();
			ReadObject_ClassEventNarrative_MarkerEvent_ForceSongByInstanceMarkerEvent(result as _1C948E24B._19184704F.T_F296587D, reader);
			break;
		case 250u:
			// Ids 250 to 255 and 258, 259, 306 and 307 are all built without the parent. Each uses
			// the reader named at its call.
			result = new ALRALIA.FaceWrinkleProperties();
			ReadObject_ClassPrototyperData_TimelineWrinkleEvent(result as ALRALIA.FaceWrinkleProperties, reader);
			break;
		case 251u:
			result = new CurveSystem.PropertyBinding();
			ReadObject_ClassDataEditor_Graph_Serialized_KeyablePropertyValue(result as CurveSystem.PropertyBinding, reader);
			break;
		case 252u:
			result = new _1C948E24B._19184704F.T_D957619D();
			ReadObject_ClassEventNarrative_MarkerEvent_DisplayEvent(result as _1C948E24B._19184704F.T_D957619D, reader);
			break;
		case 253u:
			result = new ALRALIA.T_B33477CE();
			ReadObject_ClassPrototyperData_Environs_DynamicCamera_CameraMarkerEvent(result as ALRALIA.T_B33477CE, reader);
			break;
		case 254u:
			result = new T_F6DEE320();
			// Id 254 pairs T_F6DEE320 with _1DE738560 and is not given a parent.
			_1DE738560(result as T_F6DEE320, reader);
			break;
		case 255u:
			result = new TVR.T_FAD775F2();
			ReadObject_ClassPrototyperData_TimelineCustomAudioEvent(result as TVR.T_FAD775F2, reader);
			break;
		case 256u:
			// Id 256 is the only id between 250 and 259 that takes the parent.
			result = new ALRALIA.T_6468FA9D();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadObject_ClassPrototyperData_EntryObject(result as ALRALIA.T_6468FA9D, reader);
			break;
		case 258u:
			result = new ALRALIA.T_443419F3();
			ReadObject_ClassPrototyperData_TimelineActionTimeEvent(result as ALRALIA.T_443419F3, reader);
			break;
		case 259u:
			result = new ALRALIA.T_CA572B05();
			ReadObject_ClassEventNarrative_MarkerEvent_ChangeEnvironmentMarkerEvent(result as ALRALIA.T_CA572B05, reader);
			break;
		case 306u:
			result = new ALRALIA.T_EE0D8DE();
			ReadObject_ClassPrototyperData_TimelineActionFloatEvent(result as ALRALIA.T_EE0D8DE, reader);
			break;
		case 307u:
			result = new ALRALIA.T_E47D74FC();
			ReadLightProbeUsageEvent(result as ALRALIA.T_E47D74FC, reader);
			break;
		case 315u:
			// Id 315 builds a GameDataSave through ReadGameDataSave without a parent. Id 316 right
			// after it does take one.
			result = new GameDataSave();
			ReadGameDataSave(result as GameDataSave, reader);
			break;
		case 316u:
			result = new T_59B7B63D();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadCharAnimSet(result as T_59B7B63D, reader);
			break;
		case 317u:
			result = new ALRALIA.T_B84D0946();
			ReadAttachObjectEvent(result as ALRALIA.T_B84D0946, reader);
			break;
		case 321u:
			result = new T_7F7F4FD7();
			ReadSetGameVarEvent(result as T_7F7F4FD7, reader);
			break;
		case 329u:
			// Ids 317, 321, 329, 330, 331 and 332 are built without parent links. They include the
			// checkpoint models at 330 and 331.
			result = new T_4374D5FF();
			ReadGameVariables(result as T_4374D5FF, reader);
			break;
		case 330u:
			result = new CheckpointModel();
			ReadCheckpointModel(result as CheckpointModel, reader);
			break;
		case 331u:
			result = new MidLevelCheckpointModel();
			ReadMidLevelCheckpointModel(result as MidLevelCheckpointModel, reader);
			break;
		case 332u:
			result = new ALRALIA.T_15BE0465();
			ReadNodeIdentifierEvent(result as ALRALIA.T_15BE0465, reader);
			break;
		case 334u:
			// Ids 334 through 338, 341, 343, 347 and 349 take the parent. Ids 339, 342, 346 and
			// 357 do not.
			result = new _1C948E24B.T_3502BF5D();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadEpisodeData(result as _1C948E24B.T_3502BF5D, reader);
			break;
		case 335u:
			result = new _1C948E24B.T_D81BBCF4();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadGalleryItemData(result as _1C948E24B.T_D81BBCF4, reader);
			break;
		case 336u:
			result = new _1C948E24B.T_224FE4D7();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadMenuData(result as _1C948E24B.T_224FE4D7, reader);
			break;
		case 337u:
			result = new _1C948E24B.T_D14C8E7();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadContentEntry(result as _1C948E24B.T_D14C8E7, reader);
			break;
		case 338u:
			result = new _1C948E24B.T_AE1BC6DD();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadContentGroup(result as _1C948E24B.T_AE1BC6DD, reader);
			break;
		case 339u:
			result = new _1C948E24B._14FDF87F1.T_D7ACC84B();
			ReadVideoNode(result as _1C948E24B._14FDF87F1.T_D7ACC84B, reader);
			break;
		case 341u:
			result = new _1C948E24B.T_50C082ED();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadBonusContentData(result as _1C948E24B.T_50C082ED, reader);
			break;
		case 342u:
			result = new EpisodePlaythroughModel();
			ReadEpisodePlaythroughModel(result as EpisodePlaythroughModel, reader);
			break;
		case 343u:
			result = new _1C948E24B.T_217E2223();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadVideoData(result as _1C948E24B.T_217E2223, reader);
			break;
		case 346u:
			result = new ALRALIA.T_A797A44A();
			ReadRumbleEvent(result as ALRALIA.T_A797A44A, reader);
			break;
		case 347u:
			result = new _1C948E24B.T_B29E3980();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadAchievementData(result as _1C948E24B.T_B29E3980, reader);
			break;
		case 349u:
			result = new T_424E0D59();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadBehaviorSeqEventData(result as T_424E0D59, reader);
			break;
		case 357u:
			result = new T_69992AF2();
			ReadGatedContentCommand(result as T_69992AF2, reader);
			break;
		case 358u:
			// The final labelled ids, 358, 359, 360 and 364, all take the parent. Id 360 builds a
			// BacktalkCue and fills it with ReadSongData.
			result = new _1C948E24B.T_7F2FF8AA();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadContentCategory(result as _1C948E24B.T_7F2FF8AA, reader);
			break;
		case 359u:
			result = new _1C948E24B.T_429B21AA();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadCreditsEntry(result as _1C948E24B.T_429B21AA, reader);
			break;
		case 360u:
			result = new _1C948E24B.BacktalkCue();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadSongData(result as _1C948E24B.BacktalkCue, reader);
			break;
		case 364u:
			result = new _1C948E24B.T_AFB8A2FB();
			(result as BRAROTOR.HierarchicalDataObject).parent = parent;
			ReadChoiceData(result as _1C948E24B.T_AFB8A2FB, reader);
			break;
		default:
			// The warning text is the fixed prefix joined with the decimal id. For example, id 400
			// reaches here and logs "Warning unknown class 400".
			T_EF48DC26.WarningMsg("Warning unknown class " + classId);
			// Size can only be positive here when hasSize was true, because a zero size already
			// returned earlier. For example, a prefix of 12 with an unknown id calls
			// SkipObject(12). The same id read with hasSize false leaves size at 0 and falls back
			// to SkipClass.
			if (size > 0)
			{
				// This skip uses the length read before the id. The caller can then keep reading
				// the next entry even though this one's type has no case.
				reader.SkipObject(size);
			}
			else
			{
				// Without a known length, SkipClass is left to find the end of the entry from the
				// reader itself.
				reader.SkipClass();
			}
			break;
		}
		// Registration runs only after the fill helper has returned, so the registry receives an
		// object whose fields are already read. Any result that casts to EditableDataObject is
		// registered, including subclass instances from any case. A null result from the default
		// branch is skipped.
		BRAROTOR.EditableDataObject registrable = result as BRAROTOR.EditableDataObject;
		if (registrable != null)
		{
			// Registration happens before the asset check below. Any object that reaches the asset
			// loader has therefore already been passed to the registry, if it qualifies for both
			// steps.
			BRAROTOR.DataObjectRegistry.RegisterObject(registrable);
		}
		// The load is requested only when all three conditions hold: the result is a T_1FCDEA54,
		// its bundle name is neither null nor empty, and bundledAsset is true. If the name is
		// empty or bundledAsset is false, the object is returned without loading.
		BRAROTOR.T_1FCDEA54 asset = result as BRAROTOR.T_1FCDEA54;
		if (asset != null && !string.IsNullOrEmpty(asset.m_bundleGuidName) && asset.bundledAsset)
		{
			// The second argument is T_11E143C6.m_currentLoadedAsset as it stands when this object
			// finishes reading. A change to that static value between two reads changes what each
			// load call receives.
			T_E714B491.Singleton.LoadAsset(asset, T_11E143C6.m_currentLoadedAsset);
		}
		// The result can be a freshly filled instance, a value returned by a helper, or null.
		// Callers must handle the null cases from a zero size, a zero id, or an unknown id.
		return result;
	}
}
