#region Using directives
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;
#endregion // Using directives

namespace Infragistics.Win.UltraMessageBox
{
	#region MessageBoxUIElement Class

	public class MessageBoxUIElement : ControlUIElementBase
	{
		#region Memebers
		
		private Infragistics.Win.AppStyling.UIRoleCache roleCache;
		
		#endregion //Memebers	
  
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="MessageBoxUIElement"/>
		/// </summary>
		/// <param name="control">The control associated with this element</param>
		/// <param name="ultraControl">The <see cref="IUltraControl"/> whose styles are to be used.</param>
		public MessageBoxUIElement( Control control , IUltraControl ultraControl ) : base( control,ultraControl )
		{
		}

		#endregion //Constructor
        
		#region InitAppearance
		/// <summary>
		/// Called to initialize the appearance of an element.
		/// </summary>
		/// <param name="appearance">The AppDataearance to be initialized</param>
		/// <param name="requestedProps">flags indicatng the properties to resolve.</param>
		/// <remarks>
		/// <p class="body">After resolving the properties specified in the requestedProps parameter/ the actual and resolved flags for each property should be checked. If the associated actual property has not been antialised, the resolved value does not need to be preserved. Otherwise it shoudl be copie dover to the appearance and the associated flags cleared from requestedProps.</p>
		/// </remarks>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Style MessageBox's Elements, not the Control
			// 
			this.MessageBoxInfo.ResolveAppearance( ref appearance, ref requestedProps, true );
			
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance

		#region PositionChildElements

		protected override void PositionChildElements()
        {
			UltraMessageBoxInfo mbi = this.MessageBoxInfo;

			bool showFooter = mbi.HasFooter;
			bool showHeader = mbi.HasHeader;

			// Areas are stacked from the top of the client rectangle in this order: header,
			// content, buttons, footer. Each takes the full width and its cached minimum height.
			this.rectValue = this.Control.ClientRectangle;

			// retrieve our top/left corner and size
			Rectangle workRect = rectValue;
			int width = workRect.Width;
			
			int footerHeight = showFooter ? mbi.Metrics.FooterAreaInfo.minSizeOfArea.Height : 0;
			int headerHeight = showHeader ? mbi.Metrics.HeaderAreaInfo.minSizeOfArea.Height : 0;
			int contentHeight = mbi.Metrics.ContentAreaInfo.minSizeOfArea.Height;
			int buttonHeight = mbi.Metrics.ButtonAreaInfo.minSizeOfArea.Height;

			UIElement contentArea = null;
			UIElement buttonArea = null;
			UIElement footerArea = null;
			UIElement headerArea = null;
			UIElementsCollection coll = this.ChildElements;

			// The existing children are kept in a local so they can be reused by type through
			// ExtractExistingElement, and a fresh collection is filled.
			this.childElementsCollection = null;

			contentArea = UIElement.ExtractExistingElement( coll, typeof( ContentAreaUIElement ), true ) as ContentAreaUIElement;

			if ( contentArea == null )
			{
				contentArea = new ContentAreaUIElement( this );
			}

			buttonArea = UIElement.ExtractExistingElement( coll, typeof( ButtonAreaUIElement ), true ) as ButtonAreaUIElement;

			if ( buttonArea == null )
			{
				buttonArea = new ButtonAreaUIElement( this );
			}

			// Header Area
			if ( showHeader && headerHeight > 0 )
			{
				headerArea = UIElement.ExtractExistingElement( coll, typeof( HeaderAreaUIElement ), true ) as HeaderAreaUIElement;
				
				if ( null == headerArea )
				{
					headerArea = new HeaderAreaUIElement( this );
				}

				headerArea.Rect = this.CreateAreaRectangle( ref workRect, width, headerHeight );

				this.ChildElements.Add( headerArea );
			}

			contentArea.Rect = this.CreateAreaRectangle( ref workRect, width, contentHeight );

			this.ChildElements.Add( contentArea );

			// Button Area
			//
			buttonArea.Rect = this.CreateAreaRectangle( ref workRect, width, buttonHeight );

			this.ChildElements.Add( buttonArea );

			// Footer Area
			if ( showFooter && footerHeight > 0 )
			{
				footerArea = UIElement.ExtractExistingElement( coll, typeof( FooterAreaUIElement ), true ) as FooterAreaUIElement;

				if ( null == footerArea )
				{
					footerArea = new FooterAreaUIElement( this );
				}

				footerArea.Rect = this.CreateAreaRectangle( ref workRect, width, footerHeight );

				this.ChildElements.Add( footerArea );
			}
		}
		
		#endregion //PositionChildElements
        
		#region UIRole
		public override AppStyling.UIRole UIRole
		{
			get
			{
				if (this.roleCache.IsEmpty)
					this.roleCache = new AppStyling.UIRoleCache(this, "MessageBox");
				return this.roleCache.Role;
			}
		}
		#endregion UIRole
		
		internal System.Collections.Generic.List<UIElement> AccessibleElements
		{
			get
			{
				UIElementsCollection children = this.ChildElements;
				int count = children.Count;
				
				System.Collections.Generic.List<UIElement> result = new System.Collections.Generic.List<UIElement>();

				for (int i = 0; i < count; i++)
				{
					if (children[i] is MessageBoxAreaWithTextUIElementBase)
					{
						result.Add( children[i] );
					}

					// The buttonareaelement is the parent of the buttons.
					//
					else if (children[i] is ButtonAreaUIElement)
					{
						// Buttons are nested one level down under the button area, so they are
						// collected from its children in display order.
						foreach (UIElement child in children[i].ChildElements)
						{
							if (child is MessageBoxButtonUIElement)
								result.Add(child);
						}
					}
				}

				return result;
			}
		}

		#region MessageBoxInfo

		/// <summary>
		/// The associated MessageBoxInfo
		/// </summary>
		protected UltraMessageBoxInfo MessageBoxInfo
		{
			get
			{
				MessageBoxControl control = this.Control as MessageBoxControl;

				if (control != null)
					return control.MessageBoxInfo;

				return null;
			}
		}

		#endregion // MessageBoxInfo

		#region CreateAreaRectangle

        private Rectangle CreateAreaRectangle( ref Rectangle workRect, int width, int height )
		{
			Rectangle rect = new Rectangle( workRect.Location, new Size( width, height ) );
			// The work rectangle is shrunk from the top, so the next area starts directly below
			// this one. Heights are not clamped, so an overflow runs past the client area.
			workRect.Height -= height;
			workRect.Y += height;

			return rect;
		}

		#endregion // CreateAreaRectangle
    }
	
	#endregion //MessageBoxUIElement
}
