/*
 * Writes per-channel emotion weights for a timed event, scaled by one strength value, into an
 * array the caller supplies.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BRAROTOR;

namespace ALRALIA
{
    public class T_2188093C : T_7EEB648C
    {
        public float strength { get; set; }

        public List<float> weights
        {
            get { return m_weights; }
            set { m_weights = value; }
        }

        /// <summary>
        /// Writes nothing when no weights are set, so the caller's array keeps its previous
        /// contents. Outside the inclusive active range every slot is zeroed. Otherwise slot i gets
        /// weights[i] times strength, e.g. 0.5 at strength 2 gives 1. Weights beyond the array
        /// length are dropped, and slots beyond the list are left untouched.
        /// </summary>
        public void GetEmotionWeights( float time, float[] outWeights )
        {
            if ( weights == null || weights.Count == 0 )
            {
                return;
            }
            if ( time < activeStartTime || time > activeEndTime )
            {
                for ( int i = 0; i < outWeights.Length; i++ )
                {
                    outWeights[i] = 0.0f;
                }
                return;
            }
            int ind = 0;
            foreach ( var val in weights )
            {
                float flval = (float)Convert.ToDouble( val );
                if ( ind < outWeights.Length )
                {
                    outWeights[ind] = flval * strength;
                }

                ind++;
            }
        }

        private List<float> m_weights;
    }
}
