using System;

namespace Infragistics.Win.AppStyling.Runtime
{
    /// <summary>
    /// Declares a style role state by category.
    /// </summary>
    /// <remarks>
    /// <p class="body">This attribute declares a state by category. For example, "Normal", or "Disabled" states.
    /// For state's representing selection, visibility, or reflecting values, please use the StateInfoAttribute. For more information see the <see cref="StateInfoAttribute"/> attribute.</p>
    /// </remarks>
    /// <seealso cref="StateInfoAttribute"/>
    /// <seealso cref="StateInfoCollection"/>
    /// <seealso cref="RoleStateCategory"/>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple=false)]
    public sealed class RoleStateCategoryAttribute : Attribute
    {
        #region Private Members

        /// <summary>
        /// The <see cref="RoleStateCategory"/> to which this category attribute belongs.
        /// </summary>
        private RoleStateCategory category;

        #endregion // Private Members

        #region Constructor

        /// <summary>
        /// Creates a new Category attribute based on the given <see cref="RoleStateCategory"/>.
        /// </summary>
        /// <param name="category">The <see cref="RoleStateCategory"/> to which this category attribute belongs.</param>
        public RoleStateCategoryAttribute(RoleStateCategory category)
        {
            // Any RoleStateCategory value is accepted without validation.
            this.category = category;
        }

        #endregion // Constructor

        #region Public Properties

        /// <summary>
        /// Gets the <see cref="RoleStateCategory"/> to which this category attribute belongs.
        /// </summary>
        public RoleStateCategory Category
        {
            get { return this.category; }
        }

        #endregion // Public Properties

        #region Public Overrides

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>An integer hash code.</returns>
        public override int GetHashCode()
        {
            // Agrees with Equals: attributes with the same category hash alike.
            return this.category.GetHashCode();
        }

        /// <summary>
        /// Returns true if the given object represents equivalent state information as this instance.
        /// </summary>
        /// <param name="obj">An object, which should be non-null and of type RoleStateCategoryAttribute.</param>
        public override bool Equals(object obj)
        {
            // Equality depends only on the category, so two attributes declaring the same category
            // are interchangeable. A null or another type gives false.
            return obj is RoleStateCategoryAttribute &&
                ((RoleStateCategoryAttribute)obj).Category == this.category;
        }

        #endregion // Public Overrides
    }
}
