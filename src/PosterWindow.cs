/*
 * Shows a group of posters one at a time, with their art loaded from asset bundles and text that
 * can be read. Awake loads every poster definition into a static dictionary keyed by lowercase
 * name. OnOpen pauses the game, takes the poster group from the current graph node and calls
 * SetupPictures, which pairs the group's names with pooled Poster_data records and starts the
 * bundle loads. PosterArtLoaded attaches each texture and redraws if that poster is on screen.
 * Axis input or buttons move m_currentIndex through NextPanel and PreviousPanel into UpdatePanel,
 * TextTriggered supplies the text, and _Close unpauses and frees everything.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PosterWindow : DawnMenuWindow {
    /// <summary>
    /// Static and shared by all instances. When a key is already present the first definition is
    /// kept.
    /// </summary>
    public static Dictionary<string, MemTablePoster> s_posterData = new Dictionary<string, MemTablePoster>();
    public UITexture m_displayImage;
    public UILabel m_displayText;

    public GameObject m_readParent;
    public UIArrow m_nextArrow;
    public UIArrow m_previousArrow;

    public UIDialogControl m_options;

    public List<Poster_data> m_currentPosters = new List<Poster_data>();
    public ObjectPool<Poster_data> m_objectPool;

    private bool m_reading;
    private bool m_axisHeld;
    private MemTablePosterGroup m_posterGroup;
    private List<MemTableEntryObject> m_visitedPosters = new List<MemTableEntryObject>();
    private const int c_poolSize = 5;
    /// <summary>
    /// Axis dead zone: a value inside ±0.2 releases the hold, and a value beyond it steps one
    /// panel.
    /// </summary>
    private float m_maxTime = 0.2f;
    /// <summary>
    /// Largest size in pixels that UpdatePanel allows for the displayed image.
    /// </summary>
    private int m_maxDisplayHeight = 593;
    private int m_maxDisplayWidth = 1075;

    public override void Awake() {
        base.Awake();
        SchemeManager.onSchemeChange += SetControlType;
        m_objectPool = new ObjectPool<Poster_data>();
        m_objectPool.Init(c_poolSize);

        LoadData();
    }

    private void OnDestroy()
    {
        SchemeManager.onSchemeChange -= SetControlType;
    }

    public void LoadData() {
        string path = Application.streamingAssetsPath + "/Data/DataScripts/";
        LoadDialogPosters(path + "Posters_DIALOG.et.bytes", path + "Posters.et.bytes");
        LoadDialogPosters(path + "E2_Posters_DIALOG.et.bytes", path + "E2_Posters.et.bytes");
    }
    
    private void LoadDialogPosters(string dialogFile, string dataFile) {
        DsProject dialog = DataManager.LoadDataProject(dialogFile, true);
        DsProject data = DataManager.LoadDataProject(dataFile, true);

        if (data != null) {
            // Only children that are MemTablePoster are registered; other node types are skipped.
            for (int i = 0; i < data.m_children.Count; i++) {
                if (data.m_children[i] is MemTablePoster) {
                    MemTablePoster poster = data.m_children[i] as MemTablePoster;
                    // Lowercased keys make the lookups in SetupPictures ignore case.
                    if (s_posterData.ContainsKey(poster.nodeName.ToLower()) == false) {
                        s_posterData.Add(poster.nodeName.ToLower(), poster);
                    }
                }
            }
        }
    }

    public override void OnOpen() {
        base.OnOpen();
        // ResetWindow clears the visited list, so each opening runs a poster's entry objects again
        // on its first view.
        ResetWindow();
        GameHub.Instance.PauseGame(true, GameHub.ePauseCause.kPoster, false);
        m_posterGroup = GameHub.Instance.m_graphManager.CurrentGraphNode.modeObject as MemTablePosterGroup;

        // A current node without a poster group closes the window at once.
        if(m_posterGroup == null) {
            CloseWindow();
            return;
        }

        SetupPictures();
    }

    public override void ResetWindow() {
        SetControlType();
        m_currentIndex = 0;
        m_readParent.gameObject.SetActive(false);
        m_visitedPosters.Clear();
    }

    public void SetupPictures() {
        ClearPanel();
        m_currentIndex = 0;

        // ClearPosters unloads the previous set and returns every pooled record before new ones
        // are reserved.
        ClearPosters();
        if (m_posterGroup.posters != null) {
            for (int i = 0; i < m_posterGroup.posters.Count; i++) {
                Poster_data poster = m_objectPool.ReserveObject();
                // An unknown name gets no slot; its reserved entry goes back with the pool's
                // FreeAll in ClearPosters.
                if (s_posterData.ContainsKey(m_posterGroup.posters[i].ToLower()) == true) {
                    poster.m_poster = s_posterData[m_posterGroup.posters[i].ToLower()];
                    m_currentPosters.Add(poster);
                }
            }
        }
        if(m_currentPosters.Count > 0) {
            LoadPosters();
        }
        else {
            // When no name in the group resolves to a known poster, the window backs out.
            Back();
        }
    }

    /// <summary>
    /// Starts at -1; ResetWindow and SetupPictures set it to 0 before any panel is drawn.
    /// </summary>
    int m_currentIndex = -1;

    private void LoadPosters() {
        for (int i = 0; i < m_currentPosters.Count; i++) {
            m_currentPosters[i].m_bundle = new AssetBundleLoadRequest();
            m_currentPosters[i].m_bundle.bundleName = "Posters/" + m_currentPosters[i].m_poster.textureName.ToLower() + Globals.BUNDLE_POSTFIX;
            // Each record is passed as the cookie, so PosterArtLoaded knows which poster the
            // bundle belongs to.
            M_AssetBundleManager.LoadBundle("Posters/" + m_currentPosters[i].m_poster.textureName.ToLower() + Globals.BUNDLE_POSTFIX, PosterArtLoaded, m_currentPosters[i], false);
        }
    }

    public bool PosterArtLoaded(AssetBundle bundle, System.Object cookie) {
        Poster_data posterArt = cookie as Poster_data;

        if (posterArt == null) {
            return true;
        }

        // A record that is no longer current, for example from an earlier opening, has its bundle
        // unloaded directly.
        if (m_currentPosters.Contains(posterArt) == false) {
            if (bundle != null) {
                bundle.Unload(true);
            }
            return true;
        }

        if (bundle == null) {
            posterArt.m_texture = null;
            if (posterArt == m_currentPosters[m_currentIndex]) {
                UpdatePanel();
            }
            return true;
        }

        posterArt.m_bundle.assetBundle = bundle;
        string textureName = posterArt.m_poster.textureName;
        // Only the part after the last slash names the asset inside the bundle; for example,
        // "a/b/c" loads "c".
        int lastSlash = textureName.LastIndexOf("/");
        if (lastSlash > -1) {
            textureName = textureName.Substring(lastSlash + 1);
        }

        posterArt.m_texture = posterArt.m_bundle.assetBundle.LoadAsset(textureName, typeof(Texture2D)) as Texture2D;

        if (posterArt == m_currentPosters[m_currentIndex]) {
            UpdatePanel();
        }

        return true;
    }

    public void Update() {
        // Reset each frame, so axis input and buttons together move at most one panel per frame.
        m_changedThisFrame = false;

        if (AcceptingInput) {
            float x = GameHub.Instance.m_inputManager.GetAxis(eGameInput.kMenuNavigateX);
            // For example, x = 0.5 steps forward once and sets the hold; x stays at 0.5 with no
            // effect; x = 0.1 releases the hold.
            if (Mathf.Abs(x) < m_maxTime) {
                m_axisHeld = false;
            }
            else if (x > m_maxTime && m_reading == false && m_axisHeld == false) {
                NextPanel();
                m_axisHeld = true;
            }
            else if (x < (-1 * m_maxTime) && m_reading == false && m_axisHeld == false) {
                PreviousPanel();
                m_axisHeld = true;
            }
        }
    }

    public void ReadPressed() {
        // Option 2 is the read option, and options 0 and 1 mirror the previous and next arrows;
        // all are hidden while reading.
        m_options.SetVisible(2, false, true);
        VisNextPanel(false);
        VisPreviousPanel(false);
        m_readParent.gameObject.SetActive(true);
        m_reading = true;
    }
    public void BackPressed() {
        // The first Back only leaves reading mode and redraws; a second Back closes the window.
        if (m_reading == true) {
            m_options.SetVisible(2, true, true);
            m_readParent.gameObject.SetActive(false);
            m_reading = false;
            UpdatePanel();
        }
        else {
            Back();
        }
    }

    public void ClearPanel() {
        m_displayImage.mainTexture = null;
        m_options.Hide();
        m_readParent.gameObject.SetActive(false);
        VisNextPanel(false);
        VisPreviousPanel(false);
    }

    public void UpdatePanel() {
        m_currentPosters[m_currentIndex].m_poster.ShouldShow = true;
        if (m_currentPosters.Count > m_currentIndex && m_currentPosters[m_currentIndex].m_texture != null) {
            // The aspect ratio is set to Free while the texture is applied, then to height-based.
            // Height is Clamp(593, 2, texture height): a 400-high texture gives 400 and an
            // 800-high one gives 593. If the resulting width passes 1075, the width is pinned at
            // 1075 and the height follows.
            m_displayImage.keepAspectRatio = UIWidget.AspectRatioSource.Free;
            UIUtils.SetUITexture(m_displayImage, m_currentPosters[m_currentIndex].m_texture, true);
            m_displayImage.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
            m_displayImage.height = Mathf.Clamp(m_maxDisplayHeight, 2, m_currentPosters[m_currentIndex].m_texture.height);
            if (m_displayImage.width > m_maxDisplayWidth) {
                m_displayImage.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
                m_displayImage.width = m_maxDisplayWidth;
            }
        }
        else {
            m_displayImage.mainTexture = null;
        }

        // The text is emptied here and filled again by TextTriggered while the poster's entry
        // objects run.
        m_displayText.text = string.Empty;
        m_displayText.textKey = string.Empty;
        // The read option stays hidden until TextTriggered produces some text.
        m_options.SetVisible(2, false, true);
        m_options.Show();

        bool rerun = false;

        // On its first view, an inactive poster is handled fully by the ambient manager, which
        // receives the current mode only when it is a BulletinBoardMode. A poster with a prompt
        // bullet-point list child sets rerun. Later views only traverse its action objects
        // instantly.
        if (m_currentPosters[m_currentIndex].m_poster.isActive == false) {
            if (m_visitedPosters.Contains(m_currentPosters[m_currentIndex].m_poster) == false) {
                m_currentPosters[m_currentIndex].m_poster.m_actionObjectsOnly = false;
                m_visitedPosters.Add(m_currentPosters[m_currentIndex].m_poster);
                MemTableGraphMode ambientMode = null;
                if(GameHub.Instance.m_graphManager.currentMode is BulletinBoardMode) {
                    ambientMode = GameHub.Instance.m_graphManager.currentMode;
                }
                GameHub.Instance.m_ambientManager.HandleGenericEntryObject(m_currentPosters[m_currentIndex].m_poster, true, ambientMode);
                rerun = m_currentPosters[m_currentIndex].m_poster.GetChildRecursive(typeof(MemTablePromptBulletPointList)) != null;
            }
            else {
                m_currentPosters[m_currentIndex].m_poster.m_actionObjectsOnly = true;
                m_currentPosters[m_currentIndex].m_poster.InstantTraversal();
            }
        }
        else {
            // An active poster is recorded as visited and only its action objects are traversed.
            if (m_visitedPosters.Contains(m_currentPosters[m_currentIndex].m_poster) == false) {
                m_visitedPosters.Add(m_currentPosters[m_currentIndex].m_poster);
            }
            m_currentPosters[m_currentIndex].m_poster.m_actionObjectsOnly = true;
            m_currentPosters[m_currentIndex].m_poster.InstantTraversal();
        }

        if (rerun) {
            //need to stop all entry objects
            for (int i = 0; i < m_currentPosters.Count; i++) {
                if (i != m_currentIndex) {
                    if (m_currentPosters[i].m_poster.isActive == true) {
                        m_currentPosters[i].m_poster.StopEntryObject();
                    }
                }
            }
        }
        // Each arrow and its matching option is shown only when a neighbour exists in that
        // direction.
        VisNextPanel(m_currentIndex + 1 < m_currentPosters.Count);
        VisPreviousPanel(m_currentIndex > 0);
    }

    public void VisNextPanel(bool val) {
        m_options.SetVisible(1, val, true);
        m_nextArrow.gameObject.SetActive(val);
    }

    public void VisPreviousPanel(bool val) {
        m_options.SetVisible(0, val, true);
        m_previousArrow.gameObject.SetActive(val);
    }

    private bool m_changedThisFrame;
    public void NextPanel() {
        // Moves are refused at the ends of the list and after a move already made this frame.
        if (m_currentIndex + 1 >= m_currentPosters.Count || m_changedThisFrame) {
            return;
        }
        m_currentIndex++;
        UpdatePanel();
        m_changedThisFrame = true;
    }

    public void PreviousPanel() {
        if (m_currentIndex - 1 < 0 || m_changedThisFrame) {
            return;
        }
        m_currentIndex--;
        UpdatePanel();
        m_changedThisFrame = true;
    }

    public void ClearPosters() {
        m_displayImage.mainTexture = null;
        m_readParent.gameObject.SetActive(false);
        for (int i = 0; i < m_currentPosters.Count; i++) {
            if (m_currentPosters[i] != null) {
                m_currentPosters[i].Unload();
            }
        }
        m_currentPosters.Clear();
        // FreeAll also returns records reserved in SetupPictures for names that were not found and
        // so never entered the list.
        m_objectPool.FreeAll();
    }
    
    public override void _Close() {
        // Unpauses with the same cause used in OnOpen, and marks the current node as closed when
        // it is a poster node.
        base._Close();
        GameHub.Instance.PauseGame(false, GameHub.ePauseCause.kPoster, false);
        MemTablePosterNode poster = GameHub.Instance.m_graphManager.CurrentGraphNode as MemTablePosterNode;
        if (poster != null) {
            poster.m_posterClosed = true;
        }
        ClearPosters();
    }
    
    public void SetControlType() {
    }

    public override void UpdateAcceptingInput() {
        base.UpdateAcceptingInput();
        m_options.UpdateAcceptingInput(AcceptingInput);
    }

    public void TextTriggered(MemTablePoster poster, string trans, string key) {
        // Text is appended only for the poster on screen, one line per call: the localized key
        // when localization is on, otherwise the supplied translation. Any text at all shows the
        // read option.
        if (m_currentPosters[m_currentIndex].m_poster == poster) {
            if(string.IsNullOrEmpty(m_displayText.text) == false) {
                m_displayText.text += "\n";
            }
            if(Language.s_useLocalization) {
                m_displayText.text += Language.Get(key);
            }
            else {
                m_displayText.text += trans;
            }
        }
        if (string.IsNullOrEmpty(m_displayText.text) == false) {
            m_options.SetVisible(2, true, true);
        }
    }

    /// <summary>
    /// Pooled per-poster record holding the definition, its texture and the bundle request that
    /// owns the texture.
    /// </summary>
    public class Poster_data {
        public MemTablePoster m_poster;
        public Texture m_texture;
        public AssetBundleLoadRequest m_bundle;

        public void Unload() {
            m_poster = null;
            m_texture = null;
            if (m_bundle != null && m_bundle.assetBundle != null) {
                // Unload(true) also destroys the objects loaded from the bundle, including the
                // texture shown on screen.
                m_bundle.assetBundle.Unload(true);
                m_bundle.assetBundle = null;
            }
            m_bundle = null;
        }
    }
}
