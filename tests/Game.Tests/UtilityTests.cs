/*
 * Tests for shared helpers: easing curves and frame-stepped lerps, typed readers over parsed JSON
 * tables, an ordered Bezier key list, angle wrapping, weighted blends, a doubly linked list,
 * hierarchy search and text formatting. Most of the calls are pure functions checked against
 * worked numbers. Only the angle test builds the scene, because it needs the log to capture a
 * warning, and only LerpValue depends on the engine's fixed step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Blending;
using idol.Engine.anima;
using UnityEngine;
using Utilities;
using Xunit;

namespace Game.Tests
{
    public class UtilityTests : EngineTest
    {
        /// <summary>
        /// Curve closes the generic curve over the plain point type so the tests can build one
        /// directly.
        /// </summary>
        private class Curve : AbstractBezierCurve<BaseBezierPoint> { }
        private class Marker : MonoBehaviour { }

        /// <summary>
        /// Key builds a point that carries only a time, which is all the ordering and lookup use.
        /// </summary>
        private static BaseBezierPoint Key(float time) => new BaseBezierPoint { Time = time };

        [Fact]
        public void EveryEasingCurveRunsFromStartToEnd()
        {
            foreach (InterpolationMode mode in Enum.GetValues(typeof(InterpolationMode)))
            {
                Assert.Equal(0f, Interpolation.Float(0f, mode), 4);
                // Every mode in the enum maps 0 to 0 and 1 to 1.
                Assert.Equal(1f, Interpolation.Float(1f, mode), 4);
            }
            Vector3 mid = Interpolation.V3(new Vector3(0, 0, 0), new Vector3(0, 8, 0), 0.5f, InterpolationMode.OutBackCubic);
            // V3 eases each component on its own: halfway through OutBackCubic the value is 1.25,
            // so y goes past the target of 8 to 8 × 1.25 = 10.
            Assert.Equal(10f, mid.y, 4);
        }

        [Fact]
        public void EasingCurvesTakeTheirDocumentedShapes()
        {
            var atHalf = new Dictionary<InterpolationMode, float>
            {
                [InterpolationMode.OutQuintic] = 0.96875f, [InterpolationMode.OutQuartic] = 0.9375f, [InterpolationMode.OutCubic] = 0.875f,
                [InterpolationMode.BackInCubic] = -0.25f, [InterpolationMode.BackInQuartic] = -0.375f,
                [InterpolationMode.OutBackCubic] = 1.25f, [InterpolationMode.OutBackQuartic] = 1.375f,
            };
            foreach (var pair in atHalf) Assert.Equal(pair.Value, Interpolation.Float(0.5f, pair.Key), 4);
            // Inputs are not clamped: InQuadratic at t = 2 gives 2² = 4.
            Assert.Equal(4f, Interpolation.Float(2f, InterpolationMode.InQuadratic), 4);
            Assert.Equal(0.53125f, Interpolation.Float(0.25f, InterpolationMode.OutInQuartic), 4);
            Assert.Equal(-0.015625f, Interpolation.Float(0.5f, InterpolationMode.InElastic), 4);
            // A value outside the enum gives 0, even at t = 1.
            Assert.Equal(0f, Interpolation.Float(1f, (InterpolationMode)99));

            // LerpValue moves from the current value toward the target at a rate per second for
            // one Engine.Step: from 0 toward 1 at rate 2 it advances 2 × Step.
            Assert.Equal(2f * Engine.Step, Interpolation.LerpValue(0f, 1f, 2f, 0f), 5);
            // It stops at the target instead of passing it: from 0.99 a large rate lands on 1
            // exactly.
            Assert.Equal(1f, Interpolation.LerpValue(0.99f, 1f, 100f, 0f));
            // The fourth argument is the rate used when moving downward, here 3 per second from 1
            // toward 0.
            Assert.Equal(1f - 3f * Engine.Step, Interpolation.LerpValue(1f, 0f, 0f, 3f), 5);
            Assert.Equal(0f, Interpolation.LerpValue(0.01f, 0f, 0f, 100f));
        }

        [Fact]
        public void JsonReadersTakeTypedValuesFromTables()
        {
            // The values keep their types: age is an int, score a float, vip a bool, while big and
            // data are strings that the readers parse.
            var row = new Hashtable { ["name"] = "Ann", ["age"] = 42, ["score"] = 1.5f, ["vip"] = true, ["big"] = "5000000000", ["data"] = "AQID" };
            var root = new Hashtable { ["rows"] = new ArrayList { row } };
            // JsonArray takes the list stored under a key, and JsonEntry takes the table at an
            // index in it.
            Hashtable entry = TJSON.JsonEntry(TJSON.JsonArray(root, "rows"), 0);
            Assert.Equal("Ann", TJSON.JsonString(entry, "name", null));
            Assert.Equal(42, TJSON.JsonInt(entry, "age", 0));
            Assert.Equal(1.5f, TJSON.JsonFloat(entry, "score", 0f));
            Assert.True(TJSON.JsonBool(entry, "vip", false));
            // 5000000000 does not fit in an int, so it is read through JsonInt64.
            Assert.Equal(5000000000L, TJSON.JsonInt64(entry, "big", 0));
            Assert.Equal(new byte[] { 1, 2, 3 }, TJSON.JsonByteArray(entry, "data"));
        }

        [Fact]
        public void JsonReadersFallBackToDefaultsAndParseLooseValues()
        {
            var t = new Hashtable { ["yes"] = "true", ["Yes"] = "True", ["two"] = "2", ["zero"] = 0, ["half"] = "3.5", ["none"] = null, ["bad"] = "!!" };
            // A null table gives a null array, and an index past the end of an empty list gives
            // null.
            Assert.Null(TJSON.JsonArray(null, "rows"));
            Assert.Null(TJSON.JsonEntry(new ArrayList(), 0));
            // A negative index is not handled the way an index past the end is: it throws
            // ArgumentOutOfRangeException.
            Assert.ThrowsAny<ArgumentOutOfRangeException>(() => TJSON.JsonEntry(new ArrayList { t }, -1));
            Assert.Equal(7, TJSON.JsonInt(null, "x", 7));
            // "3.5" is not an integer string, so JsonInt returns its default of 7.
            Assert.Equal(7, TJSON.JsonInt(t, "half", 7));
            Assert.True(TJSON.JsonBool(t, "yes", false));
            // "true" reads as true but "True" reads as false.
            Assert.False(TJSON.JsonBool(t, "Yes", false));
            Assert.True(TJSON.JsonBool(t, "two", false));
            // Numbers count as bools: 2 (from a string) is true and 0 is false, whatever the
            // default.
            Assert.False(TJSON.JsonBool(t, "zero", true));
            // A key present with a null value gives an empty string, while a missing key gives the
            // default.
            Assert.Equal("", TJSON.JsonString(t, "none", "d"));
            Assert.Equal("d", TJSON.JsonString(t, "missing", "d"));
            // A string that is not valid Base64 throws FormatException instead of falling back.
            Assert.Throws<FormatException>(() => TJSON.JsonByteArray(t, "bad"));
        }

        [Fact]
        public void BezierCurveKeepsKeysInTimeOrderAndReplacesNearlyEqualTimes()
        {
            var curve = new Curve();
            curve.AddPoint(Key(0f));
            BaseBezierPoint two = Key(2f);
            curve.AddPoint(two);
            curve.AddPoint(Key(1f));
            curve.AddPoint(Key(3f));
            BaseBezierPoint replacement = Key(1.00005f);
            // A time within a small tolerance of an existing key replaces that key rather than
            // adding a fifth: 1.00005 takes the place of 1, and 0.00005 takes the place of 0.
            curve.AddPoint(replacement);
            BaseBezierPoint newFirst = Key(0.00005f);
            curve.AddPoint(newFirst);

            // The keys stay sorted by time whatever the insertion order.
            Assert.Equal(new[] { 0.00005f, 1.00005f, 2f, 3f }, curve.Points.ConvertAll(p => p.Time));
            // A lookup returns the last key at or before the time, so 1.5 gives the key at 1.00005
            // and 2 gives the key at 2 itself.
            Assert.Same(replacement, curve.GetValueAtTime(1.5f));
            Assert.Same(two, curve.GetValueAtTime(2f));
            // A time before the first key gives the first key, a time after the last gives the
            // last, and an empty curve gives null.
            Assert.Same(newFirst, curve.GetValueAtTime(-1f));
            Assert.Equal(3f, curve.GetValueAtTime(9f).Time);
            Assert.Null(new Curve().GetValueAtTime(0f));

            var early = new Curve();
            early.AddPoint(Key(1f));
            early.AddPoint(Key(0.5f));
            early.AddPoint(Key(0.25f));
            // Keys that each come earlier than all the rest are inserted at the front.
            Assert.Equal(new[] { 0.25f, 0.5f, 1f }, early.Points.ConvertAll(p => p.Time));
        }

        [Fact]
        public void AnglesTakeTheShortWayRoundAndNormalizeIntoOneCircle()
        {
            Program.BuildFirstScene();
            // MinimumAngle gives the signed shortest turn from the first angle to the second: 6.0
            // − 0.5 = 5.5 is longer than half a circle, so it wraps to 5.5 − 2π ≈ −0.783.
            Assert.Equal(-0.783f, AngleUtilities.MinimumAngle(0.5f, 6.0f), 3);
            Assert.Equal(0.783f, AngleUtilities.MinimumAngle(6.0f, 0.5f), 3);
            Assert.Equal(1f, AngleUtilities.MinimumAngle(2f, 3f), 4);
            Assert.Equal(0f, AngleUtilities.MinimumAngle(6.283f, 0f));
            // An angle more than a circle away gives 0, and a warning is logged; it reaches the
            // log once a frame has run.
            Assert.Equal(0f, AngleUtilities.MinimumAngle(0f, 20f));
            Frames(1);
            Assert.Contains("Warning: MinimumAngle() Could not find adequate angle", Log.ToString());

            // NormalizeAngle maps into [0, 2π) by whole circles: 7 − 2π ≈ 0.717, −1 + 2π ≈ 5.283
            // and −7 + 2·2π ≈ 5.566.
            Assert.Equal(0.717f, AngleUtilities.NormalizeAngle(7f), 3);
            Assert.Equal(5.283f, AngleUtilities.NormalizeAngle(-1f), 3);
            Assert.Equal(5.566f, AngleUtilities.NormalizeAngle(-7f), 3);
            // 6.283 is just under 2π, so it comes back unchanged.
            Assert.Equal(6.283f, AngleUtilities.NormalizeAngle(6.283f));
        }

        [Fact]
        public void BlendsWeighTwoValuesAndRejectMismatchedInput()
        {
            // The blends take lists of values and weights that match one to one.
            Assert.Equal(5f, BlendUtilities.Blend(new List<float> { 2, 6 }, new List<float> { 3, 1 }), 4);
            // A single value is scaled by its weight: 6 × 0.5 = 3, and likewise 10 × 0.5 = 5 for a
            // vector.
            Assert.Equal(3f, BlendUtilities.Blend(new List<float> { 6 }, new List<float> { 0.5f }), 4);
            Assert.Equal(2.5f, BlendUtilities.Blend(new List<Vector3> { Vector3.zero, new Vector3(10, 0, 0) }, new List<float> { 9, 0.25f }).x, 4);
            Assert.Equal(5f, BlendUtilities.Blend(new List<Vector3> { new Vector3(10, 0, 0) }, new List<float> { 0.5f }).x, 4);
            Quaternion turned = Quaternion.Euler(0, 90, 0);
            // A single rotation comes back unchanged even with a weight of 0.
            Assert.True(BlendUtilities.Blend(new List<Quaternion> { turned }, new List<float> { 0f }) == turned);
            Assert.True(BlendUtilities.Blend(new List<Quaternion> { Quaternion.identity, turned }, new List<float> { 1f, 0f }) == turned);

            // A null list throws ArgumentNullException, lists of different lengths throw
            // ArgumentException, and more than two values throw NotImplementedException.
            Assert.Throws<ArgumentNullException>(() => BlendUtilities.Blend((List<float>)null, new List<float>()));
            Assert.Throws<ArgumentException>(() => BlendUtilities.Blend(new List<Vector3> { Vector3.zero }, new List<float>()));
            Assert.Throws<NotImplementedException>(() => BlendUtilities.Blend(new List<float> { 1, 2, 3 }, new List<float> { 1, 1, 1 }));
        }

        [Fact]
        public void LinkedNodeListAddsAtBothEnds()
        {
            var list = new LinkedNodeList<string>();
            list.AddFirst("b");
            list.AddLast("c");
            list.AddFirst("a");
            Assert.Equal(3, list.Count);
            Assert.Equal("a", list.First.Value);
            Assert.Equal("b", list.First.Next.Value);
            Assert.Equal("c", list.Last.Value);
            Assert.Equal("b", list.Last.Previous.Value);
            // The nodes are linked in both directions, so going Next and then Previous returns to
            // the same node.
            Assert.Same(list.First, list.First.Next.Previous);
            var single = new LinkedNodeList<string>();
            single.AddLast("x");
            // In a one-item list the first and last are the same node.
            Assert.Same(single.First, single.Last);
        }

        [Fact]
        public void GameObjectHelpersCloneUnderParentsAndSearchTheHierarchy()
        {
            var root = new GameObject("Root");
            root.AddComponent<Marker>();
            root.transform.position = new Vector3(10, 0, 0);
            var source = new GameObject("Lamp");
            source.transform.localPosition = new Vector3(1, 2, 3);
            // InstantiateAsChild places a copy under the parent and keeps the source's local
            // position, so the lamp sits at (1, 2, 3) relative to the root.
            GameObject lamp = GameObjectUtils.InstantiateAsChild(root.transform, source);
            Assert.Same(root.transform, lamp.transform.parent);
            Assert.True(lamp.transform.localPosition == new Vector3(1, 2, 3));
            var bulb = new GameObject("Bulb");
            bulb.transform.parent = lamp.transform;

            // FindDescendentWithName searches below the direct children, so it finds the bulb two
            // levels down, and it gives null when no name matches.
            Assert.Same(bulb.transform, GameObjectUtils.FindDescendentWithName(root.transform, "Bulb"));
            Assert.Null(GameObjectUtils.FindDescendentWithName(root.transform, "Shade"));
            Assert.Same(root.GetComponent<Marker>(), GameObjectUtils.GetAncestor<Marker>(bulb));
            // GetAncestor checks the object itself as well as its parents, and it gives null for
            // an object outside the hierarchy or for null.
            Assert.Same(root.GetComponent<Marker>(), GameObjectUtils.GetAncestor<Marker>(root));
            Assert.Null(GameObjectUtils.GetAncestor<Marker>(source));
            Assert.Null(GameObjectUtils.GetAncestor<Marker>(null));
        }

        [Fact]
        public void BitCountsAndTimeStringsFollowTheirDocumentedRules()
        {
            // 0b1011 has three set bits.
            Assert.Equal(3, GameObjectUtils.CountBits(0b1011));
            Assert.Equal(8, GameObjectUtils.CountBits(0x1FF));
            // Zero parts are left out: one day, no hours and five minutes reads "1d 5m".
            Assert.Equal("1d 5m", GameObjectUtils.TimeStringDHM(new TimeSpan(1, 0, 5, 0)));
            Assert.Equal("1m", GameObjectUtils.TimeStringDHM(TimeSpan.FromSeconds(30)));
            Assert.Equal("", GameObjectUtils.TimeStringDHM(TimeSpan.Zero));
            // A zero or negative span gives an empty string, while 30 seconds still shows as "1m".
            Assert.Equal("", GameObjectUtils.TimeStringDHM(TimeSpan.FromMinutes(-5)));
        }
    }
}
