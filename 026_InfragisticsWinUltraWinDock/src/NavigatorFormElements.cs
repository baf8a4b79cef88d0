#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;

#endregion //Using directives

namespace Infragistics.Win.UltraWinDock
{
	#region NavigatorFormUIElement

	/// <summary>
	/// The main element of the pane navigator's form: it paints the form's background in the
	/// navigator dialog's appearance.
	/// </summary>
	internal class NavigatorFormUIElement : ControlUIElementBase
	{
		public NavigatorFormUIElement( NavigatorForm form, UltraDockManager dockManager ) : base( form, dockManager )
		{
		}

		private UltraDockManager DockManager
		{
			get { return ((NavigatorForm)this.Control).DockManager; }
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.DockManager )
				NavigatorPanel.ResolveAppearance( ref appearance, ref requestedProps, this.DockManager, StyleUtils.Role.NavigatorDialog );

			base.InitAppearance( ref appearance, ref requestedProps );
		}
	}

	#endregion NavigatorFormUIElement

	#region NavigatorLabel

	/// <summary>
	/// The caption over one of the navigator's lists (the panes or the documents).
	/// </summary>
	internal class NavigatorLabel : Label
	{
		private UltraDockManager dockManager;

		public NavigatorLabel( UltraDockManager dockManager, string caption )
		{
			this.dockManager = dockManager;
			this.Text = caption;
			this.BackColor = Color.Transparent;
			this.TextAlign = ContentAlignment.MiddleLeft;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.ForeColor;
			this.ResolveAppearance( ref appearance, ref flags );
			if ( appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
				this.ForeColor = appearance.ForeColor;
		}

		// The caption takes the appearance of the navigator's list header role.
		internal void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.dockManager )
				NavigatorPanel.ResolveAppearance( ref appearance, ref requestedProps, this.dockManager, StyleUtils.Role.NavigatorListHeader );
		}
	}

	#endregion NavigatorLabel

	#region NavigatorDescriptionBox

	/// <summary>
	/// The box under the navigator's lists that shows the description of the selected item.
	/// </summary>
	internal class NavigatorDescriptionBox : NavigatorPanel
	{
		public NavigatorDescriptionBox( NavigatorForm navigatorForm ) : base( navigatorForm, StyleUtils.Role.NavigatorItemDescArea )
		{
		}
	}

	#endregion NavigatorDescriptionBox

	#region NavigatorDescriptionBoxImageAndTextUIElement

	/// <summary>
	/// One text of the selected item's description (header, body or second body), with an optional image.
	/// </summary>
	internal class NavigatorDescriptionBoxImageAndTextUIElement : ImageAndTextUIElementEx
	{
		private NavigatorDescriptionType descriptionType;

		public NavigatorDescriptionBoxImageAndTextUIElement( UIElement parent, NavigatorDescriptionType descriptionType, Image image, string text )
			: base( parent )
		{
			this.descriptionType = descriptionType;
			this.Image = image;
			this.Text = text;
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			NavigatorPanel panel = this.Control as NavigatorPanel;
			if ( null != panel )
				panel.NavigatorForm.ResolveItemDescriptionAppearance( ref appearance, ref requestedProps, this.descriptionType );

			base.InitAppearance( ref appearance, ref requestedProps );
		}
	}

	#endregion NavigatorDescriptionBoxImageAndTextUIElement
}
