using System;
using System.Drawing;
using System.Windows.Forms;

#region Infragistics Namespaces

using Infragistics.Shared;
using Infragistics.Win.Misc.UltraWinValidator;

#endregion // Infragistics Namespaces

namespace Infragistics.Win.Misc
{
	#region ErrorImageControl

	/// <summary>
	/// A System.Windows.Forms.PictureBox derived control used for drawing error images.
	/// </summary>
	internal class ErrorImageControl : PictureBox
	{
		// Use strongly typed ImageRegion object to cache all region data
		//
		private ImageRegion imageRegion;

		// keep track of the associated control (i.e. control that triggered the validator)
		// so we can find its visibility.
		//
		private Control control;

		// cache the control's parent (container) so we can unregister it when hiding the error image
		//
		private Control containerControl;

		// mouse over flag
		//
		private bool isMouseOver;

		// cache the ultra validator so we have access to the size and alignment
		//
		private UltraValidator ultraValidator;

		// cache whether we have an error (or if its being hidden because there's not error)
		private bool hasError = true;

		#region Contructor

		// Private since instances are created through CreateInstance
		//
		private ErrorImageControl() : base()
		{			
		}

		/// <summary>
		/// static factory method that creates an instance and hooks the associated control's events.
		/// </summary>
		/// <param name="control">Associated control</param>
		/// <param name="ultraValidator">Ultra validator instance</param>
		/// <returns>the new instance</returns>
		internal static ErrorImageControl CreateInstance(Control control, UltraValidator ultraValidator)
		{
			// Instances are only made here so the associated control and validator are set before
			// any control event handlers are attached.
			ErrorImageControl instance = new ErrorImageControl();

			instance.control = control;
			instance.ultraValidator = ultraValidator;

			// Hooks VisibleChanged, SizeChanged and LocationChanged so the image follows the
			// control; Dispose unhooks the same three handlers.
			instance.HookControlEvents(true);

			return instance;
		}

		private void HookControlEvents(bool hook)
		{
			// With no associated control there is nothing to hook or unhook, so both hooking and
			// unhooking are skipped.
			if (this.control == null)
				return;

			if ( hook )
			{
				this.control.VisibleChanged += new EventHandler(this.OnControlVisibleChanged);
				this.control.SizeChanged += new EventHandler(this.OnControlBoundsChanged);
				this.control.LocationChanged += new EventHandler(this.OnControlBoundsChanged);
			}
			else
			{
				this.control.VisibleChanged -= new EventHandler(this.OnControlVisibleChanged);
				this.control.SizeChanged -= new EventHandler(this.OnControlBoundsChanged);
				this.control.LocationChanged -= new EventHandler(this.OnControlBoundsChanged);
			}
		}
		#endregion //Contructor

		#region Methods

		#region SetImage

		/// <summary>
		/// The image, its size and the transparent colour are only assigned when they differ, so
		/// repeated calls with the same values leave the cached region as it is.
		/// </summary>
		internal void SetImage(Image image, Size imageSize, Color transparentColor)
		{
			// set the image
			//
			if (image != this.Image)
			{
				this.Image = image;
			}

			// set the image region
			//
			if (this.imageRegion == null)
			{
				this.imageRegion = new ImageRegion(image, transparentColor, imageSize);
			}
			else
			{
				// set the shape image
				//
				if (image != this.imageRegion.ShapeImage)
					this.imageRegion.ShapeImage = image;

				// set its size
				//
				if (imageSize != this.imageRegion.ShapeSize)
					this.imageRegion.ShapeSize = imageSize;

				// set the transparent color
				//
				if (transparentColor != this.imageRegion.TransparentColor)
					this.imageRegion.TransparentColor = transparentColor;
			}

			// The region comes from the cached ImageRegion, so the picture box is clipped to the
			// image's shape and its transparent pixels let clicks through.
			Region region = this.imageRegion.Region;

			// if the picture box' region isn't the same as the image's then
			// set it in the picturebox
			//
			if (this.Region != region)
				this.Region = region;
		}
		#endregion //SetImage

		// Wrap the call that sets the parent in a try-catch so we can detect if we
		// are the wrong thread (which should either throw an exception or possibly
		// a security exception)
		//
		#region SetParentSafe

		internal bool SetParentSafe(Control parent)
		{
			// The cache is cleared first so that when assigning the parent throws,
			// containerControl stays null and the image counts as unparented.
			this.containerControl = null;

			try
			{
				this.Parent = parent;

				// set our cache
				//
				this.containerControl = parent;
			}
			catch
			{
				// Any exception, such as from a cross-thread call or a security check, is reported
				// as false and is not rethrown.
				return false;
			}

			return true;
		}
		#endregion // SetParentSafe

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			// The region is disposed before the control's events are unhooked and references
			// cleared, and then the base control is disposed last.
			if (this.imageRegion != null)
			{
				this.imageRegion.Dispose();
				this.imageRegion = null;
			}

			this.HookControlEvents(false);

			this.control = null;
			this.containerControl = null;

			base.Dispose(disposing);
		}

		#endregion //Dispose


		#region OnMouseEnter
		protected override void OnMouseEnter(EventArgs e)
		{
			this.OnMouseEnterOrLeave(true);
			base.OnMouseEnter(e);
		}
		#endregion //OnMouseEnter

		#region OnMouseLeave
		protected override void OnMouseLeave(EventArgs e)
		{
			this.OnMouseEnterOrLeave(false);
			base.OnMouseLeave(e);
		}

		#region OnMouseEnterOrLeave
		private void OnMouseEnterOrLeave(bool enter)
		{
			this.isMouseOver = enter;
		}
		#endregion // OnMouseEnterOrLeave

		#endregion //OnMouseLeave

		#region OnDoubleClick
		protected override void OnDoubleClick(EventArgs e)
		{
			// A double-click on the error image moves the selection to the invalid field, but only
			// while that field has not been disposed.
			if (this.IsControlAlive)
				this.control.Select();

			base.OnDoubleClick (e);
		}
		#endregion //OnDoubleClick	

		#region ToggleErrorImageVisibility
		
		/// <summary>
		/// Used to set the visibility of the image while the associated control is visible.
		/// </summary>
		internal void SetErrorImageVisibility(bool value)
		{
			// Unlike the toggle, this sets visibility even when there is no container, but it
			// still does nothing while the associated control is hidden.
			if ( this.IsDisposed || this.Disposing )
				return;
			
			if (!this.IsControlVisible)
				return;

			this.SetVisibility(value);
		}

		/// <summary>
		/// Used to toggle the visibility of the image. If the mouse is within the region of the image, the image is always made visible.
		/// </summary>
		internal void ToggleErrorImageVisibility()
		{
			// Exit from the code, if this control have been disposed or is being disposed
			if ( this.IsDisposed || this.Disposing )
				return;
			
			if (!this.IsControlVisible)
				return;

			// The blink only runs while the image is parented; when the mouse is over it, it stays
			// shown so it can be clicked or hovered.
			if ( this.containerControl != null )
			{
				if ( this.isMouseOver )
					this.SetVisibility(true);
				else
				{
					bool isVisible = ! this.Visible;
					this.Visible = isVisible;
				}
			}
		}
		#endregion // ToggleErrorImageVisibility

		#region ShowErrorImage
		internal void ShowErrorImage()
		{
			this.ShowErrorImageHelper(true);
		}
		#endregion // ShowErrorImage

		// Modified code for exception and security safetyy
		//
		#region ShowErrorImageHelper

		internal bool ShowErrorImageHelper(bool show)
		{
			// Without an associated control the image can't be placed, so neither showing nor
			// hiding is done and false is returned.
			if ( this.control == null  )
				return false;

			// cache flag
			//
			this.hasError = show;

			// Don't need to do the rest if we are hiding the image
			//
			if (!show)
			{
				// Hiding is done by removing the parent rather than setting Visible, so the image
				// is taken out of the container's controls.
				this.SetParentSafe(null);
				return true;
			}

			Control newParent = null;
			try
			{
				// get the new parent from the control - this will return null if the control is not
				// hosted in a windows form. If so, we can't show the error image
				newParent = this.control.Parent;
			}
			catch {}

			// Returns false when the control has no parent or reading the parent threw, because
			// then there is no container to draw the image in.
			if ( newParent == null )
				return false;

			// set the cache of the container
			this.containerControl = newParent;

			// parent the error image control and bring it to the front.
			// Wrap the call that sets the parent in a try-catch so we can detect if we
			// are the wrong thread (which should either throw an exception or possibly
			// a security exception)
			//
			if (!this.SetParentSafe(newParent))
				return false;

			// set its visibility based on the associated control's visibility
			this.SetVisibility(this.control.Visible);

			// Returns true only when the image was parented; its visibility then follows the
			// control's current Visible value.
			return true;
		}
		#endregion // ShowErrorImageHelper

		#region HideErrorImage
		internal void HideErrorImage()
		{
			this.ShowErrorImageHelper(false);
		}
		#endregion // HideErrorImage

		#region SetVisibility
		private void SetVisibility(bool visible)
		{
			// BringToFront is needed on show so the image is not covered by sibling controls in
			// the same container.
			this.Visible = visible;

			if (visible == true)
				this.BringToFront();
		}
		#endregion //SetVisibility
		#endregion //Methods

		#region Event Handlers

		#region OnAssociatedControlVisibleChanged
		private void OnControlVisibleChanged(object sender, EventArgs e)
		{
			Control target = sender as Control;

			// we do not need to do anything if there's no associated control
			if (this.control == null)
				return;

			// set the visiblity of the error image based on the associated
			// control's visibility.
			bool associatedControlIsVisible = target.Visible;
			// The image follows the sender's new visibility, so a field that is hidden also hides
			// its error picture.
			this.SetVisibility(associatedControlIsVisible);
		}
		#endregion //OnAssociatedControlVisibleChanged

		#endregion //Event Handlers	
	
		#region Properties


		private bool IsControlAlive
		{
			get
			{
				// A control that is disposing or disposed is treated like a missing one.
				return this.control != null && !this.control.Disposing && !this.control.IsDisposed;
			}
		}
		private bool IsControlVisible
		{
			get
			{
				return this.IsControlAlive && this.control.Visible;
			}
		}

		#region OnControlBoundsChanged
		/// <summary>
		/// Only the location is moved; the size of the image is not changed here when the field is
		/// resized or moved.
		/// </summary>
		private void OnControlBoundsChanged(object sender, EventArgs e)
		{
			Control target = sender as Control;

			// we do not need to do anything if there's no associated control
			if (this.control == null)
				return;

			// update the bounds of the error image control
			this.Location = ValidatorUtilities.GetErrorImageBounds(this.ultraValidator, target.Bounds);
		}
		#endregion //OnControlBoundsChanged

		#endregion //Properties
	}
	#endregion // ErrorImageControl
}
