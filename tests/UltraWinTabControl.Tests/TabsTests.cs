/*
 * Runs xUnit facts against the tab controls. Each fact builds its own control inside a using
 * block, so nothing is shared between facts. The facts check that UltraTabControl gives every tab
 * a page parented to the control and shows only the selected page. They also check that the
 * shared-controls page follows the selected tab, that UltraTabStripControl tabs have no pages,
 * that layout waits for EndInit, and that BackColorInternal overrides and then restores BackColor.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabControl;
using Xunit;
using static UltraWinTabControl.Tests.Helpers;

namespace UltraWinTabControl.Tests
{
	public class TabsTests
	{
		[Fact]
		public void EachTabHasItsOwnPageAndOnlyTheSelectedOneShows()
		{
			using (UltraTabControl control = new UltraTabControl { Width = 300, Height = 200 })
			{
				// The first tab added becomes the selected one, as the next assertion checks.
				UltraTab first = control.Tabs.Add("a", "A"), second = control.Tabs.Add("b", "B"), third = control.Tabs.Add("c", "C");
				Assert.Same(first, control.SelectedTab);
				Assert.All(control.Tabs, tab => Assert.Same(control, tab.TabPage.Parent));

				control.SelectedTab = second;
				Assert.True(second.TabPage.Visible);
				Assert.False(first.TabPage.Visible || third.TabPage.Visible);
				// The selected page is sized to match TabPageRect exactly.
				Assert.Equal(control.TabPageRect, second.TabPage.Bounds);

				first.Visible = false;
				// Hidden tabs stay in Tabs but drop out of VisibleTabs, which keeps the remaining
				// order.
				Assert.Equal(new[] { second, third }, control.VisibleTabs.ToArray());

				// The pages are captured before Clear, because the tabs that reference them are
				// gone afterward.
				UltraTabPageControl[] pages = control.Tabs.Select(tab => tab.TabPage).ToArray();
				control.Tabs.Clear();
				Assert.Empty(control.Tabs);
				Assert.Null(control.SelectedTab);
				Assert.All(pages, page => Assert.False(control.Controls.Contains(page)));
			}
		}

		[Fact]
		public void SharedControlsShowOnTheSelectedPageOfATabControl()
		{
			using (UltraTabControl control = NewControl<UltraTabControl>(2))
			{
				Label label = new Label();
				control.SharedControls.Add(label);
				Assert.Same(control.SharedControlsPage, label.Parent);
				Assert.Same(control.Tabs[0].TabPage, control.SharedControlsPage.Parent);

				control.SelectedTab = control.Tabs[1];
				Assert.Same(control.Tabs[1].TabPage, control.SharedControlsPage.Parent);

				control.Tabs.Clear();
				// Clearing the tabs leaves the shared page alive and moves it back onto the
				// control itself.
				Assert.False(control.SharedControlsPage.IsDisposed);
				Assert.Same(control, control.SharedControlsPage.Parent);
			}
		}

		[Fact]
		public void StripTabsHaveNoPagesAndShareOneThatCannotBeReplaced()
		{
			using (UltraTabStripControl control = NewControl<UltraTabStripControl>(2))
			{
				control.SharedControls.Add(new Button());
				Assert.All(control.Tabs, tab => Assert.Null(tab.TabPage));
				Assert.Same(control, control.SharedControlsPage.Parent);
				Assert.Equal(control.TabPageRect, control.SharedControlsPage.Bounds);

				// The strip has a single shared page, and assigning another one throws.
				InvalidOperationException error = Assert.Throws<InvalidOperationException>(() => control.SharedControlsPage = new UltraTabSharedControlsPage());
				Assert.Equal(SR.GetString("LE_V2_Exception_6"), error.Message);
				// Guards against the lookup returning the raw resource key instead of message
				// text.
				Assert.NotEqual("LE_V2_Exception_6", error.Message);
			}
		}

		[Fact]
		public void LayoutWaitsForEndInit()
		{
			using (UltraTabControl control = new UltraTabControl())
			{
				control.BeginInit();
				control.Size = new Size(300, 200);
				UltraTab tab = control.Tabs.Add("a", "A");
				Assert.True(control.Initializing);
				// While Initializing is true, the page is neither shown nor laid out, and EndInit
				// applies both.
				Assert.False(tab.TabPage.Visible);
				Assert.NotEqual(control.TabPageRect, tab.TabPage.Bounds);

				control.EndInit();
				Assert.True(tab.TabPage.Visible);
				Assert.Equal(control.TabPageRect, tab.TabPage.Bounds);
			}
		}

		[Fact]
		public void BackColorInternalSetsAndRestoresTheBackColor()
		{
			using (UltraTabControl control = new UltraTabControl())
			{
				Color standard = control.BackColor;
				control.BackColorInternal = Color.Red;
				Assert.Equal(Color.Red, control.BackColor);
				// Color.Empty clears the override, so BackColor reverts to the value read before
				// it was set.
				control.BackColorInternal = Color.Empty;
				Assert.Equal(standard, control.BackColor);
			}
		}
	}
}
