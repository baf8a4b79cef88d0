using System;
using System.ComponentModel;

namespace Infragistics.Win
{
	/// <summary>
	/// The orientation of text: the angle it is drawn at, counterclockwise in degrees, and the
	/// direction its characters flow in. Instances are immutable and compare by value.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class TextOrientationInfo
	{
		#region Private Members

		private readonly int degrees;
		private readonly TextFlowDirection flowDirection;

		/// <summary>
		/// Text drawn as usual: at 0 degrees, flowing horizontally.
		/// </summary>
		public static readonly TextOrientationInfo Horizontal = new TextOrientationInfo( 0, TextFlowDirection.Horizontal );

		#endregion Private Members

		#region Constructors

		/// <summary>
		/// Initializes text flowing horizontally at the given angle.
		/// </summary>
		public TextOrientationInfo( int degrees ) : this( degrees, TextFlowDirection.Horizontal )
		{
		}

		/// <summary>
		/// Initializes text at the given angle, flowing in the given direction.
		/// </summary>
		public TextOrientationInfo( int degrees, TextFlowDirection flowDirection )
		{
			if ( degrees < -360 || degrees > 360 )
				throw new ArgumentOutOfRangeException( "degrees" );

			if ( !Enum.IsDefined( typeof(TextFlowDirection), flowDirection ) )
				throw new InvalidEnumArgumentException( "flowDirection", (int)flowDirection, typeof(TextFlowDirection) );

			this.degrees = degrees;
			this.flowDirection = flowDirection;
		}

		#endregion Constructors

		#region Properties

		/// <summary>The angle as given, from -360 to 360 degrees.</summary>
		public int Degrees
		{
			get { return this.degrees; }
		}

		/// <summary>The angle brought into 0 to 359 degrees.</summary>
		[Browsable(false)]
		public int DegreesNormalized
		{
			get { return ( ( this.degrees % 360 ) + 360 ) % 360; }
		}

		/// <summary>The direction the characters flow in.</summary>
		public TextFlowDirection FlowDirection
		{
			get { return this.flowDirection; }
		}

		/// <summary>
		/// Returns true if the orientation turns the text, so the text is drawn rotated by the
		/// orientation itself rather than by the element that holds it.
		/// </summary>
		[Browsable(false)]
		public bool RotateOnly
		{
			get { return this.DegreesNormalized != 0 || this.flowDirection != TextFlowDirection.Horizontal; }
		}

		#endregion Properties

		#region Equality

		/// <summary>Returns true if the other orientation has the same angle and flow.</summary>
		public override bool Equals( object obj )
		{
			TextOrientationInfo other = obj as TextOrientationInfo;

			return other != null
				&& other.DegreesNormalized == this.DegreesNormalized
				&& other.flowDirection == this.flowDirection;
		}

		/// <summary>Returns a hash of the angle and flow.</summary>
		public override int GetHashCode()
		{
			return this.DegreesNormalized ^ ( (int)this.flowDirection << 16 );
		}

		/// <summary>Returns the angle and the flow.</summary>
		public override string ToString()
		{
			return this.degrees.ToString( System.Globalization.CultureInfo.CurrentCulture ) + "°, " + this.flowDirection;
		}

		#endregion Equality
	}
}
