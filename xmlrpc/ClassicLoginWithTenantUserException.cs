/*
 * Exception carrying a redirect target, a user email and an IMS flag. It is built either from
 * explicit values or by parsing a JSON response body into a private shape whose email and
 * ims_enabled fields fill the properties.
 */
using System;
using Newtonsoft.Json;

namespace xmlrpc;

public class ClassicLoginWithTenantUserException : Exception
{
    public Uri RedirectUri { get; }
    public string UserEmailAddress { get; }
    public bool ImsEnabled { get; }

    public ClassicLoginWithTenantUserException(Uri redirectUri, string userEmailAddress, bool imsEnabled)
    {
        RedirectUri = redirectUri;
        UserEmailAddress = userEmailAddress;
        ImsEnabled = imsEnabled;
    }

    public ClassicLoginWithTenantUserException(Uri redirectUri, string jsonContent)
    {
        RedirectUri = redirectUri;

        var response = JsonConvert.DeserializeObject<ClassicLoginWithTenantUserResponseContent>(jsonContent);

        UserEmailAddress = response.email;
        // A missing or null ims_enabled in the JSON defaults to true.
        ImsEnabled = response.ims_enabled ?? true;
    }

    private class ClassicLoginWithTenantUserResponseContent
    {
        public string email { get; set; }
        public bool? ims_enabled { get; set; }
    }
}
