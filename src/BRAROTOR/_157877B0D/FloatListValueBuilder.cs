using System.Collections.Generic;

namespace BRAROTOR._157877B0D
{
	/// <summary>
	/// Combines float-list keys element by element; a longer list adds its extra elements.
	/// </summary>
	public class FloatListValueBuilder : ValueBuilder
	{
		private List<float> m_value = new List<float>();

		public override void Init(KeyableProperty.KPValue value)
		{
			m_value.Clear();
			m_value.AddRange(value.m_listFloat);
		}

		public override void Add(KeyableProperty.KPValue value)
		{
			for (int i = 0; i < value.m_listFloat.Count; i++)
			{
				if (i < m_value.Count)
					m_value[i] += value.m_listFloat[i];
				else
					m_value.Add(value.m_listFloat[i]);
			}
		}

		public override void GetValue(KeyableProperty.KPValue value)
		{
			value.m_listFloat.Clear();
			value.m_listFloat.AddRange(m_value);
		}
	}
}
