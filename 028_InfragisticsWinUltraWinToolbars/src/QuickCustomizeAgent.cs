using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	#region QuickCustomizeAgentBase class

	/// <summary>
	/// The menu agent of a <see cref="QuickCustomizeToolBase"/>. Above its menu items the popup shows
	/// the tools that did not fit on the toolbar (the bumped tools), on a toolbar of their own.
	/// </summary>
	internal abstract class QuickCustomizeAgentBase : PopupToolAgentBase
	{
		#region Member Variables

		private QuickCustomizeToolBase quickCustomizeTool;
		private UltraToolbar bumpedToolsToolbar;
		private UltraToolbarsDockArea bumpedToolsDockArea;

		#endregion //Member Variables

		#region Constructor

		protected QuickCustomizeAgentBase( QuickCustomizeToolBase quickCustomizeTool )
			: base( quickCustomizeTool )
		{
			this.quickCustomizeTool = quickCustomizeTool;
		}

		#endregion //Constructor

		#region Properties

		// The toolbar holding the bumped tools while the popup is open, or null.
		protected internal override UltraToolbar BumpedToolsToolbar
		{
			get { return this.bumpedToolsToolbar; }
		}

		// The dock area on the popup that hosts the bumped tools toolbar, or null.
		internal UltraToolbarsDockArea BumpedToolsDockArea
		{
			get { return this.bumpedToolsDockArea; }
		}

		protected internal override bool HideNonRecentlyUsedItems
		{
			get { return false; }
		}

		protected internal override bool OkToDropDown
		{
			get { return base.OkToDropDown || this.quickCustomizeTool.Toolbar.ToolsHaveBeenBumped; }
		}

		internal QuickCustomizeToolBase QuickCustomizeTool
		{
			get { return this.quickCustomizeTool; }
		}

		// The toolbars whose tools the menu offers: the toolbar picker's root toolbars, or the
		// tool's own toolbar.
		internal UltraToolbarBase[] RootToolbars
		{
			get
			{
				UltraToolbarBase[] rootToolbars = this.quickCustomizeTool.Toolbar.GetToolbarPickerRootToolbars();
				return rootToolbars != null ? rootToolbars : new UltraToolbarBase[] { this.quickCustomizeTool.Toolbar };
			}
		}

		#endregion //Properties

		#region Methods

		#region GetPopupControl

		protected internal override PopupControlBase GetPopupControl()
		{
			this.ReleaseBumpedTools();

			QuickCustomizePopupControl control = new QuickCustomizePopupControl( this );
			Size size = this.MenuItems.Count > 0 ? this.CalculateRequiredDropDownSize() : Size.Empty;

			this.bumpedToolsToolbar = this.quickCustomizeTool.Toolbar.GetBumpedToolsToolbar();

			if ( null != this.bumpedToolsToolbar )
			{
				// The bumped tools are laid out like a popup toolbar, on a dock area placed inside
				// the menu border above the menu items.
				Size toolbarSize = this.bumpedToolsToolbar.GetMetrics( new Size( PopupMenuAgent.POPUP_TOOLBAR_DEFAULT_WIDTH, 0 ), Size.Empty ).Size;
				int border = this.ToolbarsManager.Metrics.MenuBorderThickness;

				this.bumpedToolsDockArea = new UltraToolbarsDockArea( this );
				this.bumpedToolsDockArea.Size = toolbarSize;
				this.bumpedToolsDockArea.ToolbarsManager = this.ToolbarsManager;
				this.bumpedToolsDockArea.AddToolbar( this.bumpedToolsToolbar, 0, 0 );
				this.bumpedToolsDockArea.Name = "DockArea";
				this.bumpedToolsDockArea.Location = new Point( border, border );
				this.bumpedToolsToolbar.InternalSetFloatingSize( toolbarSize );

				if ( size.IsEmpty )
					size = new Size( 0, 2 * border );

				size.Width = Math.Max( size.Width, toolbarSize.Width + 2 * border );
				size.Height += toolbarSize.Height;

				control.Controls.Add( this.bumpedToolsDockArea );
			}

			control.Size = size;

			return control;
		}

		#endregion //GetPopupControl

		#region OnPopupClosed

		protected internal override void OnPopupClosed( object sender, EventArgs e )
		{
			this.ReleaseBumpedTools();

			base.OnPopupClosed( sender, e );
		}

		#endregion //OnPopupClosed

		#region ReleaseBumpedTools

		// Takes the bumped tools toolbar off its dock area and disposes of both.
		private void ReleaseBumpedTools()
		{
			if ( null != this.bumpedToolsDockArea )
			{
				if ( null != this.bumpedToolsToolbar )
					this.bumpedToolsDockArea.RemoveToolbar( this.bumpedToolsToolbar );

				this.bumpedToolsDockArea.Dispose();
				this.bumpedToolsDockArea = null;
			}

			if ( null != this.bumpedToolsToolbar )
			{
				this.bumpedToolsToolbar.Dispose();
				this.bumpedToolsToolbar = null;
			}
		}

		#endregion //ReleaseBumpedTools

		#endregion //Methods
	}

	#endregion //QuickCustomizeAgentBase class

	#region QuickCustomizeAgent class

	/// <summary>
	/// The menu agent of the quick customize button at the end of a toolbar.
	/// </summary>
	internal class QuickCustomizeAgent : QuickCustomizeAgentBase
	{
		internal QuickCustomizeAgent( QuickCustomizeTool quickCustomizeTool )
			: base( quickCustomizeTool )
		{
		}

		internal override UIRole UIRole
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				return manager != null ? StyleUtils.GetRole( manager, StyleUtils.Role.PopupMenu ) : null;
			}
		}
	}

	#endregion //QuickCustomizeAgent class

	#region QatQuickCustomizeMenuAgent class

	/// <summary>
	/// The menu agent of the quick access toolbar's customize button.
	/// </summary>
	internal class QatQuickCustomizeMenuAgent : QuickCustomizeAgentBase
	{
		internal QatQuickCustomizeMenuAgent( QatQuickCustomizeTool quickCustomizeTool )
			: base( quickCustomizeTool )
		{
		}

		internal override UIRole UIRole
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				return manager != null ? StyleUtils.GetRole( manager, StyleUtils.Role.QatCustomizeMenu ) : null;
			}
		}
	}

	#endregion //QatQuickCustomizeMenuAgent class

	#region QuickCustomizePopupControl class

	/// <summary>
	/// The popup of a <see cref="QuickCustomizeAgentBase"/>.
	/// </summary>
	[ToolboxItem(false)]
	internal sealed class QuickCustomizePopupControl : PopupControlBase
	{
		private QuickCustomizePopupControlUIElement mainElement;

		internal QuickCustomizePopupControl( QuickCustomizeAgentBase agent )
			: base( agent )
		{
		}

		protected internal override ControlUIElementBase GetControlUIElement()
		{
			if ( null == this.mainElement )
				this.mainElement = new QuickCustomizePopupControlUIElement( this );

			return this.mainElement;
		}

		internal QuickCustomizePopupControlUIElement UIElement
		{
			get { return this.GetControlUIElement() as QuickCustomizePopupControlUIElement; }
		}
	}

	#endregion //QuickCustomizePopupControl class

	#region QuickCustomizePopupControlUIElement class

	/// <summary>
	/// The main element of a <see cref="QuickCustomizePopupControl"/>: the menu items below the
	/// dock area of the bumped tools.
	/// </summary>
	public class QuickCustomizePopupControlUIElement : PopupMenuControlUIElement
	{
		internal QuickCustomizePopupControlUIElement( PopupControlBase popupControl )
			: base( popupControl )
		{
		}

		/// <summary>
		/// Positions the menu items below the bumped tools.
		/// </summary>
		protected override void PositionChildElements()
		{
			base.PositionChildElements();

			QuickCustomizeAgentBase agent = this.MenuAgent as QuickCustomizeAgentBase;
			UltraToolbarsDockArea dockArea = agent != null ? agent.BumpedToolsDockArea : null;

			if ( null == dockArea )
				return;

			int offset = dockArea.Height;

			foreach ( UIElement child in this.ChildElements )
			{
				Rectangle rect = child.Rect;
				rect.Y += offset;
				rect.Height = Math.Max( 0, rect.Height - offset );
				child.Rect = rect;
			}
		}
	}

	#endregion //QuickCustomizePopupControlUIElement class
}
