using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// UltraTrackBarUIElement
	/// </summary>
	public class UltraTrackBarUIElement : ControlUIElementBase
	{
		#region Constructors

		/// <summary>
		/// Creates an instance of a UltraTrackBarUIElement
		/// </summary>
		/// <param name="trackBar">The <see cref="UltraTrackBar"/> the UltraTrackBarUIElement is associated with. </param>
		public UltraTrackBarUIElement(UltraTrackBar trackBar) : base( trackBar, trackBar )
		{
		}

		#endregion Constructors

		#region Base Class Overrides

		#region InitAppearance



		/// <summary>
		/// Virtual method that gets called before DrawElement is called, so that derived elemnents can 
		/// setup the appearance that they wish to use for the draw operation. This method is called 
		/// for each element that is drawn.
		/// </summary>
		/// <param name="appearance">An AppearanceData instance that should be initialized (this is a ref param)</param>
		/// <param name="requestedProps">Flags specifying which proprties are being requested. The flags may not necessarily be used.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraTrackBar trackBar = this.TrackBarControl;

			if ( trackBar != null )
			{
				// The control's appearance is resolved before the base call, so the base version
				// sees properties the control has already set.
				trackBar.ResolveAppearance(ref appearance, ref requestedProps );
			}

			// call the base class version now
			base.InitAppearance( ref appearance, ref requestedProps );
			
		}

		#endregion InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Lays out the child buttons.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Need to save the old collection because the code below will set the childelementscollection
			// member variable to null so it will be recreated. However, we need the old collection to 
			// be able to use the OldList functions to find existing elements in the old collection 
			// to grab and reuse
			// This bug fix is in this same place in all of the ui elements that manage child elements
			//
			UIElementsCollection oldElements = this.childElementsCollection;

			if (this.childElementsCollection != null)
				this.childElementsCollection = null;

			// Pass in our local copy of the old collection to the extract function
			TrackBarEmbeddableUIElement trackBarUIElement = (TrackBarEmbeddableUIElement)UIElement.ExtractExistingElement( oldElements, typeof(TrackBarEmbeddableUIElement), true );
			
			// The element extracted from the old collection is handed back to the editor for
			// reuse. When none was found, the editor creates a new one. Here TrackBarControl is
			// dereferenced without a null check.
			EmbeddableUIElementBase trackBarElement =  this.TrackBarControl.TrackBarEditor.GetEmbeddableElement( this, this.TrackBarControl.OwnerInfo, this.TrackBarControl, false, false, false, trackBarUIElement );
			
			// The single slider element fills all of the space inside the borders.
			trackBarElement.Rect = this.RectInsideBorders;
					
			// Edit mode is entered only once, on the first layout. Later layouts reuse the element
			// already in edit mode rather than entering again.
			if ( !this.TrackBarControl.TrackBarEditor.IsInEditMode )
				this.TrackBarControl.TrackBarEditor.EnterEditMode( trackBarElement );

			this.ChildElements.Add( trackBarElement );
		}

		#endregion PositionChildElements

		#region Rect

		/// <summary>
		/// Returns or sets the initial bounding rectangle for the element. The value is in client coordinates of the owning control. The tracker
		/// only contains a single element so we just call base class and verify child elements.
		/// </summary>
		public override System.Drawing.Rectangle Rect
		{
			get
			{
				return base.Rect;
			}
			set
			{
				base.Rect = value;

				// Re-verifying after every bounds change makes a resize lay out the slider again
				// within the new inner rectangle.
				this.VerifyChildElements( base.ControlElement, false );
			}
		}

		#endregion Rect

		#region UIRole

		/// <summary>
		/// Returns the UIRole for this element
		/// </summary>
		public override AppStyling.UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole( GetComponentRole(), StyleUtils.Role.UltraTrackBar );
			}
		}

		#endregion UIRole

		#endregion Base Class Overrides

		#region Private Properties

		/// <summary>
		/// Returns a reference to the associated UltraTrackBar.
		/// </summary>
		private UltraTrackBar TrackBarControl
		{
			get
			{
				// The as cast yields null when the owning control is not an UltraTrackBar.
				// InitAppearance handles that case, but PositionChildElements does not.
				return this.Control as UltraTrackBar;
			}
		}

		#endregion Private Properties

		#region RightToLeft

		/// <summary>
		/// Returns the element's RightToLeft value.
		/// </summary>
		public override System.Windows.Forms.RightToLeft RightToLeft
		{
			get
			{
				// Right-to-left always follows the owning control, not any setting on the element.
				return this.Control.RightToLeft;
			}
		}
		#endregion RightToLeft
	}
}
