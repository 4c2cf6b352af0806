namespace ALRALIA
{
	/// <summary>
	/// Data object of PBL class id 181 (PrototyperData.MessageObject in the data description), with the members its generated fill routine T_E1035FC4.ReadMessageObject sets.
	/// </summary>
	public class T_200B34A4 : ALRALIA.T_1E7C15EA
	{
		public string sender { get; set; }
		public string content { get; set; }

		/// <summary>The contact entry the message belongs to.</summary>
		public T_BFD9C065 SMSParent
		{
			get { return GetAncestorOfType<T_BFD9C065>(); }
		}

		/// <summary>Adds the message to the phone tab, when one is showing.</summary>
		public override bool Trigger()
		{
			T_6BD5080F phoneTab = UnityEngine.Object.FindObjectOfType<T_6BD5080F>();
			if (phoneTab != null)
			{
				phoneTab.AddMessage(this);
			}
			return true;
		}

		public override bool IsComplete()
		{
			return true;
		}
	}
}
