using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// Describes a property change: the object that changed, the property and the change that triggered it.
	/// </summary>
	/// <remarks>
	/// <p class="body">When a change of a sub object causes its owner to notify in turn, the owner's
	/// <b>PropChangeInfo</b> holds the sub object's as its <see cref="Trigger"/>, so the chain leads down
	/// to the original change.</p>
	/// </remarks>
	public class PropChangeInfo
	{
		#region Member Variables

		private object source;
		private Enum propId;
		private PropChangeInfo trigger;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="PropChangeInfo"/> class.
		/// </summary>
		/// <param name="source">The object whose property has changed.</param>
		/// <param name="propId">Identifies the property.</param>
		/// <param name="trigger">The change that caused this one, or null.</param>
		public PropChangeInfo( object source, Enum propId, PropChangeInfo trigger )
		{
			this.source = source;
			this.propId = propId;
			this.trigger = trigger;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Returns the object whose property has changed.
		/// </summary>
		public object Source
		{
			get { return this.source; }
		}

		/// <summary>
		/// Returns the id of the property that has changed.
		/// </summary>
		public Enum PropId
		{
			get { return this.propId; }
		}

		/// <summary>
		/// Returns the change that caused this one, or null.
		/// </summary>
		public PropChangeInfo Trigger
		{
			get { return this.trigger; }
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Returns the first change in the chain, starting with this one, that has the specified property id, or null.
		/// </summary>
		/// <param name="propId">The property id to look for.</param>
		public PropChangeInfo FindPropId( Enum propId )
		{
			for ( PropChangeInfo info = this; info != null; info = info.trigger )
			{
				if ( info.propId != null && info.propId.Equals( propId ) )
					return info;
			}

			return null;
		}

		/// <summary>
		/// Returns the first change in the chain, starting with this one, whose source is the specified object, or null.
		/// When <paramref name="source"/> is null, the innermost change of the chain is returned.
		/// </summary>
		/// <param name="source">The source to look for, or null.</param>
		public PropChangeInfo FindTrigger( object source )
		{
			PropChangeInfo info = this;

			if ( source == null )
			{
				while ( info.trigger != null )
					info = info.trigger;

				return info;
			}

			for ( ; info != null; info = info.trigger )
			{
				if ( info.source == source )
					return info;
			}

			return null;
		}

		/// <summary>
		/// Returns the first source in the chain, starting with this change, that is of the specified type, or null.
		/// </summary>
		/// <param name="type">The type of source to look for.</param>
		public object FindSource( Type type )
		{
			for ( PropChangeInfo info = this; info != null; info = info.trigger )
			{
				if ( type.IsInstanceOfType( info.source ) )
					return info.source;
			}

			return null;
		}

		#endregion //Methods
	}
}
