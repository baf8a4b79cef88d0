namespace Infragistics.Win
{
    using System;
    using System.Drawing;

	/// <summary>
	/// Abstract class implimenting a button element with an optional text element as a child.
	/// </summary>
    public abstract class ButtonWithTextUIElementBase : ButtonUIElementBase
    {
		/// <summary>
		/// The text element of this button
		/// </summary>
		protected TextUIElement textElement;

		/// <summary>
		/// Returns the rectangle to be occupied by the text element within this ButtonWithTextUIElementBase
		/// </summary>
		public abstract Rectangle TextRect { get; }
			
		/// <summary>
		/// Initializes a new <see cref="ButtonWithTextUIElementBase"/>
		/// </summary>
		/// <param name="parent">The parent UIElement</param>
        protected ButtonWithTextUIElementBase( UIElement parent ) : base ( parent )
        {
        }

		/// <summary>
		/// Initializes elements own aspect of the appearance.
		/// Note that only those properties that are required will be looked for from the appearance object.The properties are passed 
		/// as an inout parameter, so the element should remove flags for the properties it initializes. 
		/// The element is free to not apply any of them, in which case it should reset the flags.
		/// </summary>
		/// <param name="appearance">The appearance to initialize from</param>
		/// <param name="requestedProps">The properties requested</param>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
			// Default the caption to centred only when the caller asked for the flag and no
			// earlier appearance layer set it; clearing the flag stops the base from resolving it
			// again.
			if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
			}

			// Runs last so the base only sees the alignment flags this element did not resolve.
			base.InitAppearance ( ref appearance, ref requestedProps );
        }
		/// <summary>
		/// Repositions any positioned child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// The collection is rebuilt from scratch on every layout, so children never pile up
			// across passes.
			if ( this.childElementsCollection != null )
				this.childElementsCollection.Clear();

			// With no caption the button has no children at all.
			if ( this.textElement == null )
				return;

			ChildElements.Add( this.textElement );
			this.textElement.Rect = TextRect;
		}

		/// <summary>
		/// Performs the mouse up action of the button
		/// </summary>
		internal protected override void OnClick()
		{
			// A click only counts when the left button went down on this element; other mouse-up
			// paths are ignored.
			if ( this.leftButtonDown )
				FireClickEvent();
		}

		/// <summary>
		/// The text for the text UIElement child.
		/// </summary>
		public string Text
		{
			get
			{
				if ( this.textElement != null )
					return textElement.Text;
				else
					return null;
			}

			set
			{
				// Setting null drops the text element entirely, so Text reads back null rather
				// than an empty string.
				if ( value == null )
					textElement = null;
				else if ( textElement == null )
					textElement = new TextUIElement( this, value );
				else
					textElement.Text = value;
				
				// Mark the children dirty so the next layout adds, removes or resizes the text
				// element; skip invalidating while the parent is painting.
				childElementsCollectionDirty = true;
				if ( !base.Parent.IsDrawing )
					Invalidate( false );
			}
		}

		/// <summary>
		/// Gets/sets the vertical mode state of the embeddable check editor's underlying TextUIElement
		/// </summary>
		public bool Vertical
		{
			set
			{
				// Without a text element the value is dropped, so Vertical reads back false.
				if ( this.textElement != null )
				{
					this.textElement.Vertical = value;

					childElementsCollectionDirty = true;

					if ( !base.Parent.IsDrawing )
						Invalidate( false );
				}
			}
			get 
			{
				return null != (object) this.textElement && this.textElement.Vertical;
			}
		}

		/// <summary>
		/// Gets/sets the HAlign for the text element
		/// </summary>
		public HAlign TextHAlign
		{
			get
			{
				if ( this.textElement != null )
					return textElement.TextHAlign;
				else
					return HAlign.Default;
			}

			set
			{
				// The enum check runs only when there is a text element and the value changes, so
				// an undefined value is accepted silently when there is no caption.
				if ( this.textElement != null && this.textElement.TextHAlign != value )
				{
					if ( !Enum.IsDefined( typeof( HAlign ), value ) )
						throw new ArgumentException( );

					this.textElement.TextHAlign = value;
					
					childElementsCollectionDirty = true;
					if ( !base.Parent.IsDrawing )
						Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets/sets the VAlign for the text element
		/// </summary>
		public VAlign TextVAlign
		{
			get
			{
				if ( this.textElement != null )
					return textElement.TextVAlign;
				else
					return VAlign.Default;
			}

			set
			{
				// Same rule as TextHAlign: validation and invalidation happen only on a real
				// change to an existing text element.
				if ( this.textElement != null && this.textElement.TextVAlign != value )
				{
					if ( !Enum.IsDefined( typeof( VAlign ), value ) )
						throw new ArgumentException( );

					this.textElement.TextVAlign = value;
					
					childElementsCollectionDirty = true;
					if ( !base.Parent.IsDrawing )
						Invalidate();
				}
			}
		}
	}
}
