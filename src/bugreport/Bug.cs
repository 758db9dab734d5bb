using System.IO;
using System.Net;

namespace bugreport
{
	/// <summary>Plain requests to the server outside the packet queue (crash reports, small queries).</summary>
	internal class Bug
	{
		/// <summary>GET url and return the answer's text; empty when the server cannot be reached in time.</summary>
		internal string _0x531(string url, int timeout)
		{
			try
			{
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
				request.Method = "GET";
				if (timeout > 0)
				{
					// The timeout is given in seconds, but HttpWebRequest counts milliseconds, so
					// 5 becomes 5000. Zero or less keeps the default.
					request.Timeout = timeout * 1000;
				}
				using (WebResponse response = request.GetResponse())
				using (StreamReader reader = new StreamReader(response.GetResponseStream()))
				{
					return reader.ReadToEnd();
				}
			}
			catch (WebException)
			{
				// A timeout is also raised as a WebException, so it returns empty as well.
				return string.Empty;
			}
		}
	}
}
