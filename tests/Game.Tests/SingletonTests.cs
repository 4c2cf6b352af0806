/*
 * Checks two singleton mechanisms. A component's static Instance follows the most recently
 * awakened object and is cleared only when that object's destruction takes effect.
 * TSingletonManager calls OnResetSingleton on registered objects at Shutdown. Managed records its
 * name in a shared list on each reset, so the list's order and length show which objects were
 * reset and how many times.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SingletonTests : EngineTest
    {
        private class Managed : IManagedSingleton
        {
            private readonly List<string> m_calls;
            private readonly string m_name;
            public Managed(List<string> calls, string name) { m_calls = calls; m_name = name; }
            public void OnResetSingleton() { m_calls.Add(m_name); }
        }

        [Fact]
        public void SingletonInstanceIsSetOnAwakeAndClearedOnDestroy()
        {
            var first = new GameObject("Mouse").AddComponent<MouseInput>();
            Assert.Same(first, MouseInput.Instance);
            var second = new GameObject("Mouse2").AddComponent<MouseInput>();
            Assert.Same(second, MouseInput.Instance);

            // Object.Destroy only takes effect after the current frame, so Instance still holds
            // the second object until one frame has run.
            Object.Destroy(second.gameObject);
            Assert.Same(second, MouseInput.Instance);
            Frames(1);
            Assert.Null(MouseInput.Instance);
        }

        [Fact]
        public void SingletonManagerResetsEachRegisteredSingletonOnceAtShutdown()
        {
            var calls = new List<string>();
            // The first Shutdown clears anything an earlier test registered, so only a and b are
            // recorded.
            TSingletonManager.Shutdown();
            TSingletonManager.RegisterSingleton(new Managed(calls, "a"));
            TSingletonManager.RegisterSingleton(new Managed(calls, "b"));
            TSingletonManager.Shutdown();
            Assert.Equal(new[] { "a", "b" }, calls);

            // A further Shutdown adds no names, so a and b are not reset twice. Only c, registered
            // afterwards, is added to the list.
            TSingletonManager.Shutdown();
            TSingletonManager.RegisterSingleton(new Managed(calls, "c"));
            TSingletonManager.Shutdown();
            Assert.Equal(new[] { "a", "b", "c" }, calls);
        }
    }
}
