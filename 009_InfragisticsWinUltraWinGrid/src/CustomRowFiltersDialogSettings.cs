using System;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Class containing properties to specify the icon as well as image for buttons for the row filter dialog.
	/// </summary>
	public class CustomRowFiltersDialogSettings : SubObjectBase
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="layout">Reference to layout for accessing settings object.</param>
		public CustomRowFiltersDialogSettings(UltraGridLayout layout)
		{
			this.layout = layout;
		}

		/// <summary>
		/// Releases references, disposes objects, and resets variables in preparation for garbage collection.
		/// </summary>
		protected override void OnDispose()
		{
			object unresolvedPropValue = null;

			if (this.imageAddButtonFromResource != null)
			{
				bool attemptToDispose = StyleUtils.GetCachedPropertyVal(this.layout, StyleUtils.CustomProperty.CustomRowFiltersDialogImageAddButton, out unresolvedPropValue) &&
										!object.Equals(unresolvedPropValue, this.imageAddButtonFromResource);

				if (attemptToDispose)
					this.imageAddButtonFromResource.Dispose();
				
				this.imageAddButtonFromResource = null;
			}
			if (this.imageDeleteButtonFromResource != null)
			{
				bool attemptToDispose = StyleUtils.GetCachedPropertyVal(this.layout, StyleUtils.CustomProperty.CustomRowFiltersDialogImageDeleteButton, out unresolvedPropValue) &&
										!object.Equals(unresolvedPropValue, this.imageDeleteButtonFromResource);

				if (attemptToDispose)
					this.imageDeleteButtonFromResource.Dispose();
				
				this.imageDeleteButtonFromResource = null;
			}
			if (this.iconDefault != null)
			{
				bool attemptToDispose = StyleUtils.GetCachedPropertyVal(this.layout, StyleUtils.CustomProperty.CustomRowFiltersDialogIcon, out unresolvedPropValue) && 
										!object.Equals(unresolvedPropValue, this.iconDefault);

				if (attemptToDispose)
					this.iconDefault.Dispose();

				this.iconDefault = null;
			}

			this.iconDialog = null;
			this.imageUsedToCreateDefaultIcon = null;
			this.imageAddButton = null;
			this.imageDeleteButton = null;

			this.layout = null;

			base.OnDispose();
		}

		#region Properties

		#region IconDialog
		/// <summary>
		/// Gets/sets the drop-down button's icon used by the dialog window. 
		/// This is a new feature for the Custom Row Filters Dialog,
		/// and is not supported for the standard dialog shown when user clicks the column's drop-down button, 
		/// then selects Custom.
		/// </summary>
		public System.Drawing.Icon IconDialog 
		{
			get { return this.IconDialogResolved; }
			set
			{
				// Assigning the default icon counts as a reset, keeping ShouldSerializeIconDialog
				// false.
				this.iconDialogAssigned = !Object.Equals(value, this.IconDefault);
				this.iconDialog = this.iconDialogAssigned ? value : null;
				// Cached resolved values are invalidated so the next read reflects the new
				// assignment.
				StyleUtils.DirtyCachedPropertyVals( this.layout );
			}
		}

		/// <summary>
		/// Resets the icon to its default value, which is determined based on the current value of FilterButtonImage property of the band.
		/// </summary>
		public void ResetIconDialog()
		{
			this.iconDialogAssigned = false;
			this.iconDialog = null;
		}

		/// <summary>
		/// Gets a value indicating whether 'IconDialog' has been set to a non-default value.
		/// </summary>
		public bool ShouldSerializeIconDialog() { return this.iconDialogAssigned; }

		/// <summary>
		/// Gets the resolved 'IconDialog._Icon' value.
		/// </summary>
		public System.Drawing.Icon IconDialogResolved 
		{ 
			get 
			{ 
				// The default icon is supplied as the fallback only when nothing has been
				// assigned.
				return (System.Drawing.Icon)StyleUtils.GetCachedPropertyVal( this.layout, 
					StyleUtils.CustomProperty.CustomRowFiltersDialogIcon, this.iconDialog, null, this.iconDialogAssigned ? null : this.IconDefault );
			} 
		}
		#endregion // IconDialog

		#region ImageAddButton
		/// <summary>
		/// Gets/sets the image on a button that adds a condition for the custom row filters dialog.
		/// </summary>
		public System.Drawing.Image ImageAddButton 
		{
			get { return this.ImageAddButtonResolved; }
			set 
			{ 
				this.imageAddButtonAssigned = !(object.Equals(value, this.ImageAddButtonFromResource));
				this.imageAddButton = this.imageAddButtonAssigned ? value : null;
				StyleUtils.DirtyCachedPropertyVals( this.layout ); 
			} 
		}

		/// <summary>
		/// Resets the ImageAddButton to its default value.
		/// </summary>
		public void ResetImageAddButton()
		{
			this.imageAddButtonAssigned = false;
			this.imageAddButton = null;
		}

		/// <summary>
		/// Gets a value indicating whether 'ImageAddButton' has been set to a non-default value.
		/// </summary>
		public bool ShouldSerializeImageAddButton() { return this.imageAddButtonAssigned; }

		/// <summary>
		/// Gets the resolved 'ImageSetting.ImageAddButton' value.
		/// </summary>
		public System.Drawing.Image ImageAddButtonResolved 
		{ 
			get 
			{ 
				return (System.Drawing.Image)StyleUtils.GetCachedPropertyVal( this.layout, 
					StyleUtils.CustomProperty.CustomRowFiltersDialogImageAddButton, this.imageAddButton, null, this.imageAddButtonAssigned ? null : this.ImageAddButtonFromResource );
			} 
		}
		#endregion // ImageAddButton

		#region ImageDeleteButton
		/// <summary>
		/// Gets/sets the image drawn on a button that deletes a condition for the custom row filters dialog.
		/// </summary>
		public System.Drawing.Image ImageDeleteButton 
		{
			get { return this.ImageDeleteButtonResolved; } 
			set 
			{ 
				this.imageDeleteButtonAssigned = !(object.Equals(value, this.ImageDeleteButtonFromResource));
				this.imageDeleteButton = this.imageDeleteButtonAssigned ? value : null;
				StyleUtils.DirtyCachedPropertyVals( this.layout ); 
			} 
		}

		/// <summary>
		/// Resets the ImageDeleteButton to its default value.
		/// </summary>
		public void ResetImageDeleteButton()
		{
			this.imageDeleteButtonAssigned = false;
			this.imageDeleteButton = null;
		}

		/// <summary>
		/// Gets a value indicating whether 'ImageDeleteButton' has been set to a non-default value.
		/// </summary>
		public bool ShouldSerializeImageDeleteButton() { return this.imageDeleteButtonAssigned; }

		/// <summary>
		/// Gets the resolved 'ImageSetting.ImageDeleteButton' value.
		/// </summary>
		public System.Drawing.Image ImageDeleteButtonResolved 
		{ 
			get 
			{ 
				return (System.Drawing.Image)StyleUtils.GetCachedPropertyVal( this.layout, 
					StyleUtils.CustomProperty.CustomRowFiltersDialogImageDeleteButton, this.imageDeleteButton, null, this.imageDeleteButtonAssigned ? null : this.ImageDeleteButtonFromResource );
			} 
		}
		#endregion // ImageDeleteButton
		#endregion
		
		#region IconDefault

		/// <summary>
		/// Rebuilt only when the layout's filter drop-down image changes; otherwise the cached icon
		/// is reused.
		/// </summary>
		private System.Drawing.Icon IconDefault
		{
			get
			{
				System.Drawing.Image currentImage = this.layout.FilterDropDownButtonImage;

				if ( ! object.Equals( this.imageUsedToCreateDefaultIcon, currentImage ) )
				{
					// The bitmap is disposed after GetHicon, while the icon built from that handle
					// is kept.
					using ( System.Drawing.Bitmap bmp = new System.Drawing.Bitmap( currentImage ) )
					{
						bmp.MakeTransparent();
						this.iconDefault = System.Drawing.Icon.FromHandle( bmp.GetHicon() );
						this.imageUsedToCreateDefaultIcon = currentImage;
					}
				}

				return this.iconDefault;
			}
		}

		/// <summary>
		/// Image used that is resolved from the embedded resources.
		/// </summary>
		private System.Drawing.Image ImageAddButtonFromResource
		{
			get
			{
				if (this.imageAddButtonFromResource == null)
				{
					this.imageAddButtonFromResource = UltraGridLayout.GetImageFromResourse("Images.CustomRowFiltersDialog_Plus.png");
				}
				return this.imageAddButtonFromResource;
			}
		}

		/// <summary>
		/// Image used that is resolved from the embedded resources.
		/// </summary>
		private System.Drawing.Image ImageDeleteButtonFromResource
		{
			get
			{
				if (this.imageDeleteButtonFromResource == null)
				{
					this.imageDeleteButtonFromResource = UltraGridLayout.GetImageFromResourse("Images.CustomRowFiltersDialog_Minus.png");
				}
				return this.imageDeleteButtonFromResource;
			}
		}
		#endregion IconDefault

		#region Member Variables

		private System.Drawing.Icon iconDialog;
		private System.Drawing.Icon iconDefault;
		private System.Drawing.Image imageUsedToCreateDefaultIcon;
		private bool iconDialogAssigned = false;

		private System.Drawing.Image imageAddButton;
		private System.Drawing.Image imageAddButtonFromResource;
		private bool imageAddButtonAssigned = false;

		private System.Drawing.Image imageDeleteButton;
		private System.Drawing.Image imageDeleteButtonFromResource;
		private bool imageDeleteButtonAssigned = false;

		private UltraGridLayout layout;
		#endregion // Member Variables
	}
}
