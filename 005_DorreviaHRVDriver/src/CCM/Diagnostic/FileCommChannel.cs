namespace Dorrevia.HRV.Driver.CCM.Diagnostic
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Threading;
	using SELTEVIA.CommChannel;
	using SELTEVIA.Util.Xml;

	/// <summary>
	/// The <b>FileCommChannel</b> implements the <see cref="ICommChannel"/>
	/// interface in terms of a file loaded with a previously recorded
	/// communication log.
	/// </summary>
	/// <remarks>
	/// The FileCommChannel is used for testing and diagnostics only.
	/// </remarks>
	public sealed class FileCommChannel : CommChannelBase
	{
		private readonly string m_filePath;
		private readonly Dictionary<string, RequestResponseItem> m_requests;
		private readonly byte[] m_emptyResponse;

		/// <summary>
		/// Initializes a new instance of the <see cref="FileCommChannel"/>
		/// class.
		/// </summary>
		/// <param name="filePath">The file path.</param>
		public FileCommChannel(string filePath)
			: base(4095)
		{
			m_filePath = filePath;
			m_requests = new Dictionary<string, RequestResponseItem>();
			m_emptyResponse = new byte[63];
			for (int i = 0; i < m_emptyResponse.Length; i++)
			{
				m_emptyResponse[i] = 0;
			}
		}

		/// <summary>
		/// Called when opening the communication channel.
		/// </summary>
		protected override void OnOpen()
		{
			m_requests.Clear();
			try
			{
				List<RequestResponseItem> requests = ObjectXmlSerializer<List<RequestResponseItem>>.Load(m_filePath);
				foreach (RequestResponseItem item in requests)
				{
					m_requests.Add(item.Key, item);
				}
			}
			catch (IOException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new IOException("The file does not seem to be a valid HRV Driver Diagnostics file.", ex);
			}
		}

		/// <summary>
		/// Called when data is written to the communication channel.
		/// </summary>
		protected override void OnWrite(byte[] buffer, int offset, int count)
		{
			string key = RequestResponseItem.MakeKey(buffer, offset, count);
			if (m_requests.ContainsKey(key))
			{
				RequestResponseItem item = m_requests[key];
				NotifyDataRead(item.Response, 0, item.Response.Length);
			}
			else
			{
                NotifyDataRead(m_emptyResponse, 0, m_emptyResponse.Length);
            }
            Thread.Sleep(10);
		}

		/// <summary>
		/// Called when closing the communication channel.
		/// </summary>
		protected override void OnClose()
		{
			m_requests.Clear();
		}
	}
}
