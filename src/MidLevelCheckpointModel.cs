using System.Collections.Generic;


// A Checkpoint is used to store the current state of the game
// We record the current node that we're checkpointing, but also store the state of all story variables
// at the time of the checkpoint - this way, we can "Fast-Forward" to any checkpoint

public class MidLevelCheckpointModel : StoryModelBase
{
	/// <summary>
	/// The full state snapshot. The remaining fields add the episode, the scene and the graph path.
	/// </summary>
	public CheckpointModel stateCheckpoint { get; set; }
	public bool hasMidLevelData { get; set; }
	public string currentEpisode { get; set; }
	public string currentScene { get; set; }
	public List<string> visitedNodes { get; set; }

	public bool goToNext { get; set; }

	public MidLevelCheckpointModel()
	{
		GenerateUniqueId();

		hasMidLevelData = false;
	}

	/// <summary>
	/// Builds a checkpoint in the middle of a level. It snapshots the state and records the visited
	/// graph nodes, so play can fast-forward to this node. A null reference is replaced with a new
	/// instance, and an existing instance is reused and overwritten.
	/// </summary>
	public static void MakeMidLevelCheckpointModel( ref MidLevelCheckpointModel midLevelCheckpoint
	                                              , GameStateModel gameState
	                                              , string nodeID
	                                              , string pointID )
	{
		if (midLevelCheckpoint == null)
		{
			midLevelCheckpoint = new MidLevelCheckpointModel();
		}

		midLevelCheckpoint.stateCheckpoint = new CheckpointModel(gameState, pointID, nodeID);

		// Get the current graph progress
		midLevelCheckpoint.InternalGetCurrentGraph();
	}

	/// <summary>
	/// Builds a checkpoint for a level switch from an existing snapshot. The checkpoint is stored
	/// by reference, not copied.
	/// </summary>
	public static void MakeMidLevelCheckpointModel( ref MidLevelCheckpointModel midLevelCheckpoint
	                                              , CheckpointModel checkpoint
	                                              , string episodeName
	                                              , string sceneName )
	{
		if (midLevelCheckpoint == null)
		{
			midLevelCheckpoint = new MidLevelCheckpointModel();
		}

		midLevelCheckpoint.stateCheckpoint = checkpoint;
		midLevelCheckpoint.currentScene = sceneName;
		midLevelCheckpoint.currentEpisode = episodeName;

		// Since this is a level-switch checkpoint, there's no need for an extra graph node list
		midLevelCheckpoint.InternalClearCurrentGraph();

	}

	public StoryGraphNode GetGraphNodeFromStoredUID()
	{
		return stateCheckpoint.GetGraphNodeFromStoredUID();
	}

	// Determine which graph nodes we've visited to get to this point
	protected bool InternalGetCurrentGraph()
	{
		// Visited nodes are stored as unique ids rather than references, so they can be saved and
		// resolved again through the registry.
		if (visitedNodes == null)
		{
			visitedNodes = new List<string>();
		}
		
		// Clear out any existing information
		visitedNodes.Clear();

		List<StoryGraphNode> graphList = GameManager.Instance.m_graphManager.m_visitedGraphObjects;
		if (graphList != null)
		{
			for (int i = 0; i < graphList.Count; ++i)
			{
				// Null entries in the manager's list are skipped, so the stored list can be
				// shorter than the visited list.
				if (graphList[i] != null)
				{
					visitedNodes.Add(graphList[i].uniqueId);
				}
			}
		}

		hasMidLevelData = true;

		return true;
	}

	/// <summary>
	/// Marks the checkpoint as having no graph path, so hasMidLevelData tells the two constructors
	/// apart.
	/// </summary>
	protected void InternalClearCurrentGraph()
	{
		if (visitedNodes != null)
		{
			visitedNodes.Clear();
		}

		hasMidLevelData = false;
	}

	/// <summary>
	/// Returns null when no path was ever recorded, and an empty list when none of the ids resolve.
	/// Ids that no longer map to a graph node are dropped silently.
	/// </summary>
	public List<StoryGraphNode> GetVisitedGraphNodes()
	{
		if (visitedNodes == null)
		{
			return null;
		}

		List<StoryGraphNode> visitedList = new List<StoryGraphNode>();

		for (int iGraph = 0; iGraph < visitedNodes.Count; ++iGraph)
		{
			StoryModelBase modelBase = StoryModelManager.GetRegisteredObject(visitedNodes[iGraph]);
			if (modelBase != null && modelBase is StoryGraphNode)
			{
				visitedList.Add(modelBase as StoryGraphNode);
			}
		}
		return visitedList;

	}
}
