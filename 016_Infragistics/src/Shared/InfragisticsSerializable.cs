using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// Indicates whether instances of a class may be serialized.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
	public sealed class InfragisticsSerializable : Attribute
	{
		#region Member Variables

		/// <summary>
		/// Set once in the constructor and never changed afterwards.
		/// </summary>
		private bool serializable;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="InfragisticsSerializable"/>
		/// </summary>
		/// <param name="serializable">True if the class may be serialized.</param>
		public InfragisticsSerializable(bool serializable)
		{
			this.serializable = serializable;
		}

		#endregion //Constructor

		#region Serializable

		/// <summary>
		/// Returns whether the class may be serialized.
		/// </summary>
		public bool Serializable
		{
			get { return this.serializable; }
		}

		#endregion //Serializable
	}
}
