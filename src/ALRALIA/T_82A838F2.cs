using UnityEngine;

namespace ALRALIA
{
	/// <summary>
	/// Describes any audio played as part of a dialog event.
	/// </summary>
	public class T_82A838F2 : T_8074424F
	{
		public T_82A838F2()
		{
			// by default we just use the node name
			// the single use case for this would be providing a key string that makes it so multiple dialog can use the
			// same audio file name but a differernt key string to get localized text.
		}

		private string m_localizationTextKey;
		/// <summary>
		/// Falls back to nodeName when the key is null or empty. This lets several dialog entries
		/// share one audio file while each resolves its own localized text.
		/// </summary>
		public string localizationTextKey {
			get {
				if (string.IsNullOrEmpty(m_localizationTextKey))
					return nodeName;
				return m_localizationTextKey;
			} set {
				m_localizationTextKey = value;
			}
		}
		
		/// <summary>
		/// Localized text version of the dialog.
		/// </summary>
		public string dialogText { get; set; }
	}
}
