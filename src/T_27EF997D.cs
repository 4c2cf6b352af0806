/*
 * Attribute allowed only on fields. It carries one flag, kIgnore or kPointer, set by its
 * constructor and kept in m_flagType.
 */
using System;

[AttributeUsage( AttributeTargets.Field )]
public class T_27EF997D : Attribute
{
    public eFlagType                            m_flagType;

    public enum eFlagType
    {
        kIgnore,
        kPointer,
    }

    public T_27EF997D( eFlagType flagType )
    {
        m_flagType = flagType;
    }
}
