/*
 * Supplies an XmlNameTable that never stores a name: both add overloads and both lookups return
 * null, so callers never receive a shared string instance from it.
 */
using System.Xml;
using System.Runtime.CompilerServices;

namespace App.Xml.NameTables
{
    internal class NullXmlNameTable : XmlNameTable
	{
		private NameTable nameTable;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string Add(string array)
		{
			// Returns null even for a name that was added before, because nothing is recorded
			// between calls.
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string Add(char[] array, int offset, int length)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string Get(string array)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string Get(char[] array, int offset, int length)
		{
			return null;
		}

		/// <summary>
		/// Like Get, this always returns null, whatever the value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string LookupAtomized(string value)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NullXmlNameTable()
		{
		}
	}
}
