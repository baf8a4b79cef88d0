/*
 * Shows a borderless slider from 0 to 255 beside a preview square, and reports each slider change
 * to subscribers of OnAlphaLevelChanged. Both the Scroll and ValueChanged handlers route to
 * ProcessValueChanged. It wraps the value in AlphaLevelChangedEventArgs, raises the event, and
 * repaints the preview label. The label's paint handler calls the static PaintAlphaPreview. That
 * method draws a highlight square with the level number into an off-screen GDI bitmap, then
 * alpha-blends it onto a control-colored background at that opacity.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.Design
{
	internal class AlphaLevelEditorForm : System.Windows.Forms.Form
	{
		internal delegate void OnAlphaLevelChangedEventHandler( object sender, AlphaLevelChangedEventArgs e );

		internal event OnAlphaLevelChangedEventHandler OnAlphaLevelChanged;

		private System.Windows.Forms.TrackBar trackBar1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblPreviewDest;

		internal AlphaLevelEditorForm( int alphaLevel )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Subscribers cannot attach before the constructor returns, so the ValueChanged raised
			// by this assignment reaches no handler.
			this.trackBar1.Value = alphaLevel;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.trackBar1 = new System.Windows.Forms.TrackBar();
			this.lblPreviewDest = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
			this.SuspendLayout();
			// 
			// trackBar1
			// 
			this.trackBar1.LargeChange = 16;
			this.trackBar1.Location = new System.Drawing.Point(60, 0);
			this.trackBar1.Maximum = 255;
			this.trackBar1.Name = "trackBar1";
			this.trackBar1.Size = new System.Drawing.Size(208, 45);
			this.trackBar1.TabIndex = 0;
			this.trackBar1.TickFrequency = 16;
			this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trackBar1.ValueChanged += new System.EventHandler(this.trackBar1_ValueChanged);
			this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
			// 
			// lblPreviewDest
			// 
			this.lblPreviewDest.Name = "lblPreviewDest";
			this.lblPreviewDest.Size = new System.Drawing.Size(60, 37);
			this.lblPreviewDest.TabIndex = 1;
			this.lblPreviewDest.Paint += new System.Windows.Forms.PaintEventHandler(this.lblPreviewDest_Paint);
			// 
			// AlphaLevelEditorForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(272, 37);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblPreviewDest,
																		  this.trackBar1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximumSize = new System.Drawing.Size(272, 37);
			this.Name = "AlphaLevelEditorForm";
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void trackBar1_Scroll(object sender, System.EventArgs e)
		{
			this.ProcessValueChanged();
		}


		private void trackBar1_ValueChanged(object sender, System.EventArgs e)
		{
			this.ProcessValueChanged();
		}

		// ArgsClass Definition for AlphaLevelChanged Event.
		internal class AlphaLevelChangedEventArgs : System.EventArgs 
		{ 
			private short alphaLevel; 

			internal AlphaLevelChangedEventArgs( short alphaLevel )
			{
				this.alphaLevel = alphaLevel;
			}

			internal short AlphaLevel 
			{ 
				get { return this.alphaLevel; } 
			} 
		}

		// *********** Methods to paint the dest alpha label ***********
		internal static void PaintAlphaPreview( short alphaLevel, Graphics graphics, Rectangle rectToPaint, int innerRectDelta )
		{
			IntPtr memoryDC = IntPtr.Zero;
			IntPtr screenDC = IntPtr.Zero;
			Graphics complimentaryDC   = null;
			IntPtr memoryBitmap = IntPtr.Zero;
			IntPtr oldMemoryBitmap = IntPtr.Zero;

			// With the label's size and a delta of 10, a 60x37 rectangle at (0,0) gives an inner
			// rectangle of 40x17 at (10,10).
			Rectangle outerRect = rectToPaint;
			Rectangle innerRect = outerRect;
			innerRect.Inflate( -innerRectDelta, -innerRectDelta );

			try
			{
				SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
				sp.Assert();

				// The control color is painted directly first, so whatever the blend leaves
				// translucent shows this background.
				graphics.FillRectangle(SystemBrushes.Control, outerRect);

				screenDC = graphics.GetHdc();
				memoryDC = NativeWindowMethods.CreateCompatibleDC((IntPtr)0);
	
				if (memoryDC != IntPtr.Zero)
				{
					// The bitmap is made compatible with the screen DC, so the memory DC takes the
					// screen's color format before anything is drawn into it.
					memoryBitmap = NativeWindowMethods.CreateCompatibleBitmap(screenDC, outerRect.Width, outerRect.Height);
					if (memoryBitmap != IntPtr.Zero )
					{
						oldMemoryBitmap = NativeWindowMethods.SelectObject(memoryDC, memoryBitmap);
						complimentaryDC   = Graphics.FromHdcInternal(memoryDC); 

						if ( complimentaryDC != null )
						{
							complimentaryDC.FillRectangle( SystemBrushes.Control, outerRect );
							complimentaryDC.FillRectangle( SystemBrushes.Highlight, innerRect );

							Font boldFont = new Font("Tahoma", 10, FontStyle.Bold);
							// The label is centered, e.g. 30-pixel-wide text in a 60-pixel
							// rectangle starts at x = 15.
							Size boldTextSize = DrawUtility.MeasureString( complimentaryDC, alphaLevel.ToString(), boldFont ).ToSize();
							DrawUtility.DrawString( complimentaryDC, alphaLevel.ToString(), boldFont, SystemBrushes.HighlightText as SolidBrush, 
								(outerRect.Width - boldTextSize.Width) / 2, (outerRect.Height - boldTextSize.Height) / 2 );

							// Pending GDI+ drawing must reach the bitmap before the GDI blend
							// reads it.
							complimentaryDC.Flush( System.Drawing.Drawing2D.FlushIntention.Flush );

							boldFont.Dispose();
						}

					}
				}

				// Let the GDI do the work of blending the data
				int AlphaValueAndTransparencyFormat = (( alphaLevel == 0 ) ?  255 : (int) alphaLevel) * 65536;
				// The level is shifted into the third byte, so 128 becomes 0x800000. A level of 0
				// is replaced by 255, so zero blends fully opaque.
				NativeWindowMethods.AlphaBlend(
						screenDC,
						outerRect.Left, outerRect.Top, outerRect.Width, outerRect.Height,
						memoryDC,
						outerRect.Left,outerRect.Top, outerRect.Width, outerRect.Height,
						AlphaValueAndTransparencyFormat );
				System.Security.CodeAccessPermission.RevertAssert();
			}
			finally
			{
				if (screenDC != (IntPtr)0)
				{
					Utilities.ReleaseGraphicsHdc(graphics, screenDC);
				}
				// The frame is drawn only after the HDC is released, since the Graphics cannot
				// draw while its HDC is held.
				graphics.DrawRectangle( SystemPens.WindowFrame, innerRect );

				if ( complimentaryDC != null )
				{
					complimentaryDC.Dispose();
					complimentaryDC = null;
				}

				if ( memoryDC != (IntPtr)0 )
				{
					// The original bitmap is selected back in before the DC and the memory bitmap
					// are deleted, so no bitmap is deleted while selected.
					if ( oldMemoryBitmap != (IntPtr)0 )
						NativeWindowMethods.SelectObject( memoryDC, oldMemoryBitmap );

					NativeWindowMethods.DeleteDC( memoryDC );
					memoryDC = IntPtr.Zero;
				}
				if ( memoryBitmap != (IntPtr)0 )
				{
					NativeWindowMethods.DeleteObject( memoryBitmap );
					memoryBitmap = IntPtr.Zero;
				}
			}
		}

		private void lblPreviewDest_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The slider's range of 0 to 255 always fits the short cast.
			AlphaLevelEditorForm.PaintAlphaPreview( (short)this.trackBar1.Value, e.Graphics, e.ClipRectangle, 10 );
		}

		private void ProcessValueChanged()
		{
			if ( this.OnAlphaLevelChanged != null )
			{
				AlphaLevelChangedEventArgs args =new AlphaLevelChangedEventArgs( (short)this.trackBar1.Value );
				this.OnAlphaLevelChanged( this, args );
				this.lblPreviewDest.Refresh();
			}

		}
	}
}
