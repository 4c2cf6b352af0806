/*
 * Drives a playlist editor made of two parts: pooled song items drawn from the game data, and a
 * separate ordered playlist that the player builds by adding, reordering and removing items. The
 * first Init call creates the pool. Later calls rebuild the songs for the reached episode when
 * needed and reload the stored playlist. Setup calls Init, then resets the layout and scroll
 * state. RefreshSongList lists playlist items first and the remaining songs after them. While a
 * song is being moved, Update turns vertical input into moves with a repeat delay. The playlist is
 * stored as comma-separated node names under one key and saved on disable once initialized.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class T_B8E82201 : MonoBehaviour
{
    /// <summary>
    /// Indices into the options bar's buttons; SetOptions and SongHighlighted index
    /// m_options.m_buttons by these values, so the values must match that array's order.
    /// </summary>
    public enum ePlaylistOptions
    {
        kAdd = 0,
        kSelect = 1,
        kDone = 2,
        kRemove = 3,
        kStart = 4,
        kBack = 5,
    };

    public T_51AF6A60                m_buttons;
    public T_56ACC4BC      m_song;
    public UITable                m_table;
    public T_1FBA79F9               m_options;
    public UIScrollView            m_scrollView;
    public T_2433FC36            m_window;
    public T_16F32CBD          m_arrowUp;
    public T_16F32CBD        m_arrowDown;
    private bool                     m_initialized;
    private T_6324229                m_songPool;

    public T_56ACC4BC SelectedSong
    {
        get { return m_selectedSong; }
    }

    public List<T_56ACC4BC> Playlist
    {
        get { return m_playlist; }
    }

    /// <summary>
    /// Song items currently taken from the pool for the current sheet, in game-data order.
    /// </summary>
    private List<T_56ACC4BC> m_songs = new List<T_56ACC4BC>();
    /// <summary>
    /// Ordered subset of m_songs that forms the playlist; SavePlaylist writes it in this order.
    /// </summary>
    private List<T_56ACC4BC> m_playlist = new List<T_56ACC4BC>();
    /// <summary>
    /// Local y of the scroll view, captured in Setup; SongHighlighted measures row positions from
    /// it.
    /// </summary>
    private float                    m_scrollStartY;
    /// <summary>
    /// Song being moved. While it is non-null, the button menu is disabled and up/down input
    /// reorders the playlist instead of navigating.
    /// </summary>
    private T_56ACC4BC        m_selectedSong;
    private T_3A129DE7         m_repeatTimer = new T_3A129DE7();
    /// <summary>
    /// Pan step for the arrow buttons; OnPan scales it by 2.5, so one step pans 0.1 in y.
    /// </summary>
    private static Vector2              s_scrollStep  = new Vector2(0f, 0.04f);
    private const int                   kPoolSize  = 10;
    private const int                   kVisibleSongs  = 8;
    private int                      m_currentEpisode;  // Current playlist progression
    private string                   m_sheetName  = string.Empty; // Current playlist sheetname
    private const float                 kAxisThreshold  = 0.1f;
    private const float                 kRepeatDelay  = 0.5f;
    private const float                 kScrollSpeed  = 2.5f;
    /// <summary>
    /// Row height; SongHighlighted uses the same 57 directly.
    /// </summary>
    private const float                 kSongHeight  = 57f;
    private const string                kPlaylistKey = "ZenPlaylist";

    public void Init()
    {
        // The first call only builds the pool (the template item plus ten more) and wires the
        // arrow hold callbacks; the song list and playlist are filled on later calls.
        if (!this.m_initialized)
        {
            this.m_songPool = new T_6324229(this.m_song.gameObject, this.m_song.transform.parent, kPoolSize);
            this.m_songPool.Add(this.m_song.m_poolObject);
            this.m_song.gameObject.SetActive(false);
            this.m_songPool.AddObjects(kPoolSize);
            this.m_repeatTimer.Init(0.5f);
            this.m_arrowUp.m_holdCallback   = this.ScrollUpPressed;
            this.m_arrowDown.m_holdCallback = this.ScrollDownPressed;
            this.m_initialized                  = true;
        }
        else
        {
            int episodeNumber = GetCurrentEpisode();
            // Songs are rebuilt only when none are listed yet or the reached episode has changed
            // since the last build.
            if (m_songs.Count == 0 || episodeNumber != m_currentEpisode)
            {
                m_currentEpisode = episodeNumber;
                UpdateSongObjects(m_currentEpisode);
                // Falls back one episode at a time while the sheet yields no songs, stopping at
                // episode 1; for example, reaching episode 3 with no songs tries 2, then 1, while
                // m_currentEpisode stays 3.
                while (m_songs.Count == 0 && episodeNumber > 1)
                {
                    --episodeNumber;
                    UpdateSongObjects(episodeNumber);
                }
                m_arrowUp.gameObject.SetActive(false);
                // The down arrow shows only when there are more than kVisibleSongs (8) songs.
                m_arrowDown.gameObject.SetActive(m_songs.Count > kVisibleSongs);
            }
            // The playlist is reloaded from storage on every later Init, and any leftover moving
            // selection is dropped with an instant deselect and unhighlight.
            LoadPlaylist();
            if (this.m_selectedSong != null)
            {
                this.m_selectedSong.Select(false, true);
                this.m_selectedSong.Highlight(false, true);
                this.m_selectedSong = null;
            }
            this.m_repeatTimer.Reset();
            this.m_buttons.enabled = true;
        }
    }

    public void UpdateSongObjects(int episode)
    {
        UpdateSheetName(episode);
        this.ClearSongObjects();
        var songList = T_A6E913D1.Instance.m_gameDataManager.songs;
        for (int i = 0; i < songList.Count; ++i)
        {
            // Adds a pool item for each song whose sheet matches m_sheetName and that is not
            // already listed; the item is given the song's index in the game-data list.
            if (IsInCurrentSheet(songList[i]) && !IsSongListed(songList[i]))
            {
                T_56ACC4BC songItem = this.m_songPool.GetObject(true).GetComponent<T_56ACC4BC>();
                songItem.Setup(i, T_A6E913D1.Instance.m_gameDataManager.songs[i]);
                songItem.transform.localRotation = Quaternion.identity;
                songItem.transform.localScale    = Vector3.one;
                this.m_songs.Add(songItem);
                this.m_buttons.AddButton(songItem);

            }
        }
    }

    private bool IsSongListed(_1C948E24B.BacktalkCue song)
    {
        for (int i = 0; i < this.m_songs.Count; ++i)
        {
            if (this.m_songs[i] == null)
                continue;

            // Songs are compared by reference to the data record.
            if (this.m_songs[i].Song == song)
            {
                return true;
            }
        }
        return false;
    }

    private bool IsInCurrentSheet(_1C948E24B.BacktalkCue song)
    {
        return song.sheetName == m_sheetName;
    }

    public void Setup()
    {
        // When this is the first Init call, only the pool is built, and no songs are listed yet.
        this.Init();
        this.gameObject.SetActive(true);
        this.RefreshSongList();
        this.m_scrollView.ResetPosition();
        this.m_arrowUp.gameObject.SetActive(false);
        // Captured after ResetPosition, so later offsets in SongHighlighted are relative to the
        // top of the list.
        this.m_scrollStartY = this.m_scrollView.transform.localPosition.y;
        this.m_buttons.ResetMenu();
    }

    public void Update()
    {
        this.m_repeatTimer.Update(Time.deltaTime);
        if (this.m_window.AcceptingInput)
        {
            if (this.m_selectedSong != null)
            {
                // Up must be above +0.1 and down below -0.1. A move fires at once when the timer
                // is idle, then again each time the 0.5 s delay elapses while held, and releasing
                // resets the timer.
                if ((double)T_A6E913D1.Instance.m_inputManager.GetAxisAndKeyValue(eGameInput.kMenuNavigateUp) > (double)T_B8E82201.kAxisThreshold)
                {
                    if (this.m_repeatTimer.IsElapsed || !this.m_repeatTimer.Running)
                    {
                        this.MoveUpPressed();
                        this.m_repeatTimer.Restart();
                    }
                }
                else if ((double)T_A6E913D1.Instance.m_inputManager.GetAxisAndKeyValue(eGameInput.kMenuNavigateDown, -1f, -1f, -1f) < -(double)T_B8E82201.kAxisThreshold)
                {
                    if (this.m_repeatTimer.IsElapsed || !this.m_repeatTimer.Running)
                    {
                        this.MoveDownPressed();
                        this.m_repeatTimer.Restart();
                    }
                }
                else
                {
                    this.m_repeatTimer.Reset();
                }
            }
            else if (T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kMenuSelect) == eInputState.kDown && this.m_buttons.SelectedButton != null)
            {
                this.SongClicked(this.m_buttons.SelectedButton as T_56ACC4BC);
            }
        }
        else
        {
            this.m_repeatTimer.Reset();
        }
    }

    public void SongHighlighted(T_56ACC4BC song, bool highlighted, bool fromPointer)
    {
        // Chooses the visible options. Moving a song shows Done and Remove. Highlighting a
        // playlist song shows Select and Remove. Another selected button shows Add. Start shows
        // whenever the playlist is non-empty, except while moving.
        if (this.m_selectedSong != null)
        {
            this.m_options.m_buttons[(int)ePlaylistOptions.kRemove].m_hideOnPC = false;
            this.SetOptions(false, false, true, true, false);
        }
        else if (highlighted && this.m_playlist.Contains(song))
        {
            m_options.m_buttons[(int)ePlaylistOptions.kRemove].m_hideOnPC = true;
            this.SetOptions(false, true, false, true, this.m_playlist.Count > 0);
        }
        else if (this.m_buttons.SelectedButton != null)
        {
            this.SetOptions(true, false, false, false, this.m_playlist.Count > 0);
        }
        else
        {
            this.SetOptions(false, false, false, false, this.m_playlist.Count > 0);
        }

        if (highlighted && !fromPointer)
        {
            // Scrolls only for non-pointer highlights, to bring the row into view. Row top is
            // index*57 plus the start y, and the bottom is one row further. For example, index 3
            // with start 0 spans 171 to 228, so a view whose y plus panel height is 200 moves by
            // 28.
            int index = this.m_buttons.m_buttons.IndexOf(song);
            float num = index * 57f + this.m_scrollStartY;
            float num2 = (index + 1) * 57f + this.m_scrollStartY;
            if (num < this.m_scrollView.transform.localPosition.y)
            {
                Vector2 offset = Vector2.zero;
                offset.y = num - this.m_scrollView.transform.localPosition.y;
                this.m_scrollView.MoveRelative(offset);
                this.m_scrollView.RestrictWithinBounds(true);
                // When scrolling toward the top, the up arrow hides only at index 0; when
                // scrolling toward the end, the down arrow hides only at the last button.
                this.m_arrowUp.gameObject.SetActive(index > 0);
                this.m_arrowDown.gameObject.SetActive(true);
            }
            else if (num2 > this.m_scrollView.transform.localPosition.y + this.m_scrollView.panel.height)
            {
                Vector2 offset = Vector2.zero;
                offset.y = num2 - (this.m_scrollView.transform.localPosition.y + this.m_scrollView.panel.height);
                this.m_scrollView.MoveRelative(offset);
                m_scrollView.RestrictWithinBounds(true);
                this.m_arrowUp.gameObject.SetActive(true);
                this.m_arrowDown.gameObject.SetActive(index < this.m_buttons.m_buttons.Count - 1);
            }
        }
    }

    public int GetCurrentEpisode()
    {
        // Returns the highest episode number whose state is not unavailable, or 1 when the data is
        // not loaded or no episode qualifies.
        int episode = 1;
        // Verify that the episodes have loaded before iterating over them.
        if (!(T_A6E913D1.Instance == null || T_A6E913D1.Instance.m_gameDataManager == null || T_A6E913D1.Instance.m_gameDataManager.episodes == null))
        {
            for (int i = 0; i < T_A6E913D1.Instance.m_gameDataManager.episodes.Count; ++i)
            {
                var nodeName = T_A6E913D1.Instance.m_gameDataManager.episodes[i].nodeName;
                EpisodePlaythroughModel.eEpisodePlayState state = T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetEpisodeStateByName(nodeName);
                if (state != EpisodePlaythroughModel.eEpisodePlayState.kUnavailable && episode < T_A6E913D1.Instance.m_gameDataManager.episodes[i].episodeNumber)
                {
                    episode = T_A6E913D1.Instance.m_gameDataManager.episodes[i].episodeNumber;
                }
            }
        }
        return episode;
    }

    public void UpdateSheetName(int episode)
    {
        // Sets the sheet name that IsInCurrentSheet compares against when filtering songs.
        m_sheetName = "E1Mixtape";
    }

    public void SetOptions(bool add, bool select, bool done, bool remove, bool start)
    {
        this.m_options.SetVisible((int)ePlaylistOptions.kAdd, add);
        this.m_options.SetVisible((int)ePlaylistOptions.kSelect, select);
        this.m_options.SetVisible((int)ePlaylistOptions.kDone, done);
        this.m_options.SetVisible((int)ePlaylistOptions.kRemove, remove);
        this.m_options.SetVisible((int)ePlaylistOptions.kStart, start, true);
    }

    public void SongClicked(T_56ACC4BC song)
    {
        // While moving, clicking the moved song ends the move and clicking any other song does
        // nothing; otherwise a playlist song is selected for moving and any other song is added.
        if (this.m_selectedSong != null)
        {
            if (this.m_selectedSong == song)
            {
                this.DonePressed();
            }
        }
        else if (this.m_playlist.Contains(song))
        {
            this.SelectPressed();
        }
        else
        {
            this.AddPressed();
        }
    }

    public void AddPressed()
    {
        // Appends the highlighted song, rebuilds the buttons so it moves into the playlist
        // section, then reselects it and enters move mode at once.
        this.m_selectedSong = this.m_buttons.SelectedButton as T_56ACC4BC;
        this.m_playlist.Add(this.m_selectedSong);
        this.RefreshSongList();
        this.m_buttons.SelectedButton = this.m_selectedSong;
        this.m_selectedSong.Added();
        this.SelectSelected();
    }

    public void SelectPressed()
    {
        m_selectedSong = this.m_buttons.SelectedButton as T_56ACC4BC;
        this.SelectSelected();
    }

    public void SelectSelected()
    {
        this.m_selectedSong.Select(true, false);
        // The menu is disabled so that vertical input reaches MoveUpPressed and MoveDownPressed in
        // Update instead of navigating.
        this.m_buttons.enabled = false;
        this.SongHighlighted(this.m_selectedSong, true, false);
        this.RefreshNumbers();
    }

    public void MoveUpPressed()
    {
        // Moves stop at the ends: index 0 cannot go up and the last index cannot go down.
        int num = this.m_playlist.IndexOf(this.m_selectedSong) - 1;
        if (num < 0)
            return;
        this.MoveSelected(num);
    }

    public void MoveDownPressed()
    {
        int num = this.m_playlist.IndexOf(this.m_selectedSong) + 1;
        if (num >= this.m_playlist.Count)
            return;
        this.MoveSelected(num);
    }

    public void MoveSelected(int index)
    {
        // Removes the moved song and reinserts it at the target index; for example, moving C from
        // 2 to 1 in [A,B,C] gives [A,C,B]. The buttons are reordered the same way so navigation
        // order matches.
        this.m_playlist[index].NumberUpdate(index + 1);
        this.m_playlist.Remove(this.m_selectedSong);
        this.m_playlist.Insert(index, this.m_selectedSong);
        this.m_buttons.RemoveButton(this.m_selectedSong);
        this.m_buttons.AddButton(this.m_selectedSong, index);
        this.m_buttons.SelectedButton = this.m_selectedSong;
        this.RefreshNumbers();
    }

    public void DonePressed()
    {
        // Leaves move mode, re-enables the menu with the same song selected, and reruns the
        // highlight so the options match the new state.
        T_56ACC4BC previous = this.m_selectedSong;
        this.m_selectedSong.Select(false, false);
        this.m_buttons.enabled = true;
        this.m_buttons.SelectedButton = this.m_selectedSong;
        this.m_selectedSong = null;
        this.SongHighlighted(previous, true, false);
    }

    public void RemovePressed()
    {
        // A song being moved first leaves move mode, so the removal applies to the menu's selected
        // button.
        if (this.m_selectedSong != null)
        {
            this.DonePressed();
        }
        T_56ACC4BC song = this.m_buttons.SelectedButton as T_56ACC4BC;
        // After removal, the refresh moves the song into the section of songs not in the playlist.
        this.m_playlist.Remove(song);
        this.RefreshSongList();
        this.m_buttons.SelectedButton = song;
        song.Removed();
    }

    public void ScrollUpPressed(T_16F32CBD button)
    {
        this.OnPan(this.gameObject, T_B8E82201.s_scrollStep);
    }

    public void ScrollDownPressed(T_16F32CBD button)
    {
        this.OnPan(this.gameObject, -T_B8E82201.s_scrollStep);
    }

    public void OnPan(GameObject sender, Vector2 delta)
    {
        // Pans by the scaled delta, then shows each arrow only while the view can still move in
        // that direction.
        this.m_scrollView.OnPan(delta * 2.5f);
        this.m_arrowUp.gameObject.SetActive(this.m_scrollView.shouldMoveUp);
        this.m_arrowDown.gameObject.SetActive(this.m_scrollView.shouldMoveDown);
    }

    public void RefreshSongList()
    {
        // Playlist items come first, numbered from 0 and named SelectedSongNNN; the remaining
        // songs follow with number -1 and are named by their index in m_songs, so index 7 gives
        // Song007.
        this.m_buttons.ClearButtons();
        for (int i = 0; i < this.m_playlist.Count; ++i)
        {
            this.m_playlist[i].NumberUpdate(i);
            this.m_buttons.AddButton(this.m_playlist[i]);
            this.m_playlist[i].gameObject.name = "SelectedSong" + i.ToString("000");
        }
        for (int j = 0; j < this.m_songs.Count; ++j)
        {
            if (!this.m_playlist.Contains(this.m_songs[j]))
            {
                this.m_songs[j].NumberUpdate(-1);
                this.m_buttons.AddButton(this.m_songs[j]);
                this.m_songs[j].gameObject.name = "Song" + j.ToString("000");
            }
        }
        this.m_table.Reposition();
    }

    public void RefreshNumbers()
    {
        // Renumbers the playlist items without changing the button order.
        for (int i = 0; i < this.m_playlist.Count; ++i)
        {
            this.m_playlist[i].NumberUpdate(i);
            this.m_playlist[i].gameObject.name = "SelectedSong" + i.ToString("000");
        }
        this.m_table.Reposition();
    }

    public void SavePlaylist()
    {
        // Joins node names with commas and trims the trailing comma, so three songs give "a,b,c",
        // then saves the store.
        string playlist = string.Empty;
        for (int i = 0; i < m_playlist.Count; ++i) {
            playlist += m_playlist[i].Song.nodeName + ",";
        }
        playlist = playlist.TrimEnd(',');
        T_4374D5FF.WriteString(kPlaylistKey, playlist);
        T_4374D5FF.Save();
    }

    public void LoadPlaylist()
    {
        // Clears the playlist and marks every song removed, then re-adds songs whose node names
        // match, in stored order. Names with no listed song are skipped, and each item is added at
        // most once.
        string list = T_4374D5FF.ReadString(kPlaylistKey, string.Empty);
        string[] playlist = list.Split(',');
        m_playlist.Clear();
        for (int i = 0; i < this.m_songs.Count; ++i)
        {
            this.m_songs[i].Removed();
        }
        if (playlist.Length > 0)
        {
            for (int i = 0; i < playlist.Length; ++i)
            {
                for (int j = 0; j < m_songs.Count; ++j)
                {
                    if (m_songs[j].Song != null && m_songs[j].Song.nodeName.Equals(playlist[i]))
                    {
                        try
                        {
                            if (!m_playlist.Contains(m_songs[j]))
                            {
                                m_playlist.Add(m_songs[j]);
                                m_songs[j].Added();
                                break;
                            }
                        }
                        catch (IndexOutOfRangeException e)
                        {
                            e.ToString();
                            break;
                        }

                    }
                }
            }
            RefreshSongList();
        }
        else
        {
            SelectAll();
        }
    }

    public void SelectAll()
    {
        // Appends every listed song in data order and marks it added.
        for (int i = 0; i < m_songs.Count; ++i)
        {
            this.m_playlist.Add(m_songs[i]);
            this.m_songs[i].Added();
        }
        RefreshSongList();
    }

    public void ClearPlaylist()
    {
        // Marks each playlist song removed before emptying the list, then rebuilds so that every
        // song shows as not in the playlist.
        for (int i = 0; i < m_playlist.Count; ++i)
        {
            m_playlist[i].Removed();
        }
        m_playlist.Clear();
        RefreshSongList();
    }

    public void ClearSongObjects()
    {
        // Returns all pooled items and empties the song and button lists; m_playlist keeps its
        // items until LoadPlaylist clears it.
        this.m_songPool.ReleaseAllObjects();
        this.m_songs.Clear();
        this.m_buttons.ClearButtons();
    }

    public void UpdateAcceptingInput(bool accepting)
    {
        this.m_buttons.UpdateAcceptingInput(accepting);
    }

    public void SetControlType()
    {

    }

    public void OnDisable()
    {
        // Saves only after Init has built the pool, so disabling before first use does not
        // overwrite the stored playlist.
        if (this.m_initialized)
        {
            this.SavePlaylist();
        }
    }
}
