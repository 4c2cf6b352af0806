/*
 * Holds a named episode and its play state, with helpers that map between names such as "e3" and
 * episode numbers and that upgrade the obsolete unavailable state.
 */
using System;
using Newtonsoft.Json;


public class EpisodePlaythroughModel : StoryModelBase
{
	public EpisodePlaythroughModel ()
	{
		name = string.Empty;
		episodeState = eEpisodePlayState.kNotPlayed;
	}

	public EpisodePlaythroughModel(string name)
	{
		this.name = name;
		episodeState = eEpisodePlayState.kNotPlayed;
		GenerateUniqueId();
	}

	private int? m_number = null;
	public string name { get; set; }

	public enum eEpisodePlayState
	{
		//obsolete to be used only in load and transferred to kUnavailable
		kUnavailableOLD = -1,

		kNotPlayed,
		kInProgress,
		kFinished,
		kUnavailable
	};

	public eEpisodePlayState episodeState { get; set; }

	public int GetNumber()
	{
		if (m_number != null)
		{
			return m_number.Value;
		}

		if (!string.IsNullOrEmpty(name))
		{
			int result;
			// Lowercases and strips every "e", so "E12" gives 12; unparsable names cache 0, while
			// a null or empty name returns 0 without caching.
			if (!int.TryParse(name.ToLower().Replace("e", string.Empty), out result))
			{
				m_number = 0;
				return 0;
			}

			m_number = result;
		}
		else
		{
			return 0;
		}

		return m_number.Value;
	}
    

    /// <summary>
    /// Only kUnavailableOLD (-1) is remapped, to kUnavailable; any other state passes through
    /// unchanged.
    /// </summary>
    public static eEpisodePlayState TryUpgradeState(eEpisodePlayState state)
    {
        switch (state)
        {
            case eEpisodePlayState.kUnavailableOLD:
                return eEpisodePlayState.kUnavailable;
            default:
                break;
        }

        return state;
    }

	public static string GetNameFromNumber(int number)
	{
		return "e" + number.ToString();
	}
}
