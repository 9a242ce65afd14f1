using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Xunit;

namespace UltraWinTabControl.Tests
{
	public class TabsTests
	{
		[Fact]
		public void EachTabHasItsOwnPageAndOnlyTheSelectedOneShows()
		{
			using (UltraTabControl control = new UltraTabControl { Width = 300, Height = 200 })
			{
				UltraTab first = control.Tabs.Add("a", "A"), second = control.Tabs.Add("b", "B"), third = control.Tabs.Add("c", "C");
				Assert.Same(first, control.SelectedTab);
				Assert.All(control.Tabs, tab => Assert.Same(control, tab.TabPage.Parent));

				control.SelectedTab = second;
				Assert.True(second.TabPage.Visible);
				Assert.False(first.TabPage.Visible || third.TabPage.Visible);
				Assert.Equal(control.TabPageRect, second.TabPage.Bounds);

				first.Visible = false;
				Assert.Equal(new[] { second, third }, control.VisibleTabs.ToArray());

				UltraTabPageControl[] pages = control.Tabs.Select(tab => tab.TabPage).ToArray();
				control.Tabs.Clear();
				Assert.Empty(control.Tabs);
				Assert.Null(control.SelectedTab);
				Assert.All(pages, page => Assert.False(control.Controls.Contains(page)));
			}
		}
	}
}
