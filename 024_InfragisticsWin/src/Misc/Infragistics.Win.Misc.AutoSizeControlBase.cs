using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security.Permissions;

using Infragistics.Shared;


namespace Infragistics.Win.Misc
{
    /// <summary>
    /// A base class for Infragistics controls that support auto-sizing.
    /// </summary>
	[Designer("Infragistics.Win.Misc.Design.AutoSizeControlBaseDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
	public abstract class AutoSizeControlBase : ControlBase
	{
		private const bool			AutoSizeDefault = false;

		private bool				isAutoSizePending;
		private bool				autoSizeHeightOnly;

		/// <summary>
		/// Used in place of "unbounded" sizes; kept below Int32.MaxValue so sums such as width plus
		/// padding do not overflow.
		/// </summary>
		private const int MAX_SIZE = 2000000000;

		// The last return value of GetPreferredSize and the proposed size it was calculated for.
		// 
		private Size? lastPreferredSize = null;
		private Size? lastProposedSize = null;

		private Size nonAutoSize = new Size( -1, -1 );
		private bool shouldUpdateMaximumSize = true;

		#region Bounds Constraints

		private void ApplyBoundsConstraints( ref Size proposedSize )
		{
			Size minSize = MinimumSize;
			Size maxSize = MaximumSize;
			// A maximum of 0 or Int32.MaxValue means no limit, and is replaced by MAX_SIZE.
			if ( maxSize.Width == 0 || maxSize.Width == Int32.MaxValue )
				maxSize.Width = AutoSizeControlBase.MAX_SIZE;
			if ( maxSize.Height == 0 || maxSize.Height == Int32.MaxValue )
				maxSize.Height = AutoSizeControlBase.MAX_SIZE;

			// Minimum wins over maximum: with MinimumSize 100 and MaximumSize 80, the width
			// becomes 100.
			proposedSize.Width = Math.Max( minSize.Width, Math.Min( proposedSize.Width, maxSize.Width ) );
			proposedSize.Height = Math.Max( minSize.Height, Math.Min( proposedSize.Height, maxSize.Height ) );
		}

		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			// Width is applied to MaximumSize before and after the base call, so the height-only
			// limit follows the final width even if the base adjusts it.
			UpdateMaximumSize( width );

			bool oldShouldUpdateMaximumSize = this.shouldUpdateMaximumSize;

			try
			{
				// Forced true during the base call so nested size changes keep MaximumSize
				// current, then the caller's setting is restored.
				this.shouldUpdateMaximumSize = true;

				base.SetBoundsCore( x, y, width, height, specified );
			}
			finally
			{
				this.shouldUpdateMaximumSize = oldShouldUpdateMaximumSize;
			}

			UpdateMaximumSize( this.Width );
		}

		#endregion // Bounds Constraints

		#region UpdateAutoSize

		protected void UpdateAutoSize( )
		{
			// Any change that can affect size drops the cached preferred size first, even when no
			// resize follows.
			this.lastPreferredSize = null;
			this.lastProposedSize = null;
			
			if ( this.AutoSize
				&& this.Created
				&& !this.IsDisposed
				&& !this.Disposing )
			{
				if ( this.IsUpdating )
				{
					// During BeginUpdate the resize is deferred; EndUpdate applies it once.
					this.isAutoSizePending = true;
				}
				else
				{
					this.SyncSizeToPreferredSize();
				}
			}
		}

		#endregion // UpdateAutoSize

		#region CalculatePreferredSize

		/// <summary>
		/// When implemented by derived classes, calculates the size of the control for the specified size.
		/// </summary>
		/// <param name="proposedSize">The size the control should use as a starting point when calculating the preferred size.</param>
		/// <returns>The preferred size of the control.</returns>
		protected abstract Size CalculatePreferredSize( Size proposedSize );

		/// <summary>
		/// When implemented by a derived class, calculates the available width for an image and text in a control given a control width or height.
		/// </summary>
		protected abstract int CalculateWidthAvailable( int width );

		#endregion // CalculatePreferredSize

		#region CalculateRequiredImageAndTextSize

		/// <summary>
		/// Returns the required image and text size.
		/// </summary>
		/// <param name="proposedSize">The proposed constraining size.</param>
		/// <returns>The required image and text size.</returns>
		protected internal Size GetRequiredImageAndTextSize( Size proposedSize )
		{
			try
			{
				// Graphics caching brackets the measurement and is ended even when measuring
				// throws.
				DrawUtility.BeginGraphicsCaching();
				return this.CalculateRequiredImageAndTextSize( proposedSize );
			}
			finally
			{
				DrawUtility.EndGraphicsCaching();
			}
		}

		// Returns the required image and text size for the specified proposed size.
		// CalculatePreferredSize is not called here because that can overflow the stack
		// when there is an embeddable control.
		//
		private Size CalculateRequiredImageAndTextSize( Size proposedSize )
		{
			AppearanceData resolvedAppearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearanceData.AllPropFlags;
			
			// Resolve the appearance
			//
			this.ResolveAppearance( ref resolvedAppearance, ref requestedProps);	

			HotkeyPrefix hotKeyPrefix = this.HotkeyStyle;
			Size imageSize = this.GetImageSize( ref resolvedAppearance );

			// Accomodate for the shadow that derived controls draw when the button is pressed
			// if the image is being displayed using the resolved appearance.
			//
			if ( this.ReserveImageShadowSpace && resolvedAppearance.HasPropertyBeenSet( AppearancePropFlags.Image ) )
			{
				// Two pixels per axis leave room for the pressed shadow offset.
				imageSize.Width += 2;
				imageSize.Height += 2;
			}
			
			ContentAlignment imageTextAlign = AppearanceData.ContentAlignmentFromHVAlign(resolvedAppearance.ImageHAlign,
				resolvedAppearance.ImageVAlign);
			
			string text = this.Text;

			// If the image is not empty and image-h-align is not center, to get the available size for the text,
			// subtract the image size from the control size.
			//
			if ( ! imageSize.IsEmpty && resolvedAppearance.ImageHAlign != HAlign.Center )
				proposedSize.Width -= imageSize.Width;

			Size textDrawSize = ImageAndTextUIElement.CalculateTextSize( text, hotKeyPrefix, false, this, ref resolvedAppearance,
				this.WrapText, proposedSize );

			return ImageAndTextUIElement.CalculateImageAndTextSize( imageSize, textDrawSize
				, Size.Empty, Size.Empty, this.Padding, false, 
				UIElementBorderStyle.None, Border3DSide.Left, imageTextAlign );
		}

		#endregion // CalculateRequiredImageAndTextSize

		#region ReserveImageShadowSpace

		/// <summary>
		/// Returns a boolean value indicating whether derived controls draw button shadow when 
		/// button is pressed. StateButtonUIElement and UltraButtonUIElement currently support drawing 
		/// of the shadow when button is pressed. 
		/// </summary>
		protected internal virtual bool ReserveImageShadowSpace
		{
			get
			{
				return false;
			}
		}

		#endregion // ReserveImageShadowSpace

		#region IsWidthResizeAllowed

		internal bool IsWidthResizeAllowed
		{
			// With AutoSizeHeightOnly, width stays user-controlled even though AutoSize is on.
			get { return ! this.AutoSize || this.AutoSizeHeightOnly; }
		}

		#endregion // IsWidthResizeAllowed

		#region AutoSizeHeightOnly

		[ Obsolete("The AutoSizeHeightOnly functionality can now be achieved by " +
			"setting AutoSize to True and setting the Width of the MaximumSize " +
			"of the control." )
		]
		protected virtual bool AutoSizeHeightOnly
		{
			get
			{
				return this.autoSizeHeightOnly;
			}
			set
			{
				if ( value != this.autoSizeHeightOnly )
				{
					this.autoSizeHeightOnly = value;

					// Limits MaximumSize width to the current width so autosizing only grows
					// height.
					this.UpdateMaximumSize( this.Width );

                    this.UpdateAutoSize();
				}
			}
		}

		#endregion // AutoSizeHeightOnly
	
		#region AutoSize

		/// <summary>
		/// Gets/sets a value indicating whether the control will size based on its contents and text.
		/// </summary>
		[ LocalizedDescription("LD_AutoSizeControlBase_P_AutoSize") ]
		[ LocalizedCategory("LC_Behavior") ]
		[ DefaultValue(AutoSizeControlBase.AutoSizeDefault) ]
		[ RefreshProperties(System.ComponentModel.RefreshProperties.Repaint) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[ Browsable(true) ]
		public override bool AutoSize
		{
			get 
			{
				return base.AutoSize;
			}
			set
			{
				if ( value == this.AutoSize )
					return;

				base.AutoSize = value;

				if ( value )
				{
					// The manual size is remembered only once a handle exists; before that,
					// turning AutoSize off later leaves the size alone.
					if ( this.IsHandleCreated )
						this.nonAutoSize = this.Size;						
				}
				else
				{
					// (-1, -1) means no manual size was recorded.
					if ( this.nonAutoSize != new Size( -1, -1 ) )
						this.Size = this.nonAutoSize;
				}

				this.NotifyPropChange( ControlBasePropertyIds.AutoSize );
			}
		}

		#endregion // AutoSize

		#region GetImageSize

		internal Size GetImageSize( ref AppearanceData appearance )
		{
			// If there is no image set always return an empty size
			//
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) )
				return Size.Empty;

			Size imageSize = this.ImageSize;
	
			if (imageSize.IsEmpty)
			{
				Image drawImage = appearance.GetImage( this.ImageList );

				// only use the size of the image if there is an image
				if ( drawImage != null )
					imageSize = drawImage.Size;
				else
					return Size.Empty;
			}

			return imageSize;
		}

		#endregion // GetImageSize

		#region EndUpdate

		/// <summary>
		/// Used to indicate that the control is not longer updating and needs to recalculate its size etc.
		/// </summary>
		/// <param name="invalidate">Set this to true if the control needs to be fully repainted</param>
		/// <include file='doc/InfragisticsWinMisc.xml' path='//Members[@name="AutoSizeControlBase.EndUpdate"]/*' />
		public override void EndUpdate( bool invalidate )
		{
			// The flag is cleared before resizing so a nested UpdateAutoSize can set it again.
			if ( this.isAutoSizePending )
			{
				this.isAutoSizePending = false;
                this.SyncSizeToPreferredSize();
			}

			// call the base class
			base.EndUpdate( invalidate );
		}

		#endregion // EndUpdate

		#region GetPreferredSize
		public override Size GetPreferredSize( Size proposedSize )
		{
			// 0 and 1 are treated as "unconstrained" and widened to MAX_SIZE.
			if ( proposedSize.Width == 0 || proposedSize.Width == 1 )
				proposedSize.Width = AutoSizeControlBase.MAX_SIZE;

			// If the control is inside a flow layout panel, then set the height to the MAX_SIZE.
			//
			if ( ( proposedSize.Height == 0 || proposedSize.Height == 1 ) 
				|| Utilities.GetParent( this ) is FlowLayoutPanel )
				proposedSize.Height = AutoSizeControlBase.MAX_SIZE;

			this.ApplyBoundsConstraints( ref proposedSize );

			Size bounds;

			// Reuses the last result only for an identical constrained proposed size;
			// UpdateAutoSize clears this cache.
			if ( null != this.lastPreferredSize && null != this.lastProposedSize
				&& this.lastProposedSize.Value == proposedSize )
			{
				bounds = (Size)this.lastPreferredSize;
			}
			else
			{
				bounds = this.CalculatePreferredSize( proposedSize );
			}

			// Constraints are applied again so the calculated result also honours MinimumSize and
			// MaximumSize.
			this.ApplyBoundsConstraints( ref bounds );
			
			// Record the last return value of this method and the last input proposed size.
			// 
			this.lastPreferredSize = bounds;
			this.lastProposedSize = proposedSize;

			return bounds;
		}

		#endregion // GetPreferredSize

		#region OnHandleCreated

		/// <summary>
		/// Called when the handle of the control is created.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnHandleCreated( EventArgs e )
		{
			// Let the base class do its thing first.
			//
			base.OnHandleCreated( e );

			// If the AutoSize is True then recalculate the required width in height,
			// but not when the handle is being recreated.
			//
			if ( this.AutoSize && ! this.RecreatingHandle )
				this.UpdateAutoSize( );
		}

		#endregion // OnHandleCreated

        #region OnTextChanged

		/// <summary>
		/// Called when the value of the HostControl's Text property changes.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		/// <include file='doc/InfragisticsWinMisc.xml' path='//Members[@name="AutoSizeControlBase.OnTextChanged"]/*' />
		protected override void OnTextChanged( System.EventArgs e )
		{
			this.UpdateAutoSize();

			base.OnTextChanged( e );
		}

        #endregion // OnTextChanged

        #region OnPropertyChanged

		/// <summary>
		/// Called when a property changes.
		/// </summary>
		/// <param name="e">Property change notification object.</param>
		protected override void OnPropertyChanged( PropertyChangedEventArgs e )
		{
            // Every property change re-runs autosizing, even for properties that do not affect
            // size.
            this.UpdateAutoSize();
			
			this.ControlUIElement.DirtyChildElements();

			base.OnPropertyChanged( e );				
		}

		#endregion // OnPropertyChanged
	
		#region OnAppStyleChanged
		/// <summary>
		/// used to notify the derived class that the frame style has changed from the HostControl property
		/// </summary>
		protected internal override void OnAppStyleChanged( )
		{
			base.OnAppStyleChanged( );

			this.UpdateAutoSize( );
		}

		#endregion // OnAppStyleChanged

		#region OnFontChanged

		/// <summary>
		/// Called when the FontChanged event is fired.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnFontChanged( EventArgs e )
		{
			// Let the base control method do its thing first.
			//
			base.OnFontChanged( e );

            this.UpdateAutoSize();
		}

		#endregion // OnFontChanged

		#region SyncSizeToPreferredSize
		private void SyncSizeToPreferredSize( )
		{
			bool oldShouldUpdateMaximumSize = this.shouldUpdateMaximumSize;

			DrawUtility.BeginGraphicsCaching( );
			try
			{
				// Turned off so this programmatic resize does not rewrite MaximumSize from the new
				// width.
				this.shouldUpdateMaximumSize = false;

				this.Size = this.PreferredSize;
			}
			finally
			{
				DrawUtility.EndGraphicsCaching( );

				// Restore the back shouldUpdateMaximumSize.
				// 
				this.shouldUpdateMaximumSize = oldShouldUpdateMaximumSize;
			}
		}

		#endregion // SyncSizeToPreferredSize

		#region UpdateMaximumSize
		private void UpdateMaximumSize( int width )
		{
			// Update the maximum size based on the value of the AutoSizeHeightOnly,
			// unless shouldUpdateMaximumSize is false.
			if ( this.AutoSizeHeightOnly && this.shouldUpdateMaximumSize )
				this.MaximumSize = new Size( width, 0 );
		}

		#endregion // UpdateMaximumSize

	}

}
