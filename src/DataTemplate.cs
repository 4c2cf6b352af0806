/// <summary>
/// Template whose only content is a single string of data.
/// </summary>
public class DataTemplate : T_EFBC2CDB
{
    public string m_Data;
}
