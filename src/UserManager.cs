using System;

/// <summary>
/// The platform's signed-in user: on this platform the Steam user, read from the Steam session
/// when the user manager starts. Saves and content checks need a valid (signed-in) user; listeners
/// of onUserChanged hear when the user is set.
/// </summary>
public static class UserManager
{
    public static SteamIdolCurrentUserData s_currentUser;

    public static Action onUserChanged;

    /// <summary>
    /// The scene the user is in, as the platform's stats name it (set when a level starts loading).
    /// </summary>
    public static string CurrentSceneStat { get; private set; }

    public static void SetCurrentSceneStat(string scene)
    {
        CurrentSceneStat = scene;
    }

    /// <summary>
    /// Reads the current user from the platform and tells the listeners.
    /// </summary>
    public static void Initialize()
    {
        s_currentUser = new SteamIdolCurrentUserData();
        s_currentUser.CreateFromCurrentUser();
        onUserChanged?.Invoke();
    }

    public static bool HasValidUser()
    {
        return s_currentUser != null && s_currentUser.m_isSignedIn;
    }
}
