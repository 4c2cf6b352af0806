/// <summary>
/// Three label colour choices, valued 0 to 2 in order.
/// </summary>
public enum eIdolUILabelColor
{
	kWhite,
	kBlack,
	kSMSBlue
}
