namespace Diagnostics.Storage
{
	/// <summary>
	/// Layout of a stored InfoType: Version1 has no type id, Version2 adds it.
	/// </summary>
	public enum FormatVersion
	{
		Version1 = 1,
		Version2 = 2
	}
}
