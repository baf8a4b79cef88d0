using System;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// A read-only object that describes a single page in a print job that has been previewed.
	/// </summary>
	public class UltraPreviewPageInfo : SubObjectBase
	{
		#region Member Variables

		private Image	image;
		private int		pageNumber;
		private Size	physicalSize;
		private Rectangle marginBounds;
		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// The image and physical size are filled in later through InitializePreviewPageInfo; until
		/// then Image is null and PhysicalSize is empty.
		/// </summary>
		internal UltraPreviewPageInfo(int pageNumber, Rectangle marginBounds)
		{		
			this.pageNumber = pageNumber;	
			this.marginBounds = marginBounds;
		}
		#endregion Constructor

		#region Public Properties

		/// <summary>
		/// Gets the image of the preview page.
		/// </summary>
		public System.Drawing.Image Image
		{		
			get { return this.image; }
		}

		/// <summary>
		/// Gets the height and width of the preview <see cref="PhysicalSize"/> page derived from the print document.
		/// </summary>
		public System.Drawing.Size PhysicalSize
		{
			get { return this.physicalSize; }
		}

		/// <summary>
		/// Gets the size and location of the preview printable area derived from the print document.
		/// </summary>
		public System.Drawing.Rectangle MarginBounds
		{
			get { return this.marginBounds; }
		}

		/// <summary>
		/// Gets the page number.
		/// </summary>
		public int PageNumber
		{
			get { return this.pageNumber; }
		}
		#endregion Public Properties

		#region Internal Methods

		// used to initialize the properties above, after releasing the PrintPreviewGraphics and image of the page.
		internal void InitializePreviewPageInfo( System.Drawing.Image image, System.Drawing.Size physicalSize )
		{
			// The page takes ownership of the image and disposes it in OnDispose, so callers must
			// not dispose it themselves.
			this.image = image;
			this.physicalSize = physicalSize;
		}

		#endregion Internal Methods

		#region Overrides

		/// <summary>
		/// Releases the image of the page.
		/// </summary>
		protected override void OnDispose()
		{
			if ( this.image != null )
			{
				// Set to null after disposal so that Image never hands out a disposed bitmap.
				this.image.Dispose();
				this.image = null;
			}

			base.OnDispose();
		}
		#endregion Overrides
	}


	/// <summary>
	/// A read-only collection of <see cref="UltraPreviewPageInfo"/> objects.
	/// </summary>
	public class UltraPreviewPageInfoCollection : SubObjectsCollectionBase, System.Collections.IEnumerable
	{		
		#region Member Variables
		
		/// <summary>
		/// Both flags start as true, so an empty or one-page collection counts as uniform until
		/// CheckForEqualPageSize finds otherwise.
		/// </summary>
		private bool	allPagesHaveSameSize = true;
		private bool	allPagesHaveSameMargins = true;

		#endregion Member Variables

		#region Constructor
		
		internal UltraPreviewPageInfoCollection(){}
		#endregion Constructor

		#region Public Properties

		/// <summary>
		/// Returns the <see cref="UltraPreviewPageInfo"/> object at the specified index.
		/// </summary>
		public UltraPreviewPageInfo this[int index]
		{			
			get { return this.GetItem(index) as UltraPreviewPageInfo; }
		}
		#endregion Public Properties

		#region Internal Properties

		internal bool AllPagesHaveSameSize
		{
			get { return this.allPagesHaveSameSize; }
		}

		internal bool AllPagesHaveSameMargins
		{
			get { return this.allPagesHaveSameMargins; }
		}
		#endregion Internal Properties
		
		#region Internal Methods

		internal UltraPreviewPageInfo Add(int pageNumber, Rectangle marginBounds)
		{
			UltraPreviewPageInfo ret = new UltraPreviewPageInfo(pageNumber, marginBounds);

			this.InternalAdd(ret);               

			return ret;
		}

		/// <summary>
		/// Call this after every page has been initialized; a page whose size has not been set yet
		/// would count as a different size.
		/// </summary>
		internal void CheckForEqualPageSize()
		{
			this.allPagesHaveSameSize = true;
			this.allPagesHaveSameMargins = true;

			// With zero or one page there is nothing to compare, so both flags stay true.
			if ( this.Count > 1 )
			{
				Size s = this[0].PhysicalSize;
				Rectangle m = this[0].MarginBounds;

				for ( int i = 1; i < this.Count; i++ )
				{
					if ( this.allPagesHaveSameSize && s != this[i].PhysicalSize )
					{
						this.allPagesHaveSameSize = false;
					}

					if ( this.allPagesHaveSameMargins && m != this[i].MarginBounds )
					{
						this.allPagesHaveSameMargins = false;
					}

					// Stop scanning once both flags are false, because no later page can set them
					// back to true.
					if ( !this.allPagesHaveSameSize 
						&& !this.allPagesHaveSameMargins )
					{
						break; 
					}
				}
			}
		}
		#endregion Internal Methods

		#region Protected Methods
		
		/// <summary>
		/// Creates an array sized to hold the items of the collection.
		/// </summary>
		protected override object[] CreateArray()
		{
			return new UltraPreviewPageInfo[this.Count];
		}

		#endregion Protected Methods
		
		#region Protected Properties

		/// <summary>
		/// Returns an array of all preview page info objects.
		/// </summary>
		public override object[] All
		{
			get
			{
				return base.All;
			}
			set
			{
				// The collection is read-only, so the whole array cannot be replaced; pages are
				// added only through Add.
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// The initial capacity of the array that is used to store the collection. 
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 50; }
		}

		/// <summary>
		/// Returns true if the collection is read-only. 
		/// </summary>
		public override bool IsReadOnly
		{
			get { return true; }
		}
		#endregion Protected Properties

		#region Overrides

		/// <summary>
		/// Clean up the collection.
		/// </summary>
		protected override void OnDispose()
		{
			// The items own their page images, so disposing the collection releases every page
			// image along with it.
			this.DisposeCollectionItems();

			base.OnDispose();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new UltraPreviewPageInfoCollectionEnumerator(this);
		}
		#endregion Overrides

		#region UltraPreviewPageInfoCollectionEnumerator
		/// <summary>
		/// An enumerator for the <see cref="UltraPreviewPageInfoCollection"/>.
		/// </summary>
		public class UltraPreviewPageInfoCollectionEnumerator : DisposableObjectEnumeratorBase
		{
			private UltraPreviewPageInfoCollection collection;

			/// <summary>
			/// An object to be used in the enumeration.
			/// </summary>
			public UltraPreviewPageInfoCollectionEnumerator(UltraPreviewPageInfoCollection collection) : base (collection)
			{
				this.collection = collection;
			}

			/// <summary>
			/// Returns the current <see cref="UltraPreviewPageInfo"/> object in the collection.
			/// </summary>
			public UltraPreviewPageInfo Current
			{
				get
				{
					return ((System.Collections.IEnumerator)this).Current as UltraPreviewPageInfo;
				}
			}
		}
		#endregion UltraPreviewPageInfoCollectionEnumerator
	}
}
