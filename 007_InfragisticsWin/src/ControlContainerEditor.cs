using System;
using System.Collections.Generic;
using System.Text;
using Infragistics.Win;
using System.Windows.Forms;
using Infragistics.Win.Layout;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UltraWinEditors;
using System.Security.Permissions;
using Infragistics.Win.UIAutomation.Stubs;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	/// <summary>
	/// An embeddable editor that enables an existing control to be embedded in an UltraGird cell.
	/// </summary>
	/// <seealso cref="EmbeddableEditorBase"/>
	public class ControlContainerEditor : EmbeddableEditorBase, IDisposable
	{
		#region ControlType enumeration

		/// <summary>
		/// Control type of a ControlContainer editor.
		/// </summary>
		public enum ControlType
		{
			/// <summary>
			/// Control used for rendering.
			/// </summary>
			Rendering,

			/// <summary>
			/// Control used for editing.
			/// </summary>
			Editing
		}

		#endregion //ControlType enumeration

		private Dictionary<ControlType, ControlInfo> controlInfos;
		private UltraWinEditors.ControlContainerEditorHost controlContainerEditorHost;
		private bool enteringEditFromMouseClick;
		private UltraWinEditors.EnterEditModeMouseBehavior enterEditModeMouseBehavior;
		private UltraWinEditors.RenderingControlHost renderingControlHost;
        private UIRole cachedNullTextRole;

        // When this is true, we are inside of GetRendererImage and should not call it recursively.
        private bool _inGetRendererImage;

		internal bool wasOnBeforeExitModeCancelled;

		private System.Type dataType = typeof(object);
		/// <summary>
		/// This starts as a fresh object that equals no other value. The first
		/// SetEditorValueInternal call is therefore never skipped as a duplicate, even when the new
		/// value is null.
		/// </summary>
		private object lastEditorValue = new object();

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the ControlContainerEditor.
		/// </summary>
		public ControlContainerEditor()
		{
		}

		/// <summary>
		/// Initializes a new instance of the ControlContainerEditor with the specified default owner.
		/// </summary>
		/// <param name="defaultOwner">The default owner of the editor.</param>
		public ControlContainerEditor(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner)
		{
		}

		#endregion //Constructors
    
        #region Private class ControlInfo

        private class ControlInfo
		{
            #region Properties

            #region ShouldSetPropertiesDictionary

            private Dictionary<ControlProperty, bool> ShouldSetPropertiesDictionary
            {
                get
                {
                    #region Create if null

                    // The dictionary is built lazily with every property set to true. All
                    // appearance properties are attempted until one fails.
                    if (this.shouldSetPropertiesDictionary == null)
                    {
                        ControlProperty[] values = (ControlProperty[])Enum.GetValues(typeof(ControlProperty));

                        this.shouldSetPropertiesDictionary = new Dictionary<ControlProperty, bool>(values.Length);

                        foreach (ControlProperty controlProperty in values)
                            this.shouldSetPropertiesDictionary[controlProperty] = true;
                    }

                    #endregion Create if null

                    return this.shouldSetPropertiesDictionary;
                }
            }

            #endregion ShouldSetPropertiesDictionary

            #endregion Properties

            #region Methods

            #region DoesPropertyExist

            internal bool DoesPropertyExist()
			{
				return this.DoesPropertyExist( this.PropertyNameResolved );
			}

			internal bool DoesPropertyExist( string propertyName )
			{
				Control control = this.Control;

				if ( control == null || propertyName == null || propertyName.Length == 0 )
					return false;

				Type tType = control.GetType();

				if ( tType.GetProperty( propertyName ) == null )
					return false;

				return true;
			}

            #endregion

            public void SetShouldSetProperty(ControlProperty controlProperty, bool shouldSet)
            {
                this.ShouldSetPropertiesDictionary[controlProperty] = shouldSet;
            }

            public bool ShouldSetProperty(ControlProperty controlProperty)
            {
                return this.ShouldSetPropertiesDictionary[controlProperty];
            }

            #endregion Methods

            #region Properties

            #region ApplyAppearance

            public bool ApplyOwnerAppearance 
            { 
                get { return this.applyOwnerAppearance; }
                set { this.applyOwnerAppearance = value; }
            }

            #endregion ApplyAppearance

            #region Control

            public Control Control
            {
                get { return this.control; }
                set
                {
                    // Assigning the same control again returns early. The captured original color
                    // and the per-property flags are kept rather than reset.
                    if ( this.control == value )
                        return;

                    this.control = value;

                    if ( this.control != null )
                        this.originalBackColor = this.control.BackColor;
                    else
                        this.originalBackColor = Color.Empty;

					// When we set the control, we need to reset the supportTransparentBackColor property
					//	to try to set the control BackColor to the value of the appearance BackColor during
					//	embedded editor rendering or controlInfo.ApplyOwnerAppearance = true.
					this.supportTransparentBackColor = true;

                    // Need to start over with the attempt to set properties since we now have a control.
                    //
                    this.shouldSetPropertiesDictionary = null;
                }
            }

            #endregion //Control

            #region IsPropertyChangeHooked

            public bool IsPropertyChangeHooked
            {
                get { return this.isPropertyChangeHooked; }
                // The property name is recorded at the moment of hooking. Unhooking must remove
                // the handler from the same event even if the property name changes in between.
                set 
                { 
                    this.isPropertyChangeHooked = value;

                    if ( this.isPropertyChangeHooked == true )
                        this.LastHookedPropertyName = this.PropertyNameResolved;
                    else
                        this.LastHookedPropertyName = null;
                }
            }

            #endregion IsPropertyChangeHooked

            #region LastHookedPropertyName

            public string LastHookedPropertyName
            {
                get { return this.lastHookedPropertyName; }
                set { this.lastHookedPropertyName = value; }
            }
 
            #endregion LastHookedPropertyName

            #region OriginalBackColor

            public Color OriginalBackColor { get { return this.originalBackColor; } }

            #endregion OriginalBackColor

            #region PropertyName

            public string PropertyName
            {
                get { return this.propertyName; }
                set { this.propertyName = value; }
            }

            #endregion PropertyName

            #region PropertyNameResolved

            public string PropertyNameResolved
            {
                get
                {
                    // Resolution order: an explicit name, then "Value", then "Text". When none
                    // applies, the explicit name is returned as is, which may be null or empty.
                    if ( this.propertyName != null && this.propertyName.Length > 0 )
                        return this.propertyName;

                    if ( this.DoesPropertyExist("Value") )
                        return "Value";

                    if ( this.DoesPropertyExist("Text") )
                        return "Text";

                    // When the control has neither property, this returns the unresolved name.
                    // SetControlValue then does nothing, and GetControlValue throws because no
                    // property descriptor is found.
                    return this.propertyName;
                }
            }

            #endregion PropertyNameResolved

            #region SupportTransparentBackColor

            public bool SupportTransparentBackColor
            {
                get { return this.supportTransparentBackColor; }
                set { this.supportTransparentBackColor = value; }
            }

            #endregion SupportTransparentBackColor

            #endregion Properties

            #region Private Members
            
            private Control control;
            private bool isPropertyChangeHooked;
            private string propertyName;
            private string lastHookedPropertyName;
            private Color originalBackColor;

			private bool applyOwnerAppearance = true;
			private bool supportTransparentBackColor = true;

            private Dictionary<ControlInfo.ControlProperty, bool> shouldSetPropertiesDictionary;
            #endregion //Private Members
			
			#region ControlProperties enumeration
			
			internal enum ControlProperty
			{
				BackColor,
                ForeColor,
                BackgroundImage,
                BackgroundImageLayout,
			}
			
			#endregion //ControlProperties enumeration	
		}
		#endregion Private class ControlInfo
        
		#region Base class overrides

        #region CreateUIAutomationProvider
        /// <summary>
        /// Returns the UiAutomation Provider for this editor
        /// </summary>
        public override EmbeddableEditorUIAProviderStub CreateUIAutomationProvider(FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            return new ControlContainerEditorUIAutomationProviderStub(parent, fragmentRoot, this, owner, ownerContext);
        }
        #endregion //CreateUIAutomationProvider

        #region ControlContainerEmbeddableEditorBaseUIAutomationProviderStub
        /// <summary>
        /// Protected internal class that implements the UI Automation Stub for the control container editor.
        /// </summary>
        protected class ControlContainerEditorUIAutomationProviderStub : EmbeddableEditorBase.EmbeddableEditorUIAProviderStub
            , System.Windows.Automation.Provider.IValueProvider
        {
            internal ControlContainerEditorUIAutomationProviderStub(FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot, ControlContainerEditor editor, EmbeddableEditorOwnerBase editorOwner, object editorOwnerContext)
                : base(parent, fragmentRoot, editor, editorOwner, editorOwnerContext)
            {

            }

            /// <summary>
            /// Associated ControlContainerEditor
            /// </summary>
            public ControlContainerEditor ControlContainerEditor { get { return (ControlContainerEditor)this.Editor; } }

            /// <summary>
            /// The displayed text of the EmbeddableEditorBase
            /// </summary>
            public override string DisplayText
            {
                get
                {
                    return base.DisplayText;
                }
                set
                {
                    // Display text cannot be set through automation, while the value can.
                    throw new NotSupportedException();
                }
            }

            /// <summary>
            /// Returns the default Element ControlType for this object
            /// </summary>
            /// <returns></returns>
            public override System.Windows.Automation.ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.Custom;
            }

            /// <summary>
            /// The Value of the associated elements 'Value' Property
            /// </summary>
            public override object Value
            {
                get
                {
                    return base.Value;
                }
                set
                {
                    base.Value = value;
                }
            }

            #region IValueProvider

            /// <summary>
            /// The value is always reported as writable. SetValue passes the string through Value,
            /// which throws when the editor is not in edit mode.
            /// </summary>
            bool System.Windows.Automation.Provider.IValueProvider.IsReadOnly
            {
                get { return false; }
            }

            void System.Windows.Automation.Provider.IValueProvider.SetValue(string value)
            {
                this.Value = value;
            }

            string System.Windows.Automation.Provider.IValueProvider.Value
            {
                get { return this.DisplayText; }
            }

            #endregion //IValueProvider

        }
        #endregion //ControlContainerEmbeddableEditorBaseUIAutomationProviderStub

        #region SetFocusWithValidation
        internal bool SetFocusWithValidation()
        {
            // When the control already has focus, this succeeds without calling FocusControl.
            if (this.EditingControl.Focused)
                return true;

            bool success = Utilities.FocusControl(this.EditingControl);

            // if we can't focus the element, then exit edit mode.
            if (!success)
                this.ExitEditMode(false, true);

            return success;
        }
        #endregion //SetFocusWithValidation
        #region ApplyOwnerAppearanceToEditingControl

        /// <summary>
        /// A Boolean value that determines whether or not the owner's Appearance settings are to be applied to this editor adapter.
        /// </summary>
        public bool ApplyOwnerAppearanceToEditingControl 
        {
            get
            {
                return this.ControlInfos[ ControlType.Editing ].ApplyOwnerAppearance;
            }
            set
            {
                this.ControlInfos[ ControlType.Editing ].ApplyOwnerAppearance = value;
            }
        }

		#endregion //ApplyOwnerAppearanceToEditingControl

		#region ApplyOwnerAppearanceToRenderingControl

        /// <summary>
        /// Determines whether or not the owner's Appearance settings (if any) are to be applied to the renderer control.
        /// </summary>
		public bool ApplyOwnerAppearanceToRenderingControl 
		{
			get
			{
				return this.ControlInfos[ ControlType.Rendering ].ApplyOwnerAppearance;
			}
			set
			{
				this.ControlInfos[ ControlType.Rendering ].ApplyOwnerAppearance = value;
			}
		}

		#endregion //ApplyOwnerAppearanceToRenderingControl

		#region CanEditType

		/// <summary>
		/// See <see cref="EmbeddableEditorBase.CanEditType"/> for more information.
		/// </summary>
        /// <remarks>
        /// <p class="body">This method returns true only if an <see cref="EditingControl"/> has been set. Additionally the type must be supported by the the rendering requirements of this editor.</p>
        /// </remarks>
        /// <param name="type">Type of data.</param>
        /// <returns>Returns true if the type is supported as an editor; otherwise it returns false.</returns>
        /// <seealso cref="CanRenderType"/>
        /// <seealso cref="EmbeddableEditorBase.CanEditType"/>
        /// <seealso cref="EmbeddableEditorBase.CanRenderType"/>
        public override bool CanEditType( System.Type type )
		{
			// Rendering works for any type, but editing additionally needs an editing control.
			if ( this.EditingControl == null )
				return false;

			return this.CanRenderType( type );
		}

		#endregion // CanEditType

		#region CanFocus

        /// <summary>
		/// See <see cref="EmbeddableEditorBase.CanFocus"/> for more information.
        /// </summary>
        /// <seealso cref="EmbeddableEditorBase.CanFocus"/>
        public override bool CanFocus { get { return this.EditingControl != null; } }

        #endregion // CanFocus

		#region CanRenderType

		/// <summary>
		/// This editor can render any data type.
		/// </summary>
        /// <param name="type">Type of data</param>
        /// <returns>Always returns true.</returns>
        /// <seealso cref="CanEditType"/>
        public override bool CanRenderType( System.Type type )
		{
			return true;
		}

		#endregion // CanRenderType

		#region Clone
		
		/// <summary>
		/// This type of editor does not support cloning.
		/// </summary>
		/// <param name="defaultOwner">EmbeddableEditorOwnerBase instance representing the owner of this image editor instance.</param>
		/// <returns>EmbeddableEditorBase instance that is a clone of this editor. </returns>
        /// <remarks>
		/// <p class="body">This methods throws a <see cref="NotSupportedException"/> since this type of editor does not support cloning.</p>
		/// </remarks>
        /// <seealso cref="CanEditType"/>
		public override EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase defaultOwner)
		{
			throw new NotSupportedException();
		}
		#endregion Clone
		
		#region CurrentEditText
		
		/// <summary>
		/// Returns the text of the current editor value.
		/// </summary>
		/// <returns>The current edit text.</returns>
		/// <exception cref="ArgumentException">Thrown when editor is not currently in edit mode.</exception>
        /// <seealso cref="IsInEditMode"/>
        public override string CurrentEditText
		{
			get
			{
				if ( !this.IsInEditMode )
					throw new ArgumentException( Shared.SR.GetString("LE_ArgumentException_15") );

				EmbeddableUIElementBase element = this.ElementBeingEdited;
				return this.DataValueToText( this.EditorValue, element.Owner, element.OwnerContext );
			}
		}
		#endregion // CurrentEditText
		
		#region Focus

        /// <summary>
		/// See <see cref="EmbeddableEditorBase.Focus"/> for more information.
        /// </summary>
        /// <seealso cref="EmbeddableEditorBase.Focus"/>
        /// <seealso cref="Focused"/>
        public override bool Focus() 
        {
            // must have an editing control
            if ( this.EditingControl == null )
                return false;

            if (this.IsInEditMode == false)
                return false;

            // ContainsFocus also counts a focused child of the editing control as focused.
            if (this.Focused || this.EditingControl.ContainsFocus)
                return true;

            // An open drop-down owned by the editing control counts as focused, so Focus does not
            // steal focus back from the drop-down.
            if (DropDownManager.ControlContainsCurrentOpenDropDownManager(this.EditingControl))
                return true;

            return this.EditingControl.Focus();
        }
        #endregion // Focus

		#region Focused

        /// <summary>
		/// See <see cref="EmbeddableEditorBase.Focused"/> for more information.
        /// </summary>
        /// <seealso cref="EmbeddableEditorBase.Focused"/>
        /// <seealso cref="Focus"/>
        public override bool Focused 
        { 
			get 
			{
				// must have an editing control
				if ( this.EditingControl == null )
					return false;

				if (this.IsInEditMode == false)
					return false;

				return this.EditingControl.Focused;
			}
		}

		#endregion // Focused

		#region GetAutoConvertedDestinationValue

        internal string InternalDataValueToText(object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext, bool applyFormatString)
        {
            string itemDisplayText = EditorWithCombo.GetValueListItemDisplayTextFromDataValue(valueToConvert, owner, ownerContext, this.IsInEditMode);

            if (itemDisplayText != null)
                return itemDisplayText;

            return this.DataValueToText(valueToConvert, owner, ownerContext, applyFormatString);
        }

        /// <summary>
        /// See <see cref="EmbeddableEditorBase.GetAutoConvertedDestinationValue"/> for more information.
        /// </summary>
        /// <param name="direction"></param>
        /// <param name="sourceVal"></param>
        /// <param name="destinationType"></param>
        /// <param name="isValidConversion"></param>
        /// <param name="owner">Owner of the display value.</param>
        /// <param name="ownerContext">Owner context of the display value.</param>
        /// <returns>Converted value.</returns>
        /// <remarks>
        /// <p class="body">If the value list for the element is already established, the editor will attempt to convert the value to the appropriate list item display text value.</p>
        /// <p class="body">If <see cref="EmbeddableEditorBase.DataFilter"/> is not null and if <see cref="IValueListDisplayText.ConvertValueToText"/> returns a null value it is assumed that the data filter has handled the display text conversion. If this is not the case, you can prevent this and continue with the display text conversion by setting <see cref="IgnoreFilters"/> to PreventRecursion or by and setting <see cref="DataFilterConversionsCanHandle"/> to NoDataConversions.</p>
        /// <p class="body">If <see cref="EmbeddableEditorBase.DataFilter"/> is not null and <see cref="IValueListDisplayText.ConvertValueToText"/> returns a recognized type, then the data filter conversion has been set to be handled by the data filter by setting <see cref="EmbeddableEditorBase.DataFilterConversionsCanHandle"/> to CanHandleConvertEditorToDisplay.</p>
        /// <p class="body">If <see cref="EmbeddableEditorBase.DataFilter"/> is not null and <see cref="IValueListDisplayText.ConvertValueToText"/> returns a type that is not a recognized type, then the editor will attempt to convert the value to the correct type using the type converter of the object. If the conversion is not successful, the <see cref="EmbeddableEditorBase.GetNullText"/> is returned.</p>
        /// <p class="body">If <see cref="EmbeddableEditorBase.DataFilter"/> is null and if <see cref="IValueListDisplayText.ConvertValueToText"/> returns a null value, the editor will use <see cref="EmbeddableEditorBase.DataValueToText"/> to convert the value to display text using the type converter of the object. If the conversion is not successful, the <see cref="EmbeddableEditorBase.GetNullText"/> is returned.</p>
        /// </remarks>
        /// <seealso cref="EmbeddableEditorBase.GetAutoConvertedDestinationValue"/>
        /// <seealso cref="EmbeddableEditorBase.DataValueToText"/>
        /// <seealso cref="EmbeddableEditorBase.DataFilter"/>
        /// <seealso cref="EmbeddableEditorBase.DataFilterConversionsCanHandle"/>
        /// <seealso cref="IgnoreFilters"/>
        /// <seealso cref="IValueListDisplayText.ConvertValueToText"/>
        protected override object GetAutoConvertedDestinationValue(ConversionDirection direction, object sourceVal, Type destinationType, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
		    // Only the editor-to-display direction is handled here. Every other direction goes to
		    // the base implementation.
		    if (direction == ConversionDirection.EditorToDisplay)
            {
                isValidConversion = true;

                // Don't resolve the null text yet since the value list may
                // provide an appropriate text value.
                //
                #region New

                string nullText = string.Empty;
                // The null text is fetched but used only after the value list has had the chance
                // to supply text, even for a null value.
                owner.GetNullText(ownerContext, out nullText);

                string retVal = null;

                IValueList valueList = owner.GetValueList(ownerContext);

                if (valueList != null)
                {
                    int index = -1;
                    // In edit mode the list's current selection is the starting index. Otherwise
                    // the index stored per owner context from an earlier lookup is used, and -1
                    // when none is stored.
                    if (this.IsInEditMode)
                    {
                        index = valueList.SelectedItemIndex;
                    }
                    else
                    {
                        object storedContext = owner.GetEditorContext(ownerContext);
                        if (storedContext is int)
                            index = (int)storedContext;
                    }

                    retVal = valueList.GetText(sourceVal, ref index);

                    // store the index dependent upon the textual search performed
                    if (index > -1)
                        owner.SetEditorContext(ownerContext, index);

                    if (null != retVal)
                    {
                        EditorWithText.ApplyCharacterCasing(this.ElementBeingEdited, ref retVal);
                        return retVal;
                    }
                }

                if (sourceVal == null ||
                    sourceVal is System.DBNull)
                    return nullText;

                retVal = string.Empty;

                bool isInEditMode = this.IsInEditMode;
                // Format strings are applied only outside edit mode, so the user edits the raw
                // value.
                bool applyFormatString = !isInEditMode;

                retVal = this.DataValueToText(sourceVal, owner, ownerContext, applyFormatString);

                if (null == retVal)
                    return nullText;

                return retVal;
                #endregion //New
            }			
			return base.GetAutoConvertedDestinationValue( direction, sourceVal, destinationType, out isValidConversion, owner, ownerContext );
		}

		#endregion // GetAutoConvertedDestinationValue

		#region GetElementText

		/// <summary>
		/// Returns the text that will be displayed in the specified EmbeddableUIElementBase.
		/// </summary>
		/// <param name="element">The instance of EmbeddableUIElementBase for which to retrieve the text.</param>
		/// <param name="ignorePasswordChar">Indicates whether the character casing and password characters should not be applied to the specified text.</param>
		/// <returns>The text that will be displayed in the specified EmbeddableUIElementBase.</returns>
        protected internal virtual string GetElementText(EmbeddableUIElementBase element, bool ignorePasswordChar)
        {
            ControlContainerEditor elementEditor = element.Editor as ControlContainerEditor;

            // Elements belonging to another editor get empty text.
            if (null == elementEditor || elementEditor != this)
                return string.Empty;

			
			EmbeddableEditorOwnerBase owner = element.Owner;
            object ownerContext = element.OwnerContext;

            object editorVal = null;

            // The live control value is used only for the element currently being edited, and not
            // while entering edit mode, when the control does not yet hold the cell's value.
            if (element != null && element == this.ElementBeingEdited && this.IsInEditMode && !this.isInOnBeforeEnterEditMode)
                editorVal = this.EditorValue;
            else
                editorVal = this.GetDataFilteredDestinationValue(ConversionDirection.OwnerToEditor, owner, ownerContext);

            bool success = false;
            object filteredVal = null;

            if (this.DataFilter != null)
                filteredVal = this.GetDataFilteredDestinationValue(editorVal, ConversionDirection.EditorToDisplay, out success, element.Owner, element.OwnerContext);

            // if we successfuly displayed the text we're done
            if (this.DataFilter != null && this.dfCache.CanHandle[1] == DefaultableBoolean.True)
            {
                if (success)
                    return (string)filteredVal;

                // only return the text associated with the edit text if we shouldn't be rendering w/o edit info
                bool useEditText = element != null && element == this.ElementBeingEdited;

                if (useEditText)
                    return this.CurrentEditText;
                else
                    return string.Empty;
            }

            string nullText = string.Empty;
            element.Owner.GetNullText(element.OwnerContext, out nullText);

            string retVal = null;

			IValueList valueList = element.Owner.GetValueList(element.OwnerContext);

            if (valueList != null)
            {
                int index = -1;
                if (this.IsInEditMode && element == this.ElementBeingEdited)
                {
                    index = valueList.SelectedItemIndex;
                }
                else
                {
                    object storedContext = element.Owner.GetEditorContext(element.OwnerContext);
                    if (storedContext is int)
                        index = (int)storedContext;
                }

                retVal = valueList.GetText(editorVal, ref index);

                // store the index dependent upon the textual search performed
                if (index > -1)
                    element.Owner.SetEditorContext(element.OwnerContext, index);

                if (null != retVal)
                {
                    // The password character takes priority, and character casing applies only
                    // when no password masking was done.
                    if (!EditorWithText.ApplyPasswordChar(element, ref retVal))
                        EditorWithText.ApplyCharacterCasing(element, ref retVal);
                    return retVal;
                }
            }

            if (editorVal == null ||
                editorVal is System.DBNull)
            {
                // The edited cell shows empty text for a null value instead of the null text, so
                // the user does not edit the placeholder.
                if (!element.IsInEditMode)
                    return nullText;
                else
                    return string.Empty;
            }

            retVal = string.Empty;

            bool isInEditMode = element.Editor.IsInEditMode && element == element.Editor.ElementBeingEdited;
            bool applyFormatString = !isInEditMode;

            retVal = InternalDataValueToText(editorVal, element.Owner, element.OwnerContext, applyFormatString);

            if (null == retVal)
                return nullText;
            
            // When the password character is ignored, casing is still applied.
            if (!ignorePasswordChar)
            {
                if (!EditorWithText.ApplyPasswordChar(element, ref retVal))
                    EditorWithText.ApplyCharacterCasing(element, ref retVal);
            }
            else
                EditorWithText.ApplyCharacterCasing(element, ref retVal);

            return retVal;
		}

		#endregion //GetElementText

		#region GetEditorValue

		/// <summary>
		/// See <see cref="EmbeddableEditorBase.GetEditorValue"/> for more information.
		/// </summary>
		/// <seealso cref="EmbeddableEditorBase.GetEditorValue"/>
		protected override object GetEditorValue()
		{
			return this.EditorValue;
		}

		#endregion // GetEditorValue

		#region GetEmbeddableElement

		/// <summary>
		/// See <see cref="EmbeddableEditorBase.GetEmbeddableElement"/> for more information.
		/// </summary>
		/// <seealso cref="EmbeddableEditorBase.GetEmbeddableElement"/>
		public override EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement )
		{
            UltraWinEditors.ControlContainerEmbeddableUIElement existingCCEmbeddableUIElement = null;

            if (null != previousElement && typeof(UltraWinEditors.ControlContainerEmbeddableUIElement) == previousElement.GetType())
                existingCCEmbeddableUIElement = previousElement as UltraWinEditors.ControlContainerEmbeddableUIElement;

            // The element being edited is always reused, whatever its parent, so the editing host
            // stays tied to the same element.
            if (null != previousElement && previousElement == this.ElementBeingEdited)
			{
				previousElement.Initialize( 
					owner, 
					this, 
					ownerContext, 
					includeEditElements, 
					reserveSpaceForEditElements, 
					drawOuterBorders, 
					isToolTip );
				return previousElement;
			}            
            else if (null != existingCCEmbeddableUIElement && existingCCEmbeddableUIElement.Parent == parentElement && previousElement is UltraWinEditors.ControlContainerEmbeddableUIElement)
            {
                previousElement.Initialize(
                    owner,
                    this,
                    ownerContext,
                    includeEditElements,
                    reserveSpaceForEditElements,
                    drawOuterBorders,
                    isToolTip);
                return previousElement;
            }
                       
			return new UltraWinEditors.ControlContainerEmbeddableUIElement( parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
		}

        #endregion // GetEmbeddableElement

        #region GetEmbeddableElementType
        /// <summary>
        /// Returns the type of elements created by this editor.
        /// </summary>
        /// <seealso cref="EmbeddableEditorBase.GetEmbeddableElementType"/>
        /// <returns><see cref="ControlContainerEmbeddableUIElement"/></returns>
        public override System.Type GetEmbeddableElementType()
        {
            return typeof( UltraWinEditors.ControlContainerEmbeddableUIElement );
        }

        #endregion // GetEmbeddableElementType
       
        #region GetSize

        /// <summary>
        /// See <see cref="EmbeddableEditorBase.GetSize"/> for more information.
        /// </summary>
        /// <seealso cref="EmbeddableEditorBase.GetSize"/>
        protected override Size GetSize(ref EmbeddableEditorBase.EditorSizeInfo sizeInfo)
		{
			Size contentSize = Size.Empty;
			EmbeddableEditorOwnerBase owner = sizeInfo.Owner;
			object ownerContext = sizeInfo.OwnerContext;

            AppearanceData appearance;

			// When a rendering control is available, its preferred size within the maximum size is
			// the measure, after its value and appearance are updated for this cell.
			if (this.ShouldRenderRenderingControl)
            {
                object rendererValue = this.GetDataFilteredDestinationValue(ConversionDirection.OwnerToEditor, owner, ownerContext);

                this.RendererValue = rendererValue;

                appearance = ResolveOwnerAppearance(owner, ownerContext);

				this.ApplyOwnerAppearance( ControlType.Rendering, ref appearance );
				Size maxSize = new Size(sizeInfo.MaxTextWidth, sizeInfo.MaxHeight);
				contentSize = this.RenderingControl.GetPreferredSize(maxSize);
			}
			else
            {
				// Editing mode
				bool full = sizeInfo.Full;
				Size padding = Size.Empty;

				owner.GetPadding(ownerContext, out padding);

				// make room for the padding
				contentSize.Width += + (padding.Width * 2);
				contentSize.Height += (padding.Height * 2);

				if ( sizeInfo.IncludeBorders )
					this.AdjustSizeForOwnerBorders(owner, ownerContext, ref contentSize);

				// Two extra pixels of width are added on top of padding and borders.
				contentSize.Width += 2;

				// Text width is measured only for a full measurement, and is limited to what
				// remains after padding, borders and the two pixels.
				int widthForText = full ? sizeInfo.MaxTextWidth - contentSize.Width : 0;

				// Pass in true since we want to use the EditAreaTextHeight
				// if there is any data to display - if there is no data
				// then defer to the default
				Size textSize = this.GetTextSizeOfValue( owner, sizeInfo.OwnerContext, true, widthForText, sizeInfo.IsToolTip);

				// increment cellSize.Width by the text width only if it is a full measurement
				contentSize.Width += (full ? textSize.Width : 0);
				contentSize.Height += textSize.Height;

                EmbeddableElementDisplayStyle displayStyle = owner.GetDisplayStyle(ownerContext);

                if (displayStyle != EmbeddableElementDisplayStyle.Standard &&
                    displayStyle != EmbeddableElementDisplayStyle.Default)
                    EditorWithText.ExpandForDisplayStyle(displayStyle, ref contentSize);

                appearance = new AppearanceData();

				AppearancePropFlags requestedProps = 
					AppearancePropFlags.ImageHAlign |
					AppearancePropFlags.ImageVAlign |
					AppearancePropFlags.Image;

				owner.ResolveAppearance(ownerContext, ref appearance, ref requestedProps);
			}

			Size sizeOfImages = Size.Empty;
            if (appearance.Image != null)
            {
                ImageList imageList = owner.GetImageList(ownerContext);
                System.Drawing.Image image = appearance.GetImage(imageList);

                // When the owner does not report an image size, the image's own size is used.
                if (!(owner.GetSizeOfImages(ownerContext, out sizeOfImages)))
                    sizeOfImages = image.Size;
            }

            // A centered image shares space with the content, so the larger dimension wins. Any
            // other alignment adds the image size. For example, text 16 high with a middle-aligned
            // 20-high image gives 20, and a top-aligned one gives 36.
            if (appearance.ImageVAlign == VAlign.Middle)
                contentSize.Height = Math.Max( sizeOfImages.Height, contentSize.Height );
            else
                contentSize.Height += sizeOfImages.Height;
                
            if (appearance.ImageHAlign == HAlign.Center)
                contentSize.Width = Math.Max( sizeOfImages.Width, contentSize.Width );
            else
                contentSize.Width += sizeOfImages.Width;

			return contentSize;
		}

		#endregion // GetSize
	
		#region IsInputKey

		/// <summary>
		/// Always returns false since it prefers to process its own keys; therefore, lets
		/// the control bubble us the keys.
		/// </summary>
		/// <param name="keyData"></param>
		/// <returns>Returns boolean value indicating whether the specified key is to be input by the editor and not the parent control.</returns>
		public override bool IsInputKey(System.Windows.Forms.Keys keyData) 
		{
			return false;
		}
        #endregion IsInputKey
        #region OnAfterEnterEditMode

        /// <summary>
        /// Called after the owner has been placed in edit mode.
        /// </summary>
        protected override void OnAfterEnterEditMode()
        {
            // Child elements are rebuilt now so that the element reflects edit state before the
            // base raises its after-enter notifications.
            this.ElementBeingEdited.DirtyChildElements();

            ElementBeingEdited.VerifyChildElements(true);

            // The click is replayed only when edit mode was entered by a mouse click and the
            // behavior asks for it. Any exception from the simulated click is swallowed, so
            // entering edit mode still completes.
            if (this.EnteringEditFromMouseClick &&
                this.EnterEditModeMouseBehavior == EnterEditModeMouseBehavior.EnterEditModeAndClick)
            {
                try
                {
                    this.SimulateMouseDown();
                }
                catch
                {
                }

                // The flag is cleared after use, so the next keyboard entry does not replay a
                // click.
                this.EnteringEditFromMouseClick = false;
            }

            base.OnAfterEnterEditMode();
        }
        #endregion OnAfterEnterEditMode
        #region OnBeforeEnterEditMode

        /// <summary>
        /// Called before the owner is placed in edit mode.
        /// </summary>
        /// <param name="cancel">Reference to a boolean value that determines whether the operation is cancelled.</param>
        /// <remarks>
        /// <p class="body">This method sets various properties of the edit control in preparation of entering edit mode.
        /// The bounds of the edit control and its parent are set to the size and location of the owner's element.
        /// The appearance of the editor control is resolved and the return value is assigned to the <see cref="EditingControl"/>.
        /// The appearance settings are applied to the edit control.
        /// Finally, the editor host is added to the owner's control so that the edit control is shown while in edit mode.
        /// </p>
        /// </remarks>
        /// <seealso cref="OnBeforeExitEditMode"/>
        /// <seealso cref="OnAfterEnterEditMode"/>
        /// <seealso cref="ApplyOwnerAppearance"/>
        protected override void OnBeforeEnterEditMode(ref bool cancel)
		{
			// The base class decides first. None of the control setup runs when edit mode is
			// cancelled.
			base.OnBeforeEnterEditMode (ref cancel);

			if (!cancel)
			{
				UltraWinEditors.ControlContainerEmbeddableUIElement element = this.ElementBeingEdited as UltraWinEditors.ControlContainerEmbeddableUIElement;

				if (element != null)
				{
					EmbeddableEditorOwnerBase owner = element.Owner;
					object ownerContext = element.OwnerContext;

					object editorValue = this.GetDataFilteredDestinationValue(ConversionDirection.OwnerToEditor, owner, ownerContext);

                    Control editControl = this.EditingControl;
                    Rectangle editArea = element.EditArea;
                    // The host takes the bounds of the element's edit area. The editing control
                    // then fills the host, so the edit area alone sets the control's size.
                    this.ControlContainerEditorHost.SetBounds(editArea.Left, editArea.Top, editArea.Width, editArea.Height);
                    editControl.Dock = DockStyle.Fill;
					editControl.TabIndex = 1;
				    
					AppearanceData editorControlAppearanceData = ResolveOwnerAppearance( owner, ownerContext ); 

					// The appearance is applied before the control is added to the host and shown,
					// so the first paint already uses the owner's colors.
					this.ApplyOwnerAppearance( ControlType.Editing, ref editorControlAppearanceData );

					this.ControlContainerEditorHost.Controls.Add(editControl);
                    
					if (!editControl.Visible)
						this.SetControlVisibility( ControlType.Editing, true );
                    
					// The owner's value is pushed into the control before the host is parented and
					// made visible. The user never sees the previous cell's value.
					this.EditorValue = editorValue;

					this.lastEditorValue = this.EditorValue;

					Control parentControl = owner.GetControl( ownerContext );

					// The host is parented to the owner's control for this context. When the owner
					// returns no control, the host is not added, and the editing control is not
					// placed on any owner window.
					if ( parentControl != null )
						parentControl.Controls.Add( this.ControlContainerEditorHost );

					if ( !this.ControlContainerEditorHost.Visible )
						this.ControlContainerEditorHost.Visible = true;

					// Set focus to the new control.
					editControl.Focus();
				}
			}
		}
		#endregion OnBeforeEnterEditMode
		#region OnBeforeExitEditMode

		/// <summary>
		/// Called before the owner is placed out of edit mode.
		/// </summary>
        /// <param name="cancel">Reference to a boolean value that determines whether the operation is cancelled.</param>
        /// <param name="forceExit">If true then validation must be ensured</param>
        /// <param name="applyChanges">If true then changes being made while in the editmode, should be applied, if validation succeeds.</param>
        /// <remarks>
        /// <p class="body">This method validates the hosted control and hides the edit host by moving it off screen. 
		/// It also sets focus back to the owner control if the host was active.</p>
        /// </remarks>
        /// <seealso cref="IsInEditMode"/>
        /// <seealso cref="OnBeforeEnterEditMode"/>
        /// <seealso cref="OnAfterExitEditMode"/>
        protected override void OnBeforeExitEditMode(ref bool cancel, bool forceExit, bool applyChanges)
		{
			// This flag is reset at the start of every exit attempt. It must report only on the
			// current attempt, whether validation cancels it or base processing cancels it.
			this.wasOnBeforeExitModeCancelled = false;

			// Make sure the validation succeeds before attempting to allow the user to exit 
			// edit mode. ValidateChildren is used so that a control that cancels validation
			// keeps the editor in edit mode until validation succeeds.
			// 
			bool validationSucceeded = this.ControlContainerEditorHost.ValidateChildren( );
			
			if ( !validationSucceeded )
			{
				cancel = true;
				this.wasOnBeforeExitModeCancelled = true;
				return;
			}

			base.OnBeforeExitEditMode (ref cancel, forceExit, applyChanges);

			if (!cancel)
			{
				if ( this.ElementBeingEdited != null && this.ElementBeingEdited.Owner != null )
				{
					EmbeddableEditorOwnerBase owner = this.ElementBeingEdited.Owner;
					object ownerContext = this.ElementBeingEdited.OwnerContext;

					Control parentControl = owner.GetControl( ownerContext );
					// The last argument is evaluated before focus moves. It records whether the
					// host held the active control at the moment edit mode ends.
					Utilities.SetFocusToOwnerIfActive( parentControl, this.ControlContainerEditorHost, Utilities.IsActiveControlInContainer( this.ControlContainerEditorHost ) );
				}

				// The host can be hidden only when it no longer holds focus. Hiding a control that
				// still contains focus would leave focus on an invisible control.
				if (!this.ControlContainerEditorHost.ContainsFocus )
				{
					this.ControlContainerEditorHost.Hide();
					// The host is moved away from the owner's visible area as well as hidden. A
					// later Show therefore cannot briefly display it over the wrong cell before
					// the bounds are set again.
					this.ControlContainerEditorHost.SetBounds( -32768, -32768, this.ControlContainerEditorHost.Width, this.ControlContainerEditorHost.Height, BoundsSpecified.Location );
					
					// This runs after the hide, so that the active control of the container no
					// longer points into the hidden host.
					Utilities.CorrectActiveControl(this.ControlContainerEditorHost);
				}
				else
				{
					// Only the location is changed here. A width and height of zero are passed,
					// but BoundsSpecified.Location keeps the size, and the host stays visible
					// because it still holds focus.
					this.ControlContainerEditorHost.SetBounds( -32768, -32768, 0, 0, BoundsSpecified.Location );
				}

				if ( this.ElementBeingEdited != null )
					this.ElementBeingEdited.DirtyChildElements();
			}
			else
				this.wasOnBeforeExitModeCancelled = true;
		}
		#endregion OnBeforeExitEditMode
		#region OnDispose

		/// <summary>
		/// See <see cref="EmbeddableEditorBase.OnDispose"/> for more information.
		/// </summary>
		/// <seealso cref="EmbeddableEditorBase.OnDispose"/>
		protected override void OnDispose() 
		{
			// The editing host is disposed before the base disposal runs. The rendering host is
			// disposed only if it was ever created, because its getter would otherwise create one.
			this.DisposeControlContainerEditorHost();

            if (this.renderingControlHost != null)
                this.renderingControlHost.Dispose();

			base.OnDispose();
		}
		#endregion // OnDispose

		#region SetEditorValueInternal

		/// <summary>
		/// See <see cref="EmbeddableEditorBase.SetEditorValueInternal"/> for more information.
		/// </summary>
		/// <seealso cref="EmbeddableEditorBase.SetEditorValueInternal"/>
		public override void SetEditorValueInternal(object newVal) 
		{
			// The editor value is compared against the last value written or read back from the
			// control, not against the value just passed in. In edit mode the value is read back
			// first, since the user may have changed the control. A repeated set of an equal value
			// therefore neither writes to the control nor raises ValueChanged a second time.
			if ( this.IsInEditMode )
				this.lastEditorValue = this.EditorValue;

			if ( EmbeddableEditorBase.AreValuesEqual( this.lastEditorValue, newVal ) )
				return;

			this.EditorValue = newVal;

			// The value is read back through the control after it is stored. The control may
			// convert or reject the value, so the cached value must match what the control
			// actually holds, or the next equality check would compare against the wrong thing.
			this.lastEditorValue = this.EditorValue;

			if ( this.ElementBeingEdited != null )
				this.ElementBeingEdited.DirtyChildElements();

			this.RaiseValueChangedEvent();
		}

		#endregion SetEditorValueInternal
		
		#region Value

        /// <summary>
		/// See <see cref="EmbeddableEditorBase.Value"/> for more information.
        /// </summary>
        /// <seealso cref="EmbeddableEditorBase.Value"/>
        /// <seealso cref="CurrentEditText"/>
        /// <exception cref="ArgumentException">Setting its value when <see cref="IsInEditMode"/> returns false.</exception>
        public override object Value
		{
			get
			{
				return base.Value;
			}
			set
			{
				// Setting Value outside edit mode throws, because there is no edited element to
				// supply the owner and context for conversion.
				if ( !this.IsInEditMode )
					throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_ArgumentException_15") );

				// The value goes through the data filter before it reaches the control, the same
				// path used when edit mode begins.
				value = this.GetDataFilteredDestinationValue( value, ConversionDirection.OwnerToEditor, this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext );

				this.SetEditorValueInternal(value);
			}
		}

		#endregion Value

		#endregion // Base Class Overrides

		#region Control
		#region EditingControl

		/// <summary>
        /// Gets/sets the control that will be used for editing purposes when owner of this adapter instance is in edit mode.
		/// </summary>
        /// <remarks>
        /// <p class="body">If no editing control is set then no editing is allowed.</p>
        /// </remarks>
        /// <seealso cref="RenderingControl"/>
        /// <seealso cref="EditingControlPropertyName"/>
        public Control EditingControl
        {
            get 
            { 
                return this.ControlInfos[ ControlType.Editing ].Control; 
            }
            set
            {
                ControlInfo editingInfo = this.ControlInfos[ ControlType.Editing ];

                // To protect against recursion, check to see if the new value is different.
                // 
                if ( editingInfo.Control == value )
                    return;
                
                // The host belongs to the previous editing control. It is disposed so that a new
                // host is created for the new control on next use.
                this.DisposeControlContainerEditorHost();

                // Do a runtime error check to make sure the same control is not set as rendering and editing control
                // 
                if ( value != null && value == this.ControlInfos[ ControlType.Rendering ].Control )
                    throw new ArgumentException( Shared.SR.GetString("LE_ArgumentException_189") );

                // Handlers are removed from the old control before the new one is stored. Once
                // info.Control changes, the old control can no longer be reached through it.
                this.UnHookEvents( ControlType.Editing );
                this.UnHookPropertyChanged( ControlType.Editing );
                editingInfo.Control = value;
                // A newly assigned control is hidden until edit mode shows it. This does nothing
                // on a null control or in design mode.
                this.SetControlVisibility( ControlType.Editing, false );
                this.HookPropertyChanged( ControlType.Editing );
                this.HookEvents( ControlType.Editing );
            }
        }
        #endregion //EditingControl
        #region EditingControlPropertyName

		/// <summary>
		/// Gets/sets the name of the property of the control specified using EditingControl property that is bound to the owner.
		/// </summary>
		/// <remarks>
		/// If the property is not set explicitly then 'Value' property name is used in first attempt. If can't find a
		/// property named 'Value' then 'Text' property name is used. If can't find a property named 'Text' then
		/// a property on the control is not set.
		/// </remarks>
        /// <seealso cref="EditingControl"/>
        public string EditingControlPropertyName
		{
			get
			{
                return this.ControlInfos[ ControlType.Editing ].PropertyName;
			}
			set
			{
                ControlInfo info = this.ControlInfos[ ControlType.Editing ];

                if ( info.PropertyName == value )
					return;

                this.UnHookPropertyChanged( ControlType.Editing );
                info.PropertyName = value;
                this.HookPropertyChanged( ControlType.Editing );
            }
		}
		#endregion //EditingControlPropertyName
		#region EnterEditModeMouseBehavior
		/// <summary>
		/// Gets/sets a indicator which determines how the editor element should respond to mouse down messages when the editor element has not been placed into edit mode.
		/// </summary>
		/// <value>The EnterEditModeMouseBehavior can be one of the following values:
		/// <list type="table">
		///	<listheader>
		///		<term>Value</term>
		///		<description>Description</description>
		///	</listheader>
		///	<item>
		///         <term>EnterEditModeOnly (0)</term>
		///         <description>When set to EnterEditModeOnly the editor element will NOT be passed the mouse down message when it is first placed into edit mode.  The element}s subsequent response to the message will be determined by how the element's EnterEditModeOn property has been set.</description>
		///     </item>
		///     <item>
		///         <term>EnterEditModeAndClick (1)</term>
		///         <description>When set to EnterEditModeAndClick, the editor element will be passed the mouse down message when it is placed into edit mode.  The resulting behavior will depend on how the editor element implements the OnMouseDown method.  The specific mouse point is not passed when performing the click in edit mode.</description>
		///     </item>
		///	</list>
		/// </value>
		/// <remarks>
		/// <p class="body">The MouseDown message can be processed by editor elements to enable the use of the mouse for actions such as tab selection, drop down combo selection, etc., within cells whose appearance is determined by the editor element. However, a problem can sometimes arise with this approach when the element is not visible until it is placed into edit mode. When this is the case, the MouseDown message is not routed to the editor and therefore the embedded element cannot respond to mouse actions.</p>
        /// </remarks>
        [DefaultValue(typeof(Infragistics.Win.UltraWinEditors.EnterEditModeMouseBehavior), "EnterEditModeOnly")] 
        public UltraWinEditors.EnterEditModeMouseBehavior EnterEditModeMouseBehavior
		{
			get
			{
				return this.enterEditModeMouseBehavior;
			}
			set
			{
                // Undefined numeric values cast to the enum are rejected rather than stored.
                if ( !Enum.IsDefined( typeof(EnterEditModeMouseBehavior), value) )
					throw new System.ComponentModel.InvalidEnumArgumentException( "EnterEditModeMouseBehavior", (int)value, typeof(EnterEditModeMouseBehavior) );
				
				enterEditModeMouseBehavior = value;
			}
		}
		#endregion //EnterEditModeMouseBehavior
		#region RenderingControl

		/// <summary>
        /// Gets/sets the control that will be used for rendering.
		/// </summary>
        /// <seealso cref="EditingControl"/>
        /// <seealso cref="RenderingControlPropertyName"/>
        public Control RenderingControl
		{
            get 
			{
                return this.ControlInfos[ ControlType.Rendering ].Control; 
            }
            set
            {
                ControlInfo renderingInfo = this.ControlInfos[ ControlType.Rendering ];

                // Do a runtime error check to make sure the same control is not set as rendering and editing control
                // 
                if ( value != null && value == this.ControlInfos[ ControlType.Editing ].Control )
                    throw new ArgumentException( Shared.SR.GetString("LE_ArgumentException_189") );

				// To protect against recursion, check to see if the new value is different.
                // 
                if ( renderingInfo.Control == value )
                    return;

                this.UnHookEvents( ControlType.Rendering );
                renderingInfo.Control = value;
                this.SetControlVisibility( ControlType.Rendering, false );
				this.HookEvents( ControlType.Rendering );
            }
		}

		#endregion //RenderingControl

		#region RenderingControlPropertyName

		/// <summary>
		/// Gets/sets the name of the property of the control specified using RenderingControl property that is bound to the owner.
		/// </summary>
		/// <remarks>
		/// If the property is not set explicitly then 'Value' property name is used in first attempt. If can't find a
		/// property named 'Value' then 'Text' property name is used. If can't find a property named 'Text' then
		/// a property on the control is not set.
		/// </remarks>
        /// <seealso cref="RenderingControl"/>
        public string RenderingControlPropertyName
		{
			get
			{
                return this.ControlInfos[ ControlType.Rendering ].PropertyName;
			}
			set
			{
                ControlInfo info = this.ControlInfos[ ControlType.Rendering ];

				if ( info.PropertyName == value )
					return;

                // Only the editing control tracks property changes, so changing the rendering
                // property name needs no rehooking.
                info.PropertyName = value;
            }
		}
		#endregion //RenderingControlPropertyName
		#endregion //Control

		#region EditorValue

		/// <summary>
		/// Gets/sets the value of the bound property of the editing control.
		/// </summary>
		protected internal virtual object EditorValue
		{
			get
			{
				return this.GetControlValue( ControlType.Editing );
			}
			set
			{
				this.SetControlValue( ControlType.Editing, value );

				// The cache is refreshed after every write through this property, not only in
				// SetEditorValueInternal. Entering edit mode therefore starts with a cache that
				// matches the control, and the first real change is detected.
				this.lastEditorValue = this.EditorValue;
			}
		}

		#endregion // EditorValue

		#region EnteringEditFromMouseClick

		internal bool EnteringEditFromMouseClick
		{
			get { return this.enteringEditFromMouseClick; }
			set { this.enteringEditFromMouseClick = value; }
		}

		#endregion // EnteringEditFromMouseClick

		#region Private Methods

		private object GetControlValue( ControlType controlType )
        {
            ControlInfo info = this.ControlInfos[ controlType ];

			// This requires a control of this type to be set. With a null control, TypeDescriptor
			// returns no descriptor for the resolved name, and the exception below is thrown.
			PropertyDescriptorCollection controlProperties = TypeDescriptor.GetProperties( info.Control );

			PropertyDescriptor property = controlProperties[info.PropertyNameResolved];

			if ( property == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_ArgumentException_190", new object[]{info.PropertyNameResolved,info.Control.GetType()} ) );

			object retVal = property.GetValue( info.Control );

			return retVal;
		}

        private void SetControlVisibility( ControlType controlType, bool visible )
        {
            ControlInfo info = this.ControlInfos[ controlType ];

            Control control = info.Control;

            if ( control == null )
                return;

			// A sited control in design mode keeps its designer Visible setting.
			if ( control.Site != null && control.Site.DesignMode )
				return;

            PropertyDescriptorCollection controlProperties = TypeDescriptor.GetProperties( control );

            // Visible is set through a property descriptor so that a control which shadows Visible
            // gets its own implementation.
            PropertyDescriptor property = controlProperties[ "Visible" ];

            if ( property == null )
                return;

            property.SetValue( control, visible );
        }

		#region IsControlNull

		private bool IsControlNull( ControlType controlType )
		{
			switch ( controlType )
			{
				case ControlType.Rendering:
					return this.RenderingControl == null;
				case ControlType.Editing:
					return this.EditingControl == null;
				default:
					throw new ArgumentException("Unknown ControlType");
			}
		}

		#endregion // IsControlNull

		#region RenderingControlHost

		internal UltraWinEditors.RenderingControlHost RenderingControlHost
		{
			get
			{
				if ( this.renderingControlHost == null )
					this.renderingControlHost = new UltraWinEditors.RenderingControlHost();

				return this.renderingControlHost;
			}
        }

        #endregion // RenderingControlHost

        #region RendererValue

        /// <summary>
        /// Gets/sets the RendererValue.
        /// </summary>
        protected internal virtual object RendererValue
        {
            get
            {
                return this.GetControlValue( ControlType.Rendering );
            }
            set
            {
                this.SetControlValue( ControlType.Rendering, value );
            }
        }

		#endregion // RendererValue

		#region SetControlValue

		private void SetControlValue( ControlType controlType, object newValue )
        {
            ControlInfo info = this.ControlInfos[ controlType ];

			// A missing control, a null or empty name, or a name with no matching public property
			// makes the set a silent no-op instead of an error.
			if ( !info.DoesPropertyExist() )
				return;

			// Values are never pushed into a control being designed, so designer-serialized
			// properties are not overwritten.
			if ( info.Control.Site != null && info.Control.Site.DesignMode )
				return;

            PropertyDescriptorCollection controlProperties = TypeDescriptor.GetProperties( info.Control );
		
			PropertyDescriptor property = controlProperties[info.PropertyNameResolved];
						
			if ( property == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_ArgumentException_190", new object[]{info.PropertyNameResolved,info.Control.GetType()} ) ); 
			
			object convertedNewVal = newValue;
			
			// Null is passed through unconverted. Other values are converted to the property's
			// type first.
			if ( newValue != null )
				convertedNewVal = ValueConstraint.ValueToDataValue( newValue, property.PropertyType, null, null );

			try
            {
				property.SetValue( info.Control, convertedNewVal );
			}
			catch
            { 
				try
                {
					// if the value is a DBNull value null out
					if ( convertedNewVal is System.DBNull ) 
						if ( property.PropertyType == typeof( string ) || Utilities.IsNullableType( property.PropertyType ) )
							convertedNewVal = null;

					property.SetValue( info.Control, convertedNewVal );
				}
				catch
                {
				}
			}	
        }
		#endregion SetControlValue

		#region Properties
  
		#region ShouldRenderRenderingControl

		internal bool ShouldRenderRenderingControl
        {
            get
            {
                Control renderingControl = this.RenderingControl;

                if ( renderingControl == null )
                    return false;

                bool isInDesignMode = renderingControl.Site != null && renderingControl.Site.DesignMode;

                if ( isInDesignMode )
                    return false;

                return true;
            }
        }

        #endregion // ShouldRenderRenderingControl

        #endregion // Properties

        #region Events Hooking / Unhooking
			
        #region CreateControlHostContainerWithUIPermissions / DisposeControlContainerEditorHost
		
		[UIPermission(SecurityAction.Demand, Window=UIPermissionWindow.AllWindows)]
		private void CreateControlHostContainerWithUIPermissions()
		{
			this.controlContainerEditorHost = new ControlContainerEditorHostWithUIPermissions( this );
		}

		private void DisposeControlContainerEditorHost()
		{
			if ( this.controlContainerEditorHost != null )
			{
				this.controlContainerEditorHost.Dispose();
				this.controlContainerEditorHost = null;
			}
		}
        #endregion CreateControlHostContainerWithUIPermissions / DisposeControlContainerEditorHost

        #region HookPropertyChanged

		/// <summary>
		/// Hooks up notifications for changes to the specified control.
		/// </summary>
        /// <param name="controlType">Type of control to hook.</param>
		private void HookPropertyChanged(ControlType controlType)
		{
            ControlInfo info = this.ControlInfos[ controlType ];

			// A second hook is ignored while one is active. This prevents duplicate handlers that
			// would raise ValueChanged twice per change.
			if ( info.IsPropertyChangeHooked == true )
				return;

			// The flag stays false when there is no control or no suitable event, so a later
			// UnHookPropertyChanged has nothing to remove.
			info.IsPropertyChangeHooked = false;

            if ( info.Control == null )
                return;

            INotifyPropertyChanged iNotifyPropertyChanged = info.Control as INotifyPropertyChanged;

            // Controls that implement INotifyPropertyChanged get one handler for all properties,
            // and the handler filters by name. Other controls need an event named after the
            // property plus "Changed", for example TextChanged.
            if (iNotifyPropertyChanged != null)
            {
                iNotifyPropertyChanged.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(iNotifyPropertyChanged_PropertyChanged);
            }
            else
            {
                EventDescriptorCollection events = TypeDescriptor.GetEvents(info.Control);

                EventDescriptor eventDescriptor = events[info.PropertyNameResolved + "Changed"];
 
                if (eventDescriptor == null)
                    return;

                // Only plain EventHandler events are hooked, because control_PropertyChanged has
                // that signature.
                if (eventDescriptor.EventType != typeof(EventHandler))
                    return;

                eventDescriptor.AddEventHandler(info.Control, new System.EventHandler(this.control_PropertyChanged));
            }

			info.IsPropertyChangeHooked = true;
		}

        #endregion HookPropertyChanged

		#region UnHookPropertyChanged

		/// <summary>
		/// Un-hooks notifications from changes of the current control.
		/// </summary>
        /// <param name="controlType">Type of control to hook.</param>
        private void UnHookPropertyChanged(ControlType controlType)
		{
            ControlInfo info = this.ControlInfos[ controlType ];

			if ( info.IsPropertyChangeHooked == false )
				return;

            if ( info.Control == null )
                return;

            INotifyPropertyChanged iNotifyPropertyChanged = info.Control as INotifyPropertyChanged;

            if (iNotifyPropertyChanged != null)
            {
                iNotifyPropertyChanged.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(iNotifyPropertyChanged_PropertyChanged);
            }
            else
            {
                EventDescriptorCollection events = TypeDescriptor.GetEvents(info.Control);

                // This uses the name recorded when hooking, not the current resolved name, which
                // EditingControlPropertyName may have changed since.
                EventDescriptor eventDescriptor = events[info.LastHookedPropertyName + "Changed"];

                if (eventDescriptor == null)
                    return;

                eventDescriptor.RemoveEventHandler(info.Control, new System.EventHandler(this.control_PropertyChanged));
            }

			info.IsPropertyChangeHooked = false;
		}

		#endregion // UnHookPropertyChanged

		#endregion // Events Hooking / Unhooking
		#endregion // Private Methods
		#region ControlInfos

		private Dictionary<ControlType, ControlInfo> ControlInfos
        {
            get
            {
                // Both entries are created together, so lookups by either control type never miss.
                if ( this.controlInfos == null )
                {
                    this.controlInfos = new Dictionary<ControlType, ControlInfo>( 2 );

                    ControlInfo info = new ControlInfo();

                    this.controlInfos.Add( ControlType.Rendering, info );

                    info = new ControlInfo();

                    this.controlInfos.Add( ControlType.Editing, info );
                }

                return this.controlInfos;
            }
        }
		#endregion //MemberConrolInfos
        #region ControlContainerEditorHost

        internal virtual UltraWinEditors.ControlContainerEditorHost ControlContainerEditorHost
        {
            get
            {
                // After disposal this returns null rather than creating a new host, so callers
                // must check for null at that point.
                if ( this.controlContainerEditorHost == null && this.Disposed == false )
                {
					try
					{
						SecurityPermission permission = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );

						// The assert only applies where the environment allows it. When creating
						// the permission-demanding host throws, the plain host is created instead,
						// and mouse-down simulation becomes unavailable.
						if ( Utilities.CanAssert )
							permission.Assert();

						CreateControlHostContainerWithUIPermissions();
					}
					catch
					{
						this.controlContainerEditorHost = new ControlContainerEditorHost( this );
					}

                    // A new host starts away from the owner's visible area until edit mode sets
                    // its real bounds.
                    this.controlContainerEditorHost.Location = new Point(-10000, -10000);
                }

                return this.controlContainerEditorHost;
            }
        }
        #endregion ControlContainerEditorHost

		#region Helper Methods

        #region ResolveNullTextAppearance
        internal bool ResolveNullTextAppearance(ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps, EmbeddableEditorOwnerBase owner,
            object ownerContext, bool isHotTracking)
        {
            if (null != owner)
            {
                EmbeddableUIElementBase elem = this.ElementBeingEdited;

                // The null text can't be shown if the mouse event is on the
                // element being edited. This won't happen in the grid due to
                // how the editor is being resolved but the code allows for editors
                // to report different elements being edited in each state and would
                // detect that the element is in focus so we won't set the value
                //
                bool forCellBeingEdited = elem != null &&
                    elem.Owner == owner &&
                    elem.OwnerContext == ownerContext;

                if (false == forCellBeingEdited)
                {
                    string nullText = string.Empty;
                    if (owner.GetNullText(ownerContext, out nullText) &&
                        null != nullText && nullText.Length > 0)
                    {
                        object editorValue = this.GetDataFilteredDestinationValue(ConversionDirection.OwnerToEditor, owner, ownerContext) as object;

                        // Null-text appearance is used only for cells other than the one being
                        // edited, and only when the owner has non-empty null text and the cell's
                        // value is null or DBNull.
                        if (editorValue == null || (editorValue == System.DBNull.Value))
                        {
                            // Resolve the appearance - first whatever null text role is established and
                            // then the null text appearance.
                            //
                            ResolutionOrderInfo order;
                            UIRole role = StyleUtilities.GetCachedRoleHelper(ref this.cachedNullTextRole, owner, ownerContext, "NullText", out order);
                            // The resolution order is role first, then the owner's null-text
                            // appearance, then role again. Whatever the order info puts before or
                            // after control settings is layered around the owner's settings.
                            AppStyling.StyleUtilities.ResolveAppearance( true, order, role, ref appearance, ref requestedProps, RoleState.Normal );

                            if (order.UseControlInfo)
                                owner.ResolveAppearance(ownerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.NullText, isHotTracking);

                            AppStyling.StyleUtilities.ResolveAppearance( false, order, role, ref appearance, ref requestedProps, RoleState.Normal );
                        }
                    }
                }
            }

            // This always returns false, whatever was resolved.
            return false;
        }

        internal override void ResolveOwnerNullTextAppearance(ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            this.ResolveNullTextAppearance(ref appearance, ref requestedProps, owner, ownerContext, false);
        }
        #endregion //ResolveNullTextAppearance

        #region ResolveOwnerAppearance
        internal static AppearanceData ResolveOwnerAppearance(EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            // All render properties are requested, so the owner's colors and background image are
            // all available to apply to the control.
            AppearancePropFlags requestedProps = AppearancePropFlags.AllRender;
            AppearanceData imageAppearance = new AppearanceData();
            bool imageResolved = owner.ResolveAppearance(ownerContext, ref imageAppearance, ref requestedProps);
            return imageAppearance;
        }
        #endregion //ResolveOwnerAppearance
    
        #region SimulateMouseDown
        private void SimulateMouseDown()
        {
            // Only the host created with UI permissions can simulate the click. With the fallback
            // host, the mouse-down is silently skipped.
            ControlContainerEditorHostWithUIPermissions host = this.ControlContainerEditorHost as ControlContainerEditorHostWithUIPermissions;

            if (host != null)
                host.SimulateLButtonDown();
        }
        #endregion //SimulateMouseDown

        #region Event Handling
        #region HookEvents

        private void HookEvents(ControlType controlType)
        {
            // first unhook any existing hooked events
            this.UnHookEvents(controlType);

            ControlInfo info = this.ControlInfos[controlType];

            if (info.Control == null)
                return;

            switch (controlType)
            {
                case ControlType.Rendering:
                    info.Control.Disposed += new EventHandler(this.RenderingControl_Disposed);
                    break;
                case ControlType.Editing:
                    info.Control.Disposed += new EventHandler(this.EditingControl_Disposed);
                    break;
                default:
                    throw new ArgumentException("Unknown ControlType");
            }
        }

        #endregion HookEvents
        #region UnHookEvents

        private void UnHookEvents(ControlType controlType)
        {
            ControlInfo info = this.ControlInfos[controlType];

            if (info.Control == null)
                return;

            switch (controlType)
            {
                case ControlType.Rendering:
                    info.Control.Disposed -= new EventHandler(this.RenderingControl_Disposed);
                    break;
                case ControlType.Editing:
                    info.Control.Disposed -= new EventHandler(this.EditingControl_Disposed);
                    break;
                default:
                    throw new ArgumentException("Unknown ControlType");
            }
        }
		#endregion UnHookEvents

		#region control_PropertyChanged

		private void control_PropertyChanged(object sender, EventArgs e)
		{
			this.RaiseValueChangedEvent();
		}

		#endregion control_PropertyChanged

		#region iNotifyPropertyChanged_PropertyChanged

		private void iNotifyPropertyChanged_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// The editing control's info is always used here. Only the editing control is ever
			// hooked for property changes.
			ControlInfo info = this.ControlInfos[ ControlType.Editing ];

			// The comparison is case-sensitive, so a notification naming "value" does not match
			// the property "Value".
			if ( string.Compare( info.PropertyNameResolved, e.PropertyName, false ) == 0 )
				this.RaiseValueChangedEvent();
		}

		#endregion iNotifyPropertyChanged_PropertyChanged

		#region EditingControl_Disposed / RenderingControl_Disposed

		private void EditingControl_Disposed(object sender, EventArgs e)
		{
			// Once the hosted control is disposed, the editor drops it. Editing is then disabled,
			// and CanEditType and CanFocus both report false.
			this.EditingControl = null;
		}

		private void RenderingControl_Disposed(object sender, EventArgs e)
		{
			this.RenderingControl = null;
		}

		#endregion EditingControl_Disposed / RenderingControl_Disposed
        #endregion Event Handling
        #region ApplyOwnerAppearance

        /// <summary>
        /// Applies the appearance settings specified by the owner to a control.
        /// </summary>
		/// <param name="controlType">Type of control</param>
        /// <param name="appearance">Owner appearance</param>
        /// <seealso cref="OnBeforeEnterEditMode"/>
        protected internal virtual void ApplyOwnerAppearance(ControlType controlType, ref AppearanceData appearance)
        {
            ControlInfo info = this.ControlInfos[ controlType ];
        
            // When ApplyOwnerAppearance is off for this control type, the control keeps its own
            // colors and background image.
            if ( info.ApplyOwnerAppearance == false )
                return;

            // The control is not null-checked here. Callers must only call this when a control of
            // this type is set.
            Control control = info.Control;

            // Each property has its own flag. A control that throws on one property still gets the
            // others applied, and the failing property is never retried until a new control is
            // assigned.
            bool shouldSetBackColor		= info.ShouldSetProperty( ControlInfo.ControlProperty.BackColor );
            bool shouldSetForeColor		= info.ShouldSetProperty( ControlInfo.ControlProperty.ForeColor );
            bool shouldSetBackImage		= info.ShouldSetProperty( ControlInfo.ControlProperty.BackgroundImage );
            bool shouldSetImageLayout	= info.ShouldSetProperty( ControlInfo.ControlProperty.BackgroundImageLayout );

            if ( shouldSetBackColor )
            {
                bool setBackColor = false;

                // Fully opaque colors are always tried. A failure stops all future BackColor
                // writes for this control.
                if (appearance.BackColor.A == 255)
                {
                    try
                    {
                        control.BackColor = appearance.BackColor;
                        setBackColor = true;
                    }
                    catch
                    {
                        info.SetShouldSetProperty(ControlInfo.ControlProperty.BackColor, false);
                    }
                }
                else
                {
                    // transparent supported so attempt to set it
                    if (info.SupportTransparentBackColor)
                    {
                        try
                        {
                            control.BackColor = appearance.BackColor;
                            setBackColor = true;
                        }
                        catch (ArgumentException)
                        {
                            info.SupportTransparentBackColor = false;
                        }
                        catch
                        {
                            info.SetShouldSetProperty(ControlInfo.ControlProperty.BackColor, false);
                        }
                    }
                }

                // This is read again because one of the catch blocks above may have turned
                // BackColor setting off.
                shouldSetBackColor = info.ShouldSetProperty(ControlInfo.ControlProperty.BackColor);

                if (shouldSetBackColor && !setBackColor)
                {
                    // The fallback for empty or transparent colors is the control's BackColor
                    // captured when it was assigned. Other partly transparent colors keep their
                    // RGB with full alpha, so 128,255,0,0 becomes 255,255,0,0.
                    if (appearance.BackColor.IsEmpty || appearance.BackColor == Color.Transparent)
						control.BackColor = info.OriginalBackColor;
                    else
                        control.BackColor = Color.FromArgb(appearance.BackColor.R, appearance.BackColor.G, appearance.BackColor.B);
                }
            }
		            
            if ( shouldSetForeColor )
            {
				try
				{
					control.ForeColor = appearance.ForeColor;
				}
				catch
				{
					info.SetShouldSetProperty( ControlInfo.ControlProperty.ForeColor, false );
				}
            }

            if ( shouldSetBackImage )
            {
				try
				{
					control.BackgroundImage = appearance.ImageBackground;
				}
				catch
				{
					info.SetShouldSetProperty( ControlInfo.ControlProperty.BackgroundImage, false );
				}
            }

            if ( shouldSetImageLayout )
            {
				try
				{
					// Owner styles with no matching layout, including the default, map to
					// ImageLayout.None.
					switch ( appearance.ImageBackgroundStyle )
					{
						case ImageBackgroundStyle.Centered:
							control.BackgroundImageLayout = ImageLayout.Center;
							break;
						case ImageBackgroundStyle.Stretched:
							control.BackgroundImageLayout = ImageLayout.Stretch;
							break;
						case ImageBackgroundStyle.Tiled:
							control.BackgroundImageLayout = ImageLayout.Tile;
							break;
						default:
							control.BackgroundImageLayout = ImageLayout.None;
							break;
					}
				}
				catch
				{
					info.SetShouldSetProperty( ControlInfo.ControlProperty.BackgroundImageLayout, false );
				}
            }
        }

        #endregion ApplyOwnerAppearance
		#endregion // Helper Methods

		#region GetRendererImage

		// We need to control when the control will be rendered to create
		// the render image of the in-grid editor.
		// 
		/// <summary>
		/// Generates image from this editor.
		/// </summary>
		/// <param name="imageSize"></param>
		/// <param name="owner"></param>
		/// <param name="ownerContext"></param>
		/// <param name="controlContainerEmbeddableUIElement">Associated embeddable element</param>
		/// <returns></returns>
		public Image GetRendererImage( Size imageSize, EmbeddableEditorOwnerBase owner, object ownerContext, ControlContainerEmbeddableUIElement controlContainerEmbeddableUIElement )
		{
			Control renderingControl = this.RenderingControl;

			if ( null == renderingControl )
				return null;

			// Drawing the rendering control can cause this method to be called again. The nested
			// call only dirties the element so it is redrawn later, and it returns no image.
			if ( _inGetRendererImage )
			{
				// The rendering control is being drawn, which caused a recursive call,
				// so dirty the element's children and exit.
				controlContainerEmbeddableUIElement.DirtyChildElements( );

				return null;
			}

			_inGetRendererImage = true;

			Bitmap image = null;

			try
			{
				 // The control is sized before its appearance and value are set, so any layout the
				 // control performs uses the final cell size.
				 renderingControl.Size = imageSize; 
     
				AppearanceData imageAppearance = ControlContainerEditor.ResolveOwnerAppearance( owner, ownerContext ); 

				this.ApplyOwnerAppearance( ControlType.Rendering, ref imageAppearance );

				object rendererValue = this.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor, owner, ownerContext );
                
				this.RendererValue = rendererValue;
                
				RenderingControlHost renderingControlHost = null;

				Control parentControl = owner.GetControl( ownerContext );

				if ( null != parentControl )
				{
					renderingControlHost = this.RenderingControlHost;
    
					// The element is set only for the duration of the draw and cleared afterwards.
					// If drawing throws, the reset is skipped, because it is not in the finally
					// block.
					renderingControlHost.SetEmbeddableElement( controlContainerEmbeddableUIElement );
     
					// resize the rendering control host since that is what we actually draw
					renderingControlHost.SetBounds( -32768, -32768, imageSize.Width, imageSize.Height );

					// The Contains checks make repeated calls idempotent. The host and the control
					// are each added to their parent only once, however many cells are drawn.
					if ( !parentControl.Controls.Contains( renderingControlHost ) )
						parentControl.Controls.Add( renderingControlHost );

					renderingControl.Dock = DockStyle.Fill;

					if ( !renderingControlHost.Controls.Contains( renderingControl ) )
						renderingControlHost.Controls.Add( renderingControl );
   
					if ( !renderingControl.Visible )
						this.SetControlVisibility( ControlType.Rendering, true );
				}

				// The image is always the requested size. A zero or negative width or height makes
				// the Bitmap constructor throw.
				image = new Bitmap( imageSize.Width, imageSize.Height );

				Utilities.DrawControlToBitmap(renderingControl, image, new Rectangle(Point.Empty, imageSize));

				if ( null != renderingControlHost )
					renderingControlHost.SetEmbeddableElement( null );
			}
			finally
			{
				// The guard is cleared in finally. An exception while drawing must not block every
				// later rendering.
				_inGetRendererImage = false;
			}

			return image;
		}

		#endregion // GetRendererImage

		#region IDisposable

		void IDisposable.Dispose()
		{
			// The explicit interface implementation forwards to the editor's own Dispose, so both
			// paths run the same cleanup.
			this.Dispose();
		}

		#endregion // IDisposable
	}
}
