using System;
using System.Windows.Forms;

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// Provides data for the <see cref="FormattedLinkLabel.LinkClicked"/> event.
    /// </summary>
    public class LinkClickedEventArgs : EventArgs
    {
        private string  linkRef;
        private string linkText = null;
		private object context;
		private MouseButtons button;

        /// <summary>
        /// Intializes a new instance of the <see cref="Infragistics.Win.FormattedLinkLabel.LinkClickedEventArgs"/> class.
        /// </summary>
        /// <param name="linkRef">The value of the link attribute that represents the link reference.</param>
        /// <param name="linkText">The rendered content of the element.</param>
        /// <param name="context">A reference to the state at the time the event was raised.</param>
		/// <param name="button">Depicts which mouse button had been pressed when the event was raised.</param>
		public LinkClickedEventArgs(string linkRef, string linkText, object context, MouseButtons button) : this(linkRef, linkText, context)
		{
			this.button = button;

			if (this.button != MouseButtons.Left)
			{
				this.openLink = this.addToVisitedLinks = false;
			}
		}
        /// <summary>
        /// Both flags default to true for the constructor without a button.
        /// </summary>
        private bool    addToVisitedLinks = true;
        private bool    openLink = true;

        /// <summary>
        /// Intializes a new instance of the <see cref="Infragistics.Win.FormattedLinkLabel.LinkClickedEventArgs"/> class.
        /// </summary>
        /// <param name="linkRef">The value of the link attribute that represents the link reference.</param>
        /// <param name="linkText">The rendered content of the element.</param>
        /// <param name="context">A reference to the state at the time the event was raised.</param>
		public LinkClickedEventArgs( string linkRef, string linkText, object context )
        {
			this.linkRef = linkRef;
            this.linkText = linkText;
            this.context = context;
        }
        
        /// <summary>
        /// Gets the value of the link attribute that represents the link reference.
        /// </summary>
        public string LinkRef { get { return this.linkRef; } }

        /// <summary>
        /// Gets the rendered content of the element.
        /// </summary>
        public string LinkText { get { return linkText; } }

        /// <summary>
        /// Gets a reference to the state at the time the event was raised.
        /// </summary>
        public object Context { get { return context; } }

        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="Infragistics.Win.FormattedLinkLabel.LinkVisited.GetVisitation"/> event should fire and,
        /// if not cancelled by subscribers to the event, to modify the visitation status of the link.
        /// </summary>
        public bool AddToVisitedLinks { get { return addToVisitedLinks; } set { addToVisitedLinks = value; } }

		/// <summary>
		/// Gets a value indicating if the mouse button is set to open an url link.
		/// </summary>
		public bool OpenLink { get { return openLink; } set { openLink = value; } }

		/// <summary>
		/// Gets a value indicating which mouse button has been pressed at the moment that the event is raised.
		/// </summary>
		public MouseButtons Button
		{
			get
			{
				return button;
			}
		}
    }
}
