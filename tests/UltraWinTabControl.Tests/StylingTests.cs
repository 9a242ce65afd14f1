/*
 * Checks how the control's resolved values combine its own settings, its view style's defaults and
 * the global AppStyle under each resolution order, and how appearances from roles and from the
 * control merge when drawn. AppStyle is global, so Dispose resets it after each test, since xUnit
 * makes a new instance for every test. PixelOf renders the control's root UI element into a bitmap
 * so the tests can read the colors actually drawn.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinTabControl;
using Xunit;
using static UltraWinTabControl.Tests.Helpers;
using AppViewStyle = Infragistics.Win.AppStyling.ViewStyle;
using ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle;

namespace UltraWinTabControl.Tests
{
	public class StylingTests : IDisposable
	{
		public void Dispose() { AppStyle.Reset(); }

		/// <summary>
		/// Draws the control's root element, which positions its parts first, into a bitmap of the
		/// control's size, then reads one pixel.
		/// </summary>
		private static Color PixelOf(UltraTabControlBase control, Point point)
		{
			using (Bitmap bitmap = new Bitmap(control.Width, control.Height))
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
					control.UIElement.Draw(graphics);
				return bitmap.GetPixel(point.X, point.Y);
			}
		}

		[Fact]
		public void WithNoStyleTheControlsValuesAndDefaultsResolve()
		{
			using (UltraTabControl control = new UltraTabControl())
			{
				// With nothing set, everything resolves to Standard, with partial tabs shown and
				// no list button.
				Assert.Equal(ViewStyle.Standard, control.ViewStyleResolved);
				Assert.Equal(UltraTabControlStyle.Standard, control.StyleResolved);
				Assert.True(control.ShowPartialTabsResolved && !control.ShowTabListButtonResolved);

				// VisualStudio2005 changes the defaults: partial tabs hidden, the list button
				// shown and Style resolved to Excel.
				control.ViewStyle = ViewStyle.VisualStudio2005;
				Assert.True(!control.ShowPartialTabsResolved && control.ShowTabListButtonResolved);
				Assert.Equal(UltraTabControlStyle.Excel, control.StyleResolved);

				// An explicit value beats the view style's default, and Wizard shows no tabs.
				control.ShowPartialTabs = DefaultableBoolean.True;
				control.Style = UltraTabControlStyle.Wizard;
				Assert.True(control.ShowPartialTabsResolved && !control.AreTabsDisplayed);
			}
		}

		[Theory]
		[InlineData(ResolutionOrder.Default, ViewStyle.Office2003, DefaultableBoolean.False)]
		[InlineData(ResolutionOrder.ControlOnly, ViewStyle.Office2003, DefaultableBoolean.False)]
		[InlineData(ResolutionOrder.StyleOnly, ViewStyle.VisualStudio2005, DefaultableBoolean.True)]
		[InlineData(ResolutionOrder.StyleThenControl, ViewStyle.VisualStudio2005, DefaultableBoolean.True)]
		public void StyleValuesWinOrLoseByTheResolutionOrder(ResolutionOrder order, ViewStyle viewStyle, DefaultableBoolean partialTabs)
		{
			using (UltraTabControl control = new UltraTabControl { ShowPartialTabs = DefaultableBoolean.False })
			{
				// The control's ViewStyle is still at its default, so the app style's
				// VisualStudio2005 shows through.
				AppStyle.ViewStyle = AppViewStyle.VisualStudio2005;
				Assert.Equal(ViewStyle.VisualStudio2005, control.ViewStyleResolved);

				control.ViewStyle = ViewStyle.Office2003;
				AppStyle.SetProperty("UltraTabControl", "ShowPartialTabs", DefaultableBoolean.True);
				// Default and ControlOnly let the control's Office2003 and False win; StyleOnly
				// and StyleThenControl let the style's VisualStudio2005 and True win.
				AppStyle.ResolutionOrder = order;
				Assert.Equal(viewStyle, control.ViewStyleResolved);
				Assert.Equal(partialTabs == DefaultableBoolean.True, control.ShowPartialTabsResolved);
			}
		}

		[Fact]
		public void CachedValuesAreDroppedWhenTheStyleOrAPropertyChanges()
		{
			using (UltraTabStripControl control = new UltraTabStripControl())
			{
				Assert.Equal(UltraTabControlStyle.Standard, control.StyleResolved);
				// Changing the style has to drop the cached Standard value, and so does setting
				// the control's own Style.
				AppStyle.SetProperty("UltraTabStripControl", "Style", UltraTabControlStyle.Wizard);
				Assert.Equal(UltraTabControlStyle.Wizard, control.StyleResolved);
				control.Style = UltraTabControlStyle.Excel;
				Assert.Equal(UltraTabControlStyle.Excel, control.StyleResolved);
			}
		}

		[Fact]
		public void RolesFallBackToTheirBaseRoleAndResolveFontData()
		{
			using (UltraTabControl control = new UltraTabControl())
			{
				AppStyle.SetRoleAppearance("TabItemHorizontalTop", RoleState.Normal, new Infragistics.Win.Appearance { FontBold = DefaultableBoolean.True });
				AppStyle.SetRoleButtonStyle("TabItemHorizontalTop", UIElementButtonStyle.Flat);
				// The settings were made on the base role TabItemHorizontalTop; the control's own
				// role, TabControlTabItemHorizontalTop, falls back to it.
				Assert.Equal("TabControlTabItemHorizontalTop", StyleUtils.GetRole(control, StyleUtils.Role.TabItemHorizontalTop).Name);
				// Font data set for the Normal state also counts for Selected, while the bottom
				// role, with nothing set, has none.
				Assert.True(StyleUtils.HasFontData(control, null, StyleUtils.Role.TabItemHorizontalTop, RoleState.Selected));
				Assert.False(StyleUtils.HasFontData(control, null, StyleUtils.Role.TabItemHorizontalBottom, RoleState.Normal));
				// The button style likewise comes from the base role.
				Assert.Equal(UIElementButtonStyle.Flat, ((Infragistics.Win.UltraWinTabs.ITabProvider)control).TabButtonStyleResolved);

				// The custom property names are the same as the cached properties' names.
				Assert.Equal("ViewStyle", StyleUtils.GetCustomPropertyName(StyleUtils.CachedProperty.ViewStyle));
				Assert.Equal("ShowPartialTabs", StyleUtils.GetCustomPropertyName(StyleUtils.CachedProperty.ShowPartialTabs));
			}
		}

		[Fact]
		public void AppearancesAreMadeOnFirstGetAssignableAndResettable()
		{
			using (UltraTabControl control = NewControl<UltraTabControl>(1))
			{
				// Reading SelectedTabAppearance creates it; a bold font widens the text and so the
				// tab, and resetting restores the plain width.
				int plain = control.TabManager.GetTabRect(control.Tabs[0]).Width;
				control.SelectedTabAppearance.FontBold = DefaultableBoolean.True;
				Assert.True(control.TabManager.GetTabRect(control.Tabs[0]).Width > plain);
				control.ResetSelectedTabAppearance();
				Assert.Equal(plain, control.TabManager.GetTabRect(control.Tabs[0]).Width);

				// HasTabListButtonAppearance stays false until the appearance is got and changed.
				Assert.False(control.HasTabListButtonAppearance);
				control.TabListButtonAppearance.BackColor = Color.Red;
				Assert.True(control.HasTabListButtonAppearance);

				Infragistics.Win.Appearance shared = control.Appearances.Add("shared");
				// An appearance from the shared Appearances collection can be assigned and comes
				// back as the same object.
				control.TabListButtonAppearance = shared;
				Assert.Same(shared, control.TabListButtonAppearance);

				// Reset drops even an assigned shared appearance.
				control.ResetTabListButtonAppearance();
				Assert.False(control.HasTabListButtonAppearance);
			}
		}

		[Fact]
		public void AppearancesAreDrawnMergedWithTheStyle()
		{
			using (UltraTabControl control = NewControl<UltraTabControl>(2))
			using (ImageList images = new ImageList())
			{
				Bitmap green = new Bitmap(16, 16);
				using (Graphics graphics = Graphics.FromImage(green))
					graphics.Clear(Color.Lime);
				images.Images.Add(green);
				control.ImageList = images;
				control.SpaceBeforeTabs = 20;
				control.ShowTabListButton = DefaultableBoolean.True;
				control.TabSize = new Size(0, 30);

				// The role's Selected state colors tab 0, the selected tab; the area role colors
				// the row's background; the control's own appearance colors the list button.
				AppStyle.SetRoleAppearance("TabItemHorizontalTop", RoleState.Selected, new Infragistics.Win.Appearance { BackColor = Color.Blue });
				AppStyle.SetRoleAppearance("TabItemAreaHorizontalTop", RoleState.Normal, new Infragistics.Win.Appearance { BackColor = Color.Red });
				control.TabListButtonAppearance.BackColor = Color.Orange;

				Rectangle selected = control.TabManager.GetTabRect(control.Tabs[0]), list = control.TabManager.TabListButtonRect;
				Assert.Equal(Color.Blue.ToArgb(), PixelOf(control, new Point(selected.Right - 3, selected.Top + 3)).ToArgb());
				// This point lies on the row's background, left of the list button.
				Assert.Equal(Color.Red.ToArgb(), PixelOf(control, new Point(list.Left - 5, 3)).ToArgb());
				Assert.Equal(Color.Orange.ToArgb(), PixelOf(control, new Point(list.Left + 3, list.Top + 3)).ToArgb());

				// The control's own appearance overrides the color from the role.
				control.SelectedTabAppearance.BackColor = Color.Yellow;
				control.TabHeaderAreaAppearance.Image = 0;
				Assert.Equal(Color.Yellow.ToArgb(), PixelOf(control, new Point(selected.Right - 3, selected.Top + 3)).ToArgb());
				// SpaceBeforeTabs 20 and a 30-pixel-high TabSize leave (3,15) in the row before
				// the first tab, where image 0 of the header area, solid lime, shows.
				Assert.Equal(Color.Lime.ToArgb(), PixelOf(control, new Point(3, 15)).ToArgb());
			}
		}
	}
}
