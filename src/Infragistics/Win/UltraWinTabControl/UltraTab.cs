using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabControl
{
	#region UltraTab

	/// <summary>
	/// A tab of an <see cref="UltraTabControlBase"/>.
	/// </summary>
	public class UltraTab : SubObjectBase, ITabItem
	{
		#region Private Members

		private string text;
		private bool visible = true;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Creates a tab with the given key and text.
		/// </summary>
		public UltraTab(string key, string text)
		{
			this.Key = key;
			this.text = text;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// The key that identifies the tab in the <see cref="UltraTabsCollection"/>.
		/// </summary>
		public string Key { get; private set; }

		/// <summary>
		/// The text shown in the tab; an '&amp;' marks the mnemonic.
		/// </summary>
		public string Text
		{
			get { return this.text; }
			set
			{
				if (value != this.text)
				{
					this.text = value;
					this.NotifyPropChange(UltraTabControlPropertyId.Text);
				}
			}
		}

		/// <summary>
		/// Determines whether the tab is shown. (default: True)
		/// </summary>
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if (value != this.visible)
				{
					this.visible = value;
					this.NotifyPropChange(UltraTabControlPropertyId.Visible);
				}
			}
		}

		/// <summary>
		/// The text shown in a tool tip when the mouse is over the tab.
		/// </summary>
		public string ToolTipText { get; set; }

		/// <summary>
		/// The page of the tab; null when the tab shows the shared controls page only. (Read-only)
		/// </summary>
		public UltraTabPageControl TabPage { get; internal set; }

		#endregion // Properties
	}

	#endregion // UltraTab
}
