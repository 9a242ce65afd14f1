namespace Infragistics.Win.UltraWinTabControl
{
	#region UltraTabControl

	/// <summary>
	/// A tab control whose tabs each have a page of their own.
	/// </summary>
	public class UltraTabControl : UltraTabControlBase
	{
		/// <summary>
		/// Creates the page of a tab, or the shared controls page when tab is null.
		/// </summary>
		protected internal override UltraTabPageControl CreateTabPage(UltraTab tab)
		{
			return tab == null ? new UltraTabSharedControlsPage() : new UltraTabPageControl();
		}
	}

	#endregion // UltraTabControl
}
