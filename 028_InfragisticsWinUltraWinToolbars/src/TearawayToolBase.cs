using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Tool that provides the opportunity to display a toolbar container in which all the child tools in this
	/// ancestor tool's collection are visible.
	/// </summary>
	public abstract class TearawayToolBase : PopupToolBase
	{
		#region Member Vars
        private UltraToolbar tearawayToolbar;
        private bool destroyTearawayToolbarOnClose;

		private Infragistics.Win.DefaultableBoolean serializedAllowTearaway = 
			Infragistics.Win.DefaultableBoolean.Default;
		#endregion //Member Vars

		#region Constructors
		/// <summary>
		/// Initializes a new <see cref="TearawayToolBase"/> instance.
		/// </summary>
		/// <param name="key">The associated identifier for the new instance</param>
		protected TearawayToolBase(string key) : base(key)
        {
        }

		/// <summary>
		/// Called during serialization to deserialize the object.
		/// </summary>
		/// <param name="info">Serialization infomration</param>
		/// <param name="context">Contextual information</param>
		protected TearawayToolBase( System.Runtime.Serialization.SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			// Don't assign AllowTearaway directly because the owning tool may hook an event
			// in AllowTearaway that we don't want hooked in at this time. Simply store the
			// value and apply it later in Initialize which is called on the newly
			// de-serialized as well as newly created tools.
			// 
			
			SerializationInfoEnumerator serEnum = info.GetEnumerator();
			// A deserialized value is kept only when the entry is read, so a missing entry leaves
			// Default and Initialize changes nothing.
			bool deserialized = false;
			while ( serEnum.MoveNext( ) )
			{
				SerializationEntry serEntry = serEnum.Current;
				string entryName = serEntry.Name;

				switch ( entryName )
				{
					case "AllowTearaway":
					{
						// The value is not applied here because setting AllowTearaway can raise
						// notifications before the tool is initialized.
						bool bValue = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(serEntry, typeof(bool), false, out deserialized);
						if ( deserialized )
							serializedAllowTearaway = bValue ? Infragistics.Win.DefaultableBoolean.True : Infragistics.Win.DefaultableBoolean.False;
						break;
					}
				}
			}
		}		
		#endregion //Constructors

		#region Methods

		#region Overridden

		#region GetObjectData

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		/// <summary>
		/// Called during serialization to serialize the object.
		/// </summary>
		/// <param name="info">Serialization infomration</param>
		/// <param name="context">Contextual information</param>
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

			if ( this.ShouldSerializeAllowTearaway( ) )
				info.AddValue( "AllowTearaway", this.AllowTearaway );
		}

		#endregion // GetObjectData

		#region Initialize
		internal protected override void Initialize(ToolsCollectionBase parentCollection)
		{
			base.Initialize( parentCollection );

			// Writes the field directly, skipping the setter's modify check and change
			// notification during setup.
			if ( this.serializedAllowTearaway == Infragistics.Win.DefaultableBoolean.True )
				this.ExtraSharedProps.allowTearaway = true;
			else if ( this.serializedAllowTearaway == Infragistics.Win.DefaultableBoolean.False )
				this.ExtraSharedProps.allowTearaway = false;

			// Reset to Default so a later Initialize call cannot reapply the stored value.
			this.serializedAllowTearaway = Infragistics.Win.DefaultableBoolean.Default;
		}
		#endregion Initialize

		#region InitializeFrom
		internal protected override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			base.InitializeFrom( sourceTool, cloneNewInstance );

			TearawayToolBase srcTool = sourceTool as TearawayToolBase;

			if ( null == srcTool )
				return;

			if ( null != srcTool )
				this.AllowTearaway = srcTool.AllowTearaway;

			// A plain copy also brings the shared flag from the source; a new cloned instance
			// relies only on the property assignment above.
			if ( ! cloneNewInstance )
				this.ExtraSharedProps.allowTearaway = srcTool.ExtraSharedProps.AllowTearaway;
		}
		#endregion //InitializeFrom					
	
		#region GetImageArea

        // Get the actual UIElement area for the image
        internal protected override System.Drawing.Rectangle GetImageArea( )
        {
            // The cast throws if the descendant has another type; null is handled below.
            Infragistics.Win.ImageAndTextButtonUIElement imageAndTextElement = (Infragistics.Win.ImageAndTextButtonUIElement)this.ToolBeingDisplayed.UIElement.GetDescendant( typeof( Infragistics.Win.ImageAndTextButtonUIElement ) );

            if ( this.ToolBeingDisplayed.InstanceDisplaysImage &&
                 imageAndTextElement != null &&
                 imageAndTextElement.ImageAndTextElement.ImageElement != null )
                return imageAndTextElement.ImageAndTextElement.ImageElement.Rect;
            
            return base.GetImageArea( );
        }
		#endregion //GetImageArea

		#region GetTextArea

        // Get the actual UIElement area for the text
        internal protected override System.Drawing.Rectangle GetTextArea( )
        {       
            // A large ribbon tool showing a drop-down arrow counts as having no visible text here.
            bool textVisible = this.ToolBeingDisplayed.InstanceDisplaysText && 
                (!this.ToolBeingDisplayed.IsLargeRibbonTool || !((PopupToolBase)this.ToolBeingDisplayed).DisplayDropDownArrow);
        
            if (!textVisible)
            {
                Infragistics.Win.UIElement el = this.ToolBeingDisplayed.UIElement.GetDescendant(typeof(Infragistics.Win.TextUIElement));
                if (el != null)
                    return el.Rect;

                return base.GetTextArea();
            }

            Infragistics.Win.ImageAndTextButtonUIElement imageAndTextElement = (Infragistics.Win.ImageAndTextButtonUIElement)this.ToolBeingDisplayed.UIElement.GetDescendant( typeof( Infragistics.Win.ImageAndTextButtonUIElement ) );
            
            if ( imageAndTextElement != null &&
                imageAndTextElement.ImageAndTextElement.TextElement != null )
                return imageAndTextElement.ImageAndTextElement.TextElement.Rect;

            return base.GetTextArea();
        }
		#endregion //GetTextArea		

		#region Reset
		/// <summary>
		/// Resets the tool's properties to their default values.
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			this.ResetAllowTearaway();
		}
		#endregion //Reset
		#endregion // Overridden

		#region PublicMethods

		#region ShouldSerializeAllowTearaway

		/// <summary>
		/// Returns a boolean value indicating whether AllowTearaway has been modified from its default.
		/// </summary>
		protected bool ShouldSerializeAllowTearaway()
		{
			// Only a true value on the root tool is written, since instances share the root's
			// value and false is the default.
			return this.AllowTearaway && this.IsRootTool;
		}

		#endregion // ShouldSerializeAllowTearaway

		#region ResetAllowTearaway
		/// <summary>
		/// Resets the AllowTearaway to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAllowTearaway()
        {
            this.AllowTearaway = false; 
        }
        #endregion //ResetAllowTearaway
		
		#region ClearTearawayToolbar

		/// <summary>
		/// Clears any Tearaway Toolbar associated with this tool. NOTE that this is intended for use by the designer.
		/// </summary>
		internal void ClearTearawayToolbar()
		{
			this.tearawayToolbar = null;
		}
		#endregion //ClearTearawayToolbar	

		#region OnTearawayToolbarClosed

		internal void OnTearawayToolbarClosed()
		{
			// The toolbar is only removed when the handler for TearawayToolbarCreated set
			// DestroyOnClose; otherwise it stays for reuse.
			if ( this.destroyTearawayToolbarOnClose && this.tearawayToolbar != null )
			{
				// when destroying the torn away toolbar, remove it
				// from the collection
				if (this.ToolbarsManager != null && this.ToolbarsManager.Toolbars != null &&  
					this.ToolbarsManager.Toolbars.Contains(this.tearawayToolbar) )
					this.ToolbarsManager.Toolbars.Remove( this.tearawayToolbar );

				this.tearawayToolbar = null;
			}
		}
		#endregion //OnTearawayToolbarClosed	
	
		#region ReattachTearawayToolbar

		internal void ReattachTearawayToolbar(UltraToolbar toolbar)
		{
			this.tearawayToolbar = toolbar;
		}

		#endregion //ReattachTearawayToolbar	
		
		#endregion // PublicMethods	

		#region PrivateMethods

		#region OnTearawayToolbarCreated

		/// <summary>
		/// Called when the <see cref="TearawayToolbar"/> is lazily created the first time it is requested. Provides an opportunity to intialize the <see cref="TearawayToolbar"/> instance.
		/// </summary>
		protected virtual void OnTearawayToolbarCreated( )
		{
		}
		#endregion //OnTearawayToolbarCreated

		#endregion // PrivateMethods

		#endregion // Methods

		#region Properties

		#region Public Properties

		#region AllowTearaway
		/// <summary>
		/// Determines whether or not a tear-away window is to be provided when the user clicks the tool while it is being displayed as a pop-up. 
		/// </summary>
		/// <remarks>
		/// <p class="body">Typically a tear-away toolbar will be provided for any PopupMenuTool that has child tools in its collection. However you can use this setting to 
		/// optionally turn off that feature.</p>
		/// </remarks>
		[LocalizedDescription("LD_TearawayToolBase_P_AllowTearaway")]
		[LocalizedCategory("LC_Behavior")]
		public bool AllowTearaway
		{
			get
			{
				// An MDI merge popup menu reports the child tool's setting instead of its own.
				if ( this is PopupMenuTool &&
					this.IsMdiMergeTool &&
					this.UnderlyingTool != null &&
					this.UnderlyingTool != this )
					return ((TearawayToolBase)this.UnderlyingTool).AllowTearaway;

				return this.ExtraSharedProps.AllowTearaway;
			}
			set
			{
                this.ExtraSharedProps.AllowTearaway = value;
            }
        }
        #endregion //AllowTearaway

		#region AllowTearawayResolved
		internal bool AllowTearawayResolved
		{
			get
			{
                if (!this.AllowTearaway)
						return false;

				UltraToolbarsManager manager = this.ToolbarsManagerInControl;

				// Office 2007 resolution turns tearaway off regardless of the setting.
				if (manager != null && manager.EnforceOffice2007Resolution)
					return false;

				return true;
			}
		} 
		#endregion

		#region TearawayToolbar

		/// <summary>
		/// Returns the toolbar that acts as the container for the popup tool's child tools.
		/// </summary>
		/// <exception cref="System.InvalidOperationException">Thrown if <see cref="ToolBase.ToolbarsManagerInControl"/> is null.</exception>
        internal UltraToolbar TearawayToolbar
		{
			get
			{
				// Only create the tearaway toolbar on demand. You could end up with a ton of 
				// temporary toolbars if the user doesn't ever select the drop-down

				if (null == this.tearawayToolbar || 
					this.tearawayToolbar.Disposed || 
					null == this.tearawayToolbar.ToolbarsManager )
				{
					if ( null == this.ToolbarsManagerInControl )
					{
						throw new InvalidOperationException( Infragistics.Shared.SR.GetString("LE_V2_Exception_37") );
					}

					// The key of the tearaway toolbar starts with "tearaway_" so they are easily
					// distinguishable in the UI.
					//
					String baseName	  = "tearaway_" + this.Key + "_";

					// iterate through until calculating the first non-existent name and set it.
					
					int index = 1;
					// Finds the first free suffix starting at 1. For example, if "tearaway_File_1"
					// exists, "tearaway_File_2" is used.
					while (this.ToolbarsManagerInControl.Toolbars.Exists( baseName + index.ToString() ) == true)
						index++;
					this.tearawayToolbar = new UltraToolbar( baseName + index.ToString(), this.ToolBeingDisplayed, ToolbarType.Tearaway );
					this.tearawayToolbar.Text = this.CaptionResolved;

					// The toolbar is added to the manager before the hook and event run, so
					// handlers see it in the collection.
					this.ToolbarsManagerInControl.Toolbars.Add( this.tearawayToolbar );


					this.OnTearawayToolbarCreated();
					TearawayToolbarCreatedEventArgs args = new TearawayToolbarCreatedEventArgs( this.tearawayToolbar, false );
                    
					this.ToolbarsManagerInControl.FireEvent( ToolbarEventIds.TearawayToolbarCreated, args );

					// The handler's DestroyOnClose choice is read after the event, and
					// OnTearawayToolbarClosed acts on it.
					this.destroyTearawayToolbarOnClose = args.DestroyOnClose;
				}

				return this.tearawayToolbar;

			}
		}
		#endregion //TearawayToolbar

		#endregion //Public Properties

		#region Private Properties

		#region IsTearawayToolbarCreated

		internal bool IsTearawayToolbarCreated
		{
			get { return null != this.tearawayToolbar; }
		}
		#endregion // IsTearawayToolbarCreated

		#region ExtraSharedPropsCount

		#region ExtraSharedPropsCount

		/// <summary>
		/// Returns the number of previously allocated shared properties.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		protected override int ExtraSharedPropsCount
		{
			get
			{
				// Reserves one extra shared-property slot after the base class's slots;
				// ExtraSharedProps uses the base count as its index.
				return base.ExtraSharedPropsCount + 1; 
			}
		}
		#endregion //ExtraSharedPropsCount					
		#endregion // ExtraSharedPropsCount

		#region ExtraSharedProps

		private TearawayToolBaseExtraSharedProps ExtraSharedProps
		{
			get
			{
				TearawayToolBaseExtraSharedProps props = 
					this.GetExtraSharedProps(base.ExtraSharedPropsCount) as TearawayToolBaseExtraSharedProps;

				if (null == props)
				{
					props = new TearawayToolBaseExtraSharedProps(this);
					// The props object is created lazily the first time and stored in the reserved
					// slot.
					this.SetExtraSharedProps(props, base.ExtraSharedPropsCount);
				}

				return props;
			}
		}
		#endregion // ExtraSharedProps

		#endregion // Private Properties

		#endregion // Properties

        #region TearawayToolBaseExtraSharedProps class
        
        private class TearawayToolBaseExtraSharedProps : SubObjectBase
		{
			/// <summary>
			/// Cached copy of the owning tool's object.
			/// </summary>
			private TearawayToolBase owningTool;

            #region Member Variables

            internal bool allowTearaway;
            #endregion //Member Variables

            #region Constructor
			/// <summary>
			/// Constructor.
			/// </summary>
			internal TearawayToolBaseExtraSharedProps(TearawayToolBase owningTool)			
			{
				this.owningTool = owningTool;
			}
            #endregion //Constructor

            #region Properties
			/// <summary>
			/// Reference to the property that this instance exposes.
			/// </summary>
			internal bool AllowTearaway
			{
				get
				{
					return this.allowTearaway;
				}
				set
				{
					if ( this.allowTearaway != value )
					{
						// The modify check and change notification run only when the value
						// actually changes.
						this.owningTool.VerifyCanBeModified();

						this.allowTearaway = value;

						this.owningTool.CallNotifyPropChange( PropertyIds.AllowTearaway );
					}

				}
			}
			#endregion //Properties
		}
        #endregion //TearawayToolBaseExtraSharedProps class
	}
}
