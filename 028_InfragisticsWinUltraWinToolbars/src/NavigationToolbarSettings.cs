using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The appearances of the back, forward and recent history buttons of a <see cref="NavigationToolbar"/>
	/// (normal, hot tracked and pressed) and of the area that holds them.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class NavigationToolbarSettings : ToolbarSettingsBase, ISerializable
	{
		private static readonly string[] AppearanceNames = new string[]
		{
			"BackButtonAppearance",
			"BackButtonHotTrackedAppearance",
			"BackButtonPressedAppearance",
			"ForwardButtonAppearance",
			"ForwardButtonHotTrackedAppearance",
			"ForwardButtonPressedAppearance",
			"RecentHistoryButtonAppearance",
			"RecentHistoryButtonHotTrackedAppearance",
			"RecentHistoryButtonPressedAppearance",
			"ButtonAreaAppearance"
		};

		private NavigationToolbar owner;
		private AppearanceHolder[] holders = new AppearanceHolder[AppearanceNames.Length];

		internal NavigationToolbarSettings( NavigationToolbar owner ) : base( owner )
		{
			this.owner = owner;
		}

		/// <summary>
		/// Constructor used for deserialization.
		/// </summary>
		protected NavigationToolbarSettings( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			foreach ( SerializationEntry entry in info )
			{
				int index = Array.IndexOf( AppearanceNames, entry.Name );

				if ( index >= 0 )
				{
					this.holders[ index ] = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );

					if ( null != this.holders[ index ] )
						this.holders[ index ].SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				else if ( entry.Name == "Tag" )
					this.DeserializeTag( entry );
			}
		}

		/// <summary>
		/// Used for custom serialization.
		/// </summary>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			for ( int i = 0; i < this.holders.Length; i++ )
			{
				if ( this.HasAppearance( i ) && this.holders[ i ].ShouldSerialize( ) )
					Utils.SerializeProperty( info, AppearanceNames[ i ], this.holders[ i ] );
			}

			if ( this.ShouldSerializeTag( ) )
				this.SerializeTag( info );
		}

		// The distance of the recent history button from the back and forward buttons; it follows
		// them directly.
		internal int RecentHistoryButtonOffsetResolved
		{
			get { return 0; }
		}

		internal void Initialize( NavigationToolbar owner )
		{
			this.owner = owner;
		}

		private UltraToolbarsManager ToolbarsManager
		{
			get { return null != this.owner ? this.owner.ToolbarsManager : null; }
		}

		#region Appearance helpers

		private AppearanceBase GetAppearance( int index )
		{
			if ( null == this.holders[ index ] )
			{
				this.holders[ index ] = new AppearanceHolder();
				this.holders[ index ].SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.holders[ index ], this.ToolbarsManager );
			return this.holders[ index ].Appearance;
		}

		private void SetAppearance( int index, AppearanceBase value )
		{
			if ( this.HasAppearance( index ) && value == this.holders[ index ].Appearance )
				return;

			this.GetAppearance( index );
			this.holders[ index ].Appearance = value;
			this.NotifyPropChange( PropertyIds.NavigationToolbarSettings );
		}

		private bool HasAppearance( int index )
		{
			return null != this.holders[ index ] && this.holders[ index ].HasAppearance;
		}

		private void ResetAppearance( int index )
		{
			if ( this.HasAppearance( index ) )
			{
				this.holders[ index ].Reset();
				this.NotifyPropChange( PropertyIds.NavigationToolbarSettings );
			}
		}

		#endregion Appearance helpers

		#region Appearances

		/// <summary>
		/// Returns or sets the appearance of the back button.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase BackButtonAppearance
		{
			get { return this.GetAppearance( 0 ); }
			set { this.SetAppearance( 0, value ); }
		}

		/// <summary>
		/// Returns true if an appearance has been assigned to the BackButtonAppearance property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasBackButtonAppearance
		{
			get { return this.HasAppearance( 0 ); }
		}

		/// <summary>
		/// Resets the BackButtonAppearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBackButtonAppearance()
		{
			this.ResetAppearance( 0 );
		}

		/// <summary>
		/// Returns or sets the appearance of the hot tracked back button hot tracked.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase BackButtonHotTrackedAppearance
		{
			get { return this.GetAppearance( 1 ); }
			set { this.SetAppearance( 1, value ); }
		}

		/// <summary>
		/// Returns true if an appearance has been assigned to the BackButtonHotTrackedAppearance property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasBackButtonHotTrackedAppearance
		{
			get { return this.HasAppearance( 1 ); }
		}

		/// <summary>
		/// Resets the BackButtonHotTrackedAppearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBackButtonHotTrackedAppearance()
		{
			this.ResetAppearance( 1 );
		}

		/// <summary>
		/// Returns or sets the appearance of the pressed back button.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase BackButtonPressedAppearance
		{
			get { return this.GetAppearance( 2 ); }
			set { this.SetAppearance( 2, value ); }
		}

		/// <summary>
		/// Returns true if an appearance has been assigned to the BackButtonPressedAppearance property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasBackButtonPressedAppearance
		{
			get { return this.HasAppearance( 2 ); }
		}

		/// <summary>
		/// Resets the BackButtonPressedAppearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBackButtonPressedAppearance()
		{
			this.ResetAppearance( 2 );
		}

		/// <summary>
		/// Returns or sets the appearance of the forward button.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ForwardButtonAppearance
		{
			get { return this.GetAppearance( 3 ); }
			set { this.SetAppearance( 3, value ); }
		}

		/// <summary>
		/// Returns true if an appearance has been assigned to the ForwardButtonAppearance property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasForwardButtonAppearance
		{
			get { return this.HasAppearance( 3 ); }
		}

		/// <summary>
		/// Resets the ForwardButtonAppearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetForwardButtonAppearance()
		{
			this.ResetAppearance( 3 );
		}

		/// <summary>
		/// Returns or sets the appearance of the hot tracked forward button hot tracked.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ForwardButtonHotTrackedAppearance
		{
			get { return this.GetAppearance( 4 ); }
			set { this.SetAppearance( 4, value ); }
		}

		/// <summary>
		/// Returns true if an appearance has been assigned to the ForwardButtonHotTrackedAppearance property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasForwardButtonHotTrackedAppearance
		{
			get { return this.HasAppearance( 4 ); }
		}

		/// <summary>
		/// Resets the ForwardButtonHotTrackedAppearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetForwardButtonHotTrackedAppearance()
		{
			this.ResetAppearance( 4 );
		}

		/// <summary>
		/// Returns or sets the appearance of the pressed forward button.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ForwardButtonPressedAppearance
		{
			get { return this.GetAppearance( 5 ); }
			set { this.SetAppearance( 5, value ); }
		}

		/// <summary>
		/// Returns true if an appearance has been assigned to the ForwardButtonPressedAppearance property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasForwardButtonPressedAppearance
		{
			get { return this.HasAppearance( 5 ); }
		}

		/// <summary>
		/// Resets the ForwardButtonPressedAppearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetForwardButtonPressedAppearance()
		{
			this.ResetAppearance( 5 );
		}

		/// <summary>
		/// Returns or sets the appearance of the recent history button.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase RecentHistoryButtonAppearance
		{
			get { return this.GetAppearance( 6 ); }
			set { this.SetAppearance( 6, value ); }
		}

		/// <summary>
		/// Returns true if an appearance has been assigned to the RecentHistoryButtonAppearance property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasRecentHistoryButtonAppearance
		{
			get { return this.HasAppearance( 6 ); }
		}

		/// <summary>
		/// Resets the RecentHistoryButtonAppearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRecentHistoryButtonAppearance()
		{
			this.ResetAppearance( 6 );
		}

		/// <summary>
		/// Returns or sets the appearance of the hot tracked recent history button hot tracked.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase RecentHistoryButtonHotTrackedAppearance
		{
			get { return this.GetAppearance( 7 ); }
			set { this.SetAppearance( 7, value ); }
		}

		/// <summary>
		/// Returns true if an appearance has been assigned to the RecentHistoryButtonHotTrackedAppearance property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasRecentHistoryButtonHotTrackedAppearance
		{
			get { return this.HasAppearance( 7 ); }
		}

		/// <summary>
		/// Resets the RecentHistoryButtonHotTrackedAppearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRecentHistoryButtonHotTrackedAppearance()
		{
			this.ResetAppearance( 7 );
		}

		/// <summary>
		/// Returns or sets the appearance of the pressed recent history button.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase RecentHistoryButtonPressedAppearance
		{
			get { return this.GetAppearance( 8 ); }
			set { this.SetAppearance( 8, value ); }
		}

		/// <summary>
		/// Returns true if an appearance has been assigned to the RecentHistoryButtonPressedAppearance property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasRecentHistoryButtonPressedAppearance
		{
			get { return this.HasAppearance( 8 ); }
		}

		/// <summary>
		/// Resets the RecentHistoryButtonPressedAppearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRecentHistoryButtonPressedAppearance()
		{
			this.ResetAppearance( 8 );
		}

		/// <summary>
		/// Returns or sets the appearance of the area that holds the navigation buttons.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ButtonAreaAppearance
		{
			get { return this.GetAppearance( 9 ); }
			set { this.SetAppearance( 9, value ); }
		}

		/// <summary>
		/// Returns true if an appearance has been assigned to the ButtonAreaAppearance property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasButtonAreaAppearance
		{
			get { return this.HasAppearance( 9 ); }
		}

		/// <summary>
		/// Resets the ButtonAreaAppearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonAreaAppearance()
		{
			this.ResetAppearance( 9 );
		}

		#endregion Appearances

		/// <summary>
		/// Returns true if any appearance needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerialize( )
		{
			for ( int i = 0; i < this.holders.Length; i++ )
			{
				if ( this.HasAppearance( i ) && this.holders[ i ].ShouldSerialize( ) )
					return true;
			}

			return this.ShouldSerializeTag( );
		}

		/// <summary>
		/// Resets all the appearances.
		/// </summary>
		public void Reset( )
		{
			for ( int i = 0; i < this.holders.Length; i++ )
				this.ResetAppearance( i );
		}

		/// <summary>
		/// Passes on the change of an appearance.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.NavigationToolbarSettings, propChange );
		}

		/// <summary>
		/// Releases the appearances.
		/// </summary>
		protected override void OnDispose( )
		{
			for ( int i = 0; i < this.holders.Length; i++ )
			{
				if ( null != this.holders[ i ] )
				{
					this.holders[ i ].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.holders[ i ].Reset();
				}
			}

			base.OnDispose( );
		}

		/// <summary>
		/// Returns an empty string so the property grid shows no text for the object.
		/// </summary>
		public override string ToString( )
		{
			return string.Empty;
		}
	}
}
