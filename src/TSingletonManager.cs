using UnityEngine;
using System.Collections.Generic;

// To be used by singletons derived from the Monobehavior class which
// needs the ability to cleanup data/must be removed during reset

public class TSingletonManager
{
	// Private variables
	List<IManagedSingleton> m_singletonList = new List<IManagedSingleton>();
	
	// Static variables/Accessors
	static TSingletonManager _s_instance = null;

    /// <summary>
    /// Creates the manager on first registration, so registering after Shutdown starts a fresh,
    /// empty list.
    /// </summary>
    public static void RegisterSingleton(IManagedSingleton singletonBehavior)
    {
        _s_Instance.InternalRegisterSingleton(singletonBehavior);
    }

    public static void Shutdown()
    {
        // Nothing was ever registered, so there is nothing to clean up and no manager is created.
        if (_s_instance == null)
            return;

        _s_instance.InternalPrepareToShutDown();
    }
	
	static TSingletonManager _s_Instance
	{
		get 
		{ 
			if ( _s_instance == null ) 
				_s_instance = new TSingletonManager();
			return _s_instance;
		}
	}
	
	// Private member functions
	void InternalRegisterSingleton(IManagedSingleton singletonBehavior)
	{
		m_singletonList.Add(singletonBehavior);
	}
	
	/// <summary>
	/// Calls every registered singleton once, in registration order, then drops the manager with
	/// its list so the next registration starts empty.
	/// </summary>
	void InternalPrepareToShutDown()
	{
		// Perform pre-shutdown on ALL the managed singletons!
		for (int ii = 0; ii < m_singletonList.Count; ++ii)
		{
			m_singletonList[ii].OnResetSingleton();
		}

		// finally, reset the singleton instance itself
		_s_instance = null;
	}	
}
