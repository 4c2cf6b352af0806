/// <summary>
/// Button sound categories, where the last value, kNumTypes, equals the count of real types, 6.
/// </summary>
public enum eButtonSoundType
{
	kClick,
	kBack,
	kOpenMenu,
	kActivate,
	kSelect,
	kSpecific,
	kNumTypes
}
