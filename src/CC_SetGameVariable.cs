using UnityEngine;

/// <summary>
/// Scripting step that writes a sound-engine game variable, addressed by number when the name
/// parses as an int, otherwise by name.
/// </summary>
public class CC_SetGameVariable : FlowControlNode
{
    // A name or identifier for the game variable.
    private string m_gameVariableName = string.Empty;
    // The new value of the game variable.
    private float m_gameVariableValue = 0f;
    // Is the game variable value set to a random value.
    private bool m_isGameVariableRandom = false;

    /// <summary>
    /// Both branches assign the same value, so this behaves as a plain setter.
    /// </summary>
    public bool randomValue { get { return m_isGameVariableRandom; } set { if (value == true) { m_isGameVariableRandom = value; } else { m_isGameVariableRandom = value; } } }

    public string gameVarName { get { return m_gameVariableName; } set { m_gameVariableName = value; } }

    public float gameVarValue { get { return m_gameVariableValue; } set { m_gameVariableValue = value; } }

    public override void Started()
    {
        base.Started();

        // Overwritten by TryParse; the -1 is never used as an id.
        int numFieldValue = -1;

        //Check if the field is a number or a string. 
        if (int.TryParse(m_gameVariableName, out numFieldValue) == true)
        {
            //The Criware method only works with GetCriwareGameVariable(int) and SetCriwareGameVariable(int), if passing in a string it will fail.
            //Hack to handle if the designer added a field that is only a number so we know they were trying to get a number in it.
            AutoFade.SetCriwareGameVariable(numFieldValue, m_gameVariableValue, m_isGameVariableRandom);
        }
        else if (string.IsNullOrEmpty(m_gameVariableName) == false)
        {
            //Must use a string variable as the field value is not a number so the GetCriwareGameVariable(int) function will break.
            AutoFade.SetCriwareGameVariable(m_gameVariableName, m_gameVariableValue, m_isGameVariableRandom);
        }
        else
        {
            // Reached only for a null or empty name; nothing is set in that case.
            CoreUtils.Logger.ErrorMsg("The game variable for " + this.nodeName + " is empty.");
        }
    }
}
