using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    using Infragistics.Win.AppStyling;
    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    using System.Drawing;

    /// <summary>
    /// Encapsulates functionality for selecting summaries, used when AllowRowSummaries is set to Custom.
    /// </summary>
    public class SummaryDialog :
        AppStyledDialogBase
    {
        #region Private members

        private UltraGridColumn  column;
        private SummaryControl   summaryControl;

        private Icon             defaultIcon;

        private static bool      UseInbox;

        #endregion Private members

        #region Constructor

        /// <summary>
        /// Creates a new summary dialog for the specified column.
        /// </summary>
        internal SummaryDialog(UltraGridColumn column)
        {
            this.InitializeComponent();
           
            // Initialize the strings.
            this.InitializeDialogStrings();

            // Once the Ultra control has failed to build, the static flag sends every later dialog
            // in the process straight to the inbox control.
            if (UseInbox)
            {
                this.summaryControl = new SummaryControl(column);
            }
            else
            {
                // If SummaryControlUltra cannot be built for any reason, the dialog falls back to
                // the inbox SummaryControl. The switch is permanent for the rest of the process.
                try
                {
                    this.summaryControl = new SummaryControlUltra(column);
                }
                catch (Exception)
                {
                    UseInbox = true;
                    this.summaryControl = new SummaryControl(column);
                }
            }

            this.summaryControl.Dock = DockStyle.Fill;

            // Save off the column.
            this.column = column;

            // Set the AcceptButton and the CancelButton properties.
            this.AcceptButton = this.summaryControl.OKButton;
            this.CancelButton = this.summaryControl.CancelButton;

            this.Controls.Add(this.summaryControl);
        }

        /// <summary>
        /// Disposes object.
        /// </summary>
        /// <param name="disposing">Indicates whether dispose is being called in response to Dispose or Finalize</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The form's Icon is cleared before the icon object is disposed, so the form never
                // keeps a reference to an icon that has already been freed.
                this.Icon = null;
                if (this.defaultIcon != null)
                {
                    this.Icon = null;
                    this.defaultIcon.Dispose();
                    this.defaultIcon = null;
                }
            }

            base.Dispose(disposing);
        }

        #endregion Constructor

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(SummaryDialog));
            this.SuspendLayout();
            // 
            // SummaryDialog
            // 
            resources.ApplyResources(this, "$this");
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SummaryDialog";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }

        #region Private methods

        /// <summary>
        /// Initialize Dialog strings.
        /// </summary>
        private void InitializeDialogStrings()
        {
            // Initialize the title.
            this.Text = Shared.SR.GetString( "LDR_SelectSummaries" );

            // Initialize accessible name.
            this.AccessibleName = this.Text;

            // Initialize accessible description.
            this.AccessibleDescription = Shared.SR.GetString( "LDR_SelectSummaries_AccessibleDescription" );
        }

        #endregion Private methods

        #region Methods

   
        internal bool ShowSummaryDialog()
        {
            return this.Show( this.column );
        }

        internal bool Show( UltraGridColumn column )
        {
            // A column without a band or a data type is refused before the summary control is
            // synced to it.
            if ( column == null ||
                 column.Band == null ||
                 null == column.DataType )
                throw new ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_149"), Shared.SR.GetString("LE_ArgumentNullException_103") );

            // Sync up with the UltraGridColumn members.
            this.summaryControl.Column = column;

            IWin32Window owner = null;

            // Any failure while finding the owning form is ignored, and the dialog is then shown
            // with no owner.
            try
            {
                owner = column.Layout.Grid.EditorContainerControl.FindForm();
            }
            catch (Exception)
            {
            }

            // The icon comes from the summary control each time the dialog is shown, so changes
            // made between showings are picked up.
            base.Icon = this.summaryControl.IconDialog;

            // This is a modal call that blocks until the dialog closes.
            DialogResult result = ShowDialog(owner);

            bool rowHeightChanged = false;
            // Only update if OK is pressed.
            if (result == DialogResult.OK)
            {
                // Summaries are written back only on OK. The return value reports whether the row
                // height changed, and it is false whenever the dialog is cancelled.
                rowHeightChanged = this.summaryControl.SynchronizeSummaries();
            }

            return rowHeightChanged;
        }

        #endregion Methods

        #region Appearances
		
		protected override void OnStyleLibraryNameChanged( string styleLibraryName )
		{
			this.summaryControl.StyleLibraryName = styleLibraryName;
		}

		protected override void OnStyleSetNameChanged( string styleSetName )
		{
			this.summaryControl.StyleSetName = styleSetName;
		}
	
		protected override void OnUseAppStylingChanged( bool useAppStyling )
		{
			this.summaryControl.UseAppStyling = useAppStyling;
		}

        #endregion Appearances

        #region Public Properties

        /// <summary>
        /// The icon for the average summary type.
        /// </summary>
        [LocalizedDescription("LD_SummaryDialog_P_ImageAverage")]
        [LocalizedCategory("LC_Appearance")]
        public System.Drawing.Image ImageAverage
        {
            get
            {
                return this.summaryControl.ImageAverage;
            }
            set
            {
                this.summaryControl.ImageAverage = value;
            }
        }

        /// <summary>
        /// The icon for the count summary type.
        /// </summary>
        [LocalizedDescription("LD_SummaryDialog_P_ImageCount")]
        [LocalizedCategory("LC_Appearance")]
        public System.Drawing.Image ImageCount
        {
            get
            {
                return this.summaryControl.ImageCount;
            }
            set
            {
                this.summaryControl.ImageCount = value;
            }
        }

        /// <summary>
        /// The icon for the maximum summary type.
        /// </summary>
        [LocalizedDescription("LD_SummaryDialog_P_ImageMaximum")]
        [LocalizedCategory("LC_Appearance")]
        public System.Drawing.Image ImageMaximum
        {
            get
            {
                return this.summaryControl.ImageMaximum;
            }
            set
            {
                this.summaryControl.ImageMaximum = value;
            }
        }

        /// <summary>
        /// The icon for the minimum summary type.
        /// </summary>
        [LocalizedDescription("LD_SummaryDialog_P_ImageMinimum")]
        [LocalizedCategory("LC_Appearance")]
        public System.Drawing.Image ImageMinimum
        {
            get
            {
                return this.summaryControl.ImageMinimum;
            }
            set
            {
                this.summaryControl.ImageMinimum = value;
            }
        }

        /// <summary>
        /// The icon for the none summary type.
        /// </summary>
        [LocalizedDescription("LD_SummaryDialog_P_ImageNone")]
        [LocalizedCategory("LC_Appearance")]
        public System.Drawing.Image ImageNone
        {
            get
            {
                return this.summaryControl.ImageNone;
            }
            set
            {
                this.summaryControl.ImageNone = value;
            }
        }

        /// <summary>
        /// The icon for the sum summary type.
        /// </summary>
        [LocalizedDescription("LD_SummaryDialog_P_ImageSum")]
        [LocalizedCategory("LC_Appearance")]
        public System.Drawing.Image ImageSum
        {
            get
            {
                return this.summaryControl.ImageSum;
            }
            set
            {
                this.summaryControl.ImageSum = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether  the dialog is using Infragistics controls (e.g valuelists)
        /// or the InBox versions of those controls. The Infragistics controls require the 
        /// controls win dlls to be available so a fallback to the inbox versions of those controls
        /// is provided in case the Infragistics components cannot be loaded.
        /// </summary>
        [LocalizedDescription("LDP_SummaryDialog_P_IsUsingInfragisticsControls")]
        [LocalizedCategory("LC_Misc")]
        public bool IsUsingInfragisticsControls
        {
            get
            {
                return !SummaryDialog.UseInbox;
            }
        }

        #endregion Public Properties
    }

    /// <summary>
    /// Settings object for the summaries dialog appearance.
    /// </summary>
    public class SummaryDialogSettings : SubObjectBase
    {
        private System.Drawing.Icon     iconDialog;
        private System.Drawing.Icon     iconDefault;

        System.Drawing.Image imageUsedToCreateDefaultIcon;

        private bool                    iconDialogAssigned;

        private System.Drawing.Image    imageAverage;
        private System.Drawing.Image    imageAverageFromResource;
        private bool                    imageAverageAssigned;

        private System.Drawing.Image    imageCount;
        private System.Drawing.Image    imageCountFromResource;
        private bool                    imageCountAssigned;

        private System.Drawing.Image    imageMaximum;
        private System.Drawing.Image    imageMaximumFromResource;
        private bool                    imageMaximumAssigned;

        private System.Drawing.Image    imageMinimum;
        private System.Drawing.Image    imageMinimumFromResource;
        private bool                    imageMinimumAssigned;

        private System.Drawing.Image    imageNone;
        private System.Drawing.Image    imageNoneFromResource;
        private bool                    imageNoneAssigned;

        private System.Drawing.Image    imageSum;
        private System.Drawing.Image    imageSumFromResource;
        private bool                    imageSumAssigned;

        private UltraGridLayout layout;

        /// <summary>
        /// Constructor for the Summary Dialog setting class.
        /// </summary>
        public SummaryDialogSettings( UltraGridLayout layout )
        {
            this.layout = layout;
        }

        /// <summary>
        /// Called when the object is disposed.
        /// </summary>
        protected override void OnDispose()
        {
            object dummy = null;

            // Unhook from the last used resource bitmaps.
            if ( this.imageAverageFromResource != null )
            {
                // A resource bitmap is disposed only when the style cache reports a value and that
                // value is a different object. An image that the cache itself holds is not freed.
                if ( StyleUtils.GetCachedPropertyVal( this.layout, StyleUtils.CustomProperty.SummaryDialogImageAverage, out dummy ) &&
                    !object.Equals( dummy, this.imageAverageFromResource ) )
                    this.imageAverageFromResource.Dispose();

                this.imageAverageFromResource = null;
            }

            if ( this.imageCountFromResource != null )
            {
                if ( StyleUtils.GetCachedPropertyVal( this.layout, StyleUtils.CustomProperty.SummaryDialogImageCount, out dummy ) &&
                    !object.Equals( dummy, this.imageCountFromResource ) )
                    this.imageCountFromResource.Dispose();

                this.imageCountFromResource = null;
            }

            if ( this.imageMaximumFromResource != null )
            {
                if ( StyleUtils.GetCachedPropertyVal( this.layout, StyleUtils.CustomProperty.SummaryDialogImageMaximum, out dummy ) &&
                    !object.Equals( dummy, this.imageMaximumFromResource ) )
                    this.imageMaximumFromResource.Dispose();

                this.imageMaximumFromResource = null;
            }

            if ( this.imageMinimumFromResource != null )
            {
                if ( StyleUtils.GetCachedPropertyVal( this.layout, StyleUtils.CustomProperty.SummaryDialogImageMinimum, out dummy ) &&
                    !object.Equals( dummy, this.imageMinimumFromResource ) )
                    this.imageMinimumFromResource.Dispose();

                this.imageMinimumFromResource = null;
            }

            if ( this.imageNoneFromResource != null  )
            {
                if ( StyleUtils.GetCachedPropertyVal( this.layout, StyleUtils.CustomProperty.SummaryDialogImageNone, out dummy ) &&
                    !object.Equals( dummy, this.imageNoneFromResource ) )
                    this.imageNoneFromResource.Dispose();

                this.imageNoneFromResource = null;
            }

            if ( this.imageSumFromResource != null )
            {
                if ( StyleUtils.GetCachedPropertyVal( this.layout, StyleUtils.CustomProperty.SummaryDialogImageSum, out dummy ) &&
                    !object.Equals( dummy, this.imageSumFromResource ) )
                    this.imageSumFromResource.Dispose();

                this.imageSumFromResource = null;
            }

            if ( null != this.iconDefault )
			{
                // The default icon follows the same rule: it is disposed only when the cached
                // dialog icon is a different object.
                if ( StyleUtils.GetCachedPropertyVal( this.layout, StyleUtils.CustomProperty.SummaryDialogIcon, out dummy ) &&
                    !object.Equals( dummy, this.iconDefault ) )
                    this.iconDefault.Dispose();

                this.iconDefault = null;
			}

            // Images that were assigned by the caller are only dropped here, never disposed. This
            // object does not own them.
            this.iconDialog           = null;
            this.imageUsedToCreateDefaultIcon = null;

            this.imageAverage         = null;
            this.imageCount           = null;
            this.imageMaximum         = null;
            this.imageMinimum         = null;
            this.imageNone            = null;
            this.imageSum             = null;

            this.layout               = null;

            base.OnDispose();
        }

        #region Public Properties

        //
        #region IconDialog
        //
        /// <summary>
        /// Gets/Sets  icon property.
        /// </summary>
        [ LocalizedDescription("LD_SummaryDialogSettings_P_IconDialog") ]
        [ LocalizedCategory("LC_Appearance") ]        
        public Icon IconDialog
        {
            get
            {
                return this.IconDialogResolved;
            }

            set
            {
                // Assigning the same object as the default icon counts as unassigned. The field is
                // then left null and the property is not serialized.
                this.iconDialogAssigned = ( ! object.Equals( value, this.IconDefault ) );
                this.iconDialog = this.iconDialogAssigned ? value : null;

                // Cached style values are dirtied so that the next resolved read reflects the
                // change.
                StyleUtils.DirtyCachedPropertyVals( this.layout );
            }
        }

        /// <summary>
        /// Resets the IconDialog key to its default value.
        /// </summary>
        public void ResetIconDialog()
        {
			this.iconDialogAssigned  = false;
			this.iconDialog = null;
		}

        /// <summary>
        /// Determines if the IconDialog should be persited.
        /// </summary>
        public bool ShouldSerializeIconDialog()
        {
			return this.iconDialogAssigned;
		}

        /// <summary>
        /// Gets the resolved value of the IconDialog.
        /// </summary>
        public System.Drawing.Icon IconDialogResolved
        {
            get
            {
                // Resolution goes through the style cache. The default icon is passed as the
                // fallback only when no icon was assigned.
                return (System.Drawing.Icon)
                    StyleUtils.GetCachedPropertyVal( this.layout, StyleUtils.CustomProperty.CustomRowFiltersDialogIcon,
                    this.iconDialog, null, this.iconDialogAssigned ? null : this.IconDefault );
            }
        }
		

        #endregion
        //
        #region ImageAverage
        //
        /// <summary>
        /// Gets/Sets  ImageAverage property.
        /// </summary>
        [ LocalizedDescription("LD_SummaryDialogSettings_P_ImageAverage") ]
        [ LocalizedCategory("LC_Appearance") ]        
        public Image ImageAverage
        {
            get
            {
                return this.ImageAverageResolved;
            }

            set
            {
                // Assigning the built-in resource image itself counts as a reset rather than a
                // custom value, so it is not persisted. The same rule applies to the other images
                // below.
                this.imageAverageAssigned = (!object.Equals(value, this.ImageAverageFromResource)); 
                this.imageAverage = this.imageAverageAssigned ? value : null; 

                StyleUtils.DirtyCachedPropertyVals( this.layout );
            }
        }

        /// <summary>
        /// Resets the ImageAverage key to its default value.
        /// </summary>
        public void ResetImageAverage()
        {
			this.imageAverageAssigned  = false;
			this.imageAverage = null;
		}

        /// <summary>
        /// Determines if the ImageAverage should be persited.
        /// </summary>
        public bool ShouldSerializeImageAverage()
        {
			return this.imageAverageAssigned;
		}

		/// <summary>
		/// Gets the value of the ImageAverage.
		/// </summary>
        public System.Drawing.Image ImageAverageResolved
		{
			get
			{
				return (System.Drawing.Image)
					StyleUtils.GetCachedPropertyVal( this.layout, StyleUtils.CustomProperty.SummaryDialogImageAverage,
					this.imageAverage, null, this.imageAverageAssigned ? null : this.ImageAverageFromResource );

			}
		}
        

        #endregion
        //
        #region ImageCount
        //
        /// <summary>
        /// Gets/Sets  ImageCount property.
        /// </summary>
        [ LocalizedDescription("LD_SummaryDialogSettings_P_ImageCount") ]
        [ LocalizedCategory("LC_Appearance") ]        
        public Image ImageCount
        {
            get
            {
                return this.ImageCountResolved;
            }

            set
            {
                this.imageCountAssigned = (!object.Equals(value, this.ImageCountFromResource)); 
                this.imageCount = this.imageCountAssigned ? value : null; 

                StyleUtils.DirtyCachedPropertyVals( this.layout );
            }
        }

        /// <summary>
        /// Resets the ImageCount key to its default value.
        /// </summary>
        public void ResetImageCount()
        {
			this.imageCountAssigned  = false;
			this.imageCount = null;
		}

        /// <summary>
        /// Determines if the ImageCount should be persited.
        /// </summary>
        public bool ShouldSerializeImageCount()
        {
			return this.imageCountAssigned;
		}

		/// <summary>
		/// Gets the value of the ImageCount.
		/// </summary>
        public System.Drawing.Image ImageCountResolved
        {
            get
            {
                return ( System.Drawing.Image ) StyleUtils.GetCachedPropertyVal( this.layout, StyleUtils.CustomProperty.SummaryDialogImageCount,
                    this.imageCount, null, this.imageCountAssigned ? null : this.ImageCountFromResource );
            }
        }
        

        #endregion
        //
        #region ImageMaximum
        //
        /// <summary>
        /// Gets/Sets  ImageMaximum property.
        /// </summary>
        [ LocalizedDescription("LD_SummaryDialogSettings_P_ImageMaximum") ]
        [ LocalizedCategory("LC_Appearance") ]        
        public Image ImageMaximum
        {
            get
            {
                return this.ImageMaximumResolved;
            }

            set
            {
                this.imageMaximumAssigned = (!object.Equals(value, this.ImageMaximumFromResource)); 
                this.imageMaximum = this.imageMaximumAssigned ? value : null; 

                StyleUtils.DirtyCachedPropertyVals( this.layout );
            }
        }

        /// <summary>
        /// Resets the ImageMaximum key to its default value.
        /// </summary>
        public void ResetImageMaximum()
        {
			this.imageMaximumAssigned  = false;
			this.imageMaximum = null;
		}

        /// <summary>
        /// Determines if the ImageMaximum should be persited.
        /// </summary>
        public bool ShouldSerializeImageMaximum()
        {
			return this.imageMaximumAssigned;
		}

		/// <summary>
		/// Gets the value of the ImageMaximum.
		/// </summary>
		public System.Drawing.Image ImageMaximumResolved
		{
			get
			{
				return (System.Drawing.Image)
					StyleUtils.GetCachedPropertyVal( this.layout, StyleUtils.CustomProperty.SummaryDialogImageMaximum,
					this.imageMaximum, null, this.imageMaximumAssigned ? null : this.ImageMaximumFromResource );
			}
		}
        

        #endregion
        //
        #region ImageMinimum
        //
        /// <summary>
        /// Gets/Sets  ImageMinimum property.
        /// </summary>
        [ LocalizedDescription("LD_SummaryDialogSettings_P_ImageMinimum") ]
        [ LocalizedCategory("LC_Appearance") ]        
        public Image ImageMinimum
        {
            get
            {
                return this.ImageMinimumResolved;
            }

            set
            {
                this.imageMinimumAssigned = (!object.Equals(value, this.ImageMinimumFromResource)); 
                this.imageMinimum = this.imageMinimumAssigned ? value : null; 

                StyleUtils.DirtyCachedPropertyVals( this.layout );
            }
        }

        /// <summary>
        /// Resets the ImageMinimum key to its default value.
        /// </summary>
        public void ResetImageMinimum()
        {
			this.imageMinimumAssigned  = false;
			this.imageMinimum = null;
		}

        /// <summary>
        /// Determines if the ImageMinimum should be persited.
        /// </summary>
        public bool ShouldSerializeImageMinimum()
        {
			return this.imageMinimumAssigned;
		}

		/// <summary>
		/// Gets the value of the ImageMinimum.
		/// </summary>
		public System.Drawing.Image ImageMinimumResolved
		{
			get
			{
				return (System.Drawing.Image)
					StyleUtils.GetCachedPropertyVal( this.layout, StyleUtils.CustomProperty.SummaryDialogImageMinimum,
					this.imageMinimum, null, this.imageMinimumAssigned ? null : this.ImageMinimumFromResource );
			}
		}
        

        #endregion
        //
        #region ImageNone
        //
        /// <summary>
        /// Gets/Sets  ImageNone property.
        /// </summary>
        [ LocalizedDescription("LD_SummaryDialogSettings_P_ImageNone") ]
        [ LocalizedCategory("LC_Appearance") ]        
        public Image ImageNone
        {
            get
            {
                return this.ImageNoneResolved;
            }

            set
            {
                this.imageNoneAssigned = (!object.Equals(value, this.ImageNoneFromResource)); 
                this.imageNone = this.imageNoneAssigned ? value : null; 

                StyleUtils.DirtyCachedPropertyVals( this.layout );
            }
        }

        /// <summary>
        /// Resets the ImageNone key to its default value.
        /// </summary>
        public void ResetImageNone()
        {
			this.imageNoneAssigned  = false;
			this.imageNone = null;
		}

        /// <summary>
        /// Determines if the ImageNone should be persited.
        /// </summary>
        public bool ShouldSerializeImageNone()
        {
			return this.imageNoneAssigned;
		}

		/// <summary>
		/// Gets the value of the ImageNone.
		/// </summary>
		public System.Drawing.Image ImageNoneResolved
		{
			get
			{
				return (System.Drawing.Image)
					StyleUtils.GetCachedPropertyVal( this.layout, StyleUtils.CustomProperty.SummaryDialogImageNone,
					this.imageNone, null, this.imageNoneAssigned ? null : this.ImageNoneFromResource );
			}
		}
		

        #endregion
        //
        #region ImageSum
        //
        /// <summary>
        /// Gets/Sets  ImageSum property.
        /// </summary>
        [ LocalizedDescription("LD_SummaryDialogSettings_P_ImageSum") ]
        [ LocalizedCategory("LC_Appearance") ]        
        public Image ImageSum
        {
            get
            {
                return this.ImageSumResolved;
            }

            set
            {
                this.imageSumAssigned = (!object.Equals(value, this.ImageSumFromResource)); 
                this.imageSum = this.imageSumAssigned ? value : null; 

                StyleUtils.DirtyCachedPropertyVals( this.layout );
            }
        }

        /// <summary>
        /// Resets the ImageSum key to its default value.
        /// </summary>
        public void ResetImageSum()
        {
			this.imageSumAssigned  = false;
			this.imageSum = null;
		}

        /// <summary>
        /// Determines if the ImageSum should be persited.
        /// </summary>
        public bool ShouldSerializeImageSum()
        {
			return this.imageSumAssigned;
		}

		/// <summary>
		/// Gets the value of the ImageSum.
		/// </summary>
		public System.Drawing.Image ImageSumResolved
		{
			get
			{
				return (System.Drawing.Image)
					StyleUtils.GetCachedPropertyVal( this.layout, StyleUtils.CustomProperty.SummaryDialogImageSum,
					this.imageSum, null, this.imageSumAssigned ? null : this.ImageSumFromResource );
			}
		}
        

        #endregion
        #endregion Public Properties

        #region Non-Public Properties

        private System.Drawing.Icon IconDefault
        {
            get
            {
                System.Drawing.Image imageSummaryButton = this.layout.SummaryButtonImage;
                // The icon is rebuilt only when the layout's summary button image object changes.
                // Otherwise the cached icon is returned as it is.
                if ( !object.Equals( this.imageUsedToCreateDefaultIcon, imageSummaryButton ) )
                {
                    using ( Bitmap bmp = new Bitmap( imageSummaryButton ) )
                    {
                        // With no arguments, MakeTransparent makes the bitmap's lower-left pixel
                        // colour transparent.
                        bmp.MakeTransparent( );

                        // The icon is built from an HICON handle taken from the temporary bitmap.
                        // The bitmap is disposed when the using block ends, but the icon object is
                        // kept.
                        this.iconDefault = System.Drawing.Icon.FromHandle( bmp.GetHicon( ) );
                        this.imageUsedToCreateDefaultIcon = imageSummaryButton;
                    }
                }

                return this.iconDefault;
            }
        }

        private System.Drawing.Image ImageAverageFromResource
        {
            get
            {
                // Each resource image is loaded lazily on first use and cached until dispose.
                if ( this.imageAverageFromResource == null )
                    this.imageAverageFromResource = UltraGridLayout.GetImageFromResourse( "Images.SummaryDialog_Average.png" );

                return this.imageAverageFromResource;
            }
        }
    
        private System.Drawing.Image ImageCountFromResource
        {
            get
            {
                if ( this.imageCountFromResource == null )
                    this.imageCountFromResource = UltraGridLayout.GetImageFromResourse( "Images.SummaryDialog_Count.png" );

                return this.imageCountFromResource;
            }
        }
    
        private System.Drawing.Image ImageMaximumFromResource
        {
            get
            {
                if ( this.imageMaximumFromResource == null )
                    this.imageMaximumFromResource = UltraGridLayout.GetImageFromResourse( "Images.SummaryDialog_Max.png" );

                return this.imageMaximumFromResource;
            }
        }

        private System.Drawing.Image ImageMinimumFromResource
        {
            get
            {
                if ( this.imageMinimumFromResource == null )
                    this.imageMinimumFromResource = UltraGridLayout.GetImageFromResourse( "Images.SummaryDialog_Min.png" );

                return this.imageMinimumFromResource;
            }
        }

        private System.Drawing.Image ImageNoneFromResource
        {
            get
            {
                if ( this.imageNoneFromResource == null )
                    this.imageNoneFromResource = UltraGridLayout.GetImageFromResourse( "Images.SummaryDialog_None.png" );

                return this.imageNoneFromResource;
            }
        }

        private System.Drawing.Image ImageSumFromResource
        {
            get
            {
                if ( this.imageSumFromResource == null )
                    this.imageSumFromResource = UltraGridLayout.GetImageFromResourse( "Images.SummaryDialog_Sum.png" );

                return this.imageSumFromResource;
            }
        }
        #endregion Non-Public Properties
    }

    /// <summary>
    /// Specifies a UI Element used for the fixed summary display area on a row.
    /// </summary>
    public class FixedSummaryAreaUIElement : UIElement
    {
        internal FixedSummaryAreaUIElement( UIElement parent )
            : base( parent )
        {
        }

        #region Rows

        private RowsCollection Rows
        {
            get
            {
                return (RowsCollection)this.GetContext( typeof( RowsCollection ), true );
            }
        }

        #endregion Rows

        #region SummaryValues

        internal SummaryValuesCollection SummaryValues
        {
            get
            {
                return (SummaryValuesCollection)this.GetContext( typeof( SummaryValuesCollection ), true );
            }
        }

        #endregion SummaryValues

        #region InitAppearance
        /// <summary>
        /// Returns the FixedSummaryAreaUIElement's appearance
        /// </summary>
        /// <param name="appearance">The initialized appearance to be returned</param>
        /// <param name="requestedProps">The requested appearance props.</param>
        protected override void InitAppearance(
            ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps )
        {
        }

        #endregion InitAppearance

        #region SummaryDisplayAreaContext

        internal SummaryDisplayAreaContext SummaryDisplayAreaContext
        {
            get
            {
                return (SummaryDisplayAreaContext)this.GetContext( typeof( SummaryDisplayAreaContext ) );
            }
        }

        #endregion SummaryDisplayAreaContext

        #region BorderStyle

        /// <summary>
        /// Specifies the border style for the element.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                // No border is drawn here. The line elements inside draw all the borders.
                return UIElementBorderStyle.None;
            }
        }

        #endregion BorderStyle

        #region DrawBackColor

        /// <summary>
        /// Override this to draw the background color.
        /// </summary>
        /// <param name="drawParams">Parameters that can be used when drawing the element.</param>
        protected override void DrawBackColor( ref UIElementDrawParams drawParams )
        {
            // Do nothing because the borders are drawn entirely by fixed summary line elements
            // and we do not want any background drawn behind that.
            // 
        }

        #endregion DrawBackColor

        #region PositionChildElements

        /// <summary>
        /// Positions the child elements.
        /// </summary>
        protected override void PositionChildElements( )
        {
            // The current children are detached so that matching elements can be pulled out and
            // reused below. Whatever is left over is cleared at the end.
            var existingChildElements = this.childElementsCollection;
            this.childElementsCollection = null;

            var rows = this.Rows;
            if ( null == rows )
                return;

            UltraGridBand band = rows.Band;
            if ( !band.HasSummaries )
                return;

            var summaryValues = rows.SummaryValues;
            if ( null == summaryValues )
                return;

            Rectangle rect = this.RectInsideBorders;

            // Lines are read by index until a height of zero or less is returned. That ends the
            // loop, so an area with no fixed summary lines gets no children.
            for ( int i = 0; ; i++ )
            {
                int lineHeight = summaryValues.GetFixedSummaryLineHeight( this.SummaryDisplayAreaContext, i );

                if ( lineHeight <= 0 )
                    break;

                var element = (FixedSummaryLineUIElement)
                    Infragistics.Win.UIElement.ExtractExistingElement( existingChildElements, typeof( FixedSummaryLineUIElement ), true );
                
                if ( null == element )
                    element = new FixedSummaryLineUIElement( this, i );
                else
                    element.Initialize( i );

                Rectangle elementRect = rect;
                elementRect.Height = lineHeight;

                bool isFirstFixedSummaryLine = 0 == i;
                if ( !isFirstFixedSummaryLine )
                {
                    // Every line after the first is moved up by the border thickness when adjacent
                    // borders can merge. Its top border then draws over the bottom border of the
                    // line above, and the two show as one.
                    if ( band.Layout.CanMergeAdjacentBorders( band.BorderStyleSummaryValueResolved ) )
                    {
                        int borderThickness = band.Layout.GetBorderThickness( band.BorderStyleSummaryValueResolved );
                        elementRect.Y -= borderThickness;
                    }
                }

                // The last line is stretched down to the bottom of the area, so rounding or extra
                // height leaves no gap below the final line.
                bool isLastFixedSummaryLine = summaryValues.GetFixedSummaryLineHeight( this.SummaryDisplayAreaContext, 1 + i ) <= 0;
                if ( isLastFixedSummaryLine )
                    elementRect.Height = rect.Bottom - elementRect.Top;

                // Update the rect.
                //
                rect.Height = rect.Bottom - elementRect.Bottom;
                rect.Y = elementRect.Bottom;

                element.Rect = elementRect;
                this.ChildElements.Add( element );
            }

            if ( null != existingChildElements )
                existingChildElements.Clear( );
        }

        #endregion PositionChildElements
    }

    /// <summary>
    /// Specifies a UI Element used for the free-form summary display area on a row.
    /// </summary>
    public class FreeFormSummaryAreaUIElement : UIElement
    {
        internal FreeFormSummaryAreaUIElement( UIElement parent )
            : base( parent )
        {
        }

        #region Rows

        private RowsCollection Rows
        {
            get
            {
                return (RowsCollection)this.GetContext( typeof( RowsCollection ), true );
            }
        }

        #endregion Rows

        #region SummaryValues

        internal SummaryValuesCollection SummaryValues
        {
            get
            {
                return (SummaryValuesCollection)this.GetContext( typeof( SummaryValuesCollection ), true );
            }
        }

        #endregion SummaryValues

        #region SummaryDisplayAreaContext

        internal SummaryDisplayAreaContext SummaryDisplayAreaContext
        {
            get
            {
                return (SummaryDisplayAreaContext)this.GetContext( typeof( SummaryDisplayAreaContext ) );
            }
        }

        #endregion SummaryDisplayAreaContext

        #region InitAppearance
        /// <summary>
        /// Returns the FreeFormSummaryAreaUIElement's appearance
        /// </summary>
        /// <param name="appearance">The initialized appearance to be returned</param>
        /// <param name="requestedProps">The requested appearance props.</param>
        protected override void InitAppearance(
            ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps )
        {
        }

        #endregion InitAppearance

        #region BorderStyle

        /// <summary>
        /// Specifies the border style for the element.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.None;
            }
        }

        #endregion BorderStyle

        #region DrawBackColor

        /// <summary>
        /// Override this to draw the background color.
        /// </summary>
        /// <param name="drawParams">Parameters that can be used when drawing the element.</param>
        protected override void DrawBackColor( ref UIElementDrawParams drawParams )
        {
            // Do nothing because the borders are drawn entirely by free-form summary line elements
            // and we do not want any background drawn behind that.
            // 
        }

        #endregion DrawBackColor

        #region PositionChildElements

        /// <summary>
        /// Positions the child elements.
        /// </summary>
        protected override void PositionChildElements( )
        {
            var existingChildElements = this.childElementsCollection;
            this.childElementsCollection = null;

            var rows = this.Rows;
            if ( null == rows )
                return;

            UltraGridBand band = rows.Band;
            if ( !band.HasSummaries )
                return;

            var summaryValues = rows.SummaryValues;
            if ( null == summaryValues )
                return;

            Rectangle rect = this.RectInsideBorders;

            // This works the same way as the fixed summary area: lines are read by index until the
            // height is zero or less.
            for ( int i = 0; ; i++ )
            {
                int lineHeight = summaryValues.GetFreeFormSummaryLineHeight( this.SummaryDisplayAreaContext, i );

                if ( lineHeight <= 0 )
                    break;

                var element = (FreeFormSummaryLineUIElement)
                    Infragistics.Win.UIElement.ExtractExistingElement( existingChildElements, typeof( FreeFormSummaryLineUIElement ), true );
                
                if ( null == element )
                    element = new FreeFormSummaryLineUIElement( this, i );
                else
                    element.Initialize( i );

                Rectangle elementRect = rect;
                elementRect.Height = lineHeight;

                bool isFirstLine = 0 == i;
                if ( !isFirstLine )
                {
                    // Lines after the first overlap the previous line by one border thickness when
                    // borders merge, so the shared edge is drawn once.
                    if ( band.Layout.CanMergeAdjacentBorders( band.BorderStyleSummaryValueResolved ) )
                    {
                        int borderThickness = band.Layout.GetBorderThickness( band.BorderStyleSummaryValueResolved );
                        elementRect.Y -= borderThickness;
                    }
                }

                // The final free-form line takes all remaining height down to the bottom of the
                // area.
                bool isLastLine = summaryValues.GetFreeFormSummaryLineHeight( this.SummaryDisplayAreaContext, 1 + i ) <= 0;
                if ( isLastLine )
                    elementRect.Height = rect.Bottom - elementRect.Top;

                // Update the rect.
                //
                rect.Height = rect.Bottom - elementRect.Bottom;
                rect.Y = elementRect.Bottom;

                element.Rect = elementRect;
                this.ChildElements.Add( element );
            }

            if ( null != existingChildElements )
                existingChildElements.Clear( );
        }

        #endregion PositionChildElements
    }

    /// <summary>
    /// Specifies a UI Element used for a line in free form summary display area on a row.
    /// </summary>
    public class FreeFormSummaryLineUIElement : UIElement
    {
        #region Private vars

        /// <summary>
        /// -1 marks that no level has been set yet. Initialize replaces it for every constructed
        /// element.
        /// </summary>
        private int level = -1;

        #endregion Private vars

        internal FreeFormSummaryLineUIElement( UIElement parent, int level ) : base( parent ) 
        {
            this.Initialize( level );
        }

        internal void Initialize( int level )
        {
            // Levels are zero-based indexes into the free-form lines. A negative level is rejected
            // here, so the -1 start value never stays on a constructed element.
            if ( level < 0 )
                throw new ArgumentOutOfRangeException( Shared.SR.GetString( "LE_ArgumentOutOfRangeException_148" ), level,
                    Shared.SR.GetString( "LE_ArgumentOutOfRangeException_344" ) );

            this.level = level;
        }

        #region Rows

        private RowsCollection Rows
        {
            get
            {
                return (RowsCollection)this.GetContext( typeof( RowsCollection ), true );
            }
        }

        #endregion Rows

        #region InitAppearance
        /// <summary>
        /// Returns the FreeFormSummaryLineUIElement's appearance
        /// </summary>
        /// <param name="appearance">The initialized appearance to be returned</param>
        /// <param name="requestedProps">The requested appearance props.</param>
        protected override void InitAppearance(
            ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps )
        {
        }

        #endregion InitAppearance

        #region SummaryDisplayAreaContext

        internal SummaryDisplayAreaContext SummaryDisplayAreaContext
        {
            get
            {
                return (SummaryDisplayAreaContext)this.GetContext( typeof( SummaryDisplayAreaContext ) );
            }
        }

        #endregion SummaryDisplayAreaContext

        #region BorderStyle

        /// <summary>
        /// Specifies the border style for the element.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.None;
            }
        }

        #endregion BorderStyle

        #region DrawBackColor

        /// <summary>
        /// Override this to draw the background color.
        /// </summary>
        /// <param name="drawParams">Parameters that can be used when drawing the element.</param>
        protected override void DrawBackColor( ref UIElementDrawParams drawParams )
        {
            // Do nothing because the borders are drawn entirely by summary value elements
            // and we do not want any background drawn behind that.
            // 
        }

        #endregion DrawBackColor

        #region PositionChildElements

        /// <summary>
        /// Positions the child elements.
        /// </summary>
        protected override void PositionChildElements( )
        {
            var existingChildElements = this.childElementsCollection;
            this.childElementsCollection = null;

            var rows = this.Rows;
            if ( null == rows )
                return;

            UltraGridBand band = rows.Band;
            if ( !band.HasSummaries )
                return;

            var summaryValues = rows.SummaryValues;
            if ( null == summaryValues )
                return;

            var summaries = band.Summaries;

            // This collects the free-form summaries that belong to this line's level within the
            // current display area context.
            var lineSummaries = new List<SummarySettings>( );
            summaries.GetFreeFormSummariesForLevel( this.SummaryDisplayAreaContext, this.level, lineSummaries );

            Rectangle rect = this.RectInsideBorders;
            bool areBordersMerged = band.Layout.CanMergeAdjacentBorders( band.BorderStyleSummaryValueResolved );
            int borderThickness = band.Layout.GetBorderThickness( band.BorderStyleSummaryValueResolved );

            for ( int i = 0; i < lineSummaries.Count; i++ )
            {
                SummarySettings summarySetting = lineSummaries[i];
                // A null entry in the level's list is skipped, not treated as an error.
                if ( null == summarySetting )
                    continue;

                // The missing-value check after the assert lets release builds skip the summary
                // instead of failing.
                var summaryValue = summaryValues.GetSummaryValueFor( summarySetting );
                Debug.Assert( null != summaryValue );
                if ( null == summaryValue )
                    continue;

                // Summaries don't overwrite each other, so the available space
                // is divided up into three parts.
                var elementRect = rect;
                // Each summary gets a third of the line's width, placed by its SummaryPosition, so
                // up to three summaries can share one line without overlapping. Example: a width
                // of 100 gives thirds of 33, and the left-over 1 pixel goes to the right part.
                elementRect.Width /= 3;

                // To ensure we cover the whole width
                int leftoverWidth = rect.Width % 3;

                // Only Left, Center and Right are placed. Any other position skips the summary
                // entirely, so no element is reused or created for it.
                switch( summarySetting.SummaryPosition )
                {
                    case SummaryPosition.Left:
                        break;
                    case SummaryPosition.Center:
                        // Center starts one third in. With merged borders it is moved left and
                        // widened by the border thickness, so its left border lands on the left
                        // part's right border instead of beside it.
                        elementRect.X += elementRect.Width;
                        // To get around the merged border issue below, we need to shift the borders
                        if ( areBordersMerged )
                        {
                            elementRect.X -= borderThickness;
                            elementRect.Width += borderThickness;
                        }
                        break;
                    case SummaryPosition.Right:
                        // Right starts two thirds in and takes the remainder of the division by 3,
                        // so the three parts together always cover the full width.
                        elementRect.X += ( 2 * elementRect.Width );
                        // Add the left over piece here
                        elementRect.Width += leftoverWidth;

                        // The "merged" border concept adjusts the borders so you 
                        // can only tell one border is drawn but in reality it's two
                        // overlapping each other. However, we've broken up this line
                        // into three pieces, so we don't have to worry about overlapping
                        // anymore, but we do have to widen the right border so it completely
                        // overlaps the line
                        if ( areBordersMerged )
                        {
                            // The shift keeps the full width intact. Only the start moves left by
                            // the border thickness, so the right edge stays at the line's right
                            // edge.
                            elementRect.X -= borderThickness;
                            elementRect.Width += borderThickness;
                        }

                        break;
                    default:
                        continue;
                }

                var element = (SummaryValueUIElement)
                    Infragistics.Win.UIElement.ExtractExistingElement( existingChildElements, typeof( SummaryValueUIElement ), true );
                
                // An existing SummaryValueUIElement is reused when one is available. Otherwise a
                // new one is created.
                if ( null == element )
                    element = new SummaryValueUIElement( this, summaryValue );
                else
                    element.Initialize( summaryValue );

                element.Rect = elementRect;
                this.ChildElements.Add( element );
            }

            // Elements that were not reused are cleared away, so stale summaries do not remain as
            // children.
            if ( null != existingChildElements )
                existingChildElements.Clear( );
        }

        #endregion PositionChildElements
    }
}
