using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The images the row selectors show for the states of a row (active, changed, add row, and
	/// their combinations) in place of the grid's own icons.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class RowSelectorImageInfo : SubObjectBase
	{
		#region RowState

		/// <summary>
		/// The states of a row a row selector image is chosen by.
		/// </summary>
		[Flags]
		public enum RowState
		{
			Default = 0,
			Active = 0x1,
			DataChanged = 0x2,
			AddNewRow = 0x4,
			ActiveAndDataChanged = Active | DataChanged,
			ActiveAndAddNew = Active | AddNewRow
		}

		#endregion // RowState

		#region Private Members

		private UltraGridLayout layout;
		private Image activeRowImage;
		private Image dataChangedImage;
		private Image addNewRowImage;
		private Image activeAndDataChangedImage;
		private Image activeAndAddNewRowImage;

		#endregion // Private Members

		#region Constructor

		internal RowSelectorImageInfo( UltraGridLayout layout )
		{
			this.layout = layout;
		}

		#endregion // Constructor

		#region Images

		/// <summary>
		/// The image of the active row.
		/// </summary>
		public Image ActiveRowImage
		{
			get { return this.activeRowImage; }
			set { this.activeRowImage = value; this.OnChanged( ); }
		}

		/// <summary>
		/// The image of a row whose data has changed.
		/// </summary>
		public Image DataChangedImage
		{
			get { return this.dataChangedImage; }
			set { this.dataChangedImage = value; this.OnChanged( ); }
		}

		/// <summary>
		/// The image of an add row.
		/// </summary>
		public Image AddNewRowImage
		{
			get { return this.addNewRowImage; }
			set { this.addNewRowImage = value; this.OnChanged( ); }
		}

		/// <summary>
		/// The image of the active row whose data has changed.
		/// </summary>
		public Image ActiveAndDataChangedImage
		{
			get { return this.activeAndDataChangedImage; }
			set { this.activeAndDataChangedImage = value; this.OnChanged( ); }
		}

		/// <summary>
		/// The image of the active add row.
		/// </summary>
		public Image ActiveAndAddNewRowImage
		{
			get { return this.activeAndAddNewRowImage; }
			set { this.activeAndAddNewRowImage = value; this.OnChanged( ); }
		}

		#endregion // Images

		#region Resolved images

		internal Image ActiveRowImageResolved
		{
			get { return this.activeRowImage; }
		}

		internal Image DataChangedImageResolved
		{
			get { return this.dataChangedImage; }
		}

		internal Image AddNewRowImageResolved
		{
			get { return this.addNewRowImage; }
		}

		// A combined state without its own image shows the image of the active row.
		internal Image ActiveAndDataChangedImageResolved
		{
			get { return null != this.activeAndDataChangedImage ? this.activeAndDataChangedImage : this.activeRowImage; }
		}

		internal Image ActiveAndAddNewRowImageResolved
		{
			get { return null != this.activeAndAddNewRowImage ? this.activeAndAddNewRowImage : this.activeRowImage; }
		}

		// Images the user set are drawn as they are; without one, the grid's icon is colorized
		// with the row selector's fore color.
		internal bool ShouldColorizeActiveRowImage { get { return null == this.ActiveRowImageResolved; } }
		internal bool ShouldColorizeDataChangedImage { get { return null == this.DataChangedImageResolved; } }
		internal bool ShouldColorizeAddNewRowImage { get { return null == this.AddNewRowImageResolved; } }
		internal bool ShouldColorizeActiveAndDataChangedImage { get { return null == this.ActiveAndDataChangedImageResolved; } }
		internal bool ShouldColorizeActiveAndAddNewRowImage { get { return null == this.ActiveAndAddNewRowImageResolved; } }

		#endregion // Resolved images

		#region Methods

		private void OnChanged( )
		{
			if ( null != this.layout )
				this.layout.DirtyGridElement( );

			this.NotifyPropChange( PropertyIds.RowSelectorAppearance );
		}

		/// <summary>
		/// True when any image is set.
		/// </summary>
		public bool ShouldSerialize( )
		{
			return null != this.activeRowImage || null != this.dataChangedImage || null != this.addNewRowImage
				|| null != this.activeAndDataChangedImage || null != this.activeAndAddNewRowImage;
		}

		/// <summary>
		/// Clears every image.
		/// </summary>
		public void Reset( )
		{
			this.activeRowImage = null;
			this.dataChangedImage = null;
			this.addNewRowImage = null;
			this.activeAndDataChangedImage = null;
			this.activeAndAddNewRowImage = null;
			this.OnChanged( );
		}

		/// <summary>
		/// Returns an empty string so the property grid shows no text for the object.
		/// </summary>
		public override string ToString( )
		{
			return string.Empty;
		}

		#endregion // Methods
	}
}
