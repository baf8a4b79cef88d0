using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Infragistics.Win.UIAutomation;
using Infragistics.Win.Layout;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// Shared Tab utilities
	/// </summary>
    
	internal class TabUtilities
	{
		/// <summary>
		/// Explicility calls the Focus method. If the security demand fails calls focus API and returns whether the control got focue or not.
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		internal static bool FocusControl( Control control )
		{
			try
			{
				// There are no checks for whether the control can focus or is already
				// focused, since the control might be parent to a control that is focusable.
				//
				// If the tab control here has the focus and the focus is then set to the
				// dummy text box edit element, the FocusManager.CurrentActiveTool property
				// would not be updated and will still be the tab tool.
				//
				return control.Focus( );
			}
			catch ( System.Security.SecurityException )
			{
				try
				{
					// Fallback when Focus is refused by a security demand: the native API is
					// called directly, and any second failure is ignored.
					if ( control.CanFocus )
						NativeWindowMethods.SetFocusApi( control.Handle );
				}
				catch ( System.Security.SecurityException )
				{
				}
			}

			// check to actually see if the control got the focus
			return control.Focused;
		}
	} // end of class 'TabUtilities'
}
