/*
 * Defines how a docking indicator window is shaped, sized, drawn and hit-tested; the indicator
 * styles derive from it. GetDockTarget reads the current mouse position from the form and returns
 * Floating for points outside the client area or its region; otherwise it maps the form's position
 * to a dock target. Images are made lazily by CreateDisplayImage and kept per portion and active
 * state in the image cache. GetIndicatorSize sizes the form from the image of the portion that
 * matches its position.
 */
using System;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;
using System.Security;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Text;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms.Design;

namespace Infragistics.Win.UltraWinDock
{
	internal abstract class DockingIndicatorDefinition
	{
		#region CreateIndicatorRegion

		// --------------------------------------------------------------------------------
		public abstract Region CreateIndicatorRegion( DockingIndicatorFormUntrusted form );
		// --------------------------------------------------------------------------------

		#endregion // CreateIndicatorRegion

		#region DockTarget

		// --------------------------------------------------------------------------------
		public DockTarget GetDockTarget( DockingIndicatorFormUntrusted form )
		{
			// Converts the screen mouse position into the form's client coordinates before
			// hit-testing.
			return this.GetDockTarget( form, form.PointToClient( form.CurrentMousePosition ) );
		}

		// --------------------------------------------------------------------------------
		protected virtual DockTarget GetDockTarget( DockingIndicatorFormUntrusted form, Point currentMouseLocation )
		{
			// A point outside the client rectangle, or outside a non-null window region, counts as
			// Floating.
			if ( ! form.ClientRectangle.Contains( currentMouseLocation ) )
				return DockTarget.Floating;

			if ( null != form.Region && false == form.Region.IsVisible( currentMouseLocation ) )
				return DockTarget.Floating;

			// Side indicators map to their own edge. The center indicator and any other position
			// give TabbedOrMdiChildren; for example, a point inside the Left form's region yields
			// DockTarget.Left.
			switch ( form.Position )
			{
				case DockingIndicatorPosition.Bottom:
					return DockTarget.Bottom;
				case DockingIndicatorPosition.Left:
					return DockTarget.Left;
				case DockingIndicatorPosition.Right:
					return DockTarget.Right;
				case DockingIndicatorPosition.Top:
					return DockTarget.Top;
				default:
					// Fall through
					break;
			}

			return DockTarget.TabbedOrMdiChildren;
		}

		#endregion // DockTarget

		#region DrawIndicator

		// --------------------------------------------------------------------------------
		public abstract void DrawIndicator( DockingIndicatorFormUntrusted form, Graphics graphics );
		// --------------------------------------------------------------------------------

		#endregion // DrawIndicator

		#region DrawAlphaMap

		// --------------------------------------------------------------------------------
		public virtual void DrawAlphaMap( DockingIndicatorFormUntrusted form, Graphics graphics )
		{
			// Color.Black is opaque, so with this default every pixel of the merged layered image
			// gets alpha 255 and the indicator shows fully opaque.
			graphics.Clear( Color.Black );
		}

		#endregion // DrawAlphaMap

		#region GetIndicatorSize

		// --------------------------------------------------------------------------------
		public virtual Size GetIndicatorSize( DockingIndicatorFormUntrusted form )
		{
			// Uses the inactive image of the portion matching the form's position, and returns
			// Size.Empty when no image is created, as with the base CreateDisplayImage.
			Bitmap displayImage = this.GetDisplayImage( GetCorrespondingPortion( form.Position ) );

			if ( null == displayImage )
				return Size.Empty;

			return displayImage.Size;
		}

		#endregion // GetIndicatorSize

		#region GetDisplayImage

		// --------------------------------------------------------------------------------
		protected Bitmap GetDisplayImage( DockingIndicatorPosition position )
		{
			// These overloads default to the inactive image and convert a position to its portion.
			return this.GetDisplayImage( position, false );
		}

		// --------------------------------------------------------------------------------
		protected Bitmap GetDisplayImage( DockingIndicatorPosition position, bool isActive )
		{
			return this.GetDisplayImage( GetCorrespondingPortion( position ), isActive );
		}

		// --------------------------------------------------------------------------------
		protected Bitmap GetDisplayImage( DockingIndicatorPortion portion )
		{
			return this.GetDisplayImage( portion, false );
		}

		// --------------------------------------------------------------------------------
		protected Bitmap GetDisplayImage( DockingIndicatorPortion portion, bool isActive )
		{
			// CreateDisplayImage is called only for a portion and state not yet cached. A null
			// result is stored as well, so it is not requested again.
			return this.imageCache.GetImage( portion, isActive, new CreateImageCallback( this.CreateDisplayImage ) );
		}

		// --------------------------------------------------------------------------------
		protected virtual Bitmap CreateDisplayImage( DockingIndicatorPortion portion, bool isActive )
		{
			// The base supplies no image; subclasses override this to build their bitmaps.
			return null;
		}

		#endregion // GetDisplayImage

		#region GetCorrespondingPortion

		// --------------------------------------------------------------------------------
		private static DockingIndicatorPortion GetCorrespondingPortion( DockingIndicatorPosition position )
		{
			// Center, and any position not listed, maps to CenterTabbed.
			switch ( position )
			{
				case DockingIndicatorPosition.Bottom:
					return DockingIndicatorPortion.Bottom;
				case DockingIndicatorPosition.Left:
					return DockingIndicatorPortion.Left;
				case DockingIndicatorPosition.Right:
					return DockingIndicatorPortion.Right;
				case DockingIndicatorPosition.Top:
					return DockingIndicatorPortion.Top;
			}

			return DockingIndicatorPortion.CenterTabbed;
		}

		#endregion // GetCorrespondingPortion

		#region SupportsTransparency

		// --------------------------------------------------------------------------------
		public abstract bool SupportsTransparency { get; }

		// --------------------------------------------------------------------------------

		#endregion // SupportsTransparency

		#region Member Variables

		private DockingIndicatorImageCache imageCache = new DockingIndicatorImageCache();

		#endregion // Member Variables

		#region Constructor

		// --------------------------------------------------------------------------------
		protected DockingIndicatorDefinition()
		{
		}
		// --------------------------------------------------------------------------------

		#endregion // Constructor
	}
}
