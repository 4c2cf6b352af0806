/// <summary>
/// Base of the analytics back end (AnalyticsManager): the central manager starts it once, and every
/// logged event is sent through LogEvent, which hands the event name, with the attributes and
/// metrics staged for it, to the back end's SubmitMetric.
/// </summary>
public abstract class IAnalyticsManager
{
    public void Initialize()
    {
        Init();
    }

    public void LogEvent(string eventName)
    {
        SubmitMetric(eventName);
    }

    protected abstract void Init();

    protected abstract void SubmitMetric(string metricId);

    protected abstract void SetCommonDataValuesSubmitted(bool recordCommonDataValues);
}
