using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	#region QatContextMenuToolsDialog class

	/// <summary>
	/// Chooses the tools that the quick access toolbar's customize menu offers. The choice is
	/// applied to the quick access toolbar when OK is pressed; its editor restores the old keys
	/// when the dialog is cancelled.
	/// </summary>
	[ToolboxItem(false)]
	internal class QatContextMenuToolsDialog : CustomizeSubDialogBase
	{
		private UltraToolbarsManager toolbarsManager;
		private CheckedListBox lstTools;

		internal QatContextMenuToolsDialog( UltraToolbarsManager toolbarsManager )
			: base( Literal( "QatContextMenuToolsTitle", "Quick Access Toolbar Menu Tools" ), new Size( 300, 320 ) )
		{
			this.toolbarsManager = toolbarsManager;
			this.lstTools = this.AddControl( new CheckedListBox(), new Rectangle( 8, 8, 284, 264 ) );
			this.lstTools.CheckOnClick = true;

			string[] keys = toolbarsManager.Ribbon.QuickAccessToolbar.ContextMenuToolKeys;
			List<string> selected = new List<string>( keys != null ? keys : new string[0] );

			foreach ( ToolBase tool in toolbarsManager.Tools )
				this.lstTools.Items.Add( new ToolWrapper( tool ), selected.Contains( tool.Key ) );
		}

		internal override bool Apply()
		{
			List<string> keys = new List<string>();

			foreach ( ToolWrapper wrapper in this.lstTools.CheckedItems )
				keys.Add( wrapper.Tool.Key );

			QuickAccessToolbar qat = this.toolbarsManager.Ribbon.QuickAccessToolbar;
			qat.ContextMenuToolKeys = keys.ToArray();
			qat.LoadContextMenuTools();
			return true;
		}
	}

	#endregion //QatContextMenuToolsDialog class

	#region ResolveDockWithinContainerDialog class

	/// <summary>
	/// Asks, at design time, which container of the designed form the toolbars are docked in when
	/// the form already has a manager.
	/// </summary>
	[ToolboxItem(false)]
	internal class ResolveDockWithinContainerDialog : CustomizeSubDialogBase
	{
		private ListBox lstContainers;
		private Control selectedDockWithinContainer;

		internal ResolveDockWithinContainerDialog( UltraToolbarsManager toolbarsManager )
			: base( Literal( "ResolveDockWithinContainerTitle", "Select the Container for the Toolbars" ), new Size( 300, 240 ) )
		{
			this.lstContainers = this.AddControl( new ListBox(), new Rectangle( 8, 8, 284, 184 ) );
			this.lstContainers.DisplayMember = "Name";

			IDesignerHost host = toolbarsManager.DesignerHost;

			if ( null != host )
			{
				foreach ( IComponent component in host.Container.Components )
				{
					Control control = component as Control;

					// A container that already has a manager cannot take another one.
					if ( control is ContainerControl && null == UltraToolbarsManager.FromContainer( control ) )
						this.lstContainers.Items.Add( control );
				}
			}
		}

		// The container chosen, or null when the dialog was cancelled.
		internal Control SelectedDockWithinContainer
		{
			get { return this.selectedDockWithinContainer; }
		}

		internal override bool Apply()
		{
			this.selectedDockWithinContainer = this.lstContainers.SelectedItem as Control;
			return null != this.selectedDockWithinContainer;
		}
	}

	#endregion //ResolveDockWithinContainerDialog class

	#region ImportToolbarControlsDialog class

	/// <summary>
	/// Imports the ToolBar controls of the form: each chosen ToolBar becomes a toolbar with a
	/// button tool (a state button tool for a toggle button) for each of its buttons.
	/// </summary>
	[ToolboxItem(false)]
	internal class ImportToolbarControlsDialog : CustomizeSubDialogBase
	{
		private UltraToolbarsManager toolbarsManager;
		private CheckedListBox lstToolbars;

		internal ImportToolbarControlsDialog( UltraToolbarsManager toolbarsManager )
			: base( Literal( "ImportToolbarControlsTitle", "Import Toolbars" ), new Size( 300, 240 ) )
		{
			this.toolbarsManager = toolbarsManager;
			this.lstToolbars = this.AddControl( new CheckedListBox(), new Rectangle( 8, 8, 284, 184 ) );
			this.lstToolbars.CheckOnClick = true;
			this.lstToolbars.DisplayMember = "Name";

			ToolBar[] toolbars = toolbarsManager.FormToolbarControls;

			if ( null != toolbars )
			{
				foreach ( ToolBar toolbar in toolbars )
					this.lstToolbars.Items.Add( toolbar, true );
			}
		}

		internal override bool Apply()
		{
			foreach ( ToolBar source in this.lstToolbars.CheckedItems )
			{
				string name = source.Name.Length > 0 ? source.Name : Literal( "ImportedToolbarName", "Toolbar" );
				UltraToolbar toolbar = this.toolbarsManager.Toolbars.AddToolbar( this.toolbarsManager.Toolbars.Exists( name ) ? Ribbon.GetUniqueKey( this.toolbarsManager.Toolbars, name ) : name );
				toolbar.Text = name;

				bool separatorBefore = false;

				foreach ( ToolBarButton button in source.Buttons )
				{
					if ( button.Style == ToolBarButtonStyle.Separator )
					{
						separatorBefore = true;
						continue;
					}

					string key = Ribbon.GetUniqueKey( this.toolbarsManager.Tools, button.Name.Length > 0 ? button.Name : "Button" );
					ToolBase tool = button.Style == ToolBarButtonStyle.ToggleButton ? (ToolBase)new StateButtonTool( key ) : new ButtonTool( key );

					tool.SharedProps.Caption = button.Text;
					tool.SharedProps.ToolTipText = button.ToolTipText;

					if ( null != source.ImageList && button.ImageIndex >= 0 && button.ImageIndex < source.ImageList.Images.Count )
						tool.SharedProps.AppearancesSmall.Appearance.Image = source.ImageList.Images[button.ImageIndex];

					this.toolbarsManager.Tools.Add( tool );

					ToolBase instance = toolbar.Tools.AddTool( key );
					instance.InstanceProps.IsFirstInGroup = separatorBefore;
					separatorBefore = false;
				}
			}

			return true;
		}
	}

	#endregion //ImportToolbarControlsDialog class

	#region ImageCaptureDialog class

	/// <summary>
	/// Captures an image of the given size from the screen: the frame in the middle of the dialog
	/// is moved over the area to copy and Capture takes what is under it.
	/// </summary>
	[ToolboxItem(false)]
	internal class ImageCaptureDialog : CustomizeSubDialogBase
	{
		private Panel frame;
		private Bitmap image;

		internal ImageCaptureDialog( Size imageSize )
			: base( Literal( "ImageCaptureTitle", "Capture Image" ), new Size( Math.Max( 180, imageSize.Width + 16 ), imageSize.Height + 56 ) )
		{
			this.TopMost = true;
			this.cmdOK.Text = Literal( "ImageCaptureButton", "Capture" );

			// The frame is see-through, so the screen under it shows while the dialog is moved.
			this.TransparencyKey = Color.Magenta;
			this.frame = this.AddControl( new Panel(), new Rectangle( new Point( 8, 8 ), imageSize ) );
			this.frame.BackColor = Color.Magenta;
			this.frame.BorderStyle = BorderStyle.FixedSingle;
		}

		// The captured image, or null before a capture.
		internal Image Image
		{
			get { return this.image; }
		}

		internal override bool Apply()
		{
			Rectangle area = this.frame.RectangleToScreen( this.frame.ClientRectangle );

			// The dialog is hidden while copying, so only what is under it is captured.
			this.Opacity = 0;
			this.image = new Bitmap( area.Width, area.Height );

			using ( Graphics g = Graphics.FromImage( this.image ) )
				g.CopyFromScreen( area.Location, Point.Empty, area.Size );

			return true;
		}
	}

	#endregion //ImageCaptureDialog class
}
