using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Builds the image for one portion and active state; the result may be null.
	/// </summary>
	delegate Bitmap CreateImageCallback( DockingIndicatorPortion portion, bool isActive );

	internal class DockingIndicatorImageCache
	{
		private object imagesSyncLock = new object( );
		private Dictionary<DockingIndicatorPortion, Bitmap> activeImages = new Dictionary<DockingIndicatorPortion, Bitmap>( );
		private Dictionary<DockingIndicatorPortion, Bitmap> inactiveImages = new Dictionary<DockingIndicatorPortion, Bitmap>( );
		private bool applicationExitHooked = false;

		public Bitmap GetImage( DockingIndicatorPortion portion, bool isActive, CreateImageCallback createImageCallback )
		{
			// After application exit the maps are null and no more images are served or created.
			if ( activeImages == null )
				return null;

			lock ( imagesSyncLock )
			{
				// Just lazy hooking of the ApplicationExit event because we want to do a cleanup of the 
				// images saved in the cache where ever possible. If we don't we can have conflicting 
				// HBITMAPS and that results in only one layered/transparent indicator shown when multiple 
				// MDI children windows are part of the drag operation.
				// 
				if ( !applicationExitHooked )
				{
					applicationExitHooked = true;
					// Hooked on first use and only once per cache, so the images are disposed on
					// application exit.
					Application.ApplicationExit += OnApplicationExit;
				}

				Dictionary<DockingIndicatorPortion, Bitmap> imagesCollection = isActive ? 
					this.activeImages : this.inactiveImages;

				Bitmap ret;
				if ( ! imagesCollection.TryGetValue( portion, out ret ) )
				{
					ret = createImageCallback( portion, isActive );
					// Stored even when null, so each portion and state is created at most once.
					imagesCollection[ portion ] = ret;
				}

				return ret;
			}
		}

		private void OnApplicationExit( object sender, EventArgs e )
		{
			if ( activeImages == null )
				return;

			lock ( imagesSyncLock )
			{
				foreach ( Bitmap image in this.activeImages.Values )
				{
					if ( null != image )
						image.Dispose( );
				}

				foreach ( Bitmap image in this.inactiveImages.Values )
				{
					if ( null != image )
						image.Dispose( );
				}

				// Nulling the maps makes later GetImage calls return null instead of disposed
				// bitmaps.
				this.activeImages = null;
				this.inactiveImages = null;
			}
		}
	}
}
