using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A panel placed on the form that edits one row of a band through the cell proxies it holds. A band takes
	/// it through its RowEditTemplate property; it shows the row it is given and hides again when closed.
	/// </summary>
	[ ToolboxItem(true) ]
	public class UltraGridRowEditTemplate : ContainerControl
	{
		#region Member Variables

		private UltraGridBand band;
		private UltraGridRow row;
		private bool isShown;
		private RowEditTemplateDisplayMode displayMode = RowEditTemplateDisplayMode.Modeless;
		private UltraGridRowEditTemplateRole componentRole;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraGridRowEditTemplate"/>; it stays hidden until a row is shown in it.
		/// </summary>
		public UltraGridRowEditTemplate( )
		{
			this.Visible = false;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Returns the band that uses this template, or null.
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public UltraGridBand Band
		{
			get { return this.band; }
		}

		/// <summary>
		/// Returns or sets the row the template edits.
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public UltraGridRow Row
		{
			get { return this.row; }
			set
			{
				if ( value == this.row )
					return;

				this.row = value;

				// The proxies show the cells of the new row.
				this.Invalidate( true );
			}
		}

		/// <summary>
		/// Returns or sets how the template is shown.
		/// </summary>
		[ LocalizedDescription("LD_UltraGridRowEditTemplate_P_DisplayMode") ]
		[ DefaultValue(RowEditTemplateDisplayMode.Modeless) ]
		public RowEditTemplateDisplayMode DisplayMode
		{
			get { return this.displayMode; }
			set { this.displayMode = value; }
		}

		/// <summary>
		/// Returns whether the template is shown.
		/// </summary>
		[ Browsable(false) ]
		public bool IsShown
		{
			get { return this.isShown; }
		}

		/// <summary>
		/// Returns the application styling role of the template.
		/// </summary>
		internal ComponentRole ComponentRole
		{
			get
			{
				if ( null == this.componentRole )
					this.componentRole = new UltraGridRowEditTemplateRole( this, UltraGridRowEditTemplateRole.ROWEDITTEMPLATE_ROLE_NAME );

				return this.componentRole;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Ties the template to the band that uses it, or frees it with null.
		/// </summary>
		internal void Initialize( UltraGridBand band )
		{
			this.band = band;

			if ( null == band )
				this.Row = null;
		}

		/// <summary>
		/// Shows the template for the row.
		/// </summary>
		internal bool Show( UltraGridRow row )
		{
			if ( null == row || ( null != this.band && row.Band != this.band ) )
				return false;

			this.Row = row;
			this.isShown = true;
			this.Visible = true;
			this.BringToFront( );

			return true;
		}

		/// <summary>
		/// Hides the template; with saveChanges the changes of the row are written first. Returns false when they
		/// could not be written and the close was not forced.
		/// </summary>
		public bool Close( bool saveChanges, bool forceClose )
		{
			if ( !this.isShown )
				return true;

			if ( saveChanges && null != this.row && this.row.DataChanged && !this.row.Update( ) && !forceClose )
				return false;

			if ( !saveChanges && null != this.row && this.row.DataChanged )
				this.row.CancelUpdate( );

			this.isShown = false;
			this.Visible = false;

			return true;
		}

		/// <summary>
		/// Called when the columns of the band change; the proxies are drawn again.
		/// </summary>
		internal void OnBandColumnsChanged( )
		{
			this.Invalidate( true );
		}

		/// <summary>
		/// Called when the application style changes.
		/// </summary>
		internal void OnAppStyleChanged( )
		{
			this.Invalidate( true );
		}

		/// <summary>
		/// Releases the styling role.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && null != this.componentRole )
			{
				this.componentRole.Dispose( );
				this.componentRole = null;
			}

			base.Dispose( disposing );
		}

		#endregion Methods
	}

	/// <summary>
	/// Picks the row edit template of a band from the templates on the same form.
	/// </summary>
	public class RowEditTemplateUITypeEditor : UITypeEditor
	{
		/// <summary>
		/// The templates are offered in a drop-down list.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// Lists the templates of the designer's container and returns the one picked.
		/// </summary>
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			IWindowsFormsEditorService editorService = null != provider
				? provider.GetService( typeof( IWindowsFormsEditorService ) ) as IWindowsFormsEditorService : null;

			if ( null == editorService || null == context || null == context.Container )
				return value;

			ListBox list = new ListBox( );
			list.Items.Add( SR.GetString( "RowEditTemplateUITypeEditor_None" ) );

			foreach ( IComponent component in context.Container.Components )
			{
				if ( component is UltraGridRowEditTemplate )
					list.Items.Add( component );
			}

			list.DisplayMember = "Name";
			list.SelectedItem = value;
			list.Click += delegate { editorService.CloseDropDown( ); };

			editorService.DropDownControl( list );

			if ( list.SelectedIndex < 0 )
				return value;

			return list.SelectedItem as UltraGridRowEditTemplate;
		}
	}
}
