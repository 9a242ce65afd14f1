using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Globalization;
using System.Reflection;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabControl
{
	#region UltraTabControlBase

	/// <summary>
	/// UltraTabControlBase class.
	/// </summary>
	public abstract partial class UltraTabControlBase : UltraControlBase, IImageListProvider, System.ComponentModel.ISupportInitialize
	{
		#region ShouldSerializeSelectedTabAppearance
		/// <summary>
		/// Returns true if the appearance extents property needs to be persisted
		/// </summary>
		protected bool ShouldSerializeSelectedTabAppearance()
		{
			return this.HasSelectedTabAppearance && this.selectedTabAppearanceHolder.ShouldSerialize();
		}
		#endregion // ShouldSerializeSelectedTabAppearance

		#region ResetSelectedTabAppearance
		/// <summary>
		/// Resets the appearance to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSelectedTabAppearance()
		{
			if (this.HasSelectedTabAppearance)
			{
				this.selectedTabAppearanceHolder.Reset();
				this.NotifyPropChange(UltraTabControlPropertyId.SelectedTabAppearance);
			}
		}
		#endregion // ResetSelectedTabAppearance

		#region SharedControls

		/// <summary>
		/// Returns a collection of shared controls (Read-only).
		/// </summary>
		/// <remarks>
		/// <p class="body">Controls contained in this collection are shared amongst the tabs that show shared controls.
		/// Shared controls are layed out in the tab page of these tabs.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(false)]
		public SharedControlsCollection SharedControls
		{
			get
			{
				if (this.sharedControls == null)
				{
					this.sharedControls = new SharedControlsCollection(this, null);
					this.sharedControls.SubObjectPropChanged += SubObjectPropChangeHandler;
				}
				return this.sharedControls;
			}
		}
		#endregion // SharedControls

		#region ShouldSerializeSharedControls

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeSharedControls()
		{
			if (this.sharedControls != null && 
				this.sharedControls.Count > 0)
				return true;

			return false;
		}
		#endregion // ShouldSerializeSharedControls

		#region SharedControlsPage

		/// <summary>
		/// Returns the page associated with shared controls. This tab page is created on first access and added to the collection of controls for this control.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note</b> The shared control page cannot be replaced by assignment if one already exists.</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public UltraTabSharedControlsPage SharedControlsPage
		{
			get 
			{
				if (this.sharedControlsPage == null)
				{
					sharedControlsPage = this.CreateTabPage(null) as UltraTabSharedControlsPage;

					if( null != sharedControlsPage )
					{
						try
						{
							this.Controls.Add( this.sharedControlsPage );
						}
						catch (InvalidOperationException) {}
					}
				}

				return this.sharedControlsPage;
			}
			set 
			{
				if(value != this.sharedControlsPage)
				{
					//the shared contrls tab page isn't alowed to be replaced by assigment
					if(this.sharedControlsPage != null)
						throw new InvalidOperationException(SR.GetString("LE_V2_Exception_6"));

					this.sharedControlsPage = value;

					this.sharedControlsPage.InitializeTabControl( this );

					if (!this.Initializing)
					{
						this.ResizeTabPage( this.sharedControlsPage, this.TabPageRect );
					}

					if( null != this.sharedControlsPage )
						this.sharedControlsPage.InitializeTabControl( this );
				}
			}
		}
		#endregion // SharedControlsPage

		#region ShowButtonSeparators
		/// <summary>
		/// Determines whether button separators are drawn between tabs when <see cref="ShowTabListButton"/> or <see cref="ShowPartialTabs"/> are enabled.
		/// </summary>
		/// <remarks>
		/// <para class="body">Button separators are lines that appear next at the edges of the tabs when <see cref="ShowTabListButton"/> or <see cref="ShowPartialTabs"/> are enabled</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraTabControlBase_P_ShowButtonSeparators")]
		[LocalizedCategory("LC_Behavior")]
		public bool ShowButtonSeparators
		{
			get
			{
				return this.showButtonSeparators;
			}
			set
			{
				if ( value != this.showButtonSeparators )
				{
					this.showButtonSeparators = value;
					this.NotifyPropChange( UltraTabControlPropertyId.ShowButtonSeparators );
				}
			}
		}
		#endregion // ShowButtonSeparators

		#region ShouldSerializeShowButtonSeparators
		/// <summary>
		/// Determines if the <see cref="ShowButtonSeparators"/> property needs to be serialized
		/// </summary>
		/// <returns>The value of <see cref="ShowButtonSeparators"/>.</returns>
		protected bool ShouldSerializeShowButtonSeparators()
		{
			return this.showButtonSeparators;
		}
		#endregion // ShouldSerializeShowButtonSeparators

		#region ResetShowButtonSeparators
		/// <summary>
		/// Resets the ShowButtonSeparators property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetShowButtonSeparators()
		{
			this.ShowButtonSeparators = false;
		}
		#endregion // ResetShowButtonSeparators

		#region ShowPartialTabs
		/// <summary>
		/// Determines whether partial tabs should be shown for the rightmost tab when <see cref="TabOrientation"/> is vertical or the bottom most tab when <see cref="TabOrientation"/> is horizontal.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>ShowPartialTabs</b> property controls whether tabs are partially clipped to indicate there are more tabs that can be scrolled into view. This property
		/// can also be used in conjunction with <see cref="ShowTabListButton"/> property to display the partial tabs.</p>
		/// </remarks> 
		/// <seealso cref="ShowTabListButton"/>
		/// <seealso cref="ShowButtonSeparators"/>
		/// <seealso cref="TabOrientation"/>
		[LocalizedDescription("LD_UltraTabControlBase_P_ShowPartialTabs")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean ShowPartialTabs
		{
			get
			{
				return this.showPartialTabs;
			}
			set
			{
				if (this.showPartialTabs == value)
					return;

				if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
					throw new InvalidEnumArgumentException(SR.GetString((CultureInfo)null, "LE_V2_Exception_8"), (int)value, typeof(DefaultableBoolean));

				this.showPartialTabs = value;
				this.NotifyPropChange(UltraTabControlPropertyId.ShowPartialTabs);
			}
		}

		#region ShouldSerializeShowPartialTabs
		/// <summary>
		/// Returns true if the ShowPartialTabs property needs to be persisted
		/// </summary>
		protected bool ShouldSerializeShowPartialTabs()
		{
			return (this.ShowPartialTabs != DefaultableBoolean.Default);
		}
		#endregion //ShouldSerializeShowPartialTabs

		#region ResetShowPartialTabs
		/// <summary>
		/// Resets the ShowPartialTabs property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetShowPartialTabs()
		{
			this.ShowPartialTabs = DefaultableBoolean.Default;
		}
		#endregion // ResetShowPartialTabs

		#region ShowPartialTabsResolved

		/// <summary>
		/// Returns the resolved <see cref="ShowPartialTabs"/> based on a combination of the control's style and the value of the <see cref="ShowPartialTabs"/> property. (Read-only) 
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowPartialTabsResolved
		{
			get
			{
				object val;

				if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.ShowPartialTabs, out val))
					val = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.ShowPartialTabs, this.ShowPartialTabs, DefaultableBoolean.Default, DefaultableBoolean.Default);

				DefaultableBoolean result = (DefaultableBoolean)val;

				if (DefaultableBoolean.Default != result)
					return DefaultableBoolean.True == result;

				return ViewStyle.VisualStudio2005 != this.ViewStyleResolved;
			}
		}

		#endregion // ShowPartialTabsResolved

		#endregion // ShowPartialTabs

		#region ShowTabListButton

		/// <summary>
		/// Determines whether a tab list button is displayed at the end of the tabs area which can be clicked to display a popup window with a list of the tabs. (default: Default).
		/// </summary>
		/// <remarks>
		/// <p class="body">When the <see cref="TabOrientation"/> is set to <b>TabOrientation.LeftTop</b> or <b>TabOrientation.RightTop</b>, the button is displayed at the bottom of the tab area. When <b>TabOrientation</b> is set to any other
		/// setting, the button is displayed at the end of the tab area.</p>
		/// <p class="body">The tabs area scrolls when the space required to paint the tabs exceeds the size of the tab area region. You can use the <see cref="ShowTabListButton"/> property together with the <see cref="ShowPartialTabs"/> property to
		/// paint an indicator showing the user there are more tabs off screen if desired.</p>
		/// </remarks> 
		[LocalizedDescription("LD_UltraTabControlBase_P_ShowTabListButton")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean ShowTabListButton
		{
			get
			{
				return this.showTabListButton;
			}
			set
			{
				if (this.showTabListButton == value)
					return;

				if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
					throw new InvalidEnumArgumentException(SR.GetString((CultureInfo)null, "LE_V2_Exception_8"), (int)value, typeof(DefaultableBoolean));

				this.showTabListButton = value;
				this.NotifyPropChange(UltraTabControlPropertyId.ShowTabListButton);
			}
		}

		#region ShouldSerializeShowTabListButton
		/// <summary>
		/// Returns true if the ShowTabListButton property needs to be persisted
		/// </summary>
		protected bool ShouldSerializeShowTabListButton()
		{
			return (this.ShowTabListButton != DefaultableBoolean.Default);
		}
		#endregion //ShouldSerializeShowTabListButton

		#region ResetShowTabListButton
		/// <summary>
		/// Resets the ShowTabListButton property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetShowTabListButton()
		{
			this.ShowTabListButton = DefaultableBoolean.Default;
		}
		#endregion // ResetShowTabListButton

		#region ShowTabListButtonResolved

		/// <summary>
		/// Returns the resolved value of the <see cref="ShowTabListButton"/>. (Read-only)
		/// </summary>
		/// <remarks>
		/// <b>ShowTabListButtonResolved</b> is based on a combination of the control's style and the value of the <see cref="ShowTabListButton"/> property. If <see cref="ShowTabListButton"/>
		/// is not Default, its value is used. Otherwise the button is shown only when the resolved <see cref="ViewStyle"/> is <b>VisualStudio2005</b>.
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool ShowTabListButtonResolved
		{
			get
			{
				if (this.ShouldSerializeShowTabListButton())
					return this.ShowTabListButton == DefaultableBoolean.True;

				return ViewStyle.VisualStudio2005 == this.ViewStyleResolved;
			}
		}

		#endregion // ShowTabListButtonResolved

		#endregion // ShowTabListButton

		#region ShowToolTips

		/// <summary>
		/// Determines whether tool tips are shown for tabs. (default: True)
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_ShowToolTips")]
		[LocalizedCategory("LC_Behavior")]
		public bool ShowToolTips
		{
			get
			{
				return this.showToolTips;
			}
			set
			{
				if ( value != this.showToolTips )
				{
					this.showToolTips = value;
					this.NotifyPropChange( UltraTabControlPropertyId.ShowToolTips );
				}
			}
		}

		#region ShouldSerializeShowToolTips
		/// <summary>
		/// Returns true if the ShowToolTips property needs to be persisted
		/// </summary>
		protected bool ShouldSerializeShowToolTips()
		{
			return this.showToolTips == false;
		}
		#endregion //ShouldSerializeShowToolTips

		#region ResetShowToolTips
		/// <summary>
		/// Resets the ShowToolTips property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetShowToolTips()
		{
			this.ShowToolTips = true;
		}
		#endregion // ResetShowToolTips

		#endregion  // ShowToolTips

		#region SpaceAfterTabs
		/// <summary>
		/// Gets or sets the amount of space (in pixels) appearing after the tabs.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is placed beyond the last tab. When <see cref="TabLayoutStyle"/> is <b>Single Row</b> and <see cref="ShowTabListButton"/> is <b>True</b>
		/// the <see cref="SpaceAfterTabs"/> space will be before the button.</p> 
		/// </remarks> 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTabControlBase_P_SpaceAfterTabs")]
		[DefaultValue(typeof(DefaultableInteger), "")]
		public DefaultableInteger SpaceAfterTabs
		{
			get
			{
				return this.spaceAfterTabs;
			}
			set
			{
				if ( this.SpaceAfterTabs != value )
				{
					if ( (int)value < 0 )
					{
						throw new ArgumentOutOfRangeException();
					}
					else
					{
						this.spaceAfterTabs = value;
						this.NotifyPropChange( UltraTabControlPropertyId.SpaceAfterTabs );
					}
				}
			}
		}
		#endregion // SpaceAfterTabs

		#region SpaceBeforeTabs
		/// <summary>
		/// Gets or sets the amount of space (in pixels) appearing before the tabs, but after any scroll buttons.
		/// </summary>
		/// <remarks>
		/// <p class="body">If <see cref="TabOrientation"/> is <b>VerticalRight</b> the <i>space before tabs</i> is
		/// the space beneath after the tabs.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTabControlBase_P_SpaceBeforeTabs")]
		[DefaultValue(typeof(DefaultableInteger), "")]
		public DefaultableInteger SpaceBeforeTabs
		{
			get
			{
				return this.spaceBeforeTabs;
			}
			set
			{
				if ( this.SpaceBeforeTabs != value )
				{
					if ( (int)value < 0 )
					{
						throw new ArgumentOutOfRangeException();
					}
					else
					{
						this.spaceBeforeTabs = value;
						this.NotifyPropChange( UltraTabControlPropertyId.SpaceBeforeTabs );
					}
				}
			}
		}
		#endregion // SpaceBeforeTabs

		#region Style
		/// <summary>
		/// Gets or sets the style property which affects the manner in which in-area scroll buttons are displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_Style")]
		[LocalizedCategory("LC_Behavior")]
		public UltraTabControlStyle Style
		{
			get
			{
				return this.style;
			}
			set
			{
				if ( value != this.style )
				{
					if ( !Enum.IsDefined( typeof( UltraTabControlStyle ), value  ) )
						throw new ArgumentException();

					this.style = value;

					this.NotifyPropChange( UltraTabControlPropertyId.Style );
				}
			}
		}

		#region ShouldSerializeStyle

		/// <summary>
		/// Returns true if the <see cref="Style"/> property needs to be persisted.
		/// </summary>
		protected bool ShouldSerializeStyle()
		{
			return this.style != UltraTabControlStyle.Default;
		}
		#endregion // ShouldSerializeStyle

		#region ResetStyle
		/// <summary>
		/// Resets the <see cref="Style"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetStyle()
		{
			this.Style = UltraTabControlStyle.Default;
		}
		#endregion ResetStyle

		#region StyleResolved

		/// <summary>
		/// Returns the resolved <see cref="Style"/> (read-only) 
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraTabControlStyle StyleResolved
		{
			get
			{
				object val;

				if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.Style, out val))
					val = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.Style, this.Style, UltraTabControlStyle.Default, this.DefaultStyleForCurrentViewStyle);

				return (UltraTabControlStyle)val;
			}
		}

		#endregion // StyleResolved

		#endregion // Style

		#region TabButtonStyle

		/// <summary>
		/// This property allows Button Style UIElements to be applied to tabs. (default: Default)
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_TabButtonStyle")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementButtonStyle TabButtonStyle
		{
			get { return this.tabButtonStyle; }
			set 
			{
				if ( value != this.tabButtonStyle )
				{
					if ( !Enum.IsDefined( typeof( UIElementButtonStyle ), value  ) )
						throw new ArgumentException();

					this.tabButtonStyle = value;
					this.NotifyPropChange( UltraTabControlPropertyId.TabButtonStyle );
				}
			}
		}

		#region ShouldSerializeTabButtonStyle
		/// <summary>
		/// Returns true if the TabButtonStyle property needs to be persisted
		/// </summary>
		protected bool ShouldSerializeTabButtonStyle()
		{
			return this.tabButtonStyle != UIElementButtonStyle.Default;
		}
		#endregion //ShouldSerializeTabButtonStyle

		#region ResetTabButtonStyle
		/// <summary>
		/// Resets the TabButtonStyle property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTabButtonStyle()
		{
			this.TabButtonStyle = UIElementButtonStyle.Default;
		}
		#endregion // ResetTabButtonStyle

		#endregion // TabButtonStyle

		#region TabHeaderAreaAppearance

		/// <summary>
		/// Returns or sets an <see cref="AppearanceBase"/> object used for rendering the area occupied by the tab control.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_TabHeaderAreaAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase TabHeaderAreaAppearance
		{
			get 
			{
				if ( this.tabHeaderAreaAppearanceHolder == null )
				{
					this.tabHeaderAreaAppearanceHolder = new AppearanceHolder();

					this.tabHeaderAreaAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
				}
				this.tabHeaderAreaAppearanceHolder.Collection = this.Appearances;
				return tabHeaderAreaAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.tabHeaderAreaAppearanceHolder == null	||
					 !this.tabHeaderAreaAppearanceHolder.HasAppearance ||
					 value != this.tabHeaderAreaAppearanceHolder.Appearance		)
				{
					if ( this.tabHeaderAreaAppearanceHolder == null )
					{
						this.tabHeaderAreaAppearanceHolder = new AppearanceHolder();
						this.tabHeaderAreaAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
					}
					this.tabHeaderAreaAppearanceHolder.Collection = this.Appearances;
					this.tabHeaderAreaAppearanceHolder.Appearance = value;
					this.NotifyPropChange( UltraTabControlPropertyId.TabHeaderAreaAppearance );

				}
			}
		}

		/// <summary>
		/// Returns a boolean value indicating whether this TabHeaderAreaAppearance is currently set. (Read Only)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasTabHeaderAreaAppearance
		{
			get
			{
				return this.tabHeaderAreaAppearanceHolder != null && this.tabHeaderAreaAppearanceHolder.HasAppearance;
			}
		}
		#region ShouldSerializeTabHeaderAreaAppearance
		/// <summary>
		/// Returns true if the appearance extents property needs to be persisted
		/// </summary>
		protected bool ShouldSerializeTabHeaderAreaAppearance()
		{
			return this.HasTabHeaderAreaAppearance && this.tabHeaderAreaAppearanceHolder.ShouldSerialize();
		}
		#endregion // ShouldSerializeTabHeaderAreaAppearance

		#region ResetTabHeaderAreaAppearance
		/// <summary>
		/// Resets the appearance to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTabHeaderAreaAppearance()
		{
			if ( this.HasTabHeaderAreaAppearance )
			{
				this.tabHeaderAreaAppearanceHolder.Reset();
				this.NotifyPropChange( UltraTabControlPropertyId.TabHeaderAreaAppearance );
			}
		}
		#endregion // ResetTabHeaderAreaAppearance
		
		#endregion // TabHeaderAreaAppearance

		#region TabLayoutStyle

		/// <summary>
		/// Gets or sets the type of layout used to arrange tabs.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTabControlBase_P_TabLayoutStyle")]
		public TabLayoutStyle TabLayoutStyle
		{
			get
			{
				return this.tabLayoutStyle;
			}
			set
			{
				if ( value != this.tabLayoutStyle )
				{
					if ( !Enum.IsDefined( typeof( TabLayoutStyle ), value  ) )
						throw new ArgumentException();

					this.tabLayoutStyle = value;
					this.NotifyPropChange( UltraTabControlPropertyId.TabLayoutStyle  );
				}
			}
		}

		#region ShouldSerializeTabLayoutStyle
		/// <summary>
		/// Returns true if the TabLayoutStyle property needs to be persisted
		/// </summary>
		protected bool ShouldSerializeTabLayoutStyle()
		{
			return this.tabLayoutStyle != default(TabLayoutStyle);
		}
		#endregion //ShouldSerializeTabLayoutStyle

		#region ResetTabLayoutStyle
		/// <summary>
		/// Resets the TabLayoutStyle property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTabLayoutStyle()
		{
			this.TabLayoutStyle = default(TabLayoutStyle);
		}
		#endregion // ResetTabLayoutStyle

		#endregion // TabLayoutStyle

		#region TabListButtonAppearance

		/// <summary>
		/// This property allows the appearance of the in-area scroll buttons to be controlled.
		/// </summary>
		/// <remarks>
		/// <p class="body">The TabListButtonAppearance property controls the appearance of the in-area scroll buttons. 
		/// These buttons appear at the end of the tab area, next to the rightmost tab, and are
		/// displayed based on the <see cref="ShowTabListButton"/> property.</p>
		/// </remarks>
		/// <seealso cref="ShowTabListButton"/>
		[LocalizedDescription("LD_UltraTabControlBase_P_ScrollButtonAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase TabListButtonAppearance
		{
			get 
			{
				if ( this.tabListButtonAppearanceHolder == null )
				{
					this.tabListButtonAppearanceHolder = new AppearanceHolder();
					this.tabListButtonAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
				}
				this.tabListButtonAppearanceHolder.Collection = this.Appearances;
				return tabListButtonAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.tabListButtonAppearanceHolder == null	||
					 !this.tabListButtonAppearanceHolder.HasAppearance ||
					 value != this.tabListButtonAppearanceHolder.Appearance		)
				{
					if ( this.tabListButtonAppearanceHolder == null )
					{
						this.tabListButtonAppearanceHolder = new AppearanceHolder();
						this.tabListButtonAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
					}
					this.tabListButtonAppearanceHolder.Collection = this.Appearances;
					this.tabListButtonAppearanceHolder.Appearance = value;
					this.NotifyPropChange( UltraTabControlPropertyId.TabListButtonAppearance );

				}
			}
		}

		/// <summary>
		/// Returns a boolean value indicating whether this TabListButtonAppearance is currently set. (Read Only)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasTabListButtonAppearance
		{
			get
			{
				return this.tabListButtonAppearanceHolder != null && this.tabListButtonAppearanceHolder.HasAppearance;
			}
		}
		#region ShouldSerializeTabListButtonAppearance
		/// <summary>
		/// Returns true if the appearance extents property needs to be persisted
		/// </summary>
		protected bool ShouldSerializeTabListButtonAppearance()
		{
			return this.HasTabListButtonAppearance && this.tabListButtonAppearanceHolder.ShouldSerialize();
		}
		#endregion // ShouldSerializeTabListButtonAppearance

		#region ResetTabListButtonAppearance
		/// <summary>
		/// Resets the appearance to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTabListButtonAppearance()
		{
			if ( this.HasTabListButtonAppearance )
			{
				this.tabListButtonAppearanceHolder.Reset();
				this.NotifyPropChange( UltraTabControlPropertyId.TabListButtonAppearance );
			}
		}
		#endregion // ResetTabListButtonAppearance
		
		#endregion // TabListButtonAppearance

		#region TabOrientation

		/// <summary>
		/// Determines the orientation of the tabs in the tab control area. 
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_TabOrientation")]
		[LocalizedCategory("LC_Appearance")]
		public TabOrientation TabOrientation
		{
			get 
			{
				return this.tabOrientation;
			}
			set 
			{
				if ( value != this.tabOrientation )
				{
					if ( !Enum.IsDefined( typeof( TabOrientation ), value  ) )
						throw new ArgumentException();

					this.tabOrientation = value;
					this.NotifyPropChange( UltraTabControlPropertyId.TabOrientation  );
				}
			}
		}

		#region ShouldSerializeTabOrientation
		/// <summary>
		/// Returns true if the TabOrientation property needs to be persisted
		/// </summary>
		protected bool ShouldSerializeTabOrientation()
		{
			return this.tabOrientation != default(TabOrientation);
		}
		#endregion //ShouldSerializeTabOrientation

		#region ResetTabOrientation
		/// <summary>
		/// Resets the TabOrientation property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTabOrientation()
		{
			this.TabOrientation = default(TabOrientation);
		}
		#endregion // ResetTabOrientation

		#endregion // TabOrientation

		#region TabPadding

		/// <summary>
		/// Gets or sets value indicating the space added to tabs between tabs and tab contents.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// <b>TabPadding</b> is represented by a structure of type <see cref="T:System.Drawing.Size"/>.  Changing the
		/// value of the Width or Height properties of this object will affect the available space and will be
		/// calculated as part of the entire tab area.  
		/// However, if the width or height is set to a balue that will cause the tab to fit entirely within the space
		/// available, no scroll buttons will appear and all tab will be displayed at your desired padding settings.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTabControlBase_P_TabPadding")]
		public Size TabPadding
		{
			get
			{
				return this.tabPadding;
			}
			set
			{
				if ( value != this.tabPadding )
				{
					this.tabPadding = value;
					this.NotifyPropChange( UltraTabControlPropertyId.TabPadding );
				}
			}
		}

		#region ShouldSerializeTabPadding
		/// <summary>
		/// Returns true if the TabPadding property needs to be persisted
		/// </summary>
		protected bool ShouldSerializeTabPadding()
		{
			return this.tabPadding != DefaultTabPadding;
		}
		#endregion //ShouldSerializeTabPadding

		#region ResetTabPadding
		/// <summary>
		/// Resets the TabPadding property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTabPadding()
		{
			this.TabPadding = DefaultTabPadding;
		}
		#endregion // ResetTabPadding

		#endregion // TabPadding

		#region TabPageMargins
		/// <summary>
		///	Gets the margins of the tab page associated with the selected tab
		/// </summary>
		/// <remarks>
		/// <p class="body">When <see cref="Style"/> is set to <b>Standard</b>, changes to the value of the <b>TabPageMargins</b>
		/// margin property will change the margin area on all sides of the tab page for the selected tab.  If the margins are adjusted so that
		/// the control can no longer fit the whole tab page, or the margins are too large for the control area, scroll arrows will be added
		/// to the ultra tab control and the tab pages will scroll as appropriate.  The tab contents are <b>not</b> affected.</p>
		/// <p class="body">If <see cref="Style"/> is set to <b>Wizard</b>, <b>Excel</b>, <b>NotePage</b> or <b>NotePageFlat</b> the margins of
		/// the selected tab will always be 0, because these styles do not uses this margin space.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTabControlBase_P_TabPageMargins")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Margins TabPageMargins
		{
			get
			{
				if (this.tabPageMargins == null)
				{
					// The default of -1 keeps the property from being persisted while
					// the added space is used for layout.
					//
					this.tabPageMargins = new Margins(-1, -1, -1, -1, false);

					this.tabPageMargins.SubObjectPropChanged += new PropChangeEventHandler(this.SubObjectPropChangeHandler);
				}
				return this.tabPageMargins;
			}
		}

		#region ShouldSerializeTabPageMargins
		/// <summary>
		/// Returns true if the TabPageMargins property needs to be serialized
		/// </summary>
		protected bool ShouldSerializeTabPageMargins()
		{
			return this.tabPageMargins != null && this.tabPageMargins.ShouldSerialize();
		}
		#endregion // ShouldSerializeTabPageMargins

		#region ResetTabPageMargins
		/// <summary>
		/// Resets the TabPageMargins property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTabPageMargins()
		{
			if (this.tabPageMargins != null)
			{
				this.tabPageMargins.Reset();
				this.NotifyPropChange(UltraTabControlPropertyId.TabPageMargins);
			}
		}
		#endregion // ResetTabPageMargins


		#endregion // TabPageMargins

		#region TabPageSize
		/// <summary>
		/// Gets or sets the actual size of each tab page
		/// </summary>
		/// <remarks>
		/// <p class="body">Resizing the ultra tab control is an alternative way of resizing the tab
		/// pages.  The advantage of using this size property is that you can specify the desired
		/// dimensions of the tab pages, independent of the size of the control.  All tabs will scroll as
		/// needed if they no longer fit entirely within the control.</p>
		/// <p class="body">In <b>Standard</b> mode, the size of the tab remains the same even if resizing
		/// the control would effect the size of the tab page, (ie, by resizing the control or by altering
		/// the margins.)</p>
		/// <p class="body">If <see cref="Style"/> is set to <b>Wizard</b>, <b>Excel</b>, <b>NotePage</b> or <b>NotePageFlat</b> the dimensions of the 
		/// tab pages will always be the dimensions of the control minus the borders, because these styles do not
		/// offer the resizing option.</p>
		/// </remarks>
		[LocalizedCategory("LC_Layout")]
		[LocalizedDescription("LD_UltraTabControlBase_P_TabPageSize")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Size TabPageSize
		{
			get
			{
				return this.TabPageRect.Size;
			}
			set
			{
				Size size = this.TabPageRect.Size;
				
				if ( size != value )
				{
					Size newSize = base.Size;

					newSize.Width += value.Width - size.Width;
					newSize.Height += value.Height - size.Height;

					base.Size = newSize;
				}
			}
		}
		#endregion // TabPageSize

		#region Tabs

		/// <summary>
		/// A collection of tabs.
		/// </summary>
		[LocalizedCategory("LC_Misc")]
		[LocalizedDescription("LD_UltraTabControlBase_P_Tabs")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraTabsCollection Tabs
		{
			get
			{
				if (this.tabs == null)
				{
					this.tabs = new UltraTabsCollection(this);
					this.tabs.SubObjectPropChanged += new PropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.tabs;
			}
		}

		#region ShouldSerializeTabs
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeTabs()
		{
			// do not serialize if we don't have any tabs or we are bound to a data source
			//
			if (this.tabs == null || this.IsBound)
				return false;
			
			return this.Tabs.Count > 0;
		}
		#endregion // ShouldSerializeTabs

		#region ResetTabs
		/// <summary>
		/// Resets the Tabs property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTabs()
		{
			if ( this.tabs != null )
			{
				this.tabs.Clear();
				this.NotifyPropChange(UltraTabControlPropertyId.Tabs);
			}
		}
		#endregion // ResetTabs

		#endregion

		#region TabSize
		/// <summary>
		/// Gets or set the minimum size of a tab.
		/// </summary>
		/// <remarks>
		/// <p class="body">For standard style where <see cref="TabLayoutStyle"/> is set to <b>ScrollButtonsOnEachSide</b> or <b>ScrollButtonsOnRight</b>, setting the size of 
		/// the tabs is not recommended, as it may interfere with the arrangement of tabs to scroll buttons.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTabControlBase_P_TabSize")]
		public Size TabSize
		{
			get { return this.tabSize; }
			set
			{
				if ( value != tabSize )
				{
					this.tabSize = value;
					this.NotifyPropChange( UltraTabControlPropertyId.TabSize );
				}
			}
		}

		#region ShouldSerializeTabSize
		/// <summary>
		/// Returns true if the TabSize property needs to be persisted
		/// </summary>
		protected bool ShouldSerializeTabSize()
		{
			return !this.tabSize.IsEmpty;
		}
		#endregion //ShouldSerializeTabSize

		#region ResetTabSize
		/// <summary>
		/// Resets the TabSize property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTabSize()
		{
			this.TabSize = Size.Empty;
		}
		#endregion // ResetTabSize
		#endregion // TabSize

		#region TabsPerRow
		/// <summary>
		/// Gets or sets the number of tabs that will be visible in a row. (default: 3)
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTabControlBase_P_TabsPerRow")]
		public int TabsPerRow
		{
			get
			{
				return this.tabsPerRow;
			}
			set
			{
				if ( value != this.tabsPerRow )
				{
					if ( value < 1 )
						throw new ArgumentOutOfRangeException();

					this.tabsPerRow = value;
					this.NotifyPropChange( UltraTabControlPropertyId.TabsPerRow );
				}
			}
		}

		#region ShouldSerializeTabsPerRow
		/// <summary>
		/// Returns true if the TabsPerRow property needs to be persisted
		/// </summary>
		protected bool ShouldSerializeTabsPerRow()
		{
			return this.tabsPerRow != 3;
		}
		#endregion //ShouldSerializeTabsPerRow

		#region ResetTabsPerRow
		/// <summary>
		/// Resets the TabsPerRow property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTabsPerRow()
		{
			this.TabsPerRow = 3;
		}
		#endregion // ResetTabsPerRow
		#endregion // TabsPerRow

		#region TextOrientation
		/// <summary>
		/// Determines the orientation of the caption in the tab. 
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTabControlBase_P_TextOrientation")]
		public TextOrientation TextOrientation
		{
			get { return this.textOrientation; }
			set 
			{
				if ( value != this.textOrientation )
				{
					if ( !Enum.IsDefined( typeof( TextOrientation ), value  ) )
						throw new ArgumentException();

					this.textOrientation = value;
					this.NotifyPropChange( UltraTabControlPropertyId.TextOrientation );
				}
			}
		}

		#region ShouldSerializeTextOrientation
		/// <summary>
		/// Returns true if the TextOrientation property needs to be persisted
		/// </summary>
		protected bool ShouldSerializeTextOrientation()
		{
			return this.textOrientation != default(TextOrientation);
		}
		#endregion //ShouldSerializeTextOrientation

		#region ResetTextOrientation
		/// <summary>
		/// Resets the TextOrientation property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTextOrientation()
		{
			this.TextOrientation = default(TextOrientation);
		}
		#endregion // ResetTextOrientation

		#endregion // TextOrientation

		#region UIElement

		/// <summary>
		/// Returns the main UIElement associated with the UltraTabControlBase. (Read-only) 
		/// </summary>
		/// <remarks>
		/// <p class="body">The control element is the root UIElement containing the tab 
		/// area, buttons, and other elements.</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraTabControlUIElement UIElement
		{
			get
			{
				return this.mainElement;
			}
		}
		#endregion // UIElement

		#region UseMnemonics

		/// <summary>
		/// Gets or sets a value indicating whether or not the '&amp;' character is used as a mnemonic.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTabControlBase_P_UseMnemonics")]
		public DefaultableBoolean UseMnemonics
		{
			get 
			{
				return this.useMnemonics;
			}
			set 
			{
				if ( value != this.useMnemonics )
				{
					if ( !Enum.IsDefined( typeof(DefaultableBoolean), value  ) )
						throw new ArgumentException();

					this.useMnemonics = value;
					this.NotifyPropChange( UltraTabControlPropertyId.UseMnemonics );
				}
			}
		}

		#region ShouldSerializeUseMnemonics
		/// <summary>
		/// Returns true if the UseMnemonics property needs to be persisted
		/// </summary>
		protected bool ShouldSerializeUseMnemonics()
		{
			return this.useMnemonics != DefaultableBoolean.Default;
		}
		#endregion //ShouldSerializeUseMnemonics

		#region ResetUseMnemonics
		/// <summary>
		/// Resets the UseMnemonics property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetUseMnemonics()
		{
			this.UseMnemonics = DefaultableBoolean.Default;
		}
		#endregion // ResetUseMnemonics

		#endregion // UseMnemonics

		#region VisibleTabs

		/// <summary>
		/// Returns a collection of visible tabs (read-only)
		/// </summary>
		/// <remarks>
		/// <p class="body">A tab can be visible or hidden depending on  <see cref="UltraTab.Visible"/> property setting. VisibleTabs collection contains all the tabs in the <see cref="Tabs"/> collection, 
		/// whose <b>Visible</b> property is <b>true</b>. This also includes tabs that are scrolled into view.</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public VisibleTabsCollection VisibleTabs
		{
			get
			{
				return this.VisibleTabsWrapper.VisibleTabsCollection;
			}
		}
		#endregion // VisibleTabs

		#region ViewStyle

		/// <summary>
		/// Determines the overall appearance of the control.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTabControlBase_P_ViewStyle")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public ViewStyle ViewStyle
		{
			get 
			{
				return this.viewStyle;
			}
			set 
			{
				if ( value != this.viewStyle )
				{
					this.viewStyle = value;

					// Notify anyone who may be listening
					//
					this.NotifyPropChange( UltraTabControlPropertyId.ViewStyle );

					// Let the tabs know something has changed
					//
					this.TabManager.Dirty( false, false, true );

					// need to make sure that the tab's fonts are marked
					// dirty so they'll be resynced
					//
					this.TabManager.DirtyFont();

					// Redraw the control
					//
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Returns the resolved ViewStyle (Read-only.
		/// </summary>
		[Browsable(false)]
		public ViewStyle ViewStyleResolved
		{
			get
			{
				object val;

				if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.ViewStyle, out val))
				{
					AppStyling.ComponentRole role = StyleUtils.GetComponentRole(this);
					ViewStyle styleValue = (ViewStyle)StyleUtils.GetCustomPropertyValue(this, StyleUtils.CachedProperty.ViewStyle, ViewStyle.Default);
					if (ViewStyle.Default == styleValue && null != role)
						styleValue = StyleUtils.ViewStyleToViewStyle(role.ViewStyle);

					val = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.ViewStyle, styleValue, this.ViewStyle, ViewStyle.Default, ViewStyle.Standard);
				}

				return (ViewStyle)val;
			}
		}

		#region ShouldSerializeViewStyle

		/// <summary>
		/// Determines whether to serialize the <see cref="ViewStyle"/> property.
		/// </summary>
		protected bool ShouldSerializeViewStyle()
		{
			return this.viewStyle != Infragistics.Win.UltraWinTabControl.ViewStyle.Default;
		}
		#endregion // ShouldSerializeViewStyle

		#region ResetViewStyle
		/// <summary>
		/// Resets the ViewStyle property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetViewStyle()
		{
			this.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Default;
		}
		#endregion // ResetViewStyle

		#endregion // ViewStyle

		#region AreTabsDisplayed

		internal bool AreTabsDisplayed
		{
			get
			{
				switch( this.StyleResolved )
				{
					case UltraTabControlStyle.Wizard:
					case UltraTabControlStyle.NotePage:
					case UltraTabControlStyle.NotePageFlat:
						return false;
					case UltraTabControlStyle.Excel:
					default:
						return true;
				}
			}
		}
		#endregion // AreTabsDisplayed

		#region ArrowLeftImage Internal Property

		internal Image ArrowLeftImage
		{
			get
			{
				return this.GetCachedImage( CachedImageIndex.ArrowLeft );
			}
		}
		#endregion // ArrowLeftImage Internal Property

		#region ArrowRightImage Internal Property

		internal Image ArrowRightImage
		{
			get
			{
				return this.GetCachedImage( CachedImageIndex.ArrowRight );
			}
		}
		#endregion // ArrowRightImage Internal Property

		#region BackColorInternal
		/// <summary>
		/// Gets or sets the back color of the control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(typeof(Color), "")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Color BackColorInternal
		{
			get
			{
				return this.backColorInternal;
			}
			set
			{
				if (value != this.backColorInternal)
				{
					this.backColorInternal = value;

					this.SyncBackColor();
				}
			}
		}
		#endregion
	}
	#endregion // UltraTabControlBase

}
