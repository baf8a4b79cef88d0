namespace Infragistics.Win.AppStyling.Runtime
{
	using Infragistics.Win.AppStyling.Definitions;
	using System.ComponentModel;
	using Infragistics.Win.AppStyling.Runtime;
	using System.Windows.Forms;

    
    #region CustomPropertyChangedEventArgs Class

    /// <summary>
    /// Provides data for the <see cref="CustomPropertyManager.PropertyChanged"/> event.
    /// </summary>
    /// <seealso cref="CustomPropertyManager.PropertyChanged"/>
    public class CustomPropertyChangedEventArgs : PropertyChangedEventArgs
    {
		#region Constructor
		///<summary>
        /// Initializes a new <see cref="CustomPropertyChangedEventArgs"/>
		///</summary>
		///<param name="propertyName"></param>
        public CustomPropertyChangedEventArgs(string propertyName)
            : base(propertyName)                
        {
        }
		#endregion Constructor
    }
    #endregion //CustomPropertyChangedEventArgs Class
}
