using System;

namespace Infragistics.Win
{
	/// <summary>
	/// Settings of an element transition: how long it runs.
	/// </summary>
	public class TransitionSettings
	{
		#region Private Members

		private int duration = 200;

		#endregion Private Members

		#region Constructors

		/// <summary>
		/// Initializes a new instance with the default duration of 200 milliseconds.
		/// </summary>
		public TransitionSettings()
		{
		}

		/// <summary>
		/// Initializes a new instance with the given duration in milliseconds.
		/// </summary>
		public TransitionSettings( int duration )
		{
			this.Duration = duration;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// The length of the transition in milliseconds.
		/// </summary>
		public int Duration
		{
			get { return this.duration; }
			set
			{
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value" );

				this.duration = value;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Returns the eased completed fraction for the linear fraction of time elapsed: a
		/// smooth start and end.
		/// </summary>
		public virtual double Ease( double linearPercent )
		{
			if ( linearPercent <= 0 )
				return 0;
			if ( linearPercent >= 1 )
				return 1;

			return ( 1 - Math.Cos( linearPercent * Math.PI ) ) / 2;
		}

		#endregion Methods
	}
}
