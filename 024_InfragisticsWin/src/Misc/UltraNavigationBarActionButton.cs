using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Security.Permissions;
using System.Runtime.Serialization;
using ConvertEventHandler = System.Windows.Forms.ConvertEventHandler;

namespace Infragistics.Win.Misc
{
    /// <summary>
	/// The <i>UltraNavigationBarActionButton</i> object. Instances of this type represent an action button.
	/// </summary>
    [Serializable]
    [TypeConverter(typeof(UltraNavigationBarActionButton.UltraNavigationBarActionButtonTypeConverter))]
	[LocalizedDescription("UltraNavigationBarActionButton_ClassDescription")]
	public class UltraNavigationBarActionButton : KeyedSubObjectBase, ISerializable, UltraWinNavigationBar.ISubObjectOwner
	{
        #region Member Variables

        // subobjects
        private UltraNavigationBarActionButtonSettings settings;

		// Added reference to parent collection object
		private NavigationBarActionButtonsCollection parentCollection;
		
		private string					toolTipText = String.Empty;
		private bool					visible = defaultVisible;

        private static readonly bool defaultVisible = true;

        #endregion // Member Variables

        #region Constructors

        /// <summary>
		/// Creates an instance of an UltraNavigationBarActionButton.
		/// </summary>
		public UltraNavigationBarActionButton() : base()
        {
        }

		/// <summary>
		/// Creates an instance of an UltraNavigationBarActionButton with the specified key.
		/// </summary>
		/// <param name="key">The key name for the new action button.</param>
		public UltraNavigationBarActionButton( string key ) : base(key)
        {
        }

        #endregion

        #region NavigationBar

		/// <summary>
		/// Returns a reference to the UltraNavigationBar that the action button belongs to.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraNavigationBar NavigationBar
		{
			get
			{
				return this.parentCollection == null ? null : this.parentCollection.NavigationBar;
			}
		}

		// Added internal property so that parent collection object can be safely accessed.
		internal NavigationBarActionButtonsCollection	ParentCollection
		{
			get{ return this.parentCollection; }
		}
		
		// Added so unbound action buttons collection can be set
		internal void	InitParentCollection(NavigationBarActionButtonsCollection parentCollection )
		{
			this.parentCollection = parentCollection;
		}
		
		// Added Index property
		/// <summary>
		/// Returns the index of the item in its associated collection
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[MergableProperty(false)]
		public int Index
		{
			get
			{
				NavigationBarActionButtonsCollection collection = this.parentCollection;

				// Returns -1 when the button is not in a collection, such as after removal.
				return collection != null ? collection.IndexOf( this ) : -1;
			}
		}

        #endregion // NavigationBar
        #region Settings

		/// <summary>
		/// Returns the Settings container for the button. (Read/Write) (Category: Appearance)
		/// </summary>
		[LocalizedDescription("UltraNavigationBarActionButton_P_Settings")]
		[LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public UltraNavigationBarActionButtonSettings Settings
		{
			get
			{
				// The settings object is created lazily on first access and subscribed once, so
				// merely reading Settings allocates it; use HasSettings or ShouldSerializeSettings
				// to test for values without creating it.
				if ( this.settings == null )
				{
					this.settings = new UltraNavigationBarActionButtonSettings(this);
		
					// hookup to subobject prop change notifications
					this.settings.SubObjectPropChanged += base.SubObjectPropChangeHandler;
				}

				return this.settings;
			}
		}


		/// <summary>
		/// Returns true if the settings object has any props that have been set and need to be persisted.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeSettings()
		{
			// A settings object that exists but has nothing set is not persisted.
			return this.settings != null && this.settings.ShouldSerializeHelper();
		}
		
		/// <summary>
		/// Resets the Settings by deleting the instance if it exists.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSettings()
		{
			// Reset clears values on an existing settings object but never creates one or drops
			// the instance.
			if( this.settings != null )
				this.settings.ResetHelper();
		}

		/// <summary>
		/// Returns true if the Settings object contains any prop settings that need to be serialized
		/// </summary>
		internal bool HasSettings
		{
			get { return this.settings != null && this.settings.ShouldSerializeHelper(); }
		}
        #endregion // Settings

        #region ToolTipText

		/// <summary>
		/// Returns or sets the text to display when the mouse hovers over the UltraNavigationBarActionButton. (Read/Write) <p class="body">Setting this to a non-empty string will  cause the button to show the specified ToolTipText when the user is hovering the mouse over it.</p>
		/// </summary>
		[LocalizedDescription("UltraNavigationBarActionButton_P_ToolTipText")]
		[LocalizedCategory("LC_Behavior")]
        public string ToolTipText
		{
			get
			{
				if ( this.toolTipText != null ) 
					return this.toolTipText;				
				else				
					return String.Empty;
			}
			set
			{
				// Null and empty compare as different here, so switching between them still raises
				// a change notification although the getter returns an empty string for both.
				if (value != this.toolTipText)
				{	
					this.toolTipText = value;
					this.NotifyPropChange(NavigationBarPropertyIds.ToolTipText);
				}
			}
		}
        
		/// <summary>
		/// Returns true if the ToolTipText property of the Button needs to be persisted.
		/// </summary>		
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeToolTipText()
		{
            return (this.toolTipText != null) && (this.toolTipText.Length > 0);
		}
		
        /// <summary>
		/// Resets the ToolTipText of the button to the default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetToolTipText() 
		{			
			// Null is stored rather than an empty string; the getter and
			// ShouldSerializeToolTipText both treat null like empty.
			this.ToolTipText = null;
		}
        #endregion // ToolTipText
        #region Visible

        /// <summary>
		/// Returns or sets whether the action button is visible or not. Default value is True. (Read/Write)
		/// </summary>
		[LocalizedDescription("UltraNavigationBarActionButton_P_Visible")]
		[LocalizedCategory("LC_Behavior")]
        public bool Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
				// Setting the same value does nothing, so the collection's visible members are
				// rebuilt and listeners notified only on a real change.
				if ( value != this.visible )
				{
                    this.visible = value;
					
					// If we are in a collection - 
					// Reset the collection's visible memebers
					if ( this.parentCollection != null )
						this.parentCollection.ResetVisibleMembers();

					// notify listeners
					this.NotifyPropChange( NavigationBarPropertyIds.Visible );
				}
			}
		}

		/// <summary>
		/// Returns true if the Visible property of the Button needs to be persisted.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeVisible()
		{
			return !( this.visible == defaultVisible );
		}
		
		/// <summary>
		/// Resets the Visible property of the button to its default state.
		/// </summary>		
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetVisible() 
		{			
			this.Visible = defaultVisible;
		}
        #endregion // Visible

        #region HasInnerRightBorder

		/// <summary>
		/// Returns true if the action button is visible and is not the last visible element.
		/// </summary>
		internal bool HasInnerRightBorder
		{
			get
			{
				UltraNavigationBar ctrl = this.NavigationBar;

				if ( ctrl == null )
					return false;

                // Example: with three visible buttons, indexes 0 and 1 get an inner right border
                // and index 2 does not; a hidden button gets index -1 and so no border.
                int index = ctrl.ActionButtons.VisibleMembers.IndexOf( this );

				return 0 <= index && index < ( ctrl.ActionButtons.VisibleCount - 1 );
			}
		}
        #endregion // HasInnerRightBorder

        #region UIElement

		// Added UIElement property
		/// <summary>
		/// Returns the ui element associated with this action button.
		/// </summary>
		[Browsable( false )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ActionButtonUIElement	UIElement
		{
			get
			{
				UltraNavigationBar ctrl = this.NavigationBar;

				UltraNavigationBarUIElement mainElement = ctrl != null ? ctrl.UIElement : null;

				if ( mainElement == null )
					return null;

				// The element is looked up on each call rather than cached, so it is null until
				// the control has built its element tree.
				ActionButtonUIElement element = mainElement
                    .GetDescendant(typeof(ActionButtonUIElement), this) as ActionButtonUIElement;

				return element;
			}
		}

		/// <summary>
		/// Returns NavigationBarButtonUIState representing the Current State of the ButtonUIElement
		/// </summary>
		[Browsable( false )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NavigationBarButtonUIState State 
		{
			get 
			{
                UltraNavigationBar ctrl = this.NavigationBar;
				// In design mode the state is always Normal, so designer hover or press never
				// shows on the button.
				if ( ctrl == null || ctrl.IsDesignMode )
					return NavigationBarButtonUIState.Normal;
				
                ActionButtonUIElement element = this.UIElement;

				return element != null ? element.State : NavigationBarButtonUIState.Normal;
			}
		}

        #endregion // UIElement

        #region OnRemovedFromCollection

		// Added so the parent collection can be reset along
		// with visisble memebers collectiions
		internal void OnRemovedFromCollection()
		{
			// reset the parent collection pointer
			this.parentCollection = null;
		}

        #endregion // OnRemovedFromCollection

        #region OnSubObjectPropChanged

		/// <summary>
		/// Only changes from this button's own settings are forwarded, wrapped under the Settings
		/// property id so listeners can trace the nested source.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( propChange.Source == this.settings )
				this.NotifyPropChange( NavigationBarPropertyIds.Settings, propChange );
		}


        #endregion // OnSubObjectPropChanged

        #region OnDispose

		protected override void OnDispose( )
		{
			if ( null != this.settings )
			{
				// Disposed and cleared so a later Settings access after disposal would create a
				// fresh, unhooked-to-old-state object instead of reusing a disposed one.
				this.settings.Dispose( );
				this.settings = null;
			}

			base.OnDispose( );
		}
        #endregion // OnDispose
        #region DisplayToolTip

        internal void DisplayToolTip( Point screenLocation)
        {
			UltraNavigationBar ctrl = this.NavigationBar;

			if ( ctrl == null )
				return;

			// Read through the property so a null field becomes an empty string before it reaches
			// the event args.
			string toolTip = this.ToolTipText;

			UltraWinNavigationBar.ActionButtonToolTipDisplayingEventArgs e1 = 
				new UltraWinNavigationBar.ActionButtonToolTipDisplayingEventArgs(
							toolTip,  screenLocation, this ); 
				

			// The event fires even when the button has no tooltip text, so a handler can supply
			// text for a button that has none.
			ctrl.EventManager.FireEvent ( UltraWinNavigationBar.UltraNavigationBarEventIds.ActionButtonToolTipDisplaying, e1 );

			// Handlers may change the text or location or cancel; a cancel always wins and
			// suppresses the tooltip regardless of any text a handler set.
			toolTip = e1.Cancel ? string.Empty: e1.ToolTipText;
			screenLocation = e1.ScreenLocation;

			// An empty result, whether from no text, a handler clearing it, or a cancel, shows
			// nothing; null text from a handler would throw here.
			if ( toolTip.Length > 0 )
				ctrl.DisplayToolTip( toolTip, screenLocation  );

        }

        #endregion // DisplayToolTip

        #region ISerializable.GetObjectData

        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Each property is written only when its ShouldSerialize method reports a non-default
            // value, so the deserializing constructor must tolerate any subset of these entry
            // names.
            if (this.ShouldSerializeKey())
                Utils.SerializeProperty(info, "Key", this.Key);

            if (this.ShouldSerializeSettings())
                Utils.SerializeProperty(info, "Settings", this.Settings);

            if (this.ShouldSerializeToolTipText())
                Utils.SerializeProperty(info, "ToolTipText", this.ToolTipText);

            if (this.ShouldSerializeVisible())
                Utils.SerializeProperty(info, "Visible", this.Visible);
        }
        #endregion // ISerializable.GetObjectData
        #region ctor

        /// <summary>
        /// Called during deserialization to deserialize the object.
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        protected UltraNavigationBarActionButton(SerializationInfo info, StreamingContext context)
        {
            // Entries are matched by name in any order; names not listed are ignored, and a
            // missing entry leaves the field at its initializer, so an absent "Visible" keeps the
            // button visible and an absent "ToolTipText" keeps it empty.
            SerializationInfoEnumerator enumerator = info.GetEnumerator();

            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;

                switch (entry.Name)
                {
                    case "Key":
                        this.Key = (string)Utils.DeserializeProperty(entry, typeof(string), this.Key);
                        break;

                    case "Settings":
                        // The restored settings object is hooked to SubObjectPropChanged here,
                        // since the Settings getter wires it only when the field is null.
                        this.settings = (UltraNavigationBarActionButtonSettings)Utils.DeserializeProperty(entry, typeof(UltraNavigationBarActionButtonSettings), this.settings);
                        if (this.settings != null)
                            this.settings.SubObjectPropChanged += base.SubObjectPropChangeHandler;
                        break;

                    case "ToolTipText":
                        this.toolTipText = (string)Utils.DeserializeProperty(entry, typeof(string), this.toolTipText);
                        break;

                    case "Visible":
                        this.visible = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.visible);
                        break;
                }
            }
        }
        #endregion // ctor
        #region UltraNavigationBarActionButtonTypeConverter

		/// <summary>
		/// Custom type converter for the <see cref="Infragistics.Win.Misc.UltraNavigationBarActionButton"/>. 
		/// </summary>
        public sealed class UltraNavigationBarActionButtonTypeConverter : TypeConverter
		{
			#region CanConvertTo
			/// <summary>
			/// Overrides <see cref="System.ComponentModel.TypeConverter.CanConvertTo(Type)"/>. 
			/// Returns whether this converter can convert the object to the specified type.
			/// </summary>
			/// <param name="context">An <see cref="System.ComponentModel.ITypeDescriptorContext"/> that provides a format context</param>
			/// <param name="destinationType">The <see cref="Type"/> to check whether the converter can convert to</param>
			/// <returns>true if this converter can perform the conversion; otherwise, false</returns>
			/// <remarks>
			/// <para class="body">This is required to support Infragistics.Win.Misc.UltraNavigationBarActionButton initialization in the InitializeComponent method. 
			/// This converter will convert an Infragistics.Win.Misc.UltraNavigationBarActionButton to an InstanceDescriptor in the 
			/// UI framework generated code, if applicable.
			/// </para>
			/// </remarks>
			/// <seealso cref="System.ComponentModel.TypeConverter.CanConvertTo"/>
			/// <seealso cref="System.ComponentModel.TypeConverter.ConvertTo"/>
			/// <seealso cref="System.ComponentModel.TypeConverter.CanConvertFrom"/>
			/// <seealso cref="System.ComponentModel.TypeConverter.ConvertFrom"/>
			/// <seealso cref="System.ComponentModel.Design.Serialization.InstanceDescriptor"/>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
				{
					return true;
				}

				return base.CanConvertTo( context, destinationType );
			}
			#endregion //CanConvertTo

			#region ConvertTo
			/// <summary>
			/// Overrides <see cref="System.ComponentModel.TypeConverter.ConvertTo(ITypeDescriptorContext, CultureInfo, object, Type)"/>. Returns the converted value.
			/// </summary>
			/// <param name="context">An <see cref="System.ComponentModel.ITypeDescriptorContext"/> that provides a format context.</param>
			/// <param name="culture">An optional<see cref="System.Globalization.CultureInfo"/> to represent the converted value as a CultureInfo</param>
			/// <param name="value">The Object to convert to a string.</param>
			/// <param name="destinationType">The <see cref="Type"/> to convert the object to.</param>
			/// <returns>An object representing the converted value.</returns>
			/// <remarks>
			/// <para class="body">This is required to support Infragistics.Win.Misc.UltraNavigationBarActionButton initialization in the InitializeComponent method. 
			/// This converter will convert an Infragistics.Win.Misc.UltraNavigationBarActionButton to an InstanceDescriptor in the 
			/// UI framework generated code, if applicable.
			/// </para>
			/// </remarks>
			public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
			{
				if ( destinationType == null )
				{
					throw new ArgumentNullException( "destinationType" );
				}

				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) &&
					value is UltraNavigationBarActionButton )
				{
					// Only the parameterless constructor is used, and the descriptor is marked
					// incomplete so the designer also emits the remaining property assignments;
					// Key is therefore set by property, not by the keyed constructor.
					System.Reflection.ConstructorInfo ci =
						value.GetType().GetConstructor( new Type[] { } );
					// When the runtime type lacks a parameterless constructor, conversion falls
					// through to the base converter.
					if ( ci != null )
					{
						return new System.ComponentModel.Design.Serialization.InstanceDescriptor( ci, new object[] { }, false );
					}
				}
				return base.ConvertTo( context, culture, value, destinationType );
			}
			#endregion //ConvertTo
		}
        #endregion // UltraNavigationBarActionButtonTypeConverter

        #region ISubObjectOwner Members

        UltraNavigationBar UltraWinNavigationBar.ISubObjectOwner.Control
        {
            get { return this.NavigationBar; }
        }

        /// <summary>
        /// Action buttons have no location text metrics, so there is nothing to mark dirty.
        /// </summary>
        void UltraWinNavigationBar.ISubObjectOwner.DirtyLocationTextButtonMetrics()
        {
            // no op
        }

        #endregion
    }
}
