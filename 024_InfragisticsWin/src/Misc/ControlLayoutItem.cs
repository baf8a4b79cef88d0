using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Infragistics.Win.Layout;
namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Represents the size of a control.
	/// </summary>
	public class ControlLayoutItem : ILayoutItem
	{
        private Control control = null;
        private Object constraint = null;
        private Size minimumSize = Size.Empty;
		private Size preferredSize = Size.Empty;
		private bool includeInLayout = true;

		/// <summary>
		/// Creates a new object that can report the minimum and preferred sizes of the constrolled passed in.
		/// </summary>
		/// <param name="control">Non-null Control.</param>
		/// <exception cref="ArgumentNullException">If the paramater is null.</exception>
        public ControlLayoutItem(Control control)
        {
            if (control == null)
            {
			    throw new ArgumentNullException("control");
            }

            this.control = control;
            this.includeInLayout = IncludeInLayoutDefault;

            // A width or height of -1 means not set, and the size getters then ask the control
            // instead.
            this.minimumSize = new Size(-1, -1);
			this.preferredSize = new Size(-1, -1);
        }
        /// <summary>
        /// Returns the Control that this is constraining.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public System.Windows.Forms.Control Control
        {
            get { return this.control; }
        }
		#region MinimumSize
		/// <summary>
		/// Gets or sets the minimum size.
		/// </summary>
		/// <value>Size in pixels.</value>
        public Size MinimumSize
        {
            get
            {
				// Either dimension at -1 makes the whole stored size ignored, not just that
				// dimension.
				return (-1 == this.minimumSize.Width || -1 == this.minimumSize.Height)
					? (this.Control is ILayoutItem
							? ((ILayoutItem)this.Control).MinimumSize
							: this.Control.MinimumSize )
					: this.minimumSize; 
			}
			set
			{
                this.minimumSize = value; 
            }
        }
        /// <summary>
        /// Returns true if the size is different form the default size.
        /// </summary>
        /// <returns>True if the size is different form the default size.</returns>
        public bool ShouldSerializeMinimumSize()
        {
            return -1 != minimumSize.Width || -1 != minimumSize.Height;
        }
        /// <summary>
        /// Sets the size to the default size.
        /// </summary>
        public void ResetMinimumSize()
        {
            MinimumSize = new Size(-1, -1);
        }
		#endregion // MinimumSize
		#region PreferredSize
		/// <summary>
		/// Gets or sets the preferred size.  The size of the control may not be the preferred size.
		/// </summary>
		/// <value>Size in pixels.</value>
        public Size PreferredSize
        {
            get
            {
				// An auto-sizing control reports its preferred size unless it is empty; otherwise
				// its current size is used.
				return (-1 == preferredSize.Width || -1 == preferredSize.Height) 
					? (this.Control is ILayoutItem
						? ((ILayoutItem)this.Control).PreferredSize
						: ( this.Control.AutoSize 
							? ( this.Control.PreferredSize != Size.Empty 
									? this.Control.PreferredSize
									: this.Control.Size )
							: this.Control.Size ) )
					: preferredSize;
			}
			set
			{
				preferredSize = value;
            }
        }
        /// <summary>
        /// Returns true if the size is different form the default size.
        /// </summary>
        /// <returns>True if the size is different form the default size.</returns>
		public bool ShouldSerializePreferredSize()
		{
			return -1 != preferredSize.Width || -1 != preferredSize.Height;
		}
        /// <summary>
        /// Sets the size to the default size.
        /// </summary>
		public void ResetPreferredSize()
		{
			PreferredSize = new Size(-1, -1);
		}
		#endregion // PreferredSize
		/// <summary>
		/// Indicates whether this item should be included in PerformLayout.
		/// </summary>
        [DefaultValue(true)]
        public bool IncludeInLayout
        {
            get { return this.includeInLayout; }
            set
            {
                if (this.includeInLayout == value)
                {
                    return;
                }

                this.includeInLayout = value;
            }
        }
		#region Constraint
        /// <summary>
        /// (Optional) A user defined constraint that can be used to override the 
        /// placement or sizing of the control.
        /// </summary>
		public Object Constraint
        {
            get { return this.constraint; }
			set { this.constraint = value; }
        }
		#endregion // Constraint
        #region IncludeInLayoutDefault
        internal bool IncludeInLayoutDefault
        {
            get
            {
                if (this.control != null)
                {
                    // Error image controls are excluded from the layout by default.
                    if (this.control is ErrorImageControl)
                    {
                        return false;
                    }
                }
                
                return true;
            }
        }
		#endregion // IncludeInLayoutDefault
		#region ILayoutItem Implementation
		#region ILayoutItem.MinimumSize
		Size ILayoutItem.MinimumSize { get { return this.MinimumSize; } }
		#endregion ILayoutItem.MinimumSize
		#region ILayoutItem.PreferredSize
		Size ILayoutItem.PreferredSize { get { return this.PreferredSize; } }
		#endregion // ILayoutItem.PreferredSize
		#region ILayoutItem.IsVisible
		bool ILayoutItem.IsVisible
		{
			get
			{
				if (!this.IncludeInLayout)
				{
					return false;
				}

				// Disposed or disposing controls are never laid out.
				if (this.Control.IsDisposed || this.Control.Disposing)
				{
					return false;
				}

				// If our control or any of its ancestors are not visible, then this control is not visible.
				if (!this.Control.Visible)
				{
					Control parent = Utilities.GetParent(this.Control);

					// A hidden control with no parent is treated as invisible.
					if (parent == null)
					{
						return false;
					}

					// If we are in the designer, we cannot rely on the Visible property because it will always be
					// set to true.  Instead, we look at the designer visibility to see if we're able to eliminate
					// this control from the layout.
					if (parent is UltraGridBagLayoutPanel &&
						parent.Site != null &&
						parent.Site.DesignMode)
					{
						// In design mode Visible is always true at runtime, so the designer's
						// shadowed Visible value decides.
						PropertyDescriptor visibleProperty = TypeDescriptor.GetProperties(this.control)["Visible"];
						if (visibleProperty != null)
						{
							if (false.Equals(visibleProperty.GetValue(this.Control)))
							{
								return false;
							}
						}
					}
					// Added code to ignore the non-visible parents.
					// 
					else if ( parent.Visible )
					{
						// A hidden control under a visible parent is really hidden; under a hidden
						// parent it stays in the layout so it is placed when the parent shows.
						return false;
					}
				}

				// Skip over controls that are docked ... that's a responsibility that the panel will take on.
				if (this.Control.Dock != DockStyle.None)
				{
					// Docked controls are placed by the panel, not by this layout.
					return false;
				}

				// Added code to ignore the drop-down style controls such as UltraCombo dropdown.
				// 
				if ( DropDownManager.IsDropDownControl( this.Control ) )
					return false;

				// If our control implements an ILayoutItem, then ask it if it should be included in the 
				// layout process.
				if (this.Control is ILayoutItem)
				{
					// A control that is itself a layout item makes the final visibility decision
					// after the checks above.
					return ((ILayoutItem)this.Control).IsVisible;
				}

				// We need to do special extended work to exclude the not-so-visible tooltip from the chart
				// so we look explicitly at the implementing type name, since its assembly may not be available.
				if ( "Infragistics.Win.UltraWinChart.IGWinTooltip" == this.Control.GetType( ).FullName )
				{
					// The type is matched by name so no reference to its assembly is needed.
					return false;
				}
				
				return true;
			}
		}
		#endregion // ILayoutItem.IsVisible
		#endregion // ILayoutItem Implementation
	}
}
