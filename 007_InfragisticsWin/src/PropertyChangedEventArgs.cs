namespace Infragistics.Win
{
    using System;
    using Infragistics.Shared;

    /// <summary>
    /// The event data object for a <see cref="System.ComponentModel.INotifyPropertyChanged.PropertyChanged"/> event.
    /// </summary>
    public class PropertyChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Holds whatever was passed to the constructor, null included; no check is made.
        /// </summary>
        private PropChangeInfo propChangeInfo;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="propChangeInfo">The <see cref="Infragistics.Shared.PropChangeInfo"/> that describes the property and the change 
        /// that was made.</param>
        public PropertyChangedEventArgs(Infragistics.Shared.PropChangeInfo propChangeInfo)
        {
            this.propChangeInfo = propChangeInfo;
        }

        /// <summary>
        /// The <see cref="Infragistics.Shared.PropChangeInfo"/> that describes the property and the change that was made.
        /// </summary>
        public PropChangeInfo ChangeInfo
        {
            get { return this.propChangeInfo; }
        }
    }
}
