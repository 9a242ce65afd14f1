using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.UltraWinTabControl
{
	#region WinTabRole

	/// <summary>
	/// The app-styling role of a tab control: hands the style its roles and custom properties.
	/// </summary>
	internal class WinTabRole : ComponentRole
	{
		private readonly StyleUtils.ComponentType componentType;

		/// <summary>
		/// The component name comes from the type and is passed to ComponentRole.
		/// </summary>
		internal WinTabRole(StyleUtils.ComponentType componentType)
			: base(StyleUtils.GetComponentName(componentType))
		{
			this.componentType = componentType;
		}

		internal StyleUtils.ComponentType ComponentType
		{
			get { return this.componentType; }
		}

		protected override string[] GetCachedRoleNames()
		{
			// The only list here that is the same for every component type; role definitions and
			// custom properties below depend on componentType.
			return StyleUtils.GetSortedRoleNamesForCaching();
		}

		protected override UIRoleDefinition[] GetRoleDefinitions()
		{
			return StyleUtils.GetRoleDefinitions(this.componentType);
		}

		protected override AppStyleProperty[] GetCustomProperties()
		{
			return StyleUtils.GetCustomProperties(this.componentType);
		}
	}

	#endregion // WinTabRole
}
