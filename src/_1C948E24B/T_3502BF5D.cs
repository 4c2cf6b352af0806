using System.Collections.Generic;

namespace _1C948E24B
{
	/// <summary>
	/// Data object of PBL class id 334 (ContentData.EpisodeData in the data description), with the members its generated fill routine T_E1035FC4.ReadEpisodeData sets.
	/// </summary>
	public class T_3502BF5D : ALRALIA.T_5F9933AE
	{
		public string nameKey { get; set; }
		public string keyArt { get; set; }
		public string prodIdXB { get; set; }
		public string prodIdPS4 { get; set; }
		public string prodIdSteam { get; set; }
		public _1C948E24B.T_224FE4D7 initialMenu { get; set; }
		public _1C948E24B.T_224FE4D7 finishedEpisodeMenu { get; set; }
		public string keyArtSmall { get; set; }

		/// <summary>
		/// The key art and its small form (the episode button's) as textures, loaded by name from the
		/// resources; null when the episode names none.
		/// </summary>
		public UnityEngine.Texture keyArtTexture
		{
			get { return string.IsNullOrEmpty(keyArt) ? null : UnityEngine.Resources.Load<UnityEngine.Texture>(keyArt); }
		}

		public UnityEngine.Texture keyArtSmallTexture
		{
			get { return string.IsNullOrEmpty(keyArtSmall) ? null : UnityEngine.Resources.Load<UnityEngine.Texture>(keyArtSmall); }
		}

		/// <summary>
		/// The episode's number in the season (1 for the first), as the data gives it.
		/// </summary>
		public int episodeNumber { get; set; }

		private List<T_D81BBCF4> m_levels;
		private Dictionary<string, T_D81BBCF4> m_levelDict;

		/// <summary>
		/// The episode's scenes: its descendants of the scene type, in tree order; gathered on first
		/// use after each load.
		/// </summary>
		public List<T_D81BBCF4> levels
		{
			get
			{
				if (m_levels == null)
				{
					m_levels = new List<T_D81BBCF4>();
					GetChildrenOfTypeRecursively(m_levels);
				}
				return m_levels;
			}
		}

		/// <summary>
		/// The episode's scenes by their lower-case node name.
		/// </summary>
		public Dictionary<string, T_D81BBCF4> levelDict
		{
			get
			{
				if (m_levelDict == null)
				{
					m_levelDict = new Dictionary<string, T_D81BBCF4>();
					foreach (T_D81BBCF4 level in levels)
					{
						if (level.nodeName != null)
						{
							m_levelDict[level.nodeName.ToLower()] = level;
						}
					}
				}
				return m_levelDict;
			}
		}

		/// <summary>
		/// The store's id of the episode's content: on this platform the Steam id, as outfits give theirs.
		/// </summary>
		public string GetEpisodeProductID()
		{
			return prodIdSteam;
		}

		public override void PostLoad(UnityEngine.Transform root)
		{
			base.PostLoad(root);
			m_levels = null;
			m_levelDict = null;
		}
	}
}
