/*
 * Mail message type built on ReceiverBase that holds header, sender, recipient, body and
 * signature. Create builds one from content (the body) and the four other parts in that order;
 * Append adds an answer to the body, and Offset tells where the last answer begins.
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

		private int _offset, _priority;

		private string _token, _nonce, _checksum;

		private byte[] _payload;

		public MailHeader Header
		{
			get
			{
				return _header;
			}
		}

		/// <summary>
		/// strContent is the body; strSubject becomes the header's subject.
		/// </summary>
		public static MailEnvelope Create(string strContent, string strSubject, string strSender, string strRecipient, string strSignature)
		{
			return new MailEnvelope { _header = new MailHeader(strSubject), _sender = strSender, _recipient = strRecipient, _body = strContent, _signature = strSignature };
		}

		public void Reset()
		{
			_header = null;
			_sender = _recipient = _body = _signature = _token = _nonce = _checksum = null;
			_offset = _priority = 0;
			_payload = null;
		}

		public bool IsEnabled()
		{
			return !string.IsNullOrEmpty(_sender) && !string.IsNullOrEmpty(_recipient);
		}

		/// <summary>
		/// The text is taken by ref: control characters (line breaks too) become single spaces,
		/// and the ends are trimmed, so the caller's string can go into a header line.
		/// </summary>
		public void Sanitize(ref string strText)
		{
			strText = System.Text.RegularExpressions.Regex.Replace(strText ?? "", @"[\x00-\x1F\x7F]+", " ").Trim();
		}

		public void Append(string strCombineAnswer)
		{
			_body = string.IsNullOrEmpty(_body) ? "" : _body + "\r\n";
			_offset = _body.Length;
			_body += strCombineAnswer;
		}

		public string Sender
		{
			get
			{
				return _sender;
			}
		}

		public string Recipient
		{
			get
			{
				return _recipient;
			}
		}

		public string Body
		{
			get
			{
				return _body;
			}
		}

		public string Signature
		{
			get
			{
				return _signature;
			}
		}

		public int Length
		{
			get
			{
				return (_body == null ? 0 : _body.Length);
			}
		}

		public int Offset
		{
			get
			{
				return _offset;
			}
		}

		public int Priority
		{
			get
			{
				return _priority;
			}
			set
			{
				_priority = value;
			}
		}

		public string Token
		{
			get
			{
				return _token;
			}
			set
			{
				_token = value;
			}
		}

		public string Nonce
		{
			get
			{
				return _nonce;
			}
			set
			{
				_nonce = value;
			}
		}

		public string Checksum
		{
			get
			{
				return _checksum;
			}
			set
			{
				_checksum = value;
			}
		}

		public byte[] Payload
		{
			get
			{
				return _payload;
			}
			set
			{
				_payload = value;
			}
		}
	}
}
