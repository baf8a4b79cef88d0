namespace Infragistics.Win {
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Collections;
    using System.Collections.Generic;
    using System.Resources;
    using System.Globalization;
    using System.Reflection;
    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

    /// <summary>
    /// Class that holds <see cref="Infragistics.Win.Appearance"/> instances based on an indexer of an <see cref="Infragistics.Win.ICondition"/>.
    /// </summary>
    /// <remarks>
    /// <p class="body">The <see cref="ConditionValueAppearance"/> class holds a collection of one or more conditions along with the appearances to apply when each condition matches.</p>
    /// </remarks>
    [System.ComponentModel.TypeConverterAttribute(typeof(ConditionValueAppearance.ConditionValueAppearanceTypeConverter))]
    [System.Serializable]
	public class ConditionValueAppearance : IValueAppearance, ICloneable, ISerializable, IDeserializationCallback 
	{
		#region TypeConverter

		/// <summary>
		/// Class used for serialize the <see cref="Infragistics.Win.ConditionValueAppearance"/> type.
		/// </summary>
		public sealed class ConditionValueAppearanceTypeConverter : TypeConverter 
		{
			/// <summary>
			/// Returns whether this converter can convert the object to the specified type, using the specified context.
			/// </summary>
			/// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a format context. </param>
			/// <param name="destinationType">A <see cref="T:System.Type" /> that represents the type you want to convert to. </param>
			/// <returns>
			/// true if this converter can perform the conversion; otherwise, false. 
			/// </returns>
			/// <PermissionSet><IPermission class="System.Security.Permissions.SecurityPermission, mscorlib, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Flags="UnmanagedCode"/></PermissionSet>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
			{
				// InstanceDescriptor is what lets the designer generate code that calls the
				// two-array constructor.
				if (destinationType == typeof(InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}
            
			/// <summary>
			/// Converts the given object to another type.
			/// </summary>
			/// <param name="context">The context of the conversion.</param>
			/// <param name="culture">The current culture is assumed if null is passed.</param>
			/// <param name="value">The object to convert.</param>
			/// <param name="destinationType">The type to convert the object to.</param>
			/// <returns>An instance of destinationType.</returns>
			/// <PermissionSet><IPermission class="System.Security.Permissions.SecurityPermission, mscorlib, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Flags="UnmanagedCode"/></PermissionSet>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) 
			{
				if (destinationType == null)
					throw new ArgumentNullException("destinationType");

				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) &&
					value is ConditionValueAppearance) 
				{
					ConditionValueAppearance appearance = value as ConditionValueAppearance;

					// The constructor is looked up by parameter types. If it is not found,
					// conversion falls back to the base converter.
					ConstructorInfo ci = typeof(ConditionValueAppearance).GetConstructor(new System.Type[] { typeof(ICondition[]), typeof(Appearance[]), });
					
					if (ci != null)
					{
						Appearance[] appearances = new Appearance[appearance.conditionList.Count];

						for (int i = 0; i < appearance.conditionList.Count; i++)
						{
							ICondition condition = appearance.conditionList[i];
							// The indexer creates a blank appearance for a condition that has no
							// appearance yet, so the array passed on has no null entries.
							appearances[i] = appearance[condition];
						}

						// The arrays are parallel, so condition i is matched with appearance i, as
						// the array constructor requires.
						return new InstanceDescriptor(ci, new Object[] { appearance.conditionList.ToArray(), appearances });
					}
				}
					
				return base.ConvertTo(context, culture, value, destinationType);
			}
            
		}
		#endregion

        /// <summary>
        /// Initializes a new, empty instance of <see cref="Infragistics.Win.ConditionValueAppearance"/>.
        /// </summary>
        public ConditionValueAppearance()
        {
            this.appearanceTable = new Hashtable();
            this.conditionList = new List<ICondition>();
        }

        /// <summary>
        /// Initializes a new instance of <see cref="Infragistics.Win.ConditionValueAppearance"/>.
        /// </summary>
        /// <param name="conditions">Array of <see cref="Infragistics.Win.ICondition"/> instances.</param>
        /// <param name="appearances">Array of <see cref="Infragistics.Win.Appearance"/> instances which is equal in size to the conditions array. The Appearance at the corresponding index will be used when the matching condition evaluates to true.</param>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        public ConditionValueAppearance(ICondition[] conditions, Appearance[] appearances)
        {
            if (conditions == null)
                throw new ArgumentNullException("conditions");

            if (appearances == null)
                throw new ArgumentNullException("appearances");

            if (conditions.Length != appearances.Length)
                throw new ArgumentException("There must be an equal number of conditions and appearances");

            // conditionList keeps the evaluation order, and appearanceTable maps each condition to
            // its appearance.
            this.conditionList = new List<ICondition>(conditions.Length);
            this.appearanceTable = new Hashtable(conditions.Length);
            for (int i = 0; i < conditions.Length; i++)
            {
                this.conditionList.Add(conditions[i]);
                // Hashtable.Add throws on a duplicate condition and on a null one. No change
                // handlers are hooked on this path, unlike Add.
                this.appearanceTable.Add(conditions[i], appearances[i]);
            }
        }

        /// <summary>
        /// Specifies whether all conditions should be evaluated or if evaluation should stop after the first matching condition.  Optional; default to true.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property can be used to indicate whether all matching conditions should be evaluated or only the first matching condition should be applied.</p>
        /// </remarks>
        public bool ApplyAllMatchingConditions
        {
            get { return this.applyAllMatchingConditions; }
            set 
            {
                if (this.applyAllMatchingConditions != value)
                {
                    this.applyAllMatchingConditions = value;
                    this.FirePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Returns the number of conditions and corresponding appearances in this ConditionValueAppearance.
        /// </summary>
        public int Count
        {
            get { return this.appearanceTable.Count; }
        }

        /// <summary>
        /// Returns an enumerator over all <see cref="ICondition"/> instances that were added to this object.
        /// </summary>
        public IEnumerator Conditions
        {
            get { return this.conditionList.GetEnumerator(); }
        }

        /// <summary>
        /// Gets or sets an <see cref="Appearance"/> instance for a particular condition.
        /// </summary>
        public Appearance this[ICondition condition]
        {
            get
            {
                // Reading an unknown condition throws, but setting one through the indexer adds
                // it.
                if (this.appearanceTable.ContainsKey(condition) == false)
                    throw new IndexOutOfRangeException();

                Appearance appearance = this.appearanceTable[condition] as Appearance;

                // A missing appearance is replaced on first read with a new one that raises change
                // events.
                if (appearance == null)
                {
                    this.appearanceTable[condition] = new Appearance();
                    appearance = this.appearanceTable[condition] as Appearance;
                    appearance.SubObjectPropChanged += new SubObjectPropChangeEventHandler(OnSubObjectPropChanged);
                }

                return appearance;
            }

            set
            {
                bool propertyChanged = false;

                if (this.conditionList.Contains(condition) == false)
                {
                    this.conditionList.Add(condition);
                    propertyChanged = true;
                }

                // The comparison is by reference, so assigning the same instance again raises no
                // event. No change handler is hooked to the new appearance here.
                if (this.appearanceTable[condition] != value)
                {
                    this.appearanceTable[condition] = value;
                    propertyChanged = true;
                }

                if (propertyChanged == true)
                    this.FirePropertyChanged();
            }
        }

        /// <summary>
        /// Returns a string representation of the object
        /// </summary>
        /// <returns>A string representation of the object</returns>
        public override string ToString()
        {
            return string.Format("ConditionValueAppearance - {0} Condition(s)", this.Count);
        }

        /// <summary>
        /// Adds an entry consisting of an <see cref="ICondition"/> and corresponding <see cref="Appearance"/> object to the ConditionValueAppearance
        /// </summary>
        /// <param name="condition">An <see cref="ICondition"/> instance</param>
        /// <param name="appearance">The <see cref="Appearance"/> to apply when the condition evaluates to true.</param>
        public void Add(ICondition condition, Appearance appearance)
        {
            if (condition == null)
                throw new ArgumentNullException("condition");

            if (appearance == null)
                throw new ArgumentNullException("appearance");

            // Both collections are updated together; conditionList keeps the order used by
            // ResolveAppearance.
            this.conditionList.Add(condition);
            this.appearanceTable[condition] = appearance;

            appearance.SubObjectPropChanged += new SubObjectPropChangeEventHandler(OnSubObjectPropChanged);
            condition.PropertyChanged += new EventHandler(OnConditionPropertyChanged);

            this.FirePropertyChanged();
        }

        /// <summary>
        /// Assigns a formula provider to every <see cref="FormulaCondition"/> in this object, including those nested in condition groups and complement conditions.
        /// </summary>
        /// <param name="provider">The formula provider to assign to each FormulaCondition's FormulaProvider property.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ApplyFormulaProvider(Infragistics.Win.CalcEngine.IFormulaProvider provider)
        {
            if (provider == null)
                throw new ArgumentNullException("provider");

            IEnumerator conditions = this.Conditions;

            while (conditions.MoveNext())
            {
                ICondition condition = conditions.Current as ICondition;

                // Unwraps any number of nested complement conditions to reach the condition
                // inside.
                while (condition is ComplementCondition)
                    condition = ((ComplementCondition)condition).Condition;

                FormulaCondition formulaCondition = condition as FormulaCondition;

                if (formulaCondition != null)
                    formulaCondition.FormulaProvider = provider;
                else
                {
                    ConditionGroup cg = condition as ConditionGroup;
                    if (cg != null)
                        this.ApplyFormulaProviderHelper(provider, cg);
                }
            }
        }

        /// <summary>
        /// Walks a condition group recursively, applying the same unwrapping and assignment as the
        /// top level.
        /// </summary>
        private void ApplyFormulaProviderHelper(Infragistics.Win.CalcEngine.IFormulaProvider provider, ConditionGroup conditionGroup)
        {
            if (conditionGroup == null || conditionGroup.Count == 0)
                return;

            IEnumerator conditions = conditionGroup.GetEnumerator();

            while (conditions.MoveNext())
            {
                ICondition condition = conditions.Current as ICondition;

                while (condition is ComplementCondition)
                    condition = ((ComplementCondition)condition).Condition;

                FormulaCondition formulaCondition = condition as FormulaCondition;

                if (formulaCondition != null)
                    formulaCondition.FormulaProvider = provider;
                else
                {
                    ConditionGroup cg = condition as ConditionGroup;
                    if (cg != null)
                        this.ApplyFormulaProviderHelper(provider, cg);
                }
            }
        }

        /// <summary>
        /// Removes all entries in the ConditionValueAppearance.
        /// </summary>
        public void Clear()
        {
            // suspend events in the remove handler. We'll raise
            // one at the end
            bool suppressEvents = this.suppressPropertyChanged;
            // Remove raises an event for each entry. Suppressing them here means only the single
            // event at the end is raised, and the earlier setting is then restored.
            this.suppressPropertyChanged = true;
            // Removes from the end so the index stays valid as conditionList shrinks.
            for (int i = this.Count - 1; i >= 0; i--)
            {
                this.Remove(this.conditionList[i]);
            }
            this.suppressPropertyChanged = suppressEvents;

            this.FirePropertyChanged();
        }

        /// <summary>
        /// Removes the entry associated with a particular <see cref="ICondition"/> instance.
        /// </summary>
        /// <param name="condition">An <see cref="ICondition"/> instance</param>
        public void Remove(ICondition condition)
        {
            // A condition that is not present gives null here, and the next line then throws
            // NullReferenceException.
            Appearance appearance = (Appearance)this.appearanceTable[condition];

            appearance.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(OnSubObjectPropChanged);
            condition.PropertyChanged -= new EventHandler(OnConditionPropertyChanged);

            this.appearanceTable.Remove(condition);
            this.conditionList.Remove(condition);

            this.FirePropertyChanged();
        }

        /// <summary>
        /// Returns true if the AppearanceTable should be serialized.
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeAppearanceTable()
        {
            return this.appearanceTable != null &&
                   this.appearanceTable.Count > 0;
        }

        /// <summary>
        /// Returns true if the ApplyAllMatchingConditions should be serialized.
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeApplyAllMatchingConditions()
        {
            // Serialized only when it differs from the default of true.
            return this.ApplyAllMatchingConditions == false;
        }



        #region IValueAppearance


        #region PropertyChanged

        /// <summary>
        /// Occurs when the value that is returned by the <see cref="ResolveAppearance"/> method would change.
        /// </summary>
        public event EventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event unless it is suppressed.
        /// </summary>
        protected void FirePropertyChanged()
        {
            if (this.PropertyChanged != null && this.suppressPropertyChanged == false)
                this.PropertyChanged(this, EventArgs.Empty);
        }

        private void OnConditionPropertyChanged(object sender, EventArgs e)
        {
            // The original sender is passed on, so listeners see which condition changed.
            if (this.PropertyChanged != null && this.suppressPropertyChanged == false)
                this.PropertyChanged(sender, e);
        }

        private void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            this.FirePropertyChanged();
        }
        #endregion // PropertyChanged


        /// <summary>
        /// Returns the resolved appearance based on the collection of conditions and the data.
        /// </summary>
        /// <param name="appData">Reference to an <see cref="Infragistics.Win.AppearanceData"/> structure.</param>
        /// <param name="flags">Reference to an <see cref="Infragistics.Win.AppearancePropFlags"/> specifying which values to resolve.</param>
        /// <param name="dataValue">The value that each condition is evaluated against.</param>
        /// <param name="contextProvider">Provides the context used when evaluating the conditions.</param>
        /// <remarks>
        /// <p class="body">Resolves an appearance based on the specified value.</p>
        /// <p class="body">The merging is based on the <see cref="ApplyAllMatchingConditions"/> property.</p>
        /// </remarks>
        public void ResolveAppearance(
            ref AppearanceData appData,
            ref AppearancePropFlags flags,
            object dataValue,
            IConditionContextProvider contextProvider)
        {
            // Conditions are checked in list order. The loop stops early once every requested
            // property has been resolved.
            for (int i = 0; i < this.conditionList.Count; i++)
            {
                if (flags == AppearancePropFlags.None)
                    return;

                ICondition condition = this.conditionList[i];

                if (condition.Matches(dataValue, contextProvider) == true)
                {
                    Appearance appearance = this[condition];
                    appearance.MergeData(ref appData, ref flags);

                    // Unless all matches are applied, the first matching condition wins.
                    if (this.ApplyAllMatchingConditions == false)
                        break;
                }
            }
        }

        #endregion // IValueAppearance


        #region ICloneable

        /// <summary>
        /// Creates a clone of this ConditionValueAppearance.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            ConditionValueAppearance retVal = new ConditionValueAppearance();

            for (int i = 0; i < this.Count; i++)
            {
                ICondition condition = this.conditionList[i] as ICondition;
                if (condition != null)
                {
                    ICondition newCondition = condition.Clone() as ICondition;
                    // Conditions and appearances are cloned, so the copy shares no state that can
                    // change with the original.
                    retVal.Add(newCondition, this[condition].Clone() as Appearance);
                }
            }

            retVal.applyAllMatchingConditions = this.applyAllMatchingConditions;

            return retVal;
        }
        #endregion // ICloneable

        #region ISerializable

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			for (int i = 0; i < this.Count; i++)
			{
				Object condition = this.conditionList[i];
				if (condition != null)
					Utils.SerializeObjectProperty( info, CONDITION_PREFIX + i.ToString(), condition );
			}

			if (this.ShouldSerializeAppearanceTable())
				Utils.SerializeObjectProperty(info, "ConditionAppearanceTable", this.appearanceTable);

			if (this.ShouldSerializeApplyAllMatchingConditions())
				Utils.SerializeProperty(info, "ApplyAllMatchingConditions", this.ApplyAllMatchingConditions);
		}


		/// <summary>
		/// Creates a new instance of this class with serialized data.
		/// </summary>
		/// <param name="info">An implementation of the <see cref="SerializationInfo"/> interface.</param>
		/// <param name="context">An implementation of the <see cref="StreamingContext"/>.</param>
		protected ConditionValueAppearance(SerializationInfo info, StreamingContext context) : this()
		{
			SerializationInfoEnumerator infoEnum = info.GetEnumerator();

			while (infoEnum.MoveNext())
			{
				SerializationEntry item = infoEnum.Current;

				// The length check keeps Substring inside the name and excludes a name equal to
				// the bare prefix.
				if (item.Name.Length > CONDITION_PREFIX.Length && item.Name.Substring(0, CONDITION_PREFIX.Length) == CONDITION_PREFIX)
				{
					ICondition condition = Utils.DeserializeObjectProperty(item) as ICondition;

					if (condition != null)
					{
						// Conditions are appended in the order the enumerator returns them, which
						// is expected to be the order they were written.
						this.conditionList.Add(condition);

                        // make sure the handler is hooked only once
                        condition.PropertyChanged -= new EventHandler(this.OnConditionPropertyChanged);
						// Removing before adding means the handler is never attached twice.
						condition.PropertyChanged += new EventHandler(this.OnConditionPropertyChanged);
					}
				}
				else
				{
					switch (item.Name)
					{
						case "ConditionAppearanceTable":
						{
							Hashtable ht = Utils.DeserializeObjectProperty(item) as Hashtable;

							if (ht != null)
								this.appearanceTable = ht;
						}
						break;
                        case "ApplyAllMatchingConditions":
                        {
			                bool applyAllMatchingConditions = (bool)Utils.DeserializeProperty(item, typeof(bool), true);
			                this.applyAllMatchingConditions = applyAllMatchingConditions;
                        }
						break;
					}
				}
			}
		}


		// The implementation for IDeserializationCallback - required for serialization of AppearanceHolders 
		void IDeserializationCallback.OnDeserialization(Object sender)
		{
            if (this.appearanceTable != null)
            {
				((IDeserializationCallback)this.appearanceTable).OnDeserialization(null);

                IDictionaryEnumerator enumerator = this.appearanceTable.GetEnumerator();

                SubObjectPropChangeEventHandler eventHandler = new SubObjectPropChangeEventHandler(OnSubObjectPropChanged);

                while (enumerator.MoveNext())
                {
                    Infragistics.Win.AppearanceBase appearance = enumerator.Value as Infragistics.Win.AppearanceBase;

                    if (appearance != null)
                        appearance.SubObjectPropChanged += eventHandler;
                }
            }
		}
		#endregion

		#region Data Members

        private List<ICondition> conditionList;
		private Hashtable appearanceTable;

		private const string CONDITION_PREFIX = "Condition_";
        const bool ApplyAllMatchingConditionsDefault = true;
        bool applyAllMatchingConditions = ApplyAllMatchingConditionsDefault;
        private bool suppressPropertyChanged;

		#endregion //Data Members
	}
}
