namespace Infragistics.Win.UltraWinTabControl
{
	#region UltraTabSharedControlsPage

	/// <summary>
	/// The page that holds the <see cref="UltraTabControlBase.SharedControls"/>.
	/// </summary>
	public class UltraTabSharedControlsPage : UltraTabPageControl
	{
	}

	#endregion // UltraTabSharedControlsPage
}
