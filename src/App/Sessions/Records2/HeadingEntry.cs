namespace App.Sessions.Records2
{
	/// <summary>
	/// One entry under a HeadingInfo; nothing gives it members yet.
	/// </summary>
	public class HeadingEntry
	{
	}
}
