/*
 * Subclass of T_7EEB648C that adds only a public parameterless constructor.
 */
using UnityEngine;
using BRAROTOR;

namespace ALRALIA
{
    public class T_E658709C : T_7EEB648C
    {
        public T_E658709C() { }
    }
}
