/*
 * xUnit tests for CallEntry, the session-expiry checks and ClassicLoginWithTenantUserException;
 * the HTTP test starts its own SignInServer per case, which answers with the status and
 * description named in the path.
 */
using System;
using System.Net;
using CookComputing.XmlRpc;
using xmlrpc;
using Xunit;

namespace tests;

public class Tests
{
    [Fact]
    public void CallEntryKeepsClientMethodAndTheGivenParametersArray()
    {
        var client = new object();
        var parameters = new object[] { 1, "two" };
        var entry = new CallEntry(client, "user.get", parameters);

        Assert.Same(client, entry.Client);
        Assert.Equal("user.get", entry.MethodName);
        // The array is stored as given, not copied, as Assert.Same checks.
        Assert.Same(parameters, entry.Parameters);
        // Built with no parameters, Parameters is an empty array, not null.
        Assert.Empty(new CallEntry(client, "user.get").Parameters);
    }

    /// <summary>
    /// Only a 401 with description session_expired or token_refresh_failed throws; a wrong_password
    /// 401 and a 403 with session_expired do not.
    /// </summary>
    [Theory]
    [InlineData("401/session_expired", "due to inactivity")]
    [InlineData("401/token_refresh_failed", "your access has been revoked")]
    [InlineData("401/wrong_password", null)]
    [InlineData("403/session_expired", null)]
    public void ThrowsOnlyForA401ThatEndsTheSession(string path, string message)
    {
        using var server = new SignInServer();
        HttpWebResponse response;
        try { response = (HttpWebResponse)WebRequest.CreateHttp(new Uri(server.BaseUri, path)).GetResponse(); }
        catch (WebException e) { response = (HttpWebResponse)e.Response; }

        // Record.Exception gives null when nothing is thrown, which is what the null-message cases
        // expect.
        var error = Record.Exception(() => response.ThrowIfHttpResponseIsSessionExpired());

        if (message == null) Assert.Null(error);
        else Assert.Contains(message, Assert.IsType<XmlRpcUnauthorizedException>(error).Message);
    }

    /// <summary>
    /// The null case expects false from the extension call, not an exception.
    /// </summary>
    [Theory]
    [InlineData("Fault: Your session has expired due to inactivity. The application will now close. (401)", true)]
    [InlineData("Fault: Your session has expired or your access has been revoked. The application will now close. (401)", true)]
    [InlineData(null, false)]
    [InlineData("The server is not reachable.", false)]
    public void IsSessionExpiredFindsEitherMessageInAnyText(string message, bool expired)
    {
        Assert.Equal(expired, message.IsSessionExpired());
    }

    /// <summary>
    /// A missing or null ims_enabled reads as true; only an explicit false gives false.
    /// </summary>
    [Theory]
    [InlineData("{\"email\":\"jane@tenant.example\",\"ims_enabled\":false}", false)]
    [InlineData("{\"email\":\"jane@tenant.example\"}", true)]
    [InlineData("{\"email\":\"jane@tenant.example\",\"ims_enabled\":null}", true)]
    public void ClassicLoginWithTenantUserReadsTheJsonBody(string json, bool imsEnabled)
    {
        var redirectUri = new Uri("http://localhost/tenant-login");
        var exception = new ClassicLoginWithTenantUserException(redirectUri, json);

        Assert.Same(redirectUri, exception.RedirectUri);
        Assert.Equal("jane@tenant.example", exception.UserEmailAddress);
        Assert.Equal(imsEnabled, exception.ImsEnabled);
    }
}
