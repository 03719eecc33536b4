namespace Dorrevia.HRV.Driver.CCM.Diagnostic
{
	using System.Collections.Generic;
	using SELTEVIA.Util.Xml;

	/// <summary>
	/// The <b>RequestResponseLogger</b> class allows for the logging of request-
	/// response communications.
	/// </summary>
	public sealed class RequestResponseLogger
	{
		private readonly Dictionary<string, RequestResponseItem> m_requests;

		/// <summary>
		/// Initializes a new instance of the <see cref="RequestResponseLogger"/>
		/// class.
		/// </summary>
		internal RequestResponseLogger()
		{
			m_requests = new Dictionary<string, RequestResponseItem>();
		}

		/// <summary>
		/// Logs the specified request and response messages.
		/// </summary>
		/// <param name="request">The request message.</param>
		/// <param name="response">The response message.</param>
		internal void Log(byte[] request, byte[] response)
		{
			string key = RequestResponseItem.MakeKey(request);
			lock (m_requests)
			{
				if (m_requests.ContainsKey(key))
				{
					m_requests[key].UpdateResponse(response);
				}
				else
				{
					m_requests.Add(key, new RequestResponseItem(key, request, response));
				}
			}
		}

		/// <summary>
		/// Saves the specified log a file.
		/// </summary>
		/// <param name="filePath">The file path.</param>
		internal void Save(string filePath)
		{
			lock (m_requests)
			{
				ObjectXmlSerializer<List<RequestResponseItem>>.Save(new List<RequestResponseItem>(m_requests.Values), filePath);
			}
		}
	}
}
