using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using App.Controls;
using App.Skins;
using ItemListView;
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
		private ImageBuffer smallImages;
		private ImageBuffer imageBuffer2;
		private ImageBuffer imageBuffer3;
		private ImageBuffer imageBuffer4;
		private ImageBuffer imageBuffer5;
		private ImageList imageList;
		private ContextMenuStrip contextMenu;
		private ToolStripMenuItem iconsMenuItem;
		private ToolStripMenuItem listMenuItem;
		private ToolStripSeparator separator1;
		private TextBox searchBox;
		private Label searchLabel;
		private System.Windows.Forms.Timer refreshTimer;
		private Button clearButton;
		private ToolStripSeparator separator2;
		private ToolStripMenuItem tilesMenuItem;
		private ToolStripMenuItem detailsMenuItem;
		private ImageBuffer imageBuffer6;
		private ToolTip toolTip;
		private ToolStripSeparator separator3;
		private ToolStripMenuItem thumbnailsMenuItem;
		private ToolStripMenuItem sortByNameMenuItem;
		private DateTimePicker datePicker;
		private ToolStripMenuItem refreshMenuItem;
		private ToolStripSeparator separator4;
		private ToolStripMenuItem autoRefreshMenuItem;
		private ToolStripMenuItem openFolderMenuItem;
		private List<FileItem> allItems = new List<FileItem>();

		public FileItem CurrentItem
		{
			get
			{
				int nIndex = GetSelectedIndex();
				return nIndex < 0 ? null : (FileItem)itemStore.Items[nIndex].Tag;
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
				return displayMode;
			}
			set
			{
				displayMode = value;
				ApplyDisplayMode();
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
				return zoomLevel;
			}
			set
			{
				zoomLevel = value;
				UpdateLayout(true);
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
				return rowHeight;
			}
			set
			{
				rowHeight = value;
				UpdateLayout(true);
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
				return emptyText;
			}
			set
			{
				emptyText = value;
				emptyLabel.Text = value;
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
				return itemPadding;
			}
			set
			{
				itemPadding = value;
				UpdateLayout(true);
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
				return thumbnailWidth;
			}
			set
			{
				thumbnailWidth = value;
				UpdateLayout(true);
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
				return showThumbnails;
			}
			set
			{
				showThumbnails = value;
				UpdateLayout(true);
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
				return enableDrag;
			}
			set
			{
				enableDrag = value;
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
				return autoRefresh;
			}
			set
			{
				autoRefresh = value;
				refreshTimer.Enabled = value;
			}
		}

		public ItemBrowserControl()
		{
			InitializeComponent();
			// Start at the values the DefaultValue attributes state; no date range filters yet.
			displayMode = ViewMode.Icons;
			zoomLevel = 3;
			rowHeight = 32;
			emptyText = "";
			itemPadding = 24;
			thumbnailWidth = 160;
			autoRefresh = true;
			startDate = DateTime.MinValue;
			endDate = DateTime.MaxValue;
			ApplyDisplayMode();
			UpdateLayout(true);
			RefreshView();
		}

		private void ItemBrowserControl_Load(object sender, EventArgs e)
		{
			refreshTimer.Enabled = autoRefresh;
			LoadItems();
		}

		private void LoadItems()
		{
			if (isBusy || currentPath == null)
				return;
			isBusy = true;
			try
			{
				allItems.Clear();
				System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(currentPath);
				// A missing folder leaves the list empty, so EmptyText shows.
				if (dir.Exists)
				{
					foreach (System.IO.FileSystemInfo info in dir.GetFileSystemInfos())
						allItems.Add(new FileItem(info));
				}
			}
			finally
			{
				isBusy = false;
			}
			RefreshView();
		}

		private bool MatchesFilter(string name)
		{
			return searchBox.Text.Length == 0 || name.IndexOf(searchBox.Text, StringComparison.OrdinalIgnoreCase) >= 0;
		}

		private void RefreshView()
		{
			// Shows the loaded items that pass the name and date filter, sorted by name when a sort is
			// set, and keeps the selected item selected. isBusy keeps the rebuild from raising SelectionChanged.
			FileItem selected = CurrentItem;
			List<FileItem> lst = allItems.FindAll(item => MatchesFilter(item.Name) && item.Modified >= startDate && item.Modified < endDate);
			if (sortState.HasValue)
			{
				lst.Sort((a, b) => string.Compare(a.Name, b.Name, StringComparison.OrdinalIgnoreCase));
				if (!sortState.Value)
					lst.Reverse();
			}
			// An unchanged folder (the usual auto refresh) keeps the list as it is, scrolled where it was.
			bool bSame = lst.Count == itemStore.Items.Count;
			for (int i = 0; bSame && i < lst.Count; i++)
			{
				FileItem shown = (FileItem)itemStore.Items[i].Tag;
				bSame = shown.Path == lst[i].Path && shown.Modified == lst[i].Modified && shown.Size == lst[i].Size;
			}
			if (bSame)
			{
				emptyLabel.Visible = !HasItems();
				return;
			}
			isBusy = true;
			itemStore.BeginUpdate();
			ClearItems();
			for (int i = 0; i < lst.Count; i++)
			{
				AddItem(lst[i], i);
				if (selected != null && lst[i].Path == selected.Path)
					itemStore.Items[i].Selected = true;
			}
			itemStore.EndUpdate();
			isBusy = false;
			emptyLabel.Visible = !HasItems();
		}

		private bool HasItems()
		{
			return itemStore.Items.Count > 0;
		}

		private void AddItem(FileItem item, int index)
		{
			ListViewItem lvi = new ListViewItem(item.Name);
			lvi.SubItems.Add(item.IsFolder ? "" : item.Size.ToString("N0"));
			lvi.SubItems.Add(item.Modified.ToString("g"));
			lvi.Tag = item;
			lvi.ImageKey = LoadThumbnail(item);
			itemStore.Items.Insert(index, lvi);
		}

		private string LoadThumbnail(FileItem item)
		{
			// With thumbnails on, an image file shows itself in the large images, keyed by its path.
			string strExt = System.IO.Path.GetExtension(item.Path).ToLowerInvariant();
			if (!showThumbnails || Array.IndexOf(new string[] { ".bmp", ".gif", ".jpg", ".jpeg", ".png" }, strExt) < 0)
				return "";
			try
			{
				using (Image img = Image.FromFile(item.Path))
					imageList.Images.Add(item.Path, new Bitmap(img));
			}
			catch (OutOfMemoryException)
			{
				// GDI+ answers so for a file that holds no image: it gets no thumbnail.
				return "";
			}
			return item.Path;
		}

		private void UpdateLayout(bool force)
		{
			// Icons are 16 pixels a zoom step, or ThumbnailWidth wide with thumbnails; an ImageList takes 1 to 256.
			int nSize = Math.Max(1, Math.Min(256, showThumbnails ? thumbnailWidth : zoomLevel * 16));
			imageList.ImageSize = new Size(nSize, nSize);
			// The small images set the height of a row in the list and details views.
			smallImages.Images.ImageSize = new Size(1, Math.Max(1, Math.Min(256, rowHeight)));
			itemStore.TileSize = new Size(nSize + itemPadding * 6, nSize + itemPadding);
			// The thumbnails are loaded again at the new size, or dropped when they are turned off.
			imageList.Images.Clear();
			foreach (ListViewItem lvi in itemStore.Items)
				lvi.ImageKey = LoadThumbnail((FileItem)lvi.Tag);
			if (force)
				itemStore.Invalidate();
		}

		private int GetSelectedIndex()
		{
			return itemStore.SelectedIndices.Count > 0 ? itemStore.SelectedIndices[0] : -1;
		}

		private void ClearItems()
		{
			itemStore.Items.Clear();
			imageList.Images.Clear();
		}

		public int GetItemCount()
		{
			return itemStore.Items.Count;
		}

		public void NavigateTo(string strName)
		{
			currentPath = System.IO.Path.GetFullPath(strName);
			currentName = System.IO.Path.GetFileName(currentPath);
			LoadItems();
		}

		public void SelectItem(FileItem item, ViewMode mode = ViewMode.Default)
		{
			if (mode != ViewMode.Default)
				DisplayMode = mode;
			foreach (ListViewItem lvi in itemStore.Items)
				lvi.Selected = item != null && ((FileItem)lvi.Tag).Path == item.Path;
		}

		public void SetViewMode(int nMode)
		{
			DisplayMode = (ViewMode)nMode;
		}

		private void ApplyDisplayMode()
		{
			switch (displayMode)
			{
				case ViewMode.List:
				case ViewMode.Compact:
				case ViewMode.Columns:
					itemStore.View = View.List;
					break;
				case ViewMode.Tiles:
				case ViewMode.Content:
					itemStore.View = View.Tile;
					break;
				case ViewMode.Details:
				case ViewMode.Grid:
				case ViewMode.Timeline:
					itemStore.View = View.Details;
					break;
				default:
					itemStore.View = View.LargeIcon;
					break;
			}
			UpdateMenuState();
		}

		private void UpdateMenuState()
		{
			iconsMenuItem.Checked = displayMode == ViewMode.Icons;
			listMenuItem.Checked = displayMode == ViewMode.List;
			tilesMenuItem.Checked = displayMode == ViewMode.Tiles;
			detailsMenuItem.Checked = displayMode == ViewMode.Details;
			thumbnailsMenuItem.Checked = displayMode == ViewMode.Thumbnails;
			sortByNameMenuItem.Checked = sortState.HasValue;
			autoRefreshMenuItem.Checked = autoRefresh;
			openFolderMenuItem.Enabled = CurrentItem != null && CurrentItem.IsFolder;
		}

		private void IconsMenuItem_Click(object sender, EventArgs e)
		{
			DisplayMode = ViewMode.Icons;
		}

		private void ListMenuItem_Click(object sender, EventArgs e)
		{
			DisplayMode = ViewMode.List;
		}

		private void SearchBox_TextChanged(object sender, EventArgs e)
		{
			RefreshView();
		}

		private void RefreshTimer_Tick(object sender, EventArgs e)
		{
			if (autoRefresh)
				LoadItems();
		}

		private void ClearButton_Click(object sender, EventArgs e)
		{
			startDate = DateTime.MinValue;
			endDate = DateTime.MaxValue;
			datePicker.Checked = false;
			searchBox.Text = "";
			RefreshView();
		}

		private void TilesMenuItem_Click(object sender, EventArgs e)
		{
			DisplayMode = ViewMode.Tiles;
		}

		private void DetailsMenuItem_Click(object sender, EventArgs e)
		{
			DisplayMode = ViewMode.Details;
		}

		private void ThumbnailsMenuItem_Click(object sender, EventArgs e)
		{
			DisplayMode = ViewMode.Thumbnails;
		}

		private void SortByNameMenuItem_Click(object sender, EventArgs e)
		{
			// Sort by name: none, ascending, descending, then none again.
			sortState = !sortState.HasValue ? true : sortState.Value ? false : (bool?)null;
			RefreshView();
		}

		private void DatePicker_ValueChanged(object sender, EventArgs e)
		{
			// A checked date shows the items last written on that day.
			startDate = datePicker.Checked ? datePicker.Value.Date : DateTime.MinValue;
			endDate = datePicker.Checked ? startDate.AddDays(1) : DateTime.MaxValue;
			RefreshView();
		}

		private void RefreshMenuItem_Click(object sender, EventArgs e)
		{
			LoadItems();
		}

		private void AutoRefreshMenuItem_Click(object sender, EventArgs e)
		{
			AutoRefresh = !autoRefresh;
		}

		private void ContextMenu_Opening(object sender, CancelEventArgs e)
		{
			UpdateMenuState();
		}

		private void OpenFolderMenuItem_Click(object sender, EventArgs e)
		{
			if (CurrentItem != null && CurrentItem.IsFolder)
				NavigateTo(CurrentItem.Path);
		}

		public event SelectionChangedHandler SelectionChanged;

		protected virtual void RaiseSelectionChanged(ValueEventArgs e)
		{
			SelectionChangedHandler handler = SelectionChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			emptyLabel = new Label();
			itemStore = new ItemStore();
			smallImages = new ImageBuffer(components);
			imageList = new ImageList(components);
			contextMenu = new ContextMenuStrip(components);
			iconsMenuItem = new ToolStripMenuItem();
			listMenuItem = new ToolStripMenuItem();
			tilesMenuItem = new ToolStripMenuItem();
			detailsMenuItem = new ToolStripMenuItem();
			thumbnailsMenuItem = new ToolStripMenuItem();
			sortByNameMenuItem = new ToolStripMenuItem();
			refreshMenuItem = new ToolStripMenuItem();
			autoRefreshMenuItem = new ToolStripMenuItem();
			openFolderMenuItem = new ToolStripMenuItem();
			separator1 = new ToolStripSeparator();
			separator2 = new ToolStripSeparator();
			separator3 = new ToolStripSeparator();
			separator4 = new ToolStripSeparator();
			searchLabel = new Label();
			searchBox = new TextBox();
			datePicker = new DateTimePicker();
			clearButton = new Button();
			refreshTimer = new System.Windows.Forms.Timer(components);
			toolTip = new ToolTip(components);
			contextMenu.SuspendLayout();
			SuspendLayout();
			//
			// searchLabel, searchBox, datePicker, clearButton
			//
			searchLabel.Location = new Point(3, 6);
			searchLabel.Size = new Size(48, 20);
			searchLabel.Text = "Search:";
			searchBox.Location = new Point(54, 3);
			searchBox.Size = new Size(160, 20);
			searchBox.TextChanged += new EventHandler(SearchBox_TextChanged);
			toolTip.SetToolTip(searchBox, "Shows the items whose name contains this text");
			datePicker.Location = new Point(220, 3);
			datePicker.Size = new Size(130, 20);
			datePicker.Format = DateTimePickerFormat.Short;
			datePicker.ShowCheckBox = true;
			datePicker.Checked = false;
			datePicker.ValueChanged += new EventHandler(DatePicker_ValueChanged);
			toolTip.SetToolTip(datePicker, "Shows the items last written on this day");
			clearButton.Location = new Point(356, 2);
			clearButton.Size = new Size(60, 23);
			clearButton.Text = "Clear";
			clearButton.Click += new EventHandler(ClearButton_Click);
			//
			// imageList, smallImages
			//
			imageList.ColorDepth = ColorDepth.Depth32Bit;
			//
			// itemStore
			//
			itemStore.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			itemStore.Location = new Point(0, 28);
			itemStore.Size = new Size(420, 272);
			itemStore.HideSelection = false;
			itemStore.MultiSelect = false;
			itemStore.LargeImageList = imageList;
			itemStore.SmallImageList = smallImages.Images;
			itemStore.ContextMenuStrip = contextMenu;
			itemStore.Columns.Add("Name", 200);
			itemStore.Columns.Add("Size", 80, HorizontalAlignment.Right);
			itemStore.Columns.Add("Modified", 120);
			itemStore.SelectedIndexChanged += (s, e) => { if (!isBusy && CurrentItem != null) RaiseSelectionChanged(new ValueEventArgs(CurrentItem)); };
			itemStore.ItemDrag += (s, e) => { if (enableDrag) itemStore.DoDragDrop(new DataObject(DataFormats.FileDrop, new string[] { ((FileItem)((ListViewItem)e.Item).Tag).Path }), DragDropEffects.Copy); };
			//
			// emptyLabel: covers the list while it has no items
			//
			emptyLabel.Anchor = itemStore.Anchor;
			emptyLabel.Bounds = itemStore.Bounds;
			emptyLabel.BackColor = SystemColors.Window;
			emptyLabel.ForeColor = SystemColors.GrayText;
			emptyLabel.TextAlign = ContentAlignment.MiddleCenter;
			emptyLabel.ContextMenuStrip = contextMenu;
			//
			// contextMenu: open, the view modes, sort, refresh and auto refresh
			//
			openFolderMenuItem.Text = "Open folder";
			openFolderMenuItem.Click += new EventHandler(OpenFolderMenuItem_Click);
			iconsMenuItem.Text = "Icons";
			iconsMenuItem.Click += new EventHandler(IconsMenuItem_Click);
			listMenuItem.Text = "List";
			listMenuItem.Click += new EventHandler(ListMenuItem_Click);
			tilesMenuItem.Text = "Tiles";
			tilesMenuItem.Click += new EventHandler(TilesMenuItem_Click);
			detailsMenuItem.Text = "Details";
			detailsMenuItem.Click += new EventHandler(DetailsMenuItem_Click);
			thumbnailsMenuItem.Text = "Thumbnails";
			thumbnailsMenuItem.Click += new EventHandler(ThumbnailsMenuItem_Click);
			sortByNameMenuItem.Text = "Sort by name";
			sortByNameMenuItem.Click += new EventHandler(SortByNameMenuItem_Click);
			refreshMenuItem.Text = "Refresh";
			refreshMenuItem.Click += new EventHandler(RefreshMenuItem_Click);
			autoRefreshMenuItem.Text = "Auto refresh";
			autoRefreshMenuItem.Click += new EventHandler(AutoRefreshMenuItem_Click);
			contextMenu.Items.AddRange(new ToolStripItem[] { openFolderMenuItem, separator4, iconsMenuItem, listMenuItem, tilesMenuItem, detailsMenuItem, thumbnailsMenuItem, separator1, sortByNameMenuItem, separator2, refreshMenuItem, separator3, autoRefreshMenuItem });
			contextMenu.Opening += new CancelEventHandler(ContextMenu_Opening);
			//
			// refreshTimer
			//
			refreshTimer.Interval = 2000;
			refreshTimer.Tick += new EventHandler(RefreshTimer_Tick);
			//
			// ItemBrowserControl
			//
			Controls.Add(emptyLabel);
			Controls.Add(itemStore);
			Controls.Add(searchLabel);
			Controls.Add(searchBox);
			Controls.Add(datePicker);
			Controls.Add(clearButton);
			Name = "ItemBrowserControl";
			Size = new Size(420, 300);
			Load += new EventHandler(ItemBrowserControl_Load);
			contextMenu.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
	
	public class OptionsDialog : Form
	{
		private IContainer components;

		public ItemBrowserControl BrowserControl;

		private Button okBtn;

		private RadioButton detailsRadio;

		private RadioButton listRadio;

		private RadioButton iconsRadio;

		private Button cancelBtn;

		public OptionsDialog()
		{
			InitializeComponent();
			// The radio button of the browser's current view starts checked.
			listRadio.Checked = BrowserControl.DisplayMode == ItemBrowserControl.ViewMode.List;
			detailsRadio.Checked = BrowserControl.DisplayMode == ItemBrowserControl.ViewMode.Details;
			iconsRadio.Checked = !listRadio.Checked && !detailsRadio.Checked;
		}

		public void SetTitle(string strTitle)
		{
			Text = strTitle;
		}

		private void OkBtn_Click(object sender, EventArgs e)
		{
			// OK applies the chosen view to the browser.
			BrowserControl.DisplayMode = detailsRadio.Checked ? ItemBrowserControl.ViewMode.Details : listRadio.Checked ? ItemBrowserControl.ViewMode.List : ItemBrowserControl.ViewMode.Icons;
			DialogResult = DialogResult.OK;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			BrowserControl = new ItemBrowserControl();
			iconsRadio = new RadioButton();
			listRadio = new RadioButton();
			detailsRadio = new RadioButton();
			okBtn = new Button();
			cancelBtn = new Button();
			SuspendLayout();
			BrowserControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			BrowserControl.Location = new Point(8, 8);
			BrowserControl.Size = new Size(424, 300);
			iconsRadio.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			iconsRadio.Location = new Point(8, 316);
			iconsRadio.Size = new Size(80, 24);
			iconsRadio.Text = "Icons";
			listRadio.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			listRadio.Location = new Point(92, 316);
			listRadio.Size = new Size(80, 24);
			listRadio.Text = "List";
			detailsRadio.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			detailsRadio.Location = new Point(176, 316);
			detailsRadio.Size = new Size(80, 24);
			detailsRadio.Text = "Details";
			okBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			okBtn.Location = new Point(276, 316);
			okBtn.Size = new Size(75, 24);
			okBtn.Text = "OK";
			okBtn.Click += new EventHandler(OkBtn_Click);
			cancelBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cancelBtn.DialogResult = DialogResult.Cancel;
			cancelBtn.Location = new Point(357, 316);
			cancelBtn.Size = new Size(75, 24);
			cancelBtn.Text = "Cancel";
			AcceptButton = okBtn;
			CancelButton = cancelBtn;
			ClientSize = new Size(440, 348);
			Controls.Add(BrowserControl);
			Controls.Add(iconsRadio);
			Controls.Add(listRadio);
			Controls.Add(detailsRadio);
			Controls.Add(okBtn);
			Controls.Add(cancelBtn);
			Name = "OptionsDialog";
			StartPosition = FormStartPosition.CenterParent;
			ResumeLayout(false);
		}
	}
	
	public class TextViewerForm : Form
	{
		private IContainer components;

		public RichTextBox contentBox;

		public TextViewerForm()
		{
			InitializeComponent();
		}

		private void ContentBox_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start(e.LinkText);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			contentBox = new RichTextBox();
			SuspendLayout();
			contentBox.Dock = DockStyle.Fill;
			contentBox.ReadOnly = true;
			contentBox.BackColor = SystemColors.Window;
			contentBox.DetectUrls = true;
			contentBox.LinkClicked += new LinkClickedEventHandler(ContentBox_LinkClicked);
			ClientSize = new Size(480, 360);
			Controls.Add(contentBox);
			Name = "TextViewerForm";
			ResumeLayout(false);
		}
	}
	
	public class ConverterForm : Form
	{
		private DataService.UnitConverter converter;

		private IContainer components;

		private PictureBox pictureBox;

		private Label titleLabel;

		private Label valueCaption;

		private TextBox valueBox;

		private Label factorCaption;

		private LinkLabel aboutLink;

		private Label offsetCaption;

		private TextBox offsetBox;

		private Panel resultPanel;

		private Label fromUnitLabel;

		private Label factorUnitLabel;

		private Label offsetUnitLabel;

		private Label resultLabel;

		private Label resultUnitLabel;

		private Label resultCaption;

		private System.Windows.Forms.Timer updateTimer;

		private TextBox factorBox;

		public ConverterForm(DataService.UnitConverter conv)
		{
			converter = conv;
			InitializeComponent();
		}

		private void ConverterForm_Load(object sender, EventArgs e)
		{
			Text = converter.Title;
			titleLabel.Text = converter.Title;
			fromUnitLabel.Text = converter.FromUnit;
			factorUnitLabel.Text = converter.ToUnit + " per " + converter.FromUnit;
			offsetUnitLabel.Text = converter.ToUnit;
			resultUnitLabel.Text = converter.ToUnit;
			valueBox.Text = "1";
			factorBox.Text = converter.Factor.ToString(CultureInfo.CurrentCulture);
			offsetBox.Text = converter.Offset.ToString(CultureInfo.CurrentCulture);
			aboutLink.Visible = !string.IsNullOrEmpty(converter.Link);
			UpdateResult();
			updateTimer.Start();
		}

		private void UpdateResult()
		{
			// The factor and offset typed in become the converter's; the result is left empty while a box
			// does not hold a number.
			double dValue, dFactor, dOffset;
			if (double.TryParse(valueBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out dValue)
				&& double.TryParse(factorBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out dFactor)
				&& double.TryParse(offsetBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out dOffset))
			{
				converter.Factor = dFactor;
				converter.Offset = dOffset;
				resultLabel.Text = converter.Convert(dValue).ToString("G10", CultureInfo.CurrentCulture);
			}
			else
			{
				resultLabel.Text = "";
			}
		}

		private void UpdateTimer_Tick(object sender, EventArgs e)
		{
			UpdateResult();
		}

		private void AboutLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start(converter.Link);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			pictureBox = new PictureBox();
			titleLabel = new Label();
			valueCaption = new Label();
			factorCaption = new Label();
			offsetCaption = new Label();
			resultCaption = new Label();
			valueBox = new TextBox();
			factorBox = new TextBox();
			offsetBox = new TextBox();
			fromUnitLabel = new Label();
			factorUnitLabel = new Label();
			offsetUnitLabel = new Label();
			resultLabel = new Label();
			resultUnitLabel = new Label();
			resultPanel = new Panel();
			aboutLink = new LinkLabel();
			updateTimer = new System.Windows.Forms.Timer(components);
			SuspendLayout();
			pictureBox.Location = new Point(12, 12);
			pictureBox.Size = new Size(32, 32);
			pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
			titleLabel.Location = new Point(52, 18);
			titleLabel.Size = new Size(300, 20);
			titleLabel.Font = new Font(Font, FontStyle.Bold);
			valueCaption.Location = new Point(12, 59);
			valueCaption.Size = new Size(60, 20);
			valueCaption.Text = "Value:";
			valueBox.Location = new Point(76, 56);
			valueBox.Size = new Size(120, 20);
			fromUnitLabel.Location = new Point(204, 59);
			fromUnitLabel.Size = new Size(150, 20);
			factorCaption.Location = new Point(12, 87);
			factorCaption.Size = new Size(60, 20);
			factorCaption.Text = "Factor:";
			factorBox.Location = new Point(76, 84);
			factorBox.Size = new Size(120, 20);
			factorUnitLabel.Location = new Point(204, 87);
			factorUnitLabel.Size = new Size(150, 20);
			offsetCaption.Location = new Point(12, 115);
			offsetCaption.Size = new Size(60, 20);
			offsetCaption.Text = "Offset:";
			offsetBox.Location = new Point(76, 112);
			offsetBox.Size = new Size(120, 20);
			offsetUnitLabel.Location = new Point(204, 115);
			offsetUnitLabel.Size = new Size(150, 20);
			resultPanel.BorderStyle = BorderStyle.FixedSingle;
			resultPanel.Location = new Point(12, 144);
			resultPanel.Size = new Size(342, 32);
			resultCaption.Location = new Point(4, 7);
			resultCaption.Size = new Size(56, 20);
			resultCaption.Text = "Result:";
			resultLabel.Location = new Point(64, 7);
			resultLabel.Size = new Size(128, 20);
			resultLabel.Font = new Font(Font, FontStyle.Bold);
			resultUnitLabel.Location = new Point(192, 7);
			resultUnitLabel.Size = new Size(140, 20);
			resultPanel.Controls.Add(resultCaption);
			resultPanel.Controls.Add(resultLabel);
			resultPanel.Controls.Add(resultUnitLabel);
			aboutLink.Location = new Point(12, 186);
			aboutLink.Size = new Size(200, 20);
			aboutLink.Text = "About this conversion";
			aboutLink.LinkClicked += new LinkLabelLinkClickedEventHandler(AboutLink_LinkClicked);
			updateTimer.Interval = 250;
			updateTimer.Tick += new EventHandler(UpdateTimer_Tick);
			ClientSize = new Size(368, 214);
			Controls.AddRange(new Control[] { pictureBox, titleLabel, valueCaption, valueBox, fromUnitLabel, factorCaption, factorBox, factorUnitLabel, offsetCaption, offsetBox, offsetUnitLabel, resultPanel, aboutLink });
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			Name = "ConverterForm";
			Load += new EventHandler(ConverterForm_Load);
			ResumeLayout(false);
		}
	}
	
	public class WebPageForm : Form
	{
		private IContainer components;

		private WebBrowser browser;

		public WebPageForm(string strTitle, string strAddress)
		{
			InitializeComponent();
			Text = strTitle;
			browser.Navigate(strAddress);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			browser = new WebBrowser();
			SuspendLayout();
			browser.Dock = DockStyle.Fill;
			ClientSize = new Size(800, 600);
			Controls.Add(browser);
			Name = "WebPageForm";
			ResumeLayout(false);
		}
	}
}
namespace App.Store
{
	using System.Linq;
	using StoreTree = App.Controls.NodeTreeView;

	/// <summary>
	/// Names in a store tree: folders are the nodes that hold nodes, files the leaf nodes, and
	/// tags the texts kept in the nodes' UserData (the node's tag).
	/// </summary>
	public class StoreTreeHelper
	{
		public static List<string> GetFolderNames(StoreTree storeTree)
		{
			List<string> names = new List<string>();
			CollectNames(storeTree, ref names, node => node.IsLeaf ? null : node.Text);
			return names;
		}

		public static List<string> GetFileNames(StoreTree storeTree)
		{
			List<string> names = new List<string>();
			CollectNames(storeTree, ref names, node => node.IsLeaf ? node.Text : null);
			return names;
		}

		public static List<string> GetTagNames(StoreTree storeTree)
		{
			List<string> names = new List<string>();
			CollectNames(storeTree, ref names, node => node.UserData as string);
			return names.Distinct().ToList();
		}

		private static void CollectNames(StoreTree tree, ref List<string> names, Func<TreeNodeItem, string> nameOf)
		{
			foreach (TreeNodeItem node in tree.Nodes)
				CollectNodeNames(node, ref names, nameOf);
		}

		private static void CollectNodeNames(TreeNodeItem node, ref List<string> names, Func<TreeNodeItem, string> nameOf)
		{
			string name = nameOf(node);
			if (name != null)
				names.Add(name);
			foreach (TreeNodeItem child in node.Nodes)
				CollectNodeNames(child, ref names, nameOf);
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
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			okBtn = new Button();
			SuspendLayout();
			okBtn.Dock = DockStyle.Fill;
			okBtn.Text = "OK";
			Controls.Add(okBtn);
			Name = "AdBannerControl";
			Size = new Size(120, 30);
			ResumeLayout(false);
		}
	}

	public class AdLinkControl : UserControl
	{
		private IContainer components;

		private Button moreBtn;

		public AdLinkControl()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			moreBtn = new Button();
			SuspendLayout();
			moreBtn.Dock = DockStyle.Fill;
			moreBtn.Text = "More...";
			Controls.Add(moreBtn);
			Name = "AdLinkControl";
			Size = new Size(120, 30);
			ResumeLayout(false);
		}
	}
}
