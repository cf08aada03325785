/*
 * Exposes one file extension's registration as properties that read and write through a
 * FileTypeRegistry built in the constructor. The Create overloads write friendly name, perceived
 * type, content type and open-with list, then return the same instance. Delete clears those values
 * on this instance.
 */
using System;
using Microsoft.Win32;
using System.Xml.Serialization;

namespace PinyinConversion.FileTypes
{
	public class FileAssociation
	{ 
		private FileTypeRegistration.FileTypeRegistry registry; 
		private string progId; 

		/// <summary>
		/// The subkeys of HKEY_CLASSES_ROOT that name an extension (start with a dot).
		/// </summary>
		public static string[] GetRegisteredExtensions() 
		{ 
			return Array.FindAll(Registry.ClassesRoot.GetSubKeyNames(), name => name.StartsWith("."));

		}

		/// <summary>
		/// Kept in memory only; Create() writes it as the friendly name.
		/// </summary>
		public string ProgId 
		{ 
			get { return progId; } 
			set { progId = value; } 
		} 

		/// <summary>
		/// True while the extension's registry key exists.
		/// </summary>
		public bool Exists 
		{ 
			get 
			{ 
				if (registry != null) 
					return registry.Exists; 
				else 
					return false; 
			} 
		} 

		public string FriendlyName 
		{ 
			get { return registry.GetFriendlyName(); } 
			set { registry.SetFriendlyName(value); } 
		} 

		public string[] OpenWithList 
		{ 
			get { return registry.GetOpenWithList(); } 
			set { registry.SetOpenWithList(value); } 
		} 

		public PerceivedTypes PerceivedType 
		{ 
			get { return registry.GetPerceivedType(); } 
			set { registry.SetPerceivedType(value); }
		} 

		public System.Guid PersistentHandler
		{
			get { return registry.GetPersistentHandler(); }
			set { registry.SetPersistentHandler(value); }
		}

		[XmlAttribute]
		public string ContentType 
		{ 
			get { return registry.GetContentType(); } 
			set { registry.SetContentType(value); } 
		} 

		public void Create() 
		{ 
			this.Create(this.ProgId); 
		} 

		public void Delete() 
		{ 
			this.Delete(this); 
		} 

		/// <summary>
		/// Uses the content type as subkey name, or OpenWithProgids when there is none. For each
		/// open-with entry it writes a value of that name with progId as data. For example, .txt
		/// with list {A} and no content type sets A = progId under .txt\OpenWithProgids. Returns
		/// true only if something was written.
		/// </summary>
		public bool TryAssociate(string extension, string progId) 
		{ 
			bool written = false; 
			string subKey = this.ContentType; 
			if (subKey == null) 
			{ 
				subKey = this.registry.GetContentType(); 
				if (subKey == null) 
					subKey = "OpenWithProgids"; 
			} 
			string[] values = this.OpenWithList; 
			if (values != null) 
			{ 
				foreach (string name in values) 
				{ 
					Registry.SetValue(@"HKEY_CLASSES_ROOT\" + extension + @"\" + subKey, name, progId); 
					written = true; 
				} 
			} 
			return written; 
		} 

		public FileAssociation(string extension) 
		{ 
			this.registry = new FileTypeRegistration.FileTypeRegistry(save: false, extension: extension); 
		} 

		public FileAssociation Create(string progId) 
		{ 
			return this.Create(progId, PerceivedTypes.Undefined, null, null); 
		} 

		public FileAssociation Create(string progId, PerceivedTypes perceivedType) 
		{ 
			return this.Create(progId, perceivedType, null, null); 
		} 

		public FileAssociation Create(string progId, PerceivedTypes perceivedType, string contentType) 
		{ 
			return this.Create(progId, perceivedType, contentType, null); 
		} 

		/// <summary>
		/// Shorter overloads pass Undefined and nulls, which go straight to the registry setters.
		/// </summary>
		public FileAssociation Create(string progId, PerceivedTypes perceivedType, string contentType, string[] openwithList) 
		{ 
			this.registry.SetFriendlyName(progId); 
			this.registry.SetPerceivedType(perceivedType); 
			this.registry.SetContentType(contentType); 
			this.registry.SetOpenWithList(openwithList); 
			return this; 
		} 

		/// <summary>
		/// These helpers act on the given instance, so reads and writes hit that instance's
		/// registry entry.
		/// </summary>
		protected string[] GetOpenWithList(FileAssociation file) 
		{ 
			return file.OpenWithList; 
		} 

		protected void SetOpenWithList(FileAssociation file, string[] programList) 
		{ 
			file.OpenWithList = programList; 
		} 

		protected PerceivedTypes GetPerceivedType(FileAssociation file) 
		{ 
			return file.PerceivedType; 
		} 

		protected void SetPerceivedType(FileAssociation file, PerceivedTypes type) 
		{ 
			file.PerceivedType = type; 
		} 

		protected System.Guid GetPersistentHandler(FileAssociation file) 
		{ 
			return file.PersistentHandler; 
		} 

		protected void SetPersistentHandler(FileAssociation file, System.Guid persistentHandler) 
		{ 
			file.PersistentHandler = persistentHandler; 
		} 

		protected string GetContentType(FileAssociation file) 
		{ 
			return file.ContentType; 
		} 

		protected void SetContentType(FileAssociation file, string type) 
		{ 
			file.ContentType = type; 
		} 

		protected string GetProgId(FileAssociation file) 
		{ 
			return file.FriendlyName; 
		} 

		protected void SetProgId(FileAssociation file, string progId) 
		{ 
			file.FriendlyName = progId; 
		} 
		/// <summary>
		/// Copies name, open-with list, perceived type and persistent handler onto another
		/// association. Content type is not copied.
		/// </summary>
		protected void Create(FileAssociation file) 
		{ 
			file.FriendlyName = this.FriendlyName;
			file.OpenWithList = this.OpenWithList; 
			file.PerceivedType = this.PerceivedType; 
			file.PersistentHandler = this.PersistentHandler; 
		} 
		/// <summary>
		/// Resets values through the same setters; the registry removes the key once it is empty.
		/// </summary>
		protected void Delete(FileAssociation file) 
		{ 
			file.FriendlyName = null; 
			file.OpenWithList = null; 
			file.PerceivedType = PerceivedTypes.Undefined; 
			file.PersistentHandler = System.Guid.Empty; 
			file.ContentType = null;

		} 
	}
}
