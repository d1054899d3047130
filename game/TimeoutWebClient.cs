using System;
using System.Net;

/// <summary>
/// WebClient whose requests give up after Timeout milliseconds.
/// </summary>
public class TimeoutWebClient : WebClient
{
	public int Timeout = 5000;

	protected override WebRequest GetWebRequest(Uri address)
	{
		WebRequest request = base.GetWebRequest(address);
		if (request != null)
			request.Timeout = Timeout;
		return request;
	}
}
