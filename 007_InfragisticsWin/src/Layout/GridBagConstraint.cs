namespace Infragistics.Win.Layout
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.Text;

	using Infragistics.Shared;
    


	/// <summary>
	/// <see cref="GridBagConstraint"/> constants.
	/// </summary>
	public sealed class GridBagConstraintConstants
	{
		/// <summary>
		/// Private so that the class cannot be created; it only holds constants.
		/// </summary>
		private GridBagConstraintConstants() 
		{
		}

        /// <summary>
        /// Specifies that the item is to be placed in the next to last column or row, or next to last cell in a row.
        /// </summary>
		public const int Relative = -1;

        /// <summary>
        /// Specifies that the item is to be placed in the last column or row, or until the last cell in a row.
        /// </summary>
		public const int Remainder = 0;
	}


	/// <summary>
	/// A concrete implementation of <see cref="IGridBagConstraint"/> which implements all
	/// methods required for the GridBagLayout manager.
	/// </summary>
	[TypeConverter( typeof( GridBagConstraint.GridBagConstraintConverter ) )]
	public class GridBagConstraint : SubObjectBase, IGridBagConstraint, ICloneable
	{
		#region Variables

		// Member variables
		private AnchorType  anchor;
        /// <summary>
        /// Defaults, mirrored by the ShouldSerialize and Reset methods below: origin Relative, span
        /// 1, weights 0, anchor Center, fill None, no insets.
        /// </summary>
        private FillType    fill;
        private int         originX;
		private int		    originY;	
		private int	    	spanX;	
		private int		    spanY;	
		private float	    weightX;
		private float	    weightY;

		/// <summary>
		/// May stay null until the Insets property is first read. ShouldSerializeInsets and
		/// ResetInsets treat null the same as all-zero insets.
		/// </summary>
		private Insets	    insets;

		#endregion Variables
		#region Constructors
		/// <summary>
		/// Initializes a new instance of <see cref="GridBagConstraint"/> class with its origin set to
		/// <see cref="GridBagConstraintConstants.Relative"/> (<see cref="IGridBagConstraint.OriginX"/>, <see cref="IGridBagConstraint.OriginY"/>)
		/// and a span of 1 (<see cref="IGridBagConstraint.SpanX"/>, <see cref="IGridBagConstraint.SpanY"/>).
		/// </summary>
		public GridBagConstraint():this(GridBagConstraintConstants.Relative, GridBagConstraintConstants.Relative, 
			1, 1, 0.0f, 0.0f, AnchorType.Center, FillType.None, null)
		{
		}

		/// <summary>
		/// Constructs a <see cref="GridBagConstraint"/> given the specified origin and span.
		/// </summary>
		/// <param name="originX">The x-origin of this <see cref="GridBagConstraint"/></param>
		/// <param name="originY">The y-origin of this <see cref="GridBagConstraint"/></param>
		/// <param name="spanX">The x-span of this <see cref="GridBagConstraint"/></param>
		/// <param name="spanY">The y-span of this <see cref="GridBagConstraint"/></param>
		public GridBagConstraint( int originX, int originY, int spanX, int spanY )
			: this( originX, originY, spanX, spanY, 0.0f, 0.0f, AnchorType.Center, FillType.None, null )
		{
		}

		/// <summary>
		/// Constructs a <see cref="GridBagConstraint"/> given the specified origin  and span (<see cref="IGridBagConstraint.OriginX"/>,
		/// <see cref="IGridBagConstraint.OriginY"/>, <see cref="IGridBagConstraint.SpanX"/>, <see cref="IGridBagConstraint.SpanY"/>), 
		/// weight (<see cref="IGridBagConstraint.WeightX"/>,<see cref="IGridBagConstraint.WeightY"/>), 
		/// (<see cref="IGridBagConstraint.Anchor"/>,<see cref="IGridBagConstraint.Fill"/>), and insets (<see cref="IGridBagConstraint.Insets"/>) properties
		/// </summary>
		/// <param name="originX">The x-origin of this <see cref="GridBagConstraint"/></param>
		/// <param name="originY">The y-origin of this <see cref="GridBagConstraint"/></param>
		/// <param name="spanX">The x-span of this <see cref="GridBagConstraint"/></param>
		/// <param name="spanY">The y-span of this <see cref="GridBagConstraint"/></param>
		/// <param name="weightX">This weight-x of this <see cref="GridBagConstraint"/></param>
		/// <param name="weightY">This weight-y of this <see cref="GridBagConstraint"/></param>
		/// <param name="anchor">This anchor of this <see cref="GridBagConstraint"/></param>
		/// <param name="fill">This fill of this <see cref="GridBagConstraint"/></param>
		/// <param name="insets">The spacing around the item bounds</param>
		public GridBagConstraint( int originX, int originY, int spanX, int spanY, 
			float weightX, float weightY, AnchorType anchor, FillType fill, Insets insets )
		{
			// Fields are assigned directly, so construction raises no change notifications.
			this.originX = originX;
			this.originY = originY;
			this.spanX = spanX;
			this.spanY = spanY;
			this.weightX = weightX;
			this.weightY = weightY;
			this.anchor = anchor;
			this.fill = fill;

			// Make sure that we create a copy of the insets since this class is
			// cloneable and we can't have multiple sharing of the same insets object
			// 
			this.insets = null != insets ? (Insets)insets.Clone() : null;
			if (null != this.insets)
			{
				this.insets.SubObjectPropChanged += new SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
			}
		}

		#endregion Constructors
		#region IGridBagConstraint interface implementation

		#region Shallow IGridBagConstraint members


		/// <summary>
		/// See <see cref="IGridBagConstraint.Anchor"/> for more information.
		/// </summary>
        [ LocalizedDescription("LD_GridBagConstraint_P_Anchor") ]
		public AnchorType Anchor			
		{
			get
			{
				return this.anchor;
			}
			set
			{
				// Assigning the current value returns before validation, so it never throws and
				// never notifies.
				if (value == this.anchor)
				{
					return;
				}

				// Rejects integers cast to AnchorType that match no declared member.
				if (!Enum.IsDefined(typeof(AnchorType), value))
				{
					throw new InvalidEnumArgumentException("Anchor", (int)value, typeof(AnchorType) );
				}
			
				this.anchor = value;
                this.NotifyPropChange( LayoutPropertyIds.Anchor );
			}
		}

		/// <summary>
		/// See <see cref="IGridBagConstraint.Fill"/> for more information.
		/// </summary>
        [ LocalizedDescription("LD_GridBagConstraint_P_Fill") ]
		public FillType Fill
		{
			get 
			{
				return this.fill;
			}
			set
			{
				if (this.fill == value)
				{
					return;
				}

				// Rejects integers cast to FillType that match no declared member.
				if (!Enum.IsDefined(typeof(FillType), value))
				{
					throw new InvalidEnumArgumentException("Fill", (int)value, typeof(FillType) );
				}
			
				this.fill = value;

                this.NotifyPropChange( LayoutPropertyIds.Fill );
			}
		}

		#endregion Shallow IGridBagConstraint members

		#region Deep IGridBagConstraint members

        /// <summary>
		/// See <see cref="IGridBagConstraint.Insets"/> for more information.
		/// </summary>
        [ LocalizedDescription("LD_GridBagConstraint_P_Insets") ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public Insets Insets			
		{
			get
			{
				// Lazy initialize the insets object.
                //
				if ( null == this.insets )
				{
					// Created with zeros and subscribed, so editing any inset component is
					// reported as a change of this constraint's Insets. The getter never returns
					// null.
					this.insets = new Insets(0, 0, 0, 0);
					this.insets.SubObjectPropChanged += new SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
				}


				return this.insets;
			}
		}

		#endregion Deep IGridBagConstraint members

		#region Origin
		/// <summary>
		/// See <see cref="IGridBagConstraint.OriginX"/> for more information.
		/// </summary>
        [ LocalizedDescription("LD_GridBagConstraint_P_OriginX") ]
		public int OriginX
		{
			get 
			{
				return this.originX;
			}
			set
			{
				if (value == this.originX)
				{
					return;
				}

				// Accepts zero and above, plus Relative. For example, -1 is accepted and -2
				// throws.
				if (value < 0 && 
					GridBagConstraintConstants.Relative != value)
				{
					throw new ArgumentOutOfRangeException("OriginX", value, 
						"OriginX must be a non-negative number or the predefined constant Relative."); 
				}

				this.originX = value;

                this.NotifyPropChange( LayoutPropertyIds.OriginX );
			}
		}
		/// <summary>
		/// See <see cref="IGridBagConstraint.OriginY"/> for more information.
		/// </summary>
        [ LocalizedDescription("LD_GridBagConstraint_P_OriginY") ]
		public int OriginY
		{
			get 
			{
				return this.originY;
			}
			set
			{
				if (value == this.originY)
				{
					return;
				}

				// Same rule as OriginX: zero and above, or Relative.
				if (value < 0 && 
					GridBagConstraintConstants.Relative != value)
				{
					throw new ArgumentOutOfRangeException("OriginY", value, 
						"OriginY must be a non-negative number or the predefined constant Relative."); 
				}

				this.originY = value;

                this.NotifyPropChange( LayoutPropertyIds.OriginY );
			}
		}
		#endregion Origin

		#region Span
		/// <summary>
		/// See <see cref="IGridBagConstraint.SpanX"/> for more information.
		/// </summary>
        [ LocalizedDescription("LD_GridBagConstraint_P_SpanX") ]
		public int SpanX
		{
			get 
			{
				return this.spanX;
			}
			set
			{
				if (value == this.spanX)
				{
					return;
				}

				// Accepts positive spans, Remainder (0) and Relative (-1). For example, 3, 0 and
				// -1 are accepted and -2 throws.
				if (value < 1 && 
					GridBagConstraintConstants.Remainder != value &&
					GridBagConstraintConstants.Relative != value)
				{
					throw new ArgumentOutOfRangeException("SpanX", value, 
						"SpanX must be a positive number or the predefined constant Remainder."); 
				}
				
				this.spanX = value;

                this.NotifyPropChange( LayoutPropertyIds.SpanX );
			}
		}

		/// <summary>
		/// See <see cref="IGridBagConstraint.SpanY"/> for more information.
		/// </summary>
        [ LocalizedDescription("LD_GridBagConstraint_P_SpanY") ]
		public int SpanY
		{
			get 
			{
				return this.spanY;
			}
			set
			{
				if (value == this.spanY)
				{
					return;
				}

				// Same accepted values as SpanX.
				if (value < 1 && 
					GridBagConstraintConstants.Remainder != value &&
					GridBagConstraintConstants.Relative != value)
				{
					throw new ArgumentOutOfRangeException("SpanY", value, 
						"SpanY must be a positive number or the predefined constant Remainder."); 
				}
				
				this.spanY = value;

                this.NotifyPropChange( LayoutPropertyIds.SpanY );
			}
		}
		#endregion Span

		#region Weight
		/// <summary>
		/// See <see cref="IGridBagConstraint.WeightX"/> for more information.
		/// </summary>
        [ LocalizedDescription("LD_GridBagConstraint_P_WeightX") ]
		public float WeightX
		{
			get 
			{
				return this.weightX;
			}
			set
			{
				if (value == this.WeightX)
				{
					return;
				}

				// NaN compares false against zero, so this check lets it through.
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("WeightX", value, 
						"WeightX must be a non-negative number !"); 
				}

				this.weightX = value;

                this.NotifyPropChange( LayoutPropertyIds.WeightX );
			}
		}

		/// <summary>
		/// See <see cref="IGridBagConstraint.WeightY"/> for more information.
		/// </summary>
        [ LocalizedDescription("LD_GridBagConstraint_P_WeightY") ]
		public float WeightY
		{
			get 
			{
				return this.weightY;
			}
			set
			{
				if (value == this.weightY)
				{
					return;
				}

				// Same rule as WeightX: zero or above.
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("WeightY", value, 
						"WeightY must be a non-negative number !"); 
				}

				this.weightY = value;

                this.NotifyPropChange( LayoutPropertyIds.WeightY );
			}
		}
		#endregion Weight
		#endregion IGridBagConstraint interface implementation

		#region ICloneable interface implementation

		/// <summary>
		/// Creates a deep copy of this <see cref="GridBagConstraint"/> 
		/// </summary>
		/// <returns>A deep copy of this <see cref="GridBagConstraint"/> object.</returns>
		public object Clone()
		{
			// MemberwiseClone copies every field by value. The insets reference is then replaced
			// by its own copy, so an edit on the clone's insets never reaches this object.
			GridBagConstraint newObj = (GridBagConstraint)this.MemberwiseClone();

			if (null != this.insets)
			{
				newObj.insets = (Insets)this.insets.Clone();
				newObj.insets.SubObjectPropChanged += new SubObjectPropChangeEventHandler(newObj.OnSubObjectPropChanged);
			}
			
			return newObj;
		}

		#endregion ICloneable interface implementation

		#region Serialization support

		/// <summary>
		/// See <see cref="IGridBagConstraint.ResetAnchor"/> for more information.
		/// </summary>
		public void ResetAnchor()
		{
			this.Anchor = AnchorType.Center;
		}

		/// <summary>
		/// See <see cref="IGridBagConstraint.ResetFill"/> for more information.
		/// </summary>
		public void ResetFill()
		{
			this.Fill = FillType.None;
		}

		/// <summary>
		/// See <see cref="IGridBagConstraint.ResetInsets"/> for more information.
		/// </summary>
		public void ResetInsets()
		{
			// When no insets object exists, the constraint is already at its default, and none is
			// created just to be reset.
			if (null != this.insets)
			{
				this.insets.Reset();
			}
		}

		/// <summary>
		/// See <see cref="IGridBagConstraint.ResetOriginX"/> for more information.
		/// </summary>
		public void ResetOriginX()
		{
			this.OriginX = GridBagConstraintConstants.Relative;
		}

		/// <summary>
		/// See <see cref="IGridBagConstraint.ResetOriginY"/> for more information.
		/// </summary>
		public void ResetOriginY()
		{
			this.OriginY = GridBagConstraintConstants.Relative;
		}

		/// <summary>
		/// See <see cref="IGridBagConstraint.ResetSpanX"/> for more information.
		/// </summary>
		public void ResetSpanX()
		{
			this.SpanX = 1;
		}

		/// <summary>
		/// See <see cref="IGridBagConstraint.ResetSpanY"/> for more information.
		/// </summary>
		public void ResetSpanY()
		{
			this.SpanY = 1;
		}

		/// <summary>
		/// See <see cref="IGridBagConstraint.ResetWeightX"/> for more information.
		/// </summary>
		public void ResetWeightX()
		{
			this.WeightX = 0;
		}

		/// <summary>
		/// See <see cref="IGridBagConstraint.ResetWeightY"/> for more information.
		/// </summary>
		public void ResetWeightY()
		{
			this.WeightY = 0;
		}

		/// <summary>
		/// See <see cref="IGridBagConstraint.Reset"/> for more information.
		/// </summary>
		public void Reset()
		{
            // Every reset goes through a setter, so one notification is raised for each property
            // that actually changes.
            this.ResetAnchor();
            this.ResetFill();
            this.ResetInsets();
            this.ResetOriginX();
            this.ResetOriginY();
            this.ResetSpanX();
            this.ResetSpanY();
            this.ResetWeightX();
            this.ResetWeightY();
		}

		/// <summary>
		/// See <see cref="IGridBagConstraint.ShouldSerialize"/> for more information.
		/// </summary>
		public bool ShouldSerialize()
		{
			// True when any single property differs from its default. Evaluation stops at the
			// first one that does.
			return  this.ShouldSerializeAnchor() ||
					this.ShouldSerializeFill() ||
					this.ShouldSerializeInsets() ||
					this.ShouldSerializeOriginX() ||
					this.ShouldSerializeOriginY() ||
					this.ShouldSerializeSpanX() ||
					this.ShouldSerializeSpanY() ||
					this.ShouldSerializeWeightX() ||
					this.ShouldSerializeWeightY();
		}

		#endregion Serialization support

		#region Other overrides

		/// <summary>
		/// Builds a string representation of this <see cref="GridBagConstraint"/>.
		/// </summary>
		/// <returns>A string representation of this <see cref="GridBagConstraint"/>.</returns>
		public override string ToString()
		{		
			StringBuilder sb = new StringBuilder();

			// Shows only non-default origin, span and fill; anchor, weights and insets never
			// appear. A constraint at all defaults gives an empty string. For example, origin 2
			// with OriginY left at Relative and SpanX 3 give "Origin=2, -1; Span=3, 1".
			if(this.ShouldSerializeOriginX() || this.ShouldSerializeOriginY())
			{
				sb.AppendFormat("Origin={0}, {1}", this.OriginX, this.OriginY);
			}
			
			if(this.ShouldSerializeSpanX() || this.ShouldSerializeSpanY())
			{
				if( sb.Length > 0 )
				{
					sb.Append("; ");
				}
				sb.AppendFormat("Span={0}, {1}", this.SpanX, this.SpanY);
			}
			
			if(this.ShouldSerializeFill())
			{
				if( sb.Length > 0 )
				{
					sb.Append("; ");
				}
				sb.AppendFormat("Fill={0}", this.Fill);
			}

			return sb.ToString();
		}

		#endregion Other overrides

		#region Serialization support methods

		/// <summary>
		/// Determines whether the <see cref="IGridBagConstraint.Anchor"/> property should be persisted
		/// </summary>
		protected bool ShouldSerializeAnchor()
		{	
			return this.anchor != AnchorType.Center;
		}


		/// <summary>
		/// Determines whether the <see cref="IGridBagConstraint.Fill"/> property should be persisted
		/// </summary>
		protected bool ShouldSerializeFill()
		{	
			return this.fill != FillType.None;
		}


		/// <summary>
		/// Determines whether the <see cref="IGridBagConstraint.Insets"/> property should be persisted
		/// </summary>
		protected bool ShouldSerializeInsets()
		{	
			// Reads the field, not the property, so checking for persistence never creates the
			// insets object.
			return null != this.insets && 
				(this.insets.Left != 0 || this.insets.Top != 0 || this.insets.Right != 0 || this.insets.Bottom != 0);
		}


		/// <summary>
		/// Determines whether the <see cref="IGridBagConstraint.OriginX"/> property should be persisted
		/// </summary>
		protected bool ShouldSerializeOriginX()
		{	
			return this.originX != GridBagConstraintConstants.Relative;
		}


		/// <summary>
		/// Determines whether the <see cref="IGridBagConstraint.OriginY"/> property should be persisted
		/// </summary>
		protected bool ShouldSerializeOriginY()
		{	
			return this.originY != GridBagConstraintConstants.Relative;
		}


		/// <summary>
		/// Determines whether the <see cref="IGridBagConstraint.SpanX"/> property should be persisted
		/// </summary>
		protected bool ShouldSerializeSpanX()
		{	
			return this.spanX != 1;
		}


		/// <summary>
		/// Determines whether the <see cref="IGridBagConstraint.SpanY"/> property should be persisted
		/// </summary>
		protected bool ShouldSerializeSpanY()
		{	
			return this.spanY != 1;
		}


		/// <summary>
		/// Determines whether the <see cref="IGridBagConstraint.WeightX"/> property should be persisted
		/// </summary>
		protected bool ShouldSerializeWeightX()
		{	
			// Exact comparison, so any non-zero weight, however small, is persisted.
			return this.weightX != 0;
		}


		/// <summary>
		/// Determines whether the <see cref="IGridBagConstraint.WeightY"/> property should be persisted
		/// </summary>
		protected bool ShouldSerializeWeightY()
		{	
			return this.weightY != 0;
		}

		#endregion Serialization support methods
		#region obj hierarchy support

		/// <summary>
		/// Overriden. Handles the event when a subobject changes.
		/// </summary>
		/// <param name="propChange">Information about the property change.</param>
		/// <postconditions>
		/// If the subobject that changed was one of our known subobjects, then 
		/// this fires a SubObjChanged
		/// event on our own behalf, otherwise the base class is called to handle the change.
		/// </postconditions>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Reference comparison. A change coming from this constraint's own insets is re-raised
			// as an Insets change with the original details attached, and changes from any other
			// source go to the base class.
			if (this.insets == propChange.Source)
			{
				this.NotifyPropChange( LayoutPropertyIds.Insets, propChange );
            }
			else
			{
				base.OnSubObjectPropChanged(propChange);
			}
		}

		#endregion obj hierarchy support


		#region IGridBagConstraint Members

		/// <summary>
		/// Read-only interface views that forward to the public properties, so both paths return
		/// the same values.
		/// </summary>
		AnchorType IGridBagConstraint.Anchor
		{
			get
			{
				return this.Anchor;
			}
		}

		FillType IGridBagConstraint.Fill
		{
			get
			{
				return this.Fill;
			}
		}

		Insets IGridBagConstraint.Insets
		{
			get
			{
				// Goes through the property, so reading Insets through the interface creates the
				// insets object when it is still null.
				return this.Insets;
			}
		}

		int IGridBagConstraint.OriginX
		{
			get
			{
				return this.OriginX;
			}
		}

		int IGridBagConstraint.OriginY
		{
			get
			{
				return this.OriginY;
			}
		}

		int IGridBagConstraint.SpanX
		{
			get
			{
				return this.SpanX;
			}
		}

		int IGridBagConstraint.SpanY
		{
			get
			{
				return this.SpanY;
			}
		}

		float IGridBagConstraint.WeightX
		{
			get
			{
				return this.WeightX;
			}
		}

		float IGridBagConstraint.WeightY
		{
			get
			{
				return this.WeightY;
			}
		}
		#endregion // IGridBagConstraint Members

        #region GridBagConstraintConverter

        /// <summary>
        /// Class for taking care of display of GridBagConstraint at design time
        /// </summary>
        public class GridBagConstraintConverter : ExpandableObjectConverter
        {
            /// <summary>
            /// Returns whether this converter can convert the object to the specified type
            /// </summary>
            /// <param name="context">An ITypeDescriptorContext that provides a format context</param>
            /// <param name="destinationType">A Type that represents the type you want to convert to</param>
            /// <returns>True if this converter can perform the conversion; otherwise, false</returns>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                // Lets designer code generation ask for an InstanceDescriptor, which is how it
                // learns to construct the object.
                if (destinationType == typeof(InstanceDescriptor))
                {
                    return true;
                }
                return base.CanConvertTo(context, destinationType);
            }


            /// <summary>
            /// Converts the given value object to the specified type
            /// </summary>
            /// <param name="context">An ITypeDescriptorContext that provides a format context</param>
            /// <param name="culture">A CultureInfo object. If a null reference is passed, the current culture is assumed</param>
            /// <param name="value">The Object to convert</param>
            /// <param name="destinationType">The Type to convert the value parameter to</param>
            /// <returns>An Object that represents the converted value</returns>
            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == typeof(InstanceDescriptor) && value is GridBagConstraint)
                {
                    // Uses the runtime type's public parameterless constructor with no arguments.
                    // Passing false for isComplete tells the designer to write the non-default
                    // properties as separate statements.
                    System.Reflection.ConstructorInfo ctor = value.GetType().GetConstructor(
                        System.Type.EmptyTypes);


                    InstanceDescriptor id = new InstanceDescriptor(ctor, new object[] { }, false);
                    
                    if (id != null)
                        return id;
                }

                return base.ConvertTo(context, culture, value, destinationType);
            }
        }

        #endregion
    }
}
