/*
 * Reads and writes one extension's key under HKEY_CLASSES_ROOT through Microsoft.Win32.Registry:
 * the default value (friendly name or ProgID), "Content Type", "PerceivedType", and the subkeys
 * OpenWithList (one subkey per program) and PersistentHandler (default value a GUID). Writing
 * null, Undefined or Guid.Empty removes the entry, and a key left empty is removed as well.
 */
using System;
using System.Linq;
using Microsoft.Win32;
using PinyinConversion.FileTypes;

namespace PinyinConversion.FileTypes
{
	/// <summary>
	/// The Undefined member is never written to the registry: setting it removes "PerceivedType",
	/// and reading gives it back when the value is missing or does not parse.
	/// </summary>
	public enum PerceivedTypes
	{
		Undefined,
		Folder,
		Text,
		Image,
		Audio,
		Video,
		Compressed,
		Document,
		System,
		Application
	}
}

namespace FileTypeRegistration
{
	public class FileTypeRegistry
	{
		private readonly string extension;

		/// <summary>
		/// With save the extension's key is created at once, else on the first write.
		/// </summary>
		public FileTypeRegistry(bool save, string extension)
		{
			this.extension = extension;
			if (save) Registry.ClassesRoot.CreateSubKey(extension).Close();
		}

		public bool Exists
		{
			// Scans every subkey name of HKEY_CLASSES_ROOT and compares them ignoring case, so
			// ".TXT" matches ".txt".
			get { return Registry.ClassesRoot.GetSubKeyNames().Contains(this.extension, StringComparer.OrdinalIgnoreCase); }
		}

		public string GetFriendlyName()
		{
			return this.GetValue(null, "");
		}

		public void SetFriendlyName(string name)
		{
			this.SetValue(null, "", name);
		}

		public string[] GetOpenWithList()
		{
			using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(this.extension + "\\OpenWithList"))
				return key != null ? key.GetSubKeyNames() : null;
		}

		public void SetOpenWithList(string[] programs)
		{
			using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(this.extension))
			{
				// Passing false means no exception when OpenWithList is absent; the old list is
				// always dropped first, so null or an empty array leaves no list at all.
				key.DeleteSubKeyTree("OpenWithList", false);
				if (programs != null)
					foreach (string program in programs) key.CreateSubKey("OpenWithList\\" + program).Close();
			}
			this.RemoveIfEmpty();
		}

		public PerceivedTypes GetPerceivedType()
		{
			PerceivedTypes type;
			// Parsing ignores case, so the stored "text" comes back as Text; a missing value gives
			// a null string and so Undefined.
			return Enum.TryParse(this.GetValue(null, "PerceivedType"), true, out type) ? type : PerceivedTypes.Undefined;
		}

		public void SetPerceivedType(PerceivedTypes type)
		{
			// Values are stored in lower case, for example Image becomes "image".
			this.SetValue(null, "PerceivedType", type == PerceivedTypes.Undefined ? null : type.ToString().ToLowerInvariant());
		}

		public Guid GetPersistentHandler()
		{
			Guid handler;
			return Guid.TryParse(this.GetValue("PersistentHandler", ""), out handler) ? handler : Guid.Empty;
		}

		public void SetPersistentHandler(Guid handler)
		{
			// The "B" format wraps the GUID in braces, and it is upper-cased before storing.
			if (handler != Guid.Empty) this.SetValue("PersistentHandler", "", handler.ToString("B").ToUpperInvariant());
			else using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(this.extension)) key.DeleteSubKeyTree("PersistentHandler", false);
			this.RemoveIfEmpty();
		}

		public string GetContentType()
		{
			return this.GetValue(null, "Content Type");
		}

		public void SetContentType(string type)
		{
			this.SetValue(null, "Content Type", type);
		}

		private string GetValue(string subKey, string name)
		{
			// The key is opened read-only; a missing key or a value that is not a string yields
			// null.
			using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(subKey == null ? this.extension : this.extension + "\\" + subKey))
				return key != null ? key.GetValue(name) as string : null;
		}

		private void SetValue(string subKey, string name, string value)
		{
			// Clearing a value when the extension key is absent returns early, so the key is not
			// created just to delete from it.
			if (value == null && !this.Exists) return;
			using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(subKey == null ? this.extension : this.extension + "\\" + subKey))
			{
				if (value != null) key.SetValue(name, value);
				else key.DeleteValue(name, false);
			}
			// Deleting the last value can leave the extension key empty, and this removes it.
			this.RemoveIfEmpty();
		}

		private void RemoveIfEmpty()
		{
			using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(this.extension))
				if (key == null || key.ValueCount > 0 || key.SubKeyCount > 0) return;
			// Reached only when the key exists with no values and no subkeys; the handle is
			// already closed, and false means no exception if the key is gone.
			Registry.ClassesRoot.DeleteSubKey(this.extension, false);
		}
	}
}
