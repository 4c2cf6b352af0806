/*
 * Defines a builder contract that is initialised with, fed and read back through
 * KeyableProperty.KPValue instances, plus a do-nothing builder that reports itself as invalid.
 */
using UnityEngine;

namespace BRAROTOR._157877B0D
{
    public abstract class ValueBuilder
    {
        public abstract void Init(KeyableProperty.KPValue value);
        public abstract void Add(KeyableProperty.KPValue value);
        public abstract void GetValue(KeyableProperty.KPValue value);

        public virtual bool IsValidBuilder() { return true; }
    }

    /// <summary>
    /// Every operation is a no-op, and IsValidBuilder returns false, so callers can detect that
    /// this builder produces no value.
    /// </summary>
    public class NullValueBuilder : ValueBuilder
    {
        public override void Init(KeyableProperty.KPValue value) { }
        public override void Add(KeyableProperty.KPValue value) { }
        public override void GetValue(KeyableProperty.KPValue value) { }
        public override bool IsValidBuilder() { return false; }
    }
}
