/*
 * Builds sized test controls that already have tabs, and calls protected Windows Forms members by
 * reflection, so tests can raise clicks and mnemonics directly.
 */
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;

namespace UltraWinTabControl.Tests
{
	internal static class Helpers
	{
		/// <summary>
		/// Tab i gets the key "k"+i and the text "Tab &amp;A", "Tab &amp;B" and so on, so its
		/// mnemonic is the i-th capital letter.
		/// </summary>
		internal static T NewControl<T>(int tabCount) where T : UltraTabControlBase, new()
		{
			T control = new T { Width = 300, Height = 200 };
			for (int i = 0; i < tabCount; i++)
				control.Tabs.Add("k" + i, "Tab &" + (char)('A' + i));
			return control;
		}

		/// <summary>Calls a protected member as Windows Forms would (OnMouseDown, ProcessMnemonic, ...).</summary>
		internal static object Call(object target, string method, params object[] args)
		{
			return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
		}

		/// <summary>
		/// Presses the left button at the rect's centre: (10,0,40,20) gives (30,10).
		/// </summary>
		internal static void Click(Control control, System.Drawing.Rectangle rect)
		{
			Call(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, rect.X + rect.Width / 2, rect.Y + rect.Height / 2, 0));
		}
	}
}
