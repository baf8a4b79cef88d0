using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using SharedNativeMethods = Infragistics.Win.NativeWindowMethods;

namespace Infragistics.Win.UltraWinForm
{
	#region MaximizedMdiChildFormCaptionAreaUIElement Class

	/// <summary>
	/// The UI element for the area occupied by the MDI main menu bar when the active MDI child is maximized.
	/// </summary>
	/// <remarks>
	/// <p>
	/// This UI element may contain the following elements as children:
	/// </p>
	/// <list type="bullet">
	/// <item>The <see cref="Infragistics.Win.UltraWinForm.ControlBoxUIElement"/> displays the icon of the
	/// active MDI child form when it is maximized and has a control box.</item>
	/// <item>A number of system function buttons (minimize, maximize, restore, help, close) for the form,
	/// positioned at the right of the element.</item>
	/// </list>
	/// </remarks>
	public class MaximizedMdiChildFormCaptionAreaUIElement : UIElement
	{
		#region Fields


		private UltraFormDockArea ultraFormDockArea;


		private MouseButtons lastMouseUpOrDownButton;

		#endregion Fields

		#region Constructor


		internal MaximizedMdiChildFormCaptionAreaUIElement( UIElement parent, UltraFormDockArea ultraFormDockArea )
			: base ( parent )
		{
			this.ultraFormDockArea = ultraFormDockArea;
			// The dock area is stored both here and as the PrimaryContext. DockArea and
			// FormManager read the PrimaryContext, which InitializeElement can replace.
			this.PrimaryContext	= ultraFormDockArea;
		}
		#endregion Constructor

		#region Overrides
		// These are overrides from the base class.
		/// <summary>
		/// Overridden. Returns the element's border style.  Can be overridden in a derived UIElement to provide
		/// a custom border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get{ return UIElementBorderStyle.None; }
		}

		/// <summary>
		/// Draws the background color of this element using the resolved BackColor and BackColor2 properties.
		/// </summary>
		/// <param name="drawParams">Parameter containing drawing specifics.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// Nothing is drawn while there is no form manager.
			if ( null == this.FormManager )
				return;

			if ( this.FormManager.StyleResolved == UltraFormStyle.VisualStudio2005 )
			{
				// VisualStudio2005 fills the background with the manager's gradient blend over the
				// whole element rect, bypassing the base drawing.
				drawParams.DrawBackColor( ref drawParams.AppearanceData, this.Rect, this.Rect, this.Enabled, this.FormManager.GradientBlend );
				return;
			}

			base.DrawBackColor( ref drawParams );
		}

		/// <summary>
		/// Virtual method called when Element requires appearance properties.
		/// </summary>
		/// <param name="appearance">Reference to unresolved AppearanceData structure that is to be populated with appearance properties.</param>
		/// <param name="requestedProps">Flags specifying the specific properties requested.</param>
		/// <remarks>
		/// <p class="body">Control that implements this element should override this method in order to
		/// supply the element with the appropriate appearnce attributes.
		/// These attributes are passed as an unresolved AppearanceData reference. Appearance properties
		/// are resolved based on a type of cascading logic. For instance, if the ForeColor property
		/// has not been set for a particular appearance, a default state or value will be resolved
		/// from the user interface role that was supplied.</p>
		/// </remarks>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Resolve the mdi main menu bar in a consistent manner everywhere.
			//
			this.FormManager.ResolveMdiParentMainMenuBarAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Returns the user interface role associated with the element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraFormManager fm = this.FormManager;
				return null != fm
					? UltraFormStyleUtils.GetRole( fm, UltraFormStyleUtils.Role.UltraFormMdiParentMenuBar )
					: null;
			}
		}

		/// <summary>
		/// Positions the child element of this element.
		/// </summary>
		protected override void PositionChildElements ( )
		{
			Rectangle rect = this.RectInsideBorders;
			// The old collection is kept for reuse of the control box element; the caption buttons
			// below are always created new.
			UIElementsCollection oldChildElementsCollection = this.ChildElements;
			this.childElementsCollection = null;

			UltraFormDockArea formDockArea = this.Control as UltraFormDockArea;
			UltraFormManager fm = null != formDockArea ? formDockArea.FormManager : null;
			
			// Make sure the manager isn't null.
			//
			if ( null == fm )
				return;
			
			Image bitmap = fm.MdiChildControlBoxImage;
			// The control box shows only when there is an active MDI child that has a control box
			// and there is an image to draw.
			Form childToUse = fm.Form.ActiveMdiChild;

            //only add these child elements as necessary
			if ( null != childToUse &&
				childToUse.ControlBox &&
				null != bitmap )
			{   
				ControlBoxUIElement ele = UIElement.ExtractExistingElement( 
					oldChildElementsCollection, typeof( ControlBoxUIElement ), true ) as ControlBoxUIElement;
					
				if ( null != ele )
				{
					ele.Initialize( this, bitmap, childToUse );
				}
				else
				{
					ele = new ControlBoxUIElement( this, bitmap, childToUse );
				}

				// The control box is square, using the menu bar height for both sides, placed at
				// the top left.
				ele.Rect = new Rectangle( 
					rect.X, 
					rect.Y,
					formDockArea.MdiChildMenuBarHeight, 
					formDockArea.MdiChildMenuBarHeight );

				this.ChildElements.Add( ele );
			}

			FormCaptionButtons qatButtons = fm.FormStyleSettings.GetCaptionAreaButtons( true, true );
            
			if( qatButtons != FormCaptionButtons.None )
			{
				// Each button is a square as wide as the bar is high, placed from the right in the
				// order close, maximize, restore, minimize, help. For example, a 20 high bar with
				// three buttons uses the rightmost 60 pixels.
				Rectangle captionRect = this.RectInsideBorders;
				SystemActionButtonUIElement button = null;

				if( ( qatButtons & FormCaptionButtons.Close ) != 0 )
				{
					button = new SystemActionButtonUIElement( this, fm, (ushort)SharedNativeMethods.SC_CLOSE );
					button.Rect = new Rectangle( captionRect.Right - captionRect.Height, captionRect.Y, captionRect.Height, captionRect.Height );
					this.ChildElements.Add( button );
					button.VerifyImage( );
					captionRect.Width -= captionRect.Height;
				}

				if( (qatButtons & FormCaptionButtons.Maximize) != 0 )
				{
					button = new SystemActionButtonUIElement( this, fm, (ushort)SharedNativeMethods.SC_MAXIMIZE );
					button.Rect = new Rectangle( captionRect.Right - captionRect.Height, captionRect.Y, captionRect.Height, captionRect.Height );
					this.ChildElements.Add( button );
					button.VerifyImage( );
					captionRect.Width -= captionRect.Height;
				}

				if( ( qatButtons & FormCaptionButtons.Restore) != 0 )
				{
					button = new SystemActionButtonUIElement( this, fm, (ushort)SharedNativeMethods.SC_RESTORE );
					button.Rect = new Rectangle( captionRect.Right - captionRect.Height, captionRect.Y, captionRect.Height, captionRect.Height );
					this.ChildElements.Add( button );
					button.VerifyImage( );
					captionRect.Width -= captionRect.Height;
				}

				if( ( qatButtons & FormCaptionButtons.Minimize) != 0 )
				{
					button = new SystemActionButtonUIElement( this, fm, (ushort)SharedNativeMethods.SC_MINIMIZE );
					button.Rect = new Rectangle( captionRect.Right - captionRect.Height, captionRect.Y, captionRect.Height, captionRect.Height );
					this.ChildElements.Add( button );
					button.VerifyImage( );
					captionRect.Width -= captionRect.Height;
				}

				if( ( qatButtons & FormCaptionButtons.ContextHelp) != 0)
				{
					button = new SystemActionButtonUIElement( this, fm, (ushort)SharedNativeMethods.SC_CONTEXTHELP );
					button.Rect = new Rectangle( captionRect.Right - captionRect.Height, captionRect.Y, captionRect.Height, captionRect.Height );
					this.ChildElements.Add( button );
					button.VerifyImage( );
					captionRect.Width -= captionRect.Height;
				}
			} // end if qatButtons 
		}		
		#endregion Overrides

		#region Properties

		/// <summary>
		/// The dock area associated with the element.
		/// </summary>
		public UltraFormDockArea DockArea
		{
			get
			{
				return PrimaryContext as UltraFormDockArea;
			}
		}

		/// <summary>
		/// The <see cref="UltraFormManager"/> associated with the dock area being displayed.
		/// </summary>
		public UltraFormManager FormManager
		{
			get{ return this.DockArea.FormManager; }
		}

		internal bool ShouldShowControlBox
		{
			get
			{
				UltraFormManager manager = this.FormManager;
				
				// Both checks read the same manager; false whenever no MDI child is active.
				if ( null == this.FormManager || null == manager.ActiveMdiChildForm )
					return false;

				return true;
			}
		}

		internal Size ControlBoxToolSize
		{
			get
			{
				if ( false == this.ShouldShowControlBox )
					return Size.Empty;

				return UltraFormManager.MdiParentMainMenuBarControlBoxToolSize;
			}
		}

		#endregion //Properties		

		#region Methods

		/// <summary>
		/// Rebinds the element to a different dock area without rebuilding it; the constructor's
		/// field value stays unchanged.
		/// </summary>
		internal void InitializeElement( UltraFormDockArea dockArea )
		{
			this.PrimaryContext = dockArea;
		}
		#region SaveMouseButton
		
		/// <summary>
		/// Only the Left and Right bits are kept; middle and extra buttons are dropped. For
		/// example, Left|Middle is stored as Left.
		/// </summary>
		private void SaveMouseButton( MouseButtons mouseButtons )
		{
			this.lastMouseUpOrDownButton = MouseButtons.None;

			// keep the left and right buttons of the new mouse button state
			this.lastMouseUpOrDownButton |= ( ( mouseButtons & MouseButtons.Left ) == MouseButtons.Left ) ? MouseButtons.Left : 0;
			this.lastMouseUpOrDownButton |= ( ( mouseButtons & MouseButtons.Right ) == MouseButtons.Right ) ? MouseButtons.Right : 0;

			return;
		}

		#endregion SaveMouseButton
	
		
		#endregion Methods
	}
	#endregion //MaximizedMdiChildFormCaptionAreaUIElement Class
}
