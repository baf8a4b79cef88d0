using System;
using Infragistics.Shared;

namespace Infragistics.Win
{
    /// <summary>
    /// An evaluator that determines if an element meets the parameters for being found by <see cref="UIElement.FindElement"/> method.
    /// </summary>
    public class FindElementEvaluator
    {
        private UIElement startingElement;

		/// <summary>
		/// Initializes a new instance of this class.
		/// </summary>
		/// <param name="startingElement">Element from which the search starts.</param>
		public FindElementEvaluator( UIElement startingElement ) 
        {
			// The starting element is required and fixed for the evaluator's lifetime; there is no
			// setter.
			if ( null == startingElement )
				throw new ArgumentNullException( "startingElement" );
			
			this.startingElement = startingElement;
        }

        /// <summary>
        /// This method is called to determine if a given element should be returned by UIElement.FindElement. 
        /// </summary>
        /// <param name="element">The element to evaluate.</param>
        /// <returns>True if the element should be returned.</returns>
        public virtual bool IsFindCandidate( UIElement element ) 
        {
            return true;
        }

        /// <summary>
        /// This method is called to determine if the children of a given element should be searched.
        /// </summary>
        /// <param name="element">The element to evaluate.</param>
        /// <returns>True if the children of this element should be searched.</returns>
        public virtual bool SearchDescendants( UIElement element )
        {
            return true;
        }

        /// <summary>
        /// This method is called to determine if the siblings of a given element should be searched.
        /// </summary>
        /// <param name="element">The element to evaluate.</param>
        /// <returns>True if the children of the elements parent should be searched.</returns>
        public virtual bool SearchParent( UIElement element )
        {
            return true;
        }

        /// <summary>
        /// Gets the element that the serach will commence from.
        /// </summary>
        public UIElement StartingElement
        {
            get
            {
                return this.startingElement;
            }
        }

        /// <summary>
        /// This properly is called to determine whether overlapped element shoud be excluded from being 
        /// returned by UIElement.FindElements.
        /// </summary>
        public virtual bool ExcludeOverlappedElements
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Controls whether ancestors are search for the candidate element when the starting element (the element from which the search begins) is an 
        /// LimitedUIElement, an overlapped element or an element not in any elements collection.
        /// </summary>
        public virtual bool SearchAncestorsWhenElementFound
        {
            get
            {
                return false;
            }
        }

		/// <summary>
		/// When true, this property causes the searching to start again from the start if none of the elements returned true for IsFindCandidate. Defaults to false.
		/// </summary>
		public virtual bool WrapAround
		{
			get
			{
				return false;
			}
		}
	}
}
