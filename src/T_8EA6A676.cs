using System.Collections.Generic;
using UnityEngine;

/*
 * This class stores a series of Bezier curve control points and their spacing.
 * It also comes with the Unity editor code required to display them in the editor.
 */
public class T_8EA6A676 : MonoBehaviour
{
    /// <summary>
    /// Each segment is sampled in steps of 1/64, so CalculateSegInfo sums 64 chords per cubic
    /// segment.
    /// </summary>
    protected const float PATH_GRANULARITY = 1.0f / 64;

    [HideInInspector]
    public bool m_initialized = false;

    public class T_5FAA139
    {
        public float segLength { get; set; }

        public float priorLength { get; set; }
        /*
         * This is normalized value between 0 and 1 that signifies this point on the path
         * in relation to all the points. It will be 0 for the first point, 1 for the last
         * and 0.5 for a point in the middle of the list. It's basically index/(count-1).
         */
        public float parameter { get; set; }

        /*
         * This is the normalized value between 0 and 1 of this segment as a fraction of
         * every segment (so 0.333 for a pathway 300 units long with three 100 unit segments).
         * We can use this value to back interpolate along the segment if the origin passed
         * in to back track along the path happens to be in this segment.
         */
        public float fractionOfWhole { get; set; }
    }

    private List<T_5FAA139> m_segLengths = new List<T_5FAA139>();

    /*
     * The list of points that make up the curve.
     * The first four points are the start, the two control points and the end.
     * Every point after that has two control points and the end.
     * I.E. pt+3n is an end point and pt+3n-1 and pt+3n-2 are control points
     */
    public List<Vector3> m_points = new List<Vector3>();

    // Do we want to visualize the path in editor or not?
    public bool m_drawPath = true;

    // The color used to visualize the path
    public Color m_pathColor = Color.cyan;
    
    /*
     * The amount a control point is placed, relative to the curve
     * Play with these values to make a curve that best approximates your needs
     */
    public static float CTRL_NEAR_SCALAR = 0.3f;
    public static float CTRL_FAR_SCALAR = 0.7f;

    // Order matters here, if you have a dependency on another variable
    // that is initialized here then that other variable must be first!
    public string m_pathName;
    public string m_pathNameOriginal;

    public static Dictionary<string, T_8EA6A676> s_paths = new Dictionary<string, T_8EA6A676>();

    public int NumPoints
    {
        // Layout is 1 start point plus 3 points per segment, so this counts segments: 4 points
        // give 1 and 7 points give 2. With fewer than 4 points it is 0.
        get { return (this.m_points.Count - 1) / 3; }
    }

    public float pathLength { get; set; }

    private void OnEnable()
    {
        // The registry is keyed by path name, so a second enabled path with the same name is not
        // registered. Lookups then return the first one.
        if (!T_8EA6A676.s_paths.ContainsKey(this.m_pathName))
            T_8EA6A676.s_paths.Add(this.m_pathName, this);
    }

    private void OnDisable()
    {
        // Removal only happens when this instance is the registered one, so disabling a
        // duplicate-named path leaves the entry that another instance registered.
        if (T_8EA6A676.s_paths.ContainsKey(this.m_pathName) && T_8EA6A676.s_paths[this.m_pathName] == this)
            T_8EA6A676.s_paths.Remove(this.m_pathName);
    }

    private void OnDestroy()
    {
        if (T_8EA6A676.s_paths.ContainsKey(this.m_pathName) && T_8EA6A676.s_paths[this.m_pathName] == this)
            T_8EA6A676.s_paths.Remove(this.m_pathName);
    }

    public void Initialize()
    {
        this.m_initialized = true;

        // This only triggers on fewer than 4 points. A count of 5 or 6 still gives one segment and
        // keeps the trailing points.
        if (this.m_points == null || this.NumPoints < 1)
        {
            this.DefaultPoints();
        }
    }

    /*
     * Called whenever the game object this component is attached
     * to is selected. We'll use that to draw the "curve".
     */
    private void OnDrawGizmosSelected()
    {
        if (this.m_drawPath && this.m_points != null && this.m_points.Count > 0)
        {
            // Segment info is built lazily here, because GetPoint needs the parameter table and
            // the list starts empty.
            if (this.m_segLengths.Count == 0)
            {
                this.CalculateSegInfo();
            }

            Vector3 lastPoint = this.GetPoint(0);

            // Must draw one additional line than we have points
            Gizmos.color = this.m_pathColor;
            // Samples scale with the raw point count: 4 points give 80 lines. Because i stops
            // before granularity, the drawn curve ends just short of parameter 1.
            int granularity = this.m_points.Count * 20;
            for (int i = 0; i < granularity; i++)
            {
                float curParam = (float)i / (float)granularity;
                Vector3 newPoint = this.GetPoint(curParam);
                Gizmos.DrawLine(newPoint, lastPoint);
                lastPoint = newPoint;
            }
        }
    }

    /*
     * Returns the list of nodes on the path with the name passed in.
     */
    public static List<Vector3> GetPathNodes(string pathName)
    {
        if (T_8EA6A676.s_paths.ContainsKey(pathName))
        {
            // The caller gets the live list rather than a copy, so edits to it change this path
            // without recalculating segment lengths.
            return T_8EA6A676.s_paths[pathName].m_points;
        }

        Debug.Log("GetPathNodes() - Path with name \"" + pathName + "\" does not exist");
        return null;
    }

    /*
     * Set up a default set of points representing a curve that looks like
     * a straight line. We need four control points to do this.
     */
    public void DefaultPoints()
    {
        Vector3 start = new Vector3(-0.5f, 0.0f, 0.0f);
        Vector3 end = new Vector3(0.5f, 0.0f, 0.0f);

        this.m_points = new List<Vector3>(4);
        this.m_points.Add(start);

        Vector3 distVec = end - start;

        // These use 0.3 and 0.7 literally, matching the values of CTRL_NEAR_SCALAR and
        // CTRL_FAR_SCALAR without reading them.
        this.m_points.Add(start + distVec * 0.3f);
        this.m_points.Add(start + distVec * 0.7f);
        this.m_points.Add(end);

        this.CalculateSegInfo();
    }

    /*
     * Returns the underlying segment index and local parameter based
     * off of a passed in global offset.
     */
    private void GetSegParameter
    (
        float globalT,
        out float localT,
        out int segIndex
    )
    {
        if (globalT <= 0f)
        {
            localT = 0f;
            segIndex = 0;
            return;
        }

        // Stops at Count-1 because the last table entry is a zero-length sentinel with parameter
        // 1. It only serves as the upper bound of the final real segment.
        for (int i = 0; i < (this.m_segLengths.Count - 1); ++i)
        {
            if (globalT >= this.m_segLengths[i].parameter && globalT < this.m_segLengths[i + 1].parameter)
            {
                segIndex = i;
                // Maps into the segment by its share of total length. On a 300-length path with
                // segments 100 and 200, global 0.5 lands in segment 1 at local (0.5-0.333)/0.667 =
                // 0.25.
                localT = (globalT - this.m_segLengths[i].parameter) / this.m_segLengths[i].fractionOfWhole;
                return;
            }
        }

        // Reached for globalT >= 1, returning the sentinel index. GetPathPosition then gets index
        // Count-1 and returns the final point.
        localT = 1f;
        segIndex = this.m_segLengths.Count - 1;
    }

    /*
     * A method which fills the seg lengths list so we don't have to
     * do this work more that once
     */
    public void CalculateSegInfo()
    {
        this.m_segLengths = new List<T_5FAA139>(this.NumPoints + 1);
        this.pathLength = 0.0f;

        T_5FAA139 si;
        // i steps over segment start points (0, 3, 6, ...). i+3 is always a valid index while i <
        // Count-1 and Count is 3n+1.
        for (int i = 0; i < this.m_points.Count - 1; i += 3) // The last seg point plus three is the next seg point so can go all the way upto the last index
        {
            si = new T_5FAA139();

            Vector3 lastPoint = this.m_points[i];
            Vector3 newPoint;
            float curDist = 0.0f;

            // Measure 64 times for each segment of the path
            for (float t = PATH_GRANULARITY; t < 1.0f; t += PATH_GRANULARITY)
            {
                newPoint = this.GetPathPosition(t, i);
                curDist += Vector3.Distance(newPoint, lastPoint);
                lastPoint = newPoint;
            }

            // Make sure to measure to the last point in the segment
            newPoint = this.m_points[i + 3];
            curDist += Vector3.Distance(newPoint, lastPoint);

            si.priorLength = this.pathLength;
            si.segLength = curDist;
            this.pathLength += curDist;

            this.m_segLengths.Add(si);
        }

        // This sentinel entry has parameter 1 and zero length. GetSegParameter needs it as the
        // upper bound when searching the last real segment.
        si = new T_5FAA139();
        si.priorLength = this.pathLength;
        si.segLength = 0f;
        si.parameter = 1f;
        this.m_segLengths.Add(si);

        for (int i = 0; i < this.m_segLengths.Count; ++i)
        {
            si = this.m_segLengths[i];
            // Division by pathLength gives NaN when every point coincides, since the total length
            // is then 0.
            si.parameter = si.priorLength / this.pathLength;
            si.fractionOfWhole = si.segLength / this.pathLength;
        }
    }

    /*
     * Adds a point in the right spot based off of when it's added.
     */
    public void AddPoint(Vector3 point)
    {
        int closestSeg;
        float closestSegParam;
        float distance;
        // closestSeg is a point index, a multiple of 3, not a segment number.
        this.GetClosestSegment(point, out closestSeg, out closestSegParam, out distance);

        // We've added at the beginning or end of the curve, so
        // need to add an extra set of points instead
        if (closestSeg == 0 && closestSegParam < 0.01f)
        {
            this.AddFirstPoint(point);
        }
        else if (closestSeg == (this.m_points.Count - 4) && closestSegParam > 0.99f)
        {
            this.AddLastPoint(point);
        }
        else
        {
            this.InsertPoint(closestSeg, point);
        }

        this.CalculateSegInfo();
    }

    /*
     * Adds a point as a new starting point of the curve at point - General curve addition
     * Will shift previous node to closer original position
     */
    public void AddFirstPoint(Vector3 point)
    {
        // Pushes the old start to index 3. Indices 1 and 2 start as zero placeholders until
        // FixControlPoints fills them.
        this.m_points.Insert(0, Vector3.zero);
        this.m_points.Insert(0, Vector3.zero);
        this.m_points.Insert(0, point);

        this.FixControlPoints(0);
        // Index 2 is set only by this middle-point fix on the old start at index 3.
        // FixControlPoints(0) writes only index 1.
        this.FixControlPoints(3);

        this.CalculateSegInfo();
    }

    /*
     * Adds a point as a new ending point of the curve at point - General curve addition
     * Will shift previous node to closer original position
     */
    public void AddLastPoint(Vector3 point)
    {
        this.m_points.Add(Vector3.zero);
        this.m_points.Add(Vector3.zero);
        this.m_points.Add(point);

        // The last-point case writes only Count-2. The Count-4 call sets Count-3 and Count-5
        // around the old end point.
        this.FixControlPoints(this.m_points.Count - 1);
        this.FixControlPoints(this.m_points.Count - 4);

        this.CalculateSegInfo();
    }

    /*
     * Inserts a new point in position after index and shifts existing points down
     */
    public void InsertPoint(int index, Vector3 point)
    {
        // Three inserts at the same spot give order zero, zero, point, so the new anchor lands at
        // index+3 and index+1..+2 are placeholders.
        this.m_points.Insert(index + 1, point);
        this.m_points.Insert(index + 1, Vector3.zero);
        this.m_points.Insert(index + 1, Vector3.zero);

        // assume that we were in the middle of an existing curve
        if (index > 3)
            this.FixControlPoints(index - 3);

        this.FixControlPoints(index);

        if (index < this.m_points.Count - 4)
            this.FixControlPoints(index + 3);

        this.CalculateSegInfo();
    }

    /*
     * Delete a piece of the curve at the passed in index
     */
    public void DeletePoint(int index)
    {
        // Only anchor indices, multiples of 3, can be deleted. Control points are ignored.
        if (index < 0 || (index % 3) != 0 || index >= this.m_points.Count || this.m_points.Count < 7)
            return;

        // Just delete the point before index, unless we're at the start or end
        int i = index - 1;
        if (index == 0)
            i = 0;
        else if (index == this.m_points.Count - 1)
            i = this.m_points.Count - 3;

        // The three removals at the same index take out an anchor together with its two adjacent
        // control points. At the start that is the anchor and the two points after it. At the end
        // it is the two points before the anchor and the anchor.
        this.m_points.RemoveAt(i);
        this.m_points.RemoveAt(i);
        this.m_points.RemoveAt(i);

        if (i == 0)
            this.FixControlPoints(0);
        else if (i == this.m_points.Count)
            this.FixControlPoints(this.m_points.Count - 1);
        else
        {
            this.FixControlPoints(index - 3);
            this.FixControlPoints(index);
        }

        this.CalculateSegInfo();
    }

    /*
     * When a point is initially placed we want the control point to be close to the original
     * point. However, if we move a point we need to take the position of its surrounding
     * points into account - otherwise the curve will flip in ugly ways.
     *
     * The last argument is true if we should take this.m_points into account to calculate the
     * control points, false if we should use surrounding points.
     *
     * 0        1        2        3        4        5
     * --initial--      --initial--      --initial--
     * 0        1        2        3        4        5
     * --surround--      --surround--      --surround--
     * 0        1        2        3        4        5
     * --    first      --mid--        --    last  --
     *
     * For the first and last points they will snap to the nearest of backward or forward, but only
     * along one axis. The other axis is a dead spot as a control point is also always the same
     * axis as its point.
     */
    public void FixControlPoints(int curPoint, bool fromPoints = false)
    {
        Vector3 controlVector; // How far and in what direction to place the control points
        if (curPoint == 0)
        {
            if (!fromPoints)
            {
                // Without fromPoints, the first control point sits 20% of the way toward the next
                // anchor.
                controlVector = this.m_points[3] - this.m_points[0];
                this.m_points[1] = this.m_points[0] + controlVector * 0.2f;
            }
            else
            {
                // With fromPoints, the first point's tangent is taken as if the path were closed,
                // using the last anchor as the previous neighbour.
                controlVector = this.m_points[curPoint + 3] - this.m_points[this.m_points.Count - 1];
                float distance = controlVector.magnitude;

                Vector3 v1 = this.m_points[curPoint] - this.m_points[this.m_points.Count - 1];
                Vector3 v2 = this.m_points[curPoint] - this.m_points[curPoint + 3];

                v1.Normalize();
                v2.Normalize();

                // Both v1 and v2 are unit vectors pointing away from the neighbours. -v1 plus half
                // their difference gives a tangent roughly along the neighbour-to-neighbour line.
                Vector3 tan = -v1 + (v2 - v1) * 0.5f;

                // Control arms are 10% of the neighbour-to-neighbour span on each side of the
                // anchor.
                this.m_points[this.m_points.Count - 2] = this.m_points[curPoint] + tan * (distance * 0.1f);
                this.m_points[curPoint + 1] = this.m_points[curPoint] + tan * (distance * -0.1f);

                this.CalculateSegInfo();
            }
        }
        else if (curPoint == this.m_points.Count - 1)
        {
            if (!fromPoints)
            {
                controlVector = this.m_points[this.m_points.Count - 4] - this.m_points[this.m_points.Count - 1];
                this.m_points[this.m_points.Count - 2] = this.m_points[this.m_points.Count - 1] + controlVector * 0.2f;
            }
            else
            {
                controlVector = this.m_points[0] - this.m_points[curPoint - 3];
                float distance = controlVector.magnitude;

                Vector3 v1 = this.m_points[curPoint] - this.m_points[curPoint - 3];
                Vector3 v2 = this.m_points[curPoint] - this.m_points[0];

                v1.Normalize();
                v2.Normalize();

                Vector3 tan = -v1 + (v2 - v1) * 0.5f;

                this.m_points[curPoint - 1] = this.m_points[curPoint] + tan * (distance * 0.1f);
                this.m_points[1] = this.m_points[curPoint] + tan * (distance * -0.1f);

                this.CalculateSegInfo();
            }
        }
        else
        {
            // This branch needs anchors at curPoint-3 and curPoint+3. Called on a control-point
            // index or too close to an end, it reads the wrong points or goes out of range.
            controlVector = this.m_points[curPoint + 3] - this.m_points[curPoint - 3];
            float distance = controlVector.magnitude;

            Vector3 v1 = this.m_points[curPoint] - this.m_points[curPoint - 3];
            Vector3 v2 = this.m_points[curPoint] - this.m_points[curPoint + 3];

            v1.Normalize();
            v2.Normalize();

            Vector3 tan = -v1 + (v2 - v1) * 0.5f;

            this.m_points[curPoint - 1] = this.m_points[curPoint] + tan * (distance * 0.1f);
            this.m_points[curPoint + 1] = this.m_points[curPoint] + tan * (distance * -0.1f);

            this.CalculateSegInfo();
        }
    }

    /*
     * Will find closest segment of curve and also where in the segment is closest
     */
    private void GetClosestSegment
    (
        Vector3 point,
        out int closestL,
        out float segPara,
        out float distance
    )
    {
        int closestSeg = 0;
        float closestSegDist = Vector3.Distance(point, this.m_points[0]);
        float closestSegParam = 0.0f;

        for (int i = 0; i < this.m_points.Count - 3; i += 3)
        {
            // Sampling at steps of 0.01 gives 100 samples per segment. The t = 1 endpoint is
            // covered as t = 0 of the next segment.
            for (float t = 0.0f; t < 1d; t += 0.01f)
            {
                Vector3 pos = this.GetPathPosition(t, i);

                // we reuse this for both positions, and path nodes lay on a plane, so use 2d distance
                float dist = Vector2.Distance(point, pos);

                if (dist < closestSegDist)
                {
                    closestSeg = i;
                    closestSegDist = dist;
                    closestSegParam = t;
                }
            }
        }

        closestL = closestSeg;
        segPara = closestSegParam;

        distance = closestSegDist;
    }

    private Vector3 GetPathPosition
    (
        float localT,
        int index
    )
    {
        // The terminal anchor has no following control points, so it is returned as is instead of
        // being evaluated.
        if (index == this.m_points.Count - 1)
            return this.m_points[index];

        float oneMinusLocalT = 1f - localT;
        float oneMinusLocalTSq = oneMinusLocalT * oneMinusLocalT;

        float localTSq = localT * localT;

        // These are the cubic Bernstein weights: (1-t)^3, 3(1-t)^2 t, 3(1-t) t^2 and t^3. At t =
        // 0.5 they are 0.125, 0.375, 0.375 and 0.125.
        Vector3 pos = this.m_points[index] * (oneMinusLocalTSq * oneMinusLocalT);

        pos += this.m_points[index + 1] * (3f * oneMinusLocalTSq * localT);
        pos += this.m_points[index + 2] * (3f * oneMinusLocalT * localTSq);
        pos += this.m_points[index + 3] * (localTSq * localT);

        return pos;
    }

    private Vector3 GetPathDirection
    (
        float localT,
        int index
    )
    {
        if (index == this.m_points.Count - 1)
        {
            // The tangent as calculated below is affected by all
            // four points of the segment, to find the correct
            // tangent for the last point we instead calculate
            // the tangent for that point using the same logic
            // as setting the direction of a node in the editor
            // is set
            Vector3 lastDir = this.m_points[index] - this.m_points[index - 1];
            lastDir.Normalize();

            return lastDir;
        }
        
        float oneMinusLocalT = 1f - localT;

        float localTSq = localT * localT;
        float oneMinusLocalTSq = oneMinusLocalT * oneMinusLocalT;

        float localTxOneMinusLocalT = localT * oneMinusLocalT;

        // This is the derivative of the cubic. Its scale is discarded by the Normalize below.
        Vector3 tan = this.m_points[index] * (-3f * oneMinusLocalTSq);
        tan += this.m_points[index + 1] * (3f * oneMinusLocalTSq);
        tan += this.m_points[index + 1] * (-6f * localTxOneMinusLocalT);
        tan += this.m_points[index + 2] * (-3f * localTSq);
        tan += this.m_points[index + 2] * (6f * localTxOneMinusLocalT);
        tan += this.m_points[index + 3] * (3f * localTSq);

        tan.Normalize();

        return tan;
    }

    public Vector3 GetPoint(float global_t)
    {
        float localT;
        int segIndex;
        this.GetSegParameter(global_t, out localT, out segIndex);


        return this.GetPathPosition(localT, segIndex * 3);
    }

    private Vector3 GetPointAndTangent(float global_t, out Vector3 tan)
    {
        float local_t;
        int seg_index;
        this.GetSegParameter(global_t, out local_t, out seg_index);

        Vector3 pos = this.GetPathPosition(local_t, seg_index * 3);
        tan = this.GetPathDirection(local_t, seg_index * 3);

        return pos;
    }

    private Vector3 GetPointDirection(int index)
    {
        // Bounds check
        if (index < 0 || index >= this.m_points.Count)
            return Vector3.zero;

        // Special case for first and last points
        int last = index - 1;
        if (index == 0)
        {
            last = 0;
            // For index 0 the direction is taken from the first control point back to the start.
            index = 1;
        }

        // Direction isn't affected by surrounding control points so we can
        // simply subtract from the last point to get the direction
        Vector3 dir = this.m_points[index] - this.m_points[last];

        // Make sure to normalize!
        dir.Normalize();

        return dir;
    }
}
