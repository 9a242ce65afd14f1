namespace Infragistics.Win.UltraWinTabControl
{
	#region UltraTabStripControl

	/// <summary>
	/// A tab control whose tabs have no pages of their own: every tab shows the shared controls page.
	/// </summary>
	public class UltraTabStripControl : UltraTabControlBase
	{
		/// <summary>
		/// Creates the shared controls page when tab is null; tabs get no page.
		/// </summary>
		protected internal override UltraTabPageControl CreateTabPage(UltraTab tab)
		{
			// A null tab asks for the shared controls page. Returning null for real tabs tells Add
			// to give the tab no page.
			return tab == null ? new UltraTabSharedControlsPage() : null;
		}
	}

	#endregion // UltraTabStripControl
}
