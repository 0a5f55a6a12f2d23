// Stand-in for the time site that InitNetWork asks (a small working replacement): answers
// GET /time.asp on 127.0.0.1 with the machine's clock, or with the time that the host or a test sets.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public class TimeServer
{
	// null: the machine's clock.
	public static DateTime? setTime;

	// Starts the server on a free port of 127.0.0.1 and gives its URL.
	public static string Start()
	{
		return Serve("/time.asp", delegate (HttpListenerRequest request)
		{
			DateTime t = setTime ?? DateTime.Now;
			return string.Format("time;\r\nnyear={0};\r\nnmonth={1};\r\nnday={2};\r\nnhrs={3};\r\nnmin={4};\r\nnsec={5};",
				t.Year, t.Month, t.Day, t.Hour, t.Minute, t.Second);
		});
	}

	// Answers each request to path with answer, in a background thread; other paths get 404.
	public static string Serve(string path, Func<HttpListenerRequest, string> answer)
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Thread thread = new Thread(delegate ()
		{
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				string body = context.Request.Url.AbsolutePath == path ? answer(context.Request) : null;
				context.Response.StatusCode = body == null ? 404 : 200;
				byte[] bytes = System.Text.Encoding.UTF8.GetBytes(body ?? "not found");
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
		});
		thread.IsBackground = true;
		thread.Start();
		return "http://127.0.0.1:" + port + path;
	}
}
