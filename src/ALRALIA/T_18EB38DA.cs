/*
 * Subclass of T_D5646611, tagged with T_135ABC48 naming T_35BF8C49, which names its gizmo game
 * object "Camera".
 */
using UnityEngine;
using BRAROTOR;
using System;
// ReSharper disable InconsistentNaming
namespace ALRALIA
{
    [T_135ABC48(typeof(T_35BF8C49))]
    public class T_18EB38DA : T_D5646611
    {
        protected override String GizmoGameObjectName { get { return "Camera"; } }
    }
}
