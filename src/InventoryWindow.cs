/*
 * Shows the textures of inventory items whose current owner name matches a fixed substring, one
 * item per texture slot in a grid. Awake subscribes OnVariableChange to game-state value changes,
 * and each item change goes through ItemChanged. ItemChanged either adds an InventoryArtItem and
 * starts an asset bundle load, or unloads and removes the item. The load callback
 * InventoryArtLoaded stores the texture and calls UpdateTextures, which binds list entries to
 * slots by index and opens or closes the window. Slots that receive a texture while empty start
 * transparent, and Update reveals them once no loading window is open.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class InventoryWindow : DawnHudWindow {
    public UITable m_grid;
    public UITexture[] m_inventoryTextures;
    /// <summary>
    /// The list order is the slot order: entry i is drawn in m_inventoryTextures[i]. Entries beyond
    /// the slot count are kept but not drawn.
    /// </summary>
    private List<InventoryArtItem> m_loadedInventoryArt = new List<InventoryArtItem>();
    /// <summary>
    /// Set by UpdateTextures when a slot is newly filled or the window is reopened, and cleared by
    /// Update once the hidden slots are made visible.
    /// </summary>
    private bool m_needToFadeIn = false;

    public override void Awake() {
        base.Awake();
        // Blanking every slot means the first UpdateTextures treats each filled slot as new, so it
        // starts at alpha 0 and waits for Update to reveal it.
        for(int i = 0; i < m_inventoryTextures.Length; i++) {
            m_inventoryTextures[i].mainTexture = null;
            m_inventoryTextures[i].gameObject.SetActive(false);
        }
        GameHub.Instance.m_gameStateManager.OnValueChange += OnVariableChange;
    }

    public void Update() {
        // Waits for the loading window to close, then sets full alpha on every slot that has a
        // list entry.
        if(m_needToFadeIn && WindowManager.Singleton.IsWindowOpen("LoadingWindow") == false) {
            for (int i = 0; i < m_inventoryTextures.Length && i < m_loadedInventoryArt.Count; i++) {
                m_inventoryTextures[i].alpha = 1.0f;
            }           
            m_needToFadeIn = false;
        }
    }

    /// <summary>
    /// Linear search by item name; returns -1 when the item is not loaded.
    /// </summary>
    public int ItemIndexInCurrentInventory(GameStateItemModel item) {
        for(int i = 0; i < m_loadedInventoryArt.Count; i++) {
            if(m_loadedInventoryArt[i].Name.Equals(item.Name())) {
                return i;
            }
        }
        return -1;
    }
    
    public void ItemChanged(GameStateItemModel item) {
        int index = ItemIndexInCurrentInventory(item);

        // The owner name is lowercased before the substring test, so the match ignores case.
        if(item.CurrentOwner().ToLower().Contains("chloe")) {
            // Adding only when absent keeps repeated change events for the same owned item from
            // creating duplicate slots.
            if(index < 0) {
                InventoryArtItem data = new InventoryArtItem(item.storyItem);
                m_loadedInventoryArt.Add(data);
                CreateInventoryArtBundle(data);
            }
        }  
        else if (index >= 0) {
            m_loadedInventoryArt[index].Unload();
            m_loadedInventoryArt.RemoveAt(index);
            UpdateTextures();
        }
    }
    
    private void CreateInventoryArtBundle(InventoryArtItem itemArt) {
        AssetBundleLoadRequest request = new AssetBundleLoadRequest();
        // The request is attached before loading so that Unload can release the bundle later.
        itemArt.m_bundle = request;
        
        string textureName = itemArt.TextureName;
        request.bundleName = "Inventory/" + textureName + Globals.BUNDLE_POSTFIX;
        // With no texture name no load is started and no callback follows, so the entry keeps a
        // null texture until some later UpdateTextures call draws it.
        if (string.IsNullOrEmpty(textureName) == false) {
            // itemArt is passed as the cookie and comes back as the second argument of
            // InventoryArtLoaded.
            M_AssetBundleManager.LoadBundle(request.bundleName, InventoryArtLoaded, itemArt, false);
        }
        else {
            itemArt.m_texture = null;
        }
    }

    /// <summary>
    /// Every path returns true. On a failed load, an item already removed from the list is
    /// unloaded, while one still listed keeps a null texture.
    /// </summary>
    public bool InventoryArtLoaded(AssetBundle bundle, System.Object cookie) {
        InventoryArtItem artItem = cookie as InventoryArtItem;
        if (bundle == null || artItem == null) {
            if(artItem != null) { 
                if(m_loadedInventoryArt.Contains(artItem) == false) {
                    artItem.Unload();
                }
                else {
                    artItem.m_texture = null;
                }
            }
            return true;
        }

        artItem.m_bundle.assetBundle = bundle;
        // The asset is looked up by the item's texture name; a result that is not a Texture2D
        // becomes null through the as cast.
        artItem.m_texture = artItem.m_bundle.assetBundle.LoadAsset(artItem.TextureName, typeof(Texture2D)) as Texture2D;
        UpdateTextures();

        return true;
    }

    public void OnVariableChange(GameStateValueModel item) {
        // Changes that arrive while no level is loaded are ignored, and only item models reach
        // ItemChanged.
        if (GameHub.Instance.m_levelManager.CurrentLoadedLevel != null)
        {
            if (item is GameStateItemModel)
            {
                ItemChanged(item as GameStateItemModel);
            }
        }
    }

    /// <summary>
    /// Walks the slots from last to first. For example, with 3 slots and 2 items, slot 2 is hidden
    /// and cleared, and slots 0 and 1 show items 1 and 0 of the list.
    /// </summary>
    public void UpdateTextures() {
        for (int i = m_inventoryTextures.Length - 1; i >= 0; i--)
        {
            if (i < m_loadedInventoryArt.Count) {
                // A slot that had no texture before is hidden at alpha 0 and flagged, so Update
                // can reveal it later.
                if (m_inventoryTextures[i].mainTexture == null) {
                    m_inventoryTextures[i].alpha = 0;
                    m_needToFadeIn = true;
                }
                m_inventoryTextures[i].mainTexture = m_loadedInventoryArt[i].m_texture;
                m_inventoryTextures[i].gameObject.SetActive(true);
            }
            else {
                m_inventoryTextures[i].gameObject.SetActive(false);
                m_inventoryTextures[i].mainTexture = null;
                m_inventoryTextures[i].alpha = 0;
            }
        }
        // The grid is laid out again because the set of active slots may have changed.
        m_grid.Reposition();

        // Any loaded item opens the window if it is inactive, and the reveal flag makes its slots
        // appear after loading. An empty list closes it.
        if(m_loadedInventoryArt.Count > 0) {
            if(gameObject.activeSelf == false) {
                m_needToFadeIn = true;
                OpenWindow(false);
            }
        }
        else {
            CloseWindow();
        }

    }

    /// <summary>
    /// After every entry is unloaded and the list cleared, UpdateTextures hides all slots and
    /// closes the window.
    /// </summary>
    public override void ResetWindow() {
        for (int i = 0; i < m_loadedInventoryArt.Count; i++) {
            if (m_loadedInventoryArt != null) {
                m_loadedInventoryArt[i].Unload();
            }
        }
        m_loadedInventoryArt.Clear();
        UpdateTextures();
    }

    #region RefreshData
    /// <summary>
    /// Replays every item of the current game-state model through ItemChanged, adding owned items
    /// not yet shown and removing the rest. With no level loaded, the window is reset instead.
    /// </summary>
    public void RefreshItemTextures() {
        if(GameHub.Instance.m_levelManager.CurrentLoadedLevel != null) { 
            GameStateModel model = GameHub.Instance.m_gameStateManager.GetCurrentModel();
            if(model != null && model.items != null) {
                for (int i = 0; i < model.items.Count; i++) {
                    ItemChanged(model.items[i]);
                }
            }
        }
        else {
            ResetWindow();
        }
    }


    /// <summary>
    /// Per-item record holding the story item, its loaded texture and the bundle request that owns
    /// the texture.
    /// </summary>
    public class InventoryArtItem {
        public ft_Item m_item;
        public Texture m_texture;
        public AssetBundleLoadRequest m_bundle; 

        public InventoryArtItem(ft_Item item) {
            m_item = item;
        }

        public string Name {
            get {
                if(m_item == null) {
                    return string.Empty;
                }
                return m_item.nodeName;
            }
        }


        public string TextureName {
            get {
                if (m_item == null) {
                    return string.Empty;
                }
                return m_item.textureName;
            }
        }

        /// <summary>
        /// Unload(true) also destroys objects loaded from the bundle. Clearing m_item makes Name
        /// and TextureName empty afterwards.
        /// </summary>
        public void Unload() {
            m_item = null;
            m_texture = null;
            if (m_bundle != null && m_bundle.assetBundle != null) {
                m_bundle.assetBundle.Unload(true);
                m_bundle.assetBundle = null;
            }
            m_bundle = null;
        
        }
    }
    #endregion
}
