/// <summary>
/// Interaction verbs with kNone declared last, so the default value 0 is kLook.
/// </summary>
public enum eInteractVerb
{
	kLook,
	kBacktalk,
	kSpeak,
	kKick,
	kOverlook,
	kCustomization,
	kNone
}
