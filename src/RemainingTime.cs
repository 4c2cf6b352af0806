/*
 * Turns time spans into localized strings for countdown and elapsed-time labels. The
 * string-returning methods pick the largest nonzero unit of the span, and countdowns add the next
 * smaller unit when it is nonzero. The ref-string methods pick the tier from lastTime, write
 * results only when that tier's fields differ from remainingTime, and return whether they wrote.
 * Every format string comes from Localization on first use and is cached in static fields, while
 * the colon methods use a fixed two-field numeric layout.
 */
using System;

public class RemainingTime
{
	/// <summary>
	/// TimeSpan normalizes out-of-range parts, so 90 minutes becomes 1 hour 30 minutes and reports
	/// the single-hour text.
	/// </summary>
	static public string ConvertToPastDisplay( int hours = 0, int minutes = 0, int seconds = 0, bool bNow = true )
	{
		TimeSpan remainingTime = new TimeSpan( hours, minutes, seconds );

		return ConvertToPastDisplay( remainingTime );
	}

	/// <summary>
	/// Only the largest unit counts: 2 days 5 hours gives the days-ago text with 2, 1 day gives the
	/// yesterday text, and 1 hour gives the single-hour text.
	/// </summary>
	static public string ConvertToPastDisplay( TimeSpan remainingTime )
	{
		string returnValue = string.Empty;

		if ( remainingTime.Days > 0 )
		{
			if ( remainingTime.Days > 1 )
			{
				returnValue = string.Format( ConversionDaysAgo, remainingTime.Days );
			}
			else
			{
				returnValue = string.Format( ConversionYesterday, remainingTime.Days );
			}
		}
		else if ( remainingTime.Hours > 0 )
		{
			if ( remainingTime.Hours > 1 )
			{
				returnValue = string.Format( ConversionHoursAgo, remainingTime.Hours );
			}
			else
			{
				returnValue = string.Format( ConversionHourAgo, remainingTime.Hours );
			}
		}
		else if ( remainingTime.Minutes > 1 )
		{
			returnValue = string.Format( ConversionMinutesAgo, remainingTime.Minutes );	
		}		
		else
		{
			returnValue = ConversionNow;	
		}
		
		return returnValue;
	}

	/// <summary>
	/// The span is normalized the same way, so 0 hours 75 seconds is shown as 1 minute 15 seconds.
	/// </summary>
	static public string ConvertToDisplay(int hours = 0, int minutes = 0, int seconds = 0, bool bNow = true)
	{
		TimeSpan remainingTime = new TimeSpan( hours, minutes, seconds );
		
		return ConvertToDisplay( remainingTime, bNow );
	}

	/// <summary>
	/// An endTime earlier than startTime gives a negative span whose components are all zero or
	/// negative, so with the default bNow the result is empty.
	/// </summary>
	static public string ConvertToDisplay( DateTime startTime, DateTime endTime )
	{
		TimeSpan remainingTime = endTime.Subtract( startTime );
		
		return ConvertToDisplay( remainingTime );
	}
	
	/// <summary>
	/// Shows the largest nonzero unit, plus the next one down only when that one is nonzero, so 1
	/// day 0 hours 30 minutes gives the plain day text with 1.
	/// </summary>
	static public string ConvertToDisplay( TimeSpan remainingTime, bool bNow = true )
	{
		string returnValue = string.Empty;

		if ( remainingTime.Days > 0 )
		{
			if ( remainingTime.Hours > 0 )
			{
				returnValue = string.Format( ConversionDayHour, remainingTime.Days, remainingTime.Hours );
			}
			else
			{
				returnValue = string.Format( ConversionDayNoHour, remainingTime.Days );
			}
		}
		else if ( remainingTime.Hours > 0 )
		{
			if ( remainingTime.Minutes > 0 )
			{
				returnValue = string.Format( ConversionHourMinute, remainingTime.Hours, remainingTime.Minutes );
			}
			else
			{
				returnValue = string.Format( ConversionHourNoMinute, remainingTime.Hours );
			}
		}
		else if ( remainingTime.Minutes > 0 )
		{
			if ( remainingTime.Seconds > 0 )
			{
				returnValue = string.Format( ConversionMinuteSecond, remainingTime.Minutes, remainingTime.Seconds );
			}			
			else
			{
				returnValue = string.Format( ConversionMinuteNoSecond, remainingTime.Minutes );	
			}
		}		
		else if ( bNow && remainingTime.Seconds > 0 || !bNow && remainingTime.Seconds >= 0 )
		{
			returnValue = string.Format( ConversionSecond, remainingTime.Seconds );	
		}
		
		return returnValue;
	}

	// lasttime - and if lasttime.Next != return value, return true
	static public bool ConvertToDisplay( TimeSpan remainingTime, TimeSpan lastTime, ref string results, bool bNow = true )
	{
		// The tier and the written values both come from lastTime, and both fields of that tier
		// are compared. So 1:05:00 against a lastTime of 1:04:59 differs in minutes and writes the
		// hour-minute text with 1 and 4; results is untouched when nothing differs.
		if ( lastTime.Days > 0 )
		{
			if ( lastTime.Hours > 0 )
			{
				if ( remainingTime.Days != lastTime.Days || remainingTime.Hours != lastTime.Hours )
				{
					results =  string.Format( ConversionDayHour, lastTime.Days, lastTime.Hours );
					return true;
				}
			}
			else
			{
				if ( remainingTime.Days != lastTime.Days || remainingTime.Hours != lastTime.Hours )
				{
					results = string.Format( ConversionDayNoHour, lastTime.Days );
					return true;
				}
			}
		}
		else if ( lastTime.Hours > 0 )
		{
			if ( lastTime.Minutes > 0 )
			{
				if ( remainingTime.Hours != lastTime.Hours || remainingTime.Minutes != lastTime.Minutes )
				{
					results = string.Format( ConversionHourMinute, lastTime.Hours, lastTime.Minutes );
					return true;
				}
			}
			else
			{
				if ( remainingTime.Hours != lastTime.Hours || remainingTime.Minutes != lastTime.Minutes )
				{
					results = string.Format( ConversionHourNoMinute, lastTime.Hours );
					return true;
				}
			}
		}
		else if ( lastTime.Minutes > 0 )
		{
			if ( lastTime.Seconds > 0 )
			{
				if ( remainingTime.Minutes != lastTime.Minutes || remainingTime.Seconds != lastTime.Seconds )
				{
					results = string.Format( ConversionMinuteSecond, lastTime.Minutes, lastTime.Seconds );
					return true;
				}
			}			
			else
			{
				if ( remainingTime.Minutes != lastTime.Minutes || remainingTime.Seconds != lastTime.Seconds )
				{
					results = string.Format( ConversionMinuteNoSecond, lastTime.Minutes );	
					return true;
				}
			}
		}
		else if ( ( bNow && lastTime.Seconds > 0 ) || ( !bNow && lastTime.Seconds >= 0 ) )
		{
			if ( remainingTime.Seconds != lastTime.Seconds )
			{
				results = string.Format( ConversionSecond, lastTime.Seconds );	
				return true;
			}
		}
		else if ( remainingTime.Seconds != lastTime.Seconds )
		{
			results = string.Empty;

			return true;
		}
			
		
		return false;
	}

	/// <summary>
	/// The span end minus start goes through the two-argument overload, and the flag travels on as
	/// bShowSecond.
	/// </summary>
	static public bool ConvertToColonDisplay( DateTime startTime, DateTime endTime, ref string results, bool bNow = true )
	{
		TimeSpan remainingTime = endTime.Subtract( startTime );
		
		return ConvertToColonDisplay( remainingTime, ref results, bNow );
	}
	
	static public bool ConvertToColonDisplay( TimeSpan timeSpan, ref string results, bool bShowSecond = true )
	{
		// Compares against TimeSpan.Zero, so any span with a nonzero field in its tier is written,
		// while a zero span returns false and leaves results unchanged.
		return ConvertToColonDisplay( TimeSpan.Zero, timeSpan, ref results, bShowSecond );
	}
	
	// lasttime - and if lasttime.Next != return value, return true
	static public bool ConvertToColonDisplay( TimeSpan remainingTime, TimeSpan lastTime, ref string results, bool bShowSecond = true )
	{
		// Two zero-padded fields with no unit labels: days:hours, hours:minutes or minutes:seconds
		// by tier, so 1 day 3 hours and 1 hour 3 minutes both read 01:03.
		string returnValue = "{0:00}:{1:00}";
		if ( lastTime.Days > 0 )
		{
			if ( remainingTime.Days != lastTime.Days || remainingTime.Hours != lastTime.Hours )
			{
				results =  string.Format( returnValue, lastTime.Days, lastTime.Hours );
				return true;
			}
		}
		else if ( lastTime.Hours > 0 )
		{
			if ( remainingTime.Hours != lastTime.Hours || remainingTime.Minutes != lastTime.Minutes )
			{
				results = string.Format( returnValue, lastTime.Hours, lastTime.Minutes );
				return true;
			}
		}
		else if ( lastTime.Minutes > 0 || ( bShowSecond && lastTime.Seconds > 0 ) || ( !bShowSecond && lastTime.Seconds >= 0 ) )
		{
			if ( remainingTime.Minutes != lastTime.Minutes || remainingTime.Seconds != lastTime.Seconds )
			{
				results = string.Format( returnValue, lastTime.Minutes, lastTime.Seconds );
				return true;
			}
		}		
		else if ( remainingTime.Seconds != lastTime.Seconds )
		{
			results = string.Empty;
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Each format is fetched from Localization on first read and cached in its static field below.
	/// The null check means a null lookup result is tried again on the next read.
	/// </summary>
	private static string ConversionDayHour
	{
		get
		{
			if ( m_ConversionDayHour == null )
				m_ConversionDayHour = Localization.Get( "ui.dayHour" );
			return m_ConversionDayHour;
		}
	}
	private static string ConversionDayNoHour
	{
		get
		{
			if ( m_ConversionDayNoHour == null )
				m_ConversionDayNoHour = Localization.Get( "ui.day" );
			return m_ConversionDayNoHour;
		}
	}
	private static string ConversionHourMinute
	{
		get
		{
			if ( m_ConversionHourMinute == null )
				m_ConversionHourMinute = Localization.Get( "ui.hourMinute" );
			return m_ConversionHourMinute;
		}
	}
	private static string ConversionHourNoMinute
	{
		get
		{
			if ( m_ConversionHourNoMinute == null )
				m_ConversionHourNoMinute = Localization.Get( "ui.hour" );
			return m_ConversionHourNoMinute;
		}
	}
	private static string ConversionMinuteSecond
	{
		get
		{
			if ( m_ConversionMinuteSecond == null )
				m_ConversionMinuteSecond = Localization.Get( "ui.minuteSecond" );
			return m_ConversionMinuteSecond;
		}
	}
	private static string ConversionMinuteNoSecond
	{
		get
		{
			if ( m_ConversionMinuteNoSecond == null )
				m_ConversionMinuteNoSecond = Localization.Get( "ui.minute" );
			return m_ConversionMinuteNoSecond;
		}
	}
	private static string ConversionSecond
	{
		get
		{
			if ( m_ConversionSecond == null )
				m_ConversionSecond = Localization.Get( "ui.second" );
			return m_ConversionSecond;
		}
	}
	
	private static string ConversionYesterday
	{
		get
		{
			if ( m_ConversionYesterday == null )
				m_ConversionYesterday = Localization.Get( "ui.yesterday" );
			return m_ConversionYesterday;
		}
	}
	private static string ConversionDaysAgo
	{
		get
		{
			if ( m_ConversionDaysAgo == null )
				m_ConversionDaysAgo = Localization.Get( "ui.daysAgo" );
			return m_ConversionDaysAgo;
		}
	}
	private static string ConversionHourAgo
	{
		get
		{
			if ( m_ConversionHourAgo == null )
				m_ConversionHourAgo = Localization.Get( "ui.hourAgo" );
			return m_ConversionHourAgo;
		}
	}
	private static string ConversionHoursAgo
	{
		get
		{
			if ( m_ConversionHoursAgo == null )
				m_ConversionHoursAgo = Localization.Get( "ui.hoursAgo" );
			return m_ConversionHoursAgo;
		}
	}
	private static string ConversionMinutesAgo
	{
		get
		{
			if ( m_ConversionMinutesAgo == null )
				m_ConversionMinutesAgo = Localization.Get( "ui.minutesAgo" );
			return m_ConversionMinutesAgo;
		}
	}
	private static string ConversionNow
	{
		get
		{
			if ( m_ConversionNow == null )
				m_ConversionNow = Localization.Get( "ui.justNow" );
			return m_ConversionNow;
		}
	}	
	/// <summary>
	/// Each field stays null until its property first reads it.
	/// </summary>
	private static string m_ConversionDayHour = null;
	private static string m_ConversionDayNoHour = null;
	private static string m_ConversionHourMinute = null;
	private static string m_ConversionHourNoMinute = null;
	private static string m_ConversionMinuteSecond = null;
	private static string m_ConversionMinuteNoSecond = null;
	private static string m_ConversionSecond = null;

	private static string m_ConversionYesterday = null;
	private static string m_ConversionDaysAgo = null;
	private static string m_ConversionHourAgo = null;
	private static string m_ConversionHoursAgo = null;
	private static string m_ConversionMinutesAgo = null;
	private static string m_ConversionNow = null;
}
