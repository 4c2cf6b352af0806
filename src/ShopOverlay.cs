using UnityEngine;

/// <summary>
/// The base of a wardrobe shop item (DLCShopOverlayItem); its callers use none of its own members.
/// </summary>
public class ShopOverlay : MonoBehaviour
{
}
