using System.Collections;
using System.Collections.Generic;

namespace ALRALIA
{
	/// <summary>
	/// Data object of PBL class id 158 (PrototyperData.EntryObject in the data description): the root
	/// of a tree of actions (journal pages, posters, contacts …). Triggered, it runs its actions one
	/// after another in LazyTraversal order, each started once the one before is complete;
	/// InstantTraversal triggers them all at once (to show an entry's text).
	/// </summary>
	public class T_311FD922 : T_1E7C15EA
	{
		private IEnumerator<T_1E7C15EA> m_traversal;
		private T_1E7C15EA m_current;

		/// <summary>True from Trigger until the last action completes or the entry is stopped.</summary>
		public bool isActive
		{
			get { return m_traversal != null; }
		}

		public override bool Trigger()
		{
			StopEntryObject();
			m_traversal = LazyTraversal(this).GetEnumerator();
			TriggerNext();
			return true;
		}

		/// <summary>
		/// Triggers the next action that TriggerInTraversal lets through and whose Trigger succeeds; at
		/// the end of the walk the entry is no longer active.
		/// </summary>
		private void TriggerNext()
		{
			m_current = null;
			while (m_traversal != null && m_traversal.MoveNext())
			{
				T_1E7C15EA action = m_traversal.Current;
				// An action may stop or restart this entry while triggering (CR_Restart).
				if (TriggerInTraversal(action) && action.Trigger() && m_traversal != null)
				{
					m_current = action;
					return;
				}
			}
			m_traversal = null;
		}

		public override void OnUpdate(float deltaTime)
		{
			if (paused || m_current == null)
			{
				return;
			}

			m_current.OnUpdate(deltaTime);
			if (m_current.IsComplete())
			{
				TriggerNext();
			}
		}

		public override bool IsComplete()
		{
			return m_traversal == null;
		}

		public override void Pause()
		{
			base.Pause();
			if (m_current != null)
			{
				m_current.Pause();
			}
		}

		public override void Resume()
		{
			base.Resume();
			if (m_current != null)
			{
				m_current.Resume();
			}
		}

		public override void Stop()
		{
			StopEntryObject();
			base.Stop();
		}

		/// <summary>Stops the running action and ends the walk.</summary>
		public void StopEntryObject()
		{
			T_1E7C15EA current = m_current;
			m_current = null;
			m_traversal = null;
			if (current != null)
			{
				current.Stop();
			}
		}

		/// <summary>Triggers every action of the entry at once, in traversal order.</summary>
		public void InstantTraversal()
		{
			foreach (T_1E7C15EA action in LazyTraversal(this))
			{
				if (TriggerInTraversal(action))
				{
					action.Trigger();
				}
			}
		}

		/// <summary>Stops the entry, waits a frame and runs it again from its first action.</summary>
		public IEnumerator CR_Restart()
		{
			StopEntryObject();
			yield return null;
			Trigger();
		}

		protected virtual bool TriggerInTraversal(T_1E7C15EA action)
		{
			return true;
		}

		/// <summary>
		/// Called by an action-text child when its text is revealed; the entry kinds pass it on to the
		/// window that shows them.
		/// </summary>
		public virtual void TextTriggered(string text, string localizationKey)
		{
		}
	}
}
