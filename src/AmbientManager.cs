using UnityEngine;

/// <summary>
/// The ambient manager (GameManager.m_ambientManager): runs the entry objects the player opens
/// outside the story's own line (a journal page, a poster) as the one priority ambient. Starting
/// another stops the running one, a dialogue line of another entry stops it (T_3CA13950.Trigger),
/// and it ends when its actions are done or when the graph leaves the mode it was started in.
/// </summary>
public class AmbientManager
{
	private ALRALIA.T_311FD922 m_priorityAmbient;
	private BRAROTOR.T_F53DDC15 m_priorityMode;

	public bool RunningPriorityAmbient
	{
		get { return m_priorityAmbient != null && m_priorityAmbient.isActive; }
	}

	public ALRALIA.T_311FD922 CurrentPriorityAmbient
	{
		get { return m_priorityAmbient; }
	}

	public void StopPriorityAmbient()
	{
		ALRALIA.T_311FD922 ambient = m_priorityAmbient;
		m_priorityAmbient = null;
		m_priorityMode = null;
		if (ambient != null)
		{
			ambient.Stop();
		}
	}

	/// <summary>
	/// Runs the entry from its first action. As a priority ambient it takes the place of the one
	/// running and is tied to mode (none: it runs whatever the mode); otherwise it is only
	/// triggered.
	/// </summary>
	public void HandleGenericEntryObject(ALRALIA.T_311FD922 entry, bool priority, BRAROTOR.T_F53DDC15 mode)
	{
		if (entry == null)
		{
			return;
		}
		if (priority)
		{
			StopPriorityAmbient();
			m_priorityAmbient = entry;
			m_priorityMode = mode;
		}
		entry.Trigger();
	}

	/// <summary>Advances the priority ambient's running action each frame.</summary>
	public void Update(float deltaTime)
	{
		if (m_priorityAmbient == null)
		{
			return;
		}
		if (m_priorityMode != null && GameManager.Instance.m_graphManager.currentMode != m_priorityMode)
		{
			StopPriorityAmbient();
			return;
		}
		m_priorityAmbient.OnUpdate(deltaTime);
		if (m_priorityAmbient.IsComplete())
		{
			m_priorityAmbient = null;
			m_priorityMode = null;
		}
	}
}
