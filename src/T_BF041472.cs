/*
 * Manages the save-slot menu and the one-time loading of save headers. Header loading is tracked
 * by a static state that all instances share (uninitialized, initializing, initialized).
 * SetupInitialSaveHeaders completes at once when save functions are blocked; otherwise it starts a
 * header load and waits for the onHeadersLoaded callback, or retries every two seconds through a
 * coroutine run on the game instance. The instance methods set up each slot, send the delete input
 * to the selected slot, set the window options from that slot's data, and pass input and
 * control-type changes to every slot.
 */
using UnityEngine;
using System.Collections;

public class T_BF041472 : MonoBehaviour
{
    /// <summary>
    /// kInitializing is -1 and is set only while waiting for the header callback.
    /// </summary>
    public enum eSaveSetupState { kUnInitialized = 0, kInitialized = 1, kInitializing = -1 }
    public static eSaveSetupState s_savesSetup = eSaveSetupState.kUnInitialized; // Static so the save headers are loaded once and the UI save icons can be initialized later
    public T_B64094DE[] m_saves;
    public T_51AF6A60    m_savesMenu;
    public T_CCEFA2EA    m_window;

    // Retries header loading until the saves menu can be initialized
    static Coroutine RetryingHeadersCoroutine = null;
    public void Setup()
    {
        for (int i = 0; i < this.m_saves.Length; ++i)
        {
            this.m_saves[i].Setup(i);
        }
        this.gameObject.SetActive(true);
    }

    public static void SetupInitialSaveHeaders()
    {
        // Unsubscribes itself first, so one prefs-initialized event triggers at most one attempt;
        // calls made while initializing or initialized do nothing.
        T_4374D5FF.onPrefsInitialized -= SetupInitialSaveHeaders;
        if (s_savesSetup == eSaveSetupState.kUnInitialized )
        {
            if (T_5E38271D.s_SaveFunctionsBlocked)
            {
                T_A6E913D1.Instance.m_saveManager.onHeadersLoaded += AllSaveHeadersLoaded;
                // Invoking the event right away runs AllSaveHeadersLoaded, which unsubscribes and
                // marks the state initialized without any load; any other subscribers of the event
                // run too.
                T_A6E913D1.Instance.m_saveManager.onHeadersLoaded();
                StopReSetupCoroutine();//incase a loop is going, stop it
            }
            // Load headers only when a valid user is logged in
            else if (T_745393DF.HasValidUser() && !T_A6E913D1.Instance.m_saveManager.m_waitingForLoadCallback && T_A6E913D1.Instance.m_saveManager.LoadAllHeaders())
            {
                // Reached only with a valid user, no pending load callback, and LoadAllHeaders
                // returning true; the state stays initializing until the callback fires.
                T_A6E913D1.Instance.m_saveManager.onHeadersLoaded += AllSaveHeadersLoaded;
                s_savesSetup = eSaveSetupState.kInitializing;//this is the time period when waiting for the callback
                StopReSetupCoroutine();
            }
            else if (RetryingHeadersCoroutine == null) RetryingHeadersCoroutine = T_A6E913D1.Instance.StartCoroutine(RetryInitializeHeaders());
        }
    }

    //Call back to update the initialization status
    public static void AllSaveHeadersLoaded()
    {
        T_A6E913D1.Instance.m_saveManager.onHeadersLoaded -= AllSaveHeadersLoaded;
        s_savesSetup = eSaveSetupState.kInitialized;
    }

    static IEnumerator RetryInitializeHeaders()
    {
        // Waits two seconds and clears its handle so a new retry can start, then tries again; it
        // keeps looping while the conditions fail and the state stays uninitialized.
        yield return T_DAEEFD72.Seconds(2f);
        RetryingHeadersCoroutine = null;
        SetupInitialSaveHeaders();
    }

    public static void StopReSetupCoroutine()
    {
        if (RetryingHeadersCoroutine != null)
        {
            T_A6E913D1.Instance.StopCoroutine(RetryingHeadersCoroutine);
            RetryingHeadersCoroutine = null;
        }
    }

    public void DeletePressed()
    {
        TrashCurrent();
    }

    public void TrashCurrent()
    {
        // Only the first selected slot is trashed.
        for (int i = 0; i < this.m_saves.Length; ++i)
        {
            if (this.m_saves[i].m_button.Selected)
            {
                this.m_saves[i].TrashSave();
                break;
            }
        }
    }

    public void Update()
    {
        if (T_A6E913D1.Instance.m_inputManager.GetInputState(eGameInput.kDeleteSave) == eInputState.kDown)
        {
            this.DeletePressed();
        }
        for (int i = 0; i < this.m_saves.Length; ++i)
        {
            // Options follow the first selected slot; the fourth flag is set only when that slot
            // has data.
            if (this.m_saves[i].m_button.Selected)
            {
                if (this.m_saves[i].HasData())
                {
                    this.m_window.SetOptions(false, false, true, true, false, "GLOBAL_UI_SELECT", false);
                }
                else
                {
                    this.m_window.SetOptions(false, false, true, false, false, "GLOBAL_UI_SELECT", false);
                }
                break;
            }
        }
    }

    public void SetControlType()
    {
        for (int i = 0; i < this.m_saves.Length; ++i)
        {
            this.m_saves[i].SetControlType();
        }
    }

    public void ReSelectMenu()
    {
        // Falls back to the first button when nothing is selected, then highlights the selection.
        if (this.m_savesMenu.SelectedButton == null)
        {
            this.m_savesMenu.SetCurrentToFirst();
        }

        if (this.m_savesMenu.SelectedButton != null)
        {
            this.m_savesMenu.SelectedButton.Highlight(true);
        }
        else
        {
            Debug.LogError("Selected Button was still null after being set, this shouldn't happen.");
        }
    }
    
    public void UpdateAcceptingInput(bool accepting)
    {
        for (int i = 0; i < this.m_saves.Length; ++i)
        {
            this.m_saves[i].m_button.AcceptingInput = accepting;
        }
    }

    public bool Back()
    {
        // When the current game-state slot has no data, that slot is selected again and false is
        // returned; otherwise the menu hides and true is returned.
        if (!m_saves[T_A6E913D1.Instance.m_gameStateManager.currentSlot].HasData())
        {
            m_saves[T_A6E913D1.Instance.m_gameStateManager.currentSlot].SaveSelected();
            return false;
        }
        this.gameObject.SetActive(false);
        return true;
    }

    public void DenyTrash()
    {
        // Forwards to the first slot only.
        this.m_saves[0].DenyTrash();
        return;
    }
}
