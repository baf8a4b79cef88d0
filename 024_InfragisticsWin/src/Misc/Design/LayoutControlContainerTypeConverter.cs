using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win.Misc;

namespace Infragistics.Win.Misc.Design
{
    /// <summary>
    /// Enables the scope for a <see cref="ControlLayoutManagerBase"/> derived 
    /// component to be set via the properties UI. Prevents possibility of out-of-scope assignments.
    /// </summary>
    public class LayoutControlContainerTypeConverter : ReferenceConverter
    {
		#region Constructor
		/// <summary>
        /// Constructor 
		/// </summary>
		public LayoutControlContainerTypeConverter()
            : base(typeof(System.Windows.Forms.Control))
		{
            
		}
        #endregion //Constructor
        
        #region Base Class Overrides

            #region GetStandardValuesSupported
        /// <summary>
        /// override. Indicates whether this object supports a standard set of values that can be picked from a list, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/></param>
        /// <returns>Always returns false</returns>
        /// <remarks>
        /// <para class="body">If this method returns true you can call the <see cref="TypeConverter.GetStandardValues"/> to get a collection of the standard values
        /// or <see cref="TypeConverter.GetStandardValuesExclusive"/> to find out whether the objects returned from <b>GetStandardValues</b> are a comprehensive list.</para>
        /// </remarks>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return false;
        }
            #endregion //GetStandardValuesSupported

            #region IsValueAllowed
        /// <summary>
        /// override. Only allows for properly scoped assignment.
        /// </summary>
        protected override bool IsValueAllowed(ITypeDescriptorContext context, object value)
        {
            // Values are rejected unless the edited instance is a ControlLayoutManagerBase.
            ControlLayoutManagerBase layoutManager = context.Instance as ControlLayoutManagerBase;
            if (null == layoutManager)
                return false;

            // Null is always allowed, so the container can be cleared.
            if (value == null) return true;

            Control control = value as Control;
            if (null == control)
                return false;

            // Only controls that the layout manager accepts as containers are offered.
            return layoutManager.IsValidControlContainer(control, false);
        }
        #endregion //IsValueAllowed

        #endregion //Base Class Overrides

    }
}
