namespace TX_Text_Control_Words.Properties
{
	[global::System.Runtime.CompilerServices.CompilerGenerated]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
	internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
	{

		private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

		public static Settings Default
		{
			get
			{
				return defaultInstance;
			}
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("50, 50")]
		public global::System.Drawing.Point LastWindowPos
		{
			get
			{
				return ((global::System.Drawing.Point)(this["LastWindowPos"]));
			}
			set
			{
				this["LastWindowPos"] = value;
			}
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<ArrayOfString xmlns:xsi=\"http://www.w" +
			"3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
		public global::System.Collections.Specialized.StringCollection MRUFiles
		{
			get
			{
				return ((global::System.Collections.Specialized.StringCollection)(this["MRUFiles"]));
			}
			set
			{
				this["MRUFiles"] = value;
			}
		}

		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("5")]
		public int MRUMaxFiles
		{
			get
			{
				return ((int)(this["MRUMaxFiles"]));
			}
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("950, 800")]
		public global::System.Drawing.Size LastWindowSize
		{
			get
			{
				return ((global::System.Drawing.Size)(this["LastWindowSize"]));
			}
			set
			{
				this["LastWindowSize"] = value;
			}
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("Normal")]
		public global::System.Windows.Forms.FormWindowState LastWindowState
		{
			get
			{
				return ((global::System.Windows.Forms.FormWindowState)(this["LastWindowState"]));
			}
			set
			{
				this["LastWindowState"] = value;
			}
		}
	}
}
