using System.Collections.Generic;

namespace ALDELIX
{
	/// <summary>
	/// Keyed track: the samples of one animated value, in the order they were added (by time).
	/// </summary>
	public class T_653D51BC<T>
	{
		protected List<T> _1DA6CCC00 = new List<T>();

		public void AddPoint(T point)
		{
			_1DA6CCC00.Add(point);
		}

		public List<T> Points
		{
			get { return _1DA6CCC00; }
		}

		/// <summary>
		/// The last sample at or before the time; the default (null) when the time is before every sample.
		/// </summary>
		public T GetValueAtTime(float time)
		{
			T found = default(T);
			for (int i = 0; i < _1DA6CCC00.Count && (_1DA6CCC00[i] as Sample).Time <= time; i++)
			{
				found = _1DA6CCC00[i];
			}
			return found;
		}
	}
}
