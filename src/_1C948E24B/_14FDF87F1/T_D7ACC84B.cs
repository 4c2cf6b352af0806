namespace _1C948E24B._14FDF87F1
{
	/// <summary>
	/// Data object of PBL class id 339 (ContentData.Nodes.VideoNode in the data description), with the members its generated fill routine T_E1035FC4.ReadVideoNode sets.
	/// </summary>
	public class T_D7ACC84B : BRAROTOR._165972D5F.T_F21F6473
	{
		public string videoFile { get; set; }
		public bool canSkip { get; set; }

		/// <summary>No code plays the video from the node: it is left at once, by its connections.</summary>
		public override bool ShouldExit()
		{
			return true;
		}

		protected override void _191A4D8E6()
		{
		}
	}
}
