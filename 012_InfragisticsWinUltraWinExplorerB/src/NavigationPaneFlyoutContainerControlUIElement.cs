using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// A UIElement derived class whose child elements comprise display of the contents
	/// of a navigation pane flyout.
	/// </summary>
	public class NavigationPaneFlyoutContainerControlUIElement : ControlUIElementBase
	{
		#region Private Variables

		private NavigationPaneFlyoutContainerControl navigationPaneFlyoutContainerControl;

		#endregion // Private Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="NavigationPaneFlyoutContainerControlUIElement"/> instance.
		/// </summary>
		/// <param name="containerControl"></param>
		/// <param name="explorerBar"></param>
		public NavigationPaneFlyoutContainerControlUIElement(NavigationPaneFlyoutContainerControl containerControl, UltraExplorerBar explorerBar)
			: base(containerControl, explorerBar)
		{
			this.navigationPaneFlyoutContainerControl = containerControl;
		}

		#endregion // Constructor

		#region PositionChildElements Override

		/// <summary>
		/// Called by the Infragistics UI framework when child elements should be created and/or their positions updated.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The old child list is held in a local so ExtractExistingElement can reuse its
			// GroupUIElement. Clearing the field means the children end up as only what this
			// method adds below.
			UIElementsCollection childElements = this.ChildElements;
			this.childElementsCollection = null;

			Rectangle rect = this.RectInsideBorders;

			// get the selected group
			//
			UltraExplorerBar explorerBar = this.ExplorerBar;
			UltraExplorerBarGroup group = explorerBar.SelectedGroup;

			NavigationPaneExpansionManager expansionManager = explorerBar.NavigationPaneExpansionManager;
			// The container control is verified only when the expansion manager reports a control
			// container. The group element below is positioned either way.
			bool isControlContainer = expansionManager.IsControlContainer;

			// Ensure the ContainerControl's properties are applied in case the
			// user changed any properties when in Design-Time.
			//
			if (isControlContainer)
				expansionManager.VerifyContainerControl();

			// if we don't have one yet, create the group element
			//
			GroupUIElement groupElement = UIElement.ExtractExistingElement(childElements, typeof(GroupUIElement), true) as GroupUIElement;

			// An existing group element is reinitialized with the currently selected group rather
			// than recreated, so it survives repositioning.
			if (groupElement == null)
				groupElement = new GroupUIElement(this, group);
			else
				groupElement.InitializeElement(group);

			// position the group element
			//
			Rectangle rectContent = rect;
			// A flyout with no height gets no group child at all, so the element then has no
			// children.
			if (rectContent.Height > 0)
			{
				groupElement.Rect = rectContent;

				this.ChildElements.Add(groupElement);
			}
		}

		#endregion // PositionChildElements Override

		#region Properties

		/// <summary>
		/// Gets the <see cref="UltraExplorerBar"/> control with which the element is associated.
		/// </summary>
		public UltraExplorerBar ExplorerBar
		{
			get
			{
				return this.UltraControl as UltraExplorerBar;
			}
		}

		#endregion // Properties

		#region Base Class Overrides

			#region BorderStyle

		/// <summary>
		/// Returns the border style of the UIElement. Derived classes must override this.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get 
			{ 
				UIElementBorderStyle borderStyle = this.ExplorerBar.BorderStyleResolved;

				// A resolved style of None is turned into Solid, so the flyout always draws a
				// border even when the control itself has none.
				return UIElementBorderStyle.None == borderStyle
					? UIElementBorderStyle.Solid
					: borderStyle;
			}
		}
			#endregion //BorderStyle

			#region BorderSides

		/// <summary>
		/// Returns the Border3DSides (unless BorderStyle is None) of the UIElement. 
		/// Derived classes must override this.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get { return System.Windows.Forms.Border3DSide.All; }
		}
			#endregion //BorderSides

			#region InitAppearance

		/// <summary>
		/// Initializes the appearance of the UIElement.
		/// </summary>
		/// <param name="appearance">An <see cref="AppearanceData"/> structure to be initialized.</param>
		/// <param name="requestedProps">Flags indicating the properties that are requested.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraExplorerBar ultraexplorerBar = this.ExplorerBar;

			if (null == ultraexplorerBar)
				return;

			ultraexplorerBar.ResolveAppearance(ref appearance, ref requestedProps);
		}
			#endregion //InitAppearance
			#region Draw methods
		/// <summary>
		/// Called to draw a solid BackColor background
		/// </summary>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>
		/// Called to draw an image background for the element
		/// </summary>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}

			#endregion  // Draw methods

			#region CurrentState

		/// <summary>
		/// Returns the logical combination of all UIState flags that apply to this UIElement.
		/// </summary>
		protected override long CurrentState
		{
			get 
			{ 
				UltraExplorerBar ob = this.ExplorerBar;

				// With no explorer bar, no UIState flags are reported.
				return ob == null ? 0 : (long)ob.CurrentState; 
			}
		}
			#endregion //CurrentState

			#region PerformKeyAction

		/// <summary>
		/// Executes the action associated with the actionCode, and adjusted for the keyboard 
		/// modifier keys.
		/// </summary>
		/// <param name="actionCode">The action to perform.</param>
		/// <param name="shift">If true, specifies that the SHIFT key was pressed.</param>
		/// <param name="control">If true, specifies that the CTRL key was pressed.</param>
		/// <returns>True if the action was performed successfully, otherwise false.</returns>
		protected override bool PerformKeyAction(Enum actionCode, bool shift, bool control)
		{
			UltraExplorerBar explorerBar = this.ExplorerBar;

			// Key actions are handled only while the flyout is showing. Returning false leaves the
			// key to other handlers. The cast to object makes this a plain reference test.
			if ((object)explorerBar == null || !explorerBar.NavigationPaneExpansionManager.IsFlyoutVisible)
				return false;

			// Action codes come from the explorer bar's own KeyActionMappings (see
			// KeyActionMappings below), so they are cast to UltraExplorerBarAction.
			return explorerBar.PerformKeyAction((UltraExplorerBarAction)actionCode, shift, control);
		}
			#endregion //PerformKeyAction

			#region KeyActionMappings

		/// <summary>
		/// Returns an implementation of <see cref="KeyActionMappingsBase"/> if support is needed
		/// for key action mappings.
		/// </summary>
		/// <remarks>
		/// <p>Note to inheritors: The derived UIElement must return a new instance of a class derived from <b>KeyActionMappingsBase</b>, overriding the
		/// <b>KeyMappings</b> property. This is a simple way to determine what key mappings are required.
		/// This property returns null by default (cannot be overridden), which indicates that no mappings are required (for example, a label). 
		/// This method must return a new instance of a class derived from <b>KeyActionMappingsBase 
		/// even if it uses the standard numbers</b>, with the property overridden, because UIElements are shareable while 
		/// Controls are not.
		/// </p>
		/// </remarks>
		protected override KeyActionMappingsBase KeyActionMappings
		{
			get
			{ 
				UltraExplorerBar explorerBar = this.ExplorerBar;

				// The flyout shares the control's key mappings, so keys act the same inside the
				// flyout as in the control.
				return null == explorerBar ? null : explorerBar.KeyActionMappings; 
			}
		}
			#endregion //KeyActionMappings

			#region DefaultToolTipDisplayStyle
		
		/// <summary>
		/// Returns the default value for <see cref="ToolTipDisplayStyle"/>.
		/// </summary>
		protected override ToolTipDisplayStyle DefaultToolTipDisplayStyle
		{
			get
			{
				UltraExplorerBar explorerBar = this.ExplorerBar;

				return null == explorerBar ? ToolTipDisplayStyle.Standard : explorerBar.ToolTipDisplayStyle;
			}
		}
			#endregion //DefaultToolTipDisplayStyle

		public override System.Windows.Forms.RightToLeft RightToLeft
		{
			// Right-to-left follows the hosting control, not the explorer bar.
			get { return this.Control.RightToLeft; }
		}

		#endregion // Base Class Overrides

	}
}
