namespace Infragistics.Win.Misc
{
	using Infragistics.Shared;
	
	/// <summary>
	/// Exposes the settings of a scroll bar of an <see cref="UltraPanel"/>.
	/// </summary>
	public class ScrollProperties : Infragistics.Shared.SubObjectBase
	{
		#region Private Vars

		private System.Windows.Forms.ScrollProperties backingProps = null;
		private UltraPanel owner = null;

		#endregion // Private Vars

        #region Constructors

			/// <summary>
			/// The panel's own scroll properties are wrapped, so all reads and writes go straight
			/// through to them. owner is kept but not read here.
			/// </summary>
			internal ScrollProperties( UltraPanel owner, System.Windows.Forms.ScrollProperties backingProps )
        {
            this.owner = owner;
            this.backingProps = backingProps;
        }
        #endregion 
        
		#region Public Properties

		#region Enabled
		/// <summary>
		/// Gets or sets a value indicating whether the scroll bar is enabled.
		/// </summary>
		public bool Enabled
		{
			get
			{
				
				return this.backingProps.Enabled;
			}

			set
			{
				// Every setter returns early on an unchanged value, so a change notification is
				// raised only for a real change.
				if ( this.backingProps.Enabled == value )
					return;

				this.backingProps.Enabled = value;

				this.NotifyPropChange( PanelPropertyIds.Enabled );
			}
		}
		#endregion // Enabled
		
		#region LargeChange
		/// <summary>
		/// Gets or sets the value to be added or subtracted to the <see cref="Value"/> property when the scroll box is moved a large distance.
		/// </summary>
		public int LargeChange
		{
			get
			{
				
				return this.backingProps.LargeChange;
			}

			set
			{
				if ( this.backingProps.LargeChange == value )
					return;

				// The backing properties range-check these values and may throw for out-of-range
				// input, before any notification.
				this.backingProps.LargeChange = value;

				this.NotifyPropChange( PanelPropertyIds.LargeChange );
			}
		}
		#endregion // LargeChange
		
		#region Maximum
		/// <summary>
		/// Gets or sets the maximum value for the scroll bar.
		/// </summary>
		public int Maximum
		{
			get
			{
				return this.backingProps.Maximum;
			}

			set
			{
				if ( this.backingProps.Maximum == value )
					return;

				this.backingProps.Maximum = value;

				this.NotifyPropChange( PanelPropertyIds.Maximum );
			}
		}
		#endregion // Maximum
		
		#region Minimum
		/// <summary>
		/// Gets or sets the minimum value for the scroll bar.
		/// </summary>
		public int Minimum
		{
			get
			{
				return this.backingProps.Minimum;
			}

			set
			{
				if ( this.backingProps.Minimum == value )
					return;

				this.backingProps.Minimum = value;

				this.NotifyPropChange( PanelPropertyIds.Minimum );
			}
		}
		#endregion // Minimum
		
		#region SmallChange
		/// <summary>
		/// Gets or sets the value to be added or subtracted to the <see cref="Value"/> property when the scroll box is moved a small distance.
		/// </summary>
		public int SmallChange
		{
			get
			{
				return this.backingProps.SmallChange;
			}

			set
			{
				if ( this.backingProps.SmallChange == value )
					return;

				this.backingProps.SmallChange = value;

				this.NotifyPropChange( PanelPropertyIds.SmallChange );
			}
		}
		#endregion // SmallChange
		
		#region Value
		/// <summary>
		/// Gets or sets a numeric value that represents the current position of the scroll box on the ScrollBar control.
		/// </summary>
		public int Value
		{
			get
			{
				
				return this.backingProps.Value;
			}

			set
			{
				if ( this.backingProps.Value == value )
					return;

				// The backing scroll properties may change Value again while applying it, so the
				// value is checked once more and written a second time if it differs. The
				// notification follows only after that.
				this.backingProps.Value = value;

				// This will most likely be called by the scroll event procedure.
				// According to the BCL implementation, if they update the maximum
				// value of the scollbar, it can reset this value. Let's make sure
				// that the value we are assigning her is being set.
				//
				if (this.backingProps.Value != value)
				{
					this.backingProps.Value = value;
				}

				this.NotifyPropChange( PanelPropertyIds.Value );
			}
		}
		#endregion // Value

		#region Visible
		/// <summary>
		/// Gets or sets a value indicating whether the scroll bar is displayed.
		/// </summary>
		public bool Visible
		{
			get
			{
				
				return this.backingProps.Visible;
			}

			set
			{
				if ( this.backingProps.Visible == value )
					return;

				this.backingProps.Visible = value;

				this.NotifyPropChange( PanelPropertyIds.Visible );
			}
		}
		#endregion // Visible
		#endregion // Public Properties
	}
}
