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
	public List<App.Sessions.Headings.HeadingEntry> Entries;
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

		public InfoType() : this(null, null, null)
		{
		}

		public InfoType(string name, string description) : this(name, description, null)
		{
		}

		public InfoType(string name, string description, ArrayList linkedInformationTypes)
		{
			this.name = name;
			this.description = description;
			this.linkedTypes = linkedInformationTypes ?? new ArrayList();
		}

		/// <summary>
		/// Writes the Version2 layout: name, description, type id, then the linked types' names.
		/// </summary>
		internal void WriteTo(ref BinaryWriter writer)
		{
			writer.Write(this.name ?? "");
			writer.Write(this.description ?? "");
			writer.Write(this.typeId);
			writer.Write(this.linkedTypes.Count);
			foreach (InfoType type in this.linkedTypes)
				writer.Write(type.Name ?? "");
		}

		/// <summary>
		/// Takes a format version alongside the reader; Version1 has no type id. Linked types come
		/// back as name-only InfoTypes until LinkTo puts the real ones in their place.
		/// </summary>
		internal void ReadFrom(ref BinaryReader reader, Diagnostics.Storage.FormatVersion version)
		{
			this.name = reader.ReadString();
			this.description = reader.ReadString();
			this.typeId = version >= Diagnostics.Storage.FormatVersion.Version2 ? reader.ReadInt32() : 0;
			this.linkedTypes = new ArrayList();
			for (int i = reader.ReadInt32(); i > 0; i--)
				this.linkedTypes.Add(new InfoType(reader.ReadString(), null));
		}

		/// <summary>
		/// Puts other in place of the linked type of the same name, or adds it.
		/// </summary>
		internal void LinkTo(InfoType other)
		{
			for (int i = 0; i < this.linkedTypes.Count; i++)
			{
				if (((InfoType)this.linkedTypes[i]).Name == other.Name)
				{
					this.linkedTypes[i] = other;
					return;
				}
			}
			this.linkedTypes.Add(other);
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal int GetTypeId()
		{
			return this.typeId;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetTypeId(int value)
		{
			this.typeId = value;
		}

		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}
		public string Description
		{
			get { return this.description; }
			set { this.description = value; }
		}

		public ArrayList LinkedTypes
		{
			get { return this.linkedTypes; }
		}

		public void AddLinkedType(InfoType type)
		{
			if (!this.linkedTypes.Contains(type)) this.linkedTypes.Add(type);
		}

		public void RemoveLinkedType(InfoType type)
		{
			this.linkedTypes.Remove(type);
		}

		public bool HasLinkedType(InfoType type)
		{
			return this.linkedTypes.Contains(type);
		}

		public bool HasLinkedType(string name)
		{
			foreach (InfoType type in this.linkedTypes)
				if (type.Name == name) return true;
			return false;
		}
	}
}
