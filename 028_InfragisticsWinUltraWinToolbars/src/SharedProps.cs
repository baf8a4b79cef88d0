using System;
using System.Collections.Generic;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.FormattedLinkLabel;
using System.Drawing.Design;
using System.Security;
using System.Security.Permissions;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Reflection;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Contains properties that are shared across all instances of a tool.
    /// </summary>
	[Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class SharedProps : ToolPropsBase,
		ISerializable,
		IToolsCollectionOwner
	{
        #region Private Variables

        string accessibleName;
		string accessibleDescription;
		AccessibleRole accessibleRole = AccessibleRole.Default;
		string category = string.Empty;
		string customizerDescription = string.Empty;
		string customizerCaption = string.Empty;
		string toolTipText = string.Empty;
        string shortcutString = string.Empty;
        Shortcut shortcutStringValue;
		ToolBase rootTool;
		ToolsCollection toolInstances;
		int mergeOrder;
        int priority;
		bool allowMultipleInstances = true;
		bool allowMultipleInstancesInitialized;
		bool enabled = true;
		bool spring;
		bool visible = true;
        bool isShortcutCustomized;
        bool showInCustomizer = true;
        bool showInCustomizerInitialized;
        Shortcut customizedShortcut;
		Shortcut shortcut;
		MenuMergeType mergeType;
        object[] extraSharedProps;
        string statusText = string.Empty;
		EventHandlerList events;

        string toolTipTextFormatted = string.Empty;        
        string toolTipTitle = string.Empty;        

        string descriptionOnMenu = string.Empty;
        ParsedFormattedTextValue formattedDescriptionOnMenu;

        int metricsVersion;

        bool popularCommand;
        #endregion //Private Variables

        #region Constructor

		/// <summary>
		/// SharedProps constructor.
		/// </summary>
		internal SharedProps( ) 
		{
		}

		/// <summary>
		/// Runs over every stored entry and ignores names it does not know, so data that has extra
		/// or missing entries still loads. Any field that is not found keeps its initializer value.
		/// </summary>
		private SharedProps( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			SerializationInfoEnumerator infoEnumerator = info.GetEnumerator( ); 

			while ( infoEnumerator.MoveNext( ) )
			{
				SerializationEntry entry = infoEnumerator.Current;
				switch ( entry.Name )
				{
					case "AccessibleDescription":
						this.accessibleDescription = (string)Utils.DeserializeProperty( entry, typeof( string ), this.accessibleDescription );
						break;
					case "AccessibleName":
						this.accessibleName = (string)Utils.DeserializeProperty( entry, typeof( string ), this.accessibleName );
						break;
					case "AccessibleRole":
						this.accessibleRole = (AccessibleRole)Utils.DeserializeProperty( entry, typeof( AccessibleRole ), this.accessibleRole );
						break;
					case "AllowMultipleInstances":
						this.allowMultipleInstances = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.allowMultipleInstances );
						// Marks the value as explicitly set, so InternalSetRootTool will not
						// replace it with the tool type's default.
						this.allowMultipleInstancesInitialized = true;
						break;
					case "Category":
						this.category = (string)Utils.DeserializeProperty( entry, typeof( string ), this.category );
						break;
					case "CustomizedShortcut":
						this.customizedShortcut = (Shortcut)Utils.DeserializeProperty( entry, typeof( Shortcut ), this.customizedShortcut );
						break;
					case "CustomizerCaption":
						this.customizerCaption = (string)Utils.DeserializeProperty( entry, typeof( string ), this.customizerCaption );
						break;
					case "CustomizerDescription":
						this.customizerDescription = (string)Utils.DeserializeProperty( entry, typeof( string ), this.customizerDescription );
						break;
					case "Enabled":
						this.enabled = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.enabled );
						break;
					case "IsShortcutCustomized":
						this.isShortcutCustomized = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.isShortcutCustomized );
						break;
					case "MergeOrder":
						this.mergeOrder = (int)Utils.DeserializeProperty( entry, typeof( int ), this.mergeOrder );
						break;
					case "MergeType":
						this.mergeType = (MenuMergeType)Utils.DeserializeProperty( entry, typeof( MenuMergeType ), this.mergeType );
						break;
					case "Shortcut":
						this.shortcut = (Shortcut)Utils.DeserializeProperty( entry, typeof( Shortcut ), this.shortcut );
						break;
					case "ShowInCustomizer":
						this.showInCustomizer = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.showInCustomizer );
						// Marks the value as explicitly set, so the root tool's default does not
						// overwrite it later.
						this.showInCustomizerInitialized = true;
						break;
					case "Spring":
						this.spring = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.spring );
						break;
					case "ToolTipText":
						this.toolTipText = (string)Utils.DeserializeProperty( entry, typeof( string ), this.toolTipText );
						break;
					case "ToolTipTextFormatted":
						this.toolTipTextFormatted = (string)Utils.DeserializeProperty( entry, typeof( string ), this.toolTipTextFormatted );
						break;
					case "ToolTipTitle":
						this.toolTipTitle = (string)Utils.DeserializeProperty( entry, typeof( string ), this.toolTipTitle );
						break;
					case "Visible":
						this.visible = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.visible );
						break;
					case "StatusText":
						this.statusText = (string)Utils.DeserializeProperty( entry, typeof( string ), this.statusText );
						break;
					default:
						// These names are handled in the default branch, so older data that lacks
						// them keeps the field values.
						if ( entry.Name == "DescriptionOnMenu" )
						{
							this.descriptionOnMenu = (string)Utils.DeserializeProperty( entry, typeof( string ), this.descriptionOnMenu );
							// The text is parsed without the flag the setter passes, so restored
							// text and text set through the property may be parsed differently.
							this.formattedDescriptionOnMenu = ToolbarsManagerUtilities.ParseFormattedText( this.descriptionOnMenu, false );
							break;
						}
						else if ( entry.Name == "Priority" )
						{
							this.priority = (int)Utils.DeserializeProperty( entry, typeof(int), this.priority );
							break;
						}
						else if ( entry.Name == "PopularCommand" )
						{
							this.popularCommand = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.popularCommand );
							break;
						}

						break;
				}
			}
		}

        /// <summary>
        /// Only fields that differ from their defaults are written. The constructor falls back to
        /// the initializers for anything left out.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

			if ( this.ShouldSerializeAccessibleDescription( ) )
				Utils.SerializeProperty( info, "AccessibleDescription", this.accessibleDescription );

			if ( this.ShouldSerializeAccessibleName( ) )
				Utils.SerializeProperty( info, "AccessibleName", this.accessibleName );

			if ( this.ShouldSerializeAccessibleRole( ) )
				Utils.SerializeProperty( info, "AccessibleRole", this.accessibleRole );

			if ( this.ShouldSerializeAllowMultipleInstances( ) )
				Utils.SerializeProperty( info, "AllowMultipleInstances", this.allowMultipleInstances );
			
			if ( this.ShouldSerializeCategory( ) )
				Utils.SerializeProperty( info, "Category", this.category );

			if ( this.ShouldSerializeCustomizerCaption( ) )
				Utils.SerializeProperty( info, "CustomizerCaption", this.customizerCaption );

			if ( this.ShouldSerializeCustomizerDescription( ) )
				Utils.SerializeProperty( info, "CustomizerDescription", this.customizerDescription );

			if ( this.ShouldSerializeEnabled( ) )
				Utils.SerializeProperty( info, "Enabled", this.enabled );

			if ( this.ShouldSerializeMergeOrder( ) )
				Utils.SerializeProperty( info, "MergeOrder", this.mergeOrder );

			if ( this.ShouldSerializeMergeType( ) )
				Utils.SerializeProperty( info, "MergeType", this.mergeType );

			if ( this.ShouldSerializeShortcut( ) )
				Utils.SerializeProperty( info, "Shortcut", this.shortcut );

			if ( this.ShouldSerializeShowInCustomizer( ) )
				Utils.SerializeProperty( info, "ShowInCustomizer", this.showInCustomizer );

			if ( this.ShouldSerializeSpring( ) )
				Utils.SerializeProperty( info, "Spring", this.spring );

			if ( this.ShouldSerializeToolTipText( ) )
				Utils.SerializeProperty( info, "ToolTipText", this.toolTipText );

            if ( this.ShouldSerializeToolTipTextFormatted( ) )
                Utils.SerializeProperty( info, "ToolTipTextFormatted", this.toolTipTextFormatted );

            if ( this.ShouldSerializeToolTipTitle( ) )
                Utils.SerializeProperty( info, "ToolTipTitle", this.toolTipTitle );

			if ( this.ShouldSerializeVisible( ) )
				Utils.SerializeProperty( info, "Visible", this.visible );
			
			// These two fields are written without a ShouldSerialize check, so a customized state
			// is always kept, including a customization to no key.
			Utils.SerializeProperty( info, "CustomizedShortcut", this.customizedShortcut );
			Utils.SerializeProperty( info, "IsShortcutCustomized", this.isShortcutCustomized );

            if ( this.ShouldSerializeStatusText( ) )
                Utils.SerializeProperty( info, "StatusText", this.statusText );

            if ( this.ShouldSerializeDescriptionOnMenu( ) )
                Utils.SerializeProperty( info, "DescriptionOnMenu", this.descriptionOnMenu );

            if ( this.ShouldSerializePriority( ) )
                Utils.SerializeProperty( info, "Priority", this.priority );

			if (this.ShouldSerializePopularCommand())
				Utils.SerializeProperty(info, "PopularCommand", this.popularCommand);
		}
		#endregion

        internal override void Initialize( ToolBase tool )
        {
			// The root tool must be stored before the base class runs, because Tool and
			// ToolbarsManager are resolved through it.
			this.rootTool = tool;

			base.Initialize( tool );
        }

        /// <summary>
        /// Called by a Tool to indicate that it is disposed.
        /// Any classes inheriting from the Component class should
        /// call this method when they may contain references to external
        /// objects e.g. events, other objects, etc.
        /// </summary>
        protected override void OnDispose()
        {
            // The instance list is cleared through the internal path and released. Extra props
            // that implement IDisposable are disposed, because this object owns them.
            base.OnDispose();

			this.rootTool = null;

			if (this.toolInstances != null)
			{
				this.toolInstances.ClearInternal();
				this.toolInstances = null;
			}

			// clear out any references in the extra shared props
			if ( this.extraSharedProps != null )
			{
				for ( int i = 0; i < this.extraSharedProps.Length; i++ )
				{
					// if this is a disposable object - dispose it
					IDisposable disp = this.extraSharedProps[i] as IDisposable;
					if ( disp != null )
						disp.Dispose( );

					this.extraSharedProps[i] = null;
				}

				this.extraSharedProps = null;
			}
        }

        #region Public Properties

        #region AccessibleDescription

        /// <summary>
		/// Gets or sets a string that is used for the control's <see cref="AccessibleObject"/> DescriptionObject. 
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Use the <b>AccessibleDescription</b> to set or retrieve the description of the tool for accessibility aids. 
        /// The description can be seen by using utility applications like Microsoft Active Accessibility's Accessible Explorer.
        /// </para>
        /// </remarks>
        [LocalizedDescription("LD_SharedProps_P_AccessibleDescription")]        
        [LocalizedCategory("LC_Accessibility")]
        public string AccessibleDescription
		{
			get { return this.accessibleDescription; }

			set
			{
				if ( value != this.accessibleDescription )
				{
					this.VerifyCanBeModified( );

					this.accessibleDescription = value;

					this.NotifyPropChange( PropertyIds.AccessibleDescription );
				}
			}
		}

		/// <summary>
        /// Returns true when this instance should be serialized for the designer (Read-only).
		/// </summary>
        /// <returns>A boolean indicating if the instance should be serialized.</returns>
        [EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeAccessibleDescription( )
		{
			return this.accessibleDescription != null && this.accessibleDescription.Length > 0;
		}

        /// <summary>
        /// Restores the value of the instance to the its default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetAccessibleDescription()
        {
            this.AccessibleDescription = null;
        }
		#endregion

		#region AccessibleName

		/// <summary>
		/// Gets or sets a string that is used for the tool's <see cref="AccessibleObject"/> NameObject. 
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Use the <b>AccessibleName</b> to set or retrieve the name of the tool for accessibility aids.
        /// The name can be seen by using utility applications like Microsoft Active Accessibility's Accessible Explorer.
        /// </para>
        /// </remarks>
        [LocalizedDescription("LD_SharedProps_P_AccessibleName")]        
        [LocalizedCategory("LC_Accessibility")]
        public string AccessibleName
		{
			get { return this.accessibleName; }

			set
			{
				if ( value != this.accessibleName )
				{
					this.VerifyCanBeModified( );
					
					this.accessibleName = value;

					this.NotifyPropChange( PropertyIds.AccessibleName );
				}
			}
		}

        /// <summary>
        /// Returns true when this instance should be serialized for the designer (Read-only).
        /// </summary>
        /// <returns>A boolean indicating if the instance should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeAccessibleName()
        {
			return this.accessibleName != null && this.accessibleName.Length > 0;
        }

        /// <summary>
        /// Restores the value of the instance to the its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAccessibleName()
        {
            this.AccessibleName = null;
        }
		#endregion

		#region AccessibleRole
		/// <summary>
        /// Returns or sets the accessible role of the tool (e.g. button, scrollbar, status bar, checkbox, term, etc.)
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Use the <see cref="AccessibleRole"/> property to set or retrieve the accessible role of the control. 
        /// The role describes what kind of UI element the control should be treated as for accessibility utilities. 
        /// This value can be a member of the <see cref="AccessibleRole"/> enumeration.
        /// </para>
        /// </remarks>
        [LocalizedDescription("LD_SharedProps_P_AccessibleRole")]        
        [LocalizedCategory("LC_Accessibility")]
        public AccessibleRole AccessibleRole
		{
			get { return this.accessibleRole; }
			
			set
			{
				if ( value != this.accessibleRole )
				{
					this.VerifyCanBeModified( );
					
					// The enum is validated after VerifyCanBeModified, so a read-only object
					// reports that condition before a bad value does.
					if ( !Enum.IsDefined( typeof(System.Windows.Forms.AccessibleRole), value ) )
						throw new InvalidEnumArgumentException( SR.GetString( "LE_V2_Exception_122" ) );

					this.accessibleRole = value;

					this.NotifyPropChange( PropertyIds.AccessibleRole );
				}
			}
		}

        /// <summary>
        /// Returns true when this instance should be serialized for the designer (Read-only).
        /// </summary>
        /// <returns>A boolean indicating if the instance should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeAccessibleRole()
        {
            return this.accessibleRole != AccessibleRole.Default;
        }

        /// <summary>
        /// Restores the value of the instance to the its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAccessibleRole()
        {
            this.AccessibleRole = AccessibleRole.Default;
        }
		#endregion

		#region AllowMultipleInstances
		/// <summary>
        /// Determines whether multiple instances of the tool can be inserted into a dockable area.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Set the <see cref="AllowMultipleInstances"/> property to true to allow more than one 
        /// <see cref="ToolBase"/> to contain this <see cref="SharedProps"/>. When the property is set to false any additional 
        /// instances of the <see cref="ToolBase"/> will be removed and the property will no longer allow the addition of multiple 
        /// instances.
        /// </para>
        /// <para class="note">
        /// <b>Note</b>: This property cannot be used with a <see cref="TaskPaneTool"/> or <see cref="TaskPane"/>. 
        /// Setting this property to true on a TaskPaneTool or TaskPane will throw an exception.
        /// </para>
        /// </remarks>
        [LocalizedDescription("LD_SharedProps_P_AllowMultipleInstances")]
        [LocalizedCategory("LC_Behavior")]
        public bool AllowMultipleInstances
		{
			get { return this.allowMultipleInstances; }
	
			set
			{
				if ( value != this.allowMultipleInstances )
				{
					this.VerifyCanBeModified( );

					// TaskPaneTool is rejected for both true and false values, and the check runs
					// before any state changes.
					if ( this.Tool is TaskPaneTool )
						throw new NotSupportedException( SR.GetString( "LE_V2_Exception_124" ) );

					this.allowMultipleInstances = value;
					// Even when the value is unchanged, the flag is still set (see the else
					// branch), so an explicit assignment fixes the value against the tool-type
					// default.
					this.allowMultipleInstancesInitialized = true;

					// if we just turned off allow multiple instances then remove any instances other than the root tool
					if ( !this.allowMultipleInstances )
						this.RemoveToolInstancesHelper( true );

					this.NotifyPropChange( PropertyIds.AllowMultipleInstances );
				}
				else
					this.allowMultipleInstancesInitialized = true;
				
			}
		}

        /// <summary>
        /// Returns true when this instance should be serialized for the designer (Read-only).
        /// </summary>
        /// <returns>A boolean indicating if the instance should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeAllowMultipleInstances()
        {
			// There is no fixed default: the default comes from the root tool type. Without a root
			// tool the value is never serialized.
			return this.rootTool != null && this.allowMultipleInstances != this.rootTool.DefaultAllowMultipleInstances;
        }

        /// <summary>
        /// Restores the value of the instance to the its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAllowMultipleInstances()
        {
			// Without a root tool the field is written directly, which skips validation and
			// notification.
			if (this.rootTool != null)
				this.AllowMultipleInstances = this.rootTool.DefaultAllowMultipleInstances; 
			else
				this.allowMultipleInstances = true;

            // Cleared after the reset so that the next InternalSetRootTool call applies the
            // tool-type default again.
            this.allowMultipleInstancesInitialized = false;
        }
		#endregion

		#region Category
		/// <summary>
        /// Returns or sets the category for the tool.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Use the <see cref="Category"/> property to set or retrieve the category to which a <see cref="ToolBase"/> belongs. 
        /// The category is used to group the tools together in the UI when the end user is customizing the 
        /// <see cref="UltraToolbarsManager"/>.
        /// </para>
        /// </remarks>
        [LocalizedDescription("LD_SharedProps_P_Category")]
        [LocalizedCategory("LC_Data")]
		[Localizable(true)]
        [TypeConverter(typeof(Infragistics.Win.UltraWinToolbars.SharedProps.CategoryTypeConverter))]
		public string Category
		{
			get { return this.category; }

			set
			{
				if (this.category != value)
				{
					this.VerifyCanBeModified( );

					this.category = value;

					this.NotifyPropChange(PropertyIds.Category);
				}
			}
		}

        /// <summary>
        /// Returns true when this instance should be serialized for the designer (Read-only).
        /// </summary>
        /// <returns>A boolean indicating if the instance should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeCategory()
        {
			return !ToolbarsManagerUtilities.IsNullOrEmpty( this.category );
        }

        /// <summary>
        /// Restores the value of the instance to the its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCategory()
        {
            this.Category = string.Empty;
        }
		#endregion

		#region CustomizerDescription
		/// <summary>
        /// Returns or sets the string that is displayed in the description area of the Customize dialog when the tool is selected.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Use the <see cref="CustomizerDescription"/> property to set or retrieve the text that is displayed 
        /// in the description area of the Customize dialog when the associated tool is selected. The 
        /// <see cref="CustomizerDescription"/> provides the end user with a brief description of the tool.
        /// </para>
        /// </remarks>
        [LocalizedDescription("LD_SharedProps_P_CustomizerDescription")]
        [LocalizedCategory("LC_Data")]
		[Localizable(true)]
		public string CustomizerDescription
		{
			get { return this.customizerDescription; }

			set
			{
				if (this.customizerDescription != value)
				{
					this.VerifyCanBeModified( );

					this.customizerDescription = value;

					this.NotifyPropChange(PropertyIds.CustomizerDescription);
				}
			}
		}

        /// <summary>
        /// Returns true when this instance should be serialized for the designer (Read-only).
        /// </summary>
        /// <returns>A boolean indicating if the instance should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeCustomizerDescription()
        {
			return !ToolbarsManagerUtilities.IsNullOrEmpty( this.customizerDescription );
        }

        /// <summary>
        /// Restores the value of the instance to the its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCustomizerDescription()
        {
            this.CustomizerDescription = string.Empty;
        }
		#endregion 

		#region CustomizerCaption
		/// <summary>
        /// Returns or sets the string that is displayed in the tools list of the Customize dialog.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Use the <see cref="CustomizerCaption"/> property to set or retrieve the text that is displayed 
        /// as the label for the tool in the 
        /// tools list of the Customize dialog box.
        /// </para>
        /// </remarks>
        [LocalizedDescription("LD_SharedProps_P_CustomizerCaption")]
        [LocalizedCategory("LC_Data")]
		[Localizable(true)]
		public string CustomizerCaption
		{
			get { return this.customizerCaption; }

			set
			{
				if ( this.customizerCaption != value )
				{
					this.VerifyCanBeModified( );

					this.customizerCaption = value;

					this.NotifyPropChange( PropertyIds.CustomizerCaption );
				}
			}
		}

        /// <summary>
        /// Returns true when this instance should be serialized for the designer (Read-only).
        /// </summary>
        /// <returns>A boolean indicating if the instance should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeCustomizerCaption()
        {
			return !ToolbarsManagerUtilities.IsNullOrEmpty( this.customizerCaption );
        }

        /// <summary>
        /// Restores the value of the instance to the its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCustomizerCaption()
        {
            this.CustomizerCaption = string.Empty;
        }
		#endregion 
        
        #region DescriptionOnMenu

        /// <summary>
        /// Returns or sets the description for the tool displayed at the bottom of the menu that it is displayed.
        /// </summary>
		/// <seealso cref="Infragistics.Win.UltraWinToolbars.LicenseManager.HasMenus"/>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_SharedProps_P_DescriptionOnMenu")]
        [Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [Localizable(true)]   
        public string DescriptionOnMenu
		{
			get { return this.descriptionOnMenu; }

			set
			{
				if ( this.descriptionOnMenu != value )
				{
					this.VerifyCanBeModified( );

					// The text is parsed before the field is assigned, so if parsing throws, both
					// the raw and parsed values stay as they were.
					this.formattedDescriptionOnMenu = ToolbarsManagerUtilities.ParseFormattedText( value, true );
					this.descriptionOnMenu = value;
					this.NotifyPropChange( PropertyIds.DescriptionOnMenu );
				}
			}
        }

        /// <summary>
        /// Returns true when this instance should be serialized for the designer (Read-only).
        /// </summary>
        /// <returns>A boolean indicating if the instance should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeDescriptionOnMenu()
        {
			return !ToolbarsManagerUtilities.IsNullOrEmpty( this.DescriptionOnMenu );
        }

        /// <summary>
        /// Restores the value of the instance to the its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDescriptionOnMenu()
        {
            this.DescriptionOnMenu = string.Empty;
        }
		#endregion 

        #region Enabled

        /// <summary>
        /// Returns or sets a value determining if the tool is available for use.
        /// </summary>
        /// <remarks>        
        /// <para class="body">
        /// Use the <see cref="Enabled"/> property to set or retrieve whether the tool is available for use. When the 
        /// <see cref="Enabled"/> is false, the tool or instance of the tool will not provide any of its functionality and will be 
        /// rendered in a disabled state.
        /// </para>
        /// </remarks>
        [LocalizedDescription("LD_SharedProps_P_Enabled")]
        [LocalizedCategory("LC_Behavior")]
        public bool Enabled
		{
			get { return this.enabled; }

			set
			{
				if ( value != this.enabled )
				{
					this.VerifyCanBeModified( );

					this.enabled = value;

					this.NotifyPropChange( PropertyIds.Enabled );
				}
			}
		}

        /// <summary>
        /// Returns true when this instance should be serialized for the designer (Read-only).
        /// </summary>
        /// <returns>A boolean indicating if the instance should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeEnabled()
        {
            return false == this.enabled;
        }

        /// <summary>
        /// Restores the value of the instance to the its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetEnabled()
        {
            this.Enabled = true;
        }		
		#endregion

		#region MergeOrder
		/// <summary>
        /// Gets or sets the order of the item when merging with other CommandBars.
        /// </summary>
        /// <remarks>        
        /// <para class="body">
        /// When the <see cref="RootTool"/> that owns this <see cref="SharedProps"/> is added to a <see cref="ToolsCollection"/>, the collection 
        /// examines the <see cref="MergeType"/> and the <see cref="MergeOrder"/> of the tool to determine how to merge the tools with existing tool(s). See the 
        /// help topic for the <see cref="MenuMergeType"/> for more information on the specific merge behaviors. The <see cref="MergeOrder"/> is only used by the 
        /// contexts that use positioning for the merges (e.g. <see cref="MenuMergeType"/>.Grouped). The tools are merged based on their relative positions within 
        /// their respective tools group (in this case based on where they are defined within a menu). When a tool is found in the target collection with the same 
        /// relative position, the tool is positioned relative to the other tool based on their respective <see cref="MergeOrder"/> properties. If the tool being 
        /// merged does not have the same relative position, tool is placed in its proper relative position.
        /// <seealso cref="SharedProps.Priority"/>
        /// <seealso cref="PopupMenuTool.MergeFile(string)"/>
        /// <seealso cref="ToolCollectionBase.Merge(ToolCollectionBase)"/>
        /// <seealso cref="ToolCollectionBase.Merge(ToolCollectionBase,bool)"/>
        /// <seealso cref="ToolCollectionBase.Merge(UltraToolbarsManager,bool)"/>
        /// <seealso cref="UltraToolbarsManager.MergeFile(string)"/>
        /// </para>
        /// </remarks>
        /// <seealso cref="SharedProps.Priority"/>
        /// <seealso cref="PopupMenuTool.MergeFile(string)"/>
        /// <seealso cref="ToolCollectionBase.Merge(ToolCollectionBase)"/>
        /// <seealso cref="ToolCollectionBase.Merge(ToolCollectionBase,bool)"/>
        /// <seealso cref="ToolCollectionBase.Merge(UltraToolbarsManager,bool)"/>
        /// <seealso cref="UltraToolbarsManager.MergeFile(string)"/>
        [LocalizedDescription("LD_SharedProps_P_MergeOrder")]        
        [LocalizedCategory("LC_Appearance")]
        public int MergeOrder
		{
			get { return this.mergeOrder; }

			set
			{
				if ( value != this.mergeOrder )
				{
					this.VerifyCanBeModified( );

					this.mergeOrder = value;

					this.NotifyPropChange( PropertyIds.MergeOrder );
				}
			}
		}

        /// <summary>
        /// Returns true when this instance should be serialized for the designer (Read-only).
        /// </summary>
        /// <returns>A boolean indicating if the instance should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMergeOrder()
        {
            return this.mergeOrder != 0;
        }

        /// <summary>
        /// Restores the value of the instance to the its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMergeOrder()
        {
            this.MergeOrder = 0;
        }

        #endregion MergeOrder
		
		#region MergeType
		/// <summary>
        /// Gets or sets the merge behavior to be used when this <see cref="SharedProps"/> merge with other instances.
        /// </summary>
        /// <remarks>        
        /// <para class="body">
        /// When the <see cref="RootTool"/> that owns this <see cref="SharedProps"/> is added to a <see cref="ToolsCollection"/>, the collection 
        /// examines the MergeType and the MergeOrder of the tool to determine how to merge the tools with existing tool(s).
        /// <seealso cref="LicenseManager.HasMenus"/>
        /// <seealso cref="SharedProps.MergeOrder"/>
        /// </para>
        /// </remarks>
        /// <seealso cref="LicenseManager.HasMenus"/>
        /// <seealso cref="SharedProps.MergeOrder"/>
        [LocalizedDescription("LD_SharedProps_P_MergeType")]        
        [LocalizedCategory("LC_Appearance")]
        public MenuMergeType MergeType
		{
			get { return this.mergeType; }

			set
			{
				if ( value != this.mergeType )
				{
					this.VerifyCanBeModified( );

					// Undefined enum values are rejected before the MergeItems check.
					if ( !Enum.IsDefined( typeof( MenuMergeType ), value ) )
						throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_46"));

					// Throw an exception if MenuMergeType is set to MergeItems and the Tool is not a
					// PopupMenuTool.  PopupMenuTools are the only types that have Tools collections,
					// so only PopupMenuTools can handle MergeItems.
					if (value == MenuMergeType.MergeItems)
					{
						// If there is no tool or no underlying tool yet, MergeItems is accepted
						// without the popup check.
						ToolBase tool = this.Tool;
						
						if (tool != null)
						{
							ToolBase underlyingTool = tool.UnderlyingTool;
							
							if (underlyingTool != null)
							{
								if (!(underlyingTool is PopupMenuTool))
									throw new InvalidEnumArgumentException( SR.GetString("LE_InvalidEnumArgumentException_MergeItemsCanOnlyBeUsedOnPopupMenuTools"));
							}
						}
					}

					this.mergeType = value;

					this.NotifyPropChange( PropertyIds.MergeType );
				}
			}
		}

        /// <summary>
        /// Returns true when this instance should be serialized for the designer (Read-only).
        /// </summary>
        /// <returns>A boolean indicating if the instance should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeMergeType()
        {
            return this.mergeType != MenuMergeType.Default;
        }

        /// <summary>
        /// Restores the value of the instance to the its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMergeType()
        {
            this.MergeType = MenuMergeType.Default;
        }
		#endregion
		
        #region PopularCommand

		/// <summary>
		/// Indicates whether the tool is a popular command which can affect how it is displayed.
		/// </summary>
		[LocalizedDescription("LD_SharedProps_P_PopularCommand")]
		[LocalizedCategory("LC_Behavior")]
		public bool PopularCommand
		{
			get { return this.popularCommand; }
			set
			{
				if (value != this.popularCommand)
				{
					this.VerifyCanBeModified();

					this.popularCommand = value;

					this.NotifyPropChange(PropertyIds.PopularCommand);
				}
			}
		}

        /// <summary>
        /// Returns true when this instance should be serialized for the designer (Read-only).
        /// </summary>
        /// <returns>A boolean indicating if the instance should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializePopularCommand()
        {
            return this.popularCommand;
        }

        /// <summary>
        /// Restores the value of the instance to the its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetPopularCommand()
        {
            this.PopularCommand = false;
        }
        #endregion //PopularCommand

        #region Priority
        /// <summary>
		/// Gets or sets the relative priority used to determine what items can be placed on the toolbar before overflow occurs.
        /// </summary>
		/// <remarks>
		/// <para class="body">
		/// Priority is used to determine the order in which tools are placed on a toolbar. A larger value for the Priority property will result in the tool being 
		/// accorded more space on the toolbar and also reduces the likelihood that it will be automatically moved to the <see cref="UltraToolbarBase.OverflowArea"/> when there is not enough room to display all tools on the toolbar. 
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_SharedProps_P_Priority")]
		[LocalizedCategory("LC_Behavior")]
		public int Priority
		{
			get { return this.priority; }

			set
			{
				if ( value != this.priority )
				{
					this.VerifyCanBeModified( );

					this.priority = value;

					this.NotifyPropChange( PropertyIds.Priority );
				}
			}
		}

        /// <summary>
        /// Returns true when this instance should be serialized for the designer (Read-only).
        /// </summary>
        /// <returns>A boolean indicating if the instance should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializePriority()
        {
            return this.priority != 0;
        }

        /// <summary>
        /// Restores the value of the instance to the its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetPriority()
        {
            this.Priority = 0;
        }
		#endregion //Priority

		#region RootTool
		/// <summary>
        /// Returns the tool that owns this <see cref="SharedProps"/>.
        /// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public ToolBase RootTool { get { return this.rootTool; } }
		#endregion

		#region Shortcut
		/// <summary>
        /// Returns or sets the shortcut key that is associated with the tool. See <a href="Code_Snippets__Managing_Tools#specifying_shortcuts_for_tools_2008">Code Snippet: Specifying Shortcuts for Tools</a>.
        /// </summary>
		[LocalizedDescription("LD_SharedProps_P_Shortcut")]        
        [LocalizedCategory("LC_Behavior")]
        public Shortcut Shortcut
		{
			get { return this.shortcut; }

			// The end user's customized shortcut is cleared on every set, even when the value does
			// not change. A designer or code assignment therefore always wins over a customizer
			// choice.
			set
			{
                // We always want to remove user-selected shortcut from the tool when the Shortcut prop
				// is set overriding any user selections.
        		ResetCustomizedShortcut(); 

				if ( value != this.shortcut )
				{
					this.VerifyCanBeModified( );

					this.shortcut = value;
					
					this.NotifyPropChange( PropertyIds.Shortcut );

					// reset the value that we use for the combined keycode (with modifiers)
					this.shortcutString = string.Empty;
				}
			}
		}

        /// <summary>
        /// Returns true when this instance should be serialized for the designer (Read-only).
        /// </summary>
        /// <returns>A boolean indicating if the instance should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeShortcut()
        {
            return this.shortcut != Shortcut.None;
        }

        /// <summary>
        /// Restores the value of the instance to the its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetShortcut()
        {
            this.Shortcut = Shortcut.None;
        }
		#endregion

		#region ShowInCustomizer
		/// <summary>
        /// Determines whether the tool is displayed in the Customize dialog.
        /// </summary>
		/// <remarks>
		/// <para class="body">
		/// When this property is set to false the tool is not displayed in the Commands tab or the Tools shortcut menu. 
		/// The end user can still remove and re-add the tool from a toolbar or menu if the <see cref="ShowInCustomizer"/> 
		/// property of the tool is set to false.
		/// </para>
        /// </remarks>
        [LocalizedDescription("LD_SharedProps_P_ShowInCustomizer")]
        [LocalizedCategory("LC_Behavior")]
        public bool ShowInCustomizer
		{
			get { return this.showInCustomizer; }

			set
			{
				if ( value != this.showInCustomizer )
				{
					this.VerifyCanBeModified( );

					this.showInCustomizer = value;
                    this.showInCustomizerInitialized = true;

					this.NotifyPropChange( PropertyIds.ShowInCustomizer );
				}
			}
		}

        /// <summary>
        /// Returns true when this instance should be serialized for the designer (Read-only).
        /// </summary>
        /// <returns>A boolean indicating if the instance should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeShowInCustomizer()
        {
			// As with AllowMultipleInstances, the default comes from the root tool. Without one,
			// nothing is serialized.
			return this.rootTool != null && this.showInCustomizer != this.rootTool.DefaultShowInCustomizer;
        }

        /// <summary>
        /// Restores the value of the instance to the its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetShowInCustomizer()
        {
			if (this.rootTool != null)
				this.ShowInCustomizer = this.rootTool.DefaultShowInCustomizer;
			else
				this.ShowInCustomizer = true;

            // Clearing the flag lets a later root tool assignment apply its own default.
            this.showInCustomizerInitialized = false;
        }
		#endregion

		#region Spring
		/// <summary>
		/// Gets or sets a value indicating whether the tool should cause all following tools to be right aligned.
        /// </summary>
		/// <remarks>
		/// <para class="body">
        /// Use the <see cref="Spring"/> property to set or retrieve whether the tool should cause all following tools to be 
        /// right aligned. A <see cref="ToolBase"/> with its <see cref="Spring"/> property set to true will cause all tools to 
        /// the right to be displayed at the opposite end of the toolbar. When multiple tools have this property set to true 
        /// the tools to the right of the last tool with the <see cref="Spring"/> property set to true will be placed in 
        /// right aligned.
		/// </para>
        /// </remarks>
		[LocalizedDescription("LD_SharedProps_P_Spring")]        
        [LocalizedCategory("LC_Behavior")]
        public bool Spring
		{
			get { return this.spring; }

			set
			{
				if ( value != this.spring )
				{
					this.VerifyCanBeModified( );

					this.spring = value;

					this.NotifyPropChange( PropertyIds.Spring );
				}
			}
		}

        /// <summary>
        /// Returns true when this instance should be serialized for the designer (Read-only).
        /// </summary>
        /// <returns>A boolean indicating if the instance should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeSpring()
        {
			return this.spring;
        }

        /// <summary>
        /// Restores the value of the instance to the its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSpring()
        {
            this.Spring = false;
        }
		#endregion

		#region StatusText
		/// <summary>
        /// Returns or sets the text that is displayed in the status bar as the user hovers over the tool.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Use the <see cref="StatusText"/> to set or retrieve the text that is displayed in the <see cref="UltraStatusBar"/> 
        /// when the end user hovers the mouse cursor over the <see cref="ToolBase"/>.
        /// </para>
        /// </remarks>
        [LocalizedDescription("LD_SharedProps_P_StatusText")]        
        [LocalizedCategory("LC_Behavior")]
        [Localizable(true)]
        public String StatusText
		{
			get { return this.statusText; }

			set
			{
				if ( value != this.statusText )
				{
					this.VerifyCanBeModified( );

					this.statusText = value;

					this.NotifyPropChange( PropertyIds.StatusText );
				}
			}
		}

        /// <summary>
        /// Returns true when this instance should be serialized for the designer (Read-only).
        /// </summary>
        /// <returns>A boolean indicating if the instance should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeStatusText()
        {
			return this.statusText != null && this.statusText.Length > 0;
        }

        /// <summary>
        /// Restores the value of the instance to the its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetStatusText()
        {
            this.StatusText = null;
        }
		#endregion

		#region ToolInstances
		/// <summary>
        /// Returns a collection of tools that have the same <see cref="SharedProps"/> object.
        /// </summary>
        /// <remarks>
        /// <para class="body">        
        /// The <see cref="ToolInstances"/> contains all of the <see cref="ToolBase"/> objects which share a common <see cref="SharedProps"/>
        /// object with the <see cref="RootTool"/>.
        /// </para>
        /// </remarks>
        [Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ToolsCollection ToolInstances
		{
			get
            {
                // Created on first access. HasToolInstances lets callers check for it without
                // forcing the list to be created.
                if ( this.toolInstances == null )
                    this.toolInstances = new ToolsCollection( this );

                return this.toolInstances;
            }
		}

		internal bool HasToolInstances { get { return null != this.toolInstances; } }
		#endregion

		#region ToolTipText
		/// <summary>
        /// Returns or sets the text that is displayed in the tool's tooltip.
        /// </summary>
		[LocalizedDescription("LD_SharedProps_P_ToolTipText")]
        [LocalizedCategory("LC_Data")]
		[Localizable(true)]
        public string ToolTipText
		{
			get { return this.toolTipText; }

			set
			{
				if ( this.toolTipText != value )
				{
					this.VerifyCanBeModified( );

					this.toolTipText = value;

					this.NotifyPropChange( PropertyIds.ToolTipText );
				}
			}
		}

        /// <summary>
        /// Returns true when this instance should be serialized for the designer (Read-only).
        /// </summary>
        /// <returns>A boolean indicating if the instance should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeToolTipText()
        {
			return !ToolbarsManagerUtilities.IsNullOrEmpty( this.toolTipText );
        }

        /// <summary>
        /// Restores the value of the instance to the its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetToolTipText()
        {
            this.ToolTipText = string.Empty;
        }

        #endregion ToolTipText

        #region ToolTipTextFormatted

        /// <summary>
        /// Returns or sets the formatted text that is displayed in the tool's tooltip. 
        /// </summary>
        [Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [LocalizedDescription("LD_SharedProps_P_ToolTipTextFormatted")]
        [LocalizedCategory("LC_Data")]
        [Localizable(true)]
        public string ToolTipTextFormatted
        {
            get { return this.toolTipTextFormatted; }

            set
            {
                if (this.toolTipTextFormatted != value)
                {
                    this.VerifyCanBeModified();

                    this.toolTipTextFormatted = value;

                    this.NotifyPropChange(PropertyIds.ToolTipTextFormatted);
                }
            }
		}

        /// <summary>
        /// Returns true when this instance should be serialized for the designer (Read-only).
        /// </summary>
        /// <returns>A boolean indicating if the instance should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeToolTipTextFormatted()
        {
			return !ToolbarsManagerUtilities.IsNullOrEmpty( this.toolTipTextFormatted );
        }

        /// <summary>
        /// Restores the value of the instance to the its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetToolTipTextFormatted()
        {
            this.ToolTipTextFormatted = string.Empty;
        }
		#endregion

        #region ToolTipTitle

        /// <summary>
        /// Returns or sets the title of the tool's tooltip.
        /// </summary>
        [LocalizedDescription("LD_SharedProps_P_ToolTipTitle")]
        [LocalizedCategory("LC_Data")]
        [Localizable(true)]
        public string ToolTipTitle
        {
            get { return this.toolTipTitle; }

            set
            {
                if (this.toolTipTitle != value)
                {
                    this.VerifyCanBeModified();

                    this.toolTipTitle = value;

                    this.NotifyPropChange(PropertyIds.ToolTipTitle);
                }
            }
        }

        /// <summary>
        /// Returns true when this instance should be serialized for the designer (Read-only).
        /// </summary>
        /// <returns>A boolean indicating if the instance should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeToolTipTitle()
        {
			return !ToolbarsManagerUtilities.IsNullOrEmpty( this.toolTipTitle );
        }

        /// <summary>
        /// Restores the value of the instance to the its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetToolTipTitle()
        {
            this.ToolTipTitle = string.Empty;
        }
		#endregion 

		#region Visible
        /// <summary>
        /// Gets or sets a value indicating whether the tool is visible.</summary>
        /// <remarks>If the Enabled property for the control is set to true and the Visible property is set to false, 
        /// the control will remain hidden until the Visible property is set to true.
        /// </remarks>
        [LocalizedDescription("LD_SharedProps_P_Visible")]        
        [LocalizedCategory("LC_Appearance")]
        public bool Visible
		{
			get { return this.visible; }

			set
			{
				if ( value != this.visible )
				{
					this.VerifyCanBeModified( );

					this.visible = value;

					this.NotifyPropChange( PropertyIds.Visible );
				}
			}
		}

        /// <summary>
        /// Returns true when this instance should be serialized for the designer (Read-only).
        /// </summary>
        /// <returns>A boolean indicating if the instance should be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeVisible()
        {
            return !this.visible;
        }

        /// <summary>
        /// Restores the value of the instance to the its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetVisible()
        {
            this.Visible = true;
        }
		#endregion //Visible

        #region CustomizedShortcut
        /// <summary>
        /// Returns or sets the shortcut key selected by the end user for the tool.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Shortcut CustomizedShortcut
		{
			get { return this.customizedShortcut; }

			set
			{
				// A zero value goes through even when it matches the stored one. This lets "no
				// shortcut" be recorded as a deliberate user choice, and isShortcutCustomized
				// becomes true even for zero.
				if ( value != this.customizedShortcut || (int)value == 0 )
				{
					this.customizedShortcut = value;
					this.isShortcutCustomized = true;
                    this.shortcutString = string.Empty;

                    // NOTE: We need to update the display, because some 
                    // tools display their shortcut string next to their text.
                    ToolbarsManager.DirtyAllElements();
				}
			}
        }
		#endregion CustomizedShortcut

        #endregion Public Properties

        #region Internal Properties

		#region Events
		internal EventHandlerList Events
		{
			get
			{
				// Created lazily. HasEvents lets callers check for handlers without allocating the
				// list.
				if ( this.events == null )
					this.events = new EventHandlerList( );

				return this.events;
			}
		}
        #endregion

        #region FormattedDescriptionOnMenu
        internal ParsedFormattedTextValue FormattedDescriptionOnMenu
		{
			get { return this.formattedDescriptionOnMenu; }
        }
		#endregion //FormattedDescriptionOnMenu

		#region HasEvents
		internal bool HasEvents
		{
			get { return this.events != null; }
        }
		#endregion

		#region MetricsVersion
		internal int MetricsVersion
		{
			get { return this.metricsVersion; }
		}
        #endregion //MetricsVersion

        #region IsShortcutCustomized
        internal bool IsShortcutCustomized
		{
			get { return this.isShortcutCustomized; }
        }
		#endregion

        #region IsShowInCustomizerInitialized

        internal bool IsShowInCustomizerInitialized
        {
            get { return this.showInCustomizerInitialized; }
        }
		#endregion //IsShowInCustomizerInitialized

		#region ShortcutString
		internal string ShortcutString
		{
			get
			{
                // The cache is keyed on the resolved shortcut, not on the shortcut field, so a
                // change in either the designer key or the customized key is noticed.
                Shortcut shortcut = this.Tool.ShortcutResolved;

                // no shortcut keys - return empty string
                if (Shortcut.None == shortcut)
                    return string.Empty;

                // if we have the values already
                if ( false == ToolbarsManagerUtilities.IsNullOrEmpty( this.shortcutString )
                    && shortcut == shortcutStringValue )
                    return this.shortcutString;

				// generate the appropriate string
                try
                {
                    this.shortcutString = ToolbarsManagerUtilities.GetLocalizedShortcutString(shortcut);
                    // The value is stored together with the text so that a later call for the same
                    // key returns the cached string.
                    this.shortcutStringValue = shortcut;
                }
                catch ( System.Security.SecurityException )
                {
                    // This is here because of a bug in the framework when getting the text for VK_NONCONVERT.
                    //
                    return string.Empty;
                }

                return this.shortcutString;
			}
		}
		#endregion
        #endregion Internal Properties

        #region Protected/Internal Properties
        protected internal override ToolBase Tool
        {
            get { return this.rootTool; }
        }

		/// <summary>
		/// Returns or sets the instance of the <see cref="UltraToolbarsManager"/> to which this object belongs.
		/// </summary>
		protected internal override UltraToolbarsManager ToolbarsManager
		{
			get
			{
				if ( null != this.rootTool )
					return this.rootTool.ToolbarsManager;

				return null;
			}
		}
		#endregion

		#region Methods

        #region Reset
        /// <summary>
        /// Resets all instance properties to their default values.
        /// </summary>
        public override void Reset()
        {
            // Each reset goes through its property setter, except AllowMultipleInstances when
            // there is no root tool. A read-only state therefore throws here, and resetting
            // AllowMultipleInstances can remove extra copies.
            base.Reset();
            this.ResetAccessibleDescription();
            this.ResetAccessibleName();
            this.ResetAccessibleRole();
            this.ResetAllowMultipleInstances();
            this.ResetCategory();
            this.ResetCustomizerDescription();
            this.ResetCustomizerCaption();
            this.ResetEnabled();
            this.ResetMergeOrder();
            this.ResetMergeType();
            this.ResetPriority();
            // ResetShortcut also clears the customized shortcut, because the Shortcut setter does.
            this.ResetShortcut();
            this.ResetShowInCustomizer();
            this.ResetSpring();
            this.ResetToolTipText();
            this.ResetVisible();

            this.ResetToolTipTextFormatted();
            this.ResetToolTipTitle();
            this.ResetDescriptionOnMenu();
            
            this.ResetStatusText();

			this.ResetPopularCommand();
        }
        #endregion //Reset

        #region BumpMetricsVersion
        /// <summary>
        /// Any change in tool visibility or enabled state must also bump the manager's layout
        /// version. The local version alone does not trigger a new layout.
        /// </summary>
        internal void BumpMetricsVersion()
        {
            this.metricsVersion++;

            // The tool layout version in the UltraToolbarsManager needs to be incremented whenever a tool's visibility/enabled state changes
            if (this.ToolbarsManager != null)
                this.ToolbarsManager.BumpToolLayoutVersion();
        }
        #endregion //BumpMetricsVersion

		#region Clone
		/// <summary>
		/// The root tool is set first, so that InitializeFrom's copied initialized flags, rather
		/// than the tool defaults, decide the final values.
		/// </summary>
		internal SharedProps Clone( ToolBase rootTool )
		{
			SharedProps ret = new SharedProps();
			ret.InternalSetRootTool( rootTool );
			ret.InitializeFrom( this );
			return ret;
		}
		#endregion Clone
        
        #region GetExtraSharedProps
        /// <summary>
        /// The slot array is sized on first use from totalExtraSharedProps, and later calls cannot
        /// grow it. A later call with a larger total and a higher index will throw.
        /// </summary>
        internal object GetExtraSharedProps(int extraSharedPropsIndex, int totalExtraSharedProps)
		{
			if ( null == this.extraSharedProps )
				this.extraSharedProps = new object[totalExtraSharedProps];

			// The valid range is 0 to Length - 1. With a total of 3, index 3 throws.
			if (extraSharedPropsIndex < 0 || extraSharedPropsIndex > this.extraSharedProps.Length - 1)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_48"));

			return this.extraSharedProps[extraSharedPropsIndex];
		}

		#endregion GetExtraSharedProps

        #region InternalSetRootTool
        internal void InternalSetRootTool( ToolBase rootTool )
		{
			this.rootTool = rootTool;

			// Tool-type defaults apply only while the value has not been explicitly set or
			// restored. This keeps user values across a change of root tool.
			if ( null != this.rootTool && !this.allowMultipleInstancesInitialized )
				this.allowMultipleInstances = this.rootTool.DefaultAllowMultipleInstances;

            if ( null != this.rootTool && !this.showInCustomizerInitialized )
                this.showInCustomizer  = this.rootTool.DefaultShowInCustomizer;
		}
		#endregion InternalSetRootTool

		#region InitializeFrom
		/// <summary>
		/// Copies fields directly, without VerifyCanBeModified or notifications. Tool instances,
		/// events, extra shared props and the metrics version are not copied.
		/// </summary>
		internal void InitializeFrom( SharedProps sourceProps )
		{
			// Call base classes InitializeFrom to be sure all properties are copied
			base.InitializeFrom( sourceProps );

			this.category = sourceProps.category;
			this.customizerDescription = sourceProps.customizerDescription;
			this.customizerCaption = sourceProps.customizerCaption;
			this.toolTipText = sourceProps.toolTipText;

			// The cached shortcut text is copied, but its key value is not. ShortcutString will
			// rebuild the text if the resolved key differs from the one stored here.
			this.shortcutString = sourceProps.shortcutString;
 			this.mergeOrder = sourceProps.mergeOrder;
            this.priority = sourceProps.priority;

			this.allowMultipleInstances = sourceProps.allowMultipleInstances;
			this.allowMultipleInstancesInitialized = sourceProps.allowMultipleInstancesInitialized;
			this.enabled = sourceProps.enabled;
			this.spring = sourceProps.spring;
			this.visible = sourceProps.visible;

			this.isShortcutCustomized = sourceProps.isShortcutCustomized;
			this.showInCustomizer = sourceProps.showInCustomizer;
			this.showInCustomizerInitialized = sourceProps.showInCustomizerInitialized;

			this.customizedShortcut = sourceProps.customizedShortcut;
			this.shortcut = sourceProps.shortcut;
      
  			this.mergeType = sourceProps.mergeType;

      
			this.accessibleName = sourceProps.accessibleName;
			this.accessibleDescription = sourceProps.accessibleDescription;
			this.accessibleRole = sourceProps.accessibleRole;

            this.toolTipTextFormatted = sourceProps.toolTipTextFormatted;
            this.toolTipTitle = sourceProps.toolTipTitle;

            this.descriptionOnMenu = sourceProps.descriptionOnMenu;
            this.formattedDescriptionOnMenu = sourceProps.formattedDescriptionOnMenu;
            this.statusText = sourceProps.statusText;

			this.popularCommand = sourceProps.popularCommand;
        }
		#endregion InitializeFrom

        #region InitializeShortcutString

        /// <summary>
        /// Sets the value of the shortcutString property. This property
        /// is a cached property that is used for performance reasons.
        /// </summary>
        /// <param name="text">The shortcut text to cache.</param>
        internal void InitializeShortcutString( string text )
        {
            this.shortcutString = text;
        }
		#endregion //InitializeShortcutString

        #region RemoveToolInstancesHelper
        /// <summary>
        /// Strips extra placed copies of the tool. Root tools, copies with no owner, copies on
        /// menus that are not root tools, and copies on ribbon groups that have an underlying group
        /// are skipped and do not count. With leaveOneInstance true, the first copy that is counted
        /// is kept and every later one is removed. With false, every counted copy is removed.
        /// Nothing happens when there is no root tool or the instance list was never created.
        /// </summary>
        internal void RemoveToolInstancesHelper( bool leaveOneInstance )
		{
			if ( null != this.rootTool && null != this.toolInstances )
			{
				// The loop removes tools from their parent collections, so it walks a separate
				// array taken from All. This array is assumed to be a snapshot rather than the
				// live list.
				object[] all = this.toolInstances.All;
				int processedCount = 0;

				foreach ( ToolBase tool in all)
				{
					// never remove root tools or tools without an owner
					if ( tool.IsRootTool || tool.OwnerIsNull )
						continue;

					// instances on menus that are not root tools stay
					if ( null != tool.InstanceProps && tool.OwnerIsMenu && !tool.OwningMenu.IsRootTool )
						continue;

					// instances on ribbon groups with an underlying group stay
					if ( null != tool.InstanceProps && tool.OwnerIsRibbonGroup && tool.OwningRibbonGroup.UnderlyingGroup != null )
						continue;

					// Example: with three removable copies and leaveOneInstance true,
					// processedCount is 0, 1 and 2, so only the first copy stays. The counter is
					// raised even when no owner branch matches, so such a copy still takes the
					// kept slot.
					if ( processedCount > 0 || !leaveOneInstance )
					{
						// remove non-root tool(s) from toolbars or menus
						if ( tool.OwnerIsMenu && tool.OwningMenu.IsRootTool)
							tool.ParentCollection.Remove( tool );
						else if ( tool.OwnerIsToolbarBase )
							tool.ParentCollection.RemoveHelper( tool, false );
						else if (tool.OwnerIsRibbonGroup)
							tool.ParentCollection.RemoveHelper( tool, false );
						else if (tool.OwnerIsApplicationMenuArea)
							tool.ParentCollection.Remove( tool );
					}

					processedCount++;
				}
			}
		}
		#endregion RemoveToolInstancesHelper

        #region ResetCustomizableShortcut
        internal void ResetCustomizedShortcut()
		{
			this.customizedShortcut = Shortcut.None;
			this.isShortcutCustomized = false;
		}
		#endregion

        #region SetExtraSharedProps
        /// <summary>
        /// Uses the same lazy sizing and index range as GetExtraSharedProps. The array holds the
        /// stored object, which is disposed when this object is disposed.
        /// </summary>
        internal void SetExtraSharedProps(object extraSharedProps, int extraSharedPropsIndex,
			int totalExtraSharedProps)
		{
			if ( null == this.extraSharedProps )
				this.extraSharedProps = new object[totalExtraSharedProps];

			if (extraSharedPropsIndex < 0 || extraSharedPropsIndex > this.extraSharedProps.Length - 1)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_48"));

			this.extraSharedProps[extraSharedPropsIndex] = extraSharedProps;
        }
		#endregion
        #endregion Internal/Protected Methods

		#region Overrides

		#region ShouldSerialize
		/// <summary>
		/// Returns true if any instance properties are not the default value.
		/// </summary>
		/// <returns>Boolean.</returns>
		protected internal override bool ShouldSerialize()
		{
            // This must list the same properties as GetObjectData. Any property added to one needs
            // to be added to the other.
            return base.ShouldSerialize()
                // AccessibleDescription
                || ShouldSerializeAccessibleDescription()

                // AccessibleName
                || ShouldSerializeAccessibleName()

                // AccessibleRole
                || ShouldSerializeAccessibleRole()

                // AllowMultipleInstances
                || ShouldSerializeAllowMultipleInstances()

                // Category
                || ShouldSerializeCategory()                

                // CustomizerDescription
                || ShouldSerializeCustomizerDescription()

			    // CustomizerCaption 
                || ShouldSerializeCustomizerCaption()
            
                // Enabled
				|| ShouldSerializeEnabled()

                // MergeOrder
				|| ShouldSerializeMergeOrder()

				// MergeType
				|| ShouldSerializeMergeType()

                // Priority
                || ShouldSerializePriority()   
				
				// Shortcut
				|| ShouldSerializeShortcut()

				// ShowInCustomizer
				|| ShouldSerializeShowInCustomizer()

				// Spring
				|| ShouldSerializeSpring()

				// ToolTipText
				|| ShouldSerializeToolTipText()

                // ToolTipTextFormatted
                || ShouldSerializeToolTipTextFormatted()

                // ToolTipTitle
                || ShouldSerializeToolTipTitle()

                // DescriptionOnMenu
                || ShouldSerializeDescriptionOnMenu()
                
                // StatusText
                || ShouldSerializeStatusText()

			    // PopularCommand
				|| this.ShouldSerializePopularCommand()

                // CustomizedShortcut
				|| (int)this.customizedShortcut != 0

				// Visible
				|| this.ShouldSerializeVisible();
		}
		#endregion 

		#endregion

		#region IToolsCollectionOwner Implementation

		/// <summary>
		/// Several copies of the same tool share one key, so duplicates must always be allowed.
		/// </summary>
		AllowDuplicates IToolsCollectionOwner.AllowDuplicateKeysInCollection(ToolsCollectionBase toolsCollection)
		{
			// Set to Always because this collection should allow tool instances using tools prop.
			return AllowDuplicates.Always;
		}

		bool IToolsCollectionOwner.AllowEmptyKeysInCollection(ToolsCollectionBase toolsCollection)
		{
			return false;
		}

		bool IToolsCollectionOwner.CloneToolsWhenAddedToCollection(ToolsCollectionBase toolsCollection)
		{
			return false;
		}

		/// <summary>
		/// Read-only means callers cannot edit the list of placed copies directly.
		/// </summary>
		bool IToolsCollectionOwner.CollectionIsReadOnly(ToolsCollectionBase toolsCollection)
		{
			return true;
		}

		UltraToolbarsManager IToolsCollectionOwner.ToolbarsManager
		{
			get
			{
				if (this.rootTool == null)
					return null;
				else
					return this.rootTool.ToolbarsManager;
			}
		}

		object IToolsCollectionOwner.Object
		{
			get
			{
				return this;
			}
		}

		void IToolsCollectionOwner.OnToolAddedToCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
		}
		void IToolsCollectionOwner.OnBeforeToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
		}
		void IToolsCollectionOwner.OnToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
		}
		bool IToolsCollectionOwner.CanAddTool(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
			return (tool != null);
		}

		#endregion // IToolsCollectionOwner Implementation

		internal class CategoryTypeConverter : StringConverter
		{
			#region GetStandardValuesSupported

			/// <summary>
			/// Returns whether this converter can provide a list of values from which to pick.
			/// </summary>
			/// <param name="context"><see cref="ITypeDescriptorContext"></see> that provides information about the
			/// context - component this property applies to, and where the user can take the action and such</param>
			public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
			{
				return true;
			}

			#endregion
			#region GetStandardValues

			/// <summary>
			/// Provides a list of categories to pick from.
			/// </summary>
			/// <param name="context">Window Context</param>
			/// <returns>The sorted categories of the tools in the toolbars manager.</returns>
			public override StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
			{
				// Lists the distinct resolved categories of every tool in the owning manager,
				// sorted without regard to case. If there is no SharedProps context or no manager,
				// the base converter's values are used.
				if ( null != context && context.Instance is SharedProps )
				{
					// get the master tool bar
					UltraToolbarsManager tm = ((SharedProps)context.Instance).ToolbarsManager;
					if ( null != tm )
					{
						List<string> categoryList = new List<string>();

						// loop thru the tools
						foreach ( ToolBase cat in tm.Tools )
						{
							string category = cat.CategoryResolved;
							// Contains is case-sensitive, so entries that differ only in case both
							// appear in the list.
							if ( !categoryList.Contains( category ) )
							{
								categoryList.Add( category );
							}
						}
					
						// sort the categories alphabetically
						//
						categoryList.Sort( StringComparer.CurrentCultureIgnoreCase );

						return new StandardValuesCollection( categoryList );
					}
				}
				
				return base.GetStandardValues( context );
			}

			#endregion
		}
	}
}
