/*
 * Supplies the online suite with game settings and live game state through `IGameConfig`. Build,
 * version, progress, game time and zone are read from the `T_A6E913D1` singleton at call time.
 * Where that object or its parts are absent, fixed fallbacks such as "0", 0 or "MainMenu" are
 * returned. The other methods return constants for the server, system, timeout, logging and metric
 * storage. No method depends on another having been called first.
 */
using UnityEngine;
using System.IO;
using System.Globalization;
using OSuite;

public class T_D0777F9C: IGameConfig
{

    /// <summary>
    /// Fallback position for the PlayerPosition methods when no main character exists; any code can
    /// set it because it is public static.
    /// </summary>
    public static Vector3 charPos = Vector3.zero;

    public int Age()
    {
        return 0;
    }

    public string AssignedOnlineSuitePublicAuthToken()
    {
        return string.Empty;
    }

    public string BuildId()
    {
        // get the game version
        if( T_A6E913D1.Instance != null )
        {
            return T_A6E913D1.GetVersionString();
        }
        return "0";
    }
	
    public string DBTarget()
    {
        return string.Empty;
    }
	
    public string DefaultServlet()
    {
        return "/game/";
    }
	
    public int GameTime()
    {
        // time played in miliseconds
        if( T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_gameStateManager != null &&
            T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel() != null )
        {
            // The int result overflows past about 24.8 days of play time.
            return (int)(T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetGameTime() * 1000);
        }
        return 0;
    }
	
    public string GetSystem()
    {
        return "windows";
    }
	
    public int HttpRequestTimeout()
    {
        return 10000;
    }
	
    public bool IsFinal()
    {
        return true;
    }
	
    public string LanguageString()
    {
        return T_A7F32A9D.s_language.ToString();
    }


    public string Locale()
    {
        // Set the locale
        RegionInfo myRI1 = RegionInfo.CurrentRegion;
        if (myRI1 != null)
        {
            // Yields a two-letter region code such as "US".
            return myRI1.TwoLetterISORegionName;
        }
        else
        {
           return null;
        }
    }
	
    public bool LoggingEnabled()
    {
        return true;
    }
	
    public void LogMessage(string logType, string logText, int logTime)
    {	
	    // Only the type and text are written, e.g. "OLS: Error : timeout"; logTime does not
	    // appear.
	    T_EF48DC26.Msg( "OLS: " + logType + " : " + logText );
    }
	
    public string MacAddress()
    {
        return string.Empty;
    }
	
    public string MachineName()
    {
        return System.Environment.MachineName;
    }
	
    public MetricConfig MetricConfiguration()
    {
        // Two storage files in the persistent data folder, with a size argument of 32 * 1024 =
        // 32768.
        return new MetricConfig( Application.persistentDataPath, "metricsStorage1.dat",
						Application.persistentDataPath, "metricsStorage2.dat", 32 * 1024 );
    }
	
    public float PlayerPositionX()
    {
        // Each axis reads the live transform, otherwise the matching component of charPos.
        if ( T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_mainCharacter != null )
        {
            return T_A6E913D1.Instance.m_mainCharacter.transform.position.x;
        }
	    return charPos.x;
    }
	
    public float PlayerPositionY()
    {
        if ( T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_mainCharacter != null )
        {
            return T_A6E913D1.Instance.m_mainCharacter.transform.position.y;
        }
	    return charPos.y;
    }
	
    public float PlayerPositionZ()
    {
        if ( T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_mainCharacter != null )
        {
            return T_A6E913D1.Instance.m_mainCharacter.transform.position.z;
        }
        return charPos.z;
    }
	
    public string Product()
    {
        if( T_A6E913D1.Instance != null )
        {
            // With the singleton present this returns the version string, not a product name;
            // "Dawn" is used only without it.
            return T_A6E913D1.GetVersionString();
        }
        return "Dawn";
    }
	
    public float Progress()
    {
        // completion in %
        if ( T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_gameStateManager.CurrentModelExists() )
        {
            // Reads the stored "f__progress" value, defaulting to 0 when the key is absent.
            float fProg = T_A6E913D1.Instance.m_gameStateManager.GetFloatValue( "f__progress", 0f );
		    return fProg;
        }

        return 0f;
    }

    public string PS4ClientId()
    {
	    return "00000000-0000-0000-0000-000000000000";
    }

    public int MaxMetricStorageSize()
    {
        // 2 * 1024 * 1024 = 2097152 bytes.
        return 2*1024 *1024; // 2MB
    }

    public string ServerDest()
    {
        return string.Empty;
    }
	
    public string ServerURL()
    {
	    return "https://dawn.online.example";
    }
	
    public string Version()
    {
        return T_A6E913D1.GetVersionString();
    }
	
    public string Zone()
    {
        // Every link down to a non-empty scene project list must exist, or the zone is "MainMenu".
        if(T_A6E913D1.Instance != null && T_A6E913D1.Instance.m_levelManager != null && 
            T_A6E913D1.Instance.m_levelManager.CurrentLoadedLevel != null && 
            T_A6E913D1.Instance.m_levelManager.CurrentLoadedLevel.m_sceneProjects != null &&
            T_A6E913D1.Instance.m_levelManager.CurrentLoadedLevel.m_sceneProjects.Count > 0)
        {
            // ChangeExtension keeps any directory, so "Levels/Ward.dpf" gives "Levels/Ward" here,
            // whereas the non-standalone branch gives "Ward".
            if(T_A6E913D1.Instance.m_levelManager.CurrentLoadedLevel.isStandalone)
            {
                // The project's ".dpf" extension is removed: "Ward.dpf" becomes "Ward".
                return Path.ChangeExtension(T_A6E913D1.Instance.m_levelManager.CurrentLoadedLevel.m_sceneProjects[0].nodeName, null);
            }
            else if(T_A6E913D1.Instance.m_levelManager.CurrentLoadedLevel.m_sceneProjects[0] != null)
            {
                // The directory and the extension are removed.
                return Path.GetFileNameWithoutExtension(T_A6E913D1.Instance.m_levelManager.CurrentLoadedLevel.m_sceneProjects[0].nodeName);
            }
        }
        return "MainMenu";
    }
}
