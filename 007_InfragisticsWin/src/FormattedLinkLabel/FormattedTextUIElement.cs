using System;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinSpellChecker;
namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// A BlockUIElement that represents the content in a <see cref="ParsedFormattedTextValue"/>.
	/// </summary>	
	public class FormattedTextUIElement : BlockUIElement
	{
		#region Private Vars

		/// <summary>
		/// Used as the link-label owner only when no FormattedLinkEmbeddableUIElement ancestor
		/// exists, and created on first use.
		/// </summary>
		private InternalFormattedLinkLabelOwner internalOwner;
		private FormattedTextUIStateInfo uiStateInfo;
		private ParsedFormattedTextValue formattedTextValue;
		private bool isDataFullyVisible;
		private bool processNextClick;

		private VAlign? defaultVerticalAlignment;
		private VerticalDistribution? verticalDistribution;

		#endregion // Private Vars

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="FormattedTextUIElement"/> with an <see cref="UIElement"/>.
		/// </summary>
		public FormattedTextUIElement( UIElement parent ) : base( parent )
		{
			this.Initialize( new NodeRoot( ) );
		}

		#endregion // Constructor

		#region Methods

		#region InternalSetParent

		internal void InternalSetParent( UIElement parent )
		{
			// Sets the parent field directly so the one cached text element can move between this
			// element and a scroll container without being recreated.
			this.parentElement = parent;
		}

		#endregion // InternalSetParent 

		#region UIStateInfo

		internal override FormattedTextUIStateInfo UIStateInfo
		{
			get
			{
				if ( null == this.uiStateInfo )
					this.uiStateInfo = new FormattedTextUIStateInfo( this );

				return this.uiStateInfo;
			}
		}

		#endregion // UIStateInfo 

		#region InternalOwner

		internal InternalFormattedLinkLabelOwner InternalOwner
		{
			get 
			{
				if ( null == this.internalOwner )
					this.internalOwner = new InternalFormattedLinkLabelOwner( this );

				return this.internalOwner;
			}
		}

		#endregion // InternalOwner 

		#region LinkLabelOwner

		internal IFormattedLinkLabelOwner LinkLabelOwner
		{
			get
			{
				FormattedLinkEmbeddableUIElement embeddable = (FormattedLinkEmbeddableUIElement)
					this.GetAncestor( typeof( FormattedLinkEmbeddableUIElement ) );
				if ( null != embeddable )
					return embeddable.LinkEditorInfo;

				return this.InternalOwner;
			}
		}

		#endregion // LinkLabelOwner 

		#region GetElementFromPoint

		internal UIElement GetElementFromPoint( Point mousePos, UIElementInputType inputType )
		{
			return this.ElementFromPoint( mousePos, inputType );
		}

		#endregion // GetElementFromPoint 

		#region PositionElementsHelper

		/// <summary>
		/// With setElemRectToIdealSize the element is grown to at least the content size, and its
		/// children are marked clean. For example, a 100x20 layout with 150x40 content gives a
		/// 150x40 rect.
		/// </summary>
		internal Size PositionElementsHelper( Rectangle layoutRect, bool setElemRectToIdealSize )
		{
			ParsedFormattedTextValue value = this.Value;
			Size retVal = Size.Empty;

			if ( setElemRectToIdealSize )
				this.rectValue.Location = layoutRect.Location;

			// A null value counts as fully visible.
			this.isDataFullyVisible = null == value || value.RootNode.PositionElements( this.LinkLabelOwner, this, 
				layoutRect, setElemRectToIdealSize, out retVal );

			if ( setElemRectToIdealSize )
			{
				Rectangle elemRect = layoutRect;
				elemRect.Width = Math.Max( elemRect.Width, retVal.Width );
				elemRect.Height = Math.Max( elemRect.Height, retVal.Height );
				this.rectValue = elemRect;

				this.childElementsCollectionDirty = false;
			}

			FormattedTextEditInfo editInfo = this.UIStateInfo.EditInfo;

			// place the caret on top of all other elements. yes that means
			// the edit operation indicator would be positioned under it
			//
			if ( null != editInfo && null != editInfo.CaretElement )
				this.ChildElements.Add( editInfo.CaretElement );

			return retVal;
		}

		#endregion // PositionElementsHelper		

		#region GdiDrawStringFlags

		/// <summary>
		/// Returns the flags used when drawing the text with <seealso cref="DrawUtility.DrawString(Graphics,string,Font,Brush,Rectangle,GdiDrawStringFlags)"/>
		/// </summary>
		protected internal virtual GdiDrawStringFlags GdiDrawStringFlags
		{
			get { return DrawUtility.GetGdiDrawStringFlags(this); }
		}

		#endregion //GdiDrawStringFlags

		#region InitAppearanceInternal

		internal void InitAppearanceInternal( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			this.InitAppearance( ref appData, ref flags );
		}

		/// <summary>
		/// Allows a derived class to initialize appdata using data from other properties in the derived class
		/// </summary>
		/// <param name="appData"></param>
		/// <param name="flags"></param>
		/// <param name="customArea"></param>
		internal void InitCustomAppearanceInternal( ref AppearanceData appData, ref AppearancePropFlags flags, string customArea )
		{
			this.InitCustomAppearance( ref appData, ref flags, customArea );
		}

		#endregion // InitAppearanceInternal

		#region OnLinkClicked

		internal void OnLinkClickedInternal( LinkClickedEventArgs e )
		{
			this.OnLinkClicked( e );
		}

		#endregion // OnLinkClicked

		#region DefaultVerticalAlignment

		internal VAlign? DefaultVerticalAlignment
		{
			get { return this.defaultVerticalAlignment; }
			set { this.defaultVerticalAlignment = value; }
		}

		#endregion // DefaultVerticalAlignment 
        
		#region VerticalDistribution

		internal VerticalDistribution? VerticalDistribution
		{
			get { return this.verticalDistribution; }
			set { this.verticalDistribution = value; }
		}

		#endregion // VerticalDistribution 
        
		#region ShouldIncludeSpaceAfterParagraph

		internal virtual bool ShouldIncludeSpaceAfterParagraph
		{
			get 
			{ 
				FormattedLinkEmbeddableUIElement embeddableElem = this.Parent as FormattedLinkEmbeddableUIElement;
				if ( null == embeddableElem )
					return true;

				return embeddableElem.LinkEditor.ShouldIncludeSpaceAfterParagraph;
			}
		}

		#endregion // ShouldIncludeSpaceAfterParagraph 

		#region UseForeColorWhenDisabled

		internal virtual bool UseForeColorWhenDisabled
		{
			get { return false; }
		}

		#endregion // UseForeColorWhenDisabled 

		#endregion // Methods

		#region Properties
		
		#region Public Properties

		#region Value

		/// <summary>
		/// The value that represents the content to display for this instance.
		/// </summary>
		public virtual ParsedFormattedTextValue Value 
		{
			get { return this.formattedTextValue; }

			set
			{
				if ( value != this.formattedTextValue )
				{
					ParsedFormattedTextValue oldValue = this.formattedTextValue;
					this.formattedTextValue = value;

					// A null value or root is replaced with an empty NodeRoot; a real root has its
					// text measurement cache cleared so the new owner re-measures it.
					NodeBase rootNode = value != null ? value.RootNode : null;

					if ( null == rootNode )
						rootNode = new NodeRoot( );
					else
						rootNode.ResetMeasurementCache( NodeBase.TextMeasureCacheCategory.All );

					this.Initialize( rootNode );
				}
			}
		}

		#endregion // Value 

		#region IsDataFullyVisible

		/// <summary>
		/// Indicates if all of the data is not clipped by the element bounds
		/// </summary>
		public bool IsDataFullyVisible
		{
			get { return this.isDataFullyVisible; }
		}

		#endregion // IsDataFullyVisible 

		#region AreLinksSupported

		/// <summary>
		/// When false, all links are treated as normal text
		/// </summary>
		public virtual bool AreLinksSupported
		{
			get { return true; }
		}

		#endregion // AreLinksSupported 

		#region OnLinkClicked

		// The link was clicked
		//
		/// <summary>
		/// Called when a link is clicked
		/// </summary>
		/// <param name="e">Provides info about the link that was clicked.</param>
		protected virtual void OnLinkClicked( LinkClickedEventArgs e )
		{
			LinkEditorInfo.ProcessLinkClickedEvent( e, FormattedLinkEditor.VisitedLinks, this.InternalOwner );
		}

		#endregion // OnLinkClicked

		#region WrapText

		/// <summary>
		/// Determines whether or not text elements are should wrap when they exceed the remaining width of the parent.
		/// </summary>
		public virtual DefaultableBoolean WrapText
		{
			get { return this.InternalOwner.wrapText; }
			set { this.InternalOwner.wrapText = value; }
		}

		#endregion WrapText

		#endregion // Public Properties

		#endregion // Properties

		#region Methods
		
		#region Public Methods

		#region HasMouseActionAt

		/// <summary>
		/// Indicates if the given point has an associated action (ie. link)
		/// </summary>
		public bool HasMouseActionAt( Point point )
		{
            return this.HasMouseActionAt(point, null);
		}

		internal bool HasMouseActionAt(Point point, System.Windows.Forms.MouseEventArgs mouseEventArgs)
		{
            // Public callers get a synthetic single left-button click at the point.
            if (null == mouseEventArgs)
                mouseEventArgs = new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0);

			UIElement elem = this.GetElementFromPoint( point, UIElementInputType.MouseDownUp );
			NodeBase nodeElem = FormattedTextUIStateInfo.GetNode( elem );
			FormattedTextUIStateInfo stateInfo = UIStateInfo;

			// There must be a node with a mouse action, and links must be allowed by both the
			// owner and this element.
			return null != nodeElem && null != elem && null != stateInfo
				&& nodeElem.HasMouseActionAt( stateInfo, elem, mouseEventArgs ) && stateInfo.Owner.AreLinksSupported && this.AreLinksSupported;
		}

		#endregion // HasMouseActionAt 

		#endregion // Public Methods

        #region Private/Internal Methods

		#region InitCustomAppearance

		protected virtual void InitCustomAppearance(ref AppearanceData appData, ref AppearancePropFlags flags, string customArea)
		{
		}

		#endregion // InitCustomAppearance

		#region InitAppearance

		/// <summary>
		/// Initializes an AppearanceData based on the current state of the element.
		/// </summary>
		/// <param name="appData">AppearanceData structure to be initialized.</param>
		/// <param name="flags">Flags that indicate which values need to be initialized.</param>
		protected override void InitAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			base.InitAppearance( ref appData, ref flags );

			// In edit mode the edit info's cursor wins, and its flag is removed so later
			// appearance merges do not overwrite it.
			if ( 0 != ( (long)AppearancePropFlags.Cursor & (long)flags ) && this.UIStateInfo.IsInEditMode )
			{
				FormattedTextEditInfo editInfo = this.UIStateInfo.EditInfo;

				Cursor cursor = editInfo != null ? editInfo.ResolveCursor() : null;

				if ( null != cursor )
				{
					appData.Cursor = cursor;
					flags = flags ^ AppearancePropFlags.Cursor;
				}
			}
		}
 
		#endregion // InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Called to position the child elements of this element (Parent classes should override this to position their children).
		/// </summary>
		/// <remarks>
		/// <p class="body">Classes with child elements should implement PositionChildElements to calculate the preferred 
		/// sizes of their child elements.</p>
		/// <p class="body">Note that the framework will also call PositionChildElements to 
		/// position the child elements when necessary to do so, however classes should implement this method to 
		/// set the preferred size of the Rect of the child elements according to their content.</p>
		/// <p class="body">Classes that use a <see cref="LayoutManager"/> to layout their child elements should 
		/// call the PositionWithManager method on their elements in any implementation of PositionChildElements.</p>
		/// </remarks>
		protected override void PositionChildElements()
		{
			this.PositionElementsHelper( this.Rect, false );

			base.PositionChildElements( );
		}

		#endregion // PositionChildElements

		#region OnMouseMove

		/// <summary>
		/// Called when the mouse has moved over the element
		/// </summary>
		protected internal override void OnMouseMove( System.Windows.Forms.MouseEventArgs e )
		{
			base.OnMouseMove( e );

			Point mousePos = new Point( e.X, e.Y );
			UIElement elemUnderMouse = this.GetElementFromPoint( mousePos, UIElementInputType.MouseClick );

			this.UIStateInfo.OnMouseMove( elemUnderMouse, e );		
		}
        
		#endregion // OnMouseMove

		#region OnMouseLeave

		/// <summary>
		/// Called after the mouse leaves the element
		/// </summary>
		protected internal override void OnMouseLeave( )
		{
			this.UIStateInfo.SyncElemUnderMouse( null );
			base.OnMouseLeave( );
		}

		#endregion // OnMouseLeave 

		#region OnClick

		/// <summary>
		/// Called when the element is clicked
		/// </summary>
		protected internal override void OnClick( )
		{
			// Only a click that follows a mouse down this element handled is processed, and only
			// once.
			if ( this.processNextClick )
			{
				this.processNextClick = false;

				Point mousePos = this.UIStateInfo.GetCurrMousePos();
				UIElement elemUnderMouse = this.GetElementFromPoint( mousePos, UIElementInputType.MouseClick );

				if ( null != elemUnderMouse )
					this.UIStateInfo.OnElementClicked( elemUnderMouse, mousePos );
			}

			base.OnClick( );
		}
        
		#endregion // OnClick 

		#region OnDoubleClick

		/// <summary>
		/// Called when the element is double clicked
		/// </summary>
		protected internal override void OnDoubleClick(bool adjustableArea) 
		{
			Point mousePos = this.UIStateInfo.GetCurrMousePos();
			UIElement elemUnderMouse = this.GetElementFromPoint( mousePos, UIElementInputType.MouseDoubleClick );

			if ( null != elemUnderMouse )
				this.UIStateInfo.OnElementDoubleClicked( elemUnderMouse, mousePos );

			base.OnDoubleClick(adjustableArea);
		}
        
		#endregion // OnDoubleClick 

		#region OnMouseDown

		/// <summary>
		/// Called when an a mouse is clicked over the element.
		/// </summary>
		/// <param name="mouseArgs"></param>
		/// <param name="adjustableArea"></param>
		/// <param name="captureMouseForElement"></param>
		/// <returns>Returns true if the message should be eaten and false if it should be propogated.</returns>
		protected internal override bool OnMouseDown( System.Windows.Forms.MouseEventArgs mouseArgs, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			FormattedLinkEmbeddableUIElement editorElem = 
				(FormattedLinkEmbeddableUIElement)this.GetAncestor( typeof( FormattedLinkEmbeddableUIElement ) );

			// Check to see if this element is within the FormattedLinkEmbeddableUIElement. If so then don't
			// send the mouse down event to the formatted link editor.
			// 
			FormattedLinkEditor linkEditor = null != editorElem ? editorElem.LinkEditor : null;
			if ( null != linkEditor )
			{
				// Marks the editor as processing this mouse down so the embeddable element does
				// not raise a second mouse-down event; the finally block clears it only if it
				// still points to this element.
				linkEditor.processingMouseDownOnFormattedTextElem = editorElem;
				linkEditor.processingMouseDownOnFormattedTextElem_MousePoint = new Point( mouseArgs.X, mouseArgs.Y );
			}

			try
			{
				bool notifyParent;
				bool eatMsg = this.ProcessMouseDownHelper( editorElem, mouseArgs, adjustableArea, ref captureMouseForElement, out notifyParent );
                
				if ( ! eatMsg && notifyParent )
					return base.OnMouseDown(mouseArgs, adjustableArea, ref captureMouseForElement);

				return eatMsg;
			}
			finally
			{
				if ( null != linkEditor && linkEditor.processingMouseDownOnFormattedTextElem == editorElem )
					linkEditor.processingMouseDownOnFormattedTextElem = null;
			}
		}

		/// <summary>
		/// Helper that determines if the element should eat the mouse message.
		/// </summary>
		/// <param name="editorElem">The editor element.</param>
		/// <param name="mouseArgs">Mouse args.</param>
		/// <param name="adjustableArea">Determines whether the mouse down happened over the adjustable area</param>
		/// <param name="captureMouseForElement">Identifies the element that receives the mouse messages</param>
		/// <param name="notifyParent">if <b>true</b> base.OnMouseDown is called if and only if the msg is not eaten</param>
		/// <returns></returns>
		private bool ProcessMouseDownHelper( EmbeddableUIElementBase editorElem, System.Windows.Forms.MouseEventArgs mouseArgs, bool adjustableArea, ref UIElement captureMouseForElement, out bool notifyParent )
		{
			notifyParent = true;
			this.processNextClick = false;

			FormattedTextUIStateInfo stateInfo = this.UIStateInfo;

			#region Check to See if the mouse down was on the edit or button elements and walk the ancestor chain to see if it's within an ButtonUIElement

			Point point = new Point(mouseArgs.X, mouseArgs.Y);

			UIElement elem = this.GetElementFromPoint( point, UIElementInputType.MouseDownUp );
            NodeBase nodeBase = FormattedTextUIStateInfo.GetNode( elem );

			if(  nodeBase != null && elem != null )
			{
				bool lastSelChangedExternally = false;

				bool hasActionAtPoint = this.HasMouseActionAt( point );
				bool eatMsg = hasActionAtPoint;

				#region Embeddable became active

				if ( null != editorElem )
				{
					bool wasInEditMode = editorElem.IsInEditMode;
					// Once already in edit mode, the message is always eaten at first; handlers of
					// the raised event can change that and NotifyParentElement.
					eatMsg |= wasInEditMode;

					if ( null != stateInfo.EditInfo )
						stateInfo.EditInfo.selectionChangedExternallyFlag = false;

					EmbeddableClickEventArgs.EmbeddableElementType actionType = EmbeddableClickEventArgs.EmbeddableElementType.Text;
					if ( hasActionAtPoint )
						actionType = EmbeddableClickEventArgs.EmbeddableElementType.Link;

					EmbeddableMouseDownEventArgs mouseDownEventArgs = new EmbeddableMouseDownEventArgs( editorElem, actionType, mouseArgs );
					mouseDownEventArgs.EatMessage = eatMsg;
					mouseDownEventArgs.NotifyParentElement = notifyParent;

					editorElem.RaiseMouseDownEvent( mouseDownEventArgs );

					eatMsg = mouseDownEventArgs.EatMessage;
					notifyParent = mouseDownEventArgs.NotifyParentElement;

					// we now need to eat the actual click - cannot just set caught var
					if (!wasInEditMode && editorElem.IsInEditMode)
					{
						FormattedTextEditInfo editInfo = this.UIStateInfo.EditInfo;
						if (editInfo != null)
						{
							lastSelChangedExternally = editInfo.selectionChangedExternallyFlag;
							editInfo.selectionChangedExternallyFlag = false;

							if ( hasActionAtPoint && eatMsg )
								editInfo.processNextLinkClick = true;
						}
					}
				}
				#endregion // Embeddable became active

				if ( eatMsg )
				{
					bool captureMouse;
					stateInfo.OnElementMouseDown( elem, mouseArgs, out captureMouse, lastSelChangedExternally);
					
					if ( captureMouse )
						captureMouseForElement = this;

					// Arms OnClick to handle the click that follows this eaten mouse down.
					this.processNextClick = true;

					return true;
				}
				else if ( ! notifyParent )
					return true;
			}

			#endregion //Check to See if the mouse down was on the edit or button elements and walk the ancestor chain to see if it's within an ButtonUIElement
            
			return false;
		}
        
		#endregion OnMouseDown		

		#region OnMouseUp
		
		/// <summary>
		/// Called when an a mouse is raised over the element.
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		protected internal override bool OnMouseUp( System.Windows.Forms.MouseEventArgs e )
		{
			Point mousePos = new Point( e.X, e.Y );

			UIElement elemUnderMouse = this.GetElementFromPoint( mousePos, UIElementInputType.MouseClick );
			
			this.UIStateInfo.OnElementMouseUp( elemUnderMouse, e );

			return base.OnMouseUp( e );
		}

		#endregion OnMouseUp

		#region OnAfterDraw

		/// <summary>
		/// Called after the element and its child elements were drawn.
		/// </summary>
		/// <param name="defaultDrawParams">An instance of UIElementDrawParams structure initailzed
		/// with origin point being the element's origin and the clipping region being rect inside
		/// boder. This structure is initialized with graphics and hdcs of the top most element. 
		/// You should use default draw params whereever possible for best drawing efficiency.</param>
		protected override void OnAfterDraw( ref UIElementDrawParams defaultDrawParams )
		{
			FormattedTextUIStateInfo stateInfo = this.UIStateInfo;

			if ( null != stateInfo )
				stateInfo.ClearCache( defaultDrawParams.Graphics );

			FormattedTextEditInfo editInfo = null != stateInfo ? stateInfo.EditInfo : null;
			if ( null != editInfo && editInfo.HasSpellCheckerTarget )
			{
				LinkEditorInfo linkEditorInfo = stateInfo.Owner as LinkEditorInfo;
				IUltraSpellChecker spellChecker = linkEditorInfo != null 
					? linkEditorInfo.Owner.GetSpellChecker( linkEditorInfo.OwnerContext )
					: null;

				if ( null != spellChecker )
				{
					// Caching is turned on around the spell checker's error drawing and turned off
					// right after.
					editInfo.BeginCaching( );
					spellChecker.DrawErrors(FormattedTextUtils.GetSpellCheckerTarget(editInfo), ref defaultDrawParams);

					editInfo.EndCaching( );
				}
			}

			base.OnAfterDraw( ref defaultDrawParams );
		}

		#endregion // OnAfterDraw

        #region InitializeTextSmoothingMode

		internal void InitializeTextSmoothingMode(NodeText n)
        {
            textSmoothingModeSetter.InitializeTextSmoothingMode( n );
        }

		#endregion // InitializeTextSmoothingMode

        #region DrawChildElements

        private Infragistics.Win.FormattedLinkLabel.PositionElementsCache.TextSmoothingModeSetter textSmoothingModeSetter;

		protected override void DrawChildElements(  ref UIElementDrawParams drawParams )
		{
			try
			{
				// The smoothing setter lasts only while children draw; the finally block restores
				// the Graphics state and replaces it with an empty setter so it keeps no Graphics
				// reference.
				this.textSmoothingModeSetter = new PositionElementsCache.TextSmoothingModeSetter(this.LinkLabelOwner, drawParams.Graphics );

				base.DrawChildElements( ref drawParams );
			}
			finally
			{
				this.textSmoothingModeSetter.RestoreTextSomoothingMode();
				this.textSmoothingModeSetter = new PositionElementsCache.TextSmoothingModeSetter(null, null);
			}
		}

		#endregion //DrawChildElements

		#region RightToLeft

		/// <summary>
		/// Indicates if the rectangle (and therefore the contents of this element) should be mirrored 
		/// when determining the appropriate position and size of the this element.
		/// </summary>
		public override RightToLeft RightToLeft
		{
			// For now return No always.
			// 
			get { return RightToLeft.No; }
		}

		#endregion //RightToLeft

		#endregion // Private/Internal Methods

		#endregion // Methods			
	}
}
