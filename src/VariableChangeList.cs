/*
 * Defines state actions that each set one value on the current game state: a float variable, two
 * time fields, or a string info-cast entry. Each action answers lookups for its own key with its
 * stored value and defers any other key to the base class. ApplyToGameState writes the value into
 * the game state's dictionary or field. The float and string actions share one rule, chosen by
 * m_listOperation: add or overwrite the key, or remove it.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Set a specific variable to a floating point value
/// </summary>
public class StateActionFloatModify : StateAction
{
    public float m_value;
    // Name of the variable to set
    public string m_key;

    public StateActionFloatModify(string key, float value, eListOperationType operation)
    {
        // A null key becomes empty, so the m_key.Equals calls below never run on null.
        this.m_key = key ?? string.Empty;
        this.m_value = value;
        this.m_listOperation = operation;
    }

    public override bool HasFloatValueKey(string key, bool isTrackedChange)
    {
        if (m_key.Equals(key))
        {
            // A matching key under kRemove reports false instead of deferring to base, so removing
            // a key hides it from callers.
            return m_listOperation == eListOperationType.kAddModify;
        }

        return base.HasFloatValueKey(key, isTrackedChange);
    }

    public override float GetFloatValue(string key, float defaultValue)
    {
        if (m_key.Equals(key))
        {
            // Any operation type other than these two cases leaves the switch and falls through to
            // the base lookup.
            switch (m_listOperation)
            {
                case eListOperationType.kAddModify:
                    return m_value;
                case eListOperationType.kRemove:
                    // A removed key reads as 0, not as the caller's defaultValue.
                    return 0f;
            }
        }

        return base.GetFloatValue(key, defaultValue);
    }

    public override void ApplyToGameState()
    {
        // The dictionary is created on first use, so applying to a state that has none still
        // succeeds.
        if (GetCurrentGameState().floatValuesDict == null)
        {
            GetCurrentGameState().floatValuesDict = new Dictionary<string, float>();
        }

        switch (m_listOperation)
        {
            case eListOperationType.kAddModify:
                // Checking ContainsKey first keeps Add from throwing on a key that already exists;
                // an existing entry is overwritten instead.
                if (GetCurrentGameState().floatValuesDict.ContainsKey(m_key))
                {
                    GetCurrentGameState().floatValuesDict[m_key] = m_value;
                }
                else
                {
                    GetCurrentGameState().floatValuesDict.Add(m_key, m_value);
                }
                break;
            case eListOperationType.kRemove:
                // Removing a key that is not present does nothing, because Dictionary.Remove just
                // returns false.
                GetCurrentGameState().floatValuesDict.Remove(m_key);
                break;
        }
    }
}

/// <summary>
/// Set current time in this game to a specific value
/// </summary>
public class StateActionSetGameTime : StateActionSetTime
{
    private float m_gameTime;

    public StateActionSetGameTime(float timeToSet)
    {
        this.m_gameTime = timeToSet;
    }

    /// <summary>
    /// defaultValue is ignored; this action always reports the time it was built with.
    /// </summary>
    public override float GetGameTime(float defaultValue)
    {
        return m_gameTime;
    }

    public override void ApplyToGameState()
    {
        GetCurrentGameState().gameTime = m_gameTime;
    }
}

/// <summary>
/// Set the time of the game to a specific value
/// </summary>
public class StateActionSetTimeInGame : StateActionSetTime
{
    private float m_gameTime;

    public StateActionSetTimeInGame(float timeToSet)
    {
        this.m_gameTime = timeToSet;
    }

    /// <summary>
    /// Same shape as GetGameTime above, but it reports and writes timeInGame instead of gameTime.
    /// </summary>
    public override float GetTimeInGame(float defaultValue)
    {
        return m_gameTime;
    }

    public override void ApplyToGameState()
    {
        GetCurrentGameState().timeInGame = m_gameTime;
    }
}

/// <summary>
/// Set a specific variable to a string value
/// </summary>
public class StateActionInfoCacheModify : StateAction
{
    // Name of the variable to set
    public string m_key;
    public string m_value;

    public StateActionInfoCacheModify(string key, string value, eListOperationType operation)
    {
        this.m_key = key ?? string.Empty;
        this.m_value = value;
        this.m_listOperation = operation;
    }

    public override bool HasInfoCacheKey(string key, bool isTrackedChange)
    {
        if (m_key.Equals(key))
        {
            return m_listOperation == eListOperationType.kAddModify;
        }

        return base.HasInfoCacheKey(key, isTrackedChange);
    }

    public override string GetInfoCache(string key, string defaultValue)
    {
        if (m_key.Equals(key))
        {
            switch (m_listOperation)
            {
                case eListOperationType.kAddModify:
                    return m_value;
                case eListOperationType.kRemove:
                    // A removed entry reads as an empty string, not the caller's default.
                    return string.Empty;
            }
        }

        return base.GetInfoCache(key, defaultValue);
    }

    public override void ApplyToGameState()
    {
        // Created on first use, as with the float dictionary, so the first info-cast write never
        // meets a null cache.
        if (GetCurrentGameState().infoCastCache == null)
        {
            GetCurrentGameState().infoCastCache = new Dictionary<string, string>();
        }

        switch (m_listOperation)
        {
            case eListOperationType.kAddModify:
                if (GetCurrentGameState().infoCastCache.ContainsKey(m_key))
                {
                    GetCurrentGameState().infoCastCache[m_key] = m_value;
                }
                else
                {
                    GetCurrentGameState().infoCastCache.Add(m_key, m_value);
                }
                break;
            case eListOperationType.kRemove:
                GetCurrentGameState().infoCastCache.Remove(m_key);
                break;
        }
    }
}
