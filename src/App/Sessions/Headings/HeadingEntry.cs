namespace App.Sessions.Headings
{
	/// <summary>
	/// One entry under a HeadingInfo; it has no members.
	/// </summary>
	public class HeadingEntry
	{
	}
}
