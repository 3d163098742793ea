/*
 * Runs the library against a local SignInServer: it builds a CallEntry, checks which responses
 * ThrowIfHttpResponseIsSessionExpired turns into an XmlRpcUnauthorizedException, then reads a
 * tenant redirect into a ClassicLoginWithTenantUserException.
 */
using System;
using System.IO;
using System.Net;
using CookComputing.XmlRpc;
using xmlrpc;

using var server = new SignInServer();

var entry = new CallEntry(new object(), "user.get", 42, "name");
Console.WriteLine($"CallEntry {entry.MethodName} holds {entry.Parameters.Length} parameters");

foreach (var path in new[] { "401/session_expired", "401/token_refresh_failed", "401/wrong_password" })
{
    try
    {
        // Send hands back error responses instead of throwing, so the exception caught below can
        // only come from the extension method.
        Send(path, new InvokeOptions()).ThrowIfHttpResponseIsSessionExpired();
        Console.WriteLine($"{path}: the session did not expire");
    }
    catch (XmlRpcUnauthorizedException e)
    {
        Console.WriteLine($"{path}: {e.Message} IsSessionExpired: {e.Message.IsSessionExpired()}");
    }
}

// Auto-redirect is off so the 302 itself comes back, with its Location header and JSON body,
// instead of the page it points to.
var login = Send("tenant/jane@tenant.example/false", new InvokeOptions { DisableHttpAutoRedirect = true });
var tenant = new ClassicLoginWithTenantUserException(
    new Uri(login.Headers[HttpResponseHeader.Location]),
    new StreamReader(login.GetResponseStream()).ReadToEnd());
Console.WriteLine($"Tenant user: {tenant.RedirectUri} {tenant.UserEmailAddress} ImsEnabled: {tenant.ImsEnabled}");

HttpWebResponse Send(string path, InvokeOptions options)
{
    var request = WebRequest.CreateHttp(new Uri(server.BaseUri, path));
    request.AllowAutoRedirect = !options.DisableHttpAutoRedirect;
    // Error statuses surface as a WebException, and the response it carries is returned so the
    // caller still sees the status and description.
    try { return (HttpWebResponse)request.GetResponse(); }
    catch (WebException e) { return (HttpWebResponse)e.Response; }
}
