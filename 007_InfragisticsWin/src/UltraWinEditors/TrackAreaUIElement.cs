using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Represents the <b>UIElement</b> for the track area.
	/// </summary>
	public class TrackAreaUIElement : UIElement
	{
		#region Constructor
		
		/// <summary>
		/// Initializes a new instances of a TrackAreaUIElement class.
		/// </summary>
		/// <param name="parent">The parent of the element.</param>
		public TrackAreaUIElement(TrackBarEmbeddableUIElement parent)
			: base(parent)
		{
		}

		#endregion Constructor

		#region Properties

		#region EmbeddableElement

		internal TrackBarEmbeddableUIElement EmbeddableElement { get { return (TrackBarEmbeddableUIElement)this.Parent; } }

		#endregion //EmbeddableElement

		#endregion //Properties

		#region Overrides

		#region DrawBackColor

		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// do nothing, as the children of this element draw themselves
		}

		#endregion DrawBackColor

		#region PositionChildElements

		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			// Clearing the collection and then extracting from the old one reuses the existing
			// track element, which keeps the last mouse location it stored.
			this.childElementsCollection = null;

			// Need to reuse the element because it saves the last location of the mouse.
			TrackUIElement trackElement = UIElement.ExtractExistingElement(
				oldElements, typeof(TrackUIElement), true) as TrackUIElement;
		
			if (null == trackElement)
				trackElement = new TrackUIElement(this);
			
			// The track rect comes from the embeddable element, so the track lines up with the
			// tick mark positions computed from it.
			trackElement.Rect = this.EmbeddableElement.TrackRect;

			this.ChildElements.Add(trackElement);
		}

		#endregion PositionChildElements

		#region OnMouseDown
		
		protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref Infragistics.Win.UIElement captureMouseForElement)
		{
			// Only the left button changes the value. Base handling still runs for every button.
			if ( MouseButtons.Left == e.Button )
				this.EmbeddableElement.OnTrackMouseDown( e.Location );

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		#endregion //OnMouseDown

		#endregion Overrides
	}
}
