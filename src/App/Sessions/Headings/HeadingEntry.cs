namespace App.Sessions.Headings
{
	/// <summary>
	/// One entry under a HeadingInfo; nothing gives it members yet.
	/// </summary>
	public class HeadingEntry
	{
	}
}
