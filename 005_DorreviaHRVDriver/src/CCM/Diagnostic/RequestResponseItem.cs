namespace Dorrevia.HRV.Driver.CCM.Diagnostic
{
	using System;
	using System.Xml.Serialization;
	using SELTEVIA.Util.Encoding;

	/// <summary>
	/// The <b>RequestResponseItem</b> class encapsulate request and response
	/// messages and is used to record communication data during diagnostics.
	/// </summary>
	[XmlRoot("RequestResponseItem")]
	public class RequestResponseItem
	{
		private string m_key;

		/// <summary>
		/// Initializes a new instance of the <see cref="RequestResponseItem"/> class.
		/// </summary>
		public RequestResponseItem()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RequestResponseItem"/> class.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="request">The request.</param>
		/// <param name="response">The response.</param>
		internal RequestResponseItem(string key, byte[] request, byte[] response)
			: this()
		{
			m_key = key;
			Timestamp = DateTime.Now;
			Request = request;
			Response = response;
		}

		/// <summary>
		/// Gets the key which allows for comparison with request and response
		/// messages.
		/// </summary>
		/// <value>The log item key.</value>
		[XmlIgnore]
		public string Key
		{
			get
			{
				if (m_key == null)
				{
					m_key = MakeKey(Request);
				}
				return m_key;
			}
		}

		/// <summary>
		/// Gets or sets the data of the request message.
		/// </summary>
		/// <value>The request data.</value>
		[XmlIgnore]
		public byte[] Request { get; set; }

		/// <summary>
		/// Gets or sets the data of the response message.
		/// </summary>
		/// <value>The response data.</value>
		[XmlIgnore]
		public byte[] Response { get; set; }

		/// <summary>
		/// Gets or sets the timestamp at which the message was recorded.
		/// </summary>
		/// <value>The timestamp.</value>
		[XmlAttribute(AttributeName = "Timestamp")]
		public DateTime Timestamp { get; set; }

		/// <summary>
		/// Gets or sets the request message in a string format.
		/// </summary>
		/// <value>The request as string.</value>
		[XmlAttribute(AttributeName = "Request")]
		public string RequestAsString
		{
			get
			{
				return HexEncoding.ToString(Request);
			}
			set
			{
				Request = HexEncoding.GetBytes(value);
			}
		}

		/// <summary>
		/// Gets or sets the response message in a string format.
		/// </summary>
		/// <value>The response as string.</value>
		[XmlAttribute(AttributeName = "Response")]
		public string ResponseAsString
		{
			get
			{
				return HexEncoding.ToString(Response);
			}
			set
			{
				Response = HexEncoding.GetBytes(value);
			}
		}

		/// <summary>
		/// Initializes the response.
		/// </summary>
		/// <param name="response">The response.</param>
		internal void UpdateResponse(byte[] response)
		{
			Timestamp = DateTime.Now;
			Response = response;
		}

		/// <summary>
		/// Makes a string used to compare the contents of two messages.
		/// </summary>
		/// <param name="buffer">The message buffer.</param>
		/// <returns>A string used to compare the contents of two messages.</returns>
		internal static string MakeKey(byte[] buffer)
		{
			return HexEncoding.ToString(buffer);
		}

		/// <summary>
		/// Makes the key.
		/// </summary>
		/// <param name="buffer">The buffer.</param>
		/// <param name="offset">The offset.</param>
		/// <param name="count">The count.</param>
		/// <returns>A string used to compare the contents of two messages.</returns>
		internal static string MakeKey(byte[] buffer, int offset, int count)
		{
			return HexEncoding.ToString(buffer, offset, count);
		}
	}
}
