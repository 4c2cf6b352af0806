/*
 * Action that completes after timeDelay of unpaused update time. Its timer is built by whichever
 * of IsComplete, OnUpdate or RestartTimer runs first, and built again on every Trigger.
 */
namespace ALRALIA
{
	public class T_754F058A : T_1E7C15EA
	{
		private T_3A129DE7 m_timer;
        public float timeDelay { get; set; }
		public float minTime { get; set; }

		public override bool IsComplete()
		{
			if (m_timer == null)
			{
				m_timer = new T_3A129DE7();
				m_timer.Init(timeDelay);
				m_timer.Restart();
			}
			return this.m_timer.IsElapsed;
		}

		public override void OnUpdate(float deltaTime)
		{
			// Time does not advance while the game is paused.
			if (!T_A6E913D1.Instance.Paused)
			{
				if (m_timer == null)
				{
					m_timer = new T_3A129DE7();
					m_timer.Init(timeDelay);
					m_timer.Restart();
				}
                this.m_timer.Update(deltaTime);
			}
		}

		public override void Resume()
		{
			base.Resume();
			// Resume restarts the timer from minTime instead of continuing it.
			RestartTimer(minTime);
		}

		public void RestartTimer(float startTime = 0)
		{
			if (this.m_timer == null)
			{
				m_timer = new T_3A129DE7();
				m_timer.Init(timeDelay);
			}
			this.m_timer.Restart(startTime);
		}

		public override bool Trigger()
		{
			m_timer = new T_3A129DE7();
			m_timer.Init(timeDelay);
			m_timer.Restart();

			return true;
		}
	}
}
