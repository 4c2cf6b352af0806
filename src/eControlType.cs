/// <summary>
/// Control types by platform, with kUnknown first as value 0.
/// </summary>
public enum eControlType
{
	kUnknown,
	kPC,
	kMac,
	kLinux,
	kPS4,
	kXboxOne,
	kPS3,
	kXbox360
}
