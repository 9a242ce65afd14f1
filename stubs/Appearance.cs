// Stand-in for the maker's Infragistics.Win appearance objects: appearances, their collection and
// holder, and the merged AppearanceData that drawing reads.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	[Flags]
	public enum AppearancePropFlags
	{
		BackColor = 0x1,
		FontBold = 0x8,
		ForeColor = 0x10,
		Image = 0x20,
		FontItalic = 0x200000,
		FontName = 0x400000,
		FontSize = 0x800000,
		FontStrikeout = 0x1000000,
		FontUnderline = 0x2000000,
		FontData = FontBold | FontItalic | FontName | FontSize | FontStrikeout | FontUnderline,
		AllRender = BackColor | ForeColor | Image | FontData
	}

	/// <summary>Appearance values merged from several appearances; the first one merged wins.</summary>
	public struct AppearanceData
	{
		private AppearancePropFlags setFlags;
		private Dictionary<AppearancePropFlags, object> values;

		public Color BackColor { get { return (Color)this.Get(AppearancePropFlags.BackColor, Color.Empty); } }
		public Color ForeColor { get { return (Color)this.Get(AppearancePropFlags.ForeColor, Color.Empty); } }

		/// <summary>An Image, or an index into an ImageList.</summary>
		public object Image { get { return this.Get(AppearancePropFlags.Image, null); } }

		public bool HasFontData { get { return (this.setFlags & AppearancePropFlags.FontData) != 0; } }

		public bool HasPropertyBeenSet(AppearancePropFlags flags) { return (this.setFlags & flags) != 0; }

		internal void Set(AppearancePropFlags flag, object value)
		{
			if (this.values == null)
				this.values = new Dictionary<AppearancePropFlags, object>();
			this.values[flag] = value;
			this.setFlags |= flag;
		}

		internal object Get(AppearancePropFlags flag, object defaultValue)
		{
			object value;
			return this.values != null && this.values.TryGetValue(flag, out value) ? value : defaultValue;
		}

		public Image GetImage(ImageList imageList)
		{
			object image = this.Image;
			if (image is int)
				return imageList != null && (int)image >= 0 && (int)image < imageList.Images.Count ? imageList.Images[(int)image] : null;
			return image as Image;
		}

		/// <summary>Returns a new font: the base font with the font values set here.</summary>
		public Font CreateFont(Font baseFont)
		{
			FontStyle style = baseFont.Style;
			style = Apply(style, FontStyle.Bold, this.Get(AppearancePropFlags.FontBold, DefaultableBoolean.Default));
			style = Apply(style, FontStyle.Italic, this.Get(AppearancePropFlags.FontItalic, DefaultableBoolean.Default));
			style = Apply(style, FontStyle.Underline, this.Get(AppearancePropFlags.FontUnderline, DefaultableBoolean.Default));
			style = Apply(style, FontStyle.Strikeout, this.Get(AppearancePropFlags.FontStrikeout, DefaultableBoolean.Default));
			return new Font((string)this.Get(AppearancePropFlags.FontName, baseFont.Name), (float)this.Get(AppearancePropFlags.FontSize, baseFont.SizeInPoints), style);
		}

		private static FontStyle Apply(FontStyle style, FontStyle bit, object value)
		{
			switch ((DefaultableBoolean)value)
			{
				case DefaultableBoolean.True: return style | bit;
				case DefaultableBoolean.False: return style & ~bit;
				default: return style;
			}
		}
	}

	/// <summary>A set of appearance values; unset values leave room for other appearances.</summary>
	public abstract class AppearanceBase : SubObjectBase
	{
		private readonly Dictionary<AppearancePropFlags, object> values = new Dictionary<AppearancePropFlags, object>();

		public Color BackColor { get { return (Color)this.Get(AppearancePropFlags.BackColor, Color.Empty); } set { this.Set(AppearancePropFlags.BackColor, value, Color.Empty); } }
		public Color ForeColor { get { return (Color)this.Get(AppearancePropFlags.ForeColor, Color.Empty); } set { this.Set(AppearancePropFlags.ForeColor, value, Color.Empty); } }
		public object Image { get { return this.Get(AppearancePropFlags.Image, null); } set { this.Set(AppearancePropFlags.Image, value, null); } }
		public string FontName { get { return (string)this.Get(AppearancePropFlags.FontName, null); } set { this.Set(AppearancePropFlags.FontName, value, null); } }
		public float FontSize { get { return (float)this.Get(AppearancePropFlags.FontSize, 0f); } set { this.Set(AppearancePropFlags.FontSize, value, 0f); } }
		public DefaultableBoolean FontBold { get { return this.GetBool(AppearancePropFlags.FontBold); } set { this.Set(AppearancePropFlags.FontBold, value, DefaultableBoolean.Default); } }
		public DefaultableBoolean FontItalic { get { return this.GetBool(AppearancePropFlags.FontItalic); } set { this.Set(AppearancePropFlags.FontItalic, value, DefaultableBoolean.Default); } }
		public DefaultableBoolean FontUnderline { get { return this.GetBool(AppearancePropFlags.FontUnderline); } set { this.Set(AppearancePropFlags.FontUnderline, value, DefaultableBoolean.Default); } }
		public DefaultableBoolean FontStrikeout { get { return this.GetBool(AppearancePropFlags.FontStrikeout); } set { this.Set(AppearancePropFlags.FontStrikeout, value, DefaultableBoolean.Default); } }

		private DefaultableBoolean GetBool(AppearancePropFlags flag) { return (DefaultableBoolean)this.Get(flag, DefaultableBoolean.Default); }

		private object Get(AppearancePropFlags flag, object defaultValue)
		{
			object value;
			return this.values.TryGetValue(flag, out value) ? value : defaultValue;
		}

		private void Set(AppearancePropFlags flag, object value, object defaultValue)
		{
			if (object.Equals(value, this.Get(flag, defaultValue)))
				return;
			if (object.Equals(value, defaultValue))
				this.values.Remove(flag);
			else
				this.values[flag] = value;
			this.NotifyPropChange(flag);
		}

		/// <summary>Copies the values that are set here and still wanted (in flags) into appData, and takes them out of flags.</summary>
		public void MergeData(ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			foreach (KeyValuePair<AppearancePropFlags, object> pair in this.values)
			{
				if ((flags & pair.Key) != 0)
				{
					appData.Set(pair.Key, pair.Value);
					flags &= ~pair.Key;
				}
			}
		}

		public bool ShouldSerialize() { return this.values.Count > 0; }

		public void Reset()
		{
			if (this.values.Count > 0)
			{
				this.values.Clear();
				this.NotifyPropChange(AppearancePropFlags.AllRender);
			}
		}
	}

	public class Appearance : AppearanceBase
	{
		public Appearance() { }
		public Appearance(string key) { this.Key = key; }
		public string Key { get; private set; }
	}

	public class AppearancesCollection : KeyedCollection<string, Appearance>
	{
		public Appearance Add(string key)
		{
			Appearance appearance = new Appearance(key);
			this.Add(appearance);
			return appearance;
		}

		protected override string GetKeyForItem(Appearance item) { return item.Key; }
	}

	/// <summary>Holds an owner's appearance: its own (made on first get) or one of the owner's collection.</summary>
	public class AppearanceHolder : SubObjectBase
	{
		private AppearanceBase appearance;

		public AppearancesCollection Collection { get; set; }

		public bool HasAppearance { get { return this.appearance != null; } }

		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearance == null)
					this.Appearance = new Appearance();
				return this.appearance;
			}
			set
			{
				if (this.appearance == value)
					return;
				if (this.appearance != null)
					this.appearance.SubObjectPropChanged -= this.OnAppearanceChanged;
				this.appearance = value;
				if (value != null)
					value.SubObjectPropChanged += this.OnAppearanceChanged;
			}
		}

		private void OnAppearanceChanged(PropChangeInfo propChange) { this.NotifyPropChange(propChange.PropId, propChange); }

		/// <summary>True when the appearance is one of the collection's or has values of its own.</summary>
		public bool ShouldSerialize()
		{
			Appearance app = this.appearance as Appearance;
			return this.appearance != null && (this.appearance.ShouldSerialize() || (app != null && this.Collection != null && this.Collection.Contains(app)));
		}

		public void Reset() { this.Appearance = null; }
	}
}
