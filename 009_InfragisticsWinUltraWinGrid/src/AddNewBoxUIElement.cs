using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

using System.Windows.Automation;
using System.Windows.Automation.Provider;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A UIElement that is used to draw the AddNewBox.
	/// </summary>
	public class AddNewBoxUIElement : Infragistics.Win.UIElement
	{
        #region Private Members

        /// <summary>
        /// Created on first request to AccessibilityInstance and reused for the life of the
        /// element.
        /// </summary>
        private AccessibleObject accessibleObject;
        /// <summary>
        /// Text source for the prompt element; its Text is reset from AddNewBox.Prompt on every
        /// positioning pass, so a reused prompt element always shows the current prompt.
        /// </summary>
        private AddNewBoxPromptProvider promptProvider;

        #endregion //Private Members

		#region Constructor
        internal AddNewBoxUIElement ( UIElement parent )
            : base( parent )
		{
            // The prompt provider exists before any child element, so the prompt element built
            // later can always be handed a non-null provider.
            this.promptProvider = new AddNewBoxPromptProvider(this);
        }
		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="parent">Parent element</param>
		/// <param name="addNewBox">AddNewBox object for this element</param>
		public AddNewBoxUIElement( UIElement parent, AddNewBox addNewBox )
            : this( parent )
            
        {
            this.InitializeAddNewBox( addNewBox );
		}
		#endregion Constructor

		#region ContinueDescendantSearch
		/// <summary>
		/// Overridden. Stops searching for ancestors or descendants if the specified object is encountered in the context.
		/// </summary>
		/// <param name="type">The type of element/context being sought.</param>
		/// <param name="contexts">An array of objects whose types should be checked. Any reference to a null object should be treated as a wildcard and treated the same as if a reference to an object of the specified type was encountered.</param>
		/// <returns></returns>
		protected override bool ContinueDescendantSearch( Type type, object[] contexts )
		{
			// Don't include the data area because we don't want to scroll the data
			// area when scrolling the add-new box.
			//
			if ( typeof(DataAreaUIElement) == type || typeof(GroupByBoxUIElement) ==  type )
				return false;

			// A null contexts array means there is nothing to match, so the search continues.
			if (contexts != null)
				for ( int i = 0; i < contexts.Length; i++)
				{
					object o = contexts[i];

					if ( o != null )
					{
						// Rows, cells, scroll regions and the group-by box never live inside the
						// add-new box, so searching below it for them is pointless.
						if (o is UltraGridRow || o is UltraGridCell || o is RowScrollRegion || o is ColScrollRegion || o is GroupByBox)
							return false;
					}
				}

            return true;
		}
		#endregion ContinueDescendantSearch

        #region AddNewBox
        /// <summary>
        /// Returns the associated AddNewBox object
        /// </summary>
        public AddNewBox AddNewBox
        {
            get
            {
                // The parent must be an UltraGridUIElement; any other parent throws an
                // InvalidCastException here. The box is read from the layout, not from
                // PrimaryContext.
                return ((UltraGridUIElement)this.parentElement).Layout.AddNewBox;
            }
        }
        #endregion AddNewBox


		internal void InitializeAddNewBox (AddNewBox addNewBox )
		{
			// set the context assocaited with this element
			this.PrimaryContext = addNewBox;
		}

		#region GetContext
		/// <summary>
		/// Overridden. Returns the object in the specified context. 
		/// </summary>
		/// <param name="type">The type of object being requested. Null returns the primary context.</param>
		/// <param name="checkParentElementContexts">Flag indicating if the search for an object of the given type should be extended to this element's parents if no associated object of the given type is found.</param>
		/// <returns>Object in the specified context</returns>
		public override object GetContext(Type type, bool checkParentElementContexts)
		{
			// Both the concrete box type and its SpecialBoxBase base resolve to the same primary
			// context.
			if (typeof(AddNewBox) == type)
				return this.PrimaryContext;

			if (typeof(SpecialBoxBase) == type)
				return this.PrimaryContext;

			// if not looking for a customized type pass it 
			// off to the base
			return base.GetContext(type, checkParentElementContexts);
		}
		#endregion GetContext

		#region BorderStyle
		/// <summary>
		/// Gets the UIElementBorderStyle that will be used to
		/// draw the border for this UIElement.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// Default falls back to Inset, as does a missing AddNewBox.
				if ( this.AddNewBox == null || this.AddNewBox.BorderStyle == UIElementBorderStyle.Default )
					return UIElementBorderStyle.Inset;
				else
					return this.AddNewBox.BorderStyle;
			}
		}
		#endregion BorderStyle

        #region InitAppearance
        /// <summary>
        /// Setup the appearance for the element.
        /// </summary>
        /// <param name="appearance">An existing set of accumulated properties with at least some unresolved properties being passed in. This contains the properties that have already been resolved from Appearance objects up the chain. This will be the same object that was passed to the previous object's InitAppearance</param>
        /// <param name="requestedProps">Properties that still need to be resolved.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
			// AddNewBox is dereferenced without a null check, so appearance resolution needs the
			// parent layout to have a box.
			this.AddNewBox.ResolveAppearance( ref appearance, requestedProps );
        }
        #endregion  // InitAppearance

		#region PositionChildElements
		/// <summary>
		/// Positions Child Elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// We are now caching off the children instead of recaching them
			// every time we position so we can eliminate garbage.
			//
			UIElementsCollection oldChildren = this.ChildElements;

			// Need to clear this since we are going to add back children each time
			// we are positioned.
			//
			this.childElementsCollection = null;

			// The old children are only a pool for reuse; anything not extracted again during this
			// pass is dropped.
			AddNewBox addNewBox		= this.AddNewBox;
			UltraGridLayout layout	= addNewBox != null ? addNewBox.Layout : null;

			if ( addNewBox != null )
			{
				Rectangle rectInsideBorders = this.RectInsideBorders;

				Size promptSize = addNewBox.PromptSize;

				// "WWWWy" is a sample caption that sets the minimum width of every button and the
				// height/descender the buttons are sized for.
				Size buttonSize = new Size( this.AddNewBox.GetButtonWidth("WWWWy"), this.AddNewBox.ButtonHeight );


				int buttonThickness = layout.GetButtonThickness( addNewBox.GetButtonStyleResolved(null) );

				// Height of a drawn button: text height plus 3 pixels padding plus the border on
				// both sides. For example text 13, thickness 2 gives 13 + 3 + 4 = 20.
				int totalButtonHeight = buttonSize.Height + 
					3 + 2 * buttonThickness;

				Rectangle elementRect = this.ClipRectChildren;

				//---------------------- create a prompt element -----------------------
				if ( promptSize.Height > 0 && promptSize.Width > 0 )
				{
					Rectangle promptRect = new Rectangle( );
				
					int leftMargin = 4;
				
	
					promptRect.X		= elementRect.Left + leftMargin;
				
					// The Full (stepped) style leaves a larger top margin than the compact
					// single-row style.
					if(addNewBox != null && addNewBox.Style == AddNewBoxStyle.Full)
						promptRect.Y		= elementRect.Top + 4;
					else
						promptRect.Y		= elementRect.Top + 2;

					// Two extra pixels in each direction keep the text from touching the prompt
					// element edges.
					promptRect.Width	= promptSize.Width + 2;
					promptRect.Height	= promptSize.Height + 2;
				

					// Offset the prompt by the difference between the button height and
					// the prompt height so it lines up with the add-new buttons.
					// 
					if ( totalButtonHeight > promptSize.Height )
						promptRect.Offset( 0, totalButtonHeight - promptSize.Height );
				
				
					// Reusing the existing element instead of creating one each pass avoids
					// garbage; the UI role is only set when a new element is made.
					DependentTextUIElement promptElement = (DependentTextUIElement)
						UIElement.ExtractExistingElement( oldChildren,
						typeof( DependentTextUIElement ), true );

					if ( promptElement == null )
					{
						promptElement = new DependentTextUIElement( this, this.promptProvider );
						promptElement.SetUIRole( StyleUtils.GetRole( layout, StyleUtils.Role.AddNewBoxPrompt ) );
					}

					this.promptProvider.Text = addNewBox.Prompt;

					promptElement.Rect = promptRect;
				
					this.ChildElements.Add ( promptElement );

					// Buttons start 4 pixels right of the prompt; with no prompt they start at the
					// left of the client area.
					elementRect.X = promptRect.Right + 4;
				}

				
				//---------------------- create the add row buttons -------------------
				if ( null != layout.SortedBands )
				{
					Rectangle currentRect		= elementRect;
					Rectangle previousButtonRect = new Rectangle();
					Rectangle connectorRect		 = new Rectangle();
					UltraGridBand prevBand		= null;

					// Indexed by hierarchical level, holding the last button placed at each level
					// so child bands can line up under or after their parent.
					UIElement [ ] previousButtons = new UIElement [
						layout.MaxBandDepthEnforced ];
					int bandLevel = 0;

					// Buttons are pushed down at least 8 (Full) or 2 (compact) pixels, more when
					// the prompt is taller than a button.
					if(this.AddNewBox != null && AddNewBox.Style == AddNewBoxStyle.Full)
						currentRect.Y += Math.Max( 8, promptSize.Height - totalButtonHeight );
					else
						currentRect.Y += Math.Max( 2, promptSize.Height - totalButtonHeight );

					for( int i=0; i<layout.SortedBands.Count; i++ )
					{
						UltraGridBand band = layout.SortedBands[i];

						// Hidden bands get no button and do not update prevBand, so the next
						// visible band is laid out relative to the last visible one.
						if ( band.HiddenResolved )
							continue;

						int buttonSizeWidth;
						string buttonText = band.AddButtonCaptionResolved;

						// An empty caption falls back to the sample width.
						if ( buttonText.Length > 0 )
							buttonSizeWidth	  = this.AddNewBox.GetButtonWidth( buttonText );
						else
							buttonSizeWidth = buttonSize.Width;


						// Width is the larger of caption and sample width, plus 8 pixels padding
						// and both borders. For example 60 wide text, thickness 2 gives 60 + 8 + 4
						// = 72.
						currentRect.Width = Math.Max( buttonSizeWidth, buttonSize.Width )
							+ 8
							+ 2 * buttonThickness;

						currentRect.Height = totalButtonHeight;

						bandLevel = band.HierarchicalLevel;

						// The first visible band keeps the start position and gets no connector.
						if ( prevBand != null )
						{
							// A band whose parent level has no button (for example a hidden
							// parent) is skipped entirely and is neither drawn nor remembered.
							if ( null == previousButtons[ bandLevel - 1 ] )
								continue;

							Rectangle prevButtonBaseRect = previousButtons[ bandLevel - 1 ].Rect;

							// Sibling bands: in Full style stack below the previous button aligned
							// with the earlier sibling; in compact style continue to the right
							// with a 10 pixel gap.
							if ( prevBand.ParentBand == band.ParentBand )
							{
								Rectangle baseRect = previousButtons[ bandLevel ].Rect;

								if(addNewBox != null && addNewBox.Style == AddNewBoxStyle.Full)
									currentRect.Offset( baseRect.Left - currentRect.Left, previousButtonRect.Bottom + 6 -currentRect.Top );
								else
									currentRect.Offset( previousButtonRect.Width + 10, 0 );
							}
							else if ( bandLevel < prevBand.HierarchicalLevel )
							{
								Rectangle localParentButtonRect = previousButtons[ bandLevel ].Rect;
								if(addNewBox != null && addNewBox.Style == AddNewBoxStyle.Full)
									currentRect.Offset( localParentButtonRect.Left - currentRect.Left, previousButtonRect.Bottom + 6 -currentRect.Top );
								else
									currentRect.Offset( previousButtonRect.Width + 10, 0 );
							}
							else
							{
								// Going one level deeper steps right and 8 pixels down in Full
								// style.
								if(addNewBox != null && addNewBox.Style == AddNewBoxStyle.Full)
									currentRect.Offset( previousButtonRect.Width + 10, 8 );
								else
									currentRect.Offset( previousButtonRect.Width + 10, 0 );
							}

							// Full style draws an elbow from just inside the parent button's
							// bottom right corner to the new button's left edge, ending 4 pixels
							// above its bottom.
							if(addNewBox != null && addNewBox.Style == AddNewBoxStyle.Full)
							{
								connectorRect.Y		= prevButtonBaseRect.Bottom;

								connectorRect.X		= prevButtonBaseRect.Right - 8;

								connectorRect.Width = currentRect.Left - connectorRect.Left;									
								connectorRect.Height = currentRect.Bottom - 4 - connectorRect.Top;
							}
							else
							{
								// Compact style draws a one pixel horizontal line at the vertical
								// middle between the previous and the new button.
								connectorRect.Y		= currentRect.Top + currentRect.Height / 2 - 1;

								connectorRect.X		= previousButtonRect.Right ;

								connectorRect.Width = currentRect.Left - connectorRect.Left;
								connectorRect.Height = 1;
							}

							ButtonConnectorUIElement connectorElem = (ButtonConnectorUIElement)
								UIElement.ExtractExistingElement( oldChildren,
								typeof( ButtonConnectorUIElement ), true );

							if (null == connectorElem)
								connectorElem = new ButtonConnectorUIElement(this);


							connectorElem.Rect = connectorRect;

							// Make sure the connector lines don't go off available space in the grid to extreme right.
							// 
							if ( connectorRect.Right > rectInsideBorders.Right && 
								connectorRect.Left < rectInsideBorders.Right )
							{
								Rectangle tmp = connectorRect;
								tmp.Width = rectInsideBorders.Right - connectorRect.Left;

								connectorElem.Rect = tmp;
							}


							this.ChildElements.Add ( connectorElem );
						}

						AddNewRowButtonUIElement buttonElem = (AddNewRowButtonUIElement)
							UIElement.ExtractExistingElement( oldChildren,
							typeof( AddNewRowButtonUIElement ), true );

						if ( null == buttonElem )
						{
							buttonElem = new AddNewRowButtonUIElement( this, band );
						}
						else
						{
							buttonElem.Initialize( band );
						}

						buttonElem.Rect = currentRect;

						// Make sure the buttons don't go off available space in the grid to extreme right.
						// 
						if ( currentRect.Right > rectInsideBorders.Right && 
							currentRect.Left < rectInsideBorders.Right )
						{
							Rectangle tmp = currentRect;
							tmp.Width = rectInsideBorders.Right - currentRect.Left;

							buttonElem.Rect = tmp;
						}

                        buttonElem.Text = band.AddButtonCaptionResolved;

						// The unclipped rect is remembered so later offsets are computed from the
						// true layout size, not the narrowed one.
						previousButtons[ bandLevel ] = buttonElem;
						prevBand = band;
						previousButtonRect = currentRect;

						this.ChildElements.Add ( buttonElem );
					}
				}
			}
		}
		#endregion PositionChildElements

		#region IsAccessibleElement
		/// <summary>
		/// Returns true if this element corresponds to an accessible entity
		/// </summary>
		public override bool IsAccessibleElement
		{
			get {return true;}
		}
		#endregion IsAccessibleElement

		#region AccessibleObject
		/// <summary>
		/// returns the accessible object that corresponds to this element
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
                // create accessible object if necessary
				if (this.accessibleObject == null)
					this.accessibleObject = this.AddNewBox.Layout.Grid.CreateAccessibilityInstance( this );

				return this.accessibleObject;
			}
		}
		#endregion AccessibleObject

		#region UIRole
		/// <summary>
		/// Overridden. Returns the <see cref="UIRole"/>
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole( this.AddNewBox.Layout, StyleUtils.Role.AddNewBox );
			}
		}
		#endregion UIRole
        
        #region IsUiaElement

        ///<inheritDoc/>
        public override bool IsUiaElement
        {
            get { return true; }
        }

        #endregion // IsUiaElement

        #region CreateUIAutomationProvider

        ///<inheritDoc/>
        protected override IRawElementProviderFragment CreateUIAutomationProvider()
        {
            return new AddNewBoxUIElementUiaProviderStub(this).Provider;
        }

        /// <summary>
        /// AddNewBoxUIElement automation provider stub.
        /// </summary>
        internal class AddNewBoxUIElementUiaProviderStub : UIElement.UIElementUIAProviderStub
        {
            /// <summary>
            /// Initializes a new instance of <see cref="AddNewBoxUIElementUiaProviderStub"/>
            /// </summary>
            /// <param name="addNewBoxUIElement"></param>
            internal AddNewBoxUIElementUiaProviderStub(AddNewBoxUIElement addNewBoxUIElement)
                : base(addNewBoxUIElement)
            { }

            #region Stub Members

            public AddNewBoxUIElement AddNewBoxUIElement { get { return Context as AddNewBoxUIElement; } }

            #endregion //Stub Members

            #region Overrides Stubs

            protected override string GetAutomationId()
            {
                return "AddNewBox";
            }

            public override ControlType GetControlType()
            {
                return ControlType.Group;
            }

            protected override bool GetIsKeyboardFocusable()
            {
                return true;
            }

            #endregion // Overrides Stubs
        }

        #endregion // CreateUIAutomationProvider
    }
}
