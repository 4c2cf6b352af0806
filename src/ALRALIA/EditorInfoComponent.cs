/*
 * Unity component that only stores a T_5C8B3A76 in its Editor property.
 */
using UnityEngine;

using BRAROTOR;

namespace ALRALIA
{
  public class EditorInfoComponent: MonoBehaviour
  {
    public T_5C8B3A76 Editor{get; set;}

  }
}
