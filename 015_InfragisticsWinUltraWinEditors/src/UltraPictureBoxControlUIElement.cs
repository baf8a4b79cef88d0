using System.Drawing;
using Infragistics.Win.AppStyling;


namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// UI element for control of type UltraPictureBox
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// You can use this object to customize the look of the control by overridding the control's <b>CreateControlUIElement</b> method.
	/// </para>
	/// </remarks>
	/// <seealso cref="UltraPictureBox"/>
	[ System.Diagnostics.CodeAnalysis.SuppressMessage( "Infragistics.Analyzers", "IG0009:Classes should be sealed whenever possible", Justification = "UIElements can be subclassed for customization purposes" ) ]
	public class UltraPictureBoxControlUIElement : ControlUIElementBase
	{		
		/// <summary>
		/// Cached so each layout pass can hand the previous element back to the renderer for reuse
		/// instead of building a new one.
		/// </summary>
		private EmbeddableUIElementBase imageRendererElement;

		/// <summary>
		/// Constructor for UltraPictureBoxControlUIElement
		/// </summary>
		/// <param name="pictureBox">UltraPictureBox</param>
		public UltraPictureBoxControlUIElement( UltraPictureBox pictureBox ) : base( pictureBox, pictureBox ) 
		{
		}
		/// <summary>
		/// Gets the associated UltraPictureBox
		/// </summary>
		public UltraPictureBox PictureBox
		{
			get
			{
				return (UltraPictureBox)this.Control;
			}
		}

		private EmbeddableUIElementBase ImageRendererElement
		{
			get
			{
				UltraPictureBox ctl = this.PictureBox;

				// Pass false for the warnForInvalidAppearance parameter at the end.
				// 
				this.imageRendererElement = ctl.ImageRenderer.GetEmbeddableElement( this, ctl.EditorOwner, ctl, true, true, true, false, this.imageRendererElement );

				return this.imageRendererElement;
			}
		}

		/// <summary>
		/// position the various objects that make up the control
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle borders = this.RectInsideBorders;

			// Children are rebuilt from scratch on each layout; the image element is the only
			// child.
			this.ChildElements.Clear();

			UIElement imageElement = this.ImageRendererElement;
			
			imageElement.Rect = this.RectInsideBorders;

			this.ChildElements.Add( imageElement );
		}

		/// <summary>
		/// Returns a theme role for this element
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				// The role is resolved against this component's role, with the picture box role as
				// the fallback.
				return StyleUtils.GetRole( 
					this.GetComponentRole( ), 
					StyleUtils.Role.UltraPictureBox );
			}
		}
	}
}
