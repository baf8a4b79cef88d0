using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// The control element of the <see cref="UltraButton"/> which hosts the button element.
	/// </summary>
	public class UltraButtonControlUIElement : ControlUIElementBase
	{
		#region Private Members

		private UltraButtonUIElement buttonElement;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Creates a new instance of the control element for the specified button.
		/// </summary>
		/// <param name="button">The owning <see cref="UltraButton"/></param>
		public UltraButtonControlUIElement( UltraButton button ) : base( button, button )
		{
		}

		#endregion // Constructor

		#region Properties

		#region Button

		/// <summary>
		/// Returns the owning <see cref="UltraButton"/>.
		/// </summary>
		public UltraButton Button
		{
			get
			{
				return this.Control as UltraButton;
			}
		}

		#endregion // Button

		#region BorderStyle

		/// <summary>
		/// Overridden. The control element draws no border.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.None;
			}
		}

		#endregion // BorderStyle

		#region ButtonElement

		private UltraButtonUIElement ButtonElement
		{
			get
			{
				// The single button element is created on first use and reused on each layout
				// pass.
				if ( this.buttonElement == null )
					this.buttonElement = new UltraButtonUIElement( this );

				return this.buttonElement;
			}
		}

		#endregion // ButtonElement

		#region UIRole

		/// <summary>
		/// Returns the role of the element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraButton button = this.Button;

				if ( button == null )
					return base.UIRole;

				return button.ButtonUIRole;
			}
		}

		#endregion // UIRole

		#region RightToLeft

		/// <summary>
		/// Returns the RightToLeft setting of the control.
		/// </summary>
		public override RightToLeft RightToLeft
		{
			get
			{
				return this.Control.RightToLeft;
			}
		}

		#endregion // RightToLeft

		#region ControlElementScalingDirtiesChildElements

		/// <summary>
		/// Returns true since scaling the control element requires the child elements to be repositioned.
		/// </summary>
		protected override bool ControlElementScalingDirtiesChildElements
		{
			get
			{
				return true;
			}
		}

		#endregion // ControlElementScalingDirtiesChildElements

		#endregion // Properties

		#region Methods

		#region PositionChildElements

		/// <summary>
		/// Positions the button element inside the borders of the control element.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Clearing and re-adding keeps the button element the only child, whatever was there
			// before.
			this.ChildElements.Clear();

			// The button element is dirtied without invalidating so its children are repositioned
			// for the new rect.
			this.ButtonElement.DirtyChildElements( false );
			// The button fills the area inside the borders; BorderStyle is None, so that is the
			// full element rect.
			this.ButtonElement.Rect = this.RectInsideBorders;

			this.ChildElements.Add( this.ButtonElement );
		}

		#endregion // PositionChildElements

		#region DrawBackColor

		/// <summary>
		/// Overridden. The control element does not draw a back color.
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		#endregion // DrawBackColor

		#endregion // Methods
	}
}
