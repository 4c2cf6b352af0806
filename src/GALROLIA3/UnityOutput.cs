/*
 * Adapts CoreUtils.IOutput to the Log, LogWarning and LogError methods of T_EE003B9D, adding a
 * prefix or color tag for each kind of message; echoToGameData is ignored, and FlushOutput and
 * ClearText do nothing.
 */
namespace GALROLIA3
{
	internal class UnityOutput : CoreUtils.IOutput
	{
		void CoreUtils.IOutput.GreenMsg(string message, bool echoToGameData)
		{
			T_EE003B9D.Log("<color=#0000f000>" + message + "</color>");
		}

		void CoreUtils.IOutput.Msg(string message, bool echoToGameData)
		{
			T_EE003B9D.Log(message);
		}

		void CoreUtils.IOutput.FlushOutput()
		{
		}

		void CoreUtils.IOutput.ClearText()
		{
		}

		void CoreUtils.IOutput.ErrorMsg(string message, bool echoToGameData)
		{
			T_EE003B9D.LogError(message);
		}

		void CoreUtils.IOutput.WarningMsg(string message, bool echoToGameData)
		{
			T_EE003B9D.LogWarning(message);
		}

		void CoreUtils.IOutput.InfoLabel(string message)
		{
			T_EE003B9D.Log("Info: " + message);
		}

		void CoreUtils.IOutput.ErrorDialog(string title, string message)
		{
			// No dialog is shown; the title and the message become two separate error entries.
			T_EE003B9D.LogError("Dialog: " + title);
			T_EE003B9D.LogError("Dialog: " + message);
		}

		void CoreUtils.IOutput.StatusMsg(string message)
		{
			T_EE003B9D.Log("Status: " + message);
		}
	}
}
