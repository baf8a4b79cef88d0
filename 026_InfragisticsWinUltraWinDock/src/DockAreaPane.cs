#region Using directives

using System;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

#endregion // Using directives

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Used to host <see cref="DockableControlPane"/>(s) in one docked or floating area of the <b>UltraDockManager</b>.
	/// </summary>
	/// <remarks>
	/// <para class="body">A DockAreaPane cannot contain other DockAreaPanes. Its <b>DockedLocation</b> indicates 
	/// where it is docked and its <b>FloatingLocation</b> where it is displayed when it is floating.</para>
	/// </remarks>
    [Serializable(), TypeConverter(typeof(DockAreaPaneConverter))]
	public class DockAreaPane : DockableGroupPane, ISerializable
	{
		/// <summary>
		/// DockedTop is the value GetObjectData leaves out, so a pane docked on top is written
		/// without a DockedLocation entry and the deserializing constructor keeps this field's
		/// initial value.
		/// </summary>
		private const DockedLocation DockedLocationDefault = DockedLocation.DockedTop;

		/// <summary>
		/// Default value for <see cref="FloatingLocation"/>. Internal for test code.
		/// </summary>
		internal static readonly Point FloatingLocationDefault = new Point(-1, -1);

		/// <summary>
		/// (-1, -1) marks a size that was never recorded; OnDeserializationCallback only applies
		/// the stored size when it differs from this, and designer persistence skips it.
		/// </summary>
		private static readonly Size UnfilledSizeDefault = new Size(-1, -1);

		private WindowDockingArea container;

		private DockedLocation dockedLocation	= DockedLocation.DockedTop;

		/// <summary>
		/// Used internally by the manager to track the position of each pane
		/// when it is serialized so the order can be maintained
		/// </summary>
		private Guid dockedBefore;

		/// <summary>
		/// Starts at FloatingLocationDefault so ShouldSerializeFloatingLocation is false until a
		/// location is assigned.
		/// </summary>
		private Point floatingLocation		= DockAreaPane.FloatingLocationDefault;
		
		private Size unfilledSize			= DockAreaPane.UnfilledSizeDefault;

		private GroupSettingsResolved parentGroupSettingsResolved;


		/// <summary>
		/// Constructor. Initializes a new instance of DockAreaPane
		/// </summary>
		/// <param name="location">The initial dock state</param>
		/// <param name="internalId">guid for identifying the pane</param>
		/// <returns></returns>
		public DockAreaPane(DockedLocation location, Guid internalId) : 
			base( internalId, Guid.Empty, -1, Guid.Empty, -1 ) 
		{
			// Only this constructor rejects undefined enum values; the key-based constructors
			// store whatever location they are given.
			if (!Enum.IsDefined(typeof(DockedLocation), location))
				throw new InvalidEnumArgumentException("location", (int)location, typeof(DockedLocation));

			this.dockedLocation = location;
		}

		/// <summary>
		/// Constructor. Initializes a new instance of DockAreaPane
		/// </summary>
		/// <param name="location">The initial dock state</param>
		/// <param name="key">
		/// Unique string identifier for this pane, optionally used for ordering/positioning a pane
		/// within its parent pane.
		/// </param>
		/// <returns></returns>
		public DockAreaPane( DockedLocation location, string key ) : base(key)
		{
			this.dockedLocation = location;
		}

		/// <summary>
		/// Constructor. Initializes a new instance of DockAreaPane
		/// </summary>
		/// <param name="location">The initial dock state</param>
		/// <returns></returns>
		public DockAreaPane(DockedLocation location) : this( location, string.Empty )
		{
		}

		/// <summary>
		/// Attaches to the manager only when one is given; a pane built with null stays unattached
		/// until a collection or the manager calls InitControl.
		/// </summary>
		internal DockAreaPane( DockedLocation location, UltraDockManager manager ) : this( location )
		{
			if ( null != manager )
				this.InitControl( manager );
		}

		#region ISerializable Members

		/// <summary>
		/// Constructor used by serialiization
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected DockAreaPane( SerializationInfo info, StreamingContext context ) : base(info, context)
		{
			// Entries are matched by name rather than read with GetValue, so a missing
			// DockedLocation or FloatingLocation entry leaves the field initializer in place and
			// unknown entries are ignored.
			SerializationInfoEnumerator iEnum = info.GetEnumerator();

			while ( iEnum.MoveNext() )
			{
				SerializationEntry entry = iEnum.Current;
				switch (entry.Name)
				{
					case "DockedLocation":
						this.dockedLocation = (DockedLocation)Utils.DeserializeProperty( entry, typeof( DockedLocation ), this.dockedLocation );
						break;
					case "FloatingLocation":
						this.floatingLocation = (Point)Utils.DeserializeProperty( entry, typeof( Point ), this.floatingLocation );
						break;
					case "UnfilledSize":
						this.unfilledSize = (Size)Utils.DeserializeProperty( entry, typeof( Size ), this.unfilledSize );
						break;
					default:
						break;
				}
			}
		}

		#endregion // ISerializable Members

        /// <summary>
        /// Returns the location where the pane is docked.
        /// </summary>
		[
		LocalizedDescription("LD_DockAreaPane_P_DockedLocation")
		,LocalizedCategory("LC_Appearance")
		// Hidden because it depends on what other controls it is docked to.
		// 
		,DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		,Browsable( false )
		]
		public DockedLocation DockedLocation
		{
			get
			{
				return this.dockedLocation;
			}
		}

        /// <summary>
        /// Returns or sets the point that represents the pane's upper-left corner in floating mode.
        /// </summary>
        /// <remarks>
        /// <para class="body">A Point representing the location on the desktop of the DockAreaPane when it's in the floating state. Coordinates are in pixels.</para>
        /// <para class="body"><see cref="ResetFloatingLocation"/> can be used to change the floating location back to its default.</para>
        /// </remarks>
		[
		LocalizedDescription("LD_DockAreaPane_P_FloatingLocation")
		,LocalizedCategory("LC_Appearance")
		]
		public Point FloatingLocation
		{
			get
			{
				return this.floatingLocation;
			}
			set
			{
				// Assigning the current value raises no change notification.
				if ( value == this.floatingLocation )
					return;

				this.floatingLocation = value;
				this.PropertyChanged( PropertyIds.FloatingLocation );
			}
		}

		#region ShouldSerializeFloatingLocation
		/// <summary>
		/// Indicates whether the property should be persisted by a designer
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeFloatingLocation()
		{
			return this.floatingLocation != DockAreaPane.FloatingLocationDefault;
		}
		#endregion //ShouldSerializeFloatingLocation

		#region ResetFloatingLocation

        /// <summary>
        /// Restores the default floating location.
        /// </summary>
        /// <remarks>
        /// <para class="body">If no value for <b>FloatingLocation</b> has been specified, The system automatically displays panes in a default location.  After a value has been specified with the <b>FloatingLocation</b> property, it can be restored via the ResetFloatingLocation method.</para>
        /// </remarks>
		[ 
		EditorBrowsable( EditorBrowsableState.Advanced )
		]
		public void ResetFloatingLocation()
		{
			this.FloatingLocation = DockAreaPane.FloatingLocationDefault;
		}
		#endregion //ResetFloatingLocation

		/// <summary>
		/// The minimum size of this pane. If the value is not set, minimum size is determined by minimum sizes of the child panes.
		/// </summary>
		/// <seealso cref="ActualMinimumSize"/>
		public override Size MinimumSizeResolved
		{
			get
			{
				// An empty resolved minimum falls back to 20 x 20 pixels, so a pane whose children
				// set no minimum can still not be sized to nothing.
				Size retValue = base.ActualMinimumSize;

				// Set to default values if not specified
				//
				if ( retValue.IsEmpty )
					retValue = new Size(20, 20);

				return retValue;
			}
		}

		/// <summary>
		/// The ID of the pane that this should be docked before
		/// </summary>
		/// <exclude />
		[ 
		Browsable( false ), 
		EditorBrowsable( EditorBrowsableState.Never )
		]
		public Guid DockedBefore
		{
			get
			{
				return this.dockedBefore;
			}
			set
			{
				this.dockedBefore = value;
			}
		}
		#region ShouldSerializeDockedBefore
		/// <summary>
		/// Indicates whether the property should be persisted by a designer
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeDockedBefore()
		{
		    // Both Guid.Empty and the collection's end marker mean "no following pane", so neither
		    // is worth persisting; only a real neighbour id is written.
		    return this.dockedBefore != Guid.Empty && this.dockedBefore != DockAreasCollection.SentinalEnd;
		}
		#endregion //ShouldSerializeDockedBefore

		/// <summary>
		/// Overridden.
		/// </summary>
		protected internal override GroupSettingsResolved ParentGroupSettingsResolved
		{
			get
			{
				// Created lazily and reused; the Manager is reassigned on every read because the
				// pane can be attached to a manager after the first access.
				if ( null == this.parentGroupSettingsResolved )
					this.parentGroupSettingsResolved = new GroupSettingsResolved( null );
				
				// Store the Manager in the resolved returned reference.
				//
				this.parentGroupSettingsResolved.Manager = this.Manager;
				return this.parentGroupSettingsResolved;
			}
		}

		/// <summary>
		/// The control that is actually acting as the current container for this pane
		/// </summary>
		protected internal override DockControlBase ContainingControl
		{
			get
			{
				return this.Container;
			}
		}

		internal WindowDockingArea Container
		{
			get
			{
				return this.container;
			}
			set
			{
				this.container = value;
			}
		}

		/// <summary>
		/// Used to track the size of the floating container so it can be persisted properly
		/// </summary>
		[ 
		Browsable( false ), 
		EditorBrowsable( EditorBrowsableState.Never )
		]
		public Size UnfilledSize
		{
			get
			{
				return this.unfilledSize;
			}
			set
			{
				this.unfilledSize = value;
			}
		}
		#region ShouldSerializeUnfilledSize
		/// <summary>
		/// Indicates whether the property should be persisted by a designer
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeUnfilledSize()
		{
			return this.unfilledSize != DockAreaPane.UnfilledSizeDefault;
		}
		#endregion //ShouldSerializeUnfilledSize

		/// <summary>
		/// Resets the value of <see cref="UnfilledSize"/> to that of <see cref="UnfilledSizeDefault"/>
		/// </summary>
		internal void ResetUnfilledSize()
		{
			this.UnfilledSize = DockAreaPane.UnfilledSizeDefault;
		}

		#region UIRole
		internal protected override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get	{ return StyleUtils.GetRole(this.Manager, StyleUtils.Role.DockAreaPane); }
		} 

		internal protected override Infragistics.Win.AppStyling.UIRole UIRoleContentArea
		{
			get	{ return StyleUtils.GetRole(this.Manager, StyleUtils.Role.DockAreaPaneContent); }
		} 
		#endregion //UIRole

		#region GetObjectData
		/// <summary>
		/// Returns the serialized form of this object
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData ( info, context );

			// Omitted when DockedTop, matching the field default read back by the deserializing
			// constructor.
			if ( this.dockedLocation != DockedLocation.DockedTop )
				Utils.SerializeProperty( info, "DockedLocation", this.dockedLocation );

			if ( ShouldSerializeFloatingLocation( ) )
				Utils.SerializeProperty( info, "FloatingLocation", this.floatingLocation );

			if ( ShouldSerializeUnfilledSize( ) )
				Utils.SerializeProperty( info, "UnfilledSize", this.unfilledSize );
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Routes the explicit interface call to the virtual override so derived classes' data
			// is included.
			this.GetObjectData( info, context );
		}
		#endregion // GetObjectData

		#region Reset
		/// <summary>
		/// Reset all properties to their default values
		/// </summary>
		[ 
		EditorBrowsable( EditorBrowsableState.Advanced )
		]
		public override void Reset()
		{
			base.Reset();

			// Base properties are reset first; FloatingLocation is then restored through its
			// setter, which raises a change notification if it differed.
			this.ResetFloatingLocation();
		}
		#endregion // Reset

		#region ToString
		/// <summary>
		/// Overridden to provide a useful name for the pane
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// The key is shown only when non-empty, e.g. "DockAreaPane (DockedLeft) - Tools"
			// versus "DockAreaPane - DockedLeft".
			if ( this.Key != null && this.Key.Length > 0 )
			{
				return string.Format( "DockAreaPane ({0}) - {1}", this.DockedLocation.ToString(), this.Key );
			}

			return string.Format( "DockAreaPane - {0}", this.DockedLocation.ToString() );
		}
		#endregion // ToString

        #region IsFillPane
        /// <summary>
        /// Gets a value indicating whether the DockAreaPane is the 
        /// last remaining pane that uses all available space in its 
        /// docking area.
        /// </summary>
        [
        Browsable( false ),
        DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
        ]
        public bool IsFillPane
        {
            get 
            {
                if (this.Manager == null)
                    return false;

                return this.Manager.IsFillPane( this );
            }
        }
        #endregion

		#region CanParent
		/// <summary>
		/// Returns true if the pane is a valid parent
		/// </summary>
		/// <param name="pane"></param>
		/// <returns></returns>
		protected internal override bool CanParent( DockablePaneBase pane )
		{
			// Area panes are top level only: a pane cannot parent itself, another DockAreaPane or
			// null.
			if ( pane == this || pane is DockAreaPane || null == pane )
				return false;

			return true;
		} 
		#endregion //CanParent 

		#region RequiresSplitterBar
		internal bool RequiresSplitterBar
		{
			get
			{
				// Floating areas are sized by their own window, so only docked areas need a
				// splitter.
				return DockedState != DockedState.Floating;
			}
		}
		#endregion //RequiresSplitterBar

		#region Static

		internal static DockStyle DockedLocationToDockStyle( DockedLocation location )
		{
			switch ( location )
			{
				case DockedLocation.DockedBottom:
					return DockStyle.Bottom;
				case DockedLocation.DockedLeft:
					return DockStyle.Left;
				case DockedLocation.DockedRight:
					return DockStyle.Right;
				case DockedLocation.DockedTop:
					return DockStyle.Top;
				default:
				// Floating and any value outside the enum map to Fill.
				case DockedLocation.Floating:
					return DockStyle.Fill;
			}
		}

		internal static DockedLocation DockStyleToDockedLocation( DockStyle style )
		{
			switch ( style )
			{
				case DockStyle.Bottom:
					return DockedLocation.DockedBottom;
				case DockStyle.Left:
					return DockedLocation.DockedLeft;
				case DockStyle.Right:
					return DockedLocation.DockedRight;
				case DockStyle.Top:
					return DockedLocation.DockedTop;
				default:
				// None and any other style, including Fill, map to Floating, so Fill does not
				// round-trip through DockedLocationToDockStyle.
				case DockStyle.None:
					return DockedLocation.Floating;
			}
		}

		internal static DockedLocation DockedSideToDockedLocation( DockedSide side )
		{
			switch ( side )
			{				
				case DockedSide.Left:
					return DockedLocation.DockedLeft;
				case DockedSide.Right:
					return DockedLocation.DockedRight;
				case DockedSide.Bottom:
					return DockedLocation.DockedBottom;
				case DockedSide.Top:
					return DockedLocation.DockedTop;
				default:
					return DockedLocation.Floating;
			}
		}

		internal static DockedSide DockedLocationToDockedSide( DockedLocation location )
		{
			switch ( location )
			{				
				case DockedLocation.DockedLeft:
					return DockedSide.Left;
				case DockedLocation.DockedRight:
					return DockedSide.Right;
				case DockedLocation.DockedBottom:
					return DockedSide.Bottom;
				case DockedLocation.DockedTop:
					return DockedSide.Top;
				// Floating has no side; it and unknown values fall back to Right, so this mapping
				// does not round-trip for Floating.
				default:
					return DockedSide.Right;
			}
		}

		#endregion //Static

		#region CreateNewPane
		/// <summary>
		/// Creates a new pane based off of this one. This is used internally and the new instance
		/// is not a functional pane.
		/// </summary>
		/// <returns></returns>
		protected internal override DockablePaneBase CreateNewPane()
		{
			// Only the docked location is carried over; InitializeFrom copies the rest.
			DockAreaPane newPane = new DockAreaPane( this.dockedLocation );
			return newPane;
		}

		#endregion // CreateNewPane

		#region InitializeFrom
		/// <summary>
		/// Initializes this pane using information from another pane of the same type
		/// </summary>
		/// <param name="source"></param>
		/// <param name="categories"></param>
		protected internal override void InitializeFrom( DockablePaneBase source, PropertyCategories categories )
		{
			// None copies nothing, not even the base properties.
			if ( categories == PropertyCategories.None )
				return;

			base.InitializeFrom(source, categories);

			DockAreaPane sourceAsDockAreaPane = source as DockAreaPane;

			// A source of another pane type supplies only the base-class properties.
			if ( null == sourceAsDockAreaPane )
			{
				return;
			}

			if ( 0 != ( categories & PropertyCategories.General ) )
			{
				// Fields are set directly so copying raises no FloatingLocation change
				// notification.
				this.floatingLocation = sourceAsDockAreaPane.FloatingLocation;

				this.unfilledSize = sourceAsDockAreaPane.unfilledSize;
			}
		}
		#endregion // InitializeFrom

		#region OnSubObjectPropChanged
		/// <summary>
		/// Overridden. Checks to see if a panes property is changing that should be propigated and if so forces the pane object to be updated.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			base.OnSubObjectPropChanged ( propChange );

			// Always refresh if a pane was added/moved or removed and there are still panes to display
			// to avoid blank panes when two controls shared the same key
			//
			if ( this.HasChildPanes() && propChange.Source == this.Panes )
			{
				Control containingControl = this.ContainingControl;

				if ( null != containingControl )
				{
					// Visibility is synced before resizing so the floating container is not
					// resized while hidden state is stale.
					containingControl.Visible = this.IsVisible;

					// When a pane is programmatically moved through panes collection, we'll need to resize
					// the floating container, if any, to size its content.
					// 
					this.SyncPaneSize( );

					this.DirtyUIElement( );
				}
			}
		}
		#endregion // OnSubObjectPropChanged

		#region PropertyChanged
		/// <summary>
		/// Overridden. Called when a property value has been changed
		/// </summary>
		/// <param name="propId"></param>
		protected override void PropertyChanged( PropertyIds propId )
		{
			if ( propId == PropertyIds.Closed )
			{
				// Closing or reopening the area hides or shows its container window before the
				// base notification runs.
				Control containingControl = this.ContainingControl;

				if ( null != containingControl )
					containingControl.Visible = this.IsVisible;
			}

			base.PropertyChanged( propId );
		}
		#endregion // PropertyChanged

		#region OnDeserializationCallback

		/// <summary>
		/// Overridden, initializes the size of the pane from the persisted unfilled size.
		/// </summary>
		protected override void OnDeserializationCallback()
		{
			// Initialize any objects we serialized
			if ( this.unfilledSize != DockAreaPane.UnfilledSizeDefault )
				this.InitializeSize( this.unfilledSize );

			base.OnDeserializationCallback ();
		}

		#endregion // OnDeserializationCallback 


        #region EnforceMinMax
        /// <summary>
        /// Adjusts the dimensions of a container according to its min/max
        /// </summary>
        /// <param name="requestedSize">Parameter is the requested new size</param>
        /// <returns>Returns the enforced size</returns>
        protected override Size EnforceMinMax( Size requestedSize )
        {
            // Docked top or bottom areas only constrain height and left or right areas only width;
            // for Floating both flags are true.
            bool ignoreHeight = this.DockedLocation != DockedLocation.DockedBottom && this.DockedLocation != DockedLocation.DockedTop;
            bool ignoreWidth = this.DockedLocation != DockedLocation.DockedLeft && this.DockedLocation != DockedLocation.DockedRight;
            return this.EnforceMinMax( requestedSize, ignoreHeight, ignoreWidth );
        }
        #endregion // EnforceMinMax

		#region InternalProcessPaneSize

		/// <summary>
		/// Overridden.
		/// </summary>
		/// <param name="enforceMinMax"></param>
		/// <param name="newSize"></param>
		/// <param name="displaySize"></param>	
		protected internal override void InternalProcessPaneSize(bool enforceMinMax, Size newSize, Size displaySize)
		{
			// Make sure we don't resize the dock area pane when the UltraDockManager is serializing. This
			// will cause the pane to revert back to its default location instead of the last location where
			// user docked it.
			// 
			if ( this.IsLayoutSuspended )
				return;

			base.InternalProcessPaneSize( enforceMinMax, newSize, displaySize );

			// The container window, when it implements IDockAreaContainer, is told the final size
			// after min/max enforcement.
			IDockAreaContainer areaContainer = this.ContainingControl as IDockAreaContainer;
			if ( null != areaContainer )
				areaContainer.UpdateSize( this.Size );
		}

		/// <summary>
		/// Processes the size of the pane again.
		/// </summary>
		internal void ResumeLayout( )
		{
			// Reprocesses the current size with min/max enforcement once layout is no longer
			// suspended.
			this.ProcessPaneSize( true, this.Size );
		}
		
		#endregion // InternalProcessPaneSize
	}
}
