using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
	#region UltraTabPageControl

	/// <summary>
	/// The page of a tab: the control that holds the tab's controls.
	/// </summary>
	public class UltraTabPageControl : Panel
	{
		/// <summary>
		/// The tab control that owns this page. (Read-only)
		/// </summary>
		public UltraTabControlBase TabControl { get; private set; }

		/// <summary>
		/// Associates the page with its tab control.
		/// </summary>
		public void InitializeTabControl(UltraTabControlBase tabControl)
		{
			// This only records the owner. It does not add the page to the owner's Controls; Add
			// does that itself.
			this.TabControl = tabControl;
		}
	}

	#endregion // UltraTabPageControl
}
