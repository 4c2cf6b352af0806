using UnityEngine;

/// <summary>
/// ServerResponse
/// </summary>
public class ServerResponse
{
	/// <summary>
	/// Gets or sets the status.
	/// </summary>
	/// <value>The status.</value>
	public ServerResults status { get; set; }
	
	/// <summary>
	/// WWWManager reads only status, through WebRequest.m_status, where a null response counts as
	/// Error_BadData. requiredVersion and body are not read there.
	/// </summary>
	public int requiredVersion { get; set; }
	
	/// <summary>
	/// Gets or sets the body.
	/// </summary>
	/// <value>The body.</value>
	public ServerResponseBody body { get; set; }
}

/// <summary>
/// ServerResponseBody
/// </summary>
public class ServerResponseBody
{
}

/// <summary>
/// ServerLocationBody
/// </summary>
public class ServerLocationBody : ServerResponseBody
{
	/// <summary>
	/// Gets or sets the location of the Web server
	/// </summary>
	/// <value>The location.</value>
	public string location { get; set; }
	
	/// <summary>
	/// Gets or sets the global version.
	/// </summary>
	/// <value>The global version.</value>
	public int globalVersion { get; set; }
	
	/// <summary>
	/// Gets or sets the global location.
	/// </summary>
	/// <value>The global location.</value>
	public string globalLocation { get; set; }
	
	/// <summary>
	/// Gets or sets the bundle location.
	/// </summary>
	/// <value>The bundle location.</value>
	public string bundleLocation { get; set; }
	
	/// <summary>
	/// Gets or sets a value indicating whether this instance is dev.
	/// </summary>
	/// <value><c>true</c> if dev; otherwise, <c>false</c>.</value>
	public bool dev { get; set; }
}

/// <summary>
/// BasicResponseBody
/// </summary>
public class BasicResponseBody : ServerResponseBody
{
}

/// <summary>
/// EmptyResponseBody
/// </summary>
public class EmptyResponseBody : ServerResponseBody
{
}

public class ClientInfo
{
	public int clientOS;
	public int clientVersion;
}
