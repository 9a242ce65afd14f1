using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabControl
{
	#region UltraTabControlUIElement

	/// <summary>
	/// The root element of an <see cref="UltraTabControlBase"/>: the tab row and the page area.
	/// </summary>
	public class UltraTabControlUIElement : ControlUIElementBase
	{
		#region Private Members

		/// <summary>
		/// Used for any TabPageMargins side that is -1, through Margin.
		/// </summary>
		private const int DefaultTabPageMargin = 2;

		private readonly UltraTabControlBase tabControl;
		private Rectangle pageAreaRect;
		private Rectangle tabPageRect;

		#endregion // Private Members

		#region Constructor

		internal UltraTabControlUIElement(UltraTabControlBase tabControl) : base(tabControl)
		{
			this.tabControl = tabControl;
		}

		#endregion // Constructor

		#region Properties

		internal Rectangle TabPageRect
		{
			get
			{
				// tabPageRect is set only in PositionChildElements, so verify the child elements
				// before reading it.
				this.VerifyChildElements();
				return this.tabPageRect;
			}
		}

		private UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				object val;

				// The resolved border style is cached on the tab control and worked out from the
				// style role only when that cache has no value.
				if (!StyleUtils.GetCachedPropertyVal(this.tabControl, StyleUtils.CachedProperty.BorderStyle, out val))
				{
					// Orientations from LeftTop on are vertical, so this relies on that enum order
					// and takes the vertical client-area role for them.
					StyleUtils.Role role = this.tabControl.TabOrientation >= TabOrientation.LeftTop ? StyleUtils.Role.ClientAreaVertical : StyleUtils.Role.ClientAreaHorizontal;
					val = StyleUtils.CacheBorderStylePropertyValue(this.tabControl, StyleUtils.CachedProperty.BorderStyle, role, UIElementBorderStyle.Default, UIElementBorderStyle.Solid);
				}

				return (UIElementBorderStyle)val;
			}
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Places the tab row on the side of the TabOrientation and the page in the rest, less border and, in the Standard style, the TabPageMargins.
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle area = this.Rect;
			Rectangle row = Rectangle.Empty;
			TabOrientation orientation = this.tabControl.TabOrientation;

			if (this.tabControl.AreTabsDisplayed)
			{
				bool vertical = orientation >= TabOrientation.LeftTop;
				// The row is never thicker than the control. A RowThickness of 30 in a control 20
				// high gives 20 and leaves a page area 0 high.
				int thickness = Math.Min(this.tabControl.TabManager.RowThickness, vertical ? area.Width : area.Height);

				// Values up to TopRight, plus LeftTop and LeftBottom, put the row at the near edge
				// (top or left). All the others put it at the far edge.
				if (orientation <= TabOrientation.TopRight || orientation == TabOrientation.LeftTop || orientation == TabOrientation.LeftBottom)
					row = vertical ? new Rectangle(area.X, area.Y, thickness, area.Height) : new Rectangle(area.X, area.Y, area.Width, thickness);
				else
					row = vertical ? new Rectangle(area.Right - thickness, area.Y, thickness, area.Height) : new Rectangle(area.X, area.Bottom - thickness, area.Width, thickness);

				// The page area is what the row leaves. It moves past the row only when the row
				// sits at the near edge. A 200x100 area with a 24-thick top row gives a page area
				// at (0,24), 200x76.
				area = vertical
					? new Rectangle(row.X == area.X ? area.X + thickness : area.X, area.Y, area.Width - thickness, area.Height)
					: new Rectangle(area.X, row.Y == area.Y ? area.Y + thickness : area.Y, area.Width, area.Height - thickness);
			}

			// When tabs are not displayed, the row is Empty and the page area is the whole
			// element.
			this.tabControl.TabManager.Rect = row;
			// Kept before the border and margins shrink it, because DrawElement draws the border
			// on this rectangle.
			this.pageAreaRect = area;

			// The border is one pixel wide on each side.
			if (this.BorderStyleResolved != UIElementBorderStyle.None)
				area.Inflate(-1, -1);

			if (this.tabControl.StyleResolved == UltraTabControlStyle.Standard)
			{
				Margins margins = this.tabControl.TabPageMargins;
				area = Rectangle.FromLTRB(area.Left + Margin(margins.Left), area.Top + Margin(margins.Top), area.Right - Margin(margins.Right), area.Bottom - Margin(margins.Bottom));
			}

			// Wide margins can make FromLTRB give a negative width or height, so both are clamped
			// to zero.
			this.tabPageRect = new Rectangle(area.X, area.Y, Math.Max(0, area.Width), Math.Max(0, area.Height));
		}

		/// <summary>
		/// Only -1 means the default. Other values, negative ones included, are used as given.
		/// </summary>
		private static int Margin(int value)
		{
			return value == -1 ? DefaultTabPageMargin : value;
		}

		/// <summary>
		/// Draws the background, the tab row and the page area's border.
		/// </summary>
		protected override void DrawElement(Graphics graphics)
		{
			// The order matters. The background goes first so the tab row and the border are
			// painted over it.
			using (Brush brush = new SolidBrush(this.Control.BackColor))
				graphics.FillRectangle(brush, this.Rect);

			this.tabControl.TabManager.Draw(graphics);

			switch (this.BorderStyleResolved)
			{
				case UIElementBorderStyle.None:
					break;
				case UIElementBorderStyle.Inset:
					ControlPaint.DrawBorder3D(graphics, this.pageAreaRect, Border3DStyle.SunkenOuter);
					break;
				case UIElementBorderStyle.Raised:
					ControlPaint.DrawBorder3D(graphics, this.pageAreaRect, Border3DStyle.RaisedInner);
					break;
				// Solid, Default and every style not named above draw a one-pixel ControlDark
				// line.
				default:
					ControlPaint.DrawBorder(graphics, this.pageAreaRect, SystemColors.ControlDark, ButtonBorderStyle.Solid);
					break;
			}
		}

		#endregion // Methods
	}

	#endregion // UltraTabControlUIElement
}
