/*
 * Checks a path type that adds, inserts and deletes points and maps a parameter from 0 to 1 to
 * positions along it, and checks the Json class's decoding into Hashtable, ArrayList and double
 * values and its encoding back.
 */
using System.Collections;
using BRAROTOR;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class DataTests : EngineTest
    {
        /// <summary>
        /// Compares by distance, so the two vectors pass when they lie within 0.01 of each other,
        /// whatever the split across axes.
        /// </summary>
        private static void Near(Vector3 expected, Vector3 actual)
        {
            Assert.True((expected - actual).magnitude < 0.01f, $"expected {expected}, got {actual}");
        }

        [Fact]
        public void BezierPathAddsInsertsAndDeletesPointsAndLooksThemUpByArcLength()
        {
            var path = new T_B343783C(new Vector3(0, 0, 0), new Vector3(10, 0, 0));
            path.CalculateSegInfo();
            Near(new Vector3(5, 0, 0), path.GetPoint(0.5f));

            path.AddPoint(new Vector3(5, 4, 0));
            Assert.Equal(2, path.NumPoints);
            Vector3 point = path.GetPointAndTangent(path.segInfo[1].parameter, out Vector3 tangent);
            Near(new Vector3(5, 4, 0), point);
            Assert.Equal(1f, tangent.magnitude, 3);
            Assert.True(tangent.x > 0f);
            // The added point is at x = 5, midway along a path that is symmetric about it, so its
            // parameter is expected near 0.5.
            Assert.InRange(path.segInfo[1].parameter, 0.45f, 0.55f);
            Near(new Vector3(10, 0, 0), path.GetPoint(1f));

            // A point to the left of the start becomes the path's point at parameter 0; deleting
            // indices 0 and 3 then brings NumPoints back to 1, with the ends again at x = 0 and x
            // = 10.
            path.AddPoint(new Vector3(-5, 0, 0));
            Near(new Vector3(-5, 0, 0), path.GetPoint(0f));
            path.DeletePoint(0);
            path.DeletePoint(3);
            Assert.Equal(1, path.NumPoints);
            Near(new Vector3(0, 0, 0), path.GetPoint(0f));
            Near(new Vector3(10, 0, 0), path.GetPoint(1f));

            path.DeletePoint(1);
            Assert.Equal(4, path.points.Count);
        }

        [Fact]
        public void JsonTextDecodesToTablesListsAndNumbersAndEncodesBack()
        {
            var table = (Hashtable)Json.jsonDecode("{\"name\":\"door\",\"size\":[1,2.5,true,null],\"inner\":{\"n\":-3}}");
            Assert.Equal("door", table["name"]);
            var size = (ArrayList)table["size"];
            // Whole numbers decode as double, so 1 is compared as 1.0.
            Assert.Equal(new object[] { 1.0, 2.5, true, null }, size.ToArray());
            Assert.Equal(-3.0, ((Hashtable)table["inner"])["n"]);
            Assert.Null(Json.jsonDecode("{broken"));
            Assert.Equal(table.Count, ((Hashtable)Json.jsonDecode(Json.jsonEncode(table, Json.eSerializeFormat.kStreamlined))).Count);
        }
    }
}
