using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinProgressBar
{
    #region PercentSetting

    /// <summary>
    /// Represents an individual Percent value and its appearance.
    /// </summary>
    [TypeConverter(typeof(PercentSetting.PercentSettingTypeConverter))]

    public class PercentSetting : SubObjectBase, IComparable
    {
        #region Private Vars

        /// <summary>
        /// Threshold at which this setting starts to apply; the owning collection keeps its
        /// settings sorted ascending by this value.
        /// </summary>
        private decimal percent;
        private AppearanceHolder		appearanceHolder		= null;
		private AppearanceHolder		fillAppearanceHolder	= null;
		private AppearancesCollection	appearances				= null;

		#endregion Private Vars

        #region Constructor

        /// <summary>
        /// Initializes a new <b>PercentSetting</b> object.
        /// </summary>
        public PercentSetting(decimal percent)
        {
            this.percent = percent;
        }

        /// <summary>
        /// Initializes a new <b>PercentSetting</b> object.
        /// </summary>
        public PercentSetting() { }

        #endregion

        #region Public Properties

        #region Percent

        /// <summary>
        /// Returns or sets the percent value of this setting.
        /// </summary>
        [LocalizedDescription("LD_PercentSetting_P_Percent")]
        [LocalizedCategory("LC_Behavior")]
        public decimal Percent
        {
            get { return this.percent; }
            set
            {
                // Skipping equal values avoids a change notification, which would otherwise make
                // the owning collection re-sort and notify for nothing.
                if (this.percent == value)
                    return;

                this.percent = value;
                // The owning collection reacts to this id by re-sorting, so changing Percent on a
                // setting already in a collection moves it to its new ordered position.
                NotifyPropChange(ProgressBarPropertyIds.Percent);
            }
        }


		#endregion //Percent

        #region Appearance

        /// <summary>
        /// Settings which will take affect at the appropriate level.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraProgressBar_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				// The holder is created on first read, so reading Appearance is enough to allocate
				// one. HasAppearance still reports whether the holder actually holds an
				// appearance.
				if (this.appearanceHolder == null)
				{
					this.appearanceHolder = new AppearanceHolder();
					// hook-up prop change notifications...
					//
					this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}
				
				// reset the appearance collection as it may have changed
				//
				this.appearanceHolder.Collection = this.appearances;

				return this.appearanceHolder.Appearance;
			}
			set
			{
				// Assigns only when there is no holder, the holder is empty, or the value differs,
				// so setting the same appearance again raises no notification.
				if (this.appearanceHolder == null ||
					!this.appearanceHolder.HasAppearance ||
					value != this.appearanceHolder.Appearance)
				{
					if (this.appearanceHolder == null)
					{
						this.appearanceHolder = new AppearanceHolder();

						// hook-up prop change notifications...
						//
						this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					// reset the appearance collection as it may have changed
					//
					this.appearanceHolder.Collection = this.appearances;

					// The collection is attached before the value is assigned, so the holder
					// resolves against the current Appearances collection.
					this.appearanceHolder.Appearance = value;

					NotifyPropChange(ProgressBarPropertyIds.Appearance);
				}
			}
		}

		/// <summary>
		/// Returns true if an appearance has been allocated.
		/// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasAppearance
		{
			get { return this.appearanceHolder != null && this.appearanceHolder.HasAppearance; }
		}


		/// <summary>
		/// Indicates whether the appearance holder has been serialized.
		/// </summary>
		/// <returns>Indicates whether the Appearance property is persisted.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAppearance()
		{
			// Both checks are needed: a holder that exists but holds nothing, or holds only
			// default values, is not persisted.
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance back to an uninitialized state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			// Does nothing and raises no notification when no appearance was ever allocated.
			if (this.HasAppearance)
			{
				this.appearanceHolder.Reset();
				NotifyPropChange(ProgressBarPropertyIds.Appearance);
			}
		}

		#endregion //Appearance

        #region Fill Appearance

        /// <summary>
        /// Settings which will take affect at the fill element level.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedDescription("LD_UltraProgressBar_P_FillAppearance")]
        [LocalizedCategory("LC_Appearance")]
		public AppearanceBase FillAppearance
		{
			get
			{
				// Created lazily in the same way as the Appearance holder; see the Appearance
				// getter.
				if (this.fillAppearanceHolder == null)
				{
					this.fillAppearanceHolder = new AppearanceHolder();
					// hook-up prop change notifications...
					//
					this.fillAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}
				
				// reset the appearance collection as it may have changed
				//
				this.fillAppearanceHolder.Collection = this.appearances;

				return this.fillAppearanceHolder.Appearance;
			}
			set
			{
				// Same guard as in the Appearance setter: re-assigning an identical fill
				// appearance raises no notification.
				if (this.fillAppearanceHolder == null ||
					!this.fillAppearanceHolder.HasAppearance ||
					value != this.fillAppearanceHolder.Appearance)
				{
					if (this.fillAppearanceHolder == null)
					{
						this.fillAppearanceHolder = new AppearanceHolder();

						// hook-up prop change notifications...
						//
						this.fillAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					// reset the appearance collection as it may have changed
					//
					this.fillAppearanceHolder.Collection = this.appearances;

					this.fillAppearanceHolder.Appearance = value;

					NotifyPropChange(ProgressBarPropertyIds.FillAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if an appearance has been allocated.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasFillAppearance
		{
			// True only when a holder exists and actually holds an appearance, not merely when the
			// getter has been read.
			get { return this.fillAppearanceHolder != null && this.fillAppearanceHolder.HasAppearance; }
		}


		/// <summary>
		/// Indicates whether the appearance holder has been serialized.
		/// </summary>
		/// <returns>Indicates whether the Appearance property is persisted.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeFillAppearance()
		{
			return this.HasFillAppearance && this.fillAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance back to an uninitialized state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFillAppearance()
		{
			// Does nothing when no fill appearance was ever allocated.
			if (this.HasFillAppearance)
			{
				this.fillAppearanceHolder.Reset();
				NotifyPropChange(ProgressBarPropertyIds.FillAppearance);
			}
		}

		#endregion //Fill Appearance

		#region Appearances

		/// <summary>
		/// Returns or sets the collection of currently defined appearances.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public AppearancesCollection Appearances
		{
			get { return this.appearances; }
			set
			{
				// Existing holders are updated at once. Holders created later pick up this
				// collection in their getters and setters.
				this.appearances = value;

				if (this.appearanceHolder != null)
					this.appearanceHolder.Collection = value;

				if (this.fillAppearanceHolder != null)
					this.fillAppearanceHolder.Collection = value;

				
			}
		}

		#endregion //Appearances

        #endregion // Public Properties

        #region Public Methods
        /// <summary>
        /// Used by the collection's List.Sort. Any object that is not a PercentSetting, null
        /// included, compares as smaller, so this setting sorts after it. Equal percents compare as
        /// 0, so their relative order after a sort is not defined.
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            PercentSetting target = obj as PercentSetting;
            if (target == null)
                return 1;

            return this.Percent.CompareTo(target.Percent);
        }

        #endregion

        #region Base Class Overrides

        #region OnSubObjectPropChanged
        /// <summary>
        /// This method is called when a sub object is modified. By default it 
        /// fires a property change notification on the owner object so any 
        /// object that is listening for notification that any of it's sub 
        /// objects is modified can respond accordingly.
        /// </summary>
        /// <param name="propChange">Structure containing change parameters.</param>
        /// <seealso cref="SubObjectPropChanged"/>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
			// Only changes coming from the two root appearances are forwarded, each tagged with
			// its own property id; any other sub-object change is dropped here.
			if (this.HasAppearance && propChange.Source == this.appearanceHolder.RootAppearance)
			{

				this.NotifyPropChange(ProgressBarPropertyIds.Appearance, propChange);
			}
			else if (this.HasFillAppearance && propChange.Source == this.fillAppearanceHolder.RootAppearance)
			{

				this.NotifyPropChange(ProgressBarPropertyIds.FillAppearance, propChange);
			}
        }
        #endregion //OnSubObjectPropChanged
        #endregion

		#region ToString

		/// <summary>
		/// Returns a string representation of the object
		/// </summary>
		public override string ToString()
		{
			return string.Format(
				@"PercentSetting [Percent = {0}]",
				this.Percent
				);
		}

		#endregion //ToString

		#region PercentSettingTypeConverter class

		/// <summary>
		/// A basic type converter that can be used to convert 
		/// a percentsetting to anything.
		/// </summary>
		public sealed class PercentSettingTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Overrides. Determines if <b>PercentSettting</b> can be converted to the specified destination type.
			/// </summary>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				// InstanceDescriptor support lets the designer emit construction code for a
				// setting.
				if (destinationType == typeof(InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Overrides. Converts this object to specified type.
			/// </summary>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == null)
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_173"));

				if (destinationType == typeof(InstanceDescriptor) &&
					value is PercentSetting)
				{
					// The parameterless constructor is described with isComplete false, so
					// designer serialization also writes the settable properties, including
					// Percent, after construction.
					ConstructorInfo defaultConstructor = typeof(PercentSetting).GetConstructor(new Type[0]);

					if (defaultConstructor != null)
						return new InstanceDescriptor(defaultConstructor, new object[0], false);
				}

				// Falls through to the base converter for other target types, or when the value is
				// not a PercentSetting.
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		#endregion //PercentSettingTypeConverter class	
    }
    
    #endregion // PercentSetting

    #region PercentSettingsCollection Class

    /// <summary>
    /// A collection of <see cref="PercentSetting"/> objects.
    /// </summary>
    public class PercentSettingsCollection : SubObjectsCollectionBase, System.Collections.IList
    {
		#region Private Vars

		/// <summary>
		/// Shared appearances collection that is pushed onto every contained setting so their
		/// holders resolve against it.
		/// </summary>
		private AppearancesCollection appearances;

		#endregion Private Vars

		#region Base Class Overrides

		#region Appearances

		/// <summary>
		/// Returns or sets the collection of currently defined appearances.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public AppearancesCollection Appearances
		{
			get { return this.appearances; }
			set
			{
				// Returning early on the same instance avoids walking every setting.
				if (value == this.appearances)
					return;

				this.appearances = value;

				// Settings added later get this collection in AddHelper, so all members stay on
				// the same collection.
				foreach (PercentSetting setting in this)
					setting.Appearances = value;
			}
		}

		#endregion

        #endregion

        #region Base Class Overrides

        #region Add Overloads
        /// <summary>
        /// Adds a <see cref="PercentSetting"/> object to the collection.
        /// </summary>
        /// <param name="item">The item being added.</param>
        /// <returns>The index of the item within which it is added.</returns>
        /// <remarks><para class="body">All objects added to an objects collection will have their <b>SubObjectPropChanged</b> event wired so that any point not modifying the instance of the object in the collection will not affect the rendered object.</para></remarks>
        public int Add(PercentSetting item)
        {
            // The index only passes the range check in AddHelper; the final position is decided by
            // the sort that follows.
            return this.AddHelper(item, this.Count, true, true);
        }

		/// <summary>
		/// Adds a <see cref="PercentSetting"/> object to the collection and returns the added instance.
		/// </summary>
		/// <param name="percent">The percent value of the new setting.</param>
        /// <returns><see cref="PercentSetting"/> object that was added to the collection.</returns>
		/// <remarks><para class="body">All objects added to an objects collection will have their <b>SubObjectPropChanged</b> event wired so that any point not modifying the instance of the object in the collection will not affect the rendered object.</para></remarks>
		public PercentSetting Add(decimal percent)
		{
			// Returns the instance that was added, so the caller can set its appearances directly.
			PercentSetting item = new PercentSetting(percent);

			this.Add(item);

			return item;
		}
        #endregion

        #region Insert
        /// <summary>
        /// Inserts a <see cref="PercentSetting"/> object to the collection at the specified index.
        /// </summary>
        /// <param name="index">The index into which the object should be inserted</param>
        /// <param name="item">The item being added.</param>
        /// <remarks><para class="body">All objects added to an objects collection will have their <b>SubObjectPropChanged</b> event wired so that any point not modifying the instance of the object in the collection will not affect the rendered object.</para></remarks>
        public void Insert(int index, PercentSetting item)
        {
            // The index is only range-checked. The item is appended and the list re-sorted by
            // Percent, so it may not end up at this index.
            this.AddHelper(item, index, true, true);
        }
        #endregion

        #region IndexOf
        /// <summary>
        /// Returns the index of the specified <see cref="PercentSetting"/> object.
        /// </summary>
        /// <param name="item">The item.</param>
        public int IndexOf(PercentSetting item)
        {
            return base.IndexOf(item);
        }
        #endregion //IndexOf	
    
        #region Contains

        /// <summary>
        /// Determines whether the collection contains the specified item.
        /// </summary>
        /// <param name="item">The item for which to search in the collection.</param>
        /// <returns>True if the item is in the collection, otherwise false.</returns>
        public bool Contains(PercentSetting item)
        {
            return base.Contains(item);
        }
        #endregion

        #region CopyTo

        /// <summary>
        /// Copies the elements of the collection to a new array starting at the specified index.
        /// </summary>
        /// <param name="itemArray">The destination array.</param>
        /// <param name="arrayIndex">The index at which to start the copy operation.</param>
        public void CopyTo(PercentSetting[] itemArray, int arrayIndex)
        {
            base.CopyTo(itemArray, arrayIndex);
        }

        #endregion

        #region Remove
        /// <summary>
        /// Removes the specified <see cref="PercentSetting"/> object.
        /// </summary>
        /// <param name="item">The item being removed.</param>
        public void Remove(PercentSetting item)
        {
            // Unhooks the change handler before removal so a removed setting no longer drives
            // sorting or notifications here. A null item is still passed on to InternalRemove.
            if (null != item)
                item.SubObjectPropChanged -= base.SubObjectPropChangeHandler;

            base.InternalRemove(item);

        }
        #endregion //Remove

        #region RemoveAt
        /// <summary>
        /// Removes the <see cref="PercentSetting"/> object at the specified index.
        /// </summary>
        /// <param name="index">The index of the object being removed.</param>
        public void RemoveAt(int index)
        {
            // Goes through Remove so the handler is unhooked as well.
            this.Remove(this[index]);
        }
        #endregion //RemoveAt

        #region Clear
        /// <summary>
        /// Removes all <see cref="PercentSetting"/> objects from the collection.
        /// </summary>
        public void Clear()
        {
            // Every handler must be unhooked before the list is emptied, because afterwards the
            // items can no longer be reached.
            foreach (PercentSetting setting in this)
                setting.SubObjectPropChanged -= base.SubObjectPropChangeHandler;

			this.InternalClear();
	    }

		#endregion //Clear

		#region Clone

		/// <summary>
		/// Replaces this collection's contents with copies of the source's settings. Appearances
		/// are cloned rather than shared, so editing a copy does not affect the source.
		/// </summary>
		internal void CloneAndAppendContents(PercentSettingsCollection source)
		{
			this.Clear();

			for (int i = 0; i < source.Count; i++)
			{
				PercentSetting oldSetting = source[i];
				PercentSetting newSetting = new PercentSetting(oldSetting.Percent);

				if (oldSetting.HasAppearance)
					newSetting.Appearance = oldSetting.Appearance.Clone() as AppearanceBase;

				if (oldSetting.HasFillAppearance)
					newSetting.FillAppearance = oldSetting.FillAppearance.Clone() as AppearanceBase;

				// The source is already in sorted order, so no re-sort is done. No notification is
				// raised for each item. The index i always equals the current Count, so it passes
				// the range check.
				this.AddHelper(newSetting, i, false, false);
			}
		}

		#endregion //Clone

		#region AddHelper

		/// <summary>
		/// Shared by all add paths. A null item throws. An item already present returns its current
		/// index without being hooked again or re-sorted. Otherwise the item is hooked, gets this
		/// collection's Appearances, and is appended; then the list is optionally sorted and a
		/// notification optionally raised.
		/// </summary>
		private int AddHelper(PercentSetting item, int index, bool resort, bool notify)
		{
			if (null == item)
				throw new ArgumentNullException("item", SR.GetString("LE_ArgumentNullException_182"));

			// If this item has already been added then return it's index
			//
            if (this.Contains(item))
                return this.IndexOf(item);

			// The index may equal Count, which means append; anything outside 0..Count throws.
			if (index < 0 || index > this.Count)
				throw new ArgumentOutOfRangeException("index", index, SR.GetString("LE_ArgumentOutOfRangeException_183", this.Count));

			// The handler is hooked before the add, so a change raised from here on re-sorts the
			// list and is forwarded.
			item.SubObjectPropChanged	+= base.SubObjectPropChangeHandler;
			item.Appearances			= this.Appearances;

			base.InternalAdd(item);
			
			if (resort)
				this.List.Sort();

			if (notify)
				this.NotifyPropChange(ProgressBarPropertyIds.PercentSetting);

			// Looked up after the sort, so the returned index reflects where the item ended up.
			return this.IndexOf(item);
		}

		#endregion //AddHelper

		#region Indexer
		/// <summary>
		/// Returns the indexed <see cref="PercentSetting"/>.
		/// </summary>
		public PercentSetting this[int index]
		{
			get { return this.GetItem(index) as PercentSetting; }
		}

		/// <summary>
		/// Returns the <see cref="PercentSetting"/> with the greatest percent
		/// that is less than or equal to the specified percent.
		/// </summary>
		public PercentSetting this[decimal percent]
		{
			get
			{
				// Relies on the ascending sort and scans from the end. Example: with settings at
				// 0, 50 and 80, a percent of 65 returns the 50 setting. Returns null when the
				// collection is empty or every setting is above the percent.
				for (int i = this.Count - 1; i >= 0; i--)
				{
					PercentSetting setting = this[i];

					if (setting.Percent <= percent)
						return setting;
				}

				return null;
			}
		}

		/// <summary>
		/// An array of the items in the collection.
		/// </summary>
		public override object[] All
		{
			get { return base.All; }
			// Wholesale replacement is rejected; items must go through Add, Insert, Remove or
			// Clear so they are hooked, unhooked and sorted.
			set { throw new NotSupportedException(); }

		}
		#endregion Indexer

		#region CreateArray

		/// <summary>
		/// Returns a typed array of the objects in the collection.
		/// </summary>
		/// <returns>Returns a typed array of the objects in the collection.</returns>
		protected override object[] CreateArray()
		{
			return new PercentSetting[this.Count];
		}

		#endregion //CreateArray

		#region OnSubObjectPropChanged
		/// <summary>
		/// This method is called whenever a property of an object in the collection is
		/// is modified.	
		/// </summary>
		/// <param name="propChange">Structure containing change parameters.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (propChange.Source is PercentSetting)
			{
				// Only a Percent change can break the ordering, so only that change triggers a
				// re-sort. Every change from a setting is still forwarded as a PercentSetting
				// change.
				if (propChange.PropId is ProgressBarPropertyIds && (ProgressBarPropertyIds)propChange.PropId == ProgressBarPropertyIds.Percent)
					this.List.Sort();

				this.NotifyPropChange(ProgressBarPropertyIds.PercentSetting, propChange);
			}
		}
		#endregion //OnSubObjectPropChanged
		
		#region InitialCapacity

		/// <summary>
		/// Returns the initial capacity of the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 4; }
		}

		#endregion //InitialCapacity
		
		#region IsReadOnly

        /// <summary>
        /// Determines whether the this collection is readonly.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return false; }
        }

        #endregion
        
        #endregion   
    
        #region IList Members

        #region Add
        int System.Collections.IList.Add(Object item)
		{
			// An object that is not a PercentSetting becomes null here, and AddHelper then throws
			// ArgumentNullException.
			return this.Add(item as PercentSetting);
		}
        #endregion //Add

        #region Insert

		void System.Collections.IList.Insert(int index, Object item)
		{
			// Same conversion as Add: a wrong type reaches AddHelper as null and throws.
			this.Insert(index, item as PercentSetting);
		}
        #endregion //Insert

        #region IsFixedSize
		bool System.Collections.IList.IsFixedSize
		{
			get
			{
				return false;
			}
		}
        #endregion //IsFixedSize

        #region Remove

		void System.Collections.IList.Remove(Object item)
		{
			this.Remove(item as PercentSetting);
		}
        #endregion //Remove

        #region Contains

        bool System.Collections.IList.Contains(Object value)
		{
			return base.Contains(value);
		}
        #endregion //Contains

        #region Indexer

		object System.Collections.IList.this[int index]
		{
			get { return this[index]; }
			// Assigning by index is not supported because it would bypass hooking and sorting.
			set { throw new NotSupportedException(); }
		}
        #endregion //Indexer
        #endregion
    }

    #endregion // PercentSettingsCollection Class

}
