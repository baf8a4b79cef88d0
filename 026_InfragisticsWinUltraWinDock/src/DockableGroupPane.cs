using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Collections.Generic;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.UltraWinDock
{
    #region DockableGroupPane

    /// <summary>
    /// Represents one or more <see cref="DockablePaneBase"/> derived child panes contained in the <see cref="DockableGroupPane.Panes"/> collection.
    /// </summary>
    [Serializable]
	public class DockableGroupPane : DockablePaneBase, ISerializable, IDeserializationCallback
    {
		#region Constants

		internal const ChildPaneStyle ChildPaneStyleDefault = ChildPaneStyle.HorizontalSplit;
		private const int SelectedTabIndexDefault = 0;

		#endregion //Constants

		#region Member Variables

        DockablePanesCollection     panes;
        PaneSettings    defaultPaneSettings;
        GroupSettings       groupSettings;

		// Added a cached version of the GroupSettingsResolved object for performance reasons.
		//
		GroupSettingsResolved	groupSettingsResolved;

		private ChildPaneStyle      childPaneStyle      = ChildPaneStyle.HorizontalSplit;
		private int					selectedTabIndex	= SelectedTabIndexDefault;
		private GroupTabManager		tabInfo				= null;
		private TabPaneComparer		tabComparer			= null;
		private UnpinnedTabManager  tempUnpinnedTabInfo = null;
		
		#endregion Member Variables

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="DockableGroupPane"/> class.
		/// </summary>
		public DockableGroupPane( Guid internalId
								, Guid floatingParentId
								, int floatingIndex
								, Guid dockedParentId
								, int dockedIndex )
			: base(internalId, floatingParentId, floatingIndex, dockedParentId, dockedIndex) {}

        /// <summary>
        /// Initializes a new instance of the <see cref="DockableGroupPane"/> class.
        /// </summary>
        public DockableGroupPane() : base() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="DockableGroupPane"/> class.
		/// </summary>
		/// <param name="key">The value assigned to the <see cref="DockablePaneBase.Key"/> property.</param>
		public DockableGroupPane( string key ) : base(key) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="DockableGroupPane"/> class.
		/// </summary>
		/// <param name="text">The value assigned to the <see cref="DockablePaneBase.Text"/> property.</param>
		/// <param name="key">The value assigned to the <see cref="DockablePaneBase.Key"/> property.</param>
		public DockableGroupPane( string key, string text ) : base(key, text) { }
		#endregion //Constructor

		#region Protected Constructor (Deserialization)
		/// <summary>
		/// Restores the contents of a serialized <see cref="DockableGroupPane"/> object.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> containing the information required to serialize the <see cref="DockableGroupPane"/>.</param>
		/// <param name="context">The <see cref="StreamingContext"/> that specifies the source for this serialization.</param>
		protected DockableGroupPane(
			SerializationInfo info,
			StreamingContext context )
			: base( info, context )
		{
			// Iterate over the serialization entries and de-serialize them
			//
			foreach( SerializationEntry entry in info )
			{
				// Unknown entry names are ignored, and fields whose entries are absent keep their
				// initializer defaults, so older or smaller streams still load.
				switch( entry.Name )
				{
					case "Panes":
						this.panes = (DockablePanesCollection)Utils.DeserializeProperty( entry, typeof( DockablePanesCollection ), this.panes );
						break;

					case "DefaultPaneSettings":
						this.defaultPaneSettings = (PaneSettings)Utils.DeserializeProperty( entry, typeof( PaneSettings ), this.defaultPaneSettings );
						break;

					case "GroupSettings":
						this.groupSettings = (GroupSettings)Utils.DeserializeProperty( entry, typeof( GroupSettings ), this.groupSettings );
						break;

					case "ChildPaneStyle":
						this.childPaneStyle = (ChildPaneStyle)Utils.DeserializeProperty( entry, typeof( ChildPaneStyle ), this.childPaneStyle );
						break;

					case "SelectedTabIndex":
						this.selectedTabIndex = (int)Utils.DeserializeProperty( entry, typeof( int ), this.selectedTabIndex );
						break;
				}
			}
		}
		#endregion //Protected Constructor (Deserialization)

		#region Public Properties

		#region Object model properties

		#region (Public) FirstVisiblePane

		/// <summary>
		/// Gets the first visible pane in this group.
		/// </summary>
		[ Browsable( false ) ]
        public DockablePaneBase FirstVisiblePane
        {
            get
            {
                foreach ( DockablePaneBase pane in Panes )
                {
                    if ( pane.IsVisible )
                        return pane;
                }

                return null;
            }
        }

		#endregion //FirstVisiblePane

		#region (Public) LastVisiblePane

		/// <summary>
		/// Gets the last visible pane in this group.
		/// </summary>
		[ Browsable( false ) ]
		public DockablePaneBase LastVisiblePane
		{
			get
			{
				for ( int i = Panes.Count - 1; i >= 0; i-- )
				{
					DockablePaneBase pane = Panes[ i ];
					if ( pane.IsVisible )
						return pane;
				}
                return null;
            }
		}
		#endregion //LastVisiblePane

		#region (Public) Panes

		/// <summary>
		/// Returns the collection of <see cref="DockablePaneBase"/> objects that are the active panes in this group.
		/// </summary>
        /// <seealso cref="DockablePanesCollection"/>
		/// <seealso cref="DockableGroupPane.ChildPaneStyle"/>
		[ LocalizedDescription("LD_DockableGroupPane_P_Panes") ]
		[ LocalizedCategory("LC_Collection") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
        public DockablePanesCollection Panes
        {
            get
            {
                // Created on first access. Adding the change handler here makes child changes
                // reach OnSubObjectPropChanged.
                if ( null == this.panes )
                {
                    this.panes = new DockablePanesCollection( this );

                    if ( null != this.Manager )
                        this.panes.InitControl( this.Manager, this );

                    this.panes.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.panes;
            }
        }

        /// <summary>
        /// Indicates whether the <see cref="DockableGroupPane"/> contains one or more child panes.
        /// </summary>
        public bool HasChildPanes()
        {
            return null != this.panes && this.panes.Count != 0;
        }

        /// <summary>
        /// Indicates whether the <see cref="Panes"/> property's value should be serialized.
        /// </summary>
        protected bool ShouldSerializePanes()
        {
            return null != this.panes && this.panes.Count > 0;
        }

        /// <summary>
        /// Resets the <see cref="Panes"/> property to its default value by clearing the collection.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetPanes()
        {
            if ( null != this.panes )
                this.panes.Clear();
        }

		#endregion Panes

		#region DefaultPaneSettings

		/// <summary>
		/// Returns a <see cref="PaneSettings"/> class instance that contains information that 
		/// is used for each <see cref="DockablePaneBase"/> derived pane that is contained in
		/// <see cref="DockableGroupPane.Panes"/>.
		/// </summary>
		/// <seealso cref="DockablePaneBase.SettingsResolved"/>
		[ LocalizedDescription("LD_DockableGroupPane_P_DefaultPaneSettings") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		public PaneSettings DefaultPaneSettings
		{
			get
			{
				if (this.defaultPaneSettings == null)
				{
					this.defaultPaneSettings = new PaneSettings();

					if (this.Manager  != null)
						this.defaultPaneSettings.InitControl(this.Manager);

					this.defaultPaneSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.defaultPaneSettings;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="DockableGroupPane.DefaultPaneSettings"/> has been created (i.e. is not null).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasDefaultPaneSettings
		{
			get { return ( null != this.defaultPaneSettings ); }
		}

		/// <summary>
		/// Indicates whether the <see cref="DefaultPaneSettings"/> property's value should be serialized.
		/// </summary>
		/// <returns>True if the DefaultPaneSettings should be serialized</returns>
		protected bool ShouldSerializeDefaultPaneSettings()
		{
			// There is no need to save a DefaultPaneSettings object that is not modified because it has no
			// effect on the way the UltraDockManager works.
			//
			return this.HasDefaultPaneSettings && this.defaultPaneSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="DefaultPaneSettings"/> property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDefaultPaneSettings()
		{
			if (this.HasDefaultPaneSettings)
				this.defaultPaneSettings.Reset();
		}

		#endregion //DefaultPaneSettings

		#region GroupSettings

		/// <summary>
		/// Returns a <see cref="GroupSettings"/> class instance that contains information that 
		/// is used for the <see cref="DockableGroupPane"/>
		/// </summary>
		/// <seealso cref="DockableGroupPane.GroupSettingsResolved"/>
		[ LocalizedDescription("LD_DockableGroupPane_P_GroupSettings") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		public GroupSettings GroupSettings
		{
			get
			{
				if (this.groupSettings == null)
				{
					this.groupSettings = new GroupSettings();

					if (this.Manager  != null)
						this.groupSettings.InitControl(this.Manager);

					this.groupSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.groupSettings;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="DockableGroupPane.GroupSettings"/> has been created (i.e. is not null).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasGroupSettings
		{
			get { return ( null != this.groupSettings ); }
		}

		/// <summary>
		/// Indicates whether the <see cref="GroupSettings"/> property's value should be serialized.
		/// </summary>
		/// <returns>True if the GroupSettings should be serialized</returns>
		protected bool ShouldSerializeGroupSettings()
		{
			// There is no need to save a GroupSettings object that is not modified because it has no
			// effect on the way the UltraDockManager works.
			//
			return this.HasGroupSettings && this.groupSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="GroupSettings"/> property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetGroupSettings()
		{
			if (this.HasGroupSettings)
				this.groupSettings.Reset();
		}

		#endregion //GroupSettings

		#region GroupSettingsResolved

		/// <summary>
		/// Returns a <see cref="GroupSettingsResolved"/> object that contains the resolved <see cref="GroupSettings"/>
		/// to use for the <see cref="DockableGroupPane"/>.
		/// </summary>
		/// <seealso cref="DockableGroupPane.GroupSettings"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public GroupSettingsResolved GroupSettingsResolved
		{
			get
			{
				// Make sure we don't recalculate the GroupSettings every time.
				//
				if (this.groupSettingsResolved == null)
					this.groupSettingsResolved = new GroupSettingsResolved(this);

				return this.groupSettingsResolved;
			}
		}
		#endregion //GroupSettingsResolved

		#region ChildPaneStyle
		/// <summary>
		/// Specifies the child pane style for the group.
		/// </summary>
		[ LocalizedDescription("LD_DockableGroupPane_P_ChildPaneStyle") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DefaultValue(ChildPaneStyle.HorizontalSplit) ]
		public ChildPaneStyle ChildPaneStyle
		{
			get { return this.childPaneStyle; }
			set
			{
				if (this.childPaneStyle == value)
					return;

				// Undefined values are rejected only after the equality check, so setting an
				// undefined value that is already stored does not throw.
				if ( false == Enum.IsDefined( typeof( ChildPaneStyle ), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof( ChildPaneStyle ));

				this.childPaneStyle = value;

				this.SyncPaneSize();

				this.PropertyChanged(PropertyIds.ChildPaneStyle);
			}
		}
		#endregion //ChildPaneStyle

		#region IsVisible

		/// <summary>
		/// Returns true if the pane is visible.
		/// </summary>
		[ Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override bool IsVisible
		{
			get
			{
				if ( this.Closed )
					return false;

				if ( null == this.Manager )
					return false;

				// If any child is visible then the group is visible.
				foreach ( DockablePaneBase pane in Panes )
				{
					if ( pane.IsVisible )
						return true;
				}

				return false;
			}
		}

		#endregion //IsVisible

		#region IsActive

		/// <summary>
		/// Returns true if the pane is active.
		/// </summary>
		[ Browsable( false ) ]
		public override bool IsActive
		{
			get { return this.ActivePane != null; }
		}

		#endregion //IsActive

		#region ActualMinimumSize

		// Added support for min and max size to the pane.
		/// <summary>
		/// Gets the point used to determine the actual minimum size of the pane.
		/// </summary>
		internal protected override Size ActualMinimumSize
		{
			// Combines the minimum sizes of visible children with this pane's own. Split styles
			// add sizes along the split axis and take the largest across it; tab and sliding
			// groups take the largest in both dimensions. Example: HorizontalSplit children with
			// minimums of 50x30 and 80x40 give 80x70.
			get
			{
				int cChildren = this.Panes.GetVisibleCount( );
			
				// no panes then use the pane's min size
				if ( cChildren == 0 )
					return base.ActualMinimumSize;

				Size minSize = base.ActualMinimumSize;
				Size childMinSize = Size.Empty;
				
				ChildPaneStyle style = this.ChildPaneStyle;

				// the minimimum result size is greater of all the children 
				// min size determined by summing it depending on the split 
				// type (horizontal, vertical or neither - in which case we
				// we use the maximum for each dim)

				foreach ( DockablePaneBase pane in this.Panes )
				{
					if ( false == pane.IsVisible )
						continue;

					Size childResultMinSize = pane.ActualMinimumSize;

					// ignore ones that have are unconstrained
					if ( childResultMinSize.IsEmpty )
						continue;

					switch (style)
					{
						case ChildPaneStyle.HorizontalSplit:
							childMinSize.Height += childResultMinSize.Height;
							if ( childMinSize.Width < childResultMinSize.Width )
								childMinSize.Width = childResultMinSize.Width;
							break;
						case ChildPaneStyle.VerticalSplit:
							childMinSize.Width += childResultMinSize.Width;
							if ( childMinSize.Height < childResultMinSize.Height )
								childMinSize.Height = childResultMinSize.Height;
							break;
						case ChildPaneStyle.TabGroup:
						case ChildPaneStyle.SlidingGroup:
							if ( childMinSize.Width < childResultMinSize.Width )
								childMinSize.Width = childResultMinSize.Width;
							if ( childMinSize.Height < childResultMinSize.Height )
								childMinSize.Height = childResultMinSize.Height;
							break;
					}
				}

				// An empty size on either side means "no constraint", so the other one is used as
				// is. Otherwise each dimension takes the larger value.
				if (childMinSize.IsEmpty)
					return minSize;

				if (minSize.IsEmpty)
					return childMinSize;

				// we need to enforce the greater of the two
				if ( minSize.Width < childMinSize.Width )
					minSize.Width = childMinSize.Width;
				if ( minSize.Height < childMinSize.Height )
					minSize.Height = childMinSize.Height;

				return minSize;
			}
		}
		#endregion //ActualMinimumSize

		#region ActualMaximumSize

		/// <summary>
		/// Gets the point used to determine the actual maximum size of the pane.
		/// </summary>
		internal protected override Size ActualMaximumSize
		{
			// Combines the maximum sizes of visible children with this pane's own, where 0 means
			// unconstrained. Along a split axis one unconstrained child makes the whole group
			// unconstrained on that axis; across the split axis the smallest non-zero maximum
			// wins.
			get
			{
				int cChildren = this.Panes.GetVisibleCount();

				// no panes then use the pane's max size
				if ( cChildren == 0 )
					return base.ActualMaximumSize;

				Size maxSize			= base.ActualMaximumSize;
				bool unconstrainedHeight = false;
				bool unconstrainedWidth  = false;
				Size childMaxSize       = Size.Empty;

				ChildPaneStyle style = this.ChildPaneStyle;

				// keep track of whether it's constrained - if the constraint value is 0 that means 
				// it's unconstrained
				foreach ( DockablePaneBase pane in this.Panes )
				{
					// ignore invisible panes
					if ( false == pane.IsVisible )
						continue;

					Size childResultMaxSize = pane.ActualMaximumSize; 

					// the maximum size of the group determined by calculating the aggregate max size
					// (i.e. if split is not initted then use the smallest max size)
					switch (style)
					{
						case ChildPaneStyle.HorizontalSplit:

							// if any of the children are unconstrained then the group is unconstrained 
							// as well (vertically)
							if ( childResultMaxSize.IsEmpty )
							{
								unconstrainedHeight = true;
								continue;
							}

							childMaxSize.Height += childResultMaxSize.Height;

							// since the children could be unconstrained, take the smaller of the constraints
							if ((childMaxSize.Width > childResultMaxSize.Width) || (childMaxSize.Width == 0) )
								childMaxSize.Width = childResultMaxSize.Width;
							break;

						case ChildPaneStyle.VerticalSplit:

							// if any of the children are unconstrained then the group is unconstrained 
							// as well (horizontally)
							if ( childResultMaxSize.IsEmpty )
							{
								unconstrainedWidth = true;
								continue;
							}

							childMaxSize.Width += childResultMaxSize.Width;

							// since the children could be unconstrained, take the smaller of the constraints
							if ((childMaxSize.Height > childResultMaxSize.Height) || (childMaxSize.Height == 0) )
								childMaxSize.Height = childResultMaxSize.Height;
							break;

						case ChildPaneStyle.TabGroup:
						case ChildPaneStyle.SlidingGroup:

							// since the children could be unconstrained, take the smaller of the constraints
							if ((childMaxSize.Width > childResultMaxSize.Width) || (childMaxSize.Width == 0))
								childMaxSize.Width = childResultMaxSize.Width;
							if ((childMaxSize.Height > childResultMaxSize.Height) || (childMaxSize.Height == 0))
								childMaxSize.Height = childResultMaxSize.Height;

							break;
					}
				}

				// Minimum Size Inheritance
				Size sizMin = this.ActualMinimumSize;

				// if the user has specified a minimum size and their max size is smaller
				// adjust the max size accordingly
				if ( false == maxSize.IsEmpty )
				{
					if ( maxSize.Width < sizMin.Width )
						maxSize.Width = sizMin.Width;
					if ( maxSize.Height < sizMin.Height )
						maxSize.Height = sizMin.Height;
				}

				// a dimension of the children's max size that was never set is unconstrained
				if ( childMaxSize.Width == 0 )
					unconstrainedWidth = true;

				if ( childMaxSize.Height == 0 )
					unconstrainedHeight = true;

				// make sure the children's Max size is never smaller than the Min size.
				// 
				if (!childMaxSize.IsEmpty)
				{
					if ( childMaxSize.Width < sizMin.Width )
						childMaxSize.Width = sizMin.Width;
					if ( childMaxSize.Height < sizMin.Height )
						childMaxSize.Height = sizMin.Height;
				}
            
				// explicit check for unconstrained - a value of 0 means
				// it's unconstrainted
				if (unconstrainedHeight)
					childMaxSize.Height = 0;

				if (unconstrainedWidth)
					childMaxSize.Width = 0;

				// if the user did not specify a max size, use the child's
				if (maxSize.IsEmpty)
					return childMaxSize;

				// if the child max size is unconstrained, use the user-specified
				if (childMaxSize.IsEmpty)
					return maxSize;

				// if the max size exceeds the children's max size
				// adjust the max value to be compliant
				//
				if ( maxSize.Width > childMaxSize.Width && !unconstrainedWidth)
					maxSize.Width = childMaxSize.Width;

				if ( maxSize.Height > childMaxSize.Height && !unconstrainedHeight)
					maxSize.Height = childMaxSize.Height;

				return maxSize;
			}
		}
		#endregion //ActualMaximumSize 

		#region ActivePane

		/// <summary>
		/// Returns the active pane.
		/// </summary>
		internal DockablePaneBase ActivePane
		{
			get
			{
				if ( null != this.panes )
				{
					foreach (DockablePaneBase childPane in Panes)
					{
						if ( childPane.IsActive )
						{
							// Skip unpinned mdi child control panes as they can't receive actiavtion.
							if ( !(childPane is DockableControlPane 
								&& !((DockableControlPane)childPane).Pinned 
								&& ((DockableControlPane)childPane).IsMdiChild ) )
							{
								return childPane;
							}
						}
					}
				}

				return null;
			}
		}

		#endregion //ActivePane

		#region SelectedTabIndex
		/// <summary>
		/// Gets/sets the index of the tab in the tab collection that should be selected.
		/// </summary>
		/// <seealso cref="SelectedTabPane"/>
		[ Browsable( false ) ]
		[ DefaultValue( 0 ) ]
		public int SelectedTabIndex
		{
			get { return this.selectedTabIndex; }
			set
			{
				// The new index is stored even without a manager, so a value set before attaching,
				// such as during deserialization, takes effect once the tab manager exists.
				if (value == this.selectedTabIndex)
					return;

				this.selectedTabIndex = value;

				if ( null == Manager )
					return;

				DockablePaneBase pane = this.SelectedTabPane;
				this.TabInfo.SelectedTabItem = (ITabItem)pane;

				// Need to dirty the TabInfo as well so it populates the system info.
				//
				this.TabInfo.Dirty( true, false, true );
				
				ChildPaneStyle style = this.ChildPaneStyle;
				if (style == ChildPaneStyle.TabGroup || style == ChildPaneStyle.SlidingGroup)
				{
					// Only tab and sliding groups show a single selected child, so only they need
					// re-sizing and a re-layout of child elements when the selection changes.
					this.SyncPaneSize();

					// Since the SelectedTabPane can modify the visibility of the descendant controls
					// such as the docked textboxes, we need to relayout the child elements. Otherwise
					// the hidden/shown textboxes won't be resized to reflect their new visibility.
					// 
					UIElement mainElem = this.Element;
					if ( null != mainElem )
					{
						mainElem.DirtyChildElements( );

						// Only verify the children if the layout isn't being suspended.
						// 
						if ( ! Manager.IsResumingLayout && ! Manager.IsLayoutSuspended )
						{
							DockControlBase dockCtrl = mainElem.Control as DockControlBase;
							if ( null != dockCtrl )
							{
								ControlUIElementBase ctrlElem = ((IUltraControlElement)dockCtrl).MainUIElement;
								if ( null != ctrlElem )
									ctrlElem.VerifyChildElements( );
							}
						}
					}
				}
			}
		}
		#endregion //SelectedTabIndex

		#region SelectedTabPane

		/// <summary>
		/// Returns the <see cref="DockablePaneBase"/> object that is selected in the tab group. Returns null if the <see cref="DockableGroupPane"/> is not a tab group or no pane is
		/// currently selected.
		/// </summary>
		/// <seealso cref="SelectedTabIndex"/>
		/// <seealso cref="ChildPaneStyle"/>
		internal DockablePaneBase SelectedTabPane
		{
			// The getter also repairs state. An index past the end is clamped to the last pane. A
			// pane that is hidden, being repositioned or unpinning is replaced by the next visible
			// pane, or failing that the previous one. The stored index and the tab manager's
			// selection are then brought into line with the result.
			get
			{
				// If no panes return null.
				//
				if ( null == this.panes || this.panes.Count == 0 )
					return null;

				// If the selected index is invalid return the first pane.
				//
				if ( this.selectedTabIndex < 0 )
					return this.FirstVisiblePane;

				// If the selected index is beyond the number of panes use the last pane.
				//
				if ( this.selectedTabIndex >= this.panes.Count )
					this.selectedTabIndex = this.panes.Count - 1;

				DockablePaneBase selectedTabPane = this.panes[this.selectedTabIndex];

				// If the pane is not visible, being repositioned or unpinning,
				// we need to return a different pane.
                if (!selectedTabPane.IsVisible || selectedTabPane.IsBeingRepositioned ||
                    (selectedTabPane is DockableControlPane) && ((DockableControlPane)selectedTabPane).IsUnpinning)
				{
					DockablePaneBase pane = GetNextVisiblePane(selectedTabPane);
					if (pane != null)					
						selectedTabPane = pane;
					else
					{
						selectedTabPane = GetPreviousVisiblePane(selectedTabPane);
					}
				}
				
				// Also update the selected index in the case that the
				// value returned is different than the current selectedTabIndex.
				//
				if ( selectedTabPane != null )
				{
					this.selectedTabIndex = this.panes.IndexOf( selectedTabPane );

					// Added a checking to see if the pane's tab is the selected tab item. We don't want to set the
					// selected tab item or dirty the tabmanager unnecessarily because the TabManager does an inefficient
					// update where it recreates all tab items when Dirty is called.
					// 
					try
					{
						if ( selectedTabPane.Tab != this.TabInfo.SelectedTabItem )
						{
							this.TabInfo.SelectedTabItem = selectedTabPane.Tab;
							this.TabInfo.Dirty( true, false, true );
						}
					}
					catch
					{ }
				}				

				return selectedTabPane;
			}
			
			set 
			{
				// Reading SelectedTabPane here can itself change selectedTabIndex. Validation runs
				// only when the selection really changes and focus is inside the containing
				// control; failed validation cancels the change.
				DockablePaneBase selectedPane = this.SelectedTabPane;

				// Only try to validate if the control containing the group has focus. calling validate on the
				// parent's child controls will cause panes that the user has closed to be re-shown.
				//
				if (selectedPane != null && selectedPane != value)
				{
					ContainerControl control = selectedPane.ContainingControl;

					if ( control.ContainsFocus &&
						!control.ValidateChildren(ValidationConstraints.Selectable | ValidationConstraints.Visible) )
						return;
				}

                // A pane that is not in Panes gives an index of -1. SelectedTabPane then falls
                // back to the first visible pane.
                this.SelectedTabIndex = this.Panes.IndexOf(value);
            }
		}
		#endregion //SelectedTabPane

		#region ContainingControl
		/// <summary>
		/// Gets the <see cref="DockControlBase"/> that contains this pane.
		/// </summary>
		internal protected override DockControlBase ContainingControl
		{
			get 
			{ 
				DockableGroupPane parent = this.Parent;
				if (parent != null)
					return parent.ContainingControl;

				return null;
			}
		}
		#endregion //ContainingControl

		#region MaximizedChild
		internal DockablePaneBase MaximizedChild
		{
			// Returns the visible child that is maximized. If every visible child is minimized, or
			// there are no visible children, one pane must still fill the group: any maximized
			// pane, even a hidden one, is preferred, then the first visible pane. Returns null
			// when some child is restored and none is maximized.
			get
			{
				// for better performance if we find a minimized we already know all
				// the ones preceding it will be minimized so we can simply count
				int minimizedCount = 0;
				int visibleCount = 0;

				// look for a child that is already maximized
				foreach ( DockablePaneBase childPane in Panes )
				{
					if (childPane.IsVisible)
					{
						++visibleCount;
						if (childPane.Minimized)
							++minimizedCount;
						else if ( childPane.Maximized )
						{
							return childPane;
						}
					}
				}

				// if all of the children are minimized then we'll use the first one we find
				//
				if (minimizedCount == visibleCount)
				{
					// We are here because either all the panes are minimized or no pane is maximized.
					// Before simply returning the first pane, try to find a pane that is maximized.
					//
					foreach ( DockablePaneBase pane in Panes )
					{
						if ( pane.Maximized )							
							return pane;
					}

					return this.FirstVisiblePane;
				}

				return null;
			}
		}
		#endregion //MaximizedChild

		#region HasMaximizedChild
		internal bool HasMaximizedChild
		{
			get
			{
				return null != this.MaximizedChild;
			}
		}
		#endregion //HasMaximizedChild

		#region TabInfo
		/// <summary>
		/// Gets the GroupTabManager object managing tab state information for the <see cref="DockableGroupPane"/> object.
		/// </summary>
		internal GroupTabManager TabInfo
		{
			get
			{
				if ( null == this.tabInfo )
				{
					this.tabInfo = new GroupTabManager( this );
					this.tabInfo.SelectedTabItemChanging += this.OnSelectedTabChanging;
					this.tabInfo.SelectedTabItemChanged  += this.OnSelectedTabChanged;
				}

				return this.tabInfo;
			}
		}
		#endregion //TabInfo

		#region HasChildControlPane
		/// <summary>
		/// Indicates whether or not the <see cref="DockableGroupPane.Panes"/> contains any <see cref="DockableControlPane"/> objects.
		/// </summary>
		internal bool HasChildControlPane( bool recursive )
		{
			foreach ( DockablePaneBase childPane in this.Panes )
			{
				if ( childPane is DockableControlPane )
					return true;

				if ( recursive && childPane is DockableGroupPane )
				{
					DockableGroupPane childGroupPane = (DockableGroupPane)childPane;
					if ( childGroupPane.HasChildControlPane( recursive ) )
						return true;
				}
			}

			return false;
		}
		#endregion //HasChildControlPane

		#region HasVisibleChildControlPane

		/// <summary>
		/// Returns true if this <see cref="DockableGroupPane"/> has a child <see cref="DockableControlPane"/> that is visible in the UI.
		/// </summary>
		internal bool HasVisibleChildControlPane
		{
			get
			{
				foreach ( DockablePaneBase childPane in this.Panes )
				{
					if ( childPane is DockableControlPane )
					{
						if (childPane.IsVisible)
							return true;
					}

					if ( childPane is DockableGroupPane )
					{
						DockableGroupPane childGroupPane = (DockableGroupPane)childPane;
						if ( childGroupPane.HasVisibleChildControlPane )
							return true;
					}
				}

				return false;
			}
		}

		#endregion HasVisibleChildControlPane

		#region HasControlPaneWithFloatingParent

		/// <summary>
		/// Returns true if this <see cref="DockableGroupPane"/> has a child <see cref="DockableControlPane"/> with a floating parent.
		/// </summary>
		internal bool HasControlPaneWithFloatingParent
		{
			get
			{
				foreach ( DockablePaneBase childPane in this.Panes )
				{
					if ( childPane is DockableControlPane )
					{
						if (childPane.ParentFloating != null)
							return true;
					}
					else if ( childPane is DockableGroupPane )
					{
						DockableGroupPane childGroupPane = (DockableGroupPane)childPane;
						if ( childGroupPane.HasControlPaneWithFloatingParent )
							return true;
					}
				}

				return false;
			}
		}

		#endregion HasControlPaneWithFloatingParent

		#region HasControlPaneWithDockedParent

		/// <summary>
		/// Returns true if this <see cref="DockableGroupPane"/> has a child <see cref="DockableControlPane"/> with a docked parent.
		/// </summary>
		internal bool HasControlPaneWithDockedParent
		{
			get
			{
				foreach ( DockablePaneBase childPane in this.Panes )
				{
					if ( childPane is DockableControlPane )
					{
						if (childPane.ParentDocked != null)
							return true;
					}
					else if ( childPane is DockableGroupPane )
					{
						DockableGroupPane childGroupPane = (DockableGroupPane)childPane;
						if ( childGroupPane.HasControlPaneWithDockedParent )
							return true;
					}
				}

				return false;
			}
		}

		#endregion HasControlPaneWithDockedParent

		#region HasControlPaneWithoutFloatingParent
		/// <summary>
		/// Returns true if this <see cref="DockableGroupPane"/> has a child <see cref="DockableControlPane"/> without a floating parent.
		/// </summary>
		internal bool HasControlPaneWithoutFloatingParent
		{
			get
			{
				foreach ( DockablePaneBase childPane in this.Panes )
				{
					if ( childPane is DockableControlPane )
					{
						if (childPane.ParentFloating == null)
							return true;
					}
					else if ( childPane is DockableGroupPane )
					{
						DockableGroupPane childGroupPane = (DockableGroupPane)childPane;
						if ( childGroupPane.HasControlPaneWithoutFloatingParent )
							return true;
					}
				}

				return false;
			}
		}
		#endregion HasControlPaneWithoutFloatingParent

		#region HasControlPaneWithoutDockedParent
		/// <summary>
		/// Returns true if this <see cref="DockableGroupPane"/> has a child <see cref="DockableControlPane"/> without a docked parent.
		/// </summary>
		internal bool HasControlPaneWithoutDockedParent
		{
			get
			{
				foreach ( DockablePaneBase childPane in this.Panes )
				{
					if ( childPane is DockableControlPane )
					{
						if (childPane.ParentDocked == null)
							return true;
					}
					else if ( childPane is DockableGroupPane )
					{
						DockableGroupPane childGroupPane = (DockableGroupPane)childPane;
						if ( childGroupPane.HasControlPaneWithoutDockedParent )
							return true;
					}
				}

				return false;
			}
		}
		#endregion HasControlPaneWithoutDockedParent

		#region TabItemComparer
		internal TabPaneComparer TabItemComparer
		{
			get
			{
				if (this.tabComparer == null)
					this.tabComparer = new TabPaneComparer();

				return this.tabComparer;
			}
		}
		#endregion //TabItemComparer

		#region FirstVisibleControlPane
		/// <summary>
		/// Returns the first visible <see cref="DockableControlPane"/> object. Subgroups are searched until a control pane is encountered.
		/// </summary>
		internal DockableControlPane FirstVisibleControlPane
		{
			get
			{
				// First pane could be a group, so we may need to iterate a few times
				// unitl we find visible control pane.
				//
				DockablePaneBase pane = this.FirstVisiblePane;

				while ( pane is DockableGroupPane )
					pane = ((DockableGroupPane)pane).FirstVisiblePane;
				
				return pane as DockableControlPane;
			}
		}
		#endregion FirstVisibleControlPane

		#region UIRole
		/// <summary>
		/// Gets the UIRole to use for resolution purposes.
		/// </summary>
		internal protected override Infragistics.Win.AppStyling.UIRole UIRole
		{ 
			get { return Infragistics.Win.UltraWinDock.StyleUtils.GetRole(Manager, StyleUtils.Role.GroupPane); }
		}
		#endregion //UIRole

		#region UIRoleContentArea
		/// <summary>
		/// Gets the UIRole to use for resolution purposes of the main element.
		/// </summary>
		internal protected override Infragistics.Win.AppStyling.UIRole UIRoleContentArea
		{ 
			get { return Infragistics.Win.UltraWinDock.StyleUtils.GetRole(Manager, StyleUtils.Role.GroupPaneContent); }
		}
		#endregion //UIRoleContentArea
		
		#region UIRoleChildSlidingGroupHeader
		internal Infragistics.Win.AppStyling.UIRole UIRoleChildSlidingGroupHeader
		{ 
			get 
			{ 
				GroupSettingsResolved gs = this.GroupSettingsResolved;
				return StyleUtils.GetRole(this, 
					gs.SlidingGroupOrientation == DefaultableOrientation.Vertical 
					? StyleUtils.Role.SlidingGroupHeaderVert
					: StyleUtils.Role.SlidingGroupHeaderHorz); 
			}
		}
		#endregion //UIRoleChildSlidingGroupHeader

		#region TemporaryUnpinnedTabInfo
        internal UnpinnedTabManager TemporaryUnpinnedTabInfo
        {
            get { return this.tempUnpinnedTabInfo; }
            set { this.tempUnpinnedTabInfo = value; }
        }
		#endregion //TemporaryUnpinnedTabInfo

		#endregion //Object Model Properties

		#endregion //Public Properties

		#region Base Class Overrides

		#region GetObjectData

		/// <summary>
		/// Stores data about this object that a <see cref="Formatter"/> would need to reproduce its state and context.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> that stores all the information needed to reproduce this object.</param>
		/// <param name="context">The <see cref="StreamingContext"/>, which contains contextual information (<see cref="UltraWinDockSerializationContext"/>) about the source of the stream.</param>
		[SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		public override void GetObjectData(
			SerializationInfo info,
			StreamingContext context )
		{
			// Call the base classe's implementation of this method to serialize members added there.
			//
			base.GetObjectData( info, context );

			// Serialize members specific to the group pane
			//
			if( this.ShouldSerializePanes() )
				Utils.SerializeProperty( info, "Panes", this.panes );

			if( this.ShouldSerializeDefaultPaneSettings() )
				Utils.SerializeProperty( info, "DefaultPaneSettings", this.defaultPaneSettings );

			if( this.ShouldSerializeGroupSettings() )
				Utils.SerializeProperty( info, "GroupSettings", this.groupSettings );

			// HorizontalSplit is the default and the value that deserialization starts from, so it
			// is left out of the stream.
			if( this.ChildPaneStyle != ChildPaneStyle.HorizontalSplit )
				Utils.SerializeProperty( info, "ChildPaneStyle", this.childPaneStyle );

			// SelectedTabIndex is always written, even at its default, unlike the other properties
			// here.
			Utils.SerializeProperty( info, "SelectedTabIndex", this.SelectedTabIndex );
		}
		#endregion //GetObjectData

		#region Reset
		/// <summary>
		/// Resets the <see cref="DockableGroupPane"/> properties to their default values.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public override void Reset()
		{
			base.Reset();

			this.ResetPanes();
			this.ResetDefaultPaneSettings();
            this.ResetGroupSettings();

			this.ChildPaneStyle = ChildPaneStyle.HorizontalSplit;
			// -1 is outside the range; SelectedTabPane reads any negative index as "first visible
			// pane".
			this.SelectedTabIndex = -1;
		}
		#endregion //Reset

		#region Close
		/// <summary>
		/// Closes the pane.
		/// </summary>
		/// <param name="closeChildPanes">
		/// If true results in Close being called on child panes.
		/// </param>
		/// <seealso cref="DockablePaneBase.Close()"/>
		public override void Close( bool closeChildPanes )
		{
			// The manager is told the group close begins and ends even if a child's Close throws,
			// so its begin/end pairing stays balanced.
			if ( closeChildPanes )
			{
                UltraDockManager dockManager = this.Manager;

                try
                {
                    if (dockManager != null)
                        dockManager.BeginGroupClose(this);

                    // Loop through our children groups and controls, and call Close on them.
                    //
                    foreach ( DockablePaneBase pane in this.Panes )
                    {
                        // Don't call Close on unpinned panes - they handle this in a special way.
                        // Similarly, don't call Close on panes in an MDI child.
                        //
                        if (!pane.IsUnpinned && !pane.IsVisibleInMdiChild)
                            pane.Close(closeChildPanes);
                    }
                }
                finally
                {
                    if (dockManager != null)
                        dockManager.EndGroupClose(this);
                }
			}

			// Call the base class to set this pane's Closed flag.
			//
			base.Close( closeChildPanes );
		}
		#endregion //Close

        #region GetNextVisiblePane
        /// <summary>
        /// Gets next visible pane in this group. If pane is not specified then first visible pane is returned.
        /// Returns null if there are no visible panes.
        /// </summary>
        /// <param name="pane">The pane to begin the search from.</param>
        /// <returns>The <see cref="DockablePaneBase"/> following the specified pane or the first visible pane if the pane is null. If there is no next visible pane, null is returned.</returns>
        /// <seealso cref="DockablePaneBase.Index"/>
        /// <seealso cref="DockableGroupPane.FirstVisiblePane"/>
        /// <seealso cref="DockableGroupPane.GetPreviousVisiblePane"/>
        /// <seealso cref="DockableControlPane.Pinned"/>
        public DockablePaneBase GetNextVisiblePane(DockablePaneBase pane)
        {
            if ( null == pane )
                return this.FirstVisiblePane;

            int index = this.Panes.IndexOf( pane );
            if ( index < 0 )
                return null;

            for ( int i = index + 1; i < this.Panes.Count; i++ )
            {
                DockablePaneBase search = this.Panes[i];

                if ( search.IsVisible )
                    return search;
            }

            return null;
        }

        #endregion //GetNextVisiblePane

        #region GetPreviousVisiblePane
        /// <summary>
        /// Gets previous visible pane in this group. If pane is not specified then last visible pane is returned.
        /// </summary>
        /// <param name="pane">The pane to begin the search from.</param>
        /// <returns>The <see cref="DockablePaneBase"/> preceding the specified pane or the last visible pane if the pane is null. If there is no previous visible pane, null is returned.</returns>
        /// <seealso cref="DockablePaneBase.Index"/>
        /// <seealso cref="DockableGroupPane.LastVisiblePane"/>
        /// <seealso cref="DockableGroupPane.GetNextVisiblePane"/>
        /// <seealso cref="DockableControlPane.Pinned"/>
        public DockablePaneBase GetPreviousVisiblePane(DockablePaneBase pane)
        {
            if ( null == pane )
                return this.LastVisiblePane;

            int index = this.Panes.IndexOf( pane );
            if ( index < 0 )
                return null;

            for ( int i = index - 1; i >= 0; i-- )
            {
                DockablePaneBase search = this.Panes[i];

                if ( search.IsVisible )
                    return search;
            }

            return null;
        }

        #endregion //GetPreviousVisiblePane

		#region Pin
		/// <summary>
		/// Pins the pane.
		/// </summary>
		/// <seealso cref="DockablePaneBase.Unpin()"/>
		public override void Pin()
		{
			// The base pin runs before the children are pinned. Afterwards this group's tab is put
			// back in the parent's tab list, because unpinned panes have no tab.
			base.Pin();

			UltraDockManager dockingManager = this.Manager;

			if ( null != dockingManager )
				dockingManager.BeginGroupPin(this);

			try
			{
				foreach ( DockablePaneBase childPane in this.Panes )
				{
					if ( !childPane.Closed )
					{
						// Don't call Pin on MdiChildren
						if ( !(childPane is DockableControlPane) || !((DockableControlPane)childPane).IsMdiChild )
							childPane.Pin();
					}
				}

				DockableGroupPane parent = this.Parent;

				if ( null != parent && ! parent.TabInfo.Tabs.Contains( this.Tab ) )
					parent.TabInfo.Tabs.Add( this.Tab );
			}
			finally
			{
				if ( null != dockingManager )
					dockingManager.EndGroupPin(this);
			}
		}
		#endregion //Pin

		#region Unpin
		/// <summary>
		/// Unpins the pane.
		/// </summary>
		/// <seealso cref="DockablePaneBase.Pin()"/>
		public override void Unpin()
		{
			base.Unpin();

			UltraDockManager dockingManager = this.Manager;

			if ( null != dockingManager )
				dockingManager.BeginGroupUnpin( this );

			try
			{
				foreach ( DockablePaneBase childPane in this.Panes )
				{
					if ( false == childPane.Closed )
					{
						// Also don't Unpin MdiChildren
						if ( !(childPane is DockableControlPane) || !((DockableControlPane)childPane).IsMdiChild )
							childPane.Unpin();
					}
				}
			}
			finally
			{
				if ( null != dockingManager )
					dockingManager.EndGroupUnpin( this );
			}
		}
		#endregion //Unpin

		#region ShowChildPanes

		/// <summary>
		/// Makes the <see cref="DockablePaneBase.Closed"/> property false for all of the child panes -and- 
		/// this <see cref="DockableGroupPane"/>.
		/// </summary>
		public virtual void ShowChildPanes(  )
		{
			this.ShowChildPanes( false );
		}
		/// <summary>
		/// Makes the <see cref="DockablePaneBase.Closed"/> property false for all of the 
		/// child panes -and- this <see cref="DockableGroupPane"/>.
		/// </summary>
		/// <param name="pinChildPanes">Indicates whether child panes should be pinned after being shown (only applies to child panes that are <see cref="DockableControlPane"/> objects).</param>
		public virtual void ShowChildPanes( bool pinChildPanes )
		{
			foreach ( DockablePaneBase childPane in this.Panes )
			{
				if ( childPane is DockableControlPane ) 
				{
					if ( pinChildPanes )
						((DockableControlPane)childPane).Pinned = true;

					childPane.Closed = false;
				}
				else if ( childPane is DockableGroupPane ) 
				{
					((DockableGroupPane)childPane).ShowChildPanes(pinChildPanes);
				}
			}

			this.Closed = false;

			this.SyncPaneSize();
		}

		#endregion //ShowChildPanes

		#region ToString
		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		/// <returns>String representation of the object.</returns>
		public override string ToString()
		{
			if (this.Key != null && this.Key.Length > 0)
				return string.Format( "DockableGroupPane ({0}) - {1}", this.ChildPaneStyle.ToString(), this.Key );

			return string.Format( "DockableGroupPane - {0}", this.ChildPaneStyle.ToString());
		}
		#endregion //ToString

		#region Activate
		/// <summary>
		/// Sets the <see cref="DockablePaneBase.IsActive"/> property to true.
		/// </summary>
		/// <returns>True if pane is made active.</returns>
		public override bool Activate()
		{
			if (this.IsActive)
				return true;

			// First check the selected tab pane - this way TabGroup style panes
			// get the focus before the other panes.
			//
			DockablePaneBase pane;
			// In tab and sliding groups the selected tab is tried first, so activation lands on
			// the visible tab rather than the first child in order.
			if (this.ChildPaneStyle == ChildPaneStyle.TabGroup || this.ChildPaneStyle == ChildPaneStyle.SlidingGroup)
			{
				pane = this.SelectedTabPane;
				if (pane != null && pane.Activate())
					return true;
			}

			foreach ( DockablePaneBase childPane in this.Panes )
			{
				// Only attempt to make visible panes active.
				//
				if ( childPane.IsVisible )
				{
					if ( childPane.Activate() )
						return true;
				}
			}

			return false;
		}
		#endregion //Activate

		#endregion //Base Class Overrides

		#region Public Methods

        #region Contains

        /// <summary>
        /// Indicates if the <see cref="Panes"/> of the group contains the specified <see cref="DockablePaneBase"/>.
        /// </summary>
        /// <param name="pane">The pane to search for.</param>
        /// <param name="recursive">Indicates if the method is recursive.</param>
        /// <returns>True if the specified pane is contained within this group.</returns>
        public bool Contains(DockablePaneBase pane, bool recursive)
        {
            // Iterate over the childpanes and test for match.
            //
            foreach( DockablePaneBase childPane in Panes )
            {
                // If we find a match, return.
                //
                if ( childPane == pane )
                    return true;

                // Test child group panes recursively (if specified).
                if ( recursive && childPane is DockableGroupPane && ((DockableGroupPane)childPane).Contains( pane, true ) )
                    return true;
            }

            return false;
        }

        #endregion //Contains

		#endregion // Public Methods

		#region Protected/Internal Methods

		#region InitControl
		/// <summary>
		/// Initializes the control.
		/// </summary>
		/// <param name="manager">The manager that owns the pane.</param>
		internal protected override void InitControl( UltraDockManager manager )
		{
			// Several methods such as the ones that Get the next or last visible
			// panes require that the .Manager be set.  Only notify the children
			// that the manager has changed if it actually changed.
			//
			if ( manager == this.Manager )
				return;

			base.InitControl( manager );
            
			if ( this.panes != null )
				this.panes.InitControl( manager, this );

			// Added initcontrol for default pane settings.
			//
			if ( this.defaultPaneSettings != null )
				this.defaultPaneSettings.InitControl( manager );

			if ( this.groupSettings != null )
				this.groupSettings.InitControl( manager );

			this.SyncPaneSize( );
		}
		#endregion //InitControl

		#region CreateNewPane
		/// <summary>
		/// Factory method for creating a new <see cref="DockableGroupPane"/>.
		/// </summary>
		/// <returns>Returns a new <see cref="DockableGroupPane"/></returns>
		internal protected override DockablePaneBase CreateNewPane()
		{
			return new DockableGroupPane();
		}
		#endregion //CreateNewPane

		#region HideControls
		/// <summary>
		/// Hides the controls associated with this pane and hides the controls associated
		/// with sub panes.
		/// </summary>
		internal protected override void HideControls()
		{
			foreach ( DockablePaneBase childPane in this.Panes )
			{
				if ( childPane.IsVisible )
					childPane.HideControls( );
			}
		}

		#endregion //HideControls

		#region CanParent
		/// <summary>
		/// Indicates whether the specified pane may be parented by this pane.
		/// </summary>
		/// <param name="pane">The pane to check.</param>
		/// <returns>False if the pane is null or this pane; otherwise the result of the parent group, or true if there is no parent.</returns>
		internal protected override bool CanParent( DockablePaneBase pane )
		{
			// A pane can never be its own parent. Beyond that, the decision goes up to the
			// outermost group.
			if ( pane == this || null == pane )
				return false;

			if ( null == this.Parent )
				return true;

			return this.Parent.CanParent( pane );
		}
		#endregion //CanParent

		#region CanMaximizePane
		/// <summary>
		/// Indicates whether the specified child pane can be maximized within the group.
		/// </summary>
		internal bool CanMaximizePane( DockablePaneBase pane )
		{
			if ( !this.Panes.Contains( pane ) )
				return false;

			// there must be at least two visible panes to maximize one of them
			if ( this.Panes.GetVisibleCount() < 2 )
				return false;

			ChildPaneStyle style = this.ChildPaneStyle;
			if ( style == ChildPaneStyle.TabGroup || style == ChildPaneStyle.SlidingGroup )
				return false;

			return true;
		}
		#endregion //CanMaximizePane

		#region IsPaneMinimized
		/// <summary>
		/// Indicates whether the specified child pane is displayed minimized.
		/// </summary>
		internal bool IsPaneMinimized( DockablePaneBase pane )
		{
			if ( null == pane )
				throw new ArgumentNullException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_6" ) );

			if ( !this.Panes.Contains( pane ) )
				throw new NotSupportedException( Infragistics.Shared.SR.GetString( "LE_V2_Exception_7" ) );

			DockablePaneBase maximizedChild = this.MaximizedChild;

			// Only one visible pane is shown at full size; when another child is maximized, every
			// other pane is shown minimized regardless of its own flag.
			if ( pane == maximizedChild )
				return false;

			// when another child is maximized, this one is shown minimized
			if ( null != maximizedChild )
				return true;

			return pane.Minimized;
		}
		#endregion //IsPaneMinimized

		#region GetVisibleIndexOf
		/// <summary>
		/// Returns the index of the pane among the panes visible in the dock area, or -1 if it is not found.
		/// </summary>
		internal int GetVisibleIndexOf( DockablePaneBase pane )
		{
			int index = 0;

			foreach ( DockablePaneBase childPane in this.Panes )
			{
				// The pane itself is counted even when it is not visible in the dock area, so a
				// hidden pane still gets the index it would take if shown.
				if ( childPane.IsVisibleInDockArea || childPane == pane )
				{
					if ( childPane == pane )
						return index;

					index++;
				}
			}

			return -1;
		}
		#endregion //GetVisibleIndexOf

		#region InitializeFrom
		/// <summary>
		/// Used when re-using a pane to initialize its settings from another pane.
		/// </summary>
		/// <param name="source">The pane containing the settings to use.</param>
		/// <param name="categories">The property categories to copy</param>
		internal protected override void InitializeFrom( DockablePaneBase source, PropertyCategories categories )
		{
			if ( categories == PropertyCategories.None )
				return;

			base.InitializeFrom( source, categories );

			DockableGroupPane sourceGroupPane = source as DockableGroupPane;

			if ( null == sourceGroupPane )
				return;

			if ( (categories & PropertyCategories.GroupSettings) != 0 )
			{
				// Only assign the group settings if the source actually had them
				//
				if ( sourceGroupPane.HasGroupSettings && sourceGroupPane.ShouldSerializeGroupSettings() )
					this.GroupSettings.InitializeFrom( sourceGroupPane.GroupSettings );
				else if ( this.ShouldSerializeGroupSettings() )
					this.GroupSettings.Reset();
			}

			if ( (categories & PropertyCategories.DefaultPaneSettings) != 0 )
			{
				if ( sourceGroupPane.HasDefaultPaneSettings && sourceGroupPane.ShouldSerializeDefaultPaneSettings() )
					this.DefaultPaneSettings.InitializeFrom( sourceGroupPane.DefaultPaneSettings );
				else if ( this.ShouldSerializeDefaultPaneSettings( ) )
					this.DefaultPaneSettings.Reset();
			}

			// The fields are copied directly, skipping the ChildPaneStyle setter, so no size sync
			// or change notification fires during initialization.
			if ( (categories & PropertyCategories.General) != 0 )
			{
				this.childPaneStyle = sourceGroupPane.childPaneStyle;
				this.selectedTabIndex = sourceGroupPane.selectedTabIndex;
			}
		}
		#endregion //InitializeFrom

		#region GetVisibleControlPaneCount
		/// <summary>
		/// Returns the number of visible <see cref="DockableControlPane"/> objects currently in the <see cref="DockableGroupPane"/> and any child <see cref="DockableGroupPane"/> objects.
		/// </summary>
		internal int GetVisibleControlPaneCount()
		{
			return GetVisibleControlPaneCount(this);
		}

		private int GetVisibleControlPaneCount(DockableGroupPane group)
		{
			int count = 0;

			foreach ( DockablePaneBase childPane in group.Panes )
			{
				// Hidden subgroups are not descended into, so their control panes are never
				// counted.
				if (childPane is DockableControlPane && childPane.IsVisible)
					count++;
				else if (childPane is DockableGroupPane && childPane.IsVisible)
					count += GetVisibleControlPaneCount(childPane as DockableGroupPane);
			}

			return count;
		}

		#endregion //GetVisibleControlPaneCount
		
		#region DirtyTabInfo
		/// <summary>
		/// Dirties the tab information of the group and, optionally, of its descendant groups.
		/// </summary>
		/// <param name="changeType">The kind of change that occurred.</param>
		/// <param name="recursive">True to dirty the descendant groups as well.</param>
		internal void DirtyTabInfo(Utilities.TabManagerChangeType changeType, bool recursive)
		{
			// Added checks for whether the tabInfo is null before dirtying.
			//
			if (null != this.tabInfo)
			{
				// The tab manager is dirtied only when it already exists and only for TabGroup
				// style. Recursion into subgroups also happens only when this group has tab info.
				if(this.ChildPaneStyle == ChildPaneStyle.TabGroup)
				{
					this.TabInfo.DirtyTabInfo(changeType);
				}
				
				if(recursive)
				{
					foreach ( DockablePaneBase childPane in this.Panes )
					{
						if(childPane is DockableGroupPane)
							((DockableGroupPane)childPane).DirtyTabInfo(changeType, true);
					}
				}
			}
		}
		#endregion //DirtyTabInfo

		#region ResolveClientAreaAppearance
		/// <summary>
		/// Allows derived classes to resolve the appearance for the content area of a dock area.
		/// </summary>
		/// <param name="appearance">The appearance being resolved.</param>
		/// <param name="requestedProps">The properties still to be resolved.</param>
		internal void ResolveClientAreaAppearance(
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps)
		{
			ResolutionOrderInfo order;
			UIRole role = StyleUtils.GetRole(this.Manager, 
				this.GroupSettingsResolved.IsVerticalTab ? StyleUtils.Role.GroupPaneTabClientAreaVert : StyleUtils.Role.GroupPaneTabClientAreaHorz,
				out order);

			// Only resolve the properties using the style if the resolution order uses it.
			if (order.UseStyleBefore || order.UseStyleAfter)
			{
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
			}

			// Keep the border colors in line with the tab color when the VS2005 style is in effect.
			//
			if ( null != this.Manager && 
				 this.Manager.WindowStyleResolved == WindowStyle.VisualStudio2005 && 
				 this.GroupSettingsResolved.TabStyle == UltraWinTabs.TabStyle.VisualStudio2005 &&
				 !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderAlpha) &&
				 ((int)requestedProps & (int)AppearancePropFlags.BorderAlpha) != 0 )
			{
				appearance.BorderAlpha = Alpha.UseAlphaLevel;
				// reset the flag so the border alpha will not be resolved again
				requestedProps &= ~AppearancePropFlags.BorderAlpha;
			}
		}
        #endregion //ResolveClientAreaAppearance

		// use InternalIsInView instead of IsInView in several cases.
		#region OnIsInViewChanged
		/// <summary>
		/// Called from UltraDockManager when the IsInView state has changed.
		/// </summary>
		internal override void OnIsInViewChanged()
		{
			UltraDockManager manager = this.Manager;
			
			try
			{
				manager.SuspendIsInViewEvents();

				// IsInView events are suspended for the whole pass and always resumed, so
				// listeners see one consistent state afterwards rather than each step along the
				// way.
				for (int i = 0; i < this.Panes.Count; i++)
				{		
					DockablePaneBase pane = this.Panes[i];

					// Skip mdi child and unpinned control panes.
					// 
					DockableControlPane ccp = pane as DockableControlPane;
					// MDI child and unpinned control panes manage their own in-view state and are
					// skipped here.
					if ( null != ccp && ( ccp.IsMdiChild || ccp.IsUnpinned ) )
					{
						continue;
					}

					switch ( this.ChildPaneStyle )
					{
						case ChildPaneStyle.TabGroup:
						case ChildPaneStyle.SlidingGroup:

							// Only the active tab has the IsVisible flag set
							//
							if (this.SelectedTabPane == pane)
								pane.SetIsInView(this.IsInViewInternal);
							else
								pane.SetIsInView(false);

							break;

						case ChildPaneStyle.VerticalSplit:
						case ChildPaneStyle.HorizontalSplit:
							pane.SetIsInView(this.IsInViewInternal);
							break;

						default:
							pane.SetIsInView(this.IsInViewInternal);
							break;
					}
				}
			}
			finally
			{
				manager.ResumeIsInViewEvents(false);
			}
		}
        #endregion //OnIsInViewChanged

		#region VerifyTabInfoCollection

		internal void VerifyTabInfoCollection()
		{
			foreach(DockablePaneBase child in this.Panes)
			{
				if (child is DockableGroupPane)
					((DockableGroupPane)child).VerifyTabInfoCollection();

				// Rebuilds any missing tabs for pinned children, depth first; tabs are never
				// removed here.
				if (child.IsUnpinned == false &&
					this.TabInfo.Tabs.Contains(child.Tab) == false)
					this.TabInfo.Tabs.Add(child.Tab);
			}
		}

		#endregion //VerifyTabInfoCollection
		
		#endregion //Protected/Internal Methods

		#region Private/Internal Methods

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a property of a sub-object is changed.
		/// </summary>
		/// <param name="propChange">Property change details.</param>
		protected override void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChange )
		{
			if( propChange.Source == this.panes )
			{
				// If we're processing the root of the propchange then resize the child panes.
				//
				Infragistics.Shared.PropChangeInfo trigger = propChange.FindTrigger( null );
				
				// A change whose trigger is the collection itself, such as an add or remove,
				// re-syncs the sizes. Nested changes re-sync only for properties that affect size.
				if ( propChange == trigger )
				{
					this.SyncPaneSize();
				}
				else if ( trigger.PropId is PropertyIds )
				{
					DockablePaneBase child = trigger.Source as DockablePaneBase;

					// new panes won't be in our collection so don't try to process them
					if (child != null && this.Panes.Contains(child))
					{
						switch( (PropertyIds)trigger.PropId )
						{
							// Keeps the invariant that at most one visible child is maximized:
							// maximizing one clears the flag on the others before the sizes are
							// re-synced.
							case PropertyIds.Maximized:

								// only one visible child can be maximized at a time
								//
								if ( child.Maximized )
								{
									foreach ( DockablePaneBase pane in this.Panes )
									{
										if ( pane.IsVisible && pane != child )
											pane.Maximized = false;
									}
								}

								this.SyncPaneSize();
								break;

							// if the pane is closed, minimized or the size affecting properties
							// are modified sync the panes sizes
							case PropertyIds.Closed:
							case PropertyIds.IsSelectedTab:
							case PropertyIds.Minimized:
							case PropertyIds.MinimumSize:
							case PropertyIds.MaximumSize:
							case PropertyIds.Size:
								this.SyncPaneSize();
								break;
						}
					}
				}

				this.NotifyPropChange(PropertyIds.Panes, propChange);
			}
			else if( propChange.Source == this.defaultPaneSettings )
			{
				// Indicate that the UI needs to be updated to reflect the change in settings.
				//
				StyleUtils.DirtyCachedPropertyVals(this);
				// The group-settings branch also passes DefaultPaneSettings as the property id
				// when working out the tab change type.
				this.DirtyTabInfo( Utilities.GetTabChangeType( PropertyIds.DefaultPaneSettings, propChange ), false );
				this.DirtyUIElement();
				this.ProcessPaneSize( true, this.Size );

				this.NotifyPropChange(PropertyIds.DefaultPaneSettings, propChange);
			}
			else if( propChange.Source == this.groupSettings )
			{
				// Indicate that the UI needs to be updated to reflect the change in settings.
				//
				this.PropertyCache.ClearCachedPropertyValues();
				this.DirtyTabInfo( Utilities.GetTabChangeType( PropertyIds.DefaultPaneSettings, propChange ), false );
				this.DirtyUIElement();
				this.ProcessPaneSize( true, this.Size );

				this.NotifyPropChange(PropertyIds.GroupSettings, propChange);
			}

			base.OnSubObjectPropChanged( propChange );
		}
		#endregion //OnSubObjectPropChanged

		#region PropertyChanged
		/// <summary>
		/// Overridden. Called to notify of a change in a property of the object.
		/// </summary>
		/// <param name="propId">Id of the property that changed.</param>
		protected override void PropertyChanged( PropertyIds propId )
		{
            if ( propId == PropertyIds.ChildPaneStyle )
            {
				this.SyncPaneSize(); 

				// Make sure that the sliding groups get updated when the ChildPaneStyle is changed.
				this.DirtyUIElement(); 
            }

            base.PropertyChanged( propId );
		}
		#endregion //PropertyChanged

        #region ItemAdded
        /// <summary>
        /// In response to an item being added to the manager's collection.
        /// </summary>
        /// <param name="pane">The pane being added.</param>
        protected internal virtual void ItemAdded(DockablePaneBase pane)
        {
			// A parent is assigned and the pane initialized only once this group has a manager and
			// sits in a dock area. Floating groups set the floating parent; all others set the
			// docked parent.
			if ((object)Manager != null && (object)this.DockAreaPane != null)
			{
				// Tell the pane what its parent is and then initialize it.
				//
				if ( this.DockedState == DockedState.Floating )
					pane.SetParentFloating( this );
				else
					pane.SetParentDocked( this );

				pane.InitControl( this.Manager );
			}

			// Unpinned panes don't have any tabs.
			//
			if ( ! pane.IsUnpinned && ! this.TabInfo.Tabs.Contains( pane.Tab ) )
				this.TabInfo.Tabs.Add( pane.Tab );

			// An added pane may be the active one, so its tab is selected right away.
			this.SynchronizeChildPaneInfo(true);
		}
        #endregion //ItemAdded

		// Added ItemRemoving method which gets called before the item gets
		// removed from the panes collection.
		//
		#region ItemRemoving

		internal void ItemRemoving( DockablePaneBase pane )
		{
			// Unpinned panes that are being removed are taken out of their unpinned area
			// so they don't get left behind.
			//
			if ( null != this.Manager )
			{
				// An unpinned control pane is taken out of its unpinned tab area before removal so
				// it is not left behind there.
				if ( pane is DockableControlPane && ! ((DockableControlPane)pane).Pinned )
				{
					UnpinnedTabArea unpinnedArea = this.Manager.GetUnpinnedAreaForPane( (DockableControlPane)pane );
					if ( null != unpinnedArea )
						unpinnedArea.RemoveUnpinnedPane( (DockableControlPane)pane );
				}
			}
		}

		#endregion //ItemRemoving

        #region ItemRemoved
        /// <summary>
        /// Called after the item has been removed to manage and dirty resources.
        /// </summary>
        /// <param name="pane">The pane that was removed.</param>
        /// <seealso cref="ItemRemoving"/>
        protected internal virtual void ItemRemoved(DockablePaneBase pane)
        {
			// The tab is removed and the pane's tab tag reset, so the removed pane keeps no link
			// to this group's tabs.
			this.TabInfo.Tabs.Remove( pane.Tab );
			pane.ResetTabItemTag( );

            this.SynchronizeChildPaneInfo();
		}
        #endregion //ItemRemoved

		#region EnsureActiveTabIsSelected
		/// <summary>
		/// Makes sure the active child pane is the selected tab.
		/// </summary>
		internal void EnsureActiveTabIsSelected()
		{
			DockablePaneBase activePane = this.ActivePane;
			if (activePane != null && this.SelectedTabPane != activePane)
				this.SelectedTabIndex = activePane.Index;
		}
		#endregion //EnsureActiveTabIsSelected

        #region SynchronizeChildPaneInfo
        /// <summary>
        /// Synchronizes the tab information with the child panes.
        /// </summary>
        private void SynchronizeChildPaneInfo()
        {
			this.SynchronizeChildPaneInfo(false);
		}

		/// <summary>
		/// Synchronizes the tab information with the child panes and optionally selects the tab of the active pane.
		/// </summary>
        private void SynchronizeChildPaneInfo(bool ensureActiveTabIsSelected)
		{
			if ( null == Manager )
				return;

			// Tabs are re-sorted with the group's comparer before any selection checks, so the
			// selected and first-displayed items refer to the final order.
			this.TabInfo.Tabs.SortTabs(this.TabItemComparer);

			if (ensureActiveTabIsSelected)
				this.EnsureActiveTabIsSelected();

            // To work around an earlier fix (a tiny bit of lagging behind but hopefully acceptable).
			if (this.TabInfo.SelectedTabItem != this.SelectedTabPane)
			{
				this.TabInfo.SelectedTabItem = (ITabItem)this.SelectedTabPane;
				this.TabInfo.Dirty(true, false, true);
			}

			// make sure the tab info has a FirstVisibleTabItem. If it doesn't use the first
			// visible tabitem.
			//
			ITabItem item = this.TabInfo.FirstDisplayedTabItem;

			// If the first displayed tab is missing or hidden, the tab strip would begin with
			// nothing to show, so the first visible tab is used instead.
			if (item == null || item.Visible == false)
			{
				ITabItem visibleItem = this.TabInfo.FirstVisibleTabItem;

				if (visibleItem != null)
					this.TabInfo.FirstDisplayedTabItem = visibleItem;
			}
		}

        #endregion //SynchronizeChildPaneInfo

		#region UpdateParent
		/// <summary>
		/// Called to update the parent of the pane and any child panes.
		/// </summary>
		/// <param name="stateChanging">The pane state changing</param>
		internal void UpdateParent(DockedState stateChanging)
		{
			foreach (DockablePaneBase pane in this.Panes)
			{
				if (stateChanging == DockedState.Docked)
				{
					pane.SetParentDocked(this);
				}
				else
				{
					pane.SetParentFloating(this);
				}

				if (pane is DockableGroupPane)
				{
					DockableGroupPane group = (DockableGroupPane)pane;
                    group.UpdateParent(stateChanging);
				}
			}
		}
		#endregion //UpdateParent

		#region OnAddedToCollection

		/// <summary>
		/// Called during processing of Add method before the items have been added to the collection.
		/// </summary>
		/// <param name="primaryCollection">Primary collection to which it's being added.</param>
		protected override void OnAddedToCollection( Infragistics.Shared.KeyedSubObjectsCollectionBase primaryCollection )
		{
			base.OnAddedToCollection (primaryCollection);

			// Once the group is in a dock area, all descendants take this group's docked or
			// floating state as their parent.
			if (null != this.DockAreaPane)
			{
				// We need to update the .ParentFloating or .ParentDocked of any
				// child panes that were added.
				//
				this.UpdateParent(this.DockedState);
			}
		}

		#endregion OnAddedToCollection

		#region DeserializationCallback
		/// <summary>
		/// Called after deserialization to let this pane and its child panes restore their state.
		/// </summary>
		/// <param name="parentPane">The parent group pane.</param>
		protected internal override void DeserializationCallback( DockableGroupPane parentPane )
		{
			base.DeserializationCallback( parentPane );

			foreach ( DockablePaneBase childPane in this.Panes )
			{
				childPane.DeserializationCallback( this );
			}
		}
		#endregion //DeserializationCallback

		#region OnSelectedTabChanging/OnSelectedTabChanged
		private void OnSelectedTabChanging( object sender, Infragistics.Win.UltraWinTabs.TabManager.SelectedTabItemChangingEventArgs e )
		{
		}
		
		// If we update the old one (deselect it) we should also update the new one we're about to select.
		private void OnSelectedTabChanged( object sender, Infragistics.Win.UltraWinTabs.TabManager.SelectedTabItemChangedEventArgs e )
		{
			// Both the old and the new tab re-check their in-view state, so the deselected pane
			// leaves view as the selected one enters it.
			DockablePaneBase oldPane = e.PreviousSelectedTabItem as DockablePaneBase;
			DockablePaneBase newPane = e.TabItem as DockablePaneBase;

			if (oldPane != null)
				oldPane.VerifyIsInViewState();

            if (newPane != null) 
				newPane.VerifyIsInViewState();
		}

		#endregion //OnSelectedTabChanging/OnSelectedTabChanged

		#region ContentsMargins
		internal protected override Margins ContentsMargins
		{
			get
			{
				Margins contentsMargins = base.ContentsMargins;

				if (this.ChildPaneStyle == ChildPaneStyle.TabGroup &&
					this.Panes.GetVisibleCount() > 1)
				{
					GroupSettingsResolved settings = this.GroupSettingsResolved;

					Size tabAreaSize = this.TabInfo.TabAreaSize;

					switch (settings.TabLocation)
					{
						case Location.Left:
							contentsMargins.Left += tabAreaSize.Width;
							break;
						case Location.Right:
							contentsMargins.Right += tabAreaSize.Width;
							break;
						case Location.Top:
							contentsMargins.Top += tabAreaSize.Height;
							break;
						case Location.Bottom:
							contentsMargins.Bottom += tabAreaSize.Height;
							break;
					}
				}

				return contentsMargins;
			}
		}
		#endregion //ContentsMargins

		#region GetSplitterRange
		/// <summary>
		/// Works out how far the splitter between two adjacent panes may move. beforeExtent is zero
		/// or negative, growing the after pane, and afterExtent is zero or positive, growing the
		/// before pane. A maximum of 0 means unconstrained. Example: before is 100 with min 50 and
		/// no max, after is 200 with min 80 and max 250. Then afterExtent is 200-80 = 120 and
		/// beforeExtent is -min(100-50, 250-200) = -50.
		/// </summary>
		internal void GetSplitterRange(DockablePaneBase paneBefore, DockablePaneBase paneAfter, out int beforeExtent, out int afterExtent)
		{
			// A VerticalSplit places panes side by side, so its splitter moves along the width.
			bool horizontal = this.ChildPaneStyle == ChildPaneStyle.VerticalSplit;

			Size minSizeBefore = paneBefore.MinimumSizeResolved;
			Size maxSizeBefore = paneBefore.MaximumSizeResolved;
			Size minSizeAfter = paneAfter.MinimumSizeResolved;
			Size maxSizeAfter = paneAfter.MaximumSizeResolved;

			Size displayBefore = paneBefore.DisplaySize;
			Size displayAfter = paneAfter.DisplaySize;

			int sizingMinBefore = horizontal ? minSizeBefore.Width : minSizeBefore.Height;
			int sizingMaxBefore = horizontal ? maxSizeBefore.Width : maxSizeBefore.Height;
			int sizingMinAfter = horizontal ? minSizeAfter.Width : minSizeAfter.Height;
			int sizingMaxAfter = horizontal ? maxSizeAfter.Width : maxSizeAfter.Height;
			int sizingDisplayBefore = horizontal ? displayBefore.Width : displayBefore.Height;
			int sizingDisplayAfter = horizontal ? displayAfter.Width : displayAfter.Height;

			// If either pane has no room between its minimum and maximum size the splitter
			// cannot be moved. A maximum of 0 means unconstrained.
			//
			if ((sizingMaxBefore != 0 && sizingMinBefore >= sizingMaxBefore) || (sizingMaxAfter != 0 && sizingMinAfter >= sizingMaxAfter))
			{
				afterExtent = beforeExtent = 0;
				return;
			}

			// Check to see if we can move the splitter from it's current position, and return
			// the max extent.
			//
			if (sizingMaxBefore != 0 && sizingDisplayBefore >= sizingMaxBefore)
				afterExtent = 0;
			else if (sizingDisplayAfter <= sizingMinAfter)
				afterExtent = 0;
			else if (sizingMaxBefore != 0)
				// calc against the max size's room
				afterExtent = System.Math.Min(sizingDisplayAfter - sizingMinAfter, sizingMaxBefore - sizingDisplayBefore);
			else
				afterExtent = sizingDisplayAfter - sizingMinAfter;

			// Now do the same for calculating the beforeExtent
			//
			if (sizingMaxAfter != 0 && sizingDisplayAfter >= sizingMaxAfter)
				beforeExtent = 0;
			else if (sizingDisplayBefore <= sizingMinBefore)
				beforeExtent = 0;
			else if (sizingMaxAfter != 0)
				// calc against the max size's room
				beforeExtent = -System.Math.Min(sizingDisplayBefore - sizingMinBefore, sizingMaxAfter - sizingDisplayAfter);
			else
				beforeExtent = -(sizingDisplayBefore - sizingMinBefore);
		}
		#endregion //GetSplitterRange

		#region SetSlidingGroupItemsSize
		/// <summary>
		/// Sliding group layout: every visible unselected child gets its button-strip size along
		/// the stacking axis, and the selected child gets all that is left. When nothing is
		/// selected, the first visible pane stands in as the selected one.
		/// </summary>
		private void SetSlidingGroupItemsSize(Size availableSize)
		{
			DockablePaneBase pane = this.SelectedTabPane;

			if (pane == null)
			{
				pane = this.FirstVisiblePane;	

				if (pane == null)
					return;
			}

			bool vertical = pane.HasVerticalSlidingGroupButton;

			Size remainingArea = availableSize;

			// process the unselected tabs first, determining each tab's area based on the group settings
			foreach ( DockablePaneBase childPane in this.Panes)
			{
				if (childPane.IsVisible == false || childPane == pane)
					continue;

				Size childSize = childPane.Metrics.SlidingGroupSize;

				if (vertical)
					childSize.Height = remainingArea.Height;
				else
					childSize.Width = remainingArea.Width;

				childPane.InternalProcessPaneSize(false, childSize, childSize);

				if (vertical)
					remainingArea.Width -= childSize.Width;
				else
					remainingArea.Height -= childSize.Height;
			}

			// Strips can add up to more than the available size; clamping keeps the selected pane
			// from receiving a negative size.
			remainingArea.Width = Math.Max(remainingArea.Width, 0);
			remainingArea.Height = Math.Max(remainingArea.Height, 0);

			// finally size the selected tab
			pane.InternalProcessPaneSize(false, remainingArea, remainingArea);
		}
		#endregion //SetSlidingGroupItemsSize

		#region InternalProcessPaneSize

		/// <summary>
		/// While layout is suspended nothing is sized or synced. Otherwise, tabs for pinned
		/// children are made sure to exist before the tab info is synced and sized.
		/// </summary>
		protected internal override void InternalProcessPaneSize(bool enforceMinMax, Size newSize, Size displaySize)
		{
			if (this.IsLayoutSuspended)
				return;

			// give each child a chance to initialize it's tab
			foreach ( DockablePaneBase childPane in this.Panes )
			{
				// Unpinned panes don't have any tabs.
				//
				if ( ! childPane.IsUnpinned 
					&& ! ( childPane is DockableControlPane && ( (DockableControlPane)childPane ).IsUnpinning ) 
					&& ! this.TabInfo.Tabs.Contains( childPane.Tab ) )
				{
					this.TabInfo.Tabs.Add( childPane.Tab );
				}
			}

			this.SynchronizeChildPaneInfo();

			// set the avaialble size on the tabinfo
			this.TabInfo.AvailableSize = newSize;
            
			base.InternalProcessPaneSize(enforceMinMax, newSize, displaySize);
		}

		#endregion //InternalProcessPaneSize

		#region AdjustChildPaneSize

		/// <summary>
		/// Adjusts the size of the child panes based on the value of the ChildPaneStyle
		/// property.
		/// </summary>
		protected override void AdjustChildPaneSize()
		{
			// The contents area already excludes the tab strip through ContentsMargins, so tab
			// children fill exactly what is below or beside the tabs.
			Size contentSize = this.ContentsAreaSize;

			switch (this.ChildPaneStyle)
			{
				case ChildPaneStyle.SlidingGroup:
					this.SetSlidingGroupItemsSize(contentSize);
                    break;

				case ChildPaneStyle.TabGroup:
                    
					// Every child of a tab group gets the full contents size, hidden tabs
					// included, so switching tabs does not need a re-layout.
					foreach ( DockablePaneBase childPane in this.Panes )
                    {
						// Use the new InternalProcessPaneSize versus just setsize.
						//
						childPane.InternalProcessPaneSize(false, contentSize, contentSize);
					}

					break;

				case ChildPaneStyle.VerticalSplit:
				case ChildPaneStyle.HorizontalSplit:
					this.AdjustSplitGroupPaneSize(contentSize);
					break;
			}
        }

		/// <summary>
		/// Lays out visible children of a split group along one axis. Each child gets two sizes: a
		/// proportional "pane size" that keeps its share of the group, and a "display size" clamped
		/// by min/max and minimized state. Example: with two panes of 100 and 300 in 400 pixels of
		/// space, the pane sizes are 100 and 300; if the second has a max of 200, its display size
		/// is 200 and the spare pixels go to the first.
		/// </summary>
		private void AdjustSplitGroupPaneSize(Size availableSize)
		{
			// make sure it's done after loaded
			//
			if (null == this.Manager)
				return;

			int cChildren = this.Panes.GetVisibleCount();

			if ( 0 == cChildren )
				return;

			// handle the scenario of just one child here.
			//
			if ( 1 == cChildren )
			{
				// With only one child there is nothing to share, so it keeps its stored size and
				// its display size fills the whole area.
				DockablePaneBase pane = this.FirstVisiblePane;
				pane.InternalProcessPaneSize(false, pane.Size, availableSize);
				return;
			}

			// N visible children are separated by N-1 splitter bars, so three panes with a 4 pixel
			// bar width use 8 pixels for bars.
			int cSplitters = cChildren - 1;
			bool vertical = this.ChildPaneStyle == ChildPaneStyle.VerticalSplit;

			// subtract off the width of the splitter bars.
			//
			int splitterTotal = cSplitters * this.Manager.SplitterBarWidthResolved;

			// "Space" is the axis the panes share and "length" is the axis every pane fills fully.
			// A vertical split shares the width.
			int availablePaneSpace = vertical ? availableSize.Width : availableSize.Height;
			int availablePaneLength = vertical ? availableSize.Height : availableSize.Width;

			availablePaneSpace -= splitterTotal;

			// Splitter bars can take more room than the group has; clamping here keeps the later
			// proportional math from working with a negative total.
			if (availablePaneSpace < 0)
				availablePaneSpace = 0;

			// Now gather some info about the current group
			//
			int[]		proportionalSizes	= new int[cChildren];
			int[]		currentSizes		= new int[cChildren];
			int[]		minPaneSize			= new int[cChildren];
			int[]		maxPaneSize			= new int[cChildren];
			int[]		finalAssignedSizes	= new int[cChildren];
			decimal[]	percents			= new decimal[cChildren];
			bool[]		beingMinimized		= new bool[cChildren];
			int[]		minimizedSizes		= new int[cChildren];
			bool[]		sizeFixed			= new bool[cChildren];
			DockablePaneBase[] visiblePanes	= new DockablePaneBase[cChildren];

			int totalCurrentSize = 0;
			int index = 0;

			foreach ( DockablePaneBase childPane in this.Panes )
			{
				if ( !childPane.IsVisible )
					continue;

				visiblePanes[index] = childPane;
				beingMinimized[index] = childPane.MinimizedResolved;

				// minimized panes only get the room of their caption
				if ( vertical )
				{
					minPaneSize[index] = childPane.ActualMinimumSize.Width;
					maxPaneSize[index] = childPane.ActualMaximumSize.Width;
					currentSizes[index] = childPane.Size.Width;
					minimizedSizes[index] = childPane.SettingsResolved.ShowCaption == DefaultableBoolean.True ? childPane.Metrics.CaptionSize.Width : 0;
				}
				else
				{
					minPaneSize[index] = childPane.ActualMinimumSize.Height;
					maxPaneSize[index] = childPane.ActualMaximumSize.Height;
					currentSizes[index] = childPane.Size.Height;
					minimizedSizes[index] = childPane.SettingsResolved.ShowCaption == DefaultableBoolean.True ? childPane.Metrics.CaptionSize.Height : 0;
				}

				// the maximum size is never allowed to be less than the minimum size
				if ( maxPaneSize[index] < minPaneSize[index] && maxPaneSize[index] > 0 )
					maxPaneSize[index] = minPaneSize[index];

				totalCurrentSize += currentSizes[index];
				index++;
			}

			// the share of each pane in the current sizes
			for ( int i = 0; i < cChildren; i++ )
				percents[i] = Math.Max( 0.01m, (decimal)currentSizes[i] / Math.Max( totalCurrentSize, 1 ) );

			for ( int i = 0; i < cChildren; i++ )
				proportionalSizes[i] = (int)( (decimal)availablePaneSpace * percents[i] );

			// minimized panes get their caption size first
			int cFixed = 0;
			int restoredTotalSize = 0;

			// Minimized panes are fixed at their caption size, or 0 when the caption is hidden.
			// Only restored panes count toward restoredTotalSize, which is used to divide up the
			// rest.
			for ( int i = 0; i < cChildren; i++ )
			{
				if ( !beingMinimized[i] )
				{
					restoredTotalSize += currentSizes[i];
				}
				else
				{
					finalAssignedSizes[i] = minimizedSizes[i];
					sizeFixed[i] = true;
					availablePaneSpace -= finalAssignedSizes[i];
					cFixed++;
				}
			}

			// This is the space left for restored panes after the minimized captions are taken
			// out, captured before any minimums are reserved. The proportional split below is
			// measured against it.
			int spaceForRestoredPanes = availablePaneSpace;

			// reserve the minimum sizes of the restored panes
			for ( int i = 0; i < cChildren; i++ )
			{
				if ( !sizeFixed[i] && minPaneSize[i] > 0 )
				{
					int reserved = minPaneSize[i] > availablePaneSpace ? availablePaneSpace : minPaneSize[i];

					finalAssignedSizes[i] = reserved;
					availablePaneSpace -= reserved;

					if ( availablePaneSpace <= 0 )
						break;
				}
			}

			// distribute the space proportionally within the min and max sizes
			for ( int i = 0; i < cChildren; i++ )
			{
				if ( sizeFixed[i] )
					continue;

				// Example: restored current sizes of 100 and 300 with 200 pixels of space give
				// sizes of 50 and 150.
				int size = (int)( (decimal)currentSizes[i] / Math.Max( restoredTotalSize, 1 ) * spaceForRestoredPanes );

				// For a pane that reserved a minimum, or whose proportional size would overrun
				// what is left, the reservation is returned first. The size is then clamped to the
				// remaining space and the pane's min/max, so the reservation is not counted twice.
				if ( finalAssignedSizes[i] > 0 || size > availablePaneSpace )
				{
					// give back the reserved space before assigning the final size
					availablePaneSpace += finalAssignedSizes[i];

					if ( size > availablePaneSpace )
						size = availablePaneSpace;
					else if ( size < minPaneSize[i] )
						size = Math.Min( availablePaneSpace, minPaneSize[i] );

					// A maximum of 0 means unconstrained, so the max is applied only when it is
					// positive.
					if ( size > maxPaneSize[i] && maxPaneSize[i] > 0 )
					{
						size = maxPaneSize[i];
						sizeFixed[i] = true;
						cFixed++;
					}
				}
				else if ( size < minPaneSize[i] )
				{
					size = minPaneSize[i];
					sizeFixed[i] = true;
					cFixed++;
				}
				else if ( size > maxPaneSize[i] && maxPaneSize[i] > 0 )
				{
					size = maxPaneSize[i];
					sizeFixed[i] = true;
					cFixed++;
				}

				finalAssignedSizes[i] = size;
				availablePaneSpace -= finalAssignedSizes[i];

				// Once the space is used up, the remaining panes keep whatever size they reserved,
				// which may be 0.
				if ( availablePaneSpace <= 0 )
					break;
			}

			// hand out any space that is left one pixel at a time
			if ( availablePaneSpace > 0 )
			{
				int cRemaining = cChildren - cFixed;

				while ( availablePaneSpace > 0 && cRemaining > 0 )
				{
					for ( int i = 0; i < cChildren; i++ )
					{
						if ( sizeFixed[i] )
							continue;

						finalAssignedSizes[i]++;
						availablePaneSpace--;

						// This equality test never matches a max of 0, so unconstrained panes keep
						// taking pixels until the space is gone.
						if ( finalAssignedSizes[i] == maxPaneSize[i] )
						{
							cRemaining--;
							sizeFixed[i] = true;
						}

						if ( availablePaneSpace == 0 )
							break;
					}
				}
			}

			// Now set the sizes
			//
			for ( int i = 0; i < cChildren; i++ )
			{
				Size paneSize;
				Size displaySize;

				if ( vertical )
				{
					paneSize = new Size( proportionalSizes[i], availablePaneLength );
					displaySize = new Size( finalAssignedSizes[i], availablePaneLength );
				}
				else
				{
					paneSize = new Size( availablePaneLength, proportionalSizes[i] );
					displaySize = new Size( availablePaneLength, finalAssignedSizes[i] );
				}

				// Passing false keeps the child from re-applying its own min/max, because this
				// method has already applied them to the display size.
				visiblePanes[i].InternalProcessPaneSize( false, paneSize, displaySize );
			}
		}

        #endregion //AdjustChildPaneSize
		
		#region ProcessSplitterMove (SplitterBarMoved)
		/// <summary>
		/// Resets the pane sizes of the specified panes for the group based on the how much the
		/// splitter pane locations changed.
		/// </summary>
		/// <param name="childBefore">Pane Before</param>
		/// <param name="childAfter">Pane After</param>
		/// <param name="ptDelta">Location delta</param>
		protected internal virtual void SplitterBarMoved( DockablePaneBase childBefore, DockablePaneBase childAfter, Point ptDelta )
		{
			// Moves the splitter between two panes. The display sizes shift by the delta, and the
			// stored sizes are redistributed in the same ratio, so their combined total stays the
			// same.
			Size paneSizeBefore			= childBefore.Size;	
			Size paneSizeAfter			= childAfter.Size;	
			Size paneDisplaySizeBefore	= childBefore.DisplaySize;	
			Size paneDisplaySizeAfter	= childAfter.DisplaySize;	

			bool horizontal = this.ChildPaneStyle == ChildPaneStyle.VerticalSplit;

			// get the original dimensions
			//
			int sizeBefore			= horizontal ? paneSizeBefore.Width : paneSizeBefore.Height;
			int sizeAfter			= horizontal ? paneSizeAfter.Width : paneSizeAfter.Height;
			int displaySizeBefore	= horizontal ? paneDisplaySizeBefore.Width : paneDisplaySizeBefore.Height;
			int displaySizeAfter	= horizontal ? paneDisplaySizeAfter.Width : paneDisplaySizeAfter.Height;
			int delta				= horizontal ? ptDelta.X : ptDelta.Y;

            int totalDisplaySize = displaySizeBefore + displaySizeAfter;

			// move the displayed sizes by the bar movement delta
			//
			displaySizeBefore += delta;
			displaySizeAfter -= delta;

			// split the combined pane size in the same proportion as the displayed sizes
			//
			decimal beforePercent = (decimal)displaySizeBefore / Math.Max( totalDisplaySize, 1 );

			int totalSize = sizeBefore + sizeAfter;
			int newSizeBefore = (int)( beforePercent * totalSize );
			int newSizeAfter = totalSize - newSizeBefore;
            
			// adjust the sizes (by amt moved) just as the splitters are
			//
			if ( horizontal )
			{
				paneSizeBefore.Width    = newSizeBefore;
				paneSizeAfter.Width     = newSizeAfter;
				paneDisplaySizeBefore.Width = displaySizeBefore;
				paneDisplaySizeAfter.Width  = displaySizeAfter;
			}
			else
			{
				paneSizeBefore.Height    = newSizeBefore;
				paneSizeAfter.Height     = newSizeAfter;
				paneDisplaySizeBefore.Height = displaySizeBefore;
				paneDisplaySizeAfter.Height  = displaySizeAfter;
			}

			bool shouldUpdateBefore = childBefore.ShouldUpdateSizeField;
			bool shouldUpdateAfter = childAfter.ShouldUpdateSizeField;

			childBefore.ShouldUpdateSizeField = true;
			childAfter.ShouldUpdateSizeField  = true;
			
			childBefore.InternalProcessPaneSize( false, paneSizeBefore,  paneDisplaySizeBefore );
			childAfter.InternalProcessPaneSize( false, paneSizeAfter, paneDisplaySizeAfter );

			childBefore.ShouldUpdateSizeField = shouldUpdateBefore;
			childAfter.ShouldUpdateSizeField = shouldUpdateAfter;

			// Dirty the rectangles since we're not calling sync pane size which would do this.
			this.DirtyUIElement();
		}
		#endregion //ProcessSplitterMove

		#region IDeserializationCallback/ISerializable
		/// <summary>
		/// Stores data about this object that a <see cref="Formatter"/> would need to reproduce its state and context.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> that stores all the information needed to reproduce this object.</param>
		/// <param name="context">The <see cref="StreamingContext"/> that specifies the destination for this serialization.</param>
		[SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData(
			SerializationInfo info,
			StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		void IDeserializationCallback.OnDeserialization( object sender )
		{
			this.OnDeserializationCallback();
		}

		/// <summary>
		/// Hooks up the change notifications of the sub-objects after deserialization.
		/// </summary>
		protected override void OnDeserializationCallback()
		{
			if ( this.panes != null )
				this.panes.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( this.defaultPaneSettings != null )
				this.defaultPaneSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( this.groupSettings != null )
				this.groupSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			base.OnDeserializationCallback();
		}
		#endregion //IDeserializationCallback/ISerializable

		#endregion //Protected/Internal Methods 
	}

	#endregion //DockableGroupPane
}
