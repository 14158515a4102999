// Stands in for AutoCheck2, the library the console (005 CheckUpdateThread) calls to ask the maker's
// update server for the newest build of the product; neither is in this code base. AutoCheckEx asks
// an update server over HTTP, by default one on this machine (environment variable AUTOCHECK_URL
// points it elsewhere), and returns what the server answers: the newest build number as text.
using System;
using System.Net;

namespace AutoCheck2
{
	public class AutoCheck2
	{
		public static string AutoCheckEx(string product, string language, string build, bool isEvaluation, string options)
		{
			string url = Environment.GetEnvironmentVariable("AUTOCHECK_URL");
			if (url == null || url == "")
				url = "http://127.0.0.1:8087/autocheck";

			using (WebClient client = new WebClient())
			{
				client.QueryString.Add("product", product);
				client.QueryString.Add("lcid", language);
				client.QueryString.Add("build", build);
				client.QueryString.Add("eval", isEvaluation ? "1" : "0");
				return client.DownloadString(url).Trim();
			}
		}
	}
}
