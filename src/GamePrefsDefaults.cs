/*
 * Sets up preference-backed settings. InitDefaults clears the base class's lock, writes save slot
 * 0 and calls ResetAllSettingsFromPrefs on seven nested types and then
 * ProfileUtil.InitializeSettings. It then locks again and subscribes CalledOnPrefsChange to
 * onPrefsInitialized, so the same seven resets run whenever that event fires.
 */
using UnityEngine;

internal class GamePrefsDefaults : T_4374D5FF
{
    public static void InitFirstTimeRun()
    {
        T_1005C221.T_A00AC79F.SetInitialSettings();
    }

    public static void InitDefaults()
    {
        T_4374D5FF.m_locked = false;

        WriteNumber("CurrentSaveSlot", 0f);
        T_1005C221.T_A00AC79F.ResetAllSettingsFromPrefs();
        T_1005C221.T_C96F8B47.ResetAllSettingsFromPrefs();
        T_1005C221.T_542F8CA7.ResetAllSettingsFromPrefs();
        T_1005C221.T_429306B8.ResetAllSettingsFromPrefs();
        T_1005C221.T_B89B96BC.ResetAllSettingsFromPrefs();
        T_1005C221.T_948ABF01.ResetAllSettingsFromPrefs();
        T_1005C221.T_449E2C00.ResetAllSettingsFromPrefs();
        ProfileUtil.InitializeSettings();

        T_4374D5FF.m_locked = true;

        // Each call to InitDefaults adds another subscription, so calling it twice makes the
        // handler run twice.
        T_4374D5FF.onPrefsInitialized += CalledOnPrefsChange;
    }

    public static void CalledOnPrefsChange()
    {
        T_1005C221.T_A00AC79F.ResetAllSettingsFromPrefs();
        T_1005C221.T_449E2C00.ResetAllSettingsFromPrefs();
        T_1005C221.T_429306B8.ResetAllSettingsFromPrefs();
        T_1005C221.T_C96F8B47.ResetAllSettingsFromPrefs();
        T_1005C221.T_948ABF01.ResetAllSettingsFromPrefs();
        T_1005C221.T_B89B96BC.ResetAllSettingsFromPrefs();
        T_1005C221.T_542F8CA7.ResetAllSettingsFromPrefs();
    }
}
