using System;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win;
using System.Diagnostics;

using Infragistics.Shared;
using System.Drawing;
using System.Security.Permissions;

using Infragistics.Win.UltraWinMaskedEdit;

using System.Runtime.InteropServices;

using Infragistics.Win.UltraWinSpellChecker;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.Touch;

using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	/// <summary>
	/// The EmbeddableEditorOwnerBase class is used as a hook to associate an 
	/// <see cref="EmbeddableEditorBase"/> object belonging to an external control 
	/// with the class providing its data, painting services, etc.
	/// </summary>
	/// <remarks>
	/// <p class="body">If used, it must be the base class for all implementations of an external control's 
	/// editor owner.</p>
	/// </remarks>
	public abstract class EmbeddableEditorOwnerBase
	{
        /// <summary>
        /// The role and the StyleVersion that the cached display style was computed for. A mismatch
        /// with either forces a recalculation.
        /// </summary>
        private ComponentRole lastComponentRole;

        private AppStyling.StylePropertyCache cache;
        private int lastComponentRoleVersion;

        private const int STYLE_PROP_DISPLAYSTYLE = 0;
        private const int STYLE_PROP_COUNT = 1;

		/// <summary>
		/// Constructor.
		/// </summary>
		protected EmbeddableEditorOwnerBase()
		{
            // The cache holds STYLE_PROP_COUNT slots, one for each cached style property. At
            // present that is only the display style.
            this.cache = new Infragistics.Win.AppStyling.StylePropertyCache( EmbeddableEditorOwnerBase.STYLE_PROP_COUNT );		
		}

		/// <summary>
		/// Event fired when the editor receives a key down event. 
		/// </summary>
		public event KeyEventHandler KeyDown;

		/// <summary>
		/// Event fired when the editor receives a key press event.
		/// </summary>
		public event KeyPressEventHandler KeyPress;

		/// <summary>
		/// Event fired when the editor receives a key up event.
		/// </summary>
		public event KeyEventHandler KeyUp;

		#region EnterEditModeOnClick

		/// <summary>
		/// Returns a value indicating whether a user action should make the associated editor enter edit mode. 
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>True if the editor should enter edit mode, otherwise false.</returns>
		public virtual bool EnterEditModeOnClick( object ownerContext )
		{
			// Clicking always enters edit mode unless a subclass overrides this.
			return true;
		}

		#endregion // EnterEditModeOnClick

		#region GetValue

		/// <summary>
		/// Returns the value to be edited by the linked editor.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>The value being edited.</returns>
		public abstract object GetValue( object ownerContext );

		#endregion // GetValue

		#region GetEditor

		/// <summary>
		/// Returns the editor linked to this instance.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>A pointer to an <see cref="EmbeddableEditorBase"/> object or null if none is available.</returns>
		public abstract EmbeddableEditorBase GetEditor( object ownerContext );

		#endregion // GetEditor

		#region GetEditorElement

		/// <summary>
		/// Returns the element linked to this instance, if any is available.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>A pointer to an <see cref="EmbeddableEditorBase"/> object or null if none is available.</returns>
		public abstract EmbeddableUIElementBase GetEditorElement( object ownerContext );

		#endregion // GetEditorElement

		#region GetControl

		/// <summary>
		/// Returns the external control that owns the editor linked to this instance. 
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>A pointer to a <b>Control</b> object.</returns>
		public virtual Control GetControl( object ownerContext )
		{
			// Without a default owner there is no control to report, so the base returns null.
			// Subclasses that own a control are expected to override this.
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			if ( defaultOwner != null )
				return defaultOwner.GetControl( ownerContext );

			return null;
		}

		#endregion // GetControl

		#region GetDataType

		/// <summary>
		/// Returns the data type of the value being edited by the linked editor. 
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>A pointer to a <see cref="System.Type"/> object.</returns>
		public virtual System.Type GetDataType( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			if ( defaultOwner != null )
				return defaultOwner.GetDataType( ownerContext );

			// String is the data type when no owner supplies one. GetTypeConverter relies on it
			// through its own fallback.
			return typeof( string );
		}

		#endregion // GetDataType

		#region GetFormatInfo

		/// <summary>
		/// Returns the format string and format provider to be used when converting the data being edited to or from its 
		/// string representation in the editing control. 
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <param name="format">The applicable format string.</param>
		/// <param name="provider">The corresponding format provider object. If null is returned, the current 
		/// <see cref="System.Globalization.CultureInfo"/> object will be used.</param>
		public virtual void GetFormatInfo( object ownerContext, out string format, out IFormatProvider provider )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			if ( defaultOwner != null )
			{
				defaultOwner.GetFormatInfo( ownerContext, out format, out provider );
				return;
			}

			// A null format and provider let conversion fall back to the current culture, as the
			// summary describes.
			format = null;
			provider = null;
		}

		#endregion // GetFormatInfo

		#region IsEnabled

		/// <summary>
		/// Returns a value indicating whether a user should be able to edit the value of the linked editor, i.e., whether 
		/// it should be enabled.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>True if the user should be able to edit the value, otherwise false.</returns>
		public virtual bool IsEnabled( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			// Enabled unless a default owner says otherwise. The `null ==` form makes true the
			// no-owner default.
			return null == defaultOwner || defaultOwner.IsEnabled( ownerContext );
		}

		#endregion // IsEnabled

		#region IsNullable

		/// <summary>
		/// Returns a value indicating whether the editor's value can be set to <see cref="DBNull"/> or a null reference. 
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>True if the value can be set to <see cref="System.DBNull"/> or a null reference, otherwise false.</returns>
		public virtual bool IsNullable( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			// Nullable unless a default owner says otherwise.
			return null == defaultOwner || defaultOwner.IsNullable( ownerContext );
		}

		#endregion // IsNullable
        
		#region ResolveAppearance
		
		/// <summary>
		/// Resolves the appearance of the <see cref="EmbeddableUIElementBase"/> representing this instance.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <param name="appearance">The appearance to be resolved.</param>
		/// <param name="requestedProps">The property flags.</param>
		/// <returns>true if any appearance properties are successfully resolved; otherwise false</returns>
		public bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// This overload and the ones that follow all funnel into the virtual six-argument
			// overload. They fill in Default for the area, false for hot tracking and null for the
			// custom area, so subclasses only need to override that one.
			return this.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Default );
		}
		
		/// <summary>
		/// Resolves the appearance of the <see cref="EmbeddableUIElementBase"/> representing this instance.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <param name="appearance">The appearance to be resolved.</param>
		/// <param name="requestedProps">The property flags.</param>
		/// <param name="hotTracking">Indicates whether hot tracking is enabled for this instance.</param>
		/// <returns>true if any appearance properties are successfully resolved; otherwise false</returns>
		public bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool hotTracking )
		{
			return this.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Default, hotTracking );
		}

		/// <summary>
		/// Resolves the appearance of the <see cref="EmbeddableUIElementBase"/> representing this instance.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <param name="appearance">The appearance to be resolved.</param>
		/// <param name="requestedProps">The property flags.</param>
		/// <param name="area">Indicates the part of the control being drawn.</param>
		/// <param name="hotTracking">Indicates whether hot tracking is enabled for this instance.</param>
		/// <returns>true if any appearance properties are successfully resolved; otherwise false</returns>
		public bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking )
		{
			return this.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, null );
		}

		/// <summary>
		/// Resolves the appearance of the <see cref="EmbeddableUIElementBase"/> representing this instance.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <param name="appearance">The appearance to be resolved.</param>
		/// <param name="requestedProps">The property flags.</param>
		/// <param name="area">Indicates the part of the control being drawn.</param>
		/// <returns>true if any appearance properties are successfully resolved; otherwise false</returns>
		public bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area )
		{
			return this.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, false, null );
		}

		/// <summary>
		/// Resolves the appearance of the <see cref="EmbeddableUIElementBase"/> representing this instance.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <param name="appearance">The appearance to be resolved.</param>
		/// <param name="requestedProps">The property flags.</param>
		/// <param name="area">Indicates the part of the control being drawn.</param>
		/// <param name="hotTracking">Indicates whether hot tracking is enabled for this instance.</param>
		/// <param name="customArea">Indicates the custom area being drawn.</param>
		/// <returns>true if any appearance properties are successfully resolved; otherwise false</returns>
		public virtual bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
			// An appearance is resolved only through a default owner. False tells the caller that
			// nothing was filled in.
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			// if there is no other owner then we can't resolve it
			if ( null == defaultOwner )
				return false;

			return defaultOwner.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );
		}
		#endregion		// ResolveAppearance

        #region ResolveDefaultAppearance
        /// <summary>
        /// Ressolves the default appearance of the UI element
        /// </summary>
        /// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
        /// <param name="appearance">The Appearancedata structure</param>
        /// <param name="requestedProps">Flag indicating the properties specified in the Appearancedata to be resolved</param>
        /// <param name="area">Indicates the part of the control being drawn.</param>
        /// <param name="hotTracking">Indicates whether hot tracking is enabled for this instance.</param>
        /// <param name="customArea">Indicates the custom area being drawn.</param>
        /// <returns>true if any appearance properties are successfully resolved; otherwise false</returns>
        public virtual bool ResolveDefaultAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
        {
            // Same rule as ResolveAppearance: without a default owner, no default appearance is
            // resolved.
            EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

            // if there is no other owner then we can't resolve it
            if ( null == defaultOwner )
                return false;

            return defaultOwner.ResolveDefaultAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );
        }
        #endregion // ResolveDefaultAppearance

		#region ShouldDrawFocus

		/// <summary>
		/// Returns a value indicating whether the editor should display an indication that it has focus.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		public virtual bool ShouldDrawFocus( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			// Focus is drawn only when a default owner asks for it. Without an owner the answer is
			// false.
			return null != defaultOwner && defaultOwner.ShouldDrawFocus( ownerContext );
		}

		#endregion // ShouldDrawFocus

		#region CanProcessMouseWheel

		/// <summary>
		/// Returns a value indicating whether the editor should process the <see cref="MouseWheel"/> event.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		public virtual bool CanProcessMouseWheel( object ownerContext )
		{
			return true;
		}

		#endregion // CanProcessMouseWheel

		#region GetCharacterCasing

		/// <summary>
		/// Returns how the editor should handle the casing of characters during display editing. 
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>A <see cref="CharacterCasing"/> value.</returns>
		public virtual CharacterCasing GetCharacterCasing( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			if ( defaultOwner != null )
				return defaultOwner.GetCharacterCasing( ownerContext );

			return CharacterCasing.Normal;
		}

		#endregion // GetCharacterCasing

		#region GetMaskInfo

		/// <summary>
		/// Returns the input mask, the mask mode to be used when converting between the value being edited by the 
		/// underlying text box and its underlying data value and the mask mode to be used when clipping literals. 
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <param name="mask">The input mask in use.</param>
		/// <param name="dataMode">The <b>MaskMode</b> to be used when converting between the value being edited by the underlying 
		/// text box and its underlying data value.</param>
		/// <param name="displayMode">The mask mode used when displaying. Valid values are <see cref="UltraWinMaskedEdit.MaskMode.IncludePromptChars"/> 
		/// and <see cref="UltraWinMaskedEdit.MaskMode.IncludeLiterals"/>.</param>
		/// <param name="clipMode">The mask mode used when clipping literals. Valid values are: <see cref="UltraWinMaskedEdit.MaskMode.IncludePromptChars"/>
		/// and <see cref="UltraWinMaskedEdit.MaskMode.IncludeLiterals"/>. </param>
		/// <returns>True if a mask and related mode properties are being provided, otherwise false.</returns>
		public virtual bool GetMaskInfo( object ownerContext, out string mask, out MaskMode dataMode, out MaskMode displayMode, out MaskMode clipMode )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );
			// The mask is cleared before delegating, but the default owner's call assigns every
			// out value itself. Only the no-owner path relies on the Raw modes and the false
			// result below.
			mask = null;

			if ( defaultOwner != null )
				return defaultOwner.GetMaskInfo( ownerContext, out mask, out dataMode, out displayMode, out clipMode );

			// With no owner, Raw is used for every mode and false is returned to say no mask is
			// being provided.
			dataMode = MaskMode.Raw;
			displayMode = MaskMode.Raw;
			clipMode = MaskMode.Raw;

			return false;
		}

		#endregion // GetMaskInfo

		#region GetMaxLength

		/// <summary>
		/// Returns the maximum number of characters displayable in the editing control or 0 for no maximum. 
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <param name="maxLength">The maximum number of characters displayable in the editing control.</param>
		/// <returns>True if a value is being provided, otherwise false.</returns>
		public virtual bool GetMaxLength( object ownerContext, out int maxLength )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );
		
			if ( defaultOwner != null )
				return defaultOwner.GetMaxLength( ownerContext, out maxLength );

			// Zero means no maximum. It is paired with false to say no value was provided.
			maxLength = 0;

			return false;
		}

		#endregion // GetMaxLength

		#region GetMaxLines

		/// <summary>
		/// Returns the maximum number of lines of text displayable in the editing control or 0 for no maximum. 
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <param name="maxLines">The maximum number of character displayable in the editing control.</param>
		/// <returns>True if a value is being provided, otherwise false.</returns>
		public virtual bool GetMaxLines( object ownerContext, out int maxLines )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );
		
			if ( defaultOwner != null )
				return defaultOwner.GetMaxLines( ownerContext, out maxLines );

			// Zero means no line limit. It is paired with false to say no value was provided.
			maxLines = 0;

			return false;
		}

		#endregion // GetMaxLines

		#region GetMaxValue

		/// <summary>
		/// Returns the maximum value of the editor. 
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		public virtual object GetMaxValue( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			if ( defaultOwner != null )
				return defaultOwner.GetMaxValue( ownerContext );

			return null;
		}

		#endregion // GetMaxValue

		#region GetMinValue

		/// <summary>
		/// Returns the minimum value of the editor.  
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		public virtual object GetMinValue( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			if ( defaultOwner != null )
				return defaultOwner.GetMinValue( ownerContext );

			return null;
		}

		#endregion // GetMinValue

		#region GetNullText

		/// <summary>
		/// Returns the string to display when the value being edited is DBNull or null. 
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <param name="nullText">The text to be displayed</param>
		/// <returns>True if a value is being provided, otherwise false.</returns>
		public virtual bool GetNullText( object ownerContext, out string nullText )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );
		
			if ( defaultOwner != null )
				return defaultOwner.GetNullText( ownerContext, out nullText );

			// An empty null text is returned together with false, so callers can tell it was not
			// supplied.
			nullText = string.Empty;

			return false;
		}

		#endregion // GetNullText

		#region GetPadChar

		/// <summary>
		/// Returns the pad character used when displaying the editing control with a <see cref="ButtonStyle"/> setting of
		/// Edit and a mask that is sized beyond the alotted physical space. 
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <param name="padChar">The value of the pad character.</param>
		/// <returns>True if a value is being provided, otherwise false.</returns>
		public virtual bool GetPadChar( object ownerContext, out char padChar )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );
		
			if ( defaultOwner != null )
				return defaultOwner.GetPadChar( ownerContext, out padChar );

			// The null character stands for "no pad character" and comes with a false result.
			padChar = '\0';

			return false;
		}

		#endregion // GetPadChar

		#region GetPromptChar

		/// <summary>
		/// Returns the prompt character used when displaying the editing control with a <see cref="ButtonStyle"/> setting of
		/// Edit and a mask that is sized larger that the available physical space. 
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <param name="promptChar">The value of the prompt character.</param>
		/// <returns>True if a value is being provided, otherwise false.</returns>
		public virtual bool GetPromptChar( object ownerContext, out char promptChar )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );
		
			if ( defaultOwner != null )
				return defaultOwner.GetPromptChar( ownerContext, out promptChar );

			// The null character stands for "no prompt character" and comes with a false result.
			promptChar = '\0';

			return false;
		}

		#endregion // GetPromptChar

		#region GetPasswordChar

		/// <summary>
		/// Returns the character used when the text in the edit control is a password to the value being edited.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <param name="passwordChar">The password character used.</param>
		/// <returns>True if a value is being provided, otherwise false.</returns>
		public virtual bool GetPasswordChar( object ownerContext, out char passwordChar )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );
		
			if ( defaultOwner != null )
				return defaultOwner.GetPasswordChar( ownerContext, out passwordChar );

			// The null character means no password masking. It comes with a false result.
			passwordChar = '\0';

			return false;
		}

		#endregion // GetPasswordChar
		
		#region GetSpellChecker

		/// <summary>
		/// Returns the spell checker used by the editor.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>Returns the <see cref="IUltraSpellChecker"/> object or null if no spell checker component is available.</returns>
		public virtual IUltraSpellChecker GetSpellChecker( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );
		
			if ( defaultOwner != null )
				return defaultOwner.GetSpellChecker( ownerContext );

			return null;
		}

		#endregion // GetSpellChecker
		
		#region GetValueList

		/// <summary>
		/// If the linked editor is a combo or drop-down related element, returns an <see cref="IValueList"/> to be displayed as the list of
		/// choices from which the user chooses the value.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns><see cref="IValueList"/> to be displayed as the list of "choices" from which the user may select the value.</returns>
		public virtual IValueList GetValueList( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );
		
			if ( defaultOwner != null )
				return defaultOwner.GetValueList( ownerContext );

			return null;
		}

        /// <summary>
        /// Returns the CheckedListSettings of the associated editor element
        /// </summary>
		public virtual EditorCheckedListSettings GetCheckedListSettings(object ownerContext)
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);

			if (defaultOwner != null)
				return defaultOwner.GetCheckedListSettings(ownerContext);
			else
				return null;
		}

		#endregion // GetValueList

		#region IsEditorAlwaysInEditMode

		/// <summary>
		/// Returns a value indicating whether the EmbeddableTextBox associated with the <paramref name="editor"/>
		/// is always in edit mode.
		/// </summary>
		/// <param name="editor">The editor whose EmbeddableTextBox will be checked to determine whether or not 
		/// it is always in edit mode.</param>
		/// <returns>True if the EmbeddableTextBox associated with the editor is always in edit mode.</returns>
		public virtual bool IsEditorAlwaysInEditMode( EmbeddableEditorBase editor )
		{
			return false;
		}

		#endregion // IsEditorAlwaysInEditMode

		#region IsKeyMapped

		/// <summary>
		/// Returns a value indicating whether the specified keychord is mapped to actions.
		/// </summary>
		/// <param name="keyData">An indicator for the specific keychord being processed.</param>
		/// <param name="element">Instance of element processing the specified keychord.</param>
		/// <returns>Returns true if the specified keychord is mapped to actions.</returns>
		public virtual bool IsKeyMapped( Keys keyData, EmbeddableUIElementBase element )
		{
			return false;
		}

		#endregion // IsKeyMapped

		#region IsMultiLine

		/// <summary>
		/// Returns a value indicating whether the being edited should be edited as a multi-line value. 
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>True if the value is to be edited as a multi-line value, otherwise false.</returns>
		public virtual bool IsMultiLine( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			return null != defaultOwner && defaultOwner.IsMultiLine( ownerContext );
		}

		#endregion // IsMultiLine

		#region IsVertical

		/// <summary>
		/// Returns a value indicating whether the editing control should display the text being edited vertically.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>True if the text is to be displayed vertically, otherwise false.</returns>
		public virtual bool IsVertical( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			return null != defaultOwner && defaultOwner.IsVertical( ownerContext );
		}

		#endregion // IsVertical

		#region IsReadOnly

		/// <summary>
		/// Returns a value indicating whether the user can edit the value being edited.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>True if the user cannot edit the value, otherwise false.</returns>
		public virtual bool IsReadOnly( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			return null != defaultOwner && defaultOwner.IsReadOnly( ownerContext );
		}

		#endregion // IsReadOnly

		#region MustSelectFromList

		/// <summary>
		/// Returns a value indicating whether the value must be selected from the list specified by the <see cref="IValueList"/> returned by 
		/// <see cref="GetValueList"/>.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>True if the value must be selected from the list, otherwise false.</returns>
		public virtual bool MustSelectFromList( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			return null != defaultOwner && defaultOwner.MustSelectFromList( ownerContext );
		}

		#endregion // MustSelectFromList

		#region MustDisplayFromList

		/// <summary>
		/// Returns a value indicating whether a corresponding value from the list specified by the <see cref="IValueList"/> returned by 
		/// <see cref="GetValueList"/> must be displayed.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>True if the corresponding value must be displayed, otherwise false.</returns>
		public virtual bool MustDisplayFromList( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			if ( defaultOwner != null )
				return defaultOwner.MustDisplayFromList( ownerContext );

			// With no default owner, a value list that must be selected from is also displayed
			// from the list. Otherwise list display is off. This calls the virtual
			// MustSelectFromList, so an override of that method changes this result too.
			if ( this.MustSelectFromList( ownerContext ) == false )
				return false;

			return true;
		}
		#endregion // MustDisplayFromList

		#region EnsureValueIsInList

		/// <summary>
		/// Returns whether a value will automatically be added to the linked editor's corresponding value list when the 
		/// underlying value being edited is changed. 
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>True if a value will automatically be added to the linked editor's corresponding value list when the 
		/// underlying value being edited is changed; otherwise false.</returns>
		public virtual bool EnsureValueIsInList( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			return null != defaultOwner && defaultOwner.EnsureValueIsInList( ownerContext );
		}

		#endregion // EnsureValueIsInList

		#region WrapText

		/// <summary>
		/// Returns a value indicating whether multi-line values should have their text automatically wrapped. 
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>True if the text should be wrapped, otherwise false.</returns>
		public virtual bool WrapText( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			if ( defaultOwner != null )
				return defaultOwner.WrapText( ownerContext );

			// Without a default owner, wrapping follows the multi-line setting through the virtual
			// IsMultiLine. A single-line editor therefore never wraps here unless a subclass
			// overrides one of the two methods.
			return this.IsMultiLine( ownerContext );
		}

		#endregion // WrapText

		#region GetDropDownListOffset

		/// <summary>
		/// Returns a <see cref="System.Drawing.Size"/> containing an offset to be applied to the position of the drop-down's 
		/// parent when positioning the drop-down. 
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>An offset to be applied to the position of the drop-down's parent when positioning the drop-down</returns>
		public virtual Size GetDropDownListOffset( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			if ( defaultOwner != null )
				return defaultOwner.GetDropDownListOffset( ownerContext );

			return Size.Empty;
		}

		#endregion // GetDropDownListOffset

		#region GetDropDownListAdditionalWidth

		/// <summary>
		/// Returns an <see cref="int"/> indicating the minimum amount of additional space beyond the width of the
		/// linked editor to use when dropping down the associated editor element.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>An <see cref="int"/> indicating the minimum amount of additional space beyond the width of the linked editor to 
		/// use when dropping down the associated editor element.</returns>
		public virtual int GetDropDownListAdditionalWidth( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			if ( defaultOwner != null )
				return defaultOwner.GetDropDownListAdditionalWidth( ownerContext );

			return 0;
		}

		#endregion // GetDropDownListAdditionalWidth

		#region GetExternalContext

		/// <summary>
		/// Returns an object that provides context for external entities.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context just as the total
		/// set of values that are about to be calculated.</param>
		/// <returns>An object as specified by <see cref="Infragistics.Win.EmbeddableUIElementBase.ControllingEmbeddableEditor.GetExternalContext"/></returns>
		public virtual object GetExternalContext( object ownerContext )
		{
			// Just default to the ownerContext.
			return ownerContext;
		}

		#endregion // GetExternalContext

		#region GetImageList

		/// <summary>
		/// Returns the <see cref="System.Windows.Forms.ImageList"/> containing the edit control's images.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		public virtual ImageList GetImageList( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			if ( defaultOwner != null )
				return defaultOwner.GetImageList( ownerContext );

			return null;
		}

		#endregion // GetImageList

		#region GetValueListsCollection

		/// <summary>
		/// Returns the <see cref="ValueListsCollection"/> which contains all of the <see cref="ValueList"/> objects.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>Returns the <see cref="ValueListsCollection"/> containing all of the available value lists if the
		/// key property is set.</returns>
		public virtual ValueListsCollection GetValueListsCollection( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			if ( defaultOwner != null )
				return defaultOwner.GetValueListsCollection( ownerContext );

			return null;
		}

		#endregion // GetValueListsCollection

		#region GetSizeOfImages

		/// <summary>
		/// Returns the size of valuelist images within the associated editor element
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <param name="sizeOfImages">size of images within the associated editor element</param>
		/// <returns>Returns true, if the functtion call from owner</returns>
		public virtual bool GetSizeOfImages( object ownerContext, out Size sizeOfImages )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );
		
			if ( defaultOwner != null )
				return defaultOwner.GetSizeOfImages( ownerContext, out sizeOfImages );

			// An empty size with false means no image size was supplied.
			sizeOfImages = Size.Empty;

			return false;
		}

		#endregion // GetSizeOfImages

		#region GetBorderStyle

		/// <summary>
		/// Returns the border style of the linked editor.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <param name="borderStyle">The border style to apply.</param>
		/// <returns>Returns true, if the border style is explicitly specified for the linked editor</returns>
		public virtual bool GetBorderStyle( object ownerContext, out UIElementBorderStyle borderStyle )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			if ( defaultOwner != null )
				return defaultOwner.GetBorderStyle( ownerContext, out borderStyle );

			// Default border style with false means none was set explicitly.
			borderStyle = UIElementBorderStyle.Default;

			return false;
		}

		#endregion // GetBorderStyle

		#region GetButtonStyle

		/// <summary>
		/// Returns the button style of the linked editor.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <param name="buttonStyle">The button style to apply.</param>
		/// <returns>Returns true, if the button style is explicitly specified for the linked editor</returns>
		public virtual bool GetButtonStyle( object ownerContext, out UIElementButtonStyle buttonStyle )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			if ( defaultOwner != null )
				return defaultOwner.GetButtonStyle( ownerContext, out buttonStyle );

			// Default button style with false means none was set explicitly.
			buttonStyle = UIElementButtonStyle.Default;

			return false;
		}

		#endregion // GetButtonStyle

		#region GetDisplayStyle

		/// <summary>
		/// Returns the display style to apply to the editor.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>The display style to use when drawing the linked editor and its elements.</returns>
		public virtual EmbeddableElementDisplayStyle GetDisplayStyle( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			// A default owner takes precedence, so the cache here is only used when this owner
			// resolves the style itself.
			if ( defaultOwner != null )
				return defaultOwner.GetDisplayStyle( ownerContext );
            
			// return if there is no component role
			var componentRole = this.GetComponentRole( ownerContext );
			if ( componentRole == null )
				return EmbeddableElementDisplayStyle.Standard;

            // The display style is cached in slot STYLE_PROP_DISPLAYSTYLE of a cache sized by
            // STYLE_PROP_COUNT. Any new cached style property needs a new slot constant and a
            // larger count.
            var cacheValid = this.cache.GetCachedProperty( EmbeddableEditorOwnerBase.STYLE_PROP_DISPLAYSTYLE, out var cacheValue );

            // Recalculate when nothing is cached yet, when the component role has been replaced,
            // or when the role's style manager has changed its StyleVersion. Without the role and
            // version checks, a style change or a new role would keep returning a stale display
            // style.
            if ( cacheValid == false || componentRole != this.lastComponentRole || componentRole.StyleManager.StyleVersion != this.lastComponentRoleVersion )
            {
                // Record the role and version that the cached value was computed for, so the next
                // call can tell whether the cache still applies.
                this.lastComponentRole           = componentRole;
                this.lastComponentRoleVersion    = componentRole?.StyleManager.StyleVersion ?? 0;

                // Resolves the style from the role's settings. The editor display style mapped
                // from the role's view style feeds in, Default is passed as the unset values, and
                // Standard is the final fallback.
                cacheValue = ( EmbeddableElementDisplayStyle )Infragistics.Win.AppStyling.StyleUtilities.CalculateResolvedValue
                (
                    componentRole,
                    Infragistics.Win.AppStyling.StyleUtilities.ViewStyleToEditorDisplayStyle( componentRole ),
                    EmbeddableElementDisplayStyle.Default,
                    EmbeddableElementDisplayStyle.Default,
                    EmbeddableElementDisplayStyle.Standard
                );

                // Store the result, so that calls for the same role and style version skip the
                // resolution.
                this.cache.CachePropertyValue( EmbeddableEditorOwnerBase.STYLE_PROP_DISPLAYSTYLE, cacheValue );
            }

            return (EmbeddableElementDisplayStyle) cacheValue;
		}

		#endregion // GetDisplayStyle

		#region IsHotTrackingEnabled

		/// <summary>
		/// Returns a value indicating whether the editor should use hot tracking to generate appearance change notifications due to changes in the 
		/// mouse position. 
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>True if the editor should use hot tracking to generate appearance change notifications due to 
		/// changes in the mouse position, otherwise false.</returns>
		public virtual bool IsHotTrackingEnabled( object ownerContext )
		{
			// Design mode turns hot tracking off before any owner is asked, so a default owner
			// cannot switch it back on at design time.
			if ( this.DesignMode )
				return false;

			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			// Hot tracking is on unless a default owner says otherwise.
			return null == defaultOwner || defaultOwner.IsHotTrackingEnabled( ownerContext );
		}

		#endregion // IsHotTrackingEnabled

		#region DrawAsActive

		/// <summary>
		/// Returns a value indicating whether the control containing the associated editor element(s) 
		/// should be drawn as if it is active. 
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>True, False or Default indicating whether the control containing the associated 
		/// editor element(s) should be drawn as if it is active or default.</returns>
		public virtual DefaultableBoolean DrawAsActive( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			if ( null != defaultOwner )
				return defaultOwner.DrawAsActive( ownerContext );

			// Default leaves the active-drawing decision to the caller.
			return DefaultableBoolean.Default;
		}

		#endregion // DrawAsActive

		#region GetAutoEdit

		/// <summary>
		/// Returns a value indicating whether as the <see cref="EmbeddableTextBox.Text"/> is changed, the highlighted text
		/// will be updated to match the closes matching value in the <see cref="IValueList"/> and selected.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>True if auto-editing is enabled; otherwise false.</returns>
		public virtual bool GetAutoEdit( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			return null != defaultOwner && defaultOwner.GetAutoEdit( ownerContext );
		}

		#endregion // GetAutoEdit

		#region GetAutoCompleteMode

		/// <summary>
		/// Returns a value indicating how the edit portion will automatically complete portions of the input that are entered.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>An <see cref="AutoCompleteMode"/> enumeration value indicating how the edit portion will automatically complete portions of the input that are entered.</returns>
		public virtual AutoCompleteMode GetAutoCompleteMode( object ownerContext )
		{
			AutoCompleteMode value = AutoCompleteMode.Default;

			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			if ( defaultOwner != null )
			{
				value = defaultOwner.GetAutoCompleteMode( ownerContext );
			}

			// Default from the owner, or the absence of an owner, is resolved here. It becomes
			// Append when GetAutoEdit is true, and None otherwise. Callers therefore never receive
			// Default from this method.
			if ( AutoCompleteMode.Default == value )
			{
				// If GetAutoEdit returns true then default to append.
				//
				if ( this.GetAutoEdit( ownerContext ) )
					return AutoCompleteMode.Append;
				else
					return AutoCompleteMode.None;
			}

			return value;
		}

		#endregion // GetAutoCompleteMode

		#region GetAutoSuggestFilterMode

		/// <summary>
		/// Returns a value indicating how the values in the suggestion list should be filtered.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>An <see cref="AutoSuggestFilterMode"/> enumeration value indicating how the edit portion will automatically complete portions of the input that are entered.</returns>
		public virtual AutoSuggestFilterMode GetAutoSuggestFilterMode( object ownerContext )
		{
			AutoSuggestFilterMode retVal = AutoSuggestFilterMode.Default;

			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			if ( defaultOwner != null )
			{
				retVal = defaultOwner.GetAutoSuggestFilterMode( ownerContext );
			}
			
			// A Default filter mode, whether from the owner or because there is no owner, resolves
			// to StartsWith. Callers never see Default.
			if ( AutoSuggestFilterMode.Default == retVal )
			{
				return AutoSuggestFilterMode.StartsWith;
			}

			return retVal;
		}
		#endregion // GetAutoSuggestFilterMode

		#region GetPadding

		/// <summary>
		/// Returns the desired padding to use when calculating various metrics for the editor.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <param name="padding">Whether the padding should be used.</param>
		/// <returns>True or false indicating whether the padding should be used.</returns>
		public virtual bool GetPadding( object ownerContext, out Size padding )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			if ( defaultOwner != null )
				return defaultOwner.GetPadding( ownerContext, out padding ); 

			// An empty padding with false tells callers to ignore it.
			padding = Size.Empty;

			return false;
		}

		#endregion // GetPadding

		#region OnEnterEditor

		/// <summary>
		/// When entering the editor set its value to the data being edited.
		/// </summary>
		/// <param name="editor">Associated editor.</param>
		/// <remarks>
		/// <p class="body">When entering the editor, you may wish to retrieve the value being edited from your underlying 
		/// data store and set it on the provided editor.</p>
		/// </remarks>
		public virtual void OnEnterEditor( EmbeddableEditorBase editor )
		{

		}

		#endregion // OnEnterEditor

		#region OnLeaveEditor

		/// <summary>
		/// When leaving the editor propagate its value to the underlying data store.
		/// </summary>
		/// <param name="editor">Associated editor.</param>
		/// <remarks>
		/// <p class="body">When leaving the editor, you may wish to retrieve the value being edited from the editor 
		/// and propagate into your underlying data store. This will only be done if the value is set to true.</p>
		/// </remarks>
		public virtual void OnLeaveEditor( EmbeddableEditorBase editor )
		{

		}

		#endregion // OnLeaveEditor

		#region OnEditorGotFocus

		/// <summary>
		/// This method is called when an <see cref="EmbeddableEditorBase"/> that is referencing this instance gets focus. 
		/// </summary>
		/// <param name="editor">Associated editor.</param>
		public virtual void OnEditorGotFocus( EmbeddableEditorBase editor )
		{
		}

		#endregion // OnEditorGotFocus

		#region OnEditorLostFocus

		/// <summary>
		/// This method is called when an the associated <see cref="EmbeddableEditorBase"/> loses focus. 
		/// </summary>
		/// <param name="editor">Associated editor.</param>
		public virtual void OnEditorLostFocus( EmbeddableEditorBase editor )
		{
		}
		#endregion // OnEditorLostFocus

		#region OnEditorMouseDown

		/// <summary>
		/// Preprocesses an <see cref="System.Windows.Forms.MouseDown"/> event before passing it to the linked editor for processing.
		/// </summary>
		/// <param name="embeddableElem">Element raising the event.</param>
		/// <param name="e"><see cref="System.Windows.Forms.MouseEventArgs"/> containing information about the event</param>
		public virtual void OnEditorMouseDown( EmbeddableUIElementBase embeddableElem, EmbeddableMouseDownEventArgs e )
		{
		}

		#endregion // OnEditorMouseDown

		#region OnEditorMouseUp

		/// <summary>
		/// Preprocesses an <see cref="System.Windows.Forms.MouseUp"/> event before passing it to the linked editor for processing.
		/// </summary>
		/// <param name="embeddableElem">Element raising the event.</param>
		/// <param name="e"><see cref="System.Windows.Forms.MouseEventArgs"/> containing information about the event</param>
		public virtual void OnEditorMouseUp( EmbeddableUIElementBase embeddableElem, EmbeddableMouseEventArgs e )
		{
		}

		#endregion // OnEditorMouseUp

		#region OnEditorDoubleClick

		/// <summary>
		/// Preprocesses a <see cref="System.Windows.Forms.DoubleClick"/> event before passing it to the linked editor for processing.
		/// </summary>
		/// <param name="embeddableElem">Element raising the event.</param>
		/// <param name="e"><see cref="System.EventArgs"/> containing information about the event</param>
		public virtual void OnEditorDoubleClick( EmbeddableUIElementBase embeddableElem, EmbeddableClickEventArgs e )
		{
		}

		#endregion // OnEditorDoubleClick

		#region OnEditorClick

		/// <summary>
		/// Process a <see cref="System.Windows.Forms.Click"/> event before passing it to the linked editor for processing.
		/// </summary>
		/// <param name="embeddableElem">Element raising the event.</param>
		/// <param name="e"><see cref="System.EventArgs"/> containing information about the event</param>
		/// <returns>True if the event should be canceled; otherwise false</returns>
		public virtual bool OnEditorClick( EmbeddableUIElementBase embeddableElem, EmbeddableClickEventArgs e )
		{
			// The base never cancels a click.
			return false;
		}

		#endregion // OnEditorClick

		#region OnEditorBeforeEnterEditMode

		/// <summary>
		/// Occurs before the editor enters edit mode.
		/// </summary>
		/// <param name="editor">The editor</param>
		/// <param name="element">The associated element.</param>
		/// <remarks>
		/// <p class="body">
		/// This event is fired after the editor geters the <see cref="EmbeddableEditorBase.IsInEditMode"/> message. In the event handler you may
		/// invoke <see cref="EmbeddableEditorBase.Cancel"/> to cancel the editor's entry into the edit mode. If the editor is cancelled while
		/// trying to enter the edit mode it will simply return to its inactive state, i.e. it will not enter the edit mode. However, if an 
		/// editor is cancelled while exiting the edit mode, it will not exit the edit mode and will remain in the active state.
		/// </p>
		/// <p class="body">
		/// This event will be raised only once until the editor enters the edit mode. In other words, it won't be raised when the 
		/// <see cref="EmbeddableEditorBase.IsInEditMode"/> message is received while the editor is already in the edit mode.
		/// </p>
		/// </remarks>
		protected internal virtual bool OnEditorBeforeEnterEditMode( EmbeddableEditorBase editor, EmbeddableUIElementBase element )
		{
			// Entry into edit mode is allowed unless a subclass returns false.
			return true;
		}

		#endregion // OnEditorBeforeEnterEditMode

		#region ShouldShowOverflowIndicator

		/// <summary>
		/// Used to determine whether the associated editor should indicate that the associated element's contents are overflowed.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <param name="showOverflowIndicator">Indicates whether the editor should show the overflow indicator.</param>
		/// <param name="showToolTip">Indicates whether the editor should autoshow a tooltip based on its overflow state.</param>
		/// <param name="indicatorImage">Indicates the image to display when the editor is overflowing its contents.</param>
		/// <returns>True to indicate that the editor should check for overflow and whether the overflow indicators should be displayed</returns>
		/// <remarks>
		/// <see cref="EmbeddableUIElementBase.IsValueOverflowed"/>
		/// </remarks>
		public virtual void ShouldShowOverflowIndicator( object ownerContext, out bool showOverflowIndicator, out bool showToolTip, out Image indicatorImage )
		{
			// The out values are set first so they hold defaults when there is no default owner.
			// When a default owner exists, it overwrites all three.
			showOverflowIndicator = false;
			showToolTip = false;
			indicatorImage = null;

			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			if ( defaultOwner != null )
				defaultOwner.ShouldShowOverflowIndicator( ownerContext, out showOverflowIndicator, out showToolTip, out indicatorImage );
		}

		#endregion // ShouldShowOverflowIndicator

		#region GetConstraints
		/// <summary>
		/// Returns the value constraint used when validating a value entered into the associated editor's value.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>The constraint being used</returns>
		public virtual ValueConstraint GetConstraints( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			if ( defaultOwner != null )
				return defaultOwner.GetConstraints( ownerContext );

			return null;
		}
		#endregion // GetConstraints

		#region GetGlyphInfo
		/// <summary>
		/// Retrieves the glyph information for the associated element.
		/// </summary>
		/// <param name="glyphType">Indicates the type of glyph being drawn.</param>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <param name="glyphInfo">The glyph information used when drawing the associated element.</param>
		/// <returns>True if the glyph info was obtained from a run-time setting or to indicate that the information should not obtained from a style.</returns>
		public virtual bool GetGlyphInfo( GlyphType glyphType, object ownerContext, out GlyphInfoBase glyphInfo )
		{
            // Glyph resolution honours the role's resolution order. A style value may be used
            // before the control and owner settings, the control and owner settings may be
            // consulted, and a style value may be used after them. Each stage returns as soon as
            // it produces a glyph.
            var componentRole = this.GetComponentRole( ownerContext );
            var resolutionOrderInfo = ComponentRole.GetResolutionOrderInfo( componentRole );

            // The style-first stage only has role glyphs for check boxes and radio buttons. Any
            // other glyph type leaves nothing to return here, and resolution continues to the next
            // stage.
            if ( resolutionOrderInfo.UseStyleBefore )
            {
                switch ( glyphType )
                {
                    case GlyphType.CheckBox:
                        glyphInfo = componentRole.CheckBoxGlyphInfo;
                        break;

                    case GlyphType.RadioButton:
                        glyphInfo = componentRole.RadioButtonGlyphInfo;
                        break;

                    default:
                        glyphInfo = null;
                        break;
                }

                if ( glyphInfo != null )
                    return true;
            }

            // The control stage asks the default owner first. Only a true result from the default
            // owner is final; a false result falls through to the display-style glyphs below.
            if ( resolutionOrderInfo.UseControlInfo )
            {
    			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			    if ( defaultOwner != null )
			    {
                    bool result = defaultOwner.GetGlyphInfo( glyphType, ownerContext, out glyphInfo );
                    if ( result )
                        return result;
			    }

                // Office2007, ScenicRibbon, Office2010 and Office2013 each have their own check
                // box and radio button glyphs. Any other display style, or any other glyph type,
                // produces nothing here and falls through to the style-after stage.
                var displayStyle = this.GetDisplayStyle( ownerContext );

                if ( displayStyle == EmbeddableElementDisplayStyle.Office2007 )
                {
                    switch ( glyphType )
                    {
                        case GlyphType.CheckBox:
                            glyphInfo = UIElementDrawParams.Office2007CheckBoxGlyphInfo;
                            return true;

                        case GlyphType.RadioButton:
                            glyphInfo = UIElementDrawParams.Office2007RadioButtonGlyphInfo;
                            return true;
                    }
                }
                else if ( displayStyle == EmbeddableElementDisplayStyle.ScenicRibbon )
                {
                    switch ( glyphType )
                    {
                        case GlyphType.CheckBox:
                            glyphInfo = UIElementDrawParams.ScenicRibbonCheckBoxGlyphInfo;
                            return true;

                        case GlyphType.RadioButton:
                            glyphInfo = UIElementDrawParams.ScenicRibbonRadioButtonGlyphInfo;
                            return true;
                    }
                }
                else if ( displayStyle == EmbeddableElementDisplayStyle.Office2010 )
                {
                    switch ( glyphType )
                    {
                        case GlyphType.CheckBox:
                            glyphInfo = UIElementDrawParams.Office2010CheckBoxGlyphInfo;
                            return true;

                        case GlyphType.RadioButton:
                            glyphInfo = UIElementDrawParams.Office2010RadioButtonGlyphInfo;
                            return true;
                    }
                }
                else if ( displayStyle == EmbeddableElementDisplayStyle.Office2013 )
                {
                    switch ( glyphType )
                    {
                        case GlyphType.CheckBox:
                            glyphInfo = UIElementDrawParams.Office2013CheckBoxGlyphInfo;
                            return true;

                        case GlyphType.RadioButton:
                            glyphInfo = UIElementDrawParams.Office2013RadioButtonGlyphInfo;
                            return true;
                    }
                }
            }

            // The style-after stage mirrors the style-first stage. It lets role glyphs act as a
            // fallback when neither the control nor the display style supplied one.
            if ( resolutionOrderInfo.UseStyleAfter )
            {
                switch ( glyphType )
                {
                    case GlyphType.CheckBox:
                        glyphInfo = componentRole.CheckBoxGlyphInfo;
                        break;

                    case GlyphType.RadioButton:
                        glyphInfo = componentRole.RadioButtonGlyphInfo;
                        break;

                    default:
                        glyphInfo = null;
                        break;
                }

                if ( glyphInfo != null )
                    return true;
            }

            // Reaching this point means no stage produced a glyph. The out value is reset to null
            // and false is returned, so callers use their own drawing.
            glyphInfo = null;
            return false;
		}
		#endregion //GetGlyphInfo

		#region AreTouchMetricsEnabled

		/// <summary>
		/// Returns a value indicating whether touch metrics are enabled for the control hosting the editor.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>True if touch metrics are enabled; otherwise false.</returns>
		public virtual bool AreTouchMetricsEnabled( object ownerContext )
		{
			// Touch metrics need a host control. Without one, the answer is false.
			Control control = this.GetControl( ownerContext );

			if ( control == null )
				return false;

			// Controls exposing a main UI element report their own touch setting. Other controls
			// are checked through TouchProviderManager.
			IUltraControlElement controlElement = control as IUltraControlElement;

			if ( controlElement != null )
				return controlElement.MainUIElement.AreTouchMetricsEnabled;

			return TouchProviderManager.AreTouchMetricsEnabled( control );
		}

		#endregion // AreTouchMetricsEnabled

		#region GetComponentRole

		/// <summary>
		/// Returns the Control Role attached to the explicit owner, if any.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>The associated ComponentRole, if any.</returns>
		/// <remarks>
		/// <seealso cref="GetDisplayStyle"/>
		/// </remarks>
		public virtual ComponentRole GetComponentRole( object ownerContext )
		{
			// Only UltraControlBase hosts carry a component role. Any other control, or no control
			// at all, yields null, which makes GetDisplayStyle return Standard.
			var control = this.GetControl( ownerContext );
			if ( control is UltraControlBase )
				return ( ( UltraControlBase )control ).ComponentRole;

			return null;
		}
		#endregion // GetComponentRole

		#region KeyDown
		/// <summary>
		/// Raises the <see cref="KeyDown"/> event.
		/// </summary>
		/// <param name="e">A <see cref="System.Windows.Forms.KeyEventArgs"/> containing arguments for the event.</param>
		public void RaiseKeyDown( KeyEventArgs e )
		{
			// Raise the KeyDown event.
			if ( this.KeyDown != null )
				this.KeyDown( this, e );
		}
		#endregion KeyDown

		#region KeyPress
		/// <summary>
		/// Raises the <see cref="KeyPress"/> event.
		/// </summary>
		/// <param name="e">A <see cref="System.Windows.Forms.KeyPressEventArgs"/> containing arguments for the event.</param>
		public void RaiseKeyPress( KeyPressEventArgs e )
		{
			// Raise the KeyPress event.
			if ( this.KeyPress != null )
				this.KeyPress( this, e );
		}
		#endregion KeyPress

		#region KeyUp
		/// <summary>
		/// Raises the <see cref="KeyUp"/> event.
		/// </summary>
		/// <param name="e">A <see cref="System.Windows.Forms.KeyEventArgs"/> containing arguments for the event.</param>
		public void RaiseKeyUp( KeyEventArgs e )
		{
			// Raise the KeyUp event.
			if ( this.KeyUp != null )
				this.KeyUp( this, e );
		}
		#endregion KeyUp

		#region GetImageTransparentColor
		/// <summary>
		/// Returns the color to treat as transparent in the editor's images.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		public virtual Color GetImageTransparentColor( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			if ( null != defaultOwner )
				return defaultOwner.GetImageTransparentColor( ownerContext );

			// Transparent is the fallback transparent colour when no owner provides one.
			return Color.Transparent;
		}
		#endregion // GetImageTransparentColor

		#region ContextMenu

		/// <summary>
		/// Returns the context menu to display for embeddable element.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>The context menu to display or null if there is no context menu</returns>
		/// <seealso cref="ContextMenu"/>
		/// <seealso cref="EmbeddableElementContextMenu"/>
		public virtual ContextMenu GetContextMenu( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			if ( null != defaultOwner )
				return defaultOwner.GetContextMenu( ownerContext );

			return null;
		}
		#endregion // ContextMenu

		#region ContextMenuStrip

		/// <summary>
		/// Returns the context menu to display for embeddable element.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>The contextual menu to display or null if there is no context menu strip.</returns>
		/// <seealso cref="ContextMenuStrip"/>
		/// <seealso cref="EmbeddableElementContextMenu"/>
		public virtual ContextMenuStrip GetContextMenuStrip( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );
			if ( null != defaultOwner )
				return defaultOwner.GetContextMenuStrip( ownerContext );

			// Without a default owner, the host control's own ContextMenuStrip is used. The result
			// is null when there is no control.
			Control control = this.GetControl( ownerContext ); 

			if( null != control )
				return control.ContextMenuStrip;

			return null;
		}
		#endregion // ContextMenu

		#region AutoSizeEdit

		/// <summary>
		/// Optimization done for <see cref="System.Windows.Forms.Control.AutoSizeMode"/> to return
		/// whether <see cref="Infragistics.Win.EmbeddableTextBoxOptions.AutoSize"/> is switched on on the editor.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <param name="autoSizeEdit">Whether the edit area of the editor has autosize turned on.</param>
		/// <param name="startSize">The edit area size to startup and the minimum size that the edit area can autosize to.</param>
		/// <param name="maxSize">The maximum size that the edit area can be autosized to.</param>
		public virtual bool GetAutoSizeEditInfo( object ownerContext, out bool autoSizeEdit, out Size startSize, out Size maxSize )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );
			if ( null != defaultOwner )
				return defaultOwner.GetAutoSizeEditInfo( ownerContext, out autoSizeEdit, out startSize, out maxSize );

			// With no owner, both sizes are empty, auto-size is off, and false reports that no
			// information is supplied.
			startSize = maxSize = Size.Empty;
			autoSizeEdit = false;

			return false;
		}

		#endregion // AutoSizeEdit

		#region GetExtendedInfo
		/// <summary>
		/// Provides extended information for the owner context.
		/// </summary>
		public virtual bool GetExtendedInfo( object ownerContext, ref object info )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );
			if ( null != defaultOwner )
				return defaultOwner.GetExtendedInfo( ownerContext, ref info );

			// The ref value is cleared when no owner provides extended information, so callers do
			// not keep whatever they passed in.
			info = null;
			return false;
		}
		#endregion Base.GetExtendedInfo

		#region UseDefaultEditorCursor

		/// <summary>
		/// Returns a boolean value indicating whether or not the editor should display the default 
		/// cursor for editor related elements. Default implementation returns true.
		/// </summary>
		public virtual bool UseDefaultEditorCursor( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			// The default cursor is used unless a default owner says otherwise.
			return null == defaultOwner || defaultOwner.UseDefaultEditorCursor( ownerContext );
		}

		#endregion // UseDefaultEditorCursor

		#region GetTextboxScrollbars

		/// <summary>
		/// Returns <see cref="ScrollBars"/> for the editor's textbox.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns><see cref="ScrollBars"/> value.</returns>
		public virtual ScrollBars GetTextBoxScrollBars( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );
			if ( null != defaultOwner )
				return defaultOwner.GetTextBoxScrollBars( ownerContext );

			// No scroll bars unless a default owner asks for them.
			return ScrollBars.None;
		}

		#endregion // GetTextboxScrollbars

		#region GetEditorContext & SetEditorContext

		/// <summary>
		/// Returns the context object associated with the owner context.
		/// </summary>
		/// <param name="ownerContext">The owner context whose associated editor/element context object is needed (passed in to the embeddable editor's or element's methods).</param>
		/// <returns>The context for the editor/element.</returns>
		public virtual object GetEditorContext( object ownerContext )
		{
			// The base never stores an editor context. Owners that need one must override both
			// this method and SetEditorContext.
			return null;
		}

		/// <summary>
		/// Sets an object to use as the context for an editor/element during calculations.
		/// </summary>
		/// <param name="ownerContext">The context being used by the subsequent method calls.</param>
		/// <param name="editorContext">An object that is to be used as the context by the editor/element in their calculation methods.</param>
		public virtual void SetEditorContext( object ownerContext, object editorContext )
		{
			// The editor context is forwarded to the default owner when there is one. Otherwise it
			// is dropped, which fits GetEditorContext always returning null in this base.
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			if ( null != defaultOwner )
				defaultOwner.SetEditorContext( ownerContext, editorContext );
		}
		#endregion //GetEditorContext && SetEditorContext

		#region ShowHotkeyPrefix

		/// <summary>
		/// Returns whether to show hotkey prefix.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		public virtual bool ShowHotkeyPrefix( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			// The hotkey prefix is shown only when a default owner asks for it.
			return null != defaultOwner && defaultOwner.ShowHotkeyPrefix( ownerContext );
		}
		#endregion // ShowHotkeyPrefix

		#region GetShowInkButton

		/// <summary>
		/// Returns whether to Show the Ink Button
		/// </summary>
		/// <returns>Returns <see cref="Infragistics.Win.ShowInkButton.Default"/> if 
		/// not hosting Unified Controls</returns>
		public virtual ShowInkButton GetShowInkButton( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );
			if ( null != defaultOwner )
				return defaultOwner.GetShowInkButton( ownerContext );

			// Default is returned when no owner supplies a setting.
			return ShowInkButton.Default;
		}

		#endregion //GetShowInkButton	
    
		#region GetDefaultOwner

		/// <summary>
		/// Finds the editor's default owner, which every virtual setting below defers to before
		/// using its own built-in default. The owner is returned only when it is a different
		/// instance from this one. Otherwise an owner that is its own default would call itself
		/// until the stack overflowed. A null editor, or an editor without a default owner, yields
		/// null, and callers then fall back to their built-in value.
		/// </summary>
		private EmbeddableEditorOwnerBase GetDefaultOwner( object ownerContext )
		{
			EmbeddableEditorBase editor = this.GetEditor( ownerContext );

			// The `!= this` test is what stops the recursion described above. Removing it would
			// make every delegating member loop forever when the editor's DefaultOwner is this
			// instance.
			if ( null != editor &&
				 null != editor.DefaultOwner &&
				 editor.DefaultOwner != this )
				return editor.DefaultOwner;

			return null;
		}

		#endregion // GetDefaultOwner

		#region AccessibilityNotifyClients

		/// <summary>
		/// Notifies accessibility clients of events. 
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <param name="eventId">The event that occurred. This parameter can be one of the System.Windows.Forms.AccessibleEvents values.</param>
		public virtual void AccessibilityNotifyClients( object ownerContext, AccessibleEvents eventId )
		{
			// Accessibility notifications reach clients only through a default owner. Without one,
			// they are dropped.
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			if ( null != defaultOwner )
				defaultOwner.AccessibilityNotifyClients( ownerContext, eventId );
		}

		#endregion // AccessibilityNotifyClients

		#region GetCachedGraphics

		/// <summary>
		/// Returns a cached <see cref="System.Drawing.Graphics"/> that can be used to measure strings.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>The cached graphics that was provided.</returns>
		public virtual Graphics GetCachedGraphics( object ownerContext )
		{
			// The control may be null here. Whatever DrawUtility does with that decides the
			// graphics returned. Each result is meant to be handed back through
			// ReleaseCachedGraphics.
			Control control = this.GetControl( ownerContext );
			return DrawUtility.GetCachedGraphics( control );
        }
		#endregion // GetCachedGraphics

		#region ReleaseCachedGraphics

		/// <summary>
		/// Releases the cached <see cref="System.Drawing.Graphics"/> returned from <see cref="GetCachedGraphics"/>.
		/// </summary>
		/// <param name="g">The graphics object to be released.</param>
		public virtual void ReleaseCachedGraphics( Graphics g )
		{
			DrawUtility.ReleaseCachedGraphics( g );
		}
		#endregion // ReleaseCachedGraphics

		#region IsPrinting

		/// <summary>
		/// <p class="body">Returns whether the embeddable element is being printed.</p>
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		public virtual bool IsPrinting( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			// An element counts as printing only when a default owner reports it.
			return null != defaultOwner && defaultOwner.IsPrinting( ownerContext );
		}
		#endregion //IsPrinting
    
		#region GetTextRenderingMode

		/// <summary>
		/// Returns the mode used to render embeddable text.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <returns>The text rendering mode</returns>
		/// <seealso cref="UltraControlBase.TextRenderingMode"/>
		public virtual TextRenderingMode GetTextRenderingMode( object ownerContext )
		{
			// The host control's own text rendering setting wins over the default owner's, but
			// only when the control sets something other than Default.
			var control = this.GetControl( ownerContext ) as UltraControlBase;

			if ( control != null )
			{
				var controlMode = control.TextRenderingMode;

				// only return a setting if the control sets one, otherwise allow the
				// owner to determine the mode
				if ( controlMode != TextRenderingMode.Default )
					return controlMode;
			}

			// The default owner is consulted only when the control is not an UltraControlBase, or
			// when its mode is Default.
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			if ( defaultOwner != null )
				return defaultOwner.GetTextRenderingMode( ownerContext );

			return TextRenderingMode.Default;
		}
		#endregion //GetTextRenderingMode

		#region DesignMode

		/// <summary>
		/// Returns a boolean indicating wether we are in design mode
		/// </summary>
		public abstract bool DesignMode { get; }

		#endregion //DesignMode

		#region IsActionableAreaSupported
		/// <summary>
		/// Determines whether the specified area of the editor is activatable.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <param name="area">Indicates the area being checked</param>
		/// <returns>True if the area is actionable</returns>
		public virtual bool IsActionableAreaSupported( object ownerContext, ActionableArea area )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			// Every actionable area is supported unless a default owner says otherwise.
			return null == defaultOwner || defaultOwner.IsActionableAreaSupported( ownerContext, area ); 
		}

		/// <summary>
		/// Identifies which Actionable area of the editor should be processed.
		/// </summary>
		public enum ActionableArea
		{
			/// <summary>
			/// The link area.
			/// </summary>
			Link,
		}
		#endregion //IsActionableAreaSupported

		#region GetScrollBarLook
		/// <summary>
		/// Returns the scroll bar look to use for the editor's scroll bars.
		/// </summary>
		public virtual ScrollBarLook GetScrollBarLook( object ownerContext )
		{
			// The base supplies no scroll bar look. Null leaves the look to the scroll bar's own
			// defaults.
			return null;
		}
		#endregion //GetScrollBarLook

		#region AlwaysRaiseEditorButtonEvents

		/// <summary>
		/// Returns a flag indicating whether Editor Button clicks should be forwarded to the application even if none change is made as a consequence of the click.
		/// </summary>
		/// <returns>True if button clicks should be raised to the application regardless (the button click won't cause any change to the underlying data); otherwise False</returns>
		public virtual bool AlwaysRaiseEditorButtonEvents( object ownerContext )
		{
			return false;
		}
		#endregion //AlwaysRaiseEditorButtonEvents

		#region GetScrollBarViewStyle
		/// <summary>
		/// Returns the view style to use for the editor's scroll bars.
		/// </summary>
		public virtual ScrollBarViewStyle GetScrollBarViewStyle( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			if ( null != defaultOwner )
				return defaultOwner.GetScrollBarViewStyle( ownerContext );

			// Each themed display style maps to its matching scroll bar view style. In high
			// contrast mode, all of them drop back to Standard. Any unlisted style also gives
			// Standard.
			EmbeddableElementDisplayStyle style = GetDisplayStyle( ownerContext );

			ScrollBarViewStyle sbvs; 

			switch ( style )
			{
				case EmbeddableElementDisplayStyle.Office2007:
					if ( Utilities.IsHighContrast )
						sbvs = ScrollBarViewStyle.Standard;
					else
						sbvs = ScrollBarViewStyle.Outlook2007;					
					break;
				case EmbeddableElementDisplayStyle.WindowsVista:
					if ( Utilities.IsHighContrast )
						sbvs = ScrollBarViewStyle.Standard;
					else
						sbvs = ScrollBarViewStyle.WindowsVista;					
					break;
				case EmbeddableElementDisplayStyle.ScenicRibbon:
					if ( Utilities.IsHighContrast )
						sbvs = ScrollBarViewStyle.Standard;
					else
						sbvs = ScrollBarViewStyle.ScenicRibbon;					
					break;
                case EmbeddableElementDisplayStyle.Office2010:
                    if ( Utilities.IsHighContrast )
                        sbvs = ScrollBarViewStyle.Standard;
                    else
                        sbvs = ScrollBarViewStyle.Office2010;
                    break;
                case EmbeddableElementDisplayStyle.Office2013:
                    if ( Utilities.IsHighContrast )
                        sbvs = ScrollBarViewStyle.Standard;
                    else
                        sbvs = ScrollBarViewStyle.Office2013;
                    break;
				default:
                    sbvs = ScrollBarViewStyle.Standard;
					break;
			}

            return sbvs;
		}
		#endregion //GetScrollBarViewStyle

		#region SuppressEnterLeaveInvalidation
		/// <summary>
		/// Returns whether invalidation on mouse enter and leave should be suppressed.
		/// </summary>
		public virtual bool SuppressEnterLeaveInvalidation( object ownerContext )
		{
			return false;
		}
		#endregion //SuppressEnterLeaveInvalidation

		#region ShowKeyboardCues
		/// <summary>
		/// Returns whether keyboard cues (such as underlines under accelerator characters) are to be shown
		/// for the associated embeddable editor/element.
		/// </summary>
		/// <returns>A boolean indicating whether keyboard cues are to be shown.</returns>
		public virtual bool ShowKeyboardCues( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner( ownerContext );

			// Keyboard cues are shown unless a default owner says otherwise.
			return null == defaultOwner || defaultOwner.ShowKeyboardCues( ownerContext ); 
		}
		#endregion //ShowKeyboardCues

		#region GetTypeConverter
		/// <summary>
		/// Returns the type converter used by the embeddable editor to support property stream serialization of its value, e.g., to the designer.
		/// </summary>
		/// <param name="ownerContext">Optional parameter that provides a relevant owner-defined context.</param>
		/// <param name="ignoreTypeConverters">out parameter, Externally resolved property supersedes property defined by owner/proxy</param>
		public virtual TypeConverter GetTypeConverter( object ownerContext, out bool ignoreTypeConverters  )
		{
			// Assigned up front because the out parameter must be set on every path, including the
			// one returning null.
			ignoreTypeConverters = false;
	
			// The converter follows the resolved data type, which is string when no default owner
			// supplies one. The null check covers overrides that return no type.
			Type dataType = this.GetDataType( ownerContext );

			if ( null != dataType )
				return TypeDescriptor.GetConverter( dataType );

			return null;
		}
		#endregion //GetTypeConverter

		#region GetImeMode

		/// <summary>
		/// Returns the <see cref="ImeMode"/> used by the <see cref="EditorWithText"/> that the element represents.
		/// </summary>
		public virtual ImeMode GetImeMode( object ownerContext )
		{
			EmbeddableEditorOwnerBase defaultOwner = this.GetDefaultOwner(ownerContext);

			if (null != defaultOwner)
				return defaultOwner.GetImeMode(ownerContext);

			// Inherit takes the IME mode from the host when no owner supplies one.
			return ImeMode.Inherit;
		}

		#endregion GetImeMode
	}
}
