/*
 * Builds the styling catalog for this assembly's controls as three lists. GetRoles returns the
 * named UI roles, with the states and role properties each one supports. GetSharedObjects returns
 * shareable editors and helper objects, with their custom properties and related roles.
 * GetComponents returns one definition per control type, including standard Windows Forms
 * controls. The lists refer to each other only by string name, so renaming a role means updating
 * every list that names it. Property metadata is written as six-slot object arrays and turned into
 * AppStyleProperty objects by CreateCustomProperties; every call builds fresh definitions and
 * arrays, and the class holds no fields besides index constants.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Win.UltraWinEditors;

#endregion // Using Directives

namespace Infragistics.Win.AppStyling.Internal
{
	/// <summary>
	/// Implements the APIs required for accessing the static properties of a particular assemblies appearance/class
	/// related settings.  (i.e. What are all the appearance classes, what are their names, what object properties can 
	/// be affected, etc)
	/// </summary>
	public class WinAssemblyStyleInfo : AssemblyStyleInfo
	{
		/// <summary>
		/// Slot indexes into one property record, read only by CreateCustomProperties. For the
		/// record { "SegmentWidth", typeof( int ), null, "LD_UltraProgressBar_P_SegmentWidth",
		/// segmentWidthConstraint, -1 }, slot 0 gives the name, slot 1 the type, slot 2 a null
		/// converter, slot 3 the description key, slot 4 the constraint and slot 5 the default of
		/// -1. Every record array in this class must keep this order.
		/// </summary>
		private const int PropName = 0;
		private const int PropType = 1;
		private const int Converter = 2;
		private const int Desc = 3;
		/// <summary>
		/// The constraint slot may hold null, in which case the property gets a null Constraint. A
		/// single ValueConstraint instance may be placed in several records and is then shared by
		/// reference.
		/// </summary>
		private const int Constraint = 4;
		/// <summary>
		/// Inside CreateCustomProperties this constant name is also the name of the
		/// AppStyleProperty member being assigned; there, the indexer argument resolves to this
		/// constant, value 5.
		/// </summary>
		private const int DefaultValue = 5;

        /// <summary>
        /// <see cref="AssemblyStyleInfo.GetRoles"/>
        /// </summary>
        /// 
        public override UIRoleDefinition[] GetRoles()
		{
			// Roles are appended one by one in a fixed order, and the list is converted to an
			// array only at the end. In this method, the second argument of each constructor call
			// names a role that was already added above it. New roles should follow that order.
			List<UIRoleDefinition> list = new List<UIRoleDefinition>();

            // The root of every chain of role names in this method, and the only call here that
            // passes null as the second argument. Its third argument is a SupportedRoleProperties
            // mask, which selects the constructor overload without a RoleState.
            list.Add( new UIRoleDefinition( "Base", null, SupportedRoleProperties.BorderStyle | SupportedRoleProperties.ButtonStyle) );
			// The two-argument overload sets neither a state mask nor role properties. Those
			// values come from the constructor's own defaults, which are not set here.
			list.Add( new UIRoleDefinition( "Cell", "Base" ) );
			list.Add( new UIRoleDefinition( "Header", "Base" ) );
			list.Add( new UIRoleDefinition( "Row", "Base" ) );
			list.Add( new UIRoleDefinition( "SplitBox", "Base" ) );
			list.Add( new UIRoleDefinition( "SplitterBar", "Base" ) );
			list.Add( new UIRoleDefinition( "SplitterBarIntersection", "Base" ) );
			list.Add( new UIRoleDefinition( "ControlArea", "Base" ) );
			// Button lists Checked and Unchecked as well as the hot-tracked and pressed states.
			// Many roles below name Button but declare a narrower state mask, so a role that names
			// another may support fewer states than the role it names.
			list.Add( new UIRoleDefinition( "Button", "Base", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Checked | RoleState.Unchecked), SupportedRoleProperties.ButtonStyle ) );
			// The tooltip roles pass SupportedRoleProperties.None explicitly with only the Normal
			// state. This is why they use the four-argument overload rather than the two-argument
			// form.
			list.Add( new UIRoleDefinition( "ToolTip", "Base", RoleState.Normal, SupportedRoleProperties.None ) );
			list.Add( new UIRoleDefinition( "ToolTipTitle", "Base", RoleState.Normal, SupportedRoleProperties.None ) );
			// The balloon roles name the plain tooltip roles rather than Base. Together with
			// ToolTip and ToolTipTitle, they are the four roles listed as related to the ToolTip
			// shared object.
			list.Add( new UIRoleDefinition( "ToolTipBalloon", "ToolTip", RoleState.Normal, SupportedRoleProperties.None ) );
			list.Add( new UIRoleDefinition( "ToolTipBalloonTitle", "ToolTipTitle", RoleState.Normal, SupportedRoleProperties.None ) );

			// GetSharedObjects names this role in the ProgressBarEditor shared object's role list.
			list.Add( new UIRoleDefinition( "ProgressBarFill", "Base" ) );

			// The mask character roles and NullText appear in the related-role list of the
			// EditorWithMask shared object.
			list.Add( new UIRoleDefinition( "MaskLiteralChar", "Base" ) );
			list.Add( new UIRoleDefinition( "MaskPromptChar", "Base" ) );
			// Passes the enum's zero value explicitly as the state mask. The RoleState type keeps
			// this call on the three-argument overload rather than the one that takes
			// SupportedRoleProperties.
			list.Add( new UIRoleDefinition( "Editor", "Base", default( RoleState ) ) );
			// EditorControl names ControlArea instead of Base. UltraProgressBar, further down,
			// names EditorControl, which gives a three-level chain: Base, ControlArea,
			// EditorControl, UltraProgressBar.
			list.Add( new UIRoleDefinition( "EditorControl", "ControlArea", RoleState.Normal ) );
			list.Add( new UIRoleDefinition( "NullText", "Base" ) );
			list.Add( new UIRoleDefinition( "DotNetMonthDropDown", "Base" ) );
			list.Add( new UIRoleDefinition( "DotNetMonthDropDownTitle", "Base" ) );

			// ComboValueListDropDown is related to the EditorWithCombo shared object. ValueList
			// and ValueListItem are related to the ValueList shared object.
			list.Add( new UIRoleDefinition( "ComboValueListDropDown", "Base" ) );
			list.Add( new UIRoleDefinition( "ValueList", "Base" ) ); 
			// The value list item roles add the Active state to Normal. They are among the few
			// roles here, alongside the tab items, that declare Active.
			list.Add( new UIRoleDefinition( "ValueListItem", "Base", RoleState.Normal | RoleState.Active ) );
			list.Add( new UIRoleDefinition( "ValueListItemAutoSuggestHighlight", "Base", RoleState.Normal | RoleState.Active ) );

			// DropDownButton names Button but drops Checked and Unchecked. ComboDropDownButton in
			// turn names DropDownButton, and DropDownEditorButton further down does the same.
			list.Add( new UIRoleDefinition( "DropDownButton", "Button", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed), SupportedRoleProperties.ButtonStyle ) );
			list.Add( new UIRoleDefinition( "ComboDropDownButton", "DropDownButton", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed), SupportedRoleProperties.ButtonStyle ) );

			// InkEditorPopupButton and Link do not appear in any related-role list in
			// GetSharedObjects or GetComponents.
			list.Add( new UIRoleDefinition( "InkEditorPopupButton", "Button", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed), SupportedRoleProperties.ButtonStyle ) );
			// Link is the only role here with the Visited state. The FormattedLinkEditor shared
			// object lists it as a related role.
			list.Add( new UIRoleDefinition( "Link", "Base", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Visited) ) );

			// The check editor roles chain from Editor, not directly from Base. Their masks omit
			// Normal and Pressed, which the custom toggle button role below does include.
			list.Add( new UIRoleDefinition( "CheckEditorBase", "Editor", RoleState.HotTracked | RoleState.Checked | RoleState.Unchecked | RoleState.Indeterminate ) );
			list.Add( new UIRoleDefinition( "CheckEditor", "CheckEditorBase", RoleState.HotTracked | RoleState.Checked | RoleState.Unchecked | RoleState.Indeterminate ) );
			list.Add( new UIRoleDefinition( "CheckEditorWithButton", "CheckEditorBase", RoleState.HotTracked | RoleState.Checked | RoleState.Unchecked | RoleState.Indeterminate ) );
			// ToggleButton declares only Normal, yet the custom toggle button roles and
			// StateEditorButton that name it declare hot-tracked, pressed and checked states.
			list.Add( new UIRoleDefinition( "ToggleButton", "Button", RoleState.Normal ) );
			list.Add( new UIRoleDefinition( "CheckEditorCustomToggleButton", "ToggleButton", RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Checked | RoleState.Unchecked | RoleState.Indeterminate ) );
			// OptionSetEditorItem is the only role listed by the OptionSetEditor shared object.
			list.Add( new UIRoleDefinition( "OptionSetEditorItem", "Base", RoleState.Normal | RoleState.HotTracked ) );
			// Two concrete resize handle roles name this generic one. The ValueList shared object
			// lists only the value-list variant.
			list.Add( new UIRoleDefinition( "DropDownResizeHandle", "Base" ) );
			list.Add( new UIRoleDefinition( "ValueListDropDownResizeHandle", "DropDownResizeHandle" ) );
			list.Add( new UIRoleDefinition( "DropDownEditorButtonDropDownResizeHandle", "DropDownResizeHandle" ) );

			#region SpinButton component roles

			// The spin button roles form a tree beneath SpinButton: horizontal and vertical
			// groups, then one side each, then the item, page and min or max roles. Every role in
			// this group declares Normal, HotTracked and Pressed.
			list.Add( new UIRoleDefinition( "SpinButton", "Button", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed), SupportedRoleProperties.ButtonStyle ) );
			list.Add( new UIRoleDefinition( "SpinButtonHorizontal", "SpinButton", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );

			#region Left spin buttons

			// Left-side buttons carry the Prev and MinValue roles. This mirrors the Up side in the
			// vertical group below.
			list.Add( new UIRoleDefinition( "SpinButtonLeft", "SpinButtonHorizontal", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			list.Add( new UIRoleDefinition( "SpinButtonLeftPrevItem", "SpinButtonLeft", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			list.Add( new UIRoleDefinition( "SpinButtonLeftPrevPage", "SpinButtonLeft", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			list.Add( new UIRoleDefinition( "SpinButtonLeftMinValue", "SpinButtonLeft", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			
			#endregion Left spin buttons

			#region Right spin buttons

			// Right-side buttons carry the Next and MaxValue roles, which mirrors the Down side
			// below.
			list.Add( new UIRoleDefinition( "SpinButtonRight", "SpinButtonHorizontal", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			list.Add( new UIRoleDefinition( "SpinButtonRightNextItem", "SpinButtonRight", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			list.Add( new UIRoleDefinition( "SpinButtonRightNextPage", "SpinButtonRight", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			list.Add( new UIRoleDefinition( "SpinButtonRightMaxValue", "SpinButtonRight", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			
			#endregion Right spin buttons

			#region Vertical spin buttons

			// The vertical leaf roles are the ones listed by the EditorWithText,
			// FormattedLinkEditor and DateTimeEditor shared objects. Only the vertical group is
			// named there; the horizontal leaf roles are not.
			list.Add( new UIRoleDefinition( "SpinButtonVertical", "SpinButton", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			list.Add( new UIRoleDefinition( "SpinButtonUp", "SpinButtonVertical", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			list.Add( new UIRoleDefinition( "SpinButtonUpPrevItem", "SpinButtonUp", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			list.Add( new UIRoleDefinition( "SpinButtonUpPrevPage", "SpinButtonUp", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			list.Add( new UIRoleDefinition( "SpinButtonUpMinValue", "SpinButtonUp", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			list.Add( new UIRoleDefinition( "SpinButtonDown", "SpinButtonVertical", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			list.Add( new UIRoleDefinition( "SpinButtonDownNextItem", "SpinButtonDown", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			list.Add( new UIRoleDefinition( "SpinButtonDownNextPage", "SpinButtonDown", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			list.Add( new UIRoleDefinition( "SpinButtonDownMaxValue", "SpinButtonDown", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) ); 

			#endregion Vertical spin buttons

			#endregion SpinButton component roles

			// The editor button roles are listed by the EditorWithMask, EditorWithText and
			// FormattedLinkEditor shared objects.
			list.Add( new UIRoleDefinition( "EditorButton", "Button", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed), SupportedRoleProperties.ButtonStyle ) );
			// DropDownEditorButton names DropDownButton, not EditorButton, and its mask leaves out
			// Pressed.
			list.Add( new UIRoleDefinition( "DropDownEditorButton", "DropDownButton", (RoleState.Normal | RoleState.HotTracked), SupportedRoleProperties.ButtonStyle ) );
			list.Add( new UIRoleDefinition( "AutoRepeatEditorButton", "EditorButton", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed), SupportedRoleProperties.ButtonStyle ) );
			// SpinEditorButton names SpinButton rather than EditorButton, so it sits in the spin
			// button tree above.
			list.Add( new UIRoleDefinition( "SpinEditorButton", "SpinButton", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed), SupportedRoleProperties.ButtonStyle ) );

			// StateEditorButton names ToggleButton and adds Checked and Unchecked, in the same way
			// as the custom toggle roles of the check and radio editors.
			list.Add( new UIRoleDefinition( "StateEditorButton", "ToggleButton", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Checked | RoleState.Unchecked), SupportedRoleProperties.ButtonStyle ) );
			list.Add( new UIRoleDefinition( "PaneCaptionEditorButton", "EditorButton", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed), SupportedRoleProperties.ButtonStyle ) );

			#region TrackBar component roles

			// Each trackbar button kind has a generic role with Horizontal and Vertical variants
			// beneath it. The TrackBarEditor shared object lists every role in this group,
			// intermediate roles included.
			list.Add( new UIRoleDefinition( "TrackBarButton", "Button", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed), SupportedRoleProperties.ButtonStyle ) );
			list.Add( new UIRoleDefinition( "TrackBarDecrementButton", "TrackBarButton", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed), SupportedRoleProperties.ButtonStyle ) );
			list.Add( new UIRoleDefinition( "TrackBarDecrementButtonHorizontal", "TrackBarDecrementButton", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed), SupportedRoleProperties.ButtonStyle ) );
			list.Add( new UIRoleDefinition( "TrackBarDecrementButtonVertical", "TrackBarDecrementButton", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed), SupportedRoleProperties.ButtonStyle ) );
			list.Add( new UIRoleDefinition( "TrackBarIncrementButton", "TrackBarButton", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed), SupportedRoleProperties.ButtonStyle ) );
			list.Add( new UIRoleDefinition( "TrackBarIncrementButtonHorizontal", "TrackBarIncrementButton", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed), SupportedRoleProperties.ButtonStyle ) );
			list.Add( new UIRoleDefinition( "TrackBarIncrementButtonVertical", "TrackBarIncrementButton", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed), SupportedRoleProperties.ButtonStyle ) );
			list.Add( new UIRoleDefinition( "TrackBarMaxButton", "TrackBarButton", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed), SupportedRoleProperties.ButtonStyle ) );
			list.Add( new UIRoleDefinition( "TrackBarMaxButtonHorizontal", "TrackBarMaxButton", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed), SupportedRoleProperties.ButtonStyle ) );
			list.Add( new UIRoleDefinition( "TrackBarMaxButtonVertical", "TrackBarMaxButton", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed), SupportedRoleProperties.ButtonStyle ) );
			list.Add( new UIRoleDefinition( "TrackBarMinButton", "TrackBarButton", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed), SupportedRoleProperties.ButtonStyle ) );
			list.Add( new UIRoleDefinition( "TrackBarMinButtonHorizontal", "TrackBarMinButton", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed), SupportedRoleProperties.ButtonStyle ) );
			list.Add( new UIRoleDefinition( "TrackBarMinButtonVertical", "TrackBarMinButton", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed), SupportedRoleProperties.ButtonStyle ) );
			// TrackBarThumb names Base rather than TrackBarButton, but it still declares the
			// pressed states and ButtonStyle support.
			list.Add( new UIRoleDefinition( "TrackBarThumb", "Base", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed), SupportedRoleProperties.ButtonStyle ) );
			list.Add( new UIRoleDefinition( "TrackBarThumbHorizontal", "TrackBarThumb", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed), SupportedRoleProperties.ButtonStyle ) );
			list.Add( new UIRoleDefinition( "TrackBarThumbVertical", "TrackBarThumb", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed), SupportedRoleProperties.ButtonStyle ) );
			// The track and tickmark roles declare only Normal and use the three-argument
			// overload, so they set no SupportedRoleProperties.
			list.Add( new UIRoleDefinition( "TrackBarTrack", "Base", RoleState.Normal ) );
			list.Add( new UIRoleDefinition( "TrackBarTrackHorizontal", "TrackBarTrack", RoleState.Normal ) );
			list.Add( new UIRoleDefinition( "TrackBarTrackVertical", "TrackBarTrack", RoleState.Normal ) );
			list.Add( new UIRoleDefinition( "TrackBarTickmarks", "Base", RoleState.Normal ) );
			list.Add( new UIRoleDefinition( "TrackBarMajorTickmarks", "TrackBarTickmarks", RoleState.Normal ) );
			list.Add( new UIRoleDefinition( "TrackBarMinorTickmarks", "TrackBarTickmarks", RoleState.Normal ) );
			list.Add( new UIRoleDefinition( "TrackBarMidpointTickmarks", "TrackBarTickmarks", RoleState.Normal ) );

			#endregion TrackBar component roles

			// Expanded is declared only on this role, together with BorderStyle support.
			list.Add( new UIRoleDefinition( "ExpansionIndicator", "Base", RoleState.Normal | RoleState.Expanded, SupportedRoleProperties.BorderStyle ) );

			// This role has the same name as the UltraProgressBar component in GetComponents,
			// which lists it as that component's only related role. The third argument is a
			// SupportedRoleProperties mask, so no states are set here.
			list.Add( new UIRoleDefinition( "UltraProgressBar", "EditorControl", SupportedRoleProperties.BorderStyle ) );

			#region ScrollBar

			// ScrollBar, ScrollBarTrack and ScrollBarIntersection name Base directly. The
			// orientation-specific roles beneath them are the ones the ScrollBar shared object
			// lists.
			list.Add( new UIRoleDefinition( "ScrollBarIntersection", "Base" ) );
			list.Add( new UIRoleDefinition( "ScrollBar", "Base" ) );
			list.Add( new UIRoleDefinition( "ScrollBarTrack", "Base" ) );
			list.Add( new UIRoleDefinition( "ScrollBarTrackSection", "Base", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			// All scrollbar button parts name ScrollBarButton, which names Button, so they share
			// its ButtonStyle support through that chain.
			list.Add( new UIRoleDefinition( "ScrollBarButton", "Button", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed), SupportedRoleProperties.ButtonStyle ) );

			// horizontal and vertical scrollbar roles
			list.Add( new UIRoleDefinition( "ScrollBarHorizontal", "ScrollBar" ) );
			list.Add( new UIRoleDefinition( "ScrollBarVertical", "ScrollBar" ) );

			// scrollbar button component roles
			list.Add( new UIRoleDefinition( "ScrollBarMinMax", "ScrollBarButton", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			// The arrow and thumb groups name ScrollBarButton, and each later splits by
			// orientation.
			list.Add( new UIRoleDefinition( "ScrollBarArrow", "ScrollBarButton", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			list.Add( new UIRoleDefinition( "ScrollBarThumb", "ScrollBarButton", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );

			// scrollbar track component roles
			list.Add( new UIRoleDefinition( "ScrollBarTrackHorizontal", "ScrollBarTrack" ) );
			list.Add( new UIRoleDefinition( "ScrollBarTrackVertical", "ScrollBarTrack" ) );
			// Track sections split by orientation and then by side: Left and Right under
			// Horizontal, Top and Bottom under Vertical.
			list.Add( new UIRoleDefinition( "ScrollBarTrackSectionHorizontal", "ScrollBarTrackSection", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			list.Add( new UIRoleDefinition( "ScrollBarTrackSectionVertical", "ScrollBarTrackSection", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );

			// These four side roles are the track-section entries listed by the ScrollBar shared
			// object.
			list.Add( new UIRoleDefinition( "ScrollBarTrackSectionLeft", "ScrollBarTrackSectionHorizontal", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			list.Add( new UIRoleDefinition( "ScrollBarTrackSectionRight", "ScrollBarTrackSectionHorizontal", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			list.Add( new UIRoleDefinition( "ScrollBarTrackSectionTop", "ScrollBarTrackSectionVertical", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			list.Add( new UIRoleDefinition( "ScrollBarTrackSectionBottom", "ScrollBarTrackSectionVertical", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );

			// scrollbar thumb component roles
			list.Add( new UIRoleDefinition( "ScrollBarThumbHorizontal", "ScrollBarThumb", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			list.Add( new UIRoleDefinition( "ScrollBarThumbVertical", "ScrollBarThumb", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			// The min and max buttons go through an orientation role before the concrete min and
			// max roles, as the arrows do below.
			list.Add( new UIRoleDefinition( "ScrollBarMinMaxHorizontal", "ScrollBarMinMax", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			list.Add( new UIRoleDefinition( "ScrollBarMinButtonHorizontal", "ScrollBarMinMaxHorizontal", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			list.Add( new UIRoleDefinition( "ScrollBarMaxButtonHorizontal", "ScrollBarMinMaxHorizontal", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			list.Add( new UIRoleDefinition( "ScrollBarMinMaxVertical", "ScrollBarMinMax", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			list.Add( new UIRoleDefinition( "ScrollBarMinButtonVertical", "ScrollBarMinMaxVertical", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			list.Add( new UIRoleDefinition( "ScrollBarMaxButtonVertical", "ScrollBarMinMaxVertical", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			// The arrow roles follow the same pattern: ScrollBarArrow, an orientation role, then
			// the left, right, up and down roles.
			list.Add( new UIRoleDefinition( "ScrollBarArrowHorizontal", "ScrollBarArrow", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			list.Add( new UIRoleDefinition( "ScrollBarArrowLeft", "ScrollBarArrowHorizontal", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			list.Add( new UIRoleDefinition( "ScrollBarArrowRight", "ScrollBarArrowHorizontal", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			list.Add( new UIRoleDefinition( "ScrollBarArrowVertical", "ScrollBarArrow", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			list.Add( new UIRoleDefinition( "ScrollBarArrowUp", "ScrollBarArrowVertical", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );
			list.Add( new UIRoleDefinition( "ScrollBarArrowDown", "ScrollBarArrowVertical", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed) ) );

			#endregion "ScrollBar"

			#region Tab Control

			// Tab items declare Active and Selected in addition to the hover state. They pass
			// SupportedRoleProperties.None at every level of the orientation and side tree.
			list.Add( new UIRoleDefinition( "TabItem", "Base", (RoleState.Normal | RoleState.Active | RoleState.HotTracked | RoleState.Selected), SupportedRoleProperties.None ) );
			list.Add( new UIRoleDefinition( "TabItemHorizontal", "TabItem", (RoleState.Normal | RoleState.Active | RoleState.HotTracked | RoleState.Selected), SupportedRoleProperties.None ) );
			list.Add( new UIRoleDefinition( "TabItemHorizontalTop", "TabItemHorizontal", (RoleState.Normal | RoleState.Active | RoleState.HotTracked | RoleState.Selected), SupportedRoleProperties.None ) );
			list.Add( new UIRoleDefinition( "TabItemHorizontalBottom", "TabItemHorizontal", (RoleState.Normal | RoleState.Active | RoleState.HotTracked | RoleState.Selected), SupportedRoleProperties.None ) );
			list.Add( new UIRoleDefinition( "TabItemVertical", "TabItem", (RoleState.Normal | RoleState.Active | RoleState.HotTracked | RoleState.Selected), SupportedRoleProperties.None ) );
			list.Add( new UIRoleDefinition( "TabItemVerticalLeft", "TabItemVertical", (RoleState.Normal | RoleState.Active | RoleState.HotTracked | RoleState.Selected), SupportedRoleProperties.None ) );
			list.Add( new UIRoleDefinition( "TabItemVerticalRight", "TabItemVertical", (RoleState.Normal | RoleState.Active | RoleState.HotTracked | RoleState.Selected), SupportedRoleProperties.None ) );

			// The item area and client area roles take no state mask and use the same orientation
			// split as the tab items.
			list.Add( new UIRoleDefinition( "TabItemArea", "Base" ) );
			list.Add( new UIRoleDefinition( "TabItemAreaVertical", "TabItemArea" ) );
			list.Add( new UIRoleDefinition( "TabItemAreaVerticalLeft", "TabItemAreaVertical" ) );
			list.Add( new UIRoleDefinition( "TabItemAreaVerticalRight", "TabItemAreaVertical" ) );
			list.Add( new UIRoleDefinition( "TabItemAreaHorizontal", "TabItemArea" ) );
			list.Add( new UIRoleDefinition( "TabItemAreaHorizontalTop", "TabItemAreaHorizontal" ) );
			list.Add( new UIRoleDefinition( "TabItemAreaHorizontalBottom", "TabItemAreaHorizontal" ) );

			list.Add( new UIRoleDefinition( "TabClientArea", "Base" ) );
			list.Add( new UIRoleDefinition( "TabClientAreaVertical", "TabClientArea" ) );
			list.Add( new UIRoleDefinition( "TabClientAreaHorizontal", "TabClientArea" ) );

			// The tab buttons name Button but pass SupportedRoleProperties.None.
			list.Add( new UIRoleDefinition( "TabButton", "Button", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed), SupportedRoleProperties.None ) );

			list.Add( new UIRoleDefinition( "TabCloseButton", "TabButton", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed), SupportedRoleProperties.None ) );
			list.Add( new UIRoleDefinition( "TabListButton", "TabButton", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed), SupportedRoleProperties.None ) );
			list.Add( new UIRoleDefinition( "NewTabButton", "TabButton", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed), SupportedRoleProperties.None ) );

			#endregion "Tab Control"

			#region MessageBox

			// The message box area roles name Base directly. All six roles in this group are the
			// related roles of the UltraMessageBoxManager component.
			list.Add( new UIRoleDefinition( "MessageBox", "Base" ) );
			list.Add( new UIRoleDefinition( "MessageBoxHeader", "Base" ) );
			list.Add( new UIRoleDefinition( "MessageBoxContentArea", "Base" ) );
			list.Add( new UIRoleDefinition( "MessageBoxButtonArea", "Base" ) );
			list.Add( new UIRoleDefinition( "MessageBoxFooter", "Base" ) );
			// Only the button role in the message box group declares states and ButtonStyle
			// support.
			list.Add( new UIRoleDefinition( "MessageBoxButton", "Button", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed), SupportedRoleProperties.ButtonStyle ) );

			#endregion // MessageBox

			#region ActivityIndicator

			// The activity indicator roles are the related roles of the UltraActivityIndicator
			// component.
			list.Add( new UIRoleDefinition( "ActivityIndicator", "Base", SupportedRoleProperties.BorderStyle ) );
			list.Add( new UIRoleDefinition( "ActivityIndicator_MarqueeFill", "Base" ) );

			#endregion // ActivityIndicator

			#region UltraForm (All UltraForm and UltraFormManager Roles)

			// Form-related roles come from a helper class and are appended after the roles written
			// out above. The UltraFormManager component in GetComponents takes its related role
			// names from the same helper.
			UIRoleDefinition[] ultraFormRoleDefinitions = Infragistics.Win.UltraWinForm.UltraFormStyleUtils.GetRoleDefinitions();
			// Each returned definition is appended as it is, in the order the helper returns it.
			foreach ( UIRoleDefinition roleDefinition in ultraFormRoleDefinitions )
				list.Add( roleDefinition );

			#endregion // UltraForm

			#region Press And Hold Gesture

			// The gesture, badge, color palette and peek roles do not appear in any related-role
			// list in this class.
			list.Add( new UIRoleDefinition( "PressAndHoldGestureIndicator", "Base" ) );

			#endregion // Press And Hold Gesture

            #region Pan Gesture Drag Selection

            list.Add(new UIRoleDefinition("PanGestureDragSelectionRectangle", "Base"));

            #endregion // Pan Gesture Drag Selection

			#region Notification Badge

			list.Add( new UIRoleDefinition( "NotificationBadge", "Base", SupportedRoleProperties.BorderStyle));

			#endregion // Notification Badge

			#region ColorPalette

			list.Add( new UIRoleDefinition( "UltraColorPalette", "Base", SupportedRoleProperties.BorderStyle ) );
			list.Add( new UIRoleDefinition( "UltraColorPaletteLabel", "Base" ) );
			list.Add( new UIRoleDefinition( "UltraColorPaletteTextBox", "Base" ) );
			list.Add( new UIRoleDefinition("UltraColorPaletteCustomPalette", "Base"));

			#endregion // ColorPalette

			#region PeekControl

			// The peek roles pass SupportedRoleProperties.None through the three-argument
			// overload, so they set no state mask.
			list.Add(new UIRoleDefinition("PeekControl", "Base", SupportedRoleProperties.None));
			list.Add(new UIRoleDefinition("PeekCaption", "Base", SupportedRoleProperties.None));

			#endregion // PeekControl

			#region RadioButtonEditor

			// The radio editor roles mirror the check editor group: a base role under Editor, two
			// variants of it, and a custom toggle role under ToggleButton. The RadioButtonEditor
			// shared object lists all three leaf roles.
			list.Add( new UIRoleDefinition( "RadioButtonEditorBase", "Editor", (RoleState.HotTracked | RoleState.Checked | RoleState.Unchecked) ) );
			list.Add( new UIRoleDefinition( "RadioButtonEditor", "RadioButtonEditorBase", (RoleState.HotTracked | RoleState.Checked | RoleState.Unchecked) ) );
			list.Add( new UIRoleDefinition( "RadioButtonEditorWithButton", "RadioButtonEditorBase", (RoleState.HotTracked | RoleState.Checked | RoleState.Unchecked) ) );
			list.Add( new UIRoleDefinition( "RadioButtonEditorCustomToggleButton", "ToggleButton", (RoleState.Normal | RoleState.HotTracked | RoleState.Pressed | RoleState.Checked | RoleState.Unchecked) ) );

			#endregion // RadioButtonEditor

			// Returns a new array built from objects created during this call, so callers never
			// share instances between calls.
			return list.ToArray();
		}


		/// <summary>
		/// <see cref="AssemblyStyleInfo.GetSharedObjects"/>
		/// </summary>
		public override SharedObjectDefinition[] GetSharedObjects()
		{
			// Builds each shared object in turn through the reused sharedObj and propInfos locals.
			// Each new assignment creates a fresh definition, and the previous one is already held
			// by the list.
			List<SharedObjectDefinition> list = new List<SharedObjectDefinition>();

			// The related role names go into the constructor here, while most later objects assign
			// RelatedRoles after construction.
			SharedObjectDefinition sharedObj = new SharedObjectDefinition( "ProgressBarEditor", typeof( UltraWinProgressBar.ProgressBarEditor ), new string[] { "ProgressBarFill" } );
			object[][] propInfos;
			// Both the lower bound and the SegmentWidth default are -1, so the default satisfies
			// its own constraint.
			ValueConstraint segmentWidthConstraint = new ValueConstraint();
			segmentWidthConstraint.MinInclusive = -1;
			// The object[][] literal is passed to CreateCustomProperties' object[] parameter
			// through array covariance; each element is itself an object[] record.
			propInfos = new object[][]
            {
				new object[] { "ProgressBarStyle", typeof( UltraWinProgressBar.ProgressBarStyle ), null, "LD_UltraProgressBar_P_Style", null, UltraWinProgressBar.ProgressBarStyle.Default },
				new object[] { "SegmentWidth", typeof( int ), null, "LD_UltraProgressBar_P_SegmentWidth", segmentWidthConstraint, -1 },
			};
			// Converts the records into AppStyleProperty objects in record order.
			sharedObj.CustomProperties = CreateCustomProperties( propInfos );
			list.Add( sharedObj );

			// This shared object names no related shared objects. Its two color properties default
			// to Color.Empty.
			sharedObj = new SharedObjectDefinition( "EditorWithMask", typeof( EditorWithMask ) );
			propInfos = new object[][]
			{	
				new object[] { "SelectedTextForeColor", typeof( Color ), null, "LD_EditorWithMask_P_SelectedTextForeColor", null, Color.Empty },
				new object[] { "SelectedTextBackColor", typeof( Color ), null, "LD_EditorWithMask_P_SelectedTextBackColor", null, Color.Empty }, 
			};
			sharedObj.CustomProperties = CreateCustomProperties( propInfos );
			// These names must match roles added in GetRoles; the strings are not checked in this
			// method.
			sharedObj.RelatedRoles = new string[] { 
				"MaskLiteralChar", "MaskPromptChar", "NullText", "SpinButtonDown", "SpinButtonUp", 
				"EditorButton", "AutoRepeatEditorButton", "StateEditorButton", "DropDownEditorButton", "SpinEditorButton", 
				"PaneCaptionEditorButton" };
			list.Add( sharedObj );

			// OverflowIndicatorImage has a null default. CreateCustomProperties copies that null
			// straight into DefaultValue.
			sharedObj = new SharedObjectDefinition( "EditorWithText", typeof( EditorWithText ) );
			propInfos = new object[][]
            {
				new object[] { "OverflowIndicatorImage", typeof( Image ), null, "LD_EditorWithText_P_OverflowIndicatorImage", null, null },
			};
			sharedObj.CustomProperties = CreateCustomProperties( propInfos );
			// The related roles include the vertical spin leaf roles but neither SpinButtonDown
			// nor SpinButtonUp, whereas EditorWithMask lists those two.
			sharedObj.RelatedRoles = new string[] { 
				"NullText", "EditorButton", "AutoRepeatEditorButton", "StateEditorButton", "DropDownEditorButton", 
				"SpinEditorButton", "SpinButtonDownMaxValue", "SpinButtonDownNextItem", "SpinButtonDownNextPage", 
				"SpinButtonUpMinValue", "SpinButtonUpPrevItem", "SpinButtonUpPrevPage" };
			list.Add( sharedObj ); 

			#region EmbeddableImageRenderer

			// Passes an empty role array to the constructor, so this shared object is given no
			// related roles.
			sharedObj = new SharedObjectDefinition( "EmbeddableImageRenderer", typeof( EmbeddableImageRenderer ), new string[ 0 ] );
			propInfos = new object[][]
			{	
				new object[] { "BorderShadowColor", typeof( Color ), null, "LD_EmbeddableImageRenderer_P_BorderShadowColor", null, Color.Empty },
				new object[] { "DefaultImage", typeof( Image ), null, "LD_EmbeddableImageRenderer_P_DefaultImage", null, null },
				new object[] { "TransparentColor", typeof( Color ), null, "LD_EmbeddableImageRenderer_P_TransparentColor", null, Color.Empty },
			};
			sharedObj.CustomProperties = CreateCustomProperties( propInfos );
			list.Add( sharedObj );

			#endregion // EmbeddableImageRenderer

			#region EmbeddableEditors

			// The editors from here on mostly declare only related roles or related shared objects
			// and no custom properties; TrackBarEditor is the exception.
			sharedObj = new SharedObjectDefinition( "CheckEditor", typeof( CheckEditor ) );
			sharedObj.RelatedRoles = new string[] { "CheckEditor", "CheckEditorCustomToggleButton", "CheckEditorWithButton" };
			list.Add( sharedObj );
						
			// RelatedSharedObjects names other entries of this same list. EditorWithText was added
			// above.
			sharedObj = new SharedObjectDefinition( "ColorPickerEditor", typeof( ColorPickerEditor ) );
			sharedObj.RelatedRoles = new string[] { "DropDownButton" };
			sharedObj.RelatedSharedObjects = new string[] { "EditorWithText" };
			list.Add( sharedObj );
			
			// ValueList is referenced here before its own definition is added further down, so
			// references between shared objects do not follow list order.
			sharedObj = new SharedObjectDefinition( "EditorWithCombo", typeof( EditorWithCombo ) );
			sharedObj.RelatedSharedObjects = new string[] { "ValueList", "EditorWithText" };
			sharedObj.RelatedRoles = new string[] { "ComboDropDownButton", "ComboValueListDropDown" };
			list.Add( sharedObj );
			
			// FontNameEditor, TimeZoneEditor and DateTimeEditor each point to EditorWithCombo
			// instead of repeating its roles.
			sharedObj = new SharedObjectDefinition( "FontNameEditor", typeof( FontNameEditor ) );
			sharedObj.RelatedSharedObjects = new string[] { "EditorWithCombo" };
			list.Add( sharedObj );

			// Repeats the editor button and vertical spin role names that EditorWithText lists,
			// and adds Link.
			sharedObj = new SharedObjectDefinition( "FormattedLinkEditor", typeof( Infragistics.Win.FormattedLinkLabel.FormattedLinkEditor ) );
			sharedObj.RelatedRoles = new string[] { "Link", "EditorButton", "AutoRepeatEditorButton", "StateEditorButton", "DropDownEditorButton", "SpinEditorButton", "SpinButtonDownMaxValue", "SpinButtonDownNextItem", "SpinButtonDownNextPage", "SpinButtonUpMinValue", "SpinButtonUpPrevItem", "SpinButtonUpPrevPage" };
			list.Add( sharedObj );

			// The shared object and one of its roles have the same name, ValueList, but they live
			// in separate lists.
			sharedObj = new SharedObjectDefinition( "ValueList", typeof( ValueList ) );
			sharedObj.RelatedRoles = new string[] { "ValueList", "ValueListItem", "ValueListDropDownResizeHandle" };
			list.Add( sharedObj );

			sharedObj = new SharedObjectDefinition( "OptionSetEditor", typeof( OptionSetEditor ) );
			sharedObj.RelatedRoles = new string[] { "OptionSetEditorItem" };
			list.Add( sharedObj );
			
			sharedObj = new SharedObjectDefinition( "TimeZoneEditor", typeof( TimeZoneEditor ) );
			sharedObj.RelatedSharedObjects = new string[] { "EditorWithCombo" };
			list.Add( sharedObj );
			
			// DateTimeEditor lists both its own roles and EditorWithCombo as a related shared
			// object.
			sharedObj = new SharedObjectDefinition( "DateTimeEditor", typeof( DateTimeEditor ) );
			sharedObj.RelatedRoles = new string[] { "DropDownButton", "SpinButtonDownMaxValue", "SpinButtonDownNextItem", "SpinButtonDownNextPage", "SpinButtonUpMinValue", "SpinButtonUpPrevItem", "SpinButtonUpPrevPage" };
			sharedObj.RelatedSharedObjects = new string[] { "EditorWithCombo" };
			list.Add( sharedObj );

			// Lists the concrete orientation and side roles plus ScrollBarIntersection, but not
			// intermediate roles such as ScrollBarButton or ScrollBarArrowHorizontal.
			sharedObj = new SharedObjectDefinition( "ScrollBar", typeof( UltraWinScrollBar.ScrollBarLook ), 
				new string[] { 
					"ScrollBarIntersection", "ScrollBarArrowDown", "ScrollBarArrowUp", "ScrollBarArrowLeft", "ScrollBarArrowRight", 
					"ScrollBarMaxButtonHorizontal", "ScrollBarMinButtonHorizontal", "ScrollBarMaxButtonVertical", "ScrollBarMinButtonVertical", 
					"ScrollBarHorizontal", "ScrollBarVertical", "ScrollBarTrackHorizontal", "ScrollBarTrackVertical", 
					"ScrollBarThumbHorizontal", "ScrollBarThumbVertical", "ScrollBarTrackSectionTop", "ScrollBarTrackSectionBottom", 
					"ScrollBarTrackSectionLeft", "ScrollBarTrackSectionRight" } );
			// One constraint instance with a lower bound of 0 is placed in all seven integer size
			// records below. Changing it later would change all seven properties.
			ValueConstraint minInclusive = new ValueConstraint();
			minInclusive.MinInclusive = 0;
			// The integer sizes default to 0, which equals the shared lower bound. The enum and
			// DefaultableBoolean entries default to their Default members and have no constraint.
			propInfos = new object[][]
            {
				new object[] { "ScrollBarArrowStyle", typeof( UltraWinScrollBar.ScrollBarArrowStyle ), null, "LD_ScrollBarLook_P_ScrollBarArrowStyle", null, UltraWinScrollBar.ScrollBarArrowStyle.Default },
				new object[] { "ShowMinMaxButtons", typeof( DefaultableBoolean ), null, "LD_ScrollBarLook_P_ShowMinMaxButtons", null, DefaultableBoolean.Default }, 
				new object[] { "MinimumThumbWidth", typeof( int ), null, "LD_ScrollBarLook_P_MinimumThumbWidth", minInclusive, 0 }, 
				new object[] { "MinimumThumbHeight", typeof( int ), null, "LD_ScrollBarLook_P_MinimumThumbHeight", minInclusive, 0 }, 
				new object[] { "ViewStyle", typeof( UltraWinScrollBar.ScrollBarViewStyle ), null, "LD_ScrollBarLook_P_ViewStyle", null, UltraWinScrollBar.ScrollBarViewStyle.Default }, 
				new object[] { "HorizontalScrollBarArrowWidth", typeof( int ), null, "LD_ScrollBarLook_P_HorizontalScrollBarArrowWidth", minInclusive, 0 }, 
				new object[] { "HorizontalScrollBarHeight", typeof( int ), null, "LD_ScrollBarLook_P_HorizontalScrollBarHeight", minInclusive, 0 }, 
				new object[] { "VerticalScrollBarArrowHeight", typeof( int ), null, "LD_ScrollBarLook_P_VerticalScrollBarArrowHeight", minInclusive, 0 }, 
				new object[] { "VerticalScrollBarWidth", typeof( int ), null, "LD_ScrollBarLook_P_VerticalScrollBarWidth", minInclusive, 0 }, 
			};
			sharedObj.CustomProperties = CreateCustomProperties( propInfos );
			list.Add( sharedObj );

			// The margins use DefaultableInteger and have no constraint, unlike the plain int
			// sizes of the scrollbar.
			sharedObj = new SharedObjectDefinition( "ToolTip", typeof( ToolTip ) );
			propInfos = new object[][]
            {
				new object[] { "ToolTipBorderStyle", typeof( ToolTipBorderStyle ), null, "LD_ToolTip_P_BorderStyle", null, ToolTipBorderStyle.Default }, 
				new object[] { "LeftMargin", typeof( DefaultableInteger ), null, "LD_ToolTip_P_LeftMargin", null, DefaultableInteger.Default }, 
				new object[] { "RightMargin", typeof( DefaultableInteger ), null, "LD_ToolTip_P_RightMargin", null, DefaultableInteger.Default }, 
				new object[] { "TopMargin", typeof( DefaultableInteger ), null, "LD_ToolTip_P_TopMargin", null, DefaultableInteger.Default }, 
				new object[] { "BottomMargin", typeof( DefaultableInteger ), null, "LD_ToolTip_P_BottomMargin", null, DefaultableInteger.Default }, 
			};
			sharedObj.CustomProperties = CreateCustomProperties( propInfos );

			// These four roles are all the tooltip roles defined in GetRoles.
			sharedObj.RelatedRoles = new string[] { "ToolTip", "ToolTipTitle", "ToolTipBalloon", "ToolTipBalloonTitle" };

			list.Add( sharedObj ); 

			// Four image properties default to null and the indicator color defaults to
			// Color.Empty; no related roles are set.
			sharedObj = new SharedObjectDefinition( "DragDropIndicatorManager", typeof( DragDropIndicatorManager ) );
			propInfos = new object[][]
            {
				new object[] { "DropIndicatorColor", typeof( Color ), null, "LD_DragDropIndictor_P_DropIndicatorColor", null, Color.Empty }, 
				new object[] { "TopArrowImage", typeof( System.Drawing.Image ), null, "LD_DragDropIndictor_P_TopArrowImage", null, null }, 
				new object[] { "BottomArrowImage", typeof( System.Drawing.Image ), null, "LD_DragDropIndictor_P_BottomArrowImage", null, null }, 
				new object[] { "LeftArrowImage", typeof( System.Drawing.Image ), null, "LD_DragDropIndictor_P_LeftArrowImage", null, null }, 
				new object[] { "RightArrowImage", typeof( System.Drawing.Image ), null, "LD_DragDropIndictor_P_RightArrowImage", null, null }, 
			};

			sharedObj.CustomProperties = CreateCustomProperties( propInfos );
			list.Add( sharedObj );
            
			// The role list goes into the constructor and matches, entry for entry, the trackbar
			// group in GetRoles.
			sharedObj = new SharedObjectDefinition( "TrackBarEditor", typeof( TrackBarEditor ), 
				new string[] {
					"TrackBarButton", "TrackBarDecrementButton", "TrackBarDecrementButtonHorizontal", "TrackBarDecrementButtonVertical", 
					"TrackBarIncrementButton", "TrackBarIncrementButtonHorizontal", "TrackBarIncrementButtonVertical", 
					"TrackBarMaxButton", "TrackBarMaxButtonHorizontal", "TrackBarMaxButtonVertical", 
					"TrackBarMinButton", "TrackBarMinButtonHorizontal", "TrackBarMinButtonVertical", 
					"TrackBarThumb", "TrackBarThumbHorizontal", "TrackBarThumbVertical", 
					"TrackBarTrack", "TrackBarTrackHorizontal", "TrackBarTrackVertical", 
					"TrackBarTickmarks", "TrackBarMajorTickmarks", "TrackBarMidpointTickmarks", "TrackBarMinorTickmarks" } );
			// The ButtonSize default is read from a static member of another class when this array
			// is built. The literal integer defaults are boxed as int, which matches their
			// declared type. None of these records carries a constraint, so TrackThickness keeps a
			// default of -1 with no bound.
			propInfos = new object[][]
			{	
				new object[] { "ButtonSize", typeof( System.Drawing.Size ), null, "LD_TrackBar_P_ButtonSize", null, UltraWinEditors.TrackBarButtonSettings.DefaultStandardButtonSize }, 
				new object[] { "MajorTickmarkExtent", typeof( int ), null, "LD_TrackBar_P_MajorTickmarkExtent", null, 5 }, 
				new object[] { "MajorTickmarkLocation", typeof( UltraWinEditors.TickmarkLocation ), null, "LD_TrackBar_P_MajorTickmarkLocation", null, UltraWinEditors.TickmarkLocation.BottomOrRight }, 
				new object[] { "MajorTickmarkThickness", typeof( int ), null, "LD_TrackBar_P_MajorTickmarkThickness", null, 1 }, 
				new object[] { "MidpointTickmarkExtent", typeof( int ), null, "LD_TrackBar_P_MidpointTickmarkExtent", null, 8 }, 
				new object[] { "MidpointTickmarkLocation", typeof( UltraWinEditors.TickmarkLocation ), null, "LD_TrackBar_P_MidpointTickmarkLocation", null, UltraWinEditors.TickmarkLocation.Center }, 
				new object[] { "MidpointTickmarkThickness", typeof( int ), null, "LD_TrackBar_P_MidpointTickmarkThickness", null, 1 }, 
				new object[] { "MinorTickmarkExtent", typeof( int ), null, "LD_TrackBar_P_MinorTickmarkExtent", null, 3 }, 
				new object[] { "MinorTickmarkLocation", typeof( UltraWinEditors.TickmarkLocation ), null, "LD_TrackBar_P_MinorTickmarkLocation", null, UltraWinEditors.TickmarkLocation.BottomOrRight }, 
				new object[] { "MinorTickmarkThickness", typeof( int ), null, "LD_TrackBar_P_MinorTickmarkThickness", null, 1 }, 
				new object[] { "TrackThickness", typeof( int ), null, "LD_TrackBar_P_TrackThickness", null, -1 }, 
				new object[] { "ViewStyle", typeof( UltraWinEditors.TrackBarViewStyle ), null, "LD_TrackBar_P_ViewStyle", null, UltraWinEditors.TrackBarViewStyle.Default }, 
			};
			sharedObj.CustomProperties = CreateCustomProperties( propInfos );
			list.Add( sharedObj );

			// TimeSpanEditor only points at EditorWithText and has no roles of its own.
			sharedObj = new SharedObjectDefinition( "TimeSpanEditor", typeof( TimeSpanEditor ) );
			sharedObj.RelatedSharedObjects = new string[] { "EditorWithText" };
			list.Add( sharedObj );

			#region RadioButtonEditor

			// Lists the three concrete radio editor roles from GetRoles, not
			// RadioButtonEditorBase.
			sharedObj = new SharedObjectDefinition( "RadioButtonEditor", typeof( RadioButtonEditor ) );
			sharedObj.RelatedRoles = new string[] { "RadioButtonEditor", "RadioButtonEditorCustomToggleButton", "RadioButtonEditorWithButton" };
			list.Add( sharedObj );

			#endregion // RadioButtonEditor

			#endregion // EmbeddableEditors

			// As with GetRoles, a fresh array is returned on each call.
			return list.ToArray();
		}


		/// <summary>
		/// <see cref="AssemblyStyleInfo.GetComponents"/>
		/// </summary>
		/// 
		public override ComponentRoleDefinition[] GetComponents()
		{
			// Each component definition is built and added in turn through the reused
			// componentRoleDefinition local. The name passed first is a display key, and the type
			// is the control or component it applies to.
			List<ComponentRoleDefinition> list = new List<ComponentRoleDefinition>();
			ComponentRoleDefinition componentRoleDefinition;

			#region ProgressBar Component Roles

			// EditorType is set only here and on UltraFormManager. The type matches the
			// ProgressBarEditor shared object defined in GetSharedObjects.
			componentRoleDefinition = new ComponentRoleDefinition( "UltraProgressBar", typeof( UltraWinProgressBar.UltraProgressBar ) );
			componentRoleDefinition.EditorType = typeof( UltraWinProgressBar.ProgressBarEditor );

			componentRoleDefinition.RelatedRoles = new string[] { "UltraProgressBar" };
			
			// SupportedProperties is a flags mask; this component does not include ButtonStyle,
			// unlike UltraScrollBar below.
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.ResolutionOrder;
			list.Add( componentRoleDefinition );

			#endregion // ProgressBar Component Roles

			#region ScrollBar

			// No related roles are set; UsesScrollbars is the only link this component gets to the
			// scrollbar roles.
			componentRoleDefinition = new ComponentRoleDefinition( "UltraScrollBar", typeof( Infragistics.Win.UltraWinScrollBar.UltraScrollBar ) );

			componentRoleDefinition.UsesScrollbars = true;
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.ButtonStyle | SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.ResolutionOrder;
			list.Add( componentRoleDefinition );

			#endregion // ScrollBar

			#region UltraToolTipManager

			componentRoleDefinition = new ComponentRoleDefinition( "UltraToolTipManager", typeof( UltraToolTipManager ) );
			// A single property is built by hand rather than through CreateCustomProperties, so no
			// Constraint is assigned to it.
			AppStyleProperty customProperty = new AppStyleProperty("DisplayStyle", typeof(ToolTipDisplayStyle));
			customProperty.DefaultValue = ToolTipDisplayStyle.Default;
			// The key is passed to SR.GetString and the result is stored as the description, as
			// CreateCustomProperties does with slot 3.
			customProperty.Description = SR.GetString("LD_UltraToolTip_P_DisplayStyle");
			componentRoleDefinition.CustomProperties = new AppStyleProperty[] { customProperty };
			componentRoleDefinition.UsesToolTips = true;
			// Only ResolutionOrder is supported; UsesToolTips is set just above.
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.ResolutionOrder;
			list.Add( componentRoleDefinition );
			
			#endregion // UltraToolTipManager

			#region UltraMessageBoxManager

			componentRoleDefinition = new ComponentRoleDefinition( "UltraMessageBoxManager", typeof( UltraMessageBoxManager ) );
			componentRoleDefinition.RelatedRoles = new string[] { "MessageBox", "MessageBoxButton", "MessageBoxButtonArea", "MessageBoxContentArea", "MessageBoxFooter", "MessageBoxHeader" };
			// The array is sized for exactly the two properties assigned by index below. Adding a
			// third property requires enlarging it first, or the assignment throws
			// IndexOutOfRangeException.
			componentRoleDefinition.CustomProperties = new AppStyleProperty[2];

			// customProperty is reused: each new AppStyleProperty replaces the reference, and the
			// earlier object stays in the array slot it was stored in.
			customProperty = new AppStyleProperty( "Style", typeof( MessageBoxStyle ) );
			customProperty.DefaultValue = MessageBoxStyle.Default;
			customProperty.Description = SR.GetString("LD_UltraMessageBox_P_Style");
			componentRoleDefinition.CustomProperties[0] = customProperty;

			customProperty = new AppStyleProperty( "ButtonAlignment", typeof( Infragistics.Win.HAlign ) );
			customProperty.DefaultValue = Infragistics.Win.HAlign.Default;
			customProperty.Description = SR.GetString("LD_UltraMessageBox_P_ButtonAlignment");
			componentRoleDefinition.CustomProperties[1] = customProperty;

			// This mask adds ButtonStyle, which fits the ButtonStyle-capable MessageBoxButton role
			// among its related roles.
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.ButtonStyle | SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.ResolutionOrder;
			list.Add( componentRoleDefinition );
			
			#endregion // UltraMessageBoxManager

			#region UltraActivityIndicator
			componentRoleDefinition = new ComponentRoleDefinition( "UltraActivityIndicator", typeof( Infragistics.Win.UltraActivityIndicator.UltraActivityIndicator ) );
			componentRoleDefinition.RelatedRoles = new string[] {"ActivityIndicator", "ActivityIndicator_MarqueeFill"};
			// Two slots again, filled at indexes 0 and 1 below.
			componentRoleDefinition.CustomProperties = new AppStyleProperty[2];
			
			customProperty = new AppStyleProperty("ViewStyle", typeof(Infragistics.Win.UltraActivityIndicator.ActivityIndicatorViewStyle));
			customProperty.DefaultValue = Infragistics.Win.UltraActivityIndicator.ActivityIndicatorViewStyle.Default;
			customProperty.Description = SR.GetString("LD_UltraActivityIndicator_P_ViewStyle");
			componentRoleDefinition.CustomProperties[0] = customProperty;

			// The default is assigned as a boxed int 0 to match the declared int type; no
			// constraint is set.
			customProperty = new AppStyleProperty("MarqueeMarkerWidth", typeof(int));
			customProperty.DefaultValue = 0;
			customProperty.Description = SR.GetString("LD_UltraActivityIndicator_P_MarqueeMarkerWidth");
			componentRoleDefinition.CustomProperties[1] = customProperty;

			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.ResolutionOrder;
			list.Add( componentRoleDefinition );

			#endregion // UltraActivityIndicator

			#region CustomColorBox

			// The display name ColorBox differs from the type name; the definition has no related
			// roles or custom properties.
			componentRoleDefinition = new ComponentRoleDefinition( "ColorBox", typeof( CustomColorBox ) );
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.ButtonStyle | SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.ResolutionOrder;
			list.Add( componentRoleDefinition );

			#endregion // CustomColorBox

			#region Inbox Button

			// Standard Windows Forms controls get only ResolutionOrder, and their styleable
			// properties come from InboxControlStyler records. CreateCustomProperties casts each
			// of those records to object[] and reads slots 0 to 5, so each one must follow the
			// same six-slot layout.
			componentRoleDefinition = new ComponentRoleDefinition( "Inbox Button", typeof( System.Windows.Forms.Button ) );
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.ResolutionOrder;

			// The array is typed object[] rather than object[][], so it is passed to
			// CreateCustomProperties without covariance. Each element is still cast to object[]
			// there.
			object[] InboxPropInfos = new object[]
            {
				InboxControlStyler.PropInfo_BackColor, 
				InboxControlStyler.PropInfo_Cursor, 
				InboxControlStyler.PropInfo_Font, 
				InboxControlStyler.PropInfo_ForeColor, 
				InboxControlStyler.PropInfo_Image, 
				InboxControlStyler.PropInfo_ImageAlign, 
				InboxControlStyler.PropInfo_TextAlign, 
				
            };
			// The order of the records decides the order of the resulting custom properties.
			componentRoleDefinition.CustomProperties = CreateCustomProperties( InboxPropInfos );

			list.Add( componentRoleDefinition );

			#endregion // Inbox Button

			#region Inbox CheckBox

			componentRoleDefinition = new ComponentRoleDefinition( "Inbox CheckBox", typeof( System.Windows.Forms.CheckBox ) );
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.ResolutionOrder;

			// InboxPropInfos is reassigned to a new array for each control, so earlier definitions
			// keep the arrays built for them.
			InboxPropInfos = new object[]
            {
				InboxControlStyler.PropInfo_BackColor, 
				InboxControlStyler.PropInfo_Cursor, 
				InboxControlStyler.PropInfo_Font, 
				InboxControlStyler.PropInfo_ForeColor, 
				InboxControlStyler.PropInfo_Image, 
				InboxControlStyler.PropInfo_ImageAlign, 
				InboxControlStyler.PropInfo_TextAlign, 
            };
			componentRoleDefinition.CustomProperties = CreateCustomProperties( InboxPropInfos );

			list.Add( componentRoleDefinition );

			#endregion // Inbox CheckBox

			#region Inbox ComboBox

			componentRoleDefinition = new ComponentRoleDefinition( "Inbox ComboBox", typeof( System.Windows.Forms.ComboBox ) );
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.ResolutionOrder;

			// Some controls use PropInfo_BackColorOpaque instead of PropInfo_BackColor. The choice
			// is made per control in these lists.
			InboxPropInfos = new object[]
            {
				InboxControlStyler.PropInfo_BackColorOpaque, 
				InboxControlStyler.PropInfo_Cursor, 
				InboxControlStyler.PropInfo_Font, 
				InboxControlStyler.PropInfo_ForeColor, 
				InboxControlStyler.PropInfo_MaxDropDownItems, 
            };
			componentRoleDefinition.CustomProperties = CreateCustomProperties( InboxPropInfos );

			list.Add( componentRoleDefinition );

			#endregion // Inbox ComboBox

			#region Inbox Control

			// This entry targets the Control base type, which every other inbox control type here
			// derives from.
			componentRoleDefinition = new ComponentRoleDefinition( "Inbox Control", typeof( System.Windows.Forms.Control ) );
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.ResolutionOrder;

			InboxPropInfos = new object[]
            {
				InboxControlStyler.PropInfo_BackColor, 
				InboxControlStyler.PropInfo_BackgroundImage, 
				InboxControlStyler.PropInfo_Cursor, 
				InboxControlStyler.PropInfo_Font, 
				InboxControlStyler.PropInfo_ForeColor, 
            };
			componentRoleDefinition.CustomProperties = CreateCustomProperties( InboxPropInfos );

			list.Add( componentRoleDefinition );

			#endregion // Inbox Control

			#region Inbox DateTimePicker

			componentRoleDefinition = new ComponentRoleDefinition( "Inbox DateTimePicker", typeof( System.Windows.Forms.DateTimePicker ) );
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.ResolutionOrder;

			// The DateTimePicker list includes calendar, format and drop-down records that appear
			// in no other list here.
			InboxPropInfos = new object[]
            {
				InboxControlStyler.PropInfo_Cursor, 
				InboxControlStyler.PropInfo_Font, 
				InboxControlStyler.PropInfo_CalendarFont, 
				InboxControlStyler.PropInfo_CalendarForeColor, 
				InboxControlStyler.PropInfo_CalendarMonthBackground, 
				InboxControlStyler.PropInfo_CalendarTitleBackColor, 
				InboxControlStyler.PropInfo_CalendarTitleForeColor, 
				InboxControlStyler.PropInfo_CalendarTrailingForeColor, 
				InboxControlStyler.PropInfo_DropDownAlign, 
				InboxControlStyler.PropInfo_ShowCheckBox, 
				InboxControlStyler.PropInfo_ShowUpDown, 
				InboxControlStyler.PropInfo_Format, 
				InboxControlStyler.PropInfo_CustomFormat, 
            };
			componentRoleDefinition.CustomProperties = CreateCustomProperties( InboxPropInfos );

			list.Add( componentRoleDefinition );

			#endregion // Inbox DateTimePicker

			#region Inbox Form

			componentRoleDefinition = new ComponentRoleDefinition( "Inbox Form", typeof( System.Windows.Forms.Form ) );
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.ResolutionOrder;

			// The Form list is the only one that includes PropInfo_Icon.
			InboxPropInfos = new object[]
            {
				InboxControlStyler.PropInfo_BackColorOpaque, 
				InboxControlStyler.PropInfo_BackgroundImage, 
				InboxControlStyler.PropInfo_Cursor, 
				InboxControlStyler.PropInfo_Font, 
				InboxControlStyler.PropInfo_ForeColor, 
				InboxControlStyler.PropInfo_Icon, 
            };
			componentRoleDefinition.CustomProperties = CreateCustomProperties( InboxPropInfos );

			list.Add( componentRoleDefinition );

			#endregion // Inbox Form

			#region Inbox GroupBox

			componentRoleDefinition = new ComponentRoleDefinition( "Inbox GroupBox", typeof( System.Windows.Forms.GroupBox ) );
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.ResolutionOrder;

			InboxPropInfos = new object[]
            {
				InboxControlStyler.PropInfo_BackColor, 
				InboxControlStyler.PropInfo_Cursor, 
				InboxControlStyler.PropInfo_FlatStyle, 
				InboxControlStyler.PropInfo_Font, 
				InboxControlStyler.PropInfo_ForeColor, 
            };
			componentRoleDefinition.CustomProperties = CreateCustomProperties( InboxPropInfos );

			list.Add( componentRoleDefinition );

			#endregion // Inbox GroupBox

			#region Inbox Label

			componentRoleDefinition = new ComponentRoleDefinition( "Inbox Label", typeof( System.Windows.Forms.Label ) );
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.ResolutionOrder;

			InboxPropInfos = new object[]
            {
				InboxControlStyler.PropInfo_BackColor, 
				InboxControlStyler.PropInfo_BorderStyle, 
				InboxControlStyler.PropInfo_Cursor, 
				InboxControlStyler.PropInfo_Font, 
				InboxControlStyler.PropInfo_ForeColor, 
				InboxControlStyler.PropInfo_Image, 
				InboxControlStyler.PropInfo_ImageAlign, 
				InboxControlStyler.PropInfo_TextAlign, 
            };
			componentRoleDefinition.CustomProperties = CreateCustomProperties( InboxPropInfos );

			list.Add( componentRoleDefinition );

			#endregion // Inbox Label

			#region Inbox LinkLabel

			componentRoleDefinition = new ComponentRoleDefinition( "Inbox LinkLabel", typeof( System.Windows.Forms.LinkLabel ) );
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.ResolutionOrder;

			// LinkLabel derives from Label, but its list is written out in full rather than
			// reusing the Label records.
			InboxPropInfos = new object[]
            {
				InboxControlStyler.PropInfo_ActiveLinkColor, 
				InboxControlStyler.PropInfo_BackColor, 
				InboxControlStyler.PropInfo_BorderStyle, 
				InboxControlStyler.PropInfo_Cursor, 
				InboxControlStyler.PropInfo_DisabledLinkColor, 
				InboxControlStyler.PropInfo_FlatStyle, 
				InboxControlStyler.PropInfo_Font, 
				InboxControlStyler.PropInfo_Image, 
				InboxControlStyler.PropInfo_ImageAlign, 
				InboxControlStyler.PropInfo_LinkBehavior, 
				InboxControlStyler.PropInfo_LinkColor, 
				InboxControlStyler.PropInfo_TextAlign, 
				InboxControlStyler.PropInfo_VisitedLinkColor, 
            };
			componentRoleDefinition.CustomProperties = CreateCustomProperties( InboxPropInfos );

			list.Add( componentRoleDefinition );

			#endregion // Inbox LinkLabel

			#region Inbox ListBox

			componentRoleDefinition = new ComponentRoleDefinition( "Inbox ListBox", typeof( System.Windows.Forms.ListBox ) );
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.ResolutionOrder;

			InboxPropInfos = new object[]
            {
				InboxControlStyler.PropInfo_BackColorOpaque, 
				InboxControlStyler.PropInfo_BorderStyle, 
				InboxControlStyler.PropInfo_Cursor, 
				InboxControlStyler.PropInfo_Font, 
				InboxControlStyler.PropInfo_ForeColor, 
            };
			componentRoleDefinition.CustomProperties = CreateCustomProperties( InboxPropInfos );

			list.Add( componentRoleDefinition );

			#endregion // Inbox ListBox

			#region Inbox ListView

			componentRoleDefinition = new ComponentRoleDefinition( "Inbox ListView", typeof( System.Windows.Forms.ListView ) );
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.ResolutionOrder;

			InboxPropInfos = new object[]
            {
				InboxControlStyler.PropInfo_AutoArrange, 
				InboxControlStyler.PropInfo_BackColorOpaque, 
				InboxControlStyler.PropInfo_BorderStyle, 
				InboxControlStyler.PropInfo_CheckBoxes, 
				InboxControlStyler.PropInfo_Cursor, 
				InboxControlStyler.PropInfo_Font, 
				InboxControlStyler.PropInfo_ForeColor, 
				InboxControlStyler.PropInfo_FullRowSelect, 
				InboxControlStyler.PropInfo_HeaderStyle, 
				InboxControlStyler.PropInfo_HideSelection, 
				InboxControlStyler.PropInfo_HoverSelection, 
				InboxControlStyler.PropInfo_LabelEdit, 
				InboxControlStyler.PropInfo_LabelWrap, 
				InboxControlStyler.PropInfo_Scrollable, 
				InboxControlStyler.PropInfo_View,
            };
			componentRoleDefinition.CustomProperties = CreateCustomProperties( InboxPropInfos );

			list.Add( componentRoleDefinition );

			#endregion // Inbox ListView

			#region Inbox MonthCalendar

			componentRoleDefinition = new ComponentRoleDefinition( "Inbox MonthCalendar", typeof( System.Windows.Forms.MonthCalendar ) );
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.ResolutionOrder;

			InboxPropInfos = new object[]
            {
				InboxControlStyler.PropInfo_BackColorOpaque, 
				InboxControlStyler.PropInfo_Cursor, 
				InboxControlStyler.PropInfo_ForeColor, 
				InboxControlStyler.PropInfo_Font, 
				InboxControlStyler.PropInfo_TitleBackColor, 
				InboxControlStyler.PropInfo_TitleForeColor, 
				InboxControlStyler.PropInfo_TrailingForeColor, 
				InboxControlStyler.PropInfo_ShowWeekNumbers, 
				InboxControlStyler.PropInfo_ShowTodayCircle, 
            };
			componentRoleDefinition.CustomProperties = CreateCustomProperties( InboxPropInfos );

			list.Add( componentRoleDefinition );

			#endregion // Inbox MonthCalendar

			#region Inbox Panel

			componentRoleDefinition = new ComponentRoleDefinition( "Inbox Panel", typeof( System.Windows.Forms.Panel ) );
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.ResolutionOrder;

			InboxPropInfos = new object[]
            {
				InboxControlStyler.PropInfo_BackColor, 
				InboxControlStyler.PropInfo_BorderStyle, 
				InboxControlStyler.PropInfo_Cursor, 
				InboxControlStyler.PropInfo_Font, 
				InboxControlStyler.PropInfo_ForeColor, 
            };
			componentRoleDefinition.CustomProperties = CreateCustomProperties( InboxPropInfos );

			list.Add( componentRoleDefinition );

			#endregion // Inbox Panel

			#region Inbox PictureBox

			componentRoleDefinition = new ComponentRoleDefinition( "Inbox PictureBox", typeof( System.Windows.Forms.PictureBox ) );
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.ResolutionOrder;

			InboxPropInfos = new object[]
            {
				InboxControlStyler.PropInfo_BackColor, 
				InboxControlStyler.PropInfo_BackgroundImage, 
				InboxControlStyler.PropInfo_BorderStyle, 
				InboxControlStyler.PropInfo_Cursor, 
            };
			componentRoleDefinition.CustomProperties = CreateCustomProperties( InboxPropInfos );

			list.Add( componentRoleDefinition );

			#endregion // Inbox PictureBox

			#region Inbox PropertyGrid

			componentRoleDefinition = new ComponentRoleDefinition( "Inbox PropertyGrid", typeof( System.Windows.Forms.PropertyGrid ) );
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.ResolutionOrder;

			InboxPropInfos = new object[]
            {
				InboxControlStyler.PropInfo_BackColorOpaque, 
				InboxControlStyler.PropInfo_Cursor, 
				InboxControlStyler.PropInfo_Font, 
				InboxControlStyler.PropInfo_CommandsVisibleIfAvailable, 
				InboxControlStyler.PropInfo_CommandsBackColor, 
				InboxControlStyler.PropInfo_CommandsForeColor, 
				InboxControlStyler.PropInfo_HelpBackColor, 
				InboxControlStyler.PropInfo_HelpForeColor, 
				InboxControlStyler.PropInfo_HelpVisible, 
				InboxControlStyler.PropInfo_LineColor, 
				InboxControlStyler.PropInfo_ViewBackColor, 
				InboxControlStyler.PropInfo_ViewForeColor, 
				InboxControlStyler.PropInfo_ToolbarVisible, 
            };
			componentRoleDefinition.CustomProperties = CreateCustomProperties( InboxPropInfos );

			list.Add( componentRoleDefinition );

			#endregion // Inbox PropertyGrid

			#region Inbox RadioButton

			componentRoleDefinition = new ComponentRoleDefinition( "Inbox RadioButton", typeof( System.Windows.Forms.RadioButton ) );
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.ResolutionOrder;

			InboxPropInfos = new object[]
            {
				InboxControlStyler.PropInfo_BackColor, 
				InboxControlStyler.PropInfo_Cursor, 
				InboxControlStyler.PropInfo_Font, 
				InboxControlStyler.PropInfo_ForeColor, 
				InboxControlStyler.PropInfo_Image, 
				InboxControlStyler.PropInfo_ImageAlign, 
				InboxControlStyler.PropInfo_TextAlign, 
            };
			componentRoleDefinition.CustomProperties = CreateCustomProperties( InboxPropInfos );

			list.Add( componentRoleDefinition );

			#endregion // Inbox RadioButton

			#region Inbox RichTextBox

			componentRoleDefinition = new ComponentRoleDefinition( "Inbox RichTextBox", typeof( System.Windows.Forms.RichTextBox ) );
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.ResolutionOrder;

			InboxPropInfos = new object[]
            {
				InboxControlStyler.PropInfo_BackColorOpaque, 
				InboxControlStyler.PropInfo_BorderStyle, 
				InboxControlStyler.PropInfo_Font, 
				InboxControlStyler.PropInfo_ForeColor, 
				InboxControlStyler.PropInfo_HideSelection, 
            };
			componentRoleDefinition.CustomProperties = CreateCustomProperties( InboxPropInfos );

			list.Add( componentRoleDefinition );

			#endregion // Inbox RichTextBox

			#region Inbox SplitContainer

			componentRoleDefinition = new ComponentRoleDefinition( "Inbox SplitContainer", typeof( System.Windows.Forms.SplitContainer ) );
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.ResolutionOrder;

			InboxPropInfos = new object[]
            {
				InboxControlStyler.PropInfo_BackColor, 
				InboxControlStyler.PropInfo_BackgroundImage, 
				InboxControlStyler.PropInfo_BorderStyle, 
				InboxControlStyler.PropInfo_Cursor, 
				InboxControlStyler.PropInfo_ForeColor, 
				InboxControlStyler.PropInfo_IsSplitterFixed, 
				InboxControlStyler.PropInfo_SplitterIncrement, 
				InboxControlStyler.PropInfo_SplitterWidth, 
            };
			componentRoleDefinition.CustomProperties = CreateCustomProperties( InboxPropInfos );

			list.Add( componentRoleDefinition );

			#endregion // Inbox SplitContainer

			#region Inbox Splitter

			componentRoleDefinition = new ComponentRoleDefinition( "Inbox Splitter", typeof( System.Windows.Forms.Splitter ) );
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.ResolutionOrder;

			// The Splitter list includes PropInfo_Size and no font or color records besides
			// BackColorOpaque.
			InboxPropInfos = new object[]
            {
				InboxControlStyler.PropInfo_BackColorOpaque, 
				InboxControlStyler.PropInfo_BorderStyle, 
				InboxControlStyler.PropInfo_Size, 
            };
			componentRoleDefinition.CustomProperties = CreateCustomProperties( InboxPropInfos );

			list.Add( componentRoleDefinition );

			#endregion // Inbox Splitter

			#region Inbox TabControl

			componentRoleDefinition = new ComponentRoleDefinition( "Inbox TabControl", typeof( System.Windows.Forms.TabControl ) );
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.ResolutionOrder;

			InboxPropInfos = new object[]
            {
				InboxControlStyler.PropInfo_Cursor, 
				InboxControlStyler.PropInfo_Font, 
				InboxControlStyler.PropInfo_HotTrack, 
            };
			componentRoleDefinition.CustomProperties = CreateCustomProperties( InboxPropInfos );

			list.Add( componentRoleDefinition );

			#endregion // Inbox TabControl

			#region Inbox TextBox

			componentRoleDefinition = new ComponentRoleDefinition( "Inbox TextBox", typeof( System.Windows.Forms.TextBox ) );
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.ResolutionOrder;

			// TextBox uses PropInfo_TextAlignTextBox instead of the PropInfo_TextAlign record used
			// by the label and button lists.
			InboxPropInfos = new object[]
            {
				InboxControlStyler.PropInfo_BackColorOpaque, 
				InboxControlStyler.PropInfo_BorderStyle, 
				InboxControlStyler.PropInfo_Font, 
				InboxControlStyler.PropInfo_ForeColor, 
				InboxControlStyler.PropInfo_HideSelection, 
				InboxControlStyler.PropInfo_TextAlignTextBox, 
            };
			componentRoleDefinition.CustomProperties = CreateCustomProperties( InboxPropInfos );

			list.Add( componentRoleDefinition );

			#endregion // Inbox TextBox

			#region Inbox TrackBar

			componentRoleDefinition = new ComponentRoleDefinition( "Inbox TrackBar", typeof( System.Windows.Forms.TrackBar ) );
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.ResolutionOrder;

			InboxPropInfos = new object[]
            {
				InboxControlStyler.PropInfo_BackColorOpaque, 
				InboxControlStyler.PropInfo_Cursor, 
				InboxControlStyler.PropInfo_TickFrequency, 
				InboxControlStyler.PropInfo_TickStyle, 
            };
			componentRoleDefinition.CustomProperties = CreateCustomProperties( InboxPropInfos );

			list.Add( componentRoleDefinition );

			#endregion // Inbox TrackBar

			#region Inbox TreeView

			componentRoleDefinition = new ComponentRoleDefinition( "Inbox TreeView", typeof( System.Windows.Forms.TreeView ) );
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.ResolutionOrder;

			// The longest inbox list. CreateCustomProperties produces one AppStyleProperty per
			// record, in this order.
			InboxPropInfos = new object[]
            {
				InboxControlStyler.PropInfo_BackColorOpaque, 
				InboxControlStyler.PropInfo_BorderStyle, 
				InboxControlStyler.PropInfo_CheckBoxes, 
				InboxControlStyler.PropInfo_Cursor, 
				InboxControlStyler.PropInfo_Font, 
				InboxControlStyler.PropInfo_ForeColor, 
				InboxControlStyler.PropInfo_FullRowSelect, 
				InboxControlStyler.PropInfo_HideSelection, 
				InboxControlStyler.PropInfo_HotTracking, 
				InboxControlStyler.PropInfo_Indent, 
				InboxControlStyler.PropInfo_ItemHeight, 
				InboxControlStyler.PropInfo_LabelEdit, 
				InboxControlStyler.PropInfo_Scrollable, 
				InboxControlStyler.PropInfo_ShowLines, 
				InboxControlStyler.PropInfo_ShowPlusMinus, 
				InboxControlStyler.PropInfo_ShowRootLines, 
            };
			componentRoleDefinition.CustomProperties = CreateCustomProperties( InboxPropInfos );

			list.Add( componentRoleDefinition );

			#endregion // Inbox TreeView

			#region Inbox UserControl

			componentRoleDefinition = new ComponentRoleDefinition( "Inbox UserControl", typeof( System.Windows.Forms.UserControl ) );
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.ResolutionOrder;

			InboxPropInfos = new object[]
            {
				InboxControlStyler.PropInfo_BackColor, 
				InboxControlStyler.PropInfo_BackgroundImage, 
				InboxControlStyler.PropInfo_Cursor, 
				InboxControlStyler.PropInfo_Font, 
				InboxControlStyler.PropInfo_ForeColor, 
            };
			componentRoleDefinition.CustomProperties = CreateCustomProperties( InboxPropInfos );

			list.Add( componentRoleDefinition );

			#endregion // Inbox UserControl

			#region UltraFormManager

			// Role names, custom properties and role definitions for the form manager all come
			// from one helper class, and GetRoles appends that class's definitions.
			componentRoleDefinition = new ComponentRoleDefinition( "UltraFormManager", typeof( Infragistics.Win.UltraWinForm.UltraFormManager ) );
			// The only component that gets ComponentRoleDefinition.AllEditors rather than a
			// specific editor type.
			componentRoleDefinition.EditorType = ComponentRoleDefinition.AllEditors;
			componentRoleDefinition.RelatedRoles = Infragistics.Win.UltraWinForm.UltraFormStyleUtils.GetRoleNames();
			componentRoleDefinition.UsesScrollbars = true;
			componentRoleDefinition.UsesToolTips = true;
			// The property array comes from the helper as returned; it is not built from six-slot
			// records here.
			componentRoleDefinition.CustomProperties = Infragistics.Win.UltraWinForm.UltraFormStyleUtils.GetCustomProperties();
			// The only component whose mask includes the check box and radio button glyph flags.
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.ResolutionOrder | SupportedComponentProperties.CheckBoxGlyphInfo | SupportedComponentProperties.RadioButtonGlyphInfo;
			list.Add( componentRoleDefinition );

			#endregion // UltraFormManager

			#region UltraColorPalette

			// The color palette roles defined in GetRoles are not linked here; only the support
			// mask is set.
			componentRoleDefinition = new ComponentRoleDefinition( "UltraColorPalette", typeof( Infragistics.Win.UltraColorPalette.UltraColorPalette ) );
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.ResolutionOrder;
			list.Add( componentRoleDefinition );

			#endregion // UltraColorPalette

			#region PeekControl

			// PeekControl gets ButtonStyle support but no related roles, even though PeekControl
			// and PeekCaption roles exist in GetRoles.
			componentRoleDefinition = new ComponentRoleDefinition("PeekControl", typeof(Infragistics.Win.Peek.PeekControl));
			componentRoleDefinition.SupportedProperties = SupportedComponentProperties.ButtonStyle | SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.UseFlatMode | SupportedComponentProperties.ResolutionOrder;
			list.Add(componentRoleDefinition);

			#endregion // PeekControl

			// The returned array holds the definitions in the order they were added above.
			return list.ToArray();
		}


		#region CreateCustomProperties

		// Each entry of propInfos is a property record array: name, type, converter,
		// description resource key, constraint and default value.
		private static AppStyleProperty[] CreateCustomProperties( object[] propInfos )
		{
			// The output array has the same length and order as the input, so an empty input gives
			// an empty array.
			AppStyleProperty[] appStyleProps = new AppStyleProperty[ propInfos.Length ];
			// The loop keeps no state across iterations; each record produces exactly one
			// property.
			for ( int i = 0; i < propInfos.Length; ++i )
			{
				// Each entry must itself be an object[]. Any other element type throws
				// InvalidCastException, and a record with fewer than six slots throws
				// IndexOutOfRangeException on a later read.
				object[] propInfo = (object[])propInfos[ i ];
				// Slot casts on null are allowed in C#, so a null converter is passed through as
				// null.
				appStyleProps[ i ] = new AppStyleProperty( (string)propInfo[ PropName ], (Type)propInfo[ PropType ], (AppStylePropertyConverter)propInfo[ Converter ] );

				// When slot 3 is null, Description is left as the constructor set it. Otherwise
				// the key is passed to SR.GetString.
				string localizeStr = (string)propInfo[ Desc ];
				if ( localizeStr != null )
					appStyleProps[ i ].Description = SR.GetString( localizeStr );

				// The indexer argument here is the slot constant, while the left side is the
				// property of the same name. A null slot assigns a null constraint.
				appStyleProps[ i ].Constraint = (ValueConstraint)propInfo[Constraint];
				// The default is copied as stored, boxed or null, without conversion to the
				// declared type. In the SegmentWidth record, for example, it is the boxed int -1.
				appStyleProps[i].DefaultValue = propInfo[DefaultValue];
			}

			// Returns a fully populated array in which every element is non-null.
			return appStyleProps;
		}
		#endregion CreateCustomProperties
	}
}
