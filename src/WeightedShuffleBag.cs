/*
 * Draws indices at random in proportion to integer weights, without replacement within a cycle.
 * Init fills a pool with each index repeated weight times, and Next swaps each pick out of the
 * live range, reopening the whole pool once it is empty.
 */
using System;
using UnityEngine;

public class WeightedShuffleBag
{
    private int[] m_pool;
    private int m_totalWeight;
    private int m_remaining;

    public void Init(int[] weights)
    {
        m_totalWeight = 0;
        for (int i = 0; i < weights.Length; i++)
        {
            m_totalWeight += weights[i];
        }

        // Weights of [2, 1] give a total of 3 and a pool of {0, 0, 1}.
        m_pool = new int[m_totalWeight];

        int poolIndex = 0;
        for (int i = 0; i < weights.Length; i++)
        {
            for (int j = 0; j < weights[i]; j++)
            {
                m_pool[poolIndex++] = i;
            }
        }

        m_remaining = m_pool.Length;
    }

    private int Next()
    {
        int pickIndex = UnityEngine.Random.Range(0, m_remaining);
        int picked = m_pool[pickIndex];
        m_pool[pickIndex] = m_pool[m_remaining - 1];
        m_pool[m_remaining - 1] = picked;
        m_remaining--;

        if (m_remaining == 0)
        {
            // The range reopens without reshuffling, so each index is drawn exactly weight times
            // per cycle.
            m_remaining = m_pool.Length;
        }

        return picked;
    }
}
