// Stand-in for NGUI's UISpriteAnimation: plays, in a loop, the sprites of its UISprite's atlas whose names
// start with namePrefix, in name order, at framesPerSecond.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
    public int framesPerSecond = 30;
    public string namePrefix = "";

    private UISprite mSprite;
    private readonly List<string> mSpriteNames = new List<string>();
    private string mListPrefix;
    private float mDelta;
    private int mIndex;

    void Update()
    {
        if (mSprite == null) mSprite = GetComponent<UISprite>();
        if (mSprite == null || mSprite.atlas == null || framesPerSecond <= 0) return;
        if (mListPrefix != namePrefix) RebuildSpriteList();
        if (mSpriteNames.Count == 0) return;
        mDelta += Time.deltaTime;
        float rate = 1f / framesPerSecond;
        while (mDelta >= rate)
        {
            mDelta -= rate;
            mIndex = (mIndex + 1) % mSpriteNames.Count;
        }
        mSprite.spriteName = mSpriteNames[mIndex];
    }

    private void RebuildSpriteList()
    {
        mListPrefix = namePrefix;
        mSpriteNames.Clear();
        mIndex = 0;
        foreach (string name in mSprite.atlas.spriteNames)
            if (string.IsNullOrEmpty(namePrefix) || name.StartsWith(namePrefix)) mSpriteNames.Add(name);
        mSpriteNames.Sort(string.CompareOrdinal);
    }
}
