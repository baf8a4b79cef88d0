#region Using directives
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;


#endregion

namespace Infragistics.Win
{
    /// <summary>
    /// A static class that manages the relationship between <see cref="System.Windows.Forms.Control">Controls</see> and their assigned validators.
    /// </summary>
    public static class ValidatorManager
    {
        #region Private/Internal Members

        /// <summary>
        /// Starts at 1 and rises by one on every real add or remove, so comparing a saved value
        /// tells whether the registry changed.
        /// </summary>
        private static int validatorListVersion = 1;

        private static Dictionary<Control, IUltraValidator> validatorList = null;
        
        #endregion Private/Internal Members	

        #region Public methods

        /// <summary>
        /// Returns a version number that refreshes every time a new validator is registered or unregistered.
        /// </summary>
        public static int ValidatorListVersion
        {
            get { return validatorListVersion; }
        }

        private static Dictionary<Control, IUltraValidator> ValidatorList
        {
            get
            {
                // The dictionary is created lazily; the null check sits outside the lock, so two
                // threads arriving together could each create a dictionary.
                if (validatorList == null)
                {
                    lock (typeof(ValidatorManager))
                    {
                        validatorList = new Dictionary<Control, IUltraValidator>(5);
                    }
                }
                return validatorList;
            }
        }

        /// <summary>
        /// Returns a <see cref="IUltraValidator"/> that is associated with the supplied control, or a null reference if no validator is assigned or the control is null.
        /// </summary>
        /// <param name="control">The control that may have an IUltraValidator assigned</param>
        /// <returns>A <see cref="IUltraValidator"/> associated with the control or a null reference.</returns>
        public static IUltraValidator GetValidator(Control control)
        {
            // The null check comes first because Dictionary throws on a null key.
            if (control != null && ValidatorList.ContainsKey(control))
                return ValidatorList[control];
            else
                return null;
        }

        internal static IUltraValidator GetValidator(EmbeddableUIElementBase embeddableElement)
        {
            if (embeddableElement == null)
                return null;

            // The editor's default owner takes precedence over the element's own owner when
            // looking up the control.
            EmbeddableEditorOwnerBase owner = null;
            EmbeddableEditorBase editor = embeddableElement.Editor;
            if (editor != null)
                owner = editor.DefaultOwner;
            if (owner == null)
                owner = embeddableElement.Owner;

            Control control = owner != null
                            ? owner.GetControl(embeddableElement.OwnerContext)
                            : null;
            if (control != null)
                return ValidatorManager.GetValidator(control);

            return null;
        } 

        /// <summary>
        /// Registers an <see cref="Infragistics.Win.IUltraValidator"/> with the control that it was passed with.
        /// </summary>
        /// <param name="validator">The <see cref="Infragistics.Win.IUltraValidator"/> that is being registered.</param>
        /// <param name="control">The <see cref="System.Windows.Forms.Control"/> with which the validator is to be associated.  One control can only have one validator, a control can only have one. In cases where you try to register a validator for an already registered control the second call to the method will overwrite the first.  
        /// In those cases where there is already an IUltraValidator assigned to the passed in control the existing IUltraValidator will be replaced with the new validator.</param> 
        /// <returns>False if the registration for an IUltraValidator failed.</returns>
        public static bool RegisterValidator(IUltraValidator validator, Control control)
        {
            // A null control makes ContainsKey throw here, outside the try block, so the caller
            // gets the exception instead of a false return.
            if (ValidatorList.ContainsKey(control))
            {
                // Registering the same validator again for the same control returns true without
                // bumping the version, so callers caching on the version see no change.
                if (ValidatorList[control] == validator)
                    return true;
                else
                    UnRegisterValidator(control);
            }
            try
            {
                lock (typeof(ValidatorManager))
                {
                    ValidatorList.Add(control, validator);
                }

                BumpValidatorListVersionNumber();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Removes the association between the control and the <see cref="Infragistics.Win.IUltraValidator"/> that was registered for it.
        /// </summary> 
        /// <param name="control">The <see cref="System.Windows.Forms.Control"/> with which the validator is associated.  One control can only have a single validator, which is obtained wit the <see cref="Infragistics.Win.ValidatorManager.GetValidator(System.Windows.Forms.Control)"/> method</param>
        /// <returns>False if the removal of the association with the IUltraValidator failed.</returns>
        public static bool UnRegisterValidator(Control control)
        {
            // Removing a control that has no validator counts as success and leaves the version
            // unchanged.
            if (!ValidatorList.ContainsKey(control))
                return true;

            try
            {
                lock (typeof(ValidatorManager))
                {
                    ValidatorList.Remove(control);
                }

                BumpValidatorListVersionNumber();
                return true;
            } 
            catch 
            { 
                return false; 
            }
        }

        private static void BumpValidatorListVersionNumber()
        {
            lock (typeof(ValidatorManager))
            {
                // Incremented under the same lock as the dictionary changes, so the count matches
                // the number of real changes.
                validatorListVersion++;
            }
        }

        #endregion Public methods

        /// <summary>
        /// DO NOT USE METHOD
        /// </summary>
        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)
        ]
        public static void MergeErrorAppearance(EmbeddableUIElementBase embeddableElement, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            EmbeddableEditorBase editor = embeddableElement != null
                                        ? embeddableElement.Editor
                                        : null;
            // The editor is checked before the lookup because it is used later to read the in-edit
            // value.
            IUltraValidator validator = editor != null
                                        ? ValidatorManager.GetValidator(embeddableElement)
                                        : null;

            if (validator != null)
            {
                Control eventControl = null;
                bool isXmlValidation = false;

                // The validator decides whether this element is validated at all and supplies the
                // control and XML flag used for the check and the appearance.
                bool validate = validator.ShouldValidate(embeddableElement, out eventControl, out isXmlValidation);
                if (validate)
                {
                    // Use the element's owner and context to access the value
                    // since it may be a cell from one band being used in another
                    // band via the CellClickAction operation.
                    //
                    EmbeddableEditorOwnerBase elementOwner = embeddableElement.Owner;
                    object elementContext = embeddableElement.OwnerContext;

                    if (elementOwner != null)
                    {
                        object currentValue = null;
                        bool isCurrentValueValid = true;

                        if (embeddableElement.IsInEditMode)
                        {
                            // In edit mode the value comes from the editor, so the look reflects
                            // what is being typed rather than the owner's committed value.
                            isCurrentValueValid = editor.IsValid;
                            currentValue = isCurrentValueValid ? editor.Value : null;
                        }
                        else
                            currentValue = elementOwner.GetValue(elementContext);

                        // When the editor's text can't be converted to a value, the validator is
                        // never consulted and the element counts as valid, so no error appearance
                        // is drawn for unparseable text.
                        bool isValid = !isCurrentValueValid || validator.IsValueValid(eventControl, currentValue, isXmlValidation);
                        if (!isValid)
                        {
                            // Only invalid values change the appearance; a valid value leaves the
                            // passed appearance and flags unchanged.
                            validator.ResolveErrorAppearance(eventControl, isXmlValidation, embeddableElement, ref appearance, ref requestedProps);
                        }
                    }
                }
            }
        }
    }
}
