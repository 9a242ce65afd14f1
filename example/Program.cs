/*
 * Builds a form filled by a tab control and runs it as the application's main window. The General
 * tab holds a text box, the List tab a three-item list box, and the Notes tab gets no controls of
 * its own, while one label goes into the control's shared controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;

namespace UltraWinTabControl.Example
{
	internal static class Program
	{
		/// <summary>
		/// Windows Forms needs the UI thread in a single-threaded apartment, for things such as the
		/// clipboard and drag and drop.
		/// </summary>
		[STAThread]
		private static void Main()
		{
			Form form = new Form { Text = "UltraWinTabControl example", ClientSize = new Size(480, 320) };
			UltraTabControl tabControl = new UltraTabControl { Dock = DockStyle.Fill };

			UltraTab general = tabControl.Tabs.Add("general", "&General");
			general.ToolTipText = "Name and details";
			// Starting at y 40 keeps this control below the shared label, which sits at y 12.
			general.TabPage.Controls.Add(new TextBox { Location = new Point(12, 40), Width = 220, Text = "A text box on General" });

			UltraTab list = tabControl.Tabs.Add("list", "&List");
			ListBox listBox = new ListBox { Location = new Point(12, 40), Size = new Size(220, 120) };
			listBox.Items.AddRange(new object[] { "First", "Second", "Third" });
			list.TabPage.Controls.Add(listBox);

			tabControl.Tabs.Add("notes", "&Notes");
			tabControl.SharedControls.Add(new Label { Text = "A shared label on every tab", Location = new Point(12, 12), AutoSize = true });

			form.Controls.Add(tabControl);
			Application.Run(form);
		}
	}
}
