using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	internal class EmptyStringClass
	{
		static EmptyStringClass val;
		internal EmptyStringClass()
		{
		}

		public static EmptyStringClass Value
		{
			get
			{
				if ( null == val )
					val = new EmptyStringClass();
				return val;
			}
		}

		public override string ToString()
		{
			return SR.GetString( "RowFilterDialogEmptyTextItem" );
		}
	}

	/// <summary>
	/// Special item used for indicating if the cell value is null.
	/// </summary>
	[Serializable()]
    [EditorBrowsable(EditorBrowsableState.Never)]
	public class BlanksClass
	{
		static BlanksClass val;
		internal BlanksClass()
		{
		}

		/// <summary>
		/// Returns a single shared instance of <see cref="BlanksClass"/>.
		/// </summary>
		public static BlanksClass Value
		{
			get
			{
				if ( null == val )
					val = new BlanksClass();
				return val;
			}
		}

		/// <summary>
		/// Returns "(Blanks)"
		/// </summary>
		public override string ToString()
		{
			return SR.GetString( "RowFilterDialogBlanksItem" );
		}

        /// <summary>
        /// Returns the hash code.
        /// </summary>
        /// <returns>int</returns>
        public override int GetHashCode()
        {
            // Every instance is equal, so all share one hash code.
            return 0;
        }
		
        /// <summary>
		/// Overriden.  Checks if object can be considered equal to another object.
		/// </summary>
		/// <param name="o"></param>
		public override bool Equals( object o )
		{
			// Any BlanksClass instance counts as equal, including copies made by serialization.
			return o is BlanksClass;
		}
	}
}
