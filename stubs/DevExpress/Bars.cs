// Stand-in for the DevExpress UI suite (DevExpress.XtraBars): menus, toolbars and status bars.
// At EndInit the bar manager puts one strip per bar on its form: a MenuStrip for the main menu (the
// form's MainMenuStrip), a StatusStrip for the status bar and bottom bars, ToolStrips for the others.
// Items keep their links, so later changes of Caption, Enabled and Visibility show at once.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
	/// <summary>
	/// Bars and items become WinForms tool strips and strip items here, while DevExpress paints its
	/// bars itself, so floating, dragging and customizing bars are not available, and CanDockStyle
	/// and most OptionsBar flags are only stored.
	/// </summary>
	public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
	[Flags] public enum BarCanDockStyle { Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
	public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
	public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
	[Flags] public enum BarLinkUserDefines { None = 0, Caption = 1, Glyph = 2, PaintStyle = 4, Width = 8 }
	public enum BarItemCaptionAlignment { Bottom, Left, Right, Top }

	public class ItemClickEventArgs : EventArgs
	{
		public ItemClickEventArgs(BarItem item) { Item = item; }
		public BarItem Item { get; private set; }
	}
	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

	internal enum Place { Menu, Bar, Status }

	/// <summary>How an item shows on a bar or in a menu; the files build these in several ways.</summary>
	public class LinkPersistInfo
	{
		public LinkPersistInfo(BarItem item) : this(item, false) { }
		public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; Visible = true; }
		public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle) : this(item)
		{
			UserDefine = userDefine;
			PaintStyle = paintStyle;
		}
		// extra (null in the files) is not used
		public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool visible,
			bool mostRecentlyUsed, int width, object extra, BarItemPaintStyle paintStyle) : this(userDefine, item, paintStyle)
		{
			// mostRecentlyUsed and width are dropped too, though DevExpress keeps them in the link
			// info.
			Caption = caption;
			BeginGroup = beginGroup;
			Visible = visible;
		}
		public LinkPersistInfo(BarLinkUserDefines userDefine, bool beginGroup, BarItem item, bool visible) : this(item, beginGroup)
		{
			UserDefine = userDefine;
			Visible = visible;
		}
		public BarItem Item { get; private set; }
		public bool BeginGroup { get; private set; }
		public bool Visible { get; private set; }
		public string Caption { get; private set; }
		public BarLinkUserDefines UserDefine { get; private set; }
		public BarItemPaintStyle PaintStyle { get; private set; }
	}

	public class BarItem : Component
	{
		string caption = "";
		bool enabled = true;
		BarItemVisibility visibility;
		internal BarManager Manager;
		internal readonly List<ToolStripItem> Links = new List<ToolStripItem>();

		public int Id { get; set; }
		public string Name { get; set; }
		public BorderStyles Border { get; set; }
		public int ImageIndex { get; set; } = -1;
		public string Caption { get { return caption; } set { caption = value ?? ""; Refresh(); } }
		public bool Enabled { get { return enabled; } set { enabled = value; Refresh(); } }
		public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; Refresh(); } }
		public event ItemClickEventHandler ItemClick;

		public void PerformClick() { if (ItemClick != null) ItemClick(this, new ItemClickEventArgs(this)); }
		// Mono's ToolStrip does not lay itself out again when an item becomes Available: ask it to
		void Refresh() { foreach (ToolStripItem t in Links) { Show(t); if (t.Owner != null) t.Owner.PerformLayout(); } }

		internal virtual ToolStripItem NewLink(Place p) { return p == Place.Menu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton(); }
		internal virtual ToolStripItem CreateLink(Place p, LinkPersistInfo info)
		{
			ToolStripItem t = NewLink(p);
			t.Tag = info;
			t.Click += delegate { if (enabled) PerformClick(); };
			Links.Add(t);
			Show(t);
			return t;
		}
		internal virtual Image Glyph { get { return Manager == null ? null : Manager.Image(Manager.Images, ImageIndex); } }
		internal virtual void Show(ToolStripItem t)
		{
			LinkPersistInfo info = (LinkPersistInfo)t.Tag;
			t.Text = (info.UserDefine & BarLinkUserDefines.Caption) != 0 && !string.IsNullOrEmpty(info.Caption) ? info.Caption : caption;
			t.Enabled = enabled;
			// OnlyInCustomizing leaves the link shown here, the same as Always, while DevExpress
			// hides such an item outside customization.
			t.Available = visibility != BarItemVisibility.Never;
			Image img = Glyph;
			t.Image = img;
			// the caption shows beside the glyph always: the glyphs may be blank placeholders
			if (!(t is ToolStripMenuItem) && !(t is ToolStripLabel))
				t.DisplayStyle = img == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
			t.ToolTipText = caption;
		}
	}

	public class BarButtonItem : BarItem { }

	public class BarLargeButtonItem : BarButtonItem
	{
		public int LargeImageIndex { get; set; } = -1;
		public BarItemCaptionAlignment CaptionAlignment { get; set; }
		internal override Image Glyph
		{
			get { return Manager != null && LargeImageIndex >= 0 ? Manager.Image(Manager.LargeImages, LargeImageIndex) : base.Glyph; }
		}
		internal override void Show(ToolStripItem t)
		{
			base.Show(t);
			if (!(t is ToolStripMenuItem))
				t.TextImageRelation = CaptionAlignment == BarItemCaptionAlignment.Left ? TextImageRelation.TextBeforeImage
					: CaptionAlignment == BarItemCaptionAlignment.Right ? TextImageRelation.ImageBeforeText
					: CaptionAlignment == BarItemCaptionAlignment.Top ? TextImageRelation.TextAboveImage : TextImageRelation.ImageAboveText;
		}
	}

	/// <summary>
	/// This item has no Checked state and a click toggles nothing, unlike the DevExpress check
	/// item.
	/// </summary>
	public class BarCheckItem : BarItem { }

	public class BarLinkContainerItem : BarItem { }

	/// <summary>
	/// The link shows as a plain button or menu entry with the caption. Edit is kept, but no editor
	/// is hosted on the bar, unlike DevExpress.
	/// </summary>
	public class BarEditItem : BarItem
	{
		public RepositoryItem Edit { get; set; }
	}

	/// <summary>A sub-menu (a drop-down button on a toolbar) holding its own links.</summary>
	public class BarSubItem : BarItem
	{
		public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
		internal override ToolStripItem NewLink(Place p) { return p == Place.Menu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripDropDownButton(); }
		internal override ToolStripItem CreateLink(Place p, LinkPersistInfo info)
		{
			ToolStripItem t = base.CreateLink(p, info);
			if (Manager != null) Manager.AddLinks(((ToolStripDropDownItem)t).DropDownItems, LinksPersistInfo, Place.Menu);
			return t;
		}
	}

	/// <summary>A text on a bar, mostly the status bar; Caption changes show at once.</summary>
	public class BarStaticItem : BarItem
	{
		public StringAlignment TextAlignment { get; set; } = StringAlignment.Center;
		public int Width { get; set; }  // kept: the text sizes itself
		public Font OwnFont { get; set; }
		public bool UseOwnFont { get; set; }
		internal override ToolStripItem NewLink(Place p) { return p == Place.Status ? new ToolStripStatusLabel() : new ToolStripLabel(); }
		internal override void Show(ToolStripItem t)
		{
			base.Show(t);
			t.TextAlign = TextAlignment == StringAlignment.Near ? ContentAlignment.MiddleLeft
				: TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
			if (UseOwnFont && OwnFont != null) t.Font = OwnFont;
			ToolStripStatusLabel s = t as ToolStripStatusLabel;
			if (s != null) s.BorderSides = Border == BorderStyles.Simple ? ToolStripStatusLabelBorderSides.All : ToolStripStatusLabelBorderSides.None;
		}
	}

	public class BarOptions
	{
		public bool AllowQuickCustomization = true, MultiLine, UseWholeRow, DrawDragBorder = true, DrawSizeGrip;
	}

	public class Bar : Component
	{
		bool visible = true;
		internal ToolStrip Strip;
		public string BarName { get; set; }
		public string Text { get; set; }
		public int DockCol { get; set; }
		public int DockRow { get; set; }
		public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
		public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
		public bool Visible { get { return visible; } set { visible = value; if (Strip != null) Strip.Visible = value; } }
		public BarOptions OptionsBar { get; } = new BarOptions();
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
	}

	/// <summary>An edge of the form where bars dock; the strips go on the form itself, so it stays empty.</summary>
	public class BarDockControl : Control
	{
		protected override Size DefaultSize { get { return Size.Empty; } }
	}

	public class BarAndDockingControllerProperties
	{
		public bool AllowLinkLighting = true;
	}

	public class BarAndDockingController : Component, ISupportInitialize
	{
		public BarAndDockingController() { }
		public BarAndDockingController(IContainer container) { container.Add(this); }
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
		public string PaintStyleName { get; set; }
		public BarAndDockingControllerProperties PropertiesBar { get; } = new BarAndDockingControllerProperties();
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class BarManager : Component, ISupportInitialize
	{
		public BarManager() { }
		public BarManager(IContainer container) { container.Add(this); }
		public bool AllowQuickCustomization { get; set; } = true;
		public bool AllowShowToolbarsPopup { get; set; } = true;
		public List<Bar> Bars { get; } = new List<Bar>();
		public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
		public List<BarItem> Items { get; } = new List<BarItem>();
		public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
		public BarAndDockingController Controller { get; set; }
		public Control Form { get; set; }
		public ImageList Images { get; set; }
		public ImageList LargeImages { get; set; }
		public Bar MainMenu { get; set; }
		public Bar StatusBar { get; set; }
		public int MaxItemId { get; set; }
		public void BeginInit() { }
		public void EndInit() { Build(); }

		internal Image Image(ImageList l, int i) { return l != null && i >= 0 && i < l.Images.Count ? l.Images[i] : null; }

		void Build()
		{
			DockStyle[] edges = { DockStyle.Top, DockStyle.Bottom, DockStyle.Left, DockStyle.Right };
			for (int i = 0; i < DockControls.Count && i < edges.Length; i++) DockControls[i].Dock = edges[i];
			foreach (BarItem it in Items) it.Manager = this;
			if (Form == null) return;
			List<Bar> bars = new List<Bar>(Bars);
			// a strip docked later sits further out, so the rows go from the last to the first
			bars.Sort((a, b) => b.DockRow != a.DockRow ? b.DockRow.CompareTo(a.DockRow) : b.DockCol.CompareTo(a.DockCol));
			foreach (Bar b in bars)
			{
				Place p = b == MainMenu ? Place.Menu : b == StatusBar || b.DockStyle == BarDockStyle.Bottom ? Place.Status : Place.Bar;
				ToolStrip s = p == Place.Menu ? new MenuStrip() : p == Place.Status ? new StatusStrip() : new ToolStrip();
				s.Dock = b.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top;
				s.Text = b.Text;
				s.GripStyle = ToolStripGripStyle.Hidden;
				if (Images != null) s.ImageScalingSize = Images.ImageSize;
				if (b.Appearance.Options.UseFont && b.Appearance.Font != null) s.Font = b.Appearance.Font;
				if (b.Appearance.Options.UseForeColor) s.ForeColor = b.Appearance.ForeColor;
				StatusStrip ss = s as StatusStrip;
				if (ss != null) ss.SizingGrip = b.OptionsBar.DrawSizeGrip;
				AddLinks(s.Items, b.LinksPersistInfo, p);
				s.Visible = b.Visible;
				b.Strip = s;
				Form.Controls.Add(s);
				Form f = Form as Form;
				if (p == Place.Menu && f != null) f.MainMenuStrip = (MenuStrip)s;
			}
		}

		internal void AddLinks(ToolStripItemCollection items, List<LinkPersistInfo> infos, Place p)
		{
			foreach (LinkPersistInfo info in infos)
			{
				if (info.Item == null || !info.Visible) continue;
				if (info.BeginGroup && items.Count > 0) items.Add(new ToolStripSeparator());
				info.Item.Manager = this;
				items.Add(info.Item.CreateLink(p, info));
			}
		}
	}
}
