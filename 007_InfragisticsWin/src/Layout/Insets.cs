namespace Infragistics.Win.Layout
{
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Formatters;
	using System.Runtime.CompilerServices;
    using System.Security.Permissions;
    

	using Infragistics.Shared;
	using Infragistics.Shared.Serialization;    
    
    /// <summary>
    /// Represents a set of material added around a bounding rectangle
    /// to preserve a minimum distance from other items.
    /// </summary>
    [ System.Serializable ]
    [ TypeConverterAttribute( typeof( Insets.InsetsTypeConverter ) ) ]
    public class Insets  : SubObjectBase, ICloneable, ISerializable
	{
		#region Member Variables

		/// <summary>
		/// The setters keep all four components at zero or above. Values from the deserialization
		/// constructor are written straight to these fields, so reading them back raises no change
		/// notification.
		/// </summary>
		private int left;
		private int top;
		private int right;
		private int bottom;

		#endregion Member Variables
    
		#region Constructors

		/// <summary>
        /// Constructs a default instance of Insets, with zeros for all four 
        /// components.
        /// </summary>
        public Insets()
        {
            // The fields already start at zero, so each setter sees an unchanged value and no
            // notification is raised.
            this.Initialize(0, 0, 0, 0);
        }

        /// <summary>
        /// Constructs an instance of Insets with the specified components.
        /// </summary>
        /// <param name="left">The inset from the left edge of the rectangle</param>
        /// <param name="top">The inset from the top edge of the rectangle</param>
        /// <param name="right">The inset from the right edge of the rectangle</param>
        /// <param name="bottom">The inset from the bottom edge of the rectangle</param>
		public Insets( int left, int top, int right, int bottom  )
		{
			// Values pass through the setters in the order left, top, right, bottom. A negative
			// component throws ArgumentOutOfRangeException after the earlier ones have already
			// been stored.
			this.Initialize( left, top, right, bottom );
        }

		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		/// <param name="info"><see cref="SerializationInfo"/> object containing serialized data.</param>
		/// <param name="context"><see cref="StreamingContext"/> for serialization.</param>
		[EditorBrowsable( EditorBrowsableState.Never ) ] 
		protected Insets ( SerializationInfo info, StreamingContext context  )
		{
			// Entries are enumerated rather than read by name, because GetObjectData writes only
			// non-zero components. A missing name leaves that field at zero, and unrecognised
			// names are ignored.
			SerializationInfoEnumerator enumerator = info.GetEnumerator();                
			while ( enumerator.MoveNext() )
			{
				SerializationEntry entry =  enumerator.Current;                    
				switch ( entry.Name )
				{
					case "Left": 
						this.left = (int)Utils.DeserializeProperty ( entry, typeof( int ), this.left );
						break;

					case "Right": 
						this.right = (int)Utils.DeserializeProperty ( entry, typeof( int ), this.right );
						break;
                

					case "Top": 
						this.top = (int)Utils.DeserializeProperty ( entry, typeof( int ), this.top );
						break;
                

					case "Bottom": 
						this.bottom = (int)Utils.DeserializeProperty ( entry, typeof( int ), this.bottom );
						break;
				}
			}

		}
    
        #endregion Constructors
    
        #region Methods

        #region Public Methods
        /// <summary>
        /// Returns a copy of this Insets object.
        /// </summary>
        /// <returns>A copy of this Insets object.</returns>
        public object Clone()
        {
            // The copy gets the same four values but is a new object, so change handlers attached
            // to this instance are not attached to it.
            return new Insets( this.left, this.top, this.right, this.bottom ); 
        }

        /// <summary>
        /// Returns a string representation of this Insets object.
        /// </summary>
        /// <returns>A string representation of this Insets object.</returns>
		public override string ToString()
		{
            // Components appear in Left, Top, Right, Bottom order. For example, insets 1, 2, 3, 4
            // give "[1, 2, 3, 4]".
            return string.Format( "[{0}, {1}, {2}, {3}]",
                this.Left, this.Top, this.Right, this.Bottom );
        }

        /// <summary>
        /// Reinitializes this Insets object to the given components
        /// </summary>
        /// <param name="left">The left component</param>
        /// <param name="top">The top component</param>
        /// <param name="right">The right component</param>
        /// <param name="bottom">The bottom component</param>
        public void Initialize( int left, int top, int right, int bottom )
        {
            // Each assignment validates and notifies on its own, so one call can raise up to four
            // notifications. If a later component is negative, the earlier ones stay changed when
            // it throws.
            this.Left = left;
            this.Top = top;
            this.Right = right;
            this.Bottom = bottom;
        }

        /// <summary>
        /// Copies the property values of the specified Insets object to this Insets object.
        /// </summary>
        /// <param name="insets">The specified Insets object whose properties are to be copied.</param>
        public void CopyFrom( Insets insets )
		{
            // A null argument fails with NullReferenceException when its Left is read.
            this.Initialize( insets.Left, insets.Top, insets.Right, insets.Bottom );
		}

        /// <summary>
        /// Returns whether the property values of the Insets object should be persisted by the containing control.
        /// </summary>
        /// <returns>A boolean value indicating whether the property values of the Insets object should be persisted by the containing control</returns>
        public bool ShouldSerialize()
		{
			// True as soon as any component is non-zero. All zeros means nothing needs persisting.
			return this.ShouldSerializeLeft() || this.ShouldSerializeRight() || 
				   this.ShouldSerializeTop() || this.ShouldSerializeBottom();
        }

        /// <summary>
        /// Returns whether the Insets.Left property value should be persisted by the containing control.
        /// </summary>
        /// <returns>A boolean value indicating whether the Insets.Left property value should be persisted by the containing control.</returns>
		protected bool ShouldSerializeLeft()
		{
			return this.left != 0;
		}

        /// <summary>
        /// Returns whether the Insets.Right property value should be persisted by the containing control.
        /// </summary>
        /// <returns>A boolean value indicating whether the Insets.Right property value should be persisted by the containing control.</returns>
		protected bool ShouldSerializeRight()
		{
			return this.right != 0;
		}

        /// <summary>
        /// Returns whether the Insets.Top property value should be persisted by the containing control.
        /// </summary>
        /// <returns>A boolean value indicating whether the Insets.Top property value should be persisted by the containing control.</returns>
		protected bool ShouldSerializeTop()
		{
			return this.top != 0;
		}

        /// <summary>
        /// Returns whether the Insets.Bottom property value should be persisted by the containing control.
        /// </summary>
        /// <returns>A boolean value indicating whether the Insets.Bottom property value should be persisted by the containing control.</returns>
		protected bool ShouldSerializeBottom()
		{
			return this.bottom != 0;
		}

        /// <summary>
        /// Resets the Insets.Left, Insets.Right, Insets.Top and Insets.Bottom properties back to their default values.
        /// </summary>
		public void Reset()
        {
            // Each reset goes through its setter, so only components that were non-zero raise a
            // notification.
            this.ResetLeft();
            this.ResetRight();
            this.ResetTop();
            this.ResetBottom();
		}

        /// <summary>
        /// Resets the Insets.Left property back to its default value.
        /// </summary>
		public void ResetLeft()
		{
            this.Left = 0;
		}

        /// <summary>
        /// Resets the Insets.Right property back to its default value.
        /// </summary>
        public void ResetRight()
		{
            this.Right = 0;
		}

        /// <summary>
        /// Resets the Insets.Top property back to its default value.
        /// </summary>
        public void ResetTop()
		{
            this.Top = 0;
		}

        /// <summary>
        /// Resets the Insets.Bottom property back to its default value.
        /// </summary>
        public void ResetBottom()
		{
            this.Bottom = 0;
		}

        #endregion Public Methods

        #region ISerializable Members
        
        /// <summary>
        /// Adds the property values that differ from their defaults to the serialization data.
        /// </summary>
        /// <param name="info"><see cref="SerializationInfo"/> receiving the serialized data</param>
        /// <param name="context"><see cref="StreamingContext"/> for serialization</param>		
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]		
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
			// Only non-zero components are written. The deserialization constructor depends on
			// this, because it treats an absent entry as zero.
			if ( this.ShouldSerializeLeft() )
			{
                Utils.SerializeProperty( info, "Left", this.left);
			}

			if ( this.ShouldSerializeRight() )
			{
                Utils.SerializeProperty( info, "Right", this.right);
			}

			if ( this.ShouldSerializeTop() )
			{
                Utils.SerializeProperty( info, "Top", this.top);
			}
			
			if ( this.ShouldSerializeBottom() )
			{
                Utils.SerializeProperty( info, "Bottom", this.bottom );
			}
        }

        #endregion //ISerializable Members        
	

		#endregion Methods

        #region Properties

		/// <summary>
		/// Gets or sets the left inset.
		/// </summary> 
		/// <value>An integer representing the left inset.</value> 
		[ LocalizedDescription("LD_Insets_P_Left") ]
		public int Left
		{
			get
			{
				return this.left;
			}
            
			set
			{
                // Comparing first means that assigning the current value never throws and never
                // notifies. The range check therefore only runs on a real change.
                if ( value != this.left )
                {
                    if( value < 0 )
					    throw new ArgumentOutOfRangeException( "Left", value, "Left can not be less than 0." );

                    this.left = value;
                    // Owners that subscribe to this object's changes hear of the edit here.
                    // GridBagConstraint relays it as a change of its own Insets property.
                    this.NotifyPropChange( LayoutPropertyIds.Left );
                }
			}
		}

		/// <summary>
		/// Gets or sets the top inset.
		/// </summary> 
		/// <value>An integer representing the top inset.</value> 
		[ LocalizedDescription("LD_Insets_P_Top") ]
		public int Top
		{
			get
			{
				return this.top;
			}
            
			set
			{
                if ( value != this.top )
                {
                    // Same rule as Left: zero is the smallest accepted value.
                    if( value < 0 )
					    throw new ArgumentOutOfRangeException( "Top", value, "Top can not be less than 0." );

                    this.top = value;
                    this.NotifyPropChange( LayoutPropertyIds.Top );
                }
			}
		}

		/// <summary>
		/// Gets or sets the right inset.
		/// </summary> 
		/// <value>An integer representing the right inset.</value> 
		[ LocalizedDescription("LD_Insets_P_Right") ]
		public int Right
		{
			get
			{
				return this.right;
			}
            
			set
			{
                if ( value != this.right )
                {
                    if( value < 0 )
					    throw new ArgumentOutOfRangeException( "Right", value, "Right can not be less than 0." );

                    this.right = value;
                    this.NotifyPropChange( LayoutPropertyIds.Right );
                }
			}
		}

		/// <summary>
		/// Gets or sets the bottom inset.
		/// </summary> 
		/// <value>An integer representing the bottom inset.</value> 
		[ LocalizedDescription("LD_Insets_P_Bottom") ]
		public int Bottom
		{
			get
			{
				return this.bottom;
			}
            
			set
			{
                if ( value != this.bottom )
                {
                    if( value < 0 )
					    throw new ArgumentOutOfRangeException( "Bottom", value, "Bottom can not be less than 0." );

                    this.bottom = value;
                    this.NotifyPropChange( LayoutPropertyIds.Bottom );
                }
			}
		}
        
        #endregion Properties

        #region InsetsTypeConverter

        /// <summary>
        /// Class for taking care of display of Insets at design time
        /// </summary>
        public sealed class InsetsTypeConverter : ExpandableObjectConverter
        {
            /// <summary>
            /// Indicates whether this converter can convert an object of a specified source type 
            /// to an Insets.
            /// </summary>
            /// <param name="context">An ITypeDescriptorContext that provides a format context</param>
            /// <returns>True if this object supports the properties of the source object type, otherwise false</returns>
            public override bool GetPropertiesSupported(ITypeDescriptorContext context)
            {
                // Lets the property grid expand an Insets value into its four components.
                return true;
            }

            /// <summary>
            /// Indicates whether this converter can convert an object of the specified 
            /// source type to the native type of the converter by using the context.
            /// </summary>
            /// <param name="context">An ITypeDescriptorContext that provides a format context</param>
            /// <param name="value">The Object to convert into a native type of the converter</param>
            /// <param name="attributes">The attributes of the object to convert</param>
            /// <returns>A PropertyDescriptorCollection representing the set of properties of an ICollection</returns>
            public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
            {
                // Stays null, so no properties are offered, when the value being shown is not an
                // Insets.
                PropertyDescriptorCollection descriptors = null;
                Insets insets = value as Insets;

                if ( insets != null )
                {
                    PropertyDescriptorCollection properties = TypeDescriptor.GetProperties( insets );
                    // Sized for exactly the four inset components. Every other public property of
                    // the object, including inherited ones, is kept out of the designer.
                    PropertyDescriptor[] selectedProperties = new PropertyDescriptor[4];
                    int j = 0;

                    foreach ( PropertyDescriptor property in properties )
                    {
                        switch ( property.Name )
                        {
                            case "Left":
                            case "Top":
                            case "Right":
                            case "Bottom":

                                selectedProperties[j] = property;
                                j++;
                                break;
                        }
                    }

                    // The explicit order shows the components as Left, Top, Right, Bottom instead
                    // of the default alphabetical Bottom, Left, Right, Top.
                    descriptors = new PropertyDescriptorCollection( selectedProperties ).Sort( new string[] { 
                                                                                                                "Left",
                                                                                                                "Top",
                                                                                                                "Right",
                                                                                                                "Bottom" } );
                }

                return descriptors;
            }
        }
        #endregion
    }	
}
