/// <summary>
/// Template holding one text string for each of five languages.
/// </summary>
public class LocalizedTextTemplate : T_EFBC2CDB
{
    public string m_english;
    public string m_french;
    public string m_italian;
    public string m_german;
    public string m_spanish;
}
