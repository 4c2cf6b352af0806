/*
 * Holds a save header made of the current episode and scene labels, cached episode play states and
 * the save date. WriteToBuffer refreshes the unique id and the date. When stateModel is set, it
 * also refreshes the labels and states from stateModel, then emits ASCII JSON. ReadFromBuffer
 * sends data accepted by T_D5BEB1FC.ValidatePBLData through T_E1035FC4 and parses anything else as
 * ASCII JSON, upgrading the episode states it reads. HasCurrentEpisodeBeenCompleted answers only
 * from the cached states.
 */
using BRAROTOR;
using GALROLIA3;
using GALVALOR;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public class GameDataSave : T_78CE2E9C
{
	/// <summary>
	/// Matches identifiers containing Episode, then at least one character, then End, such as
	/// Episode1End; a checkpoint that matches is saved with the ready-to-start marker instead of
	/// its episode and scene.
	/// </summary>
	static Regex loadingEpisodeRegEx = new Regex(@"Episode.+End");

	public GameStateModel stateModel;

	public string currentEpisode { get; set; }
	public string currentScene { get; set; }
	public List<EpisodePlaythroughModel.eEpisodePlayState> cachedEpisodes { get; set; }
	public int[] saveDate { get; set; }

	/// <summary>
	/// 5 × 1024 × 1024 = 5,242,880 bytes.
	/// </summary>
	public static int c_saveDataMaxSize = 5 * 1024 * 1024;

	public GameDataSave()
	{
	}

	public void SetSaveDateToNow()
	{
		// Stored as day, month, year; both date-string methods below index the array in that
		// order.
		saveDate = new int[3];
		saveDate[0] = DateTime.Now.Day;
		saveDate[1] = DateTime.Now.Month;
		saveDate[2] = DateTime.Now.Year;
	}

	public string GetDateStringDayFirst()
	{
		if (saveDate != null && saveDate.Length >= 3)
			return string.Format("{0} / {1} / {2}", saveDate[0], saveDate[1], saveDate[2]);	// day / month / year
		else
			return "!!INVALID DATE SAVED!!";
	}

	public string GetDateStringMonthFirst()
	{
		if (saveDate != null && saveDate.Length >= 3)
			return string.Format("{0} / {1} / {2}", saveDate[1], saveDate[0], saveDate[2]);	// month / day / year
		else
			return "!!INVALID DATE SAVED!!";
	}

	public byte[] WriteToBuffer()
	{
		byte[] bytes;

		this.GenerateUniqueId();
		this.SetSaveDateToNow();

		if (this.stateModel != null)
		{
			List<EpisodePlaythroughModel> episodes = new List<EpisodePlaythroughModel>();
			this.stateModel.GetEpisodeListCopy(ref episodes);

			if (cachedEpisodes == null)
				cachedEpisodes = new List<EpisodePlaythroughModel.eEpisodePlayState>();

			for (int idx = 0; idx < episodes.Count; ++idx)
				cachedEpisodes.Insert(idx, episodes[idx].episodeState);

			if (this.stateModel.HasCurrentCheckpoint())
			{
				if (loadingEpisodeRegEx.IsMatch(this.stateModel.currentCheckpoint.stateCheckpoint.pointIdentifier))
				{
					this.currentEpisode = "GLOBAL_CODE_READYTOSTARTEPISODE";
					this.currentScene = "GLOBAL_CODE_READYTOSTARTEPISODE";
				}
				else
				{
					this.currentEpisode = this.stateModel.GetCurrentCheckpointEpisode();
					this.currentScene = this.stateModel.GetCurrentCheckpointScene();
				}
			}
			else
			{
				// With no checkpoint, the first finished episode found sets the ready-to-start
				// marker and stops the scan; otherwise a marker is set only at the last index.
				// With three unfinished episodes, indices 0 and 1 change nothing and index 2 sets
				// just-started. If episode 1 is finished, index 1 sets ready-to-start and breaks.
				if (episodes != null && episodes.Count > 0)
				{
					for (int episodeIndex = 0; episodeIndex < episodes.Count; ++episodeIndex)
					{
						if (episodes[episodeIndex].episodeState == EpisodePlaythroughModel.eEpisodePlayState.kFinished)
						{
							this.currentEpisode = "GLOBAL_CODE_READYTOSTARTEPISODE";
							this.currentScene = "GLOBAL_CODE_READYTOSTARTEPISODE";
							break;
						}
						else if (episodeIndex >= (episodes.Count - 1))	//last episode and no "beaten" episodes
						{
							this.currentEpisode = "GLOBAL_CODE_SAVEJUSTSTARTED";
							this.currentScene = "GLOBAL_CODE_SAVEJUSTSTARTED";
						}
					}
				}
				else
				{
					this.currentEpisode = "GLOBAL_CODE_SAVEJUSTSTARTED";
					this.currentScene = "GLOBAL_CODE_SAVEJUSTSTARTED";
				}
			}
		}

		// Runs after the fields above are refreshed, so the JSON carries the new id, date, labels
		// and states.
		string json = T_637DB83B.SerializeObject(this, T_30B8C6F6.eSerializeFormat.kStreamlined);
		// The JSON escapes every non-ASCII character, so ASCII encoding loses nothing.
		bytes = System.Text.Encoding.ASCII.GetBytes(json);

		return bytes;
	}

	public static GameDataSave ReadFromBuffer(byte[] buffer)
	{
		if (buffer == null)
			T_EF48DC26.ErrorMsg("GameDataSave.ReadFromBuffer: Could not read, passed buffer is null.");

		GameDataSave gds = null;

		// ValidatePBLData picks the format; any buffer it rejects is decoded as ASCII JSON.
		if (T_D5BEB1FC.ValidatePBLData(buffer))
		{
			gds = T_E1035FC4.DeserializeFromBytes(buffer) as GameDataSave;
		}
		else
		{
			// get characters
			try
			{
				char[] decChars = new char[buffer.Length + 1];
				int decChars_size = ASCIIEncoding.ASCII.GetChars(buffer, 0, buffer.Length, decChars, 0);

				gds = T_637DB83B.DeserializeJsonObject<GameDataSave>(new string (decChars));
				
				// Each loaded state is replaced in place by the result of TryUpgradeState.
				if (gds != null && gds.cachedEpisodes != null)
				{
					for (int saveIdx = 0; saveIdx < gds.cachedEpisodes.Count; ++saveIdx)
						gds.cachedEpisodes[saveIdx] = EpisodePlaythroughModel.TryUpgradeState(gds.cachedEpisodes[saveIdx]);
				}

				// A null parse result is reported together with the full decoded text, and an
				// exception is reported by the catch below; in both cases null is returned.
				if (gds == null)
					T_EF48DC26.ErrorMsg("GameDataSave: Bad JSON Header data: \n" + new string (decChars));
			}
			catch (System.Exception e)
			{
				T_EF48DC26.ErrorMsg("GameDataSave: Could not Deserialize Header: ");
				T_EF48DC26.ErrorMsg(e.Message);
			}
		}

		return gds;
	}

	public bool HasCurrentEpisodeBeenCompleted()
	{
		// Maps E1 to E4 onto indices 0 to 3 of cachedEpisodes; any other label, including the
		// GLOBAL_CODE markers, returns false, as does a list too short for the index.
		switch (this.currentEpisode)
		{
			case "E1":
				if (this.cachedEpisodes != null && this.cachedEpisodes.Count > 0 && this.cachedEpisodes[0] == EpisodePlaythroughModel.eEpisodePlayState.kFinished)
					return true;

				break;
			case "E2":
				if (this.cachedEpisodes != null && this.cachedEpisodes.Count > 1 && this.cachedEpisodes[1] == EpisodePlaythroughModel.eEpisodePlayState.kFinished)
					return true;

				break;
			case "E3":
				if (this.cachedEpisodes != null && this.cachedEpisodes.Count > 2 && this.cachedEpisodes[2] == EpisodePlaythroughModel.eEpisodePlayState.kFinished)
					return true;

				break;
			case "E4":
				if (this.cachedEpisodes != null && this.cachedEpisodes.Count > 3 && this.cachedEpisodes[3] == EpisodePlaythroughModel.eEpisodePlayState.kFinished)
					return true;

				break;
		}

		return false;
	}
}
