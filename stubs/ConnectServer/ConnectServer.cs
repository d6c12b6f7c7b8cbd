// Stand-in for the Connect server, which can't be had here. It listens on localhost, signs in the
// one user it was started with and stores each upload under a folder of its kind.
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;

namespace ConnectStandIn
{
  public class ConnectServer
  {
    readonly HttpListener _listener = new HttpListener();
    readonly string _userName;
    readonly string _password;

    public string StoreFolder { get; private set; }

    public ConnectServer(int port, string userName, string password, string storeFolder)
    {
      _listener.Prefixes.Add("http://localhost:" + port + "/");
      _userName = userName;
      _password = password;
      StoreFolder = Path.GetFullPath(storeFolder);
    }

    /// <summary>
    /// Usage: ConnectServer PORT USERNAME PASSWORD [STOREFOLDER]
    /// </summary>
    public static void Main(string[] args)
    {
      if (args.Length < 3)
      {
        Console.Error.WriteLine("Usage: ConnectServer PORT USERNAME PASSWORD [STOREFOLDER]");
        Environment.Exit(2);
      }
      ConnectServer server = new ConnectServer(int.Parse(args[0]), args[1], args[2], args.Length > 3 ? args[3] : "connect-store");
      server.Start();
      Console.WriteLine("Connect stand-in on port {0}, storing uploads in {1}", args[0], server.StoreFolder);
      Thread.Sleep(Timeout.Infinite);
    }

    public void Start()
    {
      _listener.Start();
      new Thread(Serve) { IsBackground = true }.Start();
    }

    public void Stop()
    {
      _listener.Close();
    }

    void Serve()
    {
      while (true)
      {
        HttpListenerContext context;
        try
        {
          context = _listener.GetContext();
        }
        catch (Exception)
        {
          return; // stopped
        }
        try
        {
          context.Response.StatusCode = (int)Handle(context.Request);
        }
        catch (Exception e)
        {
          Console.Error.WriteLine(e);
          context.Response.StatusCode = (int)HttpStatusCode.InternalServerError;
        }
        context.Response.Close();
      }
    }

    HttpStatusCode Handle(HttpListenerRequest request)
    {
      if (request.HttpMethod != "POST")
        return HttpStatusCode.MethodNotAllowed;

      string[] route = request.Url.AbsolutePath.Trim('/').Split('/');
      if (route.Length == 1 && route[0] == "signin")
      {
        string body;
        using (StreamReader reader = new StreamReader(request.InputStream))
          body = reader.ReadToEnd();
        var form = HttpUtility.ParseQueryString(body);
        return form["userName"] == _userName && form["password"] == _password ? HttpStatusCode.OK : HttpStatusCode.Unauthorized;
      }

      if (route.Length == 2 && route[0] == "upload" && (route[1] == "imageprint" || route[1] == "ivans"))
      {
        string fileName = Path.GetFileName(request.QueryString["fileName"] ?? "");
        if (fileName == "")
          return HttpStatusCode.BadRequest;
        string folder = Path.Combine(StoreFolder, route[1]);
        Directory.CreateDirectory(folder);
        using (FileStream file = File.Create(Path.Combine(folder, fileName)))
          request.InputStream.CopyTo(file);
        Console.WriteLine("Stored {0}/{1}", route[1], fileName);
        return HttpStatusCode.OK;
      }
      return HttpStatusCode.NotFound;
    }
  }
}
