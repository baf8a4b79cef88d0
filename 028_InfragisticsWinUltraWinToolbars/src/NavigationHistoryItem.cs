using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Item displayed in the various navigation combos.
	/// </summary>
	public class NavigationHistoryItem
    {
        #region Member Variables

        private string      text;
        private object      tag;

        #endregion //Member Variables

        #region Constructor

        /// <summary>
		/// Constructor
		/// </summary>
		/// <param name="text">The text associated with the NavigationHistoryItem instance. Cannot be null or an empty string.</param>
		public NavigationHistoryItem( string text )
		{
			// The parameter name reported in the exception is "displayText", not "text".
			if( text == null )
				throw new ArgumentNullException( "displayText" );
			if( text.Length == 0 )
				throw new ArgumentException( "Must provide a non-empty string", "displayText" );

			this.text = text;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="text">The text associated with the NavigationHistoryItem instance. Cannot be null or an empty string.</param>
		/// <param name="tag">An object to be associated with the NavigationHistoryItem instance.</param>
		public NavigationHistoryItem( string text, object tag ) : this( text )
		{
			this.tag = tag;
		}

        #endregion //Constructor

        #region Text

        /// <summary>
        /// Gets/sets the Text associated with the NavigationHistoryItem instance.
        /// </summary>
        public string Text
        {
            get { return this.text; }
            // Unlike the constructor, the setter does not check its value, so null or empty text
            // can be set later.
            set
            {
                if ( this.text != value )
                {
                    this.text = value;
                }
            }
        }

		#endregion //Text

		#region Tag

		/// <summary>
		/// Gets/sets an object to be associated with the NavigationHistoryItem instance.
		/// </summary>
		public object Tag 
		{ 
			get { return this.tag; } 
			set
			{
				// Compares references, since the field is typed object.
				if ( this.tag != value )
				{
					this.tag = value;
				}
			}									    
		}

		#endregion //Tag
	}
}
