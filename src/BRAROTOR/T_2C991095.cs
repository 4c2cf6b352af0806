/*
 * Holds a bezier curve as a scene object. After load and after creation, the curve's segment table
 * is rebuilt before the base hook runs. Sampled points are carried into the owner's space by
 * localRotation and then localPosition. A new point goes onto a copy of the curve, and that copy
 * is assigned through SetAttribute, so the current curve object is never edited in place.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

using GALROLIA3;

namespace BRAROTOR
{
    public class T_2C991095 : T_4B84CB26
    {
        private const float maxConnectDistance = 3.0f; // maximum connect distance for making path points

        public T_B343783C bezier { get; set; }
        public bool closed { get; set; }
        public bool clickDropsPoints { get; set; }

        public override void PostLoadLate()
        {
            bezier.CalculateSegInfo();
            _1DF89EC9C();

            base.PostLoadLate();
        }

        public override void PostCreate()
        {
            bezier.CalculateSegInfo();
            _1DF89EC9C();

            base.PostCreate();
        }

        public Vector3 GetPointPosWorldSpace( float t, out Vector3 tangent )
        {
            Vector3 pos = bezier.GetPointAndTangent(t, out tangent);
            // Rotating before offsetting turns the point about the object's own origin. The
            // tangent is a direction, so it is only rotated.
            pos = localRotation * pos;
            pos += localPosition;

            tangent = localRotation * tangent;
            return pos;
        }

        private void AppendPoint( Vector3 newPoint ) // new point as parent object's local space
        {
            // The copy is recalculated before SetAttribute, so whatever holds the attribute gets a
            // curve whose segment table already matches its points.
            T_B343783C newPath = new T_B343783C(bezier);
            newPath.AddLastPoint(newPoint);
            newPath.CalculateSegInfo();

            SetAttribute("bezier", newPath, -1);
        }

    }
}
