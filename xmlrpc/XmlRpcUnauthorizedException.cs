/*
 * Message-only exception, thrown by the session-expiry check on 401 responses.
 */
using System;

namespace xmlrpc;

public class XmlRpcUnauthorizedException : Exception
{
    public XmlRpcUnauthorizedException(string message) : base(message)
    {

    }
}
