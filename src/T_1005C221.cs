/*
 * Static settings groups read stored values through T_4374D5FF, push them into live game systems,
 * and write changes back under fixed string keys. Each group has a ResetAllSettingsFromPrefs that
 * mostly feeds each getter's stored value (or the group's default constant) into the matching
 * setter, so calling it once the game systems exist re-applies saved preferences. The graphics
 * group also picks a first-run quality tier from the GPU name and memory, and a screen resolution.
 * A tier fans out into FXAA, effects, shadow and frame-cap values held in
 * T_8E34015F.s_imGraphicsSettings and Application.targetFrameRate. Key bindings are stored as
 * comma-separated integer key codes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

/// <summary>
/// Container only: each nested class is a static group of settings with its own preference keys,
/// default constants and get/set pairs, and none of them holds instance state.
/// </summary>
public class T_1005C221 {

	/// <summary>
	/// The tiers are ordered. SetInitialSettings compares them with &lt;=, and stored preference
	/// numbers and shadow-quality values are cast straight into this enum, so reordering members
	/// changes what saved numbers mean. kCustom is the tier with no preset attached.
	/// </summary>
	public enum QualityLevels
	{
		kLow,
		kMedium,
		kHigh,
		kHella,
		kCustom
	}

	/// <summary>
	/// Graphics options. Preset-driven values live in T_8E34015F.s_imGraphicsSettings, frame pacing
	/// in Application.targetFrameRate, and resolution and window mode on Unity's Screen. Most
	/// setters take a commitToPrefs flag so a value can be applied without writing preferences.
	/// </summary>
	public class T_A00AC79F{ //Graphics Settings
		public const string c_QUALITY_LEVEL_KEY = "Render_GeneralQuality";
		public const string c_SCREEN_RESOLUTION = "Screen_Resolution";
		public const string c_DISPLAY_MODE = "DISPLAY_MODE";
		public const string c_VSYNC = "VSync";
		public const string c_MSAA_LEVEL = "MSAA_Level";
		public const string c_FXAA_KEY = "Render_FXAA";
		public const string c_LOD_KEY = "Render_LODQuality";
		public const string c_TEXTURE_QUALITY_KEY = "Render_TextureQuality";
		public const string	c_EFFECTS_QUALITY_KEY = "Render_FXQuality";
		public const string c_SHADOW_QUALITY_KEY = "Render_ShadowQuality";
		public const string c_ADVANCED_VIDEO_SETTINGS_NAME_KEY = "Render_SettingsName";
		
		/// <summary>
		/// Numeric defaults go to T_4374D5FF.ReadNumber, which returns a float, and the getters
		/// cast the result back to int or QualityLevels; 2 here reads as kHigh.
		/// </summary>
		public const float	c_QualityLevelDefault = 2;
		/// <summary>
		/// Uses the same width X height format that GetResolutionFromString parses and
		/// GetStringFromResolution writes.
		/// </summary>
		public const string c_ScreenResolutionDefault = "640X480";
		/// <summary>
		/// Display mode 0 means fullscreen and 1 means windowed, matching GetDisplayMode and
		/// SetDisplayMode.
		/// </summary>
		public const int	c_DisplayModeDefault = 1;
		/// <summary>
		/// VSync values are 0 for off, 1 for a 60 fps cap and 2 for a 30 fps cap, as SetVSyncNow
		/// applies them.
		/// </summary>
		public const int	c_VSyncDefault = 1;
		public const int	c_FXAADefault = 2;
		public const float	c_MSAADefault = 0;
		public const float	c_LODDefault = 2;
		public const int	c_TextureQualityDefault = 1; // 0 = low, 1 = high
		public const float	c_EffectsQualityDefault = 2;
		public const float	c_ShadowQualityDefault = 2;
		public const string	c_VideoSettingsNameDefault = "High";

		/// <summary>
		/// Applies the stored graphics values without rewriting them, then re-derives the tier from
		/// the values just applied. That step must come last because CheckQualityLevel reads the
		/// live T_8E34015F state and GetActiveVSyncCount. The final SetQualityLevel skips only the
		/// tier key: any non-custom tier it returns still reapplies its preset and writes those
		/// individual values.
		/// </summary>
		static public void ResetAllSettingsFromPrefs()
		{
			SetSetingsDesignation(GetSettingsDesignation());
			SetVSync(GetVSync(), false);
			SetFXAA(GetFXAA(), false);
			SetTextureQuality(GetTextureQuality(), false);
			SetEffectsQuality(GetEffectsQuality(), false);
			SetShadowQuality(GetShadowQuality(), false);
			SetQualityLevel(CheckQualityLevel(), false);
		}

		/// <summary>
		/// First-run setup: picks a tier from the GPU and applies it, which writes the preset
		/// values and the tier key. It then chooses a resolution for tiers up to kHigh and sets
		/// texture quality from system memory.
		/// </summary>
		static public void SetInitialSettings()
		{

			QualityLevels qualityLevel = DetermineQualityHasTableLookup();
			// A kHella pick on a screen at least 2560 pixels wide is lowered to kHigh. A kHella
			// pick on a narrower screen stays kHella and skips the resolution block below.
			if (qualityLevel == QualityLevels.kHella && Screen.width >= 2560)
			{
				qualityLevel = QualityLevels.kHigh;	
			}
			SetQualityLevel(qualityLevel);
			if ( qualityLevel <= QualityLevels.kHigh)
			{
				//Screen res set up
				bool fullScreen = true;				
				// The target starts at 1920x1080 for kMedium and kHigh and at 1280x720 for kLow,
				// then is adjusted below.
				int width = 1920;		//Full HD			
				int height = 1080;
				if (qualityLevel == QualityLevels.kLow)
				{
					width = 1280;		//720 HD
					height = 720;
				}
				// A window taller than it is wide stays windowed and keeps the computed size
				// without searching the supported list.
				if (Screen.width < Screen.height)
				{
					fullScreen = false;
				}				
				// When the display is narrower than the target, the target width falls back to the
				// current window width, not the display width.
				if(Display.main.systemWidth < width)
				{
					width = Screen.width;
				}
				// Screens narrower than about 16:9 get a 16:10 target height, using integer math:
				// a width of 1920 gives 1920*10/16 = 1200, and 1280 gives 800.
				if ((float)Screen.width / (float)Screen.height < 1.7f)
				{
					height = width * 10/16;
				}	
				// The search picks the supported resolution with the most pixels that does not
				// exceed this count. For example, a 1920x1080 target is 2,073,600 pixels; a listed
				// 1680x1050 (1,764,000) falls short by 309,600 and a listed 1920x1080 by 0, so
				// 1920x1080 wins. Larger modes are skipped.
				int desiredPixelCount = width * height;
				if (fullScreen)
				{
					int bestResMatchIndex = 0;
					// Modes 3,000,000 or more pixels below the target never replace the starting
					// index 0, and index 0 is also the result when no mode fits.
					int bestPixelCompare = 3000000;
					Resolution[] res = Screen.resolutions;
					for (int i=0; i < res.Length; i++)
					{
						int currentPixelCount = res[i].width * res[i].height;
						int compare = desiredPixelCount - currentPixelCount;
						if (compare < 0)
						{
							//It's too big; skip it
							continue;
						}
						if (compare < bestPixelCompare)
						{
							bestPixelCompare = compare;
							bestResMatchIndex = i;
						}
					}
					width = res[bestResMatchIndex].width;
					height = res[bestResMatchIndex].height;
				}
				Screen.SetResolution(width, height, fullScreen);
			}

			// systemMemorySize is in megabytes, so more than 3 GB of RAM selects texture quality 1
			// and anything else selects 0; the choice is written to prefs.
			if (SystemInfo.systemMemorySize > 3072)
			{
				SetTextureQuality(1, true);
			}else{
				SetTextureQuality(0, true);
			}
		}
	
		/// <summary>
		/// Classifies the GPU in a fixed order. Intel names go to kLow first, then 5000 MB or more
		/// of graphics memory gives kHella, then the NVIDIA and Radeon name rules apply, and any
		/// other vendor gets kMedium. Screen.currentResolution.width feeds two flags: hResTwoK is
		/// set above 1280 and hResFullHD above 1920.
		/// </summary>
		static private QualityLevels DetermineQualityHasTableLookup()
		{
			string deviceName = SystemInfo.graphicsDeviceName.ToLower();
			int dedicatedMemory = SystemInfo.graphicsMemorySize;
			int numberFromDeviceName = 0;
			// Every digit in the lowercased name is joined into one number, including digits in
			// series prefixes: "nvidia geforce gtx 760" gives 760. A result with fewer than two
			// digits leaves the number at 0.
			string	numberString = Regex.Replace(deviceName, @"[^0-9]", string.Empty);
			if (numberString.Length > 1)
			{
				numberFromDeviceName = int.Parse(numberString);
			}
			if (deviceName.Contains("intel"))
			{
				return QualityLevels.kLow;
			}
			bool hResTwoK = false;
			bool hResFullHD = false;
			if (Screen.currentResolution.width > 1280)
			{
				hResTwoK = true;
			}

			if (Screen.currentResolution.width > 1920)
			{
				hResFullHD = true;
			}
			// This is checked before the vendor rules, so any non-Intel card reporting 5000 MB or
			// more of graphics memory is kHella; graphicsMemorySize is in megabytes.
			if (dedicatedMemory >= 5000)
			{
				return QualityLevels.kHella;
			}

			if (deviceName.Contains("geforce") || deviceName.Contains("nvidia"))
			{
				if (deviceName.Contains("titan"))
				{
					return QualityLevels.kHella;
				}
				// For GTX names, the order matters. An exact match in _HELLA_TABLE wins first,
				// then _HIGH_TABLE is checked only while the current width is at most 1280, then
				// the thresholds apply. Example: 760 matches neither table and is above 700, so it
				// gets kHigh; 650 on a 1920-wide screen skips _HIGH_TABLE and falls into the band
				// above 400, so it gets kMedium.
				if (deviceName.Contains("gtx"))
				{
					for (int i=0; i < _HELLA_TABLE.Length; i++)
					{
						if (numberFromDeviceName == _HELLA_TABLE[i])
						{
							return QualityLevels.kHella;
						}
					}
					if (!hResTwoK)
					{
						for (int i=0; i < _HIGH_TABLE.Length; i++)
						{
							if (numberFromDeviceName == _HIGH_TABLE[i])
							{
								return QualityLevels.kHigh;
							}
						}
					}
					if (numberFromDeviceName > 1000)
					{
						return QualityLevels.kHella;
					}else if (numberFromDeviceName > 700)
					{
						return QualityLevels.kHigh;
					}else if (numberFromDeviceName > 400)
					{
						return QualityLevels.kMedium;
					}else {
						return QualityLevels.kLow;
					}
				}else {
					// NVIDIA names with neither titan nor gtx get kLow.
					return QualityLevels.kLow;
				}
			}else if (deviceName.Contains("radeon"))
			{
				// Radeon rules compare the same joined digit number. For rx, a number above 460 is
				// always kHella, and exactly 460 is kHella only when the current width is at most
				// 1920; anything else is kHigh.
				if (deviceName.Contains("rx"))
				{
					if (numberFromDeviceName > 460)
					{
						return QualityLevels.kHella;
					}else if (numberFromDeviceName == 460 && !hResFullHD)
					{
						return QualityLevels.kHella;
					}else{
						return QualityLevels.kHigh;
					}
				}else if (deviceName.Contains("r9"))
				{
					// For r9, a number of 0, meaning the name had fewer than two digits in total,
					// also counts as kHella.
					if (numberFromDeviceName > 290 || numberFromDeviceName == 0)
					{
						return QualityLevels.kHella;
					}else{
						return QualityLevels.kHigh;
					}
				}else if (deviceName.Contains("r7"))
				{
					// For r7, exactly 250 is kHigh only when the current width is at most 1280.
					if (numberFromDeviceName > 250)
					{
						return QualityLevels.kHigh;
					}else if (numberFromDeviceName == 250 && !hResTwoK)
					{
						return QualityLevels.kHigh;
					}else {
						return QualityLevels.kMedium;
					}
				}else {
					// Radeon names without rx, r9 or r7 get kLow.
					return QualityLevels.kLow;
				}
			}else {
				// Vendors other than Intel, NVIDIA and Radeon default to kMedium.
				return QualityLevels.kMedium;
			}
		}
		
		/// <summary>
		/// GTX numbers that match exactly go straight to kHella, regardless of screen width.
		/// </summary>
		static private int[] _HELLA_TABLE = {980, 690, 780 }; // these cards will get Hella
		/// <summary>
		/// GTX numbers that match exactly get kHigh, but only when the current width is at most
		/// 1280.
		/// </summary>
		static private int[] _HIGH_TABLE = { 650 }; // these cards will get high if they aren't blacklisted by 2k
		/// <summary>
		/// True only when the T_A6E913D1 instance exists and its build target is kStandaloneGame;
		/// resolution and window-mode setters do nothing otherwise.
		/// </summary>
		static private bool isStandaloneGame()
		{
			if(T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_buildTarget == T_A6E913D1.eBuildTarget.kStandaloneGame)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Uses the same test as isStandaloneGame; it gates whether VSync values are applied live
		/// and whether SaveSettings records the active VSync count.
		/// </summary>
		static private bool UnityPlayer_usesScreenResolutionForDesktopSize()
		{
			if (T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_buildTarget == T_A6E913D1.eBuildTarget.kStandaloneGame)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Stores the preset name string as given; nothing here ties it to a QualityLevels value.
		/// </summary>
		static public void SetSetingsDesignation(string name)
		{
			T_4374D5FF.WriteString(c_ADVANCED_VIDEO_SETTINGS_NAME_KEY, name);
		}
		static public string GetSettingsDesignation()
		{
			return T_4374D5FF.ReadString(c_ADVANCED_VIDEO_SETTINGS_NAME_KEY, c_VideoSettingsNameDefault);
		}
		/// <summary>
		/// The stored float is truncated to int and cast, so a stored 2 reads as kHigh, and a value
		/// outside 0 to 4 yields an unnamed enum value.
		/// </summary>
		static public QualityLevels GetQualityLevel()
		{
			return (QualityLevels)(int)T_4374D5FF.ReadNumber(c_QUALITY_LEVEL_KEY, c_QualityLevelDefault);
		}
		/// <summary>
		/// Each tier sets FXAA, effects, shadow and VSync and always writes those four to prefs,
		/// whatever commitToPrefs says; the flag controls only the tier key. kCustom applies
		/// nothing but still records the tier when committing.
		/// </summary>
		static public void SetQualityLevel(QualityLevels qualityEnum, bool commitToPrefs = true)
		{
			switch (qualityEnum)
			{
				case QualityLevels.kLow:
				{
					SetFXAA( (int)T_8E34015F.OnOffQualitySetting.kOff, true);
					SetEffectsQuality( (int)T_8E34015F.QualitySetting.kLow, true);
					SetShadowQuality((int)T_8E34015F.QualitySetting.kLow, true);
					// kLow turns the frame cap off (VSync 0), while the other tiers use the 60 fps
					// cap.
					SetVSync(0, true);
					break;
				}
				case QualityLevels.kMedium:
				{
					SetFXAA( (int)T_8E34015F.OnOffQualitySetting.kMed, true);
					SetEffectsQuality((int)T_8E34015F.QualitySetting.kMed, true);
					SetShadowQuality((int)T_8E34015F.QualitySetting.kMed, true);
					SetVSync( 1, true);
					break;
				}
				case QualityLevels.kHigh:
				{
					SetFXAA( (int)T_8E34015F.OnOffQualitySetting.kHigh, true);
					SetEffectsQuality((int)T_8E34015F.QualitySetting.kHigh, true);
					SetShadowQuality((int)T_8E34015F.QualitySetting.kHigh, true);
					SetVSync( 1, true);
					break;
				}
				case QualityLevels.kHella:
				{
					SetFXAA((int)T_8E34015F.OnOffQualitySetting.kHighest, true);
					SetEffectsQuality((int)T_8E34015F.QualitySetting.kHighest, true);
					SetShadowQuality((int)T_8E34015F.QualitySetting.kHighest, true);
					SetVSync(1, true);
					break;
				}
				case QualityLevels.kCustom:
				{
					break;
				}
			}
			if (commitToPrefs)
			{
				T_4374D5FF.WriteNumber(c_QUALITY_LEVEL_KEY, (int)qualityEnum);
			}
		}

		/// <summary>
		/// Infers the tier from live state. When FXAA, effects and shadow share one numeric value
		/// and the 60 fps cap is active, that shared number is read directly as a QualityLevels, so
		/// a shared 1 returns kMedium. FXAA off with low effects and shadows under the 30 fps cap
		/// returns kLow; anything else is kCustom.
		/// </summary>
		static public QualityLevels CheckQualityLevel()
		{
			if ( (int)T_8E34015F.s_imGraphicsSettings.aaQuality == (int)T_8E34015F.s_imGraphicsSettings.fxQuality &&
				 T_8E34015F.s_imGraphicsSettings.fxQuality == T_8E34015F.s_imGraphicsSettings.shadowQuality &&
				 GetActiveVSyncCount() == 1)
			{
				return (QualityLevels)T_8E34015F.s_imGraphicsSettings.shadowQuality;
			}
			else if (T_8E34015F.s_imGraphicsSettings.aaQuality == T_8E34015F.OnOffQualitySetting.kOff &&
					 T_8E34015F.s_imGraphicsSettings.fxQuality == T_8E34015F.s_imGraphicsSettings.shadowQuality &&
					 (int)T_8E34015F.s_imGraphicsSettings.fxQuality == (int)T_8E34015F.QualitySetting.kLow &&
					 GetActiveVSyncCount() == 2)
			{
				return QualityLevels.kLow;
			}
			else {
				return QualityLevels.kCustom;
			}
		}

		/// <summary>
		/// The format matches GetResolutionFromString: a 1600 by 900 window gives "1600X900".
		/// </summary>
		static private string GetCurrentScreenResString()
		{
			return Screen.width + "X" + Screen.height;
		}
		/// <summary>
		/// Only width and height are filled; the refresh-rate field keeps its default.
		/// </summary>
		static private Resolution GetCurrentScreenRes()
		{
			Resolution currentRes = new Resolution();
			currentRes.width = Screen.width;
			currentRes.height = Screen.height;
			return currentRes;		
		}	
		static private string GetStringFromResolution(Resolution currentRes)
		{
			return currentRes.width + "X" + currentRes.height;
		}
		/// <summary>
		/// Uppercases the input, then splits on X, so "1920x1080" yields 1920 and 1080. Any input
		/// that does not split into exactly two integers, such as "1920" or "axb", falls back to
		/// 640x480.
		/// </summary>
		static Resolution GetResolutionFromString(string currentRes)
		{
			Resolution newRes = new Resolution();
			char[] charsToTrim = {'X'};
			string[] widthAndHeight = currentRes.ToUpper().Split(charsToTrim);
			if (widthAndHeight.Length == 2)
			{ //Need width X height
				int width, height;
				bool resX = int.TryParse(widthAndHeight[0], out width);
				bool resY = int.TryParse(widthAndHeight[1], out height);
				if (resX && resY)
				{
					newRes.width = width;
					newRes.height = height;
				} else
				{
					newRes.height = 480;
					newRes.width = 640;
				}
			} else
			{
				newRes.height = 480;
				newRes.width = 640;
			}
			return newRes;		
		}

		/// <summary>
		/// Reads the stored resolution string; a missing value and a malformed value both end up as
		/// 640x480.
		/// </summary>
		static public Resolution GetIdolPrefResolution()
		{
			return GetResolutionFromString(T_4374D5FF.ReadString(c_SCREEN_RESOLUTION, c_ScreenResolutionDefault));
		}

		static public int GetIdolPrefDisplayMode()
		{
			return (int)T_4374D5FF.ReadNumber(c_DISPLAY_MODE, c_DisplayModeDefault);
		}
	
		static public Resolution GetCurrentScreenResolution()
		{
			return GetCurrentScreenRes();
		}

		static public string GetCurrentScreenResolutionAsString()
		{
			return GetStringFromResolution(GetCurrentScreenResolution());
		}

		/// <summary>
		/// Outside a standalone build this does nothing, not even the preference write. It keeps
		/// the current fullscreen state while changing the size.
		/// </summary>
		static public void SetScreenResolution(Resolution screenRes, bool commitToPrefs = true)
		{
			if (isStandaloneGame())
			{
				bool isFullScreen = Screen.fullScreen;
				Screen.SetResolution(screenRes.width, screenRes.height, isFullScreen);
				if (commitToPrefs)
				{
					T_4374D5FF.WriteString(c_SCREEN_RESOLUTION, GetStringFromResolution(screenRes));
				}
			}
		}	
		
		/// <summary>
		/// Read from the live window, not from prefs: 0 when fullscreen, 1 otherwise.
		/// </summary>
		static public int GetDisplayMode()
		{
			return Screen.fullScreen ? 0 : 1;
		}

		/// <summary>
		/// Only 0 selects fullscreen; every other value, including 1, makes the window
		/// non-fullscreen. Non-standalone builds ignore the call entirely.
		/// </summary>
		static public void SetDisplayMode(int displayMode,  bool commitToPrefs = true)
		{
			if (isStandaloneGame())
			{
				Screen.fullScreen = (displayMode == 0 ? true : false);
				if (commitToPrefs)
				{
					T_4374D5FF.WriteNumber(c_DISPLAY_MODE, displayMode);
				}
			}
		}		
		
		static public int GetVSync()
		{
			return (int)T_4374D5FF.ReadNumber(c_VSYNC, c_VSyncDefault);
		}
		/// <summary>
		/// The apply step and the commit step have separate conditions, so the preference can be
		/// written even when the live frame cap is left unchanged.
		/// </summary>
		static public void SetVSync(int vSyncSetting, bool commitToPrefs = true)
		{
			if (UnityPlayer_usesScreenResolutionForDesktopSize()) {
					SetVSyncNow(vSyncSetting);
			}
			if (commitToPrefs)
			{
				T_4374D5FF.WriteNumber(c_VSYNC, vSyncSetting);
			}
		}
		/// <summary>
		/// Frame pacing goes through Application.targetFrameRate, with Unity's vSyncCount forced to
		/// 0. Values other than 0, 1 and 2 clear vSyncCount but leave the previous frame-rate
		/// target in place.
		/// </summary>
		static public void SetVSyncNow(int vSyncSetting)
		{
			QualitySettings.vSyncCount = 0;
			if (vSyncSetting == 0)//OFF
			{
				Application.targetFrameRate = -1;
			}
			else if (vSyncSetting == 1)//Full
			{
				Application.targetFrameRate = 60;
			}
			else if (vSyncSetting == 2)//Half
			{
				Application.targetFrameRate = 30;
			}
		}		
		/// <summary>
		/// Reads the setting back from targetFrameRate, the reverse of SetVSyncNow: 60 gives 1, 30
		/// gives 2, and any other target, including -1, gives 0.
		/// </summary>
		static public int GetActiveVSyncCount()
		{
			if (Application.targetFrameRate == 60)//Full
			{
				return 1;
			}	
			else if (Application.targetFrameRate == 30)//Half
			{
				return 2;
			}	
			return 0;
		}

		static public int GetFXAA()
		{
			return (int)T_4374D5FF.ReadNumber(c_FXAA_KEY, c_FXAADefault);
		}
		/// <summary>
		/// Casts the int to OnOffQualitySetting for the live value; when committing, the int is
		/// stored in prefs unchanged.
		/// </summary>
		static public void SetFXAA(int enum_OnOffHella, bool commitToPrefs = true)
		{
			T_8E34015F.s_imGraphicsSettings.aaQuality = (T_8E34015F.OnOffQualitySetting)enum_OnOffHella;
			if (commitToPrefs == true)
			{
				T_4374D5FF.WriteNumber(c_FXAA_KEY, enum_OnOffHella);
			}
		}

		static public int GetTextureQuality()
		{
			return (int)T_4374D5FF.ReadNumber(c_TEXTURE_QUALITY_KEY, c_TextureQualityDefault);
		}
		/// <summary>
		/// The int is stored as given on m_textureQuality and, when committing, in prefs.
		/// </summary>
		static public void SetTextureQuality(int tf0orOn1, bool commitToPrefs = true)
		{
			T_8E34015F.s_imGraphicsSettings.m_textureQuality = tf0orOn1;
			if (commitToPrefs == true)
			{
				T_4374D5FF.WriteNumber(c_TEXTURE_QUALITY_KEY, tf0orOn1);
			}
		}

		static public int GetEffectsQuality()
		{
			return (int)T_4374D5FF.ReadNumber(c_EFFECTS_QUALITY_KEY, c_EffectsQualityDefault);
		}
		/// <summary>
		/// Follows the same pattern as SetFXAA, casting to QualitySetting for the effects value.
		/// </summary>
		static public void SetEffectsQuality(int tf0orOn1orHella2, bool commitToPrefs = true)
		{
			T_8E34015F.s_imGraphicsSettings.fxQuality = (T_8E34015F.QualitySetting)tf0orOn1orHella2;
			if (commitToPrefs == true)
			{
				T_4374D5FF.WriteNumber(c_EFFECTS_QUALITY_KEY, tf0orOn1orHella2);
			}
		}

		static public int GetShadowQuality()
		{
			return (int)T_4374D5FF.ReadNumber(c_SHADOW_QUALITY_KEY, c_ShadowQualityDefault);
		}
		static public void SetShadowQuality(int tf0orOn1orHella2, bool commitToPrefs = true)
		{
			T_8E34015F.s_imGraphicsSettings.shadowQuality = (T_8E34015F.QualitySetting)tf0orOn1orHella2;
			if (commitToPrefs == true)
			{
				T_4374D5FF.WriteNumber(c_SHADOW_QUALITY_KEY, tf0orOn1orHella2);
			}
		}
		/// <summary>
		/// Snapshots live state into prefs, then calls T_4374D5FF.Save; the setters in these groups
		/// only write values, and this is the one place Save is called. The tier is re-derived with
		/// CheckQualityLevel rather than read back. Resolution is written only in standalone
		/// builds, and VSync only when UnityPlayer_usesScreenResolutionForDesktopSize is true.
		/// </summary>
		static public void SaveSettings()
		{
			T_4374D5FF.WriteNumber(c_QUALITY_LEVEL_KEY, (int)CheckQualityLevel());

			if (isStandaloneGame())
			{
				T_4374D5FF.WriteString(c_SCREEN_RESOLUTION, GetCurrentScreenResString());
			}

			if (Screen.fullScreen == true)
			{
				T_4374D5FF.WriteNumber(c_DISPLAY_MODE, (int)0); //fullScreen = true
			}
			else
			{
				T_4374D5FF.WriteNumber(c_DISPLAY_MODE, (int)1); //fullScreen = false
			}

			if (UnityPlayer_usesScreenResolutionForDesktopSize()) {

				T_4374D5FF.WriteNumber(c_VSYNC, GetActiveVSyncCount());
			}
			T_4374D5FF.WriteNumber(c_FXAA_KEY, (int)T_8E34015F.s_imGraphicsSettings.aaQuality);

			T_4374D5FF.WriteNumber(c_EFFECTS_QUALITY_KEY, (int)T_8E34015F.s_imGraphicsSettings.fxQuality);

			T_4374D5FF.WriteNumber(c_SHADOW_QUALITY_KEY, (int)T_8E34015F.s_imGraphicsSettings.shadowQuality);

			T_4374D5FF.Save();
		}
	}

	/// <summary>
	/// Audio volumes. Each setter pushes the value to T_E8819104.Singleton and writes the pref
	/// immediately, with no commit flag, so ResetAllSettingsFromPrefs rewrites every stored volume
	/// with its own value.
	/// </summary>
	public class T_C96F8B47
	{ // Audio Settings

		public const string c_MASTER_VOLUME = "MASTER_VOLUME";
		public const string c_MUSIC_VOLUME = "MUSIC_VOLUME";
		public const string c_VOICES_VOLUME = "VOICES_VOLUME";
		public const string c_SFX_VOLUME = "SFX_VOLUME";

		/// <summary>
		/// A default of 1 is returned whenever a key has never been written.
		/// </summary>
		public const float	c_MasterVolumeDefault = 1;
		public const float	c_MusicVolumeDefault = 1;
		public const float	c_VoicesVolumeDefault = 1;
		public const float	c_SFXVolumeDefault = 1;
		
		static public void ResetAllSettingsFromPrefs()
		{
			SetMasterVolume(GetMasterVolume());
			SetMusicVolume(GetMusicVolume());
			SetVoicesVolume(GetVoicesVolume());
			SetSFXVolume(GetSFXVolume());
		}
		static public float GetMasterVolume()
		{
			return T_4374D5FF.ReadNumber(c_MASTER_VOLUME, c_MasterVolumeDefault);
		}
		static public void SetMasterVolume(float newVol)
		{
			T_E8819104.Singleton.masterVolume = newVol;
			T_4374D5FF.WriteNumber(c_MASTER_VOLUME, newVol);
		}
		static public float GetMusicVolume()
		{
			return T_4374D5FF.ReadNumber(c_MUSIC_VOLUME, c_MusicVolumeDefault);
		}
		static public void SetMusicVolume(float newVol)
		{
			T_E8819104.Singleton.MusicVolume = newVol;
			T_4374D5FF.WriteNumber(c_MUSIC_VOLUME, newVol);
		}
		static public float GetVoicesVolume()
		{
			return T_4374D5FF.ReadNumber(c_VOICES_VOLUME, c_VoicesVolumeDefault);
		}
		static public void SetVoicesVolume(float newVol)
		{
			T_E8819104.Singleton.VoicesVolume = newVol;
			T_4374D5FF.WriteNumber(c_VOICES_VOLUME, newVol);
		}
		static public float GetSFXVolume()
		{
			return T_4374D5FF.ReadNumber(c_SFX_VOLUME, c_SFXVolumeDefault);
		}
		static public void SetSFXVolume(float newVol)
		{
			T_E8819104.Singleton.SFXVolume = newVol;
			T_4374D5FF.WriteNumber(c_SFX_VOLUME, newVol);
		}
		
		
	}
	
	/// <summary>
	/// Control options. Live targets on T_A6E913D1.Instance are updated only when present, but the
	/// pref is written in every case, so values saved before the instance exists still take effect
	/// later through ResetAllSettingsFromPrefs.
	/// </summary>
	public class T_B89B96BC
	{ // Control Settings
		public const string c_USE_VIBRATION = "USE_VIBRATION";
		public const string c_INVERT_X = "INVERT_X";
		public const string c_INVERT_Y = "INVERT_Y";
		public const string c_LOOK_SENSITIVITY = "LOOK_SENSITIVITY";

		public const float	c_vibrationDefault = 1;
		public const float	c_invertXDefault = 0;
		public const float	c_invertYDefault = 0;
		public const float	c_lookSensitivityDefault = 0.97f;
		
		static public void ResetAllSettingsFromPrefs()
		{
			SetVibration(GetVibration());
			SetInvertX(GetInvertX());
			SetInvertY(GetInvertY());
			SetLookSensitivity(GetLookSensitivity());
		}
		static public int GetVibration()
		{
			return (int)T_4374D5FF.ReadNumber(c_USE_VIBRATION, c_vibrationDefault);
		}
		/// <summary>
		/// 0 disables rumble; any other value enables it.
		/// </summary>
		static public void SetVibration(int newVal)
		{
			if( T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_rumbleManager != null )
				T_A6E913D1.Instance.m_rumbleManager.Disable = newVal == 0;
			T_4374D5FF.WriteNumber(c_USE_VIBRATION, newVal);
		}
		static public int GetInvertX()
		{
			return (int)T_4374D5FF.ReadNumber(c_INVERT_X, c_invertXDefault);
		}
		/// <summary>
		/// Only 0 and 1 change the camera; other values leave m_invertX as it was but are still
		/// stored.
		/// </summary>
		static public void SetInvertX(int newVal)
		{
			if (T_A6E913D1.Instance != null)
				if (T_A6E913D1.Instance.m_followCamera != null)
				{
					if (newVal == 0)
						T_A6E913D1.Instance.m_followCamera.m_invertX = false;
					else if (newVal == 1)
						T_A6E913D1.Instance.m_followCamera.m_invertX = true;
				}
			T_4374D5FF.WriteNumber(c_INVERT_X, newVal);
		}
		static public int GetInvertY()
		{
			return (int)T_4374D5FF.ReadNumber(c_INVERT_Y, c_invertYDefault);
		}
		/// <summary>
		/// Same rule as SetInvertX, for the vertical axis.
		/// </summary>
		static public void SetInvertY(int newVal)
		{
			if (T_A6E913D1.Instance != null)
				if (T_A6E913D1.Instance.m_followCamera != null)
				{
					if (newVal == 0)
						T_A6E913D1.Instance.m_followCamera.m_invertY = false;
					else if (newVal == 1)
						T_A6E913D1.Instance.m_followCamera.m_invertY = true;
				}
			T_4374D5FF.WriteNumber(c_INVERT_Y, newVal);
		}
		static public float GetLookSensitivity()
		{
			return T_4374D5FF.ReadNumber(c_LOOK_SENSITIVITY, c_lookSensitivityDefault);
		}
		/// <summary>
		/// Passed straight to the follow camera's m_OptionSensitivity with no clamping.
		/// </summary>
		static public void SetLookSensitivity(float newVal)
		{
			if (T_A6E913D1.Instance != null)
				if (T_A6E913D1.Instance.m_followCamera != null)
					T_A6E913D1.Instance.m_followCamera.m_OptionSensitivity = newVal ;
			T_4374D5FF.WriteNumber(c_LOOK_SENSITIVITY, newVal);
		}
	}

	/// <summary>
	/// Holds the stored screen-scale value. It is applied live through setClippingVariance on
	/// T_DE3910C3.s_instance when that instance exists, and the pref is written either way.
	/// </summary>
	public class T_449E2C00
	{ // Gameplay Settings

		public const string c_PLAYER_PREF_SCREEN_SCALE = "Player_ScreenScale";
		public const float	c_ScreenSizeDefault = 1;

		static public void ResetAllSettingsFromPrefs()
		{
			SetScale(GetScale());
		}

		static public float GetScale()
		{
			return T_4374D5FF.ReadNumber(c_PLAYER_PREF_SCREEN_SCALE, c_ScreenSizeDefault);
		}

		static public void SetScale(float newVal)
		{
			if (T_DE3910C3.s_instance != null)
			{
				T_DE3910C3.s_instance.setClippingVariance(newVal);
			}
			T_4374D5FF.WriteNumber(c_PLAYER_PREF_SCREEN_SCALE, newVal);
		}

	}
	
	/// <summary>
	/// Brightness is applied through T_421B9CDF.SetMainCameraCCBrightness before the value is
	/// stored.
	/// </summary>
	public class T_429306B8
	{ // Gameplay Settings

		public const string c_BRIGHTNESS_KEY = "BrightnessAdjust";
		public const float	c_brightnessDefault = 1;

		static public void ResetAllSettingsFromPrefs()
		{
			SetBrightness(GetBrightness());
		}

		static public float GetBrightness()
		{
			return T_4374D5FF.ReadNumber(c_BRIGHTNESS_KEY, c_brightnessDefault);
		}

		static public void SetBrightness(float newVal)
		{
			T_421B9CDF.SetMainCameraCCBrightness(newVal);
			T_4374D5FF.WriteNumber(c_BRIGHTNESS_KEY, newVal);
		}

	}

	/// <summary>
	/// Subtitle options, pushed to static properties on T_2F0DA2D9.
	/// </summary>
	public class T_948ABF01
	{ // Gameplay Settings

		public const string c_subtitleName = "SubtitleToggle";
		public const string c_subtitleSizeName = "SubtitleSize";
		public const string c_subtitleOverlayName = "SubtitleOverlay";
		public const float	c_subtitlesToggledDefault = 1;
		public const float	c_subtitleSizeDefault = 0;
		public const float	c_subtitleOverlayDefault = 0;

		static public void ResetAllSettingsFromPrefs()
		{
			SetSubtitlesToggled(GetSubtitlesToggled());
			SetSubtitleSize(GetSubtitleSize());
			SetSubtitleOverlayToggled(GetSubtitleOverlayToggled());
		}
		static public int GetSubtitlesToggled()
		{
			return (int)T_4374D5FF.ReadNumber(c_subtitleName, c_subtitlesToggledDefault); // ON
		}

		/// <summary>
		/// Only exactly 1 shows subtitles; 0 or any other value hides them.
		/// </summary>
		static public void SetSubtitlesToggled(int newVal)
		{
			T_2F0DA2D9.ShowSubtitles = (newVal == 1);
			T_4374D5FF.WriteNumber(c_subtitleName, newVal);
		}

		static public int GetSubtitleSize()
		{
			return (int)T_4374D5FF.ReadNumber(c_subtitleSizeName, c_subtitleSizeDefault); // SMALL
		}
		
		/// <summary>
		/// The int is cast to eSubtitleSize by number, so stored values follow that enum's order.
		/// </summary>
		static public void SetSubtitleSize(int newVal)
		{
			T_2F0DA2D9.SubtitleSize = (eSubtitleSize)newVal;
			T_4374D5FF.WriteNumber(c_subtitleSizeName, newVal);
		}

		static public int GetSubtitleOverlayToggled()
		{
			return (int)T_4374D5FF.ReadNumber(c_subtitleOverlayName, c_subtitleOverlayDefault);
		}
		
		/// <summary>
		/// Only exactly 1 turns the overlay on.
		/// </summary>
		static public void SetSubtitleOverlayToggled(int newVal)
		{
			T_2F0DA2D9.ShowSubtitleOverlay = (newVal == 1);
			T_4374D5FF.WriteNumber(c_subtitleOverlayName, newVal);
		}
	}
	
	/// <summary>
	/// Key bindings. Getters rebuild the stored key codes onto the binding object from the input
	/// manager; setters serialize the binding, apply it through the input manager and store the
	/// string.
	/// </summary>
	public class T_542F8CA7
	{ // Keybind Settings

		public const string c_FORWARD = "KeyBind_Forward";
		public const string c_LEFT = "KeyBind_Left";
		public const string c_RIGHT = "KeyBind_Right";
		public const string c_BACK = "KeyBind_Back";
		public const string c_JOG = "KeyBind_Jog";
		public const string c_SKIP_CUTSCENE = "KeyBind_SkipCutscene";
		public const string c_OPEN_OBJECTIVE = "KeyBind_CheckReminder";
		public const string c_OPEN_JOURNAL = "KeyBind_Journal";
		public const string c_INTERACT = "KeyBind_Interact";
		

		public const eGameInput c_ForwardInput = eGameInput.kMovementYPositive;
		public const eGameInput c_LeftInput = eGameInput.kMovementXNegative;
		public const eGameInput c_RightInput = eGameInput.kMovementXPositive;
		public const eGameInput c_BackInput = eGameInput.kMovementYNegative;
		public const eGameInput c_JogInput = eGameInput.kJog;
		public const eGameInput c_SkipCutsceneInput = eGameInput.kSkipCutscene;
		public const eGameInput c_OpenObjectiveReminderInput = eGameInput.kCheckObjective;
		public const eGameInput c_OpenJournalInput = eGameInput.kOpenJournal;
		public const eGameInput c_InteractInput = eGameInput.kInteract;

		public const string c_ForwardDefault = "119";	// W
		public const string c_LeftDefault = "97";		// A
		public const string c_RightDefault = "100";		// D
		public const string c_BackDefault = "115";		// S
		public const string c_JogDefault = "304";		// LSHIFT
		public const string c_SkipCutsceneDefault = "32";	// SPACE
		public const string c_CheckObjectiveReminder = "324";	// MOUSE1
		public const string c_OpenJournalDefault = "9";	// TAB
		public const string c_InteractDefault =	"323";	// MOUSE0

		/// <summary>
		/// Round-trips each action: the getter parses the stored string onto the current binding,
		/// and the setter applies it and writes it back rebuilt from the parsed key list.
		/// </summary>
		static public void ResetAllSettingsFromPrefs()
		{
			SetForward(GetForward());
			SetLeft(GetLeft());
			SetRight(GetRight());
			SetBack(GetBack());
			SetJog(GetJog());
			SetSkipCutscene(GetSkipCutscene());
			SetCheckReminder(GetCheckReminder());
			SetOpenJournal(GetOpenJournal());
			SetInteract(GetInteract());
		}
		
		/// <summary>
		/// Joins all key codes with commas, leaving no trailing comma after the last: keys 119 and
		/// 97 give "119,97", a single key gives "119", and an empty list gives an empty string.
		/// </summary>
		static private string ConcatKeyBindString(T_9005A419 _lBinding)
		{
			string concatString = string.Empty;
			int cast = 0;
			for (int i=0; i < _lBinding.m_key.Count-1; i++)
			{
				cast = (int)_lBinding.m_key[i];
				concatString += cast.ToString() + ",";
			}
			if(_lBinding != null && _lBinding.m_key.Count >= 1)
			{
				cast = (int)_lBinding.m_key[_lBinding.m_key.Count-1];
				concatString += cast.ToString();
			}
			return concatString;
		}
		
		/// <summary>
		/// Parses the stored string and drops pieces that are not integers, so "119,x,97" gives two
		/// keys and an empty string gives none. The parsed list is assigned to m_key of the binding
		/// that GetKeyBinding returns for this input. The result is null when there is no input
		/// manager or no binding for that input.
		/// </summary>
		static private T_9005A419 ConcatKeyBinding(eGameInput input, string _lBinding)
		{
			string[]parse = _lBinding.Split(',');
			int cast = 0;
			List<KeyCode> bindings = new List<KeyCode>();
			for (int i=0; i< parse.Length; i++)
			{
				bool successInt = int.TryParse(parse[i],	out cast);
				if (successInt)
					bindings.Add((KeyCode)cast);
			}
			T_9005A419 resultBinding = null;
			if (T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_inputManager != null)
			{
				resultBinding = T_A6E913D1.Instance.m_inputManager.GetKeyBinding(input);
				if (resultBinding != null)
				{
					resultBinding.m_key = bindings;
				}
			}
			return resultBinding;
		}
		
		/// <summary>
		/// The binding is registered under its own m_input, so the applied input depends on the
		/// binding object passed in, not on which setter called this.
		/// </summary>
		static private void UpdateBinding(T_9005A419 _lBinding)
		{
			if (_lBinding == null)
			{
				return;
			}
			if (T_A6E913D1.Instance != null)
			{
				T_A6E913D1.Instance.m_inputManager.SetNewKeyBinding(_lBinding.m_input, _lBinding);
			}
		}
		
		/// <summary>
		/// Each getter pairs one eGameInput with one pref key and its default; the other getters
		/// below follow the same shape.
		/// </summary>
		static public T_9005A419 GetForward()
		{
			T_9005A419 lBinding = ConcatKeyBinding(eGameInput.kMovementYPositive, T_4374D5FF.ReadString(c_FORWARD, c_ForwardDefault));
			return lBinding;
		}
		
		/// <summary>
		/// Serializes the binding before applying it, then stores the string; every setter below
		/// repeats these three steps.
		/// </summary>
		static public void SetForward(T_9005A419 newKeys)
		{
			string lBindingString = ConcatKeyBindString(newKeys);
			UpdateBinding(newKeys);
			T_4374D5FF.WriteString(c_FORWARD, lBindingString);
		}
		
		static public T_9005A419 GetLeft()
		{
			T_9005A419 lBinding = ConcatKeyBinding(eGameInput.kMovementXNegative, T_4374D5FF.ReadString(c_LEFT, c_LeftDefault));
			return lBinding;
		}
		
		static public void SetLeft(T_9005A419 newKeys)
		{
			string lBindingString = ConcatKeyBindString(newKeys);
			UpdateBinding(newKeys);
			T_4374D5FF.WriteString(c_LEFT, lBindingString);
		}
		
		static public T_9005A419 GetRight()
		{
			T_9005A419 lBinding = ConcatKeyBinding(eGameInput.kMovementXPositive, T_4374D5FF.ReadString(c_RIGHT, c_RightDefault));
			return lBinding;
		}
		
		static public void SetRight(T_9005A419 newKeys)
		{
			string lBindingString = ConcatKeyBindString(newKeys);
			UpdateBinding(newKeys);
			T_4374D5FF.WriteString(c_RIGHT, lBindingString);
		}
		
		static public T_9005A419 GetBack()
		{
			T_9005A419 lBinding = ConcatKeyBinding(eGameInput.kMovementYNegative, T_4374D5FF.ReadString(c_BACK, c_BackDefault));
			return lBinding;
		}
		
		static public void SetBack(T_9005A419 newKeys)
		{
			string lBindingString = ConcatKeyBindString(newKeys);
			UpdateBinding(newKeys);
			T_4374D5FF.WriteString(c_BACK, lBindingString);
		}
		
		static public T_9005A419 GetJog()
		{
			T_9005A419 lBinding = ConcatKeyBinding(eGameInput.kJog, T_4374D5FF.ReadString(c_JOG, c_JogDefault));
			return lBinding;
		}
		
		static public void SetJog(T_9005A419 newKeys)
		{
			string lBindingString = ConcatKeyBindString(newKeys);
			UpdateBinding(newKeys);
			T_4374D5FF.WriteString(c_JOG, lBindingString);
		}
		
		static public T_9005A419 GetSkipCutscene()
		{
			T_9005A419 lBinding = ConcatKeyBinding(eGameInput.kSkipCutscene, T_4374D5FF.ReadString(c_SKIP_CUTSCENE, c_SkipCutsceneDefault));
			return lBinding;
		}
		
		static public void SetSkipCutscene(T_9005A419 newKeys)
		{
			string lBindingString = ConcatKeyBindString(newKeys);
			UpdateBinding(newKeys);
			T_4374D5FF.WriteString(c_SKIP_CUTSCENE, lBindingString);
		}
		
		static public T_9005A419 GetCheckReminder()
		{
			T_9005A419 lBinding = ConcatKeyBinding(eGameInput.kCheckObjective, T_4374D5FF.ReadString(c_OPEN_OBJECTIVE, c_CheckObjectiveReminder));
			return lBinding;
		}
		
		static public void SetCheckReminder(T_9005A419 newKeys)
		{
			string lBindingString = ConcatKeyBindString(newKeys);
			UpdateBinding(newKeys);
			T_4374D5FF.WriteString(c_OPEN_OBJECTIVE, lBindingString);
		}
		
		static public T_9005A419 GetOpenJournal()
		{
			T_9005A419 lBinding = ConcatKeyBinding(eGameInput.kOpenJournal, T_4374D5FF.ReadString(c_OPEN_JOURNAL, c_OpenJournalDefault));
			return lBinding;
		}
		
		static public void SetOpenJournal(T_9005A419 newKeys)
		{
			string lBindingString = ConcatKeyBindString(newKeys);
			UpdateBinding(newKeys);
			T_4374D5FF.WriteString(c_OPEN_JOURNAL, lBindingString);
		}
		
		static public T_9005A419 GetInteract()
		{
			T_9005A419 lBinding = ConcatKeyBinding(eGameInput.kInteract, T_4374D5FF.ReadString(c_INTERACT, c_InteractDefault));
			return lBinding;
		}
		
		static public void SetInteract(T_9005A419 newKeys)
		{
			string lBindingString = ConcatKeyBindString(newKeys);
			UpdateBinding(newKeys);
			T_4374D5FF.WriteString(c_INTERACT, lBindingString);
		}
	}
}
