/*
 * Subclass of T_5F9933AE that adds nothing beyond a parameterless constructor.
 */
using UnityEngine;
using ALRALIA;
using BRAROTOR;
using GALROLIA3;

namespace _1C948E24B
{
    public class T_7F2FF8AA : T_5F9933AE
    {
        public T_7F2FF8AA()
        {
        }

    }
}
