#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

using Infragistics.Shared;
using Infragistics.Win;
#endregion // Using directives

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Control that holds the control of a <see cref="DockableControlPane"/> inside a docking area,
	/// a floating window or an mdi child form. The dock manager creates one per control pane.
	/// </summary>
	[ToolboxItem( false )]
	[Designer("Infragistics.Win.UltraWinDock.Design.DockableWindowDesigner, " + AssemblyRef.Infragistics4_Win_v18_1_Design, typeof(IDesigner))]
	public class DockableWindow : DockControlBase
	{
		#region Member Variables

		private DockableControlPane controlPane;
		private DockableWindowUIElement controlElement;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public DockableWindow()
		{
		}

		#endregion Constructor

		#region Properties

		#region ControlPane

		/// <summary>
		/// Returns the <see cref="DockableControlPane"/> whose control this window holds.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DockableControlPane ControlPane
		{
			get { return this.controlPane; }
			// Set by the pane as it hooks and unhooks this window, and by the manager when it drops the window.
			internal set { this.controlPane = value; }
		}

		#endregion ControlPane

		#region Pane

		/// <summary>
		/// Returns the pane whose control this window holds.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DockablePaneBase Pane
		{
			get { return this.controlPane; }
		}

		#endregion Pane

		#region ControlUIElement

		/// <summary>
		/// Overridden. Retrieves the window's ui element, which shows its control pane's caption and
		/// places the pane's control.
		/// </summary>
		protected override Infragistics.Win.ControlUIElementBase ControlUIElement
		{
			get
			{
				// Not created while the window is unhooked or being disposed.
				UltraDockManager manager = this.Owner as UltraDockManager;
				if ( this.Disposing || manager == null || manager.IsUnhooking )
					return null;

				if ( this.controlElement == null )
					this.controlElement = new DockableWindowUIElement( this, manager );

				return this.controlElement;
			}
		}

		/// <summary>
		/// Returns true if the window has created its ui element.
		/// </summary>
		protected internal override bool HasControlUIElement
		{
			get { return this.controlElement != null && this.ControlUIElement != null; }
		}

		#endregion ControlUIElement

		#endregion Properties
	}
}
