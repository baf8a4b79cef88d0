/*
 * Helpers for the form manager code. Window-related reads assert UI window permission when
 * Utilities.CanAssert allows it, and return null if a SecurityException is thrown. Other helpers
 * unpack window message coordinates, read weak references, and fill the part of an element that
 * lies outside a glass dock area's transparent region. VerifyPermission asserts in one frame and
 * demands in another.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.Permissions;

using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Remoting.Messaging;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinForm
{
    #region FormManagerUtilities Class

    internal sealed class FormManagerUtilities
    {
        /// <summary>
        /// Callers must handle null, which comes back both when no control matches the handle and
        /// when the security check fails.
        /// </summary>
        internal static Control ControlFromHandle(IntPtr handle)
        {
            try
            {
                UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);
                if (Utilities.CanAssert)
                    permission.Assert();

                return Control.FromHandle(handle);
            }
            catch (System.Security.SecurityException)
            {
                return null;
            }
        }

        internal static Control GetParent(Control control)
        {
            try
            {
                UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);
                if (Utilities.CanAssert)
                    permission.Assert();

                return control.Parent;
            }
            catch (System.Security.SecurityException)
            {
                return null;
            }
        }
        /// <summary>
        /// Returns null when the permission check fails, so callers cannot tell a denied read from
        /// a form with no MDI parent.
        /// </summary>
        internal static Form GetMdiParent(Form form)
        {
            try
            {
                UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);
                if (Utilities.CanAssert)
                    permission.Assert();

                return form.MdiParent;
            }
            catch (System.Security.SecurityException)
            {
                return null;
            }
        }

        /// <summary>
        /// A null or dead reference yields null, and so does an InvalidOperationException raised
        /// while reading Target.
        /// </summary>
        internal static object GetWeakReferenceTarget(WeakReference weakRef)
        {
            try
            {
                if (null == weakRef ||  
                    false == weakRef.IsAlive)
                    return null;
				
                return weakRef.Target;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        internal static bool IsNullOrEmpty(String value)
        {
            // Equivalent of String.IsNullOrEmpty for framework 1.0
            return (value == null || value.Length == 0);
        }

        internal static Point PointFromLParam(IntPtr lParam)
        {
            int num = lParam.ToInt32();
            // The low 16 bits become X and the high 16 bits become Y, each cast to short so
            // positions left of or above the origin come out negative. For example, 0x0003FFFE
            // gives X = -2 and Y = 3.
            return new Point((short)(num & 0xffff), (short)((num >> 0x10) & 0xffff));
        }

        internal static void RefreshLastElementEntered(Control ctrl)
        {
            IUltraControlElement ctrlElem = ctrl as IUltraControlElement;
            // The refresh runs only when the control exposes a main element that already tracks a
            // last-entered element.
            if (ctrlElem != null &&
                ctrlElem.MainUIElement != null &&
                ctrlElem.MainUIElement.LastElementEntered != null)
                ctrlElem.MainUIElement.RefreshLastElementEntered();
        }

        #region DrawRegionedAreaForGlass

        public static bool DrawRegionedAreaForGlass( ISupportGlass glassDockArea, UIElement element, ref UIElementDrawParams drawParams )
        {
            // Returning false tells the caller to paint normally, because there is no transparent
            // glass area to avoid.
            if ( null == glassDockArea || false == glassDockArea.HasTransparentRegion )
                return false;

            Region glassArea = glassDockArea.TransparentRegion;

            using (  Region region = element.Region )
            {
                // After Xor the region covers the areas in either region but not in both. The back
                // color fills that region's bounding box, with each bound truncated to an integer.
                region.Xor( glassArea );

                RectangleF rectangle = region.GetBounds( drawParams.Graphics );
                Rectangle rect = new Rectangle( (int)rectangle.Left, (int)rectangle.Top, (int)rectangle.Width, (int)rectangle.Height );

                drawParams.DrawBackColor( rect );
            }

            return true;
        }

        internal static bool DrawRegionedBackgroundImageForGlass( ISupportGlass glassDockArea, UIElement element, ref UIElementDrawParams drawParams )
        {
            if ( null == glassDockArea || false == glassDockArea.HasTransparentRegion )
                return false;

            Region glassArea = glassDockArea.TransparentRegion;

            using ( Region region = element.Region )
            {
                region.Xor( glassArea );

                RectangleF rectangle = region.GetBounds( drawParams.Graphics );
                Rectangle rect = new Rectangle( (int)rectangle.Left, (int)rectangle.Top, (int)rectangle.Width, (int)rectangle.Height );
                // When the border is not fully transparent, the image is laid out inside the
                // borders. Otherwise it uses the full element rectangle.
                Rectangle interiorRect = drawParams.AppearanceData.BorderAlpha != Alpha.Transparent ? drawParams.Element.RectInsideBorders : drawParams.Element.Rect;

                drawParams.DrawImageBackground( ref drawParams.AppearanceData, interiorRect, rect, drawParams.Element.Enabled );
            }

            return true;
        } 

        #endregion // DrawRegionedAreaForGlass
    
        #region SetAppearanceHolderCollection

        public static void SetAppearanceHolderCollection( AppearanceHolder holder, UltraFormManager manager )
        {
            // An existing collection is never replaced, and nothing happens when there is no
            // manager.
            if ( null == manager || null != holder.Collection )
                return;

            holder.Collection = manager.Appearances;
        }

        #endregion // SetAppearanceHolderCollection

        #region VerifyPermission

        internal static void VerifyPermission(System.Security.IStackWalk permission)
        {
            if (Utilities.CanAssert)
                permission.Assert();

            // The demand runs in a separate frame, so its stack walk passes through this frame's
            // assert when one was made. Without an assert, a failed demand throws
            // SecurityException to the caller.
            FormManagerUtilities.VerifyPermissionHelper(permission);
        }

        private static void VerifyPermissionHelper(System.Security.IStackWalk permission)
        {
            permission.Demand();
        }

        #endregion

        #region ShouldFormManagerRenderCustomGlassArea

        public static bool ShouldFormManagerRenderCustomGlassArea(FormDisplayStyle formDisplayStyle)
        {
            // Only these two display styles make the manager draw its own glass area.
            return
                formDisplayStyle == FormDisplayStyle.RoundedSizable
                || formDisplayStyle == FormDisplayStyle.StandardWithRibbon;
        }
        #endregion //ShouldFormManagerRenderCustomGlassArea
    }

    #endregion
}
