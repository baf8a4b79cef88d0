using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Security.Permissions;
using System.ComponentModel;
using System.Threading;

#pragma warning disable 1570,1591



namespace Infragistics.Win.Misc
{
    /// <summary>
    /// A static helper class; the private constructor stops instances from being created.
    /// </summary>
    internal class Utilities
    {
		// Set once setting the cursor position failed with a security exception so
		// further attempts are skipped.
		// 
		private static bool failedToSetCursorPosition = false;

        // Private constructor since all members are static
        private Utilities()
        {
        }

        internal static Infragistics.Shared.UltraLicense ValidateLicense(Type type, object instance)
        {
            try
            {
                // A missing licensing assembly gives a null license instead of an exception; other
                // exceptions are passed on.
                return System.ComponentModel.LicenseManager.Validate(type, instance) as Infragistics.Shared.UltraLicense;
            }
            catch (System.IO.FileNotFoundException)
            {
                return null;
            }
        }      

		/// <summary>
		/// Validates 'value' by calling Enum.IsDefined on it.
		/// </summary>
		/// <param name="enumType">Enum type</param>
		/// <param name="value">Value to validate</param>
		public static void VerifyIsValidEnum( System.Type enumType, int value )
		{
			if ( ! Enum.IsDefined( enumType, value ) )
				throw new System.ComponentModel.InvalidEnumArgumentException( "value", value, enumType );
		}

		/// <summary>
		/// Determines if the propChangeInfo contains font data that has changed.
		/// </summary>
		/// <param name="propChangeInfo">The info to search.</param>
		/// <returns>True if font data has changed. False otherwise.</returns>
		public static bool IsFontDataChange( Infragistics.Shared.PropChangeInfo propChangeInfo )
		{
			if ( propChangeInfo == null )
				return false;

			// A FontDataPropIds id always counts as a font change, whatever the source of the
			// change.
			if (propChangeInfo.PropId is FontDataPropIds)
					return true;

			// For changes raised by an appearance, only the trigger that caused the change is
			// checked, walking down the chain one level at a time.
			if ( propChangeInfo.Source is AppearanceBase && propChangeInfo.Trigger != null )
				return Utilities.IsFontDataChange( propChangeInfo.Trigger );

			if ( propChangeInfo.PropId is AppearancePropIds )
			{
				AppearancePropIds propId = (AppearancePropIds)propChangeInfo.PropId;
				// A change of the Collection property id also counts as a font change.
				if ( propId == AppearancePropIds.FontData || 
						(int)propId == (int)Infragistics.Shared.PropertyIds.Collection )
					return true;
			}
			return false;
		}

		/// <summary>
		/// Returns true only when the appearance has not set this property yet and the property is
		/// among the requested flags.
		/// </summary>
		internal static bool ShouldSetAppearanceProperty(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearancePropFlags appearanceProperty)
		{
			// check who should set the property
			if (!appearance.HasPropertyBeenSet(appearanceProperty))
			{
				// make sure we should copy it
				return ((requestedProps & appearanceProperty) == appearanceProperty);					
			}
			return false;
		}

		/// <summary>
		/// Returns a normalized rectangle
		/// </summary>
		/// <param name="rectangle">The non-normalized rectangle.  If Width or Height are negative then this property can't be used.
		/// Use the Normalize method before checking this property.</param>
		/// <returns>The normalized rectangle.</returns>
		internal static System.Drawing.Rectangle Normalize( System.Drawing.Rectangle rectangle )
		{
			// Example: (10,10) with width -4 becomes x = min(10, 7) = 7, width 4.
			if (rectangle.Width >= 0 && rectangle.Height >= 0)
				return rectangle;

			// calculate the left coord of the new rectangle
			int x = System.Math.Min( rectangle.Left, rectangle.Right + 1 );
			// calculate the top coord of the new rectangle
			int y = System.Math.Min( rectangle.Top, rectangle.Bottom + 1 );

			return new System.Drawing.Rectangle(x, y, System.Math.Abs( rectangle.Width ),System.Math.Abs( rectangle.Height ));
		}
		internal static bool IsClipboardUsagePossible
		{
			get
			{
				// Clipboard use needs a single-threaded apartment; on an MTA thread this returns
				// false.
				return Thread.CurrentThread.GetApartmentState() == ApartmentState.STA;
			}
		}

		#region ResetCursorPosition

		internal static void ResetCursorPosition()
		{
			// Sets the cursor to where it already is.
			SetCursorPosition(Cursor.Position);
		}

		#endregion // ResetCursorPosition	
    
		#region Round

		internal static double Round( double value )
		{
			return Round(value, true);
		}

		internal static double Round( double value, bool useBankersRounding )
		{
			return Round(value, 0, useBankersRounding);
		}

		internal static double Round( double value, int decimalPlaces  )
		{
			return Round(value, decimalPlaces, true);
		}

		internal static double Round( double value, int decimalPlaces, bool useBankersRounding )
		{
			// Math.Round rounds halves to even, so 2.5 becomes 2.
			if (useBankersRounding)
			{
				// Note: The Math.Round method Utilizes Banker's Rounding which is a way of 
				//		  correctly calculating rounding for large numbers of calculations
				return System.Math.Round(value, decimalPlaces );
			}

			// Away from zero: 2.5*1+0.5=3 floored gives 3; -2.5-0.5=-3 with ceiling gives -3;
			// 1.005 with 2 places is scaled by 100 first.
			double m = System.Math.Pow(10, decimalPlaces);
			double tempValue = value * m + (value < 0 ? -0.5 : 0.5);

			tempValue = tempValue >= 0 ? System.Math.Floor(tempValue) : System.Math.Ceiling(tempValue);

			tempValue /= m;

			return tempValue;
		}
		#endregion // Round

		#region SetCursorPosition

		internal static bool SetCursorPosition( Point screenPosition )
		{
			if (failedToSetCursorPosition)
				return false;

			try
			{
				// If setting the position through the managed call gives a security exception, the
				// native call is tried as a fallback.
				Cursor.Position = screenPosition;
			}
			catch (System.Security.SecurityException)
			{
				try			
				{
					Infragistics.Win.NativeWindowMethods.SetCursorPosApi(screenPosition);
				}
				catch (System.Security.SecurityException)
				{
					failedToSetCursorPosition = true;
				}
			}

			// Returns true even when both attempts failed on this call; only later calls see the
			// flag and return false.
			return true;
		}
		#endregion // SetCursorPosition	

		#region FocusControl
		internal static bool FocusControl(Control control)
		{
			try			
			{
				return control.Focus();
			}
			catch (System.Security.SecurityException)
			{
				// used when we get a security exception in full trust so try an alternative method.
				try
				{
					if (control.CanFocus)
						Infragistics.Win.NativeWindowMethods.SetFocusApi(control.Handle);
				}
				catch (System.Security.SecurityException) {}
			}

			// The result comes from Focused, so it shows the real focus state even if the fallback
			// was used.
			return control.Focused;
		}
		#endregion // FocusControl

		#region GetParent

		internal static System.Windows.Forms.Control GetParent( System.Windows.Forms.Control control )
		{
			if ( null == control )
				return null;

			try
			{
				System.Security.Permissions.UIPermission uiPermission = new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.AllWindows );
				// The permission is only asserted where CanAssert says asserting is possible.
				if (CanAssert)
					uiPermission.Assert( );

				return control.Parent;
			}
			catch ( System.Security.SecurityException ) { }

			return null;
		}

		#endregion // GetParent

		#region GetWeakReferenceTarget

		internal static object GetWeakReferenceTarget( WeakReference weakRef )
		{
			try
			{
				// Returns null for a missing or collected reference.
				return null == weakRef || ! weakRef.IsAlive ? null : weakRef.Target;
			}
			catch ( InvalidOperationException ) 
			{
				return null;
			}
		}

		#endregion // GetWeakReferenceTarget

		#region CanAssert

		// Caches whether the UI permission can be asserted on the current thread.
		// 
		[ThreadStatic]
		private static bool? canAssert;

		/// <summary>
		/// Determines whether the code is running under PartialTrust scenario such whether 
		/// fulltrust can be asserted.
		/// </summary>
		public static bool CanAssert
		{
			get
			{
				if ( ! canAssert.HasValue )
				{
					try	
					{
						UIPermission uiPermission = new UIPermission( UIPermissionWindow.AllWindows );
						uiPermission.Assert();
					
						// Assert throws InvalidOperationException when an assert is already active
						// in the frame; that is cached here as false.
						canAssert = true;
					}
					catch ( InvalidOperationException )
					{
						canAssert = false;
					}
				}

				return canAssert.Value;
			}
		}

		#endregion // CanAssert

		#region GetDistance

		/// <summary>
		/// Returns the distance between the two points.
		/// </summary>
		internal static double GetDistance(Point point1, Point point2)
		{
			double dx = point1.X - point2.X;
			double dy = point1.Y - point2.Y;
			return Math.Sqrt(dx * dx + dy * dy);
		}

		#endregion // GetDistance
	}
}
