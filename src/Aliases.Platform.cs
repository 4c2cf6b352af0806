// Names of the platform wrappers (analytics, online suite, achievements) under which their callers call them.

// The analytics event logger, the DeltaDNA back end, and the online-suite manager that links the email.
global using T_38305457 = T_AnalyticsManager;
global using AnalyticsLogger = T_AnalyticsManager;
global using T_4A9DF98D = AnalyticsManager;
global using NetworkSEMAccountManager = T_E32F2A84;

// The online-suite manager under the name the analytics back end starts it by (it starts the suite that the back
// end's metrics go to), the content manager whose content states the session start reports, and the platform user
// whose change starts a new analytics session.
global using AnalyticsSetup = T_E32F2A84;
global using T_4A7785DA = DLCManager;
global using SteamLibraryManager = UserManager;

// An achievement's data (ContentData.AchievementData in the data description) and the achievement manager.
global using AchievementData = _1C948E24B.T_B29E3980;
global using T_FE49EC5B = AchievementManager;

// The web requests' retry popup: the UI flow that shows it and the window manager that closes the screen blocker.
global using Main = UIController;
global using Scoreboard = WindowManager;
