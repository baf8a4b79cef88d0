using System;
using System.Text;
using Infragistics.Shared;
using System.ComponentModel;

namespace Infragistics.Win.AppStyling.Runtime
{
    /// <summary>
    /// Represents a logical grouping of colors that are to be changed when a <see cref="StyleSettings.ColorCategory"/> on a <see cref="StyleSettings"/> or <see cref="ResourceSettings"/> object is set.
    /// </summary>
    /// <seealso cref="StyleSettings.ColorCategory"/>
    /// <seealso cref="ResourceSettings.ColorCategory"/>
    /// <seealso cref="ColorCategoryCollection"/>
    public class ColorCategory : DisposableObject
	{
		#region Private Members

		private string name;
		private const string NoneName = "{None}";
		/// <summary>
		/// Shared sentinels; IsNone and IsDefault compare by reference.
		/// </summary>
		private static readonly ColorCategory noneInstance;
		private const string DefaultName = "{Default}";
		private static readonly ColorCategory defaultInstance;
		private ColorCategoryCollection collection;

		#endregion //Private Members

		#region Constructor and Finalizer

		static ColorCategory()
		{
			// Built through the private constructor, which skips the Name setter and its
			// reserved-name checks.
			noneInstance = new ColorCategory(NoneName);
			defaultInstance = new ColorCategory(DefaultName);
		}

        private ColorCategory(string name)
        {
            this.name = name;
        }

		internal ColorCategory(ColorCategoryCollection collection, string name)
		{
			this.collection = collection;
			// Uses the setter so the name is validated; the collection is assigned first so the
			// missing-collection check passes.
			this.Name = name;
		}

		#endregion //Constructor

		#region Properties

        #region Collection
        internal ColorCategoryCollection Collection
        {
            get
            {
                return this.collection;
            }
            set
            {
                this.collection = value;
            }
        }
        #endregion //Collection

		#region Default

        /// <summary>
        /// Returns a <see cref="ColorCategory"/> representing the default color category.
        /// </summary>
        /// <seealso cref="IsDefault"/>
        /// <seealso cref="None"/>
        /// <seealso cref="IsNone"/>
        public static ColorCategory Default { get { return defaultInstance; } }

		#endregion //Default

        #region IsNone

        /// <summary>
        /// Determines if this instance represents the <see cref="ColorCategory.None"/> category.
        /// </summary>
        /// <seealso cref="None"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool IsNone
        {
            get { return this == noneInstance; }
        }

        #endregion //IsNone

        #region IsDefault

        /// <summary>
        /// Determines if this instance represents the <see cref="ColorCategory.Default"/> category.
        /// </summary>
        /// <seealso cref="Default"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool IsDefault
        {
            get { return this == defaultInstance; }
        }

        #endregion //IsDefault

        #region Name
        /// <summary>
        /// Indicates the color category name.
        /// </summary>
        /// <remarks>
        /// <p class="body"><see cref="StyleSettings.ColorCategory"/> and <see cref="ResourceSettings.ColorCategory"/> can only be used on <see cref="StyleSettings"/> and <see cref="ResourceSettings"/> objects belonging to the same <see cref="ApplicationStyleLibrary"/> object.</p>
        /// </remarks>
        public string Name
		{
			get { return this.name; }
			set
			{
				if ( value == null )
					value = string.Empty;

				// The null checks let the static constructor run before the sentinels exist.
				if (noneInstance != null && noneInstance.name == value && noneInstance != this)
					throw new ArgumentException(SR.GetString("ColorCategoryNameReserved"));
				if (defaultInstance != null && defaultInstance.name == value && defaultInstance != this)
					throw new ArgumentException(SR.GetString("ColorCategoryNameReserved"));


				if (noneInstance != null && this == noneInstance)
				{
					throw new InvalidOperationException(SR.GetString("ColorCategoryNotModifiable"));
				}
				if (defaultInstance != null && this == defaultInstance)
				{
					throw new InvalidOperationException(SR.GetString("ColorCategoryNotModifiable"));
				}
				// Only categories that belong to a collection can be renamed, once both sentinels
				// exist.
				if (this.collection == null && defaultInstance != null && noneInstance != null)
				{
					throw new InvalidOperationException();
				}

				// a category that has no name yet is only validated; an existing one is renamed in the library
				if (this.name == null)
					StyleLibraryInfo.ValidateColorCategoryName(value, true);
				else
					this.collection.Owner.Info.RenameColorCategory(this.name, value);

				this.name = value;
			}
        }
		#endregion //Name

        /// <summary>
        /// Returns a <see cref="ColorCategory"/> representing the color category which represents removing the category.
        /// </summary>
        /// <seealso cref="IsNone"/>
        /// <seealso cref="Default"/>
        /// <seealso cref="IsDefault"/>
        public static ColorCategory None { get { return noneInstance; } }

		#endregion //Properties

        #region Methods

        #region IsSameColorCategory

        internal bool IsSameColorCategory(string colorCategory, ApplicationStyleLibrary library)
        {
            if (this.IsNone)
                return this.name == colorCategory;
            if (this.IsDefault)
                return string.IsNullOrEmpty(colorCategory) || colorCategory == DefaultName;

            // A named category matches only within the same library, and never once it has been
            // detached.
            return this.name == colorCategory && this.Collection != null && this.Collection.Owner == library;
        }

        #endregion //IsSameColorCategory	

        #endregion //Methods

        #region Base class overrides

        protected override void OnDispose()
        {
            // nothing to do here. ApplicationStyleLibrary will properly manage ColorCategories collection.
        }

		#endregion //Base class overrides
	}
}
