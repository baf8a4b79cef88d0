using System;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Holds information about whether a particular tool definition can be visible on a menu, toolbar, the menu tool's drop area, 
	/// or the popup area of a <see cref="Infragistics.Win.UltraWinStatusBar.StatusBarPanel"/>.
	/// </summary>
	internal class ToolPlacementInfo
	{
		#region private fields

		/// <summary>
		/// One bit per placement; visibleState is the OR of the bits whose constructor flag was
		/// true, so 0 means the tool may be placed nowhere.
		/// </summary>
		private const int	IsVisibleOnMenusFlag = 0x0001,
							IsVisibleOnToolbarsFlag = 0x0002,
							IsVisibleOnVerticalToolbarsFlag = 0x0004,
							IsVisibleOnRibbonGroupFlag = 0x0008,
							RequiresOffice2007SupportFlag = 0x0010, 
							IsVisibleOnQatFlag = 0x0020;
										
		private int			visibleState;
		private Guid		toolId;
		private Type		toolType;
		#endregion //private fields

		#region Constructor
		/// <summary>
		/// Private so instances come only from CreatePlacementInfo, which reads every flag off a
		/// throwaway tool instance.
		/// </summary>
		private ToolPlacementInfo(Guid toolId, bool isVisibleOnMenus, bool isVisibleOnToolbars, bool isVisibleOnVerticalToolbars, bool isVisibleOnRibbonGroup, 
			bool isVisibleOnQat, 
			Type toolType, bool requiresOffice2007Support)
		{
			this.toolId = toolId;
			this.toolType = toolType;
			if (isVisibleOnMenus)
				this.visibleState |= IsVisibleOnMenusFlag;
			if (isVisibleOnToolbars)
				this.visibleState |= IsVisibleOnToolbarsFlag;
			if (isVisibleOnVerticalToolbars)
				this.visibleState |= IsVisibleOnVerticalToolbarsFlag;
			if (isVisibleOnRibbonGroup)
				this.visibleState |= IsVisibleOnRibbonGroupFlag;
			if (requiresOffice2007Support)
				this.visibleState |= RequiresOffice2007SupportFlag;
			
			if ( isVisibleOnQat )
				this.visibleState |= IsVisibleOnQatFlag;
		}
		#endregion //Constructor

		#region CreatePlacementInfo

		/// <summary>
		/// Creates a <see cref="ToolPlacementInfo"/> from a tool definition.
		/// </summary>
		/// <param name="toolDefinition">The definition of the tool on which the <see cref="ToolPlacementInfo"/> will be based.</param>
		/// <returns>A new <see cref="ToolPlacementInfo"/> for teh specified tool definition.</returns>
		/// <exception cref="ArgumentNullException">Thrown if <paramref name="toolDefinition"/> is null.</exception>
		internal static ToolPlacementInfo CreatePlacementInfo(ToolDefinition toolDefinition)
		{
			if (toolDefinition == null) 
				throw new ArgumentNullException();

			// A throwaway instance is built only to read its placement flags and type. If the
			// provider returns null, every flag is false and ToolType is null.
			ToolBase dummyTool = toolDefinition.ToolProvider.CreateToolInstance(toolDefinition.ToolID, toolDefinition.InstanceNameBase);

			return new ToolPlacementInfo(toolDefinition.ToolID,
				dummyTool != null && dummyTool.IsVisibleOnMenus,
				dummyTool != null && dummyTool.IsVisibleOnToolbars,
				dummyTool != null && dummyTool.IsVisibleOnVerticalToolbars,
			    dummyTool != null && dummyTool.IsVisibleOnRibbonGroup, 
				dummyTool != null && dummyTool.CanAddToQuickAccessToolbar,
				dummyTool == null ? null : dummyTool.GetType(), 
				dummyTool != null && dummyTool.RequiresOffice2007Support);
		}

		#endregion //CreatePlacementInfo

        #region Internal Properties

        internal Guid ToolId
		{
			get { return this.toolId; }
		}

		internal Type ToolType
		{
			get { return this.toolType; }
		}

		internal bool IsVisibleOnMenus
		{
			// Each getter tests a single bit, so the flags are independent; vertical toolbars do
			// not imply horizontal ones.
			get { return (this.visibleState & IsVisibleOnMenusFlag) != 0; }
		}
		internal bool IsVisibleOnToolbars
		{
			get { return (this.visibleState & IsVisibleOnToolbarsFlag) != 0; }
		}
        internal bool IsVisibleOnVerticalToolbars
        {
            get { return (this.visibleState & IsVisibleOnVerticalToolbarsFlag) != 0; }
        }
        internal bool IsVisibleOnRibbonGroup
        {
            get { return (this.visibleState & IsVisibleOnRibbonGroupFlag) != 0; }
        }

		/// <summary>
		/// Gets a boolean flag indicating if the tool isn't visible in non-ribbon style toolbars, menus and status bars.
		/// </summary>
		internal bool RequiresOffice2007Support
		{
			// Stored in the same bit field as the placement bits but does not describe a
			// placement.
			get { return (this.visibleState & RequiresOffice2007SupportFlag) != 0; }
		}

		internal bool IsVisibleOnQat
		{
			// Set from CanAddToQuickAccessToolbar on the throwaway tool, not from a property named
			// for the quick access bar.
			get { return ( this.visibleState & IsVisibleOnQatFlag ) != 0; }
		}

		#endregion //Internal Properties
	}
}
