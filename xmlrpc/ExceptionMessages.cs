/*
 * Extension helpers tie session-expiry detection together. The HTTP check throws
 * XmlRpcUnauthorizedException with one of two fixed messages, and the string check later
 * recognises those same messages by substring, so editing a constant changes both sides.
 */
using System;
using System.Net;

namespace xmlrpc;

public static class ExceptionMessages
{
    private const string SessionExpired = "Your session has expired due to inactivity. The application will now close.";
    private const string SessionExpiredOrRevoked = "Your session has expired or your access has been revoked. The application will now close.";

    public static void ThrowIfHttpResponseIsSessionExpired(this HttpWebResponse response)
    {
        // Only a 401 whose status description is exactly session_expired or token_refresh_failed
        // throws; any other 401 or status returns normally.
        if (response.StatusCode == HttpStatusCode.Unauthorized)
        {
            if (response.StatusDescription == "session_expired")
            {
                throw new XmlRpcUnauthorizedException(SessionExpired);
            }
            if (response.StatusDescription == "token_refresh_failed")
            {
                throw new XmlRpcUnauthorizedException(SessionExpiredOrRevoked);
            }
        }
    }

    public static bool IsSessionExpired(this string message)
    {
        if (string.IsNullOrWhiteSpace(message))
        {
            return false;
        }

        return message.Contains(SessionExpired) || message.Contains(SessionExpiredOrRevoked);
    }
}
