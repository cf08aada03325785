/// <summary>
/// Hashes a string by starting from a fixed seed and, for each character, XOR-ing its code into the
/// hash and then multiplying, with wraparound; null gives 0 and an empty string gives the seed.
/// </summary>
internal sealed class StringHasher2
{
	/// <summary>
	/// an implementation of the FNV-hashing algorithm for speeding up string comparisons
	/// </summary>
	/// <param name="s">the string to hash</param>
	/// <returns>a 32bit hash (uint)</returns>
	static internal uint ComputeStringHash(string s)
	{
		uint hash = 0;
		if (s != null)
		{
			hash = 0x811C9DC5;
			unchecked
			{
				for (int i = 0; i < s.Length; i++)
				{
					hash = (s[i] ^ hash) * 0x1000193;
				}
			}
		}
		return hash;
	}
}
