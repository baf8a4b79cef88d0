#pragma warning disable 1634, 1691
using System;
using System.Collections;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinSpellChecker;
using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// <see cref="ControlUIElementBase"/> derived element used to represent a <see cref="FormattedLinkEditor"/> control.
	/// </summary>
	public class FormattedLinkEmbeddableUIElement : EmbeddableEditorButtonUIElementBase
	{
		#region Private Vars

		/// <summary>
		/// Created lazily by the LinkEditorInfo property; Initialize re-initializes it only once it
		/// exists, so a reused element keeps one instance.
		/// </summary>
		private LinkEditorInfo linkEditorInfo;
		private FormattedTextUIElement formattedTextElem;
		/// <summary>
		/// Re-entrancy guard: set while PositionChildElements runs so a nested call returns at once
		/// and SyncOwnerInfo does not dirty the children mid-layout.
		/// </summary>
		private bool inPositionChildElements;

		#endregion // Private Vars 

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="FormattedLinkEmbeddableUIElement"/> class.
		/// </summary>
		/// <param name="parentElement">The parent element.</param>
		/// <param name="owner">The embeddable owner.</param>
		/// <param name="editor">The instance of the embeddable editor.</param>
		/// <param name="ownerContext">The context instance <b>from the owner</b>. 
		/// <b>Note</b>: This is <b>not</b> the context passed out
		/// of the element, and thus does not include the element itself.</param>
		/// <param name="includeEditElements">Indicates if the element should include any edit elements.</param>
		/// <param name="reserveSpaceForEditElements">Indicates whether the element should reserve space for the edit elements.</param>
		/// <param name="drawOuterBorders">Indicates if the element should draw a '3D' border 
		/// such as with the <see cref="EmbeddableElementDisplayStyle.Office2000"/>, <see cref="EmbeddableElementDisplayStyle.OfficeXP"/>, 
		/// <see cref="EmbeddableElementDisplayStyle.Office2003"/> and <see cref="EmbeddableElementDisplayStyle.VisualStudio2005"/> 
		/// <see cref="EmbeddableElementDisplayStyle">DisplayStyles</see>.</param>
		/// <param name="isToolTip">Indicates whether the element is being shown as part of a tooltip.</param>
		public FormattedLinkEmbeddableUIElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
			: base(parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip)
		{
		}

		#endregion // Constructor

		#region Properties

		#region Public Properties

		#region LinkEditor

		internal FormattedLinkEditor LinkEditor
		{
			get { return (FormattedLinkEditor)this.Editor; }
		}

		#endregion //LinkEditor

		#region LinkEditorInfo

		internal LinkEditorInfo LinkEditorInfo
		{
			get
			{
				if (null == this.linkEditorInfo)
					this.linkEditorInfo = new LinkEditorInfo(this.LinkEditor, this.Owner, this.OwnerContext);

				return this.linkEditorInfo;
			}
		}

		#endregion //LinkEditorInfo

		#region EditInfo

		/// <summary>
		/// Null unless the element is in edit mode and the editor reports this exact element as the
		/// one being edited, so other elements sharing the editor never see its edit state.
		/// </summary>
		internal FormattedTextEditInfo EditInfo
		{
			get
			{
				if (!this.IsInEditMode)
					return null;

				FormattedLinkEditor editor = this.LinkEditor;

				return editor.ElementBeingEdited == this
					? editor.EditInfo
					: null;
			}
		}

		#endregion // EditInfo

		#region DisplayStyle

		/// <summary>
		/// Falls back to Standard when there is no owner, and Standard turns off the
		/// active-appearance and display-style border logic below.
		/// </summary>
		internal EmbeddableElementDisplayStyle DisplayStyle
		{
			get
			{
				if (null != this.Owner)
				{
					EmbeddableElementDisplayStyle style = this.Owner.GetDisplayStyle(this.OwnerContext);

					return style;
				}
				else
					return EmbeddableElementDisplayStyle.Standard;
			}
		}

		#endregion //DisplayStyle

		#region DrawAsActive

		/// <summary>
		/// Returns true when the element should be drawn with its active appearance which
		/// includes any applicable <see cref="Appearance.ForeColor"/> and <see 
		/// cref="Appearance.BackColor"/>. The element is drawn with its active appearance 
		/// when the owner either returns <see cref="DefaultableBoolean.True"/> from its <see 
		/// cref="EmbeddableEditorOwnerBase.DrawAsActive">DrawAsActive</see> method or it returns 
		/// <see cref="DefaultableBoolean.Default"/> and the mouse is over the element and 
		/// hot-tracking is enabled as dictated by the owner's <see 
		/// cref="EmbeddableEditorOwnerBase.IsHotTrackingEnabled">IsHotTrackingEnabled</see> method.
		/// </summary>
		internal bool DrawAsActive
		{
			// Only non-Standard display styles can draw as active. An explicit True or False from
			// the owner wins; Default defers to hot-tracking and whether the mouse is over the
			// highest embeddable element.
			get
			{
				EmbeddableEditorBase editor = this.Editor;
				if (editor == null)
					return false;

				EmbeddableElementDisplayStyle style = this.DisplayStyle;

				if (style != EmbeddableElementDisplayStyle.Standard)
				{
					bool isActive = false;
					DefaultableBoolean drawAsActive = this.Owner.DrawAsActive(this.OwnerContext);

					if (DefaultableBoolean.True == drawAsActive)
						isActive = true;
					else if (DefaultableBoolean.False == drawAsActive)
						isActive = false;
					else if (this.Owner.IsHotTrackingEnabled(this.OwnerContext))
					{
						UIElement highLevelElem = this.HighestLevelEmbeddableElement;
						if (highLevelElem == null)
							highLevelElem = this;

						if (highLevelElem is EmbeddableUIElementBase)
						{
							if (((EmbeddableUIElementBase)highLevelElem).IsMouseOverElement)
								isActive = true;
						}
						else
						{
							// Compute whether the mouse is over the element ourselves since the
							// IsMouseOverElement property doesn't give the right value when
							// the mouse moves out of the window. Use the same logic as in EmbeddableEditorContainer.
							// 
							Point pt = System.Windows.Forms.Control.MousePosition;
							// The cursor is mapped into client coordinates only for a live control
							// with a handle; otherwise the element stays inactive rather than
							// testing a screen point.
							Control control = this.Owner.GetControl(this.OwnerContext);
							if (null != control && !control.IsDisposed && control.IsHandleCreated)
							{
								pt = control.PointToClient(pt);
								// Use the ClipRect instead of Rect because the clip rect accounts
								// for clipping by position within a region.
								// 
								if (highLevelElem.ClipRect.Contains(pt))
									isActive = true;
							}
						}
					}

					return isActive;
				}
				else
					return false;
			}
		}

		#endregion //DrawAsActive	

		#region FormattedTextElem

		internal FormattedTextUIElement FormattedTextElem
		{
			get
			{
				if (null == this.formattedTextElem)
					this.formattedTextElem = new FormattedTextUIElement(this);

				return this.formattedTextElem;
			}
		}

		#endregion // FormattedTextElem 

		#region ScrollableAreaElem

		/// <summary>
		/// Null until the text element exists; after that it is whatever ScrollableAreaUIElement
		/// ancestor the text element currently has, so it is null again when the text is parented
		/// directly to this element.
		/// </summary>
		internal ScrollableAreaUIElement ScrollableAreaElem
		{
			get
			{
				if (null == this.formattedTextElem)
					return null;

				return (ScrollableAreaUIElement)this.formattedTextElem.GetAncestor(typeof(ScrollableAreaUIElement));
			}
		}

		#endregion // ScrollableAreaElem 

		#region IsDataFullyVisible

		/// <summary>
		/// Indicates if all of the data is displayed within the bounds of the formatted text element.
		/// </summary>
		public override bool IsDataFullyVisible
		{
			get
			{
				FormattedTextUIElement textElem = (FormattedTextUIElement)this.GetDescendant(typeof(FormattedTextUIElement));

				return null != textElem && textElem.IsDataFullyVisible;
			}
		}

		#endregion // IsDataFullyVisible

		#endregion //Public Properties

		#endregion //Properties

		#region Methods

		#region Public Methods

		#region Initialize

		/// <summary>
		/// Initialization method that essentially replaces the constructor. Should be called after the element is created.
		/// </summary>
		/// <param name="owner">The embeddable owner.</param>
		/// <param name="editor">The instance of the embeddable editor.</param>
		/// <param name="ownerContext">The context instance <b>from the owner</b>. 
		/// <b>Note</b>: This is <b>not</b> the context passed out
		/// of the element, and thus does not include the element itself.</param>
		/// <param name="includeEditElements">Indicates if the element should include any edit elements.</param>
		/// <param name="reserveSpaceForEditElements">Indicates whether the element should reserve space for the edit elements.</param>
		/// <param name="drawOuterBorders">Indicates if the element should draw a '3D' border 
		/// such as with the <see cref="EmbeddableElementDisplayStyle.Office2000"/>, <see cref="EmbeddableElementDisplayStyle.OfficeXP"/>, 
		/// <see cref="EmbeddableElementDisplayStyle.Office2003"/> and <see cref="EmbeddableElementDisplayStyle.VisualStudio2005"/> 
		/// <see cref="EmbeddableElementDisplayStyle">DisplayStyles</see>.</param>
		/// <param name="isToolTip">Indicates whether the element is being shown as part of a tooltip.</param>
		public override void Initialize(EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, 
			object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
		{
			base.Initialize(owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);

			if (null != this.linkEditorInfo)
				this.linkEditorInfo.Initialize(((FormattedLinkEditor)editor), owner, ownerContext);
		}

		#endregion //Initialize

		#region GetContext

		/// <summary>
		/// Returns a context object based on the Type pass in or null if there is none.
		/// </summary>
		/// <param name="type">The Type that identified the context object to be returned or null.</param>
		/// <param name="checkParentElementContexts">If true, this object's ancestors will also be checked.</param>
		/// <returns>Returns the context object of the Type specified by the Type parameter or null if there is none.</returns>
		/// <remarks>
		/// <para class="body">This method checks the UIElement's child collection for a context that matches the Type passed in.
		/// If there isn't a context object of the requested type and <paramref name="checkParentElementContexts"/> is true 
		/// then it will walk up the parent chain looking for a context object of the correct type.</para>
		/// </remarks>
		public override object GetContext(Type type, bool checkParentElementContexts)
		{
			// A null type or any type that FormattedLinkEditor can be assigned to returns the
			// editor itself before the base lookup, so callers asking for a base editor type get
			// this editor.
			if (type == null || typeof(FormattedLinkEditor) == type || type.IsAssignableFrom(typeof(FormattedLinkEditor)))
			{
				FormattedLinkEditor editor = this.LinkEditor;

				if (null != editor)
					return editor;
			}

			return base.GetContext(type, checkParentElementContexts);
		}

		#endregion // GetContext

		#endregion //Public Methods
	
		#region Private\Internal Methods

		#region InitAppearance        

		/// <summary>
		/// Initializes an AppearanceData based on the current state of the element.
		/// </summary>
		/// <param name="appData">AppearanceData structure to be initialized.</param>
		/// <param name="requestedProps">Flags that indicate which values need to be initialized.</param>
		protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			// Tooltip appearance is applied first so the link editor and display-style merges
			// below fill only the properties it left requested.
			if ( this.IsToolTip )
				EmbeddableEditorBase.ApplyToolTipAppearance(ref appData, ref requestedProps, this);

			//
			// Then call the LinkEditor to merge it's settings
			//
			// NOTE:  LinkEditors appearance takes priority over the display style appearances.
			//
			EmbeddableElementDisplayStyle displayStyle = this.DisplayStyle;
			LinkEditorInfo info = this.LinkEditorInfo;
			// Resolved before the display style is merged so the editor's own settings take
			// priority over display-style defaults.
			info.ResolveAppearance(ref appData, ref requestedProps);

			EmbeddableEditorBase.MergeDisplayStyleAppearance( displayStyle, ref appData, ref requestedProps, this );

			EmbeddableEditorBase.MergeThemedEditAreaAppearance( this, ref appData, ref requestedProps );
		}

		#endregion // InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Creates any child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Child positioning can trigger itself again through SyncOwnerInfo or sizing; the
			// nested call is dropped, and the finally block always clears the flag.
			if ( this.inPositionChildElements )
				return;

			this.inPositionChildElements = true;

			try
			{
				// Sync this before PositionChildElements is called because the sizing could call it, and allowing the element to position
				// itself using the old data leads to flickering.
				this.SyncOwnerInfo();

				// we'll need to inset the rect by the border
				Rectangle rect = this.Rect;

				FormattedLinkEditor linkEditor = this.LinkEditor;
				EmbeddableEditorOwnerBase owner = this.Owner;
				object ownerContext = this.OwnerContext;

				// The border and padding total is split evenly, half per side. For example, a
				// total width of 6 moves X by 3 and reduces Width by 6.
				Size totalBorderPadding = new Size(0, 0);
				linkEditor.AdjustForBorderAndPadding(owner, ownerContext, ref totalBorderPadding);
				rect.X += totalBorderPadding.Width / 2;
				rect.Width -= totalBorderPadding.Width;
				rect.Y += totalBorderPadding.Height / 2;
				rect.Height -= totalBorderPadding.Height;

				//
				// Refresh the button elements used by the UltraTextEditor.
				//

				ICollection buttonElements = null;

				InkEditorPopupButtonUIElement inkButton	= null;

				// Buttons are created when edit elements are shown or only reserved;
				// CreateButtonElements shrinks rect by ref so the text keeps out of the button
				// area.
				if ( this.IncludeEditElements || this.ReserveSpaceForEditElements )
				{
					buttonElements = this.CreateButtonElements(
						ref rect, 
						this.IncludeEditElements, 
						this.DisplayStyle,						
						rect, 
						this.ChildElements );

					IInkProvider inkProvider = this.InkProvider;

					if (null != inkProvider && linkEditor.ResolveShowInkButton( inkProvider, owner, ownerContext ) )
					{		
						// Utilize cached InkEditorPopupButtonUIElement by extracting it from the collection so we don't 
						// have to re-allocate the pop button on each positioning.
						// 
						InkEditorPopupButtonUIElement existingInkButtonElem = (InkEditorPopupButtonUIElement)UIElement.ExtractExistingElement(
							(ArrayList)childElementsCollection, typeof( InkEditorPopupButtonUIElement ), true );
						inkButton = inkProvider.GetInkEditorPopupButtonUIElement( this, existingInkButtonElem );

						// The InkProvider.GetInkEditorPopupButtonUIElement method returns null when
						// an ink button is not to be shown.
						// 
						if ( null != inkButton )
						{
							Rectangle inkButtonRect = rect;			
				
							Size inkButtonSize;

							// With touch metrics the width is unbounded and only the height is
							// capped; otherwise the button is limited to a square as tall as the
							// area.
							if ( this.AreTouchMetricsEnabled )
								inkButtonSize = inkProvider.GetInkEditorPopupButtonSize( new Size( int.MaxValue, rect.Height ) );
							else
								inkButtonSize = inkProvider.GetInkEditorPopupButtonSize( new Size( rect.Height, rect.Height ) );
						
							// The ink button sits flush right and is centered vertically. For
							// example, in a 20-high rect a 16-high button is offset by 2.
							inkButtonRect.X = inkButtonRect.Right - inkButtonSize.Width;
							inkButtonRect.Width = inkButtonSize.Width;

							inkButtonRect.Y = inkButtonRect.Y + ( ( inkButtonRect.Height - inkButtonSize.Height ) / 2 );
							inkButtonRect.Height = inkButtonSize.Height;					

							inkButton.Rect = inkButtonRect;

							// The remaining text area loses the ink button's width from the right
							// side.
							rect = new Rectangle(rect.Location, new Size(rect.Width - inkButtonRect.Width, rect.Height));
						}
					}
				}

				// Always add the text element even in edit mode because an overlay will
				// be drawn in the area (either border or not) if the editor is in edit mode.
				//

				// Extract the scrollable area separately and wrap the formatted text element
				// within the scrollable area if it's not already so.
				// 
				ScrollableAreaUIElement scrollableAreaElem = (ScrollableAreaUIElement)UIElement.ExtractExistingElement(
					(ArrayList)childElementsCollection,
					typeof( ScrollableAreaUIElement ), true );

				// Clearing is safe because the scroll area and ink button were already taken out
				// of the old collection for reuse, and the text element is cached in a field.
				this.ChildElements.Clear( );
				
				FormattedTextUIElement textElem = this.FormattedTextElem;
				ScrollBarDisplayStyle scrollBarDisplayStyle = linkEditor.ScrollBarDisplayStyle;

				// We don't want the scrollbars in the tool tips.
				//
				if ( this.IsToolTip )
					scrollBarDisplayStyle = ScrollBarDisplayStyle.Never;

				// A scrollable wrapper is always used in edit mode, even when scrollbars are
				// Never, so the text is hosted in the container element during editing.
				if ( ScrollBarDisplayStyle.Never != scrollBarDisplayStyle || null != this.EditInfo )
				{
					if ( null == scrollableAreaElem )
						scrollableAreaElem = new ScrollableAreaUIElement( this, textElem );

					scrollableAreaElem.Rect = rect;

					// Always and Never set both bars directly. Automatic keeps the previous
					// visibility until the measurement below decides it.
					if ( ScrollBarDisplayStyle.Always == scrollBarDisplayStyle || ScrollBarDisplayStyle.Never == scrollBarDisplayStyle )
					{
						scrollableAreaElem.HorizScrollbarVisible = ScrollBarDisplayStyle.Always == scrollBarDisplayStyle;
						scrollableAreaElem.VertScrollbarVisible = ScrollBarDisplayStyle.Always == scrollBarDisplayStyle;
					}

					// Viewport is in container's coordinates. Container's coordinates are
					// same as the element's.
					//
					Rectangle viewPort = scrollableAreaElem.ViewPort;

					// This first measurement uses the viewport as the bars currently stand; for
					// Automatic it is compared with the area inside the borders, which is the
					// bar-free size.
					Size childSize = textElem.PositionElementsHelper( viewPort, true );

					if ( ScrollBarDisplayStyle.Automatic == scrollBarDisplayStyle )
					{
						Rectangle rectInsideBorders = scrollableAreaElem.RectInsideBorders;

						bool horizScrollbarNeeded = childSize.Width > rectInsideBorders.Width;
						bool vertScrollbarNeeded = childSize.Height > rectInsideBorders.Height;

						if ( scrollableAreaElem.HorizScrollbarVisible != horizScrollbarNeeded ||
							scrollableAreaElem.VertScrollbarVisible != vertScrollbarNeeded )
						{
							// Bars that are shown but not wanted are hidden, and the text is
							// re-measured at full size before deciding again.
							if ( scrollableAreaElem.HorizScrollbarVisible || scrollableAreaElem.VertScrollbarVisible )
							{
								scrollableAreaElem.HorizScrollbarVisible = false;
								scrollableAreaElem.VertScrollbarVisible = false;
								viewPort = scrollableAreaElem.ViewPort;
								childSize = textElem.PositionElementsHelper( viewPort, true );
							}

							scrollableAreaElem.HorizScrollbarVisible = childSize.Width > viewPort.Width;
							scrollableAreaElem.VertScrollbarVisible = childSize.Height > viewPort.Height;

							if ( scrollableAreaElem.HorizScrollbarVisible || scrollableAreaElem.VertScrollbarVisible )
							{
								viewPort = scrollableAreaElem.ViewPort;
								childSize = textElem.PositionElementsHelper( viewPort, true );

								// Showing one bar shrinks the viewport and can make the other
								// dimension overflow. If the need changed after re-measuring, both
								// bars are forced on so the layout settles in one pass.
								if ( scrollableAreaElem.HorizScrollbarVisible != childSize.Width > viewPort.Width ||
									scrollableAreaElem.VertScrollbarVisible != childSize.Height > viewPort.Height )
								{
									scrollableAreaElem.HorizScrollbarVisible = true;
									scrollableAreaElem.VertScrollbarVisible = true;
									viewPort = scrollableAreaElem.ViewPort;
									childSize = textElem.PositionElementsHelper( viewPort, true );
								}
							}
						}
					}

					this.ChildElements.Add( scrollableAreaElem );
					// The text element is parented to the scroll container, so its Rect is in the
					// container's coordinates rather than set here.
					textElem.InternalSetParent( scrollableAreaElem.ContainerElem );
				}
				else
				{
					textElem.InternalSetParent( this );
					textElem.Rect = rect;
					this.ChildElements.Add( textElem ); 
				}

				// Buttons and the ink button are added after the text so they come later in the
				// child order.
				if (null != buttonElements)
				{
					foreach (UIElement elem in buttonElements)
						this.ChildElements.Add(elem);
				}

				if (null != inkButton)
					this.ChildElements.Add(inkButton);
			}
			finally
			{
				this.inPositionChildElements = false;
			}
		}

		#endregion // PositionChildElements 

		#region VerifyChildElements

		/// <summary>
		/// Ensures that the child element collection contains the proper set of child elements.
		/// </summary>
		/// <param name="controlElement">The owner control element.</param>
		/// <param name="recursive">If true then child elements will have <see cref="UIElement.VerifyChildElements"/> called on them.</param>
		protected override void VerifyChildElements(ControlUIElementBase controlElement, bool recursive)
		{
			// The dirty flag is read before the base call, which repositions and clears it; edit
			// info is notified only when a repositioning actually happened.
			bool dirty = this.childElementsCollectionDirty;

			base.VerifyChildElements( controlElement, recursive );

			if ( dirty )
			{
				FormattedTextEditInfo editInfo = this.EditInfo;

				// Notify the edit info that child elements were positioned.
				//
				if ( null != editInfo )
					editInfo.OnAfterPositionChildElements( this );
			}
		}

		#endregion // VerifyChildElements 

		#region SyncOwnerInfo

		internal void SyncOwnerInfo()
		{
			this.SyncOwnerInfo( false );
		}

		/// <summary>
		/// When the owner value changed, it goes to the edit info in edit mode, and otherwise
		/// straight to the text element.
		/// </summary>
		internal void SyncOwnerInfo( bool forceRegetValueFromOwner )
		{
			LinkEditorInfo info = this.LinkEditorInfo;
			if (info.SyncOwnerInfo(forceRegetValueFromOwner))
			{
				// Write value to the edit info instead since the text elem's value can
				// be overwritten by the synchronization code in FormattedTextEditInfo.
				// 
				if (null != this.EditInfo)
					this.EditInfo.SetValue(info.Value, true);
				else
					this.FormattedTextElem.Value = info.Value;

				// Children are dirtied only outside positioning, because PositionChildElements
				// itself calls this before laying out.
				if (!this.inPositionChildElements)
					this.DirtyChildElements(false);
			}
		}
        
		#endregion SyncOwnerInfo

		#region OnBeforeDraw

		/// <summary>
		/// Syncs owner data before the base draw, which may position children, so layout never uses
		/// stale values.
		/// </summary>
		protected override void OnBeforeDraw()
		{
			// Sync this before PositionChildElements is called because the sizing could call it, and allowing the element to position
			// itself using the old data leads to flickering.
			this.SyncOwnerInfo();
			base.OnBeforeDraw();
		}

		#endregion // OnBeforeDraw 

		#region OnDoubleClick

		/// <summary>
		/// Called when the element wants to handle a mouse double click event.
		/// </summary>
		/// <param name="adjustableArea">If true, mouse was double clicked on the 
		/// adjustable area of the element or the element has no adjustable area.</param>
		protected internal override void OnDoubleClick(bool adjustableArea)
		{
			#region Check to See if the double click was on the edit or button elements and walk the ancestor chain to see if it's within an ButtonUIElement

			// Double clicks on any button descendant are reported as button clicks by hit-testing
			// the current cursor position, which is mapped to client coordinates.
			bool doubleClickWasOnButtonElement = false;
			if (this.Owner != null)
			{
				Control control = this.Owner.GetControl(this.OwnerContext);
				if (control != null && !control.IsDisposed)
				{
					Point point = control.PointToClient(System.Windows.Forms.Control.MousePosition);

					// We want to make sure the click came from an ButtonUIElement
					UIElement elem = this.ElementFromPoint(point, UIElementInputType.MouseDoubleClick);
					ButtonUIElementBase buttonElement = elem != null ? (ButtonUIElementBase)elem.GetAncestor(typeof(ButtonUIElementBase)) : null;

					if (buttonElement != null)
						doubleClickWasOnButtonElement = true;
				}
			}

			#endregion //Check to See if the double click was on the edit or button elements and walk the ancestor chain to see if it's within an ButtonUIElement

			// See if we're part of the child chain of an EmbeddableUIElementBase
			//
			EmbeddableUIElementBase embeddableUIElement = this.HighestLevelEmbeddableElement;

			// If not then we aren't part of the element chain that created us.
			//
			if (embeddableUIElement != null)
				this.RaiseDoubleClickEvent(this, doubleClickWasOnButtonElement);
		}

		#endregion //OnDoubleClick

		#region OnMouseDown

		/// <summary>
		/// Called when an a mouse is clicked over the element.
		/// </summary>
		/// <param name="e">Mouse event arguments.</param>
		/// <param name="adjustableArea">If true, mouse was clicked on the 
		/// adjustable area of the element or the element has no adjustable area.</param>
		/// <param name="captureMouseForElement">An <br><b>[Out]</b></br> parameter that indicates which element should be captured if the message is eaten.</param>
		/// <returns>Returns true if the message should be eaten and false if it should be propogated.</returns>
		protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// The editor behaves differently in design mode since the
			// embeddable editor container does not yet support design mode.
			//
			if (this.Owner != null && this.Owner.DesignMode)
				return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

			#region Check to See if the mouse down was on the edit or button elements and walk the ancestor chain to see if it's within an ButtonUIElement

			bool eventHappenedOnButtonElement = false;

			// We want to make sure the mouse down came from an ButtonUIElement
			Point point = new Point(e.X, e.Y);

			UIElement elem = this.ElementFromPoint(point, UIElementInputType.MouseDownUp);
			ButtonUIElementBase buttonElement = elem != null ? (ButtonUIElementBase)elem.GetAncestor(typeof(ButtonUIElementBase)) : null;

			if (buttonElement != null)
				eventHappenedOnButtonElement = true;

			#endregion //Check to See if the mouse down was on the edit or button elements and walk the ancestor chain to see if it's within an ButtonUIElement

			// See if we're part of the child chain of an EmbeddableUIElementBase
			//
			EmbeddableUIElementBase embeddableUIElement = this.HighestLevelEmbeddableElement;

			// If not then we aren't part of the element chain that created
			// us and we should return.
			//
			FormattedLinkEditor linkEditor = null != embeddableUIElement ? this.LinkEditor : null;

			// Skipped when the text element is already handling this same mouse down for this
			// embeddable element; it raises its own event with link or text detail, and raising it
			// here as well would report it twice.
			if (null != embeddableUIElement &&
				linkEditor.processingMouseDownOnFormattedTextElem != embeddableUIElement)
			{
				if (embeddableUIElement.RaiseMouseDownEvent(embeddableUIElement, e, eventHappenedOnButtonElement))
					return true;
			}

			// Default processing for the element will take care of
			// mapping the mouse down to the proper control.
			//
			return false;
		}

		#endregion //OnMouseDown

		#region OnMouseEnter
		
        /// <summary>
		/// Called when the mouse enters the element.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			base.OnMouseEnter();
			
			OnMouseEnterLeaveHelper(true);
		}

		#endregion // OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Called after the mouse leaves the element
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			base.OnMouseLeave();
			
			OnMouseEnterLeaveHelper(false);
		}

		#endregion // OnMouseLeave 

		#region OnMouseEnterLeaveHelper

		private void OnMouseEnterLeaveHelper(bool enter)
		{
			// The owner can suppress the re-layout that is otherwise triggered on every mouse
			// enter and leave.
			if (!this.Owner.SuppressEnterLeaveInvalidation(this.OwnerContext))
				this.DirtyChildElements();		
		}

		#endregion // OnMouseEnterLeaveHelper 
        
        #region DrawBackColor

		/// <summary>
		/// Draws the background of the element using it's back color
		/// </summary>
		/// <param name="drawParams">Elements draw params.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// All the device context clipping regions for element drawing are
			// set in the ControlUIElementBase class so we don't need to worry
			// about seting them here.
			//

			if (this.HighestLevelEmbeddableElement != this)
				return;

			// Only the topmost embeddable element paints the back color, so nested elements do not
			// paint over their host.
			base.DrawBackColor(ref drawParams);
		}

		#endregion // DrawBackColor

		#region DrawsFocusRect

		/// <summary>
		/// Called to determine if the focus rectangle should be drawn.
		/// </summary>
		/// <value>True if the focus rectangle should be drawn; otherwise, false.</value>
		protected override bool DrawsFocusRect
		{
			// Never draws a focus rect in edit mode; otherwise the owner decides.
			get 
			{
				// check if the element is in edit mode first
				if (this.HighestLevelEmbeddableElement.IsInEditMode)
					return false;
				// window will check for us if the editor element needs focus
				return this.Owner.ShouldDrawFocus(this.OwnerContext);
			}
		}


		#endregion //DrawsFocusRect

		#region OverrideEditorsBorderStyle

		/// <summary>
		/// Called when the element is about to use the BorderStyle from the <see cref="EmbeddableEditorBase"/>
		/// to dictate the border style. This allows the element to override the border style
		/// settings that the editor would otherwise provide.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// Outer borders are drawn only when requested, with an editor present, and when
				// this element is the editor's own element type; otherwise the host provides the
				// border.
				if (false == this.DrawOuterBorders)
					return UIElementBorderStyle.None;

				EmbeddableEditorBase editor = this.Editor;
				if (editor == null)
					return UIElementBorderStyle.None;

				// If this is just the cell value of an UltraDataGrid (i.e. there are no cell buttons), we need
				// to no return a border since we'll be pulling it from the CellUIElement
				if (this.GetType() != editor.GetEmbeddableElementType())
					return UIElementBorderStyle.None;

				EmbeddableElementDisplayStyle style = this.DisplayStyle;

                // If the display style is unspecified, we should just use 
                // the border style from the owner.
                //
                UIElementBorderStyle borderStyle = UIElementBorderStyle.None;
                if (EmbeddableElementDisplayStyle.Standard == style)
                {
                    if (!this.Owner.GetBorderStyle(this.OwnerContext, out borderStyle))
                        borderStyle = UIElementBorderStyle.None;
                    
                }
                else
                    if (EmbeddableElementDisplayStyle.Office2000 == style ||
                        EmbeddableElementDisplayStyle.OfficeXP == style ||
                        EmbeddableElementDisplayStyle.Office2003 == style ||
                        EmbeddableElementDisplayStyle.VisualStudio2005 == style ||
                        EmbeddableElementDisplayStyle.Office2007 == style ||
                        EmbeddableElementDisplayStyle.WindowsVista == style ||
                        EmbeddableElementDisplayStyle.ScenicRibbon == style ||
                        EmbeddableElementDisplayStyle.Office2010 == style ||
                        EmbeddableElementDisplayStyle.Office2013 == style
                        )
                    {
                        // For these display styles a border shows for Office2007, Vista,
                        // ScenicRibbon, Office2010 and Office2013 styles, when drawn as active, or
                        // when the host control is disabled; otherwise it stays None.
                        bool displayAsButton = EmbeddableElementDisplayStyle.Office2007 == style
                            || this.DrawAsActive
						|| EmbeddableElementDisplayStyle.WindowsVista == style
						|| EmbeddableElementDisplayStyle.ScenicRibbon == style 
                        || EmbeddableElementDisplayStyle.Office2010 == style || EmbeddableElementDisplayStyle.Office2013 == style;

                        EmbeddableUIElementBase highLevelElem = this.HighestLevelEmbeddableElement;
                        if (null != highLevelElem)
                        {
                            Control control = highLevelElem.Owner.GetControl(highLevelElem.OwnerContext);
                            if (null != control)
                            {
                                bool enabled = control.Enabled;
                                if (!enabled) 
                                    displayAsButton = true;
                            }
                        }

                        if (displayAsButton)
                        {
                            // Office2000 uses an inset 3D border, and every other style uses a
                            // solid one.
                            borderStyle = (EmbeddableElementDisplayStyle.Office2000 == style)
                                ? UIElementBorderStyle.Inset
                                : UIElementBorderStyle.Solid;
                        }
                    }

                return borderStyle;
			}
		}

		#endregion //OverrideEditorsBorderStyle

		#region HasImmediateMouseActionAtPoint
		
		/// <summary>
		/// Indicates if the element performs an immediate action when the specified point 
		/// is clicked. Some elements perform their actions when the the mouse is raised 
		/// so this method can be used to ensure that the mouse is raised from that element 
		/// even if the mouse is dragged from one element to another.
		/// </summary>
		/// <param name="p">Point in client coordinates of owner control.</param>
		/// <returns>True if the element performs an immediate action, false otherwise.</returns>
		public override bool HasImmediateMouseActionAtPoint( Point p )
		{
			// Assumes ElementFromPoint finds an element for a point inside this one; a link under
			// the point counts as an immediate action.
			UIElement uiElem = this.ElementFromPoint( p );

			FormattedTextUIElement formattedTextElem = uiElem.GetAncestor( typeof( FormattedTextUIElement ) ) as FormattedTextUIElement;
			if ( null != formattedTextElem && formattedTextElem.HasMouseActionAt( p ) )
				return true;

			return base.HasImmediateMouseActionAtPoint( p );
		}

		#endregion // HasImmediateMouseActionAtPoint 

        #endregion //Private\Internal Methods

        #endregion //Methods
    }
}
