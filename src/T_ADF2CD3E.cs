/// <summary>
/// Bool watch variable. Constructing it registers it with the console under its name, replacing any
/// earlier one of that name, and GetValue boxes the value.
/// </summary>
public class T_ADF2CD3E : T_BA5233E1
{
    private bool m_value; // the bool reference to store

    public T_ADF2CD3E( string name )
        : base( name )
    {
    }

    public bool Value
    {
        get
        {
            return m_value;
        }
        set
        {
            m_value = value;
        }
    }

	public override object GetValue() {
		return m_value;
	}
}
