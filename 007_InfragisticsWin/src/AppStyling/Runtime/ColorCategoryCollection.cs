using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Infragistics.Shared;
using System.Drawing;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// Collection of <see cref="ColorCategory"/> objects in a <see cref="ApplicationStyleLibrary"/> object.
	/// </summary>
	/// <seealso cref="StyleSettings.ColorCategory"/>
	/// <seealso cref="ResourceSettings.ColorCategory"/>
	/// <seealso cref="ColorCategory"/>
	public class ColorCategoryCollection : DisposableObjectCollectionBase
	{
		#region Private Members

		private ApplicationStyleLibrary owner;

		#endregion //Private Members

		#region Constructor/Destructor
		internal ColorCategoryCollection(ApplicationStyleLibrary owner)
		{
			this.owner = owner;
		}
		#endregion //Constructor
        
		#region Properties

		#region InitialCapacity

		/// <summary>
		/// Specifies the capacity of the internal list when it is first created.
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return 3;
			}
		}

		#endregion //InitialCapacity

		#region IsReadOnly
		/// <summary>
		/// Returns a value that determines if collection is read-only.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}
		#endregion // IsReadOnly

		#region ToString
		/// <summary>
		/// Returns a string representation of this instance
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return SR.GetString("CollectionCount", this.Count);
		}
		#endregion

		#region IndexerByIndex
		/// <summary>
		/// Returns a <see cref="ColorCategory"/> by its position in the collection.
		/// </summary>
		/// <param name="index"><see cref="ColorCategory"/> index within the collection.</param>
		public ColorCategory this[int index]
		{
			get { return (ColorCategory)this.List[index]; }
		}
		#endregion // IndexerByIndex

		#region IndexerByName
		/// <summary>
		/// Returns a <see cref="ColorCategory"/> by name.
		/// </summary>
		/// <param name="name">Name of <see cref="ColorCategory"/> to return.</param>
		public ColorCategory this[string name]
		{
			get
			{
				int index = this.IndexOf(name);
				return this[index];
			} 
		}
		#endregion // IndexerByName

		#region OwnerInternal

		internal ApplicationStyleLibrary Owner { get { return this.owner; } }

		#endregion //OwnerInternal
		#endregion //Properties

		#region Methods 

		#region Add

		/// <summary>
		/// Creates a color category with the specified name and adds it to this <see cref="ColorCategoryCollection"/>.
		/// </summary>
		public ColorCategory Add(string name)
		{
			return this.Insert(this.Count, name);
		}
		#endregion //Add		
        
		#region Clear

		/// <summary>
		/// Clears the collection.
		/// </summary>
		public void Clear()
		{
			// The count is read once; the list is cleared only after the loop, so the indexes stay
			// valid while the loop runs.
			for (int i = 0, count = this.Count; i < count; i++)
			{
				// Detached before the info removal, so later renames on this category hit the
				// missing-collection check.
				this[i].Collection = null;
				this.Owner.Info.RemoveColorCategory(this[i].Name);
			}
			// The library refresh runs once, after every name has been removed from the info and
			// the categories have left the list.
			this.List.Clear();
			this.Owner.RefreshColorCategories();
		}
		#endregion //Clear	
                
		#region Exists
		/// <summary>
		/// Returns a boolean value indicating if a <see cref="ColorCategory"/> with the specified name exists.
		/// </summary>
		/// <param name="name">Name of <see cref="ColorCategory"/> to search for.</param>
		/// <returns><b>True</b> if <see cref="ColorCategory"/> exists, otherwise <b>false</b>.</returns>
		public bool Exists(string name)
		{
			return !(this.IndexOf(name) == -1);
		}
		#endregion //Exists	

		#region GetColorCategory

		internal ColorCategory GetColorCategory(string infoColorCategory)
		{
			// The reserved names map to the shared instances; null or an empty name also means
			// default.
			if (infoColorCategory == "{None}")
				return ColorCategory.None;

			if (infoColorCategory == null || infoColorCategory.Length == 0 || infoColorCategory == "{Default}")
				return ColorCategory.Default;

			int i = this.IndexOf(infoColorCategory);

			if (i >= 0)
				return this[i];

			// An unknown name falls back to the default category rather than failing.
			return ColorCategory.Default;
		}

		#endregion //GetColorCategory	
            
		#region IndexOf

		/// <summary>
		/// Returns the position of a <see cref="ColorCategory"/> object within the collection.
		/// </summary>
		/// <param name="name">Name of <see cref="ColorCategory"/> to search for.</param>
		/// <returns><see cref="ColorCategory"/> index within the collection or -1 if not found.</returns>
		public int IndexOf(string name)
		{
			for (int i = 0, count = this.List.Count; i < count; i++)
			{
				ColorCategory colorCategory = this[i];
				// Uses plain ordinal string equality, unlike the resource collections, which
				// compare with StyleUtilities.AreEqual.
				if (colorCategory.Name == name)
					return i;
			}
			return -1;
		}
		#endregion //IndexOf

		#region Initialize

		internal void Initialize()
		{
            Dictionary<string, ColorCategory> existingColorCategories = new Dictionary<string,ColorCategory>();

            // Keyed by name; Add throws if two categories share a name.
            for (int i = 0, count = this.Count; i < count; i++)
                existingColorCategories.Add(this[i].Name, this[i]);

			this.List.Clear();
			StyleLibraryInfo libraryInfo = this.Owner.Info;
			if (libraryInfo.ColorCategoryCount > 0)
			{
				foreach (string name in libraryInfo.GetColorCategoryNames())
				{
                    ColorCategory colorCategory;
					if (!existingColorCategories.TryGetValue( name, out colorCategory ))
					{
						this.List.Add(new ColorCategory(this, name));
					}
					else
					{
                        // Removing the entry marks the category as kept; what remains is disposed
                        // below.
                        existingColorCategories.Remove(name);
						this.List.Add(colorCategory);
					}
				}
			}

            IDictionaryEnumerator enumerator = existingColorCategories.GetEnumerator();

            while (enumerator.MoveNext())
            {
                ColorCategory controlColorCategory = enumerator.Value as ColorCategory;
                controlColorCategory.Dispose();
            }

        }
		#endregion //Initialize
        
		#region Insert

		/// <summary>
		/// Creates a color category with the specified name and inserts it into this collection at the specified position.
		/// </summary>
		public ColorCategory Insert(int index, string name)
		{
			// Duplicate names are rejected before the info is changed, so a failed insert leaves
			// the library unchanged.
			int i = this.IndexOf(name);
			if (i != -1)
				throw new ArgumentException(SR.GetString("DuplicateApplicationStyleObjectName", "ColorCategory", name));

            // Added to the info before construction. The constructor's Name setter only validates,
            // because the name field is still null at that point.
            this.owner.Info.AddColorCategory(name);
			ColorCategory colorCategory = new ColorCategory(this, name);
			this.List.Insert(index, colorCategory);
			return colorCategory;
		}
		#endregion //Insert

		#region Move

		/// <summary>
		/// Moves the color category specified up one ordinal position in the collection.
		/// </summary>
		/// <param name="name">name of the color category</param>
		public void MoveUp(string name)
		{
			int pos = this.IndexOf(name);
			if (pos > 0)
			{
                ColorCategory item = this[pos];
                // Only the list order changes here; the library info is not updated.
                List.RemoveAt(pos);
                List.Insert(pos - 1, item);
			}
		}

        /// <summary>
        /// Moves the color category specified down one ordinal position in the collection.
        /// </summary>
        /// <param name="name">name of the color category</param>
		public void MoveDown(string name)
		{
			int pos = this.IndexOf(name);
			if (pos >= 0 && pos < this.Count - 1)
			{
                ColorCategory item = this[pos];
                List.RemoveAt(pos);
                List.Insert(pos + 1, item);
			}
		}
		#endregion //Move	
        
		#region Remove
		/// <summary>
		/// Removes a <see cref="ColorCategory"/> from the collection.
		/// </summary>
		/// <param name="colorCategory"><see cref="ColorCategory"/> to remove.</param>
		public void Remove(ColorCategory colorCategory)
		{
			int index = this.IndexOf(colorCategory);
			if (index >= 0)
				this.RemoveAt(index);
		}
		#endregion //Remove

		#region Remove (String)
		/// <summary>
		/// Removes a <see cref="ColorCategory"/> from the collection with the specified name.
		/// </summary>
		/// <param name="name">ColorCategory name to search for.</param>
		public void Remove(string name)
		{
			int index = this.IndexOf(name);
			if (index >= 0)
				this.RemoveAt(index);
		}
		#endregion //Remove (String)

		#region RemoveAt

		/// <summary>
		/// Removes the ColorCategory at the specified index.
		/// </summary>
		/// <param name="index">Color category index.</param>
		public void RemoveAt(int index)
		{
			ColorCategory cc = this[index];
			// Detached and removed from the info after leaving the list; the library is then
			// refreshed.
			this.List.RemoveAt(index);
			cc.Collection = null;
            this.Owner.Info.RemoveColorCategory(cc.Name);
			this.Owner.RefreshColorCategories();
		}
		#endregion //RemoveAt

		#endregion //Methods
	}
}
