/*
 * Applies a selector state when the event starts. Started returns early without a
 * T_E8819104.Singleton or with a null or empty state. Otherwise it sets the selector label from
 * state, Selector and Label, then calls SetCueNextBlock with state and val.
 */
using UnityEngine;
using _16E58E206;
using BRAROTOR;

namespace ALRALIA
{
	/// <summary>
	/// Executes a call to set NIS Selector state
	/// </summary>
	public class T_84393D03 : T_5CE5BCCD
	{
		/// <summary>
		/// Defaults to "Unknown", so an unset state still passes the empty check in Started.
		/// </summary>
		private string m_state = "Unknown";
		private string m_selector = string.Empty;
		private string m_label = string.Empty;

		public string state
		{
			get
			{
				return m_state;
			}

			set
			{
				m_state = value;
			}
		}

		public int val { get; set; }

		public string Selector
		{
			get
			{
				return m_selector;
			}

			set
			{
				m_selector = value;
			}
		}

		public string Label
		{
			get
			{
				return m_label;
			}

			set
			{
				m_label = value;
			}
		}

		public override void Started()
		{
			base.Started();

			if( T_E8819104.Singleton == null || string.IsNullOrEmpty( m_state ) )
			{
				return;
			}
			T_E8819104.Singleton.setSelectorLabel( m_state, m_selector, m_label );
			T_E8819104.Singleton.SetCueNextBlock( m_state, val );
		}
	}
}
