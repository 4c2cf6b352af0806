/*
 * Fills a choice-statistics panel from the current game state. Setup reads each named state
 * variable, tells each option whether its required values match, totals the world or friend
 * percentages, and pushes any rounding gap onto the largest option so the total becomes 100. The
 * other methods pass show and hide calls on to every option.
 */
using UnityEngine;

public class T_8F7CA4EC : MonoBehaviour
{
    public UITexture m_texture;
    public T_80D0C1C9[] m_options;
    public string[] m_variables;
    public UITable m_optionsTable;

    public T_8F7CA4EC()
    {
        // By default the panel tracks one state variable.
        this.m_variables = new string[1];
    }

    public void Setup(bool world)
    {
        // Values are read by name from the current model. Index k of an option's m_choiceValues
        // matches variable k here.
        var array = new int[this.m_variables.Length];
        for (int i = 0; i < this.m_variables.Length; i++)
        {
            array[i] = T_A6E913D1.Instance.m_gameStateManager.GetCurrentModel().GetVal(this.m_variables[i]);
        }
        var maxVal = 0;
        var maxIndex = 0;
        var maxPerc = 0;
        for (int j = 0; j < this.m_options.Length; j++)
        {
            var isValid = true;
            for (int k = 0; k < array.Length; k++)
            {
                // A negative required value means the option ignores that variable; an option that
                // ignores every variable stays valid.
                if (this.m_options[j].m_choiceValues[k] >= 0)
                {
                    for (int l = 0; l < this.m_options[j].m_choiceValues.Length; l++)
                    {
                        // isValid holds the result for the variable being checked; a miss on any
                        // checked variable ends the check for this option.
                        isValid = (this.m_options[j].m_choiceValues[k] == array[k]);
                        if (isValid)
                        {
                            break;
                        }
                    }
                    if (!isValid)
                    {
                        break;
                    }
                }
            }
            // Percentages are read after the option's own Setup.
            this.m_options[j].Setup(isValid, world);
            if (world)
            {
                maxVal += this.m_options[j].m_worldPercent;
            }
            else
            {
                maxVal += this.m_options[j].m_friendPercent;
            }
            // The strict comparison keeps the first option on ties. When every percentage is 0,
            // maxIndex stays 0.
            if (world)
            {
                if (this.m_options[j].m_worldPercent > maxPerc)
                {
                    maxIndex = j;
                    maxPerc = this.m_options[j].m_worldPercent;
                }
            }
            else if (this.m_options[j].m_friendPercent > maxPerc)
            {
                maxIndex = j;
                maxPerc = this.m_options[j].m_friendPercent;
            }
        }
        // The gap goes to the largest option. For 33, 33 and 33 the total is 99, so the first
        // option becomes 34. A total of 0 is left as it is.
        if (maxVal < 100 && maxVal > 0)
        {
            if (world)
            {
                this.m_options[maxIndex].m_worldPercent += 100 - maxVal;
            }
            else
            {
                this.m_options[maxIndex].m_friendPercent += 100 - maxVal;
            }
        }
        else if (maxVal > 100)
        {
            if (world)
            {
                this.m_options[maxIndex].m_worldPercent -= maxVal - 100;
            }
            else
            {
                this.m_options[maxIndex].m_friendPercent -= maxVal - 100;
            }
        }
        this.m_optionsTable.Reposition();
    }

    public void ShowStats(bool world)
    {
        for (int i = 0; i < this.m_options.Length; i++)
        {
            this.m_options[i].ShowStats(world);
        }
    }

    public void HidePercent()
    {
        for (int i = 0; i < this.m_options.Length; i++)
        {
            this.m_options[i].HidePercent();
        }
    }

    public void ShowPercent()
    {
        for (int i = 0; i < this.m_options.Length; i++)
        {
            this.m_options[i].ShowPercent();
        }
    }
}
