using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using App.Controls;
using App.Skins;
using VODM991493;
namespace App
{
	public partial class ItemBrowserControl : UserControl
	{
		public enum ViewMode
		{
			Default = 0,
			Icons = 1,
			List = 2,
			Tiles = 3,
			Details = 4,
			Thumbnails = 5,
			Filmstrip = 6,
			Compact = 7,
			Mosaic = 8,
			Content = 9,
			Preview = 10,
			Tree = 11,
			Grid = 12,
			Gallery = 13,
			Columns = 14,
			Timeline = 15,
			Custom = 16
		}

		private string currentName;
		private string currentPath;
		private bool isBusy;
		private bool? sortState;
		private ViewMode displayMode;
		private int zoomLevel;
		private int rowHeight;
		private string emptyText;
		private int itemPadding;
		private int thumbnailWidth;
		private bool showThumbnails;
		private bool enableDrag;
		private bool autoRefresh;
		private DateTime startDate;
		private DateTime endDate;
		private IContainer components;
		private Label emptyLabel;
		private ItemStore itemStore;
		private ImageBuffer imageBuffer1;
		private ImageBuffer imageBuffer2;
		private ImageBuffer imageBuffer3;
		private ImageBuffer imageBuffer4;
		private ImageBuffer imageBuffer5;
		private ImageList imageList;
		private ContextMenuStrip contextMenu;
		private ToolStripMenuItem menuItem1;
		private ToolStripMenuItem menuItem2;
		private ToolStripSeparator separator1;
		private TextBox searchBox;
		private Label searchLabel;
		private System.Windows.Forms.Timer refreshTimer;
		private Button clearButton;
		private ToolStripSeparator separator2;
		private ToolStripMenuItem menuItem3;
		private ToolStripMenuItem menuItem4;
		private ImageBuffer imageBuffer6;
		private ToolTip toolTip;
		private ToolStripSeparator separator3;
		private ToolStripMenuItem menuItem5;
		private ToolStripMenuItem menuItem6;
		private DateTimePicker datePicker;
		private ToolStripMenuItem menuItem7;
		private ToolStripSeparator separator4;
		private ToolStripMenuItem menuItem8;
		private ToolStripMenuItem menuItem9;

		public FileItem CurrentItem
		{
			get
			{
				return null;
			}
		}

		[Category("Selranor")]
		[Description("")]
		[Browsable(true)]
		[DefaultValue(ViewMode.Icons)]
		public ViewMode DisplayMode
		{
			get
			{
				return default(ViewMode);
			}
			set
			{
			}
		}

		[Category("Selranor")]
		[Description("")]
		[Browsable(true)]
		[DefaultValue(3)]
		public int ZoomLevel
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		[Category("Selranor")]
		[Description("")]
		[Browsable(true)]
		[DefaultValue(32)]
		public int RowHeight
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		[Category("Selranor")]
		[Description("")]
		[Browsable(true)]
		[DefaultValue("")]
		public string EmptyText
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		[Category("Selranor")]
		[Description("")]
		[Browsable(true)]
		[DefaultValue(24)]
		public int ItemPadding
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		[Category("Selranor")]
		[Description("")]
		[Browsable(true)]
		[DefaultValue(160)]
		public int ThumbnailWidth
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		[Category("Selranor")]
		[Description("")]
		[Browsable(true)]
		[DefaultValue(false)]
		public bool ShowThumbnails
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		[Category("Selranor")]
		[Description("")]
		[Browsable(true)]
		[DefaultValue(false)]
		public bool EnableDrag
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		[Category("Selranor")]
		[Description("")]
		[Browsable(true)]
		[DefaultValue(true)]
		public bool AutoRefresh
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		public ItemBrowserControl()
		{
		}

		private void ItemBrowserControl_Load(object sender, EventArgs e)
		{
		}

		private void LoadItems()
		{
		}

		private bool MatchesFilter(string name)
		{
			return true;
		}

		private void RefreshView()
		{
		}

		private bool HasItems()
		{
			return true;
		}

		private void AddItem(FileItem item, int index)
		{
		}

		private void UpdateLayout(bool force)
		{
		}

		private int GetSelectedIndex()
		{
			return 0;
		}

		private void ClearItems()
		{
		}

		public int GetItemCount()
		{
			return 0;
		}

		public void NavigateTo(string strName)
		{
		}

		public void SelectItem(FileItem stvc, ViewMode evt = ViewMode.Default)
		{
		}

		public void SetViewMode(int nMode)
		{
		}

		private void ApplyDisplayMode()
		{
		}

		private void UpdateMenuState()
		{
		}

		private void MenuItem1_Click(object sender, EventArgs e)
		{
		}

		private void MenuItem2_Click(object sender, EventArgs e)
		{
		}

		private void SearchBox_TextChanged(object sender, EventArgs e)
		{
		}

		private void RefreshTimer_Tick(object sender, EventArgs e)
		{
		}

		private void ClearButton_Click(object sender, EventArgs e)
		{
		}

		private void MenuItem3_Click(object sender, EventArgs e)
		{
		}

		private void MenuItem4_Click(object sender, EventArgs e)
		{
		}

		private void MenuItem5_Click(object sender, EventArgs e)
		{
		}

		private void MenuItem6_Click(object sender, EventArgs e)
		{
		}

		private void DatePicker_ValueChanged(object sender, EventArgs e)
		{
		}

		private void MenuItem7_Click(object sender, EventArgs e)
		{
		}

		private void MenuItem8_Click(object sender, EventArgs e)
		{
		}

		private void ContextMenu_Opening(object sender, CancelEventArgs e)
		{
		}

		private void MenuItem9_Click(object sender, EventArgs e)
		{
		}

		public event SelectionChangedHandler SelectionChanged;

		protected virtual void RaiseSelectionChanged(ValueEventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
		}

		private void InitializeComponent()
		{
		}
	}
	
	public class OptionsDialog : Form
	{
		private IContainer components;

		public ItemBrowserControl BrowserControl;

		private Button Button1;

		private RadioButton RadioButton4;

		private RadioButton RadioButton3;

		private RadioButton RadioButton2;

		private Button Button2;

		public OptionsDialog()
		{
		}

		public void SetTitle(string strTitle)
		{
		}

		private void Button1_Click(object sender, EventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
		}

		private void InitializeComponent()
		{
		}
	}
	
	public class TextViewerForm : Form
	{
		private IContainer components;

		public RichTextBox contentBox;

		public TextViewerForm()
		{
		}

		private void ContentBox_LinkClicked(object sender, LinkClickedEventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
		}

		private void InitializeComponent()
		{
		}
	}
	
	public class ConverterForm : Form
	{
		private DataService.UnitConverter converter;

		private IContainer components;

		private PictureBox PictureBox1;

		private Label Label1;

		private Label Label2;

		private TextBox TextBox1;

		private Label Label4;

		private LinkLabel LinkLabel1;

		private Label Label6;

		private TextBox TextBox3;

		private IconSet Panel1;

		private BrushSet Label3;

		private BrushSet Label5;

		private BrushSet Label7;

		private BrushSet Label8;

		private BrushSet Label10;

		private Label Label9;

		private System.Windows.Forms.Timer Timer1;

		private TextBox TextBox2;

		public ConverterForm(DataService.UnitConverter conv)
		{
		}

		private void ConverterForm_Load(object sender, EventArgs e)
		{
		}

		private void UpdateResult()
		{
		}

		private void Timer1_Tick(object sender, EventArgs e)
		{
		}

		private void LinkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
		}

		private void InitializeComponent()
		{
		}
	}
	
	public class WebPageForm : Form
	{
		private IContainer components;

		private WebBrowser browser;

		public WebPageForm(string strTitle, string strAddress)
		{
		}

		protected override void Dispose(bool disposing)
		{
		}

		private void InitializeComponent()
		{
		}
	}
}
namespace App.Store
{
	public class StoreTreeHelper
	{
		public static List<string> GetFolderNames(StoreTree storeTree)
		{
			return null;
		}

		public static List<string> GetFileNames(StoreTree storeTree)
		{
			return null;
		}

		public static List<string> GetTagNames(StoreTree storeTree)
		{
			return null;
		}

		private static void CollectNames(StoreTree tree, ref List<string> names)
		{
		}

		private static void CollectNodeNames(TreeNodeItem node, ref List<string> names)
		{
		}
	}
}
namespace VODM812601.Properties
{
	[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[System.Diagnostics.DebuggerNonUserCode]
	internal class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal Resources()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager => null;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		internal static Bitmap application
		{
			get
			{
				return null;
			}
		}

		internal static Bitmap click
		{
			get
			{
				return null;
			}
		}
	}
}
namespace App.Ads
{
	public class AdBannerControl : UserControl
	{
		private IContainer components;

		private Button okBtn;

		public AdBannerControl()
		{
		}

		protected override void Dispose(bool disposing)
		{
		}

		private void InitializeComponent()
		{
		}
	}

	public class AdLinkControl : UserControl
	{
		private IContainer components;

		private Button Button1;

		public AdLinkControl()
		{
		}

		protected override void Dispose(bool disposing)
		{
		}

		private void InitializeComponent()
		{
		}
	}
}
