// Stand-in for the maker's tab renderer (Infragistics.Win.UltraWinTabs): lays out one row of tabs for
// an ITabProvider, draws it and hit-tests it; the layout is cached until Dirty or DirtyFont.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
	public enum TabOrientation { TopLeft, TopRight, BottomLeft, BottomRight, LeftTop, LeftBottom, RightTop, RightBottom }

	/// <summary>
	/// Only the single-row layout styles exist in this stub; the library's TabLayoutStyle also has
	/// multi-row ones.
	/// </summary>
	public enum TabLayoutStyle { SingleRowAutoSize, SingleRowTabsPerRow }

	public enum TextOrientation { Horizontal, Vertical }

	public enum ScrollArrowStyle { Default }

	public interface ITabItem
	{
		string Text { get; }
	}

	/// <summary>What the tab manager lays out and draws: the owner's tabs and settings.</summary>
	public interface ITabProvider : IImageListProvider
	{
		IEnumerable VisibleTabs { get; }
		ITabItem SelectedTab { get; set; }
		TabOrientation TabOrientation { get; }
		TabLayoutStyle TabLayoutStyle { get; }
		TextOrientation TextOrientation { get; }
		int TabsPerRow { get; }
		Size TabPadding { get; }
		Size TabSize { get; }
		DefaultableInteger SpaceBeforeTabs { get; }
		DefaultableInteger SpaceAfterTabs { get; }
		bool ShowPartialTabsResolved { get; }
		bool ShowTabListButtonResolved { get; }
		bool ShowButtonSeparators { get; }
		DefaultableBoolean UseMnemonics { get; }
		UIElementButtonStyle TabButtonStyleResolved { get; }
		Image ArrowLeftImage { get; }
		Image ArrowRightImage { get; }
		void ResolveTabAreaAppearance(ref AppearanceData appData);
		void ResolveTabAppearance(bool selected, ref AppearanceData appData);
		void ResolveTabListButtonAppearance(ref AppearanceData appData);
	}

	public class TabManager
	{
		private const int DefaultSpaceBeforeTabs = 2;

		private readonly Control control;
		private readonly ITabProvider provider;
		private List<ITabItem> tabs = new List<ITabItem>();
		private Size[] sizes;
		private Rectangle[] fullRects = new Rectangle[0];
		private Rectangle[] tabRects = new Rectangle[0];
		private Rectangle rect, scrollLeftRect, scrollRightRect, listButtonRect;
		private int firstTab, thickness = -1;
		private bool layoutDirty = true, ensureSelectedInView, canScrollRight;
		private Font[] fonts = new Font[2];

		public TabManager(Control control, ITabProvider provider)
		{
			this.control = control;
			this.provider = provider;
		}

		/// <summary>The row's bounds in the control.</summary>
		public Rectangle Rect
		{
			get { return this.rect; }
			set { if (value != this.rect) { this.rect = value; this.layoutDirty = true; } }
		}

		public int RowThickness { get { this.Measure(); return this.thickness; } }

		public ContextMenuStrip TabListMenu { get; private set; }

		public Rectangle ScrollLeftButtonRect { get { this.EnsureLayout(); return this.scrollLeftRect; } }
		public Rectangle ScrollRightButtonRect { get { this.EnsureLayout(); return this.scrollRightRect; } }
		public Rectangle TabListButtonRect { get { this.EnsureLayout(); return this.listButtonRect; } }

		private bool IsVertical { get { return this.provider.TabOrientation >= TabOrientation.LeftTop; } }

		public void Dirty(bool resetScrollPosition, bool ensureSelectedTabInView, bool invalidate)
		{
			this.thickness = -1;
			this.layoutDirty = true;
			if (resetScrollPosition)
				this.firstTab = 0;
			this.ensureSelectedInView |= ensureSelectedTabInView;
			if (invalidate)
				this.control.Invalidate();
		}

		public void DirtyFont()
		{
			for (int i = 0; i < this.fonts.Length; i++)
			{
				if (this.fonts[i] != null)
					this.fonts[i].Dispose();
				this.fonts[i] = null;
			}
			this.Dirty(false, false, false);
		}

		#region Layout

		private AppearanceData ResolveTab(bool selected)
		{
			AppearanceData appData = new AppearanceData();
			this.provider.ResolveTabAppearance(selected, ref appData);
			return appData;
		}

		private Font GetFont(bool selected)
		{
			int i = selected ? 1 : 0;
			if (this.fonts[i] == null)
				this.fonts[i] = this.ResolveTab(selected).CreateFont(this.control.Font);
			return this.fonts[i];
		}

		private int Extent(Size size) { return this.IsVertical ? size.Height : size.Width; }

		private int Cross(Size size) { return this.IsVertical ? size.Width : size.Height; }

		private Size MeasureTab(string text, Font font, Image image)
		{
			TextFormatFlags flags = this.provider.UseMnemonics == DefaultableBoolean.False ? TextFormatFlags.NoPrefix : TextFormatFlags.Default;
			Size size = TextRenderer.MeasureText(text ?? string.Empty, font, Size.Empty, flags);
			if (this.provider.TextOrientation == TextOrientation.Vertical)
				size = new Size(size.Height, size.Width);
			if (image != null)
				size = new Size(size.Width + image.Width + 2, Math.Max(size.Height, image.Height));
			Size padding = this.provider.TabPadding, min = this.provider.TabSize;
			return new Size(Math.Max(size.Width + 2 * padding.Width, min.Width), Math.Max(size.Height + 2 * padding.Height, min.Height));
		}

		private void Measure()
		{
			if (this.thickness >= 0)
				return;
			this.tabs = new List<ITabItem>();
			foreach (ITabItem tab in this.provider.VisibleTabs)
				this.tabs.Add(tab);
			this.sizes = new Size[this.tabs.Count];
			this.thickness = this.Cross(this.MeasureTab("Wg", this.GetFont(false), null));
			for (int i = 0; i < this.tabs.Count; i++)
			{
				bool selected = this.tabs[i] == this.provider.SelectedTab;
				this.sizes[i] = this.MeasureTab(this.tabs[i].Text, this.GetFont(selected), this.ResolveTab(selected).GetImage(this.provider.ImageList));
				this.thickness = Math.Max(this.thickness, this.Cross(this.sizes[i]));
			}
			this.layoutDirty = true;
		}

		/// <summary>A piece of the row from pos along it; orientations that end in Right or Bottom lay out from the end.</summary>
		private Rectangle Segment(int pos, int extent)
		{
			bool vertical = this.IsVertical;
			if (((int)this.provider.TabOrientation & 1) == 1)
				pos = (vertical ? this.rect.Height : this.rect.Width) - pos - extent;
			return vertical
				? new Rectangle(this.rect.X, this.rect.Y + pos, this.rect.Width, extent)
				: new Rectangle(this.rect.X + pos, this.rect.Y, extent, this.rect.Height);
		}

		private void EnsureLayout()
		{
			this.Measure();
			if (!this.layoutDirty)
				return;
			this.layoutDirty = false;

			int count = this.tabs.Count;
			int length = this.IsVertical ? this.rect.Height : this.rect.Width;
			int thick = this.IsVertical ? this.rect.Width : this.rect.Height;
			DefaultableInteger spaceBefore = this.provider.SpaceBeforeTabs, spaceAfter = this.provider.SpaceAfterTabs;
			int before = spaceBefore.IsDefault ? DefaultSpaceBeforeTabs : (int)spaceBefore;
			int after = (int)spaceAfter;
			int listButton = this.provider.ShowTabListButtonResolved ? thick : 0;
			int avail = length - before - after - listButton;

			bool perRow = this.provider.TabLayoutStyle == TabLayoutStyle.SingleRowTabsPerRow;
			int[] extents = new int[count];
			int total = 0;
			for (int i = 0; i < count && !perRow; i++)
				total += extents[i] = this.Extent(this.sizes[i]);

			int scroll = (perRow ? count > this.provider.TabsPerRow : total > avail) ? 2 * thick : 0;
			avail -= scroll;
			for (int i = 0; i < count && perRow; i++)
				extents[i] = Math.Max(1, avail / this.provider.TabsPerRow);
			int end = scroll + before + avail;
			this.firstTab = scroll == 0 ? 0 : Math.Max(0, Math.Min(this.firstTab, count - 1));

			int selectedIndex = this.tabs.IndexOf(this.provider.SelectedTab);
			if (this.ensureSelectedInView && length > 0)
			{
				this.ensureSelectedInView = false;
				if (selectedIndex >= 0 && selectedIndex < this.firstTab)
					this.firstTab = selectedIndex;
				for (int sum = Sum(extents, this.firstTab, selectedIndex + 1); this.firstTab < selectedIndex && sum > avail; sum -= extents[this.firstTab++]) { }
			}

			this.fullRects = new Rectangle[count];
			this.tabRects = new Rectangle[count];
			int pos = scroll + before;
			for (int i = this.firstTab; i < count; i++)
			{
				this.fullRects[i] = this.Segment(pos, extents[i]);
				bool fits = pos + extents[i] <= end;
				if (fits || (pos < end && this.provider.ShowPartialTabsResolved))
					this.tabRects[i] = this.Segment(pos, Math.Min(extents[i], end - pos));
				pos += extents[i];
			}
			this.canScrollRight = pos > end;
			this.scrollLeftRect = scroll > 0 ? this.Segment(0, thick) : Rectangle.Empty;
			this.scrollRightRect = scroll > 0 ? this.Segment(thick, thick) : Rectangle.Empty;
			this.listButtonRect = listButton > 0 ? this.Segment(length - listButton, listButton) : Rectangle.Empty;
		}

		private static int Sum(int[] values, int from, int to)
		{
			int sum = 0;
			for (int i = from; i < to; i++)
				sum += values[i];
			return sum;
		}

		#endregion // Layout

		#region Hit testing

		/// <summary>The tab drawn at the point, or null.</summary>
		public ITabItem TabFromPoint(Point point)
		{
			this.EnsureLayout();
			for (int i = 0; i < this.tabs.Count; i++)
				if (this.tabRects[i].Contains(point))
					return this.tabs[i];
			return null;
		}

		/// <summary>The part of the row where the tab is drawn; empty when it is scrolled out or not visible.</summary>
		public Rectangle GetTabRect(ITabItem tab)
		{
			this.EnsureLayout();
			int i = this.tabs.IndexOf(tab);
			return i < 0 ? Rectangle.Empty : this.tabRects[i];
		}

		/// <summary>Scrolls, opens the tab list or selects the tab at the point; false when nothing is there.</summary>
		public bool OnMouseDown(Point point)
		{
			this.EnsureLayout();
			bool left = this.scrollLeftRect.Contains(point);
			if (left || this.scrollRightRect.Contains(point))
			{
				if (left ? this.firstTab > 0 : this.canScrollRight)
				{
					this.firstTab += left ? -1 : 1;
					this.Dirty(false, false, true);
				}
				return true;
			}
			if (this.listButtonRect.Contains(point))
			{
				this.ShowTabList();
				return true;
			}
			ITabItem tab = this.TabFromPoint(point);
			if (tab != null)
				this.provider.SelectedTab = tab;
			return tab != null;
		}

		private void ShowTabList()
		{
			if (this.TabListMenu == null)
				this.TabListMenu = new ContextMenuStrip();
			this.TabListMenu.Items.Clear();
			foreach (ITabItem tab in this.tabs)
			{
				ITabItem chosen = tab;
				ToolStripMenuItem item = new ToolStripMenuItem(tab.Text);
				item.Checked = tab == this.provider.SelectedTab;
				item.Click += delegate { this.provider.SelectedTab = chosen; };
				this.TabListMenu.Items.Add(item);
			}
			this.TabListMenu.Show(this.control, new Point(this.listButtonRect.Left, this.listButtonRect.Bottom));
		}

		#endregion // Hit testing

		#region Drawing

		public void Draw(Graphics graphics)
		{
			if (this.rect.Width <= 0 || this.rect.Height <= 0)
				return;
			this.EnsureLayout();

			AppearanceData area = new AppearanceData();
			this.provider.ResolveTabAreaAppearance(ref area);
			this.DrawBackground(graphics, this.rect, area, this.control.BackColor);

			for (int i = 0; i < this.tabs.Count; i++)
			{
				if (this.tabRects[i].IsEmpty)
					continue;
				bool selected = this.tabs[i] == this.provider.SelectedTab;
				graphics.SetClip(this.tabRects[i]);
				this.DrawTab(graphics, this.fullRects[i], this.tabs[i].Text, this.ResolveTab(selected), selected);
				graphics.ResetClip();
				if (this.provider.ShowButtonSeparators && i + 1 < this.tabs.Count && !this.tabRects[i + 1].IsEmpty)
				{
					Rectangle r = this.fullRects[i];
					bool atStart = ((int)this.provider.TabOrientation & 1) == 1;
					if (this.IsVertical)
						graphics.DrawLine(SystemPens.ControlDark, r.Left + 3, atStart ? r.Top : r.Bottom - 1, r.Right - 4, atStart ? r.Top : r.Bottom - 1);
					else
						graphics.DrawLine(SystemPens.ControlDark, atStart ? r.Left : r.Right - 1, r.Top + 3, atStart ? r.Left : r.Right - 1, r.Bottom - 4);
				}
			}

			if (!this.scrollLeftRect.IsEmpty)
			{
				this.DrawScrollButton(graphics, this.scrollLeftRect, this.provider.ArrowLeftImage, this.firstTab > 0);
				this.DrawScrollButton(graphics, this.scrollRightRect, this.provider.ArrowRightImage, this.canScrollRight);
			}

			if (!this.listButtonRect.IsEmpty)
			{
				AppearanceData appData = new AppearanceData();
				this.provider.ResolveTabListButtonAppearance(ref appData);
				Image image = this.DrawBackground(graphics, this.listButtonRect, appData, SystemColors.Control);
				ControlPaint.DrawBorder3D(graphics, this.listButtonRect, Border3DStyle.RaisedInner);
				if (image == null)
				{
					Point c = new Point(this.listButtonRect.X + this.listButtonRect.Width / 2, this.listButtonRect.Y + this.listButtonRect.Height / 2);
					using (Brush brush = new SolidBrush(appData.ForeColor.IsEmpty ? SystemColors.ControlText : appData.ForeColor))
						graphics.FillPolygon(brush, new Point[] { new Point(c.X - 4, c.Y - 2), new Point(c.X + 4, c.Y - 2), new Point(c.X, c.Y + 2) });
				}
			}
		}

		/// <summary>Fills r with the appearance's back color (else defaultColor) and draws its image at the start; returns the image.</summary>
		private Image DrawBackground(Graphics graphics, Rectangle r, AppearanceData appData, Color defaultColor)
		{
			Color color = appData.BackColor.IsEmpty ? defaultColor : appData.BackColor;
			if (!color.IsEmpty)
				using (Brush brush = new SolidBrush(color))
					graphics.FillRectangle(brush, r);
			Image image = appData.GetImage(this.provider.ImageList);
			if (image != null)
				graphics.DrawImage(image, r.X + 2, r.Y + (r.Height - image.Height) / 2, image.Width, image.Height);
			return image;
		}

		private void DrawTab(Graphics graphics, Rectangle r, string text, AppearanceData appData, bool selected)
		{
			Image image = this.DrawBackground(graphics, r, appData, selected ? SystemColors.ControlLightLight : Color.Empty);
			switch (this.provider.TabButtonStyleResolved)
			{
				case UIElementButtonStyle.Default:
					if (selected)
						graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
					break;
				case UIElementButtonStyle.Flat:
					ControlPaint.DrawBorder(graphics, r, SystemColors.ControlText, ButtonBorderStyle.Solid);
					break;
				case UIElementButtonStyle.Button3D:
					ControlPaint.DrawBorder3D(graphics, r, selected ? Border3DStyle.Sunken : Border3DStyle.Raised);
					break;
			}

			if (image != null)
			{
				int offset = image.Width + 2;
				r = new Rectangle(r.X + offset, r.Y, r.Width - offset, r.Height);
			}
			int mnemonic = -1;
			if (text != null && this.provider.UseMnemonics != DefaultableBoolean.False)
				text = StripMnemonic(text, out mnemonic);
			using (StringFormat format = new StringFormat())
			using (Brush brush = new SolidBrush(appData.ForeColor.IsEmpty ? SystemColors.ControlText : appData.ForeColor))
			using (Pen pen = new Pen(brush))
			{
				Font font = this.GetFont(selected);
				RectangleF layout = r;
				GraphicsState state = graphics.Save();
				if (this.provider.TextOrientation == TextOrientation.Vertical)
				{
					graphics.TranslateTransform(r.X + r.Width / 2f, r.Y + r.Height / 2f);
					graphics.RotateTransform(90);
					layout = new RectangleF(-r.Height / 2f, -r.Width / 2f, r.Height, r.Width);
				}
				format.Alignment = format.LineAlignment = StringAlignment.Center;
				format.HotkeyPrefix = HotkeyPrefix.None;
				graphics.DrawString(text, font, brush, layout, format);

				// The mnemonic's underline is drawn here: not every GDI+ draws HotkeyPrefix.Show.
				if (mnemonic >= 0)
				{
					format.SetMeasurableCharacterRanges(new CharacterRange[] { new CharacterRange(mnemonic, 1) });
					RectangleF c = graphics.MeasureCharacterRanges(text, font, layout, format)[0].GetBounds(graphics);
					graphics.DrawLine(pen, c.Left, c.Bottom - 1, c.Right, c.Bottom - 1);
				}
				graphics.Restore(state);
			}
		}

		/// <summary>Removes the '&amp;' prefixes ("&amp;&amp;" stands for '&amp;'); index is where the mnemonic letter lands, or -1.</summary>
		private static string StripMnemonic(string text, out int index)
		{
			index = -1;
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] == '&' && i + 1 < text.Length && text[++i] != '&' && index < 0)
					index = result.Length;
				result.Append(text[i]);
			}
			return result.ToString();
		}

		private void DrawScrollButton(Graphics graphics, Rectangle r, Image image, bool enabled)
		{
			ControlPaint.DrawButton(graphics, r, enabled ? ButtonState.Normal : ButtonState.Inactive);
			Point at = new Point(r.X + (r.Width - image.Width) / 2, r.Y + (r.Height - image.Height) / 2);
			if (enabled)
				graphics.DrawImage(image, at.X, at.Y, image.Width, image.Height);
			else
				ControlPaint.DrawImageDisabled(graphics, image, at.X, at.Y, SystemColors.Control);
		}

		#endregion // Drawing
	}
}
