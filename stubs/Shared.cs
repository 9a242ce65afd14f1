// Stand-in for the maker's Infragistics.Shared library: resource lookup and localized attributes.
// The text itself is each assembly's own embedded "*.strings.resources".
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Infragistics.Shared
{
	public static class SR
	{
		private static readonly Dictionary<Assembly, ResourceManager[]> managers = new Dictionary<Assembly, ResourceManager[]>();

		public static string GetString(string name) { return GetString(null, name); }

		public static string GetString(CultureInfo culture, string name)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				foreach (ResourceManager manager in GetManagers(assembly))
				{
					string text = manager.GetString(name, culture);
					if (text != null)
						return text;
				}
			}
			return name;
		}

		private static ResourceManager[] GetManagers(Assembly assembly)
		{
			lock (managers)
			{
				ResourceManager[] found;
				if (!managers.TryGetValue(assembly, out found))
				{
					List<ResourceManager> list = new List<ResourceManager>();
					if (!(assembly is System.Reflection.Emit.AssemblyBuilder))
						foreach (string res in assembly.GetManifestResourceNames())
							if (res.EndsWith(".strings.resources", StringComparison.Ordinal))
								list.Add(new ResourceManager(res.Substring(0, res.Length - ".resources".Length), assembly));
					managers[assembly] = found = list.ToArray();
				}
				return found;
			}
		}
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		public LocalizedDescriptionAttribute(string key) : base(key) { }
		public override string Description { get { return SR.GetString(this.DescriptionValue); } }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute(string key) : base(key) { }
		protected override string GetLocalizedString(string value) { return SR.GetString(value); }
	}
}
