/*
 * Stores the top-area and bottom-area appearances of the quick access toolbar in one
 * AppearancesManager that is created lazily the first time a public appearance member reads the
 * private AppearanceManager property. Members that only inspect or tear down state (serialization,
 * Reset, ShouldSerialize, disposal) read the field directly, so they never create a manager that
 * was not already there. On binary deserialization the manager is restored by the special
 * constructor, but it is only wired to change notifications and reinitialised with its property
 * ids in IDeserializationCallback.OnDeserialization. Initialize points an existing manager at the
 * toolbars manager's shared Appearances collection.
 */
using System;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Type that stores settings for the <see cref="QuickAccessToolbar"/>.
	/// </summary>
	[ Serializable( ) ]
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class QuickAccessToolbarSettings : ToolbarSettingsBase, ISerializable, IDeserializationCallback
	{
        #region Instance Members

		/// <summary>
		/// Null until first accessed through AppearanceManager or restored from a serialized
		/// "Appearances" entry.
		/// </summary>
		private AppearancesManager appearances;
        /// <summary>
        /// The numeric values (TopArea 0, BottomArea 1) are the slot indexes passed to the
        /// AppearancesManager, and they follow the same order as the ids returned by
        /// AppearanceManagerPropIds.
        /// </summary>
        internal enum AppearanceIds
        {
            TopArea,
            BottomArea
        }

		internal QuickAccessToolbarSettings( QuickAccessToolbar toolbar )
			: base( toolbar )
		{
		}

		#endregion Constructor

		#region Deserialization constructor

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
		protected QuickAccessToolbarSettings( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			// The base constructor has already read its own entries; this loop looks only for the
			// "Appearances" entry and ignores every other name.
			SerializationInfoEnumerator e = info.GetEnumerator( );

			while ( e.MoveNext( ) )
			{
				SerializationEntry entry = e.Current;

				switch ( entry.Name )
				{
					case "Appearances":
						// The current field value, null at this point, is passed as the fallback
						// for DeserializeProperty.
						this.appearances = (AppearancesManager)Utils.DeserializeProperty( entry, typeof( AppearancesManager ), this.appearances );
						break;
				}
			}
		}

		#endregion 
        
		#region Private Properties

		#region AppearanceManager

		/// <summary>
		/// Calling this getter has the side effect of creating and hooking up a manager, so even
		/// reading HasTopAreaAppearance allocates one.
		/// </summary>
		private AppearancesManager AppearanceManager
		{
			get
			{
				if ( null == this.appearances )
					this.CreateAppearancesManager( );

				return this.appearances;
			}
		}

		// AppearanceManager
		#endregion 

		#region AppearanceManagerPropIds

		private static Enum[] AppearanceManagerPropIds
		{
			get
			{
				// A new array is built on every call, so callers cannot alter a shared copy.
				return new Enum[] {
					PropertyIds.TopAreaAppearance,
					PropertyIds.BottomAreaAppearance,
                  };
			}
		}

		// AppearanceManagerPropIds
		#endregion 
        
		#endregion // Private Properties
        
        #region Public Properties

		#region Appearance props
		#region BottomAreaAppearance

		/// <summary>
		/// Gets/sets the appearance.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription( "LD_QuickAccessToolbarSettings_P_BottomAreaAppearance" )]
		public AppearanceBase BottomAreaAppearance
		{
			get
			{
				// The enum is cast to int because the manager addresses appearances by slot index.
				return this.AppearanceManager.GetAppearance( ( int )AppearanceIds.BottomArea );
			}
			set
			{
				this.AppearanceManager.SetAppearance( ( int )AppearanceIds.BottomArea, value );
			}
		}

		/// <summary>
		/// Returns whether the property is non-default.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasBottomAreaAppearance
		{
			get
			{
				return this.AppearanceManager.HasAppearance( ( int )AppearanceIds.BottomArea );
			}
		}

		/// <summary>
		/// Determines whether is serialized or not.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeBottomAreaAppearance( )
		{
			return this.AppearanceManager.ShouldSerializeAppearance( ( int )AppearanceIds.BottomArea );
		}

		/// <summary>
		/// Resets the property settings. Resets the appearance.
		/// </summary>
		public void ResetBottomAreaAppearance( )
		{
			this.AppearanceManager.ResetAppearance( ( int )AppearanceIds.BottomArea );
		}

		// BottomAreaAppearance
		#endregion 
        
		#region TopAreaAppearance

		/// <summary>
		/// Gets/sets the appearance.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription("LD_QuickAccessToolbarSettings_P_TopAreaAppearance")]
		public AppearanceBase TopAreaAppearance
		{
			get
			{
				return this.AppearanceManager.GetAppearance( ( int )AppearanceIds.TopArea );
			}
			set
			{
				this.AppearanceManager.SetAppearance( ( int )AppearanceIds.TopArea, value );
			}
		}

		/// <summary>
		/// Returns whether the property is non-default.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasTopAreaAppearance
		{
			get
			{
				return this.AppearanceManager.HasAppearance( ( int )AppearanceIds.TopArea );
			}
		}

		/// <summary>
		/// Determines whether is serialized or not.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeTopAreaAppearance( )
		{
			return this.AppearanceManager.ShouldSerializeAppearance( ( int )AppearanceIds.TopArea );
		}

		/// <summary>
		/// Resets the property settings. Resets the appearance.
		/// </summary>
		public void ResetTopAreaAppearance( )
		{
			this.AppearanceManager.ResetAppearance( ( int )AppearanceIds.TopArea );
		}

		// TopAreaAppearance
		#endregion       
        
		// Appearance props
		#endregion


        #endregion // Public Properties
        
        #region Methods

		#region Private Methods

		#region CreateAppearancesManager

		private void CreateAppearancesManager()
		{
			// These ids are handed to the new manager so that its slots correspond to
			// TopAreaAppearance and BottomAreaAppearance.
			Enum[] propIds = QuickAccessToolbarSettings.AppearanceManagerPropIds;

			this.appearances = new AppearancesManager( propIds );

			// Hook in subObjectPropChanged
			this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			// If there is no toolbars manager yet, the Appearances collection stays unset here;
			// Initialize assigns it once the owner is known.
			if ( null != this.ToolbarsManager )
				this.appearances.Appearances = this.ToolbarsManager.Appearances;
		}

		#endregion 

		#endregion // Private Methods

		#region Internal Methods

		#region MergeAppearance

		/// <summary>
		/// Lets rendering code merge the chosen area's appearance into the data being resolved,
		/// with requestedProps tracking which properties are still needed.
		/// </summary>
		internal void MergeAppearance( AppearanceIds appearanceId, ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			this.AppearanceManager.MergeAppearance( ( int )appearanceId,
				ref appearance, ref requestedProps );
		}


		#endregion 

		#endregion // Internal Methods
        
		#region Protected Methods

		#region OnDeserialization

		/// <summary>
		/// Called on completion of deserialization
		/// </summary>
		/// <param name="sender">Deserialized object</param>
		protected virtual void OnDeserialization( object sender )
		{
		}

		#endregion 

		#region GetObjectData

		/// <summary>
		/// Serializes this object
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Reading the field instead of the property avoids creating an empty manager just to
			// serialize it; nothing is written when no appearance is non-default.
			if ( null != this.appearances &&
				this.appearances.ShouldSerialize( ) )
			{
				Utils.SerializeProperty( info, "Appearances", this.appearances );
			}

			// call base
			//
			base.GetObjectData( info, context );
		}

		#endregion 
        
		#region Initialize

		/// <summary>
		/// Initializes this object.
		/// </summary>
		/// <param name="owner"></param>
		protected internal override void Initialize( object owner )
		{
			base.Initialize( owner );

			// Only an already existing manager is rewired; a null field stays null until something
			// asks for an appearance.
			if ( null != this.appearances && null != this.ToolbarsManager )
				this.appearances.Appearances = this.ToolbarsManager.Appearances;
		}

		#endregion 
        
		#region OnDispose

		/// <summary>
		/// Called when object is being disposed of.
		/// </summary>
		protected override void OnDispose( )
		{
			// Unhooking before Dispose ensures the disposed manager holds no reference back to
			// this settings object.
			if ( null != this.appearances )
			{
				// remove subObjectPropChanged
				this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.appearances.Dispose( );
			}

			base.OnDispose( );
		}

		#endregion 
        
		#region OnSubObjectPropChanged

		/// <code>
		/// For Internal Use Only. 
		///
		/// Called when a sub object has a property change.
		/// </code>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Changes raised by the appearance manager are forwarded under their own PropId and
			// trigger and are not passed on to the base handler.
			if ( propChange.Source == this.appearances )
			{
				this.NotifyPropChange( propChange.PropId, propChange.Trigger );
				return;
			}

			base.OnSubObjectPropChanged( propChange );
		}

		#endregion 
        
		// Protected methods
		#endregion




		#region Public Methods

		#region Reset

		/// <summary>
		/// Resets object's properties.
		/// </summary>
		public override void Reset( )
		{
			base.Reset( );

			// The manager is reset only if it already exists, so Reset never allocates one.
			if ( null != this.appearances )
				this.appearances.Reset( );
		}

		#endregion 
        
		#region ShouldSerialize

		/// <summary>
		/// Indicates whether any properties are non-default
		/// </summary>
		/// <returns></returns>
		protected internal override bool ShouldSerialize( )
		{
			// True if the base has non-default settings or an existing manager has anything to
			// serialize; a null manager counts as default.
			return base.ShouldSerialize( )
				|| ( null != this.appearances && this.appearances.ShouldSerialize( ) );
		}

		#endregion 

		// Public methods
		#endregion

		#region Interface Implementations

		#region ISerializable.GetObjectData

		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info,
			StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		#endregion

		#region IDeserializationCallback.OnDeserialization

		void IDeserializationCallback.OnDeserialization( object sender )
		{
			// The deserialized manager was not hooked to change notifications in the constructor,
			// so that is done here, after the whole object graph has been rebuilt.
			if ( null != this.appearances )
			{
				// Hook in subObjectPropChanged
				this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				// The owner is passed as null, and the property ids are supplied again so that the
				// restored slots line up with the same ids used in CreateAppearancesManager.
				this.appearances.Initialize( null,
					QuickAccessToolbarSettings.AppearanceManagerPropIds );
			}

			// Runs the virtual hook last so that derived types see a fully wired manager.
			this.OnDeserialization( sender );
		}

		#endregion

		// Interface Implementations
		#endregion
        
		// Methods

		#endregion // Methods
	}
}
