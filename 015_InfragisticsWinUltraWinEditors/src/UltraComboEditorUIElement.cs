using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.AppStyling;

#pragma warning disable
namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// The UIElement for UltraComboEditor control.
	/// </summary>
	public class UltraComboEditorUIElement : ControlUIElementBase
	{
		#region Members

		private bool mouseOver;

		#endregion // Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of UltraComboEditorUIElement.
		/// </summary>
		/// <param name="ultraComboEditor">The control that owns the UIElement.</param>
		public UltraComboEditorUIElement( UltraComboEditor ultraComboEditor ) : 
			base( ultraComboEditor, ultraComboEditor )
		{
		}

		#endregion // Constructor

		#region Methods

		
		#region PositionChildElements
		/// <summary>
		/// Positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{				
			UltraComboEditor ultraComboEditor = this.Control as UltraComboEditor;
			
			// Existing children are detached and then reused via extraction, so the editor element
			// keeps its state across layouts.
			UIElementsCollection existingElements = this.childElementsCollection;

			if ( null != this.childElementsCollection )
				this.childElementsCollection = null;

			EditorWithComboUIElement editorElement =
				(EditorWithComboUIElement)UIElement.ExtractExistingElement( existingElements,
				typeof( EditorWithComboUIElement ), true );

			// A null extraction result means a new element will be created, which gets the mouse
			// hooks added below.
			bool newlyCreatedElements = null == editorElement;

			editorElement = ultraComboEditor.EditorWithCombo.GetEmbeddableElement( this,
				ultraComboEditor.Owner, ultraComboEditor, true, false, true, editorElement ) as EditorWithComboUIElement;

			// The editor fills the area inside the borders, and BorderSides says the border is
			// drawn on all sides.
			editorElement.Rect = this.RectInsideBorders;

			
			this.ChildElements.Add( editorElement );

			// If the UIElement is a new object, then hook into the child element
			// in order to receive mouse events which occur when the value is displayed
			// without editing.
			//
			if (newlyCreatedElements)
				ultraComboEditor.HookIntoEditorMouseEvents(editorElement);
		}
		#endregion //PositionChildElements

		#region InitAppearance

		/// <summary>
		/// Initializes the element's appearance.
		/// </summary>
		/// <param name="appearance">Appearance holder to initialize</param>
		/// <param name="requestedProps">Properties to resolve</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraComboEditor ultraComboEditor = (UltraComboEditor)this.Control;
			ultraComboEditor.ResolveAppearance( ref appearance, ref requestedProps ); 
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance		
		
		#region OnPreMouseDown

		/// <summary>
		/// Processes WM_LBUTTONDOWN and WM_RBUTTONDOWN window messages. Return true to not pass on the message.
		/// </summary>
		/// <param name="msgInfo">Information about mouse and keyboard state for a mouse message</param>
		/// <returns>Returns true to not pass on the message.</returns>
		protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
		{
			UltraComboEditor ultraComb = (UltraComboEditor)this.Control;
			// While the control bypasses mouse handling, the message is consumed and not passed
			// on.
			if (ultraComb != null && ultraComb.BypassMouseHandling)
				return true;

			return base.OnPreMouseDown (ref msgInfo);
		}

		#endregion // OnPreMouseDown

		#region OnMouseUp

		/// <summary>
		/// Handles the MouseUp event.
		/// </summary>
		/// <param name="e">The event information.</param>
		/// <returns>True to cancel the event.</returns>
		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			UltraComboEditor ultraComb = (UltraComboEditor)this.Control;
			if (ultraComb != null && ultraComb.BypassMouseHandling)
				return true;

			return base.OnMouseUp (e);
		}		

		#endregion // OnMouseUp

		#region OnMouseEnter

		// When the DropdownButtonDisplayStyle is set to OnMouseEnter we need to know
		// when mouse enters and leaves the element.
		//
		/// <summary>
		/// Called when the mouse enters the bounds of the control.
		/// </summary>
		protected internal override void OnMouseEnter( )
		{
			this.mouseOver = true;
			UltraComboEditor combo = this.Control as UltraComboEditor;
			// The children are repainted so the drop-down button can appear while the mouse is
			// over the control.
			if ( ButtonDisplayStyle.OnMouseEnter == combo.DropDownButtonDisplayStyle )
				this.DirtyChildElements( true );
				

			base.OnMouseEnter( );
		}

		#endregion // OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Called when the mouse leaves the bounds of the control.
		/// </summary>
		protected internal override void OnMouseLeave( )
		{
			this.mouseOver = false;
			UltraComboEditor combo = this.Control as UltraComboEditor;

			// Always-in-edit controls also repaint on leave so the active/inactive look set in
			// DrawAsActive is updated.
			if ( ButtonDisplayStyle.OnMouseEnter == combo.DropDownButtonDisplayStyle
				|| combo.AlwaysInEditMode )
				this.DirtyChildElements( true );
				
			base.OnMouseLeave( );
		}

		#endregion // OnMouseLeave

		#endregion // Methods

		#region Properties

		#region BorderSides

		/// <summary>
		/// The sides on which to draw a border
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				return Border3DSide.All;
			}
		}

		#endregion // BorderSides

		#region ShouldDisplayDropdown

		// Checks the DropDownButtonDisplayStyle to determine
		// if the dropdown button must be displayed.
		
		internal bool ShouldDisplayDropdown
		{
			get
			{
				UltraComboEditor combo = this.Control as UltraComboEditor;


				// In design mode the button shows for every style except Never, whether or not the
				// mouse is over it.
				if ( combo.IsDesignMode && combo.DropDownButtonDisplayStyle != ButtonDisplayStyle.Never )
					return true;

				if ( combo.DropDownButtonDisplayStyle == ButtonDisplayStyle.Always )
					return true;
				else if ( combo.DropDownButtonDisplayStyle == ButtonDisplayStyle.Never )
					return false;
				else if ( combo.DropDownButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter )
				{
					EditorWithComboUIElement editorElement = 
						this.GetDescendant( typeof( EditorWithComboUIElement ) ) as EditorWithComboUIElement;

					// With an editor element, edit mode keeps the button visible; without one,
					// focus on the control does.
					if ( null != editorElement )
						return this.mouseOver || editorElement.Editor.IsInEditMode;
					else 
						return this.mouseOver || this.Control.ContainsFocus;
				}

				// Any other style value falls back to showing the button.
				return true;
			}
		}

		#endregion // ShouldDisplayDropdown

		#region UIRole

		/// <summary>
		/// Returns the UIRole this element is associated with.
		/// </summary>
		public override UIRole UIRole 
		{ 
			get
			{
				WinEditorsControlRole role = this.GetComponentRole() as WinEditorsControlRole;

				if ( null != role )
					return StyleUtils.GetRole( this.GetComponentRole(), StyleUtils.GetMainRole( role.ComponentType ) );
				
				return base.UIRole;
			}
		}

		#endregion // UIRole

		#region IsMouseOverElement

		// Since the MouseEnter and MouseLeave events of the combo editor control are not getting
		// fired we need to know whether an editor is hot-tracked.
		//
		internal bool IsMouseOverElement
		{
			get
			{
				// If the editor is in hot track mode then return its hot-tracking state. Otherwise
				// return the mouse enter state.
				if ( null != this.EmbeddableElement )
					return this.EmbeddableElement.IsHotTracking;

				return this.mouseOver;
			}
		}

		#endregion // IsMouseOverElement

		#region EmbeddableElement

		internal EmbeddableUIElementBase EmbeddableElement
		{
			get
			{
				return this.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
			}
		}

		#endregion // EmbeddableElement

		#region DrawBackColor

		/// <summary>
		/// Draws the back color of the element.
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// Combo control itself draws back color. No need to do anything.
			//
			return;
		}

		#endregion DrawBackColor

		#region RightToLeft

		/// <summary>
		/// Returns the RightToLeft setting of the owning control.
		/// </summary>
		public override RightToLeft RightToLeft
		{
			get { return this.Control.RightToLeft; }
		}

		#endregion RightToLeft
		#endregion // Properties
	}
}
