namespace Infragistics.Win.Misc
{
	#region Infragistics Source Cleaner Generated - ignore on check-in using statements

	using System;
	using Infragistics.Win;
	using System.ComponentModel;
	using Infragistics.Shared;

	#endregion Infragistics Source Cleaner Generated - ignore on check-in using statements

	/// <summary>
	/// <?xml version='1.0'?><target c:lang="c#">Class used for the root navigation location.</target>
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]	
	public class UltraNavigationBarRootLocation : UltraNavigationBarLocation
	{
		/// <summary>
		/// Held directly rather than found through a parent, since the root location has no parent
		/// location to walk up from.
		/// </summary>
		private UltraNavigationBar			navigationBar;

		internal UltraNavigationBarRootLocation( UltraNavigationBar navigationBar )
		{
			this.InitNavigationBar( navigationBar );
		}

		/// <summary>
		/// Kept separate from the constructor so the owning bar can be attached again later without
		/// creating a new root location.
		/// </summary>
		internal void InitNavigationBar( UltraNavigationBar navigationBar )
		{
			this.navigationBar = navigationBar;
		}

		#region Base Class Overrides

		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">Returns true since this is the root location.</target>
		/// </summary>
		internal override bool IsRootLocation
		{
			get { return true; }
		}

		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">Returns true since this is the root location.</target>
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override bool IsSelected
		{
			get { return true; }
		}

		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">Gets or sets if this location is visible. Calling the setter with false will always throw an exception since the root location cannot be hidden.</target>
		/// </summary>
		/// <exception cref="Exception"><?xml version='1.0'?><target c:lang="c#">If the value is false.</target></exception> 
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override bool Visible
		{
			get { return true; }
			set 
			{
				// Setting true is accepted and ignored, so the getter keeps returning true
				// whatever is assigned.
				if ( value == false )
					throw new Exception(SR.GetString("UltraNavigationBarLocation_Exception_CannotHideRootLocation")); 
			}
		}

		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">Returns or sets the key for this this location.</target>
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override string Key
		{
			// Passes straight through to the base; the override exists only to hide the property
			// from the designer and editor browsing.
			get { return base.Key; }
			set 
			{
				base.Key = value;
			}
		} 

		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">Returns true since the root location can start with a network prefix.</target>
		/// </summary>
		internal override bool CanStartWithNetworkPrefix
		{
			get	{ return true; }
		}

		/// <summary>
		/// <?xml version='1.0'?><target c:lang="c#">Returns the parent UltraNavigationBar.</target>
		/// </summary>
		internal override UltraNavigationBar GetNavigationBar()
		{
			// May be null until InitNavigationBar has been given a bar, since nothing here checks
			// the argument.
			return this.navigationBar;
		}

		#endregion Base Class Overrides

	}
}
