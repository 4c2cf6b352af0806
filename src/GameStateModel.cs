/*
 * Holds one playthrough's story state and answers name-based queries against it: variables, item
 * ownership, flags, major and minor choices, float and info-cast values, two timers, episode
 * states and checkpoints. While LockOutPropertyChanges is in effect, setters leave the stored data
 * alone and append command objects to a pending queue. Every getter then folds those commands, in
 * queue order, over the stored value, so reads see the pending result. UnLockPropertyChanges
 * applies the queue and empties it. Bind and SyncStoryObjects build variable and item entries from
 * a story and index them by lowercased node name. The checkpoint methods snapshot, restore and
 * replay this model, and WriteToBuffer/ReadFromBuffer serialize it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using GALVALOR;
using ALRALIA;
using GALROLIA3;
using _1C948E24B;
using BRAROTOR;
using BRAROTOR._165972D5F;

public class GameStateModel : XDocumentNode {
	/// <summary>
	/// Last story passed to SyncStoryObjects. ResetToInitial rebinds it, and
	/// HasCharacter/FindCharacter read its characterDictionary; while it is null they report no
	/// characters.
	/// </summary>
	private StoryPBL m_story;
	/// <summary>
	/// Per-boundary counters that other code accumulates. Both checkpoint methods pass them to
	/// TransporterPanel.LogBoundary and then zero them, so each log covers only the span since the
	/// previous checkpoint. The time is truncated when logged, e.g. 12.9 seconds is logged as 12.
	/// </summary>
	public float m_timeSinceLastBoundary;
	public int m_hintsSinceLastBoundary;
	public int m_npcsTalkedToSinceLastBoundary;
	public int m_graffitiSinceLastBoundary;
	public int m_backtalkSinceLastBoundary;
	/// <summary>
	/// While set, Bind, SyncStoryObjects and SetFromExisting return without doing anything. The
	/// other setters queue commands instead of writing.
	/// </summary>
	private bool m_isLocked = false;

	public GameStateModel() : base() {
	}

	public List<GameStateVariableModel> variables { get; set; }
	public List<GameStateItemModel> items { get; set; }
	public List<string> flags { get; set; }
	public string currentObjective { get; set; }
	public List<CheckpointModel> checkpoints { get; set; }
	public MidLevelCheckpointModel currentCheckpoint { get; set; }
	public List<EpisodePlaythroughModel> episodes { get; set; }
	public List<string> majorChoiceVariables { get; set; }
	public List<string> minorChoiceVariables { get; set; }
	public Dictionary<string, float> floatValuesDict { get; set; }
	public float gameTime { get; set; }
	public float timeInGame { get; set; }
	public Dictionary<string, string> infoCastCache { get; set; }
	/// <summary>
	/// Filled by CreateIgnoreList with entries taken from m_variableLookup, so it holds the same
	/// variable objects that the variables list holds.
	/// </summary>
	public List<GameStateVariableModel> m_checkpointIgnoreVariables = new List<GameStateVariableModel>();

	/// <summary>
	/// Both lookups are keyed by the lowercased story node name. Each public accessor lowercases
	/// its argument before the lookup, so "Door" and "door" reach the same entry.
	/// </summary>
	private Dictionary<string, GameStateVariableModel> m_variableLookup = new Dictionary<string, GameStateVariableModel>();
	private Dictionary<string, GameStateItemModel> m_itemLookup = new Dictionary<string, GameStateItemModel>();
	/// <summary>
	/// Built once and reused by Give each time it plays the inventory sound.
	/// </summary>
	CriSoundManager.CriPlayParams cachedCriPlayParams = new CriSoundManager.CriPlayParams("Inventory", "Global", null, CriSoundManager.ePriorityLevel.Low, 1f, 0, 1f, false, null, 0f, string.Empty, string.Empty);

	public bool IsLocked {
		get {
			return m_isLocked;
		}
	}

	/// <summary>
	/// Calling this again while already locked keeps the existing queue. Nothing is discarded until
	/// UnLockPropertyChanges drains it.
	/// </summary>
	public void LockOutPropertyChanges() {
		m_isLocked = true;
	}

	/// <summary>
	/// Commands recorded while locked, in call order. Readers fold them from first to last, so a
	/// later command overrides an earlier one for the same key.
	/// </summary>
	private List<BaseCommand> m_pendingCommands = new List<BaseCommand>();
	private List<string> m_tempStringListA = new List<string>();
	private List<string> m_tempStringListB = new List<string>();
	/// <summary>
	/// Reusable targets for GetCheckpointListCopy and GetEpisodeListCopy in RemoveCheckpoint and
	/// GetCurrentEpisodeName. Their contents are overwritten on every call.
	/// </summary>
	private List<CheckpointModel> m_checkpointListCopy = new List<CheckpointModel>();
	private List<EpisodePlaythroughModel> m_episodeListCopy = new List<EpisodePlaythroughModel>();

	/// <summary>
	/// The lock flag is cleared before the queue is drained, so IsLocked already reads false while
	/// the commands apply.
	/// </summary>
	public void UnLockPropertyChanges() {
		m_isLocked = false;
		// Commands apply in the order they were queued, oldest first. Each command stays at index
		// 0 while it runs and is removed only afterwards.
		while (m_pendingCommands.Count > 0) {
			m_pendingCommands[0].ApplyToGameState();
			m_pendingCommands.RemoveAt(0);
		}
	}

	/// <summary>
	/// Rebuilds from the story last passed to SyncStoryObjects. It does nothing while locked,
	/// because Bind returns early. If that story was null, the collections are emptied and nothing
	/// is added back.
	/// </summary>
	public void ResetToInitial() {
		Bind(m_story);
	}

	public void Bind(StoryPBL story) {
		if (m_isLocked) {
			return;
		}
		// Each collection is created on first use and cleared in place afterwards. Any other code
		// holding a reference to one of these lists sees it emptied.
		if (variables == null) {
			variables = new List<GameStateVariableModel>();
		} else {
			variables.Clear();
		}
		if (items == null) {
			items = new List<GameStateItemModel>();
		} else {
			items.Clear();
		}
		if (majorChoiceVariables == null) {
			majorChoiceVariables = new List<string>();
		} else {
			majorChoiceVariables.Clear();
		}
		if (minorChoiceVariables == null) {
			minorChoiceVariables = new List<string>();
		} else {
			minorChoiceVariables.Clear();
		}
		if (floatValuesDict == null) {
			floatValuesDict = new Dictionary<string, float>();
		} else {
			floatValuesDict.Clear();
		}
		gameTime = 0f;
		timeInGame = 0f;
		if (infoCastCache == null) {
			infoCastCache = new Dictionary<string, string>();
		} else {
			infoCastCache.Clear();
		}
		// Checkpoints and episodes are emptied whether or not they existed before.
		// currentCheckpoint is dropped directly, not through SetCurrentCheckpoint.
		if (checkpoints == null) {
			checkpoints = new List<CheckpointModel>();
		}
		checkpoints.Clear();
		if (episodes == null) {
			episodes = new List<EpisodePlaythroughModel>();
		}
		episodes.Clear();
		currentCheckpoint = null;
		// On a rebind, every flag that was set is reported as turned off before the list is
		// cleared. The very first bind creates the list without any notifications.
		if (flags == null) {
			flags = new List<string>();
		} else {
			for (int i = 0; i < flags.Count; i++) {
				if (GameManager.Instance.m_gameStateManager != null) {
					GameManager.Instance.m_gameStateManager.InternalTriggerFlagChanged(this, flags[i], false);
				}
			}
			flags.Clear();
		}
		// The lookups are emptied before SyncStoryObjects runs, so every variable and item is
		// created anew from the story instead of being reset in place.
		if (m_variableLookup != null) {
			m_variableLookup.Clear();
		}
		if (m_itemLookup != null) {
			m_itemLookup.Clear();
		}
		SyncStoryObjects(story);
		// If episode data is not loaded yet, the ignore list is not built now. A flag on the data
		// manager is set so the work happens later.
		if (GameManager.Instance.m_gameDataManager.AreEpisodesLoaded) {
			GameManager.Instance.m_gameDataManager.InitIgnoreList();
		} else {
			GameManager.Instance.m_gameDataManager.m_waitingForGraffitiLoad = true;
		}
	}

	/// <summary>
	/// Looks each name up exactly as given. The lookup keys are lowercase, so only lowercase names
	/// match; unknown names are skipped. A variable already in the list is not added twice, and the
	/// list is never cleared here.
	/// </summary>
	public void CreateIgnoreList(List<string> variableNames) {
		for (int i = 0; i < variableNames.Count; i++) {
			if (m_variableLookup.ContainsKey(variableNames[i]) && !m_checkpointIgnoreVariables.Contains(m_variableLookup[variableNames[i]])) {
				m_checkpointIgnoreVariables.Add(m_variableLookup[variableNames[i]]);
			}
		}
	}

	/// <summary>
	/// Linear scan comparing each ignored variable's Name() with the argument, ignoring case.
	/// </summary>
	public bool IgnoreListContainsName(string name) {
		for (int i = 0; i < m_checkpointIgnoreVariables.Count; i++) {
			if (m_checkpointIgnoreVariables[i].Name().Equals(name, StringComparison.InvariantCultureIgnoreCase)) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Records the story, then walks its variables and items. Entries not yet in a lookup are
	/// created, registered with XDocumentCache and indexed. Entries already present are reset to
	/// the story's initial value or initial owner. A null story leaves the current entries
	/// untouched.
	/// </summary>
	public void SyncStoryObjects(StoryPBL story) {
		if (m_isLocked) {
			return;
		}
		m_story = story;
		if (m_story == null) {
			return;
		}
		int i = 0;
		while (i < m_story.variables.Count) {
			StoryVariablePBL storyVariable = m_story.variables[i];
			if (storyVariable != null) {
				GameStateVariableModel variable = null;
				// A story variable whose lowercased name is already indexed keeps its existing
				// object and only has its value reset to initialValue.
				if (!m_variableLookup.ContainsKey(storyVariable.nodeName.ToLower())) {
					variable = new GameStateVariableModel(storyVariable);
					variable.GenerateUniqueId();
					XDocumentCache.RegisterObject(variable);
					if (variable != null) {
						variables.Add(variable);
						m_variableLookup.Add(storyVariable.nodeName.ToLower(), variable);
					}
				} else {
					variable = m_variableLookup[storyVariable.nodeName.ToLower()];
					variable.CurrentValueSet(storyVariable.initialValue);
				}
				// A value-changed notification fires for every non-null story variable, whether it
				// was created or reset.
				if (variable != null && GameManager.Instance.m_gameStateManager != null) {
					GameManager.Instance.m_gameStateManager.InternalTriggerValueChanged(this, variable);
				}
			}
			i++;
			continue;
		}
		int j = 0;
		while (j < m_story.items.Count) {
			StoryItemPBL storyItem = m_story.items[j];
			if (storyItem != null) {
				GameStateItemModel item = null;
				// Items follow the same rule as variables: create and index when new, otherwise
				// reset the owner to the story's initalOwnedBy.
				if (!m_itemLookup.ContainsKey(storyItem.nodeName.ToLower())) {
					item = new GameStateItemModel(storyItem);
					item.GenerateUniqueId();
					XDocumentCache.RegisterObject(item);
					if (item != null) {
						items.Add(item);
						m_itemLookup.Add(storyItem.nodeName.ToLower(), item);
						if (GameManager.Instance.m_gameStateManager != null) {
							GameManager.Instance.m_gameStateManager.InternalTriggerValueChanged(this, item);
						}
					}
				} else {
					item = m_itemLookup[storyItem.nodeName.ToLower()];
					item.CurrentOwnedBySet(storyItem.initalOwnedBy);
				}
				if (item != null && GameManager.Instance.m_gameStateManager != null) {
					GameManager.Instance.m_gameStateManager.InternalTriggerValueChanged(this, item);
				}
			}
			j++;
			continue;
		}
	}

	/// <summary>
	/// Rebuilds both lookups from the lists. Dictionary.Add throws ArgumentException if two entries
	/// share a lowercased node name.
	/// </summary>
	private void RebuildLookups() {
		m_variableLookup.Clear();
		m_itemLookup.Clear();
		for (int i = 0; i < variables.Count; i++) {
			m_variableLookup.Add(variables[i].storyVariable.nodeName.ToLower(), variables[i]);
		}
		for (int j = 0; j < items.Count; j++) {
			m_itemLookup.Add(items[j].storyItem.nodeName.ToLower(), items[j]);
		}
	}

	/// <summary>
	/// Copies values into this model's own variable and item objects, matched by lowercased Name().
	/// Names that exist only in other are ignored. Flags are re-added into this model's own list.
	/// The choice lists, episodes, checkpoints, float dictionary and info cache take other's
	/// references, so both models share those objects afterwards; a null in other clears this
	/// model's collection instead. infoCastCache and currentCheckpoint are assigned even when null.
	/// </summary>
	public void SetFromExisting(GameStateModel other) {
		if (m_isLocked) {
			return;
		}
		string key = string.Empty;
		for (int i = 0; i < other.variables.Count; i++) {
			key = other.variables[i].Name().ToLower();
			if (m_variableLookup.ContainsKey(key)) {
				m_variableLookup[key].SetFromExisting(other.variables[i]);
			}
		}
		for (int j = 0; j < other.items.Count; j++) {
			key = other.items[j].Name().ToLower();
			if (m_itemLookup.ContainsKey(key)) {
				m_itemLookup[key].SetFromExisting(other.items[j]);
			}
		}
		flags.Clear();
		for (int k = 0; k < other.flags.Count; k++) {
			flags.Add(((string)other.flags[k].Clone()));
		}
		currentObjective = other.currentObjective;
		if (other.majorChoiceVariables != null) {
			majorChoiceVariables = other.majorChoiceVariables;
		} else {
			majorChoiceVariables.Clear();
		}
		if (other.minorChoiceVariables != null) {
			minorChoiceVariables = other.minorChoiceVariables;
		} else {
			minorChoiceVariables.Clear();
		}
		if (other.episodes != null) {
			episodes = other.episodes;
		} else {
			episodes.Clear();
		}
		if (other.checkpoints != null) {
			checkpoints = other.checkpoints;
		} else {
			checkpoints.Clear();
		}
		if (other.floatValuesDict != null) {
			floatValuesDict = other.floatValuesDict;
		} else {
			floatValuesDict.Clear();
		}
		currentCheckpoint = other.currentCheckpoint;
		gameTime = other.gameTime;
		timeInGame = other.timeInGame;
		infoCastCache = other.infoCastCache;
	}

	/// <summary>
	/// Returns 0 for an unknown name, so 0 also means "missing". While locked, each pending command
	/// gets the chance to replace the stored value for this key.
	/// </summary>
	public int GetVal(string variableName) {
		string key = variableName.ToLower();
		if (m_variableLookup.ContainsKey(key)) {
			GameStateVariableModel variable = m_variableLookup[key];
			if (variable != null) {
				int value = variable.currentValue;
				if (IsLocked) {
					for (int i = 0; i < m_pendingCommands.Count; i++) {
						value = m_pendingCommands[i].GetVariableValue(key, value);
					}
				}
				return value;
			}
		}
		return 0;
	}

	/// <summary>
	/// Returns the owner's node name, or an empty string when the item is unknown or unowned. While
	/// locked, pending commands may replace the owner for this key.
	/// </summary>
	public string GetOwner(string itemName) {
		string owner = string.Empty;
		string key = itemName.ToLower();
		if (m_itemLookup.ContainsKey(key)) {
			GameStateItemModel item = m_itemLookup[key];
			if (item != null && item.currentOwnedBy != null) {
				owner = item.currentOwnedBy.nodeName;
			}
			if (IsLocked) {
				for (int i = 0; i < m_pendingCommands.Count; i++) {
					owner = m_pendingCommands[i].GetItemOwnerName(key, owner);
				}
			}
		}
		return owner;
	}

	/// <summary>
	/// An empty owner never matches, even when characterName is empty. Otherwise the names are
	/// compared ignoring case under the current culture.
	/// </summary>
	public bool HasItem(string characterName, string itemName) {
		string owner = GetOwner(itemName);
		if (owner.Length == 0) {
			return false;
		}
		return owner.Equals(characterName, StringComparison.CurrentCultureIgnoreCase);
	}

	/// <summary>
	/// Returns the owner before the change, read through GetOwner so queued changes count. An
	/// unknown item returns an empty string and nothing happens.
	/// </summary>
	public string Take(string itemName) {
		string key = itemName.ToLower();
		if (!m_itemLookup.ContainsKey(key)) {
			return string.Empty;
		}
		GameStateItemModel item = m_itemLookup[key];
		if (item != null) {
			string previousOwner = GetOwner(key);
			// While locked, the take is queued as an SGSL_Give with an empty character name.
			// Listeners get a temporary item with a null owner, so they see the pending change
			// while the stored item keeps its owner until unlock.
			if (IsLocked) {
				SGSL_Give giveCommand = new SGSL_Give(item, key, string.Empty);
				m_pendingCommands.Add(giveCommand);
				item = new GameStateItemModel(item.storyItem, null);
			} else {
				item.CurrentOwnedBySet(null);
			}
			if (GameManager.Instance.m_gameStateManager != null) {
				GameManager.Instance.m_gameStateManager.InternalTriggerValueChanged(this, item);
			}
			return previousOwner;
		}
		return string.Empty;
	}

	/// <summary>
	/// The character is resolved through the story's character dictionary. When unlocked, an
	/// unknown name gives a null character, which leaves the item unowned.
	/// </summary>
	public string Give(string itemName, string characterName) {
		string key = itemName.ToLower();
		if (!m_itemLookup.ContainsKey(key)) {
			return string.Empty;
		}
		GameStateItemModel item = m_itemLookup[key];
		StoryCharacterPBL character = GetCharacter(characterName);
		if (item != null) {
			string previousOwner = GetOwner(key);
			// The sound plays only when the item has a texture name, the receiving character's
			// object name matches the literal in this condition, and the previous owner was
			// someone else. Giving an item to a character who already holds it makes no sound.
			if (CriSoundManager.Singleton != null && !string.IsNullOrEmpty(item.storyItem.textureName) && character != null && character.objectName.ToLower() == "chloe" && "chloe" != previousOwner.ToLower()) {
				CriSoundManager.Singleton.Play(cachedCriPlayParams);
			}
			// While locked, the change is queued together with the raw character name. The
			// notification carries a temporary item built with the resolved character, so the
			// stored item stays unchanged until unlock.
			if (IsLocked) {
				SGSL_Give giveCommand = new SGSL_Give(item, key, characterName);
				m_pendingCommands.Add(giveCommand);
				item = new GameStateItemModel(item.storyItem, character);
			} else {
				item.CurrentOwnedBySet(character);
			}
			if (GameManager.Instance.m_gameStateManager != null) {
				GameManager.Instance.m_gameStateManager.InternalTriggerValueChanged(this, item);
			}
			return previousOwner;
		}
		return string.Empty;
	}

	/// <summary>
	/// While locked, each pending command may replace the objective, so the most recently queued
	/// objective wins.
	/// </summary>
	public string GetCurrentObjective() {
		string objective = currentObjective;
		if (IsLocked) {
			for (int i = 0; i < m_pendingCommands.Count; i++) {
				objective = m_pendingCommands[i].GetObjective(objective);
			}
		}
		return objective;
	}

	/// <summary>
	/// The change notification fires both when the change is queued and when it is applied
	/// directly. Listeners that read GetCurrentObjective see the new value either way.
	/// </summary>
	public void SetCurrentObjective(string objective) {
		if (IsLocked) {
			SGSL_SetCurrentObjective objectiveCommand = new SGSL_SetCurrentObjective(objective);
			m_pendingCommands.Add(objectiveCommand);
		} else {
			currentObjective = objective;
		}
		if (GameManager.Instance.m_gameStateManager != null) {
			GameManager.Instance.m_gameStateManager.InternalTriggerObjectiveChanged(this);
		}
	}

	/// <summary>
	/// Returns the value that was written, or 0 for an unknown name. Unknown names never create
	/// entries. suppressNotification skips only the listener call, never the write or the queueing.
	/// </summary>
	public int SetValue(string variableName, int value, bool suppressNotification = false) {
		string key = variableName.ToLower();
		if (m_variableLookup.ContainsKey(key)) {
			GameStateVariableModel variable = m_variableLookup[key];
			if (variable != null) {
				if (IsLocked) {
					SGSL_SetValue_GameState setValueCommand = new SGSL_SetValue_GameState(variable, key, value);
					m_pendingCommands.Add(setValueCommand);
					// While locked, listeners receive a temporary variable carrying the queued
					// value; the stored variable keeps its old value until unlock.
					variable = new GameStateVariableModel(variable.storyVariable, value);
				} else {
					variable.CurrentValueSet(value);
				}
				if (GameManager.Instance.m_gameStateManager != null && !suppressNotification) {
					GameManager.Instance.m_gameStateManager.InternalTriggerValueChanged(this, variable);
				}
				return value;
			}
		}
		return 0;
	}

	/// <summary>
	/// Reads the effective value, queued changes included, and writes the sum. For example, a
	/// stored 4 plus AddValue(name, 3) writes and returns 7; an unknown name returns 0 and stores
	/// nothing.
	/// </summary>
	public int AddValue(string variableName, int value) {
		int currentValue = GetVal(variableName);
		return SetValue(variableName, currentValue + value);
	}

	/// <summary>
	/// No clamping is applied, e.g. a stored 2 minus 5 writes -3.
	/// </summary>
	public int SubValue(string variableName, int value) {
		int currentValue = GetVal(variableName);
		return SetValue(variableName, currentValue - value);
	}

	/// <summary>
	/// Matches flag names exactly, since List.Contains uses default string equality. While locked,
	/// pending commands may add or remove the flag.
	/// </summary>
	public bool GetFlag(string flagName) {
		bool hasFlag = false;
		if (flags != null && flags.Contains(flagName)) {
			hasFlag = true;
		}
		if (IsLocked) {
			for (int i = 0; i < m_pendingCommands.Count; i++) {
				hasFlag = m_pendingCommands[i].HasFlag(flagName, hasFlag);
			}
		}
		return hasFlag;
	}

	/// <summary>
	/// Setting a flag that is already effectively set adds nothing. Clearing a flag queues or
	/// removes it even when it is absent; List.Remove then simply returns false. The notification
	/// fires in every case, including when nothing changed.
	/// </summary>
	public void SetFlag(string flagName, bool value) {
		if (value) {
			if (!GetFlag(flagName)) {
				if (IsLocked) {
					SGSL_FlagChanged flagCommand = new SGSL_FlagChanged(flagName, GenericListCommand.eListOperationType.kAddModify);
					m_pendingCommands.Add(flagCommand);
				} else {
					flags.Add(flagName);
				}
			}
		} else {
			if (flags != null) {
				if (IsLocked) {
					SGSL_FlagChanged flagCommand = new SGSL_FlagChanged(flagName, GenericListCommand.eListOperationType.kRemove);
					m_pendingCommands.Add(flagCommand);
				} else {
					flags.Remove(flagName);
				}
			}
		}
		if (GameManager.Instance.m_gameStateManager != null) {
			GameManager.Instance.m_gameStateManager.InternalTriggerFlagChanged(this, flagName, value);
		}
	}

	/// <summary>
	/// Starts from the stored list; while locked, pending commands may flip the result.
	/// </summary>
	public bool HasMajorChoice(string choiceName) {
		bool hasChoice = majorChoiceVariables.Contains(choiceName);
		if (IsLocked) {
			for (int i = 0; i < m_pendingCommands.Count; i++) {
				hasChoice = m_pendingCommands[i].HasMajorChoice(choiceName, hasChoice);
			}
		}
		return hasChoice;
	}

	public bool HasMinorChoice(string choiceName) {
		bool hasChoice = minorChoiceVariables.Contains(choiceName);
		if (IsLocked) {
			for (int i = 0; i < m_pendingCommands.Count; i++) {
				hasChoice = m_pendingCommands[i].HasMinorChoice(choiceName, hasChoice);
			}
		}
		return hasChoice;
	}

	/// <summary>
	/// Checks the effective state first, so a choice that is already stored or already queued is
	/// not added a second time.
	/// </summary>
	public void AddMajorChoice(string choiceName) {
		if (!HasMajorChoice(choiceName)) {
			if (IsLocked) {
				SGSL_MajorChoiceChanged choiceCommand = new SGSL_MajorChoiceChanged(choiceName, GenericListCommand.eListOperationType.kAddModify);
				m_pendingCommands.Add(choiceCommand);
			} else {
				majorChoiceVariables.Add(choiceName);
			}
		}
	}

	public void AddMinorChoice(string choiceName) {
		if (!HasMinorChoice(choiceName)) {
			if (IsLocked) {
				SGSL_MinorChoiceChanged choiceCommand = new SGSL_MinorChoiceChanged(choiceName, GenericListCommand.eListOperationType.kAddModify);
				m_pendingCommands.Add(choiceCommand);
			} else {
				minorChoiceVariables.Add(choiceName);
			}
		}
	}

	/// <summary>
	/// A null target returns at once. Otherwise the target is refilled from the stored list, and
	/// only SGSL_MajorChoiceChanged commands are replayed. For example, stored [a] with queued "add
	/// b" then "remove a" yields [b].
	/// </summary>
	public void GetMajorChoiceListCopy(ref List<string> target) {
		if (target == null) {
			return;
		}
		target.Clear();
		target.AddRange(majorChoiceVariables);
		if (IsLocked) {
			for (int i = 0; i < m_pendingCommands.Count; i++) {
				if (m_pendingCommands[i] is SGSL_MajorChoiceChanged) {
					SGSL_MajorChoiceChanged choiceCommand = m_pendingCommands[i] as SGSL_MajorChoiceChanged;
					switch (choiceCommand.m_listOperation) {
						case GenericListCommand.eListOperationType.kAddModify:
							target.Add(choiceCommand.m_majorChoice);
							break;
						case GenericListCommand.eListOperationType.kRemove:
							target.Remove(choiceCommand.m_majorChoice);
							break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Same as GetMajorChoiceListCopy, but replays only SGSL_MinorChoiceChanged commands over the
	/// minor list.
	/// </summary>
	public void GetMinorChoiceListCopy(ref List<string> target) {
		if (target == null) {
			return;
		}
		target.Clear();
		target.AddRange(minorChoiceVariables);
		if (IsLocked) {
			for (int i = 0; i < m_pendingCommands.Count; i++) {
				if (m_pendingCommands[i] is SGSL_MinorChoiceChanged) {
					SGSL_MinorChoiceChanged choiceCommand = m_pendingCommands[i] as SGSL_MinorChoiceChanged;
					switch (choiceCommand.m_listOperation) {
						case GenericListCommand.eListOperationType.kAddModify:
							target.Add(choiceCommand.m_minorChoice);
							break;
						case GenericListCommand.eListOperationType.kRemove:
							target.Remove(choiceCommand.m_minorChoice);
							break;
					}
				}
			}
		}
	}

	/// <summary>
	/// False when the dictionary is null, unless a pending command reports the key.
	/// </summary>
	public bool HasFloatDictValue(string key) {
		bool hasKey = false;
		if (floatValuesDict != null) {
			hasKey = floatValuesDict.ContainsKey(key);
		}
		if (IsLocked) {
			for (int i = 0; i < m_pendingCommands.Count; i++) {
				hasKey = m_pendingCommands[i].HasFloatValueKey(key, hasKey);
			}
		}
		return hasKey;
	}

	/// <summary>
	/// While locked, the write is always queued. When unlocked, an existing key is overwritten and
	/// a new key is added; if the dictionary is null, nothing is stored.
	/// </summary>
	public void ModifyAddFloatDictValue(string key, float value) {
		if (IsLocked) {
			SGSL_FloatValues floatCommand = new SGSL_FloatValues(key, value, GenericListCommand.eListOperationType.kAddModify);
			m_pendingCommands.Add(floatCommand);
		} else {
			if (HasFloatDictValue(key)) {
				floatValuesDict[key] = value;
			} else {
				if (floatValuesDict != null) {
					floatValuesDict.Add(key, value);
				}
			}
		}
	}

	/// <summary>
	/// When unlocked, returns the stored value or defaultValue. When locked, a key that is absent
	/// even after pending commands yields defaultValue. For example, with no stored key and one
	/// queued write of 2.5, HasFloatDictValue is true and the fold returns 2.5.
	/// </summary>
	public float GetFloatDictValue(string key, float defaultValue) {
		float result = defaultValue;
		if (floatValuesDict.ContainsKey(key)) {
			result = floatValuesDict[key];
		}
		if (IsLocked) {
			if (HasFloatDictValue(key)) {
				for (int i = 0; i < m_pendingCommands.Count; i++) {
					result = m_pendingCommands[i].GetFloatValue(key, result);
				}
			} else {
				result = defaultValue;
			}
		}
		return result;
	}

	/// <summary>
	/// Same overlay rule as HasFloatDictValue, applied to the info-cast cache.
	/// </summary>
	public bool HasInfoCastValue(string key) {
		bool hasKey = false;
		if (infoCastCache != null) {
			hasKey = infoCastCache.ContainsKey(key);
		}
		if (IsLocked) {
			for (int i = 0; i < m_pendingCommands.Count; i++) {
				hasKey = m_pendingCommands[i].HasInfoCacheKey(key, hasKey);
			}
		}
		return hasKey;
	}

	/// <summary>
	/// Same write rule as ModifyAddFloatDictValue: queue when locked, otherwise overwrite or add
	/// when the cache exists.
	/// </summary>
	public void ModifyAddInfoCastValue(string key, string value) {
		if (IsLocked) {
			SGSL_InfoCast infoCastCommand = new SGSL_InfoCast(key, value, GenericListCommand.eListOperationType.kAddModify);
			m_pendingCommands.Add(infoCastCommand);
		} else {
			if (HasInfoCastValue(key)) {
				infoCastCache[key] = value;
			} else {
				if (infoCastCache != null) {
					infoCastCache.Add(key, value);
				}
			}
		}
	}

	/// <summary>
	/// Mirrors GetFloatDictValue: while locked, a key missing after pending commands yields
	/// defaultValue.
	/// </summary>
	public string GetInfoCastValue(string key, string defaultValue) {
		string result = defaultValue;
		if (infoCastCache.ContainsKey(key)) {
			result = infoCastCache[key];
		}
		if (IsLocked) {
			if (HasInfoCastValue(key)) {
				for (int i = 0; i < m_pendingCommands.Count; i++) {
					result = m_pendingCommands[i].GetInfoCache(key, result);
				}
			} else {
				result = defaultValue;
			}
		}
		return result;
	}

	/// <summary>
	/// gameTime and timeInGame are separate values; Bind resets both to 0. While locked, pending
	/// commands may replace this one.
	/// </summary>
	public float GetGameTime() {
		float time = gameTime;
		if (IsLocked) {
			for (int i = 0; i < m_pendingCommands.Count; i++) {
				time = m_pendingCommands[i].GetGameTime(time);
			}
		}
		return time;
	}

	/// <summary>
	/// No change notification is raised for either time value.
	/// </summary>
	public void SetGameTime(float value) {
		if (IsLocked) {
			SGSL_GameTime gameTimeCommand = new SGSL_GameTime(value);
			m_pendingCommands.Add(gameTimeCommand);
		} else {
			gameTime = value;
		}
	}

	public float GetTimeInGame() {
		float time = timeInGame;
		if (IsLocked) {
			for (int i = 0; i < m_pendingCommands.Count; i++) {
				time = m_pendingCommands[i].GetTimeInGame(time);
			}
		}
		return time;
	}

	public void SetTimeInGame(float value) {
		if (IsLocked) {
			SGSL_TimeInGame timeInGameCommand = new SGSL_TimeInGame(value);
			m_pendingCommands.Add(timeInGameCommand);
		} else {
			timeInGame = value;
		}
	}

	/// <summary>
	/// Exact, case-sensitive identifier match. The whole stored list is scanned, then the effective
	/// current checkpoint's state checkpoint is checked, and finally pending commands may override
	/// the result.
	/// </summary>
	public bool HasCheckpoint(string pointIdentifier) {
		bool found = false;
		if (checkpoints != null) {
			for (int i = 0; i < checkpoints.Count; i++) {
				if (checkpoints[i].pointIdentifier.Equals(pointIdentifier)) {
					found = true;
				}
			}
		}
		if (GetEffectiveCurrentCheckpoint() != null && GetEffectiveCurrentCheckpoint().stateCheckpoint.pointIdentifier.Equals(pointIdentifier)) {
			found = true;
		}
		if (IsLocked) {
			for (int i = 0; i < m_pendingCommands.Count; i++) {
				found = m_pendingCommands[i].HasCheckpoint(pointIdentifier, found);
			}
		}
		return found;
	}

	/// <summary>
	/// Uses the effective list, queued changes included. Only the first matching stored checkpoint
	/// is removed. The current checkpoint is cleared only when no list entry matched.
	/// </summary>
	public void RemoveCheckpoint(string pointIdentifier) {
		if (HasCheckpoint(pointIdentifier)) {
			GetCheckpointListCopy(ref m_checkpointListCopy);
			if (m_checkpointListCopy != null) {
				for (int i = 0; i < m_checkpointListCopy.Count; i++) {
					if (m_checkpointListCopy[i].pointIdentifier.Equals(pointIdentifier)) {
						// When unlocked, the copy equals the stored list entry for entry, so index
						// i in the copy is the same index in checkpoints.
						if (IsLocked) {
							SGSL_CheckpointChanged checkpointCommand = new SGSL_CheckpointChanged(m_checkpointListCopy[i], GenericListCommand.eListOperationType.kRemove);
							m_pendingCommands.Add(checkpointCommand);
						} else {
							checkpoints.RemoveAt(i);
						}
						return;
					}
				}
			}
			MidLevelCheckpointModel midLevelCheckpoint = GetEffectiveCurrentCheckpoint();
			if (midLevelCheckpoint != null && midLevelCheckpoint.stateCheckpoint.pointIdentifier.Equals(pointIdentifier)) {
				if (IsLocked) {
					SGSL_CurrentCheckpointChanged currentCheckpointCommand = new SGSL_CurrentCheckpointChanged(null);
					m_pendingCommands.Add(currentCheckpointCommand);
				} else {
					SetCurrentCheckpoint(null);
				}
			}
		}
	}

	/// <summary>
	/// Refills target from the stored list, then replays queued SGSL_CheckpointChanged add and
	/// remove commands in order. A null target is left untouched.
	/// </summary>
	public void GetCheckpointListCopy(ref List<CheckpointModel> target) {
		if (target == null) {
			return;
		}
		target.Clear();
		target.AddRange(checkpoints);
		if (IsLocked) {
			for (int i = 0; i < m_pendingCommands.Count; i++) {
				if (m_pendingCommands[i] is SGSL_CheckpointChanged) {
					SGSL_CheckpointChanged checkpointCommand = m_pendingCommands[i] as SGSL_CheckpointChanged;
					switch (checkpointCommand.m_listOperation) {
						case GenericListCommand.eListOperationType.kAddModify:
							target.Add(checkpointCommand.m_checkpointModel);
							break;
						case GenericListCommand.eListOperationType.kRemove:
							target.Remove(checkpointCommand.m_checkpointModel);
							break;
					}
				}
			}
		}
	}

	public void SetCurrentCheckpoint(MidLevelCheckpointModel checkpoint) {
		if (IsLocked) {
			SGSL_CurrentCheckpointChanged currentCheckpointCommand = new SGSL_CurrentCheckpointChanged(checkpoint);
			m_pendingCommands.Add(currentCheckpointCommand);
		} else {
			currentCheckpoint = checkpoint;
		}
	}

	/// <summary>
	/// Every checkpoint read in this class goes through here, so queued
	/// SGSL_CurrentCheckpointChanged commands are seen before unlock.
	/// </summary>
	private MidLevelCheckpointModel GetEffectiveCurrentCheckpoint() {
		MidLevelCheckpointModel checkpoint = currentCheckpoint;
		if (IsLocked) {
			for (int i = 0; i < m_pendingCommands.Count; i++) {
				checkpoint = m_pendingCommands[i].GetMidLevelCheckpoint(checkpoint);
			}
		}
		return checkpoint;
	}

	public bool HasCurrentCheckpoint() {
		return !(GetEffectiveCurrentCheckpoint() == null);
	}

	/// <summary>
	/// Returns an empty string when there is no effective current checkpoint.
	/// </summary>
	public string GetCurrentCheckpointEpisode() {
		if (HasCurrentCheckpoint()) {
			return GetEffectiveCurrentCheckpoint().currentEpisode;
		}
		return string.Empty;
	}

	public string GetCurrentCheckpointScene() {
		if (HasCurrentCheckpoint()) {
			return GetEffectiveCurrentCheckpoint().currentScene;
		}
		return string.Empty;
	}

	public string GetCurrentCheckpointIdentifier() {
		if (HasCurrentCheckpoint()) {
			return GetEffectiveCurrentCheckpoint().stateCheckpoint.pointIdentifier;
		}
		return string.Empty;
	}

	/// <summary>
	/// Defaults to kUnavailable when no episode has this number. Pending commands are keyed by
	/// episode name, so the number is converted with GetNameFromNumber before the fold.
	/// </summary>
	public EpisodePlaythroughModel.eEpisodePlayState GetEpisodeStateByNumber(int episodeNumber) {
		EpisodePlaythroughModel.eEpisodePlayState state = EpisodePlaythroughModel.eEpisodePlayState.kUnavailable;
		if (episodes != null) {
			for (int i = 0; i < episodes.Count; i++) {
				if (episodes[i].GetNumber() == episodeNumber) {
					state = episodes[i].episodeState;
					break;
				}
			}
		}
		if (IsLocked) {
			for (int i = 0; i < m_pendingCommands.Count; i++) {
				state = m_pendingCommands[i].GetEpisodeState(EpisodePlaythroughModel.GetNameFromNumber(episodeNumber), state);
			}
		}
		return state;
	}

	/// <summary>
	/// Matches the stored name exactly, then lets pending commands override the state for that
	/// name.
	/// </summary>
	public EpisodePlaythroughModel.eEpisodePlayState GetEpisodeStateByName(string name) {
		EpisodePlaythroughModel.eEpisodePlayState state = EpisodePlaythroughModel.eEpisodePlayState.kUnavailable;
		if (episodes != null) {
			for (int i = 0; i < episodes.Count; i++) {
				if (episodes[i].name.Equals(name)) {
					state = episodes[i].episodeState;
					break;
				}
			}
		}
		if (IsLocked) {
			for (int i = 0; i < m_pendingCommands.Count; i++) {
				state = m_pendingCommands[i].GetEpisodeState(name, state);
			}
		}
		return state;
	}

	/// <summary>
	/// Changes only the first episode with this number. An unknown number is ignored, and no entry
	/// is created; AddEpisode creates entries.
	/// </summary>
	public void SetEpisodeStateByNumber(int episodeNumber, EpisodePlaythroughModel.eEpisodePlayState state) {
		if (episodes != null) {
			for (int i = 0; i < episodes.Count; i++) {
				if (episodes[i].GetNumber() == episodeNumber) {
					if (IsLocked) {
						SGSL_EpisodeStateChanged episodeCommand = new SGSL_EpisodeStateChanged(episodes[i].name, state);
						m_pendingCommands.Add(episodeCommand);
					} else {
						episodes[i].episodeState = state;
					}
					return;
				}
			}
		}
	}

	public void SetEpisodeStateByName(string name, EpisodePlaythroughModel.eEpisodePlayState state) {
		if (episodes != null) {
			for (int i = 0; i < episodes.Count; i++) {
				if (episodes[i].name == name) {
					if (IsLocked) {
						SGSL_EpisodeStateChanged episodeCommand = new SGSL_EpisodeStateChanged(name, state);
						m_pendingCommands.Add(episodeCommand);
					} else {
						episodes[i].episodeState = state;
					}
					return;
				}
			}
		}
	}

	/// <summary>
	/// A current checkpoint decides the episode when there is one. Otherwise episodes are sorted by
	/// number: the first in progress wins; failing that, the highest-numbered finished one; failing
	/// that, the lowest-numbered available one. E.g. ep1 not played, ep2 finished gives ep2.
	/// </summary>
	public string GetCurrentEpisodeName() {
		if (HasCurrentCheckpoint()) {
			return GetCurrentCheckpointEpisode();
		}
		GetEpisodeListCopy(ref m_episodeListCopy);
		m_episodeListCopy.Sort((EpisodePlaythroughModel first, EpisodePlaythroughModel second) => {
			return first.GetNumber().CompareTo(second.GetNumber());
		});
		EpisodePlaythroughModel candidate = null;
		for (int i = 0; i < m_episodeListCopy.Count; i++) {
			// States are read through GetEpisodeStateByName, so queued state changes count even
			// though the copied list does not apply them.
			EpisodePlaythroughModel.eEpisodePlayState state = GetEpisodeStateByName(m_episodeListCopy[i].name);
			if (state == EpisodePlaythroughModel.eEpisodePlayState.kInProgress) {
				return m_episodeListCopy[i].name;
			} else {
				if (state == EpisodePlaythroughModel.eEpisodePlayState.kFinished) {
					candidate = m_episodeListCopy[i];
				} else {
					if (candidate == null && state != EpisodePlaythroughModel.eEpisodePlayState.kUnavailable) {
						candidate = m_episodeListCopy[i];
					}
				}
			}
		}
		return candidate != null ? candidate.name : string.Empty;
	}

	/// <summary>
	/// Copies only the stored entries. Queued episode-state commands are not applied to the list or
	/// to the objects in it.
	/// </summary>
	public void GetEpisodeListCopy(ref List<EpisodePlaythroughModel> target) {
		if (target == null) {
			return;
		}
		target.Clear();
		target.AddRange(episodes);
	}

	/// <summary>
	/// Looks up the lowercased name and treats a key mapped to null as absent.
	/// </summary>
	public bool HasCharacter(string name) {
		if (m_story == null || m_story.characterDictionary == null) {
			return false;
		}
		if (m_story.characterDictionary.ContainsKey(name.ToLower())) {
			return !(m_story.characterDictionary[name.ToLower()] == null);
		}
		return false;
	}

	public StoryCharacterPBL GetCharacter(string name) {
		return FindCharacter(name);
	}

	/// <summary>
	/// Returns null when there is no story, no dictionary, or no entry for the lowercased name.
	/// </summary>
	public StoryCharacterPBL FindCharacter(string name) {
		if (m_story == null || m_story.characterDictionary == null) {
			return null;
		}
		if (m_story.characterDictionary.ContainsKey(name.ToLower())) {
			return m_story.characterDictionary[name.ToLower()];
		}
		return null;
	}

	/// <summary>
	/// Serialized in the streamlined format, whose JSON escapes any character outside ASCII, and
	/// encoded as ASCII.
	/// </summary>
	public byte[] WriteToBuffer() {
		byte[] buffer;
		string serialized = XDocumentSerializer.SerializeObject(this, SerializeSettings.eSerializeFormat.kStreamlined);
		buffer = Encoding.ASCII.GetBytes(serialized);
		return buffer;
	}

	/// <summary>
	/// Buffers that pass PBLStreamlinedData.ValidatePBLData are read in the streamlined format.
	/// Anything else is decoded as ASCII JSON, after which each episode state is passed through
	/// EpisodePlaythroughModel.TryUpgradeState.
	/// </summary>
	public static GameStateModel ReadFromBuffer(byte[] buffer) {
		GameStateModel model = null;
		if (PBLStreamlinedData.ValidatePBLData(buffer)) {
			model = SerializedFile.DeserializeFromBytes(buffer) as GameStateModel;
		} else {
			try {
				char[] chars = new char[buffer.Length + 1];
				Encoding.ASCII.GetChars(buffer, 0, buffer.Length, chars, 0);
				model = XDocumentSerializer.DeserializeJsonObject<GameStateModel>(new string(chars));
				List<EpisodePlaythroughModel> episodeList = new List<EpisodePlaythroughModel>();
				model.GetEpisodeListCopy(ref episodeList);
				for (int i = 0; i < episodeList.Count; i++) {
					// The new model is unlocked, so these state changes are written directly
					// instead of queued.
					model.SetEpisodeStateByNumber(episodeList[i].GetNumber(), EpisodePlaythroughModel.TryUpgradeState(episodeList[i].episodeState));
				}
			} catch (Exception ex) {
				DebugLog.ErrorMsg("GameStateModel: Could not Deserialize Data: ");
				DebugLog.ErrorMsg(ex.Message);
			}
		}
		return model;
	}

	/// <summary>
	/// Returns the index of the first stored checkpoint with this exact identifier, or -1. Queued
	/// checkpoint commands are not considered.
	/// </summary>
	public int GetCheckpointModelIndex(string checkpointName) {
		for (int i = 0; i < checkpoints.Count; i++) {
			if (checkpoints[i].pointIdentifier.Equals(checkpointName)) {
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// An empty name clears the state manager's waiting flag and stops. Otherwise the stored
	/// checkpoint with this name is replaced by a mid-level checkpoint built from this model, which
	/// then becomes the current checkpoint before the boundary counters are logged and reset.
	/// </summary>
	public void CheckpointCurrentModel(string checkpointName, string displayName, bool goToNext, Action onBeforeCommit = null) {
		if (string.IsNullOrEmpty(checkpointName)) {
			GameManager.Instance.m_gameStateManager.m_waitingForCheckpoint = false;
			return;
		}
		int index = GetCheckpointModelIndex(checkpointName);
		if (index > -1) {
			checkpoints.RemoveAt(index);
		}
		MidLevelCheckpointModel midLevelCheckpoint = GetEffectiveCurrentCheckpoint();
		// The effective current checkpoint is passed by ref, and whatever object
		// MakeMidLevelCheckpointModel leaves there becomes the new current checkpoint.
		MidLevelCheckpointModel.MakeMidLevelCheckpointModel(ref midLevelCheckpoint, this, displayName, checkpointName);
		midLevelCheckpoint.goToNext = goToNext;
		string episodeName = null;
		if (GameManager.Instance.m_gameDataManager != null && GameManager.Instance.m_gameDataManager.currentEpisode != null) {
			episodeName = GameManager.Instance.m_gameDataManager.currentEpisode.nodeName;
		}
		string sceneName = null;
		if (GameManager.Instance.m_gameDataManager != null && GameManager.Instance.m_gameDataManager.currentScene != null) {
			sceneName = GameManager.Instance.m_gameDataManager.currentScene.nodeName.ToLower();
		}
		// The episode and scene are written only when the data manager knows them and they differ
		// from the current checkpoint's values.
		if (!string.IsNullOrEmpty(episodeName) && !episodeName.Equals(GetCurrentCheckpointEpisode())) {
			midLevelCheckpoint.currentEpisode = episodeName;
		}
		if (!string.IsNullOrEmpty(sceneName) && !sceneName.Equals(GetCurrentCheckpointScene())) {
			midLevelCheckpoint.currentScene = sceneName;
		}
		// Runs after the checkpoint is filled in but before it becomes current.
		if (onBeforeCommit != null) {
			onBeforeCommit();
		}
		SetCurrentCheckpoint(midLevelCheckpoint);
		int checkpointNumber = ALRALIA.T_DEAA561E.GetCheckpointNumber(checkpointName);
		TransporterPanel.LogBoundary(checkpointNumber, (int)m_timeSinceLastBoundary, m_hintsSinceLastBoundary, m_npcsTalkedToSinceLastBoundary, m_graffitiSinceLastBoundary, m_backtalkSinceLastBoundary, GameManager.Instance.m_gameDataManager.currentOutfitObject.nameKey);
		m_timeSinceLastBoundary = 0f;
		m_hintsSinceLastBoundary = 0;
		m_npcsTalkedToSinceLastBoundary = 0;
		m_graffitiSinceLastBoundary = 0;
		m_backtalkSinceLastBoundary = 0;
	}

	/// <summary>
	/// Records a scene-level checkpoint. An empty name does nothing. The current episode is marked
	/// in progress, and a mid-level checkpoint wrapping the new CheckpointModel becomes current.
	/// The CheckpointModel is also kept in the stored list only when storeCheckpoint is true.
	/// </summary>
	public void SceneCheckpointCurrentModel(string checkpointName, string displayName, bool storeCheckpoint) {
		if (string.IsNullOrEmpty(checkpointName)) {
			return;
		}
		int index = GetCheckpointModelIndex(checkpointName);
		if (index > -1) {
			checkpoints.RemoveAt(index);
		}
		CheckpointModel checkpoint = new CheckpointModel(this, checkpointName, displayName);
		string episodeName;
		if (GameManager.Instance.m_gameDataManager != null && GameManager.Instance.m_gameDataManager.currentEpisode != null) {
			episodeName = GameManager.Instance.m_gameDataManager.currentEpisode.nodeName;
		} else {
			// These early returns happen after any stored checkpoint with this name has already
			// been removed.
			return;
		}
		// HasEpisodeForName adds a missing entry itself, so for a non-empty name the episode
		// always ends up in kInProgress.
		if (!HasEpisodeForName(episodeName)) {
			AddEpisode(episodeName, EpisodePlaythroughModel.eEpisodePlayState.kInProgress);
		} else {
			SetEpisodeStateByName(episodeName, EpisodePlaythroughModel.eEpisodePlayState.kInProgress);
		}
		string sceneName;
		if (GameManager.Instance.m_gameDataManager != null && GameManager.Instance.m_gameDataManager.currentScene != null) {
			sceneName = GameManager.Instance.m_gameDataManager.currentScene.nodeName.ToLower();
		} else {
			return;
		}
		MidLevelCheckpointModel midLevelCheckpoint = GetEffectiveCurrentCheckpoint();
		MidLevelCheckpointModel.MakeMidLevelCheckpointModel(ref midLevelCheckpoint, checkpoint, episodeName, sceneName);
		midLevelCheckpoint.goToNext = false;
		if (storeCheckpoint) {
			checkpoints.Add(checkpoint);
		}
		SetCurrentCheckpoint(midLevelCheckpoint);
		int checkpointNumber = ALRALIA.T_DEAA561E.GetCheckpointNumber(checkpointName);
		TransporterPanel.LogBoundary(checkpointNumber, (int)m_timeSinceLastBoundary, m_hintsSinceLastBoundary, m_npcsTalkedToSinceLastBoundary, m_graffitiSinceLastBoundary, m_backtalkSinceLastBoundary, GameManager.Instance.m_gameDataManager.currentOutfitObject.nameKey);
		m_timeSinceLastBoundary = 0f;
		m_hintsSinceLastBoundary = 0;
		m_npcsTalkedToSinceLastBoundary = 0;
		m_graffitiSinceLastBoundary = 0;
		m_backtalkSinceLastBoundary = 0;
	}

	/// <summary>
	/// The traversal time is reset even when the name is empty. An unknown name changes nothing
	/// else.
	/// </summary>
	public void SetModelFromCheckpoint(string checkpointName) {
		GraphTraversal.m_totalTraversalTime = 0f;
		if (string.IsNullOrEmpty(checkpointName)) {
			return;
		}
		int index = GetCheckpointModelIndex(checkpointName);
		if (index > -1) {
			checkpoints[index].ApplyToGameState(this);
		}
	}

	public static bool s_PrintLoadedDifferences = false;

	/// <summary>
	/// Restores the state from the effective current checkpoint. A scene mismatch, compared
	/// ignoring case, clears the current checkpoint and stops unless ignoreSceneMismatch is true.
	/// </summary>
	public void SetModelFromLastCheckpoint(bool ignoreSceneMismatch = false) {
		if (GetEffectiveCurrentCheckpoint() == null) {
			return;
		}
		GraphTraversal.m_totalTraversalTime = 0f;
		if (!ignoreSceneMismatch) {
			string sceneName = GetCurrentCheckpointScene();
			if (!sceneName.Equals(GameManager.Instance.m_gameDataManager.currentScene.nodeName, StringComparison.InvariantCultureIgnoreCase)) {
				SetCurrentCheckpoint(null);
				return;
			}
		}
		MidLevelCheckpointModel midLevelCheckpoint = GetEffectiveCurrentCheckpoint();
		// Both branches apply the same stored state. Checkpoints without mid-level data first call
		// SetExecuteModeHeader(true) on the game mode manager.
		if (midLevelCheckpoint.hasMidLevelData) {
			midLevelCheckpoint.stateCheckpoint.ApplyToGameState(this);
		} else {
			GameManager.Instance.m_gameModeManager.SetExecuteModeHeader(true);
			midLevelCheckpoint.stateCheckpoint.ApplyToGameState(this);
		}
	}

	/// <summary>
	/// Returns the last visited graph node of the current checkpoint, but only when its scene
	/// matches the loaded scene ignoring case. Otherwise, or when nothing was visited, returns
	/// null.
	/// </summary>
	public TraversalNode GetTraversalFinalNode() {
		MidLevelCheckpointModel midLevelCheckpoint = GetEffectiveCurrentCheckpoint();
		if (midLevelCheckpoint == null || GameManager.Instance == null || GameManager.Instance.m_gameDataManager == null || GameManager.Instance.m_gameDataManager.currentScene == null) {
			return null;
		}
		string sceneName = GetCurrentCheckpointScene();
		if (string.IsNullOrEmpty(sceneName)) {
			return null;
		}
		if (!sceneName.Equals(GameManager.Instance.m_gameDataManager.currentScene.nodeName, StringComparison.InvariantCultureIgnoreCase)) {
			return null;
		}
		var visitedNodes = midLevelCheckpoint.GetVisitedGraphNodes();
		if (visitedNodes != null && visitedNodes.Count > 0) {
			return visitedNodes[visitedNodes.Count - 1];
		}
		return null;
	}

	/// <summary>
	/// Replays the checkpoint's visited path at once, moves to the stored node if the graph is
	/// elsewhere, skips ahead when goToNext is set, then resets the UI windows for the checkpoint
	/// kind. A scene mismatch clears the current checkpoint instead.
	/// </summary>
	public void SetGraphFromModel() {
		MidLevelCheckpointModel midLevelCheckpoint = GetEffectiveCurrentCheckpoint();
		if (midLevelCheckpoint != null) {
			string sceneName = GetCurrentCheckpointScene();
			if (!sceneName.Equals(GameManager.Instance.m_gameDataManager.currentScene.nodeName, StringComparison.InvariantCultureIgnoreCase)) {
				SetCurrentCheckpoint(null);
				return;
			}
			GameManager.Instance.m_graphManager.TraverseImmediatelyAlongPath(midLevelCheckpoint.GetVisitedGraphNodes());
			TraversalNode storedNode = midLevelCheckpoint.GetGraphNodeFromStoredUID();
			if (storedNode != null && GameManager.Instance.m_graphManager.CurrentGraphNode != storedNode) {
				GameManager.Instance.m_graphManager.SetNextAndExitCurrent(storedNode);
			}
			if (midLevelCheckpoint.goToNext) {
				GameManager.Instance.m_graphManager.SkipNextOrCurrentNode();
			}
			if (midLevelCheckpoint.hasMidLevelData) {
				GameManager.Instance.m_dawnUI.ResetWindowsForMidLevelCheckpoint();
			} else {
				GameManager.Instance.m_dawnUI.ResetWindowsForSceneCheckpoint();
			}
		}
	}

	/// <summary>
	/// Ignores a name that is already present, matched exactly. Whatever state is passed, the
	/// episode whose number is 1 in the data manager is always added as kNotPlayed.
	/// </summary>
	public void AddEpisode(string episodeName, EpisodePlaythroughModel.eEpisodePlayState state = EpisodePlaythroughModel.eEpisodePlayState.kUnavailable) {
		for (int i = 0; i < episodes.Count; i++) {
			if (episodes[i].name.Equals(episodeName)) {
				return;
			}
		}
		StoryEpisodePBL firstEpisode = null;
		for (int i = 0; i < GameManager.Instance.m_gameDataManager.episodes.Count; i++) {
			if (GameManager.Instance.m_gameDataManager.episodes[i].episodeNumber == 1) {
				firstEpisode = GameManager.Instance.m_gameDataManager.episodes[i];
				break;
			}
		}
		EpisodePlaythroughModel episode = new EpisodePlaythroughModel(episodeName);
		episode.episodeState = state;
		if (firstEpisode != null && episodeName == firstEpisode.nodeName) {
			episode.episodeState = EpisodePlaythroughModel.eEpisodePlayState.kNotPlayed;
		}
		episodes.Add(episode);
	}

	/// <summary>
	/// Empty names return false. For any other name this returns true, adding a missing episode
	/// with the default state first, so calling it can change the episodes list.
	/// </summary>
	public bool HasEpisodeForName(string episodeName) {
		if (string.IsNullOrEmpty(episodeName)) {
			return false;
		}
		for (int i = 0; i < episodes.Count; i++) {
			if (episodes[i].name.Equals(episodeName)) {
				return true;
			}
		}
		AddEpisode(episodeName);
		return true;
	}
}
