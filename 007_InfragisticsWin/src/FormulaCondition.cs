using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Infragistics.Win.CalcEngine;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win
{
	/// <summary>
	/// Compares one or more values with a value to determine if a condition is true using a caclulation engine formula.
	/// </summary>
	[ TypeConverter(typeof(FormulaCondition.FormulaConditionTypeConverter)) ]
	[ Serializable() ]
	public class FormulaCondition : ICondition, ICloneable, ISerializable
	{
		/// <summary>
		/// The formula provider may be null only when the string-only constructor was used, for
		/// example from designer code or deserialization; Matches then always returns false.
		/// </summary>
		private IFormulaProvider formulaProvider;

		private IUltraCalcFormula compiledFormula = null;
		private bool haveCompiledFormula = false;
		private string formula;
		private FormulaConditionReferenceProvider refProvider;

		#region Constructor

		/// <summary>
		/// Constructor used by the appearance providers
		/// </summary>
		/// <param name="provider">The calc engine provider</param>
		public FormulaCondition( IFormulaProvider provider)
		{
			if (provider == null)
				throw new ArgumentNullException("provider");

			this.formulaProvider = provider;			
			this.refProvider = new FormulaConditionReferenceProvider( provider );			
		}

		/// <summary>
		/// Constructor used by the appearance providers
		/// </summary>
		/// <param name="provider">The calc engine provider</param>
		/// <param name="formula">The formula to use</param>
		public FormulaCondition(IFormulaProvider provider, string formula ) : this( provider )
		{			
			this.formula = formula;
		}

        /// <summary>
        /// Initializes a new <see cref="FormulaCondition"/> instance
        /// </summary>
        /// <remarks>
        /// This constructor does not take an <see cref="IFormulaProvider"/> and is therefore
        /// not intended for end-user consumption and has been marked as EditorBrowseableState.Never
        /// in order to hide it from the IDE.
        /// </remarks>
        /// <param name="formula">The formula to use</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public FormulaCondition( string formula )
		{
			this.Formula = formula;
		}

		/// <summary>
		/// Deserializes an object.
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> object that contains the serialized information.</param>
		/// <param name="context">A value that describes the source of the stream.</param>
		protected FormulaCondition(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "Formula" : 
						// A stored null becomes an empty string through ToString on the default;
						// an absent entry leaves Formula null.
						this.Formula = Utils.DeserializeProperty(entry, typeof(System.String), null).ToString();				
						break;
				}
			}
		}

		#endregion Constructor
 
		#region Public Methods

		/// <summary>
		/// Gets or sets the formula that will be used in the evaluation of the condition.
		/// </summary>
		public string Formula
		{
			get
			{
				return this.formula;
			}
			set
			{
				if ( this.formula != value )
				{
					this.formula = value;
					// Clearing this flag forces Matches to recompile against the new formula text
					// on its next call.
					this.haveCompiledFormula = false;
					this.FirePropertyChanged();
				}			
			}
		}

        /// <summary>
        /// Gets or sets the <see cref="IFormulaProvider"/> that will be used to resolve references in the <see cref="Formula"/>.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public IFormulaProvider FormulaProvider
		{
			get
			{
				return this.formulaProvider;
			}
			set
			{
				if ( this.formulaProvider != value )
				{
					this.formulaProvider = value;
					this.haveCompiledFormula = false;
					// The reference provider holds the formula provider, so it is replaced
					// together with it, and any compiled formula bound to the old provider is
					// discarded.
					this.refProvider = new FormulaConditionReferenceProvider( this.formulaProvider );
					this.FirePropertyChanged();
				}
			}
		}
        
        /// <summary>
        /// Gets a <see cref="RefBase"/> instance that will be used when the calc engine formula is evaluated.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public RefBase ReferenceProvider
		{
			get
			{
				return this.refProvider;
			}
		}
		#endregion Public Methods

		#region Protected Methods
		
		/// <summary>
		/// Determines whether the <see cref="Formula"/> property should be serialized
		/// </summary>
		/// <returns>Whether to serialize the <see cref="Formula"/></returns>
		protected bool ShouldSerializeFormula()
		{
			return this.Formula != null && this.Formula.Length > 0;
		}

		#endregion Protected Methods

		#region Protected Events

		/// <summary>
		/// Fired when property value changes
		/// </summary>
		protected void FirePropertyChanged()
		{
			if ( this.PropertyChanged != null )
				this.PropertyChanged( this, System.EventArgs.Empty );
		}

		#endregion Protected Events

		#region Public Events

		/// <summary>
		/// Fired when a value of the <see cref="ICondition"/> object changes
		/// </summary>
		public event System.EventHandler PropertyChanged;

		#endregion Public Events

		#region ICloneable Members

		/// <summary>
		/// Returns a copy of this object.
		/// </summary>
		/// <returns>A copy of the <see cref="FormulaCondition"/>.</returns>
		public object Clone()
		{
			FormulaCondition obj;

			if ( this.formulaProvider == null )
				obj = new FormulaCondition( this.Formula );
			else
				obj = new FormulaCondition( this.formulaProvider, this.formula );

			// The clone shares the original's reference provider, replacing the one built by its
			// constructor. The cached value and context of that provider are therefore shared
			// between the two.
			obj.refProvider = this.refProvider;

			return obj;
		}

		#endregion ICloneable Members

		#region ICondition Members

		/// <summary>
		/// Determines whether the specified value meets the condition by evaluating the <see cref="Formula"/>.
		/// </summary>
		/// <param name="value">The value to evaluate.</param>
		/// <param name="contextProvider">The context of the evaluation.</param>
		/// <returns>True if the formula evaluates to true.</returns>
		public bool Matches( object value, IConditionContextProvider contextProvider )
		{
			// Only evaluate if we have a formula provider
			if ( this.formulaProvider != null && this.formulaProvider.CalcManager != null )
			{
				// Only recompile when we need to.
				// 
				if ( ! this.haveCompiledFormula || null == this.compiledFormula )
				{
					// Compilation happens lazily on first use and after Formula or FormulaProvider
					// change. It is bound to refProvider, which resolves the ConditionValue name
					// to the evaluated value.
					this.compiledFormula = this.formulaProvider.CalcManager.CompileFormula( this.refProvider, this.formula );
					this.haveCompiledFormula = true;
				}
						
				// We may need to evaluate a formula on an object that
				// is not the same as the last time.
				if ( this.refProvider.Value == null || this.refProvider.Value != null && this.refProvider.Value.Value != value )
					this.refProvider.Value = new UltraCalcValue( value );

				// The context is set on every call, so references in the formula resolve against
				// the current evaluation context rather than the previous one.
				this.refProvider.ContextProvider = contextProvider;

				UltraCalcValue matchValue = this.compiledFormula.Evaluate( this.refProvider );

				// A formula that yields a non-boolean result, such as a number or an error, counts
				// as no match.
				if (matchValue.IsBoolean)
					return matchValue.ToBoolean();
			}

			return false;
		}

		#endregion ICondition Members

		#region ISerializable Members

		/// <summary>
		/// Serializes this <b>FormulaCondition</b>.
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> object that contains the serialized data.</param>
		/// <param name="context">A <see cref="StreamingContext"/> that indicates where the serialized data is stored.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.ShouldSerializeFormula())
				Utils.SerializeProperty(info, "Formula", this.Formula);
		}

		#endregion ISerializable Members

		#region FormulaConditionTypeConverter Class

		/// <summary>
		/// FormulaConditionTypeConverter
		/// </summary>
		public class FormulaConditionTypeConverter : TypeConverter
		{
			/// <summary>
			/// Returns whether this converter can convert the object to the specified type.
			/// </summary>
			/// <param name="context"></param>
			/// <param name="destinationType"></param>
			/// <returns></returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if ( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) )
					return true;

				return base.CanConvertTo (context, destinationType);
			}

			/// <summary>
			/// Converts the specified value object to the specified type.
			/// </summary>
			/// <param name="context"></param>
			/// <param name="culture"></param>
			/// <param name="value"></param>
			/// <param name="destinationType"></param>
			/// <returns></returns>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if ( destinationType == null )
					throw new ArgumentNullException("destinationType");

				if ( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) && value is FormulaCondition )
				{
					FormulaCondition condition = value as FormulaCondition;

					System.Reflection.ConstructorInfo constructor = typeof(FormulaCondition).GetConstructor(new Type[] { typeof(string)} );
					// Designer code uses the string-only constructor, so the provider must be
					// assigned afterwards through FormulaProvider before Matches can evaluate.
					if ( constructor != null )
						return new System.ComponentModel.Design.Serialization.InstanceDescriptor(constructor, new object[] { condition.Formula } );					
				}

				return base.ConvertTo (context, culture, value, destinationType);
			}
		}
		#endregion FormulaConditionTypeConverter Class

		#region FormulaConditionReferenceProvider Class
		/// <summary>
		/// A <see cref="Infragistics.Win.CalcEngine.RefBase"/> derived class that provides the reference for formula evaluation
		/// </summary>
		private class FormulaConditionReferenceProvider : RefBase
		{
			#region Constructor
			
			/// <summary>
			/// Initializes a new <see cref="FormulaCondition.FormulaConditionReferenceProvider"/>
			/// </summary>
			/// <param name="formulaProvider">The <see cref="IFormulaProvider"/> object that will resolve formula references for the <see cref="FormulaCondition"/></param>
			public FormulaConditionReferenceProvider ( IFormulaProvider formulaProvider )
			{
				this.formulaProvider = formulaProvider;				
			}			
			
			#endregion Constructor
		
			#region Infrastructure
	
			private IFormulaProvider formulaProvider = null;
			private IConditionContextProvider lastContextProvider = null;
			private UltraCalcValue	formulaCompareValue = null;

			/// <summary>
			/// Gets or sets the IConditionContextProvider
			/// </summary>
			public IConditionContextProvider ContextProvider
			{
				get
				{
					return this.lastContextProvider;
				}
				set
				{
					this.lastContextProvider = value;
				}
			}

			/// <summary>
			/// Gets the FormulaProvider used to resolve references
			/// </summary>
			public IFormulaProvider FormulaProvider
			{
				get
				{
					return this.formulaProvider;
				}
			}

			#endregion Infrastructure

			#region Base Class Overides

			/// <summary>
			/// Gets the full absolute reference to this object off of the root
			/// </summary>
			public override string AbsoluteName
			{
				// With ElementName fixed, the absolute name is always
				// "//FormulaCondition/ConditionValue".
				get { return "//FormulaCondition/" + this.ElementName; }
			}

			/// <summary>
			/// Returns the formula reference provider as the base Ref for this object
			/// </summary>
			public override RefBase BaseParent
			{
				get { return null; }
			}

			/// <summary>
			/// Builds a reference to a RefBase object accounting for RefParser based references.
			/// Used to resolve a RefBase class.
			/// </summary>
			/// <param name="buildRP"></param>
			/// <param name="forceDataRef"></param>
			/// <returns></returns>
			protected override IUltraCalcReference BuildReference( RefParser buildRP, bool forceDataRef ) 
			{ 
				// Only compare the first tuple not all of the tuples since
				// we won't have any in the top RefParser unless the user specified
				// our top level name in the formula, in which case this comparison
				// needs to occur
				string str = buildRP.ToString();
				// Both comparisons ignore case, so either the bare name or the absolute name in
				// any casing refers to the value being tested.
				if ( ( 0 == string.Compare(str, ElementName, true) ) ||
					 ( 0 == string.Compare(str, this.AbsoluteName, true) ) )
					return this;
				
				System.Collections.IEnumerator pathEnum = buildRP.GetEnumerator();

				// If the ref parser was fully qualified then first
				// find the top level ref and if it is not this object
				// let the calc manager resolve the reference
				if ( buildRP.IsFullyQualified && pathEnum.MoveNext() )
				{
					RefTuple firstTuple = (RefTuple)pathEnum.Current;

					// A fully qualified path whose first element is not ConditionValue belongs
					// elsewhere and is resolved by the calc manager.
					if ( this.FormulaProvider != null &&
						 this.FormulaProvider.CalcManager != null &&
						 ( 0 != string.Compare( this.ElementName, firstTuple.Name, true ) ) )
						return (RefBase)this.FormulaProvider.CalcManager.GetReference( buildRP.ToString() );						
					
				}

                // This dereferences FormulaProvider without a null check, so this path requires a
                // provider to be present.
                IUltraCalcReference relativeRef = FormulaProvider.Reference.CreateReference(buildRP.ToString());

                // If the reference could not be resolved by the formula provider,
                // search for it using the loop algorithm.
                if (!(relativeRef is UltraCalcReferenceError))
                    return relativeRef;

				// RefLoop walks the remaining tuples of the enumerator, which may already have
				// been advanced past the first tuple by the check above.
				return RefLoop( this, pathEnum, forceDataRef );
				
			}

			/// <summary>
			/// Returns a reference to an objecct based on the supplied refId
			/// </summary>
			/// <param name="inReference">Reference ID used to locate the value</param>
			/// <returns>An IUltraCalcReference derived object</returns>
			public override IUltraCalcReference CreateReference(string inReference) {
                if (string.Compare(inReference, this.AbsoluteName, true) == 0)
					return this;

				return base.CreateReference(inReference);
			}

			/// <summary>
			/// Specifies the element name of this object within the formula system
			/// </summary>
			public override string ElementName
			{
				get
				{
					return "ConditionValue";
				}
			}

			/// <summary>
			/// Returns an IUltraCalcReference collection of a certain IUltraCalcReference type that
			/// match the passed in reference.
			/// </summary>
			/// <param name="name"></param>
			/// <returns></returns>
			public override IUltraCalcReference FindAll(string name) {

				return this.FindItem( name );
			}

			/// <summary>
			/// Returns the IUltraCalcReference object by name if it exists.
			/// </summary>
			/// <param name="name"></param>
			/// <param name="index"></param>
			/// <param name="isRelative"></param>
			/// <returns></returns>
			public override IUltraCalcReference FindItem(string name, int index, bool isRelative) {

				// return ourself if we are the one they are looking for
				if ( name == this.ElementName )
					return this;

				// otherwise let the formula provider do the finding
				if ( this.formulaProvider != null && 
					this.formulaProvider.Reference is RefBase )
					return ( (RefBase) this.formulaProvider.Reference ).FindItem( name, index, isRelative );

				// Without a RefBase-based provider reference, names other than ConditionValue
				// resolve to an error reference instead of null.
				return new UltraCalcReferenceError( name );
			}

			/// <summary>
			/// Returns a IUltraCalcReference derived object by name key
			/// </summary>
			/// <param name="name">The name of the IUltraCalcReference derived object to find</param>
			/// <param name="index">The index of the IUltraCalcReference derived object to find</param>
			/// <returns></returns>
			public override IUltraCalcReference FindItem(string name, string index) {

				if ( name == this.ElementName )
					return this;

				if ( this.formulaProvider != null && 
					this.formulaProvider.Reference is RefBase )
					return ( (RefBase) this.formulaProvider.Reference ).FindItem( name, index );

				return new UltraCalcReferenceError( name );
			}

			/// <summary>
			/// Returns a IUltraCalcReference derived object by name key
			/// </summary>
			/// <param name="name">The name key of the IUltraCalcReference derived object to find</param>
			/// <returns></returns>
			public override IUltraCalcReference FindItem(string name) {

				if ( name == this.ElementName )
					return this;

				if ( this.formulaProvider != null && 
					this.formulaProvider.Reference is RefBase )
					return ( (RefBase) this.formulaProvider.Reference ).FindItem( name );

				return new UltraCalcReferenceError( name );
			}

			#region FindRoot

			/// <summary>
			/// Ascertains and returns the root level base ref.
			/// </summary>
			/// <returns></returns>
			protected override RefBase FindRoot() 
			{
				// RefBase impl searches up the heirarchy to find the root. Overriding.
				//
				return this;
			}

			#endregion // FindRoot

			/// <summary>
			/// Returns a RefBase derived object by name key
			/// </summary>
			/// <param name="name">The name of the RefBase derived object to find</param>
			/// <returns></returns>
			public override IUltraCalcReference FindSummaryItem(string name) {

				if ( this.formulaProvider != null && 
					this.formulaProvider.Reference is RefBase )
					return ( (RefBase) this.formulaProvider.Reference ).FindSummaryItem( name );

				return new UltraCalcReferenceError( name );
			}
			

			/// <summary>
			/// Resolves a reference and returns either the reference or the value as specified by the 
			/// reference type.
			/// </summary>
			/// <param name="inReference">The reference to resolve</param>
			/// <param name="referenceType">The desired type of the return value (If inReference is a IUltraCalcValue this parameter is ignored)</param>
			/// <returns></returns>
			public override IUltraCalcReference ResolveReference(IUltraCalcReference inReference,ResolveReferenceType referenceType ) 
			{
				// When a reference comes from an IFormulaProviderEx and a current context exists,
				// the reference is resolved relative to that context, for example the row being
				// styled.
				if ( inReference.Context is IFormulaProviderEx && null != this.ContextProvider
					&& null != this.ContextProvider.Context )
				{
					IFormulaProviderEx fpEx = (IFormulaProviderEx)inReference.Context;
					IUltraCalcReference context = fpEx.GetReferenceFromContext( this.ContextProvider.Context );
					if ( null != context )
						return context.ResolveReference( inReference, referenceType );
				}				

				return base.ResolveReference (inReference, referenceType);
			}

			/// <summary>
			/// Gets or sets the value that we will use to compare with
			/// </summary>
			public override UltraCalcValue Value
			{
				get
				{
					return this.formulaCompareValue;
					
				}
				set
				{
					if ( this.formulaCompareValue != value )
					{
						this.formulaCompareValue = value;
					}					
				}
			}

			#endregion Base Class Overides

		}
		#endregion FormulaConditionReferenceProvider Class
	}
}
