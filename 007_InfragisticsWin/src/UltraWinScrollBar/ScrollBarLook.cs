using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel;
using System.Drawing;
using Serialization = Infragistics.Shared.Serialization;


namespace Infragistics.Win.UltraWinScrollBar
{
	#region ScrollBarLook Class
	/// <summary>
	/// The ScrollBarLook class is used to control the various visual properties 
	/// of ScrollBar elements.
	/// </summary>
	[ TypeConverter( typeof( ScrollBarLookTypeConverter ) ),
	Serializable() ]
	public class ScrollBarLook :
		SubObjectBase,
		ISerializable,
		IDeserializationCallback,
		ISupportPresets
	{
		#region Member Variables

		private DefaultableBoolean showMinMaxButtons = DefaultableBoolean.Default;

		private const ScrollBarArrowStyle scrollBarArrowStyleDefault = ScrollBarArrowStyle.Default;

		private ScrollBarArrowStyle scrollBarArrowStyle = scrollBarArrowStyleDefault;

		private AppearancesCollection appearances;

		private AppearanceHolder appearanceHolder;
		private AppearanceHolder buttonAppearanceHolder;
		private AppearanceHolder thumbAppearanceHolder;
		private AppearanceHolder trackAppearanceHolder;

		private AppearanceHolder appearanceHorizontalHolder;
		private AppearanceHolder appearanceVerticalHolder;
		private AppearanceHolder buttonAppearanceHorizontalHolder;
		private AppearanceHolder buttonAppearanceVerticalHolder;
		private AppearanceHolder thumbAppearanceHorizontalHolder;
		private AppearanceHolder thumbAppearanceVerticalHolder;
		private AppearanceHolder trackAppearanceHorizontalHolder;
		private AppearanceHolder trackAppearanceVerticalHolder;

		private ResolveAppearanceCallback appearanceCallback;
		private ResolveAppearanceCallback buttonAppearanceCallback;
		private ResolveAppearanceCallback thumbAppearanceCallback;
		private ResolveAppearanceCallback trackAppearanceCallback;

		internal const int DefaultMinScrollThumbExtent = 0;

		private int minimumThumbWidth = 0;

		private int minimumThumbHeight = 0;

		private ScrollBarViewStyle viewStyle = ScrollBarViewStyle.Default;
		internal const int DefaultHorizontalScrollBarArrowWidth = 0;
		internal const int DefaultHorizontalScrollBarHeight = 0;
		internal const int DefaultVerticalScrollBarArrowHeight = 0;
		internal const int DefaultVerticalScrollBarWidth = 0;

		private int horizontalScrollBarArrowWidth = DefaultHorizontalScrollBarArrowWidth;

		private int horizontalScrollBarHeight = DefaultHorizontalScrollBarHeight;

		private int verticalScrollBarArrowHeight = DefaultVerticalScrollBarArrowHeight;

		private int verticalScrollBarWidth = DefaultVerticalScrollBarWidth;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Initializes a new ScrollBarLook
		/// </summary>
		public ScrollBarLook()
		{
			
		}

		/// <summary>
		/// Initializes a new ScrollBarLook
		/// </summary>
		public ScrollBarLook( AppearancesCollection appearances )
		{
			this.appearances = appearances;
		}

		#endregion // Constructors

		#region Deserialization

		/// <summary>
		/// Called to initialize an object from deserialized information.
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		/// <remarks>
		/// <p class="body">This method is protected for deserialization purposes. We expose many objects in the object model that implement this interface and in many cases the developer can inadvertently call it creating inappropriate results.</p>
		/// </remarks>
		protected ScrollBarLook( SerializationInfo info, StreamingContext context )
		{
			// Entries are matched by name, so their order in the stream does not matter and
			// unknown names are ignored.
			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while ( enumerator.MoveNext() )
			{
				SerializationEntry entry = enumerator.Current;
				string entryName = entry.Name;

				switch ( entryName )
				{
					// This entry comes from the older MinMaxButtonsVisible format. If both this
					// and ShowMinMaxButtons are present, the one read last wins.
					case "MinMaxButtonsVisible":
						{
							bool val = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
                                    entry, typeof(bool), false );

							// The legacy boolean maps only true to True. A saved false leaves
							// Default, because the old property could not express an explicit
							// False.
							if ( val )
								this.showMinMaxButtons = DefaultableBoolean.True;
						}
						break;
					case "ViewStyle":
						this.viewStyle = (ScrollBarViewStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
							entry, typeof(ScrollBarViewStyle), this.viewStyle); 
						break;

					case "ShowMinMaxButtons":
						this.showMinMaxButtons = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
                                entry, typeof(DefaultableBoolean), this.showMinMaxButtons );
						break;
					case "ScrollBarArrowStyle":
						// Unlike the other cases, this goes through the property setter. An
						// undefined value throws, and a change notification is raised during
						// deserialization.
						this.ScrollBarArrowStyle = (ScrollBarArrowStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
							entry, typeof(ScrollBarArrowStyle), this.ScrollBarArrowStyle);
						break;
					case "Appearance":
						this.appearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
							entry, typeof(AppearanceHolder), this.appearanceHolder);
						break;
					case "AppearanceHorizontal":
						this.appearanceHorizontalHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
							entry, typeof(AppearanceHolder), this.appearanceHorizontalHolder);
						break;
					case "AppearanceVertical":
						this.appearanceVerticalHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
							entry, typeof(AppearanceHolder), this.appearanceVerticalHolder);
						break;
					case "ButtonAppearance":
						this.buttonAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
							entry, typeof(AppearanceHolder), this.buttonAppearanceHolder);
						break;
					case "ButtonAppearanceHorizontal":
						this.buttonAppearanceHorizontalHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
							entry, typeof(AppearanceHolder), this.buttonAppearanceHorizontalHolder);
						break;
					case "ButtonAppearanceVertical":
						this.buttonAppearanceVerticalHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
							entry, typeof(AppearanceHolder), this.buttonAppearanceVerticalHolder);
						break;
					case "ThumbAppearance":
						this.thumbAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
							entry, typeof(AppearanceHolder), this.thumbAppearanceHolder);
						break;
					case "ThumbAppearanceHorizontal":
						this.thumbAppearanceHorizontalHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
							entry, typeof(AppearanceHolder), this.thumbAppearanceHorizontalHolder);
						break;
					case "ThumbAppearanceVertical":
						this.thumbAppearanceVerticalHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
							entry, typeof(AppearanceHolder), this.thumbAppearanceVerticalHolder);
						break;
					case "TrackAppearance":
						this.trackAppearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
							entry, typeof(AppearanceHolder), this.trackAppearanceHolder);
						break;
					case "TrackAppearanceHorizontal":
						this.trackAppearanceHorizontalHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
							entry, typeof(AppearanceHolder), this.trackAppearanceHorizontalHolder);
						break;
					case "TrackAppearanceVertical":
						this.trackAppearanceVerticalHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
							entry, typeof(AppearanceHolder), this.trackAppearanceVerticalHolder);
						break;
					// Minimum thumb sizes are read straight into the fields, so the setter's
					// negative-value check is not applied to stored data.
					case "MinimumThumbHeight":
						this.minimumThumbHeight = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
							entry, typeof(int), this.minimumThumbHeight);
						break;
					case "MinimumThumbWidth":
						this.minimumThumbWidth = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
							entry, typeof(int), this.minimumThumbWidth);
						break;
					case "Tag":
						// The Tag entry is handled by the base class, which owns the tag.
						base.DeserializeTag( entry );
						break;

					case "HorizontalScrollBarArrowWidth":
						this.horizontalScrollBarArrowWidth = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
							entry, typeof(int), this.horizontalScrollBarArrowWidth);
						break;
					case "HorizontalScrollBarHeight":
						this.horizontalScrollBarHeight = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
							entry, typeof(int), this.horizontalScrollBarHeight);
						break;
					case "VerticalScrollBarArrowHeight":
						this.verticalScrollBarArrowHeight = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
							entry, typeof(int), this.verticalScrollBarArrowHeight);
						break;
					case "VerticalScrollBarWidth":
						this.verticalScrollBarWidth = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(
							entry, typeof(int), this.verticalScrollBarWidth);
						break;
				}
			}
		}

		/// <summary>
		/// Sets SerializationInfo with information about the object.
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Only values that differ from their defaults are written. A missing entry on load
			// therefore means the constructor default.
			if ( this.ShouldSerializeAppearance() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

			if ( this.ShouldSerializeAppearanceHorizontal() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AppearanceHorizontal", this.appearanceHorizontalHolder );

			if ( this.ShouldSerializeAppearanceVertical() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AppearanceVertical", this.appearanceVerticalHolder );

			if ( this.ShouldSerializeButtonAppearance() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ButtonAppearance", this.buttonAppearanceHolder );

			if ( this.ShouldSerializeButtonAppearanceHorizontal() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ButtonAppearanceHorizontal", this.buttonAppearanceHorizontalHolder );

			if ( this.ShouldSerializeButtonAppearanceVertical() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ButtonAppearanceVertical", this.buttonAppearanceVerticalHolder );

			if ( this.ShouldSerializeTrackAppearance() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "TrackAppearance", this.trackAppearanceHolder );

			if ( this.ShouldSerializeTrackAppearanceHorizontal() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "TrackAppearanceHorizontal", this.trackAppearanceHorizontalHolder );

			if ( this.ShouldSerializeTrackAppearanceVertical() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "TrackAppearanceVertical", this.trackAppearanceVerticalHolder );

			if ( this.ShouldSerializeThumbAppearance() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ThumbAppearance", this.thumbAppearanceHolder );

			if ( this.ShouldSerializeThumbAppearanceHorizontal() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ThumbAppearanceHorizontal", this.thumbAppearanceHorizontalHolder );

			if ( this.ShouldSerializeThumbAppearanceVertical() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ThumbAppearanceVertical", this.thumbAppearanceVerticalHolder );

			if ( this.ShouldSerializeScrollBarArrowStyle( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ScrollBarArrowStyle", this.scrollBarArrowStyle );

			// The base class decides whether the tag is written.
			base.SerializeTag( info );

			// ShowMinMaxButtons is serialized as a DefaultableBoolean.
			// 
			if ( DefaultableBoolean.Default != this.showMinMaxButtons )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ShowMinMaxButtons", this.showMinMaxButtons );

			// The raw Default style is compared here rather than DefaultViewStyle. A derived class
			// with a different default still writes its value whenever it is not Default.
			if ( this.ViewStyle != ScrollBarViewStyle.Default )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ViewStyle", this.viewStyle );

			if ( this.MinimumThumbHeight != DefaultMinScrollThumbExtent )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MinimumThumbHeight", this.minimumThumbHeight );

			if ( this.MinimumThumbWidth != DefaultMinScrollThumbExtent )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MinimumThumbWidth", this.minimumThumbWidth );

			if ( this.ShouldSerializeHorizontalScrollBarArrowWidth())
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "HorizontalScrollBarArrowWidth", this.horizontalScrollBarArrowWidth);

			if ( this.ShouldSerializeHorizontalScrollBarHeight())
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "HorizontalScrollBarHeight", this.horizontalScrollBarHeight);

			if ( this.ShouldSerializeVerticalScrollBarArrowHeight())
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "VerticalScrollBarArrowHeight", this.verticalScrollBarArrowHeight);

			if ( this.ShouldSerializeVerticalScrollBarWidth())
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "VerticalScrollBarWidth", this.verticalScrollBarWidth);

			// invoke the derived class' implentation so they can persist stuff
			//
			this.GetObjectData(info, context);			
		}

		/// <summary>
		/// Called when serialization has completed.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		void IDeserializationCallback.OnDeserialization( object sender )
		{
			// hook-up property change notifications
			//
			if ( null != this.appearanceHolder )
				this.appearanceHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;

			if ( null != this.appearanceHorizontalHolder )
				this.appearanceHorizontalHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;

			if ( null != this.appearanceVerticalHolder )
				this.appearanceVerticalHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;

			if ( null != this.buttonAppearanceHolder )
				this.buttonAppearanceHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;

			if ( null != this.buttonAppearanceHorizontalHolder )
				this.buttonAppearanceHorizontalHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;

			if ( null != this.buttonAppearanceVerticalHolder )
				this.buttonAppearanceVerticalHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;

			if ( null != this.thumbAppearanceHolder )
				this.thumbAppearanceHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;

			if ( null != this.thumbAppearanceHorizontalHolder )
				this.thumbAppearanceHorizontalHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;

			if ( null != this.thumbAppearanceVerticalHolder )
				this.thumbAppearanceVerticalHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;

			if ( null != this.trackAppearanceHolder )
				this.trackAppearanceHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;

			if ( null != this.trackAppearanceHorizontalHolder )
				this.trackAppearanceHorizontalHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;

			if ( null != this.trackAppearanceVerticalHolder )
				this.trackAppearanceVerticalHolder.SubObjectPropChanged += base.SubObjectPropChangeHandler;

			// Allow derived classes to complete their deserialization.
			//
			this.OnDeserialization(sender);
		}

		/// <summary>
		/// Allows derived classes to serialize additional information.
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
		}

		/// <summary>
		/// Called when deserialization has completed.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		protected virtual void OnDeserialization( object sender )
		{
		}
		#endregion // Deserialization

		#region Properties

		#region MinMaxButtonsVisible

		/// <summary>
		/// Indicates whether both min and max buttons should be display if the thumb is docked on the ends.
		/// </summary>
		/// <remarks>
		/// <para class="body">If this property is set to true, then both the min and max buttons will be displayed when there is sufficient room on the scrollbar.</para>
		/// <seealso cref="UltraScrollBar.ThumbDockingEnabled"/>
		/// <seealso cref="ScrollBarLook.ScrollBarArrowStyle"/>
		/// </remarks>
		[ LocalizedDescription( "LD_ScrollBarLook_P_MinMaxButtonsVisible" ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ Browsable( false ) ]
		[ Obsolete("The 'MinMaxButtonsVisible' property has been deprecated to support application styling. The 'ShowMinMaxButtons' property shoud be used instead.") ]
		public bool MinMaxButtonsVisible
		{
			get
			{
				// Only an explicit True reads as visible. Default and False both read as false.
				return DefaultableBoolean.True == this.showMinMaxButtons;
			}

			set
			{
				// false maps to Default, not False, so clearing the legacy flag restores
				// inheritance rather than forcing the buttons off.
				this.ShowMinMaxButtons = value 
					? DefaultableBoolean.True
					: DefaultableBoolean.Default;
			}
		}

		/// <summary>
		/// Indicates whether the option should be serialized.  Should be private and not displayed. Marked as public because of designer limitations
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeMinMaxButtonsVisible()
		{
			// Deprecated - not serialized or displayed
			return false;
		}
		
		/// <summary>
		/// Resets the maximum and minimum buttons to thier default visibility state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinMaxButtonsVisible()
		{
			this.ShowMinMaxButtons = DefaultableBoolean.Default;
		}

		#endregion // MinMaxButtonsVisible

		#region ShowMinMaxButtons

		/// <summary>
		/// Indicates whether both Min and Max buttons are be displayed if the thumb is docked on the ends.
		/// </summary>
		/// <remarks>
		/// <para class="body">If this property is set to <b>DefaultableBoolean.True</b> , then both the Min and Max buttons will be displayed when there is sufficient room on the scrollbar. Default value of ShowMinMaxButtons property is <b>DefaultableBoolean.Default.</b> </para>
		/// <seealso cref="UltraScrollBar.ThumbDockingEnabled"/>
		/// <seealso cref="ScrollBarLook.ScrollBarArrowStyle"/>
		/// </remarks>
		[ LocalizedDescription( "LD_ScrollBarLook_P_ShowMinMaxButtons" ) ]
        [ LocalizedCategory( "LC_Appearance" ) ]
		[ DefaultValue( DefaultableBoolean.Default ) ]
		public DefaultableBoolean ShowMinMaxButtons
		{
			get
			{
				return this.showMinMaxButtons;
			}

			set
			{
				// An unchanged value returns before validation, so no notification is raised.
				if ( value == this.showMinMaxButtons )
					return;

				// This rejects values outside the enum before they are stored.
				Utilities.VerifyEnumIsValid( value, "ShowMinMaxButtons" );

				this.showMinMaxButtons = value;

				// Also notify the property id that corresponds to the public property
				// whose value has changed.
				//
				this.NotifyPropChange( ScrollBarPropertyIds.MinMaxButtonsVisible );
				// Both property ids are raised. Listeners bound to the obsolete name and to the
				// new name each see the change.
				this.NotifyPropChange( ScrollBarPropertyIds.ShowMinMaxButtons );
			}
		}

		#endregion // ShowMinMaxButtons

		#region ScrollBarArrowStyle

		/// <summary>
		/// Indicates whether there should be one or more buttons on each end of scrollbar.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property indicates whether there should be one or more buttons on each end of scrollbar.
		/// </p>
		/// <seealso cref="ScrollBarLook.ShowMinMaxButtons"/>
		/// </remarks>
		[ LocalizedDescription( "LD_ScrollBarLook_P_ScrollBarArrowStyle" ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		public ScrollBarArrowStyle ScrollBarArrowStyle
		{
			get
			{
				return this.scrollBarArrowStyle;
			}

			set
			{
				// An unchanged value returns before validation, so no notification is raised.
				if ( value == this.scrollBarArrowStyle )
					return;

				// Enum.IsDefined rejects numeric casts that name no member.
				if ( ! Enum.IsDefined( typeof( ScrollBarArrowStyle ), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(ScrollBarArrowStyle));

				this.scrollBarArrowStyle = value;

				// Also notify the property id that corresponds to the public property
				// whose value has changed.
				//
				this.NotifyPropChange( ScrollBarPropertyIds.ScrollBarArrowStyle );
			}
		}

		/// <summary>
		/// Indicates whether the option should be serialized.  Should be private and not displayed. Marked as public because of designer limitations
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeScrollBarArrowStyle( )
		{
			// Only a value that differs from the constant default is persisted.
			return scrollBarArrowStyleDefault != this.scrollBarArrowStyle;
		}

		/// <summary>
		/// Resets the action to its default
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScrollBarArrowStyle()
		{
			this.ScrollBarArrowStyle = scrollBarArrowStyleDefault;

		}

		#endregion // ScrollBarArrowStyle

		#region Appearance

		/// <summary>
		/// Custom formatting and coloring options for the scrollbar area
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ LocalizedDescription("LD_ScrollBarLook_P_Appearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		public AppearanceBase Appearance
		{
			get
			{
				// The holder is created on first read, so merely reading the property allocates
				// state. HasAppearance remains the way to test for real settings.
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The collection is re-assigned on every access, so a holder created before
				// InitializeAppearances still follows the latest collection.
				this.appearanceHolder.Collection = this.appearances;

				return this.appearanceHolder.Appearance;
			}

			set
			{
				// The update runs whenever the holder is missing or empty, even if the value
				// matches. This lets the first assignment of an appearance always take effect and
				// notify.
				if ( null == this.appearanceHolder ||
					 ! this.appearanceHolder.HasAppearance ||
					 value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Collection = this.appearances;

					this.appearanceHolder.Appearance = value;


					this.NotifyPropChange( ScrollBarPropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether the appearance object has been allocated yet (ready for property settings)
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable ( false ) ]
		public bool HasAppearance
		{
			get
			{
				// True only when a holder exists and holds an appearance. It is false for a holder
				// the getter created that has not yet been given one.
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the appearance option should be serialized.  Should be private and not displayed.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Removes custom Appearance information completely.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			// Nothing is notified when there is no appearance to clear.
			if (this.HasAppearance)
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( ScrollBarPropertyIds.Appearance );
			}
		}

		#endregion // Appearance

		#region AppearanceHorizontal

		/// <summary>
		/// Custom formatting and coloring options for the scrollbar area when the scrollbar is horizontal
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ LocalizedDescription("LD_ScrollBarLook_P_AppearanceHorizontal") ]
		[ LocalizedCategory("LC_Appearance") ]
		public AppearanceBase AppearanceHorizontal
		{
			get
			{
				if ( null == this.appearanceHorizontalHolder )
				{
					this.appearanceHorizontalHolder = new AppearanceHolder();
					this.appearanceHorizontalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.appearanceHorizontalHolder.Collection = this.appearances;

				return this.appearanceHorizontalHolder.Appearance;
			}

			set
			{
				if ( null == this.appearanceHorizontalHolder ||
					! this.appearanceHorizontalHolder.HasAppearance ||
					value != this.appearanceHorizontalHolder.Appearance )
				{
					if ( null == this.appearanceHorizontalHolder )
					{
						this.appearanceHorizontalHolder = new AppearanceHolder();
						this.appearanceHorizontalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHorizontalHolder.Collection = this.appearances;

					this.appearanceHorizontalHolder.Appearance = value;

					this.NotifyPropChange( ScrollBarPropertyIds.AppearanceHorizontal );
				}
			}
		}

		/// <summary>
		/// Indicates whether the appearance object has been allocated yet (ready for property settings)
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable ( false ) ]
		public bool HasAppearanceHorizontal
		{
			get
			{
				return null != this.appearanceHorizontalHolder && this.appearanceHorizontalHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the appearance option should be serialized.  Should be private and not displayed.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeAppearanceHorizontal()
		{
			return this.HasAppearanceHorizontal && this.appearanceHorizontalHolder.ShouldSerialize();
		}

		/// <summary>
		/// Removes custom Appearance information completely.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearanceHorizontal()
		{
			if (this.HasAppearanceHorizontal)
			{
				this.appearanceHorizontalHolder.Reset();
				this.NotifyPropChange( ScrollBarPropertyIds.AppearanceHorizontal );
			}
		}

		#endregion // AppearanceHorizontal

		#region AppearanceVertical

		/// <summary>
		/// Custom formatting and coloring options for the scrollbar area when the scrollbar is vertical
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ LocalizedDescription("LD_ScrollBarLook_P_AppearanceVertical") ]
		[ LocalizedCategory("LC_Appearance") ]
		public AppearanceBase AppearanceVertical
		{
			get
			{
				if ( null == this.appearanceVerticalHolder )
				{
					this.appearanceVerticalHolder = new AppearanceHolder();
					this.appearanceVerticalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.appearanceVerticalHolder.Collection = this.appearances;

				return this.appearanceVerticalHolder.Appearance;
			}

			set
			{
				if ( null == this.appearanceVerticalHolder ||
					! this.appearanceVerticalHolder.HasAppearance ||
					value != this.appearanceVerticalHolder.Appearance )
				{
					if ( null == this.appearanceVerticalHolder )
					{
						this.appearanceVerticalHolder = new AppearanceHolder();
						this.appearanceVerticalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceVerticalHolder.Collection = this.appearances;

					this.appearanceVerticalHolder.Appearance = value;

					this.NotifyPropChange( ScrollBarPropertyIds.AppearanceVertical );
				}
			}
		}

		/// <summary>
		/// Indicates whether the appearance object has been allocated yet (ready for property settings)
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable ( false ) ]
		public bool HasAppearanceVertical
		{
			get
			{
				return null != this.appearanceVerticalHolder && this.appearanceVerticalHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the appearance option should be serialized.  Should be private and not displayed.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeAppearanceVertical()
		{
			return this.HasAppearanceVertical && this.appearanceVerticalHolder.ShouldSerialize();
		}

		/// <summary>
		/// Removes custom Appearance information completely.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearanceVertical()
		{
			if (this.HasAppearanceVertical)
			{
				this.appearanceVerticalHolder.Reset();
				this.NotifyPropChange( ScrollBarPropertyIds.AppearanceVertical );
			}
		}

		#endregion // AppearanceVertical

		#region ButtonAppearance
		/// <summary>
		/// Custom formatting and coloring options for the scrollbar buttons
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ LocalizedDescription("LD_ScrollBarLook_P_ButtonAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		public AppearanceBase ButtonAppearance
		{
			get
			{
				if ( null == this.buttonAppearanceHolder )
				{
					this.buttonAppearanceHolder = new AppearanceHolder();
					this.buttonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.buttonAppearanceHolder.Collection = this.appearances;

				return this.buttonAppearanceHolder.Appearance;
			}

			set
			{
				if ( null == this.buttonAppearanceHolder ||
					! this.buttonAppearanceHolder.HasAppearance ||
					value != this.buttonAppearanceHolder.Appearance )
				{
					if ( null == this.buttonAppearanceHolder )
					{
						this.buttonAppearanceHolder = new AppearanceHolder();
						this.buttonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.buttonAppearanceHolder.Collection = this.appearances;

					this.buttonAppearanceHolder.Appearance = value;

					this.NotifyPropChange( ScrollBarPropertyIds.ButtonAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether the appearance object has been allocated yet (ready for property settings)
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable ( false ) ]
		public bool HasButtonAppearance
		{
			get
			{
				return null != this.buttonAppearanceHolder && this.buttonAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the appearance option should be serialized.  Should be private and not displayed.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeButtonAppearance()
		{
			return this.HasButtonAppearance && this.buttonAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Removes custom Appearance information completely.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonAppearance()
		{
			if (this.HasButtonAppearance)
			{
				this.buttonAppearanceHolder.Reset();
				this.NotifyPropChange( ScrollBarPropertyIds.ButtonAppearance );
			}
		}

		#endregion // ButtonAppearance
		
		#region ButtonAppearanceHorizontal
		/// <summary>
		/// Custom formatting and coloring options for the scrollbar buttons when scrollbar is horizontal
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ LocalizedDescription("LD_ScrollBarLook_P_ButtonAppearanceHorizontal") ]
		[ LocalizedCategory("LC_Appearance") ]
		public AppearanceBase ButtonAppearanceHorizontal
		{
			get
			{
				if ( null == this.buttonAppearanceHorizontalHolder )
				{
					this.buttonAppearanceHorizontalHolder = new AppearanceHolder();
					this.buttonAppearanceHorizontalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.buttonAppearanceHorizontalHolder.Collection = this.appearances;

				return this.buttonAppearanceHorizontalHolder.Appearance;
			}

			set
			{
				if ( null == this.buttonAppearanceHorizontalHolder ||
					! this.buttonAppearanceHorizontalHolder.HasAppearance ||
					value != this.buttonAppearanceHorizontalHolder.Appearance )
				{
					if ( null == this.buttonAppearanceHorizontalHolder )
					{
						this.buttonAppearanceHorizontalHolder = new AppearanceHolder();
						this.buttonAppearanceHorizontalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.buttonAppearanceHorizontalHolder.Collection = this.appearances;

					this.buttonAppearanceHorizontalHolder.Appearance = value;

					this.NotifyPropChange( ScrollBarPropertyIds.ButtonAppearanceHorizontal );
				}
			}
		}

		/// <summary>
		/// Indicates whether the appearance object has been allocated yet (ready for property settings)
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable ( false ) ]
		public bool HasButtonAppearanceHorizontal
		{
			get
			{
				return null != this.buttonAppearanceHorizontalHolder && this.buttonAppearanceHorizontalHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the appearance option should be serialized.  Should be private and not displayed.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeButtonAppearanceHorizontal()
		{
			return this.HasButtonAppearanceHorizontal && this.buttonAppearanceHorizontalHolder.ShouldSerialize();
		}

		/// <summary>
		/// Removes custom Appearance information completely.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonAppearanceHorizontal()
		{
			if (this.HasButtonAppearanceHorizontal)
			{
				this.buttonAppearanceHorizontalHolder.Reset();
				this.NotifyPropChange( ScrollBarPropertyIds.ButtonAppearanceHorizontal );
			}
		}

		#endregion // ButtonAppearanceHorizontal

		#region ButtonAppearanceVertical
		/// <summary>
		/// Custom formatting and coloring options for the scrollbar buttons when the scrollbar is vertical
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ LocalizedDescription("LD_ScrollBarLook_P_ButtonAppearanceVertical") ]
		[ LocalizedCategory("LC_Appearance") ]
		public AppearanceBase ButtonAppearanceVertical
		{
			get
			{
				if ( null == this.buttonAppearanceVerticalHolder )
				{
					this.buttonAppearanceVerticalHolder = new AppearanceHolder();
					this.buttonAppearanceVerticalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.buttonAppearanceVerticalHolder.Collection = this.appearances;

				return this.buttonAppearanceVerticalHolder.Appearance;
			}

			set
			{
				if ( null == this.buttonAppearanceVerticalHolder ||
					! this.buttonAppearanceVerticalHolder.HasAppearance ||
					value != this.buttonAppearanceVerticalHolder.Appearance )
				{
					if ( null == this.buttonAppearanceVerticalHolder )
					{
						this.buttonAppearanceVerticalHolder = new AppearanceHolder();
						this.buttonAppearanceVerticalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.buttonAppearanceVerticalHolder.Collection = this.appearances;

					this.buttonAppearanceVerticalHolder.Appearance = value;

					this.NotifyPropChange( ScrollBarPropertyIds.ButtonAppearanceVertical );
				}
			}
		}

		/// <summary>
		/// Indicates whether the appearance object has been allocated yet (ready for property settings)
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable ( false ) ]
		public bool HasButtonAppearanceVertical
		{
			get
			{
				return null != this.buttonAppearanceVerticalHolder && this.buttonAppearanceVerticalHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the appearance option should be serialized.  Should be private and not displayed.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeButtonAppearanceVertical()
		{
			return this.HasButtonAppearanceVertical && this.buttonAppearanceVerticalHolder.ShouldSerialize();
		}

		/// <summary>
		/// Removes custom Appearance information completely.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonAppearanceVertical()
		{
			if (this.HasButtonAppearanceVertical)
			{
				this.buttonAppearanceVerticalHolder.Reset();
				this.NotifyPropChange( ScrollBarPropertyIds.ButtonAppearanceVertical );
			}
		}

		#endregion // ButtonAppearanceVertical

		#region ThumbAppearance
		/// <summary>
		/// Custom formatting and coloring options for the scrollbar thumb
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ LocalizedDescription("LD_ScrollBarLook_P_ThumbAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		public AppearanceBase ThumbAppearance
		{
			get
			{
				if ( null == this.thumbAppearanceHolder )
				{
					this.thumbAppearanceHolder = new AppearanceHolder();
					this.thumbAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.thumbAppearanceHolder.Collection = this.appearances;

				return this.thumbAppearanceHolder.Appearance;
			}

			set
			{
				if ( null == this.thumbAppearanceHolder ||
					! this.thumbAppearanceHolder.HasAppearance ||
					value != this.thumbAppearanceHolder.Appearance )
				{
					if ( null == this.thumbAppearanceHolder )
					{
						this.thumbAppearanceHolder = new AppearanceHolder();
						this.thumbAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.thumbAppearanceHolder.Collection = this.appearances;

					this.thumbAppearanceHolder.Appearance = value;

					this.NotifyPropChange( ScrollBarPropertyIds.ThumbAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether the appearance object has been allocated yet (ready for property settings)
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable ( false ) ]
		public bool HasThumbAppearance
		{
			get
			{
				return null != this.thumbAppearanceHolder && this.thumbAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the appearance option should be serialized.  Should be private and not displayed.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeThumbAppearance()
		{
			return this.HasThumbAppearance && this.thumbAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Removes custom Appearance information completely.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetThumbAppearance()
		{
			if (this.HasThumbAppearance)
			{
				this.thumbAppearanceHolder.Reset();
				this.NotifyPropChange( ScrollBarPropertyIds.ThumbAppearance );
			}
		}

		#endregion // ThumbAppearance
		
		#region ThumbAppearanceHorizontal
		/// <summary>
		/// Custom formatting and coloring options for the scrollbar thumb when scrollbar is horizontal
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ LocalizedDescription("LD_ScrollBarLook_P_ThumbAppearanceHorizontal") ]
		[ LocalizedCategory("LC_Appearance") ]
		public AppearanceBase ThumbAppearanceHorizontal
		{
			get
			{
				if ( null == this.thumbAppearanceHorizontalHolder )
				{
					this.thumbAppearanceHorizontalHolder = new AppearanceHolder();
					this.thumbAppearanceHorizontalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.thumbAppearanceHorizontalHolder.Collection = this.appearances;

				return this.thumbAppearanceHorizontalHolder.Appearance;
			}

			set
			{
				if ( null == this.thumbAppearanceHorizontalHolder ||
					! this.thumbAppearanceHorizontalHolder.HasAppearance ||
					value != this.thumbAppearanceHorizontalHolder.Appearance )
				{
					if ( null == this.thumbAppearanceHorizontalHolder )
					{
						this.thumbAppearanceHorizontalHolder = new AppearanceHolder();
						this.thumbAppearanceHorizontalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.thumbAppearanceHorizontalHolder.Collection = this.appearances;

					this.thumbAppearanceHorizontalHolder.Appearance = value;

					this.NotifyPropChange( ScrollBarPropertyIds.ThumbAppearanceHorizontal );
				}
			}
		}

		/// <summary>
		/// Indicates whether the appearance object has been allocated yet (ready for property settings)
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable ( false ) ]
		public bool HasThumbAppearanceHorizontal
		{
			get
			{
				return null != this.thumbAppearanceHorizontalHolder && this.thumbAppearanceHorizontalHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the appearance option should be serialized.  Should be private and not displayed.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeThumbAppearanceHorizontal()
		{
			return this.HasThumbAppearanceHorizontal && this.thumbAppearanceHorizontalHolder.ShouldSerialize();
		}

		/// <summary>
		/// Removes custom Appearance information completely.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetThumbAppearanceHorizontal()
		{
			if (this.HasThumbAppearanceHorizontal)
			{
				this.thumbAppearanceHorizontalHolder.Reset();
				this.NotifyPropChange( ScrollBarPropertyIds.ThumbAppearanceHorizontal );
			}
		}

		#endregion // ThumbAppearanceHorizontal

		#region ThumbAppearanceVertical
		/// <summary>
		/// Custom formatting and coloring options for the scrollbar thumb when the scrollbar is vertical
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ LocalizedDescription("LD_ScrollBarLook_P_ThumbAppearanceVertical") ]
		[ LocalizedCategory("LC_Appearance") ]
		public AppearanceBase ThumbAppearanceVertical
		{
			get
			{
				if ( null == this.thumbAppearanceVerticalHolder )
				{
					this.thumbAppearanceVerticalHolder = new AppearanceHolder();
					this.thumbAppearanceVerticalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.thumbAppearanceVerticalHolder.Collection = this.appearances;

				return this.thumbAppearanceVerticalHolder.Appearance;
			}

			set
			{
				if ( null == this.thumbAppearanceVerticalHolder ||
					! this.thumbAppearanceVerticalHolder.HasAppearance ||
					value != this.thumbAppearanceVerticalHolder.Appearance )
				{
					if ( null == this.thumbAppearanceVerticalHolder )
					{
						this.thumbAppearanceVerticalHolder = new AppearanceHolder();
						this.thumbAppearanceVerticalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.thumbAppearanceVerticalHolder.Collection = this.appearances;

					this.thumbAppearanceVerticalHolder.Appearance = value;

					this.NotifyPropChange( ScrollBarPropertyIds.ThumbAppearanceVertical );
				}
			}
		}

		/// <summary>
		/// Indicates whether the appearance object has been allocated yet (ready for property settings)
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable ( false ) ]
		public bool HasThumbAppearanceVertical
		{
			get
			{
				return null != this.thumbAppearanceVerticalHolder && this.thumbAppearanceVerticalHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the appearance option should be serialized.  Should be private and not displayed.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeThumbAppearanceVertical()
		{
			return this.HasThumbAppearanceVertical && this.thumbAppearanceVerticalHolder.ShouldSerialize();
		}

		/// <summary>
		/// Removes custom Appearance information completely.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetThumbAppearanceVertical()
		{
			if (this.HasThumbAppearanceVertical)
			{
				this.thumbAppearanceVerticalHolder.Reset();
				this.NotifyPropChange( ScrollBarPropertyIds.ThumbAppearanceVertical );
			}
		}

		#endregion // ThumbAppearanceVertical

		#region TrackAppearance

		/// <summary>
		/// Custom formatting and coloring options for the scrollbar track when the scrollbar is vertical
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ LocalizedDescription("LD_ScrollBarLook_P_TrackAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		public AppearanceBase TrackAppearance
		{
			get
			{
				if ( null == this.trackAppearanceHolder )
				{
					this.trackAppearanceHolder = new AppearanceHolder();
					this.trackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.trackAppearanceHolder.Collection = this.appearances;

				return this.trackAppearanceHolder.Appearance;
			}

			set
			{
				if ( null == this.trackAppearanceHolder ||
					! this.trackAppearanceHolder.HasAppearance ||
					value != this.trackAppearanceHolder.Appearance )
				{
					if ( null == this.trackAppearanceHolder )
					{
						this.trackAppearanceHolder = new AppearanceHolder();
						this.trackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.trackAppearanceHolder.Collection = this.appearances;

					this.trackAppearanceHolder.Appearance = value;

					this.NotifyPropChange( ScrollBarPropertyIds.TrackAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether the appearance object has been allocated yet (ready for property settings)
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable ( false ) ]
		public bool HasTrackAppearance
		{
			get
			{
				return null != this.trackAppearanceHolder && this.trackAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the appearance option should be serialized.  Should be private and not displayed.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeTrackAppearance()
		{
			return this.HasTrackAppearance && this.trackAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Removes custom Appearance information completely.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTrackAppearance()
		{
			if (this.HasTrackAppearance)
			{
				this.trackAppearanceHolder.Reset();
				this.NotifyPropChange( ScrollBarPropertyIds.TrackAppearance );
			}
		}

		#endregion // TrackAppearance

		#region TrackAppearanceHorizontal

		/// <summary>
		/// Custom formatting and coloring options for the scrollbar track when scrollbar is horizontal
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ LocalizedDescription("LD_ScrollBarLook_P_TrackAppearanceHorizontal") ]
		[ LocalizedCategory("LC_Appearance") ]
		public AppearanceBase TrackAppearanceHorizontal
		{
			get
			{
				if ( null == this.trackAppearanceHorizontalHolder )
				{
					this.trackAppearanceHorizontalHolder = new AppearanceHolder();
					this.trackAppearanceHorizontalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.trackAppearanceHorizontalHolder.Collection = this.appearances;

				return this.trackAppearanceHorizontalHolder.Appearance;
			}

			set
			{
				if ( null == this.trackAppearanceHorizontalHolder ||
					! this.trackAppearanceHorizontalHolder.HasAppearance ||
					value != this.trackAppearanceHorizontalHolder.Appearance )
				{
					if ( null == this.trackAppearanceHorizontalHolder )
					{
						this.trackAppearanceHorizontalHolder = new AppearanceHolder();
						this.trackAppearanceHorizontalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.trackAppearanceHorizontalHolder.Collection = this.appearances;

					this.trackAppearanceHorizontalHolder.Appearance = value;

					this.NotifyPropChange( ScrollBarPropertyIds.TrackAppearanceHorizontal );
				}
			}
		}

		/// <summary>
		/// Indicates whether the appearance object has been allocated yet (ready for property settings)
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable ( false ) ]
		public bool HasTrackAppearanceHorizontal
		{
			get
			{
				return null != this.trackAppearanceHorizontalHolder && this.trackAppearanceHorizontalHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the appearance option should be serialized.  Should be private and not displayed.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeTrackAppearanceHorizontal()
		{
			return this.HasTrackAppearanceHorizontal && this.trackAppearanceHorizontalHolder.ShouldSerialize();
		}

		/// <summary>
		/// Removes custom Appearance information completely.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTrackAppearanceHorizontal()
		{
			if (this.HasTrackAppearanceHorizontal)
			{
				this.trackAppearanceHorizontalHolder.Reset();
				this.NotifyPropChange( ScrollBarPropertyIds.TrackAppearanceHorizontal );
			}
		}

		#endregion // TrackAppearanceHorizontal

		#region TrackAppearanceVertical

		/// <summary>
		/// Custom formatting and coloring options for the scrollbar track when the scrollbar is vertical
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ LocalizedDescription("LD_ScrollBarLook_P_TrackAppearanceVertical") ]
		[ LocalizedCategory("LC_Appearance") ]
		public AppearanceBase TrackAppearanceVertical
		{
			get
			{
				if ( null == this.trackAppearanceVerticalHolder )
				{
					this.trackAppearanceVerticalHolder = new AppearanceHolder();
					this.trackAppearanceVerticalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.trackAppearanceVerticalHolder.Collection = this.appearances;

				return this.trackAppearanceVerticalHolder.Appearance;
			}

			set
			{
				if ( null == this.trackAppearanceVerticalHolder ||
					! this.trackAppearanceVerticalHolder.HasAppearance ||
					value != this.trackAppearanceVerticalHolder.Appearance )
				{
					if ( null == this.trackAppearanceVerticalHolder )
					{
						this.trackAppearanceVerticalHolder = new AppearanceHolder();
						this.trackAppearanceVerticalHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.trackAppearanceVerticalHolder.Collection = this.appearances;

					this.trackAppearanceVerticalHolder.Appearance = value;

					this.NotifyPropChange( ScrollBarPropertyIds.TrackAppearanceVertical );
				}
			}
		}

		/// <summary>
		/// Indicates whether the appearance object has been allocated yet (ready for property settings)
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable ( false ) ]
		public bool HasTrackAppearanceVertical
		{
			get
			{
				return null != this.trackAppearanceVerticalHolder && this.trackAppearanceVerticalHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the appearance option should be serialized.  Should be private and not displayed.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeTrackAppearanceVertical()
		{
			return this.HasTrackAppearanceVertical && this.trackAppearanceVerticalHolder.ShouldSerialize();
		}

		/// <summary>
		/// Removes custom Appearance information completely.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTrackAppearanceVertical()
		{
			if (this.HasTrackAppearanceVertical)
			{
				this.trackAppearanceVerticalHolder.Reset();
				this.NotifyPropChange( ScrollBarPropertyIds.TrackAppearanceVertical );
			}
		}

		#endregion // TrackAppearanceVertical

		#region AppearanceCallback

		/// <summary>
		/// Callback function used to resolve the appearance.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The AppearanceCallback property allows you to set a callback delegate 
		/// to which the ultrawinscrollbar will delegate the resolving of necessary appearance properties 
		/// for the requested portion of the scrollbar ( i.e buttons, track, thumb and scrollbar collapsed state).
		/// </p>
		/// <p class="body">
		/// Within the callback function, you have the option of either setting the values of each piece of 
		/// the data appearance struct or just the requested properties.
		/// </p>
		/// <p class="body">
		/// Refer to the documentation of the ResolveAppearanceCallback delegate for an 
		/// example of the usage
		/// </p>
		/// <seealso cref="Infragistics.Win.UltraWinScrollBar.UltraScrollBar.ButtonAppearanceCallback"/>
		/// <seealso cref="AppearanceData"/>
		/// <seealso cref="AppearancePropFlags"/>
		/// </remarks>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public ResolveAppearanceCallback AppearanceCallback 
		{
			get
			{
				return this.appearanceCallback;
			}
			set
			{
				this.appearanceCallback = value;
			}
		}

		/// <summary>
		/// Callback function used to resolve the appearance of the buttons in the scrollbar
		/// </summary>		
		/// <remarks>
		/// <p class="body">
		/// The ButtonAppearanceCallback property allows you to set a call back delegate <see cref="ResolveAppearanceCallback"/> 
		/// to which the ultrawinscrollbar will delegate the resolving of the scrollbar buttons ( min buttons, max buttons ,
		/// up/down buttons and left/right buttons) appearance properties. The callback is only involved if the ScrollBarView 
		/// control's <see cref="ScrollBarView.ButtonLook"/> property is set to ScrollBarLook.UseOverride.
		/// </p>
		/// <p class="body">
		/// Within the callback function, you have the option of either setting the values of each piece of 
		/// the data appearance struct or just the requested properties</p>.
		/// <p class="body">
		/// Refer to the documentation of the ResolveAppearanceCallback delegate for an 
		/// example of the usage
		/// </p>		
		/// <seealso cref="AppearanceCallback"/>
		/// <seealso cref="ResolveAppearanceCallback"/>
		/// <seealso cref="AppearancePropFlags"/>
		/// <seealso cref="AppearanceData"/>
		/// <seealso cref="ScrollBarLook.UseOverride"/>
		/// <seealso cref="ScrollBarView.ButtonLook"/>
		/// <seealso cref="UltraScrollBar.PaintComplete"/>
		/// <seealso cref="UltraScrollBar.PaintCompleteThumb"/>
		/// </remarks>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public ResolveAppearanceCallback ButtonAppearanceCallback 
		{
			get
			{
				return this.buttonAppearanceCallback;
			}
			set
			{
				this.buttonAppearanceCallback = value;
			}
		}

		/// <summary>
		/// Callback function used to resolve the appearance of the thumb in the scrollbar
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The ThumbAppearanceCallback property allows you to set a callback delegate <see cref="ResolveAppearanceCallback"/> 
		/// to which the ultrawinscrollbar will delegate the resolving of the thumb appearance properties.
		/// </p>
		/// <p class="body">
		/// Within the callback function, you have the option of either setting the values of each piece of 
		/// the data appearance struct or just the requested properties
		/// </p>
		/// <p class="body">
		/// Refer to the documentation of the ResolveAppearanceCallback delegate for an 
		/// example of the usage
		/// </p>
		/// <seealso cref="AppearanceCallback"/>
		/// <seealso cref="AppearanceData"/>
		/// <seealso cref="AppearancePropFlags"/>
		/// <seealso cref="ResolveAppearanceCallback"/>
		/// </remarks>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public ResolveAppearanceCallback ThumbAppearanceCallback 
		{
			get
			{
				return this.thumbAppearanceCallback;
			}
			set
			{
				this.thumbAppearanceCallback = value;
			}
		}

		/// <summary>
		/// Callback function used to resolve the appearance of the track in the scrollbar
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The TrackAppearanceCallback property allows you to set a callback delegate <see cref="ResolveAppearanceCallback"/> 
		/// to which the ultrawinscrollbar will delegate the resolving of the track appearance properties. 
		/// </p>
		/// <p class="body">
		/// Within the callback function, you have the option of either setting the values of each piece of 
		/// the data appearance struct or just the requested properties.
		/// </p>
		/// <p class="body">
		/// Refer to the documentation of the ResolveAppearanceCallback delegate for an
		/// example of the usage
		/// </p>
		/// <seealso cref="AppearanceCallback"/>
		/// <seealso cref="ResolveAppearanceCallback"/>
		/// <seealso cref="AppearancePropFlags"/>
		/// <seealso cref="AppearanceData"/>
		/// </remarks>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public ResolveAppearanceCallback TrackAppearanceCallback 
		{
			get
			{
				return this.trackAppearanceCallback;
			}
			set
			{
				this.trackAppearanceCallback = value;
			}
		}

		#endregion // AppearanceCallback

		#region MinimumThumbWidth

		/// <summary>
		/// This property determines the minimum width of the scrollbar thumb if the ScrollBarLook.ViewStyle is set to OutlookGroupsBar.
		/// </summary>
		/// <seealso cref="ScrollBarLook.MinimumThumbHeight"/>
		/// <seealso cref="ScrollBarLook.ViewStyle"/>
		/// <seealso cref="ScrollBarLook.MinMaxButtonsVisible"/>
		[ LocalizedDescription("LD_ScrollBarLook_P_MinimumThumbWidth") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DefaultValue( 0 ) ]
		public int MinimumThumbWidth
		{
			get
			{
				return this.minimumThumbWidth;
			}
			set
			{
				// An unchanged value returns early, so even an invalid value equal to the current
				// one is never checked.
				if ( value == this.minimumThumbWidth )
					return;
							
				// Zero is allowed; it means no minimum.
				if ( value < 0 )
					throw new ArgumentOutOfRangeException(
						nameof(value),
						value,
						SR.GetString("ValueBelowMinimum", "MinimumThumbWidth", DefaultMinScrollThumbExtent ) );

				this.minimumThumbWidth = value;

				// Also notify the property id that corresponds to the public property
				// whose value has changed.
				//
				this.NotifyPropChange( ScrollBarPropertyIds.MinimumThumbWidth );
			}
		}

		#endregion // MinimumThumbWidth

		#region MinimumThumbHeight

		/// <summary>
		/// This property determines the minimum height of the scrollbar thumb if the ScrollBarLook.ViewStyle is set to OutlookGroupsBar.
		/// </summary>
		/// <seealso cref="ScrollBarLook.MinimumThumbWidth"/>
		/// <seealso cref="ScrollBarLook.ViewStyle"/>
		/// <seealso cref="ScrollBarLook.MinMaxButtonsVisible"/>
		[ LocalizedDescription("LD_ScrollBarLook_P_MinimumThumbHeight") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DefaultValue( 0 ) ]
		public int MinimumThumbHeight
		{
			get
			{
				return this.minimumThumbHeight;
			}
			set
			{
				if ( value == this.minimumThumbHeight )
					return;
							
				if ( value < 0 )
					throw new ArgumentOutOfRangeException(
						nameof(value),
						value,
						SR.GetString("ValueBelowMinimum", "MinimumThumbHeight", DefaultMinScrollThumbExtent ) );

				this.minimumThumbHeight = value;

				// Also notify the property id that corresponds to the public property
				// whose value has changed.
				//
				this.NotifyPropChange( ScrollBarPropertyIds.MinimumThumbHeight );
			}
		}

		#endregion // MinimumThumbHeight
		#region HorizontalScrollBarArrowWidth



		/// <summary>
		/// Default behavior old behavior maintained
		/// </summary>
		[LocalizedDescription("LD_ScrollBarLook_P_HorizontalScrollBarArrowWidth")]
		[LocalizedCategory("LC_Appearance")]
		public int HorizontalScrollBarArrowWidth
		{
			get
			{
				return this.horizontalScrollBarArrowWidth;
			}
			set
			{
				// Zero is the unset marker: the Resolved property maps it to the system metric.
				if (value != this.horizontalScrollBarArrowWidth)
				{
					if (value < 0)
					{
						throw new ArgumentOutOfRangeException(nameof(HorizontalScrollBarArrowWidth), "HorizontalScrollBarArrowWidth cannot be negative");
					}
					this.horizontalScrollBarArrowWidth = value;
					this.NotifyPropChange(ScrollBarPropertyIds.HorizontalScrollBarArrowWidth);
				}
			}
		}

		/// <summary>
		/// Returns the resolved value of the HorizontalScrollBarArrowWidth property. In the run-time, the resolved value is the same as the value of the HorizontalScrollBarArrowWidth property. In the designtime, if HorizontalScrollBarArrowWidth was not set, the property will return the system value. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int HorizontalScrollBarArrowWidthResolved
		{
			get
			{
				// 0 means not set. For example, a stored 0 returns the system horizontal arrow
				// width, while a stored 20 returns 20.
				if (this.horizontalScrollBarArrowWidth == DefaultHorizontalScrollBarArrowWidth)
				{
					return SystemInformation.HorizontalScrollBarArrowWidth;
				}
				else
				{
					return this.horizontalScrollBarArrowWidth;
				}
			}
		}

		/// <summary>
		/// Reset HorizontalScrollBarArrowWidth to the default value to restore old behavior
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHorizontalScrollBarArrowWidth()
		{
			this.HorizontalScrollBarArrowWidth = DefaultHorizontalScrollBarArrowWidth;
		}

		/// <summary>
		/// Determines whether the HorizontalScrollBarWidth contains a value.
		/// </summary>
		/// <returns>True if the value was explicitly specified.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeHorizontalScrollBarArrowWidth()
		{
			// Only a non-zero width is persisted. A zero therefore reloads as unset and resolves
			// to the system metric again.
			return (this.horizontalScrollBarArrowWidth != DefaultHorizontalScrollBarArrowWidth);
		}
		#endregion //HorizontalScrollBarArrowWidth

		#region HorizontalScrollBarHeight
		/// <summary>
		/// Default height of a horizontal bottom scroll bar, ie when the scrollbar is horizontal.
		/// </summary>
		[LocalizedDescription("LD_ScrollBarLook_P_HorizontalScrollBarHeight")]
		[LocalizedCategory("LC_Appearance")]
		public int HorizontalScrollBarHeight
		{
			get
			{
				return this.horizontalScrollBarHeight;
			}
			set
			{
				if (value != this.horizontalScrollBarHeight)
				{
					if (value < 0)
					{
						throw new ArgumentOutOfRangeException(nameof(HorizontalScrollBarHeight), "HorizontalScrollBarHeight cannot be negative");
					}
					this.horizontalScrollBarHeight = value;
					this.NotifyPropChange(ScrollBarPropertyIds.HorizontalScrollBarHeight);
				}
			}
		}

		/// <summary>
		/// Returns the resolved value of the HorizontalScrollBarHeight property. In the run-time, the resolved value is the same as the value of the HorizontalScrollBarHeight property. In the designtime, if HorizontalScrollBarHeight was not set, the property will return the system value. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int HorizontalScrollBarHeightResolved
		{
			get
			{
				// A stored 0 resolves to the system horizontal scroll bar height; any other value
				// is returned as is.
				if (this.horizontalScrollBarHeight == DefaultHorizontalScrollBarHeight)
				{
					return SystemInformation.HorizontalScrollBarHeight;
				}
				else
				{
					return this.horizontalScrollBarHeight;
				}
			}
		}

		/// <summary>
		/// Reset HorizontalScrollBarHeight to the default value to restore old behavior
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHorizontalScrollBarHeight()
		{
			this.HorizontalScrollBarHeight = DefaultHorizontalScrollBarHeight;
		}

		/// <summary>
		/// Determines whether the HorizontalScrollBarHeight contains a value.
		/// </summary>
		/// <returns>True if the value was explicitly specified.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeHorizontalScrollBarHeight()
		{
			return (this.horizontalScrollBarHeight != DefaultHorizontalScrollBarHeight);
		}
		#endregion //HorizontalScrollBarHeight


		#region VerticalScrollBarArrowHeight

		/// <summary>
		/// Gets/sets the height of the scrollbar arrows on a vertical arrow scroll bar.
		/// Default value simulates stock behavior
		/// </summary>
		[LocalizedDescription("LD_ScrollBarLook_P_VerticalScrollBarArrowHeight")]
		[LocalizedCategory("LC_Appearance")]
		public int VerticalScrollBarArrowHeight
		{
			get
			{
				return this.verticalScrollBarArrowHeight;
			}
			set
			{
				if (value != this.verticalScrollBarArrowHeight)
				{
					if (value < 0)
					{
						throw new ArgumentOutOfRangeException(nameof(VerticalScrollBarArrowHeight), "VerticalScrollBarArrowHeight cannot be negative");
					}
					this.verticalScrollBarArrowHeight = value;
					this.NotifyPropChange(ScrollBarPropertyIds.VerticalScrollBarArrowHeight);
				}
			}
		}

		/// <summary>
		/// Returns the resolved value of the VerticalScrollBarArrowHeight property. In the run-time, the resolved value is the same as the value of the VerticalScrollBarArrowHeight property. In the designtime, if VerticalScrollBarArrowHeight was not set, the property will return the system value. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int VerticalScrollBarArrowHeightResolved
		{
			get
			{
				// A stored 0 resolves to the system vertical arrow height.
				if (this.verticalScrollBarArrowHeight == DefaultVerticalScrollBarArrowHeight)
				{
					return SystemInformation.VerticalScrollBarArrowHeight;
				}
				else
				{
					return this.verticalScrollBarArrowHeight;
				}
			}
		}

		/// <summary>
		/// Reset VerticalScrollBarArrowHeight to the default value to restore old behavior
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetVerticalScrollBarArrowHeight()
		{
			this.VerticalScrollBarArrowHeight = DefaultVerticalScrollBarArrowHeight;
		}

		/// <summary>
		/// Determines whether the VerticalScrollBarWidth contains a value.
		/// </summary>
		/// <returns>True if the value was explicitly specified.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeVerticalScrollBarArrowHeight()
		{
			return (this.verticalScrollBarArrowHeight != DefaultVerticalScrollBarArrowHeight);
		}

		#endregion //VerticalScrollBarArrowHeight

		#region VerticalScrollBarWidth

		/// <summary>
		/// Gets/sets the width of a vertical scroll bar on the right side.
		/// </summary>
		[LocalizedDescription("LD_ScrollBarLook_P_VerticalScrollBarWidth")]
		[LocalizedCategory("LC_Appearance")]
		public int VerticalScrollBarWidth
		{
			get
			{
				return this.verticalScrollBarWidth;
			}
			set
			{
				if (value != this.verticalScrollBarWidth)
				{
					if (value < 0)
					{
						throw new ArgumentOutOfRangeException(nameof(VerticalScrollBarWidth), "VerticalScrollBarWidth cannot be negative");
					}
					this.verticalScrollBarWidth = value;
					this.NotifyPropChange(ScrollBarPropertyIds.VerticalScrollBarWidth);
				}
			}
		}

		/// <summary>
		/// Returns the resolved value of the VerticalScrollBarWidth property. In the run-time, the resolved value is the same as the value of the VerticalScrollBarWidth property. In the designtime, if VerticalScrollBarWidth was not set, the property will return the system value. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int VerticalScrollBarWidthResolved
		{
			get
			{
				// A stored 0 resolves to the system vertical scroll bar width.
				if (this.verticalScrollBarWidth == DefaultVerticalScrollBarWidth)
				{
					return SystemInformation.VerticalScrollBarWidth;
				}
				else
				{
					return this.verticalScrollBarWidth;
				}
			}
		}

		/// <summary>
		/// Reset VerticalScrollBarWidth to the default value to restore old behavior
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetVerticalScrollBarWidth()
		{
			this.VerticalScrollBarWidth = DefaultVerticalScrollBarWidth;
		}

		/// <summary>
		/// Determines whether the VerticalScrollBarWidth contains a value.
		/// </summary>
		/// <returns>True if the value was explicitly specified.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeVerticalScrollBarWidth()
		{
			return (this.verticalScrollBarWidth != DefaultVerticalScrollBarWidth);
		}

		#endregion //VerticalScrollBarWidth

		#region ViewStyle

		/// <summary>
		/// Specifies the visual style of the ScrollBar.
		/// </summary>
		[ LocalizedDescription("LD_ScrollBarLook_P_ViewStyle") ]
		[ LocalizedCategory("LC_Appearance") ]
		public ScrollBarViewStyle ViewStyle
		{
			get
			{
				return this.viewStyle;
			}

			set
			{
				if ( this.viewStyle != value )
				{
					// Enum.IsDefined rejects numeric casts that name no member.
					if ( ! System.Enum.IsDefined( typeof( ScrollBarViewStyle ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(ScrollBarViewStyle));

					this.viewStyle = value;

					this.NotifyPropChange( ScrollBarPropertyIds.ViewStyle );
				}
			}
		}

		/// <summary>
		/// Indicates whether the ViewStyle option should be serialized. Should be private and not displayed. Marked as public because of designer limitations
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeViewStyle()
		{
			// This compares against the virtual default, so a derived look with another default
			// style persists only departures from its own default.
			return this.DefaultViewStyle != this.ViewStyle;
		}

		/// <summary>
		/// Resets the ViewStyle to the default
		/// </summary>
		public void ResetViewStyle() 
		{
			// The virtual default is restored, not ScrollBarViewStyle.Default.
			this.ViewStyle = this.DefaultViewStyle;
		}

		/// <summary>
		/// Returns the default view style for this look.
		/// </summary>
		protected virtual ScrollBarViewStyle DefaultViewStyle
		{
			get
			{
				// Derived looks override this to change the style that reset restores and that is
				// treated as unpersisted.
				return ScrollBarViewStyle.Default;
			}
		}

		#endregion // ViewStyle

		#endregion // Properties


		#region Methods

		#region Change Tracking

		internal static Color HighContrastHotTrackingColor
		{
			get 
			{ 
				// In high contrast mode the system highlight colour is used, so hot tracking
				// follows the user's contrast theme. The fixed colour is used only when high
				// contrast is off.
				return System.Windows.Forms.SystemInformation.HighContrast ?
					SystemColors.Highlight :
					Color.FromArgb( 26, 235, 255 );
			}
		}

		/// <summary>
		/// Resolves the ultimate default values of the appearance.
		/// </summary>
		/// <param name="appearance"> - The AppearanceData object that will hold the values resolved</param>
		/// <param name="requestedProps"> - The AppearancePropFlags for any unresolved values</param>
		/// <param name="orientation">'Orientation' of the scroll bar.</param>
		/// <param name="roleName">Role name to use while resolving the appearances.</param>
		/// <param name="state">Role state to use while resolving the appearances.</param>
		protected internal virtual void ResolveAppearanceUltimateDefaults( ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			Orientation orientation, string roleName, Infragistics.Win.AppStyling.RoleState state )
		{
		}

		/// <summary>
		/// This is a fixed size that other scroll bar code reads; it does not depend on any
		/// setting.
		/// </summary>
		internal static int ScrollButtonGlyphMinSize
		{
			get
			{
				return 5;
			}
		}
		#endregion

		/// <summary>
		/// Initializes the Appearance object that are part of this appearance look.
		/// </summary>
		/// <param name="appearances">Appearance collection from the layout-style object.</param>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void InitializeAppearances( AppearancesCollection appearances )
		{
			// The collection is stored first, so holders created lazily afterwards also pick it
			// up. Existing holders are re-pointed below.
			this.appearances = appearances;
			if ( null != this.appearanceHolder )
				this.appearanceHolder.Collection = appearances;

			if ( null != this.appearanceHorizontalHolder )
				this.appearanceHorizontalHolder.Collection = appearances;

			if ( null != this.appearanceVerticalHolder )
				this.appearanceVerticalHolder.Collection = appearances;

			if ( null != this.buttonAppearanceHolder )
				this.buttonAppearanceHolder.Collection = appearances;

			if ( null != this.buttonAppearanceHorizontalHolder )
				this.buttonAppearanceHorizontalHolder.Collection = appearances;

			if ( null != this.buttonAppearanceVerticalHolder )
				this.buttonAppearanceVerticalHolder.Collection = appearances;

			if ( null != this.thumbAppearanceHolder )
				this.thumbAppearanceHolder.Collection = appearances;

			if ( null != this.thumbAppearanceHorizontalHolder )
				this.thumbAppearanceHorizontalHolder.Collection = appearances;

			if ( null != this.thumbAppearanceVerticalHolder )
				this.thumbAppearanceVerticalHolder.Collection = appearances;

			if ( null != this.trackAppearanceHolder )
				this.trackAppearanceHolder.Collection = appearances;

			if ( null != this.trackAppearanceHorizontalHolder )
				this.trackAppearanceHorizontalHolder.Collection = appearances;

			if ( null != this.trackAppearanceVerticalHolder )
				this.trackAppearanceVerticalHolder.Collection = appearances;
		}

		/// <summary>
		/// Resets all members to their default values.
		/// </summary>
		public void Reset()
		{
			// Each reset notifies only if that part had a setting, so resetting an untouched look
			// raises no appearance notifications.
			this.ResetAppearance( );
			this.ResetAppearanceHorizontal( );
			this.ResetAppearanceVertical( );
			this.ResetButtonAppearance( );
			this.ResetButtonAppearanceHorizontal( );
			this.ResetButtonAppearanceVertical( );
			this.ResetThumbAppearance( );
			this.ResetThumbAppearanceHorizontal( );
			this.ResetThumbAppearanceVertical( );
			this.ResetTrackAppearance( );
			this.ResetTrackAppearanceHorizontal( );
			this.ResetTrackAppearanceVertical( );

			// This also resets ShowMinMaxButtons, since both share the same field.
			this.ResetMinMaxButtonsVisible( );

			this.ResetScrollBarArrowStyle( );

			base.ResetTag( );

			// These go through the setters, so a notification is raised only if a minimum actually
			// changes.
			this.MinimumThumbHeight = DefaultMinScrollThumbExtent;
			this.MinimumThumbWidth = DefaultMinScrollThumbExtent;

			// This sets the raw Default style, not DefaultViewStyle as ResetViewStyle does.
			this.ViewStyle = ScrollBarViewStyle.Default;

			this.ResetHorizontalScrollBarArrowWidth();
			this.ResetHorizontalScrollBarHeight();
			this.ResetVerticalScrollBarArrowHeight();
			this.ResetVerticalScrollBarWidth();
		}

		/// <summary>
		/// Indicates whether any appearance values deviate from the standard defaults and require the settings to be serialized.
		/// </summary>
		/// <returns>True if settings require serialization.</returns>
		public bool ShouldSerialize()
		{
			// This must list the same conditions that GetObjectData writes. Otherwise a look could
			// be treated as empty while still holding values that would be saved.
			return	this.ShouldSerializeAppearance() ||
					this.ShouldSerializeAppearanceHorizontal() ||
					this.ShouldSerializeAppearanceVertical() ||
					this.ShouldSerializeButtonAppearance() ||
					this.ShouldSerializeButtonAppearanceHorizontal() ||
					this.ShouldSerializeButtonAppearanceVertical() ||
					this.ShouldSerializeThumbAppearance() ||
					this.ShouldSerializeThumbAppearanceHorizontal() ||
					this.ShouldSerializeThumbAppearanceVertical() ||
					this.ShouldSerializeTrackAppearance() ||
					this.ShouldSerializeTrackAppearanceHorizontal() ||
					this.ShouldSerializeTrackAppearanceVertical() ||

					// ShowMinMaxButtons is serialized as a DefaultableBoolean.
					// 
					DefaultableBoolean.Default != this.showMinMaxButtons ||

					this.ShouldSerializeScrollBarArrowStyle( ) ||
					this.ShouldSerializeTag( ) ||
					this.MinimumThumbHeight != DefaultMinScrollThumbExtent ||
					this.MinimumThumbWidth != DefaultMinScrollThumbExtent ||
					this.ShouldSerializeViewStyle() ||
					this.ShouldSerializeHorizontalScrollBarArrowWidth() ||
					this.ShouldSerializeHorizontalScrollBarHeight() ||
					this.ShouldSerializeVerticalScrollBarArrowHeight() ||
					this.ShouldSerializeVerticalScrollBarWidth();
		}

		/// <summary>
		/// Called by the control to inform the object it is no longer being used for display.
		/// </summary>
		protected override void OnDispose()
		{
			// Each holder is unhooked before being reset, so the reset does not bubble a change
			// notification into this object while it is being disposed.
			if ( this.HasAppearance )
			{
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder.Reset();
				this.appearanceHolder = null;
			}

			if ( this.HasAppearanceHorizontal )
			{
				this.appearanceHorizontalHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHorizontalHolder.Reset();
				this.appearanceHorizontalHolder = null;
			}

			if ( this.HasAppearanceVertical )
			{
				this.appearanceVerticalHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceVerticalHolder.Reset();
				this.appearanceVerticalHolder = null;
			}

			if ( this.HasButtonAppearance )
			{
				this.buttonAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.buttonAppearanceHolder.Reset();
				this.buttonAppearanceHolder = null;
			}

			if ( this.HasButtonAppearanceHorizontal )
			{
				this.buttonAppearanceHorizontalHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.buttonAppearanceHorizontalHolder.Reset();
				this.buttonAppearanceHorizontalHolder = null;
			}

			if ( this.HasButtonAppearanceVertical )
			{
				this.buttonAppearanceVerticalHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.buttonAppearanceVerticalHolder.Reset();
				this.buttonAppearanceVerticalHolder = null;
			}

			if ( this.HasThumbAppearance )
			{
				this.thumbAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.thumbAppearanceHolder.Reset();
				this.thumbAppearanceHolder = null;
			}

			if ( this.HasThumbAppearanceHorizontal )
			{
				this.thumbAppearanceHorizontalHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.thumbAppearanceHorizontalHolder.Reset();
				this.thumbAppearanceHorizontalHolder = null;
			}

			if ( this.HasThumbAppearanceVertical )
			{
				this.thumbAppearanceVerticalHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.thumbAppearanceVerticalHolder.Reset();
				this.thumbAppearanceVerticalHolder = null;
			}

			if ( this.HasTrackAppearance )
			{
				this.trackAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.trackAppearanceHolder.Reset();
				this.trackAppearanceHolder = null;
			}

			if ( this.HasTrackAppearanceHorizontal )
			{
				this.trackAppearanceHorizontalHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.trackAppearanceHorizontalHolder.Reset();
				this.trackAppearanceHorizontalHolder = null;
			}

			if ( this.HasTrackAppearanceVertical )
			{
				this.trackAppearanceVerticalHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.trackAppearanceVerticalHolder.Reset();
				this.trackAppearanceVerticalHolder = null;
			}

			// The base class is disposed only after all holders are released.
			base.OnDispose();
		}

		/// <summary>
		/// Called when a change is made to one of the sub objects to allow the parent
		/// object to act on the change notification
		/// </summary>
		/// <param name="propChangeInfo">The originator of the event.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// Individual appearance items in the app style correspond to whole appearance
			// objects here. For example, ScrollBarButtonAppearance corresponds to both 
			// ButtonAppearance, ButtonAppearanceHorizontal and ButtonAppearanceVertical. Now since we are
			// going to bubble the prop change notifications from these appearances to the main layout,
			// we need to make sure the prop change source for these is the correct appearance
			// object. Similiarly do this for other appearances.
			// 
			if ( this.HasAppearance &&
				propChangeInfo.Source == this.appearanceHolder.RootAppearance )
				this.NotifyPropChange( ScrollBarPropertyIds.Appearance, propChangeInfo );
			else if ( this.HasAppearanceHorizontal &&
				propChangeInfo.Source == this.appearanceHorizontalHolder.RootAppearance )
				this.NotifyPropChange( ScrollBarPropertyIds.AppearanceHorizontal, propChangeInfo );
			else if ( this.HasAppearanceVertical &&
				propChangeInfo.Source == this.appearanceVerticalHolder.RootAppearance )
				this.NotifyPropChange( ScrollBarPropertyIds.AppearanceVertical, propChangeInfo );
			else if ( this.HasButtonAppearance &&
				propChangeInfo.Source == this.buttonAppearanceHolder.RootAppearance )
				this.NotifyPropChange( ScrollBarPropertyIds.ButtonAppearance, propChangeInfo );
			else if ( this.HasButtonAppearanceHorizontal &&
				propChangeInfo.Source == this.buttonAppearanceHorizontalHolder.RootAppearance )
				this.NotifyPropChange( ScrollBarPropertyIds.ButtonAppearanceHorizontal, propChangeInfo );
			else if ( this.HasButtonAppearanceVertical &&
				propChangeInfo.Source == this.buttonAppearanceVerticalHolder.RootAppearance )
				this.NotifyPropChange( ScrollBarPropertyIds.ButtonAppearanceVertical, propChangeInfo );
			else if ( this.HasThumbAppearance &&
				propChangeInfo.Source == this.thumbAppearanceHolder.RootAppearance )
				this.NotifyPropChange( ScrollBarPropertyIds.ThumbAppearance, propChangeInfo );
			else if ( this.HasThumbAppearanceHorizontal &&
				propChangeInfo.Source == this.thumbAppearanceHorizontalHolder.RootAppearance )
				this.NotifyPropChange( ScrollBarPropertyIds.ThumbAppearanceHorizontal, propChangeInfo );
			else if ( this.HasThumbAppearanceVertical &&
				propChangeInfo.Source == this.thumbAppearanceVerticalHolder.RootAppearance )
				this.NotifyPropChange( ScrollBarPropertyIds.ThumbAppearanceVertical, propChangeInfo );
			else if ( this.HasTrackAppearance &&
				propChangeInfo.Source == this.trackAppearanceHolder.RootAppearance )
				this.NotifyPropChange( ScrollBarPropertyIds.TrackAppearance, propChangeInfo );
			else if ( this.HasTrackAppearanceHorizontal &&
				propChangeInfo.Source == this.trackAppearanceHorizontalHolder.RootAppearance )
				this.NotifyPropChange( ScrollBarPropertyIds.TrackAppearanceHorizontal, propChangeInfo );
			else if ( this.HasTrackAppearanceVertical &&
				propChangeInfo.Source == this.trackAppearanceVerticalHolder.RootAppearance )
				this.NotifyPropChange( ScrollBarPropertyIds.TrackAppearanceVertical, propChangeInfo );
		}

		/// <summary>
		/// ResolveButtonAppearance - Obsolete, see overload with orientation
		/// </summary>
		/// <param name="appearance">struct to resolve into</param>
		/// <param name="requestedProps">properties to resolve</param>		
		/// <seealso cref="ResolveButtonAppearance(ref appearance,ref Infragistics.Win.AppearancePropFlags, Orientation orientation )"/>
		[Obsolete("This method has been deprecated. An additional overload that accepts an UltraScrollbar 'Orientation' should be used instead.", false)]
		public void ResolveButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The legacy overload always resolves as a vertical scroll bar.
			this.ResolveButtonAppearance(ref appearance, ref requestedProps, Orientation.Vertical);
		}

		/// <summary>
		/// Resolves the appearance of the scroll bar buttons in the scroll bar based on the returned properties from the callback and the properties set for the appearance. 
		/// </summary>
		/// <param name="appearance">The AppearanceData in which to resolve into.</param>
		/// <param name="requestedProps">The requested flags indicating the properties that need to be resolved.</param>		
		/// <param name="orientation">'Orientation' of the scroll bar.</param>
		/// <seealso cref="ResolveAppearanceCallback"/>
		/// <seealso cref="AppearanceData"/>
		/// <seealso cref="AppearancePropFlags"/>
		public void ResolveButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Orientation orientation )
		{
			// The public entry point resolves with the control's own settings only: there are no
			// roles, no callback has run yet, and the look's own ViewStyle is used.
			this.ResolveButtonAppearance( ref appearance, ref requestedProps, orientation, null, null,
				new Infragistics.Win.AppStyling.ResolutionOrderInfo( Infragistics.Win.AppStyling.ResolutionOrder.ControlOnly ), false, this.ViewStyle, ScrollBarItem.ScrollBarButton );
		}

		internal void ResolveButtonAppearance( ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps, Orientation orientation,
			Infragistics.Win.AppStyling.UIRole buttonRole, Infragistics.Win.AppStyling.UIRole scrollBarRole,
			Infragistics.Win.AppStyling.ResolutionOrderInfo order, bool wasCallBackUsed, 
			ScrollBarViewStyle viewStyle, ScrollBarItem item )
		{
			// Process the role before the control-local info.
			// 
			if ( null != buttonRole && order.UseStyleBefore )
				buttonRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			// When the thumb path already ran its own callback, wasCallBackUsed arrives true. The
			// button's local settings and callback are then skipped, so the thumb callback alone
			// decides.
			if ( order.UseControlInfo && ! wasCallBackUsed )
			{
				if (this.ButtonAppearanceCallback != null)
				{
					this.ButtonAppearanceCallback( ref appearance, ref requestedProps );
					// Setting this flag makes the scroll bar level skip its own local appearance
					// and defaults, as if the callback had answered for the whole chain.
					wasCallBackUsed = true;
				}
				else
				{
					// Process the specific overloads first so the non specific overloads take
					// higher precedence.
					//
					if ( this.HasButtonAppearanceHorizontal && Orientation.Horizontal == orientation )
						this.ButtonAppearanceHorizontal.MergeData(ref appearance, ref requestedProps);
					else if ( this.HasButtonAppearanceVertical && Orientation.Vertical == orientation )
						this.ButtonAppearanceVertical.MergeData(ref appearance, ref requestedProps);

					if (this.HasButtonAppearance)
						this.ButtonAppearance.MergeData(ref appearance, ref requestedProps);
				}
			}

			// Process the role after the control-local info.
			// 
			if ( null != buttonRole && order.UseStyleAfter )
				buttonRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			// The role name combines the item and the orientation, so the ultimate defaults can
			// tell, for example, a horizontal button from a vertical one.
			string roleName = Utilities.ToRoleName( item, orientation );
			this.ResolveAppearanceUltimateDefaults( ref appearance, ref requestedProps, orientation, roleName, 
				Win.AppStyling.RoleState.Normal );

			// Button images are centred by default. The flag is removed only when no earlier
			// source set the alignment.
			if ( Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = HAlign.Center;
				// XOR clears the flag, because ShouldSetAppearanceProperty has just confirmed the
				// bit is set.
				requestedProps ^= AppearancePropFlags.ImageHAlign;
			}

			if ( Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps ^= AppearancePropFlags.ImageVAlign;
			}

			// The view style colours are applied after the image alignment and before the scroll
			// bar appearance. Role and local button settings already applied therefore keep
			// precedence over the theme colours.
			ResolveScrollButtonViewStyle( ref appearance, ref requestedProps, orientation, viewStyle );

			// The Image request is dropped without assigning an image. This stops the scroll bar
			// level that follows from supplying its image to the buttons.
			if ( Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.Image ) )
				requestedProps ^= AppearancePropFlags.Image;

			// The chain continues into the scroll bar appearance with defaults off. The button
			// inherits bar colours for anything still unresolved.
			this.ResolveAppearance( ref appearance, ref requestedProps, orientation, scrollBarRole, order, wasCallBackUsed, viewStyle, false );
		}
		
		/// <summary>
		/// ResolveScrollThumbAppearance - Obsolete, see overload with orientation
		/// </summary>
		/// <param name="appearance">struct to resolve into</param>
		/// <param name="requestedProps">properties to resolve</param>		
		/// <seealso cref="ResolveScrollThumbAppearance(ref appearance,ref Infragistics.Win.AppearancePropFlags, Orientation orientation )"/>
		[Obsolete("This method has been deprecated. An additional overload that accepts an UltraScrollbar 'Orientation' should be used instead.", false)]
		public void ResolveScrollThumbAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The legacy overload always resolves as a vertical thumb.
			this.ResolveScrollThumbAppearance(ref appearance, ref requestedProps, Orientation.Vertical);
		}

		/// <summary>
		/// Resolves the appearance of the scroll bar thumb in the scroll bar based on the returned properties from the callback and the properties set for the appearance. 
		/// </summary>
		/// <param name="appearance">The AppearanceData in which to resolve into.</param>
		/// <param name="requestedProps">The requested flags indicating the properties that need to be resolved.</param>
		/// <param name="orientation">'Orientation' of the scroll bar.</param>
		/// <seealso cref="ResolveAppearanceCallback"/>
		/// <seealso cref="AppearanceData"/>
		/// <seealso cref="AppearancePropFlags"/>
		public void ResolveScrollThumbAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Orientation orientation )
		{
			this.ResolveScrollThumbAppearance( ref appearance, ref requestedProps, orientation, null, null,
				new Infragistics.Win.AppStyling.ResolutionOrderInfo( Infragistics.Win.AppStyling.ResolutionOrder.ControlOnly ), this.ViewStyle );
		}

		internal void ResolveScrollThumbAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Orientation orientation,
			Infragistics.Win.AppStyling.UIRole thumbRole, Infragistics.Win.AppStyling.UIRole scrollBarRole,
			Infragistics.Win.AppStyling.ResolutionOrderInfo order, ScrollBarViewStyle viewStyle )
		{
			// This records whether the thumb callback answered. It is passed down so the button
			// and scroll bar levels do not override it.
			bool wasCallBackUsed = false;

			// Process the role before the control-local info.
			// 
			if ( null != thumbRole && order.UseStyleBefore )
				thumbRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			if (order.UseControlInfo)
			{
				if (this.ThumbAppearanceCallback != null)
				{
					this.ThumbAppearanceCallback( ref appearance, ref requestedProps );
					wasCallBackUsed = true;
				}
				else
				{
					// Process the specific overloads first so the non specific overloads take
					// higher precedence.
					//
					if ( this.HasThumbAppearanceHorizontal && Orientation.Horizontal == orientation )
						this.ThumbAppearanceHorizontal.MergeData(ref appearance, ref requestedProps);
					else if ( this.HasThumbAppearanceVertical && Orientation.Vertical == orientation )
						this.ThumbAppearanceVertical.MergeData(ref appearance, ref requestedProps);

					if (this.HasThumbAppearance)
						this.ThumbAppearance.MergeData(ref appearance, ref requestedProps);
				}
			}

			// Process the role after the control-local info.
			// 
			if ( null != thumbRole && order.UseStyleAfter )
				thumbRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			string roleName = Utilities.ToRoleName( ScrollBarItem.Thumb, orientation );
			this.ResolveAppearanceUltimateDefaults( ref appearance, ref requestedProps, orientation, roleName, 
				Win.AppStyling.RoleState.Normal );

			// The thumb's view-style colours go in before the button fallback, so a themed thumb
			// does not take on button colours.
			ResolveScrollThumbViewStyle( ref appearance, ref requestedProps, orientation, viewStyle );

			// A thumb with unresolved properties falls back to the button settings and then the
			// scroll bar settings. A null button role is passed, so the button role is not
			// consulted for thumbs.
			this.ResolveButtonAppearance( ref appearance, ref requestedProps, orientation, null, scrollBarRole, order,
				wasCallBackUsed, viewStyle, ScrollBarItem.ScrollBarButton );
		}

		internal static void ResolveScrollThumbViewStyle(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Orientation orientation, ScrollBarViewStyle viewStyle)
		{
			switch(viewStyle)
			{
				case ScrollBarViewStyle.Office2007:
				{
					// This pattern repeats for every theme property: a value is filled only when
					// it is still requested and not yet set, and its flag is then removed. Earlier
					// sources therefore always win.
					if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) > 0)
					{
						if (orientation == Orientation.Horizontal)
							appearance.BackColor = Office2007ColorTable.Colors.ScrollBarThumbHorizontalBackColor;
						else
							appearance.BackColor = Office2007ColorTable.Colors.ScrollBarThumbVerticalBackColor;

						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2) && (requestedProps & AppearancePropFlags.BackColor2) > 0)
					{
						if (orientation == Orientation.Horizontal)
							appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarThumbHorizontalBackColor2;
						else
							appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarThumbVerticalBackColor2;

						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle) && (requestedProps & AppearancePropFlags.BackGradientStyle) > 0)
					{
						// GradientStyle is filled only for the two known orientations. Any other
						// value leaves the flag requested.
						if (orientation == Orientation.Horizontal)
						{
							appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
						else if (orientation == Orientation.Vertical)
						{
							appearance.BackGradientStyle = GradientStyle.GlassLeft50Bright;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
					}

					if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor) && (requestedProps & AppearancePropFlags.BorderColor) > 0)
					{
						appearance.BorderColor = Office2007ColorTable.Colors.ScrollbarThumbBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					// Themed elements are made fully transparent, so the theme's own drawing does
					// not cover the theme colours set here.
					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && (requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
					}
				}
					break;
				case ScrollBarViewStyle.Outlook2007:
				{
					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) > 0)
					{
						if (orientation == Orientation.Horizontal)
							appearance.BackColor = Office2007ColorTable.Colors.OutlookScrollbarThumbHorizontalGradientDark;
						else
							appearance.BackColor = Office2007ColorTable.Colors.OutlookScrollbarThumbVerticalGradientDark;

						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && (requestedProps & AppearancePropFlags.BackColor2) > 0)
					{
						if (orientation == Orientation.Horizontal)
							appearance.BackColor2 = Office2007ColorTable.Colors.OutlookScrollbarThumbHorizontalGradientLight;
						else
							appearance.BackColor2 = Office2007ColorTable.Colors.OutlookScrollbarThumbVerticalGradientLight;

						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && (requestedProps & AppearancePropFlags.BackGradientStyle) > 0)
					{
						if (orientation == Orientation.Horizontal)
						{
							appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
						else if (orientation == Orientation.Vertical)
						{
							appearance.BackGradientStyle = GradientStyle.GlassLeft50Bright;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) && (requestedProps & AppearancePropFlags.BorderColor) > 0)
					{
						appearance.BorderColor = Office2007ColorTable.Colors.OutlookScrollbarThumbBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && (requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
					}
				}
					break;
				case ScrollBarViewStyle.ScenicRibbon:
				{
					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) > 0)
					{
						appearance.BackColor = ScenicRibbonColorTable.Colors.ScrollbarThumbGradientDark;

						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && (requestedProps & AppearancePropFlags.BackColor2) > 0)
					{
						appearance.BackColor2 = ScenicRibbonColorTable.Colors.ScrollbarThumbGradientLight;

						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && (requestedProps & AppearancePropFlags.BackGradientStyle) > 0)
					{
						// Unlike Office2007, this branch clears the gradient flag even when the
						// orientation matches neither case.
						if (orientation == Orientation.Horizontal)
							appearance.BackGradientStyle = GradientStyle.GlassTop50Bright;
						else if (orientation == Orientation.Vertical)
							appearance.BackGradientStyle = GradientStyle.GlassLeft50Bright;

						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) && (requestedProps & AppearancePropFlags.BorderColor) > 0)
					{
						appearance.BorderColor = ScenicRibbonColorTable.Colors.ScrollbarThumbBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && (requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
					}
				}
					break;
				case ScrollBarViewStyle.Office2010:
				{
					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) > 0)
					{
						appearance.BackColor = Office2010ColorTable.Colors.ScrollbarThumbGradientDark;

						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && (requestedProps & AppearancePropFlags.BackColor2) > 0)
					{
						appearance.BackColor2 = Office2010ColorTable.Colors.ScrollbarThumbGradientLight;

						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && (requestedProps & AppearancePropFlags.BackGradientStyle) > 0)
					{
						// Both orientations get the same style here, so in this branch the
						// orientation has no effect.
						if (orientation == Orientation.Horizontal)
							appearance.BackGradientStyle = GradientStyle.Default;
						else if (orientation == Orientation.Vertical)
							appearance.BackGradientStyle = GradientStyle.Default;

						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) && (requestedProps & AppearancePropFlags.BorderColor) > 0)
					{
						appearance.BorderColor = Office2010ColorTable.Colors.ScrollbarThumbBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && (requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
					}
				}
					break;
            case ScrollBarViewStyle.Office2013:
                // Office2013 has no braces around its case. The break below still ends it, and the
                // rules are the same as for the other themes.
                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) > 0)
                {
                    appearance.BackColor = Office2013ColorTable.Colors.ScrollbarThumbGradientDark;

                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && (requestedProps & AppearancePropFlags.BackColor2) > 0)
                {
                    appearance.BackColor2 = Office2013ColorTable.Colors.ScrollbarThumbGradientLight;

                    requestedProps &= ~AppearancePropFlags.BackColor2;
                }

                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && (requestedProps & AppearancePropFlags.BackGradientStyle) > 0)
                {
                    if (orientation == Orientation.Horizontal)
                        appearance.BackGradientStyle = GradientStyle.Default;
                    else if (orientation == Orientation.Vertical)
                        appearance.BackGradientStyle = GradientStyle.Default;

                    requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                }

                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) && (requestedProps & AppearancePropFlags.BorderColor) > 0)
                {
                    appearance.BorderColor = Office2013ColorTable.Colors.ScrollbarThumbBorderColor;
                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }

                if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && (requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
                {
                    appearance.ThemedElementAlpha = Alpha.Transparent;
                    requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
                }
                break;
            // Default and any style without a case leave every property requested for the later,
            // non-themed fallbacks.
            default:
					break;
			}
		}

		internal static void ResolveScrollTrackViewStyle(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Orientation orientation, ScrollBarViewStyle viewStyle)
		{
			switch(viewStyle)
			{
				case ScrollBarViewStyle.Office2007:
				{
					if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) > 0)
					{
						if (orientation == Orientation.Horizontal)
							appearance.BackColor = Office2007ColorTable.Colors.ScrollBarTrackHorizontalBackColor;
						else
							appearance.BackColor = Office2007ColorTable.Colors.ScrollBarTrackVerticalBackColor;

						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2) && (requestedProps & AppearancePropFlags.BackColor2) > 0)
					{
						if (orientation == Orientation.Horizontal)
							appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarTrackHorizontalBackColor2;
						else
							appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarTrackVerticalBackColor2;

						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle) && (requestedProps & AppearancePropFlags.BackGradientStyle) > 0)
					{
						// The Office2007 track gradient also depends on the active colour scheme.
						Office2007ColorScheme color = Office2007ColorTable.ColorSchemeResolved;
						if (orientation == Orientation.Horizontal)
						{
							// A scheme other than Black, Silver or Blue sets no gradient style,
							// but the flag is still cleared below. Later sources then cannot
							// supply one.
							switch (color)
							{
								case Office2007ColorScheme.Black:
								case Office2007ColorScheme.Silver:
									appearance.BackGradientStyle = GradientStyle.GlassBottom20;
									break;
								case Office2007ColorScheme.Blue:
									appearance.BackGradientStyle = GradientStyle.None;
									break;
							}
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
						else if (orientation == Orientation.Vertical)
						{
							switch (color)
							{
								case Office2007ColorScheme.Black:
									appearance.BackGradientStyle = GradientStyle.Horizontal;
									break;
								case Office2007ColorScheme.Blue:
									appearance.BackGradientStyle = GradientStyle.GlassLeft20;
									break;
								case Office2007ColorScheme.Silver:
									appearance.BackGradientStyle = GradientStyle.None;
									break;
							}
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && (requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
					}
				}
					break;
				case ScrollBarViewStyle.Outlook2007:
				{
					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) > 0)
					{
						appearance.BackColor = Office2007ColorTable.Colors.OutlookScrollbarTrackGradientDark;

						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && (requestedProps & AppearancePropFlags.BackColor2) > 0)
					{
						appearance.BackColor2 = Office2007ColorTable.Colors.OutlookScrollbarTrackGradientLight;

						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && (requestedProps & AppearancePropFlags.BackGradientStyle) > 0)
					{
						// The scheme is read but not used in this branch; the gradient depends
						// only on the orientation.
						Office2007ColorScheme color = Office2007ColorTable.ColorSchemeResolved;
						if (orientation == Orientation.Horizontal)
						{
							appearance.BackGradientStyle = GradientStyle.GlassTop20;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
						else if (orientation == Orientation.Vertical)
						{
							appearance.BackGradientStyle = GradientStyle.GlassLeft20;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && (requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
					}
				}
					break;
				// Vista supplies only a track back colour. Gradient and alpha are left to the
				// later sources.
				case ScrollBarViewStyle.WindowsVista:
				{
					if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) > 0)
					{
						appearance.BackColor = WindowsVistaColorTable.Colors.ScrollBarTrackBackColor;

						requestedProps &= ~AppearancePropFlags.BackColor;
					}
				}
					break;
				case ScrollBarViewStyle.ScenicRibbon:
				{
					if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) > 0)
					{
						appearance.BackColor = ScenicRibbonColorTable.Colors.ScrollBarTrackBackColor;

						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && (requestedProps & AppearancePropFlags.BackGradientStyle) > 0)
					{
						appearance.BackGradientStyle = GradientStyle.None;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && (requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
					}
				}
					break;
				case ScrollBarViewStyle.Office2010:
				{
					if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) > 0)
					{
						appearance.BackColor = Office2010ColorTable.Colors.ScrollBarTrackBackColor;

						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && (requestedProps & AppearancePropFlags.BackGradientStyle) > 0)
					{
						appearance.BackGradientStyle = GradientStyle.None;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && (requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
					}
				}
					break;
                case ScrollBarViewStyle.Office2013:
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) > 0)
                    {
                        appearance.BackColor = Office2013ColorTable.Colors.ScrollBarTrackBackColor;

                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && (requestedProps & AppearancePropFlags.BackGradientStyle) > 0)
                    {
                        appearance.BackGradientStyle = GradientStyle.None;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && (requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
                    {
                        appearance.ThemedElementAlpha = Alpha.Transparent;
                        requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
                    }
                    break;
                default:
					break;
			}
		}

		internal static void ResolveScrollButtonViewStyle(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Orientation orientation, ScrollBarViewStyle viewStyle)
		{
			switch(viewStyle)
			{
				case ScrollBarViewStyle.Office2007:
				{
					if (!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor) && (requestedProps & AppearancePropFlags.ForeColor) > 0)
					{
						appearance.ForeColor = Office2007ColorTable.Colors.ScrollBarButtonForeColor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}

					if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) > 0)
					{
						// For Office2007, only vertical buttons take the track colours. Horizontal
						// buttons leave BackColor requested, so it falls through to the scroll bar
						// appearance.
						if (orientation == Orientation.Vertical)
						{
							appearance.BackColor = Office2007ColorTable.Colors.ScrollBarTrackVerticalBackColor;
							requestedProps &= ~AppearancePropFlags.BackColor;
						}
					}

					if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2) && (requestedProps & AppearancePropFlags.BackColor2) > 0)
					{
						if (orientation == Orientation.Vertical)
						{
							appearance.BackColor2 = Office2007ColorTable.Colors.ScrollBarTrackVerticalBackColor2;
							requestedProps &= ~AppearancePropFlags.BackColor2;
						}
					}

					if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled) && (requestedProps & AppearancePropFlags.BackColorDisabled) > 0)
					{
						// Only horizontal Office2007 buttons get a disabled back colour, taken
						// from the horizontal track colour.
						if (orientation == Orientation.Horizontal)
						{
							appearance.BackColorDisabled = Office2007ColorTable.Colors.ScrollBarTrackHorizontalBackColor;
							requestedProps &= ~AppearancePropFlags.BackColorDisabled;
						}
					}

					if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle) && (requestedProps & AppearancePropFlags.BackGradientStyle) > 0)
					{
						Office2007ColorScheme color = Office2007ColorTable.ColorSchemeResolved;
						if (orientation == Orientation.Horizontal)
						{
							switch (color)
							{
								case Office2007ColorScheme.Black:
								case Office2007ColorScheme.Silver:
									appearance.BackGradientStyle = GradientStyle.GlassBottom20;
									break;
								case Office2007ColorScheme.Blue:
									appearance.BackGradientStyle = GradientStyle.None;
									break;
							}
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
						else if (orientation == Orientation.Vertical)
						{
							switch (color)
							{
								case Office2007ColorScheme.Black:
									appearance.BackGradientStyle = GradientStyle.Horizontal;
									break;
								case Office2007ColorScheme.Blue:
									appearance.BackGradientStyle = GradientStyle.GlassLeft20;
									break;
								case Office2007ColorScheme.Silver:
									appearance.BackGradientStyle = GradientStyle.None;
									break;
							}
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && (requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
					}
				}
					break;
				case ScrollBarViewStyle.Outlook2007:
				{
					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) && (requestedProps & AppearancePropFlags.ForeColor) > 0)
					{
						appearance.ForeColor = Office2007ColorTable.Colors.OutlookScrollbarButtonForeColor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) > 0)
					{
						appearance.BackColor = Office2007ColorTable.Colors.OutlookScrollbarTrackGradientDark;

						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && (requestedProps & AppearancePropFlags.BackColor2) > 0)
					{
						appearance.BackColor2 = Office2007ColorTable.Colors.OutlookScrollbarTrackGradientLight;

						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && (requestedProps & AppearancePropFlags.BackGradientStyle) > 0)
					{
						Office2007ColorScheme color = Office2007ColorTable.ColorSchemeResolved;
						if (orientation == Orientation.Horizontal)
						{
							appearance.BackGradientStyle = GradientStyle.GlassTop20;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
						else if (orientation == Orientation.Vertical)
						{
							appearance.BackGradientStyle = GradientStyle.GlassLeft20;
							requestedProps &= ~AppearancePropFlags.BackGradientStyle;
						}
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && (requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
					}
				}
					break;
				case ScrollBarViewStyle.ScenicRibbon:
				{
					if (!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor) && (requestedProps & AppearancePropFlags.ForeColor) > 0)
					{
						appearance.ForeColor = ScenicRibbonColorTable.Colors.ScrollbarButtonForeColor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}

					if (!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled) && (requestedProps & AppearancePropFlags.ForeColorDisabled) > 0)
					{
						appearance.ForeColorDisabled = ScenicRibbonColorTable.Colors.ScrollbarButtonForeColorDisabled;
						requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
					}

					if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) > 0)
					{
						appearance.BackColor = ScenicRibbonColorTable.Colors.ScrollBarTrackBackColor;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && (requestedProps & AppearancePropFlags.BackGradientStyle) > 0)
					{
						appearance.BackGradientStyle = GradientStyle.None;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && (requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
					}
				}
					break;
				case ScrollBarViewStyle.Office2010:
				{
					if (!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor) && (requestedProps & AppearancePropFlags.ForeColor) > 0)
					{
						appearance.ForeColor = Office2010ColorTable.Colors.ScrollbarButtonForeColor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}

					if (!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled) && (requestedProps & AppearancePropFlags.ForeColorDisabled) > 0)
					{
						appearance.ForeColorDisabled = Office2010ColorTable.Colors.ScrollbarButtonForeColorDisabled;
						requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
					}

					if (!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) > 0)
					{
						appearance.BackColor = Office2010ColorTable.Colors.ScrollBarTrackBackColor;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && (requestedProps & AppearancePropFlags.BackGradientStyle) > 0)
					{
						appearance.BackGradientStyle = GradientStyle.None;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && (requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
					{
						appearance.ThemedElementAlpha = Alpha.Transparent;
						requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
					}
				}
					break;
                case ScrollBarViewStyle.Office2013:
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) && (requestedProps & AppearancePropFlags.ForeColor) > 0)
                    {
                        appearance.ForeColor = Office2013ColorTable.Colors.ScrollbarButtonForeColor;
                        requestedProps &= ~AppearancePropFlags.ForeColor;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled) && (requestedProps & AppearancePropFlags.ForeColorDisabled) > 0)
                    {
                        appearance.ForeColorDisabled = Office2013ColorTable.Colors.ScrollbarButtonForeColorDisabled;
                        requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && (requestedProps & AppearancePropFlags.BackColor) > 0)
                    {
                        // The Office2013 button background reuses the light thumb gradient colour
                        // rather than a track colour.
                        appearance.BackColor = Office2013ColorTable.Colors.ScrollbarThumbGradientLight;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && (requestedProps & AppearancePropFlags.BackGradientStyle) > 0)
                    {
                        appearance.BackGradientStyle = GradientStyle.None;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) && (requestedProps & AppearancePropFlags.BorderColor) > 0)
                    {
                        appearance.BorderColor = Office2013ColorTable.Colors.ScrollbarThumbBorderColor;
                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }

                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ThemedElementAlpha) && (requestedProps & AppearancePropFlags.ThemedElementAlpha) > 0)
                    {
                        appearance.ThemedElementAlpha = Alpha.Transparent;
                        requestedProps &= ~AppearancePropFlags.ThemedElementAlpha;
                    }
                    break;
                default:
					break;
			}
		}

		/// <summary>
		/// ResolveTrackAppearance - Obsolete, see overload with orientation
		/// </summary>
		/// <param name="appearance">struct to resolve into</param>
		/// <param name="requestedProps">properties to resolve</param>		
		/// <seealso cref="ResolveScrollTrackAppearance(ref appearance,ref Infragistics.Win.AppearancePropFlags, Orientation orientation )"/>
		[Obsolete("This method has been deprecated. An additional overload that accepts an UltraScrollbar 'Orientation' should be used instead.", false)]
		public void ResolveScrollTrackAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The legacy overload always resolves as a vertical track.
			this.ResolveScrollTrackAppearance(ref appearance, ref requestedProps, Orientation.Vertical);
		}

		/// <summary>
		/// Resolves the appearance of the scroll bar track in the scroll bar based on the returned properties from the callback and the properties set for the appearance. 
		/// </summary>
		/// <param name="appearance">The AppearanceData in which to resolve into.</param>
		/// <param name="requestedProps">The requested flags indicating the properties that need to be resolved.</param>
		/// <param name="orientation">'Orientation' of the scroll bar.</param>
		/// <seealso cref="ResolveAppearanceCallback"/>
		/// <seealso cref="AppearanceData"/>
		/// <seealso cref="AppearancePropFlags"/>
		public void ResolveScrollTrackAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Orientation orientation )
		{
			this.ResolveScrollTrackAppearance( ref appearance, ref requestedProps, orientation, 
				null, null, new Infragistics.Win.AppStyling.ResolutionOrderInfo( Infragistics.Win.AppStyling.ResolutionOrder.ControlOnly ), this.viewStyle );
		}

		internal void ResolveScrollTrackAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, 
			Orientation orientation, Infragistics.Win.AppStyling.UIRole trackRole, Infragistics.Win.AppStyling.UIRole scrollBarRole,
			Infragistics.Win.AppStyling.ResolutionOrderInfo order, ScrollBarViewStyle viewStyle )
		{
			// Tracks only. When the track callback answers, the default track colour and the
			// scroll bar defaults are both skipped.
			bool wasCallBackUsed = false;

			// Process the role before the control-local info.
			// 
			if ( null != trackRole && order.UseStyleBefore )
				trackRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			if (order.UseControlInfo)
			{
				if (this.TrackAppearanceCallback != null)
				{
					this.TrackAppearanceCallback( ref appearance, ref requestedProps );
					wasCallBackUsed = true;
				}
				else
				{
					// Process the specific overloads first so the non specific overloads take
					// higher precedence.
					//
					if ( this.HasTrackAppearanceHorizontal && Orientation.Horizontal == orientation )
						this.TrackAppearanceHorizontal.MergeData(ref appearance, ref requestedProps);
					else if ( this.HasTrackAppearanceVertical && Orientation.Vertical == orientation )
						this.TrackAppearanceVertical.MergeData(ref appearance, ref requestedProps);

					if (this.HasTrackAppearance)
						this.TrackAppearance.MergeData(ref appearance, ref requestedProps);
				}
			}

			// Process the role after the control-local info.
			// 
			if ( null != trackRole && order.UseStyleAfter )
				trackRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			string roleName = Utilities.ToRoleName( ScrollBarItem.Track, orientation );
			this.ResolveAppearanceUltimateDefaults( ref appearance, ref requestedProps, orientation, roleName, 
				Win.AppStyling.RoleState.Normal );

			ResolveScrollTrackViewStyle( ref appearance, ref requestedProps, orientation, viewStyle );

			// The default track colour is derived only when no callback ran and BackColor is still
			// requested after the roles, the local settings and the view style.
			if ( ! wasCallBackUsed && Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BackColor ) )
				this.ResolveDefaultTrackBackColor( ref appearance, ref requestedProps, orientation, scrollBarRole, order );

			// Anything still unresolved on the track is taken from the scroll bar appearance,
			// without the scroll bar defaults.
			this.ResolveAppearance( ref appearance, ref requestedProps, orientation, scrollBarRole, 
				order, wasCallBackUsed, viewStyle, false );
		}

		
		/// <summary>
		/// ResolveAppearance - Obsolete see overload with orientation paramater 
		/// </summary>
		/// <param name="appearance"> - The AppearanceData object that will hold the values resolved</param>
		/// <param name="requestedProps"> - The AppearancePropFlags for any unresolved values</param>
		/// <seealso cref="ResolveAppearance(ref appearance, ref requestedProps, Orientation orientation)"/>
		[Obsolete("This method has been deprecated. An additional overload that accepts an UltraScrollbar 'Orientation' should be used instead.", false)]
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The legacy overload always resolves as a vertical scroll bar.
			this.ResolveAppearance(ref appearance, ref requestedProps, System.Windows.Forms.Orientation.Vertical);
		}

		/// <summary>
		/// Resolves the appearance of the scroll bar in the scroll bar based on the returned properties from the callback and the properties set for the appearance. 
		/// </summary>
		/// <param name="appearance">The AppearanceData in which to resolve into.</param>
		/// <param name="requestedProps">The requested flags indicating the properties that need to be resolved.</param>
		/// <param name="orientation">'Orientation' of the scroll bar.</param>
		/// <seealso cref="ResolveAppearanceCallback"/>
		/// <seealso cref="AppearanceData"/>
		/// <seealso cref="AppearancePropFlags"/>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Orientation orientation )
		{
			this.ResolveAppearance( ref appearance, ref requestedProps, orientation, null,
				new Infragistics.Win.AppStyling.ResolutionOrderInfo( Infragistics.Win.AppStyling.ResolutionOrder.ControlOnly ), false, this.ViewStyle, true );
		}

		internal void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, 
			System.Windows.Forms.Orientation orientation, 
			Infragistics.Win.AppStyling.UIRole scrollBarRole, Infragistics.Win.AppStyling.ResolutionOrderInfo order, 
			bool wasCallBackUsed, ScrollBarViewStyle viewStyle, bool shouldResolveDefaults )
		{
			// Process the role before the control-local info.
			// 
			if ( null != scrollBarRole && order.UseStyleBefore )
				scrollBarRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			if (order.UseControlInfo && ! wasCallBackUsed)
			{
				// The scroll bar callback replaces the local Appearance, AppearanceHorizontal and
				// AppearanceVertical objects entirely. When a callback is set, none of them are
				// merged.
				if (this.AppearanceCallback != null)
				{
					this.AppearanceCallback( ref appearance, ref requestedProps );
				}
				else
				{
					// Process the specific overloads first so the non specific overloads take
					// higher precedence.
					//
					if ( this.HasAppearanceHorizontal && Orientation.Horizontal == orientation )
						this.AppearanceHorizontal.MergeData(ref appearance, ref requestedProps);
					else if ( this.HasAppearanceVertical && Orientation.Vertical == orientation )
						this.AppearanceVertical.MergeData(ref appearance, ref requestedProps);

					if (this.HasAppearance)
						this.Appearance.MergeData(ref appearance, ref requestedProps);
				}
			}

			// Process the role after the control-local info.
			// 
			if ( null != scrollBarRole && order.UseStyleAfter )
				scrollBarRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			// After a part-specific callback has run, the scroll bar level adds nothing more. It
			// also does not apply defaults, so the callback's caller owns every property still
			// requested.
			if ( wasCallBackUsed )
				return;

			//
			// Set the ultimate default values. Note this is done after the appearance callback has been
			// invoked on purpose. That way the values set by ultimate defaults take precedence.
			if ( shouldResolveDefaults )
			{
				string roleName = Utilities.ToRoleName( ScrollBarItem.ScrollBar, orientation );
				this.ResolveAppearanceUltimateDefaults( ref appearance, ref requestedProps, orientation, roleName, 
					Win.AppStyling.RoleState.Normal );

				// And then the default border color if none are set.
				if ( appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && 
					! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) &&
					( requestedProps & AppearancePropFlags.BorderColor3DBase ) > 0 )
				{
					appearance.BorderColor3DBase = appearance.BackColor;
					// BorderColor3DBase is copied from the back colour only when BackColor was
					// already set by an earlier source. That is why this runs before the BackColor
					// default below; running it after would copy the system control colour
					// instead.
					requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
				}

				// If the back color has not been fully resolved
				// then set it to the default.
				//
				if ( ( requestedProps & AppearancePropFlags.BackColor ) > 0 && 
					! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					// This is the final fallback for the whole bar. It is reached only when no
					// role, appearance or view style gave a back colour.
					appearance.BackColor = SystemColors.Control;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				// If the fore color has not been fully resolved then
				// set it to the default.
				//
				if ( ( requestedProps & AppearancePropFlags.ForeColor ) > 0 && 
					! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
				{
					appearance.ForeColor = SystemColors.ControlText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}

				// If the border color has not been fully resolved then
				// set it to the default.
				//
				if ( ( requestedProps & AppearancePropFlags.BorderColor ) > 0 && 
					! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
				{
					// The border colour default depends on the view style. For Default and any
					// other style without a branch here, the BorderColor flag stays requested.
					if ( viewStyle == ScrollBarViewStyle.Office2007)
					{
						appearance.BorderColor = Office2007ColorTable.Colors.ScrollBarBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}else if ( viewStyle == ScrollBarViewStyle.Outlook2007)
					{
						appearance.BorderColor = Office2007ColorTable.Colors.OutlookScrollbarBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
					else if (viewStyle == ScrollBarViewStyle.WindowsVista)
					{
						appearance.BorderColor = WindowsVistaColorTable.Colors.ScrollbarBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
					else if (viewStyle == ScrollBarViewStyle.ScenicRibbon)
					{
						appearance.BorderColor = ScenicRibbonColorTable.Colors.ScrollbarBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
					else if (viewStyle == ScrollBarViewStyle.Office2010)
					{
						appearance.BorderColor = Office2010ColorTable.Colors.ScrollbarBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
                    else if (viewStyle == ScrollBarViewStyle.Office2013)
                    {
                        appearance.BorderColor = Office2013ColorTable.Colors.ScrollbarBorderColor;
                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }
				}
			}
		}

		private void ResolveDefaultTrackBackColor( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps, Orientation orientation, 
			Infragistics.Win.AppStyling.UIRole scrollBarRole, Infragistics.Win.AppStyling.ResolutionOrderInfo order )
		{
			// Empty means no source gave a back colour. It selects the system colour branches
			// further down.
			Color backColorRef = Color.Empty;

			bool scrollBarRoleUsed = false;
			// A role that is consulted before local settings and has a BackColor wins outright.
			// Local appearances are then not examined.
			if ( order.UseStyleBefore && null != scrollBarRole && 
				scrollBarRole.HasAppearancePropertyBeenSet( Infragistics.Win.AppStyling.RoleState.Normal, AppearancePropFlags.BackColor ) )
			{
				scrollBarRoleUsed = true;
			}
			else if ( order.UseControlInfo )
			{
				// The orientation-specific appearance is checked first, and the general Appearance
				// only if it has no back colour.
				if ( Orientation.Horizontal == orientation && this.HasAppearanceHorizontal && 
					this.AppearanceHorizontal.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					backColorRef = this.AppearanceHorizontal.BackColor;
				}
				else if ( Orientation.Vertical == orientation && this.HasAppearanceVertical && 
					this.AppearanceVertical.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					backColorRef = this.AppearanceVertical.BackColor;
				}
				else if ( this.HasAppearance && this.Appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					backColorRef = this.Appearance.BackColor;
				}
			}

			// Use the role after the control-local info when nothing was found there.
			// 
			if ( ! scrollBarRoleUsed && order.UseStyleAfter && backColorRef.IsEmpty &&
				null != scrollBarRole && scrollBarRole.HasAppearancePropertyBeenSet( Infragistics.Win.AppStyling.RoleState.Normal, AppearancePropFlags.BackColor ) )
			{
				scrollBarRoleUsed = true;
			}

			if ( scrollBarRoleUsed )
			{
				// The role is resolved into a fresh AppearanceData asking only for BackColor. This
				// reads the role's colour without touching the caller's appearance or flags.
				AppearanceData clone = new AppearanceData();
				AppearancePropFlags requestedCloneProps = AppearancePropFlags.BackColor;

				scrollBarRole.ResolveAppearance( ref clone, ref requestedCloneProps, Infragistics.Win.AppStyling.RoleState.Normal );
						
				backColorRef = clone.BackColor;
			}
			
			if (!backColorRef.IsEmpty)
			{
				// A bar on the standard control colour gets the system scroll bar colour. Any
				// other bar colour is lightened, so the track stays lighter than the bar.
				if (backColorRef == SystemColors.Control)
					appearance.BackColor = SystemColors.ScrollBar;
				else
					appearance.BackColor = DrawUtility.LightLight(backColorRef);
			}
			else if (!XPThemes.IsThemeActive)
			{
				appearance.BackColor = SystemColors.ControlLightLight;

				if ((requestedProps & AppearancePropFlags.BackColor2) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
				{
					appearance.BackColor2 = SystemColors.Control;
					requestedProps &= ~AppearancePropFlags.BackColor2;
				}

				if ((requestedProps & AppearancePropFlags.BackHatchStyle) > 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackHatchStyle))
				{
					appearance.BackHatchStyle = BackHatchStyle.Percent50;
					requestedProps &= ~AppearancePropFlags.BackHatchStyle;
				}
			}
			else
			{
				// With themes active, a plain lighter control colour is used and no hatch is
				// added.
				appearance.BackColor = SystemColors.ControlLight;
			}

			// remove the requested property
			//
			requestedProps &= ~AppearancePropFlags.BackColor;
		}

		internal void ResolveScrollTrackSectionAppearance( 
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			Orientation orientation, Infragistics.Win.AppStyling.UIRole trackRole, 
			Infragistics.Win.AppStyling.UIRole scrollBarRole,
			Infragistics.Win.AppStyling.ResolutionOrderInfo order, UIElementButtonState state,
			ScrollBarItem item )
		{
			bool backColorResolved = false;

			// Both the mouse-down and the mouse-over bits must be present. Mouse-down alone, or
			// hover alone, leaves the section drawn as an ordinary transparent track.
			bool requested = (state & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver;

			// Process the role before the control-local info.
			// 
			if ( null != trackRole && order.UseStyleBefore )
				trackRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			if ( order.UseControlInfo && requested &&
				Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.BackColor ) )
			{
				// A separate flag set that asks for BackColor alone is used, so the local
				// appearances cannot fill any other property of a pressed section.
				AppearancePropFlags clonedProps = AppearancePropFlags.BackColor;

				if (this.TrackAppearanceCallback != null)
				{
					this.TrackAppearanceCallback( ref appearance, ref clonedProps );
				}
				else
				{
					// Process the specific overloads first so the non specific overloads take
					// higher precedence.
					//
					if ( this.HasTrackAppearanceHorizontal && Orientation.Horizontal == orientation )
						this.TrackAppearanceHorizontal.MergeData(ref appearance, ref clonedProps);
					else if ( this.HasTrackAppearanceVertical && Orientation.Vertical == orientation )
						this.TrackAppearanceVertical.MergeData(ref appearance, ref clonedProps);

					if (this.HasTrackAppearance)
						this.TrackAppearance.MergeData(ref appearance, ref clonedProps);
				}

				// Zero means the callback or the merged appearances supplied BackColor, which was
				// the only property asked for in clonedProps. Only then is the section's colour
				// treated as already resolved.
				if ( 0 == clonedProps )
				{
					// XOR clears BackColor here. ShouldSetAppearanceProperty returned true above,
					// so the bit is known to be set and XOR acts as a removal.
					requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
					backColorResolved = true;
				}
			}

			// Process the role after the control-local info.
			// 
			if ( null != trackRole && order.UseStyleAfter )
				trackRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			string roleName = Utilities.ToRoleName( item, orientation );
			this.ResolveAppearanceUltimateDefaults( ref appearance, ref requestedProps, orientation, roleName, 
				Win.AppStyling.RoleState.Normal );

			// This is evaluated after the roles and the ultimate defaults. It is true only if none
			// of them supplied a BackColor.
			bool trackBackColorRequested = Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.BackColor );
			// A pressed section with no colour from any source falls back to the default track
			// colour, which the inversion below then darkens or lightens.
			if ( requested && trackBackColorRequested )
			{
				this.ResolveDefaultTrackBackColor( ref appearance, ref requestedProps, orientation, scrollBarRole, order );
				backColorResolved = true;
				// This is cleared so the transparent-alpha step below is skipped for a pressed
				// section that now has a colour.
				trackBackColorRequested = false;
			}

			if ( backColorResolved )
			{
				bool backColor2Requested = Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.BackColor2 );

				if ( ! appearance.BackColor.IsEmpty )
				{
					Color orig = appearance.BackColor;
					// Each channel is inverted as 255 minus the value. Math.Abs only guards the
					// sign, because a channel is always between 0 and 255. For example, (200, 100,
					// 0) becomes (55, 155, 255). Alpha is not carried over, so the result is
					// always opaque.
					int r1 = Math.Abs( orig.R - 255 );
					int g1 = Math.Abs( orig.G - 255 );
					int b1 = Math.Abs( orig.B - 255 );

					appearance.BackColor = Color.FromArgb( r1, g1, b1 );

					if ( backColor2Requested )
					{
						// ToArgb is compared instead of the colours themselves. Color equality
						// also compares the known-colour identity, so a system colour and an equal
						// FromArgb value would not match with ==.
						if ( orig.ToArgb() == SystemColors.Control.ToArgb() )
						{
							// A track whose base was the control colour gets a second colour taken
							// from the inverted ControlLightLight. The two colours then differ,
							// and the hatch below is applied.
							r1 = Math.Abs( SystemColors.ControlLightLight.R - 255 );
							g1 = Math.Abs( SystemColors.ControlLightLight.G - 255 );
							b1 = Math.Abs( SystemColors.ControlLightLight.B - 255 );
							appearance.BackColor2 = Color.FromArgb( r1, g1, b1 );
						}
						else
							appearance.BackColor2 = appearance.BackColor;

						requestedProps &= ~AppearancePropFlags.BackColor2;

						// When the two colors differ, also set the hatch style.
						//
						if ( appearance.BackColor != appearance.BackColor2 && Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.BackHatchStyle ) )
							appearance.BackHatchStyle = BackHatchStyle.Percent50;
					}
				}
			}

			// A section that is not pressed and has no back colour gets a transparent back-colour
			// alpha, so the track behind it shows through.
			if ( trackBackColorRequested && Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.BackColorAlpha ) )
			{
				appearance.BackColorAlpha = Alpha.Transparent;
				// XOR removes the flag. The condition above guarantees the bit was set.
				requestedProps = requestedProps ^ AppearancePropFlags.BackColorAlpha;
			}
		}

		/// <summary>
		/// Returns a copy of this ScrollBarLook instance
		/// </summary>
		/// <returns>A copy of this appearance object.</returns>
		public ScrollBarLook Clone()
		{
			// create a copy
			ScrollBarLook copy = new ScrollBarLook(this.appearances);

			// Appearances are cloned, not shared, so later edits to the copy do not affect this
			// look. The copy uses the same appearances collection.
			if (this.HasAppearance)
				copy.Appearance = (AppearanceBase)this.Appearance.Clone();

			if (this.HasAppearanceHorizontal)
				copy.AppearanceHorizontal = (AppearanceBase)this.AppearanceHorizontal.Clone();

			if (this.HasAppearanceVertical)
				copy.AppearanceVertical = (AppearanceBase)this.AppearanceVertical.Clone();

			if (this.HasButtonAppearance)
				copy.ButtonAppearance = (AppearanceBase)this.ButtonAppearance.Clone();

			if (this.HasButtonAppearanceHorizontal)
				copy.ButtonAppearanceHorizontal = (AppearanceBase)this.ButtonAppearanceHorizontal.Clone();

			if (this.HasButtonAppearanceVertical)
				copy.ButtonAppearanceVertical = (AppearanceBase)this.ButtonAppearanceVertical.Clone();

			if (this.HasThumbAppearance)
				copy.ThumbAppearance = (AppearanceBase)this.ThumbAppearance.Clone();

			if (this.HasThumbAppearanceHorizontal)
				copy.ThumbAppearanceHorizontal = (AppearanceBase)this.ThumbAppearanceHorizontal.Clone();

			if (this.HasThumbAppearanceVertical)
				copy.ThumbAppearanceVertical = (AppearanceBase)this.ThumbAppearanceVertical.Clone();

			if (this.HasTrackAppearance)
				copy.TrackAppearance = (AppearanceBase)this.TrackAppearance.Clone();

			if (this.HasTrackAppearanceHorizontal)
				copy.TrackAppearanceHorizontal = (AppearanceBase)this.TrackAppearanceHorizontal.Clone();

			if (this.HasTrackAppearanceVertical)
				copy.TrackAppearanceVertical = (AppearanceBase)this.TrackAppearanceVertical.Clone();

			
			// The view style and min-max flag are written to fields directly, so no notification
			// is raised on the copy. The arrow style goes through its setter.
			copy.showMinMaxButtons = this.showMinMaxButtons;
			copy.ScrollBarArrowStyle = this.scrollBarArrowStyle;
			copy.viewStyle = this.viewStyle;

			return copy;
		}
		#endregion // Methods
		#region ISupportPreset Members

		string[] ISupportPresets.GetPresetProperties(PresetType presetType)
		{
			List<string> list = new List<string>();

			// The test passes when the Appearance bit is among the requested preset types, even if
			// other bits are also present.
			if ( PresetType.Appearance == ( PresetType.Appearance & presetType ) )
			{
				list.Add( "Appearance" );
				list.Add( "AppearanceHorizontal" );
				list.Add( "AppearanceVertical" );
				list.Add( "ButtonAppearance" );
				list.Add( "ButtonAppearanceHorizontal" );
				list.Add( "ButtonAppearanceVertical" );
				list.Add( "ThumbAppearance" );
				list.Add( "ThumbAppearanceHorizontal" );
				list.Add( "ThumbAppearanceVertical" );
				list.Add( "TrackAppearance" );
				list.Add( "TrackAppearanceHorizontal" );
				list.Add( "TrackAppearanceVertical" );
				// The obsolete name is listed rather than ShowMinMaxButtons, so presets address
				// the flag through its legacy boolean form.
				list.Add( "MinMaxButtonsVisible" );
				list.Add( "ScrollBarArrowStyle" );
			}

			// An empty array is returned when the preset type does not include Appearance.
			return (string[])list.ToArray();
		}

		string ISupportPresets.GetPresetTargetTypeName()
		{
			// This is the type name under which presets for this object are matched.
			return "ScrollBarLook";
		}
		#endregion

		#region Resolved Properties

		/// <summary>
		/// Returns the resolved value of the ScrollBarArrowStyle property. 
		/// If ScrollBarArrowStyle property is set to ScrollBarArrowStyle.Default, the ScrollBarArrowStyle 
		/// of parent object is returned. If the ScrollBarLook object is not associated with
		/// any parent appearance object, ScrollBarArrowStyle.Single is returned.
		/// </summary>
		/// <param name="owningControl">The control for which to resolve the value.</param>
		/// <returns></returns>
		public ScrollBarArrowStyle GetScrollBarArrowStyleResolved( IUltraControl owningControl )
		{
			// This throws when no control is given, because the control's component role is needed
			// to resolve the style.
			if ( owningControl == null )
				throw new System.ArgumentNullException();

			return GetScrollBarArrowStyleResolved( this, owningControl.ComponentRole );
		}

		internal static ScrollBarArrowStyle GetScrollBarArrowStyleResolved( ScrollBarLook look,
			Infragistics.Win.AppStyling.ComponentRole componentRole )
		{
			// The role property is looked up under the "ScrollBar" role name. A null role gives a
			// null value, which leaves the look's value to decide.
			object roleProp = componentRole == null ? null : componentRole.GetProperty( "ScrollBar", "ScrollBarArrowStyle" );
			object lookProp = look == null ? null : (object)look.ScrollBarArrowStyle;
			// Without a component role, only the control's own setting counts.
			Infragistics.Win.AppStyling.ResolutionOrder resolutionOrder = componentRole != null ? componentRole.ResolutionOrder : Infragistics.Win.AppStyling.ResolutionOrder.ControlOnly;

			return (ScrollBarArrowStyle)Infragistics.Win.AppStyling.StyleUtilities.CalculateResolvedValue( 
				resolutionOrder, roleProp, lookProp,
				ScrollBarArrowStyle.Default,
				ScrollBarArrowStyle.OneAtEachEnd );
		}

		/// <summary>
		/// Gets the resolved value of the ShowMinMaxButtons property.
		/// </summary>
		/// <param name="owningControl">The control for which to resolve the value.</param>
		/// <returns></returns>
		public bool GetShowMinMaxButtonsResolved( IUltraControl owningControl )
		{
			if ( owningControl == null )
				throw new System.ArgumentNullException();

			return GetShowMinMaxButtonsResolved( this, owningControl.ComponentRole );
		}

		internal static bool GetShowMinMaxButtonsResolved( ScrollBarLook look,
			Infragistics.Win.AppStyling.ComponentRole componentRole )
		{
			object roleProp = componentRole == null ? null : componentRole.GetProperty( "ScrollBar", "ShowMinMaxButtons" );
			object lookProp = look == null ? null : (object)look.ShowMinMaxButtons;
			Infragistics.Win.AppStyling.ResolutionOrder resolutionOrder = componentRole != null ? componentRole.ResolutionOrder : Infragistics.Win.AppStyling.ResolutionOrder.ControlOnly;

			// Only an explicit True counts. Default, whether it comes from the look, the role or
			// the fallback, resolves to false.
			return DefaultableBoolean.True == (DefaultableBoolean)Infragistics.Win.AppStyling.StyleUtilities.CalculateResolvedValue( 
				resolutionOrder, roleProp, lookProp,
				DefaultableBoolean.Default,
				DefaultableBoolean.Default );
		}

		/// <summary>
		/// Gets the resolved value of the MinimumThumbWidth property.
		/// </summary>
		/// <param name="owningControl">The control for which to resolve the value.</param>
		/// <returns></returns>
		public int GetMinimumThumbWidthResolved( IUltraControl owningControl )
		{
			if ( owningControl == null )
				throw new System.ArgumentNullException( );

			return GetMinThumbWidthResolved( this, owningControl.ComponentRole );
		}

		internal static int GetMinThumbWidthResolved( ScrollBarLook look, 
			Infragistics.Win.AppStyling.ComponentRole componentRole )
		{
			object roleProp = componentRole == null ? null : componentRole.GetProperty( "ScrollBar", "MinimumThumbWidth" );
			object lookProp = look == null ? null : (object)look.MinimumThumbWidth;
			Infragistics.Win.AppStyling.ResolutionOrder resolutionOrder = componentRole != null ? componentRole.ResolutionOrder : Infragistics.Win.AppStyling.ResolutionOrder.ControlOnly;

			return (int)Infragistics.Win.AppStyling.StyleUtilities.CalculateResolvedValue( 
				resolutionOrder, roleProp, lookProp,
				DefaultMinScrollThumbExtent,
				8 );
		}

		/// <summary>
		/// Gets the resolved value of the MinimumThumbHeight property.
		/// </summary>
		/// <param name="owningControl">The control for which to resolve the value.</param>
		/// <returns></returns>
		public int GetMinimumThumbHeightResolved( IUltraControl owningControl )
		{
			if ( owningControl == null )
				throw new System.ArgumentNullException( );

			return GetMinThumbHeightResolved( this, owningControl.ComponentRole );
		}

		internal static int GetMinThumbHeightResolved( ScrollBarLook look,
			Infragistics.Win.AppStyling.ComponentRole componentRole )
		{
			object roleProp = componentRole == null ? null : componentRole.GetProperty( "ScrollBar", "MinimumThumbHeight" );
			object lookProp = look == null ? null : (object)look.MinimumThumbHeight;
			Infragistics.Win.AppStyling.ResolutionOrder resolutionOrder = componentRole != null ? componentRole.ResolutionOrder : Infragistics.Win.AppStyling.ResolutionOrder.ControlOnly;

			return (int)Infragistics.Win.AppStyling.StyleUtilities.CalculateResolvedValue( 
				resolutionOrder, roleProp, lookProp,
				DefaultMinScrollThumbExtent,
				8 );
		}


		#region HorizontalScrollBarArrowWidth

		/// <summary>
		/// Gets the resolved value of the HorizontalScrollBarArrowWidth property.
		/// </summary>
		/// <param name="owningControl">The control for which to resolve the value.</param>
		/// <returns></returns>
		public int GetHorizontalScrollBarArrowWidthResolved(IUltraControl owningControl)
		{
			if (owningControl == null)
			{
				throw new System.ArgumentNullException();
			}


			return GetHorizontalScrollBarArrowWidthResolved(this, owningControl.ComponentRole);
		}

		internal static int GetHorizontalScrollBarArrowWidthResolved(ScrollBarLook scrollBarLook, Infragistics.Win.AppStyling.ComponentRole componentRole)
		{
			object roleProp = componentRole == null ? null : componentRole.GetProperty("ScrollBar", "HorizontalScrollBarArrowWidth");
			// Unlike the height and width, the raw value is passed here. A look left at 0
			// therefore reaches the calculation as 0 and relies on the default-value argument to
			// be recognised as unset.
			object lookProp = scrollBarLook == null ? null : (object)scrollBarLook.HorizontalScrollBarArrowWidth;
			Infragistics.Win.AppStyling.ResolutionOrder resolutionOrder = componentRole != null ? componentRole.ResolutionOrder : Infragistics.Win.AppStyling.ResolutionOrder.ControlOnly;

			// If neither the role nor the look gives a width, the arrow width falls back to the
			// resolved vertical scroll bar width. That keeps horizontal arrows square with the
			// vertical bar's thickness.
			return (int)Infragistics.Win.AppStyling.StyleUtilities.CalculateResolvedValue(
				resolutionOrder, roleProp, lookProp,
				0,
				GetVerticalScrollBarWidthResolved(scrollBarLook, componentRole));
		}
		#endregion //HorizontalScrollBarArrowWidth


		#region HorizontalScrollBarHeight

		/// <summary>
		/// Gets the resolved value of the HorizontalScrollBarHeight property.
		/// </summary>
		/// <param name="owningControl">The control for which to resolve the value.</param>
		/// <returns></returns>
		public int GetHorizontalScrollBarHeightResolved(IUltraControl owningControl)
		{
			if (owningControl == null)
			{
				throw new System.ArgumentNullException();
			}


			return GetHorizontalScrollBarHeightResolved(this, owningControl.ComponentRole);
		}

		/// <summary>
		/// return the horizontal scroll bar height for a give scroll bar look
		/// </summary>
		/// <param name="scrollBarLook"></param>
		/// <param name="componentRole"></param>
		/// <returns></returns>
		public static int GetHorizontalScrollBarHeightResolved(ScrollBarLook scrollBarLook, Infragistics.Win.AppStyling.ComponentRole componentRole)
		{
			object roleProp = componentRole == null ? null : componentRole.GetProperty("ScrollBar", "HorizontalScrollBarHeight");
			// The Resolved property is used here, so a look left at 0 already contributes the
			// system metric rather than 0. With no look at all, the system metric is used
			// directly.
			object lookProp = scrollBarLook == null ? SystemInformation.HorizontalScrollBarHeight : (object)scrollBarLook.HorizontalScrollBarHeightResolved;
			Infragistics.Win.AppStyling.ResolutionOrder resolutionOrder = componentRole != null ? componentRole.ResolutionOrder : Infragistics.Win.AppStyling.ResolutionOrder.ControlOnly;

			return (int)Infragistics.Win.AppStyling.StyleUtilities.CalculateResolvedValue(
				resolutionOrder, roleProp, lookProp,
				DefaultHorizontalScrollBarHeight,
				SystemInformation.HorizontalScrollBarHeight);
		}
		#endregion //HorizontalScrollBarHeight



		#region VerticalScrollBarArrowHeight

		/// <summary>
		/// Gets the resolved value of the VerticalScrollBarArrowHeight property.
		/// </summary>
		/// <param name="owningControl">The control for which to resolve the value.</param>
		/// <returns></returns>
		public int GetVerticalScrollBarArrowHeightResolved(IUltraControl owningControl)
		{
			if (owningControl == null)
			{
				throw new System.ArgumentNullException();
			}

			return GetVerticalScrollBarArrowHeightResolved(this, owningControl.ComponentRole);
		}

		internal static int GetVerticalScrollBarArrowHeightResolved(ScrollBarLook scrollBarLook, Infragistics.Win.AppStyling.ComponentRole componentRole)
		{
			object roleProp = componentRole == null ? null : componentRole.GetProperty("ScrollBar", "VerticalScrollBarArrowHeight");
			object lookProp = scrollBarLook == null ? null : (object)scrollBarLook.VerticalScrollBarArrowHeight;
			Infragistics.Win.AppStyling.ResolutionOrder resolutionOrder = componentRole != null ? componentRole.ResolutionOrder : Infragistics.Win.AppStyling.ResolutionOrder.ControlOnly;

			// An unset vertical arrow height falls back to the resolved horizontal bar height.
			// This mirrors the arrow-width rule, so vertical arrows match the horizontal bar's
			// thickness.
			return (int)Infragistics.Win.AppStyling.StyleUtilities.CalculateResolvedValue(
				resolutionOrder, roleProp, lookProp,
				DefaultVerticalScrollBarArrowHeight,
				GetHorizontalScrollBarHeightResolved(scrollBarLook, componentRole));
		}
		#endregion //VerticalScrollBarArrowHeight

		#region VerticalScrollBarWidth

		/// <summary>
		/// Gets the resolved value of the VerticalScrollBarWidth property.
		/// </summary>
		/// <param name="owningControl">The control for which to resolve the value.</param>
		/// <returns></returns>
		public int GetVerticalScrollBarWidthResolved(IUltraControl owningControl)
		{
			if (owningControl == null)
			{
				throw new System.ArgumentNullException();
			}

			return GetVerticalScrollBarWidthResolved(this, owningControl.ComponentRole);
		}

		/// <summary>
		/// return the vertical scroll bark width for a scroll bar look
		/// </summary>
		/// <param name="scrollBarLook"></param>
		/// <param name="componentRole"></param>
		/// <returns></returns>
		public static int GetVerticalScrollBarWidthResolved(ScrollBarLook scrollBarLook, Infragistics.Win.AppStyling.ComponentRole componentRole)
		{
			object roleProp = componentRole == null ? null : componentRole.GetProperty("ScrollBar", "VerticalScrollBarWidth");
			// The same rule as for the horizontal height: a zero width on the look becomes the
			// system vertical scroll bar width before the role is consulted.
			object lookProp = scrollBarLook == null ? SystemInformation.VerticalScrollBarWidth : (object)scrollBarLook.VerticalScrollBarWidthResolved;
			Infragistics.Win.AppStyling.ResolutionOrder resolutionOrder = componentRole != null ? componentRole.ResolutionOrder : Infragistics.Win.AppStyling.ResolutionOrder.ControlOnly;

			return (int)Infragistics.Win.AppStyling.StyleUtilities.CalculateResolvedValue(
				resolutionOrder, roleProp, lookProp,
                DefaultVerticalScrollBarWidth,
				SystemInformation.VerticalScrollBarWidth);
		}
		#endregion //VerticalScrollBarWidth

		#endregion // Resolved Properties

		/// <summary>
		/// Returns whether the look object is configured for High Contrast rendering.
		/// </summary>
		protected internal virtual bool HighContrast
		{
			get
			{
				// This returns the system setting. Derived looks can override it to force or
				// suppress high contrast drawing.
				return SystemInformation.HighContrast;
			}
		}
	}
	#endregion // ScrollBarLook Class
}
