/*
 * Declares HeadingInfo, a heading record with a name, anchor, file and list of entries, and
 * InfoType, an information type with a name, description, linked types and id that is read and
 * written through binary streams.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class HeadingInfo
{
	public List<App.Sessions.Records2.HeadingEntry> Entries;
	public string HeadingName;
	public string HeadingAnchor;
	public string HeadingFile;

	public HeadingInfo()
	{
	}

	/// <summary>
	/// Leaves every field at its default null.
	/// </summary>
	public HeadingInfo(string strHeadingString)
	{
	}

	public void SetHeading(string strHeadingString)
	{
	}

	public enum TagMode
	{
		eTagNone = 0,
		eTagMax = 1
	}
}

namespace Diagnostics
{
	public class InfoType
	{
		private string name;
		private string description;
		private ArrayList linkedTypes;
		private int typeId;

		public InfoType()
		{
		}

		public InfoType(string name, string description)
		{
		}

		public InfoType(string name, string description, ArrayList linkedInformationTypes)
		{
		}

		internal void WriteTo(ref BinaryWriter writer)
		{
		}

		/// <summary>
		/// Takes a format version alongside the reader.
		/// </summary>
		internal void ReadFrom(ref BinaryReader reader, Diagnostics.Storage.FormatVersion version)
		{
		}

		internal void LinkTo(InfoType other)
		{
		}

		/// <summary>
		/// Always returns 0.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		internal int GetTypeId()
		{
			return 0;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetTypeId(int value)
		{
		}

		public string Name
		{
			get { return null; }
			set { }
		}
		public string Description
		{
			get { return null; }
			set { }
		}

		public ArrayList LinkedTypes
		{
			get { return null; }
		}

		public void AddLinkedType(InfoTypeDefinition type)
		{
		}

		public void RemoveLinkedType(InfoTypeDefinition type)
		{
		}

		/// <summary>
		/// Both overloads always return true.
		/// </summary>
		public bool HasLinkedType(InfoTypeDefinition type)
		{
			return true;
		}

		public bool HasLinkedType(string name)
		{
			return true;
		}
	}
}
