// A plain stand-in for the sign-in server that callers of this library talk to, not the real server.
// It listens on 127.0.0.1 at a free port and answers every request from its path alone:
// /{status}/{description} with that status, /tenant/{email}/{ims_enabled} with a tenant-user redirect.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public class SignInServer : IDisposable
{
    private readonly HttpListener listener = new HttpListener();

    public Uri BaseUri { get; }

    public SignInServer()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        BaseUri = new Uri($"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/");
        probe.Stop();
        listener.Prefixes.Add(BaseUri.ToString());
        listener.Start();
        Task.Run(Serve);
    }

    private async Task Serve()
    {
        while (true)
        {
            HttpListenerContext context;
            try { context = await listener.GetContextAsync(); }
            catch (Exception) { return; } // the listener was closed by Dispose
            var path = context.Request.Url.AbsolutePath.Split('/');
            var response = context.Response;
            if (path[1] == "tenant")
            {
                response.StatusCode = 302;
                response.RedirectLocation = BaseUri + "tenant-login";
                response.Close(Encoding.UTF8.GetBytes($"{{\"email\":\"{path[2]}\",\"ims_enabled\":{path[3]}}}"), false);
            }
            else
            {
                response.StatusCode = int.Parse(path[1]);
                response.StatusDescription = path[2];
                response.Close();
            }
        }
    }

    public void Dispose() => listener.Close();
}
