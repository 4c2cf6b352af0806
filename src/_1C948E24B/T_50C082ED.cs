/*
 * Record on the ALRALIA.T_5F9933AE base that holds a key, art and bundle names, a variable value,
 * a DLC flag and product IDs for each platform.
 */
namespace _1C948E24B
{
	public class T_50C082ED : ALRALIA.T_5F9933AE
	{
		public string nameKey
		{
			get;
			set;
		}
		public string keyArt
		{
			get;
			set;
		}
		public int variableValue
		{
			get;
			set;
		}
		public string bundleName
		{
			get;
			set;
		}
		public string optionalVarName
		{
			get;
			set;
		}
		public bool dlc
		{
			get;
			set;
		}
		public string prodIdXB
		{
			get;
			set;
		}
		public string prodIdPS4
		{
			get;
			set;
		}
		public string prodIdSteam
		{
			get;
			set;
		}

		public T_50C082ED()
		{
		}

		#region Instance methods
		/// <summary>
		/// Returns only the Steam ID; the Xbox and PS4 fields are not read here.
		/// </summary>
		public string GetOutfitProductID()
		{
			return this.prodIdSteam;
		}
		#endregion
	}
}
