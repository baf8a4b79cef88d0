namespace Infragistics.Win.UltraWinScrollBar
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;

using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Shared;
    using Infragistics.Win.UIAutomation.Stubs;
    using Microsoft.Win32;

    /// <summary>
    /// Class storing scrolling information.
    /// </summary>
    [Serializable]
	public partial class ScrollBarInfo : SubObjectBase
	{
		#region Member Variables

		private EventHandler					enableChangedHandler;
		private SubObjectDisposedEventHandler   subObjectDisposedHandler;
		private EventHandler					rightToLeftChangedHandler;
		internal const Orientation				orientationDefault = Orientation.Horizontal;
		private Orientation						orientation = orientationDefault;
		private const int						minimumDefault = 0;
		private int								minimum = minimumDefault;
		private const int						maximumDefault = 100;
		private int								maximum = maximumDefault;
		private int								smallChange = 1;
		private int								largeChange = 10;
		private const int						scrollValueDefault = 0;
		private int								scrollValue = scrollValueDefault;
		private int								thumbDragScrollValue = scrollValueDefault;
		private const int						smallChangeDefault = 1;
		private const int						largeChangeDefault = 10;
		private Size							scrollThumbSize = new Size(-1, -1);
		/// <summary>
		/// The version pair starts unequal so the first GetScrollThumbRect call always measures the
		/// thumb instead of using the (-1, -1) placeholder size.
		/// </summary>
		private int								scrollThumbSizeVersion = int.MinValue + 1;
		private int								lastScrollThumbSizeVersion = int.MinValue;
		private bool							enabled = true;
		public const int						MinimumThumbSize = 8;

		private UserPreferenceChangedEventHandler   userPreferenceChangedHandler;
		private int								valueAtStartDrag = scrollValueDefault;
		private int								offsetAtStartDrag = 0;
		private ScrollBarLook					scrollBarLook;
		private const RightToLeft				rightToLeftDefault = RightToLeft.No;
		private RightToLeft						rightToLeft = rightToLeftDefault;
		private UIElementButtonStyle			buttonStyle = UIElementButtonStyle.Default;
		private	Control							owningControl;
		private	bool							draggingThumb;
		private const bool						showFocusDefault = false;
		private bool							showsFocus = showFocusDefault;
		private	AppearancesCollection			appearances;
		private Size							scrollButtonSize;
		private bool							visible;
		private const bool						autoDisableDefault = false;
		private bool							autoDisable = autoDisableDefault;
		//The Grid and TabbedMDI subtypes will 
		//recycle their UIElements. Thus, when providing accessibility	
		//information for the grid and TabbedMDI scrollbars,
		//we cannot rely on this information because the element
		//referenced by the info may have been disposed or recycled.
		//By using a WeakReference, we will not prevent the element
		//from being garbage collected
		private System.WeakReference				scrollBarElement;	
		private bool							scrollCancelled;
		private bool							preventScrollNotifications;
		private bool							scrollInProgress;
		private const int						AutoRepeatDelayDefault = 50;
		private int								autoRepeatDelay = AutoRepeatDelayDefault;
		private const bool						PriorityScrollingDefault = false;
		private bool							priorityScrolling = PriorityScrollingDefault;
		private bool							forceMouseOverBorders;
		private Rectangle						lastThumbRect = Rectangle.Empty;

		//added to ScrollBarInfo so that accessibility is not dependent
		//on the ScrollBarLook object.
		private UserPrefChangedEventSink		userPreferenceEventSink;
		private string							accessibleDescription;
		private string							accessibleName;

		private ScrollBarViewStyle				viewStyle;
		private const bool						autoFocusDefault = true;
		private bool							autoFocus = autoFocusDefault;
		//Bitmaps for resolved images...
		private Bitmap							office2007HorizontalScrollThumbImage;
		private Bitmap							office2007VerticalScrollThumbImage;
		private Bitmap							scenicRibbonHorizontalScrollThumbImage;
		private Bitmap							scenicRibbonVerticalScrollThumbImage;

		//Bitmaps for Office2010 ScrollBarViewStyles
		private Bitmap							office2010HorizontalScrollThumbImage;
		private Bitmap							office2010VerticalScrollThumbImage;

		//Bitmaps for Office2013 ScrollBarViewStyles
		private Bitmap							office2013HorizontalScrollThumbImage;
		private Bitmap							office2013VerticalScrollThumbImage;

		private bool							scrollTipsEnabled;
		private Infragistics.Win.ToolTip		toolTipTool;

		//V6.2 Windows Vista style
		private Bitmap							windowsVistaHorizontalScrollThumbNormalImage;
		private Bitmap							windowsVistaHorizontalScrollThumbHotTrackedImage;
		private Bitmap							windowsVistaHorizontalScrollThumbPressedImage;
		private Bitmap							windowsVistaVerticalScrollThumbNormalImage;
		private Bitmap							windowsVistaVerticalScrollThumbHotTrackedImage;
		private Bitmap							windowsVistaVerticalScrollThumbPressedImage;
		#endregion Member Variables

		#region automationPropvider
		/// <summary>
		/// Creates the IUltraAutomationProvider implementation for the owning control
		/// </summary>
		/// <returns>AutomationProvider for the ultraScrollbar</returns>
		public FragmentUIAProviderStub CreateAutomationProvider(FragmentUIAProviderStub parent)
		{
			return new ScrollBarInfoUIAutomationProvider(this, this.ScrollBarElement, parent, Infragistics.Win.UIAutomation.Utilities.GetStub(parent.GetFragmentRoot()) as FragmentRootUIAProviderStub);

		}
		#endregion automationPropvider

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ScrollBarInfo"/> class.
		/// </summary>
		/// <param name="owningControl"></param>
		/// <param name="orientation"></param>
		/// <param name="appearances"></param>
		public ScrollBarInfo(Control owningControl, Orientation orientation, AppearancesCollection appearances)
		{
			this.Activate(owningControl);

			this.appearances = appearances;

			try
			{
				//User preference is used for
				//the size of the value. We need
				//to catch security exceptions
				//around the usage of this capability.
				InitUserPreferenceChanged();
			}
			catch{}
			this.orientation = orientation;
			//These properties need to have a default value.
			scrollButtonSize =
				new Size(SystemInformation.VerticalScrollBarWidth, SystemInformation.HorizontalScrollBarHeight);
		}
		#endregion Constructor

		#region Public Properties
		/// <summary>
		/// Returns the parent control object for this (ScrollBarInfo) instance.
		/// </summary>
		public Control OwningControl
		{
			get
			{
				return owningControl;
			}
		}

		/// <summary>
		/// Returns/sets the orientation of the scroll bar
		/// </summary>
		[LocalizedDescription("LD_ScrollBarInfo_P_Orientation")]
		[LocalizedCategory("LC_Appearance")]
		public Orientation Orientation
		{
			get{return this.orientation;}
			set
			{
				if (value == this.orientation)
					return;

				if (Enum.IsDefined(typeof(Orientation), value) == false)
					throw new InvalidEnumArgumentException("value", (int)value, typeof(Orientation));

				this.orientation = value;

				this.ScrollThumbVersionChanged();

				this.NotifyPropChange(ScrollBarPropertyIds.Orientation);
			}

		}
		/// <summary>
		/// Returns true if the Orientation property should be serialized.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeOrientation()
		{
			return this.orientation != orientationDefault;
		}
		
		/// <summary>
		/// Resets the Orientation property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetOrientation()
		{
			this.Orientation = Orientation.Horizontal;
		}
		/// <summary>
		/// Returns/sets the minimum value of the scroll bar range
		/// </summary>
		[LocalizedDescription("LD_ScrollBarInfo_P_Minimum")]
		[LocalizedCategory("LC_Behavior")]
		[RefreshProperties(RefreshProperties.All)]
		public int Minimum
		{
			get
			{
				return this.minimum;
			}
			set
			{
				if (this.minimum == value)
					return;

				if (value > this.maximum)
					this.Maximum = value;

				this.minimum = value;

				if (this.Value < this.minimum)
					this.Value = this.minimum;

				this.ScrollThumbVersionChanged();

				this.NotifyPropChange(ScrollBarPropertyIds.Minimum);
			}

		}

		/// <summary>
		/// Returns true if the Minimum property should be serialized.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeMinimum()
		{
			return this.Minimum != minimumDefault;
		}
		/// <summary>
		/// Resets the Minimum property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinimum()
		{
			this.Minimum = Math.Min(minimumDefault, this.Maximum);
		}


		/// <summary>
		/// Returns/sets the maximum value of the scroll bar range.
		/// </summary>
		[LocalizedDescription("LD_ScrollBarInfo_P_Maximum")]
		[LocalizedCategory("LC_Behavior")]
		[RefreshProperties(RefreshProperties.All)]
		public int Maximum
		{
			get
			{
				return this.maximum;

			}
			set
			{
				if (this.maximum == value)
					return;

				if (value < this.minimum)
					this.Minimum = value;

				this.maximum = value;

				if (this.Value > this.maximum)
					this.Value = this.maximum;

				this.ScrollThumbVersionChanged();

				this.NotifyPropChange(ScrollBarPropertyIds.Maximum);
			}

		}

		/// <summary>
		/// Returns true if the Maximum property should be serialized.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeMaximum()
		{
			return !(this.Maximum == maximumDefault);
		}

		/// <summary>
		/// Resets the Maximum property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaximum()
		{
			this.Maximum = maximumDefault;
		}

		/// <summary>
		/// Returns/sets the current value. The current value is
		/// a value within the Maximum and Minimum property values.
		/// </summary>
		[LocalizedDescription("LD_ScrollBarInfo_P_Value")]
		[LocalizedCategory("LC_Behavior")]
		[Bindable(true)]
		public int Value
		{
			get
			{
				return this.scrollValue;
			}
			set
			{
				if (this.scrollValue == value)
					return;

				if (value > this.Maximum || value < this.Minimum)
					throw new System.ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_106"), SR.GetString("LE_ArgumentOutOfRangeException_107"));

				int oldVal = this.scrollValue;
	
				this.scrollValue = value;

				
				UltraControlBase owner = this.owningControl as UltraControlBase;
				if ( owner != null && owner.IsHandleCreated )
				{
					owner.RaiseUIAutomationPropertyChangedEvent(
						Infragistics.Win.UIAutomation.AutomationPropertyIds.RangeValuePatternValuePropertyId, (double)oldVal, (double)this.scrollValue, null);
				}

				this.NotifyPropChange(ScrollBarPropertyIds.Value);
				this.OnValueChanged(EventArgs.Empty);
			}

		}
		/// <summary>
		/// Returns true if the Value property should be serialized.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeValue()
		{
			return scrollValue != scrollValueDefault;
		}

		/// <summary>
		/// Resets the Value property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValue()
		{
			this.Value = this.Minimum;
		}
		/// <summary>
		/// Returns/Sets the amount to increment or decrement the scroll settings when the arrow buttons of the scroll bar are pressed.
		/// </summary>
		[LocalizedDescription("LD_ScrollBarInfo_P_SmallChange")]
		[LocalizedCategory("LC_Behavior")]
		public int SmallChange
		{
			get
			{
				return Math.Min(this.smallChange, this.LargeChange);
			}
			set
			{
				if (this.smallChange == value)
					return;

				if (value < 0)
					throw new System.ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_110"), SR.GetString("LE_ArgumentOutOfRangeException_111"));

				this.smallChange = value;
				
				this.NotifyPropChange(ScrollBarPropertyIds.SmallChange);
			}

		}
		/// <summary>
		/// Returns true if the SmallChange property should be serialized.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeSmallChange()
		{
			return this.SmallChange != smallChangeDefault;
		}
		/// <summary>
		/// Resets the SmallChange property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSmallChange()
		{
			this.SmallChange = smallChangeDefault;
		}

		/// <summary>
		/// Returns/Sets the amount to increment or decrement the scroll settings when the scroll is dragged beyond one end of the scrollbar or if the LargeChange increment button is pressed.
		/// </summary>
		[LocalizedDescription("LD_ScrollBarInfo_P_LargeChange")]
		[LocalizedCategory("LC_Behavior")]
		[RefreshProperties(RefreshProperties.All)]
		public int LargeChange
		{
			get
			{
				return Math.Min(this.largeChange, this.Maximum - this.Minimum + 1);
			}
			set
			{
				if (this.largeChange == value)
					return;

				if (value < 0) 
					throw new System.ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_112"), SR.GetString("LE_ArgumentOutOfRangeException_111"));

				this.largeChange = value;

				this.ScrollThumbVersionChanged();

				this.NotifyPropChange(ScrollBarPropertyIds.LargeChange);
			}


		}

		/// <summary>
		/// Returns true if the LargeChange property should be serialized.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeLargeChange()
		{
			return this.LargeChange != largeChangeDefault;
		}

		/// <summary>
		/// Resets the LargeChange property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLargeChange()
		{
			this.LargeChange = largeChangeDefault;
		}

		private SubObjectDisposedEventHandler SubObjectDisposedHandler
		{
			get
			{
				if (this.subObjectDisposedHandler == null)
					this.subObjectDisposedHandler = new SubObjectDisposedEventHandler(this.OnSubObjectDisposed);

				return this.subObjectDisposedHandler;
			}
		}

		/// <summary>
		/// Returns/sets the object that determines the look of the scroll bar.
		/// </summary>
		public ScrollBarLook ScrollBarLook
		{
			get
			{
				if (this.scrollBarLook == null ||
					this.scrollBarLook.Disposed)
				{
					if (this.scrollBarLook != null)
					{
						this.scrollBarLook.SubObjectPropChanged	-= this.SubObjectPropChangeHandler;
						this.scrollBarLook.SubObjectDisposed	-= this.SubObjectDisposedHandler;
					}

					this.scrollBarLook = new ScrollBarLook(this.appearances);

					this.scrollBarLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.scrollBarLook.SubObjectDisposed	+= this.SubObjectDisposedHandler;
				}
		
				Debug.Assert (this.Disposed == false, "Disposed == true");
				return this.scrollBarLook;
			}
			set
			{
				if (value == this.scrollBarLook)
					return;

				if (this.scrollBarLook != null)
				{
					this.scrollBarLook.SubObjectPropChanged	-= this.SubObjectPropChangeHandler;
					this.scrollBarLook.SubObjectDisposed	-= this.SubObjectDisposedHandler;
				}

				this.scrollBarLook = value;

				if (this.scrollBarLook != null)
				{
					this.scrollBarLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.scrollBarLook.SubObjectDisposed	+= this.SubObjectDisposedHandler;

					if ( this.appearances != null )
					{
						this.scrollBarLook.InitializeAppearances( this.appearances );
					}
				}

				this.NotifyPropChange(ScrollBarPropertyIds.ScrollBarLook);

			}
		}

		/// <summary>
		/// Gets a value (indicating) whether the ScrollBarLook needs to be serialized.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeScrollBarLook()
		{
			return this.scrollBarLook != null &&
				this.scrollBarLook.ShouldSerialize();
		}
		/// <summary>
		/// Resets the ScrollBarLook to its default values.
		/// </summary>
		public void ResetScrollBarLook()
		{
			if (this.scrollBarLook != null)
				this.scrollBarLook.Reset();
		}		

		private RightToLeft RightToLeft
		{
			get{return this.rightToLeft;}
		}
		/// <summary>
		/// Returns/sets the shape and style of the scroll bar buttons.
		/// </summary>
		[LocalizedDescription("LD_ScrollBarInfo_P_ButtonStyle")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementButtonStyle ButtonStyle
		{
			get
			{
				return this.buttonStyle;
			}
			set
			{
				if (this.buttonStyle == value)
					return;

				if( Enum.IsDefined( typeof(UIElementButtonStyle), value ) == false )
					throw new InvalidEnumArgumentException("value", (int)value, typeof(UIElementButtonStyle));

				this.buttonStyle = value;

				this.NotifyPropChange(ScrollBarPropertyIds.ButtonStyle);
			}

		}
		/// <summary>
		/// Returns true if the ButtonStyle property should be serialized.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeButtonStyle()
		{
			return this.buttonStyle != UIElementButtonStyle.Default;
		}
		/// <summary>
		/// Resets the ButtonStyle property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonStyle()
		{
			this.ButtonStyle = UIElementButtonStyle.Default;
		}
		/// <summary>
		/// Returns the resolved button style of the scroll bar element.
		/// </summary>
		[Obsolete("This property has been deprecated since additional information is required to calculate the resolved value. Use the GetButtonStyleResolved method instead.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UIElementButtonStyle ButtonStyleResolved
		{
			get
			{
				if ( this.ButtonStyle == UIElementButtonStyle.Default)
					return UIElementButtonStyle.Button3D;
				else
					return this.ButtonStyle;
			}
		}
		private EventHandler RightToLeftChangedHandler 
		{
			get
			{
				if (this.rightToLeftChangedHandler == null)
					this.rightToLeftChangedHandler = new EventHandler(this.OnRightToLeftChanged);

				return this.rightToLeftChangedHandler;
			}
		}
		private EventHandler EnableChangedHandler
		{
			get
			{
				if (this.enableChangedHandler == null)
					this.enableChangedHandler = new EventHandler(this.OnEnabledChanged);

				return this.enableChangedHandler;
			}
		}
		/// <summary>
		/// Returns true if the thumb element is in drag mode.
		/// </summary>
		public bool IsThumbInDrag
		{
			get{return this.draggingThumb;}
		}
		/// <summary>
		/// Returns/sets whether the style of the thumb element is enhanced to show focus.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 		
		public bool ShowsFocus
		{
			get{return this.showsFocus;}
			set
			{
				if (this.showsFocus == value)
					return;

				this.showsFocus = value;

				this.NotifyPropChange(ScrollBarPropertyIds.ShowsFocus);
			}
		}
		/// <summary>
		/// Returns/sets whether the control should display its scroll bars
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool Visible
		{
			get{return this.visible;}
			set
			{
				if (this.visible == value)
					return;

				this.visible = value;

				this.NotifyPropChange(ScrollBarPropertyIds.Visible);
			}
		}
		/// <summary>
		/// Returns the resolved value of the maximum scroll value that can be achieved by dragging the scroll box, accounting for the ScrollBarInfo.LargeChange increment.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int MaximumDragValue
		{
			get
			{

				int maximumDragValue = this.Maximum - this.LargeChange + 1;

				return Math.Max(this.Minimum, Math.Min(maximumDragValue, this.Maximum));
			}
		}

		/// <summary>
		/// Returns/sets whether to display a ScrollTip
		/// </summary>
		public bool ScrollTipsEnabled
		{
			get
			{
				return this.scrollTipsEnabled;
			}
			set
			{
				if (this.scrollTipsEnabled == value)
					return;

				this.scrollTipsEnabled = value;

				this.NotifyPropChange(ScrollBarPropertyIds.ScrollTipEnabled);
			}
		}

		internal Infragistics.Win.ToolTip ToolTipTool
		{
			get
			{
				if (this.toolTipTool == null)
					this.toolTipTool = new Infragistics.Win.ToolTip(this.OwningControl);

				return toolTipTool;
			}
		}

		/// <summary>
		/// Returns/sets whether the control allows or prevents user interaction.
		/// </summary>
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				if (this.enabled == value)
					return;

				this.enabled = value;

				UltraControlBase owner = this.owningControl as UltraControlBase;
				if ( owner != null && owner.IsHandleCreated )
				{
					owner.RaiseUIAutomationPropertyChangedEvent(
						Infragistics.Win.UIAutomation.AutomationPropertyIds.IsEnabledPropertyId, !this.enabled, this.enabled, null );
				}

				this.NotifyPropChange(ScrollBarPropertyIds.Enabled);				
			}

		}

		/// <summary>
		/// Gets whether the scrollbar is enabled.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool EnabledResolved
		{
			get 
			{
				//if the control is disabled
				//this scroll bar is disabled.
				if (this.enabled == false)
					return false;

				//if the AutoDisable property is false,
				//then the value returned if dependent
				//upon the disabled state of the control
				if (this.autoDisable == false)
					return true;

				//.. the AutoDisable is used to determine
				//whether this scrollbar is to be disabled when the 
				//maximum scroll value is less than the LargeChange value,

				return this.Maximum - this.Minimum + 1 > this.LargeChange;
			}
		}

		/// <summary>
		/// Returns/Sets whether the control automatically handles its enabled/disabled state based on the scrolling range settings.
		/// </summary>
		[LocalizedDescription("LD_ScrollBarInfo_P_AutoDisable")]
		[LocalizedCategory("LC_Behavior")]
		public bool AutoDisable
		{
			get
			{
				return this.autoDisable;
			}
			set
			{
				if (this.autoDisable == value)
					return;

				this.autoDisable = value;

				this.NotifyPropChange(ScrollBarPropertyIds.AutoDisable);
			}

		}

		/// <summary>
		/// Returns true if the AutoDisable property should be serialized.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAutoDisable()
		{
			return this.autoDisable != autoDisableDefault;
		}
		/// <summary>
		/// Resets the AutoDisable property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoDisable()
		{
			this.AutoDisable = autoDisableDefault;
		}

		/// <summary>
		/// Returns true if the current scroll transaction has been cancelled.
		/// </summary>
		[Browsable(false)]
		public bool IsScrollCancelled 
		{
			get{return this.scrollCancelled;}
		}
		/// <summary>
		/// Returns true if a scroll event is in progress.
		/// </summary>
		[Browsable(false)]
		public bool IsScrollInProgress
		{
			get{return this.scrollInProgress;}
		}

		/// <summary>
		/// Returns/sets the autorepeat delay.
		/// </summary>
		[LocalizedDescription("LD_ScrollBarInfo_P_AutoRepeatDelay")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(AutoRepeatDelayDefault)]
		public int AutoRepeatDelay
		{
			get{return this.autoRepeatDelay;}
			set
			{
				if (this.autoRepeatDelay == value)
					return;

				if (value < 0)			
					throw new System.NotSupportedException(SR.GetString("LE_NotSupportedException_113"));	
			
				this.autoRepeatDelay = value;

				this.NotifyPropChange(ScrollBarPropertyIds.AutoRepeatDelay);
			}
		}

		/// <summary>
		/// Returns/sets whether the scroll bar handles repeating button clicks.
		/// </summary>
		[LocalizedDescription("LD_ScrollBarInfo_P_PriorityScrolling")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(PriorityScrollingDefault)]
		public bool PriorityScrolling
		{
			get{return this.priorityScrolling;}
			set
			{
				if (this.priorityScrolling == value)
					return;

				this.priorityScrolling = value;

				this.NotifyPropChange(ScrollBarPropertyIds.PriorityScrolling);
			}
		}

		internal bool ForceMouseOverBorders
		{
			get{return this.forceMouseOverBorders;}
			set{this.forceMouseOverBorders = value;}
		}

		internal UIElement ScrollBarElement
		{
			get
			{
				//return true target only if it is still
				//alive. All parties have to agree that
				//this information is no longer
				//available.
				return Utilities.GetWeakReferenceTarget(
					this.scrollBarElement)
					as UIElement;
			}
			set
			{
				this.scrollBarElement = new System.WeakReference(value);
			}
		}

		internal Rectangle ThumbRect
		{
			get{return this.lastThumbRect;}
		}

		/// <summary>
		/// Gets or sets the name of the ScrollBarInfo.
		/// </summary>
		[DefaultValue(null)]
		public string AccessibleName
		{
			get{return this.accessibleName;}
			set{this.accessibleName = value;}
		}

		/// <summary>
		/// Gets or sets the description of the ScrollBarInfo.
		/// </summary>
		[DefaultValue(null)]
		public string AccessibleDescription
		{
			get{return this.accessibleDescription;}
			set{this.accessibleDescription = value;}
		}

		/// <summary>
		/// Gets/Sets whether the buttonElement
		/// will auto-focus itself when the button is pressed.
		/// </summary>
		[Browsable(false)]
		public bool SetFocusOnClick
		{
			get{return this.autoFocus;}
			set{this.autoFocus = value;}
		}

		/// <summary>
		/// Returns or sets the value indicating the visual look of the scrollbar.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property determines the visual appearance of the scrollbars used
		/// by the control. Use the <see cref="ScrollBarLook"/> property if a more flexible solution is needed.</para>
		/// </remarks>
		public ScrollBarViewStyle ViewStyle
		{
			get{return this.viewStyle;}
			set
			{
				if (this.viewStyle != value)
				{
					if ( Enum.IsDefined( typeof(ScrollBarViewStyle), value) == false )
						throw new InvalidEnumArgumentException("value", (int)value, typeof(ScrollBarViewStyle));

					this.viewStyle = value;

                    this.NotifyPropChange(ScrollBarPropertyIds.ViewStyle);
				}
			}
		}
		/// <summary>
		/// Returns true if the ViewStyle property should be serialized.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeViewStyle()
		{
			return viewStyle != ScrollBarViewStyle.Default;
		}
		/// <summary>
		/// Resets the ViewStyle property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetViewStyle()
		{
			this.viewStyle = ScrollBarViewStyle.Default;
		}

		internal Bitmap Office2007HorizontalScrollThumbImage
		{
			get
			{
				if (this.office2007HorizontalScrollThumbImage == null)
				{
					Type t = typeof(UltraControlBase);
					Stream s = t.Module.Assembly.GetManifestResourceStream(t, "Graphics.UltraScrollBarHorizontalGrip.bmp");
					this.office2007HorizontalScrollThumbImage = new Bitmap(s);
					this.office2007HorizontalScrollThumbImage.MakeTransparent(Color.Magenta);
				}
				return this.office2007HorizontalScrollThumbImage;
			}
		}

		internal Bitmap Office2007VerticalScrollThumbImage
		{
			get
			{
				if (this.office2007VerticalScrollThumbImage == null)
				{
					Type t = typeof(UltraControlBase);
					Stream s = t.Module.Assembly.GetManifestResourceStream(t, "Graphics.UltraScrollBarVerticalGrip.bmp");
					this.office2007VerticalScrollThumbImage = new Bitmap(s);
					this.office2007VerticalScrollThumbImage.MakeTransparent(Color.Magenta);
				}
				return this.office2007VerticalScrollThumbImage;
			}
		}

		internal Bitmap ScenicRibbonHorizontalScrollThumbImage
		{
			get
			{
				if (this.scenicRibbonHorizontalScrollThumbImage == null)
				{
					Type t = typeof(UltraControlBase);
					Stream s = t.Module.Assembly.GetManifestResourceStream(t, "Graphics.ScenicRibbonScrollBarHorizontalThumb.png");
					this.scenicRibbonHorizontalScrollThumbImage = new Bitmap(s);
				}
				return this.scenicRibbonHorizontalScrollThumbImage;
			}
		}

		internal Bitmap ScenicRibbonVerticalScrollThumbImage
		{
			get
			{
				if (this.scenicRibbonVerticalScrollThumbImage == null)
				{
					Type t = typeof(UltraControlBase);
					Stream s = t.Module.Assembly.GetManifestResourceStream(t, "Graphics.ScenicRibbonScrollBarVerticalThumb.png");
					this.scenicRibbonVerticalScrollThumbImage = new Bitmap(s);
				}
				return this.scenicRibbonVerticalScrollThumbImage;
			}
		}

		internal Bitmap Office2010HorizontalScrollThumbImage
		{
			get
			{
				if (this.office2010HorizontalScrollThumbImage == null)
				{
					Type t = typeof(UltraControlBase);
					Stream s = t.Module.Assembly.GetManifestResourceStream(t, "Graphics.ScenicRibbonScrollBarHorizontalThumb.png");
					this.office2010HorizontalScrollThumbImage = new Bitmap(s);
				}
				return this.office2010HorizontalScrollThumbImage;
			}
		}

		internal Bitmap Office2010VerticalScrollThumbImage
		{
			get
			{
				if (this.office2010VerticalScrollThumbImage == null)
				{
					Type t = typeof(UltraControlBase);
					Stream s = t.Module.Assembly.GetManifestResourceStream(t, "Graphics.ScenicRibbonScrollBarVerticalThumb.png");
					this.office2010VerticalScrollThumbImage = new Bitmap(s);
				}
				return this.office2010VerticalScrollThumbImage;
			}
		}

		internal Bitmap Office2013HorizontalScrollThumbImage
		{
			get
			{
				if (this.office2013HorizontalScrollThumbImage == null)
				{
					Type t = typeof(UltraControlBase);
					Stream s = t.Module.Assembly.GetManifestResourceStream(t, "Graphics.ScenicRibbonScrollBarHorizontalThumb.png");
					this.office2013HorizontalScrollThumbImage = new Bitmap(s);
				}
				return this.office2013HorizontalScrollThumbImage;
			}
		}

		internal Bitmap Office2013VerticalScrollThumbImage
		{
			get
			{
				if (this.office2013VerticalScrollThumbImage == null)
				{
					Type t = typeof(UltraControlBase);
					Stream s = t.Module.Assembly.GetManifestResourceStream(t, "Graphics.ScenicRibbonScrollBarVerticalThumb.png");
					this.office2013VerticalScrollThumbImage = new Bitmap(s);
				}
				return this.office2013VerticalScrollThumbImage;
			}
		}

		/// <summary>
		/// Windows Vista Look Image
		/// Normal horizontal thumb.
		/// </summary>
		internal Bitmap WindowsVistaHorizontalScrollThumbNormalImage
		{
			get
			{
				if (this.windowsVistaHorizontalScrollThumbNormalImage == null)
				{
					Type t = typeof(UltraControlBase);
					Stream s = t.Module.Assembly.GetManifestResourceStream(t, "Graphics.WindowsVistaScrollBarHorizontalThumbNormal.png");
					this.windowsVistaHorizontalScrollThumbNormalImage = new Bitmap(s);
				}
				return this.windowsVistaHorizontalScrollThumbNormalImage;
			}
		}

		/// <summary>
		/// Windows Vista Look Image
		/// Hot tracked horizontal thumb.
		/// </summary>
		internal Bitmap WindowsVistaHorizontalScrollThumbHotTrackedImage
		{
			get
			{
				if (this.windowsVistaHorizontalScrollThumbHotTrackedImage == null)
				{
					Type t = typeof(UltraControlBase);
					Stream s = t.Module.Assembly.GetManifestResourceStream(t, "Graphics.WindowsVistaScrollBarHorizontalThumbHotTracked.png");
					this.windowsVistaHorizontalScrollThumbHotTrackedImage = new Bitmap(s);
				}
				return this.windowsVistaHorizontalScrollThumbHotTrackedImage;
			}
		}

		/// <summary>
		/// Windows Vista Look Image
		/// Pressed horizontal thumb.
		/// </summary>
		internal Bitmap WindowsVistaHorizontalScrollThumbPressedImage
		{
			get
			{
				if (this.windowsVistaHorizontalScrollThumbPressedImage == null)
				{
					Type t = typeof(UltraControlBase);
					Stream s = t.Module.Assembly.GetManifestResourceStream(t, "Graphics.WindowsVistaScrollBarHorizontalThumbPressed.png");
					this.windowsVistaHorizontalScrollThumbPressedImage = new Bitmap(s);
				}
				return this.windowsVistaHorizontalScrollThumbPressedImage;
			}
		}

		/// <summary>
		/// Windows Vista Look Image
		/// Normal vertical thumb.
		/// </summary>
		internal Bitmap WindowsVistaVerticalScrollThumbNormalImage
		{
			get
			{
				if (this.windowsVistaVerticalScrollThumbNormalImage == null)
				{
					Type t = typeof(UltraControlBase);
					Stream s = t.Module.Assembly.GetManifestResourceStream(t, "Graphics.WindowsVistaScrollBarVerticalThumbNormal.png");
					this.windowsVistaVerticalScrollThumbNormalImage = new Bitmap(s);
				}
				return this.windowsVistaVerticalScrollThumbNormalImage;
			}
		}

		/// <summary>
		/// Windows Vista Look Image
		/// Hot tracked vertical thumb.
		/// </summary>
		internal Bitmap WindowsVistaVerticalScrollThumbHotTrackedImage
		{
			get
			{
				if (this.windowsVistaVerticalScrollThumbHotTrackedImage == null)
				{
					Type t = typeof(UltraControlBase);
					Stream s = t.Module.Assembly.GetManifestResourceStream(t, "Graphics.WindowsVistaScrollBarVerticalThumbHotTracked.png");
					this.windowsVistaVerticalScrollThumbHotTrackedImage = new Bitmap(s);
				}
				return this.windowsVistaVerticalScrollThumbHotTrackedImage;
			}
		}

		/// <summary>
		/// Windows Vista Look Image
		/// Pressed vertical thumb.
		/// </summary>
		internal Bitmap WindowsVistaVerticalScrollThumbPressedImage
		{
			get
			{
				if (this.windowsVistaVerticalScrollThumbPressedImage == null)
				{
					Type t = typeof(UltraControlBase);
					Stream s = t.Module.Assembly.GetManifestResourceStream(t, "Graphics.WindowsVistaScrollBarVerticalThumbPressed.png");
					this.windowsVistaVerticalScrollThumbPressedImage = new Bitmap(s);
				}
				return this.windowsVistaVerticalScrollThumbPressedImage;
			}
		}
		#endregion Public Properties

		#region Activation

		/// <summary>
		/// Activates the scroll bar with the specified owning control.
		/// <br />Important: the owning control
		/// can only be set <i>once</i>.
		/// </summary>
		/// <param name="owningControl"></param>
		public void Activate(Control owningControl)
		{
			if (this.owningControl != null) 
				throw new System.NotSupportedException(SR.GetString("LE_NotSupportedException_114"));

			if ( owningControl == null )
				return;

			this.owningControl = owningControl;
			this.rightToLeft = this.owningControl.RightToLeft;

			this.owningControl.RightToLeftChanged	+= this.RightToLeftChangedHandler;
			this.owningControl.EnabledChanged		+= this.EnableChangedHandler;
		}
		#endregion Activation

		#region Event handlers
		/// <summary>
		/// Overrides protected void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)and
		/// notifies the listeners of the appearance change.
		/// </summary>
		/// <param name="propChangeInfo"></param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			if (propChangeInfo.PropId is ScrollBarPropertyIds)
			{
				ScrollBarPropertyIds sbPropId = (ScrollBarPropertyIds)propChangeInfo.PropId;
				if (sbPropId == ScrollBarPropertyIds.Default ||
					sbPropId == ScrollBarPropertyIds.ScrollBarArrowStyle)
				{
					this.ScrollThumbVersionChanged();
				}
				this.NotifyPropChange(ScrollBarPropertyIds.ScrollBarLook, propChangeInfo);
			}


			base.OnSubObjectPropChanged(propChangeInfo);
		}

		private void OnSubObjectDisposed(SubObjectBase subObject)
		{
			if (subObject == this.scrollBarLook)
			{
				this.scrollBarLook.SubObjectPropChanged	-= this.SubObjectPropChangeHandler;
				this.scrollBarLook.SubObjectDisposed	-= this.SubObjectDisposedHandler;
				this.scrollBarLook = null;

				if (!this.Disposed)
				{
					this.NotifyPropChange(ScrollBarPropertyIds.ScrollBarLook);
				}
			}
		}
		private void OnRightToLeftChanged(object sender, EventArgs e)
		{
			if (sender == this.owningControl)
			{
				this.rightToLeft = this.OwningControl.RightToLeft;
				this.NotifyPropChange(ScrollBarPropertyIds.RightToLeft);
			}
		}

		private void OnEnabledChanged(object sender, EventArgs e)
		{
			if (sender == this.owningControl)
			{
				this.NotifyPropChange(ScrollBarPropertyIds.Enabled);
			}
		}
		#endregion Event handlers

		#region ScrollBarElement

		internal void ScrollBarResized()
		{
			this.ScrollThumbVersionChanged();
		}

		private bool DoesScrollThumbNeedRecalculation()
		{
			return this.scrollThumbSizeVersion != this.lastScrollThumbSizeVersion;
		}

		/// <summary>
		/// Any change that affects thumb size bumps this counter; GetScrollThumbRect recomputes
		/// only when it differs from the last version it measured against.
		/// </summary>
		private void ScrollThumbVersionChanged()
		{
			// Wraps to int.MinValue rather than overflowing, so the counter keeps differing from
			// the recorded version and still forces one recalculation.
			if (this.scrollThumbSizeVersion == int.MaxValue)
			{
				this.scrollThumbSizeVersion = int.MinValue;
				return;
			}
			this.scrollThumbSizeVersion++;
		}

		internal Rectangle GetScrollThumbRect(Rectangle scrollTrackRect)
		{
			// While dragging, the thumb follows the drag position, which can lead Value when
			// Scroll handlers have not yet committed it.
			int val = this.IsThumbInDrag ? thumbDragScrollValue : this.Value;
			// The highest reachable position is Maximum + 1 - LargeChange, so the range of
			// positions is that minus Minimum; for 0..100 with LargeChange 10 it is 91 - 0 = 91.
			int trackSpan = this.Maximum + 1 - this.LargeChange;
			int importantTrackOffset = this.Minimum;
			int trackRange = trackSpan - importantTrackOffset;
			int trackExtent = this.orientation == Orientation.Vertical ? scrollTrackRect.Height : scrollTrackRect.Width;
			int thumbExtent;
			Size thumbSize;
			if(this.DoesScrollThumbNeedRecalculation())
			{
				// With a zero LargeChange the thumb gets a fixed, button-sized extent, because the
				// proportional ratio below would give zero.
				if(this.LargeChange == 0 )
				{
					UltraControlBase owningCtrl = this.owningControl as UltraControlBase;
					if ( owningCtrl != null )
					{
						if(this.orientation == Orientation.Vertical)
							thumbExtent = ScrollBarLook.GetHorizontalScrollBarHeightResolved(this.scrollBarLook, owningCtrl.ComponentRole);
						else
							thumbExtent = ScrollBarLook.GetVerticalScrollBarWidthResolved(this.scrollBarLook, owningCtrl.ComponentRole) ;
					}
					else
						thumbExtent = this.orientation == Orientation.Vertical ? SystemInformation.HorizontalScrollBarHeight : SystemInformation.VerticalScrollBarWidth;
				}
				else if(this.Minimum == this.Maximum)
					thumbExtent = trackExtent;
				else
				{
					// Thumb length is proportional to the page over the whole range: LargeChange
					// 10, range 91, track 200 gives 10 / 101 * 200 + 0.5, so 20 pixels.
					float ratio = (float)this.LargeChange / (float)(trackRange + this.LargeChange);
					thumbExtent = (int)(trackExtent * ratio + 0.5);

					ScrollBarUIElement scrollBarUIElement = this.ScrollBarElement as ScrollBarUIElement;
					if ( scrollBarUIElement != null )
					{
						// The extent is kept between the style minimum (or MinimumThumbSize) and
						// the track length, so a huge range still leaves a grabbable thumb.
						thumbExtent = Math.Min(Math.Max(scrollBarUIElement.StyleInfo.MinThumbExtentResolved, thumbExtent), trackExtent);
					}
					else
						thumbExtent = Math.Min(Math.Max(MinimumThumbSize, thumbExtent), trackExtent);
				}

				if(this.orientation == Orientation.Vertical)
					thumbSize = new Size(scrollTrackRect.Width, thumbExtent);
				else
					thumbSize = new Size(thumbExtent, scrollTrackRect.Height);

				// Recording the version here makes later calls reuse scrollThumbSize until
				// something calls ScrollThumbVersionChanged again.
				this.lastScrollThumbSizeVersion = this.scrollThumbSizeVersion;

				this.scrollThumbSize = thumbSize;
			}
			else
			{
				thumbSize = this.scrollThumbSize;
				thumbExtent = this.orientation == Orientation.Vertical ? thumbSize.Height : thumbSize.Width;
			}

			double scrollRatio = 0.0;
			// A zero range (LargeChange covering the whole span) leaves the ratio at 0, which
			// avoids dividing by zero and pins the thumb at the start.
			if (trackRange != 0)
				// need to key off of the current val, not off of the ivar val 
				// the double cast appears to be required. It makes sure that the computation 
				// is not an int / int division
				scrollRatio = (double)System.Math.Min( val - importantTrackOffset, trackRange ) / trackRange;

			// The offset is the fraction of the free track: Value 45 of range 91 on a 200-pixel
			// track with a 20-pixel thumb gives 45/91 * 180 + 0.5, so 89.
			int computedOffset = (int) (scrollRatio * (trackExtent - thumbExtent) + 0.5);
			Point thumbLoc;

			if(RightToLeft == RightToLeft.No)
			{
				if(this.orientation == Orientation.Vertical)
					thumbLoc = new Point(scrollTrackRect.X, scrollTrackRect.Y + computedOffset);
				else
					thumbLoc = new Point(scrollTrackRect.X + computedOffset, scrollTrackRect.Y);
			}
			else
			{
				// Right-to-left only mirrors horizontal bars: the offset is measured back from the
				// right edge, so the thumb's left edge is Right minus offset minus extent.
				if(this.orientation == Orientation.Vertical)
					thumbLoc = new Point(scrollTrackRect.X, scrollTrackRect.Y + computedOffset);
				else
					thumbLoc = new Point(scrollTrackRect.Right  - ( computedOffset + thumbExtent ), scrollTrackRect.Y); 
			}
				
			Rectangle rect = new Rectangle(thumbLoc, thumbSize);

			Rectangle lastRect = this.lastThumbRect;

			this.lastThumbRect = rect;

			// ThumbRect notification fires only when focus is shown, since only a focus cue
			// depends on the exact thumb bounds.
			if (rect != lastRect && this.ShowsFocus)
				this.NotifyPropChange(ScrollBarPropertyIds.ThumbRect);

			return this.lastThumbRect;
		}
		#endregion ScrollBarElement

		#region Initialization
		/// <summary>
		/// Initializes the scrolling range and the change amounts.
		/// </summary>
		/// <param name="minimum"></param>
		/// <param name="maximumDragValue"></param>
		/// <param name="smallChange"></param>
		/// <param name="largeChange"></param>
		public void Initialize(int minimum, int maximumDragValue, int smallChange, int largeChange)
		{
			if (smallChange < 0) 
				throw new System.ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_110"), smallChange, SR.GetString("LE_ArgumentOutOfRangeException_115"));

			if(largeChange < 0) 
				throw new System.ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_112"), largeChange, SR.GetString("LE_ArgumentOutOfRangeException_116"));

			if (maximumDragValue < minimum) 
				throw new System.ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_117"), maximumDragValue, SR.GetString("LE_ArgumentOutOfRangeException_118"));

			// The caller supplies the last draggable value, so the stored Maximum adds back the
			// page: drag max 91 with LargeChange 10 stores Maximum 100.
			int maximumValue;
			if (largeChange == 0)
				maximumValue = maximumDragValue;
			else
				maximumValue = maximumDragValue - 1 + largeChange;

			if (maximumValue < minimum)
			{
				string message = SR.GetString("LE_ArgumentException_185", maximumValue);
				throw new ArgumentException(message);
			}

			// Fields are written directly, bypassing the property setters, so that their
			// cross-checks and exceptions cannot fire on half-updated values; notifications are
			// sent afterwards.
			bool fMinimumChanged = ( this.minimum != minimum );
			bool fMaximumChanged = ( this.maximum != maximumValue );
			bool fSmallChangeChanged = ( this.smallChange != smallChange );
			bool fLargeChangeChanged= ( this.largeChange != largeChange );

			this.minimum = minimum;
			this.maximum = maximumValue;
			this.smallChange = smallChange;
			this.largeChange = largeChange;

			if ( fMinimumChanged || fMaximumChanged || fLargeChangeChanged )
				this.ScrollThumbVersionChanged();

			if ( fMinimumChanged )
				this.NotifyPropChange(ScrollBarPropertyIds.Minimum);

			if ( fMaximumChanged )
				this.NotifyPropChange(ScrollBarPropertyIds.Maximum);

			if ( fLargeChangeChanged )
				this.NotifyPropChange(ScrollBarPropertyIds.LargeChange);

			if ( fSmallChangeChanged )
				this.NotifyPropChange(ScrollBarPropertyIds.SmallChange);			

			// Value is clamped to the drag maximum, not to Maximum, so the thumb never sits past
			// the last full page; this path raises no ValueChanged.
			if (this.scrollValue > maximumDragValue)
			{
				this.scrollValue = maximumDragValue;
				this.NotifyPropChange(ScrollBarPropertyIds.Value);
			}
			else if (this.scrollValue < minimum)
			{
				this.scrollValue = minimum;
				this.NotifyPropChange(ScrollBarPropertyIds.Value);
			}
		}

		/// <summary>
		/// Returns the maximum drag value, given minimum, maximum and large change.
		/// </summary>
		/// <param name="minimum"></param>
		/// <param name="maximum"></param>
		/// <param name="largeChange"></param>
		/// <returns></returns>
		public int GetMaximumDragValue(int minimum, int maximum, int largeChange)
		{
			if ( largeChange < 0 )
				throw new System.ArgumentOutOfRangeException( SR.GetString("LE_ArgumentOutOfRangeException_112"), largeChange, SR.GetString("LE_ArgumentOutOfRangeException_111") );

			// An empty or inverted range returns maximum, so the result never falls below it.
			if ( minimum >= maximum )
				return maximum;

			if ( largeChange == 0 )
				return maximum;

			// LargeChange is capped at the range size, matching the LargeChange getter: 0..100
			// with page 500 caps it to 101 and returns 0.
			int LargeChange = Math.Min( largeChange, maximum - minimum + 1 );

			return maximum - LargeChange + 1;
		}
		#endregion Initialization

		#region Actions
		internal void MinMaxButtonPressed(ScrollButton direction)
		{
			int newValue = this.Value;

			// toggle the direction based on the RightToLeft setting
			direction = this.ToggleDirectionForRightToLeft(direction);

			ScrollEventType type;
			switch(direction)
			{
				case ScrollButton.Down:
				case ScrollButton.Right:
					// Last means the final full page, not Maximum; the clamp that follows keeps it
					// within Minimum..Maximum when LargeChange exceeds the range.
					newValue = Maximum + 1 - LargeChange;
					type = ScrollEventType.Last;
					break;
				case ScrollButton.Up:
				case ScrollButton.Left:
				default:
					newValue = this.Minimum;
					type = ScrollEventType.First;
					break;
			}

			newValue = Math.Min(Math.Max(newValue, this.Minimum), this.Maximum);

			this.OnScrollHelper(type, newValue);
		}

		internal void SmallIncrement(ScrollButton direction)
		{
			int newValue = this.Value;

			// toggle the direction based on the RightToLeft setting
			direction = this.ToggleDirectionForRightToLeft(direction);

			ScrollEventType type;
			switch(direction)
			{
				case ScrollButton.Down:
				case ScrollButton.Right:
					if (newValue <= this.Maximum)
						newValue += this.SmallChange;
					type = ScrollEventType.SmallIncrement;
					break;
				case ScrollButton.Up:
				case ScrollButton.Left:
				default:
					if (newValue >= this.Minimum)
						newValue -= this.SmallChange;
					type = ScrollEventType.SmallDecrement;
					break;
			}

			// Increments stop at the last full page (Maximum - LargeChange + 1) so a step near the
			// end cannot scroll past the visible end.
			if (newValue > this.Maximum - this.LargeChange)
				newValue = Maximum - this.LargeChange + 1;

			if (newValue < this.Minimum)
				newValue = this.Minimum;

			newValue = Math.Min(Math.Max(newValue, this.Minimum), this.Maximum);

			this.OnScrollHelper(type, newValue);
		}

		internal void LargeIncrement(ScrollButton direction)
		{
			int newValue = this.Value;

			// toggle the direction based on the RightToLeft setting
			direction = this.ToggleDirectionForRightToLeft(direction);

			ScrollEventType type;
			switch(direction)
			{
				case ScrollButton.Down:
				case ScrollButton.Right:
					if (newValue <= this.Maximum)
						newValue += this.LargeChange;
					type = ScrollEventType.LargeIncrement;
					break;
				case ScrollButton.Up:
				case ScrollButton.Left:
				default:
					if (newValue >= this.Minimum)
						newValue -= this.LargeChange;
					type = ScrollEventType.LargeDecrement;
					break;
			}

			if (newValue > this.Maximum - this.LargeChange)
				newValue = Maximum - this.LargeChange + 1;

			if (newValue < this.Minimum)
				newValue = this.Minimum;

			newValue = Math.Min(Math.Max(newValue, this.Minimum), this.Maximum);

			// A page step that lands on the current value raises no Scroll event.
			if ( this.Value == newValue )
				return;
		
			this.OnScrollHelper(type, newValue);
		}

		internal void EndScroll()
		{
			this.OnScrollHelper(ScrollEventType.EndScroll, this.Value);
			// Cleared so a later drag cannot reuse a stale grab offset.
			offsetAtStartDrag = 0;
		}
		internal void StartThumbDrag(int offsetX, int offsetY)
		{
			// Clears any suppression left by an earlier CancelScroll so this drag raises Scroll
			// events again.
			this.preventScrollNotifications = false;
			this.valueAtStartDrag = this.Value;
			this.thumbDragScrollValue = this.Value;
			this.draggingThumb = true;

			if (this.orientation == Orientation.Vertical)
				this.offsetAtStartDrag = offsetY;
			else
				this.offsetAtStartDrag = offsetX;

			this.OnScrollHelper(ScrollEventType.ThumbTrack, this.Value);
			this.ShowScrollTip();
		}

		internal void ThumbDragMove(ScrollTrackUIElement trackElement, int x, int y)
		{
			if (trackElement == null)
				return;

			ScrollBarUIElement parentElement = trackElement.GetAncestor(typeof(ScrollBarUIElement)) as ScrollBarUIElement;
			
			if (parentElement == null)
				return;

			float zoomFactor = parentElement.ControlElement.ZoomFactor;

			Rectangle rect = parentElement.DrawingRect;

			Point pt = new Point(x, y);

			ControlUIElementBase element = parentElement.ControlElement;

			IUltraControl uc = element.UltraControl;

			// extend the usage area to support moving the thumb outside of it
			if (this.orientation == Orientation.Vertical)
				rect.Inflate(8 * rect.Width, 2 * Infragistics.Win.UltraWinScrollBar.ScrollBarLook.GetHorizontalScrollBarHeightResolved(this.scrollBarLook, uc.ComponentRole));
			else
				rect.Inflate(2 * Infragistics.Win.UltraWinScrollBar.ScrollBarLook.GetVerticalScrollBarWidthResolved(this.scrollBarLook, uc.ComponentRole), 8 * rect.Height);

			int newValue;

			if (!rect.Contains(pt))
			{
				newValue = this.valueAtStartDrag;
			}
			else
			{
				Rectangle trackRect = trackElement.DrawingRectInsideBorders;
				int offset;
				int totalOffset;

				if (this.orientation == Orientation.Vertical)
				{
					// The grab offset is subtracted so the thumb keeps the same point under the
					// pointer instead of jumping its edge to it.
					pt.Y = pt.Y - this.offsetAtStartDrag;
					// The stored thumb size is unzoomed, so it is scaled to match the zoomed track
					// rectangle.
					int thumbExtent = Utilities.GetZoomedValue(this.scrollThumbSize.Height, element.ZoomFactor, false);
					totalOffset = trackRect.Height - thumbExtent;
					offset = pt.Y - trackRect.Top;
				}
				else
				{
					pt.X = pt.X - this.offsetAtStartDrag;
					int thumbExtent = Utilities.GetZoomedValue(this.scrollThumbSize.Width, element.ZoomFactor, false);
					if (RightToLeft == RightToLeft.No)
						offset = pt.X - trackRect.Left;
					else
						offset = trackRect.Right - pt.X - thumbExtent;
					// The horizontal free length has +1 while vertical does not; both are used as
					// the divisor below.
					totalOffset = trackRect.Width - thumbExtent + 1;
				}

				// The offset is clamped to 0..totalOffset so pointers beyond either end map to the
				// first or last value.
				offset = Math.Max(Math.Min(totalOffset, offset), 0);

				int trackSpan = this.Maximum + 1 - this.LargeChange;
				int importantTrackOffset = this.Minimum;
				int trackRange = trackSpan - importantTrackOffset;

				// Pixel offset is mapped linearly to value: offset 90 of 180 over range 91 gives
				// 46, plus Minimum.
				newValue = (int)((float)trackRange * (float)offset / (float)totalOffset + 0.5 )
					+ this.Minimum;
				newValue = Math.Min(Math.Max(newValue, Minimum), Maximum);
			}

			// Comparing with Value, not the last drag value, so moving back to the committed
			// position raises nothing.
			if (newValue == this.Value)
				return;

			this.thumbDragScrollValue = newValue;
			this.NotifyPropChange(ScrollBarPropertyIds.ThumbReposition);
			this.OnScrollHelper(ScrollEventType.ThumbTrack, newValue);
			
			if (this.OwningControl != null)
				UltraControlBase.UpdateHelper(this.OwningControl);

			this.ShowScrollTip();
		}

		internal void EndThumbDrag()
		{
			this.draggingThumb = false;

			// ThumbPosition is raised with Value (the committed value) after dragging stops, and
			// EndScroll then closes the scroll.
			this.OnScrollHelper(ScrollEventType.ThumbPosition, this.Value);

			this.EndScroll();

			this.ToolTipTool.Hide();

		}

		#endregion Actions

		private ScrollButton ToggleDirectionForRightToLeft(ScrollButton direction)
		{
			if(this.RightToLeft == RightToLeft.Yes)
			{
				switch(direction)
				{
					case(ScrollButton.Left):
						return ScrollButton.Right;
					case(ScrollButton.Right):
						return ScrollButton.Left;
				}
			}
			return direction;
		}

		#region Environment
		private void OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
		{
			if (e.Category != UserPreferenceCategory.Window)
				return;

			// Only window-metric changes matter here, and the notification fires only when the
			// system scroll bar sizes actually differ.
			if (SystemInformation.VerticalScrollBarWidth != this.scrollButtonSize.Width ||
				SystemInformation.HorizontalScrollBarHeight != this.scrollButtonSize.Height)
			{
				this.scrollButtonSize = new Size(SystemInformation.VerticalScrollBarWidth, SystemInformation.HorizontalScrollBarHeight);

				this.NotifyPropChange(ScrollBarPropertyIds.ScrollButtonSize);
			}
		}

		#endregion Environment

		#region Reset

		/// <summary>
		/// Returns a value indicating whether the scroll bar properties have been
		/// set or whether the defaults are left in place (helper method used by designers)
		/// </summary>
		/// <returns>True if any of the properties of the scroll bar object have been
		/// changed from their default values.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerialize()
		{
			return	this.ShouldSerializeLargeChange() ||
					this.ShouldSerializeMaximum() ||
					this.ShouldSerializeMinimum() ||
					this.ShouldSerializeOrientation() ||
					this.ShouldSerializeSmallChange() ||
					this.ShouldSerializeScrollBarLook() ||
					this.ShouldSerializeButtonStyle() ||
					this.ShouldSerializeValue() ||
					this.ShouldSerializeAutoDisable() ||
					this.accessibleDescription != null ||
					this.accessibleName != null ||
					this.AutoRepeatDelay != ScrollBarInfo.AutoRepeatDelayDefault ||
					this.ShouldSerializeViewStyle();
		}

		/// <summary>
		/// Resets the scroll bar properties to the default values (helper procedure provided for designers)
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void Reset()
		{
			this.ResetOrientation();
			this.ResetButtonStyle();
			//minimum and maximum are widened first so that no exception is thrown.
			this.minimum = Int32.MinValue;
			this.maximum = Int32.MaxValue;
			this.AutoRepeatDelay = ScrollBarInfo.AutoRepeatDelayDefault;
			//these reset the appropriate vars

			this.ResetMinimum();
			this.ResetMaximum();
			// Value goes back to Minimum, which is the default 0 only after ResetMinimum has run.
			this.ResetValue();
			this.ResetLargeChange();
			this.ResetSmallChange();
			this.ResetAutoDisable();
			this.accessibleDescription = null;
			this.accessibleName = null;
		}

		#endregion Reset
	
		#region Dispose

		#region Base Class Overrides

		/// <summary>
		/// Disposes of this instance
		/// </summary>
		protected override void OnDispose()
		{
			if ( this.owningControl != null )
			{
				this.owningControl.EnabledChanged			-= this.EnableChangedHandler;
				this.owningControl.RightToLeftChanged		-= this.RightToLeftChangedHandler;

				this.owningControl = null;
			}


			if ( this.scrollBarLook != null )
			{
				this.scrollBarLook.SubObjectPropChanged	-= this.SubObjectPropChangeHandler;
				this.scrollBarLook.SubObjectDisposed	-= this.SubObjectDisposedHandler;
				
				this.scrollBarLook = null;
			}

			if (this.office2007HorizontalScrollThumbImage != null)
				this.office2007HorizontalScrollThumbImage.Dispose();

			if (this.office2007VerticalScrollThumbImage != null)
				this.office2007VerticalScrollThumbImage.Dispose();

			if (this.scenicRibbonHorizontalScrollThumbImage != null)
				this.scenicRibbonHorizontalScrollThumbImage.Dispose();
        
			if (this.scenicRibbonVerticalScrollThumbImage != null)
				this.scenicRibbonVerticalScrollThumbImage.Dispose();

			if (this.office2010HorizontalScrollThumbImage != null)
				this.office2010HorizontalScrollThumbImage.Dispose();
        
			if (this.office2010VerticalScrollThumbImage != null)
				this.office2010VerticalScrollThumbImage.Dispose();

			if (this.office2013HorizontalScrollThumbImage != null)
				this.office2013HorizontalScrollThumbImage.Dispose();
        
			if (this.office2013VerticalScrollThumbImage != null)
				this.office2013VerticalScrollThumbImage.Dispose();

			// Releasing the system event hook may need window permission; failures are swallowed
			// so disposing never throws.
			try
			{
				//User preference is used for
				//the size of the value. We need
				//to catch security exceptions
				//around the usage of this capability.
				System.Security.Permissions.UIPermission all = new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionWindow.AllWindows);
				if ( Utilities.CanAssert )
					all.Assert();
				this.DisposeUserPrefChanged();
				System.Security.CodeAccessPermission.RevertAssert();
			}
			catch{}  

			base.OnDispose();
		}
		#endregion Base Class Overrides

		private void DisposeUserPrefChanged()
		{
			if (this.userPreferenceChangedHandler != null )
			{
				if ( this.userPreferenceEventSink != null )
				{
					this.userPreferenceEventSink.Release();
					this.userPreferenceEventSink = null;
				}

				this.userPreferenceChangedHandler = null;
			}
		}
		#endregion Dispose

		#region Public methods

		/// <summary>
		/// Sets the Visible = true
		/// </summary>
		public void Show()
		{
			this.Visible = true;
		}
		
		/// <summary>
		/// Sets the Visible = false
		/// </summary>
		public void Hide()
		{
			this.Visible = false;
		}
		#endregion     

		#region User Preference
		private void InitUserPreferenceChanged()
		{
			this.userPreferenceChangedHandler = new UserPreferenceChangedEventHandler(this.OnUserPreferenceChanged);
			this.userPreferenceEventSink = new UserPrefChangedEventSink(this.userPreferenceChangedHandler);
		}

		/// <summary>
		/// Holds the scroll bar's handler only weakly, so the static SystemEvents list keeps this
		/// small sink alive but not the ScrollBarInfo.
		/// </summary>
		internal class UserPrefChangedEventSink
		{
			private System.WeakReference handlerRef;

			internal UserPrefChangedEventSink(UserPreferenceChangedEventHandler handler)
			{
				handlerRef = new System.WeakReference(handler);
				Microsoft.Win32.SystemEvents.UserPreferenceChanged += new UserPreferenceChangedEventHandler(this.OnUserPreferenceChanged);
			}

			private void OnUserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
			{
				if ( handlerRef != null )
				{
					UserPreferenceChangedEventHandler handler = Utilities.GetWeakReferenceTarget(
						handlerRef) as UserPreferenceChangedEventHandler;
					// Once the handler has been collected, the sink unhooks itself on the next
					// notification.
					if ( handler != null )
						handler( sender, e );
					else
						this.Release();
				}
			}

			private void UnhookUserPreferenceChanged()
			{
				Microsoft.Win32.SystemEvents.UserPreferenceChanged -= new UserPreferenceChangedEventHandler(this.OnUserPreferenceChanged);
			}

			internal void Release()
			{
				// Cleared first so a notification arriving during unhooking does nothing.
				handlerRef = null;
				try
				{
					System.Security.Permissions.UIPermission all = new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionWindow.AllWindows);
					if ( Utilities.CanAssert )
						all.Assert();
					this.UnhookUserPreferenceChanged();
				}
				catch{}
			}
		}
		#endregion User Preference

		#region	--Tracking public properties


		/// <summary>
		/// Cancels the scroll operation.
		/// The Scroll event is raised with a
		/// CollectionChange.Cancel ScrollEventArgs
		/// argument.
		/// </summary>
		public void CancelScroll()
		{
			this.CancelScroll(true);
		}
		/// <summary>
		/// Cancels the scroll operation.
		/// The Scroll event is raised, if the
		/// preventScrollNotifications argument passed
		/// into this call is false, with a
		/// CollectionChange.Cancel ScrollEventArgs
		/// argument.
		/// </summary>
		/// <param name="preventScrollNotifications"></param>
		public void CancelScroll(bool preventScrollNotifications)
		{
			// Cancelling outside a scroll does nothing, so no flags can linger into the next one.
			if (this.IsScrollInProgress == false)
				return;

			this.preventScrollNotifications = preventScrollNotifications;
			this.scrollCancelled = true;
			this.draggingThumb = false;

			this.NotifyPropChange(ScrollBarPropertyIds.CancelScroll);
		}
		#endregion //Tracking public properties

		#region Accessibility Object
		/// <summary>
		/// Creates a new instance of the ScrollBarAccessibleObject class.
		/// </summary>
		/// <returns></returns>
		/// 
		public virtual AccessibleObject CreateAccessibilityInstance(AccessibleObject parent, UIElement scrollBarElement)
		{
			return new ScrollBarAccessibleObject(this, parent, scrollBarElement).AccessibleObject;
		}
		/// <summary>
		/// Creates a new instance of the ScrollBarAccessibleObject class.
		/// </summary>
		/// <returns></returns>
		public virtual AccessibleObject CreateAccessibilityInstance(AccessibleObject parent)
		{
			return this.CreateAccessibilityInstance(parent, null);
		}
		/// <summary>
		/// Creates a new instance of the ScrollBarAccessibleObject class.
		/// </summary>
		/// <returns></returns>
		public AccessibleObject CreateAccessibilityInstance()
		{
			return this.CreateAccessibilityInstance(null);
		}
		#endregion //Accessibilty Object

		#region PerformAction

		/// <summary>
		/// Performs the specified scroll action and ends the scroll operation.
		/// </summary>
		/// <param name="actionCode">The action to perform.</param>
		/// <returns>True if the action was performed.</returns>
		public bool PerformAction(ScrollBarAction actionCode)
		{
			return this.PerformAction(actionCode, true);
		}

		internal bool PerformAction(ScrollBarAction actionCode, bool fireEndScroll)
		{
			bool isVertical = this.Orientation == Orientation.Vertical;
			ScrollButton decrementButton = isVertical ? ScrollButton.Up : ScrollButton.Left;
			ScrollButton incrementButton = isVertical ? ScrollButton.Down : ScrollButton.Right;

			switch (actionCode)
			{
				case ScrollBarAction.First:
					this.MinMaxButtonPressed(decrementButton);
					break;
				case ScrollBarAction.Last:
					this.MinMaxButtonPressed(incrementButton);
					break;
				case ScrollBarAction.LargeDecrement:
					this.LargeIncrement(decrementButton);
					break;
				case ScrollBarAction.LargeIncrement:
					this.LargeIncrement(incrementButton);
					break;
				case ScrollBarAction.SmallDecrement:
					this.SmallIncrement(decrementButton);
					break;
				case ScrollBarAction.SmallIncrement:
					this.SmallIncrement(incrementButton);
					break;
				default:
					return false;
			}

			if (fireEndScroll)
				this.EndScroll();

			return true;
		}

		#endregion PerformAction

		#region EventHandlers

		#region Scroll
		/// <summary>
		/// Occurs when the Value property has changed, either by manipulating the scroll box (thumb) position, using the arrow buttons, or by pressing the PgUp or PgDn keys.
		/// </summary>
		[LocalizedDescription("LD_ScrollBarInfo_E_Scroll")]
		public event ScrollEventHandler	Scroll;
		#endregion Scroll

		#region ValueChanged
		/// <summary>
		/// Occurs when the Value property has changed.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is similar to the <see cref="UltraScrollBar.Scroll"/> event. The latter is raised for user initiated changes to the Value property
		/// while the <b>ValueChanged</b> event is raised when any change to the Value
		/// property occurs.
		/// </p>
		/// </remarks>
		/// <seealso cref="UltraScrollBar.Scroll"/>
		/// <seealso cref="UltraScrollBar.ValueChanged"/>
		/// <seealso cref="UltraScrollBar.Value"/>
		[LocalizedDescription("LD_ScrollBarInfo_E_ValueChanged")]
		public event EventHandler ValueChanged;
		#endregion ValueChanged

		#region ScrollTipShown

		/// <summary>
		/// Occurs when a ScroolTip is about to be shown.
		/// </summary>
		public event EventHandler<ScrollTipShownEventArgs> ScrollTipShown;
		#endregion ScrollTipShown

		#region	OnScroll
		/// <summary>
		/// Invokes the Scroll event handlers
		/// </summary>
		/// <param name="e">EventArgs associated with event.</param>
		protected virtual void OnScroll(ScrollEventArgs e)
		{
			// This holds the requested new value; a handler may change e.NewValue, and that change
			// is what triggers the thumb recalculation below.
			int oldValue = e.NewValue;

			// The flag is copied because an EndScroll clears the field before the suppression
			// check is made.
			bool preventScrollNotifications = this.preventScrollNotifications;

			bool invokeScroll = (this.Scroll != null) && !preventScrollNotifications;

			// EndScroll closes the transaction; the cancelled flag is kept when handlers will run,
			// so they can read IsScrollCancelled during EndScroll.
			if ( e.Type == ScrollEventType.EndScroll )
			{
				this.scrollInProgress = false;
				if ( !invokeScroll )
					this.scrollCancelled = false;

				this.preventScrollNotifications = false;
			}
			else
				scrollInProgress = true;

			if ( preventScrollNotifications )
				return;

			// Without Scroll handlers the value is applied directly; with handlers it is applied
			// in finally, after they may have altered e.NewValue.
			if (!invokeScroll )
			{
				this.Value = e.NewValue;
				return;
			}
			try
			{   
				Scroll.Invoke(this, e);
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				// The flags are cleared only after handlers run, so they still see the cancel
				// state during EndScroll.
				if ( e.Type == ScrollEventType.EndScroll )
				{
					this.scrollInProgress = false;
					this.scrollCancelled = false;
					this.preventScrollNotifications = false;
				}

				this.Value = e.NewValue;
				// Thumb tracking skips the version bump; the drag path positions the thumb from
				// thumbDragScrollValue instead.
				if ( e.Type != ScrollEventType.ThumbTrack && e.NewValue != oldValue )
					this.ScrollThumbVersionChanged();
			}
		}
		/// <summary>
		/// Invokes the ValueChanged event handlers
		/// </summary>
		/// <param name="e">EventArgs associated with event.</param>
		protected virtual void OnValueChanged(EventArgs e)
		{
			if (this.ValueChanged == null)
				return;

			try
			{   
				ValueChanged.Invoke(this, e);
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Raises the ScrollTipShown event
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnScrollTipShown(ScrollTipShownEventArgs e)
		{
			EventHandler<ScrollTipShownEventArgs> eh = this.ScrollTipShown;
			if (eh != null)
				eh(this, e);
		}
		#endregion OnScroll
		#endregion EventHandlers

		#region ScrollTipShownEventArgs

		///<summary>
		/// Provides data for the <b>ScrollTipShown</b> event.
		///</summary>
		public class ScrollTipShownEventArgs : EventArgs
		{			
			#region Member Variables
			[LocalizedDescription("LD_ScrollBarInfo_P_ScrollTipText")]
			private string scrollTipText;

			[LocalizedDescription("LD_ScrollBarInfo_P_ShowScrollTip")]
			private bool showScrollTip = true;
			#endregion Member Variables

			#region Constructors

			/// <summary>
			/// Initializes a new instance of the <see cref="ScrollTipShownEventArgs"/> class.
			/// </summary>
			/// <param name="scrollTipText"></param>
			public ScrollTipShownEventArgs(string scrollTipText)
				: base()
			{
				this.scrollTipText = scrollTipText;
			}
			
			#endregion Constructors
			
			#region Public Properties

			/// <summary>
			/// Gets or sets the initial display text.
			/// </summary>
			public string ScrollTipText
			{
				get{return this.scrollTipText;}
				set{this.scrollTipText = value;}
			}

			/// <summary>
			/// Gets or sets whether the ScrollTip is dislayed
			/// </summary>
			public bool ShowScrollTip
			{
				get{return this.showScrollTip;}
				set{this.showScrollTip = value;}
			}
			
			#endregion Public Properties
		}

		#endregion ScrollTipShownEventArgs

		#region GetScrollPercent

		/// <summary>
		/// Returns a double value containing the percent to which the scrollbar has been scrolled..
		/// </summary>
		public double GetScrollPercent()
		{
			double maximumDragValue = this.MaximumDragValue;
			double minimum = this.Minimum;
			double currentValue = this.Value;

			// Percent of the draggable range: Value 45 with 0..91 gives 49.45; a zero range
			// divides by zero and yields NaN or infinity.
			double percent = ( currentValue - minimum ) / ( maximumDragValue - minimum ) * 100 ;

			return percent;
		}

		#endregion GetScrollPercent

		#region GetButtonStyleResolved

		/// <summary>
		/// For internal use only.
		/// </summary>
		/// <param name="owningControl">For internal use only.</param>
		/// <returns></returns>
		public UIElementButtonStyle GetButtonStyleResolved(IUltraControl owningControl)
		{
			if (owningControl == null)
				throw new ArgumentNullException();

			Infragistics.Win.AppStyling.ComponentRole componentRole = owningControl.ComponentRole;

			// for attribution a scroll bar always has the role "ScrollBar" and
			// the buttons have the role "ScrollBarButton"
			Infragistics.Win.AppStyling.UIRole scrollButtonRole = componentRole == null ? null : componentRole.GetRole( "ScrollBarButton" );

			return ScrollBarInfo.GetButtonStyleResolved(
				this,
				componentRole,
				scrollButtonRole,
				this.viewStyle );

		}

		internal static UIElementButtonStyle GetButtonStyleResolved( ScrollBarInfo scrollInfo, Infragistics.Win.AppStyling.ComponentRole componentRole, Infragistics.Win.AppStyling.UIRole scrollButtonRole, ScrollBarViewStyle viewStyle)
		{
			object rolePropertyValue = scrollButtonRole == null ? null : (object)scrollButtonRole.GetButtonStyle(componentRole);
			object instancePropertyValue = scrollInfo == null ? null : (object)scrollInfo.ButtonStyle;

			// Only a Default instance style is replaced by the view style's button style; an
			// explicit style stays as set.
			if (instancePropertyValue == null ||
				(UIElementButtonStyle)instancePropertyValue == UIElementButtonStyle.Default)
			{
				switch ( viewStyle )
				{
					case ScrollBarViewStyle.Office2007:
					case ScrollBarViewStyle.Outlook2007:
						instancePropertyValue = UIElementButtonStyle.Office2007ScrollbarButton;
						break;
					case ScrollBarViewStyle.WindowsVista:
						instancePropertyValue = UIElementButtonStyle.WindowsVistaButton;
						break;
					case ScrollBarViewStyle.ScenicRibbon:
						instancePropertyValue = UIElementButtonStyle.ScenicRibbonScrollbarButton;
						break;
					case ScrollBarViewStyle.Office2010:
						instancePropertyValue = UIElementButtonStyle.Office2010ScrollbarButton;
						break;
					case ScrollBarViewStyle.Office2013:
						instancePropertyValue = UIElementButtonStyle.Office2013ScrollbarButton;
						break;
					case ScrollBarViewStyle.Windows8:
						instancePropertyValue = UIElementButtonStyle.Flat;
						break;
				}
			}

			Infragistics.Win.AppStyling.ResolutionOrder resolutionOrder = 
				componentRole != null ? componentRole.ResolutionOrder : Infragistics.Win.AppStyling.ResolutionOrder.ControlOnly;

			// Role and instance values are merged by the component role's resolution order; with
			// no role the control value wins, and Button3D is the final fallback.
			UIElementButtonStyle result = (UIElementButtonStyle)Infragistics.Win.AppStyling.StyleUtilities.CalculateResolvedValue(
				resolutionOrder, 
				rolePropertyValue, 
				instancePropertyValue, 
				UIElementButtonStyle.Default, 
				UIElementButtonStyle.Button3D);

			return result;
		}

		#endregion GetButtonStyleResolved

		#region OnScroll Helper
		internal void OnScrollHelper(ScrollEventType type, int newValue)
		{
			ScrollOrientation orientation = (this.orientation == System.Windows.Forms.Orientation.Horizontal) ? ScrollOrientation.HorizontalScroll : ScrollOrientation.VerticalScroll;
			// The event's old value is the current Value, taken before OnScroll may change it.
			this.OnScroll(new ScrollEventArgs(type, this.Value, newValue, orientation));
		}
		#endregion OnScroll Helper

		#region ScrollBarLook IfAllocated
		/// <summary>
		/// Returns the ScrollBarLookif it has been allocated
		/// </summary>
		/// <returns></returns>
		public ScrollBarLook GetScrollBarLookIfAllocated()
		{
			return this.scrollBarLook;
		}
		#endregion ScrollBarLook IfAllocated

		#region ShowScrollTip
		private void ShowScrollTip()
		{
			if (!this.ScrollTipsEnabled)
				return;

			// The tip shows the committed value, which during a drag can lag the thumb position.
			ScrollTipShownEventArgs args = new ScrollTipShownEventArgs(this.scrollValue.ToString());
			this.OnScrollTipShown(args);

			if (!args.ShowScrollTip)
			{
				if (this.toolTipTool != null && this.toolTipTool.IsVisible)
					this.toolTipTool.Hide();

				return;
			}

			Control c = this.OwningControl;

			Infragistics.Win.ToolTip tt = this.ToolTipTool;
			// A zero auto-pop delay keeps the tip visible for as long as the drag continues.
			tt.AutoPopDelay = 0;//default behavior is 5000
			tt.ToolTipText = args.ScrollTipText;
			
			if (!tt.IsVisible)
			{
				// Use the Cursor class instead of SystemInformation
				Point pt = Cursor.Position;

				Rectangle rect = c.DisplayRectangle;
				rect = c.RectangleToScreen(rect);

				bool showOnTop = true;
				bool showHorizontally = true;
				switch (this.Orientation)
				{
					case Orientation.Horizontal:
						// The bounds rectangle is doubled across the bar so the tip has room
						// beside a horizontal bar (below it) or a vertical bar (beside it).
						rect.Height = rect.Height * 2;
						showOnTop = false;
						break;
					case Orientation.Vertical:
						rect.Width = rect.Width * 2;
						showHorizontally = false;
						break;
				}

				tt.Show(new Rectangle(pt, Size.Empty),
					WindowsTooltipStyle.NONE,
					showOnTop , showHorizontally, 
					true, rect, true, true);
			}
		}
		#endregion ShowScrollTip
	}
}
