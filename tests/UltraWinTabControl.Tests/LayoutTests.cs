/*
 * Checks where the tab row, its tabs, the scroll and list buttons and the page area land for each
 * orientation, style and sizing option, and how clicks, mouse moves and mnemonics act on them.
 * Each test builds a 300 by 200 control through NewControl and reads rectangles from its
 * TabManager.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabs;
using Xunit;
using static UltraWinTabControl.Tests.Helpers;

namespace UltraWinTabControl.Tests
{
	public class LayoutTests
	{
		[Fact]
		public void TabsAreSizedByTextAndPaddingAfterTheSpaceBeforeAndAClickSelects()
		{
			using (UltraTabControl control = NewControl<UltraTabControl>(3))
			{
				// A padding 7 wide puts 7 pixels on each side of the text, hence the +14 below;
				// the first tab starts at SpaceBeforeTabs, 10, and each next tab starts at the
				// previous tab's right edge.
				control.TabPadding = new Size(7, 4);
				control.SpaceBeforeTabs = 10;
				Rectangle a = control.TabManager.GetTabRect(control.Tabs[0]), b = control.TabManager.GetTabRect(control.Tabs[1]);
				Assert.Equal(10, a.Left);
				Assert.Equal(TextRenderer.MeasureText(control.Tabs[1].Text, control.Font).Width + 14, b.Width);
				Assert.Equal(a.Right, b.Left);

				// A fixed TabSize replaces the measured size entirely.
				control.TabSize = new Size(80, 40);
				Assert.Equal(new Size(80, 40), control.TabManager.GetTabRect(control.Tabs[1]).Size);

				// A mouse-down at a tab's centre selects that tab.
				Click(control, control.TabManager.GetTabRect(control.Tabs[2]));
				Assert.Same(control.Tabs[2], control.SelectedTab);
			}
		}

		[Theory]
		[InlineData(TabOrientation.TopLeft)]
		[InlineData(TabOrientation.TopRight)]
		[InlineData(TabOrientation.BottomLeft)]
		[InlineData(TabOrientation.BottomRight)]
		[InlineData(TabOrientation.LeftTop)]
		[InlineData(TabOrientation.LeftBottom)]
		[InlineData(TabOrientation.RightTop)]
		[InlineData(TabOrientation.RightBottom)]
		public void TheRowSitsOnTheOrientationSideAlignedToItsEnd(TabOrientation orientation)
		{
			using (UltraTabControl control = NewControl<UltraTabControl>(2))
			{
				control.TabOrientation = orientation;
				Rectangle row = control.TabManager.Rect, page = control.TabPageRect, client = control.ClientRectangle;
				Rectangle tab = control.TabManager.GetTabRect(control.Tabs[0]);
				string name = orientation.ToString();
				// The name's first word is the side the row sits on, and its last word is the end
				// the tabs align to; TopRight thus gives a row along the top with the tabs packed
				// to the right.
				bool vertical = name.StartsWith("Left") || name.StartsWith("Right"), atEnd = name.EndsWith("Right") || name.EndsWith("Bottom");

				if (name.StartsWith("Top")) Assert.True(row.Top == client.Top && page.Top > row.Bottom);
				if (name.StartsWith("Bottom")) Assert.True(row.Bottom == client.Bottom && page.Bottom < row.Top);
				if (name.StartsWith("Left")) Assert.True(row.Left == client.Left && page.Left > row.Right);
				if (name.StartsWith("Right")) Assert.True(row.Right == client.Right && page.Right < row.Left);

				// Tab 0 sits 2 pixels in from whichever end of the row the tabs align to.
				if (vertical)
					Assert.Equal(atEnd ? row.Bottom - 2 : row.Top + 2, atEnd ? tab.Bottom : tab.Top);
				else
					Assert.Equal(atEnd ? row.Right - 2 : row.Left + 2, atEnd ? tab.Right : tab.Left);
			}
		}

		[Fact]
		public void TabsPerRowStyleSharesTheRowEquallyAndScrollsBeyondIt()
		{
			using (UltraTabControl control = NewControl<UltraTabControl>(2))
			{
				control.TabLayoutStyle = TabLayoutStyle.SingleRowTabsPerRow;
				control.TabsPerRow = 2;
				// Two tabs per row split the row less 2 pixels, so a row 300 wide would give 149
				// each.
				Assert.Equal((control.TabManager.Rect.Width - 2) / 2, control.TabManager.GetTabRect(control.Tabs[0]).Width);
				Assert.Equal(control.TabManager.GetTabRect(control.Tabs[0]).Width, control.TabManager.GetTabRect(control.Tabs[1]).Width);
				Assert.True(control.TabManager.ScrollLeftButtonRect.IsEmpty);

				// A third tab no longer fits in the two slots, so the scroll buttons appear.
				control.Tabs.Add("c", "C");
				Assert.False(control.TabManager.ScrollLeftButtonRect.IsEmpty);
			}
		}

		[Fact]
		public void WizardAndNotePageStylesShowNoRow()
		{
			using (UltraTabControl control = NewControl<UltraTabControl>(2))
			{
				// These styles have no tab row: the row rect is empty, no point hits a tab, and
				// the page takes the client area less a 1-pixel border.
				foreach (UltraTabControlStyle style in new[] { UltraTabControlStyle.Wizard, UltraTabControlStyle.NotePage, UltraTabControlStyle.NotePageFlat })
				{
					control.Style = style;
					Assert.True(control.TabManager.Rect.IsEmpty);
					Assert.Null(control.TabManager.TabFromPoint(new Point(20, 5)));
					Assert.Equal(Rectangle.Inflate(control.ClientRectangle, -1, -1), control.TabPageRect);
				}
			}
		}

		[Fact]
		public void OverflowScrollsATabAtATimeWithinItsLimits()
		{
			using (UltraTabControl control = NewControl<UltraTabControl>(8))
			{
				TabManager manager = control.TabManager;
				Assert.False(manager.ScrollRightButtonRect.IsEmpty);
				Assert.NotNull(control.ArrowLeftImage);

				// Eight tabs overflow 300 pixels, so the scroll buttons show; scrolling left while
				// at the first tab leaves tab 0 in view.
				Click(control, manager.ScrollLeftButtonRect);
				Assert.False(manager.GetTabRect(control.Tabs[0]).IsEmpty);

				// One click on the right button scrolls by exactly one tab: tab 0 leaves and tab 1
				// stays.
				Click(control, manager.ScrollRightButtonRect);
				Assert.True(manager.GetTabRect(control.Tabs[0]).IsEmpty);
				Assert.False(manager.GetTabRect(control.Tabs[1]).IsEmpty);

				// Further clicks stop once the last tab fits whole inside the row, with tab 6
				// still shown beside it.
				for (int i = 0; i < 10; i++)
					Click(control, manager.ScrollRightButtonRect);
				Rectangle last = manager.GetTabRect(control.Tabs[7]);
				Assert.True(last.Right <= manager.Rect.Right && last.Width > 0);
				Assert.False(manager.GetTabRect(control.Tabs[6]).IsEmpty);
			}
		}

		[Fact]
		public void PartialTabsAreClippedOrHidden()
		{
			using (UltraTabControl control = NewControl<UltraTabControl>(8))
			{
				// With eight tabs, one tab ends exactly at the row's right edge, cut off by it;
				// First throws if no tab does.
				UltraTab clipped = control.Tabs.First(tab => control.TabManager.GetTabRect(tab).Right == control.TabManager.Rect.Right);
				Assert.True(control.ShowPartialTabsResolved);

				// With partial tabs turned off, that tab is hidden instead of clipped.
				control.ShowPartialTabs = DefaultableBoolean.False;
				Assert.True(control.TabManager.GetTabRect(clipped).IsEmpty);
			}
		}

		[Fact]
		public void TabListButtonListsTheVisibleTabsAndSelectsTheChosenOne()
		{
			using (Form form = new Form())
			using (UltraTabControl control = NewControl<UltraTabControl>(6))
			{
				form.Controls.Add(control);
				// Hiding tab 1 leaves 5 of the 6 tabs in the list menu, so menu item 3 maps to
				// VisibleTabs[3], which is Tabs[4].
				control.Tabs[1].Visible = false;
				control.ShowTabListButton = DefaultableBoolean.True;
				Assert.Equal(control.TabManager.Rect.Right, control.TabManager.TabListButtonRect.Right);

				Click(control, control.TabManager.TabListButtonRect);
				ToolStripItemCollection items = control.TabManager.TabListMenu.Items;
				Assert.Equal(5, items.Count);
				items[3].PerformClick();
				Assert.Same(control.VisibleTabs[3], control.SelectedTab);
			}
		}

		[Fact]
		public void ToolTipsShowTheTabsTextUnlessTurnedOff()
		{
			using (UltraTabControl control = NewControl<UltraTabControl>(2))
			{
				control.Tabs[1].ToolTipText = "second";
				Rectangle rect = control.TabManager.GetTabRect(control.Tabs[1]);
				// Hovering a tab with ToolTipText puts that text on the control's ToolTip; once
				// ShowToolTips is off, the text is empty.
				Call(control, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, rect.X + 2, rect.Y + 2, 0));
				Assert.Equal("second", control.ToolTip.GetToolTip(control));

				control.ShowToolTips = false;
				Call(control, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, rect.X + 3, rect.Y + 2, 0));
				Assert.Equal(string.Empty, control.ToolTip.GetToolTip(control));
			}
		}

		[Fact]
		public void MnemonicsSelectTheTabUnlessTurnedOff()
		{
			using (UltraTabControl control = NewControl<UltraTabControl>(3))
			{
				// 'b' matches the &B in "Tab &B", so tab 1 is selected and the key is reported as
				// handled.
				Assert.True((bool)Call(control, "ProcessMnemonic", 'b'));
				Assert.Same(control.Tabs[1], control.SelectedTab);

				// With mnemonics off, the key is not handled and the selection stays where it was.
				control.UseMnemonics = DefaultableBoolean.False;
				Assert.False((bool)Call(control, "ProcessMnemonic", 'c'));
				Assert.Same(control.Tabs[1], control.SelectedTab);
				// the '&' is drawn then, so the tab is sized for it
				Assert.Equal(TextRenderer.MeasureText(control.Tabs[0].Text, control.Font, Size.Empty, TextFormatFlags.NoPrefix).Width + 12, control.TabManager.GetTabRect(control.Tabs[0]).Width);

				// A tab with null text has no mnemonic, and a disabled control handles no mnemonic
				// at all.
				control.UseMnemonics = DefaultableBoolean.True;
				control.Tabs.Add("none", null);
				Assert.False((bool)Call(control, "ProcessMnemonic", 'z'));
				control.Enabled = false;
				Assert.False((bool)Call(control, "ProcessMnemonic", 'c'));
				Assert.Same(control.Tabs[1], control.SelectedTab);
			}
		}

		[Fact]
		public void PageRectIsTheClientLessBorderRowAndMarginsInStandardOnly()
		{
			using (UltraTabControl control = NewControl<UltraTabControl>(2))
			{
				int row = control.TabManager.Rect.Height;
				// Standard style insets the page 3 pixels from the client on every side and places
				// it below the row, so a 300 by 200 client gives right 297 and bottom 197.
				Assert.Equal(Rectangle.FromLTRB(3, row + 3, 297, 197), control.TabPageRect);

				// A left margin of 10 moves the page's left edge to 11, and the selected tab's
				// page follows that rect.
				control.TabPageMargins.Left = 10;
				Assert.Equal(11, control.TabPageRect.Left);
				Assert.Equal(control.TabPageRect, control.SelectedTab.TabPage.Bounds);

				// Excel style ignores the margins, even Left = 10, and insets by 1 only.
				control.Style = UltraTabControlStyle.Excel;
				Assert.Equal(Rectangle.FromLTRB(1, row + 1, 299, 199), control.TabPageRect);

				// Setting TabPageSize resizes the control around the page: 200 plus 2 border
				// pixels wide, and the row plus 100 plus 2 high.
				control.TabPageSize = new Size(200, 100);
				Assert.Equal(new Size(200, 100), control.TabPageSize);
				Assert.Equal(new Size(202, row + 102), control.Size);
			}
		}
	}
}
