using System ;
using System.Linq ;
using System.Text ;
using System.Drawing.Design ;
using System.ComponentModel.Design ;
using System.ComponentModel ;
using System.Windows.Forms ;
using System.Windows.Forms.Design ;
using Infragistics.Shared ;
using Infragistics.Win.UltraWinToolbars ;
using Infragistics.Win ;
using Infragistics.Win.UltraWinToolbars.Design ;
using ImageAndTextButtonExUIElement = Infragistics.Win.UltraWinTabs.ImageAndTextButtonExUIElement;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// This class represents a designer element drawing for 
	/// UltraToolbarsOfficeUICompatibilityButtonUIElement.
	/// </summary>
	public class Office2007UICompatibilityButtonUIElement : ToolbarsDesignerButtonUIElement
	{
		/// <summary>
		/// Initializes a new instance of 
		/// <see cref="Office2007UICompatibilityButtonUIElement"/> class.
		/// </summary>
		/// <param name="parent">Parent of the element</param>
		public Office2007UICompatibilityButtonUIElement(Infragistics.Win.UIElement parent): base(parent)
		{
		}

		/// <summary>
		/// ButtonClick. This method is called to execute button click
		/// functionality.
		/// </summary>
		/// <returns>true if the click is handled</returns>
		protected override bool ButtonClick()
		{
			// get the control from ControlElement
			UltraToolbarsManager toolbarsManager = ControlElement.UltraControl as UltraToolbarsManager;

			// The toggle is skipped when the element is not hosted by a toolbars manager; the
			// click still counts as handled.
			if (toolbarsManager != null)
			{
				try
				{
					// The setter may refuse the change, so the failure is shown to the user
					// instead of escaping into the designer's click handling.
					toolbarsManager.Office2007UICompatibility = !toolbarsManager.Office2007UICompatibility;
				}
				catch ( Exception ex )
				{
					Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( null, ex.Message, Infragistics.Shared.SR.GetString("ErrorMessageCaption") );
				}
			}

			// indicate we processed the event
			return true;
		}
	}

	/// <summary>
	/// The designer button that adds a new toolbar to the manager through the new toolbar dialog.
	/// </summary>
	public class NewToolbarButtonUIElement : ToolbarsDesignerButtonUIElement
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NewToolbarButtonUIElement"/> class.
		/// </summary>
		/// <param name="parent">Parent of the element</param>
		public NewToolbarButtonUIElement(UIElement parent): base(parent)
		{
		}

		/// <summary>
		/// Shows the new toolbar dialog of the manager.
		/// </summary>
		/// <returns>true if the click is handled</returns>
		protected override bool ButtonClick()
		{
			UltraToolbarsManager toolbarsManager = this.ControlElement.UltraControl as UltraToolbarsManager;

			if (toolbarsManager != null)
			{
				using (CustomizeDialogNewToolbar dialog = new CustomizeDialogNewToolbar(toolbarsManager))
					dialog.ShowDialog();
			}

			return true;
		}
	}

	/// <summary>
	/// This class represents a designer element drawing for 
	/// UltraToolbarsMiniToolbarButtonUIElement.
	/// </summary>
	public class DesignMiniToolbarButtonUIElement : ToolbarsDesignerButtonUIElement
	{
		/// <summary>
		/// Initializes a new instance of 
		/// <see cref="DesignMiniToolbarButtonUIElement"/> class.
		/// </summary>
		/// <param name="parent">Parent of the element</param>
		public DesignMiniToolbarButtonUIElement(UIElement parent): base(parent)
		{
		}

		/// <summary>
		/// ButtonClick. This method is called to execute button click
		/// functionality.
		/// </summary>
		/// <returns>true if the click is handled</returns>
		protected override bool ButtonClick()
		{
			// Only a toolbars manager owns a mini toolbar, so the designer is opened only when the
			// hosting control is one.
			UltraToolbarsManager toolbarsManager = this.ControlElement.UltraControl as UltraToolbarsManager;

			if (toolbarsManager != null)
				toolbarsManager.MiniToolbar.ShowDesigner();

			// indicate we processed the event
			return true;
		}
	}

	/// <summary>
	/// A panel for managing adding a new RibbonGroup.
	/// </summary>
	public class NewRibbonGroupButtonUIElement : ImageAndTextButtonExUIElement
	{
		private RibbonTab tab;
		/// <summary>
		/// Remembers which button started the current press, so a click finished by a right or
		/// middle press adds no group.
		/// </summary>
		private System.Windows.Forms.MouseButtons lastMouseDown = System.Windows.Forms.MouseButtons.None;

		/// <summary>
		/// Initializes a new <see cref="NewRibbonGroupButtonUIElement"/>
		/// </summary>
		/// <param name="parent">The parent UIElement</param>
		/// <param name="tab">The RibbonTab</param>
		public NewRibbonGroupButtonUIElement(UIElement parent, RibbonTab tab)
			: base(parent)
		{
			this.Initialize(tab);
		}

		internal void Initialize(RibbonTab tab)
		{
			this.tab = tab;

			// The tab becomes the primary context so the element can be matched to its tab when
			// elements are reused.
			this.PrimaryContext = tab;
		}

		/// <summary>
		/// <para>Called when the button has been clicked.</para>
		/// </summary>
		/// <returns>True if the action is handled.</returns>
		protected override bool ButtonClick()
		{
			// Returning false leaves a click from any button but the left unhandled.
			if (this.lastMouseDown != System.Windows.Forms.MouseButtons.Left)
				return false; // do nothing.


			// The press is consumed here, so a second click without a new mouse down adds nothing.
			this.lastMouseDown = System.Windows.Forms.MouseButtons.None;

			UltraToolbarsManager toolbarsManager = this.ControlElement.UltraControl as UltraToolbarsManager;

			if (toolbarsManager != null && this.tab != null)
			{
				// The key is made unique within this tab's groups, so repeated clicks never
				// collide with an existing group key.
				RibbonGroup group = this.tab.Groups.Add(Ribbon.GetUniqueKey(this.tab.Groups, "ribbonGroup"));

				if (toolbarsManager.Customizing)
				{
					// Clearing the tool being customized before selecting the group moves the
					// customize selection from any tool to the new group.
					toolbarsManager.ToolBeingCustomized = null;

					toolbarsManager.CustomizeDialog.OnRibbonGroupClicked(group);
				}
			}

			return true;
		}

		/// <summary>
		/// Overriden. Initializes the appearance of the ribbon group buttons.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// The designer button look is applied only inside a dock area whose manager is set;
			// base initialization then fills any property still unset.
			if (this.Control is UltraToolbarsDockArea
				&& ( ( UltraToolbarsDockArea ) this.Control ).ToolbarsManager != null)
				UltraToolbarsManager.ResolveDesignerButtonAppearance( ref appearance, ref requestedProps );

			base.InitAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Called when the mouse is down over this element.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="adjustableArea"></param>
		/// <param name="captureMouseForElement"></param>
		/// <returns></returns>
		protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// Stored before the base call so ButtonClick sees the button of this press.
			this.lastMouseDown = e.Button;
			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}

		/// <summary>
		/// Repositions it's child elements. By default does nothing, and
		/// derived classes should override this method to explicitly
		/// position child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Do this before the ButtonDrawParams init
			this.ButtonState |= UIElementButtonState.MouseOver;

			// Forcing the mouse-over state keeps the button drawn in its hot look at all times,
			// and it must be set before the base positions children.
			base.PositionChildElements();
		}
	}

	/// <summary>
	/// <see cref="DockWithinContainerConverter"/> is a TypeConverter drop-down style 
	/// converter that shows the list of items which may be used for the 
	/// DockWithinContainer property.
	/// </summary>
	public class DockWithinContainerConverter : ReferenceConverter
	{
		/// <summary>
		/// Initializes a new <see cref="DockWithinContainerConverter"/>
		/// </summary>
		/// <param name="type"></param>
		public DockWithinContainerConverter(Type type) :
			base(type)
		{ }

		/// <summary>
		/// Determines if the specified value is allowed to be set as "control"
		/// in the proper context.
		/// </summary>
		/// <param name="context">The type descriptor context</param>
		/// <param name="value">The value to validate</param>
		/// <returns>True if allowed</returns>
		protected override bool IsValueAllowed(ITypeDescriptorContext context, object value)
		{
			// The second argument is passed as true; which candidates appear in the drop-down
			// depends entirely on this check.
			bool isValueAllowed = UltraToolbarsManager.CanControlBeDockWithinContainer(value, true);

			return isValueAllowed;
		}
	}

}
