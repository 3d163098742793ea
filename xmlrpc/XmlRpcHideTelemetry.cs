using System;

namespace xmlrpc;

/// <summary>
/// Apply to fault classes to hide them from reporting.
/// </summary>
public class XmlRpcHideTelemetry : Attribute
{
}
