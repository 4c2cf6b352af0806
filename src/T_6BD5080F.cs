/*
 * Runs an in-game text message tab. LoadDialogs reads SMS records into m_contacts, keyed first by
 * lowercased contact and then by lowercased node name, and SetupSelection turns the contacts that
 * have visible messages into pooled buttons, with unread ones first. Choosing a button stores that
 * contact's name in m_currentContact. SetupPage then traverses the contact's matching records,
 * marks them seen and starts CR_ActiveMessages, which reveals the messages gathered by AddMessage
 * one at a time with a typing animation and sound. When the current scene's name matches a
 * record's dream scene, only records tagged with that scene count; otherwise only untagged records
 * that ShouldShow. Arrow buttons, panning and highlighting scroll whichever of the two scroll
 * views is on screen, and Init must run first because it creates both object pools.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class T_6BD5080F : T_87122939
{
    /// <summary>
    /// Template contact entry: Init adds it to the contact pool and hides it, and AddContact takes
    /// every shown contact from that pool.
    /// </summary>
    public T_EF99895D m_contact;
    public UIGrid m_contactGrid;
    public UIScrollView m_contactScrollView;

    /// <summary>
    /// Template message bubble, pooled and hidden the same way as m_contact.
    /// </summary>
    public T_AD5CB3F7 m_message;
    public UITable m_messageTable;
    public UIScrollView m_messageScrollView;

    /// <summary>
    /// Each arrow is shown only while the visible scroll view can move that way; a click steps one
    /// grid cell, while holding pans continuously.
    /// </summary>
    public T_16F32CBD m_arrowUp;
    public T_16F32CBD m_arrowDown;

    /// <summary>
    /// Guards Init so the callbacks are not subscribed and the pools are not built twice;
    /// ResetObjects also checks it before touching the pools.
    /// </summary>
    bool m_init = false;

    T_6324229 m_contactObjPool;
    T_6324229 m_messageObjPool;

    //<contact, <dialog nodeName, ifo-->
    Dictionary<string, Dictionary<string, ALRALIA.T_BFD9C065>> m_contacts = new Dictionary<string,Dictionary<string,ALRALIA.T_BFD9C065>>();

    //<contact: {dialog nodeNames}>
    List<string> m_dreamSceneContacts = new List<string>();
    /// <summary>
    /// True when the current scene's lowercased node name is in m_dreamSceneContacts, which
    /// LoadDialogs fills with the records' lowercased dreamScene values rather than contact names;
    /// false when there is no current scene.
    /// </summary>
    bool m_isDreamScene { get { return (T_A6E913D1.Instance.m_gameDataManager.currentScene != null) && m_dreamSceneContacts.Contains(T_A6E913D1.Instance.m_gameDataManager.currentScene.nodeName.ToLower()); } }

    /// <summary>
    /// Messages of m_reciever in the order AddMessage received them; only index 0 starts visible,
    /// and CR_ActiveMessages reveals the rest.
    /// </summary>
    List<T_AD5CB3F7> m_currentMessages = new List<T_AD5CB3F7>();

    /// <summary>
    /// Contacts with at least one unread message; SetupSelection places them before m_oldContacts
    /// (contacts with none), both in button order and in m_tabNames.
    /// </summary>
    List<T_EF99895D> m_newContacts = new List<T_EF99895D>();
    List<T_EF99895D> m_oldContacts = new List<T_EF99895D>();

    bool m_firstSetup = true;

    // The shown contacts' names (lowercased), in button order; the selected one; the contact whose
    // messages are shown.
    List<string> m_tabNames = new List<string>();
    /// <summary>
    /// Index into m_tabNames taken from the selected button; it lines up because button order and
    /// m_tabNames are built in the same loop order.
    /// </summary>
    int m_tabIndex;
    string m_currentContact;

    /// <summary>
    /// The SMS record whose messages AddMessage keeps; SetSMSContact sets it and SetupSelection
    /// clears it.
    /// </summary>
    ALRALIA.T_BFD9C065 m_reciever;

    Coroutine m_animMessages;
    /// <summary>
    /// Running count of messages added for the page, used in their object names and passed to each
    /// message's Setup; SetupPage resets it.
    /// </summary>
    int m_messageIndex = 0;

    const int c_messageCount = 20;
    const int c_contactCount = 10;

    const float c_scrollForce = 1.2f;
    /// <summary>
    /// Pan step applied per hold callback; OnPan scales it by c_scrollForce, so (0, 0.03) becomes
    /// (0, 0.036).
    /// </summary>
    public Vector2 s_scrollAmt = new Vector2(0, .03f);

    const float c_typingTime = .6f;

    /// <summary>
    /// Height of one contact row, which ContactHighlighted uses to find a row's top and bottom.
    /// </summary>
    const float c_contactSize = 111f;

    /// <summary>
    /// Token and voice of the looping typing sound started in SetupPage; every stop path checks
    /// both before stopping it.
    /// </summary>
    T_E8819104.PlayBackToken m_smsSpeech;
    uint m_smsVoice;

    public override void Init()
    {
        if (!m_init)
        {
            m_arrowUp.m_clickedCallback = UpArrowClicked;
            m_arrowDown.m_clickedCallback = DownArrowClicked;

            m_arrowUp.m_holdCallback = UpArrowPressed;
            m_arrowDown.m_holdCallback = DownArrowPressed;

            m_contactScrollView.onMomentumMove += UpdateArrows;
            m_messageScrollView.onMomentumMove += UpdateArrows;

            m_contactScrollView.onStoppedMoving += UpdateArrows;
            m_messageScrollView.onStoppedMoving += UpdateArrows;

            // The pool receives c_contactCount fresh copies plus the template itself; the template
            // is then hidden so only handed-out copies appear.
            m_contactObjPool = new T_6324229(m_contact.gameObject, m_contactGrid.transform, c_contactCount);
            m_contactObjPool.AddObjects(c_contactCount);
            m_contactObjPool.Add(m_contact);

            m_contact.gameObject.SetActive(false);

            m_messageObjPool = new T_6324229(m_message.gameObject, m_messageTable.transform, c_messageCount);

            m_messageObjPool.AddObjects(c_messageCount);
            m_messageObjPool.Add(m_message);
            m_message.gameObject.SetActive(false);

            LoadData();

            base.Init();

            // Set last, so any later call does nothing.
            m_init = true;
        }
    }

    public void LoadData()
    {
        // Both data files are read from StreamingAssets, under Data/DataScripts.
        string dataPath = Application.streamingAssetsPath + "/Data/DataScripts/";

        LoadDialogs(dataPath + "SMSs_DIALOG.et.bytes", dataPath + "SMS.et.bytes");
    }

    #region Data Interface
    void LoadDialogs(string _dialogPath, string _smsPath)
    {
        BRAROTOR.T_1C4E8E29 dialogs = T_36BE1CF4.LoadDataProject(_dialogPath);
        BRAROTOR.T_1C4E8E29 smsObjs = T_36BE1CF4.LoadDataProject(_smsPath);

        // If the SMS project does not load, no contacts exist and every later lookup finds
        // nothing.
        if (smsObjs != null)
        {
            for (int i = 0; i < smsObjs.m_children.Count; ++i)
            {
                // Children of other types are skipped, and so are records with no contact.
                if (smsObjs.m_children[i] is ALRALIA.T_BFD9C065)
                {
                    ALRALIA.T_BFD9C065 sms = smsObjs.m_children[i] as ALRALIA.T_BFD9C065;

                    if (sms.contact != null)
                    {
                        if (!m_contacts.ContainsKey(sms.contact.ToLower()))
                        {
                            m_contacts.Add(sms.contact.ToLower(), new Dictionary<string, ALRALIA.T_BFD9C065>());
                        }

                        // Each distinct dreamScene is stored once, lowercased; m_isDreamScene
                        // matches the current scene against these names.
                        if ((!string.IsNullOrEmpty(sms.dreamScene)) && !m_dreamSceneContacts.Contains(sms.dreamScene.ToLower()))
                        {
							m_dreamSceneContacts.Add(sms.dreamScene.ToLower());
                        }
                        
                        // Node names must be unique within one contact, because Dictionary.Add
                        // throws on a repeat and the exception stops the rest of the load.
                        m_contacts[sms.contact.ToLower()].Add(sms.nodeName.ToLower(), sms);
                    }
                }
            }
        }
    }
    #endregion

    #region Custom NGUI Methods
    public override void ActivateTab()
    {
        base.ActivateTab();
        
        // While the tab is active, pan events are routed to OnPan; DeactivateTab removes the
        // handler.
        UICamera.onPan += OnPan;

        m_firstSetup = true;
    }

    public override void OpenToTab()
    {
        gameObject.SetActive(true);
        m_activeSprite.gameObject.SetActive(true);
        m_inactiveSprite.gameObject.SetActive(false);

        m_window.ShowOptions(false, false, false, true, "Global_UI_Select");

        UICamera.onPan += OnPan;
        
        base.SetupSpecific();
    }

    public override void UpdateAcceptingInput(bool _val)
    {
        base.UpdateAcceptingInput(_val);

        m_arrowDown.UpdateAcceptingInput(_val);
        m_arrowUp.UpdateAcceptingInput(_val);

        // When input is accepted on the contact list, the selection is cleared and pan is
        // unhooked. On the message page, pan is hooked and the message scroll view is selected so
        // it receives input. Refusing input unhooks pan and clears the selection.
        if (_val)
        {
            if (m_selection.gameObject.activeInHierarchy)
            {
                UICamera.onPan -= OnPan;
                UICamera.selectedObject = null;
                UICamera.selectedObject = null;
            }
            else
            {
                UICamera.onPan += OnPan;
                UICamera.selectedObject = m_messageScrollView.gameObject;
                UICamera.selectedObject = m_messageScrollView.gameObject;
            }
        }
        else
        {
            UICamera.onPan -= OnPan;
            UICamera.selectedObject = null;
            UICamera.selectedObject = null;
        }
    }

    public override void SetupSelection()
    {
        base.SetupSelection();

        // Releases pooled objects and clears the buttons, names and contact lists, so nothing from
        // the previous build remains.
        ResetObjects();

        if (m_isDreamScene)
        {
            string sceneName = T_A6E913D1.Instance.m_gameDataManager.currentScene.nodeName.ToLower();

			foreach (var pair in m_contacts)
			{
				bool dreamSceneContact = false;
				int unreadMessages = 0;
				string contactName = pair.Key;
				
				foreach (var pair2 in pair.Value)
				{
					// Only records tagged with this scene count, seen or not. For example, three
					// matching records with one Seen call AddContact(name, 2), which places the
					// contact among the new ones.
					if(!string.IsNullOrEmpty(pair2.Value.dreamScene) && pair2.Value.dreamScene.ToLower().Equals(sceneName))
					{
						// The button shows the contact as spelled in the last matching record, not
						// the lowercased key.
						contactName = pair2.Value.contact;
						dreamSceneContact = true;
						
						if(!pair2.Value.Seen)
						{
							unreadMessages++;
						}
					}
				}
				
				if(dreamSceneContact)
				{
					AddContact(contactName, unreadMessages);
				}
			}
        }
        else
        {
            foreach (var pair in m_contacts)
            {
                bool shouldShowContact = false;
                int unreadMessages = 0;
                string contactNames = pair.Key;

                foreach (var pair2 in pair.Value)
                {
                    // Outside dream scenes, a record counts only if it is untagged and ShouldShow.
                    if (string.IsNullOrEmpty(pair2.Value.dreamScene) && pair2.Value.ShouldShow)
                    {
                        contactNames = pair2.Value.contact;
                        shouldShowContact = true;

                        if (!pair2.Value.Seen)
                        {
                            unreadMessages++;
                        }
                    }
                }

                if (shouldShowContact)
                {
                    AddContact(contactNames, unreadMessages);
                }
            }
        }

        m_selection.m_buttons.Clear();

        // New contacts get indices 0 to n-1 and old ones continue from n, so with 2 new and 3 old
        // contacts the old indices are 2, 3 and 4.
        for (int i = 0; i < m_newContacts.Count; ++i)
        {
            m_newContacts[i].m_index = i;

            m_selection.AddButton(m_newContacts[i].m_button);
            m_tabNames.Add(m_newContacts[i].m_name.textKey.ToLower());
        }

        for (int i = 0; i < m_oldContacts.Count; ++i)
        {
            m_oldContacts[i].m_index = i + m_newContacts.Count;

            m_selection.AddButton(m_oldContacts[i].m_button);
            m_tabNames.Add(m_oldContacts[i].m_name.textKey.ToLower());
        }

        m_contactGrid.Reposition();

        m_reciever = null;

        m_window.ShowOptions(false, false, true, false, "Global_UI_Select");
        
        m_contactScrollView.ResetPosition();

        // The scroll view's y right after ResetPosition becomes the baseline that
        // ContactHighlighted measures row positions from.
        m_contactScrollViewY = m_contactScrollView.transform.localPosition.y;

        m_arrowUp.gameObject.SetActive(false);
        // The list starts at the top, so the up arrow is hidden; the down arrow shows only if the
        // list overflows.
        m_arrowDown.gameObject.SetActive(m_contactScrollView.shouldMoveDown);

        m_firstSetup = false;

        UICamera.selectedObject = null;
        UICamera.selectedObject = null;

        m_selection.ResetMenu();
    }

    public override void SetupSpecific()
    {
        // Requires SetupSelection to have filled m_tabNames; an empty list or a stale index throws
        // here.
        m_currentContact = m_tabNames[m_tabIndex];
        
        base.SetupSpecific();

        m_window.ShowOptions(false, false, false, true, "Global_UI_Select");

        UICamera.selectedObject = m_messageScrollView.gameObject;
    }

    public override void SetupPage()
    {
        base.SetupPage();

        // Tab names come from the button labels' textKey, lowercased; if one differs from the
        // contact key, the page is left without messages.
        if(!m_contacts.ContainsKey(m_currentContact))
        {
            return;
        }

        // Reset before traversal so message numbering and the visible list restart for this
        // contact.
        m_messageIndex = 0;
        m_currentMessages.Clear();

        if (m_isDreamScene)
        {
            string sceneName = T_A6E913D1.Instance.m_gameDataManager.currentScene.nodeName.ToLower();

            foreach(var pair in m_contacts[m_currentContact])
            {
                if(!string.IsNullOrEmpty(pair.Value.dreamScene) && pair.Value.dreamScene.ToLower().Equals(sceneName))
                {
                    // Seen is set only after InstantTraversal, so anything that reads Seen during
                    // traversal still sees the value from before the page opened.
                    pair.Value.InstantTraversal();
                    pair.Value.Seen = true;
                }
            }
        }
        else
        {
            foreach (var pair in m_contacts[m_currentContact])
            {
                if (string.IsNullOrEmpty(pair.Value.dreamScene) && pair.Value.ShouldShow)
                {
                    pair.Value.InstantTraversal();
                    pair.Value.Seen = true;
                }
            }
        }

        SetupMessageScrollView();

        // Content is bottom-aligned when it overflows, so only the up arrow can apply at first.
        m_arrowUp.gameObject.SetActive(m_messageScrollView.shouldMoveUp);
        m_arrowDown.gameObject.SetActive(false);

        // Reveal and typing sound start only when at least one message was collected.
        if(m_currentMessages.Count > 0)
        {
            m_animMessages = StartCoroutine(CR_ActiveMessages());

            if (T_E8819104.Singleton)
            {
                m_smsVoice = T_E8819104.Singleton.PlaySound(T_7F8868E.s_TypingParams,
                    ref m_smsSpeech,
                    m_smsVoice,
                    0,
                    -1.0f,
                    false);
            }
        }
    }

    /// <summary>
    /// Only ever switches the unread sprite on, stopping at the first unseen record that passes the
    /// same filter SetupSelection uses.
    /// </summary>
    public override void UpdateUnread()
    {
        base.UpdateUnread();

        if(m_isDreamScene)
        {
            string sceneName = T_A6E913D1.Instance.m_gameDataManager.currentScene.nodeName.ToLower();
            
            foreach(var pair in m_contacts)
            {
                foreach(var pair2 in pair.Value)
                {
                    if(!string.IsNullOrEmpty(pair2.Value.dreamScene) && pair2.Value.dreamScene.ToLower().Equals(sceneName) && !pair2.Value.Seen)
                    {
                        m_unreadSprite.gameObject.SetActive(true);
                        return;
                    }
                }
            }
        }
        else
        {
            foreach (var pair in m_contacts)
            {
                foreach(var pair2 in pair.Value)
                {
                    if(string.IsNullOrEmpty(pair2.Value.dreamScene) && pair2.Value.ShouldShow && !pair2.Value.Seen)
                    {
                        m_unreadSprite.gameObject.SetActive(true);
                        return;
                    }
                }
            }
        }
    }

    public override void SelectInSelection()
    {
        m_tabIndex = m_selection.SelectedButtonIndex;

        SetupSpecific();

        // Contact buttons go back to the pool once the message page is set up.
        m_contactObjPool.ReleaseAllObjects();
        T_E8819104.Singleton.Play(T_408CFC35.GetCurrentSelectSound());
    }

    public override void BackInSpecific()
    {
        // Rebuilds the contact list so unread counts reflect the messages just marked seen.
        SetupSelection();

        m_messageObjPool.ReleaseAllObjects();

        // Stops the reveal and the typing sound so neither continues after leaving the page.
        if (m_animMessages != null)
        {
            StopCoroutine(m_animMessages);
        }

        if(m_smsSpeech != null && m_smsSpeech.GetVoice(m_smsVoice) != null)
        {
            m_smsSpeech.GetVoice(m_smsVoice).Stop(m_smsVoice);
        }
        
        T_E8819104.Singleton.Play(T_408CFC35.GetCurrentBackSound());
    }

    public override void LeftInSpecific()
    {
    }

    public override void RightInSpecific()
    {
    }
    #endregion

    #region Custom Methods
    public void AddContact(string _name,
        int _unreadMessages)
    {
        GameObject obj = m_contactObjPool.GetGameObject(true);

        T_EF99895D newContact = obj.GetComponent<T_EF99895D>();

        newContact.Setup(_name, _unreadMessages);

        // Objects are named from the list count before adding, so with two new contacts already
        // listed the next one is named "New02".
        if (_unreadMessages > 0)
        {
            obj.name = "New" + (m_newContacts.Count.ToString("00"));
            m_newContacts.Add(newContact);
        }
        else
        {
            obj.name = "Old" + (m_oldContacts.Count.ToString("00"));
            m_oldContacts.Add(newContact);
        }
    }

    /// <summary>
    /// Looks up the lowercased node name under each contact. For the first contact that holds it
    /// with ShouldShow still false, it makes the record visible, makes it m_reciever and returns
    /// its lowercased contact. Returns null when no contact has the node or the record is already
    /// shown.
    /// </summary>
    public string SetSMSContact(string _message)
    {
        _message = _message.ToLower();

		foreach(var pair in m_contacts)
		{
			if(pair.Value.ContainsKey(_message) && !pair.Value[_message].ShouldShow)
			{
                pair.Value[_message].ShouldShow = true;
				m_reciever = pair.Value[_message];

				m_currentContact = m_reciever.contact.ToLower();

				return m_currentContact;
			}
		}
		
        return null;
    }

    public void AddMessage(ALRALIA.T_200B34A4 _data)
    {
        // Every added message takes a pooled object and a number, but only those whose SMSParent
        // is m_reciever are kept, and of those only the first stays active.
        GameObject obj = m_messageObjPool.GetGameObject(true);

        T_AD5CB3F7 message = obj.GetComponent<T_AD5CB3F7>();

        // The last argument is true only while m_currentMessages is still empty and the parent
        // record is unseen.
        message.Setup(_data, m_messageIndex, !_data.SMSParent.Seen && m_currentMessages.Count == 0);
        obj.name = "TextMessage" + (m_messageIndex.ToString("00"));

        if (m_reciever == _data.SMSParent)
        {
            message.gameObject.SetActive(m_currentMessages.Count == 0);
            m_currentMessages.Add(message);
        }
        
        m_messageIndex++;
    }

    /// <summary>
    /// Message 0 is already visible. After 0.5 s, each further message appears at the end of a
    /// frame with ".", ".." and "..." at 0.6 s steps, then its full text and a send or receive
    /// sound chosen by sender, then another 0.6 s pause. For example, three messages take about 0.5
    /// + 2 × 2.4 = 5.3 s.
    /// </summary>
    public IEnumerator CR_ActiveMessages()
    {
        yield return T_DAEEFD72.Seconds(.5f);

        int i = 1;

        while (i < m_currentMessages.Count)
        {
            yield return new WaitForEndOfFrame();

            m_currentMessages[i].gameObject.SetActive(true);
            // Copies the first message's tween progress so the new bubble matches its state.
            m_currentMessages[i].SetTweenFactor(m_currentMessages[0].m_tween.m_tweens[0].tweenFactor, true);
            m_currentMessages[i].ShowMinBG();

            m_currentMessages[i].m_messageLabel.text = ".";

            // The layout is redone after each size change so the newest bubble stays in view.
            SetupMessageScrollView();

            yield return T_DAEEFD72.Seconds(c_typingTime);
            m_currentMessages[i].m_messageLabel.text = "..";

            yield return T_DAEEFD72.Seconds(c_typingTime);
            m_currentMessages[i].m_messageLabel.text = "...";

            yield return T_DAEEFD72.Seconds(c_typingTime);
            m_currentMessages[i].ShowFullMessage();

            if(T_E8819104.Singleton && m_currentMessages[i].sender != null)
            {
                if (m_currentMessages[i].sender.ToLower().Equals("chloe"))
                {
                    T_E8819104.Singleton.Play(T_7F8868E.s_SendPerams);
                }
                else
                {
                    T_E8819104.Singleton.Play(T_7F8868E.s_RecievedPerams);
                }
            }

            SetupMessageScrollView();

            yield return T_DAEEFD72.Seconds(c_typingTime);

            i++;
        }

        // The typing sound stops once every message is shown.
        if (m_smsSpeech != null && m_smsSpeech.GetVoice(m_smsVoice) != null)
        {
            m_smsSpeech.GetVoice(m_smsVoice).Stop(m_smsVoice);
        }
    }

    public void SetupMessageScrollView()
    {
        m_messageTable.Reposition();

        // When messages overflow, content is pinned to the bottom so ResetPosition shows the
        // newest; otherwise it is pinned to the top.
        if (m_messageScrollView.shouldMoveVertically)
        {
            m_messageScrollView.contentPivot = UIWidget.Pivot.Bottom;
            m_messageScrollView.ResetPosition();
        }
        else
        {
            m_messageScrollView.contentPivot = UIWidget.Pivot.Top;
            m_messageScrollView.ResetPosition();
        }
    }
    #endregion

    #region Callbacks
    public void UpArrowPressed(T_16F32CBD _selectable)
    {
        OnPan(gameObject, s_scrollAmt);
    }

    public void UpArrowClicked(T_16F32CBD _selectable)
    {
        // Acts only when the button is not held, since holding already pans through
        // UpArrowPressed.
        if (!_selectable.IsHeld)
        {
            if (m_selection.gameObject.activeInHierarchy)
            {
                // Up moves content by minus one contact-grid cell height and down by plus one, and
                // the message view uses the same step; RestrictWithinBounds then pulls it back
                // inside its bounds.
                m_contactScrollView.MoveRelative(new Vector2(0, -m_contactGrid.cellHeight));
                m_contactScrollView.RestrictWithinBounds(true, false, true);
            }
            else if (m_specific.activeInHierarchy)
            {
                m_messageScrollView.MoveRelative(new Vector2(0, -m_contactGrid.cellHeight));
                m_messageScrollView.RestrictWithinBounds(true, false, true);
            }

            UpdateArrows();
        }
    }

    public void DownArrowPressed(T_16F32CBD _selectable)
    {
        OnPan(gameObject, -s_scrollAmt);
    }

    public void DownArrowClicked(T_16F32CBD _selectable)
    {
        if (!_selectable.IsHeld)
        {
            if (m_selection.gameObject.activeInHierarchy)
            {                
                m_contactScrollView.MoveRelative(new Vector2(0, m_contactGrid.cellHeight));
                m_contactScrollView.RestrictWithinBounds(true, false, true);
            }
            else if (m_specific.activeInHierarchy)
            {                
                m_messageScrollView.MoveRelative(new Vector2(0, m_contactGrid.cellHeight));
                m_messageScrollView.RestrictWithinBounds(true, false, true);
            }

            UpdateArrows();
        }
    }

    public void OnDisable()
    {
        if (m_smsSpeech != null && m_smsSpeech.GetVoice(m_smsVoice) != null)
        {
            m_smsSpeech.GetVoice(m_smsVoice).Stop(m_smsVoice);
        }
    }

    public void OnPan(GameObject go, Vector2 delta)
    {
        // Only the visible view pans, with delta scaled by c_scrollForce (1.2).
        if (m_selection.gameObject.activeInHierarchy)
        {
            m_contactScrollView.OnPan(delta * c_scrollForce);
        }
        else if(m_specific.activeInHierarchy)
        {
            m_messageScrollView.OnPan(delta * c_scrollForce);
        }
    }

    public void UpdateArrows()
    {
        if (m_selection.gameObject.activeInHierarchy)
        {
            m_arrowUp.gameObject.SetActive(m_contactScrollView.shouldMoveUp);
            m_arrowDown.gameObject.SetActive(m_contactScrollView.shouldMoveDown);
        }
        else if (m_specific.activeInHierarchy)
        {
            m_arrowUp.gameObject.SetActive(m_messageScrollView.shouldMoveUp);
            m_arrowDown.gameObject.SetActive(m_messageScrollView.shouldMoveDown);
        }
    }

    float m_contactScrollViewY;

    public void ContactHighlighted(int _index)
    {
        try
        {
			// With m_contactScrollViewY at 0 and index 2, top is 222 and bottom is 333. If the
			// view's y is 300, top is above it and the view moves by -78. If y is 0 and the panel
			// height is 250, bottom exceeds 250 and the view moves by 83.
			float top = (_index * c_contactSize) + m_contactScrollViewY;
			float bottom = ((_index + 1) * c_contactSize) + m_contactScrollViewY;
			
			if(top < m_contactScrollView.transform.localPosition.y)
			{
				Vector2 delta = Vector2.zero;
				
				delta.y = top - m_contactScrollView.transform.localPosition.y;
				
				m_contactScrollView.MoveRelative(delta);
				
				m_contactScrollView.RestrictWithinBounds(true);

                m_arrowUp.gameObject.SetActive(m_contactScrollView.shouldMoveUp);
                m_arrowDown.gameObject.SetActive(m_contactScrollView.shouldMoveDown);
			}
			else if(bottom > (m_contactScrollView.transform.localPosition.y + m_contactScrollView.panel.height))
			{
				Vector2 delta = Vector2.zero;
				
				delta.y = bottom - (m_contactScrollView.transform.localPosition.y + m_contactScrollView.panel.height);
				
				m_contactScrollView.MoveRelative(delta);
				
				m_contactScrollView.RestrictWithinBounds(true);

                m_arrowUp.gameObject.SetActive(m_contactScrollView.shouldMoveUp);
                m_arrowDown.gameObject.SetActive(m_contactScrollView.shouldMoveDown);
            }
        }
        catch(Exception) {}
    }

    public override void UpdateControlType()
    {
        // Mouse needs nothing. Controller clears the selection on the contact list and selects the
        // message scroll view on the message page, matching UpdateAcceptingInput.
        switch (T_408CFC35.CurrentScheme)
        {
            case UICamera.ControlScheme.Mouse:

                break;
            case UICamera.ControlScheme.Controller:
                if(m_selection.gameObject.activeInHierarchy)
                {
                    UICamera.selectedObject = null;
                    UICamera.selectedObject = null;
                }
                else
                {
                    UICamera.selectedObject = m_messageScrollView.gameObject;
                    UICamera.selectedObject = m_messageScrollView.gameObject;
                }

                break;
        }
    }

    public override void DeactivateTab()
    {
        base.DeactivateTab();

        // Unhooks pan and stops any running reveal and typing sound.
        UICamera.onPan -= OnPan;

        if(m_animMessages != null)
        {
            StopCoroutine(m_animMessages);
        }

        if (m_smsSpeech != null && m_smsSpeech.GetVoice(m_smsVoice) != null)
        {
            m_smsSpeech.GetVoice(m_smsVoice).Stop(m_smsVoice);
        }
    }
    #endregion

    #region Menu Navigation
    public void ResetObjects()
    {
        // The pools exist only after Init, so they are released only then; the lists are cleared
        // either way.
        if(m_init)
        {
            m_contactObjPool.ReleaseAllObjects();
            m_messageObjPool.ReleaseAllObjects();
        }

        m_selection.ClearButtons();

        m_tabNames.Clear();
        
        m_newContacts.Clear();
        m_oldContacts.Clear();
    }

    public override void ResetTab()
    {
        base.ResetTab();
        ResetObjects();
    }
    #endregion
}
