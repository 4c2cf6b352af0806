using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(ItemHighlightEventEmitter))]
public class DLCShopOverlayItem : ShopOverlay
{
    [HideInInspector]
    public int m_Index;
    public int m_outfitVariable = 0;
    public bool debugUnlockItem = false;
    public bool isDLCItem = false;
    public int DLCDialogChoiceObjectIndex = 0;
    [Tooltip("This array represents the outfit variable values for each dialog choice in order of choices: 0-Left 1-Right 2-Up(don't use) 3-Down" +
    "        Should a value not be present, the value for Outfit Variable will be used")]
    public List<int> DLCChoiceVariables;

    public GameObject m_AnchorObj;

    // Use this for initialization
    public void Awake()
    {
        if (DLCChoiceVariables == null)
        {
            DLCChoiceVariables = new List<int>();
        }
        // Pads to four entries with m_outfitVariable so ShouldHighlight can index 0-3 without
        // range errors; longer lists keep extra entries unused.
        if (DLCChoiceVariables.Count < 4) // there is a missing choice somewhere; we will insert missing directions into the DLCChoiceVariables List with the value of m_outfitVariable;
        {
            for (int j = DLCChoiceVariables.Count; j < 4; j++)
            {
                DLCChoiceVariables.Add(m_outfitVariable);
            }
        }
        // Hidden items stay inactive until something reactivates them, since Awake runs once.
        gameObject.SetActive(ShouldShow()); // check the persistence data that affects whether this item should display or not.
    }

    /// <summary>
    /// Should the given item show itself in the wardrobe screen? DLC items always show,
    /// other items show only when their outfit has been unlocked.
    /// </summary>
    /// <returns>discovered status</returns>
    public bool ShouldShow()
    {
        if (isDLCItem) // always show DLC items in the wardrobe
        {
            return true;
        }
        else if (GameBaseManager.Instance != null && GameBaseManager.Instance.m_gameDataManager != null)
        {
            return GameBaseManager.Instance.m_gameDataManager.HasOutfit(m_outfitVariable);
        }
        else
        {
            // With no manager available the item shows, unlike ShouldHighlight, which returns
            // false.
            return true;
        }
    }

    public bool ShouldHighlight()
    {
        if (GameBaseManager.Instance != null && GameBaseManager.Instance.m_gameDataManager != null)
        {
            // Any unlocked direction highlights the item, even a non-DLC item whose own outfit is
            // locked.
            for (int i = 0; i < 4; i++) // go through each direction
            {
                if (GameBaseManager.Instance.m_gameDataManager.HasOutfit(DLCChoiceVariables[i])) // highlight if at least one character has this outfit unlocked
                    return true;
            }

            if (isDLCItem) // DLC items without an unlocked choice are not highlighted
                return false;

            // Non-DLC fallback: highlight when the item's own outfit is unlocked.
            return GameBaseManager.Instance.m_gameDataManager.HasOutfit(m_outfitVariable);// use default behavior of showing only unlocked items
        }
        
        return false;
    }
}
