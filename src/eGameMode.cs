/// <summary>
/// Game modes with kNone declared last, so the default value 0 is kDialog.
/// </summary>
public enum eGameMode
{
	kDialog,
	kCustomization,
	kFreeRoam,
	kCutscene,
	kPosterView,
	kMainMenu,
	kLoading,
	kVideo,
	kNone
}
