/// <summary>
/// Named value shown by the debug console; subclasses supply the value through GetValue.
/// </summary>
public abstract class T_BA5233E1
{
    public abstract object GetValue();
    private string      m_name = "Default WatchVar";    //nice name to display.. most of the time it should coincide with the variable name...
    /// <summary>
    /// Registration happens in the constructor, so every instance is registered under its name as
    /// soon as it is built.
    /// </summary>
    public T_BA5233E1( string name )
    {
        m_name = name;
        T_EE003B9D.RegisterWatchVar( m_name, this );
    }

    public string Name
    {
        get
        {
            return m_name;
        }
        // Renaming does not update the registration, which stays under the name given at
        // construction.
        set
        {
            m_name = value;
        }
    }
}
