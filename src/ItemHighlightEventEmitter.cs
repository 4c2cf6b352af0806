using UnityEngine;

/// <summary>
/// The component a wardrobe shop item requires beside it (DLCShopOverlayItem); its callers use none of its members.
/// </summary>
public class ItemHighlightEventEmitter : MonoBehaviour
{
}
