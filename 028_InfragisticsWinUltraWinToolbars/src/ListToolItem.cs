using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Reflection;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Notifications;
using System.Drawing.Design;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Represents an item in the <see cref="ListToolItemsCollection"/> used by <see cref="ListTool"/>
    /// </summary>
    [Serializable()]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Instantiated through the component model, specifically by the ListToolItemConverter")]		
	[TypeConverter( typeof(ListToolItem.ListToolItemConverter) )]
    public class ListToolItem : Infragistics.Shared.KeyedSubObjectBase, ISerializable, INotificationBadgeProvider, INotificationBadgeSettingsOwner
    {
        #region Private Members

        private AppearanceHolder appearanceHolder;
        private bool isChecked;
        private object itemValue;
        private ListTool.ListToolItemAccessibleObject accessibleObjectWrapper;
        private const bool EnabledDefault = true;
        private FormattedLinkLabel.ParsedFormattedTextValue formattedDescriptionOnMenu;
        private const string DefaultKeyTip = null;
        private string keyTip;
        private ToolNotificationBadgeSettings notificationBadgeSettings;
        private string notificationBadgeText;
        private NotificationBadgeSettingsResolved notificationSettingsResolved;
        private string text = string.Empty;
        private bool enabled = true;
        private string descriptionOnMenu = string.Empty;

        #endregion //Private Members

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public ListToolItem()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ListToolItem class.
        /// </summary>
        /// <param name="key">The key for the item so that it can be accessed in a collection via subscript</param>
		public ListToolItem(string key)
			: base(key)
		{
		}

		/// <summary>
		/// Initializes a new instance of the ListToolItem class.
		/// </summary>
		/// <param name="key">The key for the item so that it can be accessed in a collection via subscript</param>
		/// <param name="text">The text for the ListToolItem</param>
		/// <param name="isChecked">Whether this item is currently checked/selected</param>
		public ListToolItem(string key, string text, bool isChecked)
			: base(key)
		{
			this.text = text;
			this.isChecked = isChecked;
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected ListToolItem(SerializationInfo info, StreamingContext context) 
		{
			SerializationInfoEnumerator infoEnumerator = info.GetEnumerator();
			while (infoEnumerator.MoveNext())
			{
				SerializationEntry entry = infoEnumerator.Current;

				switch (entry.Name)
				{
					case "Appearance":
						// Unlike the Appearance getter and setter, no change handler is attached
						// here. Initialize attaches it once the item is added to a collection.
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), this.appearanceHolder);
						break;
					case "Key":
						this.Key = (string)Utils.DeserializeProperty(entry, typeof(string), this.Key);
						break;
					case "Tag":
						this.DeserializeTag(entry);
						break;
					case "Text":
						this.text = (string)Utils.DeserializeProperty(entry, typeof(string), this.text);
						break;
					
					case "Value":
						// For non primitive types the value is serialized like an appearance so it has to be
						// deserialized that way as well.
						this.itemValue = Utils.DeserializeObjectProperty(entry);
						break;

					case "Enabled":
						this.enabled = (bool)Utils.DeserializeProperty( entry, typeof( bool ), true );
						break;

					case "DescriptionOnMenu":
						this.descriptionOnMenu = (string)Utils.DeserializeProperty( entry, typeof(string), this.descriptionOnMenu );
						// The parse flag here is false, unlike the DescriptionOnMenu setter, which
						// passes true. The parsed form is rebuilt on load because the parsed value
						// itself is not written by GetObjectData.
						this.formattedDescriptionOnMenu = ToolbarsManagerUtilities.ParseFormattedText( this.descriptionOnMenu, false );
						break;
					// Serialize KeyTip
					case "KeyTip":
						this.keyTip = (string)Utils.DeserializeProperty(entry, typeof(string), this.keyTip);
						break;
					//serialization of the notification badge settings and text
					case "NotificationBadgeSettings":
						this.notificationBadgeSettings = (ToolNotificationBadgeSettings)Utils.DeserializeProperty(
							entry, typeof(ToolNotificationBadgeSettings), this.notificationBadgeSettings);

						// The handler is hooked here because deserialization bypasses the
						// NotificationBadgeSettings setter. Without it, badge setting changes made
						// after loading would not reach this item.
						this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

						break;
					case "NotificationBadgeText":
						this.notificationBadgeText = (string)Utils.DeserializeProperty(entry, typeof(string), this.notificationBadgeText);
						break;
				}
			}
		}

		#endregion //Constructors
	
		#region ISerializable methods

		/// <summary>
		/// Populates a SerializationInfo with the data needed to serialize this item.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			if ( this.ShouldSerializeAppearance() )
				Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

			if (this.ShouldSerializeKey())
				Utils.SerializeProperty(info, "Key", this.Key);

			this.SerializeTag( info );

			if (this.ShouldSerializeText())
				Utils.SerializeProperty(info, "Text", this.text );

			if (this.ShouldSerializeValue())
				// For non primitive types the value is serialized like an appearance.
				Utils.SerializeObjectProperty( info, "Value", this.itemValue );

			if ( this.ShouldSerializeEnabled() )
				Utils.SerializeProperty( info, "Enabled", this.enabled );

			if ( this.ShouldSerializeDescriptionOnMenu() )
				Utils.SerializeProperty( info, "DescriptionOnMenu", this.descriptionOnMenu );

			// Serialize KeyTip
			if ( this.keyTip != null)
				Utils.SerializeProperty(info, "KeyTip", this.keyTip);
			
			// The virtual overload lets derived classes add their own entries. Base entries are
			// written before it and badge entries after it, so derived names must not be any of
			// the names used here.
			this.GetObjectData(info, context);

			//serialize the badge settings and text
			if(this.ShouldSerializeNotificationBadgeSettings())
				Utils.SerializeProperty(info, "NotificationBadgeSettings", this.notificationBadgeSettings);

			if (this.ShouldSerializeNotificationBadgeText())
				Utils.SerializeProperty(info, "NotificationBadgeText", this.notificationBadgeText);
		}

		#endregion //ISerializable methods	

		#region IDisposable Implementation

		/// <summary>
		/// Used to free unmanaged resources.
		/// </summary>
		protected override void OnDispose()
		{
			if (this.appearanceHolder != null)
			{
				// The holder is not disposed, only unhooked, because its appearance may belong to
				// the shared appearances collection.
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder = null;
			}

			if (this.notificationBadgeSettings != null)
			{
				this.notificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				// Badge settings are disposed here, so the caller gives up ownership of any object
				// assigned through the setter.
				this.notificationBadgeSettings.Dispose();
				this.notificationBadgeSettings = null;
			}

			if(this.notificationSettingsResolved != null)
			{
				this.notificationSettingsResolved.Dispose();
				this.notificationSettingsResolved = null;
			}

			this.itemValue = null;

			base.OnDispose();
		}

		#endregion //IDisposable Implementation	

		#region Base class overrides

		/// <summary>
		/// Called when a property on a sub-object changes.
		/// </summary>
		/// <param name="propChange">Infomation about the change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Changes from the root appearance are forwarded as Appearance changes. Changes
			// from badge settings are forwarded as NotificationBadgeSettings changes.
			if ( this.HasAppearance )
			{
				if (	null != this.appearanceHolder
					&&	this.appearanceHolder.RootAppearance == propChange.Source)
				{
                    this.NotifyPropChange(PropertyIds.Appearance, propChange);
				}
			}

			if (	null != this.notificationBadgeSettings
				&&	this.notificationBadgeSettings == propChange.Source)
			{
				this.NotifyPropChange(PropertyIds.NotificationBadgeSettings, propChange);
			}
		}

		/// <summary>
		/// Returns a string representation of the item made of its text and key.
		/// </summary>
		/// <returns>The text followed by the key in brackets.</returns>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			bool hasText = false;

			if (this.text != null && this.text.Length > 0)
			{
				sb.Append(this.text);
				hasText = true;
			}

			string key = this.Key;
			if (key != null && key.Length > 0)
			{
				// Examples: text "Cut" with key "k1" gives "Cut - [k1]", key only gives "[k1]",
				// and text "Cut" with no key gives "Cut ".
				if (hasText)
					sb.Append(" - [");
				else
					sb.Append("[");

				// Reads the Key property again rather than the local, which gives the same value
				// unless the override changes it.
				sb.Append(this.Key);
				sb.Append("]");
			}
			else
			{
				sb.Append(" ");
			}

			return sb.ToString();
		}
        #endregion //Base class overrides

		#region Public Properties


        #region Appearance

        /// <summary>
        /// The <b>Appearance</b> of the object. The <see cref="Infragistics.Win.AppearanceBase"/> object.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_ListToolItem_P_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
        {
            get 
            {
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// This runs on every get, so the holder picks up the current manager's appearance
				// collection after the item moves to another manager.
				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.appearanceHolder, this.ToolbarsManager );

				return this.appearanceHolder.Appearance; 
            }

            set
            {
				// The assignment is skipped only when an appearance already exists and equals the
				// new value. This avoids a redundant change notification.
				if ( null == this.appearanceHolder ||
					 false == this.appearanceHolder.HasAppearance ||
					 value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					
					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.appearanceHolder, this.ToolbarsManager );
					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.Appearance );
				}
            }
        }

        /// <summary>
        /// Returns true if this object has an <b>Appearance</b> object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasAppearance
        {
            get
            {
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
            }
        }

        /// <summary>
        /// Returns whether the object's <b>Appearance</b> property value needs to be persisted.
        /// </summary>
        protected bool ShouldSerializeAppearance()
        {
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
        }
            
        /// <summary>
        /// Resets the 'Appearance' to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAppearance()
        {            
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.Appearance );
			}
        }
        #endregion // Appearance

		#region DescriptionOnMenu

		/// <summary>
		/// Gets/sets the description that gets displayed on the menu where as <see cref="Text"/> and <see cref="Value"/> get displayed on the  
		/// button itself.
		/// </summary>
		/// <remarks>
		/// <para>Description provides a short summary of what the item represents and gets displayed on its own line that's 
		/// in a different color than the text.</para>
		/// </remarks>
		/// <seealso cref="Text"/>
		/// <seealso cref="Value"/>
		[ Localizable( true ) ]
		[ LocalizedCategory("LC_Data") ]
		[ LocalizedDescription("LD_ListToolItem_P_DescriptionOnMenu") ]
		[ Editor( "Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) ) ]
		public string DescriptionOnMenu
		{
			get
			{
				return this.descriptionOnMenu;
			}
			set
			{
				if ( this.descriptionOnMenu != value )
				{
					// The parsed form is kept alongside the raw string so menus need not parse it
					// on each paint.
					this.formattedDescriptionOnMenu = ToolbarsManagerUtilities.ParseFormattedText( value, true );

					this.descriptionOnMenu = value;

					this.NotifyPropChange( PropertyIds.DescriptionOnMenu );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="DescriptionOnMenu"/> property should be persisted in code gen.
		/// </summary>
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeDescriptionOnMenu()
		{
			return ! ToolbarsManagerUtilities.IsNullOrEmpty( this.descriptionOnMenu );
		}

        /// <summary>
        /// Resets the 'DescriptionOnMenu' to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDescriptionOnMenu()
		{
			this.DescriptionOnMenu = string.Empty;
		}

		#endregion //DescriptionOnMenu

		#region Index

		/// <summary>
		/// Returns the index of the item in the <see cref="ListTool">ListTool's</see>.
		/// <see cref="ListToolItemsCollection"/>. If this item is not in a collection<see cref="ListTool">ListTool's</see>
		/// then this property will return -1.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[MergableProperty(false)]
		public int Index
		{
			get
			{
				if (this.ParentCollection != null)
					return this.ParentCollection.IndexOf(this);


				return -1;
			}
		}

		#endregion //Index

		#region Key

		/// <summary>
		/// Returns or sets a string used to identify this object uniquely within its <see cref="SubObjectsCollectionBase"/> parent collection.
		/// </summary>
		/// <value>A string used to identify this object within its <see cref="SubObjectsCollectionBase"/> collection.</value>
		/// <remarks>If no key is specified for the object, one will be automatically created by the collection when the object is added.</remarks>
		[ LocalizedDescription("LD_ListToolItem_P_Key") ]
		[ LocalizedCategory("LC_Data") ]
		[MergableProperty(false)]
		public override string Key
		{
			get{ return base.Key; }
			set{ base.Key = value; }
		}

		/// <summary>
		/// Returns true if the object's <see cref="Key"/> property value needs to be persisted.
		/// </summary>
		public override bool ShouldSerializeKey()
		{
			// Throws if Key is null. ResetKey uses string.Empty, and the code relies on base.Key
			// never being null.
			return this.Key.Length > 0;
		}

		/// <summary>
		/// Resets the 'Key' to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public override void ResetKey()
		{
			this.Key = string.Empty;
		}
		#endregion //Key

        #region KeyTip

        /// <summary>
        /// Gets/sets keyboard tip string for this object.
        /// </summary>
        [ Localizable(true) ]
		[DefaultValue(null)]
        [ LocalizedCategory("LC_Data") ]
        [ LocalizedDescription("LD_ListToolItem_P_KeyTip") ]
        public string KeyTip
        {
            get
            {
                return this.keyTip;
            }

            set
            {
                // Just because the property has been set does not mean that the values are valid.
                ToolbarsManagerUtilities.ValidateKeyTip(ref value);
                if (value != this.keyTip)
                {
                    this.keyTip = value;
                    this.NotifyPropChange(PropertyIds.KeyTip);
                }
            }
        }

        #endregion // KeyTip

		#region ParentCollection

		/// <summary>
		/// Returns the <see cref="ListToolItemsCollection"/> to which this item belongs.
		/// </summary>
		[ Browsable( false ) ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public ListToolItemsCollection ParentCollection
		{
			get
			{
				return (ListToolItemsCollection)this.PrimaryCollection;
			}
		}
		#endregion //ParentCollection

		#region Text

		/// <summary>
		/// Returns/sets the text displayed for this item. 
		/// </summary>
		[ Localizable( true ) ]
		[ LocalizedCategory("LC_Data") ]
		[ LocalizedDescription("LD_ListToolItem_P_Text") ]
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				if (this.text != value)
				{
					this.text = value;
					this.NotifyPropChange( PropertyIds.Text );
				}

			}
		}

		/// <summary>
		/// Returns true if the Text property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected internal bool ShouldSerializeText()
		{			
			return !ToolbarsManagerUtilities.IsNullOrEmpty(this.text);
		}
        
		/// <summary>
		/// Resets the 'Text' to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetText()
		{
			this.Text = string.Empty;
		}
		#endregion //Text

		#region ToolbarsManager

		/// <summary>
		/// Returns the <see cref="UltraToolbarsManager"/> to which this item belongs.
		/// </summary>
		[ Browsable( false ) ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				if ( null != this.ParentCollection )
					return this.ParentCollection.ToolbarsManager;

				return null;
			}
		}

		#endregion //ToolbarsManager

		#region Value

		/// <summary>
		/// Returns/sets the Value associated with this item.
		/// </summary>
		[ LocalizedCategory("LC_Data") ]
		[ LocalizedDescription("LD_ListToolItem_P_Value") ]
		[Editor( typeof(Infragistics.Shared.PrimitiveTypeUITypeEditor), typeof(System.Drawing.Design.UITypeEditor) )]	
		[TypeConverter( typeof(Infragistics.Shared.PrimitiveTypeConverter) )]
		public object Value 
		{ 
			get 
			{
				return this.itemValue;
			} 

			set
			{
				// This compares references, so a boxed value equal to the current one still counts
				// as a change and raises a notification.
				if (this.itemValue != value)
				{
					this.itemValue = value;
					this.NotifyPropChange( PropertyIds.Value );
				}
			}
		}

		/// <summary>
		/// Returns true if the Value property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected internal bool ShouldSerializeValue()
		{						
			return null != this.itemValue;
		}
        
		/// <summary>
		/// Resets the 'Value' to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValue()
		{
			this.Value = null;
		}
		#endregion //Value

        #region Enabled

        /// <summary>
        /// Returns / sets a value that determines if this object is enabled. Also controls the enabled/disabled state of the object.
        /// </summary>
        [ LocalizedDescription("LD_ListToolItem_P_Enabled") ]
        [ LocalizedCategory("LC_Behavior") ]
        public bool Enabled
        {
            get
            {
                return this.enabled;
            }

            set
            {
                if (this.enabled != value)
                {
                    this.enabled = value;

                    this.NotifyPropChange(PropertyIds.Enabled);
                }
            }
        }

		/// <summary>
		/// Returns true if the Enabled property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected internal bool ShouldSerializeEnabled()
		{
			// Only a disabled item is persisted, because true is the default.
			return this.enabled != true;
		}
        
		/// <summary>
		/// Resets the 'Enabled' to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetEnabled()
		{
			this.Enabled = true;
		}

		#endregion //Enabled


        #region NotificationBadgeSettings

        /// <summary>
        /// Returns an object which contains the settings for the notification badge displayed on the ListToolItem object.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_ListToolItem_P_NotificationBadgeSettings")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ToolNotificationBadgeSettings NotificationBadgeSettings
        {
            get
            {
                if (this.notificationBadgeSettings == null)
                {
                    this.notificationBadgeSettings = new ToolNotificationBadgeSettings();
                    this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.notificationBadgeSettings;
            }
            set
            {
                // The old settings are unhooked but not disposed when replaced. Only OnDispose
                // disposes them.
                if (this.notificationBadgeSettings != value)
                {
                    if (this.notificationBadgeSettings != null)
                        this.notificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                    this.notificationBadgeSettings = value;

                    if (this.notificationBadgeSettings != null)
                        this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                    this.NotifyPropChange(PropertyIds.NotificationBadgeSettings);
                }
            }
        }

        /// <summary>
        /// Returns true if the NotificationBadgeSettings property should be persisted.
        /// </summary>
        public bool ShouldSerializeNotificationBadgeSettings()
        {
            return this.notificationBadgeSettings != null && this.notificationBadgeSettings.ShouldSerialize();
        }

        /// <summary>
        /// Resets the NotificationBadgeSettings to its default value.
        /// </summary>
        public void ResetNotificationBadgeSettings()
        {
            // Setting to null drops the settings. The getter then creates a fresh default instance
            // on demand.
            this.NotificationBadgeSettings = null;
        }

        /// <summary>
        /// Returns or sets the application defined string to display on the ListToolItem. This value is used by
        /// the design-time UI to specify a static string to use as the text on the notification badge. This value
        /// will be serialized to code when the application closes.
        /// </summary>
        [Localizable(true)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_ListToolItem_P_NotificationBadgeText")]
        public string NotificationBadgeText
        {
            get
            {
                return this.notificationBadgeText;
            }
            set
            {
                // Compares through the property, which reads the same field as the direct
                // comparison.
                if(this.NotificationBadgeText != value)
                {
                    this.notificationBadgeText = value;
                    this.NotifyPropChange(PropertyIds.NotificationBadgeText);
                }
            }
        }

        /// <summary>
        /// Returns true if the NotificationBadgeText property should be persisted.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected internal bool ShouldSerializeNotificationBadgeText()
        {
            return !ToolbarsManagerUtilities.IsNullOrEmpty(this.NotificationBadgeText);
        }

        /// <summary>
        /// Resets the NotificationBadgeText to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNotificationBadgeText()
        {
            this.NotificationBadgeText = null;
        }

        #endregion NotificationBadgeSettings

		#endregion //Public Properties

		#region Internal Properties

		internal FormattedLinkLabel.ParsedFormattedTextValue FormattedDescriptionOnMenu
		{
			get
			{
				return this.formattedDescriptionOnMenu;
			}
		}

		internal ListTool ListTool
		{
			get
			{
				// Throws NullReferenceException when the item is not in a collection.
				// ToolbarsManager and Index guard against this; this property does not.
				return this.ParentCollection.ListTool;

			}
		}

		#endregion //Internal Properties

		
		#region Methods

		#region Public Methods

		/// <summary>
		/// Resets this instance.
		/// </summary>
		public void Reset( )
		{
			// Reset appearance
			this.ResetAppearance( );

			// Reset tag
			this.ResetTag( );

			// Reset text
			this.ResetText( );

			// Reset item value
			this.ResetValue( );

			// Reset Enabled
			this.ResetEnabled( );

			// Reset DescriptionOnMenu
			this.ResetDescriptionOnMenu( );

            // Reset KeyTip
        	this.KeyTip = null;

            // Reset the NotificationBadgeSettings as well
            this.ResetNotificationBadgeSettings();

            this.ResetNotificationBadgeText();
    	}

		#endregion //Public Methods

		#region Internal Methods

		internal ListToolItem Clone()
		{
			// Badge settings, badge text, key tip and tag are not carried over. The value object
			// and the parsed description are shared rather than duplicated.
			ListToolItem clone = new ListToolItem( this.Key, this.text, this.isChecked );

			clone.enabled = this.enabled;

			clone.itemValue = this.itemValue;

			clone.descriptionOnMenu = this.descriptionOnMenu;

			clone.formattedDescriptionOnMenu = this.formattedDescriptionOnMenu;

			if ( null != this.appearanceHolder )
				clone.appearanceHolder = this.appearanceHolder.Clone( );

			return clone;
		}

        /// <summary>
		/// Returns the AccessibleObject for the ListToolItem instance.
		/// </summary>
		/// <param name="listTool">The ListTool instance to which the item belongs.</param>
		/// <returns>The AccessibilityObject created for the ListToolItem.</returns>
		internal AccessibleObject GetAccessibilityObject(ListTool listTool)
		{
			// A cached wrapper is reused only while the tool and index both still match. Moving
			// the item or showing it in another tool builds a new wrapper.
			if (this.accessibleObjectWrapper == null ||
				this.accessibleObjectWrapper.Tool != listTool ||
				this.accessibleObjectWrapper.ItemIndex != this.Index)
			{
				this.accessibleObjectWrapper = new ListTool.ListToolItemAccessibleObject(listTool, this.Index);
			}

			return this.accessibleObjectWrapper.AccessibleObject;
		}

		/// <summary>
		/// Called by the ListToolItemCollection after being added to it.
		/// </summary>
		/// <param name="parentCollection"></param>
		internal void Initialize( ListToolItemsCollection parentCollection )
		{
			// Hook up the collection to the appearance holder after being added
			// to the collection. 
			//
			if ( null != this.appearanceHolder )
			    {
				// This does not check whether the getter or setter already attached the handler.
				// An item whose appearance was created before Initialize ends up with the handler
				// attached twice.
				this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				// ParentCollection and its ToolbarsManager must be non-null here, or a
				// NullReferenceException is thrown. Callers must add the item to the collection
				// before calling this.
				this.appearanceHolder.Collection = this.ParentCollection.ToolbarsManager.Appearances;
				}
			}
		#endregion //Internal Methods

		#region Protected Methods

		/// <summary>
		/// Used by derived classes to serialize additional members.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
		}
		#endregion // Protected Methods

		#endregion //Methods

        #region INotificationBadgeProvider Members

        INotificationBadgeSettingsOwner INotificationBadgeProvider.NotificationBadgeOwner { get { return this; } }

        Rectangle INotificationBadgeProvider.GetNotificationBadgeBounds()
        {
            // Empty bounds: this item reports no area of its own for the badge.
            return Rectangle.Empty;
        }

        NotificationBadgeSettingsResolved INotificationBadgeProvider.NotificationBadgeSettingsResolved
        {
            get
            {
                // Created lazily on first use and disposed in OnDispose.
                if (this.notificationSettingsResolved == null)
                    notificationSettingsResolved = new ToolNotificationBadgeSettingsResolved(this);

                return this.notificationSettingsResolved;
            }
        }


		ComponentRole INotificationBadgeProvider.ComponentRole
		{
			// ToolbarsManager is null when the item is not in a collection, and that null is
			// passed on as is.
			get { return StyleUtils.GetComponentRole(this.ToolbarsManager); }
		}


		#endregion //INotificationBadgeProvider Members

        #region INotificationBadgeSettingsOwner Members

        /// <summary>
        /// This calls ListTool, so reading Parent on an item outside a collection throws.
        /// </summary>
        INotificationBadgeSettingsOwner INotificationBadgeSettingsOwner.Parent { get { return this.ListTool; } }
        bool INotificationBadgeSettingsOwner.HasNotificationBadgeSettings
        {
            get { return this.ShouldSerializeNotificationBadgeSettings(); }
        }

        NotificationBadgeSettings INotificationBadgeSettingsOwner.NotificationBadgeSettings
        {
            get { return this.NotificationBadgeSettings; }
        }

        #endregion //INotificationBadgeSettingsOwner Members

        #region ListToolItemConverter Class

        /// <summary>
		/// Class used to convert the ListToolItem object when serializing the initialized 
		/// component into code. 
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Instantiated by the component model, specifically the type converters attribute on the ListToolItem type")]
		public class ListToolItemConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Returns whether this converter can convert the object to the specified type, using the specified context.
			/// </summary>
			/// <param name="context"></param>
			/// <param name="destinationType"></param>
			/// <returns></returns>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				// return true when converting to an instance descriptor
				// so that it can be serialized
				//
				if ( destinationType == typeof( InstanceDescriptor ) )
					return true;
				
				return base.CanConvertTo( context, destinationType );
			}

            /// <summary>
            /// Converts the given value object to the specified type, using the specified context and culture information.
            /// </summary>
            /// <param name="context">A formatter context. This object can be used to get additional information about the environment this converter is being invoked from. This may be null, so you should always check. Also, properties on the context object may also return null.</param>
            /// <param name="culture">A <see cref="System.Globalization.CultureInfo"/>. If null is passed, the current culture is assumed.</param>
            /// <param name="value">The object to convert.</param>
            /// <param name="destinationType">The Type to convert the <paramref name="value"/> object to.</param>
            /// <remarks>
            /// <para class="body">The <see cref="System.ComponentModel.TypeConverter.ConvertTo(ITypeDescriptorContext, System.Globalization.CultureInfo, Object, Type)"/> method is called by the serialization manager to create an instance descriptor at design-time,
            /// so that it can persist the state of an object which has been initialized at design-time into code.</para>
            /// </remarks>
            /// <returns>An object that represents the converted value.</returns>
            public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
            {
                if ( destinationType == typeof( InstanceDescriptor ) )
                {
                    ListToolItem item = (ListToolItem)value;

                    // If the item has a key, serialize it to the constructor that accepts a key
                    if (!ToolbarsManagerUtilities.IsNullOrEmpty(item.Key))
                    {
                        // Pass in the key
                        ConstructorInfo ctor = value.GetType().GetConstructor(new Type[] { typeof(string) });

                        return new InstanceDescriptor((MemberInfo)ctor, new object[] { item.Key }, false);
                    }
                    else
                    {
                        // Just call the default constructor
                        ConstructorInfo ctor = value.GetType().GetConstructor(new Type[] { });

                        return new InstanceDescriptor((MemberInfo)ctor, new object[] { }, false);
                    }
                }
                
                return base.ConvertTo( context, culture, value, destinationType );
            }
		}

		#endregion //ListToolItemConverter Class
	}

    #region ListToolItemKeyTipProvider class

    internal class ListToolItemKeyTipProvider : IKeyTipProvider
    {
        #region Private Variables

        private ToolBase toolBeingDisplayed;
        private ListTool listToolInstance;
        private ListToolItem listToolItem;
        private ListToolMenuItem listToolMenuItem;

        #endregion // Private Variables

        #region Constructor
        public ListToolItemKeyTipProvider(ListToolItem listToolItem, ListTool listToolInstance, ListToolMenuItem listToolMenuItem)
        {
            // Captured when the provider is built. IsVisible and Location compare against this
            // snapshot rather than the current value.
            this.toolBeingDisplayed = listToolInstance.ToolBeingDisplayed;
            this.listToolInstance = listToolInstance;
            this.listToolItem = listToolItem;
            this.listToolMenuItem = listToolMenuItem;
        }

        #endregion Constructor

        #region IKeyTipProvider Members

        bool IKeyTipProvider.Activate()
        {
            // Activation always selects this item and reports success, even if the item is
            // disabled. IsEnabled is left to the caller to check.
            listToolInstance.SetSelectedItem(this.listToolItem);
            return true;
        }

        ContentAlignment IKeyTipProvider.Alignment
        {
            get { return ContentAlignment.TopLeft; }
        }

        string IKeyTipProvider.AutoGeneratePrefix
        {
            get { return null; }
        }

        string IKeyTipProvider.Caption
        {
            get { return this.listToolItem.Text; }
        }

        bool IKeyTipProvider.DeactivateParentContainersOnActivate
        {
            get { return true; }
        }

        bool IKeyTipProvider.Equals(IKeyTipProvider provider)
        {
            // Reference equality: two providers for the same item are distinct.
            return provider == this;
        }

        IKeyTipContainer IKeyTipProvider.GetContainer()
        {
            return null;
        }

        bool IKeyTipProvider.IsEnabled
        {
            get { return this.listToolItem.Enabled; }
        }

        bool IKeyTipProvider.IsVisible
        {
            get
            {
                // Problem occurs when an embeddable tool hangs off another tool (tool A).
                // We had issues where elements were not displayed because we were using
                // the underlying tool's element Displayed - looking for its own parent
                // collections instead of those of its own.
                //
                // -----------------------------------------------------------------------
                // We want to check against the element being displayed for the listtool and not
                // its own. KeyTipProviders are constructed at a time when toolBeingDisplayed
                // has not been attached.
                if (this.toolBeingDisplayed != this.listToolInstance)
                {
                    // Null underlying tool means no reattach is needed, so the plain check at the
                    // end is used.
                    ToolBase underlyingTool = this.toolBeingDisplayed.UnderlyingTool;

                    // if the listool does not have an underlying tool we don't need to
                    // mess with the attaching stuff
                    if (null != underlyingTool)
                    {
                        ToolBase restoreToolBeingDisplayed = null;

                        try
                        {
                            // AttachToUnderlyingTool returns the tool to restore; the finally
                            // block calls it again on that result so the displayed state is put
                            // back even if IsDisplayed throws.
                            restoreToolBeingDisplayed = this.toolBeingDisplayed.AttachToUnderlyingTool();

                            return this.listToolInstance.IsDisplayed(this.listToolItem);
                        }
                        finally
                        {
                            if (null != restoreToolBeingDisplayed)
                                restoreToolBeingDisplayed.AttachToUnderlyingTool();
                        }
                    }
                }

                return this.listToolInstance.IsDisplayed(this.listToolItem);
            }
        }

        string IKeyTipProvider.KeyTipValue
        {
            get { return this.listToolItem.KeyTip; }
        }

        Point IKeyTipProvider.Location
        {
            get 
            {
                // Problem occurs when an embeddable tool hangs off another tool (tool A).
                // We had issues where elements were not displayed because we were using
                // the underlying tool's element Displayed - looking for its own parent
                // collections instead of those of its own.
                //
                // -----------------------------------------------------------------------
                // We want to check against the element being displayed for the listtool and not
                // its own. KeyTipProviders are constructed at a time when toolBeingDisplayed
                // has not been attached.
                if (this.toolBeingDisplayed != this.listToolInstance)
                {
                    ToolBase underlyingTool = this.toolBeingDisplayed.UnderlyingTool;

                    // if the listool does not have an underlying tool we don't need to
                    // mess with the attaching stuff
                    if (null != underlyingTool)
                    {
                        ToolBase restoreToolBeingDisplayed = null;

                        try
                        {
                            // Same attach-then-restore pattern as IsVisible: the location is read
                            // while attached, and the finally block restores the prior attachment.
                            restoreToolBeingDisplayed = this.toolBeingDisplayed.AttachToUnderlyingTool();

                            return this.listToolInstance.GetKeyTipLocation(this.listToolItem);
                        }
                        finally
                        {
                            if (null != restoreToolBeingDisplayed)
                                restoreToolBeingDisplayed.AttachToUnderlyingTool();
                        }
                    }
                }

                return this.listToolInstance.GetKeyTipLocation(this.listToolItem);
            }
        }

        char IKeyTipProvider.Mnemonic
        {
            // The mnemonic comes from the item's text. A null or mnemonic-free caption gives
            // whatever GetFirstMnemonicChar returns for that input.
            get { return Infragistics.Win.Utilities.GetFirstMnemonicChar(((IKeyTipProvider)this).Caption); }
        }

        System.Windows.Forms.Control IKeyTipProvider.OwningControl
        {
            get 
            {
                // The menu item must be non-null. Only its element may be missing, and then there
                // is no owning control.
                UIElement element = this.listToolMenuItem.UIElement;
                if (element != null)
                    return element.Control;
                else
                    return null;
            }
        }

        #endregion IKeyTipProvider Members
    }
    #endregion ListToolItemKeyTipProvider class
}
