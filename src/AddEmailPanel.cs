/*
 * Lets a player enter an email address and submit it for linking to their account, showing each
 * server reply as a localized message. Setup clears the form and, if a player is signed in,
 * requests the current link state. AcceptPressed checks the address format and submits it. Both
 * requests reply through callbacks that store the parsed result in m_semResult and m_semData
 * before choosing a message for m_outputLabel.
 */
using UnityEngine;
using SEM = OSuite.SEMAccount;
using Response = OSuite.ResponseContext;
using Result = OSuite.SEMAccount.SEMResult;
using System.Text.RegularExpressions;

public class AddEmailPanel : MonoBehaviour
{
	public UIInput m_emailInput;
	public UITextLabelMessage m_outputLabel;
	private bool m_success = false;

	private SEM.SEMData m_semData;
	private Result m_semResult;

	/// <summary>
	/// Gate checked by AcceptPressed and toggled by UpdateAcceptingInput, which also enables or
	/// disables the input widget.
	/// </summary>
	private bool acceptingInput = true;

	void Awake()
	{
	}

	/// <summary>
	/// Clears the address and message and activates the panel. The link request is sent only when
	/// AuthenticationManager and its player account both exist and the player is signed in; its
	/// answer arrives later in ProcessLinkUserResponse.
	/// </summary>
	public void Setup()
	{
		m_emailInput.value = string.Empty;
		m_outputLabel.text = string.Empty;
		m_emailInput.isSelected = false;
		this.gameObject.SetActive(true);

        if (OSuite.AuthenticationManager.Instance != null && OSuite.AuthenticationManager.Instance.PlayerAccount != null && OSuite.AuthenticationManager.Instance.PlayerAccount.IsSignedIn())
        {
            SEM.LinkUser(OSuite.AuthenticationManager.Instance.PlayerAccount.GetUID(), (response) => { ProcessLinkUserResponse(response); });
        }
        m_success = false;
	}

	void Update()
	{
		// Game input stays blocked for as long as Backspace is held, and the block is lifted on
		// the first frame it is not held.
		if(Input.GetKey(KeyCode.Backspace))
		{
			GameplayManager.Instance.m_inputManager.BlockInput(true);
		}
		else if(GameplayManager.Instance.m_inputManager.InputBlocked)
		{
			GameplayManager.Instance.m_inputManager.BlockInput(false);
		}

		// A menu-select press submits only while the network manager exists and reports Online;
		// offline presses are ignored.
		if(GameplayManager.Instance.m_inputManager.GetInputState(eGameInput.kMenuSelect) == eInputState.kDown && GameplayManager.Instance.m_networkManager != null && GameplayManager.Instance.m_networkManager.CurrentNetworkState == NetworkManager.NetworkState.Online)
		{
			AcceptPressed();
		}
	}

	public void AcceptPressed()
	{
		string email = m_emailInput.value;

		// An empty field or a disabled panel makes the call do nothing, and the message label is
		// left unchanged.
		if(acceptingInput && !string.IsNullOrEmpty(email))
		{
			Regex emailRegex = new Regex (@"^[\w!#$%&'*+\-/=?\^_`{|}~]+(\.[\w!#$%&'*+\-/=?\^_`{|}~]+)*@((([\-\w]+\.)+[a-zA-Z]{2,4})|(([0-9]{1,3}\.){3}[0-9]{1,3}))$"); 
			Match match = emailRegex.Match(email); 
			
			if (!match.Success)
			{
				m_outputLabel.textKey = "MAINMENU_UI_SEA_EMAILFORMATERROR";
				m_success = false;
				return;
			}

			m_success = false;

			NetworkSEMAccountManager.SubmitEmail(m_emailInput.value, (response) => { ProcessSubmitEmailResponse(response); });
		}
	}

	public void SetControlType()
	{
	}
	
	public void UpdateAcceptingInput(bool _val)
	{
		acceptingInput = _val;
		m_emailInput.enabled = _val;
	}

	/// <summary>
	/// A null response shows the error message. Of the parsed states, only Success and EmailSent
	/// change the label; any other state leaves it as it was.
	/// </summary>
	private void ProcessLinkUserResponse(Response response)
	{
		if (response != null)
		{
			m_semResult = SEM.ProcessLinkUserResult(response, out m_semData);

			if(m_semResult.state == SEM.SEMState.Success)
			{
				m_outputLabel.InitialiseTextKey("MAINMENU_UI_SEA_EMAILLINKED");
			}
			else if(m_semResult.state == SEM.SEMState.EmailSent)
			{
				m_outputLabel.InitialiseTextKey("MAINMENU_UI_SEA_EMAILSENT");
			}
		}
		else
		{
			m_outputLabel.InitialiseTextKey("MAINMENU_UI_SEA_ERROR");
		}
	}

	/// <summary>
	/// Maps four result states to messages. After any non-null response it starts CheckSEMState on
	/// this component, so that coroutine stops if the panel's GameObject is deactivated.
	/// </summary>
	private void ProcessSubmitEmailResponse(Response response)
	{
		if (response != null)
		{
			m_semResult = SEM.ProcessSubmitEmailResult(response, out m_semData);

			if(m_semResult.state == SEM.SEMState.AlreadyLinked)
			{
				m_outputLabel.InitialiseTextKey("MAINMENU_UI_SEA_EMAILLINKED");
			}
			else if(m_semResult.state == SEM.SEMState.EmailUnconfirmed)
			{
				m_outputLabel.InitialiseTextKey("MAINMENU_UI_SEA_EMAILUNCONFIRMED");
			}
			else if(m_semResult.state == SEM.SEMState.EmailSent)
			{
				m_outputLabel.InitialiseTextKey("MAINMENU_UI_SEA_EMAILSENT");
			}
			else if(m_semResult.state == SEM.SEMState.Error)
			{
				m_outputLabel.InitialiseTextKey("MAINMENU_UI_SEA_ERROR");
			}

			StartCoroutine(NetworkSEMAccountManager.CheckSEMState());
		}
		else
		{
			m_outputLabel.InitialiseTextKey("MAINMENU_UI_SEA_ERROR");
		}
	}

	/// <summary>
	/// The cursor tint is grey while the panel is active and goes back to white when it is
	/// disabled.
	/// </summary>
	void OnEnable()
	{
		ControlsUIManager.Singleton.TintMouse(Color.grey);
	}

	void OnDisable()
	{
		ControlsUIManager.Singleton.TintMouse(Color.white);
	}
}
