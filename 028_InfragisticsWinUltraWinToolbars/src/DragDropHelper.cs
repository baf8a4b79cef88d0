/*
 * Holds small helper types used while dragging tools and handling keys. ToolDragPointInfo is a
 * passive record of where a drag is and what lies under it: callers set and read its properties,
 * and it computes nothing. VirtualTool lets a real ToolBase and a placeholder implementing
 * IProvideToolCustomizeInfo be handled alike. Each of its properties asks the tool when one was
 * given, and otherwise reads the placeholder, mostly through its Owner. ToolDefinition is a
 * read-only record of a tool type's provider, ID, display name and instance-name base. DeadKeyInfo
 * stores one key event so it can be replayed through ToUnicodeApi.
 */
using System;

using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolDragPointInfo class

	/// <summary>
	/// Keeps track of where the mouse point is on a DragOver or a DragDrop event.
	/// </summary>
	internal class ToolDragPointInfo 
	{
        #region Member Variables

        /// <summary>
        /// Both VirtualTool references start null and change only through their setters; nothing
        /// here keeps them consistent with each other or with the flags below.
        /// </summary>
        private VirtualTool vtoolUnderDragPoint;
		private VirtualTool vtoolContainingInsertionPoint;
		private bool drawInsertionPointAtFarEnd;	
		private bool isOverToolBeingDragged;
		private bool isOverNoDropZone;
		private bool dragCancelled;
		/// <summary>
		/// Starts as Point.Empty, the origin (0,0), until a caller assigns the current mouse point.
		/// </summary>
		private Point dragPoint = Point.Empty;

        #endregion Member Variables

        #region Constructor
        internal ToolDragPointInfo()
		{
		}

        #endregion Constructor

        #region Properties

        internal bool DragCancelled 
		{
			get { return this.dragCancelled; }
			set { this.dragCancelled = value; }
		}

		internal Point DragPoint 
		{
			get { return this.dragPoint; }
			set { this.dragPoint = value; }
		}
		
		internal bool DrawInsertionPointAtFarEnd 
		{
			get { return this.drawInsertionPointAtFarEnd; }
			set { this.drawInsertionPointAtFarEnd = value; }
		}

		internal bool IsOverNoDropZone 
		{
			get { return this.isOverNoDropZone; }
			set { this.isOverNoDropZone = value; }
		}

		internal bool IsOverToolBeingDragged 
		{
			get { return this.isOverToolBeingDragged; }
			set { this.isOverToolBeingDragged = value; }
		}

        internal VirtualTool VToolUnderDragPoint
		{
			get { return this.vtoolUnderDragPoint; }
			set { this.vtoolUnderDragPoint = value; }
		}

        internal VirtualTool VToolContainingInsertionPoint
		{
			get { return this.vtoolContainingInsertionPoint; }
			set { this.vtoolContainingInsertionPoint = value; }
		}

        #endregion Properties
	}

	#endregion

	#region VirtualTool class

	internal class VirtualTool 
	{
		#region VirtualTool Constructor

		/// <summary>
		/// The tool path wins when obj is both a ToolBase and an IProvideToolCustomizeInfo, because
		/// isTool depends only on the ToolBase cast. When obj is of neither type both fields stay
		/// null, and the owner properties below read placeholderTool, so they need one of the two
		/// casts to have succeeded.
		/// </summary>
		internal VirtualTool(object obj)
		{
			this.tool = obj as ToolBase;
			this.placeholderTool = obj as IProvideToolCustomizeInfo;
            
            // Computed once; every property branches on this flag rather than repeating the cast.
            this.isTool = this.tool != null;
		}

		#endregion

		#region Private Vars

		private ToolBase tool;
		private IProvideToolCustomizeInfo placeholderTool;
        private bool isTool;

		#endregion

		#region Internal Properties

        #region DrawInsertionPointVertically
        
        /// <summary>
        /// Gets a value indicating whether the insertion point needs to be drawn vertically or horizontally.
        /// </summary>
        internal bool DrawInsertionPointVertically
        {
            get
            {
                // Placeholders always give true. For a real tool, a ribbon group owner decides
                // first: a group whose layout is Horizontal gives true. Otherwise the result is
                // true only on a toolbar that is not vertical. So a tool on a horizontal toolbar
                // gives true, one on a vertical toolbar gives false, and one on a menu, which is
                // neither ribbon group nor toolbar, gives false.
                if (this.isTool)
                {
                    if (this.OwnerIsRibbonGroup)
                        return this.OwningRibbonGroup.LayoutDirection == RibbonGroupToolLayoutDirection.Horizontal;

                    return this.OwnerIsToolbar && !this.OwningToolbar.IsVertical;
                }

                return true;
            }
        }
        #endregion //DrawInsertionPointVertically
        
        #region IsTool

        /// <summary>
        /// False for placeholders and also for objects of neither accepted type.
        /// </summary>
        internal bool IsTool
		{
			get{ return this.isTool; }
		}

        #endregion // IsTool

        #region OwnerIsApplicationMenuArea

        internal bool OwnerIsApplicationMenuArea
		{
			get
			{
                if ( this.isTool )
                    return this.tool.OwnerIsApplicationMenuArea;
                else
				    return this.placeholderTool.Owner is ApplicationMenuArea;
			}
		}

        #endregion // OwnerIsApplicationMenuArea

        #region OwnerIsMenu

		internal bool OwnerIsMenu
        {
            get 
            {
                if (this.isTool)
                    return this.tool.OwnerIsMenuInternal;
                else
                    return this.placeholderTool.OwnerIsMenu;
            }
        }

        #endregion //OwnerIsMenu
		
		#region OwnerIsToolbar

		internal bool OwnerIsToolbar
        {
            get 
            {
                if (this.isTool)
                    return this.tool.OwnerIsToolbarInternal;
                
				// A placeholder owned directly by a toolbar counts as on a toolbar without
				// consulting its own OwnerIsToolbar.
				if (this.placeholderTool.Owner is UltraToolbarBase)
					return true;

                return this.placeholderTool.OwnerIsToolbar;
            }
        }

        #endregion //OwnerIsToolbar

        #region OwnerIsRibbonGroup

        internal bool OwnerIsRibbonGroup
        {
            get
            {
                if (this.isTool)
                    return tool.OwnerIsRibbonGroup;

                return this.placeholderTool.Owner is RibbonGroup;
            }
        }

        #endregion //OwnerIsRibbonGroup

		#region OwnerIsApplicationMenu2010NavigationMenu

		internal bool OwnerIsApplicationMenu2010NavigationMenu
		{
			get
			{
				if (this.isTool)
					return tool.OwnerIsApplicationMenu2010NavigationMenu;

				return this.placeholderTool.Owner is NavigationMenu;
			}
		}

		#endregion OwnerIsApplicationMenu2010NavigationMenu

		#region OwningApplicationMenu2010NavigationMenu

		internal NavigationMenu OwningApplicationMenu2010NavigationMenu
		{
			get
			{
				if ( this.isTool )
					return tool.OwningApplicationMenu2010NavigationMenu;
				else
				{
					return this.placeholderTool.Owner as NavigationMenu;
				}
			}
		}

		#endregion OwningApplicationMenu2010NavigationMenu

		#region OwningApplicationMenuArea

		internal ApplicationMenuArea OwningApplicationMenuArea
		{
			get
			{
                if ( this.isTool )
                    return this.tool.OwningApplicationMenuArea;
                else
				    return this.placeholderTool.Owner as ApplicationMenuArea;
			}
		}

		#endregion // OwningApplicationMenuArea

		#region Menu

		internal PopupMenuTool OwningMenu
        {
            get 
            {
                if (this.isTool)
                    return this.tool.OwningMenuInternal;
                else
                    return this.placeholderTool.OwningMenu;
            }
        }
        #endregion //Menu

        #region OwningToolbar

        internal UltraToolbarBase OwningToolbar
        {
            get 
            {
                if (this.isTool)
                    return this.tool.OwningToolbarInternal;
                
				// A direct toolbar owner is returned first; only otherwise is the placeholder
				// asked for its OwningToolbar.
				if (this.placeholderTool.Owner is UltraToolbarBase)
					return this.placeholderTool.Owner as UltraToolbarBase;

                return this.placeholderTool.OwningToolbar;
            }
        }

        #endregion //OwningToolbar

        #region OwningRibbonGroup

        internal RibbonGroup OwningRibbonGroup
        {
            get
            {
                if (this.isTool)
                    return this.tool.OwningRibbonGroup;
                else
                    return this.placeholderTool.Owner as RibbonGroup;
            }
        }

        #endregion //OwningRibbonGroup

        #region Owner

        internal object Owner
        {
            get 
            {
                if (this.isTool)
                    return this.tool.OwnerInternal;
                else
                    return this.placeholderTool.Owner;
            }
        }

        #endregion //Owner

		#region ParentCollection

		internal ToolsCollectionBase ParentCollection
		{
			get
			{
				if (this.isTool)
					return this.tool.ParentCollection;

				// For placeholders the checks run in this order, and the first match wins: menu,
				// ribbon group, direct toolbar owner, application menu area, navigation menu. A
				// placeholder matching none falls back to OwningToolbar.Tools, which needs that
				// toolbar to be non-null.
				if (this.placeholderTool.OwnerIsMenu)
					return this.placeholderTool.OwningMenu.Tools;

				if (this.OwnerIsRibbonGroup)
					return this.OwningRibbonGroup.Tools;

				if (this.Owner is UltraToolbarBase)
					return ( (UltraToolbarBase)this.Owner ).Tools;

				if ( this.OwnerIsApplicationMenuArea )
					return this.OwningApplicationMenuArea.Tools;

				if ( this.OwnerIsApplicationMenu2010NavigationMenu )
					return this.OwningApplicationMenu2010NavigationMenu.Tools;

				return this.placeholderTool.OwningToolbar.Tools;
			}
		}

		#endregion //ParentCollection

		#region Tool

		internal ToolBase Tool
        {
            // Null for placeholders, so callers check IsTool or null before using it.
            get { return this.tool; }
        }

        #endregion //Tool

        #region UIElement
        
        internal Infragistics.Win.UIElement UIElement
        {
            get 
            {
                if (this.isTool)
                    return this.tool.UIElement;
                else
                    return this.placeholderTool.UIElement;
            }
        }
        #endregion //UIElement

		#endregion

		#region ToString

		/// <summary>
		/// Returns a string representation of this instance.
		/// </summary>
		/// <returns>A string representation of this instance</returns>
		public override string ToString()
		{
			// Tests the fields directly instead of isTool, so an instance built from an object of
			// neither type still yields the plain label.
			if ( this.tool != null )
				return string.Format( "VirtualTool - Tool='{0}'", this.tool );

			if ( this.placeholderTool != null )
				return string.Format( "VirtualTool - PlaceHolder='{0}'", this.placeholderTool );

			return "VirtualTool";
		}

		#endregion
	}
	#endregion

	#region ToolDefinition class

	/// <summary>
	/// A class used to keep track of whether a tool is a custom tool, as well as:
	/// <list type="bullet">
	/// <item><description>its GUID</description></item>
	/// <item><description>the <see cref="IToolProvider"/> instance</description></item>
	/// </list>
	/// </summary>
	internal class ToolDefinition		    
	{		
		private Guid toolID;
		private bool isCustom;
		private IToolProvider toolProvider;
		private string customizerDisplayName = string.Empty;
		private string instanceNameBase = string.Empty;

		#region Constructor

		/// <summary>
		/// Arguments are stored as given. A null display name or name base replaces the
		/// string.Empty initializers, so ToString can then return null.
		/// </summary>
		internal ToolDefinition(IToolProvider toolProvider, Guid toolID, string customizerDisplayName, string instanceNameBase, bool isCustom)
		{
			this.toolProvider = toolProvider;
			this.toolID = toolID;
			this.customizerDisplayName = customizerDisplayName;
			this.instanceNameBase = instanceNameBase;
            this.isCustom = isCustom;
		}
		#endregion //Constructor

		#region ToString
		/// <summary>
		/// Overridden. Returns a <see cref="String"/> text representation of the <see cref="ToolDefinition"/>.
		/// </summary>
		public override string ToString()
		{
			return this.customizerDisplayName;
		}

		#endregion //ToString

		#region Properties

        #region InstanceNameBase

        internal string InstanceNameBase
        {
            get { return this.instanceNameBase; }
        }

        #endregion //InstanceNameBase

		#region IsCustom

		internal bool IsCustom
		{
			get { return this.isCustom; }
		}
        
        #endregion //IsCustom
		
		#region ToolID

		internal Guid ToolID
		{
			get { return this.toolID; }
        }

        #endregion //ToolID
		
		#region ToolProvider
		
		internal IToolProvider ToolProvider
		{
			get { return this.toolProvider; }
		}
        #endregion //ToolProvider

		#endregion Properties
	}

	#endregion //ToolDefinition

	#region DeadKeyInfo class

	/// <summary>
	/// Helper class for implementing toUnicode bug workaround
	/// </summary>
	internal class DeadKeyInfo
	{
		private int wParam;
		private int scanCode;
		private byte[] keyState;

		/// <summary>
		/// keyState is kept by reference, not copied, so changes the caller later makes to that
		/// array are what RestoreState passes on.
		/// </summary>
		public DeadKeyInfo			( int wParam, int scanCode, byte[] keyState )
		{
			this.wParam		= wParam;
			this.scanCode	= scanCode;
			this.keyState	= keyState;
		}

		public void RestoreState()
		{
			// The two-element output buffer and the call's return value are both ignored, so only
			// what the call does with the stored wParam, scan code and key state matters.
			byte[] unused = new byte[2];
			NativeWindowMethods.ToUnicodeApi( this.wParam, this.scanCode, this.keyState, unused, 2, 0);
		}
    }

	#endregion
}
