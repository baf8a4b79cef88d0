#region Using directives

using System;
using Infragistics.Shared;
using Infragistics.Win;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel;

#endregion // Using directives

namespace Infragistics.Win.UltraWinExplorerBar
{
	#region UltraExplorerBarGroupAppearances

	/// <summary>
	/// Provides access to various appearance options of a <see cref="UltraExplorerBarGroup"/>.
	/// </summary>
	/// <remarks>
	/// <para class="body">Appearances are used to control the look of <see cref="UltraExplorerBarGroup"/> header and item area.</para>
	/// <para class="body">There are a number of option that control the way a <see cref="UltraExplorerBarGroup"/> looks.</para>
	/// <para class="body">Generally what should be set in the style is the <see cref="Appearance"/> and <see cref="HeaderAppearance"/> properties. These appearances are used to control the defaults look of the group and the header.</para>
	/// <para class="body">Usually other appearances are used to give the end-users a hint about where the pointer is and whether they active or not. These include <see cref="SelectedAppearance"/>, <see cref="SelectedHeaderAppearance"/> (by default the SelectedAppearance is also used for the header), <see cref="ActiveAppearance"/>, <see cref="ActiveHeaderAppearance"/>, <see cref="HotTrackAppearance"/> and <see cref="HeaderHotTrackAppearance"/> (by default the HotTrackAppearance is also used for the header), , <see cref="NavigationPaneExpansionButtonHotTrackAppearance"/> and <see cref="NavigationPaneCollapsedGroupAreaHotTrackAppearance"/>.
	/// </para> 
	/// </remarks>
	/// <seealso cref="UltraExplorerBarAppearances"/>
	/// <seealso cref="UltraExplorerBarGroupSettings"/>
	[ Serializable ]
	[ TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) )]
	public class UltraExplorerBarGroupAppearances : Infragistics.Shared.SubObjectBase, ISerializable
	{
	    #region Private Member Variables

		private UltraExplorerBarGroupSettings	groupSettings = null;

		private AppearanceHolder	activeAppearanceHolder			= null;
		private AppearanceHolder	activeHeaderAppearanceHolder	= null;
		private AppearanceHolder	appearanceHolder				= null;
		private AppearanceHolder	editAppearanceHolder			= null;
		private AppearanceHolder	headerAppearanceHolder			= null;
		private AppearanceHolder	headerHotTrackAppearanceHolder	= null;
		private AppearanceHolder	hotTrackAppearanceHolder		= null;
		private AppearanceHolder	selectedAppearanceHolder		= null;
		private AppearanceHolder	selectedHeaderAppearanceHolder	= null;
		private AppearanceHolder	scrollButtonAppearanceHolder	= null;
		private AppearanceHolder	scrollButtonHotTrackAppearanceHolder = null;
		private AppearanceHolder	itemAreaAppearanceHolder		= null;

		private bool				isInitializing = false;

		private AppearanceHolder navigationPaneHeaderAppearanceHolder;

		private AppearanceHolder navigationOverflowButtonAppearanceHolder;
		private AppearanceHolder navigationOverflowButtonHotTrackAppearanceHolder;
		private AppearanceHolder navigationOverflowButtonSelectedAppearanceHolder;

		#region Nav Pane Mode
		private AppearanceHolder navigationPaneExpansionButtonAppearanceHolder;
		private AppearanceHolder navigationPaneExpansionButtonHotTrackAppearanceHolder;
		private AppearanceHolder navigationPaneCollapsedGroupAreaAppearanceHolder;
		private AppearanceHolder navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder;
		#endregion Nav Pane Mode

		#endregion Private Member Variables
		
	    #region Constructor

		/// <summary>
		/// Used by Clone; the instance has no group settings and so no ExplorerBar until Initialize
		/// is called.
		/// </summary>
		internal UltraExplorerBarGroupAppearances( )
		{
		}

		/// <summary>
		/// Keeps the owning settings, through which the ExplorerBar and its shared appearance
		/// collection are reached.
		/// </summary>
		internal UltraExplorerBarGroupAppearances( UltraExplorerBarGroupSettings groupSettings )
		{
			this.groupSettings = groupSettings;
		}
		#endregion Constructor

		#region Protected Constructor

		/// <summary>
		/// Protected constructor that is required for ISerializable interface.
		/// </summary>
		protected UltraExplorerBarGroupAppearances( SerializationInfo info, StreamingContext context ) 
		{
			// The enumerator visits every stored entry whatever its order; the switch picks out
			// the known names, and any other entry is skipped without error.
			SerializationInfoEnumerator e = info.GetEnumerator( );

			while ( e.MoveNext( ) )
			{
				#region Deserialization Setup
				// Each case name must match, character for character, the name written in
				// GetObjectData, or a saved appearance is silently lost when read back.
				switch ( e.Name )
				{
					case "ActiveAppearance":
						// Holders built here have no Collection and no change handler yet;
						// Initialize must be called afterwards to bind them to the control and
						// subscribe to them.
						this.activeAppearanceHolder = (AppearanceHolder)Shared.Serialization.Utils.DeserializeProperty( e.Current, typeof( AppearanceHolder ), null );
						break;
					case "ActiveHeaderAppearance":
						this.activeHeaderAppearanceHolder = (AppearanceHolder)Shared.Serialization.Utils.DeserializeProperty( e.Current, typeof( AppearanceHolder ), null );
						break;
					case "Appearance":
						this.appearanceHolder = (AppearanceHolder)Shared.Serialization.Utils.DeserializeProperty( e.Current, typeof( AppearanceHolder ), null );
						break;
					case "EditAppearance":
						this.editAppearanceHolder = (AppearanceHolder)Shared.Serialization.Utils.DeserializeProperty( e.Current, typeof( AppearanceHolder ), null );
						break;
					case "HeaderAppearance":
						this.headerAppearanceHolder = (AppearanceHolder)Shared.Serialization.Utils.DeserializeProperty( e.Current, typeof( AppearanceHolder ), null );
						break;
					case "HeaderHotTrackAppearance":
						this.headerHotTrackAppearanceHolder = (AppearanceHolder)Shared.Serialization.Utils.DeserializeProperty( e.Current, typeof( AppearanceHolder ), null );
						break;
					case "HotTrackAppearance":
						this.hotTrackAppearanceHolder = (AppearanceHolder)Shared.Serialization.Utils.DeserializeProperty( e.Current, typeof( AppearanceHolder ), null );
						break;
					case "NavigationOverflowButtonAppearance":
						this.navigationOverflowButtonAppearanceHolder = (AppearanceHolder)Shared.Serialization.Utils.DeserializeProperty( e.Current, typeof( AppearanceHolder ), null );
						break;
					case "NavigationOverflowButtonHotTrackAppearance":
						this.navigationOverflowButtonHotTrackAppearanceHolder = (AppearanceHolder)Shared.Serialization.Utils.DeserializeProperty( e.Current, typeof( AppearanceHolder ), null );
						break;
					case "NavigationOverflowButtonSelectedAppearance":
						this.navigationOverflowButtonSelectedAppearanceHolder = (AppearanceHolder)Shared.Serialization.Utils.DeserializeProperty( e.Current, typeof( AppearanceHolder ), null );
						break;
					case "NavigationPaneHeaderAppearance":
						this.navigationPaneHeaderAppearanceHolder = (AppearanceHolder)Shared.Serialization.Utils.DeserializeProperty( e.Current, typeof( AppearanceHolder ), null );
						break;

					#region Nav Pane Mode
					case "NavigationPaneExpansionButtonAppearance":
						this.navigationPaneExpansionButtonAppearanceHolder = (AppearanceHolder)Shared.Serialization.Utils.DeserializeProperty( e.Current, typeof( AppearanceHolder ), null );
						break;
					case "NavigationPaneExpansionButtonHotTrackAppearance":
						this.navigationPaneExpansionButtonHotTrackAppearanceHolder = (AppearanceHolder)Shared.Serialization.Utils.DeserializeProperty( e.Current, typeof( AppearanceHolder ), null );
						break;
					case "NavigationPaneCollapsedGroupAreaAppearance":
						this.navigationPaneCollapsedGroupAreaAppearanceHolder = (AppearanceHolder)Shared.Serialization.Utils.DeserializeProperty( e.Current, typeof( AppearanceHolder ), null );
						break;
					case "NavigationPaneCollapsedGroupAreaHotTrackAppearance":
						this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder = (AppearanceHolder)Shared.Serialization.Utils.DeserializeProperty( e.Current, typeof( AppearanceHolder ), null );
						break;
					#endregion Nav Pane Mode

					case "SelectedAppearance":
						this.selectedAppearanceHolder = (AppearanceHolder)Shared.Serialization.Utils.DeserializeProperty( e.Current, typeof( AppearanceHolder ), null );
						break;
					case "SelectedHeaderAppearance":
						this.selectedHeaderAppearanceHolder = (AppearanceHolder)Shared.Serialization.Utils.DeserializeProperty( e.Current, typeof( AppearanceHolder ), null );
						break;
					case "ScrollButtonAppearance":
						this.scrollButtonAppearanceHolder = (AppearanceHolder)Shared.Serialization.Utils.DeserializeProperty( e.Current, typeof( AppearanceHolder ), null );
						break;
					case "ScrollButtonHotTrackAppearance":
						this.scrollButtonHotTrackAppearanceHolder = (AppearanceHolder)Shared.Serialization.Utils.DeserializeProperty( e.Current, typeof( AppearanceHolder ), null );
						break;
					case "ItemAreaAppearance":
						this.itemAreaAppearanceHolder = (AppearanceHolder)Shared.Serialization.Utils.DeserializeProperty( e.Current, typeof( AppearanceHolder ), null );
						break;
					// The tag is restored through the base class helper so that it is read the
					// same way SerializeTag wrote it.
					case "Tag":
						this.DeserializeTag( e.Current );
						break;
				}
				#endregion Deserialization Setup
			}
		}
		#endregion Protected Constructor

		#region ISerializable Interface

		/// <summary>
		/// ISerializable interface
		/// </summary>
		[ SecurityPermissionAttribute( System.Security.Permissions.SecurityAction.LinkDemand, SerializationFormatter=true ) ]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context ) 
		{
			#region Serialization Setup
			// Only appearances that report non-default values are written, so a default object
			// serializes to nothing except what SerializeTag adds, and missing names simply leave
			// holders null on load.
			if ( this.ShouldSerializeActiveAppearance() )
				Shared.Serialization.Utils.SerializeProperty( info, "ActiveAppearance", this.activeAppearanceHolder );

			if ( this.ShouldSerializeActiveHeaderAppearance() )
				Shared.Serialization.Utils.SerializeProperty( info, "ActiveHeaderAppearance", this.activeHeaderAppearanceHolder );

			if ( this.ShouldSerializeAppearance() )
				Shared.Serialization.Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

			if ( this.ShouldSerializeEditAppearance() )
				Shared.Serialization.Utils.SerializeProperty( info, "EditAppearance", this.editAppearanceHolder );

			if ( this.ShouldSerializeHeaderAppearance() )
				Shared.Serialization.Utils.SerializeProperty( info, "HeaderAppearance", this.headerAppearanceHolder );

			if ( this.ShouldSerializeHeaderHotTrackAppearance() )
				Shared.Serialization.Utils.SerializeProperty( info, "HeaderHotTrackAppearance", this.headerHotTrackAppearanceHolder );

			if ( this.ShouldSerializeNavigationOverflowButtonAppearance() )
				Shared.Serialization.Utils.SerializeProperty( info, "NavigationOverflowButtonAppearance", this.navigationOverflowButtonAppearanceHolder );

			if ( this.ShouldSerializeNavigationOverflowButtonSelectedAppearance() )
				Shared.Serialization.Utils.SerializeProperty( info, "NavigationOverflowButtonSelectedAppearance", this.navigationOverflowButtonSelectedAppearanceHolder );
			
			if ( this.ShouldSerializeNavigationOverflowButtonHotTrackAppearance() )
				Shared.Serialization.Utils.SerializeProperty( info, "NavigationOverflowButtonHotTrackAppearance", this.navigationOverflowButtonHotTrackAppearanceHolder );

			if ( this.ShouldSerializeNavigationPaneHeaderAppearance() )
				Shared.Serialization.Utils.SerializeProperty( info, "NavigationPaneHeaderAppearance", this.navigationPaneHeaderAppearanceHolder );

			if ( this.ShouldSerializeSelectedAppearance() )
				Shared.Serialization.Utils.SerializeProperty( info, "SelectedAppearance", this.selectedAppearanceHolder );

			if ( this.ShouldSerializeSelectedHeaderAppearance() )
				Shared.Serialization.Utils.SerializeProperty( info, "SelectedHeaderAppearance", this.selectedHeaderAppearanceHolder );

			if ( this.ShouldSerializeScrollButtonAppearance() )
				Shared.Serialization.Utils.SerializeProperty( info, "ScrollButtonAppearance", this.scrollButtonAppearanceHolder );

			if ( this.ShouldSerializeScrollButtonHotTrackAppearance() )
				Shared.Serialization.Utils.SerializeProperty( info, "ScrollButtonHotTrackAppearance", this.scrollButtonHotTrackAppearanceHolder );

			#region Nav Pane Mode
			if ( this.ShouldSerializeNavigationPaneExpansionButtonAppearance() )
				Shared.Serialization.Utils.SerializeProperty( info, "NavigationPaneExpansionButtonAppearance", this.navigationPaneExpansionButtonAppearanceHolder );

			if ( this.ShouldSerializeNavigationPaneExpansionButtonHotTrackAppearance() )
				Shared.Serialization.Utils.SerializeProperty( info, "NavigationPaneExpansionButtonHotTrackAppearance", this.navigationPaneExpansionButtonHotTrackAppearanceHolder );

			if ( this.ShouldSerializeNavigationPaneCollapsedGroupAreaAppearance() )
				Shared.Serialization.Utils.SerializeProperty( info, "NavigationPaneCollapsedGroupAreaAppearance", this.navigationPaneCollapsedGroupAreaAppearanceHolder );

			if ( this.ShouldSerializeNavigationPaneCollapsedGroupAreaHotTrackAppearance() )
				Shared.Serialization.Utils.SerializeProperty( info, "NavigationPaneCollapsedGroupAreaHotTrackAppearance", this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder );
			#endregion Nav Pane Mode

			if ( this.ShouldSerializeItemAreaAppearance() )
				Shared.Serialization.Utils.SerializeProperty( info, "ItemAreaAppearance", this.itemAreaAppearanceHolder );

			// The tag is written whatever the appearance state, leaving it to SerializeTag to
			// decide whether anything is stored.
			this.SerializeTag( info );
			#endregion Serialization Setup
		}
		#endregion ISerializable Interface

		#region OnSubObjectPropChanged

		/// <summary>
		/// Method that will be called when a property of a sub object changes.
		/// </summary>
		/// <param name="propChange">Notification object.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			#region Refactored
			// The branches are tested in order and at most one runs, so a source appearance is
			// matched to the first holder whose root appearance it is; the Has check comes first
			// so that a null or empty holder is never dereferenced.
			if ( this.HasAppearance && this.appearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
			else if( this.HasActiveAppearance && this.activeAppearanceHolder.RootAppearance == propChange.Source )
				// notify the primary subscriber to the property change perhaps
				// some other UltraWinEditor
				//
				this.NotifyPropChange( PropertyIds.ActiveAppearance, propChange );
			else if ( this.HasActiveHeaderAppearance && this.activeHeaderAppearanceHolder.RootAppearance == propChange.Source )
				// notify the primary subscriber to the property change perhaps
				// some other UltraWinEditor
				//
				this.NotifyPropChange( PropertyIds.ActiveHeaderAppearance, propChange );
			else if ( this.HasEditAppearance && this.editAppearanceHolder.RootAppearance == propChange.Source )
				// notify the primary subscriber to the property change perhaps
				// some other UltraWinEditor
				//
				this.NotifyPropChange( PropertyIds.EditAppearance, propChange );
			else if ( this.HasHeaderAppearance && this.headerAppearanceHolder.RootAppearance == propChange.Source )
				// notify the primary subscriber to the property change perhaps
				// some other UltraWinEditor
				//
				this.NotifyPropChange( PropertyIds.HeaderAppearance, propChange );
			else if ( this.HasHeaderHotTrackAppearance && this.headerHotTrackAppearanceHolder.RootAppearance == propChange.Source )
				// notify the primary subscriber to the property change perhaps
				// some other UltraWinEditor
				//
				this.NotifyPropChange( PropertyIds.HeaderHotTrackAppearance, propChange );
			else if ( this.HasHotTrackAppearance && this.hotTrackAppearanceHolder.RootAppearance == propChange.Source )
				// notify the primary subscriber to the property change perhaps
				// some other UltraWinEditor
				//
				this.NotifyPropChange( PropertyIds.HotTrackAppearance, propChange );
			else if (this.HasNavigationPaneHeaderAppearance && this.navigationPaneHeaderAppearanceHolder.RootAppearance == propChange.Source)
				this.NotifyPropChange(PropertyIds.NavigationPaneHeaderAppearance, propChange);
			else if( this.HasNavigationOverflowButtonAppearance && this.navigationOverflowButtonAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.NavigationOverflowButtonAppearance, propChange );
			else if( this.HasNavigationOverflowButtonHotTrackAppearance && this.navigationOverflowButtonHotTrackAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.NavigationOverflowButtonHotTrackAppearance, propChange );
			else if( this.HasNavigationOverflowButtonSelectedAppearance && this.navigationOverflowButtonSelectedAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.NavigationOverflowButtonSelectedAppearance, propChange );
			#region Nav Pane Mode
			else if( this.HasNavigationPaneExpansionButtonAppearance && this.navigationPaneExpansionButtonAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.NavigationPaneExpansionButtonAppearance, propChange );
			else if( this.HasNavigationPaneExpansionButtonHotTrackAppearance && this.navigationPaneExpansionButtonHotTrackAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.NavigationPaneExpansionButtonHotTrackAppearance, propChange );
			else if( this.HasNavigationPaneCollapsedGroupAreaAppearance && this.navigationPaneCollapsedGroupAreaAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.NavigationPaneCollapsedGroupAreaAppearance, propChange );
			else if( this.HasNavigationPaneCollapsedGroupAreaHotTrackAppearance && this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.NavigationPaneCollapsedGroupAreaHotTrackAppearance, propChange );
			#endregion Nav Pane Mode			
			else if ( this.HasSelectedAppearance && this.selectedAppearanceHolder.RootAppearance == propChange.Source )
				// notify the primary subscriber to the property change perhaps
				// some other UltraWinEditor
				//
				this.NotifyPropChange( PropertyIds.SelectedAppearance, propChange );
			else if ( this.HasSelectedHeaderAppearance && this.selectedHeaderAppearanceHolder.RootAppearance == propChange.Source )
				// notify the primary subscriber to the property change perhaps
				// some other UltraWinEditor
				//
				this.NotifyPropChange( PropertyIds.SelectedHeaderAppearance, propChange );
			else if ( this.HasScrollButtonAppearance && this.scrollButtonAppearanceHolder.RootAppearance == propChange.Source )
				// notify the primary subscriber to the property change perhaps
				// some other UltraWinEditor
				//
				this.NotifyPropChange( PropertyIds.ScrollButtonAppearance, propChange );
			else if ( this.HasScrollButtonHotTrackAppearance && this.scrollButtonHotTrackAppearanceHolder.RootAppearance == propChange.Source )
				// notify the primary subscriber to the property change perhaps
				// some other UltraWinEditor
				//
				this.NotifyPropChange( PropertyIds.ScrollButtonHotTrackAppearance, propChange );
			else if (this.HasItemAreaAppearance && this.itemAreaAppearanceHolder.RootAppearance == propChange.Source)
				this.NotifyPropChange(PropertyIds.ItemAreaAppearance, propChange);

			#endregion //Refactored
		}

		#endregion // OnSubObjectPropChanged

		/// <summary>
		/// Returns an empty string.
		/// </summary>
		public override string ToString( )
		{
			// An empty string keeps the expandable property grid row for this object from showing
			// a type name next to its expander.
			return string.Empty;
		}

		/// <summary>
		/// Provides access to the collection of default appearance attributes.
		/// </summary>
		/// <remarks>
		/// <P ALIGN="left">There are several properties available for each appearance pertaining to fonts, colors, alignment, borders, and display. In addition, all sizing dimensions are expressed in pixels. For example, if a border width for a component is set to 2, the border will be two pixels wide. For more information on these properties, see <b>Appearance Object</b>. </P> 
		/// </remarks>
		[ LocalizedDescription( "LD_UltraExplorerBarGroupAppearances_P_Appearance" )]
		[ LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			// The holder is created lazily on first read, so merely reading the property allocates
			// a holder; HasAppearance stays false until an appearance is actually set on it.
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder( );
					// Subscribing when the holder is created means changes made through the
					// returned appearance are forwarded by OnSubObjectPropChanged.
					this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// The Collection is refreshed on every read because the object may have been
				// attached to a control after the holder was created; with no control the holder
				// keeps whatever Collection it had.
				if ( null != this.ExplorerBar )
					this.appearanceHolder.Collection = this.ExplorerBar.Appearances;

				// The returned object comes from the holder, so callers editing it change this
				// group's appearance in place.
				return this.appearanceHolder.Appearance;
			}
			set
			{
				// The assignment is skipped only when the holder already has an appearance equal
				// to the new value; an unset holder is always written, even with the same value,
				// so that it becomes set.
				if ( this.appearanceHolder == null || !this.appearanceHolder.HasAppearance || value != appearanceHolder.Appearance)
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder( );
						this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					if ( null != this.ExplorerBar )
						this.appearanceHolder.Collection = this.ExplorerBar.Appearances;

					// The Collection is set before the appearance, so the holder already knows the
					// control's appearance collection when it takes the new value.
					this.appearanceHolder.Appearance = value;

					// While InitializeFrom is copying, the notice is suppressed; outside it, each
					// assignment raises exactly one notice for this property.
					if (!this.isInitializing)
						this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="Appearance"/> property is set to a non-default value.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasAppearance
		{
			get
			{
				// True only when a holder exists and reports an appearance, so this never creates
				// a holder, unlike the Appearance getter.
				return this.appearanceHolder != null && this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Evaluates the object to determine if it has any non-default properties that should be serialized by the Forms designer.
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{
			// Both conditions are needed: the holder must exist with an appearance, and the holder
			// itself must have values worth saving to code or to a stream.
			return HasAppearance && appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="Appearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance( )
		{
			// Resetting an unset appearance does nothing and raises no notice, so Reset on a
			// default object is silent.
			if ( HasAppearance )
			{
				// The holder is reset in place and kept, so the change handler attached to it
				// stays subscribed.
				appearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.Appearance);
			}
		}

		/// <summary>
		/// Provides access to the collection of default appearance attributes for an active item.
		/// </summary>
		/// <remarks>
		/// <P ALIGN="left">There are several properties available for each appearance pertaining to fonts, colors, alignment, borders, and display. In addition, all sizing dimensions are expressed in pixels. For example, if a border width for a component is set to 2, the border will be two pixels wide. For more information on these properties, see <b>Appearance Object</b>. </P> 
		/// </remarks>
		[ LocalizedDescription( "LD_UltraExplorerBarGroupAppearances_P_ActiveAppearance" )]
		[ LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ActiveAppearance
		{
			get
			{
				if ( null == this.activeAppearanceHolder )
				{
					this.activeAppearanceHolder = new AppearanceHolder( );
					this.activeAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.ExplorerBar )
					this.activeAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.activeAppearanceHolder.Appearance;
			}
			set
			{
				// Same rule as Appearance: the value is stored unless the holder already has an
				// equal appearance.
				if ( this.activeAppearanceHolder == null || !this.activeAppearanceHolder.HasAppearance || value != activeAppearanceHolder.Appearance )
				{
					if ( null == this.activeAppearanceHolder )
					{
						this.activeAppearanceHolder = new AppearanceHolder( );
						this.activeAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					if ( null != this.ExplorerBar )
						this.activeAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.activeAppearanceHolder.Appearance = value;

					if ( !this.isInitializing)
						this.NotifyPropChange( PropertyIds.ActiveAppearance );
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="ActiveAppearance"/> property is set to a non-default value.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasActiveAppearance
		{
			get
			{
				return this.activeAppearanceHolder != null && this.activeAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Evaluates the object to determine if it has any non-default properties that should be serialized by the Forms designer.
		/// </summary>
		protected bool ShouldSerializeActiveAppearance()
		{
			return HasActiveAppearance && activeAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="ActiveAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetActiveAppearance( )
		{
			if ( HasActiveAppearance )
			{
				activeAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.ActiveAppearance);
			}
		}

		/// <summary>
		/// Provides access to the collection of default appearance attributes for an active header.
		/// </summary>
		/// <remarks>
		/// <P ALIGN="left">There are several properties available for each appearance pertaining to fonts, colors, alignment, borders, and display. In addition, all sizing dimensions are expressed in pixels. For example, if a border width for a component is set to 2, the border will be two pixels wide. For more information on these properties, see <b>Appearance Object</b>. </P> 
		/// </remarks>
		[ LocalizedDescription( "LD_UltraExplorerBarGroupAppearances_P_ActiveHeaderAppearance" )]
		[ LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ActiveHeaderAppearance
		{
			get
			{
				if ( null == this.activeHeaderAppearanceHolder )
				{
					this.activeHeaderAppearanceHolder = new AppearanceHolder( );
					this.activeHeaderAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.ExplorerBar )
					this.activeHeaderAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.activeHeaderAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.activeHeaderAppearanceHolder == null || !this.activeHeaderAppearanceHolder.HasAppearance || value != activeHeaderAppearanceHolder.Appearance )
				{
					if ( null == this.activeHeaderAppearanceHolder )
					{
						this.activeHeaderAppearanceHolder = new AppearanceHolder( );
						this.activeHeaderAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					if ( null != this.ExplorerBar )
						this.activeHeaderAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.activeHeaderAppearanceHolder.Appearance = value;

					if (!this.isInitializing)
						this.NotifyPropChange( PropertyIds.ActiveHeaderAppearance );
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="ActiveHeaderAppearance"/> property is set to a non-default value.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasActiveHeaderAppearance
		{
			get
			{
				return this.activeHeaderAppearanceHolder != null && this.activeHeaderAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Evaluates the object to determine if it has any non-default properties that should be serialized by the Forms designer.
		/// </summary>
		protected bool ShouldSerializeActiveHeaderAppearance()
		{
			return HasActiveHeaderAppearance && activeHeaderAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="ActiveHeaderAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetActiveHeaderAppearance( )
		{
			if(HasActiveHeaderAppearance)
			{
				activeHeaderAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.ActiveHeaderAppearance);
			}
		}

		/// <summary>
		/// Provides access to the collection of default appearance attributes for an editable UltraWinEditor item.
		/// </summary>
		/// <remarks>
		/// <P ALIGN="left">There are several properties available for each appearance pertaining to fonts, colors, alignment, borders, and display. In addition, all sizing dimensions are expressed in pixels. For example, if a border width for a component is set to 2, the border will be two pixels wide. For more information on these properties, see <b>Appearance Object</b>. </P> 
		/// </remarks>
		[ LocalizedDescription( "LD_UltraExplorerBarGroupAppearances_P_EditAppearance" )]
		[ LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase EditAppearance
		{
			get
			{
				if ( null == this.editAppearanceHolder )
				{
					this.editAppearanceHolder = new AppearanceHolder( );
					this.editAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.ExplorerBar )
					this.editAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.editAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.editAppearanceHolder == null || !this.editAppearanceHolder.HasAppearance || value != editAppearanceHolder.Appearance )
				{
					if ( null == this.editAppearanceHolder )
					{
						this.editAppearanceHolder = new AppearanceHolder( );
						this.editAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					if ( null != this.ExplorerBar )
						this.editAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.editAppearanceHolder.Appearance = value;

					if (!this.isInitializing)
						this.NotifyPropChange( PropertyIds.EditAppearance );
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="EditAppearance"/> property is set to a non-default value.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasEditAppearance
		{
			get
			{
				return this.editAppearanceHolder != null && this.editAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Evaluates the object to determine if it has any non-default properties that should be serialized by the Forms designer.
		/// </summary>
		protected bool ShouldSerializeEditAppearance()
		{
			return HasEditAppearance && editAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="EditAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetEditAppearance( )
		{
			if(HasEditAppearance)
			{
				editAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.EditAppearance);
			}
		}

		/// <summary>
		/// Provides access to the collection of default appearance attributes for the headers in the explorer bar.
		/// </summary>
		/// <remarks>
		/// <P ALIGN="left">There are several properties available for each appearance pertaining to fonts, colors, alignment, borders, and display. In addition, all sizing dimensions are expressed in pixels. For example, if a border width for a component is set to 2, the border will be two pixels wide. For more information on these properties, see <b>Appearance Object</b>. </P> 
		/// </remarks>
		[ LocalizedDescription( "LD_UltraExplorerBarGroupAppearances_P_HeaderAppearance" )]
		[ LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase HeaderAppearance
		{
			get
			{
				if ( null == this.headerAppearanceHolder )
				{
					this.headerAppearanceHolder = new AppearanceHolder( );
					this.headerAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.ExplorerBar )
					this.headerAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.headerAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.headerAppearanceHolder == null || !this.headerAppearanceHolder.HasAppearance || value != headerAppearanceHolder.Appearance )
				{
					if ( null == this.headerAppearanceHolder )
					{
						this.headerAppearanceHolder = new AppearanceHolder( );
						this.headerAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					if ( null != this.ExplorerBar )
						this.headerAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.headerAppearanceHolder.Appearance = value;

					if (!this.isInitializing)
						this.NotifyPropChange( PropertyIds.HeaderAppearance );
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="HeaderAppearance"/> property is set to a non-default value.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasHeaderAppearance
		{
			get
			{
				return this.headerAppearanceHolder != null && this.headerAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Evaluates the object to determine if it has any non-default properties that should be serialized by the Forms designer.
		/// </summary>
		protected bool ShouldSerializeHeaderAppearance()
		{
			return HasHeaderAppearance && headerAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="HeaderAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHeaderAppearance( )
		{
			if(HasHeaderAppearance)
			{
				headerAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.HeaderAppearance);
			}
		}

		/// <summary>
		/// Provides access to the collection of default appearance attributes for a header when the mouse is hovering over it.
		/// </summary>
		/// <remarks>
		/// <P ALIGN="left">There are several properties available for each appearance pertaining to fonts, colors, alignment, borders, and display. In addition, all sizing dimensions are expressed in pixels. For example, if a border width for a component is set to 2, the border will be two pixels wide. For more information on these properties, see <b>Appearance Object</b>. </P> 
		/// </remarks>
		[ LocalizedDescription( "LD_UltraExplorerBarGroupAppearances_P_HeaderHotTrackAppearance" )]
		[ LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase HeaderHotTrackAppearance
		{
			get
			{
				if ( null == this.headerHotTrackAppearanceHolder )
				{
					this.headerHotTrackAppearanceHolder = new AppearanceHolder( );
					this.headerHotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.ExplorerBar )
					this.headerHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.headerHotTrackAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.headerHotTrackAppearanceHolder == null || !this.headerHotTrackAppearanceHolder.HasAppearance || value != headerHotTrackAppearanceHolder.Appearance )
				{
					if ( null == this.headerHotTrackAppearanceHolder )
					{
						this.headerHotTrackAppearanceHolder = new AppearanceHolder( );
						this.headerHotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					if ( null != this.ExplorerBar )
						this.headerHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.headerHotTrackAppearanceHolder.Appearance = value;

					if (!this.isInitializing)
						this.NotifyPropChange( PropertyIds.HeaderHotTrackAppearance );
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="HeaderHotTrackAppearance"/> property is set to a non-default value.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasHeaderHotTrackAppearance
		{
			get
			{
				return this.headerHotTrackAppearanceHolder != null && this.headerHotTrackAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Evaluates the object to determine if it has any non-default properties that should be serialized by the Forms designer.
		/// </summary>
		protected bool ShouldSerializeHeaderHotTrackAppearance()
		{
			return HasHeaderHotTrackAppearance && headerHotTrackAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="HeaderHotTrackAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHeaderHotTrackAppearance( )
		{
			if(HasHeaderHotTrackAppearance)
			{
				headerHotTrackAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.HeaderHotTrackAppearance);
			}
		}

		/// <summary>
		/// Provides access to the collection of default appearance attributes for an active UltraWinEditor item (maintained for backwards compatibility).
		/// </summary>
		/// <remarks>
		/// <P ALIGN="left">There are several properties available for each appearance pertaining to fonts, colors, alignment, borders, and display. In addition, all sizing dimensions are expressed in pixels. For example, if a border width for a component is set to 2, the border will be two pixels wide. For more information on these properties, see <b>Appearance Object</b>. </P> 
		/// </remarks>
		[ LocalizedDescription( "LD_UltraExplorerBarGroupAppearances_P_HotTrackAppearance" )]
		[ LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase HotTrackAppearance
		{
			get
			{
				if ( null == this.hotTrackAppearanceHolder )
				{
					this.hotTrackAppearanceHolder = new AppearanceHolder( );
					this.hotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.ExplorerBar )
					this.hotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.hotTrackAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.hotTrackAppearanceHolder == null || !this.hotTrackAppearanceHolder.HasAppearance || value != hotTrackAppearanceHolder.Appearance )
				{
					if ( null == this.hotTrackAppearanceHolder )
					{
						this.hotTrackAppearanceHolder = new AppearanceHolder( );
						this.hotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					if ( null != this.ExplorerBar )
						this.hotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.hotTrackAppearanceHolder.Appearance = value;

					if (!this.isInitializing)
						this.NotifyPropChange( PropertyIds.HotTrackAppearance );
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="HotTrackAppearance"/> property is set to a non-default value.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasHotTrackAppearance
		{
			get
			{
				return this.hotTrackAppearanceHolder != null && this.hotTrackAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Evaluates the object to determine if it has any non-default properties that should be serialized by the Forms designer.
		/// </summary>
		protected bool ShouldSerializeHotTrackAppearance()
		{
			return HasHotTrackAppearance && hotTrackAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="HotTrackAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHotTrackAppearance( )
		{
			if(HasHotTrackAppearance)
			{
				hotTrackAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.HotTrackAppearance);
			}
		}

        #region Paging

        /// <summary>
        /// Provides access to the collection of default appearance attributes 
        /// for the overflow button (if enabled) in the GroupsHeader area of the
        /// <see cref="UltraExplorerBar"/>
        /// </summary>
		/// <remarks>
		/// <P ALIGN="left">There are several properties available for each appearance pertaining to fonts, colors, alignment, borders, and display. In addition, all sizing dimensions are expressed in pixels. For example, if a border width for a component is set to 2, the border will be two pixels wide. For more information on these properties, see <b>Appearance Object</b>. </P> 
		/// </remarks>
		/// <seealso cref="UltraExplorerBarGroupSettings.NavigationPaneOverflowButtonType"/>
		/// <seealso cref="UltraExplorerBarGroupSettings.NavigationPaneMaxGroupHeaderCount"/>
        [LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_NavigationOverflowButtonAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase NavigationOverflowButtonAppearance
        {
            get
            {
                if (null == this.navigationOverflowButtonAppearanceHolder)
                {
                    this.navigationOverflowButtonAppearanceHolder = new AppearanceHolder();
                    this.navigationOverflowButtonAppearanceHolder.SubObjectPropChanged +=
                        new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                if (null != this.ExplorerBar)
                    this.navigationOverflowButtonAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                return this.navigationOverflowButtonAppearanceHolder.Appearance;
            }
            set
            {
				// Same rule as Appearance: the value is stored unless the holder already has an
				// equal appearance, and the notice is suppressed during InitializeFrom.
				if (this.navigationOverflowButtonAppearanceHolder == null || !this.navigationOverflowButtonAppearanceHolder.HasAppearance || value != navigationOverflowButtonAppearanceHolder.Appearance)
				{
					if ( null == this.navigationOverflowButtonAppearanceHolder )
					{
						this.navigationOverflowButtonAppearanceHolder = new AppearanceHolder( );
						this.navigationOverflowButtonAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					if ( null != this.ExplorerBar )
						this.navigationOverflowButtonAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                    this.navigationOverflowButtonAppearanceHolder.Appearance = value;

					if (!this.isInitializing)
						this.NotifyPropChange( PropertyIds.NavigationOverflowButtonAppearance );
				}
            }
        }

        /// <summary>
        /// Returns a boolean indicating whether the Appearance has been set for this object.
        /// </summary>
		/// <seealso cref="UltraExplorerBarGroupSettings.NavigationPaneOverflowButtonType"/>
		/// <seealso cref="UltraExplorerBarGroupSettings.NavigationPaneMaxGroupHeaderCount"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasNavigationOverflowButtonAppearance
		{
			get
			{
                // Like the other Has properties, this never creates the holder, so it is safe to
                // call from serialization checks.
                return this.navigationOverflowButtonAppearanceHolder != null && this.navigationOverflowButtonAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Evaluates the object to determine if it has any non-default properties that should be serialized by the Forms designer.
		/// </summary>
		protected bool ShouldSerializeNavigationOverflowButtonAppearance()
		{
            return HasNavigationOverflowButtonAppearance && navigationOverflowButtonAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="NavigationOverflowButtonAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNavigationOverflowButtonAppearance()
		{
			if(HasNavigationOverflowButtonAppearance)
			{
                navigationOverflowButtonAppearanceHolder.Reset();
                this.NotifyPropChange(PropertyIds.NavigationOverflowButtonAppearance);
			}
		}


		/// <summary>
		/// Provides access to the collection of default appearance attributes 
		/// for the overflow button (if enabled) in the GroupsHeader area of the
		/// <see cref="UltraExplorerBar"/> if hot tracking is enabled.
		/// </summary>
		/// <remarks>
		/// <P ALIGN="left">There are several properties available for each appearance pertaining to fonts, colors, alignment, borders, and display. In addition, all sizing dimensions are expressed in pixels. For example, if a border width for a component is set to 2, the border will be two pixels wide. For more information on these properties, see <b>Appearance Object</b>. </P> 
		/// </remarks>
		/// <seealso cref="UltraExplorerBarGroupSettings.NavigationPaneOverflowButtonType"/>
		/// <seealso cref="UltraExplorerBarGroupSettings.NavigationPaneMaxGroupHeaderCount"/>
		[LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_NavigationOverflowButtonHotTrackAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase NavigationOverflowButtonHotTrackAppearance
        {
            get
            {
                if (null == this.navigationOverflowButtonHotTrackAppearanceHolder)
                {
                    this.navigationOverflowButtonHotTrackAppearanceHolder = new AppearanceHolder();
                    this.navigationOverflowButtonHotTrackAppearanceHolder.SubObjectPropChanged +=
                        new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                if (null != this.ExplorerBar)
                    this.navigationOverflowButtonHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                return this.navigationOverflowButtonHotTrackAppearanceHolder.Appearance;
            }
            set
            {
				if (this.navigationOverflowButtonHotTrackAppearanceHolder == null || !this.navigationOverflowButtonHotTrackAppearanceHolder.HasAppearance || value != navigationOverflowButtonHotTrackAppearanceHolder.Appearance)
				{
					if ( null == this.navigationOverflowButtonHotTrackAppearanceHolder )
					{
						this.navigationOverflowButtonHotTrackAppearanceHolder = new AppearanceHolder( );
						this.navigationOverflowButtonHotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					if ( null != this.ExplorerBar )
						this.navigationOverflowButtonHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                    this.navigationOverflowButtonHotTrackAppearanceHolder.Appearance = value;

					if (!this.isInitializing)
						this.NotifyPropChange( PropertyIds.NavigationOverflowButtonHotTrackAppearance );
				}
            }
        }

		/// <summary>
		/// Returns a boolean indicating whether the Appearance has been set for this object.
		/// </summary>
		/// <seealso cref="UltraExplorerBarGroupSettings.NavigationPaneOverflowButtonType"/>
		/// <seealso cref="UltraExplorerBarGroupSettings.NavigationPaneMaxGroupHeaderCount"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasNavigationOverflowButtonHotTrackAppearance
		{
			get
			{
                return this.navigationOverflowButtonHotTrackAppearanceHolder != null && this.navigationOverflowButtonHotTrackAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Evaluates the object to determine if it has any non-default properties that should be serialized by the Forms designer.
		/// </summary>
		protected bool ShouldSerializeNavigationOverflowButtonHotTrackAppearance()
		{
            return HasNavigationOverflowButtonHotTrackAppearance && navigationOverflowButtonHotTrackAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="NavigationOverflowButtonHotTrackAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNavigationOverflowButtonHotTrackAppearance()
		{
			if(HasNavigationOverflowButtonHotTrackAppearance)
			{
                navigationOverflowButtonHotTrackAppearanceHolder.Reset();
                this.NotifyPropChange(PropertyIds.NavigationOverflowButtonHotTrackAppearance);
			}
		}

		/// <summary>
		/// Provides access to the collection of default appearance attributes 
		/// for the overflow button (if enabled) in the GroupsHeader area of the
		/// <see cref="UltraExplorerBar"/> if selected.
		/// </summary>
		/// <remarks>
		/// <P ALIGN="left">There are several properties available for each appearance pertaining to fonts, colors, alignment, borders, and display. In addition, all sizing dimensions are expressed in pixels. For example, if a border width for a component is set to 2, the border will be two pixels wide. For more information on these properties, see <b>Appearance Object</b>. </P> 
		/// </remarks>
		/// <seealso cref="UltraExplorerBarGroupSettings.NavigationPaneOverflowButtonType"/>
		/// <seealso cref="UltraExplorerBarGroupSettings.NavigationPaneMaxGroupHeaderCount"/>
		[LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_NavigationOverflowButtonSelectedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase NavigationOverflowButtonSelectedAppearance
        {
            get
            {
                if (null == this.navigationOverflowButtonSelectedAppearanceHolder)
                {
                    this.navigationOverflowButtonSelectedAppearanceHolder = new AppearanceHolder();
                    this.navigationOverflowButtonSelectedAppearanceHolder.SubObjectPropChanged +=
                        new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                if (null != this.ExplorerBar)
                    this.navigationOverflowButtonSelectedAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                return this.navigationOverflowButtonSelectedAppearanceHolder.Appearance;
            }
            set
            {
				if (this.navigationOverflowButtonSelectedAppearanceHolder == null || !this.navigationOverflowButtonSelectedAppearanceHolder.HasAppearance || value != navigationOverflowButtonSelectedAppearanceHolder.Appearance)
				{
					if ( null == this.navigationOverflowButtonSelectedAppearanceHolder )
					{
						this.navigationOverflowButtonSelectedAppearanceHolder = new AppearanceHolder( );
						this.navigationOverflowButtonSelectedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					if ( null != this.ExplorerBar )
						this.navigationOverflowButtonSelectedAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                    this.navigationOverflowButtonSelectedAppearanceHolder.Appearance = value;

					if (!this.isInitializing)
						this.NotifyPropChange( PropertyIds.NavigationOverflowButtonSelectedAppearance );
				}
            }
        }

		/// <summary>
		/// Returns a boolean indicating whether the Appearance has been set for this object.
		/// </summary>
		/// <seealso cref="UltraExplorerBarGroupSettings.NavigationPaneOverflowButtonType"/>
		/// <seealso cref="UltraExplorerBarGroupSettings.NavigationPaneMaxGroupHeaderCount"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasNavigationOverflowButtonSelectedAppearance
		{
			get
			{
                return this.navigationOverflowButtonSelectedAppearanceHolder != null && this.navigationOverflowButtonSelectedAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Evaluates the object to determine if it has any non-default properties that should be serialized by the Forms designer.
		/// </summary>
		protected bool ShouldSerializeNavigationOverflowButtonSelectedAppearance()
		{
            return HasNavigationOverflowButtonSelectedAppearance && navigationOverflowButtonSelectedAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="NavigationOverflowButtonSelectedAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNavigationOverflowButtonSelectedAppearance()
		{
			if(HasNavigationOverflowButtonSelectedAppearance)
			{
                navigationOverflowButtonSelectedAppearanceHolder.Reset();
                this.NotifyPropChange(PropertyIds.NavigationOverflowButtonSelectedAppearance);
			}
		}

		/// <summary>
		/// Provides access to the collection of appearance attributes for the
		/// GroupsHeader area of the <see cref="UltraExplorerBar"/>.
		/// </summary>
		/// <remarks>
		/// <P ALIGN="left">There are several properties available for each appearance pertaining to fonts, colors, alignment, borders, and display. In addition, all sizing dimensions are expressed in pixels. For example, if a border width for a component is set to 2, the border will be two pixels wide. For more information on these properties, see <b>Appearance Object</b>. </P> 
		/// </remarks>
		[LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_NavigationPaneHeaderAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase NavigationPaneHeaderAppearance
        {
            get
            {
                if (null == this.navigationPaneHeaderAppearanceHolder)
                {
                    this.navigationPaneHeaderAppearanceHolder = new AppearanceHolder();
                    this.navigationPaneHeaderAppearanceHolder.SubObjectPropChanged +=
                        new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                if (null != this.ExplorerBar)
                    this.navigationPaneHeaderAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                return this.navigationPaneHeaderAppearanceHolder.Appearance;
            }
            set
            {
				if (this.navigationPaneHeaderAppearanceHolder == null || !this.navigationPaneHeaderAppearanceHolder.HasAppearance || value != navigationPaneHeaderAppearanceHolder.Appearance)
				{
					if ( null == this.navigationPaneHeaderAppearanceHolder )
					{
						this.navigationPaneHeaderAppearanceHolder = new AppearanceHolder( );
						this.navigationPaneHeaderAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					if ( null != this.ExplorerBar )
						this.navigationPaneHeaderAppearanceHolder.Collection = this.ExplorerBar.Appearances;

                    this.navigationPaneHeaderAppearanceHolder.Appearance = value;

					if (!this.isInitializing)
						this.NotifyPropChange( PropertyIds.NavigationPaneHeaderAppearance );
				}
            }
        }

        /// <summary>
        /// Returns a boolean indicating whether the Appearance has been set for this object.
        /// </summary>
		/// <seealso cref="UltraExplorerBarGroupSettings.NavigationPaneOverflowButtonType"/>
		/// <seealso cref="UltraExplorerBarGroupSettings.NavigationPaneMaxGroupHeaderCount"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasNavigationPaneHeaderAppearance
		{
			get
			{
                return this.navigationPaneHeaderAppearanceHolder != null && this.navigationPaneHeaderAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Evaluates the object to determine if it has any non-default properties that should be serialized by the Forms designer.
		/// </summary>
		protected bool ShouldSerializeNavigationPaneHeaderAppearance()
		{
            return HasNavigationPaneHeaderAppearance && navigationPaneHeaderAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="NavigationPaneHeaderAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNavigationPaneHeaderAppearance()
		{
			if(HasNavigationPaneHeaderAppearance)
			{
                navigationPaneHeaderAppearanceHolder.Reset();
                this.NotifyPropChange(PropertyIds.NavigationPaneHeaderAppearance);
			}
		}

		#endregion //Paging

		#region Nav Pane Mode

		/// <summary>
		/// Provides access to the collection of appearance attributes for the Expansion button in a
		/// <see cref="UltraExplorerBar"/> where <see cref="UltraExplorerBarGroupSettings.NavigationPaneDisplayMode"/>
		/// is set to <see cref="Infragistics.Win.UltraWinExplorerBar.NavigationPaneDisplayMode.CollapsedGroupButtons"/>.
		/// </summary>
		/// <remarks>
		/// <P ALIGN="left">There are several properties available for each appearance pertaining to fonts, colors, alignment, borders, and display. In addition, all sizing dimensions are expressed in pixels. For example, if a border width for a component is set to 2, the border will be two pixels wide. For more information on these properties, see <b>Appearance Object</b>. </P> 
		/// </remarks>
		[LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_NavigationPaneExpansionButtonAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase NavigationPaneExpansionButtonAppearance
		{
			get
			{
				if (null == this.navigationPaneExpansionButtonAppearanceHolder)
				{
					this.navigationPaneExpansionButtonAppearanceHolder = new AppearanceHolder();
					this.navigationPaneExpansionButtonAppearanceHolder.SubObjectPropChanged +=
						new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				if (null != this.ExplorerBar)
					this.navigationPaneExpansionButtonAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.navigationPaneExpansionButtonAppearanceHolder.Appearance;
			}
			set
			{
				if (this.navigationPaneExpansionButtonAppearanceHolder == null || !this.navigationPaneExpansionButtonAppearanceHolder.HasAppearance || value != navigationPaneExpansionButtonAppearanceHolder.Appearance)
				{
					if (null == this.navigationPaneExpansionButtonAppearanceHolder)
					{
						this.navigationPaneExpansionButtonAppearanceHolder = new AppearanceHolder();
						this.navigationPaneExpansionButtonAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					if (null != this.ExplorerBar)
						this.navigationPaneExpansionButtonAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.navigationPaneExpansionButtonAppearanceHolder.Appearance = value;

					if (!this.isInitializing)
						this.NotifyPropChange(PropertyIds.NavigationPaneExpansionButtonAppearance);
				}
			}
		}

		/// <summary>
		/// Returns a boolean indicating whether the Appearance has been set for this object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasNavigationPaneExpansionButtonAppearance
		{
			get
			{
				return this.navigationPaneExpansionButtonAppearanceHolder != null && this.navigationPaneExpansionButtonAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Evaluates the object to determine if it has any non-default
		/// properties that should be serialized by the Forms designer.
		/// </summary>
		protected bool ShouldSerializeNavigationPaneExpansionButtonAppearance()
		{
			return HasNavigationPaneExpansionButtonAppearance && navigationPaneExpansionButtonAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="NavigationPaneExpansionButtonAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNavigationPaneExpansionButtonAppearance()
		{
			if (HasNavigationPaneExpansionButtonAppearance)
			{
				navigationPaneExpansionButtonAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.NavigationPaneExpansionButtonAppearance);
			}
		}

		/// <summary>
		/// Provides access to the collection of appearance attributes for the Expansion button in a
		/// <see cref="UltraExplorerBar"/> where <see cref="UltraExplorerBarGroupSettings.NavigationPaneDisplayMode"/>
		/// is set to <see cref="Infragistics.Win.UltraWinExplorerBar.NavigationPaneDisplayMode.CollapsedGroupButtons"/>
		/// when the mouse is hovering over it.
		/// </summary>
		/// <remarks>
		/// <P ALIGN="left">There are several properties available for each appearance pertaining to fonts, colors, alignment, borders, and display. In addition, all sizing dimensions are expressed in pixels. For example, if a border width for a component is set to 2, the border will be two pixels wide. For more information on these properties, see <b>Appearance Object</b>. </P> 
		/// </remarks>
		[LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_NavigationPaneExpansionButtonHotTrackAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase NavigationPaneExpansionButtonHotTrackAppearance
		{
			get
			{
				if (null == this.navigationPaneExpansionButtonHotTrackAppearanceHolder)
				{
					this.navigationPaneExpansionButtonHotTrackAppearanceHolder = new AppearanceHolder();
					this.navigationPaneExpansionButtonHotTrackAppearanceHolder.SubObjectPropChanged +=
						new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				if (null != this.ExplorerBar)
					this.navigationPaneExpansionButtonHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.navigationPaneExpansionButtonHotTrackAppearanceHolder.Appearance;
			}
			set
			{
				if (this.navigationPaneExpansionButtonHotTrackAppearanceHolder == null || !this.navigationPaneExpansionButtonHotTrackAppearanceHolder.HasAppearance || value != navigationPaneExpansionButtonHotTrackAppearanceHolder.Appearance)
				{
					if (null == this.navigationPaneExpansionButtonHotTrackAppearanceHolder)
					{
						this.navigationPaneExpansionButtonHotTrackAppearanceHolder = new AppearanceHolder();
						this.navigationPaneExpansionButtonHotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					if (null != this.ExplorerBar)
						this.navigationPaneExpansionButtonHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.navigationPaneExpansionButtonHotTrackAppearanceHolder.Appearance = value;

					if (!this.isInitializing)
						this.NotifyPropChange(PropertyIds.NavigationPaneExpansionButtonHotTrackAppearance);
				}
			}
		}

		/// <summary>
		/// Returns a boolean indicating whether the Appearance has been set for this object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasNavigationPaneExpansionButtonHotTrackAppearance
		{
			get
			{
				return this.navigationPaneExpansionButtonHotTrackAppearanceHolder != null && this.navigationPaneExpansionButtonHotTrackAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Evaluates the object to determine if it has any non-default
		/// properties that should be serialized by the Forms designer.
		/// </summary>
		protected bool ShouldSerializeNavigationPaneExpansionButtonHotTrackAppearance()
		{
			return HasNavigationPaneExpansionButtonHotTrackAppearance && navigationPaneExpansionButtonHotTrackAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="NavigationPaneExpansionButtonHotTrackAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNavigationPaneExpansionButtonHotTrackAppearance()
		{
			if (HasNavigationPaneExpansionButtonHotTrackAppearance)
			{
				navigationPaneExpansionButtonHotTrackAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.NavigationPaneExpansionButtonHotTrackAppearance);
			}
		}

		/// <summary>
		/// Provides access to the collection of appearance attributes for the collapsed group area 
		/// in a <see cref="UltraExplorerBar"/> where <see cref="UltraExplorerBarGroupSettings.NavigationPaneDisplayMode"/>
		/// is set to <see cref="Infragistics.Win.UltraWinExplorerBar.NavigationPaneDisplayMode.CollapsedGroupButtons"/>.
		/// </summary>
		/// <remarks>
		/// <P ALIGN="left">There are several properties available for each appearance pertaining to fonts, colors, alignment, borders, and display. In addition, all sizing dimensions are expressed in pixels. For example, if a border width for a component is set to 2, the border will be two pixels wide. For more information on these properties, see <b>Appearance Object</b>. </P> 
		/// </remarks>
		[LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_NavigationPaneCollapsedGroupAreaAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase NavigationPaneCollapsedGroupAreaAppearance
		{
			get
			{
				if (null == this.navigationPaneCollapsedGroupAreaAppearanceHolder)
				{
					this.navigationPaneCollapsedGroupAreaAppearanceHolder = new AppearanceHolder();
					this.navigationPaneCollapsedGroupAreaAppearanceHolder.SubObjectPropChanged +=
						new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				if (null != this.ExplorerBar)
					this.navigationPaneCollapsedGroupAreaAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.navigationPaneCollapsedGroupAreaAppearanceHolder.Appearance;
			}
			set
			{
				if (this.navigationPaneCollapsedGroupAreaAppearanceHolder == null || !this.navigationPaneCollapsedGroupAreaAppearanceHolder.HasAppearance || value != navigationPaneCollapsedGroupAreaAppearanceHolder.Appearance)
				{
					if (null == this.navigationPaneCollapsedGroupAreaAppearanceHolder)
					{
						this.navigationPaneCollapsedGroupAreaAppearanceHolder = new AppearanceHolder();
						this.navigationPaneCollapsedGroupAreaAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					if (null != this.ExplorerBar)
						this.navigationPaneCollapsedGroupAreaAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.navigationPaneCollapsedGroupAreaAppearanceHolder.Appearance = value;

					if (!this.isInitializing)
						this.NotifyPropChange(PropertyIds.NavigationPaneCollapsedGroupAreaAppearance);
				}
			}
		}

		/// <summary>
		/// Returns a boolean indicating whether the Appearance has been set for this object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasNavigationPaneCollapsedGroupAreaAppearance
		{
			get
			{
				return this.navigationPaneCollapsedGroupAreaAppearanceHolder != null && this.navigationPaneCollapsedGroupAreaAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Evaluates the object to determine if it has any non-default properties that should be serialized by the Forms designer.
		/// </summary>
		protected bool ShouldSerializeNavigationPaneCollapsedGroupAreaAppearance()
		{
			return HasNavigationPaneCollapsedGroupAreaAppearance && navigationPaneCollapsedGroupAreaAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="NavigationPaneCollapsedGroupAreaAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNavigationPaneCollapsedGroupAreaAppearance()
		{
			if (HasNavigationPaneCollapsedGroupAreaAppearance)
			{
				navigationPaneCollapsedGroupAreaAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.NavigationPaneCollapsedGroupAreaAppearance);
			}
		}

		/// <summary>
		/// Provides access to the collection of appearance attributes in a 
		/// <see cref="UltraExplorerBar"/> where <see cref="UltraExplorerBarGroupSettings.NavigationPaneDisplayMode"/>
		/// is set to <see cref="Infragistics.Win.UltraWinExplorerBar.NavigationPaneDisplayMode.CollapsedGroupButtons"/>
		/// when the mouse is hovering over it.
		/// </summary>
		/// <remarks>
		/// <P ALIGN="left">There are several properties available for each appearance pertaining to fonts, colors, alignment, borders, and display. In addition, all sizing dimensions are expressed in pixels. For example, if a border width for a component is set to 2, the border will be two pixels wide. For more information on these properties, see <b>Appearance Object</b>. </P> 
		/// </remarks>
		[LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_NavigationPaneCollapsedGroupAreaHotTrackAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase NavigationPaneCollapsedGroupAreaHotTrackAppearance
		{
			get
			{
				if (null == this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder)
				{
					this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder = new AppearanceHolder();
					this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder.SubObjectPropChanged +=
						new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				if (null != this.ExplorerBar)
					this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder.Appearance;
			}
			set
			{
				// The three conditions are checked in order, so the Appearance of the holder is
				// read only after it is known to exist and hold an appearance.
				if (this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder == null || 
					!this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder.HasAppearance || 
					value != navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder.Appearance)
				{
					if (null == this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder)
					{
						this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder = new AppearanceHolder();
						this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					if (null != this.ExplorerBar)
						this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder.Appearance = value;

					if (!this.isInitializing)
						this.NotifyPropChange(PropertyIds.NavigationPaneCollapsedGroupAreaHotTrackAppearance);
				}
			}
		}

		/// <summary>
		/// Returns a boolean indicating whether the Appearance has been set for this object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasNavigationPaneCollapsedGroupAreaHotTrackAppearance
		{
			get
			{
				return this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder != null && this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Evaluates the object to determine if it has any non-default properties that should be serialized by the Forms designer.
		/// </summary>
		protected bool ShouldSerializeNavigationPaneCollapsedGroupAreaHotTrackAppearance()
		{
			return HasNavigationPaneCollapsedGroupAreaHotTrackAppearance && navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="NavigationPaneCollapsedGroupAreaHotTrackAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNavigationPaneCollapsedGroupAreaHotTrackAppearance()
		{
			if (HasNavigationPaneCollapsedGroupAreaHotTrackAppearance)
			{
				navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.NavigationPaneCollapsedGroupAreaHotTrackAppearance);
			}
		}


		#endregion Nav Pane Mode

		/// <summary>
		/// Provides access to the collection of default appearance attributes for selected items.
		/// </summary>
		/// <remarks>
		/// <P ALIGN="left">There are several properties available for each appearance pertaining to fonts, colors, alignment, borders, and display. In addition, all sizing dimensions are expressed in pixels. For example, if a border width for a component is set to 2, the border will be two pixels wide. For more information on these properties, see <b>Appearance Object</b>. </P> 
		/// </remarks>
		[ LocalizedDescription( "LD_UltraExplorerBarGroupAppearances_P_SelectedAppearance" )]
		[ LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase SelectedAppearance
		{
			get
			{
				if ( null == this.selectedAppearanceHolder )
				{
					this.selectedAppearanceHolder = new AppearanceHolder( );
					this.selectedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.ExplorerBar )
					this.selectedAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.selectedAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.selectedAppearanceHolder == null || !this.selectedAppearanceHolder.HasAppearance || value != selectedAppearanceHolder.Appearance )
				{
					if ( null == this.selectedAppearanceHolder )
					{
						this.selectedAppearanceHolder = new AppearanceHolder( );
						this.selectedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					if ( null != this.ExplorerBar )
						this.selectedAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.selectedAppearanceHolder.Appearance = value;

					if (!this.isInitializing)
						this.NotifyPropChange( PropertyIds.SelectedAppearance );
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="SelectedAppearance"/> property is set to a non-default value.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasSelectedAppearance
		{
			get
			{
				return this.selectedAppearanceHolder != null && this.selectedAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Evaluates the object to determine if it has any non-default properties that should be serialized by the Forms designer.
		/// </summary>
		protected bool ShouldSerializeSelectedAppearance()
		{
			return HasSelectedAppearance && selectedAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="SelectedAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSelectedAppearance( )
		{
			if(HasSelectedAppearance)
			{
				selectedAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.SelectedAppearance);
			}
		}

		/// <summary>
		/// Provides access to the collection of default appearance attributes for selected headers.
		/// </summary>
		/// <remarks>
		/// <P ALIGN="left">There are several properties available for each appearance pertaining to fonts, colors, alignment, borders, and display. In addition, all sizing dimensions are expressed in pixels. For example, if a border width for a component is set to 2, the border will be two pixels wide. For more information on these properties, see <b>Appearance Object</b>. </P> 
		/// </remarks>
		[ LocalizedDescription( "LD_UltraExplorerBarGroupAppearances_P_SelectedHeaderAppearance" )]
		[ LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase SelectedHeaderAppearance
		{
			get
			{
				if ( null == this.selectedHeaderAppearanceHolder )
				{
					this.selectedHeaderAppearanceHolder = new AppearanceHolder( );
					this.selectedHeaderAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.ExplorerBar )
					this.selectedHeaderAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.selectedHeaderAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.selectedHeaderAppearanceHolder == null || !this.selectedHeaderAppearanceHolder.HasAppearance || value != selectedHeaderAppearanceHolder.Appearance )
				{
					if ( null == this.selectedHeaderAppearanceHolder )
					{
						this.selectedHeaderAppearanceHolder = new AppearanceHolder( );
						this.selectedHeaderAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					if ( null != this.ExplorerBar )
						this.selectedHeaderAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.selectedHeaderAppearanceHolder.Appearance = value;

					if (!this.isInitializing)
						this.NotifyPropChange( PropertyIds.SelectedHeaderAppearance );
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="SelectedHeaderAppearance"/> property is set to a non-default value.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasSelectedHeaderAppearance
		{
			get
			{
				return this.selectedHeaderAppearanceHolder != null && this.selectedHeaderAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Evaluates the object to determine if it has any non-default properties that should be serialized by the Forms designer.
		/// </summary>
		protected bool ShouldSerializeSelectedHeaderAppearance()
		{
			return HasSelectedHeaderAppearance && selectedHeaderAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="SelectedHeaderAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSelectedHeaderAppearance( )
		{
			if(HasSelectedHeaderAppearance)
			{
				selectedHeaderAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.SelectedHeaderAppearance);
			}
		}

		/// <summary>
		/// Provides access to the collection of default appearance attributes for scroll arrow buttons.
		/// </summary>
		/// <remarks>
		/// <P ALIGN="left">There are several properties available for each appearance pertaining to fonts, colors, alignment, borders, and display. In addition, all sizing dimensions are expressed in pixels. For example, if a border width for a component is set to 2, the border will be two pixels wide. For more information on these properties, see <b>Appearance Object</b>. </P> 
		/// </remarks>
		[ LocalizedDescription( "LD_UltraExplorerBarGroupAppearances_P_ScrollButtonAppearance" )]
		[ LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ScrollButtonAppearance
		{
			get
			{
				if ( null == this.scrollButtonAppearanceHolder )
				{
					this.scrollButtonAppearanceHolder = new AppearanceHolder( );
					this.scrollButtonAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.ExplorerBar )
					this.scrollButtonAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.scrollButtonAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.scrollButtonAppearanceHolder == null || !this.scrollButtonAppearanceHolder.HasAppearance || value != scrollButtonAppearanceHolder.Appearance )
				{
					if ( null == this.scrollButtonAppearanceHolder )
					{
						this.scrollButtonAppearanceHolder = new AppearanceHolder( );
						this.scrollButtonAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					if ( null != this.ExplorerBar )
						this.scrollButtonAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					// The holder is bound to the control's collection before it receives the new
					// appearance, as in the other setters.
					this.scrollButtonAppearanceHolder.Appearance = value;

					if (!this.isInitializing)
						this.NotifyPropChange( PropertyIds.ScrollButtonAppearance );
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="ScrollButtonAppearance"/> property is set to a non-default value.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasScrollButtonAppearance
		{
			get
			{
				return this.scrollButtonAppearanceHolder != null && this.scrollButtonAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Evaluates the object to determine if it has any non-default properties that should be serialized by the Forms designer.
		/// </summary>
		protected bool ShouldSerializeScrollButtonAppearance()
		{
			return HasScrollButtonAppearance && scrollButtonAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="ScrollButtonAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetScrollButtonAppearance( )
		{
			if(HasScrollButtonAppearance)
			{
				scrollButtonAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.ScrollButtonAppearance);
			}
		}

		/// <summary>
		/// Provides access to the collection of default appearance attributes for scroll arrow buttons when the mouse is hovering over them.
		/// </summary>
		/// <remarks>
		/// <P ALIGN="left">There are several properties available for each appearance pertaining to fonts, colors, alignment, borders, and display. In addition, all sizing dimensions are expressed in pixels. For example, if a border width for a component is set to 2, the border will be two pixels wide. For more information on these properties, see <b>Appearance Object</b>. </P> 
		/// </remarks>
		[ LocalizedDescription( "LD_UltraExplorerBarGroupAppearances_P_ScrollButtonHotTrackAppearance" )]
		[ LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ScrollButtonHotTrackAppearance
		{
			get
			{
				if ( null == this.scrollButtonHotTrackAppearanceHolder )
				{
					this.scrollButtonHotTrackAppearanceHolder = new AppearanceHolder( );
					this.scrollButtonHotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.ExplorerBar )
					this.scrollButtonHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.scrollButtonHotTrackAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.scrollButtonHotTrackAppearanceHolder == null || !this.scrollButtonHotTrackAppearanceHolder.HasAppearance || value != scrollButtonHotTrackAppearanceHolder.Appearance )
				{
					if ( null == this.scrollButtonHotTrackAppearanceHolder )
					{
						this.scrollButtonHotTrackAppearanceHolder = new AppearanceHolder( );
						this.scrollButtonHotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					if ( null != this.ExplorerBar )
						this.scrollButtonHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.scrollButtonHotTrackAppearanceHolder.Appearance = value;

					if (!this.isInitializing)
						this.NotifyPropChange( PropertyIds.ScrollButtonHotTrackAppearance );
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="ScrollButtonHotTrackAppearance"/> property is set to a non-default value.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasScrollButtonHotTrackAppearance
		{
			get
			{
				return this.scrollButtonHotTrackAppearanceHolder != null && this.scrollButtonHotTrackAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Evaluates the object to determine if it has any non-default properties that should be serialized by the Forms designer.
		/// </summary>
		protected bool ShouldSerializeScrollButtonHotTrackAppearance()
		{
			return HasScrollButtonHotTrackAppearance && scrollButtonHotTrackAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="ScrollButtonHotTrackAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetScrollButtonHotTrackAppearance( )
		{
			if(HasScrollButtonHotTrackAppearance)
			{
				scrollButtonHotTrackAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.ScrollButtonHotTrackAppearance);
			}
		}

		/// <summary>
		/// Provides access to the collection of appearance attributes for the item area of an 
		/// <see cref="UltraExplorerBarGroup"/> when the item area is visible.
		/// </summary>
		/// <remarks>
		/// <P ALIGN="left">There are several properties available for each appearance pertaining to fonts, colors, alignment, borders, and display. In addition, all sizing dimensions are expressed in pixels. For example, if a border width for a component is set to 2, the border will be two pixels wide. For more information on these properties, see <b>Appearance Object</b>. </P> 
		/// </remarks>
		[ LocalizedDescription( "LD_UltraExplorerBarGroupAppearances_P_ItemAreaAppearance" )]
		[ LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ItemAreaAppearance
		{
			get
			{
				if ( null == this.itemAreaAppearanceHolder )
				{
					this.itemAreaAppearanceHolder = new AppearanceHolder( );
					this.itemAreaAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.ExplorerBar )
					this.itemAreaAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.itemAreaAppearanceHolder.Appearance;
			}
			set
			{
				// Same lazy creation, binding and notification rule as the other appearance
				// setters.
				if ( this.itemAreaAppearanceHolder == null || !this.itemAreaAppearanceHolder.HasAppearance || value != itemAreaAppearanceHolder.Appearance )
				{
					if ( null == this.itemAreaAppearanceHolder )
					{
						this.itemAreaAppearanceHolder = new AppearanceHolder( );
						this.itemAreaAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					if ( null != this.ExplorerBar )
						this.itemAreaAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.itemAreaAppearanceHolder.Appearance = value;

					if (!this.isInitializing)
						this.NotifyPropChange( PropertyIds.ItemAreaAppearance );
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="ItemAreaAppearance"/> property is set to a non-default value.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasItemAreaAppearance
		{
			get
			{
				return this.itemAreaAppearanceHolder != null && this.itemAreaAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Evaluates the object to determine if it has any non-default properties that should be serialized by the Forms designer.
		/// </summary>
		protected bool ShouldSerializeItemAreaAppearance()
		{
			return HasItemAreaAppearance && itemAreaAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="ItemAreaAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetItemAreaAppearance( )
		{
			if(HasItemAreaAppearance)
			{
				itemAreaAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.ItemAreaAppearance);
			}
		}

		#region Internal/Private Properties

		/// <summary>
		/// Null when the object was built by the parameterless constructor and not yet initialized.
		/// </summary>
		internal UltraExplorerBarGroupSettings GroupSettings
		{
			get
			{
				return this.groupSettings;
			}
		}

		/// <summary>
		/// Reads through GroupSettings without a null check, so this throws when no group settings
		/// have been assigned.
		/// </summary>
		internal UltraExplorerBarGroup Group
		{
			get
			{
				// Throws a null reference exception when groupSettings is null, unlike
				// ExplorerBar, which returns null.
				return this.GroupSettings.Group;
			}
		}

		internal UltraExplorerBar ExplorerBar
		{
			get
			{
				// Returns null rather than throwing when there are no group settings, which is why
				// every getter and setter tests it before binding a Collection.
				return this.groupSettings == null ? null : this.groupSettings.ExplorerBar;
			}
		}

		#endregion Internal/Private Properties

		#region Methods

		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		public virtual void Reset( )
		{
			// Each reset call raises its own notice only if that appearance was set, so a full
			// reset fires one notice per appearance that had a value.
			this.ResetAppearance( );
			this.ResetActiveAppearance( );
			this.ResetActiveHeaderAppearance( );
			this.ResetEditAppearance( );
			this.ResetHeaderAppearance( );
			this.ResetHeaderHotTrackAppearance( );
			this.ResetHotTrackAppearance( );
            
            this.ResetNavigationPaneHeaderAppearance();
			this.ResetNavigationOverflowButtonAppearance();
			this.ResetNavigationOverflowButtonHotTrackAppearance();
            this.ResetNavigationOverflowButtonSelectedAppearance();           
			
			this.ResetSelectedAppearance( );
			this.ResetSelectedHeaderAppearance( );
			this.ResetScrollButtonAppearance( );
			this.ResetScrollButtonHotTrackAppearance( );
			this.ResetItemAreaAppearance( );

            // The tag is cleared through the base class, which owns the tag storage.
            base.ResetTag();

			#region Nav Pane Mode

			// The navigation pane mode appearances are reset after the tag; the order does not
			// matter because each reset touches only its own holder.
			this.ResetNavigationPaneExpansionButtonAppearance();
			this.ResetNavigationPaneExpansionButtonHotTrackAppearance();
			this.ResetNavigationPaneCollapsedGroupAreaAppearance();
			this.ResetNavigationPaneCollapsedGroupAreaHotTrackAppearance();
			
			#endregion Nav Pane Mode
		}

		/// <summary>
		/// Evaluates the object to determine if it has any non-default properties that should be serialized by the Forms designer.
		/// </summary>
		protected internal virtual bool ShouldSerialize( )
		{
			// The object counts as non-default if any single appearance or the tag needs saving;
			// the designer uses this to decide whether to write this object at all.
			return this.ShouldSerializeAppearance()
				|| this.ShouldSerializeActiveAppearance()
				|| this.ShouldSerializeActiveHeaderAppearance()
				|| this.ShouldSerializeEditAppearance()
				|| this.ShouldSerializeHeaderAppearance()
				|| this.ShouldSerializeHeaderHotTrackAppearance()
				|| this.ShouldSerializeHotTrackAppearance()

                || this.ShouldSerializeNavigationPaneHeaderAppearance()

                || this.ShouldSerializeNavigationOverflowButtonAppearance()
				|| this.ShouldSerializeNavigationOverflowButtonHotTrackAppearance()
                || this.ShouldSerializeNavigationOverflowButtonSelectedAppearance()

				|| this.ShouldSerializeSelectedAppearance()
				|| this.ShouldSerializeSelectedHeaderAppearance()
				|| this.ShouldSerializeScrollButtonAppearance()
				|| this.ShouldSerializeScrollButtonHotTrackAppearance()
				|| this.ShouldSerializeItemAreaAppearance( )
				|| this.ShouldSerializeNavigationPaneExpansionButtonAppearance()
				|| this.ShouldSerializeNavigationPaneExpansionButtonHotTrackAppearance()
				|| this.ShouldSerializeNavigationPaneCollapsedGroupAreaAppearance()
				|| this.ShouldSerializeNavigationPaneCollapsedGroupAreaHotTrackAppearance()

				|| this.ShouldSerializeTag();
		}

		/// <summary>
		/// Returns a clone of this UltraExplorerBarGroupAppearances.
		/// </summary>
		/// <returns>A clone of this UltraExplorerBarGroupAppearances.</returns>
		internal UltraExplorerBarGroupAppearances Clone( )
		{
			// The parameterless constructor leaves groupSettings null, so the clone has no
			// ExplorerBar and its holders get no Collection until Initialize is called with
			// settings.
			UltraExplorerBarGroupAppearances colAppearance = new UltraExplorerBarGroupAppearances( );

			// InitializeFrom runs with isInitializing set, so building the clone raises no
			// property change notifications.
			colAppearance.InitializeFrom( this );
			return colAppearance;
		}

		/// <summary>
		/// Attaches this object to its group settings after construction or deserialization, when
		/// holders may already exist but were created without a Collection.
		/// </summary>
		internal void Initialize( UltraExplorerBarGroupSettings groupSettings )
		{
			// This assignment comes first because ExplorerBar is read through groupSettings; with
			// the old value the checks below would see the wrong control or none.
			this.groupSettings = groupSettings;

			// When the settings have no ExplorerBar there is no Appearances collection to bind, so
			// the holders are left untouched and are bound later by the property getters once a
			// control is reachable.
			if ( null != this.ExplorerBar )
			{
				if ( null != this.appearanceHolder )
				{
					// The Collection is assigned before the handler is attached, so a holder that
					// resolves its appearance from the control's collection does so before this
					// object starts listening to it.
					this.appearanceHolder.Collection = this.ExplorerBar.Appearances;
					// Each call adds another subscription, so calling Initialize more than once on
					// the same object attaches the handler again and one change would then be
					// reported once per subscription.
					this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.activeAppearanceHolder )
				{
					this.activeAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.activeAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.activeHeaderAppearanceHolder )
				{
					this.activeHeaderAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.activeHeaderAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.editAppearanceHolder )
				{
					this.editAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.editAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.headerAppearanceHolder )
				{
					this.headerAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.headerAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.headerHotTrackAppearanceHolder )
				{
					this.headerHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.headerHotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.hotTrackAppearanceHolder )
				{
					this.hotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.hotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

                #region Paging

				// The overflow button holders follow the same pattern as the others: bind to the
				// control's appearance collection, then subscribe to their changes.
				if (null != this.navigationOverflowButtonAppearanceHolder)
				{ 
					this.navigationOverflowButtonAppearanceHolder.Collection = this.ExplorerBar.Appearances;
                    this.navigationOverflowButtonAppearanceHolder.SubObjectPropChanged +=
						new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				if (null != this.navigationOverflowButtonHotTrackAppearanceHolder)
				{
					this.navigationOverflowButtonHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.navigationOverflowButtonHotTrackAppearanceHolder.SubObjectPropChanged +=
						new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				if (null != this.navigationOverflowButtonSelectedAppearanceHolder)
				{
					this.navigationOverflowButtonSelectedAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.navigationOverflowButtonSelectedAppearanceHolder.SubObjectPropChanged +=
						new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				if (null != this.navigationPaneHeaderAppearanceHolder)
				{
					this.navigationPaneHeaderAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.navigationPaneHeaderAppearanceHolder.SubObjectPropChanged +=
						new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

                #endregion //Paging

				#region Nav Pane Mode
				// The navigation pane mode holders are bound here too, so that appearances
				// restored by deserialization report changes once the object is attached.
				if (null != this.navigationPaneExpansionButtonAppearanceHolder)
				{
					this.navigationPaneExpansionButtonAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.navigationPaneExpansionButtonAppearanceHolder.SubObjectPropChanged +=
						new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				if (null != this.navigationPaneExpansionButtonHotTrackAppearanceHolder)
				{
					this.navigationPaneExpansionButtonHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.navigationPaneExpansionButtonHotTrackAppearanceHolder.SubObjectPropChanged +=
						new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				if (null != this.navigationPaneCollapsedGroupAreaAppearanceHolder)
				{
					this.navigationPaneCollapsedGroupAreaAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.navigationPaneCollapsedGroupAreaAppearanceHolder.SubObjectPropChanged +=
						new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				if (null != this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder)
				{
					this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder.SubObjectPropChanged +=
						new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				#endregion Nav Pane Mode

				if ( null != this.selectedAppearanceHolder )
				{
					this.selectedAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.selectedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.selectedHeaderAppearanceHolder )
				{
					this.selectedHeaderAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.selectedHeaderAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.scrollButtonAppearanceHolder )
				{
					this.scrollButtonAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.scrollButtonAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.scrollButtonHotTrackAppearanceHolder )
				{
					this.scrollButtonHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.scrollButtonHotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.itemAreaAppearanceHolder )
				{
					this.itemAreaAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.itemAreaAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
			}
		}

		/// <summary>
		/// Copies properties of a source UltraExplorerBarGroupAppearances object into this one.
		/// </summary>
		/// <param name="source">Source UltraExplorerBarGroupAppearances object whose properties to copy.</param>
		internal void InitializeFrom( UltraExplorerBarGroupAppearances source )
		{
			// Setting this flag first makes every property setter called below skip its own
			// NotifyPropChange, so copying many appearances raises no change notice per property.
			this.isInitializing = true;

			try
			{
				// Each appearance is copied only when the source actually holds one, so an unset
				// source property leaves the matching property on this object as it was rather
				// than overwriting it with a default.
				if ( source.HasAppearance )
					this.Appearance = (AppearanceBase)source.Appearance.Clone( );
				if ( source.HasActiveAppearance )
					this.ActiveAppearance = (AppearanceBase)source.ActiveAppearance.Clone( );
				if ( source.HasActiveHeaderAppearance )
					this.ActiveHeaderAppearance = (AppearanceBase)source.ActiveHeaderAppearance.Clone( );
				if ( source.HasEditAppearance )
					this.EditAppearance = (AppearanceBase)source.EditAppearance.Clone( );
				if ( source.HasHeaderAppearance )
					this.HeaderAppearance = (AppearanceBase)source.HeaderAppearance.Clone( );
				if ( source.HasHeaderHotTrackAppearance )
					this.HeaderHotTrackAppearance = (AppearanceBase)source.HeaderHotTrackAppearance.Clone( );
				if ( source.HasHotTrackAppearance )
					this.HotTrackAppearance = (AppearanceBase)source.HotTrackAppearance.Clone( );
				if ( source.HasItemAreaAppearance )
					this.ItemAreaAppearance = (AppearanceBase)source.ItemAreaAppearance.Clone( );

                #region Paging

                if (source.HasNavigationOverflowButtonAppearance)
					this.NavigationOverflowButtonAppearance = (AppearanceBase)source.NavigationOverflowButtonAppearance.Clone();
				if (source.HasNavigationOverflowButtonHotTrackAppearance)
					this.NavigationOverflowButtonHotTrackAppearance = (AppearanceBase)source.NavigationOverflowButtonHotTrackAppearance.Clone();
				if (source.HasNavigationOverflowButtonSelectedAppearance)
					this.NavigationOverflowButtonSelectedAppearance = (AppearanceBase)source.NavigationOverflowButtonSelectedAppearance.Clone();
				if (source.HasNavigationPaneHeaderAppearance)
					this.NavigationPaneHeaderAppearance = (AppearanceBase)source.NavigationPaneHeaderAppearance.Clone();
				if (source.HasNavigationPaneExpansionButtonAppearance)
					this.NavigationPaneExpansionButtonAppearance = (AppearanceBase)source.NavigationPaneExpansionButtonAppearance.Clone();
				if (source.HasNavigationPaneExpansionButtonHotTrackAppearance)
					this.NavigationPaneExpansionButtonHotTrackAppearance = (AppearanceBase)source.NavigationPaneExpansionButtonHotTrackAppearance.Clone();
				if (source.HasNavigationPaneCollapsedGroupAreaAppearance)
					this.NavigationPaneCollapsedGroupAreaAppearance = (AppearanceBase)source.NavigationPaneCollapsedGroupAreaAppearance.Clone();
				if (source.HasNavigationPaneCollapsedGroupAreaHotTrackAppearance)
					this.NavigationPaneCollapsedGroupAreaHotTrackAppearance = (AppearanceBase)source.NavigationPaneCollapsedGroupAreaHotTrackAppearance.Clone();

                #endregion // Paging

				if ( source.HasSelectedAppearance )
					this.SelectedAppearance = (AppearanceBase)source.SelectedAppearance.Clone( );
				if ( source.HasSelectedHeaderAppearance )
					this.SelectedHeaderAppearance = (AppearanceBase)source.SelectedHeaderAppearance.Clone( );
				if ( source.HasScrollButtonAppearance )
					this.ScrollButtonAppearance = (AppearanceBase)source.ScrollButtonAppearance.Clone( );
				if ( source.HasScrollButtonHotTrackAppearance )
					this.ScrollButtonHotTrackAppearance = (AppearanceBase)source.ScrollButtonHotTrackAppearance.Clone( );
			}
			finally
			{
				// The flag is cleared in the finally block so that an exception thrown by a Clone
				// call or a setter cannot leave this object permanently muted; later setter calls
				// would otherwise never notify.
				this.isInitializing = false;
			}
		}

		#endregion Methods	
    }
	#endregion UltraExplorerBarGroupAppearances
}
