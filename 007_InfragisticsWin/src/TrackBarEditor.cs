using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Automation.Provider;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UIAutomation.Stubs;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win
{
	#region TrackBarEditor Class

	/// <summary>
	/// An editor which represents a Windows 7 style Slider Control.
	/// </summary>
	/// <seealso cref="EmbeddableEditorBase"/>
	/// <seealso cref="EmbeddableEditorBase.ValueChanged"/>
	/// <seealso cref="UltraTrackBar"/>
	public class TrackBarEditor : EmbeddableEditorBase
	{
		#region Constants and Statics

		/// <summary>
		/// The component role used for resolving this component's elements.
		/// </summary>
		internal Infragistics.Win.AppStyling.ComponentRole componentRole;

		private static Size DefaultXPThumbSizeHorizontal = new Size(11, 21);
		private static Size DefaultXPThumbSizeVertical = new Size(21, 11);
		private static Size DefaultOffice2007ThumbSizeHorizontal = new Size(11, 15);
		private static Size DefaultOffice2007ThumbSizeVertical = new Size(15, 11);
		private static Size DefaultVistaThumbSizeHorizontal = new Size(11, 19);
		private static Size DefaultVistaThumbSizeVertical = new Size(19, 11);

		private const TrackBarViewStyle DefaultViewStyle = TrackBarViewStyle.Standard;

		/// <summary>
		/// The default value of the <see cref="TrackThickness"/> property.
		/// </summary>
		public const int DefaultTrackThickness    =  -1; // take the thickness given from the renderer.

		/// <summary>
		/// The default value of the <see cref="TrackBarEditor.MaxValue"/> property.
		/// </summary>
		public const int DefaultMaxValue          =  10;

		/// <summary>
		/// The default value of the <see cref="TrackBarEditor.MinValue"/> property.
		/// </summary>
		public const int DefaultMinValue          =   0;

		/// <summary>
		/// The default value of the <see cref="TrackBarEditor.LargeChange"/> property.
		/// </summary>
		public const int DefaultLargeChange       =   5;

		/// <summary>
		/// The default value of the <see cref="TrackBarEditor.SmallChange"/> property.
		/// </summary>
		public const int DefaultSmallChange       =   1;

		/// <summary>
		/// The default value of the <see cref="TrackBarButtonSettings.ButtonSpacing"/> property.
		/// </summary>
		public const int DefaultButtonSpacing     =   1;

		internal const string AppStyleViewStyle						= "ViewStyle";
		internal const string AppStyleMajorTickmarkExtent			= "MajorTickmarkExtent";
		internal const string AppStyleMajorTickmarkThickness		= "MajorTickmarkThickness";
		internal const string AppStyleMidpointTickmarkExtent		= "MidpointTickmarkExtent";
		internal const string AppStyleMidpointTickmarkThickness		= "MidpointTickmarkThickness";
		internal const string AppStyleMinorTickmarkExtent			= "MinorTickmarkExtent";
		internal const string AppStyleMinorTickmarkThickness		= "MinorTickmarkThickness";
		internal const string AppStyleTrackThickness				= "TrackThickness";
		internal const string AppStyleButtonSize					= "ButtonSize";
		internal const string AppStyleMajorTickmarkLocation			= "MajorTickmarkLocation";
		internal const string AppStyleMinorTickmarkLocation			= "MinorTickmarkLocation";
		internal const string AppStyleMidpointTickmarkLocation		= "MidpointTickmarkLocation";

		internal enum CachedStyleProperties
		{
			ButtonSize,
			MajorTickmarkExtent,
			MajorTickmarkLocation,
			MajorTickmarkThickness,
			MidpointTickmarkExtent,
			MidpointTickmarkLocation,
			MidpointTickmarkThickness,
			MinorTickmarkExtent,
			MinorTickmarkLocation,
			MinorTickmarkThickness,
			TrackThickness,
			ViewStyle
		};

		#endregion Constants

		#region Member Variables

		// Cache SubObject Event handlers
		//
		private SubObjectDisposedEventHandler subObjectDisposedHandler;

		private TrackBarViewStyle viewStyle = TrackBarViewStyle.Standard;
		private int trackThickness = TrackBarEditor.DefaultTrackThickness;
		private int largeChange = 5;
		private int smallChange = 1;

		private Orientation orientation = Orientation.Horizontal;

		private object baseValue = (object)DefaultMinValue;

		private TrackClickAction trackClickAction = TrackClickAction.Default;

		private TickmarkSettings majorTickmarkSettings = null;
		private TickmarkSettings minorTickmarkSettings = null;

		private Point        thumbOffset = Point.Empty;
		private Size         cachedThumbImageSize = Size.Empty;
		private Size         thumbSize = Size.Empty;

		private TrackBarKeyActionMappings keyActionMappings = null;
		private TrackBarButtonSettings buttonSettings;

		private AppearanceHolder thumbAppearanceHolder;
		private AppearanceHolder thumbHotTrackAppearanceHolder;
		private AppearanceHolder thumbPressedAppearanceHolder;

		private AppearanceHolder trackAppearanceHolder;

		private MidpointSettings midpointSettings;

		/// <summary>
		/// The counter starts at int.MinValue, and each change that affects element layout bumps it
		/// by one (see BumpEmbeddableElementCacheVersion).
		/// </summary>
		private int embeddableElementCacheVersion = int.MinValue;

		private bool haveCalculatedThumbSize = false;

		private EditorStylePropertyCache stylePropertyCache;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Creates a new instance of the <see cref="TrackBarEditor"/> class. Intended for use by design(time) tools only. For normal use, construct a new instance using one of the constructors that accepts a defaultOwner parameter.
		/// </summary>
		/// <seealso cref="TrackBarEditor.TrackBarEditor(EmbeddableEditorOwnerBase)"/>
		public TrackBarEditor()
			: this(null)
		{
		}

		/// <summary>
		/// Creates a new instance of the <see cref="TrackBarEditor"/> class.
		/// </summary>
		/// <param name="defaultOwner">The EmbeddableEditorOwnerBase instance that will provide information about how the object is renderered and edited.</param>
		public TrackBarEditor(EmbeddableEditorOwnerBase defaultOwner)
			: base(defaultOwner)
		{
			// StyleManager.StyleChanged is static and would keep this editor reachable
			// indefinitely. OnDispose removes the handler again.
			Infragistics.Win.AppStyling.StyleManager.StyleChanged += new StyleChangedEventHandler(StyleManager_StyleChanged);

			this.EditorSharedObjectName = "TrackBarEditor";

			// With no element yet, only an explicit ThumbSize can be cached here. Otherwise the
			// cache stays empty until an element exists.
			this.RefreshCachedThumbSize();
		}

		#endregion Constructor

		#region Events

		/// <summary>
		/// Occurs when the <see cref="TrackBarEditor.Value"/> property changes.
		/// </summary>
		/// <seealso cref="TrackBarValueChangingEventHandler"/>
		/// <seealso cref="TrackBarValueChangingEventArgs"/>
		/// <seealso cref="TrackBarEditor.Value"/>
		public event TrackBarValueChangingEventHandler ValueObjectChanging;

		// We will cache the calculated thumb size when something changes that could affect it.
		// The value will not normally be recalculated for performance reasons.
		private void StyleManager_StyleChanged(object sender, StyleChangedEventArgs e)
		{
			// A style change can swap the thumb images, so the cached thumb size is recalculated.
			this.RefreshCachedThumbSize();
		}

		#endregion Events

		#region Properties

		#region Public Properties

		#region ButtonSettings

		/// <summary>
		/// Provides access to the buttons for the track of this TrackBarEditor instance.
		/// </summary>
		public TrackBarButtonSettings ButtonSettings
		{
			get
			{
				if (this.buttonSettings == null)
				{
					this.buttonSettings = new TrackBarButtonSettings(this);
					this.buttonSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					// Track when a sub object is disposed
					//
					this.buttonSettings.SubObjectDisposed += this.SubObjectDisposedHandler;
				}

				return this.buttonSettings;
			}
		}

		/// <summary>
		/// Returns true if <see cref="TrackBarEditor.ButtonSettings"/> has been allocated.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]   
		public bool HasButtonSettings
		{
			get { return this.buttonSettings != null; }
		}

		#endregion // ButtonSettings

		#region CurrentState

		/// <summary>
		/// Returns the current state fo the <see cref="TrackBarEditor"/>.
		/// </summary>
		public TrackBarState CurrentState
		{
			get
			{
				TrackBarState state = default(TrackBarState);

				// Make sure we return the proper orientation. It shouldn't default to horizontal.
				//
				if (this.Orientation == Orientation.Vertical)
					state |= TrackBarState.Vertical;
				else
					state |= TrackBarState.Horizontal;

				// The cast assumes ElementBeingEdited is always a TrackBarEmbeddableUIElement
				// whenever it is set, which GetEmbeddableElement ensures for elements it creates.
				if ( this.ElementBeingEdited != null && ((TrackBarEmbeddableUIElement)this.ElementBeingEdited).IsThumbDragging )
					state |= TrackBarState.ThumbDrag;

				// These flags are matched against the key action mappings, so a null value can
				// enable or disable particular keys.
				if ( this.baseValue == null || this.baseValue == DBNull.Value )
					state |= TrackBarState.NullValue;

				return state;
			}
		}

		#endregion CurrentState
 
		#region KeyActionMappings

		/// <summary>
		/// Returns or sets a collection that controls the actions that take place when a key is pressed.
		/// </summary>
		/// <seealso cref="TrackBarKeyActionMappings"/>
		public TrackBarKeyActionMappings KeyActionMappings
		{
			get
			{
				if ( null == this.keyActionMappings )
				{
					this.keyActionMappings = new TrackBarKeyActionMappings();
				}

				return this.keyActionMappings;
			}
		}

		#endregion KeyActionMappings

		#region LargeChange

		/// <summary>
		/// Returns or sets how much the <see cref="TrackBarEditor.Value"/> property should be incremented when the <b>Up</b> or <b>Right</b> keys, or the <b>PagUp</b> key are used.
		/// </summary>
		/// <remarks>
		/// The <see cref="LargeChange"/> can also be used to increment the Value property when using the the is determined by the <see cref="TrackClickAction"/> property.
		/// </remarks>
		/// <seealso cref="TrackBarEditor.SmallChange"/>
		/// <seealso cref="TrackClickAction"/>
		public int LargeChange
		{
			get { return this.largeChange; }
			set
			{
				// Zero is accepted and makes the matching keys, buttons and track clicks leave the
				// value unchanged. Only negative values throw.
				if (value < 0)
					throw new ArgumentOutOfRangeException("value", SR.GetString("LE_ArgumentOutOfRangeException_116"));

				if ( this.largeChange != value )
				{
					this.largeChange = value;
					this.NotifyPropChange( TrackBarPropertyIds.LargeChange );
				}
			}
		}

		#endregion LargeChange

		#region MaxValue

		/// <summary>
		/// Returns the largest value that corresponds to the maximum value of the slider.
		/// </summary>
		/// <seealso cref="TrackBarEditor.MinValue"/>
		public int MaxValue
		{
			get
			{
				// Use a protected member instead to make it easier to override the element in derived classes
				TrackBarEmbeddableUIElement element = this.ElementBeingEdited as TrackBarEmbeddableUIElement;				

				// Without an element being edited the range is always the 0 to 10 default,
				// whatever the element would report.
				if (element == null)
					return DefaultMaxValue;

				return element.MaxValue;
			}
		}

		#endregion MaxValue

		#region MidpointSettings

		/// <summary>
		/// Provides access to the midpoint tickmark settings.
		/// </summary>
		public MidpointSettings MidpointSettings
		{
			get
			{
				if ( this.midpointSettings == null )
				{
					this.midpointSettings = new MidpointSettings(this);
					this.midpointSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					this.midpointSettings.SubObjectDisposed += new SubObjectDisposedEventHandler(this.SubObjectDisposedHandler);
				}

				return this.midpointSettings;
			}
		}

		/// <summary>
		/// Returns true if <see cref="TrackBarEditor.MidpointSettings"/> has been allocated.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]   
		public bool HasMidpointSettings
		{
			get { return this.midpointSettings != null; }
		}

		#endregion MidpointSettings

		#region MinValue

		/// <summary>
		/// Returns the smallest value that corresponds to the minimum value of the slider.
		/// </summary>
		/// <seealso cref="TrackBarEditor.MaxValue"/>
		[DefaultValue(DefaultMinValue)] 
		public int MinValue
		{
			get
			{
				// Use a protected member instead to make it easier to override the element in derived classes
				TrackBarEmbeddableUIElement element = this.ElementBeingEdited as TrackBarEmbeddableUIElement;				

				if (element == null)
					return DefaultMinValue;

				return element.MinValue;
			}
		}

		#endregion MinValue

		#region Orientation

		/// <summary>
		/// Determines whether the <see cref="TrackBarEditor"/> is orientated vertically or horizontally.
		/// </summary>
		public Orientation Orientation
		{
			get
			{
				return this.orientation;
			}
			set
			{
				if (this.orientation == value)
					return;

				// An undefined enum value throws only when it differs from the current value,
				// because the equality check above returns first.
				if (!Enum.IsDefined(typeof(Orientation), value))
					throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(Orientation));

				this.orientation = value;

				// Horizontal and vertical thumbs use different roles and default sizes, so the
				// cached thumb size has to be recalculated before the change is announced.
				this.RefreshCachedThumbSize();

				this.SafeResetElementBeingEditedCache();

				this.NotifyPropChange(TrackBarPropertyIds.Orientation);
			}
		}

		#endregion Orientation

		#region SmallChange

		/// <summary>
		/// Gets or sets how much the <see cref="TrackBarEditor.Value"/> property should be incremented when the <b>Down</b> or <b>Left</b> keys are used.
		/// </summary>
		/// <remarks>
		/// The SmallChange can also be used to increment the Value property when using the the is determined by the <see cref="TrackClickAction"/> property.
		/// </remarks>
		/// <seealso cref="TrackBarEditor.LargeChange"/>
		/// <seealso cref="TrackClickAction"/>
		public int SmallChange
		{
			get { return this.smallChange; }
			set
			{
				// Zero is accepted, the same as for LargeChange.
				if (value < 0)
					throw new ArgumentOutOfRangeException("value", SR.GetString("LE_ArgumentOutOfRangeException_115"));

				if ( this.smallChange != value )
				{
					this.smallChange = value;
					this.NotifyPropChange( TrackBarPropertyIds.SmallChange );
				}
			}
		}

		#endregion SmallChange

		#region ThumbAppearance

		/// <summary>
		/// Returns or sets the object that controls the appearance of the thumb when the <see cref="TrackBarEditor"/> instance is in its standard state.
		/// </summary>
		/// <seealso cref="EmbeddableEditorBase.HasOverriddenImage"/>
		/// <seealso cref="TrackBarEditor.ThumbHotTrackAppearance"/>
		/// <seealso cref="TrackBarEditor.ThumbPressedAppearance"/>
		/// <seealso cref="TrackBarEditor.HasButtonSettings"/>
		public AppearanceBase ThumbAppearance
		{
			get
			{
				if (this.thumbAppearanceHolder == null)
				{
					this.thumbAppearanceHolder = new AppearanceHolder();
					this.thumbAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.thumbAppearanceHolder.Appearance;
			}
			set
			{
				// The setter always runs when no appearance is set yet, even if the value equals
				// the holder's current Appearance, so that assigning an appearance is recorded as
				// a set value.
				if (this.thumbAppearanceHolder == null || !this.thumbAppearanceHolder.HasAppearance || value != this.thumbAppearanceHolder.Appearance)
				{
					if (this.thumbAppearanceHolder == null)
					{
						this.thumbAppearanceHolder = new AppearanceHolder();
						this.thumbAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.thumbAppearanceHolder.Appearance = value;

					this.SafeResetElementBeingEditedCache();
					// A thumb appearance can carry an image that changes the thumb size, so the
					// cached size is recalculated.
					this.RefreshCachedThumbSize();

					this.NotifyPropChange(TrackBarPropertyIds.ThumbAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TrackBarEditor.ThumbAppearance"/> property has been set and needs to be serialized.
		/// </summary>
		/// <seealso cref="TrackBarEditor.ThumbAppearance"/>
		/// <seealso cref="TrackBarEditor.ResetThumbAppearance"/>
		public bool HasThumbAppearance
		{
			get { return this.thumbAppearanceHolder != null && this.thumbAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Resets the <see cref="TrackBarEditor.ThumbAppearance"/> to its default state.
		/// </summary>
		/// <seealso cref="TrackBarEditor.ThumbAppearance"/>
		/// <seealso cref="TrackBarEditor.HasThumbAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetThumbAppearance()
		{
			if (this.HasThumbAppearance)
			{
				this.thumbAppearanceHolder.Reset();

				this.RefreshCachedThumbSize();

				this.NotifyPropChange(TrackBarPropertyIds.ThumbAppearance);
			}
		}

		#endregion ThumbAppearance

		#region ThumbHotTrackAppearance

		/// <summary>
		/// Returns or sets the object that controls the appearance of the thumb when the mouse hovers over it.
		/// </summary>
		/// <seealso cref="EmbeddableEditorBase.HasOverriddenImage"/>
		/// <seealso cref="TrackBarEditor.ThumbAppearance"/>
		/// <seealso cref="TrackBarEditor.ThumbPressedAppearance"/>
		/// <seealso cref="TrackBarEditor.HasButtonSettings"/>
		public AppearanceBase ThumbHotTrackAppearance
		{
			get
			{
				if (this.thumbHotTrackAppearanceHolder == null)
				{
					this.thumbHotTrackAppearanceHolder = new AppearanceHolder();
					this.thumbHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.thumbHotTrackAppearanceHolder.Appearance;
			}
			set
			{
				if (this.thumbHotTrackAppearanceHolder == null || !this.thumbHotTrackAppearanceHolder.HasAppearance || value != this.thumbHotTrackAppearanceHolder.Appearance)
				{
					if (this.thumbHotTrackAppearanceHolder == null)
					{
						this.thumbHotTrackAppearanceHolder = new AppearanceHolder();
						this.thumbHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.thumbHotTrackAppearanceHolder.Appearance = value;

					this.SafeResetElementBeingEditedCache();
					this.RefreshCachedThumbSize();

					this.NotifyPropChange(TrackBarPropertyIds.ThumbHotTrackAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TrackBarEditor.ThumbHotTrackAppearance"/> property has been set and needs to be serialized.
		/// </summary>
		/// <seealso cref="TrackBarEditor.ThumbHotTrackAppearance"/>
		/// <seealso cref="TrackBarEditor.ResetThumbHotTrackAppearance"/>
		public bool HasThumbHotTrackAppearance
		{
			get { return this.thumbHotTrackAppearanceHolder != null && this.thumbHotTrackAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Resets the <see cref="TrackBarEditor.ThumbHotTrackAppearance"/> to its default state.
		/// </summary>
		/// <seealso cref="TrackBarEditor.ThumbHotTrackAppearance"/>
		/// <seealso cref="TrackBarEditor.HasThumbHotTrackAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetThumbHotTrackAppearance()
		{
			if (this.HasThumbHotTrackAppearance)
			{
				this.thumbHotTrackAppearanceHolder.Reset();

				this.RefreshCachedThumbSize();

				this.NotifyPropChange(TrackBarPropertyIds.ThumbHotTrackAppearance);
			}
		}

		#endregion ThumbHotTrackAppearance

		#region ThumbPressedAppearance

		/// <summary>
		/// Returns or sets the object that controls the appearance of the thumb when the mouse presses it.
		/// </summary>
		/// <seealso cref="EmbeddableEditorBase.HasOverriddenImage"/>
		/// <seealso cref="TrackBarEditor.ThumbAppearance"/>
		/// <seealso cref="TrackBarEditor.ThumbHotTrackAppearance"/>
		/// <seealso cref="TrackBarEditor.HasButtonSettings"/>
		public AppearanceBase ThumbPressedAppearance
		{
			get
			{
				if (this.thumbPressedAppearanceHolder == null)
				{
					this.thumbPressedAppearanceHolder = new AppearanceHolder();
					this.thumbPressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.thumbPressedAppearanceHolder.Appearance;
			}
			set
			{
				if (this.thumbPressedAppearanceHolder == null || !this.thumbPressedAppearanceHolder.HasAppearance || value != this.thumbPressedAppearanceHolder.Appearance)
				{
					if (this.thumbPressedAppearanceHolder == null)
					{
						this.thumbPressedAppearanceHolder = new AppearanceHolder();
						this.thumbPressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.thumbPressedAppearanceHolder.Appearance = value;

					this.SafeResetElementBeingEditedCache();
					this.RefreshCachedThumbSize();

					this.NotifyPropChange(TrackBarPropertyIds.ThumbPressedAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TrackBarEditor.ThumbPressedAppearance"/> property has been set and needs to be serialized.
		/// </summary>
		/// <seealso cref="TrackBarEditor.ThumbPressedAppearance"/>
		/// <seealso cref="TrackBarEditor.ResetThumbPressedAppearance"/>
		public bool HasThumbPressedAppearance
		{
			get { return this.thumbPressedAppearanceHolder != null && this.thumbPressedAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Resets the <see cref="TrackBarEditor.ThumbPressedAppearance"/> to its default state.
		/// </summary>
		/// <seealso cref="TrackBarEditor.ThumbPressedAppearance"/>
		/// <seealso cref="TrackBarEditor.HasThumbPressedAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetThumbPressedAppearance()
		{
			if (this.HasThumbPressedAppearance)
			{
				this.thumbPressedAppearanceHolder.Reset();

				this.RefreshCachedThumbSize();

				this.NotifyPropChange(TrackBarPropertyIds.ThumbPressedAppearance);
			}
		}

		#endregion ThumbPressedAppearance

		#region ThumbOffset

		/// <summary>
		/// Gets or sets the offset applied to the thumb. Use this to fine tune the thumb position.
		/// </summary>
		public Point ThumbOffset
		{
			get { return this.thumbOffset; }
			set
			{
				if (this.thumbOffset != value)
				{
					this.thumbOffset = value;

					// It is possible to get here when ElementBeingEdited is null, so just ignore this if that is the case.
					if (this.ElementBeingEdited != null)
					{
						this.SafeResetElementBeingEditedCache();
						// The thumb offset moves the thumb inside the existing layout, so child
						// elements are dirtied as well as the cache version being bumped.
						this.SafeDirtyElementBeingEditedChildElements(true);
					}

					this.NotifyPropChange(TrackBarPropertyIds.ThumbOffset);
				}
			}
		}

		#endregion ThumbOffset

		#region ThumbSizeResolved

		/// <summary>
		/// Returns the <see cref="Size"/> of the default thumb image used by the <see cref="TrackBarEditor"/>.
		/// </summary>
		/// <seealso cref="TrackBarEditor.ThumbAppearance"/>
		public Size ThumbSizeResolved
		{
			get
			{
				// The first read computes the thumb size even if no setter has triggered a refresh
				// yet. After that, only setters, sub-object changes and style changes refresh it.
				if ( this.haveCalculatedThumbSize == false )
				{
					this.RefreshCachedThumbSize();

					this.haveCalculatedThumbSize = true;
				}

				// A cached size from an image or an explicit ThumbSize always wins over the
				// view-style defaults below.
				if (this.cachedThumbImageSize != Size.Empty)
					return this.cachedThumbImageSize;

				switch (this.ViewStyleResolved)
				{
					case TrackBarViewStyle.Standard:
						// The Standard style follows the operating system: Vista-era sizes on
						// Vista or later, and XP sizes otherwise.
						if (this.Orientation == Orientation.Horizontal)
							return Utilities.IsVista ? TrackBarEditor.DefaultVistaThumbSizeHorizontal : TrackBarEditor.DefaultXPThumbSizeHorizontal;

						return Utilities.IsVista ? TrackBarEditor.DefaultVistaThumbSizeVertical : TrackBarEditor.DefaultXPThumbSizeVertical;
					case TrackBarViewStyle.Office2007:
						return this.Orientation == Orientation.Horizontal ? TrackBarEditor.DefaultOffice2007ThumbSizeHorizontal : TrackBarEditor.DefaultOffice2007ThumbSizeVertical;
					case TrackBarViewStyle.Vista:
						return this.Orientation == Orientation.Horizontal ? TrackBarEditor.DefaultVistaThumbSizeHorizontal : TrackBarEditor.DefaultVistaThumbSizeVertical;
					default:
						// Any unrecognised view style falls back to the XP horizontal size,
						// whatever the orientation.
						return TrackBarEditor.DefaultXPThumbSizeHorizontal;
				}
			}
		}

		#endregion ThumbSizeResolved

		#region TickmarkSettingsMajor

		/// <summary>
		/// Provides access to the major tick settings.
		/// </summary>
		/// <seealso cref="TickmarkSettingsMajor"/>
		/// <seealso cref="TickmarkSettingsMinor"/>
		/// <seealso cref="MidpointSettings"/>
		/// <seealso cref="TickmarkSettings"/>
		public TickmarkSettings TickmarkSettingsMajor
		{
			get
			{
				if ( this.majorTickmarkSettings == null )
				{
					this.majorTickmarkSettings = new TickmarkSettings(this, TickmarkType.Major );
					this.majorTickmarkSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					this.majorTickmarkSettings.SubObjectDisposed += new SubObjectDisposedEventHandler(this.SubObjectDisposedHandler);
				}

				return this.majorTickmarkSettings;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TrackBarEditor.TickmarkSettingsMajor"/> property has been initialized.
		/// </summary>
		public bool HasTickmarkSettingsMajor
		{
			get { return this.majorTickmarkSettings != null; }
		}
		#endregion TickmarkSettingsMajor

		#region TickmarkSettingsMinor

		/// <summary>
		/// Provides access to the minor tick settings.
		/// </summary>
		/// <seealso cref="TickmarkSettingsMajor"/>
		/// <seealso cref="TickmarkSettingsMinor"/>
		/// <seealso cref="MidpointSettings"/>
		/// <seealso cref="TickmarkSettings"/>
		public TickmarkSettings TickmarkSettingsMinor
		{
			get
			{
				if ( this.minorTickmarkSettings == null )
				{
					this.minorTickmarkSettings = new TickmarkSettings(this, TickmarkType.Minor );
					this.minorTickmarkSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					this.minorTickmarkSettings.SubObjectDisposed += new SubObjectDisposedEventHandler(this.SubObjectDisposedHandler);
				}

				return this.minorTickmarkSettings;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TrackBarEditor.TickmarkSettingsMinor"/> property has been initialized.
		/// </summary>
		public bool HasTickmarkSettingsMinor
		{
			get { return this.minorTickmarkSettings != null; }
		}

		#endregion TickmarkSettingsMinor

		#region TrackAppearance

		/// <summary>
		/// Returns or sets the object that controls the appearance of the track.
		/// </summary>
		public AppearanceBase TrackAppearance
		{
			get
			{
				if (this.trackAppearanceHolder == null)
				{
					this.trackAppearanceHolder = new AppearanceHolder();
					this.trackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.trackAppearanceHolder.Appearance;
			}
			set
			{
				// The track appearance does not affect the thumb size, so unlike the thumb
				// appearances it only sends the change notification.
				if (this.trackAppearanceHolder == null || !this.trackAppearanceHolder.HasAppearance || value != this.trackAppearanceHolder.Appearance)
				{
					if (this.trackAppearanceHolder == null)
					{
						this.trackAppearanceHolder = new AppearanceHolder();
						this.trackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.trackAppearanceHolder.Appearance = value;

					this.NotifyPropChange(TrackBarPropertyIds.TrackAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TrackBarEditor.TrackAppearance"/> property has been set and needs to be serialized.
		/// </summary>
		/// <seealso cref="TrackBarEditor.TrackAppearance"/>
		/// <seealso cref="TrackBarEditor.ResetTrackAppearance"/>
		public bool HasTrackAppearance
		{
			get { return this.trackAppearanceHolder != null && this.trackAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Resets the <see cref="TrackBarEditor.TrackAppearance"/> to its default state.
		/// </summary>
		/// <seealso cref="TrackBarEditor.TrackAppearance"/>
		/// <seealso cref="TrackBarEditor.HasTrackAppearance"/>
		public void ResetTrackAppearance()
		{
			if (this.HasTrackAppearance)
			{
				this.trackAppearanceHolder.Reset();
				this.NotifyPropChange(TrackBarPropertyIds.TrackAppearance);
			}
		}

		#endregion TrackAppearance

		#region TrackClickAction

		/// <summary>
		/// Returns or sets a value which determines how the <see cref="TrackBarEditor.Value"/> property is incremented or decremented when the user clicks on the track in the unoccupied area.
		/// </summary>
		/// <seealso cref="TrackClickActionResolved"/>
		public TrackClickAction TrackClickAction
		{
			get
			{
				return this.trackClickAction;
			}

			set
			{
				if (value == this.trackClickAction)
					return;

				if (!Enum.IsDefined(typeof(TrackClickAction), value))
					throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(TrackClickAction));

				this.trackClickAction = value;

				this.NotifyPropChange(TrackBarPropertyIds.TrackClickAction);
			}
		}

		/// <summary>
		/// Returns the resolved value for the <see cref="TrackClickAction"/>. If the <see cref="TrackClickAction"/> value is <b>Default</b>, then the value is resolved the based upon the <see cref="ViewStyleResolved"/> value.
		/// </summary>
		/// <seealso cref="TrackClickAction"/>
		public TrackClickAction TrackClickActionResolved
		{
			get
			{
				// An explicit TrackClickAction always wins. Only Default is mapped from the
				// resolved view style.
				if (this.trackClickAction != TrackClickAction.Default)
					return this.trackClickAction;

				switch (this.ViewStyleResolved)
				{
					case TrackBarViewStyle.Standard:
						// Standard pages by LargeChange, Office2007 jumps straight to the clicked
						// value, and Vista steps by SmallChange. Any other style pages by
						// LargeChange.
						return TrackClickAction.UseLargeChange;
					case TrackBarViewStyle.Office2007:
						return TrackClickAction.SetValue;
					case TrackBarViewStyle.Vista:
						return TrackClickAction.UseSmallChange;
					default:
						return TrackClickAction.UseLargeChange;
				}
			}
		}

		#endregion TrackClickAction

		#region TrackThickness

		/// <summary>
		/// Returns or sets the thickness of the track.
		/// </summary>
		/// <seealso cref="TrackThicknessResolved"/>
		public int TrackThickness
		{
			get 
			{ 
				return this.trackThickness; 
			}
			set 
			{ 
				if (this.trackThickness == value)
					return;

				this.trackThickness = value;

				this.SafeResetElementBeingEditedCache();

				// Cached style values include the resolved thickness, so they have to be cleared
				// or the old thickness would keep being returned.
				this.StylePropertyCache.ClearCachedPropertyValues();

				this.NotifyPropChange(TrackBarPropertyIds.TrackThickness);
			}
		}

		/// <summary>
		/// Returns the resolved value of the track thickness.
		/// </summary>
		public int TrackThicknessResolved
		{
			get 
			{
				switch (this.ViewStyleResolved)
				{
					// The Vista and Office2007 styles have fixed track thicknesses, and
					// TrackThickness is ignored for them.
					case TrackBarViewStyle.Vista:
						return 4;
					case TrackBarViewStyle.Office2007:
						return 2;
					default:
						const int defaultTrackThickness = 4;
						// The -1 default for TrackThickness means "let the style decide", which
						// resolves to 4 for the remaining styles.
						int resolvedThickness = (this.trackThickness != TrackBarEditor.DefaultTrackThickness) ? this.trackThickness : defaultTrackThickness;

						// Cache this, because the resolved value will not change unless the instance of the editor changes.
						if (this.ElementBeingEdited != null)
						{
							object cachedPropertyValue;
							if (this.StylePropertyCache.GetCachedProperty(
								this.ElementBeingEdited.Owner,
								this.ElementBeingEdited.OwnerContext,
								TrackBarEditor.DefaultMaxValue,
								out cachedPropertyValue) == false)
							{
								cachedPropertyValue = this.StylePropertyCache.CachePropertyValue(
									this.ElementBeingEdited.Owner,
									this.ElementBeingEdited.OwnerContext,
									TrackBarEditor.DefaultMaxValue,
									resolvedThickness,
									TrackBarEditor.DefaultTrackThickness,
									defaultTrackThickness);
							}

							resolvedThickness = (int)cachedPropertyValue;
						}

						return resolvedThickness;
				}
			}
		}

		#endregion TrackThickness

		#region ViewStyle

		/// <summary>
		/// Returns or sets a vlaue which determines the appearance of the <see cref="TrackBarEditor"/>.
		/// </summary>
		/// <seealso cref="ViewStyleResolved"/>
		/// <seealso cref="UltraTrackBar"/>
		public TrackBarViewStyle ViewStyle
		{
			get
			{
				return this.viewStyle;
			}
			set
			{
				if (this.viewStyle == value)
					return;

				if (!Enum.IsDefined(typeof(TrackBarViewStyle), value))
					throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(TrackBarViewStyle));

				this.viewStyle = value;

				// The thumb size is refreshed before the change is announced, so listeners that
				// lay out again see thumb dimensions for the new style.
				this.RefreshCachedThumbSize();

				this.SafeResetElementBeingEditedCache();

				// The resolved values in the style cache depend on the view style, so changing
				// ViewStyle clears them.
				this.StylePropertyCache.ClearCachedPropertyValues();

				this.NotifyPropChange(TrackBarPropertyIds.ViewStyle);
			}
		}

		/// <summary>
		/// Returns the view style to be used by TrackBarEditor. If the view style is default, then the view style is resolved based upon the ViewStyle of the application.
		/// </summary>
		/// <seealso cref="ViewStyle"/>
		public TrackBarViewStyle ViewStyleResolved
		{
			get
			{
				// The application style's component role is consulted first. Its ViewStyle value
				// is the raw style setting, and it is null when the style does not set one.
				object componentResolvedValue = this.componentRole != null ? this.componentRole.GetProperty("TrackBarEditor", TrackBarEditor.AppStyleViewStyle) : null;
 
				// When a role exists but sets no track bar view style, an Office2007
				// application-wide view style forces the Office2007 look. Any other application
				// style resolves to Default.
				if ( componentResolvedValue == null && this.componentRole != null )
				{
					switch ( this.componentRole.ViewStyle )
					{
						case Infragistics.Win.AppStyling.ViewStyle.Office2007:
							return TrackBarViewStyle.Office2007;
					}

					componentResolvedValue = TrackBarViewStyle.Default;
				}

				TrackBarViewStyle controlResolvedValue = this.ViewStyle;

				// Without a component role, only the control's own ViewStyle setting counts.
				ResolutionOrder resolutionOrder = this.componentRole != null ? this.componentRole.ResolutionOrder : ResolutionOrder.ControlOnly;

				// A control setting of Default is replaced by Standard for the compatibility
				// value. This keeps the resolved style concrete when neither the style nor the
				// control picks one.
				TrackBarViewStyle compatibilityResolvedValue = controlResolvedValue == TrackBarViewStyle.Default ?
					TrackBarEditor.DefaultViewStyle : controlResolvedValue;

				TrackBarViewStyle viewStyle = (TrackBarViewStyle)StyleUtilities.CalculateResolvedValue(
					resolutionOrder,
					componentResolvedValue,
					controlResolvedValue,
					TrackBarViewStyle.Default,
					compatibilityResolvedValue);

				return viewStyle;
			}
		}

		#endregion ViewStyle

		#region Value

		/// <summary>
		/// Returns or sets the value of the editor.
		/// </summary>
		public override object Value
		{
			get
			{
				// Reading Value outside edit mode throws rather than returning a default, because
				// conversion needs the element's owner and context.
				if ( !this.IsInEditMode )
					throw new ArgumentException( SR.GetString("LE_ArgumentException_15") );

				bool isValidConversion;
				string conversionError = null;
				// The editor holds an int internally. The value returned is converted back to the
				// owner's type through any data filter, so it may not be an int.
				object value = this.GetDataFilteredDestinationValue(
					ConversionDirection.EditorToOwner,
					out isValidConversion,
					this.ElementBeingEdited.Owner,
					this.ElementBeingEdited.OwnerContext,
					out conversionError);

				// A failed conversion throws. The owner's message is used when it supplies one,
				// otherwise a generic resource string.
				if ( !isValidConversion )
				{
					if ( conversionError == null || conversionError.Length == 0 )
						throw new Exception( SR.GetString("LE_Exception_140") );

					throw new Exception( conversionError );
				}

				string constraintError = string.Empty;
				// Owner constraints are checked after conversion, so reading Value can throw even
				// when conversion succeeded.
				if ( !this.IsValidValue(value, ref constraintError) )
					throw new Exception( SR.GetString("LE_Exception_Constraints_0") );

				return value;
			}
			set
			{
				// Outside edit mode there is no element to supply the owner and context needed for
				// conversion, so the assignment is silently ignored.
				if ( this.ElementBeingEdited == null )
					return;

				// The value comes from the owner side, so shouldConvert is true. It is converted
				// owner-to-editor before validation and before the changing event.
				this.SetEditorValueWithEvents(value, TrackBarActionSource.Manual, true);
			}
		}

		#endregion Value

		#endregion Public Properties

		#region Private Properties

		#region EditorValue

		internal object EditorValue
		{
			get { return this.baseValue; }
		}

		#endregion EditorValue

		#region HasMidpoint

		internal bool HasMidpoint
		{
			get
			{
				// The settings object is checked first so this read does not create
				// MidpointSettings as a side effect.
				return this.HasMidpointSettings ? 
					this.MidpointSettings.Value.HasValue : 
					false;
			}
		}
		#endregion HasMidpoint

		#region MajorTickmarkFrequencyResolved

		internal int MajorTickmarkFrequencyResolved
		{
			get
			{
				// A Frequency of -1 or less means "not set". Major tickmarks then follow
				// LargeChange and minor tickmarks follow SmallChange, so the defaults put a major
				// tick every 5 and a minor tick every 1.
				return this.TickmarkSettingsMajor.Frequency > -1 ?
					this.TickmarkSettingsMajor.Frequency :
					this.LargeChange;
			}
		}

		#endregion MajorTickmarkFrequencyResolved

		#region MinorTickmarkFrequencyResolved

		internal int MinorTickmarkFrequencyResolved
		{
			get
			{
				return this.TickmarkSettingsMinor.Frequency > -1 ?
					this.TickmarkSettingsMinor.Frequency :
					this.SmallChange;
			}
		}

		#endregion MinorTickmarkFrequencyResolved

		#region StylePropertyCache

		internal EditorStylePropertyCache StylePropertyCache
		{
			get
			{
				if (this.stylePropertyCache == null)
				{
					// These names have to match the AppStyle constants and the order of
					// CachedStyleProperties, because the cache is keyed by both.
					this.stylePropertyCache = new EditorStylePropertyCache(this, new string[] {
						AppStyleButtonSize,
						AppStyleMajorTickmarkExtent,
						AppStyleMajorTickmarkLocation,
						AppStyleMajorTickmarkThickness,
						AppStyleMidpointTickmarkExtent,
						AppStyleMidpointTickmarkLocation,
						AppStyleMidpointTickmarkThickness,
						AppStyleMinorTickmarkExtent,
						AppStyleMinorTickmarkLocation,
						AppStyleMinorTickmarkThickness,
						AppStyleTrackThickness,
						AppStyleViewStyle });
				}

				return this.stylePropertyCache;
			}
		}

		#endregion StylePropertyCache

		#region SubObjectDisposedHandler

		private SubObjectDisposedEventHandler SubObjectDisposedHandler
		{
			get
			{
				if (this.subObjectDisposedHandler == null)
					this.subObjectDisposedHandler = new SubObjectDisposedEventHandler(this.OnSubObjectDisposed);

				return this.subObjectDisposedHandler;
			}
		}

		#endregion SubObjectDisposedHandler

		#region ThumbSize

		/// <summary>
		/// Returns or sets the size of the thumb.
		/// </summary>
		/// <seealso cref="ThumbSizeResolved"/>
		internal Size ThumbSize
		{
			get
			{
				return this.thumbSize;
			}
			set
			{
				this.thumbSize = value;
			}
		}

		#endregion ThumbSize

		#region EmbeddableElementCacheVersion

		internal int EmbeddableElementCacheVersion
		{
			get
			{
				return this.embeddableElementCacheVersion;
			}
		}

		#endregion EmbeddableElementCacheVersion

		#endregion Private Properties

		#endregion Properties

		#region Methods

		#region Public Methods

		#region CalculatePreferredThickness

		/// <summary>
		/// For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int CalculatePreferredThickness()
		{
			// The preferred thickness is going to be a combination of the thickness of the track, the height of the tallest tickmark or button above the track, and the height of the 
			// thumb and the tickmarks and button below the track. By default, the thumb and these other items are centered around the track; however, with the thumb offset, 
			// the thumb can be moved around, therefore the control's height needs to be increased to accomodate this displacement.
			//

			// if the orientation is horizontal the the values need to swapped so that the the different items are calcuated correctly
			bool isHorizontal = this.Orientation == Orientation.Horizontal;

			int trackThickness = this.TrackThicknessResolved;
			
			// The track is split around its centre line, with any odd pixel going below. Example:
			// thickness 5 gives 2 above and 3 below.
			int halfTrackThickness = trackThickness / 2;
			int excessHalfTrackThickness = trackThickness - halfTrackThickness;
			// Without buttons, thumb or tickmarks, the extents are just the two halves of the
			// track, so the result is never smaller than the track itself.
			int aboveExtent = halfTrackThickness;
			int belowExtent = excessHalfTrackThickness;

			// if the buttons are visible, then they should be included in the calculations
			if (this.ButtonSettings.ShowIncrementButtonsResolved ||
				this.ButtonSettings.ShowMinMaxButtonsResolved)
			{
				if (isHorizontal)
				{
					// The height of the buttons accounts for both the height of 
					// the buttons above and below the track, therefore, is divided up 
					// so that one-half the button goes above the track and the other half 
					// goes below.
					// 

					// get the height of the button
					int buttonHeight = this.ButtonSettings.ButtonSizeResolved.Height;

					// get the extende in pixles for half the button
					int halfButtonHeight = buttonHeight / 2;

					// calculate the extended amount a button above the trackbar, if this is 
					// larger then half trackthickness than use this values since the buttons 
					// margin has to accomdate all of the buttons
					aboveExtent = System.Math.Max(aboveExtent, buttonHeight - halfButtonHeight);

					// calculate the extended amount a button below the trackbar, if this is 
					// larger then half trackthickness than use this values since the buttons
					// margin has to accomdate all of the buttons
					belowExtent = System.Math.Max(belowExtent, halfButtonHeight);
				}
				else
				{
					// calculation works the same as with a horizontal orientation, 
					// substituting height for width
					int buttonWidth = this.ButtonSettings.ButtonSizeResolved.Width;
					// Width is used when vertical because the thickness then runs across the X
					// axis.
					int halfButtonWidth = buttonWidth / 2;
					aboveExtent = System.Math.Max(aboveExtent, buttonWidth - halfButtonWidth);
					belowExtent = System.Math.Max(belowExtent, halfButtonWidth);
				}
			}
      
			// use the largest value between the thumb and the button extents
			belowExtent = System.Math.Max(this.GetLowerThumbExtent(), belowExtent);
			aboveExtent = System.Math.Max(this.GetUpperThumbExtent(), aboveExtent);

			// check to see if the tickmarks are bigger then any of the other extents
			belowExtent = System.Math.Max(this.GetLargestLowerTickmarkExtent(), belowExtent);
			aboveExtent = System.Math.Max(this.GetLargestUpperTickmarkExtent(), aboveExtent);
      
			Size editorPadding = Size.Empty;
			UltraControlBase companionControl = null;
			// Padding and zoom are only known through an element being edited. Without one, the
			// thickness is unpadded and unzoomed.
			if (this.ElementBeingEdited != null)
			{
				this.ElementBeingEdited.Owner.GetPadding(this.ElementBeingEdited.OwnerContext, out editorPadding);
				companionControl = this.ElementBeingEdited.Owner.GetControl(this.ElementBeingEdited.OwnerContext) as UltraControlBase;
			}

			int thickness;
			if (isHorizontal)
				thickness = aboveExtent + belowExtent + (2 * editorPadding.Height);
			else
				thickness = aboveExtent + belowExtent + (2 * editorPadding.Width);
			
			if (companionControl != null)
				thickness = (int)Math.Round(thickness * companionControl.ZoomFactor);

			return thickness;
		}
		#endregion CalculatePreferredThickness

		#region PerformAction

		/// <summary>
		/// Performs the action that is passed in.
		/// </summary>
		/// <param name="actionCode">The action to perform.</param>
		public bool PerformAction(TrackBarAction actionCode)
		{
			return this.PerformAction(actionCode, false, false);
		}

		/// <summary>
		/// Performs the action that is passed in.
		/// </summary>
		/// <param name="actionCode">The action to perform.</param>
		/// <param name="shift">Indicates if the shift key was pressed while the action was generated.</param>
		/// <param name="control">Indicates if the control key was pressed while the action was generated.</param>
		public bool PerformAction(TrackBarAction actionCode, bool shift, bool control)
		{
			return this.PerformAction(actionCode, shift, control, TrackBarActionSource.Manual);
		}


		internal bool PerformAction(TrackBarAction actionCode, TrackBarActionSource source)
		{
			return this.PerformAction(actionCode, false, false, source);
		}

		internal bool PerformAction(TrackBarAction actionCode, bool shift, bool control, TrackBarActionSource source)
		{
			// IsActionAllowed
			// Resolves instance and tests for permisions
			if (this.KeyActionMappings.IsActionAllowed(actionCode, (int)this.CurrentState) == false)
			{
				return false;
			}
			
			// MinValue and MaxValue are read once here. They fall back to 0 and 10 when no element
			// is being edited.
			int minValue = this.MinValue;
			int maxValue = this.MaxValue;
			int iNewValue;
			switch (actionCode)
			{
				case TrackBarAction.First:
					return this.SetEditorValueWithEvents(minValue, source);
				case TrackBarAction.Last:
					return this.SetEditorValueWithEvents(maxValue, source);
				case TrackBarAction.SmallDecrement:
				case TrackBarAction.LargeDecrement:
					// A null or DBNull value has no position on the track, so a decrement lands on
					// the minimum. The increment branch below lands on the maximum instead.
					if (this.baseValue == null || this.baseValue == DBNull.Value)
					{
						iNewValue = minValue;
					}
					// Value is less or greater than min or max, respectively
					else if ((int)this.baseValue < minValue ||
						(int)this.baseValue > maxValue)
					{
						iNewValue = maxValue;
					}
					// Current value is already min
					else if ((int)this.baseValue == minValue)
					{
						iNewValue = minValue;
					}
					else
					{
						// LargeChange and SmallChange are both at least 0, which their setters
						// enforce. A step of 0 leaves the value unchanged, and
						// SetEditorValueWithEvents then returns false.
						int iInc = (actionCode == TrackBarAction.LargeDecrement) ? this.LargeChange : this.SmallChange;
						int iTest = (int)this.baseValue - iInc;

						// subtracting may make negative, check for underflow
						if (iTest > (int)this.baseValue)
							iNewValue = minValue;
						else
							iNewValue = System.Math.Max(iTest, minValue);
					}

					return this.SetEditorValueWithEvents(iNewValue, source);
				case TrackBarAction.SmallIncrement:
				case TrackBarAction.LargeIncrement:
					if (this.baseValue == null || this.baseValue == DBNull.Value)
					{
						iNewValue = maxValue;
					}
					// Value is less or greater than min or max, respectively
					else if ((int)this.baseValue < minValue ||
						(int)this.baseValue > maxValue)
					{
						iNewValue = minValue;
					}
					// Current value is already max
					else if ((int)this.baseValue == maxValue)
					{
						iNewValue = maxValue;
					}
					else
					{
						int iInc = (actionCode == TrackBarAction.LargeIncrement) ? this.LargeChange : this.SmallChange;
						int iTest = (int)this.baseValue + iInc;

						// adding may make negative, check for overflow
						if (iTest < (int)this.baseValue)
							iNewValue = maxValue;
						else
							iNewValue = System.Math.Min(iTest, maxValue);
					}

					return this.SetEditorValueWithEvents(iNewValue, source);
			}

			return false;
		}

		#endregion // PerformAction
	
		#region Overrides

		/// <summary>
		/// Returns true if the specified type can be represented using this editor.
		/// </summary>
		/// <param name="type">Type to be evaluated.</param>
		/// <returns>Returns true if the type specified can be represented using this editor, otherwise returns false.</returns>
		public override bool CanEditType(Type type)
		{
			// If we have a data filter its possible that it can convert to an int 
			// for instance string
			if (this.DataFilter != null)
				return true;

			if (type == typeof(int))
				return true;

			if ( type != null )
			{
				TypeConverter converter = TypeDescriptor.GetConverter(type);

				if (converter != null && converter.CanConvertTo(typeof(int)))
					return true;
			}

			return false;
		}

		/// <summary>
		/// Returns true if an editor is capable of acquiring the input focus.
		/// </summary>
		public override bool CanFocus
		{
			get { return false; }
		}

		/// <summary>
		/// Returns true if the specified type can be represented using this editor.
		/// </summary>
		/// <param name="type">Type to be evaluated.</param>
		/// <returns>Returns true if the type specified can be represented using this editor, otherwise returns false.</returns>
		public override bool CanRenderType(Type type)
		{
			// The rendering requirements for an editor are a superset of the editing requirements.

			return this.CanEditType(type);
		}

		/// <summary>
		/// Makes a copy of this instance of the editor.
		/// </summary>
		/// <param name="defaultOwner">The <see cref="EmbeddableEditorOwnerBase"/> instance that will provide information about how to render and edit the returned object.</param>
		/// <returns>An <see cref="EmbeddableEditorBase"/> instance which is a copy of this editor.</returns>
		public override EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase defaultOwner)
		{
			TrackBarEditor newEditor = new TrackBarEditor(defaultOwner);
			newEditor.InitializeFrom(this);

			return newEditor;
		}	

		/// <summary>
		/// Creates an accessibility object for this editor.
		/// </summary>
		/// <param name="parent">The parent accessibility object.</param>
		/// <param name="owner">The owner of this editor.</param>
		/// <param name="ownerContext">The context to which the owner is associated.</param>
		/// <returns>An <see cref="AccessibleObject"/> representing the accessibility object for this editor.</returns>
		public override AccessibleObject CreateAccessibilityInstance(AccessibleObject parent, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return new TrackBarEditor.TrackBarEditorAccessibleObject(parent, this, owner, ownerContext).AccessibleObject;		
		}

		/// <summary>
		/// Creates a UI Automation provider for this editor.
		/// </summary>
		/// <param name="parent">The parent provider stub.</param>
		/// <param name="fragmentRoot">The root provider stub of the fragment.</param>
		/// <param name="owner">The owner of this editor.</param>
		/// <param name="ownerContext">The context to which the owner is associated.</param>
		/// <returns>The provider stub representing this editor.</returns>
		public override EmbeddableEditorUIAProviderStub CreateUIAutomationProvider(FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return new TrackBarEditor.TrackBarEditorUIAutomationProviderStub(parent, fragmentRoot, this, owner, ownerContext);
		}

		/// <summary>
		/// Returns a string representation of the editor's value.
		/// </summary>
		/// <value>
		/// <p class="body">Property Value: A string.</p>
		/// </value>
		/// <seealso cref="EmbeddableEditorBase.DataValueToText(object, EmbeddableEditorOwnerBase, object)"/>
		public override string CurrentEditText
		{
			get
			{
				// Must be called while in edit mode
				if ( ! this.IsInEditMode )
					throw new ArgumentException( SR.GetString("LE_ArgumentException_15" ) );

				EmbeddableUIElementBase element = this.ElementBeingEdited;
				return this.DataValueToText(this.EditorValue, element.Owner, element.OwnerContext);
			}
		}

		internal override bool EditorToOwnerValueSatisfiesConstraints(object convertedVal, out string errorMsg, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			errorMsg = string.Empty;
			return this.IsValidValue(convertedVal, ref errorMsg);
		}

		/// <summary>
		/// Returns the type of the value the editor works with.
		/// </summary>
		public override Type ExpectedType
		{
			get { return typeof(int); }
		}

		/// <summary>
		/// The editor does not take the input focus, so this always returns false.
		/// </summary>
		/// <returns>False.</returns>
		public override bool Focus()
		{
			return false;
		}

		/// <summary>
		/// The editor does not take the input focus, so this always returns false.
		/// </summary>
		public override bool Focused
		{
			get { return false; }
		}

		/// <summary>
		/// Returns the current value of the editor.
		/// </summary>
		protected override object GetEditorValue()
		{
			return this.baseValue;
		}

		/// <summary>
		/// Returns the element which may be used to display the editor's contents when it is not in edit mode and no other element is exposing an embedded editor.
		/// </summary>
		/// <remarks>
		/// <p class="body">An instance of the <see cref="EmbeddableEditorBase"/> class will call the GetEmbeddableElement methods of an <see cref="EmbeddableEditorOwnerBase"/> object or a previously returned <see cref="EmbeddableUIElementBase"/> object when it needs to create an element. The GetEmbeddableElement methods determine which class of element to create.</p>
		/// </remarks>
		/// <param name="parentElement">The parent element that the element expects to be its parent.</param>
		/// <param name="owner">The class that provides information about how an embedded editor should be drawn.</param>
		/// <param name="ownerContext">The context to which the owner is associated.</param>
		/// <param name="includeEditElements">A value that indicates if the embeddable element should include the areas for buttons or spin buttons.</param>
		/// <param name="reserveSpaceForEditElements">A value indicating whether the element should reserve space to show buttons or spin buttons even if none are used by the owner when there are no buttons.</param>
		/// <param name="drawOuterBorders">A value indicating whether to include borders in the rectangle returned by the <see cref="EmbeddableUIElementBase.Rect"/> property.</param>
		/// <param name="isToolTip">A value indicating whether the embeddable element is the element that is displayed by itself as a tooltip. The element is responsible for enforcing any restrictions that apply when it used to just display a tooltip.</param>
		/// <param name="previousElement">The element object that was previously being used to display the editor. If possible, the editor will reuse the numerous child elements that were created. This is done when the previousElement is passed in and the type of element that it can be reused. If the element cannot be reused then this parameter will be specified as null and this method will have to create the element.</param>
		/// <returns>An element object that the instance passed in can use to render a value.</returns>
		/// <seealso cref="TrackBarEmbeddableUIElement"/>
		/// <seealso cref="UltraTrackBarUIElement"/>
		public override EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement)
		{
			// Use the TrackBarEmbeddableUIElement since this gets used by the cell as well
			// as the UltraTrackBar control
			TrackBarEmbeddableUIElement elementBeingEdited = previousElement as TrackBarEmbeddableUIElement;

			if (previousElement != null)
			{
				// The previous element is reused when it is the one being edited, or when it is a
				// track bar element with the same parent. Anything else gets a new element.
				if (this.ElementBeingEdited == previousElement ||
					previousElement is TrackBarEmbeddableUIElement && elementBeingEdited != null && elementBeingEdited.Parent == parentElement)
				{
					previousElement.Initialize(owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
					return (TrackBarEmbeddableUIElement)previousElement;
				}
			}

			return new TrackBarEmbeddableUIElement(parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
		}

		/// <summary>
		/// Returns the type of element that is native to this editor.
		/// </summary>
		public override Type GetEmbeddableElementType()
		{
			// Use the TrackBarEmbeddableUIElement since this gets used by the cell as well
			// as the UltraTrackBar control
			return typeof(TrackBarEmbeddableUIElement);
		}

		/// <summary>
		/// Returns the dimensions of the value area for the editor based on the value it contains.
		/// </summary>
		/// <param name="sizeInfo">A <see cref="EmbeddableEditorBase.EditorSizeInfo"/> structure that provides information that effects the editor's appearance.</param>
		/// <returns>A Size object which represents the dimensions of the editor value area based on the value it contains.</returns>
		/// <seealso cref="EmbeddableEditorBase.ExpectedType"/>
		/// <seealso cref="EmbeddableEditorBase.DataValue"/>
		protected override Size GetSize(ref EditorSizeInfo sizeInfo)
		{
			// We need to do return a proper thickness, otherwise we will get overlapping borders
			// if the editor is instantiated in the grid.
			int thickness = this.CalculatePreferredThickness();

			// The length along the track is a fixed 150. Only the cross-track size follows the
			// content, and the two are swapped when the owner lays the editor out vertically.
			if (sizeInfo.Owner.IsVertical(sizeInfo.OwnerContext))
				return new Size(thickness, 150);

			return new Size(150, thickness);
		}

		/// <summary>
		/// Initalizes this instance of the editor based on the settings of the referenced instance of the editor.
		/// </summary>
		/// <param name="source">The <see cref="TrackBarEditor"/> instance containing the editor settings to use.</param>
		/// <seealso cref="Clone"/>
		protected override void InitializeFrom(EmbeddableEditorBase source)
		{
			base.InitializeFrom( source );

			// Verify proper source type
			//
			TrackBarEditor src = source as TrackBarEditor;

			// A source that is not a TrackBarEditor only contributes the base settings.
			if (src == null)
				return;

			// Copy general props
			//
			this.viewStyle = src.viewStyle;
			this.trackClickAction = src.trackClickAction;
			this.trackThickness = src.trackThickness;
			this.smallChange = src.smallChange;
			this.orientation = src.orientation;
			this.largeChange = src.largeChange;

			// Tickmark Settings
			//
			if (src.majorTickmarkSettings != null)
				this.majorTickmarkSettings = src.majorTickmarkSettings.Clone() as TickmarkSettings;
			else
				this.majorTickmarkSettings = null;

			if (src.minorTickmarkSettings != null)
				this.minorTickmarkSettings = src.minorTickmarkSettings.Clone() as TickmarkSettings;
			else
				this.minorTickmarkSettings = null;

			if (src.midpointSettings != null)
				this.midpointSettings = src.midpointSettings.Clone() as MidpointSettings;
		}

		/// <summary>
		/// Returns true if the key passed in is an input key.
		/// </summary>
		/// <param name="keyData">A combination of <see cref="Keys"/> values.</param>
		/// <returns>True if the key is an input key.</returns>
		public override bool IsInputKey(Keys keyData)
		{
			// These navigation keys are claimed by the editor so the owning control does not use
			// them to move focus.
			switch (keyData)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
				case Keys.Home:
				case Keys.End:
				case Keys.PageUp:
				case Keys.PageDown:
					return true;
			}
			return false;
		}

		/// <summary>
		/// Determines whether or not the value of the editor is valid.
		/// </summary>
		/// <param name="errorMessage">A string that receives the error message.</param>
		/// <returns>Returns true if the value is valid, otherwise returns false.</returns>
		public override bool IsValidValue(out string errorMessage)
		{
			// Must be called while in edit mode
			if ( !this.IsInEditMode )
				throw new System.ArgumentException( SR.GetString("LE_ArgumentException_14" ) );

			// The message starts as an empty string, so callers always get a non-null string even
			// when validation passes.
			errorMessage = (string)string.Empty.Clone();
			return this.IsValidValue(this.EditorValue, ref errorMessage);
		}

		/// <summary>
		/// Called after exiting edit mode.
		/// </summary>
		protected override void OnAfterExitEditMode()
		{
			base.OnAfterExitEditMode();
		}

		/// <summary>
		/// Called just before entering edit mode.
		/// </summary>
		/// <param name="cancel">Set to true in order to prevent the editor from entering edit mode.</param>
		protected override void OnBeforeEnterEditMode(ref bool cancel)
		{
			base.OnBeforeEnterEditMode(ref cancel);

			// A cancelled entry must not load a value, because the element is not going into edit
			// mode.
			if (cancel)
				return;

			// The owner's value is converted into the editor's int form once, when edit mode is
			// entered. baseValue then holds the working value until the edit ends.
			this.baseValue = this.GetDataFilteredDestinationValue(
				ConversionDirection.OwnerToEditor,
				this.ElementBeingEdited.Owner,
				this.ElementBeingEdited.OwnerContext);
		}

		/// <summary>
		/// Called when the editor is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// Unhook event handlers
			//
			Infragistics.Win.AppStyling.StyleManager.StyleChanged -= new StyleChangedEventHandler(StyleManager_StyleChanged);

			if (this.thumbAppearanceHolder != null)
			{
				// Each appearance holder is detached before being reset, so the reset does not
				// send change notifications back into an editor that is being disposed.
				this.thumbAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.thumbAppearanceHolder.Reset();
				this.thumbAppearanceHolder = null;
			}

			if (this.thumbHotTrackAppearanceHolder != null)
			{
				this.thumbHotTrackAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.thumbHotTrackAppearanceHolder.Reset();
				this.thumbHotTrackAppearanceHolder = null;
			}

			if (this.thumbPressedAppearanceHolder != null)
			{
				this.thumbPressedAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.thumbPressedAppearanceHolder.Reset();
				this.thumbPressedAppearanceHolder = null;
			}

			if (this.trackAppearanceHolder != null)
			{
				this.trackAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.trackAppearanceHolder.Reset();
				this.trackAppearanceHolder = null;
			}

			if (this.HasTickmarkSettingsMajor )
			{
				// Disposing a settings object raises SubObjectDisposed, which OnSubObjectDisposed
				// handles. It unhooks the handlers and skips notifications because the editor is
				// already marked disposed.
				this.majorTickmarkSettings.Dispose();
				this.majorTickmarkSettings = null;
			}

			if (this.HasTickmarkSettingsMinor )
			{
				this.minorTickmarkSettings.Dispose();
				this.minorTickmarkSettings = null;
			}

			if (this.HasMidpointSettings )
			{
				this.midpointSettings.Dispose();
				this.midpointSettings = null;
			}

			if (this.HasButtonSettings)
			{
				this.buttonSettings.Dispose();
				this.buttonSettings = null;
			}

			base.OnDispose();
		}

		/// <summary>
		/// Called when a key is pressed in the owning control. Useful when the editor is not focused.
		/// </summary>
		/// <param name="e">A <see cref="KeyEventArgs"/> instance.</param>
		protected override void OnOwnerKeyDown(KeyEventArgs e)
		{
			// Construct SpecialKeys value from KeyEventArgs
			//
			SpecialKeys specialKeys = (SpecialKeys)0;

			if (e.Shift)
				specialKeys |= SpecialKeys.Shift;

			if (e.Control)
				specialKeys |= SpecialKeys.Ctrl;

			if (e.Alt)
				specialKeys |= SpecialKeys.Alt;

			KeyActionMappingBase[] mappings = this.KeyActionMappings.GetActionMappings(
				e.KeyCode,
				(int)this.CurrentState,
				specialKeys);

			// GetActionMappings returns null when nothing matches, and the key is then left
			// unhandled. Otherwise every matching action runs in order, and the key counts as
			// handled even if no action was allowed.
			if (mappings != null)
			{
				for (int i = 0; i < mappings.Length; i++)
				{
					// The modifier keys only select the mappings. The actions run as plain
					// keyboard actions without shift or control.
					this.PerformAction((TrackBarAction)mappings[i].ActionCode, TrackBarActionSource.Keyboard);
				}
				// Set our flag
				e.Handled = true;
			}
		}


		/// <summary>
		/// Called when subobject specified by the <see cref="EmbeddableEditorBase.SubObjectPropChanged"/> property is raised.
		/// </summary>
		/// <param name="propChange">The property change that occurred on the object.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// The source is compared by reference to each sub-object, so only the first match in
			// this chain is handled. The Has checks keep the comparisons from creating any of the
			// lazily allocated objects.
			if (this.HasTickmarkSettingsMajor && propChange.Source == this.TickmarkSettingsMajor)
			{
				this.SafeResetElementBeingEditedCache();
				this.SafeDirtyElementBeingEditedChildElements(true);
				this.NotifyPropChange(TrackBarPropertyIds.TickmarkSettingsMajor, propChange);
			}
			else
				if (this.HasTickmarkSettingsMinor && propChange.Source == this.TickmarkSettingsMinor)
			{
				this.SafeResetElementBeingEditedCache();
				this.SafeDirtyElementBeingEditedChildElements(true);
				this.NotifyPropChange(TrackBarPropertyIds.TickmarkSettingsMinor, propChange);
			}
			else
				if (this.HasMidpointSettings && propChange.Source == this.MidpointSettings)
			{
				this.SafeResetElementBeingEditedCache();
				this.SafeDirtyElementBeingEditedChildElements(true);
				this.NotifyPropChange(TrackBarPropertyIds.MidpointSettings, propChange);
			}
			else
				if (this.HasButtonSettings && propChange.Source == this.ButtonSettings)
			{
				this.SafeResetElementBeingEditedCache();
				this.SafeDirtyElementBeingEditedChildElements(true);
				this.NotifyPropChange(TrackBarPropertyIds.ButtonSettings, propChange);
			}
			else
				if (this.HasThumbAppearance && this.thumbAppearanceHolder.RootAppearance == propChange.Source)
			{
				this.SafeResetElementBeingEditedCache();
				// A change inside a thumb appearance may replace its image, so the cached thumb
				// size is recalculated as for a direct assignment.
				this.RefreshCachedThumbSize();
				this.SafeDirtyElementBeingEditedChildElements(true);
				this.NotifyPropChange(TrackBarPropertyIds.ThumbAppearance, propChange);
			}
			else
				if (this.HasThumbHotTrackAppearance && this.thumbHotTrackAppearanceHolder.RootAppearance == propChange.Source)
			{
				this.SafeResetElementBeingEditedCache();
				this.RefreshCachedThumbSize();
				this.SafeDirtyElementBeingEditedChildElements(true);
				this.NotifyPropChange(TrackBarPropertyIds.ThumbHotTrackAppearance);
			}
			else
				if (this.HasThumbPressedAppearance && this.thumbPressedAppearanceHolder.RootAppearance == propChange.Source)
			{
				this.SafeResetElementBeingEditedCache();
				this.RefreshCachedThumbSize();
				this.SafeDirtyElementBeingEditedChildElements(true);
				this.NotifyPropChange(TrackBarPropertyIds.ThumbPressedAppearance);
			}
			else
				if (this.HasTrackAppearance && this.trackAppearanceHolder.RootAppearance == propChange.Source)
			{
				this.SafeResetElementBeingEditedCache();
				this.SafeDirtyElementBeingEditedChildElements(true);
				this.NotifyPropChange(TrackBarPropertyIds.TrackAppearance);
			}

			// The base is always called, so changes from sub-objects this editor does not
			// recognise still reach it.
			base.OnSubObjectPropChanged( propChange );
		}	

		/// <summary>
		/// For internal use only. Sets the value of the editor and raises the ValueChanged event.
		/// </summary>
		/// <param name="newVal">The new value of the editor.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SetEditorValueInternal(object newVal)
		{
			// Nothing is stored and no event is raised when the value is unchanged, which keeps
			// repeated sets during a drag from raising ValueChanged again.
			if ( EmbeddableEditorBase.AreValuesEqual(this.baseValue, newVal) )
				return;

			this.baseValue = newVal;

			// Child elements are dirtied before ValueChanged is raised, so handlers that read
			// layout see the thumb at its new position.
			this.SafeDirtyElementBeingEditedChildElements(true);

			this.RaiseValueChangedEvent();
		}

		#endregion Overrides

		#endregion Public Methods

		#region Internal Methods

		#region BumpEmbeddableElementCacheVersion

		private void BumpEmbeddableElementCacheVersion()
		{
			// The version counter wraps from int.MaxValue back to int.MinValue instead of
			// overflowing. Consumers only compare versions for equality, so wrapping is enough to
			// signal that something changed.
			if ( this.embeddableElementCacheVersion < Int32.MaxValue )
				this.embeddableElementCacheVersion++;
			else
				this.embeddableElementCacheVersion = Int32.MinValue;
		}

		#endregion BumpEmbeddableElementCacheVersion

		#region GetLargestLowerTickmarkExtent

		internal int GetLargestLowerTickmarkExtent()
		{
			// Every extent starts at 0, so with no visible tickmarks this returns 0 and leaves the
			// other extents in charge.
			int extent = 0;
			bool isBelow = false;
			int tickmarkExtent = 0;
			int thickness = this.TrackThicknessResolved;
			int halfTrackThickness = thickness / 2;
			int excessHalfTrackThickness = thickness - halfTrackThickness;

			// Major Tickmarks
			if ( this.TickmarkSettingsMajor.VisibleResolved )
			{
				TickmarkLocation tickmarkLocation = this.TickmarkSettingsMajor.LocationResolved;
				isBelow = tickmarkLocation == TickmarkLocation.BottomOrRight || tickmarkLocation == TickmarkLocation.Both;
				tickmarkExtent = this.TickmarkSettingsMajor.ExtentResolved;

				// A centred tickmark straddles the track, and the lower part gets the ceiling
				// half. Example: extent 7 gives 4 below, matching the 3 above from
				// GetLargestUpperTickmarkExtent.
				if ( tickmarkLocation == TickmarkLocation.Center )
				{
					int halfTickmarkExtent = tickmarkExtent / 2;

					extent = System.Math.Max( extent, tickmarkExtent - halfTickmarkExtent );
				}
				else
				{
					// Add in the offset to the extent
					int offsettedExtent = tickmarkExtent + this.TickmarkSettingsMajor.TrackOffset;

					// Tickmarks placed only above contribute nothing below. Both counts for both
					// sides.
					if ( isBelow )
						extent = System.Math.Max(extent, offsettedExtent + excessHalfTrackThickness);
				}
			}

			// Midpoint Tickmarks
			if ( this.MidpointSettings.VisibleResolved )
			{
				TickmarkLocation tickmarkLocation = this.MidpointSettings.LocationResolved;
				isBelow = tickmarkLocation == TickmarkLocation.BottomOrRight || tickmarkLocation == TickmarkLocation.Both;
				tickmarkExtent = this.MidpointSettings.ExtentResolved;

				if ( tickmarkLocation == TickmarkLocation.Center )
				{
					int halfTickmarkExtent = tickmarkExtent / 2;
					extent = System.Math.Max( extent, tickmarkExtent - halfTickmarkExtent );
				}
				else
				{
					// Add in the offset to the extent
					int offsettedExtent = tickmarkExtent + this.MidpointSettings.TrackOffset;
					if ( isBelow )
						extent = System.Math.Max(extent, offsettedExtent + excessHalfTrackThickness);
				}
			}

			// Minor Tickmarks
			if ( this.TickmarkSettingsMinor.VisibleResolved )
			{
				TickmarkLocation tickmarkLocation = this.TickmarkSettingsMinor.LocationResolved;
				isBelow = tickmarkLocation == TickmarkLocation.BottomOrRight || tickmarkLocation == TickmarkLocation.Both;
				tickmarkExtent = this.TickmarkSettingsMinor.ExtentResolved;
				if ( tickmarkLocation == TickmarkLocation.Center )
				{
					int halfTickmarkExtent = tickmarkExtent / 2;
					extent = System.Math.Max( extent, tickmarkExtent - halfTickmarkExtent );
				}
				else
				{
					// Add in the offset to the extent
					int offsettedExtent = tickmarkExtent + this.TickmarkSettingsMinor.TrackOffset;
					if ( isBelow )
						extent = System.Math.Max(extent, offsettedExtent + excessHalfTrackThickness);
				}
			}

			return extent;
		}

		#endregion GetLargestLowerTickmarkExtent

		#region GetLargestUpperTickmarkExtent

		internal int GetLargestUpperTickmarkExtent()
		{
			TickmarkType dummy;
			return this.GetLargestUpperTickmarkExtent(out dummy);
		}
		internal int GetLargestUpperTickmarkExtent(out TickmarkType largestType)
		{
			int extent = 0;
			bool isAbove = false;
			int tickmarkExtent = 0;
			int thickness = this.TrackThicknessResolved;
			int halfTrackThickness = thickness / 2;

			// Major is reported when no tickmark is visible or none extends above the track.
			// Callers can only tell this apart from a real Major result by checking whether the
			// returned extent is 0.
			largestType = TickmarkType.Major;

			// Major Tickmarks
			if ( this.TickmarkSettingsMajor.VisibleResolved )
			{
				TickmarkLocation tickmarkLocation = this.TickmarkSettingsMajor.LocationResolved;
				isAbove = (tickmarkLocation == TickmarkLocation.TopOrLeft || tickmarkLocation == TickmarkLocation.Both);
				tickmarkExtent = this.TickmarkSettingsMajor.ExtentResolved;

				if ( tickmarkLocation == TickmarkLocation.Center)
				{
					// The upper side gets the floor half of a centred tickmark. Example: extent 7
					// gives 3.
					int halfTickmarkExtent = tickmarkExtent / 2;

					// The comparison is strict, so on a tie the earlier type keeps the win. The
					// order checked is Major, then Midpoint, then Minor.
					if ( halfTickmarkExtent > extent )
					{
						extent = halfTickmarkExtent;
						largestType = TickmarkType.Major;
					}
				}
				else if ( isAbove )
				{
					// Add in the offset to the extent
					int offsettedExtent = tickmarkExtent + this.TickmarkSettingsMajor.TrackOffset + halfTrackThickness;

					if (offsettedExtent > extent)
					{
						extent = offsettedExtent;
						largestType = TickmarkType.Major;
					}
				}
			}

			// Midpoint Tickmarks
			if ( this.MidpointSettings.VisibleResolved )
			{
				TickmarkLocation tickmarkLocation = this.MidpointSettings.LocationResolved;
				isAbove = tickmarkLocation == TickmarkLocation.TopOrLeft || tickmarkLocation == TickmarkLocation.Both;
				tickmarkExtent = this.MidpointSettings.ExtentResolved;

				if ( tickmarkLocation == TickmarkLocation.Center )
				{
					int halfTickmarkExtent = tickmarkExtent / 2;

					if ( halfTickmarkExtent > extent )
					{
						extent = halfTickmarkExtent;
						largestType = TickmarkType.Midpoint;
					}
				}
				else if ( isAbove )
				{
					// Add in the offset to the extent
					int offsettedExtent = tickmarkExtent + this.MidpointSettings.TrackOffset + halfTrackThickness;

					if (offsettedExtent > extent)
					{
						extent = offsettedExtent;
						largestType = TickmarkType.Midpoint;
					}
				}
			}

			// Minor Tickmarks
			if ( this.TickmarkSettingsMinor.VisibleResolved )
			{
				TickmarkLocation tickmarkLocation = this.TickmarkSettingsMinor.LocationResolved;
				isAbove = tickmarkLocation == TickmarkLocation.TopOrLeft || tickmarkLocation == TickmarkLocation.Both;
				tickmarkExtent = this.TickmarkSettingsMinor.ExtentResolved;

				if ( tickmarkLocation == TickmarkLocation.Center )
				{
					int halfTickmarkExtent = tickmarkExtent / 2;

					if ( halfTickmarkExtent > extent )
					{
						extent = halfTickmarkExtent;
						largestType = TickmarkType.Minor;
					}
				}
				else if ( isAbove )
				{
					// Add in the offset to the extent
					int offsettedExtent = tickmarkExtent + this.TickmarkSettingsMinor.TrackOffset + halfTrackThickness;

					if (offsettedExtent > extent)
					{
						extent = offsettedExtent;
						largestType = TickmarkType.Minor;
					}
				}
			}

			return extent;
		}

		#endregion GetLargestUpperTickmarkExtent

		#region GetLowerThumbExtent

		internal int GetLowerThumbExtent()
		{
			int thumbExtent, thumbOffset;
			if ( this.Orientation == Orientation.Horizontal )
			{
				thumbExtent = this.ThumbSizeResolved.Height;
				thumbOffset = this.ThumbOffset.Y;
			}
			else
			{
				thumbExtent = this.ThumbSizeResolved.Width;
				thumbOffset = this.ThumbOffset.X;
			}

			// The thumb is centred on the track with the odd pixel going below. Example: height 21
			// gives 10 above and 11 below.
			int halfThumb = thumbExtent / 2;
			int excessHalfThumb = thumbExtent - halfThumb;

			if ( thumbOffset < 0 )
			{
				// A negative offset moves the thumb up, so the part below shrinks but never goes
				// under 0. Example: 11 with offset -3 gives 8.
				excessHalfThumb = System.Math.Max(excessHalfThumb + thumbOffset, 0);
			}
			else if ( thumbOffset > 0 )
			{
				// A positive offset moves the thumb down. Example: 11 with offset 3 gives 14.
				excessHalfThumb += thumbOffset;
			}

			return excessHalfThumb;
		}

		#endregion GetLowerThumbExtent

		#region GetUpperThumbExtent

		internal int GetUpperThumbExtent()
		{
			int thumbExtent, thumbOffset;
			if ( this.Orientation == Orientation.Horizontal )
			{
				thumbExtent = this.ThumbSizeResolved.Height;
				thumbOffset = this.ThumbOffset.Y;
			}
			else
			{
				thumbExtent = this.ThumbSizeResolved.Width;
				thumbOffset = this.ThumbOffset.X;
			}

			// The upper part is the floor half of the thumb, the complement of
			// GetLowerThumbExtent. Example: height 21 gives 10.
			int halfThumb = thumbExtent / 2;

			if ( thumbOffset < 0 )
			{
				// A negative offset raises the thumb, so the upper part grows. Example: 10 with
				// offset -3 gives 13.
				halfThumb -= thumbOffset;
			}
			else if ( thumbOffset > 0 )
			{
				// A positive offset lowers the thumb, so the upper part shrinks but never goes
				// under 0. Example: 10 with offset 3 gives 7.
				halfThumb = System.Math.Max(halfThumb - thumbOffset, 0);
			}

			return halfThumb;
		}

		#endregion GetUpperThumbExtent

		#region FireValueObjectChanging

		internal void FireValueObjectChanging( TrackBarValueChangingEventArgs e )
		{
			if ( this.ValueObjectChanging != null )
				this.ValueObjectChanging( this, e );
		}

		#endregion FireValueObjectChanging

		#region IsValueInValidRange

		internal bool IsValueInValidRange(int value)
		{
			// Both bounds are inclusive.
			return value >= this.MinValue && value <= this.MaxValue;
		}

		#endregion IsValueInValidRange

		#region OnSubObjectDisposed

		private void OnSubObjectDisposed(SubObjectBase subObject)
		{
			if (this.HasTickmarkSettingsMajor && subObject == this.majorTickmarkSettings)
			{
				// The handlers are removed before the field is cleared, so a later access through
				// the property creates a fresh, correctly hooked settings object.
				this.majorTickmarkSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.majorTickmarkSettings.SubObjectDisposed -= this.SubObjectDisposedHandler;
				this.majorTickmarkSettings = null;

				// No property change is sent while the editor itself is being disposed, so a
				// teardown does not cause relayout in owners.
				if ( !this.Disposed )
					this.NotifyPropChange(TrackBarPropertyIds.TickmarkSettingsMajor);
			}
			else if (this.HasTickmarkSettingsMinor && subObject == this.minorTickmarkSettings)
			{
				this.minorTickmarkSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.minorTickmarkSettings.SubObjectDisposed -= this.SubObjectDisposedHandler;
				this.minorTickmarkSettings = null;

				if ( !this.Disposed )
					this.NotifyPropChange(TrackBarPropertyIds.TickmarkSettingsMinor);
			}
			else if (this.HasButtonSettings && subObject == this.buttonSettings)
			{
				this.buttonSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.buttonSettings.SubObjectDisposed -= this.SubObjectDisposedHandler;
				this.buttonSettings = null;

				if ( !this.Disposed )
					this.NotifyPropChange(TrackBarPropertyIds.ButtonSettings);
			}
			else if (this.HasMidpointSettings && subObject == this.midpointSettings)
			{
				this.midpointSettings.SubObjectDisposed -= this.SubObjectDisposedHandler;
				this.midpointSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.midpointSettings = null;

				if ( !this.Disposed )
					this.NotifyPropChange(TrackBarPropertyIds.MidpointSettings);
			}
		}

		#endregion OnSubObjectDisposed

		#region RefreshCachedThumbSize

		internal void RefreshCachedThumbSize()
		{
			// if the thumbsize is set explicitly, then use that value
			if (this.thumbSize.IsEmpty == false)
			{
				this.cachedThumbImageSize = this.thumbSize;
				return;
			}

			// Without an element being edited there is no appearance chain to resolve, so the
			// previous cached size is kept unchanged.
			if (this.ElementBeingEdited == null)
				return;

			string uiRoleName = this.orientation == Orientation.Horizontal ?
				"TrackBarThumbHorizontal" :
				"TrackBarThumbVertical";

			UIRole thumbRole = null;

			// Use the highest level componentRole
			ComponentRole componentRole = this.ElementBeingEdited.GetComponentRole();
			if (componentRole != null)
				thumbRole = componentRole.GetRole(uiRoleName);

			Size imageSize = Size.Empty;
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.Image;

			TrackBarEmbeddableUIElement trackBarUIElement = (TrackBarEmbeddableUIElement)this.ElementBeingEdited;

			// The normal, hot-tracked and pressed thumb images are all resolved, and the cache
			// keeps the largest width and height among them. Sizing for the largest state keeps
			// the layout from shifting when the mouse hovers or presses.
			trackBarUIElement.ResolveThumbAppearance( ref appData, ref requestedProps, default(UIElementButtonState), thumbRole );
			Image image = appData.GetImage( null );

			if (image != null)
			{
				imageSize = image.Size;
			}

			// The image is cleared from the appearance data between resolutions so an image from
			// the previous state is not mistaken for one resolved in the next.
			appData.Image = null;
			appData = new AppearanceData();
			// requestedProps is passed by ref and can be changed by the resolution, so it is reset
			// to Image before each state is resolved.
			requestedProps = AppearancePropFlags.Image;
			trackBarUIElement.ResolveThumbAppearance( ref appData, ref requestedProps, UIElementButtonState.MouseOver, thumbRole );
			image = appData.GetImage( null );
			if ( image != null )
			{
				imageSize.Width = Math.Max( image.Width, imageSize.Width );
				imageSize.Height = Math.Max( image.Height, imageSize.Height );
			}

			appData.Image = null;
			requestedProps = AppearancePropFlags.Image;
			trackBarUIElement.ResolveThumbAppearance( ref appData, ref requestedProps, UIElementButtonState.MouseDownAndOver, thumbRole );
			image = appData.GetImage( null );
			if ( image != null )
			{
				imageSize.Width = Math.Max( image.Width, imageSize.Width );
				imageSize.Height = Math.Max( image.Height, imageSize.Height );
			}

			// An Empty result, meaning no image in any state, makes ThumbSizeResolved fall back to
			// the built-in defaults for the view style.
			this.cachedThumbImageSize = imageSize;
		}

		#endregion RefreshCachedThumbSize

		#region SafeResetElementBeingEditedCache

		private void SafeResetElementBeingEditedCache()
		{
			// Resetting the element cache only bumps the version number. Elements compare it on
			// their next layout, so this works whether or not an element is currently being
			// edited.
			this.BumpEmbeddableElementCacheVersion();
		}

		#endregion SafeResetElementBeingEditedCache

		#region SafeDirtyElementBeingEditedChildElements

		private void SafeDirtyElementBeingEditedChildElements(bool invalidate = true)
		{
			// The element is read once into a local so the null check and the call use the same
			// instance.
			EmbeddableUIElementBase elemBeingEdited = this.ElementBeingEdited;

			if (elemBeingEdited != null)
				elemBeingEdited.DirtyChildElements(invalidate);
		}

		#endregion SafeDirtyElementBeingEditedChildElements

		#region SetEditorValueWithEvents

		internal bool SetEditorValueWithEvents(object value, TrackBarActionSource source)
		{
			return this.SetEditorValueWithEvents(value, source, false);
		}

		internal bool SetEditorValueWithEvents(object value, TrackBarActionSource source, bool shouldConvert)
		{
			// get the new value to test against
			if (shouldConvert)
			{
				// Values coming from outside, such as the public Value setter, are in the owner's
				// type and have to pass through the data filter into the editor's int before the
				// type and range checks. This step needs ElementBeingEdited to be non-null.
				value = this.GetDataFilteredDestinationValue(
					value,
					ConversionDirection.OwnerToEditor,
					this.ElementBeingEdited.Owner,
					this.ElementBeingEdited.OwnerContext);
			}

			// Only an exact boxed Int32 is accepted. A boxed long, short or decimal throws here
			// even when its numeric value would fit. Callers that may pass other types use the
			// shouldConvert overload so the data filter converts them first.
			if (value != null && value != DBNull.Value &&
				value.GetType() != typeof(int))
				throw new ArgumentException( SR.GetString("LE_ArgumentException_TrackBar_ValueObject") );

			// Validate range of new value
			//
			if (value != null && value != DBNull.Value &&
				!this.IsValueInValidRange( (int)value ))
			{
				throw new ArgumentOutOfRangeException("Value", SR.GetString("LE_ArgumentOutOfRangeException_107"));
			}
            
			// If the new value is the same as the old, exit
			//
			if ( EmbeddableEditorBase.AreValuesEqual(this.baseValue, value) )
				return false;

			// The event args carry both the proposed value and the current EditorValue, so
			// handlers can compare them or replace the proposed value.
			TrackBarValueChangingEventArgs e = new TrackBarValueChangingEventArgs( value, this.EditorValue, source );
			this.FireValueObjectChanging( e );

			// The value actually stored is whatever a ValueObjectChanging handler left in
			// NewValue, not necessarily the value passed in.
			value = e.NewValue;
            
			// Set the value of the editor
			//
			this.SetEditorValueInternal(value);

			return true;
		}

		#endregion SetEditorValueWithEvents

		#endregion Internal Methods

		#region Private Methods

		#region IsValidValue

		private bool IsValidValue(object value, ref string errorMsg)
		{
			// check for constraints
			EmbeddableEditorOwnerBase owner = this.ElementBeingEdited.Owner;
			// Constraints come from the owner. When the owner gives none, every value is valid.
			if (owner != null)
			{
				object ownerContext = this.ElementBeingEdited.OwnerContext;
				ValueConstraint constraint = owner.GetConstraints(ownerContext);
				if (constraint != null)
				{
					// set the type to an int
					System.Type type = typeof(int);

					ValidateAsType vt = ValueConstraint.GetValidateAsTypeFromType(type);

					// Validation also runs when there are no explicit constraints, because int has
					// its own validate-as type.
					bool bValidate = constraint.HasAnyConstraints || vt != ValidateAsType.None;
					
					// Validate
					if (bValidate == true)
					{
						IFormatProvider provider;
						string format;
						owner.GetFormatInfo(ownerContext, out format, out provider);
						// The owner's format and provider are passed so that constraint messages
						// and comparisons follow the owner's formatting.
						return constraint.Validate(this.EditorValue, type, ValueConstraintFlags.All, provider, format, ref errorMsg);
					}

				}
			}
			return true;
		}

		#endregion IsValidValue

		#endregion Private Methods

		#endregion Methods

		#region TrackBarEditorUIAutomationProviderStub

		internal class TrackBarEditorUIAutomationProviderStub : EmbeddableEditorUIAProviderStub, IValueProvider, IRangeValueProvider
		{
			#region Member Variables

			private Dictionary<ItemType, FragmentUIAProviderStub> childItems;

			/// <summary>
			/// The number of ItemType members. The child dictionary and the bounds of navigation
			/// both rely on the two staying equal.
			/// </summary>
			private const int MAX_CHILD_ITEMS = 7;

			#endregion Member Variables

			#region Constructor

			internal TrackBarEditorUIAutomationProviderStub(FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot, TrackBarEditor editor, EmbeddableEditorOwnerBase editorOwner, object editorOwnerContext)
				: base(parent, fragmentRoot, editor, editorOwner, editorOwnerContext)
			{
			}

			#endregion Constructor

			#region Properties

			public TrackBarEditor TrackBarEditor
			{
				get { return (TrackBarEditor)this.Editor; }
			}

			private bool HasMinMax
			{
				get { return this.TrackBarEditor.ButtonSettings.ShowMinMaxButtonsResolved; }
			}

			private bool HasDecrementIncrement
			{
				get { return this.TrackBarEditor.ButtonSettings.ShowIncrementButtonsResolved; }
			}

			#endregion Properties

			#region Overrides

			public override IRawElementProviderFragment ElementProviderFromPoint(Point clientPoint)
			{
				if (this.EditorOwner != null)
				{
					UIElement editorElement = this.EditorOwner.GetEditorElement(this.EditorOwnerContext);

					if (editorElement != null)
					{
						UIElement element = editorElement.ElementFromPoint(clientPoint);

						if (element != null)
						{
							// Hits anywhere inside the track area, including its children, count
							// as the track, so they resolve to the increment or decrement region.
							TrackAreaUIElement trackArea = element.GetAncestor(typeof(TrackAreaUIElement)) as TrackAreaUIElement;

							if (trackArea != null)
								element = trackArea;
							else if (element is TickmarkAreaUIElement)
								element = editorElement.GetDescendant(typeof(TrackAreaUIElement));
						}

						return this.GetElementProviderFromUIElement(element, clientPoint);
					}
				}

				return null;
			}

			public override Rectangle GetBoundingRectangle()
			{
				Control control = this.MarshallingControl;

				// There is no bounding rectangle for a control that is gone or being disposed,
				// because RectangleToScreen needs a live handle.
				if (control != null && !control.Disposing && !control.IsDisposed)
					return control.Parent != null ? control.Parent.RectangleToScreen(control.Bounds) : control.Bounds;

				return Rectangle.Empty;
			}

			public override System.Windows.Automation.ControlType GetControlType()
			{
				return System.Windows.Automation.ControlType.Slider;
			}

			public override IRawElementProviderFragment GetFirstChild()
			{
				ItemType itemType = ItemType.Min;

				// The first child follows the ItemType order, skipping button kinds that are not
				// shown. It is Min when min/max buttons show, otherwise Decrement, otherwise the
				// track area before the thumb.
				if (!this.HasMinMax)
					itemType = this.HasDecrementIncrement ? ItemType.Decrement : ItemType.DecrementTrack;

				return this.GetChildItem(itemType).Provider;
			}

			protected override bool GetIsReadOnly()
			{
				return false;
			}

			public override IRawElementProviderFragment GetLastChild()
			{
				ItemType itemType = ItemType.Max;

				// Max is last in ItemType order. Without min/max buttons, Thumb is the last item
				// that is always present.
				if (!this.HasMinMax)
					itemType = ItemType.Thumb;

				return this.GetChildItem(itemType).Provider;
			}

			protected internal override System.Windows.Automation.OrientationType GetOrientation()
			{
				switch (this.TrackBarEditor.Orientation)
				{
					case System.Windows.Forms.Orientation.Horizontal:
						return System.Windows.Automation.OrientationType.Horizontal;
					case System.Windows.Forms.Orientation.Vertical:
						return System.Windows.Automation.OrientationType.Vertical;
					default:
						return System.Windows.Automation.OrientationType.None;
				}
			}

			protected override string GetValue()
			{
				// This goes through the public Value getter, so it throws outside edit mode.
				return this.TrackBarEditor.Value.ToString();
			}

			public override IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
			{
				TrackBarEditorUIAutomationItem item = childStub as TrackBarEditorUIAutomationItem;

				if (item == null)
					return null;

				// Sibling order is the ItemType declaration order: Min, Decrement, DecrementTrack,
				// IncrementTrack, Increment, Thumb, Max.
				int index = (int)item.ChildItemType;

				if (forward)
				{
					index++;
					// Unsupported items, meaning buttons that are hidden, are skipped until a
					// supported one is found or the bounds of the enum are reached.
					while (!this.IsItemSupported(index) && index < MAX_CHILD_ITEMS)
						index++;
				}
				else
				{
					index--;
					while (!this.IsItemSupported(index) && index >= 0)
						index--;
				}

				// Leaving the enum range in either direction means there is no sibling.
				if (index == (int)item.ChildItemType || index >= MAX_CHILD_ITEMS || index < 0)
					return null;

				return this.GetChildItem((ItemType)index).Provider;
			}

			protected override void SetValue(string value)
			{
				// The text is parsed with the current culture, so a non-numeric string throws a
				// FormatException before the editor is touched.
				int intValue = Convert.ToInt32(value, System.Globalization.CultureInfo.CurrentCulture);
				this.TrackBarEditor.Value = intValue;
			}

			#endregion Overrides

			#region Methods

			private FragmentUIAProviderStub GetChildItem(ItemType itemType)
			{
				if (this.childItems == null)
					this.childItems = new Dictionary<ItemType, FragmentUIAProviderStub>(MAX_CHILD_ITEMS);

				// Each child provider is created once per item type and then reused, so automation
				// clients see a stable object identity.
				if (!this.childItems.ContainsKey(itemType))
					this.childItems.Add(itemType, (FragmentUIAProviderStub)new TrackBarEditorUIAutomationItem(itemType, this, this.FragmentRootStub));

				return this.childItems[itemType];
			}

			private Rectangle GetBounds(TrackBarEditorUIAutomationItem context)
			{
				UIElement element = this.GetItemElement(context.ChildItemType);
				Control control = element != null ? element.Control : null;
				Rectangle bounds = Rectangle.Empty;

				if (element != null)
				{
					bounds = element.Rect;

					TrackAreaUIElement trackArea = element as TrackAreaUIElement;
					// DecrementTrack and IncrementTrack share the track area element, so each gets
					// only the part of the track on its side of the thumb.
					if (trackArea != null)
						bounds = this.GetTrackButtonRectangle(trackArea, context.ChildItemType);
				}

				// The rectangle is converted to screen coordinates only when the control has a
				// handle. Otherwise it stays in client coordinates.
				if (control != null && control.IsHandleCreated)
					bounds = control.RectangleToScreen(bounds);

				return bounds;
			}

			private Rectangle GetTrackButtonRectangle(TrackAreaUIElement trackAreaUIElement, ItemType itemType)
			{
				Rectangle rect = Rectangle.Empty;

				// The thumb is searched for from the track area's parent, so the two regions can
				// be cut around it.
				TrackBarThumbUIElement thumb = trackAreaUIElement.Parent.GetDescendant(typeof(TrackBarThumbUIElement)) as TrackBarThumbUIElement;
				if (thumb == null)
					return rect;

				bool isVertical = this.TrackBarEditor.Orientation == System.Windows.Forms.Orientation.Vertical;
				Rectangle thumbRect = thumb.Rect;
				Rectangle trackRect = trackAreaUIElement.Rect;

				switch (itemType)
				{
					case ItemType.DecrementTrack:
						if (isVertical)
							rect = new Rectangle(trackRect.X, trackRect.Y, trackRect.Width, thumbRect.Top - trackRect.Top);
						else
							rect = new Rectangle(trackRect.X, trackRect.Y, thumbRect.Left - trackRect.Left, trackRect.Height);
						break;

					case ItemType.IncrementTrack:
						if (isVertical)
							rect = new Rectangle(thumbRect.X, thumbRect.Y + thumbRect.Height, trackRect.Width, trackRect.Bottom - thumbRect.Bottom);
						else
							rect = new Rectangle(thumbRect.X + thumbRect.Width, thumbRect.Y, trackRect.Right - thumbRect.Right, trackRect.Height);
						break;
				}

				return rect;
			}

			public IRawElementProviderFragment GetElementProviderFromUIElement(UIElement element, Point clientPoint)
			{
				UIElement itemElement = null;
				ItemType itemType = ItemType.Min;
				bool found = false;
				Array itemTypes = Enum.GetValues(typeof(ItemType));

				if (element is TrackAreaUIElement)
				{
					UIElement trackArea = element.GetAncestor(typeof(TrackAreaUIElement));

					if (trackArea != null)
					{
						// The increment region is tested before the decrement region. A point in
						// neither, such as one on the thumb itself, falls through to the element
						// match below.
						if (this.GetTrackButtonRectangle(trackArea as TrackAreaUIElement, ItemType.IncrementTrack).Contains(clientPoint))
						{
							found = true;
							itemType = ItemType.IncrementTrack;
						}
						else if (this.GetTrackButtonRectangle(trackArea as TrackAreaUIElement, ItemType.DecrementTrack).Contains(clientPoint))
						{
							found = true;
							itemType = ItemType.DecrementTrack;
						}
					}
				}

				if (!found)
				{
					foreach (ItemType type in itemTypes)
					{
						itemElement = this.GetItemElement(type);

						if (itemElement != null && itemElement.Equals(element))
						{
							found = true;
							itemType = type;
							break;
						}
					}
				}

				if (found)
					return this.GetChildItem(itemType).Provider;

				return null;
			}

			private UIElement GetItemElement(ItemType childItemType)
			{
				EmbeddableUIElementBase element = this.TrackBarEditor.ElementBeingEdited;

				if (element == null)
					return null;

				switch (childItemType)
				{
					case ItemType.Decrement:
						return element.GetDescendant(typeof(TrackBarButtonUIElement), TrackBarButtonType.Decrement);
					case ItemType.Increment:
						return element.GetDescendant(typeof(TrackBarButtonUIElement), TrackBarButtonType.Increment);
					case ItemType.Max:
						return element.GetDescendant(typeof(TrackBarButtonUIElement), TrackBarButtonType.Maximum);
					case ItemType.Min:
						return element.GetDescendant(typeof(TrackBarButtonUIElement), TrackBarButtonType.Minimum);
					case ItemType.Thumb:
						return element.GetDescendant(typeof(TrackBarThumbUIElement));
					case ItemType.DecrementTrack:
					case ItemType.IncrementTrack:
						return element.GetDescendant(typeof(TrackAreaUIElement));
					default:
						return null;
				}
			}

			private bool GetIsEnabled(TrackBarEditorUIAutomationItem context)
			{
				if (!this.GetIsEnabled())
					return false;

				if (context != null)
				{
					UIElement element = this.GetItemElement(context.ChildItemType);

					// An item that is missing or fully clipped is reported as disabled, as well as
					// any item that is disabled while the whole editor is enabled.
					if (element == null || element.ClipRect.Size.IsEmpty)
						return false;

					return element.Enabled;
				}

				return false;
			}

			private bool IsItemSupported(int enumId)
			{
				return this.IsItemSupported((ItemType)enumId);
			}

			private bool IsItemSupported(ItemType itemType)
			{
				switch (itemType)
				{
					case ItemType.Min:
					case ItemType.Max:
						return this.HasMinMax;
					case ItemType.Decrement:
					case ItemType.Increment:
						return this.HasDecrementIncrement;
					default:
						return true;
				}
			}

			#endregion Methods

			#region IRangeValueProvider Members

			bool IRangeValueProvider.IsReadOnly
			{
				get { return false; }
			}

			double IRangeValueProvider.LargeChange
			{
				get { return this.TrackBarEditor.LargeChange; }
			}

			double IRangeValueProvider.Maximum
			{
				get { return this.TrackBarEditor.MaxValue; }
			}

			double IRangeValueProvider.Minimum
			{
				get { return this.TrackBarEditor.MinValue; }
			}

			void IRangeValueProvider.SetValue(double value)
			{
				// Convert.ToInt32 rounds halves to the nearest even number, so 2.5 becomes 2 and
				// 3.5 becomes 4.
				this.TrackBarEditor.Value = Convert.ToInt32(value);
			}

			double IRangeValueProvider.SmallChange
			{
				get { return this.TrackBarEditor.SmallChange; }
			}

			double IRangeValueProvider.Value
			{
				// This reads the public Value, which throws outside edit mode, and it cannot
				// convert a null value to a number.
				get { return Convert.ToDouble(this.TrackBarEditor.Value); }
			}

			#endregion IRangeValueProvider Members

			#region TrackBarEditorUIAutomationItem

			internal class TrackBarEditorUIAutomationItem : FragmentUIAProviderStubWithParent
			{
				private ItemType itemType;
				private FragmentRootUIAProviderStub fragmentRoot;

				internal TrackBarEditorUIAutomationItem(ItemType itemType, TrackBarEditorUIAutomationProviderStub parent, FragmentRootUIAProviderStub fragmentRoot)
					: base(itemType, parent)
				{
					this.itemType = itemType;
					this.fragmentRoot = fragmentRoot;
				}

				private TrackBarEditorUIAutomationProviderStub ParentFragment
				{
					get { return this.GetParentStub() as TrackBarEditorUIAutomationProviderStub; }
				}

				internal ItemType ChildItemType
				{
					get { return this.itemType; }
				}

				protected override string CreateAutomationId()
				{
					// The automation id is the ItemType name, so it stays the same whatever the
					// orientation or button layout.
					return this.itemType.ToString();
				}

				public override Rectangle GetBoundingRectangle()
				{
					return this.ParentFragment.GetBounds(this);
				}

				public override System.Windows.Automation.ControlType GetControlType()
				{
					if (this.itemType == ItemType.Thumb)
						return System.Windows.Automation.ControlType.Thumb;

					return System.Windows.Automation.ControlType.Button;
				}

				public override IRawElementProviderFragmentRoot GetFragmentRoot()
				{
					return (IRawElementProviderFragmentRoot)this.fragmentRoot.Provider;
				}

				protected override bool GetIsContentElement()
				{
					return false;
				}

				protected override bool GetIsEnabled()
				{
					return this.ParentFragment.GetIsEnabled(this);
				}

				protected override bool GetIsKeyboardFocusable()
				{
					return this.ParentFragment.GetIsKeyboardFocusable();
				}

				protected override Control GetMarshallingControl()
				{
					return this.ParentFragment.GetMarshallingControl();
				}
			}

			#endregion TrackBarEditorUIAutomationItem

			#region ItemType

			internal enum ItemType
			{
				Min,
				Decrement,
				DecrementTrack,
				IncrementTrack,
				Increment,
				Thumb,
				Max
			}

			#endregion ItemType
		}

		#endregion TrackBarEditorUIAutomationProviderStub

		#region TrackBarEditorAccessibleObject

		/// <summary>
		/// Represents a <see cref="TrackBarEditor"/> within the Accessibility framework.
		/// </summary>
		protected class TrackBarEditorAccessibleObject : EmbeddableEditorBase.EmbeddableEditorAccessibleObject
		{
			#region ItemType

			/// <summary>
			/// This ordering is separate from the UI Automation ItemType. The visible child order
			/// comes from VerifyItemTypeCache instead.
			/// </summary>
			private enum ItemType
			{
				Min,
				Decrement,
				Thumb,
				Increment,
				Max
			}

			#endregion //ItemType

			#region TrackBarItemAccessibleObject

			/// <summary>
			/// Supports access on an item of the TrackBarEditor
			/// </summary>
			protected class TrackBarItemAccessibleObject : EmbeddableEditorBase.EmbeddableEditorAccessibleObject.EditorChildAccessibleObject
			{

				private int index;
				private TrackBarEditorAccessibleObject parent;

				/// <summary>
				/// Intilizes a new instance of the <see cref="TrackBarItemAccessibleObject"/> class
				/// </summary>
				/// <param name="parent"></param>
				/// <param name="index"></param>
				internal TrackBarItemAccessibleObject(int index, TrackBarEditorAccessibleObject parent)
					: base(parent)
				{
					this.index = index;
					this.parent = parent;
				}

				#region Bounds

				/// <summary>
				/// Retrieves the equivalent accessibility object for an accessible object.
				/// </summary>
				public override Rectangle Bounds
				{
					get
					{
						return parent.GetBounds(index);
					}
				}

				#endregion //Bounds

				#region DefaultAction

				/// <summary>
				/// Retrieves the equivalent accessibility object for an accessible object.
				/// </summary>
				public override string DefaultAction
				{
					get
					{
						return parent.GetDefaultAction(index);
					}
				}

				#endregion //DefaultAction

				#region Description

				/// <summary>
				/// Retrieves the equivalent accessibility object for an accessible object.
				/// </summary>
				public override string Description
				{
					get
					{
						return parent.GetDescription(index);
					}
				}

				#endregion //Description

				#region DoDefaultAction

				/// <summary>
				/// Retrieves the equivalent accessibility object for an accessible object.
				/// </summary>
				public override void DoDefaultAction()
				{
					parent.DoDefaultAction(index);
				}

				#endregion //DoDefaultAction

				#region Name

				/// <summary>
				/// Retrieves the equivalent accessibility object for an accessible object.
				/// </summary>
				public override string Name
				{
					get
					{
						string name = base.Name;
						if (string.IsNullOrEmpty(name))
						{
							return parent.GetName(index);
						}
						return name;						
					}
					set
					{
						base.Name = value;
					}
				}

				#endregion //Name

				#region Navigate

				/// <summary>
				/// Retrieves the equivalent accessibility object for an accessible object.
				/// </summary>
				/// <param name="direction"></param>
				/// <returns></returns>
				public override AccessibleObject Navigate(AccessibleNavigation direction)
				{
					return parent.Navigate(direction, index);
				}

				#endregion //Navigate

				#region Role

				/// <summary>
				/// Retrieves the equivalent accessibility object for an accessible object.
				/// </summary>
				public override AccessibleRole Role
				{
					get
					{
						return parent.GetRole(index);
					}
				}

				#endregion //Role

				#region State

				/// <summary>
				/// Retrieves the equivalent accessibility object for an accessible object.
				/// </summary>
				public override AccessibleStates State
				{
					get
					{
						return parent.GetState(index);
					}
				}

				#endregion //State

				#region Value

				/// <summary>
				/// Retrieves the equivalent accessibility object for an accessible object.
				/// </summary>
				public override string Value
				{
					get
					{
						return this.parent.trackBarEditor.Value.ToString();
					}
					set
					{
						int val = Convert.ToInt32( value, System.Globalization.CultureInfo.CurrentCulture);
						this.parent.trackBarEditor.Value = val;
					}
				}

				#endregion //Value
			}

			#endregion //TrackBarItemAccessibleObject

			private TrackBarEditor					trackBarEditor;
			private TrackBarItemAccessibleObject[]	items;
			private ItemType[]						itemTypes;
			private bool							minMaxVisible;
			private bool							incrementDecrementVisible;
			private TrackBarButtonLocation buttonLocation;

			/// <summary>
			/// Intilizes a new instance of the <see cref="TrackBarEditorAccessibleObject"/> class
			/// </summary>
			/// <param name="parent"></param>
			/// <param name="editor"></param>
			/// <param name="owner"></param>
			/// <param name="ownerContext"></param>
			public TrackBarEditorAccessibleObject(AccessibleObject parent, TrackBarEditor editor, EmbeddableEditorOwnerBase owner, object ownerContext)
				:base(parent, editor, owner, ownerContext)
			{
				this.trackBarEditor = editor;
			}

			#region Bounds

			/// <summary>
			/// Retrieves the equivalent accessibility object for an accessible object.
			/// </summary>
			public override Rectangle Bounds
			{
				get 
				{ 
					UIElement element = trackBarEditor.ElementBeingEdited;

					if (element == null)
						return Rectangle.Empty;

					Control control = element.Control;

					if (control == null)
						return Rectangle.Empty;
					
					return control.RectangleToScreen(element.Rect);
				}
			}

			#endregion //Bounds

			#region GetBounds

			private Rectangle GetBounds(int childIndex)
			{
				UIElement element = this.GetItemElement(childIndex);

				Control control = element != null ? element.Control : null;

				// Bounds are reported only when the item's control has a handle. Otherwise they
				// are empty.
				if (control != null && control.IsHandleCreated)
					return control.RectangleToScreen(element.Rect);

				return Rectangle.Empty;
			}

			#endregion //GetBounds

			#region GetDefaultAction

			private string GetDefaultAction(int childIndex)
			{
				ItemType itemType = this.GetItemType(childIndex);

				// The thumb has no push action, so it reports no default action. Every button
				// reports Push.
				if (itemType == ItemType.Thumb)
					return null;

				return SR.GetString("AccessibleActionPush");
			}

			#endregion //GetDefaultAction

			#region Description

			/// <summary>
			/// Retrieves the equivalent accessibility object for an accessible object.
			/// </summary>
			public override string Description
			{
				get
				{
					if ( this.trackBarEditor.orientation == Orientation.Horizontal )
						return SR.GetString("AccessibleDescTrackBar_Horz");
					else
						return SR.GetString("AccessibleDescTrackBar_Vert");
				}
			}

			#endregion //Description

			#region GetDescription

			private string GetDescription(int childIndex)
			{
				switch ( this.GetItemType( childIndex ) )
				{
					case ItemType.Thumb:
						return this.trackBarEditor.orientation == Orientation.Horizontal 
							? SR.GetString( "AccessibleDescTrackBarThumb_Horz" ) 
							: SR.GetString( "AccessibleDescTrackBarThumb_Vert" );

					case ItemType.Decrement:
						return SR.GetString( "AccessibleDescTrackBarDecrement_Horz" );

					case ItemType.Increment:
						return SR.GetString( "AccessibleDescTrackBarIncrement_Horz" );

					case ItemType.Max:
						return SR.GetString( "AccessibleDescTrackBarMax" );

					case ItemType.Min:
						return SR.GetString( "AccessibleDescTrackBarMin" );

					default:
						return null;
				}
			}

			#endregion //GetDescription

			#region DoDefaultAction

			private void DoDefaultAction(int childIndex)
			{
				switch ( this.GetItemType( childIndex ) )
				{
					case ItemType.Thumb:
						break;

					case ItemType.Decrement:
						// Accessibility button presses go through PerformAction with the button as
						// the source, so they obey the same key action permissions and
						// ValueObjectChanging event as mouse clicks.
						this.trackBarEditor.PerformAction( TrackBarAction.SmallDecrement, TrackBarActionSource.DecrementButton );
						break;

					case ItemType.Increment:
						this.trackBarEditor.PerformAction( TrackBarAction.SmallIncrement, TrackBarActionSource.IncrementButton );
						break;

					case ItemType.Max:
						this.trackBarEditor.PerformAction( TrackBarAction.Last, TrackBarActionSource.MaximumButton );
						break;

					case ItemType.Min:
						this.trackBarEditor.PerformAction( TrackBarAction.First, TrackBarActionSource.MinimumButton );
						break;

					default:
						break;
				}
				
			}

			#endregion //DoDefaultAction

			#region GetChild

			/// <summary>
			/// Contains the child items
			/// </summary>
			/// <param name="index"></param>
			/// <returns></returns>
			public override AccessibleObject GetChild(int index)
			{
				if ( this.items == null )
					this.items = new TrackBarItemAccessibleObject[5];

				if ( index >= 0 && index < this.GetChildCount() )
				{
					// Child objects are created on first request and reused, so accessibility
					// clients get the same object for the same index.
					if ( this.items[ index ] == null )
						this.items[ index ] = new TrackBarItemAccessibleObject( index, this );

					return this.items[ index ].AccessibleObject;
				}

				return null;
			}

			#endregion //GetChild

			#region GetChildCount

			/// <summary>
			/// Retrieves the equivalent accessibility object for an accessible object.
			/// </summary>
			public override int GetChildCount()
			{
				int visibleChildCount = 0;

				// This reads the public Value, which throws outside edit mode. The thumb is
				// counted only when the value is not null.
				object value = this.trackBarEditor.Value;
				if ( value != null && value != System.DBNull.Value )
					visibleChildCount++;

				// The increment and min/max buttons each come in pairs, which is why each adds 2.
				if ( this.trackBarEditor.ButtonSettings.ShowIncrementButtonsResolved )
					visibleChildCount += 2;

				if ( this.trackBarEditor.ButtonSettings.ShowMinMaxButtonsResolved )
					visibleChildCount += 2;

				return visibleChildCount;
			}

			#endregion //GetChildCount

			#region GetItemElement

			private UIElement GetItemElement(int childIndex)
			{
				EmbeddableUIElementBase element = this.trackBarEditor.ElementBeingEdited;

				if (element == null)
					return null;

				switch ( this.GetItemType( childIndex ) )
				{
					case ItemType.Decrement:
						return element.GetDescendant(typeof(TrackBarButtonUIElement), TrackBarButtonType.Decrement);

					case ItemType.Increment:
						return element.GetDescendant(typeof(TrackBarButtonUIElement), TrackBarButtonType.Increment);

					case ItemType.Max:
						return element.GetDescendant(typeof(TrackBarButtonUIElement), TrackBarButtonType.Maximum);

					case ItemType.Min:
						return element.GetDescendant(typeof(TrackBarButtonUIElement), TrackBarButtonType.Minimum);

					case ItemType.Thumb:
						return element.GetDescendant(typeof(TrackBarThumbUIElement));

					default:
						return null;
				}
			}

			#endregion //GetItemElement

			#region Name

			/// <summary>
			/// Retrieves the equivalent accessibility object for an accessible object.
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;
					if(name != null && name.Length > 0)
						return name;
						
					if ( this.trackBarEditor.orientation == Orientation.Horizontal )
						return SR.GetString("AccessibleNameTrackBar_Horz");

					else
						return SR.GetString("AccessibleNameTrackBar_Vert");


				}
				set
				{
					base.Name = value;
				}
			}
			#endregion //Name


			#region Name

			private string GetName(int index)
			{
				switch ( this.GetItemType( index ) )
				{
					case ItemType.Decrement:
						return this.trackBarEditor.orientation == Orientation.Horizontal
							? SR.GetString( "AccessibleNameTrackBarDecrement_Horz" )
							: SR.GetString( "AccessibleNameTrackBarDecrement_Vert" );

					case ItemType.Increment:
						return this.trackBarEditor.orientation == Orientation.Horizontal
							? SR.GetString( "AccessibleNameTrackBarIncrement_Horz" )
							: SR.GetString( "AccessibleNameTrackBarIncrement_Vert" );

					case ItemType.Max:
						return this.trackBarEditor.orientation == Orientation.Horizontal
							? SR.GetString( "AccessibleNameTrackBarMax_Horz" )
							: SR.GetString( "AccessibleNameTrackBarMax_Vert" );

					case ItemType.Min:
						return this.trackBarEditor.orientation == Orientation.Horizontal
							? SR.GetString( "AccessibleNameTrackBarMin_Horz" )
							: SR.GetString( "AccessibleNameTrackBarMin_Vert" );

					case ItemType.Thumb:
						return this.trackBarEditor.orientation == Orientation.Horizontal
							? SR.GetString( "AccessibleNameTrackBarThumb_Horz" )
							: SR.GetString( "AccessibleNameTrackBarThumb_Vert" );

					default:
						return null;
				}
			}

			#endregion //Name

			#region Navigate

			/// <summary>
			/// Retrieves the equivalent accessibility object for an accessible object.
			/// </summary>
			/// <param name="direction"></param>
			/// <returns></returns>
			public override AccessibleObject Navigate(AccessibleNavigation direction)
			{
				// Use the ElementBeingEdited instead of creating a new one. 
				TrackBarEmbeddableUIElement element = this.trackBarEditor.ElementBeingEdited as TrackBarEmbeddableUIElement;
				if (element != null)
					return element.Navigate(direction);
			
				return base.Navigate(direction);
			}


			private AccessibleObject Navigate(AccessibleNavigation direction, int childIndex)
			{
				int offset;

				switch (direction) 
				{

					case AccessibleNavigation.Up:
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Previous:
						offset = -1;
						break;

					case AccessibleNavigation.Down:
					case AccessibleNavigation.Right:
					case AccessibleNavigation.Next:
						offset = +1;
						break; 

					case AccessibleNavigation.LastChild:
					default:
						return null;	
				}


				// Navigation only follows the axis of the slider. Left and Right do nothing when
				// vertical, and Up and Down do nothing when horizontal.
				bool vertical = this.trackBarEditor.Orientation == Orientation.Vertical;

				// At this point if this is vertical ignore Right and Left
				if (vertical)
				{
					if (direction == AccessibleNavigation.Left
						|| direction == AccessibleNavigation.Right)
						return null;
				}

				// At this point if this is horizontal ignore Up and Down
				if (!vertical)
				{
					if (direction == AccessibleNavigation.Up
						|| direction == AccessibleNavigation.Down)
						return null;
				}

				// Siblings are the neighbouring indexes in the cached order, and stepping past
				// either end returns null.
				int child = childIndex + offset;

				if (child >= 0 && child < this.GetChildCount())
					return this.GetChild(child);

				// No result
				return null;
			}

			#endregion //Navigate

			#region Parent

			/// <summary>
			/// Retrieves the equivalent accessibility object for an accessible object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get 
				{
					// Use the TrackBarEmbeddableUIElement since this gets used by the cell as well
					// as the UltraTrackBar control					
					TrackBarEmbeddableUIElement element = this.trackBarEditor.ElementBeingEdited as TrackBarEmbeddableUIElement;

					if (element == null)
						return null;

					UIElement parent = element.Parent;

					if (parent != null)
						return parent.AccessibilityInstanceResolved;

					return null;
				}
			}

			#endregion //Parent

			#region Role

			/// <summary>
			/// Retrieves the equivalent accessibility object for an accessible object.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.Slider;
				}
			}
			#endregion //Role
			#region GetRole

			private AccessibleRole GetRole(int index)
			{
				switch ( GetItemType( index ) )
				{
					case ItemType.Thumb:
						return System.Windows.Forms.AccessibleRole.Indicator;

					default:
						return System.Windows.Forms.AccessibleRole.PushButton;
				}

			}

			#endregion //GetRole

			#region State

			/// <summary>
			/// Retrieves the equivalent accessibility object for an accessible object.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = System.Windows.Forms.AccessibleStates.None;

					// Use the ElementBeingEdited instead of creating a new one. 
					TrackBarEmbeddableUIElement element = this.trackBarEditor.ElementBeingEdited as TrackBarEmbeddableUIElement;

					if (element != null
						&& !element.Enabled)
						state |= AccessibleStates.Unavailable;

					if (element == null
						|| element.ClipRect.Size.IsEmpty) 
						state |= AccessibleStates.Invisible;
					
					return state;
				}
			}

			#endregion //State


			#region GetState

			private AccessibleStates GetState(int childIndex)
			{
				// Start with the states from the object that owns this one
				AccessibleStates state = System.Windows.Forms.AccessibleStates.None;

				// From our parent object
				AccessibleStates parentState = this.State;
				// A disabled editor makes every child unavailable, whatever the child's own state.
				if ((parentState & AccessibleStates.Unavailable) != 0)
					state |= AccessibleStates.Unavailable;


				// Give this item its own invisible state
				UIElement element = this.GetItemElement(childIndex);

				// A missing or fully clipped child is invisible. Only a visible child can be
				// marked unavailable on its own.
				if (element == null
					|| element.ClipRect.Size.IsEmpty)
					state |= AccessibleStates.Invisible;
				else
					if (element != null
					&& !element.Enabled)
					state |= AccessibleStates.Unavailable;

				// Give this item its own HotTracked/Pressed/normal states only if the things is enbaled.
				if ((state & AccessibleStates.Unavailable) == 0)
				{
					ButtonUIElementBase buttonElement = element as ButtonUIElementBase;

					if (buttonElement != null) 
					{
						// Highlight item if it is under the mouse
						if (buttonElement.IsMouseDownAndOver)
							state |= AccessibleStates.Pressed;
						else
							if (buttonElement.IsMouseOver)
							state |= AccessibleStates.HotTracked;
					}
				}

				return state;
			}



			#endregion //GetState

			#region GetItemType

			private ItemType GetItemType(int index)
			{
				if (index > this.GetChildCount())
					return (ItemType)(-1);

				this.VerifyItemTypeCache();

				// The index maps into the order built by VerifyItemTypeCache for the current
				// button settings.
				return this.itemTypes[index];
			}

			#endregion //GetItemType

			#region VerifyItemTypeCache

			private void VerifyItemTypeCache()
			{
				// The cached order is rebuilt only when button visibility or location changes. The
				// same settings always give the same index-to-item mapping.
				bool showMinMax = this.trackBarEditor.ButtonSettings.ShowMinMaxButtonsResolved;
				bool showIncDec = this.trackBarEditor.ButtonSettings.ShowIncrementButtonsResolved;
				TrackBarButtonLocation location = this.trackBarEditor.ButtonSettings.ButtonLocationResolved;

				// if the cache is still valid return
				if (this.itemTypes != null &&
					this.minMaxVisible == showMinMax &&
					this.incrementDecrementVisible == showIncDec &&
					this.buttonLocation == location)
					return;

				List<ItemType> types = new List<ItemType>(5);

				switch (location)
				{
					// Near puts all buttons before the thumb.
					case TrackBarButtonLocation.Near:
						if (showMinMax)
							types.Add(ItemType.Min);
						if (showIncDec)
						{
							types.Add(ItemType.Decrement);
							types.Add(ItemType.Increment);
						}
						if (showMinMax)
							types.Add(ItemType.Max);

						types.Add(ItemType.Thumb);
						break;

					// Split places the decrement-side buttons before the thumb and the
					// increment-side buttons after it, matching the layout on the track.
					case TrackBarButtonLocation.Split:
						if (showMinMax)
							types.Add(ItemType.Min);
						if (showIncDec)
							types.Add(ItemType.Decrement);

						types.Add(ItemType.Thumb);

						if (showIncDec)
							types.Add(ItemType.Increment);
						if (showMinMax)
							types.Add(ItemType.Max);
						break;

					// Far puts the thumb first and all buttons after it.
					case TrackBarButtonLocation.Far:
						types.Add(ItemType.Thumb);

						if (showMinMax)
							types.Add(ItemType.Min);
						if (showIncDec)
						{
							types.Add(ItemType.Decrement);
							types.Add(ItemType.Increment);
						}
						if (showMinMax)
							types.Add(ItemType.Max);
						break;
				}

				this.itemTypes = types.ToArray();

				this.incrementDecrementVisible = showIncDec;
				this.minMaxVisible = showMinMax;
				this.buttonLocation = location;
			}

			#endregion //VerifyItemTypeCache

		}

		#endregion //TrackBarEditorAccessibleObject
	}

	#endregion // TrackBarEditor Class
}
