/*
 * Exposes the Office 2003 color table as static read-only properties, each of which returns the
 * member of the same name on Office2003ColorTable.Colors. The class declares no fields, so every
 * read goes to the table at the moment of the call and nothing is cached here. Callers reach the
 * colors through the class name alone, because the class can't be instantiated.
 */
using Infragistics.Win;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;


namespace Infragistics.Win
{
	/// <summary>
	/// Provides the colors of the Office 2003 color table.
	/// </summary>
	public sealed class Office2003Colors
	{
        /// <summary>
        /// The private constructor keeps outside code from creating instances, since every member
        /// is static and an instance would have nothing to hold.
        /// </summary>
        private Office2003Colors(){
        }

		/// <summary>
		/// Every property in this class follows the same pattern: a getter with no setter that
		/// returns the same-named member of Office2003ColorTable.Colors. A new color should follow
		/// that pattern, so the names on both sides stay in step.
		/// </summary>
		public static System.Drawing.Color AddRemoveHighlight							{ get{ return Office2003ColorTable.Colors.AddRemoveHighlight; } }
		public static System.Drawing.Color AddRemoveOpenHighlight						{ get{ return Office2003ColorTable.Colors.AddRemoveOpenHighlight; } }
		/// <summary>
		/// Most colors come in GradientLight and GradientDark pairs. The two members of a pair are
		/// separate reads of the table, and nothing here ties them together beyond their names.
		/// </summary>
		public static System.Drawing.Color DockAreaGradientLight						{ get{ return Office2003ColorTable.Colors.DockAreaGradientLight; } }
		public static System.Drawing.Color DockAreaGradientDark							{ get{ return Office2003ColorTable.Colors.DockAreaGradientDark; } }
		public static System.Drawing.Color FloatingControlContainerToolbar				{ get{ return Office2003ColorTable.Colors.FloatingControlContainerToolbar; } }
		public static System.Drawing.Color FloatingToolbarCaption						{ get{ return Office2003ColorTable.Colors.FloatingToolbarCaption; } }
		public static System.Drawing.Color FloatingToolbarCaptionText					{ get{ return Office2003ColorTable.Colors.FloatingToolbarCaptionText; } }
		/// <summary>
		/// GrabHandleDarkSquare is a single color with no Light or Medium partner in this class,
		/// unlike the splitter squares further down.
		/// </summary>
		public static System.Drawing.Color GrabHandleDarkSquare							{ get{ return Office2003ColorTable.Colors.GrabHandleDarkSquare; } }
		public static System.Drawing.Color HighlightMouseDownGradientLight				{ get{ return Office2003ColorTable.Colors.HighlightMouseDownGradientLight; } }
		public static System.Drawing.Color HighlightMouseDownGradientDark				{ get{ return Office2003ColorTable.Colors.HighlightMouseDownGradientDark; } }
		public static System.Drawing.Color HighlightNotPressedGradientLight				{ get{ return Office2003ColorTable.Colors.HighlightNotPressedGradientLight; } }
		public static System.Drawing.Color HighlightNotPressedGradientDark				{ get{ return Office2003ColorTable.Colors.HighlightNotPressedGradientDark; } }
		/// <summary>
		/// HighlightPopupMenuItem and HighlightQuickCustomizeFloating are single colors, while the
		/// other Highlight entries around them are Light and Dark pairs.
		/// </summary>
		public static System.Drawing.Color HighlightPopupMenuItem						{ get{ return Office2003ColorTable.Colors.HighlightPopupMenuItem; } }
		public static System.Drawing.Color HighlightPressedGradientLight				{ get{ return Office2003ColorTable.Colors.HighlightPressedGradientLight; } }
		public static System.Drawing.Color HighlightPressedGradientDark					{ get{ return Office2003ColorTable.Colors.HighlightPressedGradientDark; } }
		public static System.Drawing.Color HighlightQuickCustomizeFloating				{ get{ return Office2003ColorTable.Colors.HighlightQuickCustomizeFloating; } }
		public static System.Drawing.Color HighlightQuickCustomizeGradientLight			{ get{ return Office2003ColorTable.Colors.HighlightQuickCustomizeGradientLight; } }
		public static System.Drawing.Color HighlightQuickCustomizeGradientDark			{ get{ return Office2003ColorTable.Colors.HighlightQuickCustomizeGradientDark; } }
		public static System.Drawing.Color MainMenuBarGradientLight						{ get{ return Office2003ColorTable.Colors.MainMenuBarGradientLight; } }
		public static System.Drawing.Color MainMenuBarGradientDark						{ get{ return Office2003ColorTable.Colors.MainMenuBarGradientDark; } }
		public static System.Drawing.Color MenuExpandButtonGradientLight				{ get{ return Office2003ColorTable.Colors.MenuExpandButtonGradientLight; } }
		public static System.Drawing.Color MenuExpandButtonGradientDark					{ get{ return Office2003ColorTable.Colors.MenuExpandButtonGradientDark; } }
		public static System.Drawing.Color MenuIconAreaGradientLight					{ get{ return Office2003ColorTable.Colors.MenuIconAreaGradientLight; } }
		public static System.Drawing.Color MenuIconAreaGradientDark						{ get{ return Office2003ColorTable.Colors.MenuIconAreaGradientDark; } }
		public static System.Drawing.Color MenuIconAreaExpandedGradientLight			{ get{ return Office2003ColorTable.Colors.MenuIconAreaExpandedGradientLight; } }
		public static System.Drawing.Color MenuIconAreaExpandedGradientDark				{ get{ return Office2003ColorTable.Colors.MenuIconAreaExpandedGradientDark; } }
		public static System.Drawing.Color MenuItemCheckmark							{ get{ return Office2003ColorTable.Colors.MenuItemCheckmark; } }
		public static System.Drawing.Color MenuItemCheckmarkHighlight					{ get{ return Office2003ColorTable.Colors.MenuItemCheckmarkHighlight; } }
		public static System.Drawing.Color MenuDroppedBackColor						{ get{ return Office2003ColorTable.Colors.MenuDroppedBackColor; } }
		/// <summary>
		/// The OutlookNavPane group starts here and runs through
		/// OutlookNavPaneItemWithNoImageForeColor. Its members keep the table's own spelling, so
		/// both Forecolor and ForeColor appear and must be matched exactly when referenced.
		/// </summary>
		public static System.Drawing.Color OutlookNavPaneBorder							{ get{ return Office2003ColorTable.Colors.OutlookNavPaneBorder; } }
		public static System.Drawing.Color OutlookNavPaneCurrentGroupHeaderForecolor	{ get{ return Office2003ColorTable.Colors.OutlookNavPaneCurrentGroupHeaderForecolor; } }
		public static System.Drawing.Color OutlookNavPaneCurrentGroupHeaderGradientLight { get{ return Office2003ColorTable.Colors.OutlookNavPaneCurrentGroupHeaderGradientLight; } }
		public static System.Drawing.Color OutlookNavPaneCurrentGroupHeaderGradientDark	{ get{ return Office2003ColorTable.Colors.OutlookNavPaneCurrentGroupHeaderGradientDark; } }
		public static System.Drawing.Color OutlookNavPaneGroupHeaderGradientLight		{ get{ return Office2003ColorTable.Colors.OutlookNavPaneGroupHeaderGradientLight; } }
		public static System.Drawing.Color OutlookNavPaneGroupHeaderGradientDark		{ get{ return Office2003ColorTable.Colors.OutlookNavPaneGroupHeaderGradientDark; } }
		public static System.Drawing.Color OutlookNavPaneGroupHeaderForecolor			{ get{ return Office2003ColorTable.Colors.OutlookNavPaneGroupHeaderForecolor; } }
		/// <summary>
		/// The group headers have Hot, Pressed and Selected variants, and the overflow button has
		/// Hot, Pressed and Selected variants. Each variant is a Light and Dark gradient pair; the
		/// group headers also have a foreground color for each variant.
		/// </summary>
		public static System.Drawing.Color OutlookNavPaneHotGroupHeaderGradientLight	{ get{ return Office2003ColorTable.Colors.OutlookNavPaneHotGroupHeaderGradientLight; } }
		public static System.Drawing.Color OutlookNavPaneHotGroupHeaderGradientDark		{ get{ return Office2003ColorTable.Colors.OutlookNavPaneHotGroupHeaderGradientDark; } }
		public static System.Drawing.Color OutlookNavPaneHotGroupHeaderForecolor		{ get{ return Office2003ColorTable.Colors.OutlookNavPaneHotGroupHeaderForecolor; } }
		public static System.Drawing.Color OutlookNavPaneHotOverflowButtonGradientLight { get{ return Office2003ColorTable.Colors.OutlookNavPaneHotOverflowButtonGradientLight; } }
		public static System.Drawing.Color OutlookNavPaneHotOverflowButtonGradientDark	{ get{ return Office2003ColorTable.Colors.OutlookNavPaneHotOverflowButtonGradientDark; } }
		public static System.Drawing.Color OutlookNavPaneItemAreaBackcolor				{ get{ return Office2003ColorTable.Colors.OutlookNavPaneItemAreaBackcolor; } }
		public static System.Drawing.Color OutlookNavPaneOverflowButtonBackcolor		{ get{ return Office2003ColorTable.Colors.OutlookNavPaneOverflowButtonBackcolor; } }
		public static System.Drawing.Color OutlookNavPanePressedGroupHeaderGradientLight { get{ return Office2003ColorTable.Colors.OutlookNavPanePressedGroupHeaderGradientLight; } }
		public static System.Drawing.Color OutlookNavPanePressedGroupHeaderGradientDark	{ get{ return Office2003ColorTable.Colors.OutlookNavPanePressedGroupHeaderGradientDark; } }
		public static System.Drawing.Color OutlookNavPanePressedGroupHeaderForecolor	{ get{ return Office2003ColorTable.Colors.OutlookNavPanePressedGroupHeaderForecolor; } }
		public static System.Drawing.Color OutlookNavPanePressedOverflowButtonGradientLight { get{ return Office2003ColorTable.Colors.OutlookNavPanePressedOverflowButtonGradientLight; } }
		public static System.Drawing.Color OutlookNavPanePressedOverflowButtonGradientDark { get{ return Office2003ColorTable.Colors.OutlookNavPanePressedOverflowButtonGradientDark; } }
		public static System.Drawing.Color OutlookNavPaneSelectedGroupHeaderGradientLight { get{ return Office2003ColorTable.Colors.OutlookNavPaneSelectedGroupHeaderGradientLight; } }
		public static System.Drawing.Color OutlookNavPaneSelectedGroupHeaderGradientDark { get{ return Office2003ColorTable.Colors.OutlookNavPaneSelectedGroupHeaderGradientDark; } }
		public static System.Drawing.Color OutlookNavPaneSelectedGroupHeaderForecolor	{ get{ return Office2003ColorTable.Colors.OutlookNavPaneSelectedGroupHeaderForecolor; } }
		public static System.Drawing.Color OutlookNavPaneSelectedOverflowButtonGradientLight { get{ return Office2003ColorTable.Colors.OutlookNavPaneSelectedOverflowButtonGradientLight; } }
		public static System.Drawing.Color OutlookNavPaneSelectedOverflowButtonGradientDark { get{ return Office2003ColorTable.Colors.OutlookNavPaneSelectedOverflowButtonGradientDark; } }
		public static System.Drawing.Color OutlookNavPaneSplitterGradientLight			{ get{ return Office2003ColorTable.Colors.OutlookNavPaneSplitterGradientLight; } }
		public static System.Drawing.Color OutlookNavPaneSplitterGradientDark			{ get{ return Office2003ColorTable.Colors.OutlookNavPaneSplitterGradientDark; } }
		/// <summary>
		/// The splitter uses three square colors (Dark, Light and Middle) alongside its own
		/// gradient pair.
		/// </summary>
		public static System.Drawing.Color OutlookNavPaneSplitterDarkSquare				{ get{ return Office2003ColorTable.Colors.OutlookNavPaneSplitterDarkSquare; } }
		public static System.Drawing.Color OutlookNavPaneSplitterLightSquare			{ get{ return Office2003ColorTable.Colors.OutlookNavPaneSplitterLightSquare; } }
		public static System.Drawing.Color OutlookNavPaneSplitterMiddleSquare			{ get{ return Office2003ColorTable.Colors.OutlookNavPaneSplitterMiddleSquare; } }
		public static System.Drawing.Color OutlookNavPaneLabelItemGradientLight			{ get{ return Office2003ColorTable.Colors.OutlookNavPaneLabelItemGradientLight; } }
		public static System.Drawing.Color OutlookNavPaneLabelItemGradientDark			{ get{ return Office2003ColorTable.Colors.OutlookNavPaneLabelItemGradientDark; } }
		public static System.Drawing.Color OutlookNavPaneItemWithNoImageForeColor		{ get{ return Office2003ColorTable.Colors.OutlookNavPaneItemWithNoImageForeColor; } }
		public static System.Drawing.Color PopupMenuBorder								{ get{ return Office2003ColorTable.Colors.PopupMenuBorder; } }
		public static System.Drawing.Color PopupMenuToolOpenGradientLight				{ get{ return Office2003ColorTable.Colors.PopupMenuToolOpenGradientLight; } }
		public static System.Drawing.Color PopupMenuToolOpenGradientDark				{ get{ return Office2003ColorTable.Colors.PopupMenuToolOpenGradientDark; } }
		public static System.Drawing.Color PressedGradientLight							{ get{ return Office2003ColorTable.Colors.PressedGradientLight; } }
		public static System.Drawing.Color PressedGradientDark							{ get{ return Office2003ColorTable.Colors.PressedGradientDark; } }
		public static System.Drawing.Color QuickCustomizeGradientLight					{ get{ return Office2003ColorTable.Colors.QuickCustomizeGradientLight; } }
		public static System.Drawing.Color QuickCustomizeGradientDark					{ get{ return Office2003ColorTable.Colors.QuickCustomizeGradientDark; } }
		public static System.Drawing.Color QuickCustomizeOpenGradientLight				{ get{ return Office2003ColorTable.Colors.QuickCustomizeOpenGradientLight; } }
		public static System.Drawing.Color QuickCustomizeOpenGradientDark				{ get{ return Office2003ColorTable.Colors.QuickCustomizeOpenGradientDark; } }
		/// <summary>
		/// QuickCustomizeOpenFloating is a single color, while the other QuickCustomize entries are
		/// Light and Dark pairs.
		/// </summary>
		public static System.Drawing.Color QuickCustomizeOpenFloating					{ get{ return Office2003ColorTable.Colors.QuickCustomizeOpenFloating; } }
		public static System.Drawing.Color SeparatorLight								{ get{ return Office2003ColorTable.Colors.SeparatorLight; } }
		public static System.Drawing.Color SeparatorDark								{ get{ return Office2003ColorTable.Colors.SeparatorDark; } }
		public static System.Drawing.Color TearawayStrip								{ get{ return Office2003ColorTable.Colors.TearawayStrip; } }
		/// <summary>
		/// The toolbar corner shadow has three shades (Dark, Light and Medium), each forwarded on
		/// its own.
		/// </summary>
		public static System.Drawing.Color ToolbarCornerShadowDark						{ get{ return Office2003ColorTable.Colors.ToolbarCornerShadowDark; } }
		public static System.Drawing.Color ToolbarCornerShadowLight						{ get{ return Office2003ColorTable.Colors.ToolbarCornerShadowLight; } }
		public static System.Drawing.Color ToolbarCornerShadowMedium					{ get{ return Office2003ColorTable.Colors.ToolbarCornerShadowMedium; } }
		public static System.Drawing.Color ToolbarGradientLight							{ get{ return Office2003ColorTable.Colors.ToolbarGradientLight; } }
		public static System.Drawing.Color ToolbarGradientDark							{ get{ return Office2003ColorTable.Colors.ToolbarGradientDark; } }
		public static System.Drawing.Color ToolbarUnderline								{ get{ return Office2003ColorTable.Colors.ToolbarUnderline; } }
		public static System.Drawing.Color ToolBorder									{ get{ return Office2003ColorTable.Colors.ToolBorder; } }
		/// <summary>
		/// ToolBorderMouseDown is the last forwarded color.
		/// </summary>
		public static System.Drawing.Color ToolBorderMouseDown							{ get{ return Office2003ColorTable.Colors.ToolBorderMouseDown; } } 		
	}
}
