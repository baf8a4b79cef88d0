using System;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.Misc;

namespace Infragistics.Win.Printing
{
	// UIElement which displays the preview page and its 
	// associated shadows and page number. 
	//
	public class PreviewPageFrameUIElement : UIElement
	{
		// Associated page info.
		//
		UltraPreviewPageInfo	page;

		// UIElements within this element.
		//
		PreviewPageUIElement pageElement;
		PreviewPageShadowUIElement shadowRightElement;
		PreviewPageShadowUIElement shadowBottomElement;
		PreviewPageNumberUIElement pageNumberElement;

		// Rectangles of the sub elements relative to this element.
		//
		Rectangle pageRect;
		Rectangle shadowRightRect;
		Rectangle shadowBottomRect;
		Rectangle pageNumberRect;

		/// <summary>
		/// Create PreviewPageFrameUIElement.
		/// </summary>
		/// <param name="parent">A PreviewPageAreaUIElement that constitutes the parent of this object.</param>
		/// <param name="page">An UltraPreviewPageInfo associated with this object.</param>
		public PreviewPageFrameUIElement( PreviewPageAreaUIElement parent, UltraPreviewPageInfo page )
			: base( parent )
		{
			this.Initialize( page );
		}

		public UltraPreviewPageInfo Page
		{
			get { return this.page; }
		}

		private UltraPrintPreviewControlBase PreviewControl
		{
			get { return this.Control as UltraPrintPreviewControlBase; }
		}

		private PreviewPageUIElement PageElement
		{
			get 
			{ 
                // Reuse this UIElement.
                // 
				if ( this.pageElement == null )
					this.pageElement = new PreviewPageUIElement( this, page );
				else
					this.pageElement.Initialize( this.page );

				return this.pageElement; 
			}
		}

		private PreviewPageNumberUIElement PageNumberElement
		{
			get 
			{ 
				if ( pageNumberElement == null )
					pageNumberElement = new PreviewPageNumberUIElement( this, 0 );

				return pageNumberElement; 
			}
		}

		private PreviewPageShadowUIElement ShadowRightElement
		{
			get 
			{ 
				if ( shadowRightElement == null )
					shadowRightElement = new PreviewPageShadowUIElement( this );

				return shadowRightElement; 
			}
		}

		private PreviewPageShadowUIElement ShadowBottomElement
		{
			get 
			{ 
				if ( shadowBottomElement == null )
					shadowBottomElement = new PreviewPageShadowUIElement( this );

				return shadowBottomElement; 
			}
		}


		internal Rectangle PageRect
		{
			get { return this.pageRect; }
			set { this.pageRect = value; }
		}

		internal Rectangle ShadowRightRect
		{
			get { return this.shadowRightRect; }
			set { this.shadowRightRect = value; }
		}

		internal Rectangle ShadowBottomRect
		{
			get { return this.shadowBottomRect; }
			set { this.shadowBottomRect = value; }
		}

		internal Rectangle PageNumberRect
		{
			get { return this.pageNumberRect; }
			set { this.pageNumberRect = value; }
		}

        #region Initialize

		internal void Initialize( UltraPreviewPageInfo page )
		{
			this.page = page;
			// PrimaryContext lets a reused frame element be matched to its page by
			// ExtractExistingElement.
			this.PrimaryContext = page;
		}

        #endregion // Initialize
        
        #region InitAppearance

		/// <summary>
		/// This method resolves appearances for the PreviewPageFrameUIElement. 
		/// </summary>
		/// <param name="appearance">The Appearance object to be resolved.</param>
		/// <param name="requestedProps">Flags that determine which properties should be resolved to.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.BackColor ) )
			{
                // Transparent, so the page area background shows in the shadow and number margins
                // around the page.
                appearance.BackColor = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Called after a prior call to <b>InvalidateItemAllRegions</b> to give the 
		/// item a chance to reposition any child element it uses to present the item
		/// as a recursive process.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Children are rebuilt each pass; the cached child elements are reused, so no new
			// objects are allocated.
			this.ChildElements.Clear( );
			if ( this.page == null )
				return;

			if ( !this.shadowRightRect.IsEmpty )
			{
				this.ShadowRightElement.Rect = this.shadowRightRect;
				this.ChildElements.Add( this.ShadowRightElement );
			}

			if ( !this.shadowBottomRect.IsEmpty )
			{
				this.ShadowBottomElement.Rect = this.shadowBottomRect;
				this.ChildElements.Add( this.ShadowBottomElement );
			}

			if ( !this.pageNumberRect.IsEmpty )
			{
				this.PageNumberElement.Rect = this.pageNumberRect;
				this.PageNumberElement.Initialize( page.PageNumber );
				this.ChildElements.Add( this.PageNumberElement );
			}

			// The page is added last, so it is drawn above the shadows and the number.
			this.PageElement.Rect = this.pageRect;
			this.ChildElements.Add( this.PageElement );
		}

		#endregion // PositionChildElements
	}
}
