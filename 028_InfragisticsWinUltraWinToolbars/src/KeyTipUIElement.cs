/*
 * Draws one key tip inside a KeyTipForm, taking its border style, colors and enabled state from
 * the owning KeyTip, with a single text child showing KeyTip.Value. SetForm must run before Rect
 * is read, since Rect converts the KeyTip's screen rectangle into the form's client coordinates.
 */
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	#region KeyTipUIElement

	// The KeyTipUIElement class derives from UIElement class and draws the 
	// key tip. The KeyTipForm hosts this UI element and simply uses it to
	// draw itself.
	// 
	internal class KeyTipUIElement : UIElement
	{
		#region Data Members

		/// <summary>
		/// Supplies the value, rectangle, border style and provider state drawn by this element.
		/// </summary>
		private KeyTip keyTip;
		/// <summary>
		/// Null until SetForm; Rect depends on it.
		/// </summary>
		private KeyTipForm form;
		
		#endregion // Data Members

		#region Constructor

		public KeyTipUIElement( KeyTip keyTip ) : base( )
		{
			this.keyTip = keyTip;
		}

		#endregion // Constructor

		#region Base Class Overrides

		#region BorderStyle

		public override UIElementBorderStyle BorderStyle { get { return this.keyTip.BorderStyle; } }

		#endregion // BorderStyle

		#region Enabled

		// When layered windows are supported the element is always enabled,
		// otherwise it reflects the enabled state of the provider.
		// 
		public override bool Enabled
		{
			get
			{
				if ( KeyTipForm.LayeredWindowsSupported )
					return true;
				
				return this.keyTip.Provider.IsEnabled;
			}
		}

		#endregion // Enabled

		#region InitAppearance

		/// <summary>
		/// Key tip resolution runs first and clears the flags it fills, so the base only resolves
		/// the rest.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			KeyTip.ResolveKeyTipAppearance( ref appearance, ref requestedProps, 
				this.keyTip.Provider.IsEnabled, this.keyTip.ToolbarsManager );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance

		
		#region Rect

		/// <summary>
		/// Converted on each read, so the element follows both the cached key tip rectangle and the
		/// form's position.
		/// </summary>
		public override System.Drawing.Rectangle Rect 
		{ 
			get
			{ 
				return this.form.RectangleToClient( this.keyTip.Rect );
			}
		}

		#endregion // Rect

		#region PositionChildElements

		/// <summary>
		/// Rebuilt on each layout with a fresh text element filling the area inside the border.
		/// </summary>
		protected override void PositionChildElements( )
		{
			(this.ChildElements as System.Collections.ArrayList).Clear( );

			TextUIElement textUIElement = new TextUIElement( this, this.keyTip.Value );
			textUIElement.Rect = this.RectInsideBorders;
			this.ChildElements.Add( textUIElement );
		}

		#endregion // PositionChildElements

		#endregion // Base Class Overrides

		#region Properties

		internal KeyTip KeyTip { get { return this.keyTip; } }

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Resetting the key tip's rect and region makes Rect re-place the tip at the provider's
		/// current location, and dirtying the children re-lays out the text for the new host.
		/// </summary>
		internal void SetForm( KeyTipForm form )
		{
			base.SetParent( ( (IUltraControlElement)form ).MainUIElement );
			this.form = form;
			this.keyTip.ResetCachedRect( );
			this.DirtyChildElements( );
		}

		#endregion // Methods
	}

	#endregion // KeyTipUIElement
}
