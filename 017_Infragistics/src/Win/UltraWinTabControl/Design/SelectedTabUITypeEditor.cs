#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using Infragistics.Shared;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Runtime.CompilerServices;


#endregion Using directives

namespace Infragistics.Win.UltraWinTabControl.Design
{
    /// <summary>
    /// Provides a custom UITypeEditor that allows the user to select from a ListBox that will be displayed in a drop down.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SelectedTabUITypeEditor : UITypeEditor
    {
        #region Private Variables

        /// <summary>
        /// These fields carry state from EditValue to OnListClick, so one editor instance serves
        /// one open drop-down at a time.
        /// </summary>
        private System.Windows.Forms.Design.IWindowsFormsEditorService edSvc;
        private Infragistics.Win.UltraWinTabControl.UltraTabControlBase tabControl;
        private System.ComponentModel.ITypeDescriptorContext context;
        #endregion
        #region Methods

        /// <summary>
        /// Overridden method which displays the drop-down list.
        /// </summary>
        /// <param name="context">A ITypeDescriptorContext that provides contextual information on the object being edited.</param>
        /// <param name="provider">A IServiceProvider that can be used to query the host environment to access services and obtain the UITypeEditor that was invoked.</param>
        /// <param name="value">The current value of the object being edited.</param>
        /// <returns>The new value of the object.</returns>
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value) 
        {
            // The incoming value is always returned unchanged. The chosen tab is written inside
            // OnListClick, not through the return value.
            if ( context != null && context.Instance != null && provider != null )
            {
                this.edSvc = (System.Windows.Forms.Design.IWindowsFormsEditorService)provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
                
                if ( this.edSvc != null )
                {
                    this.context = context;
                    this.tabControl = context.Instance as Infragistics.Win.UltraWinTabControl.UltraTabControlBase;
                    if(tabControl == null)
                    {
                        return value;
                    }
                    DropDownListBox lb = this.CreateListBox();
                    // This blocks until CloseDropDown is called, so the list can be disposed right
                    // after it returns.
                    this.edSvc.DropDownControl( lb );
                    lb.Dispose();
                    
                }
            }

            return value;
        }


        /// <summary>
        /// Overridden method which determines the edit-style based on the context.
        /// </summary>
        /// <param name="context">A ITypeDescriptorContext that provides contextual information on the object being edited.</param>
        /// <returns>The UITypeEditorEditStyle, that DropDown in this case.</returns>
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context) 
        {
            // Drop-down editing is offered only for a tab control that is not bound. Any other
            // context gets the base style.
            if ( (null != context) &&
                  context.Instance is UltraTabControlBase )
            {
                UltraTabControlBase tabControl = context.Instance as UltraTabControlBase;
                if ( !tabControl.IsBound )
                    return UITypeEditorEditStyle.DropDown;
            }

            return base.GetEditStyle(context);
        }
		
        private DropDownListBox CreateListBox() 
        {
            DropDownListBox lb = null;
            
            UltraTab [] tempTabs = new UltraTab [ this.tabControl.Tabs.Count ];
            this.tabControl.Tabs.CopyTo( tempTabs, 0 );
                        
            // The current property value, used to preselect that tab in the list.
            UltraTab activeTab = this.context.PropertyDescriptor.GetValue( this.tabControl ) as UltraTab;                        
            lb = new DropDownListBox( tempTabs, activeTab, false );

            lb.Click += new System.EventHandler(this.OnListClick);
            return lb;
        }

        private void OnListClick(object sender, System.EventArgs e) 
        {
            DropDownListBox lb = sender as DropDownListBox;
            
            if ( lb != null && lb.SelectedItem != null && this.tabControl != null )
            {
                // SelectedTab is assigned through the control's own property. Any other property
                // is set through its descriptor.
                if ( (null != context) &&
                      context.Instance is UltraTabControlBase &&
                      context.PropertyDescriptor.Name == "SelectedTab" )
                    this.tabControl.SelectedTab = lb.SelectedItem as UltraTab;                    
                else
                    this.context.PropertyDescriptor.SetValue( this.tabControl, lb.SelectedItem );
            }
            // The drop-down closes whether or not an item was picked.
            if ( this.edSvc != null )
                this.edSvc.CloseDropDown();
        }
        #endregion
    }
}
