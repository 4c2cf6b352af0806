/*
 * Keeps curve points in ascending time order and looks them up stepwise: GetValueAtTime returns
 * the last point at or before a given time, with no interpolation. AddPoint inserts by time and
 * replaces a point whose time lies within 0.0001 of the new one. The non-generic base lets code
 * refer to curves of any point type.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace idol.Engine.anima 
{
	public abstract class AbstractBezierCurve
	{
		protected AbstractBezierCurve() {
		}
	}

	[Serializable]
	public abstract class AbstractBezierCurve<T> : AbstractBezierCurve where T : BaseBezierPoint
	{

		protected List<T> _points;

		public AbstractBezierCurve() {
			Points = new List<T>();
		}

        public List<T> Points {
			get { return _points; }
			set { _points = value; }
		}
		
		public Type ElementType {
			get {
				return typeof(T);
			}
		}
		/// <summary>
		/// Replaces the list instead of clearing it, so a list taken earlier from Points keeps its
		/// old contents.
		/// </summary>
		public void ClearPoints() {
			_points = new List<T>();
		}

		/// <summary>
		/// Example with times 0, 1, 2: adding 1.00005 matches 1 within the threshold and replaces
		/// it; adding 1.5 stops at index 2 and is inserted there; adding 3 runs the loop up to
		/// Count and is appended.
		/// </summary>
		public void AddPoint(BaseBezierPoint newPoint) {
			if (_points == null) {
				_points = new List<T>();
			}
			
			if (_points.Count == 0) {
				_points.Add(newPoint as T);
				return;
			}
			
			const float threshold = 0.0001f;
			
			/**Add the new points in ascending order of time*/
			bool found = false;
			var previous = _points[0];
			int indexToInsert = 1;

            #region loop to find where the new point should be inserted
            // A time within the threshold of the first point replaces it; an earlier time is
            // inserted before it.
            if (newPoint.Time < previous.Time + threshold && newPoint.Time > previous.Time - threshold)
            {//the new point replaces the first one
                indexToInsert = 0;
                found = true;
            }
            else if (newPoint.Time < previous.Time)
            {//the new point comes before the first one
                indexToInsert = 0;
            }
            else
            {
                for (indexToInsert = 1; indexToInsert < _points.Count; indexToInsert++)
                {
                    if (_points[indexToInsert].Time < newPoint.Time - threshold)
                    {
                        previous = _points[indexToInsert];
                    }
                    else
                    {
                        if (_points[indexToInsert].Time > newPoint.Time - threshold)
                        {
                            if (_points[indexToInsert].Time < newPoint.Time + threshold)
                            {
                                found = true;
                                break;
                            }
                        }
                        break;
                    }
                }
            }
            #endregion loop to find where the new point should be inserted

            if (found)
            {
                _points.RemoveAt(indexToInsert);
            }
            if (previous != null)
            {
                _points.Insert(indexToInsert, newPoint as T);
            }
        }

        /// <summary>
        /// Example with times 0, 1, 2: time 1.5 gives the point at 1, time 2 gives the point at 2,
        /// and time -1 falls back to the first point.
        /// </summary>
        public T GetValueAtTime(float time)
        {
            if (_points == null || _points.Count == 0)
            {
                return null;
            }

            var earliestValue = _points[0];

            for (int i = 0; i < _points.Count; i++)
            {
                if (_points[i].Time <= time)
                {
                    earliestValue = _points[i];
                }
                else
                {
                    break;
                }
            }

            if (earliestValue != null)
            {
                return earliestValue;
            }
            else
            {
                return null;
            }
        }


        public T GetFirstValue()
        {
            if (_points == null || _points.Count == 0)
            {
                return null;
            }

            return _points[0];
        }
        public T GetLastValue()
        {
            if (_points == null || _points.Count == 0)
            {
                return null;
            }

            return _points[_points.Count - 1];
        }
    }

}
