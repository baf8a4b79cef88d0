#region Using directives

using System;
using System.ComponentModel;

using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Design;
using System.Drawing.Design;


#endregion // Using directives

namespace Infragistics.Win.Peek
{
    /// <summary>
    /// A strongly typed collection of <see cref="PeekCaptionEditorButton"/> instances with support for notifications.
    /// Inherits from EditorButtonsCollection.
    /// </summary>
    /// <seealso cref="PeekCaptionEditorButton"/>
    [Editor("Infragistics.Win.Peek.PeekCaptionButtonsCollectionEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
    public class PeekCaptionButtonsCollection : UltraWinEditors.EditorButtonsCollection
    {  
        #region HasVisibleButtons
        /// <summary>
        /// Returns whether any button's visible property is set to true.
        /// </summary>
        internal bool HasVisibleButtons()
        {
            bool rv = false;

            // An empty collection returns false without enumerating.
            if (this.Count > 0)
            {
                // The loop stops at the first visible button, so the result is true if at least
                // one button is visible.
                foreach (UltraWinEditors.EditorButtonBase ebb in this.List)
                {
                    if (ebb.Visible)
                    {
                        rv = true;
                        break;
                    }
                }
            }

            return rv;
        }
        #endregion //HasVisibleButtons

        #region OnItemRemoving

        /// <summary>
        /// Called when the <see cref="PeekCaptionEditorButton" /> is being removed;
        /// raises the ItemRemoving event for the PeekCaptionEditorButtonsCollection.
        /// Calls PeekCaptionEditor.EditorButtonRemoved on the button's editor if it is a PeekCaptionEditor.
        /// </summary>
        /// <param name="e">EditorButtonEventArgs</param>
        protected override void OnItemRemoving(Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
        {
            // Call base class method first - the base class fires the ItemRemoving event
            base.OnItemRemoving(e);

            // Buttons owned by any other kind of editor are removed without notifying an editor.
            PeekControl.PeekCaptionEditor peekCaptionEditor = e.Button.Editor as PeekControl.PeekCaptionEditor;
            if (peekCaptionEditor != null)
                peekCaptionEditor.EditorButtonRemoved(e.Button);
        }
        #endregion //OnItemRemoving

        #region OnDispose
        /// <summary>
        /// Called when the collection is being disposed.
        /// </summary>
        protected override void OnDispose()
        {
            // We need to call EditorButtonRemoved so that the owner gets a chance to release listeners it added.
            // Since our OnItemRemoving relies on access to the EditorButton instance to do its work, we can not
            // call it with a null argument so we will do the work here instead.
            //
            foreach (UltraWinEditors.EditorButtonBase b in this.List)
            {
                // Every button still in the list is reported, because disposal does not pass
                // through OnItemRemoving for each one.
                PeekControl.PeekCaptionEditor peekCaptionEditor = b.Editor as PeekControl.PeekCaptionEditor;

                if (peekCaptionEditor != null)
                    peekCaptionEditor.EditorButtonRemoved(b);
            }

            // The base runs last so the list is still filled while the loop notifies the editors.
            base.OnDispose();
        }
        #endregion //OnDispose

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public PeekCaptionButtonsCollection()
        {
        }
        #endregion //Constructor
    }
}
