namespace Infragistics.Win
{
	using System.ComponentModel;
	using System.ComponentModel.Design;

	using System.Drawing;
	using System.Drawing.Imaging;

	using System.Windows.Forms;


	#region EditorWithTextDisplayTextUIElement class
	/// <summary>
	/// A TextElement subclass that represents the text of an
	/// EditorWithText editor element.
	/// </summary>
	public class EditorWithTextDisplayTextUIElement : TextUIElement
	{
		/// <summary>
		/// Set only when the parent is an EditorWithTextUIElement; otherwise it stays null, and the
		/// members below that dereference it without a check will throw.
		/// </summary>
		private EditorWithTextUIElement editorWithTextUIElement;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parentElement">The parent element</param>
		/// <param name="text">The display text</param>
		public EditorWithTextDisplayTextUIElement( UIElement parentElement, string text ) : base( parentElement, text )
		{
			// The "is" test already guarantees the cast succeeds, so the "as" here never yields
			// null.
			if ( parentElement is EditorWithTextUIElement )
				this.editorWithTextUIElement = parentElement as EditorWithTextUIElement;
		}	

		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			EditorWithText editor = this.editorWithTextUIElement.Editor as EditorWithText;

			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}

		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			// A mouse up ends the click that entered edit mode, so the editor flag is cleared
			// here; a non-EditorWithText editor is left alone.
			EditorWithText editor = this.editorWithTextUIElement.Editor as EditorWithText;

			if ( editor != null )
				editor.EnteringEditFromMouseClick = false;

			return base.OnMouseUp( e );
		}

		/// <summary>
		/// Initializes the AppearanceData
		/// </summary>
		/// <param name="appearance">AppearanceData to initialize</param>
		/// <param name="requestedPropFlags"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags )
		{	
			// Allow tooltip to override appearance.
			//
			if ( this.editorWithTextUIElement.HighestLevelEmbeddableElement.IsToolTip )
				EmbeddableEditorBase.ApplyToolTipAppearance( ref appearance, ref requestedPropFlags, this.editorWithTextUIElement );

			// Cache the hot tracking in a local variable.
			//
			bool isHotTracking = this.editorWithTextUIElement.IsHotTracking;
			
			// The owner's null-text appearance is resolved first, so values it sets take
			// precedence over those resolved after it.
			this.editorWithTextUIElement.Editor.ResolveOwnerNullTextAppearance( ref appearance, ref requestedPropFlags,
				this.editorWithTextUIElement.Owner, this.editorWithTextUIElement.OwnerContext );
			// Only when the owner does not resolve the "SelectedText" custom area does the base
			// element supply its default appearance.
			if ( ! this.editorWithTextUIElement.Owner.ResolveAppearance( 
				this.editorWithTextUIElement.OwnerContext,
				ref appearance, ref requestedPropFlags, EmbeddableEditorArea.Custom, isHotTracking, "SelectedText" ) )
				base.InitAppearance( ref appearance, ref requestedPropFlags );

			// When the editor shows its own text box in edit mode, this element's back colour is
			// made opaque with no gradient.
			if ( null != this.editorWithTextUIElement && this.editorWithTextUIElement.IsInEditMode )
			{
				EditorWithText editor = this.editorWithTextUIElement.Editor as EditorWithText;

				if ( editor != null && editor.DisplaysTextBoxWhenInEditMode( this.editorWithTextUIElement ) )
				{
					EditorWithText.MakeAppearanceOpaque( ref appearance );
					appearance.BackGradientStyle = GradientStyle.None;
				}
			}
		}

		// The focus rect is drawn based on the owner's ShouldDrawFocus instead of
		// the selected state of the element.
		//
		protected override bool DrawsFocusRect
		{
			get
			{
				// The focus rectangle follows the owner's decision for this context, not this
				// element's selected state.
				return this.editorWithTextUIElement.Owner.ShouldDrawFocus( this.editorWithTextUIElement.OwnerContext );
			}
		}

		// We need to draw back color just in case the embeddable editor element is 
		// contained within another embeddable editor element that is transparent.
		//
		// We need to draw the back color even when the back color is transparent. Because
		// otherwise the resulting pixels will be undefined.
		//
		// we need to draw back color separately because the element rect is inflated and
		// when you draw the back color, it doesn't just fill the element's back color but
		// it also fills the inflated part.
		//
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// Only the four back colour properties are requested, so nothing else is resolved for
			// this fill.
			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags requestedProps = AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2
				| AppearancePropFlags.BackGradientStyle | AppearancePropFlags.BackHatchStyle;

			// If the owner does not resolve the custom area, no back colour is drawn at all.
			if ( !this.editorWithTextUIElement.Owner.ResolveAppearance( 
				this.editorWithTextUIElement.OwnerContext,
				ref appData, ref requestedProps, 
				EmbeddableEditorArea.Custom, false, "SelectedText" ) )
				return;

			// An empty back colour would leave the fill undefined, so the system window colour is
			// used instead.
			if ( appData.BackColor.IsEmpty )
				appData.BackColor = System.Drawing.SystemColors.Window;

			// Both the drawing rect and the clip rect are the area inside the borders, so the
			// inflated part of the element rect is never filled.
			Rectangle insideBorderRect = drawParams.ElementDrawingRectInsideBorders;

			DrawUtility.DrawBackColor( drawParams.ControlElement != null ? drawParams.ControlElement.Control : null,
				drawParams.Graphics, ref appData, insideBorderRect, insideBorderRect, true, drawParams.AlphaBlendMode, 
				false );
		}

		/// <summary>
		/// Returns true if the associated embeddable editor is enabled
		/// </summary>
		public override bool Enabled
		{
			get
			{
				// If the editor isn't in a state where it can be of any use to the user, then
				// disable it.
				//
				return this.editorWithTextUIElement.Owner.IsEnabled( this.editorWithTextUIElement.OwnerContext );
			}
			set
			{
				// Pass it on to the element.
				//
				base.Enabled = value;
			}
		}

		/// <summary>
		/// Returns true if this element does not want any padding.
		/// </summary>
		protected internal override bool NoPadding
		{
			get
			{
				// Padding is kept only for a combo editor whose owner requires selecting from the
				// list; every other case, including a missing owner, gets none.
				if ( null != this.editorWithTextUIElement && this.editorWithTextUIElement.Owner != null
					&& this.editorWithTextUIElement.Editor is EditorWithCombo
					&& this.editorWithTextUIElement.Owner.MustSelectFromList( this.editorWithTextUIElement.OwnerContext ) )
				{
					return false;
				}

				return true;
			}
		}
	}
	#endregion EditorWithTextDisplayTextUIElement class

	#region EditorWithTextOverflowIndicatorUIElement class
	/// <summary>
	/// A UIElement subclass that displays an image that indicates that there is more
	/// text than the width of the editor. This element is a child of the EditorWithTextUIElement.
	/// </summary>
	public class EditorWithTextOverflowIndicatorUIElement : ImageUIElement
	{
		public EditorWithTextOverflowIndicatorUIElement( UIElement parent, string toolTipText )
			: this( parent, toolTipText, ToolTipDisplayStyle.Default )
		{
		}

		/// <summary>
		/// The tooltip's display style, applied each time a tooltip is created on mouse enter.
		/// </summary>
		private ToolTipDisplayStyle toolTipDisplayStyle = ToolTipDisplayStyle.Default;
		public EditorWithTextOverflowIndicatorUIElement( UIElement parent, string toolTipText,
			ToolTipDisplayStyle toolTipDisplayStyle ) : base( parent, null )
		{
			this.Initialize( toolTipText, toolTipDisplayStyle );
		}

		// Use to store the tooltip text.
		//
		private string toolTipText;

		/// <summary>
		/// Text and style are stored for later; no tooltip exists until the mouse enters.
		/// </summary>
		internal void Initialize( string toolTipText, ToolTipDisplayStyle toolTipDisplayStyle )
		{
			this.toolTipText = toolTipText;

			this.CenterImage = true;

			this.toolTipDisplayStyle = toolTipDisplayStyle;
		}

		// Dispose of the tooltip.
		//
		protected override void OnDispose( )
		{
			// Dispose of the tooltip.
			//
			if ( null != this.toolTip && ! this.toolTip.Disposed )
			{
				// The reference is cleared so a later leave or dispose does not touch a disposed
				// tooltip.
				this.toolTip.Dispose( );
				this.toolTip = null;
			}

			base.OnDispose( );
		}

		#region OnMouseEnter and OnMouseLeave
		
		// Used to associate tool tip with the overflow indicator.
		//
		private ToolTip toolTip;

		/// <summary>
		/// Called when the mouse enters the element's rect.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			base.OnMouseEnter();

			bool appearsAsClipped;
			bool isOverflowIndicatorVisible;
			System.Drawing.Image overflowIndicatorImage;
			EditorWithTextUIElement editorWithTextUI = this.GetAncestor( typeof( EditorWithTextUIElement ) ) as EditorWithTextUIElement;
			if ( null == editorWithTextUI )
				return;

			// The tooltip is shown only when the owner reports the indicator as visible for this
			// context.
			editorWithTextUI.Owner.ShouldShowOverflowIndicator( editorWithTextUI.OwnerContext, out appearsAsClipped, 
				out isOverflowIndicatorVisible, out overflowIndicatorImage );

			if ( isOverflowIndicatorVisible )
			{
				ControlUIElementBase controlElem = this.ControlElement;

				// A new tooltip is created on every enter and released on leave, so at most one
				// exists at a time.
				this.toolTip = new ToolTip( controlElem.Control, controlElem.ComponentRole );

				this.toolTip.DisplayStyle = this.toolTipDisplayStyle;

				// Reduce the auto pop delay.
				//
				this.toolTip.AutoPopDelay = 0;

				this.toolTip.ToolTipText = this.toolTipText;
					
				// Show the tooltip. This is important if this element is positioned so that over
				// the visible text. Such as the case when the owner element is right in the center.
				//
				this.toolTip.Show( );
			}
		}

		/// <summary>
		/// Called when the mouse leaves the element's rect.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			base.OnMouseLeave();

			// Simply close the overflow indicator tooltip.
			//
			if ( null != this.toolTip && ! this.toolTip.Disposed )
			{
				this.toolTip.Hide( );
				// Hidden before disposing so it does not remain on screen.
				this.toolTip.Dispose( );
				this.toolTip = null;
			}
		}
		#endregion // OnMouseEnter and OnMouseLeave
	}
	#endregion EditorWithTextOverflowIndicatorUIElement
}
