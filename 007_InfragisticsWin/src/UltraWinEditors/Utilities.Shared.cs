/*
 * Forwards each of these static helpers to the member of the same name in
 * Infragistics.Win.Utilities, passing every argument on unchanged and returning the shared result
 * as it is. The class keeps no state and adds no checks of its own, so null, empty or out-of-range
 * input behaves exactly as the shared helper makes it behave, and the members can be called in any
 * order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinEditors
{
	// The editors call these helpers of Infragistics.Win.Utilities by the short name, which in
	// this namespace binds to this class; they hand on to the shared helpers.
	internal partial class Utilities
	{
		/// <summary>
		/// A property rather than a stored value, so every read asks the shared helper again.
		/// </summary>
		internal static bool CanAssert
		{
			get { return Infragistics.Win.Utilities.CanAssert; }
		}

		/// <summary>
		/// The brush comes from the shared helper; this wrapper neither keeps nor disposes it, so
		/// the caller owns it.
		/// </summary>
		internal static SolidBrush CreateSolidBrush( Color color )
		{
			return Infragistics.Win.Utilities.CreateSolidBrush( color );
		}

		/// <summary>
		/// The timer comes from the shared helper; this wrapper neither keeps nor disposes it.
		/// </summary>
		internal static System.Windows.Forms.Timer CreateTimer()
		{
			return Infragistics.Win.Utilities.CreateTimer();
		}

		internal static bool FocusControl( Control control )
		{
			return Infragistics.Win.Utilities.FocusControl( control );
		}

		internal static Control GetParent( Control control )
		{
			return Infragistics.Win.Utilities.GetParent( control );
		}

		internal static Rectangle GetRectangleForZoomFactor( Rectangle rect, float zoomFactor, bool scaleDown )
		{
			return Infragistics.Win.Utilities.GetRectangleForZoomFactor( rect, zoomFactor, scaleDown );
		}

		internal static object GetWeakReferenceTarget( WeakReference weakRef )
		{
			return Infragistics.Win.Utilities.GetWeakReferenceTarget( weakRef );
		}

		internal static int GetZoomedValue( int value, float zoomFactor, bool scaleDown )
		{
			return Infragistics.Win.Utilities.GetZoomedValue( value, zoomFactor, scaleDown );
		}

		internal static bool IsActiveControl( Control control )
		{
			return Infragistics.Win.Utilities.IsActiveControl( control );
		}

		internal static bool IsControlOnActiveForm( Control control )
		{
			return Infragistics.Win.Utilities.IsControlOnActiveForm( control );
		}

		internal static bool IsNumericType( Type type )
		{
			return Infragistics.Win.Utilities.IsNumericType( type );
		}

		internal static Color ResolveControlBackColor( UIRole role, ResolutionOrderInfo order, AppearanceBase appearance, Color backColorInternal )
		{
			return Infragistics.Win.Utilities.ResolveControlBackColor( role, order, appearance, backColorInternal );
		}
	}
}
