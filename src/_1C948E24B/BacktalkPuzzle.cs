/*
 * Holds the settings of a backtalk puzzle: drain rate, start and succeed values, required and
 * possible points, an opponent and an end reference. Nothing relates the values to each other, so
 * RequiredPoints may exceed PointsPossible.
 */
using UnityEngine;
using GALROLIA3;
using BRAROTOR;

namespace _1C948E24B
{
    public class BacktalkPuzzle : T_F53DDC15
    {
        //////////////////////////////////////////////////////////////////////////
		/////	Constructor

        public BacktalkPuzzle() : base()
        {
        }

        //////////////////////////////////////////////////////////////////////////
		/////	Properties

        public float DrainRate { get; set; }
        public float StartValue { get; set; }
        public float SucceedValue { get; set; }
        public int RequiredPoints { get; set; }
        public int PointsPossible { get; set; }
        public string Opponent { get; set; }
		[T_F7663028]
        public _14FDF87F1.T_4A9FCA5A BacktalkEnd { get; set; }
    }
}
