// Stand-in for the game's pay record server (PayLogic.php): takes POST /PayLogic.php on
// 127.0.0.1, keeps and prints each record's fields, and answers OK.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Web;

public class PayServer
{
	public static readonly List<NameValueCollection> Records = new List<NameValueCollection>();

	public static string Start()
	{
		return TimeServer.Serve("/PayLogic.php", delegate (HttpListenerRequest request)
		{
			if (request.HttpMethod != "POST")
				return null;
			NameValueCollection record = HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd());
			lock (Records)
				Records.Add(record);
			foreach (string key in record)
				Console.WriteLine("pay record: " + key + "=" + record[key]);
			return "OK";
		});
	}
}
