using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BRAROTOR
{   
/// <summary>
/// Compares animation targets by the name GetTargetName returns, so two target objects with equal
/// names count as one key.
/// </summary>
public class T_A12B596A : IEqualityComparer<IAnimationTarget>
{
    public int GetHashCode(IAnimationTarget target)
    {
        return target.GetTargetName().GetHashCode();
    }
    public bool Equals(IAnimationTarget x, IAnimationTarget y)
    {
        return x.GetTargetName().Equals(y.GetTargetName());
    }
}
}
