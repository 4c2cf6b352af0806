/*
 * When started, tells the light show instance to play the chosen song and copies this object's
 * loop flag onto it.
 */
namespace _1C948E24B._19184704F
{	
	public class T_F296587D : BRAROTOR.T_5CE5BCCD
	{
		private bool m_loop = true;

		public int song { get; set; }

		public bool loop
		{
			get
			{
				return m_loop;
			}

			set
			{
				m_loop = value;
			}
		}

		public override void Started()
		{
			base.Started();

			if ( T_3C522AE5.s_instance != null)
			{
				// An out-of-range song leaves the current song playing, but the loop flag is still
				// applied.
				if ( song >= 0 && song < T_3C522AE5.s_instance.NumSongs)
				{
					T_3C522AE5.s_instance.StartSong( song);
				}

				if( T_3C522AE5.s_instance.m_loop != loop)
				{
					T_3C522AE5.s_instance.m_loop = loop;
				}
			}
		}
	}
}
