/*
 * Stores a Color32 fade colour and a float fade value as plain settable properties.
 */
using UnityEngine;
using _16E58E206;
using BRAROTOR;
using GALROLIA3;
using ALDELIX;

namespace ALRALIA
{
    public class T_54CA09FB : T_7EEB648C
    {
        public UnityEngine.Color32 fadeColor { get; set; }
        public float fadeValue { get; set; }
    }
}
