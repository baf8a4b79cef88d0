/*
 * Shows a borderless 28-pixel form, kept out of the taskbar, that marks a panning origin on
 * screen. The constructor sets the form's flags, places it at the cursor and loads a bitmap chosen
 * by which panning directions are enabled. The Reset methods reload that bitmap only when a flag
 * actually changes. CreateHandle builds the window region from the background image, with magenta
 * passed as the key color. ShowMarker centers the form on a screen point and shows it without
 * activating it; if it is activated anyway, OnActivated gives activation back to the owning
 * control's form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

#pragma warning disable 0618
namespace Infragistics.Win
{
    #region OriginMarker class

    /// <summary>
    /// This is the form that is displayed at the location of the point clicked or 
    /// double clicked when panning. 
    /// </summary>
    internal class OriginMarker : System.Windows.Forms.Form
    {
        /// <summary>
        /// ShowMarker subtracts half of this (14) from each coordinate, so a point at (100,100)
        /// puts the top-left corner at (86,86).
        /// </summary>
        private const int originMarkSize = 28;

        private bool supportsVerticalPanning;
        private bool supportsHorizontalPanning;
        private bool firstShow = true;

        private UltraControlBase owningControl;

        internal OriginMarker(UltraControlBase owningControl, bool supportsVerticalPanning, bool supportsHorizontalPanning)
        {
            this.Hide();

            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Size = new Size(OriginMarker.originMarkSize, OriginMarker.originMarkSize);

            this.owningControl = owningControl;

            this.supportsVerticalPanning = supportsVerticalPanning;
            this.supportsHorizontalPanning = supportsHorizontalPanning;

            // BoundsSpecified.Size applies only the width and height here; the next call positions
            // the top-left corner at the current cursor position.
            this.SetBoundsCore(0, 0, OriginMarker.originMarkSize, OriginMarker.originMarkSize, BoundsSpecified.Size);

            this.SetBounds(Cursor.Position.X, Cursor.Position.Y, OriginMarker.originMarkSize, OriginMarker.originMarkSize);

            this.InitializePanningBitmap();
        }

        internal void ResetHorizontalPanning(bool newValue)
        {
            if (this.supportsHorizontalPanning != newValue)
            {
                this.supportsHorizontalPanning = newValue;
                this.InitializePanningBitmap();
            }
        }

        internal void ResetVerticalPanning(bool newValue)
        {
            if (this.supportsVerticalPanning != newValue)
            {
                this.supportsVerticalPanning = newValue;
                this.InitializePanningBitmap();
            }
        }

        /// <summary>
        /// With both flags set, the 2D image is used, and with one flag set, that direction's
        /// image. With neither set, the stream stays null and an exception is thrown, so the
        /// constructor and both Reset methods throw in that case.
        /// </summary>
        private void InitializePanningBitmap()
        {
            Type t = typeof(UltraControlBase);
            System.IO.Stream str = null;

            if (this.supportsHorizontalPanning && this.supportsVerticalPanning)
            {
                // The resource name is scoped to the namespace of UltraControlBase and looked up
                // in that type's assembly.
                str = t.Module.Assembly.GetManifestResourceStream(t, "2DPanning.bmp");
            }
            else if (this.supportsHorizontalPanning)
            {
                str = t.Module.Assembly.GetManifestResourceStream(t, "HorizontalOnlyPanning.bmp");
            }
            else if (this.supportsVerticalPanning)
            {
                str = t.Module.Assembly.GetManifestResourceStream(t, "VerticalOnlyPanning.bmp");
            }

            if (str != null)
            {
                this.BackgroundImage = new Bitmap(str);
            }
            else
            {
                throw new Exception(SR.GetString("LE_Exception_91"));
            }
        }

        protected override void CreateHandle()
        {
            base.CreateHandle();

            // The size and region are set on first creation only and skipped while the handle is
            // being recreated.
            if (!this.RecreatingHandle)
            {
                this.Size = new Size(OriginMarker.originMarkSize, OriginMarker.originMarkSize);

                // The ImageRegion is disposed when the using block ends, so its region is cloned
                // first to give the form its own copy.
                using (ImageRegion region = new ImageRegion(this.BackgroundImage, Color.Magenta))
                {
                    // Set the region to the clone of the ImageRegion object.
                    //
                    this.Region = region.Region.Clone();
                }
            }
        }

        internal void ShowMarker(Point screenPos)
        {
            if (this.firstShow)
            {
                this.firstShow = false;
            }

            Point p = screenPos;
            p.X -= originMarkSize / 2;
            p.Y -= originMarkSize / 2;

            this.SetBounds(p.X, p.Y, OriginMarker.originMarkSize, OriginMarker.originMarkSize, BoundsSpecified.All);

            this.ShowNoActivate();
        }

        protected override void OnActivated(System.EventArgs e)
        {
            if (this.owningControl == null)
            {
                return;
            }

            Form parentForm = this.owningControl.FindForm();

            if (parentForm == null)
            {
                return;
            }

            // Activation goes back to the form that holds the owning control, and BringToFront
            // keeps the marker above it.
            Utilities.ActivateForm(parentForm);

            this.BringToFront();
        }

        internal void ShowNoActivate()
        {
            try
            {
                // SWP_NOSIZE makes the zero width and height ignored, so this only moves the
                // window to Location without activating it; if either native call throws, Show is
                // used instead.
                NativeWindowMethods.SetWindowPos(this.Handle, new IntPtr(0), this.Location.X, this.Location.Y, 0, 0, NativeWindowMethods.SWP_NOACTIVATE | NativeWindowMethods.SWP_NOSIZE);
                NativeWindowMethods.ShowWindow(this.Handle, NativeWindowMethods.SW_SHOWNA);
            }
            catch (Exception)
            {
                this.Show();
            }
        }
    }

    #endregion // OriginMarker class
}
