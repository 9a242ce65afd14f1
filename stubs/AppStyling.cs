// Stand-in for the maker's Infragistics.Win.AppStyling library: component and UI roles, resolution
// order, and AppStyle, a small in-memory application style that code sets (empty by default).
using System;
using System.Collections.Generic;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.AppStyling
{
	[Flags]
	public enum RoleState { Normal = 1, Selected = 2, HotTracked = 4, Pressed = 8, Active = 16 }

	public enum ViewStyle { Default, Standard, Office2003, VisualStudio2005 }

	public enum ResolutionOrder { Default, ControlOnly, StyleOnly, ControlThenStyle, StyleThenControl }

	public struct ResolutionOrderInfo
	{
		private readonly ResolutionOrder order;

		public ResolutionOrderInfo(ResolutionOrder order) { this.order = order; }

		public bool UseControlInfo { get { return this.order != ResolutionOrder.StyleOnly; } }
		public bool UseStyleBefore { get { return this.order == ResolutionOrder.StyleOnly || this.order == ResolutionOrder.StyleThenControl; } }
		public bool UseStyleAfter { get { return this.order == ResolutionOrder.ControlThenStyle || this.order == ResolutionOrder.Default; } }
	}

	public static class StyleUtilities
	{
		/// <summary>Picks the style's or the control's value (a value equal to defVal is unset) by the order; resolveVal when neither is set.</summary>
		public static object CalculateResolvedValue(ResolutionOrder order, object styleVal, object controlVal, object defVal, object resolveVal)
		{
			bool styleSet = styleVal != null && !object.Equals(styleVal, defVal);
			bool controlSet = controlVal != null && !object.Equals(controlVal, defVal);

			switch (order)
			{
				case ResolutionOrder.StyleOnly: return styleSet ? styleVal : resolveVal;
				case ResolutionOrder.ControlOnly: return controlSet ? controlVal : resolveVal;
				case ResolutionOrder.StyleThenControl: return styleSet ? styleVal : controlSet ? controlVal : resolveVal;
				default: return controlSet ? controlVal : styleSet ? styleVal : resolveVal;
			}
		}
	}

	/// <summary>The application style in memory: what a loaded style library would give. Every change drops cached values.</summary>
	public static class AppStyle
	{
		private static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		private static ResolutionOrder resolutionOrder;
		private static ViewStyle viewStyle;
		private static UIElementButtonStyle buttonStyle;

		internal static int Version { get; private set; }

		public static ResolutionOrder ResolutionOrder { get { return resolutionOrder; } set { resolutionOrder = value; Version++; } }
		public static ViewStyle ViewStyle { get { return viewStyle; } set { viewStyle = value; Version++; } }
		public static UIElementButtonStyle ButtonStyle { get { return buttonStyle; } set { buttonStyle = value; Version++; } }

		public static void SetRoleAppearance(string role, RoleState state, AppearanceBase appearance) { Set(role + "/" + (int)state, appearance); }
		public static void SetRoleBorderStyle(string role, UIElementBorderStyle borderStyle) { Set(role + "/BorderStyle", borderStyle); }
		public static void SetRoleButtonStyle(string role, UIElementButtonStyle style) { Set(role + "/ButtonStyle", style); }
		public static void SetProperty(string component, string property, object value) { Set(component + "." + property, value); }

		public static void Reset()
		{
			values.Clear();
			resolutionOrder = ResolutionOrder.Default;
			viewStyle = ViewStyle.Default;
			buttonStyle = UIElementButtonStyle.Default;
			Version++;
		}

		private static void Set(string key, object value)
		{
			values[key] = value;
			Version++;
		}

		internal static object Get(string key)
		{
			object value;
			return values.TryGetValue(key, out value) ? value : null;
		}
	}

	/// <summary>A component's part in the style: its roles, custom properties and cached resolved values.</summary>
	public abstract class ComponentRole
	{
		private readonly Dictionary<int, object> cache = new Dictionary<int, object>();
		private readonly Dictionary<string, UIRole> roles = new Dictionary<string, UIRole>();
		private int cacheVersion = -1;
		private string[] roleNames;
		private UIRoleDefinition[] definitions;
		private AppStyleProperty[] properties;

		protected ComponentRole(string componentName) { this.ComponentName = componentName; }

		public string ComponentName { get; private set; }

		/// <summary>Role names by the index that GetRole takes.</summary>
		protected abstract string[] GetCachedRoleNames();
		protected abstract UIRoleDefinition[] GetRoleDefinitions();
		protected abstract AppStyleProperty[] GetCustomProperties();

		public static ResolutionOrderInfo GetResolutionOrderInfo(ComponentRole componentRole)
		{
			return new ResolutionOrderInfo(componentRole != null ? componentRole.ResolutionOrder : ResolutionOrder.ControlOnly);
		}

		public ResolutionOrder ResolutionOrder
		{
			get { return AppStyle.ResolutionOrder == ResolutionOrder.Default ? ResolutionOrder.ControlThenStyle : AppStyle.ResolutionOrder; }
		}

		public ViewStyle ViewStyle { get { return AppStyle.ViewStyle; } }

		public UIElementButtonStyle ButtonStyle { get { return AppStyle.ButtonStyle; } }

		public UIRole GetRole(int index)
		{
			if (this.roleNames == null)
				this.roleNames = this.GetCachedRoleNames();
			return index >= 0 && index < this.roleNames.Length ? this.GetRole(this.roleNames[index]) : null;
		}

		private UIRole GetRole(string name)
		{
			UIRole role = null;
			if (name == null || this.roles.TryGetValue(name, out role))
				return role;

			if (this.definitions == null)
				this.definitions = this.GetRoleDefinitions();
			UIRoleDefinition definition = Array.Find(this.definitions, d => d.Name == name);

			role = new UIRole(name, definition != null ? this.GetRole(definition.BaseRoleName) : null);
			this.roles[name] = role;
			return role;
		}

		private AppStyleProperty FindProperty(string name)
		{
			if (this.properties == null)
				this.properties = this.GetCustomProperties();
			return Array.Find(this.properties, p => p.Name == name);
		}

		public bool HasProperty(string name) { return this.FindProperty(name) != null; }

		/// <summary>The style's value of a custom property, else its default; null for no such property.</summary>
		public object GetProperty(string name)
		{
			AppStyleProperty property = this.FindProperty(name);
			if (property == null)
				return null;
			return AppStyle.Get(this.ComponentName + "." + name) ?? property.DefaultValue;
		}

		public bool GetCachedProperty(int index, out object value)
		{
			if (this.cacheVersion != AppStyle.Version)
				this.ClearCachedPropertyValues();
			return this.cache.TryGetValue(index, out value);
		}

		public object CachePropertyValue(object styleVal, object controlVal, object defVal, object resolveVal, int index)
		{
			object value = StyleUtilities.CalculateResolvedValue(this.ResolutionOrder, styleVal, controlVal, defVal, resolveVal);
			this.cache[index] = value;
			return value;
		}

		public void ClearCachedPropertyValues()
		{
			this.cache.Clear();
			this.cacheVersion = AppStyle.Version;
		}
	}

	/// <summary>A named role of the style; what it does not set comes from its base role.</summary>
	public class UIRole
	{
		public UIRole(string name, UIRole baseRole)
		{
			this.Name = name;
			this.BaseRole = baseRole;
		}

		public string Name { get; private set; }
		public UIRole BaseRole { get; private set; }

		public UIElementBorderStyle BorderStyle
		{
			get
			{
				object value = AppStyle.Get(this.Name + "/BorderStyle");
				return value != null ? (UIElementBorderStyle)value : this.BaseRole != null ? this.BaseRole.BorderStyle : UIElementBorderStyle.Default;
			}
		}

		public UIElementButtonStyle GetButtonStyle(ComponentRole componentRole)
		{
			object value = AppStyle.Get(this.Name + "/ButtonStyle");
			if (value != null)
				return (UIElementButtonStyle)value;
			return this.BaseRole != null ? this.BaseRole.GetButtonStyle(componentRole) : componentRole != null ? componentRole.ButtonStyle : UIElementButtonStyle.Default;
		}

		/// <summary>The role's own appearance for a state bit, when that bit is Normal or in state.</summary>
		private AppearanceBase GetAppearance(int bit, RoleState state)
		{
			return bit == (int)RoleState.Normal || ((int)state & bit) != 0 ? AppStyle.Get(this.Name + "/" + bit) as AppearanceBase : null;
		}

		/// <summary>Merges the role's appearances for each state in state, the most specific first, then Normal, then the base role's.</summary>
		public void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags flags, RoleState state)
		{
			for (int bit = (int)RoleState.Active; bit >= (int)RoleState.Normal; bit >>= 1)
			{
				AppearanceBase appearance = this.GetAppearance(bit, state);
				if (appearance != null)
					appearance.MergeData(ref appData, ref flags);
			}
			if (this.BaseRole != null)
				this.BaseRole.ResolveAppearance(ref appData, ref flags, state);
		}

		public bool HasAppearance(RoleState state)
		{
			for (int bit = (int)RoleState.Active; bit >= (int)RoleState.Normal; bit >>= 1)
				if (this.GetAppearance(bit, state) != null)
					return true;
			return this.BaseRole != null && this.BaseRole.HasAppearance(state);
		}
	}
}

namespace Infragistics.Win.AppStyling.Definitions
{
	[Flags]
	public enum SupportedRoleProperties { None = 0, BorderStyle = 1, ButtonStyle = 2 }

	[Flags]
	public enum SupportedComponentProperties { None = 0, ResolutionOrder = 4, ViewStyle = 8, ButtonStyle = 16, BorderStyle = 32 }

	/// <summary>Converts a custom property's value to and from style text.</summary>
	public abstract class AppStylePropertyConverter : System.ComponentModel.TypeConverter { }

	/// <summary>Limits the values a custom property takes.</summary>
	public abstract class ValueConstraint { }

	public class AppStyleProperty
	{
		public AppStyleProperty(string name, Type type, AppStylePropertyConverter converter)
		{
			this.Name = name;
			this.Type = type;
			this.Converter = converter;
		}

		public string Name { get; private set; }
		public Type Type { get; private set; }
		public AppStylePropertyConverter Converter { get; private set; }
		public object DefaultValue { get; set; }
		public ValueConstraint Constraint { get; set; }
		public string Description { get; set; }
	}

	public class UIRoleDefinition
	{
		public UIRoleDefinition(string name, string baseRoleName, RoleState states, SupportedRoleProperties supportedProperties)
		{
			this.Name = name;
			this.BaseRoleName = baseRoleName;
			this.States = states;
			this.SupportedProperties = supportedProperties;
		}

		public string Name { get; private set; }
		public string BaseRoleName { get; private set; }
		public RoleState States { get; private set; }
		public SupportedRoleProperties SupportedProperties { get; private set; }
	}
}
