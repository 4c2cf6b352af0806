using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BRAROTOR
{   
/// <summary>
/// Compares animation targets by the value _18408A60D returns, so two target objects with equal
/// values count as one key.
/// </summary>
public class T_A12B596A : IEqualityComparer<IAnimationTarget>
{
    public int GetHashCode(IAnimationTarget target)
    {
        return target._18408A60D().GetHashCode();
    }
    public bool Equals(IAnimationTarget x, IAnimationTarget y)
    {
        return x._18408A60D().Equals(y._18408A60D());
    }
}
}
