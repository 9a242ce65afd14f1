// Stand-in for the maker's Infragistics.Win library: defaultable values, sub-object change
// notification, margins, the control base class and the root UI element base.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	public enum DefaultableBoolean { Default, True, False }

	public enum UIElementButtonStyle { Default, Flat, Button3D, Borderless }

	public enum UIElementBorderStyle { Default, None, Solid, Inset, Raised }

	public interface IImageListProvider
	{
		ImageList ImageList { get; }
	}

	/// <summary>An integer that can be left at its default ("" in designer text).</summary>
	[TypeConverter(typeof(DefaultableIntegerConverter))]
	public struct DefaultableInteger
	{
		private readonly int value;
		private readonly bool isSet;

		public DefaultableInteger(int value) { this.value = value; this.isSet = true; }

		public static readonly DefaultableInteger Default = new DefaultableInteger();

		public bool IsDefault { get { return !this.isSet; } }

		public static implicit operator DefaultableInteger(int value) { return new DefaultableInteger(value); }
		public static explicit operator int(DefaultableInteger value) { return value.value; }
		public static bool operator ==(DefaultableInteger a, DefaultableInteger b) { return a.isSet == b.isSet && a.value == b.value; }
		public static bool operator !=(DefaultableInteger a, DefaultableInteger b) { return !(a == b); }
		public override bool Equals(object obj) { return obj is DefaultableInteger && this == (DefaultableInteger)obj; }
		public override int GetHashCode() { return this.isSet ? this.value : int.MinValue; }
		public override string ToString() { return this.isSet ? this.value.ToString(CultureInfo.CurrentCulture) : string.Empty; }
	}

	public class DefaultableIntegerConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string text = value as string;
			if (text == null)
				return base.ConvertFrom(context, culture, value);
			text = text.Trim();
			return text.Length == 0 ? DefaultableInteger.Default : new DefaultableInteger(int.Parse(text, culture ?? CultureInfo.CurrentCulture));
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is DefaultableInteger)
				return ((DefaultableInteger)value).IsDefault ? string.Empty : ((int)(DefaultableInteger)value).ToString(culture ?? CultureInfo.CurrentCulture);
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>Describes a property change: its source, its id and the change that caused it.</summary>
	public class PropChangeInfo : EventArgs
	{
		public PropChangeInfo(object source, object propId, PropChangeInfo trigger)
		{
			this.Source = source;
			this.PropId = propId;
			this.Trigger = trigger;
		}

		public object Source { get; private set; }
		public object PropId { get; private set; }
		public PropChangeInfo Trigger { get; private set; }
	}

	public delegate void PropChangeEventHandler(PropChangeInfo propChange);

	/// <summary>Base of objects that report their changes to an owner.</summary>
	public abstract class SubObjectBase
	{
		public event PropChangeEventHandler SubObjectPropChanged;

		protected void NotifyPropChange(object propId, PropChangeInfo trigger = null)
		{
			if (this.SubObjectPropChanged != null)
				this.SubObjectPropChanged(new PropChangeInfo(this, propId, trigger));
		}
	}

	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Margins : SubObjectBase
	{
		private readonly int[] defaults;
		private readonly int[] values;
		private readonly bool persistDefaults;

		/// <summary>The given sides are the defaults; with persistDefaults they are serialized even when unchanged.</summary>
		public Margins(int left, int top, int right, int bottom, bool persistDefaults)
		{
			this.defaults = new int[] { left, top, right, bottom };
			this.values = (int[])this.defaults.Clone();
			this.persistDefaults = persistDefaults;
		}

		public int Left { get { return this.values[0]; } set { this.Set(0, value, "Left"); } }
		public int Top { get { return this.values[1]; } set { this.Set(1, value, "Top"); } }
		public int Right { get { return this.values[2]; } set { this.Set(2, value, "Right"); } }
		public int Bottom { get { return this.values[3]; } set { this.Set(3, value, "Bottom"); } }

		private void Set(int side, int value, string name)
		{
			if (this.values[side] != value)
			{
				this.values[side] = value;
				this.NotifyPropChange(name);
			}
		}

		public bool ShouldSerialize()
		{
			for (int i = 0; i < 4; i++)
				if (this.values[i] != this.defaults[i])
					return true;
			return this.persistDefaults;
		}

		public void Reset()
		{
			for (int i = 0; i < 4; i++)
				this.Set(i, this.defaults[i], null);
		}
	}

	/// <summary>Base of the maker's controls: owns the control's app-styling role.</summary>
	public abstract class UltraControlBase : Control
	{
		private ComponentRole componentRole;

		public ComponentRole ComponentRole
		{
			get
			{
				if (this.componentRole == null)
					this.componentRole = this.CreateComponentRole();
				return this.componentRole;
			}
		}

		protected abstract ComponentRole CreateComponentRole();
	}

	/// <summary>Root UI element of a control: positions its parts for the client area and draws them.</summary>
	public abstract class ControlUIElementBase
	{
		private bool dirty = true;
		private Rectangle rect;

		protected ControlUIElementBase(Control control) { this.Control = control; }

		public Control Control { get; private set; }

		public Rectangle Rect { get { return this.rect; } }

		public void DirtyChildElements() { this.dirty = true; }

		public void VerifyChildElements()
		{
			Rectangle clientRect = this.Control.ClientRectangle;
			if (this.dirty || clientRect != this.rect)
			{
				this.rect = clientRect;
				this.dirty = false;
				this.PositionChildElements();
			}
		}

		public void Draw(Graphics graphics)
		{
			this.VerifyChildElements();
			this.DrawElement(graphics);
		}

		protected abstract void PositionChildElements();

		protected abstract void DrawElement(Graphics graphics);
	}
}
