using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Win.UltraWinTabControl
{
	#region VisibleTabsCollection

	/// <summary>
	/// The tabs whose <see cref="UltraTab.Visible"/> is true, in the order of the tabs collection. (Read-only)
	/// </summary>
	public class VisibleTabsCollection : IEnumerable<UltraTab>
	{
		/// <summary>
		/// Nothing is stored here. Count and the indexer filter the tabs again on every call, so an
		/// indexed loop over n tabs costs n squared. An index past the visible tabs throws from
		/// ElementAt.
		/// </summary>
		private readonly UltraTabsCollection tabs;

		internal VisibleTabsCollection(UltraTabsCollection tabs)
		{
			this.tabs = tabs;
		}

		/// <summary>
		/// The number of visible tabs. (Read-only)
		/// </summary>
		public int Count { get { return Enumerable.Count(this); } }

		/// <summary>
		/// The visible tab at the index.
		/// </summary>
		public UltraTab this[int index] { get { return this.ElementAt(index); } }

		/// <summary>
		/// Returns an enumerator over the visible tabs.
		/// </summary>
		public IEnumerator<UltraTab> GetEnumerator() { return this.tabs.Where(tab => tab.Visible).GetEnumerator(); }

		IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }
	}

	#endregion // VisibleTabsCollection
}
