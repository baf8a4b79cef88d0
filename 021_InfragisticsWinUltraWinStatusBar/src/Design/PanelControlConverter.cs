using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel;
using Infragistics.Win.UltraWinStatusBar;

namespace Infragistics.Win.UltraWinStatusBar.Design
{
    /// <summary>
    /// Converter for the <see cref="Infragistics.Win.UltraWinStatusBar.UltraStatusPanel.Control"/> property.
    /// </summary>
    public class PanelControlConverter : ReferenceConverter
    {
		/// <summary>
		/// Initializes a new <see cref="PanelControlConverter"/> instance.
		/// </summary>
		/// <param name="type">The <see cref="Type"/> of object that the editor will use</param>
		public PanelControlConverter(Type type) : base(type)
		{
		}
		
        /// <summary>
        /// Called to determine whether a value is valid for the property
        /// </summary>
        /// <param name="context">describes the context and provides methods for the property</param>
        /// <param name="value">The value to test.</param>
        /// <returns>A boolean indicating whether the value is valid.</returns>
        protected override bool IsValueAllowed(ITypeDescriptorContext context, object value)
        {
            // Null clears the panel's control and is always allowed. Anything that is not a
            // Control is rejected, as is any value when there is no context or no owning status
            // bar.
            if (value == null)
                return true;

            Control control = value as Control;
            if (control == null)
                return false;

            if ( context == null)
                return false;

            UltraStatusPanel panel = context.Instance as UltraStatusPanel;

            if ( panel == null || panel.UltraStatusBar == null)
                return false;

            switch ( panel.Style )
            {
                // A CharacterPosition panel accepts only a RichTextBox.
                case PanelStyle.CharacterPosition:
                    // Only allow RichTextBoxes for Character Positions
                    return control is RichTextBox;
                // A ControlContainer panel rejects forms, the status bar itself and any of the
                // status bar's ancestors, since hosting one of those would nest a control inside
                // its own descendant.
                case PanelStyle.ControlContainer:
                {
                    // don't allow forms
                    if ( control is Form )
                        return false;

                    // don't allow the status bar to be the control
                    if ( control == panel.UltraStatusBar )
                        return false;

                    // don't allow any parents
                    for( Control parent = panel.UltraStatusBar.Parent;					
						parent != null; 
						parent = parent.Parent )
                    {
                        if ( control == parent )
                            return false;                        
                    }

                    break;
                }
            }

            // All other panel styles accept any control.
            return true;
        }
    }
}
