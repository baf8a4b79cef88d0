/*
 * Narrows the shared drop-area base to areas that belong to a full ApplicationMenu. It turns
 * tooltips on by default and exposes the owning menu with its concrete type. Both construction
 * paths, direct and deserialization, pass straight through to the base.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents a drop area within an <see cref="ApplicationMenu"></see>.
	/// </summary>
	[Serializable()]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public abstract class ApplicationMenuArea : ApplicationMenuAreaBase
	{

        #region Constructors
        internal ApplicationMenuArea(ApplicationMenu fileMenu)
            : base( fileMenu )
		{
		}

		protected ApplicationMenuArea( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}
        #endregion //Constructors

        #region Base Class Overrides

        #region DefaultShowTooltips

        /// <summary>
        /// Areas of this kind default to showing tooltips.
        /// </summary>
        internal override bool DefaultShowTooltips { get { return true; } }

        #endregion // DefaultShowTooltips

        #endregion //Base Class Overrides

        #region Properties
        /// <summary>
        /// Returns the instance of the <see cref="ApplicationMenu"/>
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ApplicationMenu ApplicationMenu
        {
            get
            {
                // Yields null when the owning menu is some other ApplicationMenuBase type, or when
                // no menu has been assigned yet, as happens after deserialization until Initialize
                // runs.
                return this.FileMenu as ApplicationMenu;
            }
        }

        #endregion //Properties
	}
}
