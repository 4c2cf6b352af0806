namespace ALRALIA
{
	/// <summary>
	/// Data object of PBL class id 165, with the members its generated fill routine T_E1035FC4._11AE159 sets.
	/// </summary>
	public class T_9C3E8EFE : ALRALIA.T_1E7C15EA
	{
		public T_D6554573 conditional { get; set; }
		public bool active { get; set; }

		/// <summary>
		/// The branch itself does nothing: LazyTraversal tests the conditional and walks the children
		/// of the passing branch.
		/// </summary>
		public override bool Trigger()
		{
			return true;
		}

		public override bool IsComplete()
		{
			return true;
		}
	}
}
