// Stand-in for the online suite SDK's HTTP methods, with which a service operation is sent (SvcOp.Execute).
namespace OSuite
{
    public enum HTTPMethod
    {
        POST
    }
}
