using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// The container a <see cref="ControlContainerEditor"/> places its editing control in while
	/// a cell or an owner is being edited. It keeps the editing control filling it and gives the
	/// editor the focus of its child.
	/// </summary>
	[ToolboxItem(false)]
	internal class ControlContainerEditorHost : ContainerControl
	{
		#region Private Members

		private readonly ControlContainerEditor editor;

		#endregion Private Members

		#region Constructor

		internal ControlContainerEditorHost( ControlContainerEditor editor )
		{
			this.editor = editor;
			this.TabStop = false;
			this.SetStyle( ControlStyles.Selectable, false );
		}

		#endregion Constructor

		#region Properties

		/// <summary>The editor the host belongs to.</summary>
		internal ControlContainerEditor Editor
		{
			get { return this.editor; }
		}

		#endregion Properties

		#region Overrides

		/// <summary>
		/// Keeps the editing control filling the host when the host is resized.
		/// </summary>
		protected override void OnLayout( LayoutEventArgs levent )
		{
			base.OnLayout( levent );

			foreach ( Control child in this.Controls )
			{
				if ( child.Dock == DockStyle.None )
					child.Bounds = this.ClientRectangle;
			}
		}

		/// <summary>
		/// Gives the focus to the editing control when the host gets it.
		/// </summary>
		protected override void OnGotFocus( EventArgs e )
		{
			base.OnGotFocus( e );

			if ( this.Controls.Count > 0 && this.Controls[0].CanFocus )
				this.Controls[0].Focus();
		}

		#endregion Overrides
	}
}
