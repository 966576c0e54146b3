// Replaces the studio's user-data web service: an HTTP server on 127.0.0.1 that stores each authorized JSON record with facebookData.
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json.Linq;

public static class DataService
{
	public static readonly List<JObject> records = new List<JObject>();
	static HttpListener listener;

	// starts a fresh server (records cleared) and returns the URL to post to
	public static string start()
	{
		stop();
		lock (records) records.Clear();
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		var l = listener = new HttpListener();
		l.Prefixes.Add("http://127.0.0.1:" + port + "/");
		l.Start();
		new Thread(() => serve(l)) { IsBackground = true }.Start();
		return "http://127.0.0.1:" + port + "/userdata";
	}

	public static void stop()
	{
		listener?.Close();
		listener = null;
	}

	static void serve(HttpListener l)
	{
		while (true)
		{
			HttpListenerContext c;
			try { c = l.GetContext(); }
			catch { return; }
			try { c.Response.StatusCode = answer(c.Request); c.Response.Close(); }
			catch { }
		}
	}

	static int answer(HttpListenerRequest request)
	{
		if (string.IsNullOrEmpty(request.Headers["Authorization"])) return 401;
		JObject record;
		try { record = JObject.Parse(new StreamReader(request.InputStream, request.ContentEncoding).ReadToEnd()); }
		catch (Newtonsoft.Json.JsonException) { return 400; }
		if (record["facebookData"] == null) return 400;
		lock (records) records.Add(record);
		return 200;
	}
}
