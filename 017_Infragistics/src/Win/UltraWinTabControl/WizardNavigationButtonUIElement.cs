using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabs;


namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// Arrow button of the wizard navigation area that moves to the previous or next page.
	/// </summary>
	public class WizardNavigationButtonUIElement : Infragistics.Win.UIElement
	{
		private UltraTabControlBase tabControl = null;
		private ImageUIElement		imageElement = null;
		private bool				previous;

		public WizardNavigationButtonUIElement(UIElement parent, UltraTabControlBase tabControl, bool previous ) : base(parent)
		{
			this.tabControl = tabControl;
			this.previous = previous;

		}

		/// <summary>
		/// Overridden. Display borders on the scroll buttons
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				// Each button omits its inner border side, so the two buttons frame the page
				// number without a doubled line between them.
				if ( this.previous )
					return	Border3DSide.Left 
						| Border3DSide.Top
						| Border3DSide.Bottom;
				else
					return	Border3DSide.Top
						| Border3DSide.Right
						| Border3DSide.Bottom;
			
			}
		}

		/// <summary>
		/// Overridden. 
		/// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{
				return Infragistics.Win.UIElementBorderStyle.Solid;
			}
		}


		/// <summary>
		/// Initialize the appearance for this element
		/// </summary>
		/// <param name="appearance">The apperance object.    Should not be null.</param>
		/// <param name="requestedProps">Flags that indicate what properties the apperance object contains or 
		/// should be willing to supply on the next call to InitAppearance.</param>
		protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			appearance.BackColor = System.Drawing.SystemColors.Control;
			appearance.BorderColor = System.Drawing.SystemColors.ControlDark;

			// if we're not enabled, adjust the alpha values
			if (!this.imageElement.Enabled)
			{
				// A disabled arrow is drawn half transparent through AlphaLevel, while the
				// background and border stay opaque so the button outline remains visible.
				appearance.AlphaLevel = 128;
				appearance.ImageAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
				appearance.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
				appearance.BorderAlpha = Infragistics.Win.Alpha.Opaque;
			}
		}

		/// <summary>
		/// Handles a mouse down on the button.
		/// </summary>
		/// <param name="e">MouseEventArgs that contains data related to this mouse event.  Should not be null.</param>
		/// <param name="adjustableArea">True if whatever element or area contains this element permits adjutsting.</param>
		/// <param name="captureMouseForElement">A reference to the element that will capture the mouse.  Elements can 
		/// set this value directly to have mouse events fed to them when the mouse is captured.</param>
		protected internal override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// forward the left mouse button actions to this tab page
			if ((e.Button & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left)
			{
				// go no further if we're being disposed
				if (this.tabControl.IsDisposed || this.tabControl.Disposing)
					return true;

				// first process previous page to see if the user actually selected
				// the previous tab
				if (previous 
					&& this.tabControl.IsDesignMode 
					&& this.tabControl.SelectedTab == this.tabControl.
					VisibleTabs.FirstSelectableTab  
					&& this.tabControl is UltraTabStripControl == false )
					this.tabControl.ShowSharedControlsPage();
				else // otherwise just treat it as a left or right button action
					this.tabControl.PerformAction( ( previous ) 
						? UltraTabControlAction.SelectPreviousTab : 
						UltraTabControlAction.SelectNextTab );

				// handle this action so that we don't pass it on to other elements, if
				// we handled a left mouse button action
				return true;
			}

			// otherwise drop through to the default action of this method.
			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>
		/// Lays out all the child elements within this element.  
		/// Should always call base class implementation when overridden.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Layout is skipped while the control is disposing, because the arrow images come from
			// the tab control.
			if(tabControl.IsDisposed || tabControl.Disposing)
			{
				return;
			}
			// simply add the image element because on this one, we actually
			// need to center the imageelement within this element.  all the others
			// must be left aligned.
			this.ChildElements.Clear();

			Rectangle arrowRect = this.Rect;
			// just size the image element to the size of the arrow image.
			Size standardArrowSize = TabControl.ArrowLeftImage.Size;
			// Centres the arrow image; for example, a 15x20 button with a 7x7 image is offset by 4
			// and 6 pixels, with integer division rounding down.
			arrowRect.X += (arrowRect.Width - standardArrowSize.Width) / 2;
			arrowRect.Y += (arrowRect.Height - standardArrowSize.Height) / 2;
			// Both arrows are sized from the left arrow image, so the right arrow image is assumed
			// to share that size.
			arrowRect.Size = standardArrowSize;
			this.ImageElement.Rect = arrowRect;
			this.ChildElements.Add( this.ImageElement );
		}

		/// <summary>
		/// Indicates if this wizard navigation arrow button is taking the user to a
		/// previous page or next page.
		/// </summary>
		public bool Previous
		{
			get 
			{
				return this.previous;
			}
		}
		
		/// <summary>
		/// References the tab control that contains this element.
		/// </summary>
		public UltraTabControlBase TabControl
		{
			get { return this.tabControl; }
		}

		/// <summary>
		/// Image element for each arrow
		/// </summary>
		private ImageUIElement	ImageElement
		{
			get
			{
				// build the new image element with the standard scroll arrow bitmap 
				if ( this.imageElement == null || this.imageElement.Disposed )
				{
					this.imageElement =
						new ImageUIElement(
							this,
							(Image) ( ( this.previous ) 
							? this.tabControl.ArrowLeftImage
							: this.tabControl.ArrowRightImage ) );
				}

				// Disable scroll things when they shouldn't be scrolled
				if ( this.previous )
				{
					// If there is no selected tab, disable it
					if ( this.tabControl.SelectedTab == null )
						this.imageElement.Enabled = false;
						// If we're at the left extreme...
					else if ( this.tabControl.SelectedTab == this.tabControl.VisibleTabs.FirstSelectableTab)
						// then don't enable it UNLESS we're in design mode, because then we need a
						// fake tab page for drag/dropping onto.
						this.imageElement.Enabled = ( this.tabControl.IsDesignMode ) && this.tabControl is UltraTabStripControl == false;
					else
						// Otherwise enable it here.
						this.imageElement.Enabled = true;
				}
				else
				{
					// If we're at the right extreme...
					if (this.tabControl.SelectedTab == this.tabControl.VisibleTabs.LastSelectableTab)
						// Disable this one
						this.imageElement.Enabled = false;
					else
						// Otherwise enable it here.
						this.imageElement.Enabled = true;

				}

				return this.imageElement;
			}
		}






	}
}
