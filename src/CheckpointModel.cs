/*
 * Takes a checkpoint snapshot of the story state and later rolls a model back to it. The
 * constructor taking a GameStateModel copies only variables and items that differ from their
 * defaults. On apply, variables and items missing from the snapshot are reset to their initial
 * values, while flags, float values and the objective are copied in full both ways. Name-keyed
 * lookup tables are rebuilt before each apply so the restore can match entries by name.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Security;


public class CheckpointModel : StoryModelBase
{
	public string pointIdentifier { get; set; }

	private string m_nodeUID = null;

	/// <summary>
	/// Lookup by variable name, filled by InternalValidateData from variables; it does not follow
	/// later list edits until the next rebuild.
	/// </summary>
	private Dictionary<string, GameStateVariableModel > m_variableNameToModelAccel = new Dictionary<string, GameStateVariableModel>();

	private Dictionary<string, GameStateItemModel > m_itemNameToModelAccel = new Dictionary<string, GameStateItemModel>();

	public Dictionary<string,float> floatValuesDict { get; set; }

	public List<GameStateVariableModel> variables { get; set; }

	public List<GameStateItemModel> items { get; set; }

	public List<string> flags { get; set; }

	public string currentObjective { get; set; }

	public string nodeUID
	{
		get { return m_nodeUID; }
		set { m_nodeUID = value; }
	}

	public CheckpointModel(GameStateModel gameState, string pointID, string nodeID)
	{
		GenerateUniqueId();

		pointIdentifier = pointID;
		variables = new List<GameStateVariableModel>();
		items = new List<GameStateItemModel>();
		flags = new List<string>();
		floatValuesDict = new Dictionary<string,float>();

		nodeUID = nodeID;

		// Go through all the state variables and grab any that are "dirty" - that is their current value doesn't match their initial value
		for (int iState = 0; iState < gameState.variables.Count; ++iState)
		{
			if ( gameState.variables[iState].storyVariable == null)
			{
				continue;
			}

			// A variable is stored only if it differs from its initial value and is not on the
			// ignore list. For example, initial 0 with current 3 is cloned, while current 0 is
			// skipped, so apply later restores it by resetting to initial.
			if ( gameState.variables[iState].InitialValue() != gameState.variables[iState].currentValue &&
			     !gameState.m_checkpointIgnoreVariables.Contains(gameState.variables[iState]) )
			{
				variables.Add( gameState.variables[iState].Clone() );
			}
		}

		for (int iState = 0; iState < gameState.items.Count; ++iState)
		{
			if (gameState.items[iState].storyItem == null)
			{
				continue;
			}

			// An unowned item counts as the empty string, so it is stored only when its initial
			// owner is non-empty; an owned item is stored when the owner's nodeName differs.
			if ( gameState.items[iState].InitialOwner() != (gameState.items[iState].currentOwnedBy == null ? string.Empty : gameState.items[iState].currentOwnedBy.nodeName) )
			{ 
				items.Add( gameState.items[iState].Clone() );
			}
		}

		for (int iFlags = 0; iFlags < gameState.flags.Count; ++iFlags)
		{
			flags.Add( gameState.flags[iFlags] );
		}

		// Keys are copied to a list first so the loop reads the source dictionary by key index
		// rather than enumerating it.
		List<string> keys = new List<string>(gameState.floatValuesDict.Keys);

		for (int iValue = 0; iValue < keys.Count; ++iValue)
		{
			floatValuesDict.Add( keys[iValue], gameState.floatValuesDict[keys[iValue]] );
		}

		currentObjective = gameState.currentObjective;
	}

	public CheckpointModel()
	{
		// This constructor sets no unique id and leaves floatValuesDict null; InternalValidateData
		// creates the dictionary before any apply.
		pointIdentifier = "Unassigned";
		variables = new List<GameStateVariableModel>();
		items = new List<GameStateItemModel>();
		flags = new List<string>();
		currentObjective = string.Empty;
	}

	private void InternalValidateData()
	{
		if (variables == null)
		{
			variables = new List<GameStateVariableModel>();
		}

		if (items == null)
		{
			items = new List<GameStateItemModel>();
		}

		if (flags == null)
		{
			flags = new List<string>();
		}

		if (floatValuesDict == null)
		{
			floatValuesDict = new Dictionary<string, float>();
		}

		// Dictionary.Add throws ArgumentException if two stored variables or items share a Name(),
		// so the lists must hold unique names.
		m_variableNameToModelAccel.Clear();
		for (int iVar = 0; iVar < variables.Count; ++iVar)
		{
			m_variableNameToModelAccel.Add(variables[iVar].Name(), variables[iVar]);
		}

		m_itemNameToModelAccel.Clear();
		for (int iItem = 0; iItem < items.Count; ++iItem)
		{
			m_itemNameToModelAccel.Add(items[iItem].Name(), items[iItem]);
		}
	}

	public void ApplyToGameState(GameStateModel gameState)
	{
		InternalValidateData();

		for (int iState = 0; iState < gameState.variables.Count; ++iState)
		{
			// Check to see if the store variable exists in the checkpoint's list
			if ( gameState.m_checkpointIgnoreVariables.Contains( gameState.variables[iState] ) )
			{
				continue;
			}

			// Ignored variables are skipped above and keep their live value. Others take the
			// stored value, or fall back to their initial value when the checkpoint did not store
			// them.
			if ( m_variableNameToModelAccel.ContainsKey(gameState.variables[iState].Name()) )
			{
				if (gameState.variables[iState].currentValue != m_variableNameToModelAccel[gameState.variables[iState].Name()].currentValue)
				{
					gameState.variables[iState].currentValue = m_variableNameToModelAccel[gameState.variables[iState].Name()].currentValue;

					// The change notification fires only when the value actually moves, so
					// restoring an unchanged state raises no events.
					GameManager.Instance.m_gameStateManager.InternalTriggerValueChanged(gameState, gameState.variables[iState]);
				}
			}
			else
			{
				if (gameState.variables[iState].currentValue != gameState.variables[iState].InitialValue())
				{
					gameState.variables[iState].currentValue = gameState.variables[iState].InitialValue();

					GameManager.Instance.m_gameStateManager.InternalTriggerValueChanged(gameState, gameState.variables[iState]);
				}
			}
		}

		for (int iState = 0; iState < gameState.items.Count; ++iState)
		{
			if ( m_itemNameToModelAccel.ContainsKey(gameState.items[iState].Name()) )
			{
				if ( gameState.items[iState].currentOwnedBy != m_itemNameToModelAccel[gameState.items[iState].Name()].currentOwnedBy)
				{
					gameState.items[iState].currentOwnedBy = m_itemNameToModelAccel[gameState.items[iState].Name()].currentOwnedBy;

					GameManager.Instance.m_gameStateManager.InternalTriggerValueChanged(gameState, gameState.items[iState]);
				}
			}
			else
			{
				// Unstored items return to the story item's initial owner, matching the
				// constructor, which stored only items that had moved away from it.
				if ( gameState.items[iState].currentOwnedBy != gameState.items[iState].storyItem.initalOwnedBy )
				{
					gameState.items[iState].currentOwnedBy = gameState.items[iState].storyItem.initalOwnedBy;

					GameManager.Instance.m_gameStateManager.InternalTriggerValueChanged(gameState, gameState.items[iState]);
				}
			}
		}

		// Flags and float values are replaced outright, so anything set after the checkpoint was
		// taken is discarded.
		gameState.flags.Clear();
		for (int iFlags = 0; iFlags < flags.Count; ++iFlags)
		{
			gameState.flags.Add(flags[iFlags]);
		}

		gameState.floatValuesDict.Clear();

		List<string> keys = new List<string>(floatValuesDict.Keys);

		for (int iValue = 0; iValue < keys.Count; ++iValue)
		{
			gameState.floatValuesDict.Add(keys[iValue], floatValuesDict[keys[iValue]]);
		}


		gameState.currentObjective = currentObjective;

	}

	public StoryGraphNode GetGraphNodeFromStoredUID()
	{
		if (nodeUID != null)
		{
			StoryModelBase model = StoryModelManager.GetRegisteredObject(nodeUID);
			if (model != null && model is StoryGraphNode)
			{
				return model as StoryGraphNode;
			}
		}
		return null;
	}
}
