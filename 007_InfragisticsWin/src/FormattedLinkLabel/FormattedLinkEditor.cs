#region Using directives

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;

using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UIAutomation.Stubs;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Touch;

#endregion

namespace Infragistics.Win.FormattedLinkLabel
{
    #region FormattedLinkEditor Class

    /// <summary>
    /// Allows for the display of FormattedLink formatted text and provides
    /// for editing capabilities if enabled by the associated FormattedLinkLabel control.
    /// </summary>
    public class FormattedLinkEditor : EmbeddableEditorButtonBase, ICloneable 
    {
        #region Constructor

        // SSP 8/3/07
        // Obsoleted the following constructors and added new ones taking in the 'supportsEditing' param
        // that determines whether the editor supports editing or not.
        // 
        private const string SUPPORT_EDITING_OBSOLETE_STRING = "Please specify the 'supportsEditing' parameter explicitly. Versions prior to NAS 6.3 did not support editing. " +
			"NAS 6.3 and new versions support editing. In the interest of not breaking existing applications unexpectedly when transitioning to NAS 6.3 from older versions, " +
			"the old constructor overloads are obsoleted. Please use the new ones taking 'supportsEditing' parameter. Specify the value based on the desired behavior.";

        /// <summary>
        /// Creates a FragmentProviderStub class that implements IRawElementProviderSimple for this editor.
        /// </summary>
        /// <param name="parent">parent fragment</param>
        /// <param name="fragmentRoot">binding root</param>
        /// <param name="owner">Editor owner.</param>
        /// <param name="ownerContext">Editor owner context.</param>
        /// <returns>A EmbeddableEditorUIAProviderStub subclass that implements IRawElementProviderSimple.</returns>
        public override EmbeddableEditorUIAProviderStub CreateUIAutomationProvider(FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            return new FormattedLinkEditorUIAProviderStub(parent, fragmentRoot, this, owner, ownerContext);
        }

        /// <summary>
        /// Internal UIA Provider class.
        /// </summary>
        public class FormattedLinkEditorUIAProviderStub : EmbeddableEditorButtonBaseUIAProviderStub
        {
            // Child stubs
            //
            EditAreaUIAProviderStub editArea;

            internal FormattedLinkEditorUIAProviderStub(FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot,
                EmbeddableEditorBase editor, EmbeddableEditorOwnerBase editorOwner, object editorOwnerContext)
                : base(parent, fragmentRoot, editor, editorOwner, editorOwnerContext)
            {
            }

            // Child stub accessors
            //
            private EditAreaUIAProviderStub EditArea
            {
                get
                {
                    if (this.editArea == null)
                        this.editArea = new EditAreaUIAProviderStub(this, this.FragmentRootStub);

                    return this.editArea;
                }
            }

            // Implement abtract GetChildProviderFromUIElement
            // 
            /// <summary>
            /// Returns the child provider that owns/manages the specified UIElement.
            /// </summary>
            /// <param name="element">The UIElement to test for ownership.</param>
            /// <returns>A FragmentUIAProviderStub or null.</returns>
            protected override FragmentUIAProviderStub GetChildProviderFromUIElement(UIElement element)
            {
                // Any element inside the formatted text element belongs to the edit area child.
                // Everything else goes to the buttons that the base class handles.
                if (element.GetAncestor(typeof(FormattedTextUIElement)) != null)
                    return this.EditArea;

                return base.GetChildProviderFromUIElement(element);
            }

            /// <summary>
            /// Returns the control type of the element. This property must be overridden in derived classes.
            /// </summary>
            public override System.Windows.Automation.ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.Edit;
            }

            /// <summary>
            /// Returns the first child.
            /// </summary>
            /// <returns>A IRawElementProviderFragment or null</returns>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild()
            {
                // Children are ordered left buttons, edit area, ink button, right buttons. The
                // first child is therefore the left buttons when there are any.
                if (this.ButtonsLeft.HasButtons)
                    return this.ButtonsLeft.Provider;

                return this.EditArea.Provider;
            }

            /// <summary>
            /// Returns the last child.
            /// </summary>
            /// <returns>A IRawElementProviderFragment or null</returns>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChild()
            {
                // The last child follows the same order: right buttons, otherwise the ink button
                // if it is shown, otherwise the edit area.
                if (this.ButtonsRight.HasButtons)
                    return this.ButtonsRight.Provider;

                if (this.ShowInkButtonResolved)
                    return this.InkButton.Provider;

                return this.EditArea.Provider;
            }


            /// <summary>
            /// Returns the UIElement associated with the specified child or null
            /// </summary>
            /// <param name="child">Child for which to get the UIElement</param>
            /// <returns>The UIElement associated with the child.</returns>
            protected internal override Infragistics.Win.UIElement GetChildUIElement(FragmentUIAProviderStub child)
            {
                if (child is EditAreaUIAProviderStub)
                {
                    UIElement uiElement = this.UIElement;
                    return uiElement != null ? uiElement.GetDescendant(typeof(FormattedTextUIElement)) : null;
                }

                return base.GetChildUIElement(child);
            }

            /// <summary>
            /// Returns the next/previous sibling or null.
            /// </summary>
            /// <param name="childStub">The child whose sibling is desired</param>
            /// <param name="forward">True for next, false otherwise</param>
            /// <returns>IRawElementProviderFragment or null</returns>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
            {
                // Sibling navigation follows the order left buttons, edit area, ink button, right
                // buttons, and skips parts that are absent.
                EmbeddableEditorUIAProviderStub.IEditorChild child = childStub as EmbeddableEditorUIAProviderStub.IEditorChild;

                if (null != child)
                {
                    switch (child.ChildTypeResolved)
                    {
                        case EmbeddableEditorUIAProviderStub.EditorChildType.ButtonsCollection:

                            switch (((Infragistics.Win.UltraWinEditors.EditorButtonsCollection.EditorButtonsCollectionUIAProviderStub)childStub).ButtonSide)
                            {
                                // A button collection whose side is unknown has no defined
                                // siblings.
                                case Infragistics.Win.UltraWinEditors.EditorButtonsCollection.EditorButtonsCollectionUIAProviderStub.ButtonCollection.Unknown:
                                    return null;

                                case Infragistics.Win.UltraWinEditors.EditorButtonsCollection.EditorButtonsCollectionUIAProviderStub.ButtonCollection.Left:
                                    return forward ? this.EditArea.Provider : null;

                                case Infragistics.Win.UltraWinEditors.EditorButtonsCollection.EditorButtonsCollectionUIAProviderStub.ButtonCollection.Right:
                                    if (forward)
                                        return null;

                                    if (this.ShowInkButtonResolved)
                                        return this.InkButton.Provider;

                                    return this.EditArea.Provider;

                            }
                            // This break is reached only when the collection's side is not one of
                            // the handled cases, and it ends in null.
                            break;

                        case EmbeddableEditorUIAProviderStub.EditorChildType.EditArea:
                            if (forward) 
                            {
                                if (this.ShowInkButtonResolved)
                                    return this.InkButton.Provider;

                                if (this.ButtonsRight.HasButtons)
                                    return this.ButtonsRight.Provider;
                            }
                            else
                            {
                                if (this.ButtonsLeft.HasButtons)
                                    return this.ButtonsLeft.Provider;
                            }

                            return null;
                        
                        case EmbeddableEditorUIAProviderStub.EditorChildType.InkButton:
                            
                            if (forward)
                            {
                                return this.ButtonsRight.HasButtons ? this.ButtonsRight.Provider : null;
                            }
                            else
                            {
                                return this.EditArea.Provider;
                            }
                         
                    }
                }

                return null;
            }
        }

        #region Obsoleted Constructors

        /// <summary>
        /// Initializes a new <see cref="FormattedLinkEditor"/> instance.
        /// </summary>
        [Obsolete(SUPPORT_EDITING_OBSOLETE_STRING, true), EditorBrowsable(EditorBrowsableState.Never)]
        public FormattedLinkEditor()
            : this((EmbeddableEditorOwnerBase)null)
        {
        }

        /// <summary>
        /// Initializes a new <see cref="FormattedLinkEditor"/> instance.
        /// </summary>
        /// <param name="defaultOwner">Default owner.</param>
        [Obsolete(SUPPORT_EDITING_OBSOLETE_STRING, true), EditorBrowsable(EditorBrowsableState.Never)]
        public FormattedLinkEditor(EmbeddableEditorOwnerBase defaultOwner)
            : this(false, defaultOwner)
        {
        }

        #endregion // Obsoleted Constructors

        /// <summary>
        /// Initializes a new <see cref="FormattedLinkEditor"/> instance.
        /// </summary>
        /// <param name="supportsEditing">Whether the editor supports editing or not.</param>
        public FormattedLinkEditor(bool supportsEditing)
            : this(supportsEditing, null)
        {
        }

        /// <summary>
        /// Initializes a new <see cref="FormattedLinkEditor"/> instance.
        /// </summary>
        /// <param name="supportsEditing">Whether the editor supports editing or not.</param>
        /// <param name="defaultOwner">Default owner.</param>
        public FormattedLinkEditor(bool supportsEditing, EmbeddableEditorOwnerBase defaultOwner)
            : base(defaultOwner)
        {
            // SSP 8/3/07
            // 
            this.supportsEditing = supportsEditing;

            // SSP 4/4/07
            // Create the caret manager when the editor supports editing.
            // 
            // --------------------------------------------------------------------------------
            if (supportsEditing)
			{
					// Only editors that support editing get a caret manager. The rest show no
					// system caret.
					caretManager = new EditorCaretManager(this);
					caretManager.ShowCursor = true;
			}
            // --------------------------------------------------------------------------------


            // SSP 3/22/06 - EmbeddableEditorBase Serializer
            // Set EditorSharedObjectName
            //
            this.EditorSharedObjectName = "FormattedLinkEditor";
        }

        #endregion // Constructor

        #region Events

        #region LinkClicked

		/// <summary>
		/// Event that is raised when a link in the FormattedLinkLabel/FormattedLinkEditor is clicked.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired as part of the default behavior of the FormattedLinkLabel/FormattedLinkEditor when a link tag in the displayed text is clicked.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraFormattedLinkLabel_E_LinkClicked")]
		public event LinkClickedEventHandler LinkClicked;
        #endregion //LinkClicked

        #region ParseError
        // SSP 5/22/07
        // Added ParseError event firing capability.
        // 

		/// <summary>
		/// Occurs when FormattedLinkLabel is unable to parse the specified Value.
		/// </summary>
		[LocalizedDescription("LD_FormattedLinkEditor_E_ParseError")]
		public event ParseErrorEventHandler ParseError;
        #endregion // ParseError

        // SSP 8/8/07
        // Added _EditStateChanged event.
        // 
        #region EditStateChanged

		/// <summary>
		/// Occurs when the internal edit state is changed.
		/// </summary>
		/// <seealso cref="FormattedTextEditInfo.CurrentStateChanged"/>
		[LocalizedDescription("LD_FormattedLinkEditor_E_EditStateChanged")]
		public event EditStateChangedEventHandler EditStateChanged;

        #endregion // EditStateChanged

        #endregion //Events

        #region CloneEditorSpecificProperties

        #region CanEditType

        // SSP 8/3/07
        // 
        /// <summary>
        /// Specifies whether the editor can operate on the specified data type.
        /// </summary>
        /// <param name="type"><see cref="T:System.Type"/> to verify.</param>
        /// <returns>Returns false if the editor does not support editing. Otherwise returns the result of CanRenderType.</returns>
        public override bool CanEditType(Type type)
        {
            // Editors created without editing support never report an editable type, whatever the
            // type.
            if (!this.supportsEditing)
                return false;

            return this.CanRenderType(type);
        }

        #endregion // CanEditType

        #region CanFocus

        /// <summary>
        /// Indicates whether the editor can receive focus. Always returns false for this editor.
        /// </summary>
        public override bool CanFocus
        {
            get
            {
                return false;
            }
        }

        #endregion // CanFocus

        #region CanRenderType

        /// <summary>
        /// Specifies whether the editor can render the specified data type.
        /// </summary>
        /// <param name="type"><see cref="T:System.Type"/> to verify.</param>
        /// <returns>Returns true for all types of data.</returns>
        public override bool CanRenderType(Type type)
        {
			// SSP 11/1/07
			// The editor can render any type, so always return true from CanRenderType.
			// 
            return true;
        }

        #endregion // CanRenderType

        #region Clone

        /// <summary>
        /// Returns a copy of this object.
        /// </summary>
        /// <param name="defaultOwner"></param>
        /// <returns></returns>
        public override EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase defaultOwner)
        {
            // A clone keeps the editing support of its source, because it is passed to the
            // constructor rather than copied later.
            FormattedLinkEditor newEditor = new FormattedLinkEditor(this.supportsEditing, defaultOwner);
            newEditor.InitializeFrom(this);
            return newEditor;
        }

        #endregion // Clone

        #region CreateAccessibilityInstance

        /// <summary>
        /// Returns an AccessibleObject for this FormattedLinkEditor
        /// </summary>
        /// <param name="parent">The parent <see cref="T:System.Windows.Forms.AccessibleObject"/> for this <see cref="T:System.Windows.Forms.AccessibleObject"/>.</param>
        /// <param name="owner">The <see cref="Infragistics.Win.EmbeddableEditorOwnerBase"/> whose context should be accessed.</param>
        /// <param name="ownerContext">Context provided by the owner to retrieve <see cref="T:System.Windows.Forms.AccessibleObject"/></param>
        /// <returns>The AccessibleObject for this FormattedLinkEditor.</returns>
        public override AccessibleObject CreateAccessibilityInstance(AccessibleObject parent, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            return new FormattedLinkEditorAccessibleObject(parent, this, owner, ownerContext).AccessibleObject;
        }

        #endregion // CreateAccessibilityInstance

        #region CurrentEditText

        /// <summary>
        /// Returns the current editing text if the editor is in edit mode.
        /// </summary>
        /// <remarks>
        /// <para class="body">Returns the current editing text if the editor is in edit mode. Throws an exception otherwise.</para>
        /// </remarks>
        public override string CurrentEditText
        {
            get
            {
                EnsureInEditMode();

                return this.GetText( true );
            }
        }

        #endregion // CurrentEditText

        #region Value

        /// <summary>
        /// Value associated with this editor.
        /// </summary>
        public override object Value 
        {  
            get 
            { 
                return base.Value;
            }

            set
            {
                // Setting Value outside edit mode throws InvalidOperationException, because there
                // is no edit info to receive the new value.
                this.EnsureInEditMode();

                FormattedLinkEmbeddableUIElement elem = this.ElementBeingEdited;

                // The owner's data filter converts the value into the editor's form before
                // parsing, in the same direction the owner would use when loading a cell.
                value = this.GetDataFilteredDestinationValue(
                    value, ConversionDirection.OwnerToEditor,
                    elem.Owner, elem.OwnerContext);

				// SSP 5/10/07
				// Use the new ParseValue method that invokes ParseError event.
				// 
				Exception error;
				// Parsing here may raise ParseError, and a handler may replace the value. The edit
				// info's owner and context are used for the event, not the ones from the element.
				ParsedFormattedTextValue result = this.ParseValue( value, this.EditInfo.Owner, this.EditInfo.OwnerContext, true, out error );

				// SSP 11/19/07
				// Since now SetValue takes in a parsed formatted text, the following condition
				// should be (object)result == value instead of (object)result.Value == value.
				// 
				this.EditInfo.SetValue( result, (object)result == value );
            }
        }

        #endregion // Value

        #region Focus

        /// <summary>
        /// Sets focus to the editor. Always returns false for this editor.
        /// </summary>
        /// <returns>False.</returns>
        public override bool Focus()
        {
            return false;
        }

        #endregion // Focus

        #region Focused

        /// <summary>
        /// Indicates whether the editor has focus. Always returns false for this control.
        /// </summary>
        public override bool Focused
        {
            get
            {
                return false;
            }
        }

        #endregion // Focused

        #region GetEmbeddableElement

        /// <summary>
        /// Called internally to get the element used to display a data value.
        /// </summary>
        /// <param name="parentElement">The parent <see cref="UIElement"/> to be used for the created element.</param>
        /// <param name="owner">The owner associate with the editor.</param>
        /// <param name="ownerContext">The context associate with the editor.</param>
        /// <param name="includeEditElements">Indicates if edit elements like spin buttons or value list buttons should be included.</param>
        /// <param name="reserveSpaceForEditElements">Indicates if space should be reserved even if the elements will not currently be displayed.</param>
        /// <param name="drawOuterBorders">Indicates if the outer borders of the element should be drawn.</param>
        /// <param name="isToolTip">Indicates if element will be displayed in a tool tip.</param>
        /// <param name="previousElement">The previously returned element. May allow the editor to update and reuse an existing element rather than creating a new element (which is more expensive).</param>
        /// <returns>The embeddable element that display the data value.</returns>
        public override EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement)
        {
            FormattedLinkEmbeddableUIElement embeddableElem = null;
            // The exact-type check means a previous element of a derived type is never reused
            // here.
            if ( null != previousElement && previousElement.GetType( ) == typeof( FormattedLinkEmbeddableUIElement ) )
                embeddableElem = previousElement as FormattedLinkEmbeddableUIElement;

            // The element currently being edited is always reinitialized and reused, whatever its
            // parent, so the edit info keeps its element.
            if ( null != previousElement && this.ElementBeingEdited == previousElement )
            {
                previousElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
                return previousElement;
            }
            else if ( null != embeddableElem && parentElement == embeddableElem.Parent )
            {
                embeddableElem.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
                return embeddableElem;
            }

            return new FormattedLinkEmbeddableUIElement( parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
        }

        /// <summary>
        /// Called internally by a FlatEditorBase derrived object to determine the type of embeddable element
        /// that is used to display data.
        /// </summary>
        /// <returns>The type of embeddable element this editor produces.</returns>
        public override Type GetEmbeddableElementType()
        {
            return typeof( FormattedLinkEmbeddableUIElement );
        }
        #endregion // GetEmbeddableElement

        #region GetSize

        /// <summary>
        /// Internal method to return the preferred size of the editor
        /// </summary>
        /// <param name="sizeInfo">Describes how the size is to calculated.</param>
        /// <returns>Returns the preferred size of the editor</returns>
        protected override Size GetSize(ref EditorSizeInfo sizeInfo)
        {
            EmbeddableEditorOwnerBase owner = sizeInfo.Owner;
            object ownerContext = sizeInfo.OwnerContext;

			int maxTextWidth = sizeInfo.MaxTextWidth;
            Size size = new Size(0, 0);

			LinkEditorInfo info = new LinkEditorInfo(this, owner, ownerContext);
			
			// SSP 6/26/07
			// Take the parsed value from the edit info if the element being edited is this element.
			// 
			ParsedFormattedTextValue parsedFTValue;
			// While this editor is editing the same owner and context being measured, the live
			// edit value is measured instead of the owner's stored value. Otherwise the size would
			// not follow unsaved typing.
			if ( this.IsInEditMode && null != this.editInfo
				 && owner == this.editInfo.Owner && ownerContext == this.editInfo.OwnerContext )
				
			{
				parsedFTValue = this.editInfo.Value;
			}
			else
			{
				// For any other owner or context the owner's stored value is parsed. This may
				// raise ParseError during measuring.
				parsedFTValue = this.ParseValue( owner.GetValue( ownerContext ), owner, ownerContext );
			}

			// A null parse result leaves the size at 0×0, except for the touch minimum applied
			// below.
			if ( null != parsedFTValue )
			{
				Graphics g = owner.GetCachedGraphics(ownerContext);

				Size borderAndPaddingSize = new Size(0, 0);
				
				// Borders and padding are measured into a separate size first, so the text can be
				// wrapped within the width that remains.
				AdjustForBorderAndPadding( owner, ownerContext, ref borderAndPaddingSize );

				// Example: MaxTextWidth 200 with 6 pixels of borders and padding lets the text
				// wrap at 194. The 6 is added back afterwards, so the total stays within 200.
				maxTextWidth -= borderAndPaddingSize.Width;

                // Without cached graphics the text contributes nothing. Borders, padding, buttons
                // and scrollbars are still counted.
                if (g != null)
                {
                    try
                    {
                        Size textSize = parsedFTValue.RootNode.CalcSize(info, g, maxTextWidth);

                        size.Width += textSize.Width;
                        size.Height += textSize.Height;
                    }
                    finally
                    {
                        // Cached graphics are always returned to the owner, even when measuring
                        // the text throws.
                        owner.ReleaseCachedGraphics(g);
                    }
                }

				size.Width += borderAndPaddingSize.Width;
				size.Height += borderAndPaddingSize.Height;

                // There needs to be a little room between the edge of the text and the bottom padding.
                // Without it, links were overlapping the border. CDS 11/19/2007
                size.Height += 1;

				// ValueOnly sizes leave out the ink button and editor buttons, so the result
				// covers only the text area.
				if ( ! sizeInfo.ValueOnly )
				{
					// SSP 6/28/07
					// Account for the Ink Button.
					// 
					IInkProvider inkProvider = GetInkProvider( owner, ownerContext );
					if  ( ResolveShowInkButton( inkProvider, owner, ownerContext ) )
					{						
						Size inkSize = inkProvider.GetInkEditorPopupButtonSize( new Size( int.MaxValue, int.MaxValue ) );
						// The ink button is measured with no size limit, and 2 extra pixels
						// separate it from the text.
						size.Width += inkSize.Width + 2; // 2 for extra spacing
					}

					size.Width += this.CalculateButtonExtent( owner, ownerContext );
				}

				// SSP 6/29/07
				// Honor the ScrollBarDisplayStyle.
				// 
				switch ( this.ScrollBarDisplayStyle )
				{
					case Infragistics.Win.UltraWinScrollBar.ScrollBarDisplayStyle.Automatic:
						break;
					// With scrollbars always shown, room for both scrollbars is reserved, even
					// when the text fits.
					case Infragistics.Win.UltraWinScrollBar.ScrollBarDisplayStyle.Always:
						size.Width += SystemInformation.HorizontalScrollBarThumbWidth;
						size.Height += SystemInformation.VerticalScrollBarThumbHeight;
						break;
					case Infragistics.Win.UltraWinScrollBar.ScrollBarDisplayStyle.Never:
						break;
				}
			}

            // Touch metrics only raise each dimension to the touch element minimum. They never
            // shrink a larger measured size.
            bool areTouchMetricsEnabled = this.AreTouchMetricsEnabled(owner, ownerContext);
            if (areTouchMetricsEnabled)
            {
                Size touchElementSize = TouchUtilities.GetTouchElementSize();
                size.Width = Math.Max(size.Width, touchElementSize.Width);
                size.Height = Math.Max(size.Height, touchElementSize.Height);
            }



			return size;
		}

		/// <summary>
		/// Owner borders are added first, then owner padding, into the same size. GetSize and other
		/// callers get identical border and padding totals this way.
		/// </summary>
		internal void AdjustForBorderAndPadding( EmbeddableEditorOwnerBase owner, object ownerContext, ref Size size )
		{
			// SSP 6/26/07
			// Moved this section of code from GetSize method.
			// 
			// --------------------------------------------------------------
			AdjustSizeForOwnerBorders( owner, ownerContext, ref size );
			AdjustSizeForOwnerPadding( owner, ownerContext, ref size, new Size( 0, 0 ) );
			// --------------------------------------------------------------
		}

        #endregion // GetSize

        #region IsInputKey

        /// <summary>
        /// When in edit mode returns true for all keys except some
        /// navigation keys which this editor deals with. Used internally
        /// to decide whether to raise the EditorKeyPreview event of the
        /// Editor (UltraCombo or UltraGrid etc).
        /// </summary>
        /// <param name="keyDataArg"></param>
        /// <returns></returns>
        public override bool IsInputKey(Keys keyDataArg)
        {
            // Outside edit mode, or without edit info, no key is claimed as an input key, so the
            // owner processes it normally.
            if ( ! this.IsInEditMode ) return false;
            FormattedTextEditInfo editInfo = this.EditInfo;
            if ( null == editInfo ) return false;

            // Any combination that includes Alt is left to the owner, which keeps menu
            // accelerators working.
            if (Keys.Alt == (Keys.Alt & keyDataArg)) return false;

            // Only the key code is compared for the fixed navigation keys, so Shift and Ctrl
            // variants of these keys are claimed too.
            Keys key = Keys.KeyCode & keyDataArg;
            FormattedLinkEditorState editorState = this.CurrentState;

            // Right and left keys have to be processed when
            // the provider asks if they are input keys.
            if ( Keys.Left == key )
                return true;
            if ( Keys.Right == key )
                return true;

            // Always handle the up and down keys
            if (   Keys.Up == key
				|| Keys.Down == key )
				return true;
			
			if ( Keys.Home == key
				|| Keys.End == key )
				return true;

			if ( Keys.Back == key
				|| Keys.Delete == key )
				return true;

            if ( Keys.Insert == key )
                return true; // insert key enables toggle between inserting and overwriting mode

            // Check if any key action mapping has the specified key.
            if ( null != this.KeyActionMappings && this.KeyActionMappings.IsKeyMapped( keyDataArg, (int)editorState ) )
                return true;

            return false;
        }

        #endregion // IsInputKey        

        #region InitializeFrom

       /// <summary>
       /// Called by the base class to initialize FormattedLinkEditor specific properties.
       /// </summary>
       /// <param name="source">Source from which to copy.</param>
       protected override void InitializeFrom(EmbeddableEditorBase source)
        {
            // Base properties are copied first, and editor-specific fields are copied only from
            // another FormattedLinkEditor.
            base.InitializeFrom( source );

            FormattedLinkEditor editor = source as FormattedLinkEditor;
            if ( null != editor )
            {
                this.showTitleToolTips = editor.showTitleToolTips;
                this.treatValueAs = editor.treatValueAs;
                this.underlineLinks = editor.underlineLinks;
                // The manager and the menu item settings are copied by reference, so the clone and
                // the source share the same visited links manager instance.
                this.visitedLinksManager = editor.visitedLinksManager;
                this.textSmoothingMode = editor.textSmoothingMode;

                // SSP 8/3/07
                // 
                this.supportsEditing = editor.supportsEditing;
                
                // SSP 6/29/07
                // 
                this.scrollbarDisplayStyle = editor.scrollbarDisplayStyle;

				// SSP 7/5/07
				// Added ContextMenuItems property.
				// 
				this.contextMenuItems = editor.contextMenuItems;

				// SSP 11/2/07
				// 
				this.baseURL = editor.baseURL;

				// SSP 12/14/07
				// 
				this.hideSelection = editor.hideSelection;

				// SSP 6/28/07
				// 
				this.showInkButton = editor.showInkButton;

				// SSP 11/2/07
				// 
				this.textSectionBreakMode = editor.textSectionBreakMode;
            }
        }

        #endregion //InitializeFrom

        #region IsValid

        /// <summary>
        /// Indicates if the value in the buffer of the editor is currently valid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                // SSP 12/12/07
				// Use the IsValidValue method.
				// 
				string message;
				return this.IsValidValue( out message );
            }
        }

        #endregion // IsValid

		#region ComparesByValue

		/// <summary>
		/// Returns whether editor compares data by value.
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="ownerContext"></param>
		/// <returns>False for FormattedLink editor.</returns>
		/// <remarks>
		///	<para class="body">Certain editors' values for comparison should be compared by that actual
		///	value that it represents, and other editors (such as these) are meant to store Format and 
		///	other such properties and should therefore not be compared based on the actual string shown
		///	or value represented by it.</para> 
		/// </remarks>
		public override bool ComparesByValue(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return false;
		}
		#endregion //ComparesByValue

		#region DataValueToText
		
		// SSP 8/8/07
		// Implemented DataValueToText to allow the editor owner to set stuff like cell text
		// when sorting.
		// 
		/// <summary>
		/// Converts value to string. The value is in the owner's data type.
		/// </summary>
		/// <param name="valueToConvert"></param>
		/// <param name="owner"></param>
		/// <param name="ownerContext"></param>
		/// <param name="applyFormatString"></param>
		/// <returns></returns>
		public override string DataValueToText( object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext, bool applyFormatString )
		{
			object destValue = valueToConvert;
			bool filteredValueValid;
			string message;
			// The value goes through the owner's data filter first. A value that the filter
			// rejects yields null instead of text.
			destValue = this.GetDataFilteredDestinationValue( destValue, ConversionDirection.OwnerToEditor, out filteredValueValid, owner, ownerContext, out message, true, false );
			if ( ! filteredValueValid )
				return null;

			Exception error;
			// ParseError is not raised here, because this conversion runs for owner tasks such as
			// sorting rather than for user input.
			ParsedFormattedTextValue parsedValue = this.ParseValue( destValue, owner, ownerContext, false, out error );

			// Return null if we did't parse successfully.
			if ( null == parsedValue )
				return null;

			// SSP 11/19/07
			// Since ParsedFormattedTextValue.ToString() is obsoleted, use its GetText method instead.
			// 
			return parsedValue.GetText( true );
		}
		
		#endregion // DataValueToText

        #region GetEditorValue

        /// <summary>
        /// Called internally by the UltraGridCell object to get the current value from the editor.
        /// </summary>
        /// <returns>Returns the current editor value.</returns>
        protected override object GetEditorValue()
        {
            // The parse tree is minimized before it is serialized, so the owner receives the
            // compacted form of the value.
            this.EnsureInEditMode();

            if ( null != this.editInfo )
            {
				// SSP 11/18/07 - Optimization
				// 
				this.editInfo.MinimizeParseTree();

                return this.editInfo.Value.ToString();
            }

            return null;
        }

        #endregion //GetEditorValue

        #region GetDisplayValue
        /// <summary>
        /// This method is invoked when the EditAreaModeResolved is Inactive or Auto and the editor is
		/// not in edit mode. In that case the editor draws the text inside as a label, ie not as if the edit
		/// area is in edit mode. For UltraTextEditor that means the value of the text editor without all the
		/// prefix/suffix senetinels and advanced selection cues (commas and decimal points, signs etc) and
		/// for FormattedLinkEditor that means value without html characters and such. 
        /// </summary>
        /// <returns></returns>
        protected override string GetDisplayValue()
        {
            return this.GetText( true );
        }
		#endregion //GetDisplayValue

		#region OnAfterEnterEditMode

		/// <summary>
		/// Called after the editor has entered edit mode
		/// </summary>
		protected override void OnAfterEnterEditMode()
		{
			// The edit info is cleared first, so a failed or aborted entry never leaves a stale
			// edit info from an earlier edit.
			this.editInfo = null;
			if ( this.IsInEditMode && null != this.ElementBeingEdited )
			{
				// SSP 5/10/07
				// Added SyncOwnerInfo method to the FormattedLinkEmbeddableUIElement.
				// 

				FormattedLinkEmbeddableUIElement embeddableElem = this.ElementBeingEdited;

				// The element's owner information is synchronized before the edit info is built
				// from it, because FormattedTextEditInfo is created from the element's current
				// state.
				embeddableElem.SyncOwnerInfo( true );
				this.editInfo = new FormattedTextEditInfo( embeddableElem );

				// SSP 4/4/07
				// Make use of the caret manager to show the caret.
				//
				this.editInfo.ShouldDrawCaretUIElement = null == this.CaretManagerInstance;
				
				if ( this.IsInEditMode )
				{
					// Hook into the owner control so that we can handle focus activation.
					this.HookIntoControl( );

					// Process mouse down message.
					if ( this.processingMouseDownOnFormattedTextElem == embeddableElem )
					{
						// SSP 4/4/07
						// 
						this.editInfo.SetNearestCaretPos( this.processingMouseDownOnFormattedTextElem_MousePoint, true, true );
					}

					// Start the caret since this editor owner control obviously has focus.
					if ( this.editInfo.IsFocused )
						this.editInfo.StartCaret( );
				}

				// The accessible text subclass and the IME manager are told about edit mode only
				// after the edit info exists, because their callbacks read it.
				AccessibleTextManager.OnEnterEditMode( this );

				// MBS 3/27/09
				IMENativeWindowManager.OnEnterEditMode(this);
			}
						
			// call the base
			base.OnAfterEnterEditMode();
		}
		#endregion //OnAfterEnterEditMode

		#region OnAfterExitEditMode

		/// <summary>
		/// Called after the editor has exited edit mode
		/// </summary>
		protected override void OnAfterExitEditMode()
		{
// SSP 4/4/07
// 
// -------------------------------------------------------------
			this.UnHookFromControl();

			// SSP 5/16/07
			// Moved the code below into a finally block.
			// 
			if ( null != this.editInfo )
			{
				try
				{
					// There can be composition going on in the child IMM window.
					// Complete it before disposing the editInfo.
					//
					if ( this.CurrentIMEInfo.IsInComposition && null != this.IMENativeWindow )
					{
						this.IMENativeWindow.CompleteComposition( );
					}

					this.editInfo.Dispose();
				}
				finally
				{
					// The field is cleared in a finally block, so a Dispose that throws still
					// leaves no edit info referenced after edit mode ends.
					this.editInfo = null;
				}
			}

			AccessibleTextManager.OnExitEditMode( this );

			// MBS 3/27/09
			IMENativeWindowManager.OnExitEditMode(this);
// -------------------------------------------------------------

			// call the base
			base.OnAfterExitEditMode();
		}
		#endregion //OnAfterExitEditMode

		#region SelectionLengthInternal
		
		/// <summary>
		/// Length of the selected section of text.
		/// </summary>
		protected override int SelectionLengthInternal
		{
			get { return this.EditInfo.SelectionLength; }
			set { this.EditInfo.SelectionLength = value; }
		}
		#endregion // SelectionLengthInternal

		#region SelectionStartInternal

		/// <summary>
		/// Start of the selected section of text.
		/// </summary>
		protected override int SelectionStartInternal
		{
			get { return this.EditInfo.SelectionStart; }
			set { this.EditInfo.SelectionStart = value; }
		}
		#endregion // SelectionStartInternal

		#region SelectedTextInternal

		/// <summary>
		/// Text of the selected section of text.
		/// </summary>
		protected override string SelectedTextInternal
		{
			get 
			{
				return this.EditInfo.GetSelectedValueAsString( true );
			}
			set { this.EditInfo.ReplaceSelectionWith( value ); }
		}
		#endregion // SelectedTextInternal

		#region TextLengthInternal

		/// <summary>
		/// Length of the text in the editor.
		/// </summary>
		protected override int TextLengthInternal
        {
            get { return EditInfo.MaxCaretPosition; }
        }
		#endregion // TextLengthInternal

		#region SupportsSelectableText

		/// <summary>
		/// Returns true.
		/// </summary>
		public override bool SupportsSelectableText
		{
			get	{ return true; }
		}
		#endregion // SupportsSelectableText

		#region SupportsSpellChecking

		///<summary>
		///Returns true.
		///</summary>
		public override bool SupportsSpellChecking
		{
			get { return true; }
		}

		#endregion // SupportsSpellChecking

		#region GetSpellCheckTarget

		///<summary>
		///Returns the spell checker target of the EditInfo.
		///</summary>
		///<returns>Returns the spell checker target of the EditInfo, or null if there is no EditInfo.</returns>
		public override object GetSpellCheckTarget()
		{
			FormattedTextEditInfo info = this.EditInfo;
			if ( null == info )
				return null;

			return info.SpellCheckerTarget;
		}
		#endregion // GetSpellCheckTarget

		#region OnDispose

		// SSP 4/4/07
		// Added caretManager for overriding OnDispose method.
		// 
		/// <summary>
		/// Called internally when the editor is being disposed.
		/// </summary>
		protected override void OnDispose( ) 
		{
			if ( null != this.caretManager )
			{
				this.caretManager.Dispose( );
				this.caretManager = null;
			}

			base.OnDispose( );
		}

		#endregion // OnDispose

		#endregion  // CloneEditorSpecificProperties

		#region ICloneable.Clone

		object ICloneable.Clone() 
		{
			return this.Clone( this.DefaultOwner );
		}

		#endregion // ICloneable.Clone
		
		#region Private Methods

		#region EnsureInEditMode

		internal void EnsureInEditMode( )
		{
			if ( ! this.IsInEditMode )
				throw new InvalidOperationException( "Editor must be in edit mode." );
		} 

		#endregion // EnsureInEditMode
		
		#region ThrowEditingNotSupported

		internal static void ThrowEditingNotSupported( )
		{
			throw new NotSupportedException( "EmbeddableImageRenderer does not support editing." );
		}

		#endregion // ThrowEditingNotSupported
		
		#endregion // Private Methods	

		#region Internal Methods

		#region ElementBeingEdited

		internal new FormattedLinkEmbeddableUIElement ElementBeingEdited
		{
			get
			{
				return (FormattedLinkEmbeddableUIElement)base.ElementBeingEdited;
			}
		}

		#endregion // ElementBeingEdited

		#region EditInfo

		/// <summary>
		/// Information about editing action.
		/// </summary>
		public FormattedTextEditInfo EditInfo
		{
			get
			{
				return this.editInfo;
			}
		}

		#endregion // EditInfo

		#region GetImageCache

		internal ImageCache GetImageCache( LinkEditorInfo info )
		{
			if ( null == this.imageCache )
				this.imageCache = new ImageCache();

			return this.imageCache;
		}

		#endregion // GetImageCache

		#region CaretManagerInstance

		internal CaretManager CaretManagerInstance
		{
			get
			{
				return this.caretManager;
			}
		}

		#endregion // CaretManagerInstance

		#region CurrentIMEInfo

		internal IMEInfo CurrentIMEInfo
		{
			get
			{
				if ( null == this.currentIMEInfo )
					this.currentIMEInfo = new IMEInfo( );

				return this.currentIMEInfo;
			}
		}

		#endregion // CurrentIMEInfo

		#region IMENativeWindow

		internal IIMENativeWindow IMENativeWindow
		{
			set
			{
				// Assigning the same window again is a no-op. Otherwise the old window is detached
				// from this editor before the new one is attached, so only one IME window refers
				// to this editor at a time.
				if ( this.imeNativeWindow == value )
					return;

				if ( null != this.imeNativeWindow )
					this.imeNativeWindow.SetEditor( null );

				this.imeNativeWindow = value;

				if ( null != this.imeNativeWindow )
					this.imeNativeWindow.SetEditor( this );
			}
			get
			{
				return this.imeNativeWindow;
			}
		}

		#endregion // IMENativeWindow
		
		#region HasOwnDefaultContextMenu

		protected override bool HasOwnDefaultContextMenu
		{
			get
			{
				return true;
			}
		}

		#endregion // HasOwnDefaultContextMenu

		#region ShouldIncludeSpaceAfterParagraph

		// SSP 4/25/07
		// 
		private bool _shouldIncludeSpaceAfterParagraph = true;
		internal bool ShouldIncludeSpaceAfterParagraph
		{
			get
			{
				return _shouldIncludeSpaceAfterParagraph;
			}
			set
			{
				_shouldIncludeSpaceAfterParagraph = value;
			}
		}

		#endregion // ShouldIncludeSpaceAfterParagraph

		#region SupportsEditing

        // SSP 8/3/07
        // 
        internal bool SupportsEditing
        {
            get
            {
                return this.supportsEditing;
            }
        }

		#endregion // SupportsEditing

		#endregion  // Internal Methods

        #region Public Properties

		#region VisitedLinks

		/// <summary>
		/// A collection of tracked link destinations whose labels will be displayed in the context style. 
		/// </summary>
		/// <remarks>
		/// <b>Note</b> This property is shared by all instances of the editor.
		/// </remarks>
		static public VisitedLinksCollection VisitedLinks
        {
            get
            {
                // The shared collection is created on first access and lives for the rest of the
                // process.
                if (null == visitedLinks)
                    visitedLinks = new VisitedLinksCollection();

                return visitedLinks;
            }
        }

		#endregion //VisitedLinks

        #region VisitedLinksManager

		/// <summary>
		/// Provides access to custom VisitedLinks manager.
		/// </summary>
		/// <remarks>Users have the ability to provide custom functionality for tracking visited links by providing their own implementation of <see cref="IVisitedLinksManager"/> and assigning it to the <see cref="FormattedLinkEditor.VisitedLinksManager"/> property.</remarks>
		/// <value>
		/// <p class="body">If this property is not set, the shared <see cref="VisitedLinks"/> collection is returned.</p>
		/// </value>
		public IVisitedLinksManager VisitedLinksManager
        {
            get
            {
                // When no manager is set, the static VisitedLinks collection shared by all editors
                // is used.
                return null != this.visitedLinksManager ? this.visitedLinksManager : VisitedLinks;
            }
            set
            {
                this.visitedLinksManager = value;
            }
        }
        #endregion // VisitedLinksManager

        #region TreatValueAs

		/// <summary>
		/// Indicates how the value should be interpreted.
		/// </summary>
		public TreatValueAs TreatValueAs
        {
            get
            {
                return this.treatValueAs;
            }
            set
            {
                if ( value != this.treatValueAs )
                {
                    // The enum is validated only when the value actually changes. Assigning the
                    // current value is always accepted.
                    if ( ! Enum.IsDefined( typeof( TreatValueAs ), value ) )
                        throw new InvalidEnumArgumentException("TreatValueAs", (int)value, typeof( TreatValueAs ));    

                    this.treatValueAs = value;
                    this.NotifyPropChange(PropertyIds.TreatValueAs);
                }
            }
        }

		#endregion // TreatValueAs

        #region UnderlineLinks

		/// <summary>
		/// Indicates when links should be underlined.
		/// </summary>
		public UnderlineLink UnderlineLinks
        {
            get
            {
                return this.underlineLinks;
            }
            set
            {
                if ( this.underlineLinks != value )
                {
                    if (!Enum.IsDefined(typeof(UnderlineLink), value))
                        throw new InvalidEnumArgumentException("UnderlineLinks", (int)value, typeof(UnderlineLink));    

                    this.underlineLinks = value;
                    this.NotifyPropChange(PropertyIds.UnderlineLinks);
                }
            }
        }

		#endregion // UnderlineLinks

        #region ShowTitleToolTips

		/// <summary>
		/// Indicates whether to show tool tips of hyper text references (href tags).
		/// </summary>
		/// <value>
		/// <p class="body">Set this property to False to prevent tool tip display.</p>
		/// </value>
		/// <remarks>
		/// <p class="body">If the href tag contains a title attribute (title=foo), then the title attribute will be resolved as a tool tip by this control.</p>
		/// </remarks>
		public DefaultableBoolean ShowTitleToolTips
        {
            get
            {
                return this.showTitleToolTips;
            }
            set
            {
                if ( value != this.showTitleToolTips )
                {
                    this.showTitleToolTips = value;
                    this.NotifyPropChange(PropertyIds.ShowTitleToolTips);
                }
            }
        }

		#endregion // ShowTitleToolTips

        #region KeyActionMappings

        /// <summary>
		/// Returns or sets the collection of key mappings that determine the action to take on a key press.
		/// </summary>
		/// <remarks>
		/// <p class="body">The keys are mapped to the specified action depending on what state the editor's in. Some actions may only be valid in some states in which case they will not be performed if that state is not current. Use the <see cref="FormattedLinkEditorState"/> for the states.</p>
		/// </remarks>
		/// <seealso cref="EditorWithText.KeyActionMappings"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ Browsable( false ) ]
        public KeyActionMappings KeyActionMappings
        {
            get
            {
                if ( null == this.keyActionMappings )
                    this.keyActionMappings = new KeyActionMappings();
	                
                return this.keyActionMappings;
            }
        }
        #endregion // KeyActionMappings

		#region CurrentState

		/// <summary>
		/// Specifies the current state of the editor. Key actions outside of edit mode are not performed.
		/// </summary>
		/// <value>Returns the current state of the editor.</value>
		/// <seealso cref="FormattedLinkEditorState"/>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable(false) ]
		public FormattedLinkEditorState CurrentState
		{
			get
			{
				// Outside edit mode the state is always Initial. IsInputKey and the mappings
				// therefore only see Initial when not editing.
				if ( null == this.EditInfo || !this.IsInEditMode )
					return FormattedLinkEditorState.Initial;
				return this.EditInfo.CurrentState;
			}
		}

		#endregion //CurrentState

		#region PerformAction (method)

		/// <summary>
		/// Perform action.
		/// </summary>
		/// <param name="actionCode">Action to perform.</param>
		/// <param name="shift">Whether the shift key is pressed.</param>
		/// <param name="control">Whether the control key is pressed.</param>
		/// <returns>True if the action is performed; false otherwise.</returns>
		public bool PerformAction(FormattedLinkEditorAction actionCode, bool shift, bool control)
		{
			// PerformAction throws outside edit mode rather than returning false.
			this.EnsureInEditMode();

			if (null == this.ElementBeingEdited || null == this.EditInfo)
				return false;

			bool performed = false;
			// An action runs only if the key mappings allow it in the current edit state.
			// Otherwise this returns false without calling EditInfo.
			if ( this.KeyActionMappings.IsActionAllowed( actionCode, (int)this.EditInfo.CurrentState ) )
				performed = this.EditInfo.PerformAction( actionCode, shift, control );

			return performed;
		}
		#endregion //PerformAction                                            

		#region TextSmoothingMode

		/// <summary>
		/// Specifies whether text is rendered with smoothing (anti-alias).
		/// </summary>
		public TextSmoothingMode TextSmoothingMode
		{
			get
			{
				return this.textSmoothingMode;
			}
			set
			{
				if (this.textSmoothingMode != value)
				{
					this.textSmoothingMode = value;
					NotifyPropChange(PropertyIds.TextSmoothingMode);
				}
			}
		}

		#endregion //TextSmoothingMode

		#region OnOwnerKeyDown

		/// <summary>
		/// Processes the key down message
		/// </summary>
		/// <param name="e">An event containing information about the key pressed</param>
		protected override void OnOwnerKeyDown(KeyEventArgs e)
		{
			FormattedLinkEmbeddableUIElement elem = this.ElementBeingEdited;

			if (elem == null || null == this.EditInfo)
				return;

			// look for a mapping and if we find one
			// perform the action ( dispatch to EditInfo.PerformAction )
			// 
			// CDS 4.3 - Keyboard mappings for the FormattedLinkEditor
			KeyActionMappingsBase mappings = this.KeyActionMappings;
			if ( mappings != null)
			{
				// The modifier flags are rebuilt from the event so that mappings are matched
				// against the exact Shift/Ctrl/Alt combination pressed.
				SpecialKeys modifiers = 0;
				if ( e.Shift )
					modifiers |= SpecialKeys.Shift;
				if ( e.Control )
					modifiers |= SpecialKeys.Ctrl;
				if ( e.Alt )
					modifiers |= SpecialKeys.Alt;

				KeyActionMappingBase[] mappedActions = mappings.GetActionMappings( e.KeyCode, (int)this.EditInfo.CurrentState, modifiers );
       
				if ( mappedActions != null  &&  mappedActions.Length > 0 )
				{
					// Every mapping that matches is performed in order. EditInfo is checked again
					// on each pass because an earlier action may have ended edit mode and cleared
					// it.
					for ( int i = 0; i < mappedActions.Length; i++ )
					{
						if ( EditInfo != null )
							EditInfo.PerformAction((FormattedLinkEditorAction)mappedActions[i].ActionCode, e.Shift, e.Control );
					}
					// The key is marked handled when any mapping matched, even if the actions did
					// nothing, so the owner does not act on it as well.
					e.Handled = true;
				}
			}
		}

		#endregion //OnOwnerKeyDown

		#region OnOwnerKeyPress

		/// <summary>
		/// Processes the key press message
		/// </summary>
		/// <param name="e">An event containing information about the key composed</param>
		protected override void OnOwnerKeyPress(KeyPressEventArgs e)
		{
			FormattedLinkEmbeddableUIElement elem = this.ElementBeingEdited;

			if ( elem == null || null == this.EditInfo )
				return;

			bool processed = EditInfo.ProcessKeyPress( e );

			e.Handled = processed;
		}
		#endregion //OnOwnerKeyPress

		#region OnOwnerKeyUp
		/// <summary>
		/// Processes the key up message
		/// </summary>
		/// <param name="e">An event containing information about the key released</param>
		protected override void OnOwnerKeyUp(KeyEventArgs e)
		{
		}


		#endregion // OnOwnerKeyUp

		#region ScrollbarDisplayStyle

		/// <summary>
		/// Specifies the display characteristics of scrollbars when the text does not fit or for multi-line text when the height exceeds given height.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <b>ScrollBarDisplayStyle.Automatic</b> indicates that scrollbars will be displayed when the contents of the control exceed the boundaries of the control area.
		/// </para>
		/// <para class="body">
		/// <b>ScrollBarDisplayStyle.Always</b> indicates that scrollbars will be displayed regardless of whether the contents exceed the boundaries of the control area.
		/// </para>
		/// <para class="body">
		/// <b>ScrollBarDisplayStyle.Never</b> (the default value) indicates that scrollbars will never be displayed.
		/// </para>
		/// </remarks>
		public Infragistics.Win.UltraWinScrollBar.ScrollBarDisplayStyle ScrollBarDisplayStyle
		{
			get
			{
				return this.scrollbarDisplayStyle;
			}
			set
			{
				if (this.scrollbarDisplayStyle != value)
				{
					this.scrollbarDisplayStyle = value;
					NotifyPropChange(PropertyIds.ScrollBarDisplayStyle);
				}
			}
		}

		#endregion //ScrollbarDisplayStyle
		
		#region ContextMenuItems

		/// <summary>
		/// Indicates which items should be displayed in the default context menu.
		/// </summary>
		/// <remarks>
		/// <para class="body">The context menu is shown when the user right-clicks on the editor which is in edit mode.</para>
		/// </remarks>
		public FormattedTextMenuItems ContextMenuItems
		{
			get
			{
				return this.contextMenuItems;
			}
			set
			{
				if (this.contextMenuItems != value)
				{
					this.contextMenuItems = value;
					// Clearing the menu means the next context menu is rebuilt with the new item
					// set.
					if (null != this.editInfo)
						this.editInfo.ClearContextMenu();

					NotifyPropChange(PropertyIds.ContextMenuItems);
				}
			}
		}

		#endregion //ContextMenuItems
	
		#region HideSelection

		/// <summary>
		/// Indicates whether to hide selection when the edit operation loses focus.
		/// </summary>
		public bool HideSelection
		{
			get
			{
				return this.hideSelection;
			}
			set
			{
				if ( this.hideSelection != value )
				{
					this.hideSelection = value;
					NotifyPropChange( PropertyIds.HideSelection );
				}
			}
		}

		#endregion // HideSelection

		#region BaseURL

		/// <summary>
		/// Relative urls in the formatted text are resolved using this base url.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property can be used to specify the base url to use when relative urls are specified in the href tags of the formatted text. If this property is not specified, then the BaseURLDefault property is used.</p>
		/// </remarks>
		public string BaseURL
		{
			get
			{
				return this.baseURL;
			}
			set
			{
				if ( this.baseURL != value )
				{
					this.baseURL = value;
					this.NotifyPropChange( PropertyIds.BaseURL );
				}
			}
		}
		#endregion // BaseURL

		#region BaseURLDefault

		/// <summary>
		/// Static property used for getting or setting the BaseURL if none is specified when that value is needed to resolve relative URLs.
		/// </summary>
		public static string BaseURLDefault
		{
			get
			{
				return FormattedLinkEditor.baseURLStatic;
			}
			set
			{
				// The default is static, so it applies to every editor that has no BaseURL of its
				// own.
				if ( FormattedLinkEditor.baseURLStatic != value )
				{
					FormattedLinkEditor.baseURLStatic = value;
				}
			}
		}
		#endregion // BaseURLDefault

		// SSP 6/28/07
		// Added ShowInkButton property from TextBoxBase.
		// 
		#region ShowInkButton

		/// <summary>
		/// Specifies whether the editor should show the Ink button (pencil).
		/// </summary>
		[ LocalizedDescription("LD_EditorWithText_P_ShowInkButton") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DefaultValue( ShowInkButton.Default ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ), Browsable( false ) ]
		public ShowInkButton ShowInkButton
		{
			get
			{
				return this.showInkButton;
			}
			set
			{
                if ( !Enum.IsDefined( typeof( ShowInkButton ), value ) )
                    throw new InvalidEnumArgumentException( "value", (int)value, typeof( ShowInkButton ) );

				// Changing ShowInkButton raises no property change notification. The new value
				// takes effect the next time sizing or layout asks ResolveShowInkButton.
				if ( this.showInkButton != value )
				{
					this.showInkButton = value;
				}
			}
		}
		#endregion // ShowInkButton

		#region EnableInPlaceIMEEditing

		// SSP 9/27/06
		// In Japanese.OS, IME editing (such as typing a Japanese character) displays the IME
		// in a different window (outside of the parent window's hierarchy) causing the input
		// character to be lost. So implemented a way to work around it by capturing all the
		// input for the parent window.
		// 
		/// <summary>
		/// Specifies whether to enable in-place editing of IME input.
		/// </summary>
		public static bool EnableInPlaceIMEEditing
		{
			get
			{
				return FormattedLinkEditor.enableInPlaceIMEEditing;
			}
			set
			{
				FormattedLinkEditor.enableInPlaceIMEEditing = value;
			}
		}
		#endregion // EnableInPlaceIMEEditing
		
		#region TextSectionBreakMode

		/// <summary>
		/// Indicates whether an extra blank line should be inserted between paragraphs.
		/// </summary>
		/// <remarks>
		/// <para class="body">If <see cref="TextSectionBreakMode"/> is set to AddAfterParagraphOnly, then a blank line is added to text after each paragraph.  If set to ExcludeAfterParagraph, blank line area won't be added after current paragraph if it is followed by <b>&lt;p&gt;</b> or <b>&lt;/p&gt;</b> element.
		/// </para>
		/// </remarks>
		public TextSectionBreakMode TextSectionBreakMode
		{
			get
			{
				return this.textSectionBreakMode;
			}
			set
			{
				if ( this.textSectionBreakMode != value )
				{
                    if ( !Enum.IsDefined( typeof( TextSectionBreakMode ), value ) )
                        throw new InvalidEnumArgumentException( "value", (int)value, typeof( TextSectionBreakMode ) );

                    this.textSectionBreakMode = value;

                    // The break mode changes the paragraph spacing, so all cached text
                    // measurements are dropped before owners are notified and re-measure.
                    this.ResetMeasurementCache( NodeBase.TextMeasureCacheCategory.All );

					this.NotifyPropChange( PropertyIds.TextSectionBreakMode );
				}
			}
		}
		#endregion // TextSectionBreakMode

        #endregion // Public Properties

        #region Public Methods

		#region GetText( bool withoutFormatting )

		/// <summary>
		/// Gets the text of the editor.
		/// </summary>
		/// <param name="withoutFormatting">Whether to return unformatted text.</param>
		/// <returns>Returns the text of the editor.</returns>
		public string GetText( bool withoutFormatting )
        {
			// GetText throws outside edit mode, so the display and current-text paths that call it
			// require edit mode.
			this.EnsureInEditMode();

            FormattedTextEditInfo info = this.EditInfo;

			// SSP 11/18/07 - Optimization
			// 
			info.MinimizeParseTree();

            // A null parsed value yields an empty string rather than null.
            ParsedFormattedTextValue parsedValue = null != info ? info.Value : null;

            return null != parsedValue ? parsedValue.GetText( withoutFormatting ) : string.Empty;
        }
		#endregion // GetText( bool withoutFormatting )

		#region ParseValue

		/// <summary>
        /// Parses the specified <paramref name="val"/>.
        /// </summary>
        /// <param name="val">The unparsed input value that needs to be converted into a <see cref="ParsedFormattedTextValue"/> instance.</param>
        /// <returns>A <see cref="ParsedFormattedTextValue"/> instance representing the parsed values from the input string.</returns>
		/// <param name="owner">Editor owner.</param>
		/// <param name="ownerContext">Editor owner context.</param>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public ParsedFormattedTextValue ParseValue( object val, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			// ------------------------------------------------------------
			Exception error;
			// This overload always raises ParseError on failure and discards the error.
			return this.ParseValue( val, owner, ownerContext, true, out error );
			// ------------------------------------------------------------
		}

        /// <summary>
        /// Parses the specified <paramref name="val"/>.
        /// </summary>
        /// <param name="val">The unparsed input value that needs to be converted into a <see cref="ParsedFormattedTextValue"/> instance.</param>
        /// <returns>A <see cref="ParsedFormattedTextValue"/> instance representing the parsed values from the input string.</returns>
        /// <param name="owner">Editor owner.</param>
        /// <param name="ownerContext">Editor owner context.</param>  
        /// <param name="raiseParseErrorEvent">Whether the ParseError event should be invoked when there is an error parsing the specified value.</param>
        /// <param name="error">If there is an error parsing the value, this parameter will referenece that error. Otherwise it will be null.</param>
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        public ParsedFormattedTextValue ParseValue( object val, EmbeddableEditorOwnerBase owner, object ownerContext, bool raiseParseErrorEvent, out Exception error )
        {
            // The error is cleared first so a successful first parse reports null.
            error = null;

            TreatValueAs treatValueAs = this.TreatValueAs;

            ParsedFormattedTextValue parsedValue = null;
            
            // The ParseError handler may substitute a new value or a new TreatValueAs, and the
            // parse is retried with them. The loop ends on success, or when the handler leaves
            // both unchanged, which would otherwise repeat the same failure forever.
            while ( true )
            {
                parsedValue = ParsedFormattedTextValue.Parse( val, ParsedFormattedTextValue.ToValueType( treatValueAs ), out error  );
                
                if ( null == error || ! raiseParseErrorEvent )
                    break;

                // The event arguments carry the owner's external context when there is an owner,
                // and null when parsing happens without one.
                ParseErrorEventArgs args = new ParseErrorEventArgs( val, treatValueAs, error
                    , null != owner ? owner.GetExternalContext( ownerContext ) : null
                    );

                this.OnParseError( args );

                // EO didn't change the value. This will cause an infinite loop, so then exit
                // this loop.
                // 
                if ( args.Value == val && args.TreatValueAs == treatValueAs )
                    break;

                val = args.Value;
                treatValueAs = args.TreatValueAs;
            }

			// SSP 12/20/07
			// 
            if ( null == parsedValue )
                parsedValue = ParsedFormattedTextValue.Parse( null != val ? val.ToString() : string.Empty, ParsedFormattedTextValue.ValueType.Raw, out error );

            return parsedValue;
        }

        #endregion // ParseValue

        #region OnParseError

        // SSP 5/22/07
        // Added ParseError event firing capability.
        // 
        /// <summary>
        /// Called when the ParseError event is fired.
        /// </summary>
        /// <param name="e"></param>
		protected internal virtual void OnParseError( ParseErrorEventArgs e )
        {
            if ( null != this.ParseError )
                this.ParseError( this, e );
        }
        #endregion // OnParseError

        #region OnLinkClicked

		/// <summary>
		/// Method that is called when a link is clicked.
		/// </summary>
		/// <param name="e">Contains the link label and URL.</param>
		protected internal virtual void OnLinkClicked(LinkClickedEventArgs e)
		{
			if (null != this.LinkClicked)
				this.LinkClicked( this, e );
		}
		#endregion // OnLinkClicked

		// SSP 8/8/07
		// Added OnEditStateChanged method.
		// 
		#region OnEditStateChanged

		/// <summary>
		/// This method is invoked when the edit state changes and raises the EditStateChanged event.
		/// </summary>
		/// <param name="e"></param>
		/// <seealso cref="FormattedTextEditInfo.CurrentStateChanged"/>
		protected internal virtual void OnEditStateChanged( EditStateChangedEventArgs e )
		{
			if ( null != this.EditStateChanged )
				this.EditStateChanged( this, e );
		}
		#endregion // OnEditStateChanged

        #region GetTextBaseLine


		/// <summary>
		/// Used by the area management for vertical alignment.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public int GetTextBaseLine( FormattedLinkEmbeddableUIElement editorElem )
        {
            // If the text section has not been measured return -1
            TextSectionUIElement textSecElem = null != editorElem
                ? (TextSectionUIElement)editorElem.GetDescendant( typeof( TextSectionUIElement ) )
                : null;

            // -1 means the text has not been measured yet, or there is no text section to align
            // to.
            if ( null == textSecElem || textSecElem.textBaseLine <= 0 )
            {
                return -1;
            }

			// The baseline offset is measured from the top of the text section's area inside its
			// borders.
			return textSecElem.RectInsideBorders.Top + textSecElem.textBaseLine;
        }
        #endregion // GetTextBaseLine

        #endregion  // Public Methods

		#region OnControl...

		#region HookIntoControl

		private void HookIntoControl( )
		{
			// Unhooking first keeps the handlers from being subscribed twice when edit mode is
			// entered again without an exit in between.
			this.UnHookFromControl( );

			// The control comes from the edit info's owner. Without edit info or a control nothing
			// is hooked.
			this.lastHookedControl = null != this.editInfo ? this.editInfo.Owner.GetControl( this.editInfo.OwnerContext ) : null;

			if ( null != this.lastHookedControl )
			{
				this.lastHookedControl.GotFocus += new EventHandler( this.OnControlGotFocus );
				this.lastHookedControl.LostFocus += new EventHandler( this.OnControlLostFocus );
				this.lastHookedControl.MouseWheel += new MouseEventHandler( this.OnControlMouseWheel );
			}
		}

		#endregion // HookIntoControl
		
		#region UnHookFromControl

		private void UnHookFromControl( )
		{
			if ( null != this.lastHookedControl )
			{
				this.lastHookedControl.GotFocus -= new EventHandler( this.OnControlGotFocus );
				this.lastHookedControl.LostFocus -= new EventHandler( this.OnControlLostFocus );
				this.lastHookedControl.MouseWheel -= new MouseEventHandler( this.OnControlMouseWheel );
				this.lastHookedControl = null;
			}
		}

		#endregion // UnHookFromControl

		#region OnControlGotFocus

		private void OnControlGotFocus( object sender, EventArgs e )
		{
			this.OnControlFoucsStateChanged( true );
		}

		#endregion // OnControlGotFocus

		#region OnControlLostFocus

		private void OnControlLostFocus( object sender, EventArgs e )
		{
			this.OnControlFoucsStateChanged( false );
		}

		#endregion // OnControlLostFocus

		#region OnControlFoucsStateChanged

		private void OnControlFoucsStateChanged( bool focusReceived )
		{
			FormattedTextEditInfo info = this.EditInfo;
			if ( null == info )
				return;

			EmbeddableEditorOwnerBase owner = info.Owner;
			object ownerContext = info.OwnerContext;

			// Redraw when the selection is hidden on focus loss or when the display style
			// depends on the focus state.
			bool dirty = false;
			// Losing or gaining focus changes what is drawn when a selection is hidden without
			// focus, or when the owner's display style is not Standard. Only then is the element
			// dirtied.
			if ( info.HasSelection && this.HideSelection )
			{
				dirty = true;
			}
			else
			{
				EmbeddableElementDisplayStyle displayStyle = owner.GetDisplayStyle( ownerContext );
				if ( EmbeddableElementDisplayStyle.Standard != displayStyle )
					dirty = true;
			}

			if ( dirty )
				info.DirtyElem( );

			// The caret runs only while the owner control has focus.
			if ( focusReceived )
			{
				info.StartCaret( );
				return;
			}

			info.StopCaret( );
		}

		#endregion // OnControlFoucsStateChanged

		#region OnControlMouseWheel

		private void OnControlMouseWheel( object sender, MouseEventArgs e )
		{
			// A wheel event already marked handled is ignored. Otherwise it is marked handled here
			// so the owner control does not also scroll.
			HandledMouseEventArgs handledArgs = e as HandledMouseEventArgs;
			if ( null != handledArgs )
			{
				if ( handledArgs.Handled )
					return;

				handledArgs.Handled = true;
			}

			FormattedTextEditInfo info = this.EditInfo;
			if ( null != info )
				info.OnMouseWheel( e );
		}

		#endregion // OnControlMouseWheel

        #endregion // OnControl...

		#region Static Methods
		#region [Encode|Decode]Image
		/// <summary>
		/// Takes a <see cref="Image"/>, converts it to a string, and Base64 encodes the string.
		/// </summary>
		/// <param name="img"><see cref="Image"/> to encode.</param>
		/// <returns>A Base64 encoded string that represents the <see cref="Image"/>.</returns>
		public static string EncodeImage(Image img)
		{
			return Parser.EncodeImage(img);
		}

		/// <summary>
		/// Takes a string, decodes it from Base64, and converts it to an <see cref="Image"/>.
		/// </summary>
		/// <param name="imageData">String to decode.</param>
		/// <returns>An <see cref="Image"/> equivalent to <paramref name="imageData"/>.</returns>
		public static Image DecodeImage(string imageData)
		{
			return Parser.DecodeImage(imageData);
		}

		#endregion Base64 methods
		#endregion // Static Methods

		#region ResolveShowInkButton

		// SSP 6/28/07
		// 
		/// <summary>
		/// Resolves whether the ink button should be shown. Returns false if the editor does not support editing.
		/// </summary>
		/// <param name="inkProvider"></param>
		/// <param name="owner"></param>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override bool ResolveShowInkButton( IInkProvider inkProvider, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			// Editors without editing support never show the ink button, whatever the
			// ShowInkButton setting.
			return this.supportsEditing && Infragistics.Win.UltraWinEditors.Utilities.ResolveShowInkButton( this.showInkButton, inkProvider, owner, ownerContext );
		}

		#endregion // ResolveShowInkButton

		#region ResetMeasurementCache

		internal void ResetMeasurementCache( NodeBase.TextMeasureCacheCategory textMeasureCacheCategory )
        {
            // This does nothing outside edit mode. The root node can be null if building its
            // children threw.
            if ( null == this.editInfo 
				// SSP 7/18/07
				// The root node can be null if an exception was thrown while generating children.
				// 
				|| null == this.editInfo.RootNode )
                return;

            this.editInfo.RootNode.ResetMeasurementCache( textMeasureCacheCategory );
        }

		#endregion // ResetMeasurementCache

        #region Private/Internal Members

        private static VisitedLinksCollection visitedLinks = null;

		// SSP 11/2/07
		// 
		private static string baseURLStatic = null;

		private FormattedTextMenuItems contextMenuItems = FormattedTextMenuItems.Default;

		// SSP 8/3/07
		// Added supportsEditing member variable.
		// 
		private bool supportsEditing;

		// SSP 6/29/07
		// Added code to honor ScrollBarDisplayStyle.
		// 
		private Infragistics.Win.UltraWinScrollBar.ScrollBarDisplayStyle scrollbarDisplayStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarDisplayStyle.Never;

		// SSP 11/2/07
		// 
		private string baseURL;

		// SSP 12/14/07
		// 
		private bool hideSelection = true;

        internal FormattedLinkEmbeddableUIElement processingMouseDownOnFormattedTextElem;
        internal Point processingMouseDownOnFormattedTextElem_MousePoint;
        
        // Whether to render the text with smoothing (anti-alias) or not.
        private TextSmoothingMode textSmoothingMode;

		private IVisitedLinksManager visitedLinksManager;

        private TreatValueAs treatValueAs;
        private DefaultableBoolean showTitleToolTips;

        private UnderlineLink underlineLinks;

        private FormattedTextEditInfo editInfo;

        /// <summary>
        /// Key mappings.
        /// </summary>
        private KeyActionMappings keyActionMappings;

        // SSP 1/23/07 Added for native Office:2007 look. Is used to 
        // cache the images.
        //
        private ImageCache imageCache;

		// The control whose focus and mouse wheel events are hooked while in edit mode.
		private Control lastHookedControl;

		// SSP 4/4/07
		// Added caretManager. FormattedLinkEditor uses the CaretManager instead
		// of the old approach of drawing the caret ui element.
		// 
		private CaretManager caretManager;
        
		// SSP 6/28/07
		// 
		private ShowInkButton showInkButton;

		// SSP 8/30/07
		// 
		private IMEInfo currentIMEInfo;
		private IIMENativeWindow imeNativeWindow;

		// SSP 11/2/07
		// 
		private TextSectionBreakMode textSectionBreakMode;

		// SSP 9/27/06
		// 
		private static bool enableInPlaceIMEEditing = true;

        #endregion

        #region AccessibleTextManager

		/// <summary>
		/// This is a single per-process manager keyed by control. EditorList maps control to editor
		/// and ControlList maps editor to control, so either side can be found on entry and exit.
		/// SubclassList holds at most one subclasser per control, and PendingHandleCreationList
		/// holds controls whose handle did not yet exist when edit mode was entered.
		/// </summary>
		internal class AccessibleTextManager
		{
			#region Members

			private ListDictionary editorList;
			private ListDictionary controlList;
			private ListDictionary subclassList;
			private ListDictionary pendingHandleCreationList;

			private static AccessibleTextManager instance;

			#endregion // Members

			#region Constructor

			private AccessibleTextManager( )
			{
			}

			#endregion // Constructor

			#region Static Methods

			internal static void OnEnterEditMode( FormattedLinkEditor editor )
			{
				try
				{
					// Subclassing a native window needs unmanaged code permission. The assert is
					// made only where Utilities.CanAssert allows it. A SecurityException is
					// swallowed, so edit mode still proceeds, just without the accessible text
					// subclass.
					SecurityPermission permission = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
					if ( Utilities.CanAssert )
						permission.Assert( );

					Instance.EnterEditMode( editor );
				}
				catch ( SecurityException )
				{
				}
			}

			internal static void OnExitEditMode( FormattedLinkEditor editor )
			{
				Instance.ExitEditMode( editor );
			}

			private static FormattedLinkEditor GetFormattedLinkEditor( Control control )
			{
				return Instance.GetEditor( control );
			}

			private static AccessibleTextManager Instance
			{
				get
				{
					if ( null == instance )
						instance = new AccessibleTextManager( );

					return instance;
				}
			}

			/// <summary>
			/// This re-attaches the subclasser for a control whose handle already exists, for
			/// example after the handle was recreated. Controls without a handle are left to the
			/// HandleCreated path.
			/// </summary>
			internal static void VerifyNativeWindowWasCreated( Control control )
			{
				if ( ! control.IsHandleCreated )
					return;

				try
				{
					SecurityPermission permission = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
					if ( Utilities.CanAssert )
						permission.Assert( );

					Instance.CreateSubclasser( control );
					// Unlike EnterEditMode, this subscribes Disposed every time it runs.
					control.Disposed += new EventHandler( Instance.OnControlDisposed );
				}
				catch ( SecurityException )
				{
				}
			}

			#endregion // Static Methods

			#region Instance Methods

			private void EnterEditMode( FormattedLinkEditor editor )
			{
				if ( ! editor.IsInEditMode )
					return;

				Control control = editor.ElementBeingEdited.Owner.GetControl( editor.ElementBeingEdited.OwnerContext );
				if ( null == control )
					return;

				// Both maps are overwritten rather than added to, so re-entering edit mode on the
				// same control or with the same editor replaces the earlier pairing instead of
				// throwing on a duplicate key.
				this.EditorList[ control ] = editor;
				this.ControlList[ editor ] = control;

				// Subclassing and the Disposed hook are set up only once per control. Later
				// entries find the subclasser already present and only update the editor/control
				// maps.
				if ( null == this.SubclassList[ control ] )
				{
					// Without a handle there is nothing to assign yet. The subclasser is created
					// from OnControlHandleCreated once the handle exists.
					if ( ! control.IsHandleCreated )
					{
						// If a handle-creation wait is already registered for this control,
						// returning here avoids a second HandleCreated subscription and a second
						// Disposed subscription.
						if ( null != this.PendingHandleCreationList[ control ] )
							return;

						this.AddWaitForHandleCreated( control );
					}
					else
					{
						this.CreateSubclasser( control );
					}

					// Disposed is hooked so that the subclasser and any pending handle wait are
					// dropped with the control. Otherwise the static manager would keep the
					// control alive through its lists.
					control.Disposed += new EventHandler( this.OnControlDisposed );
				}
			}

			private void CreateSubclasser( Control control )
			{
				// This guard makes CreateSubclasser idempotent. Both the HandleCreated path and
				// VerifyNativeWindowWasCreated can reach it for the same control.
				if ( null != this.SubclassList[ control ] )
					return;

				try
				{
					SecurityPermission permission = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
					if ( Utilities.CanAssert )
						permission.Assert( );

					this.CreateSubclasserUnsafe( control );
				}
				catch ( SecurityException )
				{
				}
			}

			private void CreateSubclasserUnsafe( Control control )
			{
				AccessibleTextSubclasser subclasser = new AccessibleTextSubclasser( );
				// The subclasser is stored before AssignHandle so the list marks the control as
				// handled even if AssignHandle throws.
				this.SubclassList[ control ] = subclasser;
				subclasser.AssignHandle( control.Handle );
			}

			private void AddWaitForHandleCreated( Control control )
			{
				control.HandleCreated += new EventHandler( this.OnControlHandleCreated );
				this.PendingHandleCreationList[ control ] = control;
			}

			private void RemoveWaitForHandleCreated( Control control )
			{
				control.HandleCreated -= new EventHandler( this.OnControlHandleCreated );

				if ( this.PendingHandleCreationList.Contains( control ) )
					this.PendingHandleCreationList.Remove( control );
			}

			/// <summary>
			/// The wait is removed before subclassing, so a later handle recreation does not call
			/// back into this handler.
			/// </summary>
			private void OnControlHandleCreated( object sender, EventArgs e )
			{
				this.RemoveWaitForHandleCreated( sender as Control );
				this.CreateSubclasser( sender as Control );
			}

			/// <summary>
			/// Leaving edit mode only drops the editor/control pairing and any pending handle wait.
			/// The subclasser stays on the control until the control is disposed, and it passes
			/// messages through while no editor is registered.
			/// </summary>
			private void ExitEditMode( FormattedLinkEditor editor )
			{
				Control control = this.ControlList[ editor ] as Control;
				// An editor that never registered, for example because its owner returned no
				// control, has nothing to clean up.
				if ( null == control )
					return;

				if ( null != control && this.EditorList.Contains( control ) )
					this.EditorList.Remove( control );

				if ( null != editor && this.ControlList.Contains( editor ) )
					this.ControlList.Remove( editor );

				if ( null != this.PendingHandleCreationList[ control ] )
					this.RemoveWaitForHandleCreated( control );
			}

			private FormattedLinkEditor GetEditor( Control control )
			{
				return this.EditorList[ control ] as FormattedLinkEditor;
			}

			/// <summary>
			/// This runs for disposed controls whether or not they were waiting for a handle.
			/// RemoveWaitForHandleCreated tolerates controls that are not in the pending list.
			/// </summary>
			private void OnControlDisposed( object sender, EventArgs e )
			{
				this.RemoveWaitForHandleCreated( sender as Control );
				this.SubclassList.Remove( sender );

				if ( sender is Control )
					( (Control)sender ).Disposed -= new EventHandler( this.OnControlDisposed );
			}

			#endregion // Instance Methods

			#region Lists

			private ListDictionary EditorList
			{
				get
				{
					if ( null == this.editorList )
						this.editorList = new ListDictionary( );

					return this.editorList;
				}
			}

			private ListDictionary ControlList
			{
				get
				{
					if ( null == this.controlList )
						this.controlList = new ListDictionary( );

					return this.controlList;
				}
			}

			private ListDictionary SubclassList
			{
				get
				{
					if ( null == this.subclassList )
						this.subclassList = new ListDictionary( );

					return this.subclassList;
				}
			}

			private ListDictionary PendingHandleCreationList
			{
				get
				{
					if ( null == this.pendingHandleCreationList )
						this.pendingHandleCreationList = new ListDictionary( );

					return this.pendingHandleCreationList;
				}
			}

			#endregion // Lists

			#region AccessibleTextSubclasser

			/// <summary>
			/// This subclasses the owner control's native window so that screen readers that send
			/// standard edit-control messages get answers from the formatted text editor's
			/// selection and lines.
			/// </summary>
			private class AccessibleTextSubclasser : NativeWindow
			{
				private const int EM_GETSEL = 176;
				private const int EM_LINEFROMCHAR = 201;
				private const int EM_LINEINDEX = 187;
				private const int EM_LINELENGTH = 193;
				private const int EM_GETLINE = 196;

				public AccessibleTextSubclasser( )
				{
				}

				/// <summary>
				/// Only the five edit query messages are intercepted. Everything else, and any of
				/// those five that ProcessEditMessage declines (no control or no registered
				/// editor), goes to the original window procedure unchanged.
				/// </summary>
				protected override void WndProc( ref Message msg )
				{
					switch ( msg.Msg )
					{
						case EM_GETSEL:
						case EM_LINEINDEX:
						case EM_LINELENGTH:
						case EM_GETLINE:
						case EM_LINEFROMCHAR:
							if ( ! ProcessEditMessage( ref msg ) )
							{
								base.WndProc( ref msg );
								return;
							}
							break;
						default:
							base.WndProc( ref msg );
							break;
					}
				}

				private static int GetCaratPosFromWParam( FormattedLinkEditor editor, IntPtr wParam )
				{
					// A WParam of -1 means "use the current selection start" instead of an
					// explicit character index.
					int caretPos = wParam.ToInt32( );
					if ( -1 == caretPos )
						caretPos = editor.SelectionStart;

					return caretPos;
				}

				private static int GetLineNumberFromWParam( FormattedLinkEditor editor, IntPtr wParam )
				{
					// A WParam of -1 means "the line holding the selection start". Any other value
					// is a 0-based line index from the caller, and it is shifted to the 1-based
					// numbering that EditInfo.GetCaratRangeOnLine and GetTextOnLine take here. For
					// example, WParam 0 becomes line 1.
					int lineNumber = wParam.ToInt32( );
					if ( -1 == lineNumber )
						lineNumber = editor.EditInfo.GetLineNumber( editor.SelectionStart );
					else
						lineNumber++;

					return lineNumber;
				}

				private static bool ProcessEditMessage( ref Message msg )
				{
					// The subclass is shared by whatever editor is currently registered for the
					// control. An editor that is not in EditorList lets the message pass through
					// as if the control were unsubclassed.
					Control control = Control.FromHandle( msg.HWnd );
					if ( null == control )
						return false;

					FormattedLinkEditor editor = AccessibleTextManager.GetFormattedLinkEditor( control );
					if ( null == editor )
						return false;

					switch ( msg.Msg )
					{
						case EM_GETSEL:
						{
							// The selection end is exclusive: start 4 with length 3 reports end 7.
							int selStart = editor.SelectionStart;
							int selEnd = selStart + editor.SelectionLength;

							if ( msg.WParam != IntPtr.Zero )
								Marshal.WriteInt32( msg.WParam, selStart );

							if ( msg.LParam != IntPtr.Zero )
								Marshal.WriteInt32( msg.LParam, selEnd );

							// The EM_GETSEL reply packs the start into the low 16 bits and the end
							// into the high 16 bits. For example, start 3 and end 10 give 3 + (10
							// << 16) = 655363. If either value is above 65535 it cannot be packed,
							// so -1 is returned instead. The start and end are still written
							// through WParam/LParam when those pointers are non-zero, so callers
							// that pass buffers get the full values either way.
							if ( selStart > 65535 || selEnd > 65535 )
								msg.Result = new IntPtr( -1 );
							else
								msg.Result = new IntPtr( selStart + ( selEnd << 16 ) );
							break;
						}
						case EM_LINEFROMCHAR:
						{
							int caretPos = GetCaratPosFromWParam( editor, msg.WParam );
							int lineNumber = editor.EditInfo.GetLineNumber( caretPos );
							if ( -1 == lineNumber )
								lineNumber = editor.EditInfo.GetLineCount( );

							// Line numbers from EditInfo.GetLineNumber are 1-based here, while the
							// edit message protocol is 0-based, hence the minus one. A result of
							// -1 from GetLineNumber is treated as a position past the last line
							// and mapped to the line count, so it reports the last line. Clamping
							// at 0 keeps an empty editor from answering -1.
							lineNumber = Math.Max( lineNumber - 1, 0 );
							msg.Result = new IntPtr( lineNumber );
							break;
						}
						case EM_LINEINDEX:
						{
							int lineNumber = GetLineNumberFromWParam( editor, msg.WParam );
							FormattedTextEditInfo.Range range = editor.EditInfo.GetCaratRangeOnLine( lineNumber );
							msg.Result = new IntPtr( range.Start );
							break;
						}
						case EM_LINELENGTH:
						{
							// A WParam of -1 asks for the number of unselected characters on every
							// line the selection touches, not the length of a single line.
							if ( -1 == msg.WParam.ToInt32( ) )
							{
								// Number of unselected characters on the lines containing the selection.
								int length = 0;
								int selStart = editor.SelectionStart;
								int selLength = editor.SelectionLength;
								int selEnd = selStart + selLength;
								int startLine = editor.EditInfo.GetLineNumber( selStart );
								// With no selection the loop covers only the start line. Otherwise
								// it runs up to the line holding the selection end.
								int endLine = 0 == selLength ? startLine : editor.EditInfo.GetLineNumber( selEnd );

								for ( int line = startLine; line <= endLine; line++ )
								{
									FormattedTextEditInfo.Range range = editor.editInfo.GetCaratRangeOnLine( line );
									length += range.Length;

									// Each line after the first adds one character for the break
									// between lines. Example: lines of length 5 and 4 with 3
									// selected characters give 5 + 4 + 1 - 3 = 7.
									if ( line > startLine )
										length++;
								}

								length -= selLength;
								msg.Result = new IntPtr( length );
							}
							else
							{
								// For an explicit index the reply is the length of the whole line
								// containing that character, whatever the selection.
								int caretPos = GetCaratPosFromWParam( editor, msg.WParam );
								FormattedTextEditInfo.Range range = editor.EditInfo.GetLineRange( caretPos );
								msg.Result = new IntPtr( range.Length );
							}
							break;
						}
						case EM_GETLINE:
						{
							int lineNumber = GetLineNumberFromWParam( editor, msg.WParam );
							string lineText = editor.EditInfo.GetTextOnLine( lineNumber );

							// An empty or missing line answers 0 copied characters and does not
							// touch the caller's buffer.
							if ( null == lineText || 0 == lineText.Length )
							{
								msg.LParam = IntPtr.Zero;
								msg.Result = IntPtr.Zero;
							}
							else
							{
								// The first word of the buffer holds the maximum number of characters to copy.
								int maxChars = Marshal.ReadInt16( msg.LParam );
								char[] chars = lineText.ToCharArray( 0, Math.Min( maxChars, lineText.Length ) );
								Marshal.Copy( chars, 0, msg.LParam, chars.Length );
								msg.Result = new IntPtr( chars.Length );
							}
							break;
						}
						default:
							return false;
					}

					return true;
				}
			}

			#endregion // AccessibleTextSubclasser
		}

        #endregion // AccessibleTextManager

        #region FormattedLinkEditorAccessibleObject

        /// <summary>
        /// Accessible object for the FormattedLinkEditor
        /// </summary>
        protected class FormattedLinkEditorAccessibleObject : EditorWithButtonsAccessibleObject
        {
            private FormattedLinkEditorAccessibleObject.FormattedLinkEditAreaAccessibleObject editArea;
            private EmbeddableEditorAccessibleObject.InkPopupButtonAccessibleObject inkButton;
            
            /// <summary>
            /// Creates a new FormattedLinkEditorAccessibleObject.
            /// </summary>
            /// <param name="parent">The parent <see cref="T:System.Windows.Forms.AccessibleObject"/></param>
            /// <param name="editor">The <see cref="FormattedLinkEditor "/> associated with this <see cref="T:Infragistics.Win.FormattedLinkLabel.FormattedLinkEditor.FormattedLinkEditorAccessibleObject"/> class.</param>
            /// <param name="owner">The <see cref="Infragistics.Win.EmbeddableEditorOwnerBase"/> whose context should be accessed.</param>
            /// <param name="ownerContext">Context provided by the owner to retrieve <see cref="T:System.Windows.Forms.AccessibleObject"/></param>
            public FormattedLinkEditorAccessibleObject(AccessibleObject parent, FormattedLinkEditor editor, EmbeddableEditorOwnerBase owner, object ownerContext)
                : base(parent, editor, owner, ownerContext)
            {
            }

            /// <summary>
            /// Gets the AccessibleRole for this accessible object.
            /// </summary>
            public override AccessibleRole Role
            {
                get
                {
                    return AccessibleRole.Text;
                }
            }

            /// <summary>
            /// Returns the child AccessibleObject at the specified index.
            /// </summary>
            /// <param name="index">The index of the child AccessibleObject</param>
            /// <returns>The specified child AccessibleObject or null.</returns>
            public override AccessibleObject GetChild(int index)
            {
                // Accessible children are indexed as left buttons, then base children, then the
                // edit area, then the ink button, then right buttons. For example, with 2 left
                // buttons and no base children, index 2 is the edit area and index 3 is the ink
                // button.
                if (index < this.ButtonLeftCount)
                    return this.GetEditorButtonLeft(index);

                index -= this.ButtonLeftCount;

                if (index < base.GetChildCount())
                    return base.GetChild(index);

                index -= base.GetChildCount();
                
                if (0 == index)
                    return this.EditArea;

                index--;
                if (0 == index)
                    return this.InkButton;

                index--;
                if (index < this.ButtonRightCount)
                    return this.GetEditorButtonRight(index);

                return null;
            }

            /// <summary>
            /// Returns the internal number of children associated with this AccessibleObject.
            /// </summary>
            /// <returns>The count of the children that this AccessibleObject contains.</returns>
            public override int GetChildCount()
            {
                // The count always includes the edit area and the ink button (the 2), even when
                // the ink button is hidden.
                return base.GetChildCount() + 2 + this.ButtonLeftCount + this.ButtonRightCount;
            }

            /// <summary>
            /// Returns the UIElement associated with the specified child or null
            /// </summary>
            /// <param name="child">Child for which to get the UIElement</param>
            /// <returns>The UIElement associated with the child.</returns>
            protected internal override UIElement GetChildUIElement( AccessibleObjectWrapper child )
            {
                // Only the edit area maps to the formatted text element. Other children resolve
                // through the base class.
                if (this.editArea != null && this.editArea == child)
                {
                    UIElement uiElement = this.UIElement;
                    return uiElement != null ? uiElement.GetDescendant(typeof(FormattedTextUIElement)) : null;
                }
              
                return base.GetChildUIElement(child);
            }

            // MRS 10/4/05
            /// <summary>
            /// Returns the AccessibleObject that has focus or null. 
            /// </summary>
            /// <returns>The AccessibleObject that has focus or null</returns>
            public override AccessibleObject GetSelected()
            {
                return this.EditArea.GetSelected();
            }

            private AccessibleObject InkButton
            {
                get
                {
                    if (this.inkButton == null)
                        this.inkButton = new InkPopupButtonAccessibleObject(this);

                    return this.inkButton.AccessibleObject;
                }
            }

            private AccessibleObject EditArea
            {
                get
                {
                    if (this.editArea == null)
                        this.editArea = new FormattedLinkEditAreaAccessibleObject(this);

                    return this.editArea.AccessibleObject;
                }
            }

            /// <summary>
            /// EditAreaWrapper
            /// </summary>
            protected class FormattedLinkEditAreaAccessibleObject : EmbeddableEditorAccessibleObject.EditorChildAccessibleObject
            {
                private FormattedLinkEditorAccessibleObject.FormattedLinkEditAreaAccessibleObject.SelectedTextAccessibleObject selectedText;

                /// <summary>
                /// Creates a new FormattedLinkEditAreaAccessibleObject
                /// </summary>
                /// <param name="parent">The parent <see cref="T:Infragistics.Win.EmbeddableEditorBase.EmbeddableEditorAccessibleObject"/></param>
                public FormattedLinkEditAreaAccessibleObject(EmbeddableEditorAccessibleObject parent)
                    : base(parent)
                {
                }
                
                private FormattedLinkEditor FormattedLinkEditor
                {
                    get
                    {
                        return this.InternalParent.Editor as FormattedLinkEditor;
                    }
                }

                private FormattedLinkEditorAccessibleObject.FormattedLinkEditAreaAccessibleObject.SelectedTextAccessibleObject SelectedText
                {
                    get
                    {
                        if (this.selectedText == null)
                            this.selectedText = new FormattedLinkEditorAccessibleObject.FormattedLinkEditAreaAccessibleObject.SelectedTextAccessibleObject(this);

                        return this.selectedText;
                    }
                }

                /// <summary>
                /// Returns the specified child.
                /// </summary>
                /// <param name="index">The index of the specified child.</param>
                /// <returns>The child at the specified index or null if there is no child at the specified index.</returns>
                public override AccessibleObject GetChild(int index)
                {
                    if (this.InternalParent.IsInEditMode)
                    {
                        FormattedLinkEditor editor = this.FormattedLinkEditor;
                        // A selected-text child exists only in edit mode with more than one
                        // selected character. A selection of a single character exposes no child.
                        if ( 1 < editor.EditInfo.SelectionLength && 0 == index )
                            return this.SelectedText.AccessibleObject;
                    }

                    return null;
                }

                /// <summary>
                /// Returns the number of children associated with this AccessibleObject.
                /// </summary>
                /// <returns>The number of children associated with this AccessibleObject.</returns>
                public override int GetChildCount()
                {
                    if (!this.InternalParent.IsInEditMode)
                        return 0;

                    FormattedLinkEditor editor = this.InternalParent.Editor as FormattedLinkEditor;

                    if (null == editor)
                        return 0;

                    if (1 < editor.EditInfo.SelectionLength)
                        return 1;

                    return 0;
                }

                /// <summary>
                /// Gets the AccessibleRole for this accessible object.
                /// </summary>
                public override AccessibleRole Role
                {
                    get
                    {
                        return AccessibleRole.Text;
                    }
                }

                /// <summary>
                /// Gets the value to return as the AccessibleObject's Value.
                /// </summary>
                public override string Value
                {
                    get
                    {
                        // AS 1/7/08 Default Editor Value Handling
                        // We should based the accessible value on the actual value.
                        return this.Parent.Value;
                    }
					// MRS 10/4/05
					set
					{
						this.Parent.Value = value;
					}
                }

                /// <summary>
                /// Returns the AccessibleStates associated with this <see cref="T:System.Windows.Forms.AccessibleObject"/>.
                /// </summary>
                public override AccessibleStates State
                {
                    get
                    {
                        AccessibleStates state = AccessibleStates.None;
                        
						UIElement uiElement = this.UIElement;

                        // A missing element or an empty clip rectangle marks the edit area
                        // invisible to accessibility clients.
                        if (uiElement == null || uiElement.ClipRect.Size.IsEmpty)
                            state |= AccessibleStates.Invisible;

                        return state;
                    }
                }

                /// <summary>
                /// Gets the name associated with this accessible object.
                /// </summary>
                public override string Name
                {
                    get
                    {
                        string name = base.Name;

                        if (null == name)
                            name = Infragistics.Shared.SR.GetString("AccessibleNameFormattedLinkEditorTextArea");
                        
						return name;
                    }
                    set
                    {
                        base.Name = value;
                    }
                }

                /// <summary>
                /// Returns the AccessibleObject that has focus or null. 
                /// </summary>
                /// <returns>The AccessibleObject that has focus or null</returns>
                public override AccessibleObject GetSelected()
                {
                    // No selected object is reported while the parent cannot hold focus, even if a
                    // selection exists.
                    if (!((FormattedLinkEditorAccessibleObject)this.InternalParent).CanContainFocusedItem())
                        return null;

                    FormattedTextEditInfo editInfo = this.FormattedLinkEditor.EditInfo;

					// MRS 10/4/05
					if (1 < editInfo.SelectionLength)
                        return this.SelectedText.AccessibleObject;
                    else
                        return null;
                }
                /// <summary>
                /// Represents the selected text in the editor.
                /// </summary>
                protected class SelectedTextAccessibleObject : AccessibleObjectWrapper
                {
                    private FormattedLinkEditorAccessibleObject.FormattedLinkEditAreaAccessibleObject parent;

                    /// <summary>
                    /// Creates an SelectedTextAccessibleObject.
                    /// </summary>
                    /// <param name="parent">The EditorAccessibleObject.</param>
                    public SelectedTextAccessibleObject(FormattedLinkEditorAccessibleObject.FormattedLinkEditAreaAccessibleObject parent)
                    {
                        this.parent = parent;
                    }

                    /// <summary>
                    /// Returns the marshalling control for this object instance. 
                    /// </summary>
                    /// <returns>Control object to marshall in accessibility client.</returns>
                    protected override Control GetMarshallingControl()
                    {
                        return this.parent.GetMarshallingControl();
                    }

                    /// <summary>
                    /// Gets the parent AccessibleObject
                    /// </summary>
                    public override AccessibleObject Parent
                    {
                        get { return this.parent.AccessibleObject; }
                    }

                    /// <summary>
                    /// Gets the bounding rectangle for the accessibility object.
                    /// </summary>
                    public override Rectangle Bounds
                    {
                        get
                        {
                            UIElement uiElem = this.parent.UIElement;

                            if (null == uiElem)
                                return Rectangle.Empty;

                            FormattedTextEditInfo editInfo = this.parent.FormattedLinkEditor.EditInfo;
                            int selStart = editInfo.SelectionStart;

                            // The bounds are the union of the caret rectangles at every position
                            // in the selection, converted to screen coordinates.
                            Rectangle rect = editInfo.GetCaretRect(selStart);
                            for (int pos = selStart + 1, numPos = editInfo.SelectionStart + editInfo.SelectionLength; pos < numPos; pos++)
                            {
                                rect = Rectangle.Union(rect, editInfo.GetCaretRect(pos));
                            }
           

                            return uiElem.Control.RectangleToScreen(rect);
                        }
                    }

                    /// <summary>
                    /// Modifies the selection or moves the keyboard focus.
                    /// </summary>
                    /// <param name="flags">One of the <see cref="T:System.Windows.Forms.AccessibleSelection"/> values.</param>
                    public override void Select(AccessibleSelection flags)
                    {
                        // Only RemoveSelection is acted on, by collapsing the selection. Other
                        // selection flags are ignored.
                        if ((flags & AccessibleSelection.RemoveSelection) != 0)
                        {
                            FormattedLinkEditor editor = this.parent.FormattedLinkEditor;

                            editor.EditInfo.SelectionLength = 0;
                        }
                    }

                    /// <summary>
                    /// Navigates to another accessible object.
                    /// </summary>
                    /// <remarks>
                    /// We don't allow keyboard navigation, so this method always returns null.</remarks>
                    public override AccessibleObject Navigate( AccessibleNavigation navdir )
                    {
                        return null;
                    }

                    /// <summary>
                    /// Returns the AccessibilityObject role.
                    /// </summary>
                    public override AccessibleRole Role
                    {
                        get { return AccessibleRole.Text; }
                    }

					// SSP 11/1/07
					// Return Selected and Selectable states.
					// 
					/// <summary>
					/// Returns the Accessibility object state.
					/// </summary>
					public override AccessibleStates State
					{
						get 
						{
							// The selected text object always reports itself as Selected and
							// Selectable, because it exists only while text is selected.
							AccessibleStates retVal= AccessibleStates.Selected | AccessibleStates.Selectable;
							return retVal; 
						}
					}

                    /// <summary>
                    /// Gets or sets the accessibility object's name.
                    /// </summary>
                    public override string Name
                    {
                        get
                        {
                            string name = base.Name;

                            if (null == name)
                                name = Infragistics.Shared.SR.GetString("AccessibleNameFormattedLinkEditorSelectedText");

                            return name;
                        }
                        set
                        {
                            base.Name = value;
                        }
                    }
                }
            }
		}
        #endregion // FormattedLinkEditorAccessibleObject
    }

    #endregion // FormattedLinkEditor Class
}
