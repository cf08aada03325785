/*
 * Declares the designer-facing surface of a tree control. The static constructor builds one
 * indicator image list that every instance shares. The instance members are properties whose
 * attributes tell the Windows Forms designer how to group, describe, default and serialize them.
 * Nodes-category members cover selection rules, highlight colors, font styles, text rendering,
 * tooltips and spacing. Scrolling-category members cover wheel step, granularity and scrollbar
 * visibility. Members marked Browsable(false), such as SelectedNode, VisibleRowCount and
 * ControllerCache, are runtime state and stay out of the property grid.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using App.Theming;
using ImageKit.Catalog;


namespace App.Controls
{
	public partial class NodeTreeView : Control
	{
		/// <summary>
		/// The runtime runs a static constructor exactly once, before the type is first used. The
		/// indicator list is therefore built a single time and reused by every tree on every form.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static NodeTreeView()
		{
			// Each tile of the indicator image is 13 by 13 pixels, and the image list is built
			// with 351 as its third argument.
			indicatorImages = ImageCache.CreateImageList(ImageLoader.GetImage(ImageLoader.ImageIndex.eImageIndexDNM_Indicators_NOMARK), new Size(13, 13), 351);
		}

		/// <summary>
		/// DefaultValue does not assign a value. It only tells the designer which value it may
		/// leave out of generated code and should not show in bold. The same holds for every
		/// DefaultValue on this type.
		/// </summary>
		[Description("Number of pixels to scroll when the mouse wheel is used.")]
		[DefaultValue(10)]
		[Category("Scrolling")]
		public int WheelScrollLines { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		/// <summary>
		/// Content serialization makes the designer write the items of the list rather than assign
		/// a new list. That is why this property needs only a getter.
		/// </summary>
		[Editor("VODM727445", typeof(UITypeEditor))]
		[Category("Nodes")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("The VODM616520 of root VODM191311.")]
		public NodeCollection RootNode { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		[Category("Nodes")]
		[DefaultValue(true)]
		[Description("Can VODM191311 be selected.")]
		public bool Selectable { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		/// <summary>
		/// Hidden keeps the designer from writing the selected node into InitializeComponent, so
		/// selection exists only at run time.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TreeNodeItem SelectedNode { [MethodImpl(MethodImplOptions.NoInlining)] get { return selectedNode; } [MethodImpl(MethodImplOptions.NoInlining)] set { if (value != null) SelectNode(value, TreeViewAction.Unknown, Keys.None); else while (selectedSet.Count > 0) DeselectNode(selectedSet[0]); } }

		/// <summary>
		/// The escaped literal is a single backslash character.
		/// </summary>
		[Description("Delimiter string that the VODM463220 path uses.")]
		[DefaultValue("\\")]
		[Category("Nodes")]
		public string PathSeparator { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		/// <summary>
		/// The designer turns the string through the Color type converter, so the default here is
		/// the system Highlight color rather than a fixed RGB value.
		/// </summary>
		[DefaultValue(typeof(Color), "Highlight")]
		[Description("Node background color for selected VODM191311.")]
		[Category("Nodes")]
		public Color SelectedBackColor { [MethodImpl(MethodImplOptions.NoInlining)] get { return highlightColor; } [MethodImpl(MethodImplOptions.NoInlining)] set { highlightColor = value; PropertyChanged(ColorChanged, false); } }

		[Browsable(false)]
		public int VisibleRowCount { [MethodImpl(MethodImplOptions.NoInlining)] get { EnsureLayout(); return visibleCount; } }

		[DefaultValue(typeof(FontStyle), "Regular")]
		[Category("Nodes")]
		[Description("Node font style to apply for selected VODM191311.")]
		public FontStyle SelectedNodeFontStyle { [MethodImpl(MethodImplOptions.NoInlining)] get { return selectionFontStyle; } [MethodImpl(MethodImplOptions.NoInlining)] set { selectionFontStyle = value; PropertyChanged(TypefaceChanged, false); } }

		[DefaultValue(typeof(Color), "HighlightText")]
		[Category("Nodes")]
		[Description("Node foreground color for selected VODM191311.")]
		public Color SelectedForeColor { [MethodImpl(MethodImplOptions.NoInlining)] get { return selectedTextColor; } [MethodImpl(MethodImplOptions.NoInlining)] set { selectedTextColor = value; PropertyChanged(ColorChanged, false); } }

		/// <summary>
		/// Image list indices start at zero, so the designer default of -1 refers to no image in
		/// the list.
		/// </summary>
		[DefaultValue(-1)]
		[Description("The default selected image index for VODM191311.")]
		[Category("Images")]
		public int DefaultSelectedImageIndex { [MethodImpl(MethodImplOptions.NoInlining)] get { return defaultSelectedImageIndex; } [MethodImpl(MethodImplOptions.NoInlining)] set { defaultSelectedImageIndex = value; PropertyChanged(null, false); } }

		[Browsable(false)]
		public ViewStateCache ControllerCache { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		[Description("Node background color for selected VODM191311 without focus.")]
		[DefaultValue(typeof(Color), "Control")]
		[Category("Nodes")]
		public Color UnfocusedSelectedBackColor { [MethodImpl(MethodImplOptions.NoInlining)] get { return unfocusedSelectedBackColor; } [MethodImpl(MethodImplOptions.NoInlining)] set { unfocusedSelectedBackColor = value; PropertyChanged(ColorChanged, false); } }

		/// <summary>
		/// The designer resolves the string "Multiple" into a value of the named type through that
		/// type's converter. The string must therefore match a value the converter accepts.
		/// </summary>
		[Category("Nodes")]
		[Description("Specify how selection operates.")]
		[DefaultValue(typeof(TreeSelectionMode), "Multiple")]
		public TreeSelectionMode SelectionMode { [MethodImpl(MethodImplOptions.NoInlining)] get { return selectionMode; } [MethodImpl(MethodImplOptions.NoInlining)] set { selectionMode = value; PropertyChanged(SelectionModeChanged, false); } }

		[DefaultValue(false)]
		[Category("Nodes")]
		[Description("Should only VODM191311 at the same level be selected.")]
		public bool SameLevelSelectionOnly { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		/// <summary>
		/// The default is TextRenderingHint.SystemDefault, which leaves text smoothing to the
		/// system settings instead of forcing a particular mode.
		/// </summary>
		[Category("Nodes")]
		[Description("Control how text is rendered.")]
		[DefaultValue(typeof(TextRenderingHint), "SystemDefault")]
		public TextRenderingHint TextRendering { [MethodImpl(MethodImplOptions.NoInlining)] get { return textRenderingHint; } [MethodImpl(MethodImplOptions.NoInlining)] set { textRenderingHint = value; PropertyChanged(null, false); } }

		public TreeNodeItem VisibleNodes { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		[Description("Should tooltips be shown when VODM463220 cannot be fully seen.")]
		[DefaultValue(true)]
		[Category("Nodes")]
		public bool ShowToolTips { [MethodImpl(MethodImplOptions.NoInlining)] get { return showToolTips; } [MethodImpl(MethodImplOptions.NoInlining)] set { showToolTips = value; PropertyChanged(TooltipChanged, false); } }

		[Category("Nodes")]
		[DefaultValue(false)]
		[Description("Track bar mode.")]
		public bool TrackBarMode { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		/// <summary>
		/// The default is written as a float literal because the designer compares it with the
		/// property value through Equals. A double or int default would never match, so the value
		/// would always be serialized.
		/// </summary>
		[Description("Max font height when VODM191311 height different.")]
		[Category("Nodes")]
		[DefaultValue(9f)]
		public float MaxFontHeight { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		[Category("Nodes")]
		[DefaultValue(false)]
		[Description("Should the HotFontStyle be used.")]
		public bool UseHotFontStyle { [MethodImpl(MethodImplOptions.NoInlining)] get { return useHotFontStyle; } [MethodImpl(MethodImplOptions.NoInlining)] set { useHotFontStyle = value; PropertyChanged(null, false); } }

		[Category("Nodes")]
		[Description("Should the SelectedFontStyle be used.")]
		[DefaultValue(false)]
		public bool UseSelectedFontStyle { [MethodImpl(MethodImplOptions.NoInlining)] get { return useSelectedFontStyle; } [MethodImpl(MethodImplOptions.NoInlining)] set { useSelectedFontStyle = value; PropertyChanged(null, false); } }

		[Category("Scrolling")]
		[DefaultValue(typeof(ScrollUnit), "Node")]
		[Description("Defines the vertical scrolling granularity.")]
		public ScrollUnit ScrollGranularity { [MethodImpl(MethodImplOptions.NoInlining)] get { return scrollGranularity; } [MethodImpl(MethodImplOptions.NoInlining)] set { scrollGranularity = value; PropertyChanged(null, true); } }

		/// <summary>
		/// The default of 0 means rows sit directly against each other with no extra vertical gap.
		/// </summary>
		[DefaultValue(0)]
		[Description("Defines the vertical pixel gap between VODM191311.")]
		[Category("Nodes")]
		public int NodeSpacing { [MethodImpl(MethodImplOptions.NoInlining)] get { return nodeSpacing; } [MethodImpl(MethodImplOptions.NoInlining)] set { nodeSpacing = value; PropertyChanged(ItemSpacingChanged, true); } }

		[Description("Decide when the vertical scrollbar is shown.")]
		[DefaultValue(typeof(ScrollBarVisibility), "WhenNeeded")]
		[Category("Scrolling")]
		public ScrollBarVisibility ScrollBarVisibility { [MethodImpl(MethodImplOptions.NoInlining)] get { return scrollBarVisibility; } [MethodImpl(MethodImplOptions.NoInlining)] set { scrollBarVisibility = value; PropertyChanged(ScrollBarsChanged, true); } }

		[Category("Nodes")]
		[DefaultValue(typeof(NodeViewMode), "Default")]
		[Description("Which view controllers should be used.")]
		public NodeViewMode ViewControllers { [MethodImpl(MethodImplOptions.NoInlining)] get { return viewControllers; } [MethodImpl(MethodImplOptions.NoInlining)] set { viewControllers = value; PropertyChanged(null, true); } }

		public event NodeSelectedHandler NodeSelected { [MethodImpl(MethodImplOptions.NoInlining)] add { nodeSelectedEvent += value; } [MethodImpl(MethodImplOptions.NoInlining)] remove { nodeSelectedEvent -= value; } }

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual string OnNodeSelected(EventArgs e)
		{
			return nodeSelectedEvent != null ? nodeSelectedEvent(this, e) : null;
		}
	}
}
