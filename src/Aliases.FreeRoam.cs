// Free roam: the journal's tab base and window under the names the tabs call them by, the story
// entry a tab is given text for, the poster table and its pooled entries, the map buttons.
global using T_87122939 = T_WindowsTab;
global using T_WindowsWrapper = T_7F8868E;
global using posterData = ALRALIA.T_311FD922;
global using XmlController = PosterWindow;
global using T_MenuButton = T_9E2FDFCF;

// The story teller's names: its logger and hotspot, and a selectable highlight.
global using ST_Log = CoreUtils.Logger;
global using ST_Hotspot = ALRALIA.T_6FD30C1C;

// The poster art's bundle request, the bundle name ending and the game's strings, as the locations tab
// names them.
global using AssetBundleInfo = AssetBundleLoadRequest;
global using AssetBundleConfig = AssetManager;
global using LocalizationController = Localization;

// The checkpoint event log, as the graffiti spot names it.
global using T_CA153DA9 = CheckpointEventLog;
