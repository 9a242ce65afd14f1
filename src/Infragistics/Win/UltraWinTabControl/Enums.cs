namespace Infragistics.Win.UltraWinTabControl
{
	#region UltraTabControlPropertyId

	/// <summary>
	/// Identifies the property of an <see cref="UltraTabControlBase"/> or its sub-objects that changed.
	/// </summary>
	public enum UltraTabControlPropertyId
	{
		/// <summary>SelectedTab</summary>
		SelectedTab,
		/// <summary>SelectedTabAppearance</summary>
		SelectedTabAppearance,
		/// <summary>SharedControls</summary>
		SharedControls,
		/// <summary>ShowButtonSeparators</summary>
		ShowButtonSeparators,
		/// <summary>ShowPartialTabs</summary>
		ShowPartialTabs,
		/// <summary>ShowTabListButton</summary>
		ShowTabListButton,
		/// <summary>ShowToolTips</summary>
		ShowToolTips,
		/// <summary>SpaceAfterTabs</summary>
		SpaceAfterTabs,
		/// <summary>SpaceBeforeTabs</summary>
		SpaceBeforeTabs,
		/// <summary>Style</summary>
		Style,
		/// <summary>TabButtonStyle</summary>
		TabButtonStyle,
		/// <summary>TabHeaderAreaAppearance</summary>
		TabHeaderAreaAppearance,
		/// <summary>TabLayoutStyle</summary>
		TabLayoutStyle,
		/// <summary>TabListButtonAppearance</summary>
		TabListButtonAppearance,
		/// <summary>TabOrientation</summary>
		TabOrientation,
		/// <summary>TabPadding</summary>
		TabPadding,
		/// <summary>TabPageMargins</summary>
		TabPageMargins,
		/// <summary>Tabs</summary>
		Tabs,
		/// <summary>A tab of the Tabs collection</summary>
		Tab,
		/// <summary>A tab's Text</summary>
		Text,
		/// <summary>A tab's Visible</summary>
		Visible,
		/// <summary>TabSize</summary>
		TabSize,
		/// <summary>TabsPerRow</summary>
		TabsPerRow,
		/// <summary>TextOrientation</summary>
		TextOrientation,
		/// <summary>UseMnemonics</summary>
		UseMnemonics,
		/// <summary>ViewStyle</summary>
		ViewStyle,
		/// <summary>ImageList</summary>
		ImageList
	}

	#endregion // UltraTabControlPropertyId

	#region UltraTabControlStyle

	/// <summary>
	/// Styles of the tab control.
	/// </summary>
	public enum UltraTabControlStyle
	{
		/// <summary>Resolved from the view style.</summary>
		Default,
		/// <summary>Standard tabs; the only style that uses TabPageMargins.</summary>
		Standard,
		/// <summary>No tabs are shown.</summary>
		Wizard,
		/// <summary>Excel sheet tabs.</summary>
		Excel,
		/// <summary>No tabs are shown.</summary>
		NotePage,
		/// <summary>No tabs are shown.</summary>
		NotePageFlat
	}

	#endregion // UltraTabControlStyle

	#region ViewStyle

	/// <summary>
	/// The overall look of the control.
	/// </summary>
	public enum ViewStyle
	{
		/// <summary>Resolved from the application style, else Standard.</summary>
		Default,
		/// <summary>Standard</summary>
		Standard,
		/// <summary>Office 2003</summary>
		Office2003,
		/// <summary>Visual Studio 2005: a tab list button and no partial tabs by default.</summary>
		VisualStudio2005
	}

	#endregion // ViewStyle

	#region CachedImageIndex

	internal enum CachedImageIndex
	{
		ArrowLeft,
		ArrowRight
	}

	#endregion // CachedImageIndex
}
