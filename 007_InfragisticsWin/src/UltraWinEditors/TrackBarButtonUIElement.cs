using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Represents the UIElement for a button within the <see cref="UltraTrackBar"/>
	/// </summary>
	public class TrackBarButtonUIElement : ScrollButtonUIElement
	{
		#region Member Variables

		private TrackBarButtonType buttonType;
		/// <summary>
		/// Auto-repeat interval applied to every button of this type. ScrollButton.Down above only
		/// satisfies the base constructor; the real behaviour comes from buttonType.
		/// </summary>
		private const int DefaultAutoRepeatDelay = 100;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="TrackBarButtonUIElement"/> class. 
		/// </summary>
		/// <param name="buttonType">A <see cref="TrackBarButtonType"/> enum that specifies the type of button to create.</param>
		/// <param name="parent">The parent of the UIElement</param>
		public TrackBarButtonUIElement(TrackBarButtonType buttonType, TrackBarEmbeddableUIElement parent)
			: base(parent, ScrollButton.Down)
		{
			this.buttonType = buttonType;
			this.PrimaryContext = buttonType;

			this.AutoRepeatDelay = TrackBarButtonUIElement.DefaultAutoRepeatDelay;
		}

		#endregion //Constructor

		#region Overrides

		#region ButtonStyle

		/// <summary>
		/// Returns an appropriate button style that should be used to render the scroll button.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get 
			{
                TrackBarViewStyle visualStyle = this.TrackBarEditor.ViewStyleResolved;
                // Office2007 and Vista styles always draw borderless buttons, whatever the owner's
                // preferred style.
                if ( TrackBarViewStyle.Office2007 == visualStyle || TrackBarViewStyle.Vista == visualStyle )
                    return UIElementButtonStyle.Borderless;
                
				UIElementButtonStyle style;
				TrackBarEmbeddableUIElement parent = (TrackBarEmbeddableUIElement)this.parentElement;

				// Next the owner may supply a style; the base style is used only when it does not.
				if ( parent.Owner.GetButtonStyle( parent.OwnerContext, out style ) )
					return style;

				return base.ButtonStyle; 
			}
		}
		#endregion ButtonStyle

		#region DrawForeground

		/// <summary>
		/// Prevents a focus rectangle from being drawn
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			// Disable DrawFocus since we don't want one
		}

		#endregion DrawForeground

		#region DrawImage

		/// <summary>
		/// Draws the button images
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImage(ref UIElementDrawParams drawParams)
		{
			Image image = drawParams.AppearanceData.GetImage(null);
			if ( image != null )
			{
				System.Drawing.Imaging.ImageAttributes imageAttrs = null;

				// Built-in default images use Magenta as a placeholder color, which is remapped to
				// the resolved fore color so the glyph follows the appearance and enabled state.
				if (((TrackBarEmbeddableUIElement)this.parentElement).IsDefaultNonThemeImage(image))
				{
					System.Drawing.Imaging.ColorMap cm = new System.Drawing.Imaging.ColorMap();

					cm.OldColor = Color.Magenta;
					cm.NewColor = drawParams.AppearanceData.GetForeColor(this.Enabled);

					imageAttrs = new System.Drawing.Imaging.ImageAttributes();
					imageAttrs.SetRemapTable(new System.Drawing.Imaging.ColorMap[] { cm });
				}

				drawParams.DrawZoomedImage( image, this.Rect, imageAttrs, drawParams.ZoomFactor );
			}
		}

		#endregion DrawImage

		#region DrawTheme

		/// <summary>
		/// Draws the themed button and its image
		/// </summary>
		/// <param name="drawParams"></param>
		/// <returns></returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			bool result = XPThemes.Button.DrawPushButton(ref drawParams,
				this.Rect,
				drawParams.InvalidRect,
				this.ButtonState,
				false);

			this.DrawImage(ref drawParams);

			return result;
		}

		#endregion DrawTheme

		#region InitAppearance

		/// <summary>
		/// Initializes the Scroll Button appearance
		/// </summary>
		/// <param name="appearanceData"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
		{
			((TrackBarEmbeddableUIElement)this.parentElement).ResolveButtonAppearance(ref appearanceData, ref requestedProps,
				this.ButtonState, this.UIRole, this.buttonType);

			base.InitAppearance(ref appearanceData, ref requestedProps);
		}
		#endregion InitAppearance

		#region IsButtonStyleMouseActive

		/// <summary>
		/// Returns true
		/// </summary>
		protected override bool IsButtonStyleMouseActive
		{
			get 
			{ 
				return true; 
			}
		}

		#endregion IsButtonStyleMouseActive

		#region OnClick

		/// <summary>
		/// Handles clicking.  This will scroll the TrackBar value.
		/// </summary>
		protected internal override void OnClick()
		{
			base.OnClick();
			
			// The value changes only while this trackbar's element is the one being edited, so a
			// click on an element that is not active has no effect.
			if (this.Enabled && this.TrackBarEditor.ElementBeingEdited == this.parentElement)
			{
				switch (this.buttonType)
				{

					case TrackBarButtonType.Decrement:
						this.TrackBarEditor.PerformAction(TrackBarAction.SmallDecrement, TrackBarActionSource.DecrementButton);
						break;

					case TrackBarButtonType.Increment:
						this.TrackBarEditor.PerformAction(TrackBarAction.SmallIncrement, TrackBarActionSource.IncrementButton);
						break;

					case TrackBarButtonType.Maximum:
						this.TrackBarEditor.PerformAction(TrackBarAction.Last, TrackBarActionSource.MaximumButton);
						break;

					case TrackBarButtonType.Minimum:
						this.TrackBarEditor.PerformAction(TrackBarAction.First, TrackBarActionSource.MinimumButton);
						break;
				}
				
			}
		}

		#endregion OnClick

		#region OnMouseDown

		// If we set the mouse capture to a different element, calling StopEditing
		// won't cause it to stop editing, because StopEditing looks to see if the edit
		// is being started from a mouse hanlder method and ignores it if it is.
		// So even thought we are not explicitly setting the mouse capture, we need
		// to have this mouse down event raised so that we stop editing.
		protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref Infragistics.Win.UIElement captureMouseForElement)
		{
			// Passing the mouse down to the parent first lets the parent end editing elsewhere
			// before the base handling for this button runs.
			this.parentElement.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}
		#endregion // OnMouseDown
		#endregion Overrides

		#region Properties

		#region ContextUI Additions

		/// <summary>
		/// The current <see cref="UIRole"/> of the element. Depends on orientation
		/// Returns <b>null</b> (<b>Nothing</b> in VB) if we are not in a <see cref="ComponentUIProvider"/>.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole 
		{ 
			get
			{
				Infragistics.Win.AppStyling.ComponentRole role = this.GetComponentRole();

				if ( null == role )
					return null;

				// We need separate button roles for horizontal and vertical trackbars.
				//
				Orientation orientation = this.TrackBarEditor.Orientation;

				string roleName;

				switch ( this.buttonType )
				{

				case TrackBarButtonType.Decrement:
					// Separate horizontal and vertical role names let app styling give each
					// orientation its own button look.
					roleName = orientation == Orientation.Horizontal
						? "TrackBarDecrementButtonHorizontal"
						: "TrackBarDecrementButtonVertical";
					break;

				case TrackBarButtonType.Increment:
					roleName = orientation == Orientation.Horizontal
						? "TrackBarIncrementButtonHorizontal"
						: "TrackBarIncrementButtonVertical";
					break;

				case TrackBarButtonType.Maximum:
					roleName = orientation == Orientation.Horizontal
						? "TrackBarMaxButtonHorizontal"
						: "TrackBarMaxButtonVertical";
					break;

				case TrackBarButtonType.Minimum:
					roleName = orientation == Orientation.Horizontal
						? "TrackBarMinButtonHorizontal"
						: "TrackBarMinButtonVertical";
					break;

				default:
					roleName = "TrackBarButton";
					break;
				}

				return role.GetRole( roleName );

			}

		}	

		#endregion //ContextUI Additions
		#region TrackBarEditor

		private TrackBarEditor TrackBarEditor { get { return ((TrackBarEmbeddableUIElement)parentElement).TrackBarEditor; } }

		#endregion //TrackBarEditor
		#endregion //Properties
	}
}
