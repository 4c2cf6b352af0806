using System.Collections.Generic;

namespace _1C948E24B
{
	/// <summary>
	/// Data object of PBL class id 335 (ContentData.GalleryItemData in the data description), with the members its generated fill routine T_E1035FC4.ReadGalleryItemData sets.
	/// </summary>
	public class T_D81BBCF4 : ALRALIA.T_5F9933AE
	{
		public string nameKey { get; set; }
		public string keyArt { get; set; }
		public string descriptionKey { get; set; }

		/// <summary>
		/// The level this scene loads: its bundles or its prototype project.
		/// </summary>
		public LoadLevel loadLevel { get; set; }

		/// <summary>
		/// The game variables of the graffiti spots in this scene (by node name); checkpoints keep
		/// their values out of the saved state.
		/// </summary>
		public List<BRAROTOR.HierarchicalDataObject> graffitis { get; set; } = new List<BRAROTOR.HierarchicalDataObject>();

		/// <summary>
		/// The choices this scene records for analytics when it is finished: each one whose condition
		/// holds and that the player has not made adds its variable to the major or minor choices.
		/// </summary>
		public List<T_AFB8A2FB> analyticFallbackObjects { get; set; } = new List<T_AFB8A2FB>();

		/// <summary>
		/// The scene's key art as a texture, loaded by name from the resources; null when it names none.
		/// </summary>
		public UnityEngine.Texture keyArtTexture
		{
			get { return string.IsNullOrEmpty(keyArt) ? null : UnityEngine.Resources.Load<UnityEngine.Texture>(keyArt); }
		}

		/// <summary>
		/// How many of the scene's graffiti spots are done: a spot's game variable holds the chosen
		/// graffiti and is 0 until one is placed (or after it is reset).
		/// </summary>
		public int NumCompletedGraffiti()
		{
			GameStateModel model = GameManager.Instance.m_gameStateManager.GetCurrentModel();
			int count = 0;
			for (int i = 0; i < graffitis.Count; i++)
			{
				if (model != null && model.GetVal(graffitis[i].nodeName) > 0)
				{
					count++;
				}
			}
			return count;
		}
	}
}
