/*
 * Rolls end credits for a chosen episode. A credits asset bundle is loaded, its textures are kept,
 * and its serialized credit tree is flattened into a queue of Credit blocks, each grouping header,
 * subheader, title, body text and an optional image. Update feeds those blocks, one per frame,
 * into a fixed pool of instantiated credit objects. It moves each object from the idle pool to an
 * active queue and recycles the oldest once its end marker has scrolled above the queue container.
 * When the active queue drains or input closes the window, _Close stops the episode's sound, fires
 * OnDoneScrolling and frees the bundle, lines and pooled objects. BeginCredits builds the pool, so
 * it must run before Update can show anything.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ALRALIA;
using _1C948E24B;
public class T_6025074F : T_7D0B406F
{
    /// <summary>
    /// One block of credit content, built by ConvertCreditsToQueue and handed to a pooled object.
    /// Any field may be left null or empty when the credit lines did not supply it.
    /// </summary>
    private struct Credit
    {
        public string Header;
        public string Header2;
        public string Title;
        public string BodyText;
        public Texture CreditImage;
    }

    /// <summary>
    /// Set only from the native call in _DLLCreditsRolling and cleared on close. While it is false,
    /// Update drains the active objects back to the pool and then closes.
    /// </summary>
    private bool creditsRolling;
    /// <summary>
    /// Idle pool of credit objects parented under m_UIQueue. initializeQueues fills it once with
    /// maxCredits clones, and it is refilled as active objects scroll off.
    /// </summary>
    private Queue<GameObject> creditQueue;
    /// <summary>
    /// Active credit objects in the order they were activated, so Peek always gives the oldest one,
    /// which leaves the screen first.
    /// </summary>
    private Queue<GameObject> creditDequeue;
    /// <summary>
    /// Most recently activated object, passed to the next activate call. It is reset to null when
    /// the active queue empties.
    /// </summary>
    private GameObject lastCreditsObject;
    public GameObject m_UIQueue;
    public GameObject m_UIActive;
    /// <summary>
    /// True only after the loaded bundle yielded at least one credit line. Until then, Update
    /// spawns nothing and the back input does nothing.
    /// </summary>
    private bool isMaxScrolling = false;
    public Texture m_TestTexture;

    public string m_FileDirectory = string.Empty;

    private T_E8819104.CriPlayParams m_TestParams;
    private T_E8819104.PlayBackToken speakerData;
    private uint soundID;

    public string localizationKey = string.Empty;

    /// <summary>
    /// Credits node found in the bundle's deserialized tree; it stays null until the load callback
    /// succeeds.
    /// </summary>
    private T_7F2FF8AA credits;

    public event System.Action OnDoneScrolling;

    List<T_429B21AA> credlines = null;
    /// <summary>
    /// Flattened credit blocks waiting to be shown, consumed at most one per frame by Update.
    /// </summary>
    Queue<Credit> queueCreds;

    AssetBundleLoadRequest m_CreditsBundle = null;
    /// <summary>
    /// Every Texture2D from the bundle. kImage lines pick from this list by matching the texture
    /// name to the line text.
    /// </summary>
    List<Texture2D> m_Textures = new List<Texture2D>();

    /// <summary>
    /// Update copies this into the static T_6AFCB1DC.s_CreditsSpeed whenever it changes, so it can
    /// be tuned while running.
    /// </summary>
    public float m_creditSpeed;

    [Tooltip("This divider is division. Smaller number = more distance")]
    public float m_creditsOffset;
    /// <summary>
    /// Last values pushed to the statics. They start at 0, so a nonzero inspector value is pushed
    /// on the first frame.
    /// </summary>
    private float prevSpeed;
    private float prevOffset;
    /// <summary>
    /// Size of the object pool. At most this many blocks are on screen at once; further blocks wait
    /// in queueCreds until an object is recycled.
    /// </summary>
    private int maxCredits = 20;

    public override void Awake()
    {
        base.Awake();
        m_blockPause = true;
    }

    private void OnDestroy()
    {
        // Frees the bundle and destroys every pooled object, then the two containers that parented
        // them.
        unloadAssets();
        Destroy(m_UIQueue);
        Destroy(m_UIActive);
    }

    private void unloadAssets()
    {
        // Cleared so no listener is called after teardown; _DestroyCredits raises the event before
        // coming here for that reason.
        this.OnDoneScrolling = null;
        lastCreditsObject = null;
        m_TestTexture = null;
        _UnloadBundle();
        credits = null;
        if (credlines != null)
        {
            credlines.Clear();
            credlines = null;
        }
        if (queueCreds != null)
        {
            queueCreds.Clear();
            queueCreds = null;
        }
        // Objects in both the idle and the active queue are destroyed, so the next
        // initializeQueues call rebuilds the pool from scratch.
        if (creditQueue != null)
        {
            if (creditQueue.Count > 0)
            {
                while (creditQueue.Count > 0)
                {
                    Destroy(creditQueue.Dequeue());
                }
            }

            creditQueue = null;
        }

        if (creditDequeue != null)
        {
            if (creditDequeue.Count > 0)
            {
                while (creditDequeue.Count > 0)
                {
                    Destroy(creditDequeue.Dequeue());
                }
            }

            creditDequeue = null;
        }
    }
    private void initializeQueues()
    {
        // The pool is built only once; later calls keep the existing objects until unloadAssets
        // nulls the queues.
        if (creditQueue == null)
        {
            creditQueue = new Queue<GameObject>();
            GameObject go = Resources.Load("UI/CreditsObject") as GameObject;
            // Without a queue container no clones are made, leaving the pool empty so Update can
            // never activate a credit.
            if (m_UIQueue != null)
            {
                for (int i = 0; i < maxCredits; i++)
                {
                    GameObject credClone = GameObject.Instantiate(go, m_UIQueue.transform);
                    credClone.name = "Credits" + i;
                    creditQueue.Enqueue(credClone);
                }
            }
        }


        if (creditDequeue == null)
        {
            creditDequeue = new Queue<GameObject>();
        }
    }

    void BeginCredits(int episode = 0)
    {
        // Only episode 0 has a credits bundle. Any other value closes the window and returns
        // before the pool is built or rolling begins; Episode2Selected and Episode3Selected detect
        // this through activeSelf.
        if (episode == 0)
        {
            _LoadCreditBundle("Credits/ep1credits.dpf_ex");
        }
        else
        {
            this.Close();
            return;
        }
        initializeQueues();
        // Decides whether credits roll. It reads isMaxScrolling, which the bundle callback sets,
        // so it runs after the load request.
        _DLLCreditsRolling(true);
        OpenWindow(false);
        gameObject.SetActive(true);
    }

    public override void OnOpen()
    {
        base.OnOpen();
    }

    // Update is called once per frame
    void Update()
    {

        // Inspector values are copied to the shared statics only when they differ from the last
        // pushed value.
        if (prevSpeed != m_creditSpeed)
        {
            T_6AFCB1DC.s_CreditsSpeed = m_creditSpeed;
            prevSpeed = m_creditSpeed;
        }

        if (prevOffset != m_creditsOffset)
        {
            T_6AFCB1DC.s_offset = m_creditsOffset;
            prevOffset = m_creditsOffset;
        }

        if (m_acceptingInput)
        {
            if (T_A6E913D1.Instance != null)
            {
                // Back closes the credits only once credits are loaded.
                if (T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kZenMomentBack, true, true, true) == eInputState.kDown)
                {
                    if (isMaxScrolling)
                    {
                        Close();
                        T_859A152B.Clear();
                    }
                }

                float axisTriggers = T_A6E913D1.Instance.m_inputManager.GetAxisAndKeyValue(eGameInput.kZenAxisTriggers, 1.0f, 1.0f, 1.0f);

                // Any other key, or a trigger pushed past 0.1, shows the exit prompt or rewrites
                // the one already showing. The bracketed prefix follows the control scheme and pad
                // type; schemes not listed show nothing.
                if (T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kZenMomentBack, true, true, true) != eInputState.kDown && (T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kAny, true, true, true) == eInputState.kDown || Mathf.Abs(axisTriggers) > 0.1f))
                {
                    if (isMaxScrolling)
                    {
                        string txt = T_A7F32A9D.Get("GLOBAL_UI_EXIT");
                        if (T_859A152B.InformMessageRunning() == false)
                        {
                            if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller && (T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kXbox360 || T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kXboxOne))
                            {
                                T_859A152B.ShowInformMessage(("[XAR] " + txt), 5f, T_A6E913D1.Instance.m_graphManager.CurrentGraphNode, eGameInput.kSkipCutscene);
                            }
                            else if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller && (T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kPS3 || T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kPS4))
                            {
                                T_859A152B.ShowInformMessage(("[PAR] " + txt), 5f, T_A6E913D1.Instance.m_graphManager.CurrentGraphNode, eGameInput.kSkipCutscene);
                            }
                            else if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Mouse)
                            {
                                T_859A152B.ShowInformMessage(("[SPACE] " + txt), 5f, T_A6E913D1.Instance.m_graphManager.CurrentGraphNode, eGameInput.kSkipCutscene);
                            }
                        }
                        else
                        {
                            if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller && (T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kXbox360 || T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kXboxOne))
                            {
                                T_859A152B.UpdateInformMessage(("[XAR] " + txt));
                            }
                            else if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Controller && (T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kPS3 || T_A6E913D1.Instance.m_inputManager.GetControlType() == eControlType.kPS4))
                            {
                                T_859A152B.UpdateInformMessage(("[PAR] " + txt));
                            }
                            else if (T_408CFC35.CurrentScheme == UICamera.ControlScheme.Mouse)
                            {
                                T_859A152B.UpdateInformMessage(("[SPACE] " + txt));
                            }
                        }
                    }
                }
            }
        }
        if (creditsRolling)
        {
            // While no credits are loaded, nothing is spawned or recycled and the window stays
            // open.
            if (!isMaxScrolling)
            {
                return;
            }
            // Spawns at most one block per frame, and only while a pooled object is free.
            if (queueCreds != null && queueCreds.Count > 0 && (creditQueue.Count > 0))
            {
                _InitializeCreditsObject(queueCreds.Dequeue());
            }

            if (creditDequeue.Count > 0)
            {
                GameObject peek = creditDequeue.Peek();
                if (peek != null)
                {
                    T_6AFCB1DC credits = peek.GetComponent<T_6AFCB1DC>();
                    // The oldest object returns to the pool once its end marker has moved above
                    // the queue container's y. When that leaves nothing active, the window closes.
                    if (credits.getEnd().transform.position.y > m_UIQueue.transform.position.y)
                    {
                        GameObject go = creditDequeue.Dequeue();
                        T_6AFCB1DC cred = go.GetComponentInChildren<T_6AFCB1DC>();
                        cred.deactivate(m_UIQueue.transform);
                        creditQueue.Enqueue(go);

                        if (creditDequeue.Count == 0)
                        {
                            lastCreditsObject = null;
                            Close();
                        }
                    }
                }
            }
            else
            {
                // Reached when no object is active, for example when the pool was empty so none
                // could be spawned.
                Close();
            }
        }
        else
        {
            // After rolling stops, one active object is returned to the pool per frame, and the
            // window closes once none remain.
            if (creditDequeue != null && creditDequeue.Count > 0)
            {
                GameObject go = creditDequeue.Dequeue();
                T_6AFCB1DC cred = go.GetComponentInChildren<T_6AFCB1DC>();
                cred.deactivate(m_UIQueue.transform);
                creditQueue.Enqueue(go);
            }
            else
            {
                lastCreditsObject = null;
                Close();
            }
        }
    }

    public void Episode1Selected()
    {
        BeginCredits();

        // Pauses other sounds, loads the episode's sound data and plays it. soundID and
        // speakerData are kept so _DestroyCredits can stop this voice and unpause the rest.
        if( T_E8819104.Singleton != null )
        {
            T_E8819104.Singleton.PauseAllSounds( false, false );

            T_E8819104.Singleton.loadAll( "E1Credits" );
            m_TestParams = new T_E8819104.CriPlayParams( "E1Credits", "E1Credits", null, T_E8819104.ePriorityLevel.High, 1f, 0, 1f, false, null, 0f, string.Empty, string.Empty );
            soundID = T_E8819104.Singleton.PlaySound(m_TestParams, ref speakerData, soundID, 0L, 2f, false);
        }
    }
    public void Episode2Selected()
    {
        BeginCredits(1);
        // BeginCredits closes the window for this episode, deactivating the object, so no sound is
        // started.
        if (!gameObject.activeSelf)
        {
            return;
        }

        if( T_E8819104.Singleton != null )
        {
            T_E8819104.Singleton.PauseAllSounds( false, false );

            T_E8819104.Singleton.loadAll( "E2Credits" );
            m_TestParams = new T_E8819104.CriPlayParams( "E2Credits", "E2Credits", null, T_E8819104.ePriorityLevel.High, 1f, 0, 1f, false, null, 0f, string.Empty, string.Empty );
            soundID = T_E8819104.Singleton.PlaySound(m_TestParams, ref speakerData, soundID, 0L, 2f, false);
        }
    }
    public void Episode3Selected()
    {
        BeginCredits(2);
        if (!gameObject.activeSelf)
        {
            return;
        }

        if( T_E8819104.Singleton != null )
        {
            T_E8819104.Singleton.PauseAllSounds( false, false );

            T_E8819104.Singleton.loadAll( "E3Credits" );
            m_TestParams = new T_E8819104.CriPlayParams( "E3Credits", "E3Credits", null, T_E8819104.ePriorityLevel.High, 1f, 0, 1f, false, null, 0f, string.Empty, string.Empty );
            soundID = T_E8819104.Singleton.PlaySound(m_TestParams, ref speakerData, soundID, 0L, 2f, false);
        }
    }

    private void _LoadCreditBundle(string fileName)
    {
        m_CreditsBundle = new AssetBundleLoadRequest();
        // The bundle name is the given path plus the shared bundle postfix;
        // _OnEffectParticlesLoaded receives the result.
        m_CreditsBundle.bundleName = fileName + T_317B260D.BUNDLE_POSTFIX;
        T_77F956D6.LoadBundle(m_CreditsBundle.bundleName, _OnEffectParticlesLoaded, null, false);
    }

    #region callback functions
    /// <summary>
    /// Keeps every texture in the bundle and treats the non-texture asset as the serialized credits
    /// tree. It finds the T_7F2FF8AA node in that tree and builds the credit queue from it. Returns
    /// false only for a null bundle, leaving credits unset and isMaxScrolling false.
    /// </summary>
    protected bool _OnEffectParticlesLoaded(AssetBundle assetBundle, object userData)
    {
        if (assetBundle == null)
        {
            return false;
        }
        m_CreditsBundle.assetBundle = assetBundle;
        var assets = assetBundle.LoadAllAssets();
        object proto = null;
        m_Textures.Clear();
        for (int i = 0; i < assets.Length; i++)
        {
            Texture2D t = assets[i] as Texture2D;
            if (t != null)
            {
                m_Textures.Add(t);
                continue;
            }
            // Each non-texture asset overwrites proto, so when there are several, only the last
            // one is deserialized.
            proto = assets[i];
        }

        if (proto != null)
        {
            T_8BE82202 root = T_299FBC5D.DeserializeProto(proto) as T_8BE82202;
            credits = root.GetChildRecursive(typeof(T_7F2FF8AA)) as T_7F2FF8AA;
        }

        if (credits != null)
        {
            // isMaxScrolling becomes true only when the node holds credit lines, and that check
            // also fills queueCreds.
            isMaxScrolling = _HaveCredits(credits);
        }

        return true;
    }
    #endregion
    private void _UnloadBundle()
    {
        if (m_CreditsBundle != null && m_CreditsBundle.assetBundle != null)
        {
            // Unload(true) also destroys assets already loaded from the bundle, including textures
            // referenced by queued credits, so the lists holding them are cleared alongside.
            m_CreditsBundle.assetBundle.Unload(true);
        }

        credits = null;
        m_CreditsBundle = null;
        isMaxScrolling = false;
        m_Textures.Clear();
        if (credlines != null)
        {
            credlines.Clear();
        }
        if (queueCreds != null)
        {
            queueCreds.Clear();
        }
    }

    /// <summary>
    /// Collects the node's T_429B21AA children into credlines, reusing the list, and converts them
    /// to blocks. Returns whether any line was found.
    /// </summary>
    private bool _HaveCredits(T_7F2FF8AA credits)
    {
        if (credlines == null)
        {
            credlines = new List<T_429B21AA>();
        }

        credlines.Clear();

        credits.GetChildrenOfType(credlines);

        if (credlines.Count > 0)
        {
            ConvertCreditsToQueue();
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns str unchanged when the font has a glyph for every character. For a missing
    /// non-whitespace character, the result is rebuilt from the original str with each occurrence
    /// wrapped in double braces. For example, "a#b" with no glyph for '#' splits into "a" and "b"
    /// and becomes "a{{#}}b".
    /// </summary>
    private string WhiteSpaceCheck(UIFont data, string str)
    {
        bool hasMissingChars = NGUIText.HasMissingCharacters(data, str);
        string path = str;
        if (hasMissingChars)
        {
            for (int i = 0; i < str.Length; i++)
            {
                BMGlyph g = data.bmFont.GetGlyph(str[i]);
                if (g == null)
                {
                    char c = str[i];
                    // Whitespace characters are skipped here, so they are never wrapped in braces.
                    if (c == '\n' || c == '\t' || c == '\r' || c == ' ') // NEVER RUN WHITESPACE CHECK FOR WHITESPACE. IS THIS REALLY NECESSARY, YES. YES IT IS. DON'T MESS WITH WHITESPACE
                        continue;
                    Debug.Log("This key does not exist " + str[i] + " keycode " + (int)str[i]);
                    string[] splitString = str.Split(str[i]);

                    path = string.Empty;

                    // Each piece except the last gets the marker appended, so the marker lands
                    // exactly where the split character was.
                    for (int j = 0; j < splitString.Length - 1; j++)
                    {
                        splitString[j] += "{{" + str[i] + "}}";
                       
                        path += splitString[j];
                    }

                    if (splitString != null && splitString.Length > 0) 
                    { path += splitString[(splitString.Length - 1)]; }
                   
                }
            }
        }

        return path;
    }

    /// <summary>
    /// Decides whether the block being built is finished before the line cred is added. Headers,
    /// subheaders and images always answer true. A title answers true only if the block already has
    /// a title, subheader or header. Body text answers true only after an image, so consecutive
    /// body lines stay together.
    /// </summary>
    private bool NullChecker(T_429B21AA cred, Credit creds)
    {
        switch (cred.creditsType)
        {
            case T_429B21AA.CreditType.kHeader:
                return true;
            case T_429B21AA.CreditType.kSubheader:
                return true;
            case T_429B21AA.CreditType.kTitle:
                if (!string.IsNullOrEmpty(creds.Title) || !string.IsNullOrEmpty(creds.Header2) || !string.IsNullOrEmpty(creds.Header))
                {
                    return true;
                }
                break;
            case T_429B21AA.CreditType.kBody:
                if (creds.CreditImage != null)
                {
                    return true;
                }
                break;
            case T_429B21AA.CreditType.kImage:
                return true;
        }

        return false;
    }

    /// <summary>
    /// Walks credlines in order, accumulating fields into one Credit. It enqueues the block
    /// whenever NullChecker says a new one starts, after every image line, and once at the end.
    /// Example: Header "Cast", Title "Lead", Body "A", Body "B" enqueues a blank block (the header
    /// flushes the empty one), then {Header "Cast"}, then {Title "Lead", BodyText "A\nB"}.
    /// </summary>
    private void ConvertCreditsToQueue()
    {
        Credit creds = new Credit();

        if (queueCreds == null)
        {
            queueCreds = new Queue<Credit>();
        }

        if (credlines == null || credlines.Count == 0)
            return;
        if (credlines != null)
        {
            for (int i = 0; i < credlines.Count; i++)
            {
                T_429B21AA cred = credlines[i];
                // NOT EVERY CREDITS IS THE SAME, THIS IS WHAT HAPPENS!
                bool dqcond = NullChecker(cred, creds);

                switch (cred.creditsType)
                {
                    case T_429B21AA.CreditType.kHeader:
                        if (dqcond)
                        {
                            queueCreds.Enqueue(creds);
                            creds = new Credit();
                        }
                        creds.Header = WhiteSpaceCheck(T_6AFCB1DC.s_HeaderFont, cred.text);
                        break;
                    case T_429B21AA.CreditType.kSubheader:
                        if (dqcond)
                        {
                            queueCreds.Enqueue(creds);
                            creds = new Credit();
                        }
                        creds.Header2 = WhiteSpaceCheck(T_6AFCB1DC.s_SubHeaderFont, cred.text);
                        break;
                    case T_429B21AA.CreditType.kTitle:
                        if (dqcond)
                        {
                            queueCreds.Enqueue(creds);
                            creds = new Credit();
                        }
                        creds.Title = WhiteSpaceCheck(T_6AFCB1DC.s_TitleFont, cred.text);
                        break;
                    case T_429B21AA.CreditType.kBody:
                        if (dqcond)
                        {
                            queueCreds.Enqueue(creds);
                            creds = new Credit();
                        }
                        // Several body lines join with newlines into one text block.
                        if (!string.IsNullOrEmpty(creds.BodyText))
                        {
                            creds.BodyText = creds.BodyText + "\n" + WhiteSpaceCheck(T_6AFCB1DC.s_BodyFont, cred.text);
                        }
                        else
                        {
                            creds.BodyText += WhiteSpaceCheck(T_6AFCB1DC.s_BodyFont, cred.text);
                        }
                        break;
                    case T_429B21AA.CreditType.kImage:
                        // The image is found by exact texture name. When none matches, the block
                        // is still enqueued without an image; an image line always closes the
                        // block.
                        Texture t = null;
                        if (m_Textures != null)
                        {
                            for (int j = 0; j < m_Textures.Count; j++)
                            {
                                if (m_Textures[j].name == cred.text)
                                {
                                    t = m_Textures[j];
                                    break;
                                }
                            }
                        }

                        if (t != null)
                        {
                            creds.CreditImage = t;
                        }
                        queueCreds.Enqueue(creds);
                        creds = new Credit();
                        break;
                }
            }
            // Enqueues the last block, even if it was left empty after an image line.
            queueCreds.Enqueue(creds);
        }
    }

    /// <summary>
    /// Takes a free pooled object, appends it to the active queue and activates it under m_UIActive
    /// with the block's content and the previous object. Does nothing when the pool is empty.
    /// </summary>
    private void _InitializeCreditsObject(Credit credit)
    {
        if (creditQueue.Count > 0)
        {
            GameObject go = creditQueue.Dequeue();
            T_6AFCB1DC credits = go.GetComponentInChildren<T_6AFCB1DC>();
            if (credits != null)
            {
                creditDequeue.Enqueue(go);
                credits.activate(m_UIActive.transform, credit.Header, credit.Header2, credit.Title, credit.BodyText, credit.CreditImage, lastCreditsObject);
                lastCreditsObject = go;
            }
        }
    }

    private void _DLLCreditsRolling(bool test)
    {
        // A positive return from the native call sets creditsRolling; otherwise Update drains the
        // active objects and closes. The call's inputs include isMaxScrolling, creditsRolling,
        // m_creditSpeed and test.
        creditsRolling = (Native.dll.dg.dllf_534_0(-6343.1, -17871.762319131646, -0, +3.75, isMaxScrolling ? 24 : -17, -6343.1, +5898.8, m_creditSpeed, -6343.1, (isMaxScrolling ? -14051.76231913165 : isMaxScrolling ? 24 : -17), +1.33, -903.9, -3826.397708163905, creditsRolling ? 127 : -0, -19081.762319131647, -6343.1, (isMaxScrolling ? 24 : -17), -19081.762319131647, +7.24, +6.08, (creditsRolling ? m_creditSpeed : +1.33), +2.88, (isMaxScrolling ? 24 : -17), +2.14, +4.87, +0.36, 2.07, +1897.52, -14051.76231913165, +5.65, (test ? m_creditSpeed : -3826.397708163905)) > 0);
    }

    public void UpdateAcceptingInput(bool _bAccept)
    {
        m_acceptingInput = _bAccept;
    }

    /// <summary>
    /// Deactivates the object after the base handling; Close simply routes here.
    /// </summary>
    public override void Back()
    {
        base.Back();
        if (gameObject.activeInHierarchy)
        {
            gameObject.SetActive(false);
        }
    }

    public void Close()
    {
        Back();
    }

    /// <summary>
    /// After the base close, clears rolling and tears down sound, listeners and assets.
    /// </summary>
    public override void _Close()
    {
        base._Close();
        creditsRolling = false;
        _DestroyCredits();
    }

    private void _DestroyCredits()
    {
        creditsRolling = false;
        // Stops only the voice started by an Episode*Selected call, using the id that PlaySound
        // returned.
        if (speakerData != null && speakerData.GetVoice(soundID) != null)
        { speakerData.GetVoice(soundID).Stop(soundID, 2f); }


        // unpause the SFX and Voice groups
        T_E8819104.Singleton.UnpauseAllSounds();

        // Raised before unloadAssets, which clears the event's listeners.
        if (OnDoneScrolling != null) { OnDoneScrolling(); }

        unloadAssets();
        // The sound data loaded by loadAll is released last.
        if ((bool)T_E8819104.Singleton)
        {
            T_E8819104.Singleton.unloadAll();
        }
    }
}
