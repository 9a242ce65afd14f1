using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
	#region SharedControlsCollection

	/// <summary>
	/// Controls shared among the tabs; they are placed on the control's <see cref="UltraTabControlBase.SharedControlsPage"/>.
	/// </summary>
	public class SharedControlsCollection : SubObjectBase, IEnumerable<Control>
	{
		private readonly UltraTabControlBase tabControl;
		private readonly UltraTab tab;
		private readonly List<Control> controls = new List<Control>();

		/// <summary>
		/// Creates the shared controls of the tab control, or of one tab where tab is not null.
		/// </summary>
		public SharedControlsCollection(UltraTabControlBase tabControl, UltraTab tab)
		{
			this.tabControl = tabControl;
			this.tab = tab;
		}

		/// <summary>
		/// The number of shared controls. (Read-only)
		/// </summary>
		public int Count { get { return this.controls.Count; } }

		/// <summary>
		/// Adds a control to the shared controls page.
		/// </summary>
		public void Add(Control control)
		{
			this.controls.Add(control);
			this.tabControl.SharedControlsPage.Controls.Add(control);
			this.NotifyPropChange(this.tab != null ? (object)this.tab : UltraTabControlPropertyId.SharedControls);
		}

		/// <summary>
		/// Removes a control from the shared controls page.
		/// </summary>
		public void Remove(Control control)
		{
			if (this.controls.Remove(control))
			{
				this.tabControl.SharedControlsPage.Controls.Remove(control);
				this.NotifyPropChange(this.tab != null ? (object)this.tab : UltraTabControlPropertyId.SharedControls);
			}
		}

		/// <summary>
		/// Returns an enumerator over the shared controls.
		/// </summary>
		public IEnumerator<Control> GetEnumerator() { return this.controls.GetEnumerator(); }

		IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }
	}

	#endregion // SharedControlsCollection
}
