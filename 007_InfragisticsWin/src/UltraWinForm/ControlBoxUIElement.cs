using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// Defines a UIElement class that is used to display the control box image for a floating form.
	/// </summary>
	public class ControlBoxUIElement : ImageUIElement
	{
		/// <summary>
		/// Form whose system menu is shown and which is closed on double-click.
		/// </summary>
		private System.Windows.Forms.Form	form;

		#region Constructor
		/// <summary>
		/// Creates an instance of a <see cref="ControlBoxUIElement"/>
		/// </summary>
		/// <param name="parent">Parent element</param>
		/// <param name="image">Image to render</param>
		/// <param name="form">Form that contains the control box</param>
		public ControlBoxUIElement( UIElement parent, Image image, System.Windows.Forms.Form form ) : base( parent, image )
		{
			this.form = form;
		}
		#endregion //Constructor
    
		#region Properties

		#region FormManager
		/// <summary>
		/// Null when the element is not hosted in an UltraFormDockArea, and then the base mouse
		/// handling is used.
		/// </summary>
		private UltraFormManager FormManager
		{
			get
			{ 
				// The control box may be in the dock area or in the left and right borders,
				// so use the dock area instance of the control.
				UltraFormDockArea area = this.Control as UltraFormDockArea;
				
				if ( null != area )
					return area.FormManager;

				return null;
			}
		}
		#endregion //FormManager

		#region BorderSides
		/// <summary>
		/// Gets/sets sides of the element to be rendered using the border style, if the element has a border. This only applicable when the border is of type <b>Flat</b>. If BorderSides is set to <b>None</b>, all sides will have a border rendered. Default value is <b>None</b>.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				// Always reports no border sides; the value set is stored on the base but never
				// read back here.
				return 0;
			}
			set
			{
				base.BorderSides = value;
			}
		}

		#endregion //BorderSides

		#endregion //Properties

		#region Base Class Overrides

		#region DrawTheme
		/// <summary>
		/// Called when drawing using the windowstheme.
		/// </summary>
		/// <param name="drawParams">Draw parameters for the element</param>
		/// <returns>True if drawn, false if caller should draw the element</returns>
		/// <remarks>
		/// <para class="body">
		/// This method is invoked only when the <b>XPThemes.UseThemes</b> is true and the operating system is winxp or higher. It's also dependant 
		/// up AllowDrawTheme returning true. Since the AppearanceData's <b>DrawBorders</b>
		/// and <b>DrawBackColor</b> properties are retrieved before this method is called, the AppearanceData structure used for drawing will 
		/// indicate if borders or background colors should be drawn for this element.
		/// </para>
		/// </remarks>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// Never drawn by the theme, so the image is always drawn normally.
			return false;
		}
		#endregion //DrawTheme	
    
		#region GetNonClientHitTestCode
		/// <summary>
		/// Determines the hit test code. Derived classes that provide 
		/// framework related functionality should override this method.
		/// </summary>
		/// <param name="point">The point in screen coordinates.</param>
		/// <returns>The hit testcode</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override int GetNonClientHitTestCode(Point point)
		{
			// Reported as client area so the element's own mouse handling shows the menu.
			return (int)NativeWindowMethods.NCHitTestResults.HTCLIENT;
		}
		#endregion //GetNonClientHitTestCode	
    
		#region InitAppearance
		/// <summary>
		/// Initializes appearance settings of this element.
		/// </summary>
		/// <param name="appearanceData">AppearanceData structure to initialize</param>
		/// <param name="requestedProps">Requested properties</param>
		protected override void InitAppearance( ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps ) 
		{
			// Take into account the appearance on the manager if available. 
			UltraFormDockArea dockArea = this.Control as UltraFormDockArea;

			// Only dock areas supply the manager's control box appearance; this assumes the dock
			// area's FormManager is not null.
			if ( null != dockArea )
				dockArea.FormManager.ResolveControlBoxAppearance( ref appearanceData, ref requestedProps );

			base.InitAppearance (ref appearanceData, ref requestedProps);
		}
		#endregion //InitAppearance

		#region OnDoubleClick
		/// <summary>
		/// Called when a double click event is sent to the embedded control.
		/// </summary>
		/// <param name="adjustableArea">Indicates whether the resize region should be used.</param>
		protected internal override void OnDoubleClick( bool adjustableArea )
		{
			// A double-click outside the resize area closes the form, like a standard system-menu
			// icon.
			if ( !adjustableArea )
			{
				this.form.Close();
			}

			base.OnDoubleClick (adjustableArea);
		}
		#endregion //OnDoubleClick	
    
		#region OnMouseDown
		/// <summary>
		/// Provides the derived element an opportunity to handle (or not handle) a mouse down notification.
		/// </summary>
		/// <param name="e">Mouse info for the click initiating the activation.</param>
		/// <param name="adjustableArea">Indicates whether the resize region is used.</param>
		/// <param name="captureMouseForElement">Allows an element to change the UIElement which should receive the mouse capture (if possible)</param>
		protected internal override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			UltraFormManager manager = this.FormManager;

			if (manager != null)
			{
				Rectangle elementRect;

				// A maximized MDI child is drawn inside the MDI parent's frame, so its element
				// rect is mapped to screen through the parent.
				if (this.form.IsMdiChild && this.form.WindowState == FormWindowState.Maximized)
				{
					Form mdiParent = Utilities.GetMdiParent(this.form);
					elementRect = mdiParent.RectangleToScreen(this.Rect);
				}
				else
					elementRect = this.form.RectangleToScreen(this.Rect);

				// The click is always handled by showing the menu here; it is never passed on to
				// the base.
				manager.ShowSystemMenu(this.form, elementRect);
				return true;
			}
			else
				return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}
		#endregion //OnMouseDown

		#endregion //Base Class Overrides

		#region Internal Methods

		#region Initialize
		/// <summary>
		/// Re-initializes the element for reuse instead of building a new one, which is why the
		/// parent is set last.
		/// </summary>
		internal void Initialize( UIElement parent, Image image, System.Windows.Forms.Form form )
		{
			this.InitImageElement( image );
			this.form = form;
			this.SetParent( parent );
		}
		#endregion //Initialize
    
		#endregion //Internal Methods
	}
}
