using UnityEngine;

namespace BRAROTOR._157877B0D
{
    public abstract class ValueBuilder
    {
        public abstract void Init(T_9A08F5D2.T_F0F4282F value);
        public abstract void Add(T_9A08F5D2.T_F0F4282F value);
        public abstract void GetValue(T_9A08F5D2.T_F0F4282F value);

        /// <summary>
        /// Callers can test this to skip builders that do nothing.
        /// </summary>
        public virtual bool IsValidBuilder() { return true; }
    }

    public class NullValueBuilder : ValueBuilder
    {
        public override void Init(T_9A08F5D2.T_F0F4282F value) { }
        public override void Add(T_9A08F5D2.T_F0F4282F value) { }
        public override void GetValue(T_9A08F5D2.T_F0F4282F value) { }
        /// <summary>
        /// Reports itself unusable so callers know its empty methods produce no value.
        /// </summary>
        public override bool IsValidBuilder() { return false; }
    }
}
