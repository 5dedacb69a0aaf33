using System.Globalization;
using System.Net;

namespace PelriRen
{
	/// <summary>
	/// A device's reply: its HTTP status ("HTTP/1.x NNN") and the four hex digits after "crc=".
	/// </summary>
	public class DeviceResponse
	{
		private HttpStatusCode mainResp;
		private int extendedResp;

		public HttpStatusCode MainResp { get { return mainResp; } }

		public int ExtendedResp { get { return extendedResp; } }

		/// <summary>
		/// Reads a whole reply as a socket receives it: the status line, then the CRC.
		/// </summary>
		public void Set(string response)
		{
			int at = response.IndexOf("HTTP/1.");
			int status;
			if (at >= 0 && at + 12 <= response.Length && int.TryParse(response.Substring(at + 9, 3), out status))
				mainResp = (HttpStatusCode)status;
			setCRC(response);
		}

		/// <summary>
		/// Reads a reply whose status came with the HTTP response; the body carries the CRC.
		/// </summary>
		public void Set(string body, HttpStatusCode status)
		{
			mainResp = status;
			setCRC(body);
		}

		private void setCRC(string text)
		{
			int at = text.IndexOf("crc=");
			if (at >= 0 && at + 8 <= text.Length)
				int.TryParse(text.Substring(at + 4, 4), NumberStyles.HexNumber, null, out extendedResp);
		}
	}
}
