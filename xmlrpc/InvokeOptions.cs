/*
 * Options object with one settable flag for disabling HTTP automatic redirects.
 */
namespace xmlrpc;

public class InvokeOptions
{
    public bool DisableHttpAutoRedirect { get; set; }
}
