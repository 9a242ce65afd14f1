/*
 * Connects the tab control and tab strip control to the application-styling system and resolves
 * style-driven values for them. Two flat object tables carry the static data: COMPONENTS describes
 * each control type, and ROLES defines every styling role with its base role, the components it
 * applies to and its states. Most lookups start from the control's ComponentRole, go to a UIRole
 * for a Role value, and end in a border style, button style or appearance. That result is resolved
 * against the control's own setting through a resolution order. When a control has no component
 * role, each helper falls back to the control or resolve value.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.UltraWinTabControl
{
	#region StyleUtils
	/// <summary>
	/// Static-only helper; the private constructor keeps it from being instantiated, so every
	/// member is reached through the class name.
	/// </summary>
	internal sealed class StyleUtils
	{
		#region Nested Structures

		#region COMPONENTS

		/// <summary>
		/// Row width of COMPONENTS. Each row holds, in order: component type, component name,
		/// control Type, editor Type, use-scrollbars flag, use-tooltips flag, supported component
		/// properties, main Role and shared object names. The accessor methods read these at
		/// offsets 0 to 8.
		/// </summary>
		private const int COMPONENTS_STEP = 9;
		/// <summary>
		/// Rows must stay in bit order of ComponentType, because GetIndex turns a flag into a row
		/// number. TabControl (bit 0) is row 0 and TabStripControl (bit 1) is row 1, so a lookup
		/// for TabStripControl reads from element 9 onward.
		/// </summary>
		private static object[] COMPONENTS = new object[]
		{
			ComponentType.TabControl,
			"UltraTabControl",
			typeof(UltraTabControl),			
			null,
			false,
			true,
			SupportedComponentProperties.ResolutionOrder | SupportedComponentProperties.ViewStyle | SupportedComponentProperties.ButtonStyle | SupportedComponentProperties.BorderStyle,
			Role.TabControl,
			new string[] { "DragDropIndicatorManager" },

			ComponentType.TabStripControl,
			"UltraTabStripControl",
			typeof(UltraTabStripControl),			
			null,
			false,
			true,
			SupportedComponentProperties.ResolutionOrder | SupportedComponentProperties.ViewStyle | SupportedComponentProperties.ButtonStyle | SupportedComponentProperties.BorderStyle,
			Role.TabStripControl,
			new string[] { "DragDropIndicatorManager" }		
		};

		#endregion Components

		#region ComponentType

		/// <summary>
		/// Flags so that role and custom-property tables can list the components they apply to as a
		/// mask. Matching is done with a bitwise AND against the requested component.
		/// </summary>
		[Flags]
		internal enum ComponentType : int
		{
			None				= 0,
			TabControl			= 1,
			TabStripControl		= 2,

			/// <summary>
			/// Marks the highest single component flag.
			/// </summary>
			LastValue			= TabStripControl,
			/// <summary>
			/// Mask matching every component. Table entries tagged with All are included for any
			/// nonzero requested component.
			/// </summary>
			All					= 0xFFFF
		}

		#endregion ComponentType

		#region Role

		/// <summary>
		/// The integer value of each role is used as an index. It selects the slot in
		/// GetSortedRoleNamesForCaching and is passed to ComponentRole.GetRole. The ROLES table
		/// lists the roles in this same order, 0 through 15.
		/// </summary>
		internal enum Role : int
		{
			TabControlBase,
			TabControl,
			TabStripControl,
			ClientAreaVertical,
			ClientAreaHorizontal,
			ItemAreaHorizontalTop,
			ItemAreaHorizontalBottom,
			ItemAreaVerticalLeft,
			ItemAreaVerticalRight,
			CloseButton,
			TabListButton,
			TabItemHorizontalTop,
			TabItemHorizontalBottom,
			TabItemVerticalLeft,
			TabItemVerticalRight,
			TabPageNumber
		}

		#endregion Role

		#endregion Nested Structures

		#region Properties

		#region CachedProperty

		/// <summary>
		/// Index of a cached style property. The integer value is passed to the component role's
		/// cache. For the first six values it also selects, by position, the matching entry in
		/// GetCustomPropertiesInfo, so that ordering must be kept in step with this enum.
		/// </summary>
		internal enum CachedProperty : int
		{
			ImageTransparentColor,			
			ScrollArrowStyle,
			ShowPartialTabs,
			Style,
			ViewStyle,
			UseHotTracking,
			TabButtonStyle,
			BorderStyle,
			ButtonStyle,

			/// <summary>
			/// Marks the highest cached-property index.
			/// </summary>
			LastValue = ButtonStyle
		}

		#endregion //CachedProperty

		#endregion Properties

		#region Methods

		#region Private

		/// <summary>
		/// Private so that no instance can be created.
		/// </summary>
		private StyleUtils()
		{
		}

		#endregion Private

		#region Internal

		#region UseControlInfo

		/// <summary>
		/// Reports whether the control's resolution order lets the control's own settings take part
		/// in resolution.
		/// </summary>
		internal static bool UseControlInfo( UltraControlBase ultraCtrl )
		{
			return StyleUtils.GetResolutionOrder( ultraCtrl ).UseControlInfo;
		}
		 
		#endregion UseControlInfo
	 
		#region GetResolutionOrder

		/// <summary>
		/// Goes from the control to its component role, then asks the styling layer for the
		/// resolution order info of that role.
		/// </summary>
		internal static ResolutionOrderInfo GetResolutionOrder( UltraControlBase ultraCtrl )
		{
			AppStyling.ComponentRole componentRole = StyleUtils.GetComponentRole( ultraCtrl );
			return AppStyling.ComponentRole.GetResolutionOrderInfo( componentRole );
		}

		#endregion GetResolutionOrder

		#region GetComponentRole

		internal static ComponentRole GetComponentRole( UltraControlBase ultraCtrl )
		{
			return ultraCtrl.ComponentRole;
		}

		#endregion GetComponentRole

		#region GetRole

		/// <summary>
		/// Convenience overload for callers that don't need the resolution order; it discards the
		/// out value.
		/// </summary>
		internal static UIRole GetRole( UltraControlBase ultraCtrl, StyleUtils.Role role )
		{
			AppStyling.ResolutionOrderInfo resOrder;
			return StyleUtils.GetRole( ultraCtrl, role, out resOrder );
		}

		internal static UIRole GetRole( ComponentRole componentRole, StyleUtils.Role role )
		{
			if( null == componentRole )
				return null;

			return componentRole.GetRole( (int)role );
		}

		/// <summary>
		/// Resolves the control's component role first and then defers to the ComponentRole
		/// overload.
		/// </summary>
		internal static UIRole GetRole( UltraControlBase ultraCtrl, StyleUtils.Role role, out ResolutionOrderInfo resOrder )
		{
			return StyleUtils.GetRole( StyleUtils.GetComponentRole( ultraCtrl ), role, out resOrder );
		}

		/// <summary>
		/// Looks up the UIRole by passing the Role's integer value as the index into the component
		/// role. It returns null when there is no component role.
		/// </summary>
		internal static UIRole GetRole( ComponentRole componentRole, StyleUtils.Role role, out ResolutionOrderInfo resOrder )
		{
			// Assigned before the null check so that the out parameter is always set, even when
			// the method returns null.
			resOrder = AppStyling.ComponentRole.GetResolutionOrderInfo( componentRole );
			
			if( null == componentRole )
				return null;

			return componentRole.GetRole( (int)role );
		}

		#endregion GetRole
		 
		#region GetCustomPropertyValue

		/// <summary>
		/// Reads a custom style property by the name tied to prop. The caller's resolveVal is
		/// returned when there is no component role or the style yields null. For example, a null
		/// ShowPartialTabs style value gives back whatever resolveVal the caller passed.
		/// </summary>
		internal static object GetCustomPropertyValue( UltraControlBase ultraCtrl, StyleUtils.CachedProperty prop, object resolveVal )
		{
			ComponentRole componentRole = StyleUtils.GetComponentRole( ultraCtrl );

			string propName = StyleUtils.GetCustomPropertyName( prop );
			object retVal = null != componentRole
				? componentRole.GetProperty( propName )
				: null;

			// Null covers both "no component role" and "property not set", and both fall back to
			// resolveVal.
			if( null == retVal )
				return resolveVal;

			return retVal;
		}

		#endregion GetCustomPropertyValue
	 
		#region GetCachedPropertyVal

		/// <summary>
		/// Returns true with the cached value only when the component role reports a cached entry
		/// at the prop index. Without a component role it reports a miss with a null value, so
		/// callers must compute the value themselves.
		/// </summary>
		internal static bool GetCachedPropertyVal( UltraControlBase ultraCtrl, StyleUtils.CachedProperty prop, out object val )
		{
			ComponentRole componentRole = StyleUtils.GetComponentRole( ultraCtrl );
		 
			if ( null != componentRole )
				return componentRole.GetCachedProperty( (int)prop, out val );

			// The out parameter must be assigned on this path as well.
			val = null;
			return false;
		}

		#endregion GetCachedPropertyVal
	 		 
		#region CacheBorderStylePropertyValue

		/// <summary>
		/// Overload taking a Role value; it looks up the UIRole and then forwards to the UIRole
		/// overload.
		/// </summary>
		internal static object CacheBorderStylePropertyValue( UltraControlBase ultraCtrl, StyleUtils.CachedProperty prop, StyleUtils.Role eRole, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal )
		{

			return StyleUtils.CacheBorderStylePropertyValue( ultraCtrl, prop, StyleUtils.GetRole( ultraCtrl, eRole ), controlVal, resolveVal );
		}

		/// <summary>
		/// Takes the border style from the role (Default when the role is null) as the style value.
		/// It then caches the result of resolving it against the control value, with
		/// UIElementBorderStyle.Default as the "unset" value.
		/// </summary>
		internal static object CacheBorderStylePropertyValue( UltraControlBase ultraCtrl, StyleUtils.CachedProperty prop, UIRole role, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal )
		{
			UIElementBorderStyle styleVal = StyleUtils.GetRoleBorderStyle( ultraCtrl, role );
		
			// Default is passed as defVal, so a control value of Default counts as "not set" when
			// the value is resolved.
			return StyleUtils.CachePropertyValue( ultraCtrl, prop, styleVal, controlVal, UIElementBorderStyle.Default, resolveVal );
		}

		#endregion CacheBorderStylePropertyValue

		#region CacheButtonStylePropertyValue
	 
		internal static object CacheButtonStylePropertyValue( UltraControlBase ultraCtrl, StyleUtils.CachedProperty prop, StyleUtils.Role eRole, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal )
		{
			return StyleUtils.CacheButtonStylePropertyValue( ultraCtrl, prop, StyleUtils.GetRole( ultraCtrl, eRole ), controlVal, resolveVal );
		}

		/// <summary>
		/// Same as the border-style variant, but the role's button style is used, and with a null
		/// role the component role's own ButtonStyle is used.
		/// </summary>
		internal static object CacheButtonStylePropertyValue( UltraControlBase ultraCtrl, StyleUtils.CachedProperty prop, UIRole role, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal )
		{
			UIElementButtonStyle styleVal = StyleUtils.GetRoleButtonStyle( ultraCtrl, role );
			return StyleUtils.CachePropertyValue( ultraCtrl, prop, styleVal, controlVal, UIElementButtonStyle.Default, resolveVal );
		}

		#endregion CacheButtonStylePropertyValue

		#region CachePropertyValue
	 
		/// <summary>
		/// With a component role, the style, control, default and resolve values go to its cache,
		/// stored under the prop index. Without one, no caching happens and only the control value
		/// is resolved.
		/// </summary>
		internal static object CachePropertyValue( UltraControlBase ultraCtrl, StyleUtils.CachedProperty prop, object styleValue, object controlVal, object defVal, object resolveVal )
		{
			ComponentRole componentRole = StyleUtils.GetComponentRole( ultraCtrl );

			if ( componentRole != null )
				return componentRole.CachePropertyValue( styleValue, controlVal, defVal, resolveVal, (int)prop );
			else
				return ResolveValueHelper( controlVal, defVal, resolveVal );
		}
	 
		/// <summary>
		/// Replaces a control value that equals the default with resolveVal. Equality uses
		/// object.Equals, and the swap happens only when defVal and resolveVal are not the same
		/// reference. Example: val=Default, defVal=Default, resolveVal=Solid gives Solid, while
		/// val=Dashed gives Dashed.
		/// </summary>
		private static object ResolveValueHelper( object val, object defVal, object resolveVal )
		{
			// The first test compares references, and the second compares values through
			// object.Equals.
			if (defVal != resolveVal && object.Equals( val , defVal ))
				return resolveVal;
			else
				return val;
		}

		/// <summary>
		/// Overload that reads the style value itself from the custom property named for prop,
		/// instead of taking it from the caller.
		/// </summary>
		internal static object CachePropertyValue( UltraControlBase ultraCtrl, StyleUtils.CachedProperty prop, object controlVal, object defVal, object resolveVal )
		{
			ComponentRole componentRole = StyleUtils.GetComponentRole( ultraCtrl );

			if ( componentRole != null )
			{
				string propName = StyleUtils.GetCustomPropertyName( prop );

				// The ImageList is of type object. Don't cast.
				object styleVal = null;
				// The style value is only read when the component role defines the property, so an
				// undefined property is passed on as null.
				if ( componentRole.HasProperty( propName ) )
					styleVal = componentRole.GetProperty( propName );
				 
				// The result is cached under the prop index, so later GetCachedPropertyVal calls
				// with the same prop can reuse it until DirtyCachedPropertyVals clears the cache.
				return componentRole.CachePropertyValue( styleVal, controlVal, defVal, resolveVal, (int)prop );
			}
			else
				return ResolveValueHelper( controlVal, defVal, resolveVal );
		}
		 
		#endregion CachePropertyValue
	 
		#region GetResolvedButtonStyle

		/// <summary>
		/// Resolves the Role value through the control's component role, then defers to the
		/// ComponentRole overload.
		/// </summary>
		internal static UIElementButtonStyle GetResolvedButtonStyle( UltraControlBase ultraCtrl, StyleUtils.Role eRole, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal )
		{
			AppStyling.ComponentRole componentRole = StyleUtils.GetComponentRole( ultraCtrl );
			return GetResolvedButtonStyle( componentRole, StyleUtils.GetRole( componentRole, eRole ), controlVal, resolveVal );
		}

		internal static UIElementButtonStyle GetResolvedButtonStyle( UltraControlBase ultraCtrl, UIRole role, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal )
		{
			ComponentRole componentRole = StyleUtils.GetComponentRole( ultraCtrl );
			return GetResolvedButtonStyle( componentRole, role, controlVal, resolveVal );
		}

		/// <summary>
		/// Combines the role's button style with the control value under the component role's
		/// resolution order, with Default treated as "unset". When there is no component role,
		/// ResolutionOrder.StyleOnly is used.
		/// </summary>
		internal static UIElementButtonStyle GetResolvedButtonStyle( ComponentRole componentRole, UIRole role, UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal )
		{
			// The result comes back as object and is cast to the enum.
			return (UIElementButtonStyle)StyleUtilities.CalculateResolvedValue( null != componentRole ? componentRole.ResolutionOrder : AppStyling.ResolutionOrder.StyleOnly,
				StyleUtils.GetRoleButtonStyle( componentRole, role ), controlVal, UIElementButtonStyle.Default, resolveVal );
		}
	 
		#endregion GetResolvedButtonStyle

		#region GetResolvedBorderStyle
	 
		internal static UIElementBorderStyle GetResolvedBorderStyle( UltraControlBase ultraCtrl, StyleUtils.Role eRole, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal )
		{
			ComponentRole componentRole = StyleUtils.GetComponentRole( ultraCtrl );
			return GetResolvedBorderStyle( componentRole, StyleUtils.GetRole( componentRole, eRole ), controlVal, resolveVal );
		}

		internal static UIElementBorderStyle GetResolvedBorderStyle( UltraControlBase ultraCtrl, UIRole role, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal )
		{
			ComponentRole componentRole = StyleUtils.GetComponentRole( ultraCtrl );
			return GetResolvedBorderStyle( componentRole, role, controlVal, resolveVal );
		}

		/// <summary>
		/// Same resolution as the button-style version, applied to the role's border style.
		/// </summary>
		internal static UIElementBorderStyle GetResolvedBorderStyle( ComponentRole componentRole, UIRole role, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal )
		{
			return (UIElementBorderStyle)StyleUtilities.CalculateResolvedValue( null != componentRole ? componentRole.ResolutionOrder : AppStyling.ResolutionOrder.StyleOnly,
				StyleUtils.GetRoleBorderStyle( componentRole, role ), controlVal, UIElementBorderStyle.Default, resolveVal );
		}

		#endregion GetResolvedBorderStyle
	 
		#region GetRoleBorderStyle

		internal static UIElementBorderStyle GetRoleBorderStyle( UltraControlBase ultraCtrl, StyleUtils.Role eRole )
		{
			return StyleUtils.GetRoleBorderStyle( StyleUtils.GetComponentRole( ultraCtrl ), eRole );
		}

		internal static UIElementBorderStyle GetRoleBorderStyle( UltraControlBase ultraCtrl, UIRole role )
		{
			return StyleUtils.GetRoleBorderStyle( StyleUtils.GetComponentRole( ultraCtrl ), role );
		}

		internal static UIElementBorderStyle GetRoleBorderStyle( ComponentRole componentRole, StyleUtils.Role eRole )
		{
			return StyleUtils.GetRoleBorderStyle( componentRole, StyleUtils.GetRole( componentRole, eRole ) );
		}

		/// <summary>
		/// The componentRole argument is not consulted here; only the role's BorderStyle matters,
		/// with Default when the role is null.
		/// </summary>
		internal static UIElementBorderStyle GetRoleBorderStyle( ComponentRole componentRole, UIRole role )
		{
			if( null == role )
				return UIElementBorderStyle.Default;

			return role.BorderStyle;
		}

		#endregion GetRoleBorderStyle
	 
		#region GetRoleButtonStyle
	 
		internal static UIElementButtonStyle GetRoleButtonStyle( UltraControlBase ultraCtrl, StyleUtils.Role eRole )
		{
			return StyleUtils.GetRoleButtonStyle( StyleUtils.GetComponentRole( ultraCtrl ), eRole );
		}

		internal static UIElementButtonStyle GetRoleButtonStyle( UltraControlBase ultraCtrl, UIRole role )
		{
			return StyleUtils.GetRoleButtonStyle( StyleUtils.GetComponentRole( ultraCtrl ), role );
		}

		internal static UIElementButtonStyle GetRoleButtonStyle( ComponentRole componentRole, StyleUtils.Role eRole )
		{
			UIRole role = StyleUtils.GetRole( componentRole, eRole );
			return StyleUtils.GetRoleButtonStyle( componentRole, role );
		}

		/// <summary>
		/// A role's button style may depend on the component role, which is why it is passed
		/// through to GetButtonStyle.
		/// </summary>
		internal static UIElementButtonStyle GetRoleButtonStyle( ComponentRole componentRole, UIRole role )
		{
			if( null == role )
			{
				// With no specific role, the component-level button style is used, and Default is
				// used when the component role is missing too.
				return null == componentRole
					? UIElementButtonStyle.Default
					: componentRole.ButtonStyle;
			}

			return role.GetButtonStyle( componentRole );
		}
	 
		#endregion GetRoleButtonStyle

		#region DirtyCachedPropertyVals

		internal static void DirtyCachedPropertyVals(UltraControlBase ultraCtrl)
		{
			// Also dirty the cached styles for the owner's BorderStyle and ButtonStyle so
			// they'll reflect the current style manager property
			//
			ComponentRole componentRole = StyleUtils.GetComponentRole( ultraCtrl );

			if ( null != componentRole )
				componentRole.ClearCachedPropertyValues();
		}
		 
		#endregion DirtyCachedPropertyVals

		#region GetCustomProperties

		// Cache only the custom property names
		private static string[] cachedCustomPropertyNames = null;

		/// <summary>
		/// Builds the list of custom property names once and keeps it in a static field. Later
		/// calls return the same array.
		/// </summary>
		private static string[] GetCustomPropertyNames()
		{
			// The cached array is shared between callers, so its entries must not be changed.
			if ( null != cachedCustomPropertyNames )
				return cachedCustomPropertyNames;

			object[] customPropertiesInfo = GetCustomPropertiesInfo();

			// Extract only the property names from the array
			string[] rawPropertyNames = new string[ customPropertiesInfo.Length / CUSTOM_PROPERTIES_INFO_STEP ];
			// Steps one whole row at a time and takes the name at offset 0. With six rows of seven
			// entries, the 42 elements give six names, and element i lands at slot i/7.
			for ( int i = 0; i < customPropertiesInfo.Length; i += CUSTOM_PROPERTIES_INFO_STEP )
				rawPropertyNames[ i / CUSTOM_PROPERTIES_INFO_STEP ] = (string)customPropertiesInfo[ i ];

			// Cache and return it		
			return cachedCustomPropertyNames = rawPropertyNames;
		}

		/// <summary>
		/// Maps a CachedProperty to its name by position. ImageTransparentColor (0) gives
		/// "ImageTransparentColor" and UseHotTracking (5) gives "UseHotTracking".
		/// </summary>
		internal static string GetCustomPropertyName( StyleUtils.CachedProperty prop )
		{
			string[] names = GetCustomPropertyNames();
			return names[ (int)prop ];
		}

		/// <summary>
		/// Row width of the custom-property table: name, data type, initial value, converter,
		/// constraint, component mask and resource key for the description.
		/// </summary>
		private const int CUSTOM_PROPERTIES_INFO_STEP = 7;

		/// <summary>
		/// Builds a new array on each call. Row order defines the positional link to CachedProperty
		/// used by GetCustomPropertyName.
		/// </summary>
		private static object[] GetCustomPropertiesInfo()
		{
			object[] allProperties = new object[]
			{
				// ImageTransparentColor
				"ImageTransparentColor",			// internal property name
				typeof(System.Drawing.Color),					// data type
				Color.Empty,							// initial value
				null,	// no converter needed
				null,	// no constraint
				ComponentType.All,
				"LD_UltraTabControlBase_P_ImageTransparentColor",

				// ScrollArrowStyle
				"ScrollArrowStyle",				// internal property name
				typeof(Infragistics.Win.UltraWinTabs.ScrollArrowStyle),					// data type
				Infragistics.Win.UltraWinTabs.ScrollArrowStyle.Default,	// initial value
				null, // no converter needed
				null, // no constraint
				ComponentType.All,
				"LD_UltraTabControlBase_P_ScrollArrowStyle",			

				// ShowPartialTabs
				"ShowPartialTabs",				// internal property name
				typeof(DefaultableBoolean),		// data type
				DefaultableBoolean.Default,		// initial value
				null, // no converter needed
				null, // no constraint
				ComponentType.All,
				"LD_UltraTabControlBase_P_ShowPartialTabs",			
	
				// Style
				"Style",						// internal property name
				typeof(UltraTabControlStyle),	// data type
				UltraTabControlStyle.Default,	// initial value
				null, // no converter needed
				null, // no constraint
				ComponentType.All,
				"LD_UltraTabControlBase_P_Style",				

				// ViewStyle
				"ViewStyle",					// internal property name
				typeof(ViewStyle),				// data type
				ViewStyle.Default,				// initial value
				null, // no converter needed
				null, // no constraint
				ComponentType.All,
				"LD_UltraTabControlBase_P_ViewStyle",

	
				// UseHotTracking
                "UseHotTracking",				// internal property name
				typeof(DefaultableBoolean),		// data type
				DefaultableBoolean.Default,		// initial value
				null, // no converter needed
				null, // no constraint
				ComponentType.All,
				"LD_UltraTabControlBase_P_UseHotTracking",	
		
			};

			return allProperties;
		}

		/// <summary>
		/// Builds an AppStyleProperty for each table row whose component mask overlaps the
		/// requested component. Every row is tagged All, so any nonzero component gets all six
		/// properties, and None gets an empty array.
		/// </summary>
		internal static AppStyleProperty[] GetCustomProperties( ComponentType component )
		{
			object[] allProperties = GetCustomPropertiesInfo();

			// Get the items of interest
			ArrayList propInfoToReturn = new ArrayList();
			for (int i = 0; i < allProperties.Length; i += CUSTOM_PROPERTIES_INFO_STEP )
			{
				// Offset 5 is the component mask, read first so that rows not matching the request
				// are skipped without building anything.
				ComponentType comp = (ComponentType)allProperties[ i + 5 ];
				if ( ( component & comp ) != 0 )
				{					
					string name = (string)allProperties[ i ];
					Type type = (Type)allProperties[ i + 1 ];
					object defaultValue = allProperties[ i + 2 ];
					AppStylePropertyConverter converter = (AppStylePropertyConverter)allProperties[ i + 3 ];
					ValueConstraint constraint = (ValueConstraint)allProperties[ i + 4 ];				

					// The type and converter go to the constructor, while the default value and
					// constraint are set afterwards.
					AppStyleProperty appStyleProp = new Infragistics.Win.AppStyling.Definitions.AppStyleProperty( name, type, converter );
					appStyleProp.DefaultValue = defaultValue;
					appStyleProp.Constraint = constraint;
					// Offset 6 is a resource key. The description is looked up only when the key
					// is present and non-empty, so rows without one keep no description.
					string rKey = (string)allProperties[ i + 6 ];
					if ( rKey != null && rKey.Length > 0 )
						appStyleProp.Description = Infragistics.Shared.SR.GetString( rKey );

					propInfoToReturn.Add( appStyleProp );
				}
			}

			// Return the results
			return (AppStyleProperty[])propInfoToReturn.ToArray( typeof( AppStyleProperty ) );
		}
		 
		#endregion GetCustomProperties
	 
		#region GetRoles

		/// <summary>
		/// Column offsets within a ROLES row: 0 role enum, 1 role name, 2 base role, 3 component
		/// mask, 4 supported role properties, 5 states.
		/// </summary>
		internal const int ROLES_BASE_ROLE_NAME			= 2;
		internal const int ROLES_ASSOCIATED_COMPONENTS	= 3;
		internal const int ROLES_ROLE_ENUM				= 0;
		
		internal const int ROLES_ROLE_NAME = 1;
		internal const int ROLES_STATES = 5;
		/// <summary>
		/// The row width follows from the last column, giving six entries per role.
		/// </summary>
		internal const int ROLES_STEP = ROLES_STATES + 1;
		internal const int ROLES_SUPPORTED_PROPERTIES = 4;

		/// <summary>
		/// The base role column holds either a Role value, which is resolved to that role's name,
		/// or a literal base role name string. Rows are listed in Role enum order.
		/// </summary>
		private static object[] ROLES = new object[]
        {
			Role.TabControlBase,
			"UltraTabControlBase",
			"ControlArea",
			ComponentType.All,
			SupportedRoleProperties.None,
			RoleState.Normal,

			Role.TabControl,
			"UltraTabControl",
			Role.TabControlBase,
			ComponentType.TabControl,
			SupportedRoleProperties.None,
			RoleState.Normal,

			Role.TabStripControl,
			"UltraTabStripControl",
			Role.TabControlBase,
			ComponentType.TabStripControl,
			SupportedRoleProperties.None,
			RoleState.Normal,

			Role.ClientAreaVertical,
			"TabControlClientAreaVertical",
            "TabClientAreaVertical",
			ComponentType.All,
			SupportedRoleProperties.None,
			RoleState.Normal,

			Role.ClientAreaHorizontal,
			"TabControlClientAreaHorizontal",
            "TabClientAreaHorizontal",
			ComponentType.All,
			SupportedRoleProperties.None,
			RoleState.Normal,

			Role.ItemAreaHorizontalTop,
			"TabControlTabItemAreaHorizontalTop",
            "TabItemAreaHorizontalTop",
			ComponentType.All,
			SupportedRoleProperties.None,
			RoleState.Normal,

			Role.ItemAreaHorizontalBottom,
			"TabControlTabItemAreaHorizontalBottom",
            "TabItemAreaHorizontalBottom",
			ComponentType.All,
			SupportedRoleProperties.None,
			RoleState.Normal,

			Role.ItemAreaVerticalLeft,
			"TabControlTabItemAreaVerticalLeft",
            "TabItemAreaVerticalLeft",
			ComponentType.All,
			SupportedRoleProperties.None,
			RoleState.Normal,

			Role.ItemAreaVerticalRight,
			"TabControlTabItemAreaVerticalRight",
            "TabItemAreaVerticalRight",
			ComponentType.All,
			SupportedRoleProperties.None,
			RoleState.Normal,

			Role.CloseButton,
			"TabControlTabCloseButton",
            "TabCloseButton",
			ComponentType.All,
			SupportedRoleProperties.None,
			RoleState.Normal | RoleState.HotTracked | RoleState.Pressed,

			Role.TabListButton,
			"TabControlTabListButton",
            "TabListButton",
			ComponentType.All,
			SupportedRoleProperties.None,
			RoleState.Normal | RoleState.HotTracked | RoleState.Pressed,

			Role.TabItemHorizontalTop,
			"TabControlTabItemHorizontalTop",
            "TabItemHorizontalTop",
			ComponentType.All,
			SupportedRoleProperties.ButtonStyle,
			RoleState.Normal | RoleState.Selected | RoleState.HotTracked | RoleState.Active,

			Role.TabItemHorizontalBottom,
			"TabControlTabItemHorizontalBottom",
            "TabItemHorizontalBottom",
			ComponentType.All,
			SupportedRoleProperties.ButtonStyle,
			RoleState.Normal | RoleState.Selected | RoleState.HotTracked | RoleState.Active,

			Role.TabItemVerticalLeft,
			"TabControlTabItemVerticalLeft",
            "TabItemVerticalLeft",
			ComponentType.All,
			SupportedRoleProperties.ButtonStyle,
			RoleState.Normal | RoleState.Selected | RoleState.HotTracked | RoleState.Active,

			Role.TabItemVerticalRight,
			"TabControlTabItemVerticalRight",
            "TabItemVerticalRight",
			ComponentType.All,
			SupportedRoleProperties.ButtonStyle,
			RoleState.Normal | RoleState.Selected | RoleState.HotTracked | RoleState.Active,

			Role.TabPageNumber,
			"TabControlTabPageNumber",
			"Base",
			ComponentType.All,
			SupportedRoleProperties.None,
			RoleState.Normal
		};

		/// <summary>
		/// Asks the helper for definitions only, so the name list it produces stays null. For
		/// TabControl this gives 15 definitions: every row except the UltraTabStripControl row.
		/// </summary>
		internal static UIRoleDefinition[] GetRoleDefinitions( ComponentType matchComponent )
		{
			UIRoleDefinition[] roles;
			string[] roleNames;

			StyleUtils.GetRolesHelper( out roleNames, out roles, matchComponent, false, true );
			return roles;
		}

		/// <summary>
		/// Asks the helper for names only, without building definitions.
		/// </summary>
		internal static string[] GetRoleNames( ComponentType matchComponent )
		{
			UIRoleDefinition[] roles;
			string[] roleNames;

			StyleUtils.GetRolesHelper( out roleNames, out roles, matchComponent, true, false );
			return roleNames;
		}

		/// <summary>
		/// Linear scan over the role rows that returns the name in column 1 of the first matching
		/// row, or null when no row has that role.
		/// </summary>
		internal static string GetRoleName( StyleUtils.Role eRole )
		{
			for ( int i = 0; i < ROLES.Length; i += ROLES_STEP )
			{
				if ( eRole == (StyleUtils.Role)ROLES[ i ] )
					return (string)ROLES[ i + ROLES_ROLE_NAME ];
			}

			return null;
		}

		/// <summary>
		/// Concatenates two name arrays, arr1 first. When one side is null or empty, the other
		/// array is returned as the same instance rather than a copy, and two null inputs give
		/// null.
		/// </summary>
		internal static string[] Combine( string[] arr1, string[] arr2 )
		{
			if ( arr1 == null || arr1.Length == 0 )
				return arr2;
			
			if ( arr2 == null || arr2.Length == 0 )
				return arr1;

			// Sized for both inputs; count advances through arr1's entries and then arr2's.
			string[] combinedArr = new string[ arr1.Length + arr2.Length ];
			int count = 0;
			for ( int i = 0; i < arr1.Length; i++ )
				combinedArr[ count++ ] = arr1[ i ];
			for ( int i = 0; i < arr2.Length; i++ )
				combinedArr[ count++ ] = arr2[ i ];

			return combinedArr;
		}

		/// <summary>
		/// Keeps input positions; a role with no row in the table yields a null entry.
		/// </summary>
		internal static string[] GetRoleNames(StyleUtils.Role[] roles)
		{
			// Get the roles from the array.
			string[] roleNames = new string[ roles.Length ];

			for ( int i = 0; i < roles.Length; i++ )
				roleNames[ i ] = StyleUtils.GetRoleName( roles[ i ] );

			// Return the array.
			return roleNames;
		}

		/// <summary>
		/// Returns the shared-object names at offset 8 of the component's row, for example {
		/// "DragDropIndicatorManager" } for either control.
		/// </summary>
		internal static string[] GetSharedObjects( ComponentType componentType )
		{
			StyleUtils.DebugComponents( componentType );
			return (string[])COMPONENTS[ GetIndex( componentType ) * COMPONENTS_STEP + 8 ];
		}

		// Returns the role names ordered according to the Role enum.
		internal static string[] GetSortedRoleNamesForCaching()
		{
			// Create the array with one index per role.
			int numberOfRoles = ROLES.Length / ROLES_STEP;
			string[] sortedRoleNames = new string[ numberOfRoles ];

			// Find a place in the array for the name of this role.
			for ( int i = 0; i < ROLES.Length; i += ROLES_STEP )
			{
				// Each role name is placed at the slot equal to its enum value, so the array is
				// ordered by Role even if the table rows were reordered.
				Role role		= (Role)ROLES[ i ];
				string roleName = (string)ROLES[ i + ROLES_ROLE_NAME ];

				// Cast the role to an int.
				int index = (int)role;

				// Make sure the index is in the array's range.
				if ( index >= 0 && index < sortedRoleNames.Length )
				{
					// Make sure that the array index doesn't have a value already.
					if ( sortedRoleNames[ index ] == null)
						// Since the index is valid and it doesn't have a value already,
						// store the name of the role.
						sortedRoleNames[ index ] = roleName;
				}
			}

			return sortedRoleNames;
		}

		/// <summary>
		/// Single pass over ROLES that collects definitions, names or both, depending on the two
		/// flags. Each list is only allocated when requested, and an output that was not requested
		/// is returned as null.
		/// </summary>
		internal static void GetRolesHelper( out string[] roleNames, out UIRoleDefinition[] roleDefs, ComponentType matchComponent, bool getRoleNames, bool getRoleDefs )
		{
			ArrayList roleDefsFound = getRoleDefs ? new ArrayList() : null;
			ArrayList roleNamesFound = getRoleNames ? new ArrayList() : null;

			for ( int i = 0; i < ROLES.Length; i += ROLES_STEP )
			{
				ComponentType compIncludes = (ComponentType)ROLES[ i + ROLES_ASSOCIATED_COMPONENTS ];
				// A row is kept when its component mask shares a bit with the requested one. Rows
				// tagged All match any nonzero request, and None matches nothing.
				if ( ( matchComponent & compIncludes ) != 0 )
				{
					string name = (string)ROLES[ i + ROLES_ROLE_NAME ];
					object baseRole = ROLES[ i + ROLES_BASE_ROLE_NAME ];
					// Example: the UltraTabControl row holds Role.TabControlBase, which resolves
					// to "UltraTabControlBase". The client-area rows already hold a string such as
					// "TabClientAreaVertical".
					string baseRoleName = baseRole is StyleUtils.Role
						? StyleUtils.GetRoleName( (StyleUtils.Role)baseRole )
						: (string)ROLES[ i + ROLES_BASE_ROLE_NAME ];

					AppStyling.RoleState states = (AppStyling.RoleState)ROLES[ i + ROLES_STATES ];
					SupportedRoleProperties supportedProperties = (SupportedRoleProperties)ROLES[ i + ROLES_SUPPORTED_PROPERTIES ];

					// Create and add the role definition.
					if ( null != roleDefsFound )
					{
						UIRoleDefinition roleDef = new UIRoleDefinition( name, baseRoleName, states, supportedProperties );

						roleDefsFound.Add( roleDef );
					}

					if ( null != roleNamesFound )
					{
						roleNamesFound.Add( name );
					}
				}
			}

			// Return the role definition and name array.
			roleDefs = null != roleDefsFound ? (UIRoleDefinition[])roleDefsFound.ToArray( typeof( UIRoleDefinition ) ) : null;
			// Rows are added in table order, so the names and definitions come out in the same
			// order as ROLES.
			roleNames = null != roleNamesFound ? (string[])roleNamesFound.ToArray( typeof( string ) ) : null;
		}
		 
		#endregion GetRoles

		#region IsHottracking

		/// <summary>
		/// Treats a control as hot-tracked when it is enabled and the current cursor position,
		/// converted to client coordinates, lies inside its client rectangle.
		/// </summary>
		internal static bool IsHottracking( Control ctrl )
		{
			// If the control is null or disabled, there's no hottracking
			if ( null == ctrl || false == ctrl.Enabled )
				return false;

			// Get the overall mouse flags
			Point mousePosInClientCoord = ctrl.PointToClient( Control.MousePosition );

			// Only the cursor position is tested against the client rectangle; mouse buttons are
			// not checked.
			return ctrl.ClientRectangle.Contains( mousePosInClientCoord );
		}

		#endregion IsHottracking 
	 
		#region HasFontData

		/// <summary>
		/// Resolves only the font part of the appearance, through the same style and control order
		/// used elsewhere, to learn whether any source supplies font data.
		/// </summary>
		internal static bool HasFontData(  UltraControlBase ultraCtrl, AppearanceBase controlAppearance, Role eRole, AppStyling.RoleState state )
		{
			// Limiting the flags to FontData keeps the resolution from filling in unrelated
			// appearance properties.
			const AppearancePropFlags fontFlags = AppearancePropFlags.FontData;

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = fontFlags;
			StyleUtils.ResolveAppearance( ultraCtrl, controlAppearance, eRole, state, ref appData, ref flags );

			// Both checks must hold: the data contains font data and the FontData flag was set
			// during resolution.
			return appData.HasFontData && appData.HasPropertyBeenSet( fontFlags );
		}
	 
		#endregion HasFontData

		#region GetTabItemRole

		/// <summary>
		/// Picks the tab item role from the tab orientation. Bottom orientations map to the bottom
		/// role, left and right orientations to the vertical roles, and every other orientation
		/// falls to the default.
		/// </summary>
		internal static StyleUtils.Role GetTabItemRole( UltraTabControlBase tabCtrl )
		{
			switch ( tabCtrl.TabOrientation )
			{
				case TabOrientation.BottomLeft:
				case TabOrientation.BottomRight:
					return StyleUtils.Role.TabItemHorizontalBottom;

				case TabOrientation.LeftTop:
				case TabOrientation.LeftBottom:
					return StyleUtils.Role.TabItemVerticalLeft;

				case TabOrientation.RightTop:
				case TabOrientation.RightBottom:
					return StyleUtils.Role.TabItemVerticalRight;

				// Top orientations and any unlisted value map to the horizontal top tab item role.
				default:
					return StyleUtils.Role.TabItemHorizontalTop;
			}
		}

		#endregion GetTabItemRole

		#region GetItemAreaRole

		/// <summary>
		/// Same orientation mapping as GetTabItemRole, applied to the item area roles.
		/// </summary>
		internal static StyleUtils.Role GetItemAreaRole( UltraTabControlBase tabCtrl )
		{
			switch ( tabCtrl.TabOrientation )
			{
				case TabOrientation.BottomLeft:
				case TabOrientation.BottomRight:
					return StyleUtils.Role.ItemAreaHorizontalBottom;

				case TabOrientation.LeftTop:
				case TabOrientation.LeftBottom:
					return StyleUtils.Role.ItemAreaVerticalLeft;

				case TabOrientation.RightTop:
				case TabOrientation.RightBottom:
					return StyleUtils.Role.ItemAreaVerticalRight;

				default:
					return StyleUtils.Role.ItemAreaHorizontalTop;
			}
		}

		#endregion GetItemAreaRole

		#region ResolveAppearance
		
		/// <summary>
		/// Does nothing when the role is null, leaving appData and flags unchanged.
		/// </summary>
		internal static void ResolveAppearance( UIRole role, AppStyling.RoleState state, ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			if( null != role )
				role.ResolveAppearance( ref appData, ref flags, state );
		}

		/// <summary>
		/// Looks up the role and the resolution order together, then merges style and control
		/// appearance in that order.
		/// </summary>
		internal static void ResolveAppearance( UltraControlBase ultraCtrl, AppearanceBase controlAppearance, StyleUtils.Role eRole, AppStyling.RoleState state, ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			// Get the resolution order and the role first.
			ResolutionOrderInfo order;
			UIRole role = StyleUtils.GetRole( ultraCtrl, eRole, out order );

			StyleUtils.ResolveAppearance( controlAppearance, role, state, order, ref appData, ref flags );
		}

		/// <summary>
		/// The same appData and flags are passed through up to three steps, so the resolution order
		/// decides whether the role's appearance is consulted before the control's, after it, or
		/// both.
		/// </summary>
		internal static void ResolveAppearance( AppearanceBase controlAppearance, AppStyling.UIRole role, AppStyling.RoleState state, AppStyling.ResolutionOrderInfo order, ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			// Style first, when the order asks for the style to take precedence over the control.
			if( order.UseStyleBefore && null != role )
				role.ResolveAppearance( ref appData, ref flags, state );

			// The control's own appearance is merged only when the order allows control
			// information.
			if( order.UseControlInfo && null != controlAppearance )
				controlAppearance.MergeData( ref appData, ref flags );

			// Style again afterwards, so it can supply what the control appearance left out.
			if( order.UseStyleAfter && null != role )
				role.ResolveAppearance( ref appData, ref flags, state  );
		}

		/// <summary>
		/// False for a null role; otherwise the role reports whether it has an appearance for the
		/// given state.
		/// </summary>
		internal static bool HasAppearance( AppStyling.UIRole role, RoleState state )
		{
			return role != null && role.HasAppearance( state );
		}
		
		#endregion ResolveAppearance
		
		#region Components

		/// <summary>
		/// Returns the bit position of the lowest set flag. TabControl (1) gives 0, TabStripControl
		/// (2) gives 1, and All (0xFFFF) gives 0. A value with no bits set gives 32.
		/// </summary>
		internal static int GetIndex( ComponentType componentType )
		{
			int nType = (int)componentType;
			// Scans all 32 bits from the lowest upwards, so for a combined mask only the lowest
			// component counts.
			for ( int i = 0; i < 32; ++i )
			{
				if ( 1 == ( ( nType >> i ) & 1 ) )
					return i;
			}

			return 32;
		}

		internal static void DebugComponents( ComponentType componentType )
		{
		}

		/// <summary>
		/// Reads the component name at offset 1 of the component's row, for example
		/// "UltraTabStripControl" for TabStripControl.
		/// </summary>
		internal static string GetComponentName( ComponentType componentType )
		{
			StyleUtils.DebugComponents( componentType );
			return (string)COMPONENTS[ GetIndex( componentType ) * COMPONENTS_STEP + 1 ];
		}

		internal static System.Type GetComponentType( ComponentType componentType )
		{
			StyleUtils.DebugComponents( componentType );
			return (System.Type)COMPONENTS[ GetIndex( componentType ) * COMPONENTS_STEP + 2 ];
		}

		/// <summary>
		/// Reads the main Role at offset 7, for example Role.TabControl for the tab control row.
		/// </summary>
		internal static StyleUtils.Role GetMainRole( ComponentType componentType )
		{
			StyleUtils.DebugComponents( componentType );
			return (StyleUtils.Role)COMPONENTS[ GetIndex( componentType ) * COMPONENTS_STEP + 7 ];
		}

		/// <summary>
		/// Works only when the control's component role is a WinTabRole, because that type carries
		/// the ComponentType used to find the main role. Otherwise it returns null.
		/// </summary>
		internal static UIRole GetMainRole( UltraControlBase ultraCtrl )
		{
            // A failed cast yields null rather than an exception.
            WinTabRole role = ultraCtrl.ComponentRole as WinTabRole;

			if( null == role )
				return null;

			return GetRole( role, GetMainRole( role.ComponentType ) );
		}

		/// <summary>
		/// Same lookup as GetMainRole, but it returns the enum value and falls back to
		/// TabControlBase when the component role is not a WinTabRole.
		/// </summary>
		internal static StyleUtils.Role GetMainRoleEnum( UltraControlBase ultraCtrl )
		{
            WinTabRole role = ultraCtrl.ComponentRole as WinTabRole;

			if( null != role )
				return GetMainRole( role.ComponentType );

			// Return the default.
            return StyleUtils.Role.TabControlBase;
		}

		/// <summary>
		/// Offset 3 holds the editor type, which is null in both rows.
		/// </summary>
		internal static System.Type GetComponentEditorType( ComponentType componentType )
		{
			StyleUtils.DebugComponents( componentType );
			return (System.Type)COMPONENTS[ GetIndex( componentType ) * COMPONENTS_STEP + 3 ];
		}

		/// <summary>
		/// Offset 4; false for both components.
		/// </summary>
		internal static bool UseScrollbars( ComponentType componentType )
		{
			StyleUtils.DebugComponents( componentType );
			return (bool)COMPONENTS[ GetIndex( componentType ) * COMPONENTS_STEP + 4 ];
		}

		/// <summary>
		/// Offset 5; true for both components.
		/// </summary>
		internal static bool UseToolTips( ComponentType componentType )
		{
			StyleUtils.DebugComponents( componentType );
			return (bool)COMPONENTS[ GetIndex( componentType ) * COMPONENTS_STEP + 5 ];
		}

		/// <summary>
		/// Offset 6; both rows support resolution order, view style, button style and border style.
		/// </summary>
		internal static SupportedComponentProperties GetSupportedProperties( ComponentType componentType )
		{
			StyleUtils.DebugComponents( componentType );
			return (SupportedComponentProperties)COMPONENTS[ GetIndex( componentType ) * COMPONENTS_STEP + 6 ];
		}
		
		#endregion Components

		#region ViewStyle

		/// <summary>
		/// Maps the styling layer's view style to the tab control's ViewStyle of the same name.
		/// Only Office2003, Standard and VisualStudio2005 are mapped.
		/// </summary>
		internal static ViewStyle ViewStyleToViewStyle( AppStyling.ViewStyle viewStyle )
		{
			switch ( viewStyle )
			{
				case AppStyling.ViewStyle.Office2003: 
					return ViewStyle.Office2003;

			    case AppStyling.ViewStyle.Standard:
				    return ViewStyle.Standard;

				case AppStyling.ViewStyle.VisualStudio2005:
					return ViewStyle.VisualStudio2005;

			    // Any other styling view style becomes Default.
			    default:
				    return ViewStyle.Default;
			}
		}
		
		#endregion ViewStyle
		        
		#endregion Internal

		#endregion Methods
	}
	#endregion StyleUtils
}
