using UnityEngine;

/// <summary>
/// A countdown that adds up time only while running. Elapsed time is never reset automatically when
/// it passes the interval, so callers use Lap or Restart for that.
/// </summary>
public class StopWatch {

    private float	m_interval;
    private float	m_elapsed;
    private	bool	m_running;

    #region Public Methods
    //=============================================================================================
    /// Descr:	constructor
    //=============================================================================================
    public StopWatch() {

    }

    //-------------------------------------------------------------------------------
    /// <summary>
    /// Get the length of the timer when it is idle in seconds.
    /// </summary>
    public float TimeSet {
        get { return m_interval; }
    }

    //-------------------------------------------------------------------------------
    /// <summary>
    /// Get the amount of time that has elapsed in the timer.
    /// </summary>
    public float TimeElapsed {
        get {return m_elapsed; }
    }

    //-------------------------------------------------------------------------------
    /// <summary>
    /// Property to determine if the timer is currently running.
    /// </summary>
    public	bool	Running	{
        get { return m_running; }
    }

    //-------------------------------------------------------------------------------
    /// <summary>
    /// Property to determine if the timer has reached it's interval.
    /// </summary>
    public	bool	IsElapsed {
        // Reaching the interval exactly already counts as elapsed, so an interval of 0 reports
        // elapsed straight away.
        get { if(m_elapsed >= m_interval)	return true; return false; }
    }

    //-------------------------------------------------------------------------------
    /// <summary>
    /// Returns the precentage of the timer with 0.0 being 0% and 1.0 being 100%.
    /// </summary>
    public	float	Percent	{
        // This is not clamped, so it goes above 1 once time passes the interval. For example, 3
        // seconds elapsed on a 2-second interval gives 1.5.
        get { return m_elapsed / m_interval ; }
    }

    //-------------------------------------------------------------------------------
    /// <summary>
    /// Returns the remaining time in seconds.
    /// </summary>
    public float TimeRemaining {
        // This goes negative once the interval has passed.
        get { return (m_interval - m_elapsed); }
    }

    //-------------------------------------------------------------------------------
    /// <summary>
    /// Initialize the StopWatch with a specified duration of time.
    /// </summary>
    /// <param name="interval">The duration of time in seconds to time.</param>
    public	void	Init( float interval)	{
        // Initialize the timer to the specified duration.
        m_interval = interval;
    }

    //-------------------------------------------------------------------------------
    /// <summary>
    /// Starts the timer.
    /// </summary>
    public	void	Start()	{
        // Elapsed time is kept, so Start after Stop resumes the countdown instead of starting
        // over.
        m_running = true;
    }

    //-------------------------------------------------------------------------------
    /// <summary>
    /// Updates the Timer ion seconds.
    /// </summary>
    /// <param name="deltatime">The amount of seconds to increment the timer.</param>
    public	void	Update(float deltatime)	{
        if(m_running)	{
            m_elapsed += deltatime;
        }
    }

    //-------------------------------------------------------------------------------
    /// <summary>
    /// Moves the elapsed time to the end of the interval.
    /// </summary>
    public	void	SetToEnd()	{
        m_elapsed = m_interval;
    }

    //-------------------------------------------------------------------------------
    /// <summary>
    /// Wraps the elapsed time around the interval when a running timer has elapsed.
    /// </summary>
    public	void	Lap()	{
        if(m_running && IsElapsed)	{
            // The leftover time is kept so laps do not drift. For example, 2.3 seconds elapsed on
            // a 2-second interval leaves 0.3.
            m_elapsed %= m_interval;
        }
    }

    //-------------------------------------------------------------------------------
    /// <summary>
    /// Resets the timer back to 0.
    /// </summary>
    public	void	Reset()	{
        m_running = false;
        m_elapsed = 0;
    }

    //-------------------------------------------------------------------------------
    /// <summary>
    /// Resets the timer back to 0 and starts it.
    /// </summary>
    public	void	Restart()	{
        m_running = true;
        m_elapsed = 0;
    }

    //-------------------------------------------------------------------------------
    /// <summary>
    /// Starts the timer, making sure at least the given time remains.
    /// </summary>
    /// <param name="minRemaining">The least amount of seconds left on the timer.</param>
    public	void	Restart(float minRemaining)	{
        m_running = true;
        if(m_interval - m_elapsed < minRemaining)	{
            // Elapsed time is only moved back, never forward. On a 5-second interval with 4
            // seconds elapsed, minRemaining 2 sets elapsed to 3. If minRemaining is larger than
            // the interval, elapsed becomes negative.
            m_elapsed = m_interval - minRemaining;
        }
    }

     //-------------------------------------------------------------------------------
    /// <summary>
    /// Stops the Timer.
    /// </summary>
    public	void	Stop()	{
        m_running = false;
    }

    #endregion
}
