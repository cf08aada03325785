/*
 * Mail message type built on ReceiverBase that declares header, sender, recipient, body and
 * signature fields. No getter reads those fields: each returns null or 0. Create returns null, and
 * Reset, Sanitize, Append and every setter leave the object unchanged.
 */
namespace DataService
{
	public class MailEnvelope : ReceiverBase
	{
		private MailHeader _header;

		private string _sender;

		private string _recipient;

		private string _body;

		private string _signature;

		public MailHeader Header
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Callers must handle a null result, because Create returns null for any five strings
		/// passed.
		/// </summary>
		public static MailEnvelope Create(string strContent, string strVash, string strUash, string strTash, string strSash)
		{
			return null;
		}

		public void Reset()
		{
		}

		public bool IsEnabled()
		{
			return true;
		}

		/// <summary>
		/// The text is taken by ref, yet the caller's string comes back exactly as it was passed.
		/// </summary>
		public void Sanitize(ref string strText)
		{
		}

		public void Append(string strCombineAnswer)
		{
		}

		public string Sender
		{
			get
			{
				return null;
			}
		}

		public string Recipient
		{
			get
			{
				return null;
			}
		}

		public string Body
		{
			get
			{
				return null;
			}
		}

		public string Signature
		{
			get
			{
				return null;
			}
		}

		public int Length
		{
			get
			{
				return 0;
			}
		}

		public int Offset
		{
			get
			{
				return 0;
			}
		}

		public int Priority
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		public string Token
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public string Nonce
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public string Checksum
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public byte[] Payload
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
	}
}
