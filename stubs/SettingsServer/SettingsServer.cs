// Replacement for the game's settings server (RALVENIXGameConstants.dynamicDataLink), which cannot be had: a
// small HTTP server on the loopback address. "/" answers the settings document of settings.json beside this
// file, with {server} replaced by the server's own address; another path answers the file of that name in the
// same folder (the promo images), or 404. The path and query of each request are kept in `requests`.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

public sealed class SettingsServer : IDisposable
{
	readonly HttpListener listener = new HttpListener();
	readonly string folder;
	public readonly string url;
	public readonly ConcurrentQueue<string> requests = new ConcurrentQueue<string>();
	public string document;

	// Serves on that loopback port (0: a free one) from the data files in folder (default: the
	// SettingsServer folder beside the program).
	public static SettingsServer Start(int port = 0, string folder = null)
	{
		return new SettingsServer(port == 0 ? FreePort() : port, folder ?? Path.Combine(AppContext.BaseDirectory, "SettingsServer"));
	}

	SettingsServer(int port, string folder)
	{
		this.folder = folder;
		url = "http://127.0.0.1:" + port + "/";
		document = File.ReadAllText(Path.Combine(folder, "settings.json")).Replace("{server}", url.TrimEnd('/'));
		listener.Prefixes.Add(url);
		listener.Start();
		listener.BeginGetContext(Answer, null);
	}

	public static int FreePort()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return port;
	}

	void Answer(IAsyncResult ar)
	{
		HttpListenerContext context;
		try { context = listener.EndGetContext(ar); listener.BeginGetContext(Answer, null); }
		catch (Exception) { return; } // stopped
		requests.Enqueue(context.Request.Url.PathAndQuery);
		string path = context.Request.Url.AbsolutePath, file = Path.Combine(folder, Path.GetFileName(path));
		byte[] body = path == "/" ? Encoding.UTF8.GetBytes(document) : File.Exists(file) ? File.ReadAllBytes(file) : null;
		HttpListenerResponse response = context.Response;
		try
		{
			if (body == null) response.StatusCode = 404;
			else
			{
				response.ContentType = path == "/" ? "application/json" : "image/png";
				response.OutputStream.Write(body, 0, body.Length);
			}
			response.Close();
		}
		catch (Exception) { } // the client went away or the server stopped
	}

	public void Dispose() { listener.Close(); }
}
