/*
 * Poster browsing tab. The selection view unlocks one map button per location that has a showable
 * poster. Choosing an unlocked map gathers that location's posters into pooled entries, loads each
 * poster's art from its asset bundle, and pages through them without wrapping. Text passed to
 * TextTriggered for the current poster builds the read panel, and leaving the poster view unloads
 * and frees every entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class T_PosterWindow : T_WindowsTab 
{
	public UITexture m_texture;
	public UILabel m_readLabel;
	public GameObject m_readParent;
	private List<XmlController.Poster_data> _objects = new List<XmlController.Poster_data>();
	
	public ObjectPool<XmlController.Poster_data> m_objectPool;
	
	private const int _MaxPosterHeight = 570;
	private const int _MaxPosterWidth = 1000;
	private const int _PosterListSize = 15;
	
#region Initialization
	public override void Init() 
	{
		base.Init();
		
		if (m_objectPool == null) 
		{
			m_objectPool = new ObjectPool<XmlController.Poster_data>();
			m_objectPool.Init(_PosterListSize);
		}
		
		m_readParent.gameObject.SetActive(false);
	}
#endregion	

#region Tab Display
	public override void SetupSelection() 
	{
		base.SetupSelection();
		
		foreach(var data in XmlController.s_posterData)
		{
			// m_unlocked persists across visits until ResetTab clears it, so each location is
			// added and its map button set up only the first time.
			if(data.Value.ShouldShow && !m_unlocked.Contains(data.Value.location))
			{
				m_unlocked.Add(data.Value.location);
				for(int i = 0; i < m_maps.Count; i++)
				{
					if(m_maps[i].m_name.Equals(data.Value.location))
					{
						m_maps[i].Setup(false);
						break;
					}
				}
			}
		}
		
		m_window.ShowOptions(false, false, m_unlocked.Count > 0, true, "Global_UI_Select", true);

		m_selection.ResetMenu();
	}
	
	public override void SetupSpecific() 
	{
		if (!string.IsNullOrEmpty(m_mapName)) 
		{
			ClearPosters();
			
			foreach(var obj in XmlController.s_posterData)
			{
				if (obj.Value.location == m_mapName && obj.Value.ShouldShow) 
				{
					var posterData = m_objectPool.ReserveObject();
					posterData.m_poster = obj.Value;
					_objects.Add(posterData);
				}
			}
			
			// m_page holds this map's poster count; with none, the view stays on the selection
			// list.
			m_page = _objects.Count;
            if (m_page > 0)
			{
				// SetupPage is not called here; the page is filled when PosterArtLoaded reports
				// for the poster at m_whichPoster.
				_LoadBundles();
				
				m_selection.gameObject.SetActive(false);
				m_specific.gameObject.SetActive(true);
				UpdateUnread();
			}
		}
	}
	
	public override void SetupPage() 
	{
		base.SetupPage();
		
		m_readParent.gameObject.SetActive(false);
        if (_objects.Count > m_whichPoster && _objects[m_whichPoster].m_texture != null)
		{
			m_texture.keepAspectRatio = UIWidget.AspectRatioSource.Free;
			UIUtils.SetUITexture(m_texture, _objects[m_whichPoster].m_texture, true);
			m_texture.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
			// Clamping 570 into the range 2 to the texture height keeps the smaller of the two: a
			// 400-pixel-tall texture stays 400, and an 800-pixel-tall one is shown 570 high.
			m_texture.height = Mathf.Clamp(_MaxPosterHeight, 2, _objects[m_whichPoster].m_texture.height);
			
			// Height drives the width through the aspect ratio; if that overshoots, width takes
			// over. A 2000 by 1000 texture shown 570 high would be 1140 wide, so it is cut to 1000
			// with the height following.
			if (m_texture.width > _MaxPosterWidth)
			{
				m_texture.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
				m_texture.width = _MaxPosterWidth;
			}
		}
		else
		{
			m_texture.mainTexture = null;
		}
		
		// Clearing the label first means the read option below reflects only text added since,
		// such as what TextTriggered appends for this poster.
		m_readLabel.text = string.Empty;
		_objects[m_whichPoster].m_poster.m_actionObjectsOnly = true;
		_objects[m_whichPoster].m_poster.InstantTraversal();
		
		m_window.ShowOptions(m_whichPoster > 0, m_whichPoster < m_page - 1, !string.IsNullOrEmpty(m_readLabel.text), false, "GLOBAL_UI_READ", false);
    }
	
	public override void SelectInSelection() 
	{
		var button = m_selection.SelectedButton as T_PosterMap;
		// m_mapName is taken even for a locked map, but the view only changes when the map is
		// unlocked.
		m_mapName = button.m_name;
		
		if (!string.IsNullOrEmpty(m_mapName) && m_unlocked.Contains(m_mapName)) 
		{
			m_whichPoster = 0;
			m_whichMap = m_selection.SelectedButtonIndex;
			
			base.SelectInSelection();
		}
	}

	public override void SelectInSpecific() 
	{
        //if there is text in the box
        if (!string.IsNullOrEmpty(m_readLabel.text)) 
		{
			base.SelectInSpecific();
			
			m_readParent.gameObject.SetActive(true);
			m_window.ShowOptions(false, false, false, false, "GLOBAL_UI_READ", true);
		}
	}
#endregion
	
#region Specific Functions
	public override void LeftInSpecific() 
	{
		// Unlike the base tab, paging stops at the first and last poster instead of wrapping.
		if (m_whichPoster > 0) 
		{
			--m_whichPoster;
			SetupPage();
			SoundController.Singleton.Play(T_WindowsWrapper.s_pageParams);
		}
	}
	
	public override void RightInSpecific() 
	{
        if (m_whichPoster < m_page - 1)
		{
			++m_whichPoster;
			SetupPage();
			SoundController.Singleton.Play(T_WindowsWrapper.s_pageParams);
		}
	}
	
	public override void TextTriggered(posterData choices, string dialog, string itemName) 
	{
		base.TextTriggered(choices, dialog, itemName);
		
		if (_objects[m_whichPoster].m_poster == choices) 
		{
			if (!string.IsNullOrEmpty(m_readLabel.text)) 
			{
				m_readLabel.text += "\n";
			}

			// With localization on, itemName is the lookup key and dialog is ignored.
			if (LocalizationController.s_useLocalization) {
				m_readLabel.text += LocalizationController.Get(itemName);
			} else {
				m_readLabel.text += dialog;
			}
		}		
	}
	
	public override void BackInSpecific() 
	{
		// A first back only closes the read panel; a second one returns to the map list and
		// releases the posters.
		if (m_readParent.gameObject.activeSelf) 
		{
			m_readParent.gameObject.SetActive(false);
			m_window.ShowOptions(m_whichPoster > 0, m_whichPoster < m_page - 1, !string.IsNullOrEmpty(m_readLabel.text), false, "GLOBAL_UI_READ", false);
		}
		else 
		{
			base.BackInSpecific();
			ClearPosters();
		}
	}
#endregion	

#region Image/Text loading and clearing
	private void _LoadBundles()
	{
		for (int i = 0; i < _objects.Count; i++) 
		{
			_objects[i].m_bundle = new AssetBundleInfo();
			// Texture names are lowercased for the bundle name, so "Town/Sign" loads the bundle
			// "Posters/town/sign" plus the postfix.
			_objects[i].m_bundle.bundleName = "Posters/" + _objects[i].m_poster.textureName.ToLower() + AssetBundleConfig.BUNDLE_POSTFIX;
			
			AssetBundleController.LoadBundle(_objects[i].m_bundle.bundleName, PosterArtLoaded, _objects[i], false);
		}
	}
	
	public bool PosterArtLoaded(AssetBundle bundle, object context)
	{
		var data = context as XmlController.Poster_data;
		if (data == null)
            return true;

        // Entries removed by ClearPosters before their load finishes are no longer in the list, so
        // their bundle and any assets loaded from it are unloaded at once.
        if (!_objects.Contains (data)) {
			bundle.Unload(true);
			return true;
		}

		// A failed load leaves the entry without a texture; if it is the current poster, SetupPage
		// then clears the displayed image.
		if (bundle == null)
		{
			data.m_texture = null;

			if (data == _objects[m_whichPoster])
			{
				SetupPage();
			}
			return true;
		}

        data.m_bundle.assetBundle = bundle;

        var textureName = data.m_poster.textureName;
        // Only the part after the last slash names the asset, so "Town/Sign" loads "Sign".
        var pathEnd = textureName.LastIndexOf("/");
        if (pathEnd > -1)
        {
            textureName = textureName.Substring(pathEnd + 1);
        }

        data.m_texture = data.m_bundle.assetBundle.LoadAsset(textureName, typeof(Texture2D)) as Texture2D;
        if (data == _objects[m_whichPoster])
        {
            SetupPage();
        }

        return true;
	}
	
	public void ClearPosters() 
	{
		m_texture.mainTexture = null;
		m_readParent.gameObject.SetActive(false);
		
		for (int i = 0; i < _objects.Count; i++) 
		{
			if (_objects[i] != null) 
			{
				_objects[i].Unload();
			}
		}
		
		_objects.Clear();
		m_objectPool.FreeAll();
	}
#endregion
}
