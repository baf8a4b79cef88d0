#region Using directives

using System;
using Infragistics.Shared;
using System.ComponentModel;
using System.Drawing;

#endregion // Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// Represents a simple color structure.
	/// </summary>
	[TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) )]
    public class CustomColor
	{
		Color color = Color.Empty;
		/// <summary>
		/// -1 means no palette index is set. The Color-only constructor keeps this value.
		/// </summary>
		int index = -1;

		/// <summary>
		/// Initializes a new instance of the <see cref="CustomColor"/>
		/// </summary>
		/// <param name="color"></param>
		public CustomColor( Color color )
		{
			this.index = -1;
			this.color = color;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CustomColor"/>
		/// </summary>
		/// <param name="index"></param>
		public CustomColor( int index )
		{
			this.index = index;
			this.color = Color.FromArgb( 255, 255, 255 );
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CustomColor"/>
		/// </summary>
		/// <param name="color"></param>
		/// <param name="index"></param>
		public CustomColor( Color color, int index )
		{
			this.index = index;
			this.color = color;
		}

		/// <summary>
		/// Gets or sets the color.
		/// </summary>
		public Color Color
		{
			get
			{
				return this.color;
			}
			set
			{
				this.color = value;
			}
		}

        /// <summary>
        /// Gets or sets the index
        /// </summary>
        internal int Index
        {
            get { return this.index; }
            set { this.index = value; }
        }

        /// <summary>
        /// Resets the color to its default value.
        /// </summary>
        internal void Reset()
        {
            // This value must match the one ColorShouldSerialize compares against. If only one of
            // them changes, a reset color would still be reported as changed and saved.
            this.color = Color.FromArgb( 16777215 );
        }

        #region ShouldSerialize Methods

        /// <summary>
        /// Returns a Boolean value that indicates whether property should be serialized.
        /// </summary>
        internal bool ColorShouldSerialize { get { bool		ret	= ( this.Color != Color.FromArgb( 16777215 ) );  return ret;  }	}

        #endregion	//	ShouldSerialize Methods
    }
}
