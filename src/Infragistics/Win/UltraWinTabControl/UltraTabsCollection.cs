using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinTabControl
{
	#region UltraTabsCollection

	/// <summary>
	/// The tabs of an <see cref="UltraTabControlBase"/>.
	/// </summary>
	public class UltraTabsCollection : SubObjectBase, IEnumerable<UltraTab>
	{
		#region Private Members

		private readonly UltraTabControlBase tabControl;
		private readonly List<UltraTab> tabs = new List<UltraTab>();

		#endregion // Private Members

		#region Constructor

		internal UltraTabsCollection(UltraTabControlBase tabControl)
		{
			this.tabControl = tabControl;
			// Built once. The visible collection keeps no list of its own and reads this
			// collection each time it is used.
			this.VisibleTabsCollection = new VisibleTabsCollection(this);
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The number of tabs. (Read-only)
		/// </summary>
		public int Count { get { return this.tabs.Count; } }

		/// <summary>
		/// The tab at the index.
		/// </summary>
		public UltraTab this[int index] { get { return this.tabs[index]; } }

		/// <summary>
		/// The tab with the key, or null.
		/// </summary>
		public UltraTab this[string key] { get { return this.tabs.Find(tab => tab.Key == key); } }

		internal VisibleTabsCollection VisibleTabsCollection { get; private set; }

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Adds a tab and, where the control gives tabs pages of their own, its page.
		/// </summary>
		public UltraTab Add(string key, string text)
		{
			// Keys are not checked for duplicates, and the string indexer returns the first tab
			// with the key.
			UltraTab tab = new UltraTab(key, text);
			// CreateTabPage can return null, as UltraTabStripControl does; the tab then has no
			// TabPage.
			UltraTabPageControl page = this.tabControl.CreateTabPage(tab);

			if (page != null)
			{
				// The page is hidden before it joins Controls, so a new tab's page does not show
				// until something makes it visible.
				page.Visible = false;
				page.InitializeTabControl(this.tabControl);
				tab.TabPage = page;
				this.tabControl.Controls.Add(page);
			}

			this.tabs.Add(tab);
			// This handler is removed again in Clear. Each change to a tab is passed on as a Tab
			// notification.
			tab.SubObjectPropChanged += this.OnTabPropChanged;
			// Sent after the tab is in the list, so handlers already see it in Count and in the
			// indexers.
			this.NotifyPropChange(UltraTabControlPropertyId.Tabs);
			return tab;
		}

		/// <summary>
		/// Removes all tabs and their pages.
		/// </summary>
		public void Clear()
		{
			// Notify first: the control then selects no tab and takes the shared controls page back
			// before the pages are disposed.
			UltraTab[] removed = this.tabs.ToArray();
			this.tabs.Clear();
			this.NotifyPropChange(UltraTabControlPropertyId.Tabs);

			// The copy made above is needed because the list is already empty here.
			foreach (UltraTab tab in removed)
			{
				// Unhooked so removed tabs no longer raise Tab notifications.
				tab.SubObjectPropChanged -= this.OnTabPropChanged;
				if (tab.TabPage != null)
				{
					// Each page leaves the control's Controls before it is disposed.
					this.tabControl.Controls.Remove(tab.TabPage);
					tab.TabPage.Dispose();
				}
			}
		}

		private void OnTabPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(UltraTabControlPropertyId.Tab, propChange);
		}

		/// <summary>
		/// Returns an enumerator over the tabs.
		/// </summary>
		public IEnumerator<UltraTab> GetEnumerator() { return this.tabs.GetEnumerator(); }

		IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

		#endregion // Methods
	}

	#endregion // UltraTabsCollection
}
