/*
 * Checks the pooling and timing helpers: ObjectPool of GameObjects with its size limits and
 * release errors, the generic ObjectPool, TMemoryPool of linked-list nodes, Deque and StopWatch.
 * Ticker is a component that advances its StopWatch by each frame's deltaTime, so the StopWatch
 * tests measure engine frames of Engine.Step seconds each.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PoolTests : EngineTest
    {
        private class Item { }

        private class Ticker : MonoBehaviour
        {
            public readonly StopWatch Watch = new StopWatch();
            void Update() { Watch.Update(Time.deltaTime); }
        }

        [Fact]
        public void ObjectPoolHandsOutAndTakesBackGameObjects()
        {
            var parent = new GameObject("List").transform;
            // Rows are cloned from the prototype under the given parent and named with an index
            // suffix, so the first one is Row_0.
            var pool = new ObjectPool(new GameObject("Row"), parent, 4, 0);
            GameObject row = pool.GetGameObject(true);
            Assert.Same(parent, row.transform.parent);
            Assert.Equal("Row_0", row.name);
            Assert.True(row.activeSelf);
            var element = row.GetComponent<PooledObject>();
            Assert.True(element.m_allocated);

            // Release deactivates the row and clears m_allocated. The next GetObject returns the
            // same component and puts it back on the active list.
            element.Release();
            Assert.False(row.activeSelf);
            Assert.False(element.m_allocated);
            Assert.Same(element, pool.GetObject(false));
            Assert.Single(pool.m_activeObjects);
        }

        [Fact]
        public void ObjectPoolGrowsOnlyWithinItsLimitsAndRefusesBadReleases()
        {
            var prototype = new GameObject("Row");
            // With no fourth argument this pool hands out nothing. With (2, 1) it gives the added
            // external object, then one made object, then null once two are out.
            Assert.Null(new ObjectPool(prototype, null, 2).GetObject(true));

            var pool = new ObjectPool(prototype, null, 2, 1);
            var external = new GameObject("Extra").AddComponent<PooledObject>();
            pool.Add(external);
            Assert.Same(external, pool.GetObject(true));
            PooledObject made = pool.GetObject(true);
            Assert.NotNull(made);
            Assert.Null(pool.GetObject(true));

            // A second Release on the same object logs nothing. ReleaseObject on an object that is
            // already free logs both errors and still leaves a single free entry.
            made.Release();
            made.Release();
            Assert.Equal("", Log.ToString());
            pool.ReleaseObject(made);
            Assert.Contains("Error releasing GameObject from active list", Log.ToString());
            Assert.Contains("Object is already free", Log.ToString());
            Assert.Single(pool.m_freeObjects);

            // ReleaseAllObjects frees both objects and deactivates the external one as well.
            pool.ReleaseAllObjects();
            Assert.Equal(2, pool.m_freeObjects.Count);
            Assert.False(external.gameObject.activeSelf);
            // Right after RemoveObjectsFromPool the objects still exist. After one frame they are
            // gone, the external one included.
            pool.RemoveObjectsFromPool();
            Assert.True((bool)external.gameObject);
            Frames(1);
            Assert.False((bool)external.gameObject);
            Assert.False((bool)made.gameObject);
        }

        [Fact]
        public void GenericObjectPoolReusesFreedObjects()
        {
            var pool = new ObjectPool<Item>();
            // Init(1) prepares one object, but a second reserve still gives a new one, so the pool
            // grows past its initial size.
            pool.Init(1);
            Item a = pool.ReserveObject();
            Item b = pool.ReserveObject();
            Assert.NotSame(a, b);
            pool.FreeObject(a);
            // A freed object is handed out again before a new one is made. After FreeAll, a comes
            // back first.
            Assert.Same(a, pool.ReserveObject());
            pool.FreeAll();
            Assert.Empty(pool.ActiveObjects);
            Assert.Same(a, pool.ReserveObject());
        }

        [Fact]
        public void MemoryPoolReusesNodes()
        {
            var pool = new TMemoryPool<Item>();
            // Init(2) leaves two free nodes, and reserving one leaves a single free node.
            pool.Init(2);
            LinkedListNode<Item> node = pool.ReserveObject();
            Assert.Equal(1, pool.numFree);
            pool.FreeObject(node);
            // This reserve takes the other initial node, and the next one returns the freed node,
            // so freed nodes are reused after those already free. The third reserve makes a new
            // node, giving three active.
            pool.ReserveObject();
            LinkedListNode<Item> again = pool.ReserveObject();
            Assert.Same(node, again);
            pool.ReserveObject();
            Assert.Equal(3, pool.ActiveObjects.Count);
            pool.FreeAll();
            Assert.Equal(3, pool.numFree);
        }

        [Fact]
        public void PoolsRecycleTheOldestAndRejectObjectsTheyDoNotHold()
        {
            var generic = new ObjectPool<Item>();
            var stranger = new Item();
            // Freeing an object the pool never gave out has no effect: the next reserve makes a
            // new object, and only that one is active.
            generic.FreeObject(stranger);
            Assert.NotSame(stranger, generic.ReserveObject());
            Assert.Single(generic.ActiveObjects);

            var pool = new TMemoryPool<Item>();
            // ReserveObjectRecycle on an empty pool that has not been initialised throws, and so
            // does freeing a node taken from another pool.
            Assert.ThrowsAny<InvalidOperationException>(() => pool.ReserveObjectRecycle());
            var other = new TMemoryPool<Item>();
            Assert.ThrowsAny<InvalidOperationException>(() => pool.FreeObject(other.ReserveObject()));
            pool.Init(1);
            // Recycling first takes the free node. Once nothing is free, it takes back the oldest
            // active node and moves it behind the newer one, so the active count stays at 2.
            LinkedListNode<Item> oldest = pool.ReserveObjectRecycle();
            LinkedListNode<Item> newer = pool.ReserveObject();
            Assert.Same(oldest, pool.ReserveObjectRecycle());
            Assert.Same(newer, pool.ActiveObjects.First);
            Assert.Equal(2, pool.ActiveObjects.Count);
        }

        [Fact]
        public void DequePushesAndPopsAtBothEnds()
        {
            var deque = new Deque<int>();
            // Enqueue 2, Push 1, Enqueue 3 gives the order 1, 2, 3. Peek, Pop and Dequeue all take
            // from the front, while PeekQueue reads the back.
            deque.Enqueue(2);
            deque.Push(1);
            deque.Enqueue(3);
            Assert.Equal(1, deque.Peek());
            Assert.Equal(3, deque.PeekQueue());
            Assert.Equal(1, deque.Pop());
            Assert.Equal(2, deque.Dequeue());
            Assert.Equal(3, deque.Pop());
            Assert.Equal(0, deque.Count);
            // Peek and Dequeue both throw on an empty deque.
            Assert.ThrowsAny<Exception>(() => deque.Peek());
            Assert.ThrowsAny<Exception>(() => deque.Dequeue());
        }

        [Fact]
        public void StopWatchMeasuresEngineTime()
        {
            var watch = new GameObject("Timer").AddComponent<Ticker>().Watch;
            // Restart starts timing from zero, so after 10 frames the time remaining is 0.25 minus
            // 10 steps.
            watch.Init(0.25f);
            watch.Restart();
            Frames(10);
            Assert.False(watch.IsElapsed);
            Assert.Equal(0.25f - 10 * Engine.Step, watch.TimeRemaining, 4);
            Frames(10);
            Assert.True(watch.IsElapsed);
            // Lap keeps the time that ran past the interval. After 20 steps, elapsed becomes 20
            // steps minus 0.25, which is below the interval again.
            watch.Lap();
            Assert.Equal(20 * Engine.Step - 0.25f, watch.TimeElapsed, 4);
            Assert.False(watch.IsElapsed);
        }

        [Fact]
        public void StopWatchPausesResumesAndOnlyMovesBackOnRestartWithMinimum()
        {
            var watch = new GameObject("Timer").AddComponent<Ticker>().Watch;
            watch.Init(2f);
            // Before Start the watch ignores updates. Twelve running frames, with six stopped
            // frames between them, give 0.2 seconds, so each step here is 1/60.
            Frames(6);
            Assert.Equal(0f, watch.TimeElapsed);
            watch.Start();
            Frames(6);
            watch.Stop();
            Frames(6);
            watch.Start();
            Frames(6);
            Assert.Equal(0.2f, watch.TimeElapsed, 4);

            // An update of 2.8 brings elapsed to 3.0, which is 1.5 times the 2-second interval and
            // leaves -1 remaining.
            watch.Update(2.8f);
            Assert.Equal(1.5f, watch.Percent, 4);
            Assert.Equal(-1f, watch.TimeRemaining, 4);
            // Restart with a minimum moves elapsed back: from 3.0 to 1.5 with 0.5, then to -1 with
            // 3. With 1 it stays at -1.
            watch.Restart(0.5f);
            Assert.Equal(1.5f, watch.TimeElapsed, 4);
            watch.Restart(3f);
            Assert.Equal(-1f, watch.TimeElapsed, 4);
            watch.Restart(1f);
            Assert.Equal(-1f, watch.TimeElapsed, 4);

            // Reset stops the watch and zeroes it, so later frames do not move it. With an
            // interval of 0 the watch counts as elapsed at once.
            watch.Reset();
            Frames(3);
            Assert.False(watch.Running);
            Assert.Equal(0f, watch.TimeElapsed);
            watch.Init(0f);
            Assert.True(watch.IsElapsed);
        }
    }
}
