/// <summary>
/// Int watch variable. Constructing it registers it with the console under its name, replacing any
/// earlier one of that name, and GetValue boxes the current value.
/// </summary>
public class T_C99FBE0D : T_BA5233E1
{
    private int         m_value;     // the int reference to store

    public T_C99FBE0D( string name )
        : base( name )
    {
    }

    public int Value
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
