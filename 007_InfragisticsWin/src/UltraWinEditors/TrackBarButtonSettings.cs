using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// The object that is accessed via the <see cref="TrackBarEditor.ButtonSettings"/> property.
	/// </summary>
	[ TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) ) ]
	public class TrackBarButtonSettings : Infragistics.Shared.SubObjectBase
	{
		#region Constructor

		/// <summary>
		/// The editor reference is required. Every resolved property and the ButtonSize setter
		/// dereference it without a null check.
		/// </summary>
		internal TrackBarButtonSettings( TrackBarEditor trackBarEditor ) : base()
		{
			// Register the assoc editor.
			//
			this.trackBarEditor = trackBarEditor;
		}

		#endregion // Constructor

		#region Public Properties

		#region ButtonLocation

		/// <summary>
		/// Indicates where user-clickable scrolling buttons are placed within the editing portion of the control.
		/// </summary>
		/// <remarks>The property is a configurable option that defines the placement and visibility of the scrolling buttons 
		/// within the editing portion of the control. The <see cref="TrackBarEditor.ButtonSettings"/> object 
		/// contains settings that characterize how and when user-clickable scrolling buttons are rendered within the editing control. 
		/// This is relevant when the editor is not read-only, <see cref="EditorButtonBase.Enabled"/> = <b>true</b>, <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowMinMaxButtons"/>, 
		/// or <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowIncrementButtons"/>
		/// can have the value <b>true</b>, and also editing <see cref="Infragistics.Win.Appearance.ForeColor"/> = <see cref="Color.Transparent"/>.
		/// When this property is set to <see cref="TrackBarButtonLocation.Default"/> the value of the resolved value is dependent on the current 
		/// value of the <see cref="TrackBarEditor.ViewStyle"/> property.</remarks>
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ LocalizedDescription("LD_TrackBarButtonSettings_P_ButtonLocation") ]
		public TrackBarButtonLocation ButtonLocation
		{
			get
			{
				return this.buttonLocation;
			}
			set
			{
				// Equality is tested before validation, so assigning the current value never
				// throws and raises no notification.
				if ( this.buttonLocation != value )
				{
					// Undefined enum values are rejected before the field changes, so the stored
					// value always stays a defined member.
					if ( false == Enum.IsDefined( typeof( TrackBarButtonLocation ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof( TrackBarButtonLocation ) );

					this.buttonLocation = value;
					this.NotifyPropChange( TrackBarPropertyIds.ButtonLocation );
				}
			}
		}

		/// <summary>
		/// Returns the resolved <see cref="TrackBarButtonLocation"/>.
		/// </summary>
		/// <remarks>The property is a configurable option that defines the placement and visibility of the scrolling buttons 
		/// within the editing portion of the control. The <see cref="TrackBarEditor.ButtonSettings"/> object 
		/// contains settings that characterize how and when user-clickable scrolling buttons are rendered within the editing control. 
		/// This is relevant when the editor is not read-only, <see cref="EditorButtonBase.Enabled"/> = <b>true</b>, <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowMinMaxButtons"/>, 
		/// or <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowIncrementButtons"/>
		/// can have the value <b>true</b>, and also editing <see cref="Infragistics.Win.Appearance.ForeColor"/> = <see cref="Color.Transparent"/>.
		/// When this property is set to <see cref="TrackBarButtonLocation.Default"/> the value of the resolved value is dependent on the current 
		/// value of the <see cref="TrackBarEditor.ViewStyle"/> property.</remarks>
		[ Browsable( false ) ]
		public TrackBarButtonLocation ButtonLocationResolved
		{
			get
			{
				// If the ButtonLocation isn't default, then use it.
				//
				if ( TrackBarButtonLocation.Default != this.buttonLocation )
					return this.buttonLocation;

				// If it is default, base it on the resolved ViewStyle, since the ButtonLocations are unique to certain ViewStyles.
				//
				switch ( this.trackBarEditor.ViewStyleResolved )
				{
					case TrackBarViewStyle.Standard:
					case TrackBarViewStyle.Office2007:
					case TrackBarViewStyle.Vista:
						return TrackBarButtonLocation.Split;
						
					// For any future view styles, return the default value
					//
					default:
						return TrackBarButtonLocation.Split;
				}
			}
		}

        /// <summary>
        /// Returns true if the <see cref="ButtonLocation"/> should be serialized.
        /// </summary>
		protected bool ShouldSerializeButtonLocation()
		{
			return this.buttonLocation != TrackBarButtonLocation.Default;
		}


        /// <summary>
        /// Resets <see cref="ButtonLocation"/> to its default value.
        /// </summary>
		public void ResetButtonLocation()
		{
			this.ButtonLocation = TrackBarButtonLocation.Default;
		}

		#endregion // ButtonLocation

		#region ButtonSize

		/// <summary>
		/// Indicates the size of the track bar buttons.
		/// </summary>
		/// <remarks>The property is a configurable option that defines unique characteristics of the 
		/// scrolling buttons within the editing portion of the control. The <see cref="TrackBarEditor.ButtonSettings"/> object 
		/// contains settings that characterize how and when user-clickable scrolling buttons are rendered within the editing control. 
		/// This is relevant when the editor is not read-only, <see cref="EditorButtonBase.Enabled"/> = <b>true</b>, <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowMinMaxButtons"/>, 
		/// or <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowIncrementButtons"/>
		/// can have the value <b>true</b>, and also editing <see cref="Infragistics.Win.Appearance.ForeColor"/> = <see cref="Color.Transparent"/>.
		/// When this property is set to <see cref="Size.Empty"/> the value of the resolved value is dependent on the current 
		/// value of the <see cref="TrackBarEditor.ViewStyle"/> property.</remarks>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription("LD_TrackBarButtonSettings_P_ButtonSize") ]
		public System.Drawing.Size ButtonSize
		{
			get
			{
				return this.buttonSize;
			}
			set
			{
				// Setting the current size again returns early, so the cache is not cleared and no
				// notification is raised.
				if ( value != this.buttonSize )
				{
                    this.buttonSize = value;

                    // When the button size changed, we need to clear the cached values.
                    //
                    this.trackBarEditor.StylePropertyCache.ClearCachedPropertyValues( );

					this.NotifyPropChange( TrackBarPropertyIds.ButtonSize );
				}
			}
		}

		/// <summary>
		/// Returns the resolved value of the ButtonSize property.
		/// </summary>
		/// <remarks>The property is a configurable option that defines unique characteristics of the 
		/// scrolling buttons within the editing portion of the control. The <see cref="TrackBarEditor.ButtonSettings"/> object 
		/// contains settings that characterize how and when user-clickable scrolling buttons are rendered within the editing control. 
		/// This is relevant when the editor is not read-only, <see cref="EditorButtonBase.Enabled"/> = <b>true</b>, <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowMinMaxButtons"/>, 
		/// or <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowIncrementButtons"/>
		/// can have the value <b>true</b>, and also editing <see cref="Infragistics.Win.Appearance.ForeColor"/> = <see cref="Color.Transparent"/>.
		/// When this property is set to <see cref="Size.Empty"/> the value of the resolved value is dependent on the current 
		/// value of the <see cref="TrackBarEditor.ViewStyle"/> property.</remarks>
		[ Browsable( false ) ]
		public System.Drawing.Size ButtonSizeResolved
		{
			get
			{
				Size defaultButtonSize;

				// The default depends on the resolved view style. For example, Office2007 with the
				// Blue scheme gives 18x18, with any other scheme 16x16, and Standard and Vista
				// give 20x20.
				switch ( this.trackBarEditor.ViewStyleResolved )
				{
					case TrackBarViewStyle.Standard:
						defaultButtonSize = DefaultStandardButtonSize;
						break;
					case TrackBarViewStyle.Office2007:
						// The Office2007 default also depends on the global color scheme. A scheme
						// change after the value is cached is not picked up until the cache is
						// cleared.
						if ( Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue )
							defaultButtonSize = DefaultOffice2007BlueButtonSize;
						else
							defaultButtonSize = DefaultOffice2007ButtonSize;
						break;
					case TrackBarViewStyle.Vista:
						defaultButtonSize = DefaultVistaButtonSize;
						break;
					// For any future view styles, use the standard size
					//
					default:
						defaultButtonSize = DefaultStandardButtonSize;
						break;
				}

				// To improve performance, cache the value of this property, resolved with the StylePropertyResolver.
				// 
				if ( null != this.trackBarEditor.ElementBeingEdited )
				{
					object temp;

					// On a cache miss, the value is computed and stored. Later calls return the
					// stored value until the ButtonSize setter clears the cache.
					if ( false == this.trackBarEditor.StylePropertyCache.GetCachedProperty( this.trackBarEditor.ElementBeingEdited.Owner, this.trackBarEditor.ElementBeingEdited.OwnerContext, 0, out temp ) )
						temp = this.trackBarEditor.StylePropertyCache.CachePropertyValue( this.trackBarEditor.ElementBeingEdited.Owner, this.trackBarEditor.ElementBeingEdited.OwnerContext, 0, this.buttonSize, Size.Empty, defaultButtonSize );

					// The cached object is cast straight to Size. Slot 0 must therefore hold only
					// this property's value.
					return (Size)temp;
				}

				// When no element is being edited, the cache is bypassed. An explicit size wins,
				// and Size.Empty falls back to the view-style default.
				if ( this.buttonSize != Size.Empty )
					return this.buttonSize;

				return defaultButtonSize;
			}
		}

		/// <summary>
		/// This is internal, unlike the other defaults, so it can be reached from outside this
		/// class. It is also the fallback for unknown view styles.
		/// </summary>
		internal static Size DefaultStandardButtonSize = new Size( 20, 20 );

		private static Size DefaultOffice2007ButtonSize = new Size( 16, 16 );
		private static Size DefaultOffice2007BlueButtonSize = new Size( 18, 18 );
		private static Size DefaultVistaButtonSize = new Size( 20, 20 );

		/// <summary>
		/// Returns true if the <see cref="ButtonSize"/> should be serialized.
		/// </summary>
		protected bool ShouldSerializeButtonSize()
		{
			return this.buttonSize != Size.Empty;
		}


		/// <summary>
		/// Resets <see cref="ButtonSize"/> to its default value.
		/// </summary>
		public void ResetButtonSize()
		{
			this.ButtonSize = Size.Empty;
		}

		#endregion // ButtonSize

		#region ButtonSpacing

		/// <summary>
		/// Indicates the amount of space in-between the track bar buttons.
		/// </summary>
		/// <remarks>The property is a configurable option that defines unique characteristics of the 
		/// scrolling buttons within the editing portion of the control. The <see cref="TrackBarEditor.ButtonSettings"/> object 
		/// contains settings that characterize how and when user-clickable scrolling buttons are rendered within the editing control. 
		/// This is relevant when the editor is not read-only, <see cref="EditorButtonBase.Enabled"/> = <b>true</b>, <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowMinMaxButtons"/>, 
		/// or <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowIncrementButtons"/>
		/// can have the value <b>true</b>, and also editing <see cref="Infragistics.Win.Appearance.ForeColor"/> = <see cref="Color.Transparent"/>.</remarks>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription("LD_TrackBarButtonSettings_P_ButtonSpacing") ]
		public int ButtonSpacing
		{
			get
			{
				return this.buttonSpacing;
			}
			set
			{
				// The equality test comes first, so assigning the current value never throws, even
				// though the range check follows.
				if ( value != this.buttonSpacing )
				{
					// Zero is accepted, and only negative spacing throws. The field is left
					// unchanged when the setter throws.
					if ( value < 0 )
						throw new ArgumentOutOfRangeException("value", Infragistics.Shared.SR.GetString("LE_ArgumentOutOfRangeException_111") );

					this.buttonSpacing = value;

					this.NotifyPropChange( TrackBarPropertyIds.ButtonSpacing );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ButtonSpacing"/> should be serialized.
		/// </summary>
		protected bool ShouldSerializeButtonSpacing()
		{
			// 1 is the default spacing. It must match the field initializer and
			// ResetButtonSpacing, or the designer would write or drop values wrongly.
			return ( this.buttonSpacing != 1 );
		}


		/// <summary>
		/// Resets <see cref="ButtonSpacing"/> to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetButtonSpacing()
		{
			// This goes through the property setter, so a change raises a notification. Resetting
			// when the spacing is already 1 does nothing.
			this.ButtonSpacing = 1;
		}

		#endregion // ButtonSpacing

		#region DecrementButtonAppearance

		/// <summary>
		/// Returns/sets the object that holds the properties that control the appearance of the actual decremental button. <seealso cref="TrackBarEditor.ButtonSettings"/>
		/// </summary>
		/// <remarks>The property is a configurable option that defines unique characteristics of the 
		/// scrolling buttons within the editing portion of the control. The <see cref="TrackBarEditor.ButtonSettings"/> object 
		/// contains settings that characterize how and when user-clickable scrolling buttons are rendered within the editing control. 
		/// This is relevant when the editor is not read-only, <see cref="EditorButtonBase.Enabled"/> = <b>true</b>, <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowMinMaxButtons"/>, 
		/// or <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowIncrementButtons"/>
		/// can have the value <b>true</b>, and also editing <see cref="Infragistics.Win.Appearance.ForeColor"/> = <see cref="Color.Transparent"/>.
		/// Allows individual control via the <see cref="ButtonSettings"/> object of the appearances of the <b>decrement</b>, 
		/// <b>increment</b>, <b>minimum</b>, and <b>maximum</b> buttons where Microsoft.Win32 Internet Explorer-style buttons are rendered in UIElement mode.<br/>
		/// The <see cref="DecrementButtonAppearance"/> is the sub-object that is holding the 
		/// exact properties that characterize the appearance of the actual decremental button.</remarks>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription("LD_TrackBarButtonSettings_P_DecrementButtonAppearance") ]
		public AppearanceBase DecrementButtonAppearance
		{
			// Reading the property creates a holder on first access and hooks its change event.
			// The Has property stays false until an appearance is actually assigned or created
			// inside the holder.
			get
			{
				if ( null == this.decrementAppearanceHolder )
				{
					this.decrementAppearanceHolder = new AppearanceHolder( );
					this.decrementAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.decrementAppearanceHolder.Appearance;
			}
			set
			{
				// The setter proceeds when there is no holder, or the holder has no appearance
				// yet, even if value equals the current Appearance. This ensures the first
				// assignment is always stored and notified.
				if ( null == this.decrementAppearanceHolder || 
					!this.decrementAppearanceHolder.HasAppearance || 
					value != this.decrementAppearanceHolder.Appearance )
				{
					// The holder is created here as well as in the getter, so the setter works
					// even when the getter was never read. Both paths subscribe the same handler.
					if ( null == this.decrementAppearanceHolder )
					{
						this.decrementAppearanceHolder = new AppearanceHolder( );
						this.decrementAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.decrementAppearanceHolder.Appearance = value;

					this.NotifyPropChange( TrackBarPropertyIds.DecrementButtonAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="DecrementButtonAppearance"/> object has been created and it's properites has been set.
		/// </summary>
		[ Browsable( false ) ]
		public bool HasDecrementButtonAppearance
		{
			get
			{
				// Both the null check and HasAppearance are required. The getter may have created
				// an empty holder.
				return null != this.decrementAppearanceHolder && this.decrementAppearanceHolder.HasAppearance;
			}
		}


		/// <summary>
		/// Returns true if the <see cref="DecrementButtonAppearance"/> should be serialized. 
		/// </summary>
		protected bool ShouldSerializeDecrementButtonAppearance()
		{
			// Serialized only when an appearance exists and the holder itself reports something
			// worth writing.
			return this.HasDecrementButtonAppearance && 
				this.decrementAppearanceHolder.ShouldSerialize();
		}


		/// <summary>
		/// Resets <see cref="DecrementButtonAppearance"/> to its default value by releasing 
		/// the object referenced by the <see cref="DecrementButtonAppearance"/> property
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetDecrementButtonAppearance()
		{
			// A holder that was created but never given an appearance is left untouched.
			if ( this.HasDecrementButtonAppearance )
				this.decrementAppearanceHolder.Reset( );
		}

		#endregion // DecrementButtonAppearance

		#region DecrementButtonHotTrackAppearance

		/// <summary>
		/// Returns/sets the object that holds the properties that control the appearance of the actual decremental button whenever the mouse pointer is positioned over the button.
		/// </summary>
		/// <remarks>The property is a configurable option that defines unique characteristics of the 
		/// scrolling buttons within the editing portion of the control. The <see cref="TrackBarEditor.ButtonSettings"/> object 
		/// contains settings that characterize how and when user-clickable scrolling buttons are rendered within the editing control. 
		/// This is relevant when the editor is not read-only, <see cref="EditorButtonBase.Enabled"/> = <b>true</b>, <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowMinMaxButtons"/>, 
		/// or <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowIncrementButtons"/>
		/// can have the value <b>true</b>, and also editing <see cref="Infragistics.Win.Appearance.ForeColor"/> = <see cref="Color.Transparent"/>.
		/// Allows individual control via the <see cref="ButtonSettings"/> object of the appearances of the <b>decrement</b>, 
		/// <b>increment</b>, <b>minimum</b>, and <b>maximum</b> buttons where Microsoft.Win32 Internet Explorer-style buttons are rendered in UIElement mode.<br/>
		/// The <see cref="DecrementButtonHotTrackAppearance"/> is the sub-object that is holding the 
		/// exact properties that characterize the appearance of the actual decrement button when the mouse pointer is over the button.</remarks>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription("LD_TrackBarButtonSettings_P_DecrementButtonHotTrackAppearance") ]
		public AppearanceBase DecrementButtonHotTrackAppearance
		{
			get
			{
				if ( null == this.decrementHotTrackAppearanceHolder )
				{
					this.decrementHotTrackAppearanceHolder = new AppearanceHolder( );
					this.decrementHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.decrementHotTrackAppearanceHolder.Appearance;
			}
			set
			{
				// Same rule as DecrementButtonAppearance: the first assignment is always stored
				// and notified.
				if ( null == this.decrementHotTrackAppearanceHolder || 
					!this.decrementHotTrackAppearanceHolder.HasAppearance || 
					value != this.decrementHotTrackAppearanceHolder.Appearance )
				{
					if ( null == this.decrementHotTrackAppearanceHolder )
					{
						this.decrementHotTrackAppearanceHolder = new AppearanceHolder( );
						this.decrementHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.decrementHotTrackAppearanceHolder.Appearance = value;

					this.NotifyPropChange( TrackBarPropertyIds.DecrementButtonHotTrackAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="DecrementButtonHotTrackAppearance"/> object has been created and it's properites has been set.
		/// </summary>
		[ Browsable( false ) ]
		public bool HasDecrementButtonHotTrackAppearance
		{
			get
			{
				return null != this.decrementHotTrackAppearanceHolder && this.decrementHotTrackAppearanceHolder.HasAppearance;
			}
		}


		/// <summary>
		/// Returns true if the <see cref="DecrementButtonHotTrackAppearance"/> should be serialized. 
		/// </summary>
		protected bool ShouldSerializeDecrementButtonHotTrackAppearance()
		{
			return this.HasDecrementButtonHotTrackAppearance && 
				this.decrementHotTrackAppearanceHolder.ShouldSerialize();
		}


		/// <summary>
		/// Resets <see cref="DecrementButtonHotTrackAppearance"/> to its default value by releasing 
		/// the object referenced by the <see cref="DecrementButtonHotTrackAppearance"/> property
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetDecrementButtonHotTrackAppearance()
		{
			if ( this.HasDecrementButtonHotTrackAppearance )
				this.decrementHotTrackAppearanceHolder.Reset( );
		}

		#endregion // DecrementButtonHotTrackAppearance

		#region DecrementButtonPressedAppearance

		/// <summary>
		/// Returns/sets the object that holds the properties that control the appearance of the actual decremental button whenever the mouse pointer is pressed on the button.
		/// </summary>
		/// <remarks>The property is a configurable option that defines unique characteristics of the 
		/// scrolling buttons within the editing portion of the control. The <see cref="TrackBarEditor.ButtonSettings"/> object 
		/// contains settings that characterize how and when user-clickable scrolling buttons are rendered within the editing control. 
		/// This is relevant when the editor is not read-only, <see cref="EditorButtonBase.Enabled"/> = <b>true</b>, <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowMinMaxButtons"/>, 
		/// or <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowIncrementButtons"/>
		/// can have the value <b>true</b>, and also editing <see cref="Infragistics.Win.Appearance.ForeColor"/> = <see cref="Color.Transparent"/>.
		/// Allows individual control via the <see cref="ButtonSettings"/> object of the appearances of the <b>decrement</b>, 
		/// <b>increment</b>, <b>minimum</b>, and <b>maximum</b> buttons where Microsoft.Win32 Internet Explorer-style buttons are rendered in UIElement mode.<br/>
		/// The <see cref="DecrementButtonPressedAppearance"/> is the sub-object that is holding the 
		/// exact properties that characterize the appearance of the actual decrement button when the button is pressed.</remarks>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription("LD_TrackBarButtonSettings_P_DecrementButtonPressedAppearance") ]
		public AppearanceBase DecrementButtonPressedAppearance
		{
			get
			{
				if ( null == this.decrementPressedAppearanceHolder )
				{
					this.decrementPressedAppearanceHolder = new AppearanceHolder( );
					this.decrementPressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.decrementPressedAppearanceHolder.Appearance;
			}
			set
			{
				// Same rule as DecrementButtonAppearance: the first assignment is always stored
				// and notified.
				if ( null == this.decrementPressedAppearanceHolder || 
					!this.decrementPressedAppearanceHolder.HasAppearance || 
					value != this.decrementPressedAppearanceHolder.Appearance )
				{
					if ( null == this.decrementPressedAppearanceHolder )
					{
						this.decrementPressedAppearanceHolder = new AppearanceHolder( );
						this.decrementPressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.decrementPressedAppearanceHolder.Appearance = value;

					this.NotifyPropChange( TrackBarPropertyIds.DecrementButtonPressedAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="DecrementButtonPressedAppearance"/> object has been created and it's properites has been set.
		/// </summary>
		[ Browsable( false ) ]
		public bool HasDecrementButtonPressedAppearance
		{
			get
			{
				return null != this.decrementPressedAppearanceHolder && this.decrementPressedAppearanceHolder.HasAppearance;
			}
		}


		/// <summary>
		/// Returns true if the <see cref="DecrementButtonPressedAppearance"/> should be serialized. 
		/// </summary>
		protected bool ShouldSerializeDecrementButtonPressedAppearance()
		{
			return this.HasDecrementButtonPressedAppearance && 
				this.decrementPressedAppearanceHolder.ShouldSerialize();
		}


		/// <summary>
		/// Resets <see cref="DecrementButtonPressedAppearance"/> to its default value by releasing 
		/// the object referenced by the <see cref="DecrementButtonPressedAppearance"/> property
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetDecrementButtonPressedAppearance()
		{
			if ( this.HasDecrementButtonPressedAppearance )
				this.decrementPressedAppearanceHolder.Reset( );
		}

		#endregion // DecrementButtonPressedAppearance

		#region IncrementButtonAppearance

		/// <summary>
		/// Returns/sets the object that holds the properties that control the appearance of the actual incremental button. <seealso cref="ButtonSettings"/>
		/// </summary>
		/// <remarks>The property is a configurable option that defines unique characteristics of the 
		/// scrolling buttons within the editing portion of the control. The <see cref="TrackBarEditor.ButtonSettings"/> object 
		/// contains settings that characterize how and when user-clickable scrolling buttons are rendered within the editing control. 
		/// This is relevant when the editor is not read-only, <see cref="EditorButtonBase.Enabled"/> = <b>true</b>, <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowMinMaxButtons"/>, 
		/// or <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowIncrementButtons"/>
		/// can have the value <b>true</b>, and also editing <see cref="Infragistics.Win.Appearance.ForeColor"/> = <see cref="Color.Transparent"/>.
		/// Allows individual control via the <see cref="ButtonSettings"/> object of the appearances of the <b>decrement</b>, 
		/// <b>increment</b>, <b>minimum</b>, and <b>maximum</b> buttons where Microsoft.Win32 Internet Explorer-style buttons are rendered in UIElement mode.<br/>
		/// The <see cref="IncrementButtonAppearance"/> is the sub-object that is holding the 
		/// exact properties that characterize the appearance of the actual increment button.</remarks>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription("LD_TrackBarButtonSettings_P_IncrementButtonAppearance") ]
		public AppearanceBase IncrementButtonAppearance
		{
			get
			{
				if ( null == this.incrementAppearanceHolder )
				{
					this.incrementAppearanceHolder = new AppearanceHolder( );
					this.incrementAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.incrementAppearanceHolder.Appearance;
			}
			set
			{
				// Same rule as DecrementButtonAppearance: the first assignment is always stored
				// and notified.
				if ( null == this.incrementAppearanceHolder || 
					!this.incrementAppearanceHolder.HasAppearance || 
					value != this.incrementAppearanceHolder.Appearance )
				{
					if ( null == this.incrementAppearanceHolder )
					{
						this.incrementAppearanceHolder = new AppearanceHolder( );
						this.incrementAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.incrementAppearanceHolder.Appearance = value;

					this.NotifyPropChange( TrackBarPropertyIds.IncrementButtonAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="IncrementButtonAppearance"/> object has been created and it's properites has been set.
		/// </summary>
		[ Browsable( false ) ]
		public bool HasIncrementButtonAppearance
		{
			get
			{
				return null != this.incrementAppearanceHolder && this.incrementAppearanceHolder.HasAppearance;
			}
		}


		/// <summary>
		/// Returns true if the <see cref="IncrementButtonAppearance"/> should be serialized. 
		/// </summary>
		protected bool ShouldSerializeIncrementButtonAppearance()
		{
			return this.HasIncrementButtonAppearance && 
				this.incrementAppearanceHolder.ShouldSerialize();
		}


		/// <summary>
		/// Resets <see cref="IncrementButtonAppearance"/> to its default value by releasing 
		/// the object referenced by the <see cref="IncrementButtonAppearance"/> property
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetIncrementButtonAppearance()
		{
			if ( this.HasIncrementButtonAppearance )
				this.incrementAppearanceHolder.Reset( );
		}

		#endregion // IncrementButtonAppearance

		#region IncrementButtonHotTrackAppearance

		/// <summary>
		/// Returns/sets the object that holds the properties that control the hot tracking appearance of the actual incremental button. <seealso cref="ButtonSettings"/>
		/// </summary>
		/// <remarks>The property is a configurable option that defines unique characteristics of the 
		/// scrolling buttons within the editing portion of the control. The <see cref="TrackBarEditor.ButtonSettings"/> object 
		/// contains settings that characterize how and when user-clickable scrolling buttons are rendered within the editing control. 
		/// This is relevant when the editor is not read-only, <see cref="EditorButtonBase.Enabled"/> = <b>true</b>, <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowMinMaxButtons"/>, 
		/// or <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowIncrementButtons"/>
		/// can have the value <b>true</b>, and also editing <see cref="Infragistics.Win.Appearance.ForeColor"/> = <see cref="Color.Transparent"/>.
		/// Allows individual control via the <see cref="ButtonSettings"/> object of the appearances of the <b>decrement</b>, 
		/// <b>increment</b>, <b>minimum</b>, and <b>maximum</b> buttons where Microsoft.Win32 Internet Explorer-style buttons are rendered in UIElement mode.<br/>
		/// The <see cref="IncrementButtonHotTrackAppearance"/> is the sub-object that is holding the 
		/// exact properties that characterize the appearance of the actual increment button when the mouse pointer is over the button.</remarks>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription("LD_TrackBarButtonSettings_P_IncrementButtonHotTrackAppearance") ]
		public AppearanceBase IncrementButtonHotTrackAppearance
		{
			get
			{
				if ( null == this.incrementHotTrackAppearanceHolder )
				{
					this.incrementHotTrackAppearanceHolder = new AppearanceHolder( );
					this.incrementHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.incrementHotTrackAppearanceHolder.Appearance;
			}
			set
			{
				// Same rule as DecrementButtonAppearance: the first assignment is always stored
				// and notified.
				if ( null == this.incrementHotTrackAppearanceHolder || 
					!this.incrementHotTrackAppearanceHolder.HasAppearance || 
					value != this.incrementHotTrackAppearanceHolder.Appearance )
				{
					if ( null == this.incrementHotTrackAppearanceHolder )
					{
						this.incrementHotTrackAppearanceHolder = new AppearanceHolder( );
						this.incrementHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.incrementHotTrackAppearanceHolder.Appearance = value;

					this.NotifyPropChange( TrackBarPropertyIds.IncrementButtonHotTrackAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="IncrementButtonHotTrackAppearance"/> object has been created and it's properites has been set.
		/// </summary>
		[ Browsable( false ) ]
		public bool HasIncrementButtonHotTrackAppearance
		{
			get
			{
				return null != this.incrementHotTrackAppearanceHolder && this.incrementHotTrackAppearanceHolder.HasAppearance;
			}
		}


		/// <summary>
		/// Returns true if the <see cref="IncrementButtonHotTrackAppearance"/> should be serialized. 
		/// </summary>
		protected bool ShouldSerializeIncrementButtonHotTrackAppearance()
		{
			return this.HasIncrementButtonHotTrackAppearance && 
				this.incrementHotTrackAppearanceHolder.ShouldSerialize();
		}


		/// <summary>
		/// Resets <see cref="IncrementButtonHotTrackAppearance"/> to its default value by releasing 
		/// the object referenced by the <see cref="IncrementButtonHotTrackAppearance"/> property
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetIncrementButtonHotTrackAppearance()
		{
			if ( this.HasIncrementButtonHotTrackAppearance )
				this.incrementHotTrackAppearanceHolder.Reset( );
		}

		#endregion // IncrementButtonHotTrackAppearance

		#region IncrementButtonPressedAppearance

		/// <summary>
		/// Returns/sets the object that holds the properties that control the appearance of the actual incremental button when the button is pressed. <seealso cref="ButtonSettings"/>
		/// </summary>
		/// <remarks>The property is a configurable option that defines unique characteristics of the 
		/// scrolling buttons within the editing portion of the control. The <see cref="TrackBarEditor.ButtonSettings"/> object 
		/// contains settings that characterize how and when user-clickable scrolling buttons are rendered within the editing control. 
		/// This is relevant when the editor is not read-only, <see cref="EditorButtonBase.Enabled"/> = <b>true</b>, <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowMinMaxButtons"/>, 
		/// or <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowIncrementButtons"/>
		/// can have the value <b>true</b>, and also editing <see cref="Infragistics.Win.Appearance.ForeColor"/> = <see cref="Color.Transparent"/>.
		/// Allows individual control via the <see cref="ButtonSettings"/> object of the appearances of the <b>decrement</b>, 
		/// <b>increment</b>, <b>minimum</b>, and <b>maximum</b> buttons where Microsoft.Win32 Internet Explorer-style buttons are rendered in UIElement mode.<br/>
		/// The <see cref="IncrementButtonPressedAppearance"/> is the sub-object that is holding the 
		/// exact properties that characterize the appearance of the actual increment button when the button is pressed.</remarks>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription("LD_TrackBarButtonSettings_P_IncrementButtonPressedAppearance") ]
		public AppearanceBase IncrementButtonPressedAppearance
		{
			get
			{
				if ( null == this.incrementPressedAppearanceHolder )
				{
					this.incrementPressedAppearanceHolder = new AppearanceHolder( );
					this.incrementPressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.incrementPressedAppearanceHolder.Appearance;
			}
			set
			{
				// Same rule as DecrementButtonAppearance: the first assignment is always stored
				// and notified.
				if ( null == this.incrementPressedAppearanceHolder || 
					!this.incrementPressedAppearanceHolder.HasAppearance || 
					value != this.incrementPressedAppearanceHolder.Appearance )
				{
					if ( null == this.incrementPressedAppearanceHolder )
					{
						this.incrementPressedAppearanceHolder = new AppearanceHolder( );
						this.incrementPressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.incrementPressedAppearanceHolder.Appearance = value;

					this.NotifyPropChange( TrackBarPropertyIds.IncrementButtonPressedAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="IncrementButtonPressedAppearance"/> object has been created and it's properites has been set.
		/// </summary>
		[ Browsable( false ) ]
		public bool HasIncrementButtonPressedAppearance
		{
			get
			{
				return null != this.incrementPressedAppearanceHolder && this.incrementPressedAppearanceHolder.HasAppearance;
			}
		}


		/// <summary>
		/// Returns true if the <see cref="IncrementButtonPressedAppearance"/> should be serialized. 
		/// </summary>
		protected bool ShouldSerializeIncrementButtonPressedAppearance()
		{
			return this.HasIncrementButtonPressedAppearance && 
				this.incrementPressedAppearanceHolder.ShouldSerialize();
		}


		/// <summary>
		/// Resets <see cref="IncrementButtonPressedAppearance"/> to its default value by releasing 
		/// the object referenced by the <see cref="IncrementButtonPressedAppearance"/> property
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetIncrementButtonPressedAppearance()
		{
			if ( this.HasIncrementButtonPressedAppearance )
				this.incrementPressedAppearanceHolder.Reset( );
		}

		#endregion // IncrementButtonPressedAppearance

		#region MaxButtonAppearance

		/// <summary>
		/// Returns/sets the object that holds the properties that control the appearance of the actual maximum button. <seealso cref="ButtonSettings"/>
		/// </summary>
		/// <remarks>The property is a configurable option that defines unique characteristics of the 
		/// scrolling buttons within the editing portion of the control. The <see cref="TrackBarEditor.ButtonSettings"/> object 
		/// contains settings that characterize how and when user-clickable scrolling buttons are rendered within the editing control. 
		/// This is relevant when the editor is not read-only, <see cref="EditorButtonBase.Enabled"/> = <b>true</b>, <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowMinMaxButtons"/>, 
		/// or <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowIncrementButtons"/>
		/// can have the value <b>true</b>, and also editing <see cref="Infragistics.Win.Appearance.ForeColor"/> = <see cref="Color.Transparent"/>.
		/// Allows individual control via the <see cref="ButtonSettings"/> object of the appearances of the <b>decrement</b>, 
		/// <b>increment</b>, <b>minimum</b>, and <b>maximum</b> buttons where Microsoft.Win32 Internet Explorer-style buttons are rendered in UIElement mode.<br/>
		/// The <see cref="MaxButtonAppearance"/> is the sub-object that is holding the 
		/// exact properties that characterize the appearance of the maximum button.</remarks>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription("LD_TrackBarButtonSettings_P_MaxButtonAppearance") ]
		public AppearanceBase MaxButtonAppearance
		{
			get
			{
				if ( null == this.maxAppearanceHolder )
				{
					this.maxAppearanceHolder = new AppearanceHolder( );
					this.maxAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.maxAppearanceHolder.Appearance;
			}
			set
			{
				// Same rule as DecrementButtonAppearance: the first assignment is always stored
				// and notified.
				if ( null == this.maxAppearanceHolder || 
					!this.maxAppearanceHolder.HasAppearance || 
					value != this.maxAppearanceHolder.Appearance )
				{
					if ( null == this.maxAppearanceHolder )
					{
						this.maxAppearanceHolder = new AppearanceHolder( );
						this.maxAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.maxAppearanceHolder.Appearance = value;

					this.NotifyPropChange( TrackBarPropertyIds.MaxButtonAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="MaxButtonAppearance"/> object has been created and it's properites has been set.
		/// </summary>
		[ Browsable( false ) ]
		public bool HasMaxButtonAppearance
		{
			get
			{
				return null != this.maxAppearanceHolder && this.maxAppearanceHolder.HasAppearance;
			}
		}


		/// <summary>
		/// Returns true if the <see cref="MaxButtonAppearance"/> should be serialized. 
		/// </summary>
		protected bool ShouldSerializeMaxButtonAppearance()
		{
			return this.HasMaxButtonAppearance && 
				this.maxAppearanceHolder.ShouldSerialize();
		}


		/// <summary>
		/// Resets <see cref="MaxButtonAppearance"/> to its default value by releasing 
		/// the object referenced by the <see cref="MaxButtonAppearance"/> property
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMaxButtonAppearance()
		{
			if ( this.HasMaxButtonAppearance )
				this.maxAppearanceHolder.Reset( );
		}

		#endregion // MaxButtonAppearance

		#region MaxButtonHotTrackAppearance

		/// <summary>
		/// Returns/sets the object that holds the properties that control hot tracking appearance of the actual maximum button. <seealso cref="ButtonSettings"/>
		/// </summary>
		/// <remarks>The property is a configurable option that defines unique characteristics of the 
		/// scrolling buttons within the editing portion of the control. The <see cref="TrackBarEditor.ButtonSettings"/> object 
		/// contains settings that characterize how and when user-clickable scrolling buttons are rendered within the editing control. 
		/// This is relevant when the editor is not read-only, <see cref="EditorButtonBase.Enabled"/> = <b>true</b>, <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowMinMaxButtons"/>, 
		/// or <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowIncrementButtons"/>
		/// can have the value <b>true</b>, and also editing <see cref="Infragistics.Win.Appearance.ForeColor"/> = <see cref="Color.Transparent"/>.
		/// Allows individual control via the <see cref="ButtonSettings"/> object of the appearances of the <b>decrement</b>, 
		/// <b>increment</b>, <b>minimum</b>, and <b>maximum</b> buttons where Microsoft.Win32 Internet Explorer-style buttons are rendered in UIElement mode.<br/>
		/// The <see cref="MaxButtonHotTrackAppearance"/> is the sub-object that is holding the 
		/// exact properties that characterize the appearance of the maximum button whenever it's hot tracking.</remarks>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription("LD_TrackBarButtonSettings_P_MaxButtonHotTrackAppearance") ]
		public AppearanceBase MaxButtonHotTrackAppearance
		{
			get
			{
				if ( null == this.maxHotTrackAppearanceHolder )
				{
					this.maxHotTrackAppearanceHolder = new AppearanceHolder( );
					this.maxHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.maxHotTrackAppearanceHolder.Appearance;
			}
			set
			{
				// Same rule as DecrementButtonAppearance: the first assignment is always stored
				// and notified.
				if ( null == this.maxHotTrackAppearanceHolder || 
					!this.maxHotTrackAppearanceHolder.HasAppearance || 
					value != this.maxHotTrackAppearanceHolder.Appearance )
				{
					if ( null == this.maxHotTrackAppearanceHolder )
					{
						this.maxHotTrackAppearanceHolder = new AppearanceHolder( );
						this.maxHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.maxHotTrackAppearanceHolder.Appearance = value;

					this.NotifyPropChange( TrackBarPropertyIds.MaxButtonHotTrackAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="MaxButtonHotTrackAppearance"/> object has been created and it's properites has been set.
		/// </summary>
		[ Browsable( false ) ]
		public bool HasMaxButtonHotTrackAppearance
		{
			get
			{
				return null != this.maxHotTrackAppearanceHolder && this.maxHotTrackAppearanceHolder.HasAppearance;
			}
		}


		/// <summary>
		/// Returns true if the <see cref="MaxButtonHotTrackAppearance"/> should be serialized. 
		/// </summary>
		protected bool ShouldSerializeMaxButtonHotTrackAppearance()
		{
			return this.HasMaxButtonHotTrackAppearance && 
				this.maxHotTrackAppearanceHolder.ShouldSerialize();
		}


		/// <summary>
		/// Resets <see cref="MaxButtonHotTrackAppearance"/> to its default value by releasing 
		/// the object referenced by the <see cref="MaxButtonHotTrackAppearance"/> property
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMaxButtonHotTrackAppearance()
		{
			if ( this.HasMaxButtonHotTrackAppearance )
				this.maxHotTrackAppearanceHolder.Reset( );
		}

		#endregion // MaxButtonHotTrackAppearance

		#region MaxButtonPressedAppearance

		/// <summary>
		/// Returns/sets the object that holds the properties that control the appearance of the actual maximum button whenever the button is pressed. <seealso cref="ButtonSettings"/>
		/// </summary>
		/// <remarks>The property is a configurable option that defines unique characteristics of the 
		/// scrolling buttons within the editing portion of the control. The <see cref="TrackBarEditor.ButtonSettings"/> object 
		/// contains settings that characterize how and when user-clickable scrolling buttons are rendered within the editing control. 
		/// This is relevant when the editor is not read-only, <see cref="EditorButtonBase.Enabled"/> = <b>true</b>, <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowMinMaxButtons"/>, 
		/// or <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowIncrementButtons"/>
		/// can have the value <b>true</b>, and also editing <see cref="Infragistics.Win.Appearance.ForeColor"/> = <see cref="Color.Transparent"/>.
		/// Allows individual control via the <see cref="ButtonSettings"/> object of the appearances of the <b>decrement</b>, 
		/// <b>increment</b>, <b>minimum</b>, and <b>maximum</b> buttons where Microsoft.Win32 Internet Explorer-style buttons are rendered in UIElement mode.<br/>
		/// The <see cref="MaxButtonPressedAppearance"/> is the sub-object that is holding the 
		/// exact properties that characterize the appearance of the maximum button whenever it's pressed.</remarks>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription("LD_TrackBarButtonSettings_P_MaxButtonPressedAppearance") ]
		public AppearanceBase MaxButtonPressedAppearance
		{
			get
			{
				if ( null == this.maxPressedAppearanceHolder )
				{
					this.maxPressedAppearanceHolder = new AppearanceHolder( );
					this.maxPressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.maxPressedAppearanceHolder.Appearance;
			}
			set
			{
				// Same rule as DecrementButtonAppearance: the first assignment is always stored
				// and notified.
				if ( null == this.maxPressedAppearanceHolder || 
					!this.maxPressedAppearanceHolder.HasAppearance || 
					value != this.maxPressedAppearanceHolder.Appearance )
				{
					if ( null == this.maxPressedAppearanceHolder )
					{
						this.maxPressedAppearanceHolder = new AppearanceHolder( );
						this.maxPressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.maxPressedAppearanceHolder.Appearance = value;

					this.NotifyPropChange( TrackBarPropertyIds.MaxButtonPressedAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="MaxButtonPressedAppearance"/> object has been created and it's properites has been set.
		/// </summary>
		[ Browsable( false ) ]
		public bool HasMaxButtonPressedAppearance
		{
			get
			{
				return null != this.maxPressedAppearanceHolder && this.maxPressedAppearanceHolder.HasAppearance;
			}
		}


		/// <summary>
		/// Returns true if the <see cref="MaxButtonPressedAppearance"/> should be serialized. 
		/// </summary>
		protected bool ShouldSerializeMaxButtonPressedAppearance()
		{
			return this.HasMaxButtonPressedAppearance && 
				this.maxPressedAppearanceHolder.ShouldSerialize();
		}


		/// <summary>
		/// Resets <see cref="MaxButtonPressedAppearance"/> to its default value by releasing 
		/// the object referenced by the <see cref="MaxButtonPressedAppearance"/> property
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMaxButtonPressedAppearance()
		{
			if ( this.HasMaxButtonPressedAppearance )
				this.maxPressedAppearanceHolder.Reset( );
		}

		#endregion // MaxButtonPressedAppearance

		#region MinButtonAppearance

		/// <summary>
		/// Returns/sets the object that holds the properties that control the appearance of the actual minimum button. <seealso cref="ButtonSettings"/>
		/// </summary>
		/// <remarks>The property is a configurable option that defines unique characteristics of the 
		/// scrolling buttons within the editing portion of the control. The <see cref="TrackBarEditor.ButtonSettings"/> object 
		/// contains settings that characterize how and when user-clickable scrolling buttons are rendered within the editing control. 
		/// This is relevant when the editor is not read-only, <see cref="EditorButtonBase.Enabled"/> = <b>true</b>, <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowMinMaxButtons"/>, 
		/// or <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowIncrementButtons"/>
		/// can have the value <b>true</b>, and also editing <see cref="Infragistics.Win.Appearance.ForeColor"/> = <see cref="Color.Transparent"/>.
		/// Allows individual control via the <see cref="ButtonSettings"/> object of the appearances of the <b>decrement</b>, 
		/// <b>increment</b>, <b>minimum</b>, and <b>maximum</b> buttons where Microsoft.Win32 Internet Explorer-style buttons are rendered in UIElement mode.<br/>
		/// The <see cref="MinButtonAppearance"/> is the sub-object that is holding the 
		/// exact properties that characterize the appearance of the minimum button.</remarks>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription("LD_TrackBarButtonSettings_P_MinButtonAppearance") ]
		public AppearanceBase MinButtonAppearance
		{
			get
			{
				if ( null == this.minAppearanceHolder )
				{
					this.minAppearanceHolder = new AppearanceHolder( );
					this.minAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.minAppearanceHolder.Appearance;
			}
			set
			{
				// Same rule as DecrementButtonAppearance: the first assignment is always stored
				// and notified.
				if ( null == this.minAppearanceHolder || 
					!this.minAppearanceHolder.HasAppearance || 
					value != this.minAppearanceHolder.Appearance )
				{
					if ( null == this.minAppearanceHolder )
					{
						this.minAppearanceHolder = new AppearanceHolder( );
						this.minAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.minAppearanceHolder.Appearance = value;

					this.NotifyPropChange( TrackBarPropertyIds.MinButtonAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="MinButtonAppearance"/> object has been created and it's properites has been set.
		/// </summary>
		[ Browsable( false ) ]
		public bool HasMinButtonAppearance
		{
			get
			{
				return null != this.minAppearanceHolder && this.minAppearanceHolder.HasAppearance;
			}
		}


		/// <summary>
		/// Returns true if the <see cref="MinButtonAppearance"/> should be serialized. 
		/// </summary>
		protected bool ShouldSerializeMinButtonAppearance()
		{
			return this.HasMinButtonAppearance && 
				this.minAppearanceHolder.ShouldSerialize();
		}


		/// <summary>
		/// Resets <see cref="MinButtonAppearance"/> to its default value by releasing 
		/// the object referenced by the <see cref="MinButtonAppearance"/> property
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMinButtonAppearance()
		{
			if ( this.HasMinButtonAppearance )
				this.minAppearanceHolder.Reset( );
		}

		#endregion // MinButtonAppearance

		#region MinButtonHotTrackAppearance

		/// <summary>
		/// Returns/sets the object that holds the properties that control the hot tracking appearance of the actual minimum button. <seealso cref="ButtonSettings"/>
		/// </summary>
		/// <remarks>The property is a configurable option that defines unique characteristics of the 
		/// scrolling buttons within the editing portion of the control. The <see cref="TrackBarEditor.ButtonSettings"/> object 
		/// contains settings that characterize how and when user-clickable scrolling buttons are rendered within the editing control. 
		/// This is relevant when the editor is not read-only, <see cref="EditorButtonBase.Enabled"/> = <b>true</b>, <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowMinMaxButtons"/>, 
		/// or <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowIncrementButtons"/>
		/// can have the value <b>true</b>, and also editing <see cref="Infragistics.Win.Appearance.ForeColor"/> = <see cref="Color.Transparent"/>.
		/// Allows individual control via the <see cref="ButtonSettings"/> object of the appearances of the <b>decrement</b>, 
		/// <b>increment</b>, <b>minimum</b>, and <b>maximum</b> buttons where Microsoft.Win32 Internet Explorer-style buttons are rendered in UIElement mode.<br/>
		/// The <see cref="MinButtonHotTrackAppearance"/> is the sub-object that is holding the 
		/// exact properties that characterize the appearance of the minimum button whenever it's hot tracking.</remarks>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription("LD_TrackBarButtonSettings_P_MinButtonHotTrackAppearance") ]
		public AppearanceBase MinButtonHotTrackAppearance
		{
			get
			{
				if ( null == this.minHotTrackAppearanceHolder )
				{
					this.minHotTrackAppearanceHolder = new AppearanceHolder( );
					this.minHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.minHotTrackAppearanceHolder.Appearance;
			}
			set
			{
				// Same rule as DecrementButtonAppearance: the first assignment is always stored
				// and notified.
				if ( null == this.minHotTrackAppearanceHolder || 
					!this.minHotTrackAppearanceHolder.HasAppearance || 
					value != this.minHotTrackAppearanceHolder.Appearance )
				{
					if ( null == this.minHotTrackAppearanceHolder )
					{
						this.minHotTrackAppearanceHolder = new AppearanceHolder( );
						this.minHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.minHotTrackAppearanceHolder.Appearance = value;

					this.NotifyPropChange( TrackBarPropertyIds.MinButtonHotTrackAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="MinButtonHotTrackAppearance"/> object has been created and it's properites has been set.
		/// </summary>
		[ Browsable( false ) ]
		public bool HasMinButtonHotTrackAppearance
		{
			get
			{
				return null != this.minHotTrackAppearanceHolder && this.minHotTrackAppearanceHolder.HasAppearance;
			}
		}


		/// <summary>
		/// Returns true if the <see cref="MinButtonHotTrackAppearance"/> should be serialized. 
		/// </summary>
		protected bool ShouldSerializeMinButtonHotTrackAppearance()
		{
			return this.HasMinButtonHotTrackAppearance && 
				this.minHotTrackAppearanceHolder.ShouldSerialize();
		}


		/// <summary>
		/// Resets <see cref="MinButtonHotTrackAppearance"/> to its default value by releasing 
		/// the object referenced by the <see cref="MinButtonHotTrackAppearance"/> property
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMinButtonHotTrackAppearance()
		{
			if ( this.HasMinButtonHotTrackAppearance )
				this.minHotTrackAppearanceHolder.Reset( );
		}

		#endregion // MinButtonHotTrackAppearance

		#region MinButtonPressedAppearance

		/// <summary>
		/// Returns/sets the object that holds the properties that control the appearance of the actual minimum button when the button is pressed. <seealso cref="ButtonSettings"/>
		/// </summary>
		/// <remarks>The property is a configurable option that defines unique characteristics of the 
		/// scrolling buttons within the editing portion of the control. The <see cref="TrackBarEditor.ButtonSettings"/> object 
		/// contains settings that characterize how and when user-clickable scrolling buttons are rendered within the editing control. 
		/// This is relevant when the editor is not read-only, <see cref="EditorButtonBase.Enabled"/> = <b>true</b>, <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowMinMaxButtons"/>, 
		/// or <see cref="TrackBarEditor.ButtonSettings"/><b>.</b><see cref="TrackBarButtonSettings.ShowIncrementButtons"/>
		/// can have the value <b>true</b>, and also editing <see cref="Infragistics.Win.Appearance.ForeColor"/> = <see cref="Color.Transparent"/>.
		/// Allows individual control via the <see cref="ButtonSettings"/> object of the appearances of the <b>decrement</b>, 
		/// <b>increment</b>, <b>minimum</b>, and <b>maximum</b> buttons where Microsoft.Win32 Internet Explorer-style buttons are rendered in UIElement mode.<br/>
		/// The <see cref="MinButtonPressedAppearance"/> is the sub-object that is holding the 
		/// exact properties that characterize the appearance of the minimum button when the button is pressed.</remarks>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription("LD_TrackBarButtonSettings_P_MinButtonPressedAppearance") ]
		public AppearanceBase MinButtonPressedAppearance
		{
			get
			{
				if ( null == this.minPressedAppearanceHolder )
				{
					this.minPressedAppearanceHolder = new AppearanceHolder( );
					this.minPressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.minPressedAppearanceHolder.Appearance;
			}
			set
			{
				// Same rule as DecrementButtonAppearance: the first assignment is always stored
				// and notified.
				if ( null == this.minPressedAppearanceHolder || 
					!this.minPressedAppearanceHolder.HasAppearance || 
					value != this.minPressedAppearanceHolder.Appearance )
				{
					if ( null == this.minPressedAppearanceHolder )
					{
						this.minPressedAppearanceHolder = new AppearanceHolder( );
						this.minPressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.minPressedAppearanceHolder.Appearance = value;

					this.NotifyPropChange( TrackBarPropertyIds.MinButtonPressedAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="MinButtonPressedAppearance"/> object has been created and it's properites has been set.
		/// </summary>
		[ Browsable( false ) ]
		public bool HasMinButtonPressedAppearance
		{
			get
			{
				return null != this.minPressedAppearanceHolder && this.minPressedAppearanceHolder.HasAppearance;
			}
		}


		/// <summary>
		/// Returns true if the <see cref="MinButtonPressedAppearance"/> should be serialized. 
		/// </summary>
		protected bool ShouldSerializeMinButtonPressedAppearance()
		{
			return this.HasMinButtonPressedAppearance && 
				this.minPressedAppearanceHolder.ShouldSerialize();
		}


		/// <summary>
		/// Resets <see cref="MinButtonPressedAppearance"/> to its default value by releasing 
		/// the object referenced by the <see cref="MinButtonPressedAppearance"/> property
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMinButtonPressedAppearance()
		{
			if ( this.HasMinButtonPressedAppearance )
				this.minPressedAppearanceHolder.Reset( );
		}

		#endregion // MinButtonPressedAppearance

		#region ShowIncrementButtons

		/// <summary>
		/// Indicates when the increment and decrement buttons should be displayed.
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription("LD_TrackBarButtonSettings_P_ShowIncrementButtons") ]
		public DefaultableBoolean ShowIncrementButtons
		{
			get
			{
				return this.showIncrementButtons;
			}
			set
			{
				// The equality test runs before validation, so reassigning the current value never
				// throws.
				if ( value != this.showIncrementButtons )
				{
					if ( false == Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof( DefaultableBoolean ) );

					this.showIncrementButtons = value;
					this.NotifyPropChange( TrackBarPropertyIds.ShowIncrementButtons );
				}
			}
		}

		/// <summary>
		/// Returns the resolved value of the ShowIncrementButtons property
		/// </summary>
		[ Browsable( false ) ]
		public bool ShowIncrementButtonsResolved
		{
			get
			{
				// An explicit True or False always wins. Only Default consults the view style.
				if ( DefaultableBoolean.Default != this.showIncrementButtons )
					return DefaultableBoolean.True == this.showIncrementButtons;

				// When left at Default, increment buttons show only for Office2007. Standard,
				// Vista and any other style hide them.
				switch ( this.trackBarEditor.ViewStyleResolved )
				{
					case TrackBarViewStyle.Standard:
					case TrackBarViewStyle.Vista:
						return false;
					case TrackBarViewStyle.Office2007:
						return true;
					// For any future view styles, return the default value
					//
					default:
						return false;
				}
			}
		}


		/// <summary>
		/// Returns true if the <see cref="ShowIncrementButtons"/> should be serialized.
		/// </summary>
		protected bool ShouldSerializeShowIncrementButtons()
		{
			return this.showIncrementButtons != DefaultableBoolean.Default;
		}


		/// <summary>
		/// Resets <see cref="ShowIncrementButtons"/> to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetShowIncrementButtons()
		{
			this.ShowIncrementButtons = DefaultableBoolean.Default;
		}

		#endregion // ShowIncrementButtons

		#region ShowMinMaxButtons

		/// <summary>
		/// Indicates when the min and max buttons should be displayed.
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription("LD_TrackBarButtonSettings_P_ShowMinMaxButtons") ]
		public DefaultableBoolean ShowMinMaxButtons
		{
			get
			{
				return this.showMinMaxButtons;
			}
			set
			{
				// The equality test runs before validation, so reassigning the current value never
				// throws.
				if ( value != this.showMinMaxButtons )
				{
					if ( false == Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof( DefaultableBoolean ) );

					this.showMinMaxButtons = value;
					this.NotifyPropChange( TrackBarPropertyIds.ShowMinMaxButtons );
				}
			}
		}

		/// <summary>
		/// Returns the resolved value of the ShowMinMaxButtons property
		/// </summary>
		[ Browsable( false ) ]
		public bool ShowMinMaxButtonsResolved
		{
			get
			{
				// An explicit True or False always wins. When left at Default, min/max buttons are
				// hidden for every view style.
				if ( DefaultableBoolean.Default != this.showMinMaxButtons )
					return DefaultableBoolean.True == this.showMinMaxButtons;

				switch ( this.trackBarEditor.ViewStyleResolved )
				{
					case TrackBarViewStyle.Standard:
					case TrackBarViewStyle.Office2007:
					case TrackBarViewStyle.Vista:
						return false;

					// For any future view styles, return the default value
					//
					default:
						return false;
				}
			}
		}


		/// <summary>
		/// Returns true if the <see cref="ShowMinMaxButtons"/> should be serialized.
		/// </summary>
		protected bool ShouldSerializeShowMinMaxButtons()
		{
			return this.showMinMaxButtons != DefaultableBoolean.Default;
		}


		/// <summary>
		/// Resets <see cref="ShowMinMaxButtons"/> to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetShowMinMaxButtons()
		{
			this.ShowMinMaxButtons = DefaultableBoolean.Default;
		}

		#endregion // ShowMinMaxButtons

		#endregion // Public Properties

		#region Public Methods

		#region Reset
		/// <summary>
		/// Resets the settings to their default values.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void Reset()
		{
			// Every setting is reset through its own Reset method. The scalar resets go through
			// the property setters and notify only for values that actually change.
			this.ResetButtonLocation();
			this.ResetButtonSize();
			this.ResetButtonSpacing();
			this.ResetDecrementButtonAppearance();
			this.ResetDecrementButtonHotTrackAppearance();
			this.ResetDecrementButtonPressedAppearance();
			this.ResetIncrementButtonAppearance();
			this.ResetIncrementButtonHotTrackAppearance();
			this.ResetIncrementButtonPressedAppearance();
			this.ResetMaxButtonAppearance();
			this.ResetMaxButtonHotTrackAppearance();
			this.ResetMaxButtonPressedAppearance();
			this.ResetMinButtonAppearance();
			this.ResetMinButtonHotTrackAppearance();
			this.ResetMinButtonPressedAppearance();
			this.ResetShowIncrementButtons();
			this.ResetShowMinMaxButtons();
		}
		#endregion Reset

		#region ResolveAppearance

		/// <summary>
		/// Internal, do not use.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="buttonState"></param>
		/// <param name="type"></param>
		public void ResolveAppearance( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			UIElementButtonState buttonState,
			TrackBarButtonType type )
		{
			// The state-specific appearance is merged before the base appearance for the same
			// button, so it gets the first chance at the requested properties. At most one of
			// hot-track or pressed is merged, never both.
			switch ( type )
			{
				case TrackBarButtonType.Decrement:
				{
					// If the button is hot tracked or pressed then use the specific
					// appearance if it exists
					if (buttonState == UIElementButtonState.MouseOver && this.HasDecrementButtonHotTrackAppearance)
						this.DecrementButtonHotTrackAppearance.MergeData(ref appearance, ref requestedProps);
					else if ( ( buttonState & UIElementButtonState.MouseDown ) != 0 && this.HasDecrementButtonPressedAppearance )
						this.DecrementButtonPressedAppearance.MergeData( ref appearance, ref requestedProps );

					// The base appearance is merged in every state, after any state-specific one,
					// to supply whatever the state-specific appearance left unset.
					if ( this.HasDecrementButtonAppearance )
						this.DecrementButtonAppearance.MergeData( ref appearance, ref requestedProps );

					break;
				}
				// Same merge order as the Decrement case: a state-specific appearance first, then
				// the base appearance.
				case TrackBarButtonType.Increment:
				{
					// If the button is hot tracked or pressed then use the specific
					// appearance if it exists
					if (buttonState == UIElementButtonState.MouseOver && this.HasIncrementButtonHotTrackAppearance)
						this.IncrementButtonHotTrackAppearance.MergeData(ref appearance, ref requestedProps);
					else if ( ( buttonState & UIElementButtonState.MouseDown ) != 0 && this.HasIncrementButtonPressedAppearance )
						this.IncrementButtonPressedAppearance.MergeData( ref appearance, ref requestedProps );

					if ( this.HasIncrementButtonAppearance )
						this.IncrementButtonAppearance.MergeData( ref appearance, ref requestedProps );

					break;
				}
				// Same merge order as the Decrement case: a state-specific appearance first, then
				// the base appearance.
				case TrackBarButtonType.Maximum:
				{
					// If the button is hot tracked or pressed then use the specific
					// appearance if it exists
					if (buttonState == UIElementButtonState.MouseOver && this.HasMaxButtonHotTrackAppearance)
						this.MaxButtonHotTrackAppearance.MergeData(ref appearance, ref requestedProps);
					else if ( ( buttonState & UIElementButtonState.MouseDown ) != 0 && this.HasMaxButtonPressedAppearance )
						this.MaxButtonPressedAppearance.MergeData( ref appearance, ref requestedProps );

					if ( this.HasMaxButtonAppearance )
						this.MaxButtonAppearance.MergeData( ref appearance, ref requestedProps );

					break;
				}
				// Same merge order as the Decrement case: a state-specific appearance first, then
				// the base appearance.
				case TrackBarButtonType.Minimum:
				{
					// If the button is hot tracked or pressed then use the specific
					// appearance if it exists
					if (buttonState == UIElementButtonState.MouseOver && this.HasMinButtonHotTrackAppearance)
						this.MinButtonHotTrackAppearance.MergeData(ref appearance, ref requestedProps);
					else if ( ( buttonState & UIElementButtonState.MouseDown ) != 0 && this.HasMinButtonPressedAppearance )
						this.MinButtonPressedAppearance.MergeData( ref appearance, ref requestedProps );

					if ( this.HasMinButtonAppearance )
						this.MinButtonAppearance.MergeData( ref appearance, ref requestedProps );

					break;
				}
			}
		}

		#endregion ResolveAppearance

		#region ShouldSerialize
		/// <summary>
		/// Determines if any of the properties are set to non-default values.
		/// </summary>
		/// <returns>True if any property is set to a non-default value.</returns>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public bool ShouldSerialize()
		{
			// Short-circuit OR: the result is true as soon as any one setting differs from its
			// default. This list must stay in step with the properties that Reset covers.
			return		this.ShouldSerializeButtonLocation() ||
						this.ShouldSerializeButtonSize() ||
						this.ShouldSerializeButtonSpacing() ||
						this.ShouldSerializeDecrementButtonAppearance() ||
						this.ShouldSerializeDecrementButtonHotTrackAppearance() ||
						this.ShouldSerializeDecrementButtonPressedAppearance() ||
						this.ShouldSerializeIncrementButtonAppearance() ||
						this.ShouldSerializeIncrementButtonHotTrackAppearance() ||
						this.ShouldSerializeIncrementButtonPressedAppearance() ||
						this.ShouldSerializeMaxButtonAppearance() ||
						this.ShouldSerializeMaxButtonHotTrackAppearance() ||
						this.ShouldSerializeMaxButtonPressedAppearance() ||
						this.ShouldSerializeMinButtonAppearance() ||
						this.ShouldSerializeMinButtonHotTrackAppearance() ||
						this.ShouldSerializeMinButtonPressedAppearance() ||
						this.ShouldSerializeShowIncrementButtons() ||
						this.ShouldSerializeShowMinMaxButtons();
		}
		#endregion ShouldSerialize

		#endregion // Public Methods

		#region Base class overrides

		#region OnDispose

		/// <summary>
		/// Called when the object is about to get disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// Each holder is reset before its reference is dropped, so its appearance is released
			// while the holder is still reachable. Holders that were never created are skipped.
			if ( null != this.decrementAppearanceHolder )
			{
				this.decrementAppearanceHolder.Reset( );
				this.decrementAppearanceHolder = null;
			}

			if ( null != this.decrementHotTrackAppearanceHolder )
			{
				this.decrementHotTrackAppearanceHolder.Reset( );
				this.decrementHotTrackAppearanceHolder = null;
			}

			if ( null != this.decrementPressedAppearanceHolder )
			{
				this.decrementPressedAppearanceHolder.Reset( );
				this.decrementPressedAppearanceHolder = null;
			}

			if ( null != this.incrementAppearanceHolder )
			{
				this.incrementAppearanceHolder.Reset( );
				this.incrementAppearanceHolder = null;
			}

			if ( null != this.incrementHotTrackAppearanceHolder )
			{
				this.incrementHotTrackAppearanceHolder.Reset( );
				this.incrementHotTrackAppearanceHolder = null;
			}

			if ( null != this.incrementPressedAppearanceHolder )
			{
				this.incrementPressedAppearanceHolder.Reset( );
				this.incrementPressedAppearanceHolder = null;
			}

			if ( null != this.maxAppearanceHolder )
			{
				this.maxAppearanceHolder.Reset( );
				this.maxAppearanceHolder = null;
			}

			if ( null != this.maxHotTrackAppearanceHolder )
			{
				this.maxHotTrackAppearanceHolder.Reset( );
				this.maxHotTrackAppearanceHolder = null;
			}

			if ( null != this.maxPressedAppearanceHolder )
			{
				this.maxPressedAppearanceHolder.Reset( );
				this.maxPressedAppearanceHolder = null;
			}

			if ( null != this.minAppearanceHolder )
			{
				this.minAppearanceHolder.Reset( );
				this.minAppearanceHolder = null;
			}

			if ( null != this.minHotTrackAppearanceHolder )
			{
				this.minHotTrackAppearanceHolder.Reset( );
				this.minHotTrackAppearanceHolder = null;
			}

			if ( null != this.minPressedAppearanceHolder )
			{
				this.minPressedAppearanceHolder.Reset( );
				this.minPressedAppearanceHolder = null;
			}

			// The base disposal runs last, after all holders have been released.
			base.OnDispose();
		}

		#endregion OnDispose

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of a subobject changes
		/// </summary>
		/// <param name="propChange">Encapsulates information about the PropertyChanged event and source</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// The change is matched against each holder's root appearance, and only the first
			// match raises a specific notification. A holder without an appearance is skipped,
			// because its RootAppearance is not read. If no holder matches, only the base handling
			// below runs.
			if ( this.HasDecrementButtonAppearance && propChange.Source == this.decrementAppearanceHolder.RootAppearance )
				this.NotifyPropChange( TrackBarPropertyIds.DecrementButtonAppearance );
			else if ( this.HasDecrementButtonHotTrackAppearance && propChange.Source == this.decrementHotTrackAppearanceHolder.RootAppearance )
				this.NotifyPropChange( TrackBarPropertyIds.DecrementButtonHotTrackAppearance );
			else if ( this.HasDecrementButtonPressedAppearance && propChange.Source == this.decrementPressedAppearanceHolder.RootAppearance )
				this.NotifyPropChange( TrackBarPropertyIds.DecrementButtonPressedAppearance );
			else if ( this.HasIncrementButtonAppearance && propChange.Source == this.incrementAppearanceHolder.RootAppearance )
				this.NotifyPropChange( TrackBarPropertyIds.IncrementButtonAppearance );
			else if ( this.HasIncrementButtonHotTrackAppearance && propChange.Source == this.incrementHotTrackAppearanceHolder.RootAppearance )
				this.NotifyPropChange( TrackBarPropertyIds.IncrementButtonHotTrackAppearance );
			else if ( this.HasIncrementButtonPressedAppearance && propChange.Source == this.incrementPressedAppearanceHolder.RootAppearance )
				this.NotifyPropChange( TrackBarPropertyIds.IncrementButtonPressedAppearance );
			else if ( this.HasMaxButtonAppearance && propChange.Source == this.maxAppearanceHolder.RootAppearance )
				this.NotifyPropChange( TrackBarPropertyIds.MaxButtonAppearance );
			else if ( this.HasMaxButtonHotTrackAppearance && propChange.Source == this.maxHotTrackAppearanceHolder.RootAppearance )
				this.NotifyPropChange( TrackBarPropertyIds.MaxButtonHotTrackAppearance );
			else if ( this.HasMaxButtonPressedAppearance && propChange.Source == this.maxPressedAppearanceHolder.RootAppearance )
				this.NotifyPropChange( TrackBarPropertyIds.MaxButtonPressedAppearance );
			else if ( this.HasMinButtonAppearance && propChange.Source == this.minAppearanceHolder.RootAppearance )
				this.NotifyPropChange( TrackBarPropertyIds.MinButtonAppearance );
			else if ( this.HasMinButtonHotTrackAppearance && propChange.Source == this.minHotTrackAppearanceHolder.RootAppearance )
				this.NotifyPropChange( TrackBarPropertyIds.MinButtonHotTrackAppearance );
			else if ( this.HasMinButtonPressedAppearance && propChange.Source == this.minPressedAppearanceHolder.RootAppearance )
				this.NotifyPropChange( TrackBarPropertyIds.MinButtonPressedAppearance );

			// The base handler runs after the specific notification, whether or not any holder
			// matched.
			base.OnSubObjectPropChanged(propChange);
		}

		#endregion OnSubObjectPropChanged

		#region Tag 

		/// <summary>
		/// Returns or sets the object to be associated with this one.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		[ Browsable(false) ]
		public override object Tag 
		{
			// The override only hides Tag from the designer and IntelliSense. Storage stays in the
			// base class.
			get { return base.Tag; }
			set { base.Tag = value; }
		}

		#endregion Tag

		#region ToString

		/// <summary>
		/// Returns an empty string.
		/// </summary>
		/// <returns>A string.</returns>
		public override string ToString()
		{
			// Returning an empty string keeps the expandable property row blank in a property
			// grid, instead of showing the type name.
			return String.Empty;
		}

		#endregion // ToString

		#endregion Base class overrides

		#region Private Variables

		/// <summary>
		/// Default for both Show properties means the value is resolved from the view style. The
		/// initializers must match the ShouldSerialize and Reset methods.
		/// </summary>
		private DefaultableBoolean showIncrementButtons = DefaultableBoolean.Default;
		private DefaultableBoolean showMinMaxButtons = DefaultableBoolean.Default;
		/// <summary>
		/// Size.Empty marks the size as unset, so ButtonSizeResolved falls back to the view-style
		/// default.
		/// </summary>
		private Size buttonSize = Size.Empty;

		private int buttonSpacing = 1;

		private TrackBarButtonLocation buttonLocation = TrackBarButtonLocation.Default;

		private TrackBarEditor trackBarEditor;

		/// <summary>
		/// All holders are created lazily, so each may be null until its appearance property is
		/// first read or set.
		/// </summary>
		private AppearanceHolder decrementAppearanceHolder;
		private AppearanceHolder decrementHotTrackAppearanceHolder;
		private AppearanceHolder decrementPressedAppearanceHolder;
		private AppearanceHolder incrementAppearanceHolder;
		private AppearanceHolder incrementHotTrackAppearanceHolder;
		private AppearanceHolder incrementPressedAppearanceHolder;
		private AppearanceHolder maxAppearanceHolder;
		private AppearanceHolder maxHotTrackAppearanceHolder;
		private AppearanceHolder maxPressedAppearanceHolder;
		private AppearanceHolder minAppearanceHolder;
		private AppearanceHolder minHotTrackAppearanceHolder;
		private AppearanceHolder minPressedAppearanceHolder;


		#endregion Private Variables
	}
}
