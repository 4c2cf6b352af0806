/*
 * Holds the runtime integer value of one story variable, linked to the StoryVariable that supplies
 * its name and initial value. Clone and SetFromExisting copy state between instances.
 * WriteToBuffer and ReadFromBuffer save and restore it, resolving the story variable by unique id
 * through the model registry.
 */
using System.IO;


public class GameStateVariableModel : GameStateModelBase
{
	public GameStateVariableModel()
	{
		storyVariable = null;
		currentValue = 0;
	}

	public GameStateVariableModel(StoryVariable sourceStoryVariable)
	{
		storyVariable = sourceStoryVariable;
		currentValue = sourceStoryVariable.initialValue;
		nodeName = sourceStoryVariable.nodeName;
	}

	public GameStateVariableModel(StoryVariable sourceStoryVariable, int setValue)
	{
		storyVariable = sourceStoryVariable;
		currentValue = setValue;
		nodeName = sourceStoryVariable.nodeName;
	}

	[MoonSharpHidden]
	public StoryVariable storyVariable { get; set; }

	public int currentValue { get; set; }

	public GameStateVariableModel CreateFromStoryVariable(StoryVariable storyVariable)
	{
		return new GameStateVariableModel(storyVariable);
	}

	public void CurrentValueSet(int newValue)
	{
		currentValue = newValue;
	}

	public GameStateVariableModel Clone()
	{
		// The copy shares the same StoryVariable reference and keeps uniqueId; nodeName is not
		// copied, but Name() reads from storyVariable instead.
		return new GameStateVariableModel()
		{
			storyVariable = this.storyVariable,
			currentValue = this.currentValue,
			m_CheckpointValue = this.m_CheckpointValue,
			uniqueId = this.uniqueId
		};
	}

	public void SetFromExisting(GameStateVariableModel source)
	{
		// Differences are logged only when the static flag is on; the copy below happens either
		// way.
		if (GameStateModel.s_PrintLoadedDifferences)
		{
			if ((storyVariable != null && source.storyVariable == null)
			    || (storyVariable == null && source.storyVariable != null)
			    || (storyVariable != null && source.storyVariable != null && storyVariable.nodeName != source.storyVariable.nodeName))
			{
				SPOutput.Msg(string.Format("Found Difference in Loaded File for StoryVariable: {0} -> {1}",
				                           storyVariable != null ? storyVariable.nodeName : string.Empty,
				                           source.storyVariable != null ? source.storyVariable.nodeName : string.Empty));
			}

			if (currentValue != source.currentValue)
			{
				SPOutput.Msg(string.Format("Found Difference in Loaded File for CurrentValue: {0} -> {1}", currentValue, source.currentValue));
			}

			if (m_CheckpointValue != source.m_CheckpointValue)
			{
				SPOutput.Msg(string.Format("Found Difference in Loaded File for m_CheckpointValue: {0} -> {1}", m_CheckpointValue, source.m_CheckpointValue));
			}
		}

		storyVariable = source.storyVariable;
		currentValue = source.currentValue;
		m_CheckpointValue = source.m_CheckpointValue;
	}

		
	//
	// UTILITY
	//

	public string Comment()
	{
		if (storyVariable != null)
		{
			return storyVariable.comment;
		}

		return string.Empty;
	}

	public string Name()
	{
		if (storyVariable != null)
		{
			return storyVariable.nodeName;
		}

		return string.Empty;
	}

	public int InitialValue()
	{
		if (storyVariable != null)
		{
			return storyVariable.initialValue;
		}

		// Without a story variable the initial value is 0 and Name() is empty, which is what
		// CheckpointModel sees when comparing and keying such a variable.
		return 0;
	}

	private int m_CheckpointValue;
	private string m_storyVariableId = string.Empty;

	/// <summary>
	/// Writes three fields in order: unique id, story variable id (empty when there is none), then
	/// the int value; ReadFromBuffer reads them back in the same order.
	/// </summary>
	public void WriteToBuffer(BinaryWriter sw)
	{
		StoryModelManagerV1.WriteString(uniqueId, sw);
		if (storyVariable != null)
			StoryModelManagerV1.WriteString(storyVariable.uniqueId, sw);
		else
			sw.Write(string.Empty);
		sw.Write(currentValue);
	}
	
	public void ReadFromBuffer(BinaryReader br)
	{
		uniqueId = br.ReadString();
		m_storyVariableId = br.ReadString();
		
		// An empty id means no story variable. A non-empty id that is not registered leaves
		// storyVariable null and logs an error, so the story variable must be registered before
		// loading.
		if (!string.IsNullOrEmpty(m_storyVariableId))
		{
			storyVariable = StoryModelManager.GetRegisteredObject(m_storyVariableId) as StoryVariable;
			if (storyVariable == null)
			{
				SPOutput.ErrorMsg(string.Format("GameStateVariableModel: Failed to fixup pointer {0}", m_storyVariableId));
			}
		}
		else
		{
			storyVariable = null;
		}
		
		currentValue = br.ReadInt32();
	}
}
