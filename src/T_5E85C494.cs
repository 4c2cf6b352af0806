/// <summary>
/// Float watch variable. Constructing it registers it with the console under its name through the
/// base class, replacing any earlier one of that name, and GetValue boxes the current value.
/// </summary>
public class T_5E85C494 : T_BA5233E1
{
    private float       m_value;     // the float reference to display..

    public T_5E85C494( string name )
        : base( name )
    {
    }

    public float Value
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
