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
	}
}
