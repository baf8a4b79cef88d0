using System;
using Infragistics.Win;
using Infragistics.Win.Misc;

namespace Infragistics.Win.Printing
{
	// Subclassed TextUIElement, which is parented by a PreviewPageFrameUIElement
	// and represents the page number of the Page Frame
	//
	public class PreviewPageNumberUIElement : TextUIElement
	{
		private int pageNumber;

		/// <summary>
		/// Create a PreviewPageNumberUIElement.
		/// </summary>
		/// <param name="parent">A UIElement constituting the parent object.</param>
		/// <param name="pageNumber">The page number that this TextUIElement represents .
		/// This is distinct from the actual page number of the UltraPreviewPageInfo
		/// object.</param>
		public PreviewPageNumberUIElement( PreviewPageFrameUIElement parent, int pageNumber )
			: base( parent, string.Empty )
		{
			this.Initialize( pageNumber );
		}

		/// <summary>
		/// Create a PreviewPageNumberUIElement.
		/// </summary>
		/// <param name="parent">A UIElement constituting the parent object.</param>
		/// <param name="pageNumber">The page number that this TextUIElement represents .
		/// This is distinct from the actual page number of the UltraPreviewPageInfo
		/// object.</param>
		public PreviewPageNumberUIElement( PreviewPageAreaUIElement parent, int pageNumber ) 
			: base( parent, string.Empty )
		{
			this.Initialize( pageNumber );
		}

		public int PageNumber
		{
			get { return this.pageNumber; }
		}

		private UltraPrintPreviewControlBase PreviewControl
		{
			get { return this.Control as UltraPrintPreviewControlBase; }
		}

		#region Initialize

		internal void Initialize( int pageNumber )
		{
			// The displayed text and PrimaryContext are kept in step with the stored number when
			// the element is reused.
			this.Text = pageNumber.ToString( );
			this.pageNumber = pageNumber;
			this.PrimaryContext = pageNumber;
		}

		#endregion // Initialize

		#region InitAppearance

		/// <summary>
		/// This method resolves appearances for the PreviewPageNumberUIElement. 
		/// </summary>
		/// <param name="appearance">The Appearance object to be resolved.</param>
		/// <param name="requestedProps">Flags that determine which properties should be resolved to.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
            UltraPrintPreviewControlBase preview = this.Control as UltraPrintPreviewControlBase;

			if ( preview != null )
                preview.ResolvePageNumberAppearance( this.pageNumber, ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance

		#region DrawsBackColor

		/// <summary>
		/// Determines whether the element draws the background color
		/// </summary>
		protected override bool DrawsBackColor
		{
			get { return true; }
		}

		#endregion // DrawsBackColor

		#region BorderStyle

		/// <summary>
		/// Gets or sets the border style of the UIElement
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get 
			{ 
				UltraPrintPreviewControlBase preview = this.PreviewControl;
				return preview != null ? preview.PageNumberBorderStyleResolved : UIElementBorderStyle.Solid;
			}
			// throw exception if attempting to set the border style
			set { throw new NotSupportedException( ); }
		}

		#endregion // BorderStyle

		#region OnMouseUp

		/// <param name="e"></param>
		/// <returns></returns>
		protected internal override bool OnMouseUp( System.Windows.Forms.MouseEventArgs e )
		{
			UltraPrintPreviewControlBase preview = this.PreviewControl;
			if ( preview == null )
				return false;

			// Bypass the default UIElement handling and perform the processing
			// immediately because there is no need to wait for the mouse
			// up of a potential double click
			//
			if ( e.Button == System.Windows.Forms.MouseButtons.Left )			
				preview.Metrics.ProcessPageNumberClick( this );
			
			return base.OnMouseUp( e );
		}

		#endregion // OnMouseUp

		#region UIRole

		/// <summary>
		/// Provide a hook to an AppStyling UIRole
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get 
			{ 
				UltraPrintPreviewControlBase preview = this.PreviewControl;
				return Infragistics.Win.Misc.StyleUtils.GetRole(preview, Infragistics.Win.Misc.StyleUtils.Role.PrintPreviewPageNumber); 
			}
		}


		#endregion // UIRole
	}
}
