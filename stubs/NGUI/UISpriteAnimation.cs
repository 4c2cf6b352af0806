// Stand-in for NGUI's UISpriteAnimation (the game also calls it SpriteSequenceAnimation and SpriteAnimater):
// it steps the UISprite on its object through the atlas sprites whose names start with the prefix,
// in name order, at framesPerSecond, looping or stopping at the last frame.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
    [SerializeField] private int mFPS = 30;
    [SerializeField] private string mPrefix = "";
    [SerializeField] private bool mLoop = true;

    private UISprite mSprite;
    private readonly List<string> mSpriteNames = new List<string>();
    private float mDelta;
    private int mIndex;
    private bool mActive = true;

    public int frames => mSpriteNames.Count;
    public bool isPlaying => mActive;

    public int framesPerSecond
    {
        get { return mFPS; }
        set { mFPS = value; }
    }

    /// <summary>Setting another prefix collects that prefix's sprites and starts from the first.</summary>
    public string namePrefix
    {
        get { return mPrefix; }
        set
        {
            if (mPrefix == value) return;
            mPrefix = value ?? "";
            RebuildSpriteList();
        }
    }

    public bool loop
    {
        get { return mLoop; }
        set { mLoop = value; }
    }

    /// <summary>The frame shown; setting it shows that frame at once.</summary>
    public int frameIndex
    {
        get { return mIndex; }
        set
        {
            mIndex = value;
            mDelta = 0f;
            ShowFrame();
        }
    }

    void Start() { RebuildSpriteList(); }

    void Update()
    {
        if (!mActive || mSpriteNames.Count < 2 || mFPS <= 0) return;
        mDelta += Time.deltaTime;
        float rate = 1f / mFPS;
        while (rate < mDelta)
        {
            mDelta -= rate;
            if (++mIndex >= mSpriteNames.Count)
            {
                mIndex = 0;
                mActive = mLoop;
            }
            if (mActive) ShowFrame();
        }
    }

    public void Play() { mActive = true; }

    public void Pause() { mActive = false; }

    public void ResetToBeginning()
    {
        mActive = true;
        mIndex = 0;
        mDelta = 0f;
        ShowFrame();
    }

    private void RebuildSpriteList()
    {
        if (mSprite == null) mSprite = GetComponent<UISprite>();
        mSpriteNames.Clear();
        if (mSprite != null && mSprite.atlas != null)
        {
            foreach (string name in mSprite.atlas.spriteNames)
                if (string.IsNullOrEmpty(mPrefix) || name.StartsWith(mPrefix)) mSpriteNames.Add(name);
            mSpriteNames.Sort();
        }
        mIndex = 0;
        mDelta = 0f;
        ShowFrame();
    }

    private void ShowFrame()
    {
        if (mSprite != null && mIndex >= 0 && mIndex < mSpriteNames.Count) mSprite.spriteName = mSpriteNames[mIndex];
    }
}
