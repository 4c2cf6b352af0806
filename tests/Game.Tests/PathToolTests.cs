/*
 * Checks how the path gizmo edits a bezier point list of seven points, where index 3 is a knot
 * with indices 2 and 4 as its tangents. Moving the knot carries both tangents with it, and moving
 * one tangent mirrors the other about the knot.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PathToolTests : EngineTest
    {
        private static ALRALIA10_Gizmos.Path3DGizmo EditPath(out BRAROTOR.T_2C991095 path)
        {
            // The seven points lie along the x axis, each at (i, 0, 0).
            path = new BRAROTOR.T_2C991095 { bezier = new BRAROTOR.T_B343783C { points = new List<Vector3>() } };
            for (int i = 0; i < 7; i++)
                path.bezier.points.Add(new Vector3(i, 0, 0));
            path.CreateEditor(typeof(ALRALIA10_Gizmos.Path3DGizmo));
            return (ALRALIA10_Gizmos.Path3DGizmo)path.m_boundEditor;
        }

        [Fact]
        public void DraggingAPathKnotCarriesItsTangentsAndDraggingATangentMirrorsTheOther()
        {
            ALRALIA10_Gizmos.Path3DGizmo editor = EditPath(out BRAROTOR.T_2C991095 path);

            // Moving the knot at index 3 by (0, 2, 0) shifts both neighbours by the same offset:
            // (2,0,0) becomes (2,2,0) and (4,0,0) becomes (4,2,0). The other points do not move.
            editor.SetAttribute("bezier", "points", new Vector3(3, 2, 0), 3);
            Assert.Equal(new List<Vector3> { new(0, 0, 0), new(1, 0, 0), new(2, 2, 0), new(3, 2, 0), new(4, 2, 0), new(5, 0, 0), new(6, 0, 0) }, path.bezier.points);

            // Setting tangent 4 to (4,3,0) puts it (1,1,0) away from the knot at (3,2,0). Tangent
            // 2 is then mirrored to (3,2,0) minus (1,1,0), which is (2,1,0).
            editor.SetAttribute("bezier", "points", new Vector3(4, 3, 0), 4);
            Assert.Equal(new Vector3(4, 3, 0), path.bezier.points[4]);
            Assert.Equal(new Vector3(2, 1, 0), path.bezier.points[2]);
        }
    }
}
