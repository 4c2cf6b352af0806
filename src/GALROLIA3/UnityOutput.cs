namespace GALROLIA3
{
	/// <summary>
	/// Routes every output channel to T_EE003B9D; the echoToGameData flag is accepted but never
	/// read here, and the two parameterless members do nothing.
	/// </summary>
	internal class UnityOutput : IOutput
	{
		void IOutput._1CEC5F911(string message, bool echoToGameData)
		{
			// The message is wrapped in a rich-text color tag, so it only shows tinted in consoles
			// that render such tags.
			T_EE003B9D.Log("<color=#0000f000>" + message + "</color>");
		}

		void IOutput._12C2FD698(string message, bool echoToGameData)
		{
			T_EE003B9D.Log(message);
		}

		void IOutput._182DD07DA()
		{
		}

		void IOutput._1E42CA95D()
		{
		}

		void IOutput._145EFAE88(string message, bool echoToGameData)
		{
			T_EE003B9D.LogError(message);
		}

		void IOutput._1260ACCFA(string message, bool echoToGameData)
		{
			T_EE003B9D.LogWarning(message);
		}

		void IOutput._163A400F1(string message)
		{
			T_EE003B9D.Log("Info: " + message);
		}

		void IOutput._140A7A799(string title, string message)
		{
			// Title and body go out as two separate error entries rather than one combined line.
			T_EE003B9D.LogError("Dialog: " + title);
			T_EE003B9D.LogError("Dialog: " + message);
		}

		void IOutput._1B86EC22A(string message)
		{
			T_EE003B9D.Log("Status: " + message);
		}
	}
}
