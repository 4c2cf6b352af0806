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

    /// <summary>The number of choices the user has made, as the platform's stats count them.</summary>
    public static int ChoicesStat { get; private set; }

    public static void AddChoiceToChoicesStat()
    {
        ChoicesStat++;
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

    /// <summary>
    /// Whether the player must be told that no user is signed in: until a sign-in request has ended
    /// without a user; after that the player has already gone on without one.
    /// </summary>
    public static bool UserPromptNeeded()
    {
        return !s_userFunctionsBlocked;
    }

    /// <summary>The rich-presence states the game reports for the user.</summary>
    public enum eUserPresenceEntries
    {
        PlayingLevelString,
    }

    /// <summary>The presence last reported for the user.</summary>
    public static eUserPresenceEntries s_currentPresence;

    /// <summary>True while a sign-in request is being answered.</summary>
    public static bool s_requestingSignIn;

    /// <summary>Set when a sign-in request ended without a valid user: the game goes on without one.</summary>
    private static bool s_userFunctionsBlocked;

    /// <summary>
    /// Asks the platform to sign a user in. On this platform the signed-in user is the Steam user,
    /// read at once, so no sign-in screen is shown whatever the two flags ask; a request that still
    /// gives no valid user blocks the user functions.
    /// </summary>
    public static void RequestSignIn(bool allowGuest, bool forcePrompt)
    {
        s_requestingSignIn = true;
        Initialize();
        s_requestingSignIn = false;
        s_userFunctionsBlocked = !HasValidUser();
    }

    /// <summary>Pause and the journal wait while a sign-in prompt is up.</summary>
    public static bool BlockingUserForPrompt
    {
        get { return s_requestingSignIn; }
    }

    public static bool UserFunctionsBlocked()
    {
        return s_userFunctionsBlocked;
    }

    /// <summary>
    /// The online functions (news ticker, choice statistics, account, store) are off while the user
    /// functions are blocked: a sign-in request ended without a valid user.
    /// </summary>
    public static bool BlockNetworkFunctionality
    {
        get { return s_userFunctionsBlocked; }
    }

    public static void SetCurrentUserPresence(eUserPresenceEntries presence)
    {
        s_currentPresence = presence;
    }
}
