using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;  
using System.Windows.Automation.Provider;  
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Derived from UIElement. Represents the UI aspects of the group-by prompt and the
	/// column buttons used to specify and display groups
	/// </summary>
    public class GroupByBoxUIElement : UIElement
    {
		internal GroupByBoxUIElement( UIElement parent ) :
			base( parent )
		{			
		}


		/// <summary>
		/// GroupByBoxUIElement constructor.
		/// </summary>
		/// <param name="parent">Parent element</param>
		/// <param name="groupByBox">GroupByBox to which this element belongs.</param>
		public GroupByBoxUIElement( UIElement parent, GroupByBox groupByBox ):
			this( parent )
		{
			InitializeGroupByBox( groupByBox );
		}

		#region UI Automation

		/// <summary>
		/// Returns true since this element is exposed to UI Automation.
		/// </summary>
		public override bool IsUiaElement
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Creates the UI Automation provider for this element.
		/// </summary>
		protected override IRawElementProviderFragment CreateUIAutomationProvider()
		{
			return ((FragmentUIAProviderStub)new GroupByBoxUIElementUiaProviderStub(this)).Provider;
		}

		#endregion // UI Automation

		#region AccessibilityInstance

		private System.Windows.Forms.AccessibleObject accessibleObject;

		/// <summary>
		/// Gets the AccessibleObject associated with this element.
		/// </summary>
		/// <exception cref="System.Runtime.InteropServices.COMException">value returned is not a COM object (only happens in release builds).</exception>
		public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
				if (this.accessibleObject == null)
				{
					this.accessibleObject = this.GroupByBox.Layout.Grid.CreateAccessibilityInstance(this);
				}

				return this.accessibleObject;
			}
		}

		#endregion //AccessibilityInstance

		#region ContinueDescendantSearch

		/// <summary>
		/// Called when GetDescendant() is called on the parent of this element. GetDescedant() allows
		/// the caller to get a child element of this element that is associated with a particular context 
		/// object. For example, each UltraGridRow object creates a UIElement object to display it so any
		/// element within the hierarchy can call GetDescendant passing in 'typeof( UltraGridRow )' for the type.
		/// We need to know this so we don't spare time searching cell elements for this row if it does not
		/// contain cells (such as if it acts as the header row for its chldren) or if it will never contain any.
		/// </summary>
		/// <param name="type">A Type object which specifies what type object is being sought. CreateElementsForRows
		/// should first call the method on its parent element and should only continue the search if the 
		/// method returns true.</param>
		/// <param name="contexts">An array contains objects that pertain to the search. If contexts.Length is 0 then no
		/// search is being performed.
		/// </param>
		/// <returns>True if the seaching should continue, false otherwise</returns>
		protected override bool ContinueDescendantSearch( System.Type type, object[] contexts )
		{
			if ( typeof( DataAreaUIElement ) == type ||
				typeof( AddNewBoxUIElement ) == type ) 
			{
				// The group-by box never contains data area or add-new box elements, so searches
				// for them stop here.
				Debug.Assert(this.Parent is UltraGridUIElement);
				return false;
			}


			if ( contexts != null ) 
			{
				for ( int i = 0; i < contexts.Length; i ++ ) 
				{
					object context = contexts[i];

					if ( context != null )
					{
						// Rows, cells, scroll regions and the add-new box are never found inside
						// the group-by box, so searches keyed on them are cut off.
						if ( context is UltraGridRow ||
							context is UltraGridCell ||
							context is RowScrollRegion ||								
							context is ColScrollRegion ||
							context is AddNewBox 
							)
						{
							Debug.Assert(this.Parent is UltraGridUIElement);
							return false;
						}
					}
				}
			}


			return true;
		}
		
		#endregion // ContinueDescendantSearch
		
		private TextProviderBase PromptProvider
		{			
			get 
			{
				// Created lazily and kept, so the same prompt provider is reused across layout
				// passes.
				if ( this.promptProvider == null )
					this.promptProvider = new GroupByBoxPromptProvider( this );
				
				return this.promptProvider;
			}
		}


		/// <summary>
		/// Returns the <see cref="GroupByBox"/> object associated with this element.
		/// </summary>
		/// <value>The <see cref="GroupByBox"/> object associated with this element</value>
		public GroupByBox GroupByBox
		{
			get 
			{
				return (GroupByBox)PrimaryContext;
			}
		}


		internal void InitializeGroupByBox( GroupByBox groupByBox )
		{
			PrimaryContext = groupByBox;
		}

		/// <summary>
		/// Implements the GetContext method which allows the caller to get a particular 
		/// type object corresponding to this element.
		/// </summary>
		/// <param name="type">A Type object which specifies what type object is being sought.</param>
		/// <param name="checkParentElements">
		/// This can contain one of the following values:
		/// <dl>
		///		<dt>True</dt>
		///		<dd>Specifies that the search extends to the parent elements hieararchical chain</dd>
		///		<dt>False</dt>
		///		<dd>Limits the search to the context of this element only</dd>
		/// </dl>
		/// </param>
		/// <returns>An object that is of the requested type.</returns>
		public override object GetContext(System.Type type, bool checkParentElements)
		{
			if ( typeof( GroupByBox ) == type )
				return this.PrimaryContext;

			if ( typeof( SpecialBoxBase ) == type )
				return this.PrimaryContext;

			return base.GetContext( type, checkParentElements );
		}

		/// <summary>
		/// Returns the BorderStyle for the group by box
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// return button box border style
				if ( null != this.GroupByBox &&
					this.GroupByBox.BorderStyle != UIElementBorderStyle.Default )
					return this.GroupByBox.BorderStyle;

				return UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// Called when the element's apppearance needs to be initialized.
		/// </summary>
        /// <param name="appearance">An uninitialized AppearanceData struct</param>
        /// <param name="requestedProps">Flags specifying properties that should be initialized by this object if
        /// they're needed. Setting each property's flag back to zero indicates that the particular property
        /// needs no further resolution (this should be done by the element itself).</param>
		protected override void InitAppearance( ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps )
		{
			this.GroupByBox.ResolveAppearance( ref appearance, requestedProps );
		}

		/// <summary>
		/// Positions the child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The old children are detached so matching elements can be extracted and reused while
			// a fresh collection is built.
			UIElementsCollection colPrevChildElements = this.childElementsCollection;
			this.childElementsCollection = null;

			GroupByBox groupByBox = this.GroupByBox;

			Size sizePrompt = groupByBox.PromptSize;
			GroupByBox.ButtonDefinition [] buttons = groupByBox.GetButtons();

			Rectangle rectPrompt = Rectangle.Empty;


			// With no buttons only the prompt is shown, placed 6 pixels in from the left and inset
			// 6 pixels top and bottom.
			if ( 0 == buttons.Length )
			{
				GroupByBoxPromptUIElement promptUIElement = (GroupByBoxPromptUIElement)UIElement.ExtractExistingElement(
					colPrevChildElements, typeof( GroupByBoxPromptUIElement ), true );

				if ( null == promptUIElement )
					promptUIElement = new GroupByBoxPromptUIElement( this, this.PromptProvider );

				promptUIElement.InitProvider( this.PromptProvider );
               
				// Rectangle the UIElement that will be positioned at the current
				// top (offset-wise) to the sizePrompt size.
				Rectangle rectInsideBorders = this.RectInsideBorders;
				rectPrompt = new Rectangle( rectInsideBorders.Left + 6, rectInsideBorders.Top,
					sizePrompt.Width, rectInsideBorders.Height );
				rectPrompt.Inflate( 0, -6 );

				if ( groupByBox.HasPromptAppearance )
				{
					HAlign textHAlign = groupByBox.PromptAppearance.TextHAlign;
					// Alignment is applied only when the prompt appearance sets it; horizontal
					// alignment uses the inner rect less 6 pixels on each side.
					if ( textHAlign != HAlign.Default )
						DrawUtility.AdjustHAlign( textHAlign, ref rectPrompt, Rectangle.Inflate( rectInsideBorders, -6, 0 ) );

					VAlign textVAlign = groupByBox.PromptAppearance.TextVAlign;
					if ( textVAlign != VAlign.Default )
						DrawUtility.AdjustVAlign( textVAlign, ref rectPrompt, rectInsideBorders );
				}

				promptUIElement.Rect = rectPrompt;

				this.ChildElements.Add( promptUIElement );
			}
			else
			{
				// With buttons present the prompt takes no width and a 4 pixel height, so the
				// first button starts just below the top.
				rectPrompt = this.Rect;
				rectPrompt.Width = 0;
				rectPrompt.Height = 4;
			}


			// now position the buttons, having the buttons's left aligned to a little bit of
			// the left of the prompt
			Rectangle rectCurButton = new Rectangle( this.Rect.Left + 6, rectPrompt.Bottom + 2, 
				2 + sizePrompt.Width, 2 + sizePrompt.Height );
			rectCurButton.Width = 0;

            // In Full style each button is placed half a button height below the previous one,
            // giving the staircase; the starting rect is lifted by half a height so the first
            // button is not offset.
            if (this.GroupByBox.Style == GroupByBoxStyle.Full)
				rectCurButton.Y -= rectCurButton.Height / 2;

			UIElementsCollection colUIElements = new UIElementsCollection( buttons.Length );

			if ( buttons != null && buttons.Length > 0 )
			{
				for ( int i = 0; i < buttons.Length; i ++ )
				{
					// caption can be null in program mode
					if ( null != buttons[i].Caption )
					{
						UIElement uiCurrent = null;
						// Column definitions become buttons and the rest become band labels, each
						// reusing a previous element of the same type when one exists.
						if ( null != buttons[i].column )
						{
							uiCurrent = (GroupByButtonUIElement)UIElement.ExtractExistingElement(
								colPrevChildElements, typeof( GroupByButtonUIElement ), true );

							if ( null == uiCurrent )
								uiCurrent = new GroupByButtonUIElement( this, buttons[i] );

							((GroupByButtonUIElement)uiCurrent).Initialize( buttons[i] );
						}
						else
						{
							uiCurrent = (GroupByBandLabelUIElement)UIElement.ExtractExistingElement(
								colPrevChildElements, typeof( GroupByBandLabelUIElement ), true );

							if ( null == uiCurrent )
								uiCurrent = new GroupByBandLabelUIElement( this, buttons[i] );

							((GroupByBandLabelUIElement)uiCurrent).init( buttons[i] );

						}
						System.Diagnostics.Debug.Assert( uiCurrent != null );

						Size buttonSize = groupByBox.GetButtonSize( buttons[i] );

						// move down the button element
						Rectangle rectButton = new Rectangle( rectCurButton.Right + 10, rectCurButton.Top + 
							( this.GroupByBox.Style == GroupByBoxStyle.Full ? rectCurButton.Height / 2 : 0 ), buttonSize.Width, buttonSize.Height );

						// draw the connecting lines
						if ( colUIElements.Count > 0 )
						{
							Rectangle rectLine = Rectangle.Empty;
							// In Full style the connector runs from 8 pixels left of the previous
							// button's right edge at its bottom, down to 4 pixels above the new
							// button's bottom.
							if ( GroupByBoxStyle.Full == this.GroupByBox.Style )
							{
								rectLine.Y = rectCurButton.Bottom;
								rectLine.X = rectCurButton.Right - 8;
								rectLine.Width = rectButton.Left - rectLine.Left;
								rectLine.Height = rectButton.Bottom - 4 - rectLine.Top; 
							}
							else
							{
								// In the flat style the connector is a horizontal line from the
								// previous button's right edge to the new button, at mid height,
								// as thick as the connector border, with Default treated as Solid
								// and 2 pixels when there is no layout.
								rectLine.Y = ( rectCurButton.Top + rectCurButton.Bottom ) / 2;
								rectLine.X = rectCurButton.Right;
								rectLine.Width = rectButton.Left - rectLine.Left;
								
								UIElementBorderStyle buttonConnectorBorderStyle = this.GroupByBox.ButtonConnectorStyle;
								if ( buttonConnectorBorderStyle == UIElementBorderStyle.Default )
									buttonConnectorBorderStyle = UIElementBorderStyle.Solid;

								if ( null != this.GroupByBox.Layout )
									rectLine.Height = this.GroupByBox.Layout.GetBorderThickness( buttonConnectorBorderStyle );
								else
									rectLine.Height = 2;
							}

							ButtonConnectorUIElement elemButtonConnector = new ButtonConnectorUIElement( this );
							elemButtonConnector.Rect = rectLine;
							this.ChildElements.Add( elemButtonConnector );
						}


						uiCurrent.Rect = rectButton;

						// keep track of the ui elements, so we can determine whether to add a
						// line connector or not
						colUIElements.Add( uiCurrent );
						
						// save the last rect for computing the distance to the next button
						rectCurButton = rectButton;
					}
				}
			}

			// add the buttons to the parent element, children collection
			for ( int i = 0; i < colUIElements.Count; i ++ )
				this.ChildElements.Add( colUIElements[i] );

			// Elements that were not reused are dropped with the old collection.
			if ( colPrevChildElements != null )
				colPrevChildElements.Clear();

			colPrevChildElements = null;
		}

		/// <summary>
		/// This property is not used for this element so it is returning protected so that
		/// it does not get exposed in the docs.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}

		#region IsAccessibleElement
        
		/// <summary>
		/// Returns/sets whether the element is exposed in the accessibility object hierarchy.
		/// </summary>
		/// <remarks>
		/// <p class="body">The default implementation returns <b>false</b>.</p>
		/// <p class="note">
		/// <b>Note: </b>if you override this property and return <b>true</b> you must also override the <see cref="AccessibilityInstance"/> property and return an instance of an object that derives from AccessibleObject.
		/// </p>
		/// </remarks>
		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}

		#endregion //IsAccessibleElement

		#region GetUIRole

        /// <summary>
        /// Used to obtain the AppStyling UIRole that is associated with this element. Specific element classes will override this and 
        /// return the appropriate values. 
        /// </summary>
        /// <remarks>
        /// <p class="body">Certain UIElement classes, such as GroupByBoxUIElement class, have corresponding roles. Those elements 
        /// will override this method and return the associated role. Other elements will simply return Null. This 
        /// method serves as a convenience when you need to dynmically get the role.</p>
        /// </remarks>
        public override UIRole UIRole
        {
            get
            {
                return StyleUtils.GetRole(this.GroupByBox.Layout, 
                    StyleUtils.Role.GroupByBox);
            }
        }

        #endregion // GetUIRole

		private GroupByBoxPromptProvider promptProvider;

        #region StubSupport

        internal class GroupByBoxUIElementUiaProviderStub : UIElement.UIElementUIAProviderStub
        {
            internal GroupByBoxUIElementUiaProviderStub(GroupByBoxUIElement groupByBoxUIElement)
                : base(groupByBoxUIElement)
            {
            }

            /// <summary>
            /// Gets the underlying groupByBoxUIElement object as a <see cref="GroupByBoxUIElement"/>.
            /// </summary>
            public GroupByBoxUIElement GroupByBoxUIElement
            {
                get { return this.Context as GroupByBoxUIElement; }
            }

			#region GetAutomationId

			protected override string GetAutomationId()
			{
				return "GroupByBox";
			}

			#endregion // GetAutomationId

			/// <summary>
			/// Return the control type for the element.
			/// </summary>
			/// <remarks>For example a CalcElement has a control type of ControlType.Spinner</remarks>
			public override System.Windows.Automation.ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.Group;
            }

			#region GetIsKeyboardFocusable

			/// <summary>
			/// True if the element can accept input focus via keyboard
			/// </summary>
			protected override bool GetIsKeyboardFocusable()
			{
				return true;
			}

			#endregion // GetIsKeyboardFocusable
		}

        #endregion StubSupport
    }

	/// <summary>
	/// Derived from UltraGridSpecialRowBase. 
	/// Used to act as a placeholder row at the bottom of the band.
	/// </summary>
    [LocalizedDescription("LD_UltraGridPlaceholderRow")]
    public class UltraGridPlaceholderRow : UltraGridSpecialRowBase 
	{
		internal UltraGridPlaceholderRow (RowsCollection parentCollection)
			: base (parentCollection)
		{
		}


		// Use this to resolve the activation. Placeholder row
		// shouldn't be activatable.
		//
		internal override Activation ActivationResolvedInternal 
		{
			// Always Disabled, so the placeholder row can never be activated.
			get { return Activation.Disabled; }
		}
		internal override bool IsUIElementCompatible( UIElement parent, UIElement elem )
		{
			// Only placeholder row elements can be reused for this row.
			return elem is PlaceholderRowUIElement;
		}

		internal override bool HasSameContext( UIElement parent, UIElement elem )
		{
			PlaceholderRowUIElement rowElem = elem as PlaceholderRowUIElement;
			// A reused element must belong to this exact row instance, not just be a placeholder
			// element.
			return null != rowElem && this == rowElem.PlaceholderRow;
		}

        internal override UIElement CreateRowUIElement( UIElement parent )
        {
            return new PlaceholderRowUIElement( parent, this );
        }
        internal override void InitializeUIElement(UIElement elem)
        {
            PlaceholderRowUIElement placeholderElem = (PlaceholderRowUIElement)elem;
            placeholderElem.Initialize(this);
        }

        /// <summary>
		/// True if the row element is a place holder. Placeholder rows are usually
		/// used to represent the text which informs the user that no records have been added to the band.
		/// </summary>
		public override bool IsPlaceHolderRow
		{
			get
			{
				return true;
			}	
		}

        /// <summary>
        /// Convenience property which returns the resolved value of SpacingBefore based on
        /// the value of RowLayoutStyle
        /// </summary>
        internal override int RowSpacingBeforeResolvedBase
        {
            get
            {
                // Placeholder rows have no spacing before or after regardless of row layout style.
                return 0;
            }
        }

        /// <summary>
        /// Convenience property which returns the resolved value of SpacingAfter based on
        /// the value of RowLayoutStyle
        /// </summary>
        internal override int RowSpacingAfterResolvedBase
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
		/// Overridden. Returns false always. Used internally to determine whether a
		/// row should be separated from the previous row by a row seletor type line.
		/// </summary>
        internal override bool HasSpecialRowSeparatorBefore
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Overridden. Returns false always. Used internally to determine whether a
		/// row should be separated from the next row by a row seletor type line.
		/// </summary>
        internal override bool HasSpecialRowSeparatorAfter
		{
			get
			{
				return false;
			}
		}

        /// <summary>
        /// Returns the base height of the row.
        /// </summary>
        internal override int BaseHeight
        {
            get
            {
			    // A base height of 1 pixel.
			    return 1;
            }
        }

        /// <summary>
        /// Returns whether the row is hidden
        /// </summary>
        public override bool HiddenResolved
        {
            get 
            {
                // Never hidden, so the placeholder always takes part in layout.
                return false;
            }
        }
    }
}
