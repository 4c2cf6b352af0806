/*
 * Each class here records one pending change to the game state model fetched from the game
 * manager, and ApplyToGameState writes that change into it. The virtual Get and Has queries let a
 * caller read a value as it would be after the change. An override answers with its own stored
 * value when the key matches, and every other case falls through to the base, which hands back the
 * caller's fallback orValue unchanged. List-type changes (flags, checkpoints, major and minor
 * choices) derive from the entry-list base and carry an add-or-remove operation, so their queries
 * report presence only for an add.
 */
using System;
using System.Collections.Generic;


public abstract class GameStateModificationData 
{
	/// <summary>
	/// Implementations write into the model from GetCurrentGameState, so the game manager must
	/// already hold a current model when this runs.
	/// </summary>
	public abstract void ApplyToGameState ();

	protected GameStateModel GetCurrentGameState()
	{
		// This is read anew on every call, so a change applies to whichever model is current at
		// that moment rather than one captured at construction.
		return GameManager.Instance.m_gameStateManager.GetCurrentModel();
	}
	
	//
	// Gets
	//
	public virtual int GetVariableValue(string lookFor, int orValue)
	{
		// Each base query returns orValue untouched, and an override returns its own value only
		// for a matching key. For example, a variable change for "health" set to 5 answers 5 for
		// "health" and the passed orValue for any other name.
		return orValue;
	}
	
	public virtual string GetItemOwnerName(string lookFor, string orValue)
	{
		return orValue;
	}
	
	public virtual bool HasFlag(string lookFor, bool orValue)
	{
		return orValue;
	}
	
	public virtual string GetObjective(string originalObjective)
	{
		return originalObjective;
	}

	public virtual bool HasCheckpoint(string lookForId, bool orValue)
	{
		return orValue;
	}

	public virtual CheckpointModel GetCheckpoint(string lookForId, CheckpointModel i_orValue)
	{
		return i_orValue;
	}

	public virtual MidLevelCheckpointModel GetMidLevelCheckpoint(MidLevelCheckpointModel i_orValue)
	{
		return i_orValue;
	}

	public virtual EpisodePlaythroughModel.eEpisodePlayState GetEpisodeState(string i_episodeName, EpisodePlaythroughModel.eEpisodePlayState i_orValue)
	{
		return i_orValue;
	}

	public virtual bool HasMajorChoice(string i_choice, bool orValue)
	{
		return orValue;
	}

	public virtual bool HasMinorChoice(string i_choice, bool orValue)
	{
		return orValue;
	}

	public virtual bool HasFloatValueKey(string lookForKey, bool orValue)
	{
		return orValue;
	}
	
	public virtual float GetFloatValue(string lookForKey, float orValue)
	{
		return orValue;
	}

	public virtual float GetGameTime(float orValue )
	{
		return orValue;
	}

	public virtual float GetTimeInGame(float orValue )
	{
		return orValue;
	}

	public virtual bool HasInfoCacheKey(string lookForKey, bool orValue)
	{
		return orValue;
	}
	
	public virtual string GetInfoCache(string lookForKey, string orValue)
	{
		return orValue;
	}

}

public class GameStateModificationEntryListBase : GameStateModificationData
{
	public enum eListOperationType
	{
		kAddModify,
		kRemove
	};
	
	/// <summary>
	/// Decides whether the list entry is added (or replaced) or removed; the Has queries of
	/// subclasses treat kAddModify as present and kRemove as absent.
	/// </summary>
	public GameStateModificationEntryListBase.eListOperationType m_listOperation;

	public override void ApplyToGameState ()
	{
		SPOutput.WarningMsg("GameStateModificationEntryListBase has attempted to Apply to Gamestate but it is not implemented");
	}
}

public class GameStateVariableModification : GameStateModificationData
{
	/// <summary>
	/// ApplyToGameState writes to this object directly, and m_varName is used only to answer
	/// queries.
	/// </summary>
	private GameStateVariableModel m_variableReference;
	private string m_varName;
	private int m_value;
	
	public GameStateVariableModification(GameStateVariableModel variableReference, string varName, int value)
	{
		m_variableReference = variableReference;
		// Null names become empty so the Equals call in GetVariableValue cannot throw; the same
		// pattern recurs in the other constructors.
		m_varName = varName != null ? varName : string.Empty;
		m_value = value;
	}
	
	public override void ApplyToGameState()
	{
		if (m_variableReference == null)
		{
			SPOutput.ErrorMsg("Attempted to apply GameStateVariableModification but variableReference was null");
			return;
		}

		m_variableReference.CurrentValueSet(m_value);
	}
	
	public override int GetVariableValue(string lookFor, int orValue)
	{
		if (m_varName.Equals(lookFor))
		{
			return m_value;
		}
		else
		{
			return base.GetVariableValue(lookFor, orValue);
		}
	}
}

public class GameStateItemModification : GameStateModificationData
{
	private GameStateItemModel m_itemReference;
	
	private string m_itemName;
	/// <summary>
	/// Not normalized: null or empty means the item ends up with no owner.
	/// </summary>
	private string m_ownerName;
	
	public GameStateItemModification(GameStateItemModel itemReference, string itemName, string ownerName)
	{
		m_itemReference = itemReference;
		m_itemName = itemName != null ? itemName : string.Empty;
		m_ownerName = ownerName;
	}

	public override void ApplyToGameState()
	{
		if (m_itemReference == null)
		{
			SPOutput.ErrorMsg("Attempted to apply GameStateItemModification but itemReference was null");
			return;
		}

		// An empty owner clears ownership. Otherwise the name must resolve to a character in the
		// current model; if it does not, the item is left as it was and an error is logged.
		if (string.IsNullOrEmpty(m_ownerName))
		{
			m_itemReference.CurrentOwnedBySet(null);
		}
		else
		{
			if (GetCurrentGameState().HasCharacter(m_ownerName))
			{
				m_itemReference.CurrentOwnedBySet( GetCurrentGameState().GetCharacter(m_ownerName) );
			}
			else
			{
				SPOutput.ErrorMsg("Could not apply GameStateItemModification because the new owner could not be resolved: " + m_ownerName );
			}
		}
	}

	public override string GetItemOwnerName(string lookFor, string orValue)
	{
		if (m_itemName.Equals(lookFor))
		{
			// May return null or empty, meaning the item would have no owner after this change.
			return m_ownerName;
		}
		else
		{
			return base.GetItemOwnerName(lookFor, orValue);
		}
	}


}

public class GameStateFlagModification : GameStateModificationEntryListBase
{
	private string m_flagName;

	public GameStateFlagModification(string name, GameStateModificationEntryListBase.eListOperationType operationType = GameStateModificationEntryListBase.eListOperationType.kAddModify)
	{
		m_flagName = name != null ? name : string.Empty;
		m_listOperation = operationType;
	}

	public override void ApplyToGameState()
	{
		// A missing list is created first so both the add and the remove branch can work on it.
		if (GetCurrentGameState().flags == null)
		{
			GetCurrentGameState().flags = new List<string>();
		}

		switch (m_listOperation)
		{
			case GameStateModificationEntryListBase.eListOperationType.kAddModify:
			// The Contains guard keeps each flag at most once, so a second add of the same name
			// changes nothing; Remove likewise drops only the first match.
			if (!GetCurrentGameState().flags.Contains(m_flagName)) 
				GetCurrentGameState().flags.Add(m_flagName);
				break;
			case GameStateModificationEntryListBase.eListOperationType.kRemove:
				GetCurrentGameState().flags.Remove(m_flagName);
				break;
		}

	}

	public override bool HasFlag(string lookFor, bool orValue)
	{
		if (m_flagName.Equals(lookFor))
		{
			// A matching removal answers false rather than deferring to orValue, since the flag is
			// known to be gone after the change.
			return m_listOperation == eListOperationType.kAddModify;
		}
		else
		{
			return base.HasFlag(lookFor, orValue);
		}
	}
}

public class GameStateObjectiveModification : GameStateModificationData
{
	private string m_objective;

	public GameStateObjectiveModification(string objective)
	{
		m_objective = objective;
	}

	public override void ApplyToGameState()
	{
		GetCurrentGameState().currentObjective = m_objective;
	}

	public override string GetObjective(string originalObjective)
	{
		// Returns the stored objective for any argument, null included, since the change replaces
		// the objective outright.
		return m_objective;
	}
}

public class GameStateCheckpointModification : GameStateModificationEntryListBase
{
	public CheckpointModel m_checkpointModel;
	public string m_pointIdentifier;

	public GameStateCheckpointModification(CheckpointModel model, GameStateModificationEntryListBase.eListOperationType operationType)
	{
		m_checkpointModel = model;
		// A null model or identifier leaves the key empty, so queries then match only an empty
		// lookup id.
		if (m_checkpointModel != null && m_checkpointModel.pointIdentifier != null)
		{
			m_pointIdentifier = m_checkpointModel.pointIdentifier;
		}
		else
		{
			m_pointIdentifier = string.Empty;
		}
		m_listOperation = operationType;
	}

	public override void ApplyToGameState()
	{
		if (GetCurrentGameState().checkpoints == null)
		{
			GetCurrentGameState().checkpoints = new List<CheckpointModel>();
		}

		List<CheckpointModel> checkpointList = GetCurrentGameState().checkpoints;

		switch (m_listOperation)
		{
		case GameStateModificationEntryListBase.eListOperationType.kAddModify:
			// Add replaces the first entry with the same pointIdentifier in place and returns,
			// keeping its list position; the model is appended only if none matches.
			for (int iCheck = 0; iCheck < checkpointList.Count; ++iCheck)
			{
				if (m_pointIdentifier.Equals(checkpointList[iCheck].pointIdentifier))
				{
					GetCurrentGameState().checkpoints[iCheck] = m_checkpointModel;
					return;
				}
			}
			GetCurrentGameState().checkpoints.Add(m_checkpointModel);
			break;
		case GameStateModificationEntryListBase.eListOperationType.kRemove:
			// Only the first entry with the key is removed; a missing key leaves the list
			// unchanged.
			for (int iFlags = 0; iFlags < checkpointList.Count; ++iFlags)
			{
				if (m_pointIdentifier.Equals(checkpointList[iFlags].pointIdentifier))
				{
					GetCurrentGameState().checkpoints.RemoveAt(iFlags);
					return;
				}
			}
			break;
		}
	}

	public override CheckpointModel GetCheckpoint(string lookForId, CheckpointModel orValue)
	{
		if (m_pointIdentifier.Equals(lookForId))
		{
			if (m_listOperation == eListOperationType.kAddModify)
			{
				return m_checkpointModel;
			}
			else
			{
				// A removal for this id answers null, not orValue, because after the change no
				// checkpoint with that id exists.
				return null;
			}
		}
		else
		{
			return base.GetCheckpoint(lookForId, orValue);
		}
	}

	public override bool HasCheckpoint(string lookForId, bool orValue)
	{
		if (m_pointIdentifier.Equals(lookForId))
		{
			return m_listOperation == eListOperationType.kAddModify;
		}
		else
		{
			return base.HasCheckpoint(lookForId, orValue);
		}
	}
}

public class GameStateMidLevelCheckpointModification : GameStateModificationData
{
	private MidLevelCheckpointModel m_midLevelCheckpointModel;
	
	public GameStateMidLevelCheckpointModification(MidLevelCheckpointModel model)
	{
		m_midLevelCheckpointModel = model;
	}

	public override void ApplyToGameState()
	{
		// Replaces the current mid-level checkpoint wholesale; GetMidLevelCheckpoint below
		// likewise ignores orValue and always reports the stored model.
		GetCurrentGameState().currentCheckpoint = m_midLevelCheckpointModel;
	}

	public override MidLevelCheckpointModel GetMidLevelCheckpoint(MidLevelCheckpointModel orValue)
	{
		return m_midLevelCheckpointModel;
	}
}

public class GameStateEpisodeStatusModification : GameStateModificationData
{
    private EpisodePlaythroughModel.eEpisodePlayState m_episodeState;
	private string m_episodeName;
	
	public GameStateEpisodeStatusModification(string episodeName, EpisodePlaythroughModel.eEpisodePlayState statusToSet)
	{
		m_episodeName = episodeName != null ? episodeName : string.Empty;
		m_episodeState = statusToSet;
	}
	
	public override void ApplyToGameState()
	{
		List<EpisodePlaythroughModel> episodeList = GetCurrentGameState().episodes;
		// With no episode list nothing happens, and an episode name absent from the list is not
		// added.
		if (episodeList != null)
		{
			// The loop does not stop at the first hit, so every episode with the matching name
			// gets the new state.
			for (int iEpisodes = 0; iEpisodes < episodeList.Count; ++iEpisodes)
			{
				if (m_episodeName.Equals(episodeList[iEpisodes].name))
				{
					GetCurrentGameState().episodes[iEpisodes].episodeState = m_episodeState;
				}
			}
		}
	}

	public override EpisodePlaythroughModel.eEpisodePlayState GetEpisodeState(string i_episodeName, EpisodePlaythroughModel.eEpisodePlayState orValue)
	{
		if (m_episodeName.Equals(i_episodeName))
		{
			return m_episodeState;
		}
		else
		{
			return base.GetEpisodeState(i_episodeName, orValue);
		}
	}
}

public class GameStateMajorChoiceModification : GameStateModificationEntryListBase
{
	public string m_majorChoice;
	
	public GameStateMajorChoiceModification(string majorChoice, eListOperationType operationType)
	{
		m_majorChoice = majorChoice != null ? majorChoice : string.Empty;
		m_listOperation = operationType;
	}

	public override void ApplyToGameState()
	{
		if (GetCurrentGameState().majorChoiceVariables == null)
		{
			// Same add-once and remove-first-match rules as the flag change, applied to the major
			// choice list.
			GetCurrentGameState().majorChoiceVariables = new List<string>();
		}
		
		switch (m_listOperation)
		{
			case GameStateModificationEntryListBase.eListOperationType.kAddModify:
				if (!GetCurrentGameState().majorChoiceVariables.Contains(m_majorChoice)) 
					GetCurrentGameState().majorChoiceVariables.Add(m_majorChoice);
				break;
			case GameStateModificationEntryListBase.eListOperationType.kRemove:
				GetCurrentGameState().majorChoiceVariables.Remove(m_majorChoice);
				break;
		}
	}

	public override bool HasMajorChoice(string i_choice, bool orValue)
	{
		if (m_majorChoice.Equals(i_choice))
		{
			return m_listOperation == eListOperationType.kAddModify;
		}
		else
		{
			return base.HasMajorChoice(i_choice, orValue);
		}
	}


}


public class GameStateMinorChoiceModification : GameStateModificationEntryListBase
{
	public string m_minorChoice;

	public GameStateMinorChoiceModification(string minorChoice, eListOperationType operationType)
	{
		m_minorChoice = minorChoice != null ? minorChoice : string.Empty;
		m_listOperation = operationType;
	}

	public override void ApplyToGameState()
	{
		if (GetCurrentGameState().minorChoiceVariables == null)
		{
			// Mirrors the major choice change but on the minor choice list.
			GetCurrentGameState().minorChoiceVariables = new List<string>();
		}
		
		switch (m_listOperation)
		{
			case GameStateModificationEntryListBase.eListOperationType.kAddModify:
				if (!GetCurrentGameState().minorChoiceVariables.Contains(m_minorChoice)) 
					GetCurrentGameState().minorChoiceVariables.Add(m_minorChoice);
				break;
			case GameStateModificationEntryListBase.eListOperationType.kRemove:
				GetCurrentGameState().minorChoiceVariables.Remove(m_minorChoice);
				break;
		}
	}

	public override bool HasMinorChoice(string i_choice, bool orValue)
	{
		if (m_minorChoice.Equals(i_choice))
		{
			return m_listOperation == eListOperationType.kAddModify;
		}
		else
		{
			return base.HasMinorChoice(i_choice, orValue);
		}
	}
}
