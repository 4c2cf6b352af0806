/*
 * Loads one UnityEngine.Object, either through LoadSubAsset on a supplied T_299FBC5D or through
 * Resources.Load by m_resourcename. UnloadAsset releases it the same way it was loaded, because it
 * picks the path from m_loadedAsset, which LoadAsset sets. A bundle or resource name ending in
 * ".unity" marks a scene: it is flagged instead of loaded, and unloading then only clears the
 * references. Call LoadAsset before UnloadAsset.
 */
using System;
using UnityEngine;
using GALROLIA3;

namespace BRAROTOR
{
	public class T_1FCDEA54
	{
		public T_1FCDEA54()
		{
		}

		public string m_bundleGuidName { get; set; }

		public bool bundledAsset
		{
			get
			{
				return this.m_bundledAsset;
			}
			set
			{
				this.m_bundledAsset = value;
			}
		}

		public void LoadAsset(T_299FBC5D bundle)
		{
			this.m_loadedAsset = bundle;
			if ((this.m_bundleGuidName != null && this.m_bundleGuidName.EndsWith(".unity")) || (this.m_resourcename != null && this.m_resourcename.EndsWith(".unity")))
			{
				this.m_isSceneAsset = true;
				return;
			}
			if (this.m_loadedAsset != null)
			{
				this.m_asset = this.m_loadedAsset.LoadSubAsset(this.m_bundleGuidName);
			}
			else if (!string.IsNullOrEmpty(this.m_resourcename))
			{
				this.m_asset = Resources.Load(this.m_resourcename);
			}
			else
			{
				T_EF48DC26.WarningMsg("Resource Name Empty");
				return;
			}
			if (this.m_asset == null)
			{
				// The message names the bundle's path when a bundle was given, otherwise the
				// resource name.
				string text = "############### " + this.m_bundleGuidName + " was not loaded from " + (bundle != null ? bundle.m_assetPathStr : this.m_resourcename);
				T_EF48DC26.ErrorMsg(text);
				T_EE003B9D.LogError(text);
			}
		}

		public void UnloadAsset()
		{
			if (!this.m_isSceneAsset)
			{
				if (this.m_loadedAsset != null)
				{
					this.m_loadedAsset.UnloadSubAsset(this.m_asset);
				}
				else
				{
					Resources.UnloadAsset(this.m_asset);
				}
			}
			this.m_asset = null;
			this.m_loadedAsset = null;
		}

		public string m_resourcename;

		public UnityEngine.Object m_asset;

		public T_299FBC5D m_loadedAsset;

		private bool m_isSceneAsset;

		private bool m_bundledAsset = true;
	}
}
