/*
 * Keeps journal entries that pair a location with an image. Start looks up each location's value
 * in the current game-state model, stores it in graffitiIndex and shows the image only when that
 * value is above 0. AddNewEntry replaces and shows the image of every entry whose location matches
 * exactly, case-sensitively. An unknown location adds nothing.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class T_30FE189A
{
    public string locationInfo;
    public GameObject graffitiImage;
    public int graffitiIndex;
};

public class T_E941EBEE : MonoBehaviour
{
    public List<T_30FE189A> journalEntries;

    // Use this for initialization
    void Start()
    {
        foreach (T_30FE189A entry in journalEntries)
        {
            entry.graffitiImage.SetActive(false);
            entry.graffitiIndex = T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetVal(entry.locationInfo);
            if (entry.graffitiIndex > 0)
            {
                entry.graffitiImage.SetActive(true);
            }
        }
    }

    public void AddNewEntry(string locationInfo, GameObject newGraffitiImage)
    {
        foreach (T_30FE189A entry in journalEntries)
        {
            if (entry.locationInfo == locationInfo)
            {
                entry.graffitiImage = newGraffitiImage;
                entry.graffitiImage.SetActive(true);
            }
        }
    }
}
