namespace ALRALIA
{
	/// <summary>
	/// Data object of PBL class id 193 (PrototyperData.FaceAnimationEvent in the data description), with the members its generated fill routine T_E1035FC4.ReadFaceAnimationEvent sets.
	/// A voiced dialog line of a sequence: when the timeline reaches it, its cue plays (Cue_Name in
	/// Sheet_Name, else the clip's name) and, with UseSubtitles, the clip's text shows in the
	/// subtitle window for as long as the voice plays; in a backtalk the meter is paced by the line.
	/// </summary>
	public class T_6C80F463 : ALRALIA.T_F4836FF5
	{
		public float strength { get; set; }
		public string Sheet_Name { get; set; }
		public string Cue_Name { get; set; }
		public float FeatherSetOffset { get; set; }
		public bool InterpolateFrames { get; set; }
		public float speechOffsetDelay { get; set; }
		public ALRALIA.T_8074424F wav { get; set; }
		public bool UseSubtitles { get; set; }

		public override void Started()
		{
			base.Started();
			if (wav == null)
			{
				return;
			}
			T_E8819104.CriPlayParams param = T_E8819104.CriPlayParams.DefaultPerams();
			param.ClipName = string.IsNullOrEmpty(Cue_Name) ? wav.nodeName : Cue_Name;
			param.cueSheet = Sheet_Name;
			m_tokenID = T_E8819104.Singleton.PlaySound(param, ref m_token, m_tokenID);
			if (m_token != null && UseSubtitles)
			{
				T_A6E913D1.Instance.m_dawnUI.SetDialog(this, m_tokenID);
			}
			T_A6E913D1.Instance.m_backtalkManager.SetStepAmount(this);
		}
	}
}
