using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The graph manager (GameManager.m_graphManager): walks the story graph of the loaded scene. One
/// node is current at a time; a node is left when it says it should exit or when an exit is
/// queued (ExitCurrentNode, SetNextAndExitCurrent), and the walk goes on to the pending NextNode,
/// else to the node's exit whose conditional holds. Nodes that ask to be passed over (SkipNode)
/// are not entered. Every node entered is recorded in m_visitedGraphObjects, the path a mid-level
/// checkpoint stores and TraverseImmediatelyAlongPath replays.
/// </summary>
public class GraphTraversal
{
	/// <summary>Seconds spent walking the graph since the game state was last set from a checkpoint.</summary>
	public static float m_totalTraversalTime;

	public List<StoryGraphNode> m_visitedGraphObjects = new List<StoryGraphNode>();

	/// <summary>Set while a level plays its sequences back to back (LevelManager.StartPlayingLevel).</summary>
	public bool m_continuousPlayMode;

	private TraversalNode m_currentNode;
	private bool m_exitQueued;
	private bool m_skipping;

	public TraversalNode CurrentGraphNode
	{
		get { return m_currentNode; }
	}

	/// <summary>Where the current node leaves to, in place of its own exits; cleared once taken.</summary>
	public TraversalNode NextNode { get; set; }

	public bool ExitQueued
	{
		get { return m_exitQueued; }
	}

	/// <summary>True while nodes are passed through by a skip or a checkpoint replay.</summary>
	public bool TraversalSkipping
	{
		get { return m_skipping; }
	}

	public BRAROTOR.T_F53DDC15 currentMode
	{
		get { return m_currentNode != null ? m_currentNode.modeObject : null; }
	}

	public T GetCurrentMode<T>() where T : class
	{
		return currentMode as T;
	}

	/// <summary>
	/// The first node of type T on the way ahead, the current node included: the pending NextNode
	/// if one is set, else the exits as they stand now (no conditional is consumed). Null when none
	/// is reached before the path ends or turns back on itself.
	/// </summary>
	public T GetNextOfType<T>() where T : TraversalNode
	{
		HashSet<TraversalNode> seen = new HashSet<TraversalNode>();
		TraversalNode node = m_currentNode;
		while (node != null && seen.Add(node))
		{
			T found = node as T;
			if (found != null)
			{
				return found;
			}
			node = (node == m_currentNode && NextNode != null) ? NextNode : node.GetNext(false);
		}
		return null;
	}

	/// <summary>
	/// Asks the current node to be left at the next update; false when there is no current node
	/// or nowhere to go from it.
	/// </summary>
	public bool ExitCurrentNode()
	{
		if (m_currentNode == null || (NextNode == null && m_currentNode.GetNext(false) == null))
		{
			return false;
		}
		m_exitQueued = true;
		return true;
	}

	public void SetNextAndExitCurrent(TraversalNode next)
	{
		NextNode = next;
		if (m_currentNode == null)
		{
			Advance();
			return;
		}
		m_exitQueued = true;
	}

	/// <summary>
	/// Starts the graph of the first loaded scene at its scene entry (the entry node marked
	/// enterScene, else the graph's entry), forgetting the path walked before.
	/// </summary>
	public void EnterSceneInPoint()
	{
		ALRALIA.T_8BE82202 scene = GameManager.Instance.m_levelManager.GetFirstLoadedScene();
		BRAROTOR._165972D5F.T_645A627 graph = scene != null ? scene.SceneGraph : null;
		if (graph == null)
		{
			CoreUtils.Logger.ErrorMsg("GraphTraversal.EnterSceneInPoint: the loaded scene has no graph.");
			return;
		}

		// The scene's own project becomes the active one: its scene objects join the timeline, its modes wait for their nodes.
		scene.SetActiveProject(null);
		TraversalNode entry = graph.graphEntry;
		for (int i = 0; graph.graphNodes != null && i < graph.graphNodes.Count; i++)
		{
			ALRALIA._14FDF87F1.T_9C232202 sceneEntry = graph.graphNodes[i] as ALRALIA._14FDF87F1.T_9C232202;
			if (sceneEntry != null && sceneEntry.enterScene)
			{
				entry = sceneEntry;
				break;
			}
		}

		if (m_currentNode != null)
		{
			m_currentNode.Exit();
		}
		m_currentNode = null;
		m_visitedGraphObjects.Clear();
		m_exitQueued = false;
		NextNode = entry;
		Advance();
	}

	/// <summary>
	/// Replays a stored path: each node is entered and left in turn, as a skip, and the last one
	/// stays current.
	/// </summary>
	public void TraverseImmediatelyAlongPath(List<StoryGraphNode> path)
	{
		if (path == null || path.Count == 0)
		{
			return;
		}
		m_skipping = true;
		m_visitedGraphObjects.Clear();
		for (int i = 0; i < path.Count; i++)
		{
			if (path[i] != null)
			{
				MoveTo(path[i]);
			}
		}
		m_skipping = false;
	}

	/// <summary>
	/// Leaves the pending NextNode's place (or the current node) at once, as a skip: a pending next
	/// node is passed over to its own exit; otherwise the current node is skipped and left by its exits.
	/// </summary>
	public void SkipNextOrCurrentNode()
	{
		m_skipping = true;
		if (NextNode != null)
		{
			NextNode.OnNodeSkipped();
			NextNode = NextNode.GetNext(true);
		}
		else if (m_currentNode != null)
		{
			m_currentNode.OnNodeSkipped();
		}
		if (m_currentNode != null)
		{
			Advance();
		}
		m_skipping = false;
	}

	/// <summary>
	/// The skip key skips the playing sequence; choices, free roam and the end wait for the player.
	/// </summary>
	public void SkipPressed()
	{
		if (m_currentNode is ALRALIA._14FDF87F1.T_F45060BF)
		{
			SkipNextOrCurrentNode();
		}
	}

	/// <summary>
	/// Runs each frame: the current node updates, and the walk goes on for as long as nodes ask
	/// to be left (at most once through the graph's size per frame).
	/// </summary>
	public void Update()
	{
		if (m_currentNode == null || GameManager.Instance.Paused)
		{
			return;
		}
		m_totalTraversalTime += Time.deltaTime;
		m_currentNode.Update();

		int steps = m_currentNode.containingGraph != null && m_currentNode.containingGraph.graphNodes != null
			? m_currentNode.containingGraph.graphNodes.Count : 1;
		while (m_currentNode != null && (m_exitQueued || m_currentNode.ShouldExit()) && steps-- > 0)
		{
			if (!Advance())
			{
				break;
			}
		}
	}

	/// <summary>
	/// Leaves the current node for the pending NextNode or its exit, passing over nodes that ask
	/// to be skipped. False when there is nowhere to go or the node entered stops the walk.
	/// </summary>
	private bool Advance()
	{
		TraversalNode next = NextNode;
		NextNode = null;
		m_exitQueued = false;
		if (next == null && m_currentNode != null)
		{
			next = m_currentNode.GetNext(true);
		}
		while (next != null && next.SkipNode())
		{
			next.OnNodeSkipped();
			next = next.GetNext(true);
		}
		if (next == null)
		{
			return false;
		}
		return MoveTo(next);
	}

	private bool MoveTo(TraversalNode next)
	{
		TraversalNode previous = m_currentNode;
		if (previous != null)
		{
			previous.Exit();
		}
		m_currentNode = next;
		m_visitedGraphObjects.Add(next);
		return next.Enter(previous);
	}
}
