/*
 * Shows subtitles for voice clips while they play, and keeps them in step with the voice. Each
 * request goes into three parallel queues of clip, playback token and voice id. Update drops one
 * finished voice per frame, and NextSubtitle then shows the next entry that is still playing, or
 * clears the label and closes the window when none is left. Text wider than two label widths is
 * split into lines. Each line gets an end time in proportion to its characters' share of the clip
 * duration, and Update moves to the next line by the voice's playback time. A non-empty forced
 * subtitle stops all of this, and the static settings push their changes to the registered
 * "SubtitleWindow".
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ALRALIA;
using BRAROTOR;
using UnityEngine;

public class T_2F0DA2D9 : T_A67E7A0 {
  public UILabel m_speech;
  public UISprite m_speechBG;
  public UISprite m_skipSprite;
  public UILabel m_skipLabel;
  public GameObject m_cantSkip;
  public UIFont m_fontNormal;
  public UIFont m_fontItalic;
  /// <summary>
  /// The three queues stay index-aligned: SetupSubtitle adds to all of them together and the remove
  /// methods take out the same index from each.
  /// </summary>
  private List<T_82A838F2> _queuedClips = new List<T_82A838F2>();
  private List<T_E8819104.PlayBackToken> _queuedVoices = new List<T_E8819104.PlayBackToken>();
  private List<uint> _queuedVoiceIds = new List<uint>();
  /// <summary>
  /// These label positions are chosen in UpdateSubtitlePos, and UpdateSubtitleSize overwrites their
  /// y values.
  /// </summary>
  private Vector2 _defaultPos = new Vector2(0f, 35f);
  private Vector2 _backtalkPos = new Vector2(0f, 21f);
  private Vector2 _underDialogPos = new Vector2(0f, 9f);
  private List<string> _lines = new List<string>();
  private List<float> _lineEndTimes = new List<float>();
  private int _charsPerLine = 95;
  /// <summary>
  /// Start replaces this with the label's real width, and MeasureText restores the label to this
  /// width after it widens it.
  /// </summary>
  private int _speechWidth = 847;
  private string _forcedSubtitle = string.Empty;
  /// <summary>
  /// Holds the nodeName of each clip whose dialogText is empty, each name once.
  /// </summary>
  private List<string> _nodesMissingText = new List<string>();
  /// <summary>
  /// Matches any carriage return or line feed and is used to detect multi-line text.
  /// </summary>
  private Regex _newLineRegex = new Regex("(\n|\r|\r\n|\n\r)");
  private T_82A838F2 _currentClip;
  private T_E8819104.PlayBackToken _currentVoice;
  private uint _currentVoiceId;
  private int _lineIndex;
  private float _lineTimer;
  /// <summary>
  /// True while the label shows _lines one at a time instead of the whole text.
  /// </summary>
  private bool _isSplit;
  protected bool _isUnderDialog;
  private static eSubtitleSize s_subtitleSize;
  private static bool s_showSubtitles = true;
  private static bool s_showOverlay;
  private string _currentText;

  /// <summary>
  /// The setter acts only when the value changes. Non-empty text is shown at once and the window
  /// opens; empty text closes the window. While it is set, Update and ShowClip leave the label
  /// alone.
  /// </summary>
  public string ForceOverrideSubtitle {
    get {
      return _forcedSubtitle;
    }
    set {
      if (!_forcedSubtitle.Equals(value)) {
        _forcedSubtitle = value;
        if (!string.IsNullOrEmpty(_forcedSubtitle)) {
          m_speech.text = _forcedSubtitle;
          m_speech.textKey = _forcedSubtitle;
          UpdateSubtitlePos();
          OpenWindow(true);
        } else {
          CloseWindow();
        }
      }
    }
  }

  public bool IsUnderDialog {
    get {
      return _isUnderDialog;
    }
    set {
      _isUnderDialog = value;
      UpdateSubtitlePos();
    }
  }

  /// <summary>
  /// Each static setter stores the value, then refreshes the registered window if one exists, so
  /// the setting also applies before the window is created.
  /// </summary>
  public static bool ShowSubtitles {
    get {
      return s_showSubtitles;
    }
    set {
      s_showSubtitles = value;
      if (T_E7B3064D.Singleton != null) {
        T_2F0DA2D9 windowIfRegistered = T_E7B3064D.Singleton.GetWindow<T_2F0DA2D9>("SubtitleWindow");
        if (windowIfRegistered != null) {
          windowIfRegistered.UpdateShowSubtitles();
        }
      }
    }
  }

  public static eSubtitleSize SubtitleSize {
    get {
      return s_subtitleSize;
    }
    set {
      s_subtitleSize = value;
      if (T_E7B3064D.Singleton != null) {
        T_2F0DA2D9 windowIfRegistered = T_E7B3064D.Singleton.GetWindow<T_2F0DA2D9>("SubtitleWindow");
        if (windowIfRegistered != null) {
          windowIfRegistered.UpdateSubtitleSize();
        }
      }
    }
  }

  public static bool ShowSubtitleOverlay {
    get {
      return s_showOverlay;
    }
    set {
      s_showOverlay = value;
      if (T_E7B3064D.Singleton != null) {
        T_2F0DA2D9 windowIfRegistered = T_E7B3064D.Singleton.GetWindow<T_2F0DA2D9>("SubtitleWindow");
        if (windowIfRegistered != null) {
          windowIfRegistered.UpdateSubtitleOverlay();
        }
      }
    }
  }

  private T_6D7C1D07 BacktalkManager {
    get {
      return T_A6E913D1.Instance.m_backtalkManager;
    }
  }

  /// <summary>
  /// Both subscriptions are undone in OnDestroy. The overlay background starts hidden and
  /// RefreshSubtitleSettings may then show it.
  /// </summary>
  public override void Awake() {
    base.Awake();
    UICamera.onSchemeChange += SetControlType;
    SetControlType();
    m_speechBG.gameObject.SetActive(false);
    RefreshSubtitleSettings();
    T_A7F32A9D.RegisterLanguageChanged(OnLanguageChanged);
  }

  public override void Start() {
    base.Start();
    _speechWidth = m_speech.width;
  }

  public void OnDestroy() {
    UICamera.onSchemeChange -= SetControlType;
    T_A7F32A9D.UnregisterLanguageChanged(OnLanguageChanged);
  }

  /// <summary>
  /// Only split text needs this, since it holds resolved strings and not a localization key. If the
  /// key is absent from the sheet, the current lines are kept. The text is split again only if the
  /// new string differs.
  /// </summary>
  public void OnLanguageChanged() {
    if (_isSplit) {
      string str;
      if (T_A7F32A9D.s_useLocalization) {
        T_1C4E8E29 owningProject = _currentClip.m_owningProject as T_1C4E8E29;
        if (T_A7F32A9D.Has(_currentClip.localizationTextKey, owningProject != null ? owningProject.localizationSheet : string.Empty)) {
          str = T_A7F32A9D.Get(_currentClip.localizationTextKey, owningProject != null ? owningProject.localizationSheet : string.Empty);
        } else {
          return;
        }
      } else {
        str = _currentClip.dialogText;
      }
      if (!str.Equals(_currentText)) {
        _currentText = str;
        Vector2 vector2_1 = MeasureText(_currentText);
        SplitIntoLines(_currentText, _currentClip, vector2_1);
      }
      UpdateSubtitlePos();
    }
  }

  public void RefreshSubtitleSettings() {
    // The persisted subtitle and overlay toggles are ints, where 1 means on.
    s_showSubtitles = T_1005C221.T_948ABF01.GetSubtitlesToggled() == 1;
    UpdateShowSubtitles();
    s_subtitleSize = (eSubtitleSize)T_1005C221.T_948ABF01.GetSubtitleSize();
    UpdateSubtitleSize();
    s_showOverlay = T_1005C221.T_948ABF01.GetSubtitleOverlayToggled() == 1;
    UpdateSubtitleOverlay();
  }

  public void Update() {
    if (string.IsNullOrEmpty(_forcedSubtitle)) {
      // Scans from the back and removes only the first finished voice it finds, then returns, so
      // at most one entry goes per frame. Clearing _currentText makes ShowClip treat the next
      // clip's text as new.
      for (int index = _queuedVoices.Count - 1; index >= 0; --index) {
        if (T_F95A4243.isDonePlaying(_queuedVoices[index].GetVoice(_queuedVoiceIds[index]))) {
          _currentText = string.Empty;
          RemoveSubtitleAt(index);
          return;
        }
      }
      if (_isSplit && _lines.Count > 0) {
        // When _lineIndex has passed the last line, the label keeps the last line it was given.
        if (_lineIndex < _lines.Count && m_speech.text != _lines[_lineIndex]) {
          m_speech.text = _lines[_lineIndex];
        }
        float num = 0.0f;
        if (_currentVoice != null && _currentVoice.GetVoice(_currentVoiceId) != null) {
          // The playback time is divided by 1000 before it is compared with the end times built
          // from clip.duration.
          num = _currentVoice.GetVoice(_currentVoiceId).playback.time / 1000f;
        } else {
          Debug.Log(string.Empty);
        }
        // Moves at most one line per frame.
        if (_lineIndex < _lineEndTimes.Count && _lineIndex < _lines.Count && num >= _lineEndTimes[_lineIndex]) {
          ++_lineIndex;
        }
      }
    }
  }

  public void SetupSubtitle(T_D04D04C8 clipNode, uint voiceId) {
    if (clipNode != null) {
      SetupSubtitle(clipNode.wav as T_82A838F2, clipNode.m_token, voiceId);
    }
  }

  public void SetupSubtitle(T_6C80F463 node, uint voiceId) {
    if (node != null) {
      SetupSubtitle((T_82A838F2)node.wav, node.m_token, voiceId);
    }
  }

  public void SetupSubtitle(T_3CA13950 item, T_E8819104.PlayBackToken voice, uint voiceId) {
    if (item != null && voice != null && voice.GetVoice(voiceId) != null) {
      SetupSubtitle(item.voClip as T_82A838F2, voice, voiceId);
    }
  }

  /// <summary>
  /// A clip is accepted only while its voice exists and has not finished. T_F24F8B5F clips use the
  /// normal font and all others italic. The clip is shown at once even when other entries are
  /// queued. A clip already in the queue, matched by reference, is not added again, so its first
  /// voice token is kept.
  /// </summary>
  public void SetupSubtitle(T_82A838F2 clip, T_E8819104.PlayBackToken voice, uint voiceId) {
    if (clip != null && voice != null && voice.GetVoice(voiceId) != null && !T_F95A4243.isDonePlaying(voice.GetVoice(voiceId))) {
      eFontType eFontType = eFontType.kItalic;
      if (clip is T_F24F8B5F) {
        eFontType = eFontType.kNormal;
      }
      ShowClip(clip, voiceId, voice, eFontType);
      if (!_queuedClips.Contains(clip)) {
        _queuedClips.Add(clip);
        _queuedVoices.Add(voice);
        _queuedVoiceIds.Add(voiceId);
      }
    }
  }

  private void ShowClip(T_82A838F2 clip, uint voiceId, T_E8819104.PlayBackToken voice, eFontType fontType = eFontType.kNormal) {
    // A forced subtitle blocks every clip display, including the reset for a null clip.
    if (!string.IsNullOrEmpty(_forcedSubtitle)) {
      return;
    }
    if (clip != null) {
      if (fontType != eFontType.kItalic) {
        m_speech.bitmapFont = m_fontNormal;
      } else {
        m_speech.bitmapFont = m_fontItalic;
      }
      T_2AB4DCD8 owningProject = clip.m_owningProject as T_2AB4DCD8;
      if (owningProject != null) {
        m_speech.textSheet = owningProject.localizationSheet;
      } else {
        m_speech.textSheet = string.Empty;
      }
      string str = null;
      // With localization on and no key, debug builds show a notice naming the node; other builds
      // fall back to dialogText.
      if (T_A7F32A9D.s_useLocalization) {
        if (string.IsNullOrEmpty(clip.localizationTextKey)) {
          if (T_A6E913D1.Instance.IsAllowDebugOptions()) {
            str = "Localization Key missing on MonologueClip " + clip.nodeName;
          } else {
            str = clip.dialogText;
          }
        } else {
          str = T_A7F32A9D.Get(clip.localizationTextKey, m_speech.textSheet);
        }
      } else {
        str = clip.dialogText;
      }
      // Nothing changes when the text equals what is shown, so repeated calls for the same clip
      // keep the split progress.
      if (string.Compare(_currentText, str) != 0) {
        _currentText = str;
        Vector2 vector2_1 = MeasureText(_currentText);
        // Text is split when its single-line width is more than two label widths. For example,
        // with width 847 the limit is 1694, so a printed width of 2000 splits.
        if (_currentText != null && vector2_1.x > m_speech.width * 2) {
          if (clip != _currentClip) {
            _currentClip = clip;
            _currentVoice = voice;
            _currentVoiceId = voiceId;
            // The key and sheet are cleared so the label shows the raw split lines.
            m_speech.textKey = string.Empty;
            m_speech.textSheet = string.Empty;
            SplitIntoLines(_currentText, clip, vector2_1);
          } else {
            _currentClip = clip;
            _currentVoice = voice;
            _currentVoiceId = voiceId;
            _isSplit = true;
          }
        } else if (_currentText != null && vector2_1.x <= m_speech.width * 2) {
          // Text is written directly only when there is no key; otherwise the label is given the
          // key.
          if (string.IsNullOrEmpty(clip.localizationTextKey)) {
            m_speech.text = _currentText;
          }
          m_speech.textKey = clip.localizationTextKey;
          _currentClip = clip;
          _currentVoice = voice;
          _currentVoiceId = voiceId;
          _isSplit = false;
        }
        // Only an empty, non-null dialogText is recorded, once per node name.
        if (clip.dialogText != null && string.IsNullOrEmpty(clip.dialogText) && !_nodesMissingText.Contains(clip.nodeName)) {
          _nodesMissingText.Add(clip.nodeName);
        }
        UpdateSubtitlePos();
        OpenWindow(true);
      }
    } else {
      // A null clip resets all display and split state; NextSubtitle uses this when the queue is
      // empty.
      _currentText = string.Empty;
      m_speech.text = string.Empty;
      m_speech.textKey = string.Empty;
      m_speech.textSheet = string.Empty;
      _lineIndex = 0;
      _currentClip = null;
      _currentVoice = null;
      _currentVoiceId = 0U;
      _isSplit = false;
    }
  }

  /// <summary>
  /// Sets the label, and its localized label if present, to free resizing with width 10000 so the
  /// text is measured on one line, then restores both. It measures _currentText; the parameter is
  /// only tested for newlines, and both callers pass _currentText. For ZH_HANS, x and y are swapped
  /// when x is smaller, so x is the larger size.
  /// </summary>
  private Vector2 MeasureText(string text) {
    UILabel.Overflow overflow1 = UILabel.Overflow.ResizeHeight;
    UILabel.Overflow overflow2 = UILabel.Overflow.ResizeHeight;
    if (m_speech.m_localizedLabel != null) {
      overflow1 = m_speech.m_localizedLabel.overflowMethod;
      m_speech.m_localizedLabel.overflowMethod = UILabel.Overflow.ResizeFreely;
      m_speech.m_localizedLabel.width = 10000;
    }
    overflow2 = m_speech.overflowMethod;
    m_speech.overflowMethod = UILabel.Overflow.ResizeFreely;
    m_speech.width = 10000;
    Vector2 vector2_1;
    if (_newLineRegex.IsMatch(text)) {
      string input = _newLineRegex.Replace(_currentText, string.Empty);
      vector2_1 = m_speech.CalculatePrintedSize(input);
    } else {
      vector2_1 = m_speech.CalculatePrintedSize(_currentText);
    }
    if (m_speech.m_localizedLabel != null) {
      m_speech.m_localizedLabel.overflowMethod = overflow1;
      m_speech.m_localizedLabel.width = _speechWidth;
      m_speech.m_localizedLabel.overflowWidth = 847;
    }
    m_speech.overflowMethod = overflow2;
    m_speech.width = _speechWidth;
    if (T_A7F32A9D.s_language == LanguageCode.ZH_HANS && vector2_1.x < vector2_1.y) {
      float x = vector2_1.x;
      vector2_1.x = vector2_1.y;
      vector2_1.y = x;
    }
    return vector2_1;
  }

  /// <summary>
  /// Previous lines and progress are cleared first. Example: printed width 3000 for 300 characters
  /// and label width 847 gives charWidth 10, maxChars 1694/10 = 169, first chunk length 159 and
  /// lineCount ceil(3000/1694) = 2.
  /// </summary>
  private void SplitIntoLines(string text, T_82A838F2 clip, Vector2 printedSize) {
    _lines.Clear();
    _lineEndTimes.Clear();
    _lineIndex = 0;
    if (text == null || clip == null) {
      return;
    }
    float lineRatio = 0.0f;
    int lineCount = 1;
    lineRatio = printedSize.x / (m_speech.width * 2);
    lineCount = (int) Mathf.Ceil(lineRatio);
    int charWidth = 0;
    int maxChars = 0;
    charWidth = (int) (printedSize.x / text.Length);
    maxChars = m_speech.width * 2 / charWidth;
    int start = 0;
    int length = maxChars - 10;
    // Text that has newlines is split at each \r and \n on its own, so a \r\n pair leaves an empty
    // entry between its halves.
    if (_newLineRegex.IsMatch(text)) {
      string[] separator = new string[2] {
        "\r",
        "\n"
      };
      string[] strArray = text.Split(separator, StringSplitOptions.None);
      for (int index = 0; index < strArray.Length; ++index) {
        _lines.Add(strArray[index]);
      }
    } else if (T_A7F32A9D.s_language == LanguageCode.ZH_HANS) {
      for (int i = 0; i < lineCount; ++i) {
        if (i != lineCount - 1) {
          _lines.Add(text.Substring(start, length));
          start += length;
        } else if (text.Length - start > length) {
          _lines.Add(text.Substring(start, length));
          ++lineCount;
          start += length;
        } else {
          _lines.Add(text.Substring(start, text.Length - start));
        }
      }
    } else {
      for (int i = 0; i < lineCount; ++i) {
        if (i == lineCount - 1) {
          // If one character or none remains, nothing more is added. A longer rest that does not
          // fit takes one more chunk and adds another pass.
          if (text.Length - 1 > start) {
            if (text.Length - start < length) {
              _lines.Add(text.Substring(start, text.Length - start));
            } else {
              ++lineCount;
              _lines.Add(text.Substring(start, length));
              start += length;
            }
          }
        } else {
          // The line grows from start+length until a break character is found or end reaches
          // maxChars. In the example, a space at index 163 ends the first line at 163 characters.
          int end = start + length;
          while (end < text.Length && end < maxChars) {
            if (IsBreakChar(text[end])) {
              break;
            }
            ++length;
            end = start + length;
          }
          // If the scan reached maxChars, the line is shortened until the character at end is a
          // break, so no word is cut.
          if (length == maxChars) {
            --length;
            end = start + length;
            for (int index = end - 1; index >= 0; --index) {
              if (end < text.Length && !IsBreakChar(text[end])) {
                --length;
                end = start + length;
              } else {
                break;
              }
            }
          }
          length = Mathf.Min(length, text.Length - start);
          _lines.Add(text.Substring(start, length));
          start += length;
          // After the first line each line starts from maxChars, and the scan above no longer runs
          // because end already exceeds maxChars.
          length = maxChars;
        }
      }
    }
    // A very short last line is joined to the one before it: under 5 characters outside ZH_HANS,
    // under 3 for ZH_HANS.
    if (T_A7F32A9D.s_language != LanguageCode.ZH_HANS && _lines[_lines.Count - 1].Length < 5) {
      _lines[_lines.Count - 2] += _lines[_lines.Count - 1];
      _lines.RemoveAt(_lines.Count - 1);
    } else if (_lines[_lines.Count - 1].Length < 3) {
      _lines[_lines.Count - 2] += _lines[_lines.Count - 1];
      _lines.RemoveAt(_lines.Count - 1);
    }
    // Each line's time share equals its share of characters, summed to cumulative end times. For
    // example, 160 and 140 of 300 characters over a 10-unit clip end at about 5.33 and 10.
    float num2 = 0.0f;
    float num3 = 0.0f;
    foreach (string str in _lines) {
      num3 = (float) str.Length / text.Length * clip.duration;
      _lineEndTimes.Add(num2 + num3);
      num2 += num3;
    }
    _isSplit = true;
  }

  /// <summary>
  /// The no-break space and the narrow no-break space are whitespace but do not count as breaks, so
  /// lines never split there.
  /// </summary>
  private static bool IsBreakChar(char c) {
    if (char.IsWhiteSpace(c) && c != '\u00A0' && c != '\u202F') {
      return true;
    }
    return false;
  }

  /// <summary>
  /// Backtalk position comes before the under-dialog position.
  /// </summary>
  public void UpdateSubtitlePos() {
    if (T_A6E913D1.Instance.m_backtalkManager.InBacktalk) {
      m_speech.transform.localPosition = _backtalkPos;
    } else if (_isUnderDialog) {
      m_speech.transform.localPosition = _underDialogPos;
    } else {
      m_speech.transform.localPosition = _defaultPos;
    }
  }

  /// <summary>
  /// Returns the head of the queue, which need not be the clip last shown.
  /// </summary>
  public T_E8819104.PlayBackToken GetCurrentVoice() {
    if (_queuedVoices.Count > 0) {
      return _queuedVoices[0];
    }
    return null;
  }

  public uint GetCurrentVoiceID() {
    if (_queuedVoiceIds.Count > 0) {
      return _queuedVoiceIds[0];
    }
    return 0U;
  }

  /// <summary>
  /// Matches by reference. NextSubtitle runs even when the clip is not found, which brings the
  /// display back to the queue head.
  /// </summary>
  public bool RemoveSubtitle(T_82A838F2 clip) {
    bool flag = false;
    int index = _queuedClips.IndexOf(clip);
    if (index >= 0) {
      if (index < _queuedClips.Count) {
        _queuedClips.RemoveAt(index);
      }
      if (index < _queuedVoices.Count) {
        _queuedVoices.RemoveAt(index);
        _queuedVoiceIds.RemoveAt(index);
      }
      flag = true;
    }
    NextSubtitle();
    return flag;
  }

  private bool RemoveSubtitleAt(int index) {
    bool flag = false;
    if (index >= 0) {
      if (index < _queuedClips.Count) {
        _queuedClips.RemoveAt(index);
      }
      if (index < _queuedVoices.Count) {
        _queuedVoices.RemoveAt(index);
        _queuedVoiceIds.RemoveAt(index);
      }
      flag = true;
    }
    NextSubtitle();
    return flag;
  }

  /// <summary>
  /// A head whose voice is gone or finished is removed, and RemoveSubtitleAt calls this again, so
  /// dead entries are skipped until a live head is found or the queue is empty.
  /// </summary>
  public void NextSubtitle() {
    if (_queuedClips.Count > 0) {
      if (_queuedVoices[0].GetVoice(_queuedVoiceIds[0]) != null && !T_F95A4243.isDonePlaying(_queuedVoices[0].GetVoice(_queuedVoiceIds[0]))) {
        if (_queuedClips[0] is T_F24F8B5F) {
          ShowClip(_queuedClips[0], _queuedVoiceIds[0], _queuedVoices[0]);
        } else {
          ShowClip(_queuedClips[0], _queuedVoiceIds[0], _queuedVoices[0], eFontType.kItalic);
        }
      } else {
        RemoveSubtitleAt(0);
      }
    } else {
      ShowClip(null, 0U, null);
      CloseWindow();
    }
  }

  /// <summary>
  /// Hiding works through panel alpha, so Update and line timing keep running while subtitles are
  /// invisible.
  /// </summary>
  public void UpdateShowSubtitles() {
    if (s_showSubtitles) {
      m_panel.alpha = 1f;
    } else {
      m_panel.alpha = 0.0f;
    }
  }

  public void UpdateSubtitleSize() {
    // Any size that is neither large preset uses the default values.
    switch (s_subtitleSize) {
      case eSubtitleSize.kLarge:
        m_speech.fontSize = 40;
        m_speech.floatSpacingX = 0.2f;
        m_speech.floatSpacingY = 9f;
        _defaultPos.y = 35f;
        _backtalkPos.y = 14f;
        _underDialogPos.y = 9f;
        _charsPerLine = 80;
        break;
      case eSubtitleSize.kHellaLarge:
        m_speech.fontSize = 52;
        m_speech.floatSpacingX = -0.25f;
        m_speech.floatSpacingY = 8.2f;
        _defaultPos.y = 31f;
        _backtalkPos.y = -7f;
        _underDialogPos.y = -7f;
        _charsPerLine = 60;
        break;
      default:
        m_speech.fontSize = 35;
        m_speech.floatSpacingX = 0.0f;
        m_speech.floatSpacingY = 9f;
        _defaultPos.y = 35f;
        _backtalkPos.y = 21f;
        _underDialogPos.y = 9f;
        _charsPerLine = 95;
        break;
    }
    m_speech.useFloatSpacing = true;
    UpdateSubtitlePos();
    // The tutorial window, if registered, follows the size change too.
    T_7A847831 windowIfRegistered = T_E7B3064D.Singleton.GetWindow<T_7A847831>("BTTutorialWindow");
    if (windowIfRegistered != null) {
      windowIfRegistered.UpdateSubtitleSize(this);
    }
  }

  public void UpdateSubtitleOverlay() {
    if (s_showOverlay) {
      m_speechBG.gameObject.SetActive(true);
    } else {
      m_speechBG.gameObject.SetActive(false);
    }
  }

  /// <summary>
  /// Also runs on every input scheme change, so the skip prompt matches the current input.
  /// </summary>
  public void SetControlType() {
    T_408CFC35.SetSprite(m_skipSprite, eGameInput.kSkipCutscene, false);
  }

  public void ShowSkip(bool show) {
    m_skipLabel.gameObject.SetActive(show);
  }

  public void EnableSkip(bool enable) {
    m_cantSkip.gameObject.SetActive(enable);
  }

  /// <summary>
  /// With the queue empty, NextSubtitle resets the label and closes the window.
  /// </summary>
  public void ClearSubtitles() {
    _queuedClips.Clear();
    _queuedVoices.Clear();
    _queuedVoiceIds.Clear();
    NextSubtitle();
  }

  /// <summary>
  /// Split lines and state are cleared before the queue is cleared, so NextSubtitle finds nothing
  /// left to show.
  /// </summary>
  public override void ResetWindow() {
    base.ResetWindow();
    _currentText = string.Empty;
    m_speech.text = string.Empty;
    m_speech.textKey = string.Empty;
    m_speech.textSheet = string.Empty;
    _currentClip = null;
    _lines.Clear();
    _lineEndTimes.Clear();
    _isSplit = false;
    ClearSubtitles();
    ShowSkip(false);
  }

  public T_82A838F2 GetCurrentMonoClip() {
    return _currentClip;
  }
}
