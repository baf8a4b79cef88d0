using System;
using Infragistics.Shared;
using System.Collections.Generic;
using System.Text;

using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace Infragistics.Win.Design
{
    /// <summary>
    /// A design-time UITypeEditor for Appearance objects.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class AppearanceUITypeEditor : System.Drawing.Design.UITypeEditor
    {
        /// <summary>
        /// Set on each EditValue call and read by the click handler, so one editor instance serves
        /// one open drop-down at a time.
        /// </summary>
        private IWindowsFormsEditorService edSvc;

        /// <summary>
        /// Gets the style of the editor used by EditValue.
        /// </summary>
        /// <param name="context">Describes the context of a control.</param>
        /// <returns>style of the current property editor.</returns>
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Shows a drop-down list of the appearances in the collection and returns the one that was clicked.
        /// </summary>
        /// <param name="context">
        ///  An ITypeDescriptorContext that can be used to gain additional context information.
        /// </param>
        /// <param name="provider">A valid IServiceProvider this editor can use to get services.</param>
        /// <param name="value">The current value of the property.</param>
        /// <returns>The new value of the object/property.</returns>
        public override object EditValue(
                            System.ComponentModel.ITypeDescriptorContext context,
                            System.IServiceProvider provider, object value)
        {
            // Any missing context, instance or provider leaves the value unchanged rather than
            // failing.
            if (context != null && context.Instance != null && provider != null)
            {
                this.edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (this.edSvc != null && value != null && value is AppearanceBase)
                {
                    // Retrieve the Appearance objects from the appearances collection
                    // and show them in a list box to be displayed.
                    //
                    AppearanceBase appearance = (AppearanceBase)value;

					// Without appearances in a collection there is nothing to choose from.
					// 
					if ( null == appearance.Holder || null == appearance.Holder.Collection 
						|| appearance.Holder.Collection.Count <= 0 )
						return value;

                    // Only reached when the holder's collection has at least one appearance, so
                    // the list is never empty here.
                    DropDownListBox listBox = CreateListBox( appearance );
                    
                    // Blocks until the drop-down closes, either from a list click or from the user
                    // dismissing it.
                    this.edSvc.DropDownControl( listBox );
                    // A selection alone is not enough; only an actual click commits it, so closing
                    // the drop-down after keyboard movement keeps the old value.
                    if ( null != listBox.SelectedItem && listBox.WasItemClicked )
                        value = listBox.SelectedItem;
                }
            }
            return value;
        }

        private DropDownListBox CreateListBox(AppearanceBase appearance)
        {
            DropDownListBox listBox = null;

            Appearance[] appearanceItems = GetAppearanceItems(appearance);

            listBox = new DropDownListBox((System.Object[])appearanceItems, appearance);

            // Closing the drop-down on click is what ends the blocking DropDownControl call with
            // the clicked item selected.
            listBox.Click += new EventHandler(this.OnListClick);

            return listBox;
        }

        private static Appearance[] GetAppearanceItems(AppearanceBase appearance)
        {
            // The caller has already checked Holder, so this throw only guards other callers.
            if (appearance == null || appearance.Holder == null)
            {
                throw new ArgumentNullException(
                    Infragistics.Shared.SR.GetString("LE_ArgumentNullException_4"));
            }

            AppearancesCollection appearanceCollection = appearance.Holder.Collection;
            // An empty array keeps the list box constructor working when there is no collection.
            if (appearanceCollection == null)
                return new Appearance[0] { };

            List<Appearance> appearances = new List<Appearance>(appearanceCollection.Count);
            foreach (Appearance item in appearanceCollection)
                appearances.Add(item);

            return appearances.ToArray();
        }
                
        private void OnListClick( object sender, EventArgs e )
        {
            if (this.edSvc != null)
                this.edSvc.CloseDropDown();
        }
    }
}
