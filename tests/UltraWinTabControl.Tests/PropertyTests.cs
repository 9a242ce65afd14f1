/*
 * Checks the control's property plumbing: change notifications with their ids and trigger chains,
 * argument checks in setters, and how the designer's PropertyDescriptor sees values when
 * serializing and resetting them. Category and description texts come from resources.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabs;
using Xunit;
using static UltraWinTabControl.Tests.Helpers;

namespace UltraWinTabControl.Tests
{
	public class PropertyTests
	{
		[Fact]
		public void ChangesNotifyWithTheirIdAndRelayout()
		{
			using (UltraTabControl control = NewControl<UltraTabControl>(2))
			{
				List<PropChangeInfo> changes = new List<PropChangeInfo>();
				// The method group adds each PropChangeInfo to the list in the order the changes
				// are raised.
				control.PropertyChanged += changes.Add;
				int width = control.TabManager.GetTabRect(control.Tabs[0]).Width;

				control.TabPadding = new Size(20, 3);
				Assert.Equal(UltraTabControlPropertyId.TabPadding, changes[0].PropId);
				// The +28 shows that the default horizontal padding is 6: going to 20 adds 14 on
				// each side.
				Assert.Equal(width + 28, control.TabManager.GetTabRect(control.Tabs[0]).Width);

				control.Tabs[0].Text = "Longer text";
				// A tab's text change reaches the control wrapped twice: Tabs, triggered by Tab,
				// which is triggered by Text.
				PropChangeInfo change = changes[1];
				Assert.Equal(UltraTabControlPropertyId.Tabs, change.PropId);
				Assert.Equal(UltraTabControlPropertyId.Tab, change.Trigger.PropId);
				Assert.Equal(UltraTabControlPropertyId.Text, change.Trigger.Trigger.PropId);
				Assert.True(control.TabManager.GetTabRect(control.Tabs[0]).Width > width + 28);

				control.TabPageMargins.Top = 5;
				control.TabHeaderAreaAppearance.BackColor = Color.Red;
				// Sub-objects such as the margins and the appearances pass their changes up under
				// their own ids.
				Assert.Equal(UltraTabControlPropertyId.TabPageMargins, changes[2].PropId);
				Assert.Equal(UltraTabControlPropertyId.TabHeaderAreaAppearance, changes[3].PropId);
			}
		}

		[Fact]
		public void SettersRejectBadValues()
		{
			using (UltraTabControl control = new UltraTabControl())
			{
				InvalidEnumArgumentException error = Assert.Throws<InvalidEnumArgumentException>(() => control.ShowPartialTabs = (DefaultableBoolean)99);
				// The exception's ParamName is the resource text, not the property name.
				Assert.Equal(SR.GetString("LE_V2_Exception_8"), error.ParamName);
				Assert.Throws<InvalidEnumArgumentException>(() => control.ShowTabListButton = (DefaultableBoolean)99);
				Assert.Throws<ArgumentException>(() => control.TabOrientation = (TabOrientation)99);
				Assert.Throws<ArgumentOutOfRangeException>(() => control.SpaceAfterTabs = -1);
				Assert.Throws<ArgumentOutOfRangeException>(() => control.SpaceBeforeTabs = -1);
				Assert.Throws<ArgumentOutOfRangeException>(() => control.TabsPerRow = 0);
			}
		}

		[Theory]
		[InlineData("SpaceAfterTabs", 4)]
		[InlineData("TabsPerRow", 5)]
		[InlineData("ShowToolTips", false)]
		[InlineData("ShowPartialTabs", DefaultableBoolean.False)]
		[InlineData("ViewStyle", ViewStyle.Office2003)]
		public void PropertyGridSerializesAndResetsAValue(string name, object value)
		{
			using (UltraTabControl control = new UltraTabControl())
			{
				PropertyDescriptor property = TypeDescriptor.GetProperties(control)[name];
				object initial = property.GetValue(control);
				Assert.False(property.ShouldSerializeValue(control));

				// InlineData cannot hold a DefaultableInteger, so for such properties the boxed
				// int is unboxed and converted.
				property.SetValue(control, property.PropertyType == typeof(DefaultableInteger) ? (DefaultableInteger)(int)value : value);
				Assert.True(property.ShouldSerializeValue(control));
				Assert.True(property.CanResetValue(control));

				// Reset has to restore the first value and also stop serialization.
				property.ResetValue(control);
				Assert.False(property.ShouldSerializeValue(control));
				Assert.Equal(initial, property.GetValue(control));
			}
		}

		[Fact]
		public void PropertyGridResetsAnAppearanceAndMargins()
		{
			using (UltraTabControl control = new UltraTabControl())
			{
				PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(control);
				control.SelectedTabAppearance.ForeColor = Color.Blue;
				control.TabPageMargins.Left = 8;
				Assert.True(properties["SelectedTabAppearance"].ShouldSerializeValue(control));
				Assert.True(properties["TabPageMargins"].ShouldSerializeValue(control));

				// Resetting an appearance drops it altogether; resetting the margins returns Left
				// to its default of -1.
				properties["SelectedTabAppearance"].ResetValue(control);
				properties["TabPageMargins"].ResetValue(control);
				Assert.False(control.HasSelectedTabAppearance);
				Assert.False(properties["SelectedTabAppearance"].ShouldSerializeValue(control));
				Assert.Equal(-1, control.TabPageMargins.Left);
				Assert.False(properties["TabPageMargins"].ShouldSerializeValue(control));
			}
		}

		[Fact]
		public void CategoryAndDescriptionReadTheResourceText()
		{
			// The attributes resolve through the resource text, which gives these exact strings.
			PropertyDescriptor property = TypeDescriptor.GetProperties(typeof(UltraTabControl))["TabsPerRow"];
			Assert.Equal("Appearance", property.Category);
			Assert.Equal("The number of tabs that share the row.", property.Description);
		}
	}
}
