/*
 * The header of a MailEnvelope: its subject line.
 */
namespace DataService
{
	public class MailHeader
	{
		public string Subject { get; }

		public MailHeader(string strSubject)
		{
			Subject = strSubject;
		}
	}
}
