/*
 * Two-dimensional piecewise cubic Bezier path kept as one point list. Each segment uses four
 * consecutive points and shares its last point with the next, so n segments need 3n+1 points.
 * CalculateSegInfo must run after points change, because GetPoint and GetPointAndTangent map a
 * length-based whole-path t onto a segment through its results.
 */
using System.Collections.Generic;

using BRAROTOR;

using GALROLIA3;

using UnityEngine;
using UnityEngine;

namespace BRAROTOR
{
    public class T_B4437A4F : T_5A1E79D9
    {
        public List<Vector2>                    points
        {
            get;
            set;
        }

        public override int NumPoints
        {
            get
            {
                // Segment count: 7 points give (7-1)/3 = 2, and a trailing partial segment is
                // dropped by the integer division.
                return ( points.Count - 1 ) / 3;
            }
        }

        public override void CalculateSegInfo()
        {
            segInfo = new List<T_BEF8EFBF>( NumPoints + 1 );
            pathLength = 0.0f;
            T_BEF8EFBF right;
            for ( int i = 0; i < points.Count - 3; i += 3 )
            {
                right = new T_BEF8EFBF();
                Vector2 p1 = points[i];
                Vector2 p2;
                float length = 0.0f;
                // Samples at 1/64 through 63/64. The step is exact in binary, so the count is
                // fixed, and the closing chord below makes 64 chords per segment.
                for ( float ft = _1940F4FBF; ft < 1.0f; ft += _1940F4FBF )
                {
                    p2 = CalculateBezierPoint( ft, i );
                    length += ( Vector2.Distance( p2, p1 ));
                    p1 = p2;
                }

                p2 = points[i + 3];
                length += ( Vector2.Distance( p2, p1 ));
                right.priorLength = pathLength;
                right.segLength = length;
                pathLength += length;
                segInfo.Add( right );
            }

            // redo paramter and length fraction...
            right = new T_BEF8EFBF();
            // A terminal entry at full length with zero span gives GetPointParameters an upper
            // bound for the last real segment.
            right.priorLength = pathLength;
            right.segLength = 0.0f;
            right.parameter = 1.0f;
            segInfo.Add( right );

            // T_BEF8EFBF is a class, so editing right changes the listed entry. Example: segment
            // lengths 3 and 1 give pathLength 4, parameters 0, 0.75, 1 and fractions 0.75, 0.25,
            // 0. A pathLength of 0 yields NaN rather than an exception.
            for ( int i = 0; i < segInfo.Count; ++i )
            {
                right = segInfo[i];
                right.parameter = right.priorLength / pathLength;
                right.fractionOfWhole = right.segLength / pathLength;
            }
        }


        public Vector2 GetPoint( float t )
        {
            float fraction;
            int segId;

            GetPointParameters( t, out fraction, out segId );
            // segId*3 turns a segment index into the index of that segment's first point.
            return CalculateBezierPoint( fraction, segId * 3 );
        }

        public Vector2 GetPointAndTangent( float t, out Vector2 tangent )
        {
            float fraction;
            int segId;

            GetPointParameters( t, out fraction, out segId );
            Vector2 point = CalculateBezierPoint( fraction, segId * 3 );
            // The tangent is the raw derivative, not normalized; its length grows with the spacing
            // of the control points.
            tangent = CalculateBezierTangent( fraction, segId * 3 );
            return point;
        }

        public void ClosestPoint( Vector2 position, out int pointIndex, out float closestT, out float distance )
        {
            // Brute-force search that starts at points[0] with t 0, then samples each segment at
            // 0.01 steps. Only a strictly closer sample wins, so ties keep the earlier one.
            // pointIndex is a segment's first-point index, and closestT is local to that segment.
            int idx = 0;
            float closestDist = Vector2.Distance( position, points[0] );
            float t = 0;
            for ( int i = 0; i < points.Count - 3; i += 3 )
            {
                for ( float ft = 0; ft < 1f; ft += 0.01f )
                {
                    Vector2 p = CalculateBezierPoint( ft, i );
                    float dist = Vector2.Distance( position, p );
                    if ( dist < closestDist )
                    {
                        idx = i;
                        closestDist = dist;
                        t = ft;
                    }
                }
            }
            pointIndex = idx; closestT = t; distance = closestDist;
        }

        public Vector2 CalculateBezierPoint(float t, int startIndex )
        {
            float f1 = 1.0f - t;
            float f2 = t * t;
            float f3 = f1 * f1;
            // Bernstein weights (1-t)^3, 3(1-t)^2 t, 3(1-t) t^2 and t^3. At t 0.5 they are 0.125,
            // 0.375, 0.375 and 0.125.
            Vector2 res = points[startIndex] * ( f3 * f1 );
            res += points[startIndex + 1] * ( 3f * f3 * t );
            res += points[startIndex + 2] * ( 3f * f1 * f2 );
            res += points[startIndex + 3] * ( f2 * t );
            return res;
        }

        public Vector2 CalculateBezierTangent(float t, int startIndex )
        {
            float f1 = 1.0f - t;
            float f2 = t * t;
            float f3 = f1 * f1;
            float f4 = t * f1;
            // The terms expand to 3(1-t)^2(P1-P0) + 6t(1-t)(P2-P1) + 3t^2(P3-P2).
            Vector2 res = points[startIndex] * ( -3f * f3 );
            res += points[startIndex + 1] * ( 3f * f3 );
            res += points[startIndex + 1] * ( -6f * f4 );
            res += points[startIndex + 2] * ( -3f * f2 );
            res += points[startIndex + 2] * ( 6f * f4 );
            res += points[startIndex + 3] * ( 3f * f2);
            return res;
        }
    }
}
