using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using Infragistics.Shared;
using System.Security.Permissions;

using System.Collections.Generic;


namespace Infragistics.Win.UltraWinForm
{	
	/// <summary>
	/// Contains the set of <see cref="CaptionButtonAppearances"/> objects that control the visual properties for the CaptionButtons in the UltraFormManager.
	/// </summary>
	[ Serializable() ]
	[TypeConverterAttribute(typeof(ExpandableObjectConverter))]	
	public class CaptionButtonsAppearances : Infragistics.Shared.SubObjectBase, System.Runtime.Serialization.ISerializable
	{
		#region Private Methods

		// Dispose the appearances when the subobject this object is disposed because 
		// this object could get disposed once a form has been closed and a new one 
		// has been opened and to which this buttons appearances object has been added 
		// again. In which case this object wouldn't get reset.
		//
		/// <summary>
		/// Called when the object is being disposed.
		/// </summary>
		protected override void OnDispose( )
		{
			// The cache is created lazily, so an object that was never read has nothing to
			// dispose.
			if ( null != this.buttonAppearancesCache )
			{
				// Loop over the button appearances and dispose of them.
				//
				foreach ( SystemButtonId key in this.buttonAppearancesCache.Keys )
				{
					CaptionButtonAppearances buttonAppearances = this.buttonAppearancesCache[ key ];

					// Unhooks before disposing so disposal does not notify this parent.
					buttonAppearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					buttonAppearances.Dispose( );
				}

				// Set to null after clearing so the lazy ButtonAppearancesCache getter builds a
				// fresh dictionary if used again.
				this.buttonAppearancesCache.Clear( );

				this.buttonAppearancesCache = null;
			}

			base.OnDispose( );
		}

		#endregion // Private Methods
		
		#region Base Class Overrides

		/// <summary>
		/// Called when a property from any one of the sub objects, which result in the
		/// Appearance sub object being created,  has been changed.
		/// </summary>
		/// <param name="propChange">Information about the property change.</param>
		protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
		{
			FormButtonPropertyIds propId = FormButtonPropertyIds.Undefined;

			// Checking the Has property first keeps the getters, which create entries, from
			// running during a notification.
			if ( this.HasDefaultButtonAppearances && propChange.Source == this.DefaultButtonAppearances )
				propId = FormButtonPropertyIds.DefaultButtonAppearances;
			else if ( this.HasCloseButtonAppearances && propChange.Source == this.CloseButtonAppearances )
				propId = FormButtonPropertyIds.CloseButtonAppearances;
			else if ( this.HasContextHelpButtonAppearances && propChange.Source == this.ContextHelpButtonAppearances )
				propId = FormButtonPropertyIds.ContextHelpButtonAppearances;
			else if ( this.HasMaximizeButtonAppearances && propChange.Source == this.MaximizeButtonAppearances )
				propId = FormButtonPropertyIds.MaximizeButtonAppearances;
			else if ( this.HasMinimizeButtonAppearances && propChange.Source == this.MinimizeButtonAppearances )
				propId = FormButtonPropertyIds.MinimizeButtonAppearances;
			else if ( this.HasRestoreButtonAppearances && propChange.Source == this.RestoreButtonAppearances )
				propId = FormButtonPropertyIds.RestoreButtonAppearances;

			// Forwarded even when no source matched, with Undefined as the id.
			this.NotifyPropChange( propId, propChange );
		}

		/// <summary>
		/// Overridden. Returns an empty string.
		/// </summary>
		public override string ToString()
		{
			return string.Empty;
		}

		#endregion Base Class Overrides

		#region Constructor and Destructor

		internal CaptionButtonsAppearances(UltraFormManager manager)
		{
			this.manager = manager;
		}

		#endregion Constructor and Destructor

		#region Private Vars
        
		private Dictionary<SystemButtonId, CaptionButtonAppearances> buttonAppearancesCache;
		private UltraFormManager manager;

		#endregion Private Vars
        
		#region Public properties

		#region DefaultButtonAppearances
		/// <summary>
		/// Any non-null properties are used as the default appearances for the form buttons on an UltraFormManager.
		/// </summary>
		[LocalizedDescription("LD_CaptionButtonsAppearances_P_DefaultButtonAppearances")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CaptionButtonAppearances DefaultButtonAppearances
		{
			get 
			{
				// Key zero is the shared default set consulted after each specific button.
				return this.GetButtonAppearances( 0, true );
			}
		}
		internal bool HasDefaultButtonAppearances
		{
			get
			{
				return this.HasCachedButtonAppearances(0);
			}
		}
		internal bool ShouldSerializeDefaultButtonAppearances()
		{
			// Has is checked first so a query never creates a missing entry.
			return this.HasDefaultButtonAppearances && this.ButtonAppearancesCache[ 0 ].ShouldSerialize();
		}

		/// <summary>
		/// Resets the default <see cref="CaptionButtonAppearances"/> to an unitialized state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]        
		public void ResetDefaultButtonAppearances()
		{
			if ( this.HasDefaultButtonAppearances )
				this.ButtonAppearancesCache[ 0 ].Reset();
		}
		#endregion DefaultButtonAppearances

		#region CloseButtonAppearances
		/// <summary>
		/// Returns the CaptionButtonAppearnces object associated with the close caption button
		/// </summary>
		[LocalizedDescription("LD_CaptionButtonsAppearances_P_CloseButtonAppearances")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CaptionButtonAppearances CloseButtonAppearances
		{
			get 
			{
				return this.GetButtonAppearances( SystemButtonId.Close, true );
			}
		}
		internal bool HasCloseButtonAppearances
		{
			get
			{
				return this.HasCachedButtonAppearances(SystemButtonId.Close);
			}
		}

		internal bool ShouldSerializeCloseButtonAppearances()
		{
			return this.HasCloseButtonAppearances && this.ButtonAppearancesCache[ SystemButtonId.Close ].ShouldSerialize();
		}

		/// <summary>
		/// Resets the default <see cref="CaptionButtonAppearances"/> to an unitialized state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]        
		public void ResetCloseButtonAppearances()
		{
			if ( this.HasCloseButtonAppearances )
				this.ButtonAppearancesCache[ SystemButtonId.Close ].Reset();
		}
		#endregion CloseButtonAppearances

		#region ContextHelpButtonAppearances
		/// <summary>
		/// Returns the CaptionButtonAppearnces object associated with the contexthelp caption button
		/// </summary>
		[LocalizedDescription("LD_CaptionButtonsAppearances_P_ContextHelpButtonAppearances")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CaptionButtonAppearances ContextHelpButtonAppearances
		{
			get 
			{
				return this.GetButtonAppearances( SystemButtonId.ContextHelp, true );
			}
		}

		internal bool HasContextHelpButtonAppearances
		{
			get
			{
				return this.HasCachedButtonAppearances(SystemButtonId.ContextHelp);
			}
		}
		internal bool ShouldSerializeContextHelpButtonAppearances()
		{
			return this.HasContextHelpButtonAppearances && this.ButtonAppearancesCache[ SystemButtonId.ContextHelp ].ShouldSerialize();
		}

		/// <summary>
		/// Resets the default <see cref="CaptionButtonAppearances"/> to an unitialized state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]        
		public void ResetContextHelpButtonAppearances()
		{
			if ( this.HasContextHelpButtonAppearances )
				this.ButtonAppearancesCache[ SystemButtonId.ContextHelp ].Reset();
		}
		#endregion ContextHelpButtonAppearances

		#region MaximizeButtonAppearances
		/// <summary>
		/// Returns the CaptionButtonAppearnces object associated with the maximize caption button
		/// </summary>
		[LocalizedDescription("LD_CaptionButtonsAppearances_P_MaximizeButtonAppearances")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CaptionButtonAppearances MaximizeButtonAppearances
		{
			get 
			{
				return this.GetButtonAppearances( SystemButtonId.Maximize, true );
			}
		}
		internal bool HasMaximizeButtonAppearances
		{
			get
			{
				return this.HasCachedButtonAppearances(SystemButtonId.Maximize);
			}
		}
		internal bool ShouldSerializeMaximizeButtonAppearances()
		{
			return this.HasMaximizeButtonAppearances && this.ButtonAppearancesCache[ SystemButtonId.Maximize ].ShouldSerialize();
		}

		/// <summary>
		/// Resets the default <see cref="CaptionButtonAppearances"/> to an unitialized state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]        
		public void ResetMaximizeButtonAppearances()
		{
			if ( this.HasMaximizeButtonAppearances )
				this.ButtonAppearancesCache[ SystemButtonId.Maximize ].Reset();
		}
		#endregion MaximizeButtonAppearances

		#region MinimizeButtonAppearances
		/// <summary>
		/// Returns the CaptionButtonAppearnces object associated with the minimize caption button
		/// </summary>
		[LocalizedDescription("LD_CaptionButtonsAppearances_P_MinimizeButtonAppearances")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CaptionButtonAppearances MinimizeButtonAppearances
		{
			get 
			{
				return this.GetButtonAppearances( SystemButtonId.Minimize, true );
			}
		}
		internal bool HasMinimizeButtonAppearances
		{
			get
			{
				return this.HasCachedButtonAppearances(SystemButtonId.Minimize);
			}
		}
		internal bool ShouldSerializeMinimizeButtonAppearances()
		{
			return this.HasMinimizeButtonAppearances && this.ButtonAppearancesCache[ SystemButtonId.Minimize ].ShouldSerialize();
		}

		/// <summary>
		/// Resets the default <see cref="CaptionButtonAppearances"/> to an unitialized state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]        
		public void ResetMinimizeButtonAppearances()
		{
			if ( this.HasMinimizeButtonAppearances )
				this.ButtonAppearancesCache[ SystemButtonId.Minimize ].Reset();
		}
		#endregion MinimizeButtonAppearances

		#region RestoreButtonAppearances
		/// <summary>
		/// Returns the CaptionButtonAppearnces object associated with the restore caption button
		/// </summary>
		[LocalizedDescription("LD_CaptionButtonsAppearances_P_RestoreButtonAppearances")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CaptionButtonAppearances RestoreButtonAppearances
		{
			get 
			{
				return this.GetButtonAppearances( SystemButtonId.Restore, true );
			}
		}
		internal bool HasRestoreButtonAppearances
		{
			get
			{
				return this.HasCachedButtonAppearances(SystemButtonId.Restore);
			}
		}
		internal bool ShouldSerializeRestoreButtonAppearances()
		{
			return this.HasRestoreButtonAppearances && this.ButtonAppearancesCache[ SystemButtonId.Restore ].ShouldSerialize();
		}

		/// <summary>
		/// Resets the default <see cref="CaptionButtonAppearances"/> to an unitialized state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]        
		public void ResetRestoreButtonAppearances()
		{
			if ( this.HasRestoreButtonAppearances )
				this.ButtonAppearancesCache[ SystemButtonId.Restore ].Reset();
		}
		#endregion RestoreButtonAppearances
        
		#endregion Public properties
        
		/// <summary>
		/// Resets all contained CaptionButtonAppearances to their uninitialized state.
		/// </summary>
		public void Reset()
		{
			if ( this.buttonAppearancesCache != null )
			{
				// Reset only changes the contained objects' contents, so enumerating the keys
				// while doing so is fine.
				foreach ( SystemButtonId key in this.buttonAppearancesCache.Keys )
					this.ResetButtonAppearances(key);

				// Drops the entries without disposing them or removing their change handlers.
				this.buttonAppearancesCache.Clear( );
			}
			
			this.ResetTag();
		}

		#region ShouldSerialize Method

		/// <summary>
		/// Used by designers to determine whether the object has any 
		/// non-default settings to persist.
		/// </summary>
		/// <returns>Returns true if serialization is needed.</returns>
		/// <remarks>
		/// <para class="body">The ShouldSerialize method can be used by developers to determine
		/// whether any of the CaptionButtonAppearances object have any 
		/// non-default settings to persist.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]        
		public bool ShouldSerialize()
		{
			if ( this.buttonAppearancesCache != null )
			{
				foreach ( SystemButtonId key in this.buttonAppearancesCache.Keys )
				{
					if ( this.buttonAppearancesCache[ key ].ShouldSerialize() )
						return true;
				}
			}

			// With no appearances needing persistence, a tag alone still makes this true.
			return this.ShouldSerializeTag();
		}

		#endregion ShouldSerialize Method


		#region GetButtonAppearances, SetButtonAppearances Methods
		private CaptionButtonAppearances GetButtonAppearances( SystemButtonId menuId, bool create )
		{
			// Also covers a key present with a null value, which is then replaced.
			if (false == this.HasCachedButtonAppearances(menuId))
			{
				if (!create)
					return null;

				CaptionButtonAppearances appearances = new CaptionButtonAppearances( this.Manager, menuId );
			
				
				// Hooked so that changes inside a button's set reach the parent's notification.
				appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                
				this.ButtonAppearancesCache[ menuId ] = appearances;
			}
            
			return (CaptionButtonAppearances)this.ButtonAppearancesCache[menuId];

		}
		private bool HasCachedButtonAppearances(SystemButtonId menuId)
		{
			// The cache is left uncreated here, so asking never allocates it.
			return this.buttonAppearancesCache != null && this.buttonAppearancesCache.ContainsKey( menuId ) && this.buttonAppearancesCache[menuId] != null;
		}

		private void ResetButtonAppearances(SystemButtonId menuId)
		{
			if (this.HasCachedButtonAppearances(menuId))
				this.GetButtonAppearances(menuId, false).Reset();
		}
		#endregion GetButtonAppearances, SetButtonAppearances Methods

		private Dictionary<SystemButtonId, CaptionButtonAppearances> ButtonAppearancesCache
		{
			get
			{
				if ( null == this.buttonAppearancesCache )
				{
					this.buttonAppearancesCache = new Dictionary<SystemButtonId, CaptionButtonAppearances>();
				}

				return this.buttonAppearancesCache;
			}
		}
		
		private UltraFormManager Manager
		{
			get { return this.manager; }
		}

		internal void ResolveCaptionButtonAppearance( SystemButtonId menuId, UltraFormManager.AppearanceResolutionPhase phase, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// A zero id means the caller wants only the default set; skipping it here avoids
			// resolving it twice.
			CaptionButtonAppearances buttonAppearances = ( 0 != (int)menuId ) ? this.GetButtonAppearances( menuId, false ) : null;
			// The default caption button appearance is resolved as well.
			// 
			CaptionButtonAppearances defaultAppearances = this.GetButtonAppearances( 0, false );

			bool hasMenuAppearance = null != buttonAppearances;
			bool hasDefaultAppearance = null != defaultAppearances;

			// The specific button goes first; it clears the flags it resolves, so the default only
			// fills what remains.
			if ( hasMenuAppearance )
				buttonAppearances.ResolveCaptionButtonAppearance( ref appearance, ref requestedProps, phase );

			if ( hasDefaultAppearance )
				defaultAppearances.ResolveCaptionButtonAppearance( ref appearance, ref requestedProps, phase );
		}



		#region ISerializable Members

		/// <summary>
		/// Serialization support
		/// </summary>
		/// <param name="info">Serialization Info</param>
		/// <param name="context">Serialization Context</param>
		[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectDataHelper(info, context);
		}

		/// <summary>
		/// Serialization support
		/// </summary>
		/// <param name="info">Serialization Info</param>
		/// <param name="context">Serialization Context</param>
		[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected void GetObjectDataHelper(SerializationInfo info, StreamingContext context)
		{
			if (ShouldSerializeDefaultButtonAppearances())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "DefaultButtonAppearances", this.DefaultButtonAppearances);

			if (ShouldSerializeCloseButtonAppearances())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "CloseButtonAppearances", this.CloseButtonAppearances);

			if (ShouldSerializeContextHelpButtonAppearances())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "ContextHelpButtonAppearances", this.ContextHelpButtonAppearances);

			if (ShouldSerializeMaximizeButtonAppearances())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "MaximizeButtonAppearances", this.MaximizeButtonAppearances);

			if (ShouldSerializeMinimizeButtonAppearances())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "MinimizeButtonAppearances", this.MinimizeButtonAppearances);

			if (ShouldSerializeRestoreButtonAppearances())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "RestoreButtonAppearances", this.RestoreButtonAppearances);

			base.SerializeTag(info);
		}

		/// <summary>
		/// Serialization support
		/// </summary>
		/// <param name="info">Serialization Info</param>
		/// <param name="context">Serialization Context</param>
		protected CaptionButtonsAppearances(SerializationInfo info, StreamingContext context)
		{
			// Using this construct allows us to read in any of the properties 
			// regardless of the order in which they may have been written to the
			// XML stream.
			//
			SerializationInfoEnumerator enumerator = info.GetEnumerator();            

			while (enumerator.MoveNext())
			{
				// get the next serialization entry - which is a property that needs
				// to be set
				SerializationEntry entry = enumerator.Current;

				switch (entry.Name) 
				{
					case "DefaultButtonAppearances":
						// Deserialized entries are stored without the change handler
						// GetButtonAppearances attaches, and their manager is not set.
						this.ButtonAppearancesCache[0] = (CaptionButtonAppearances)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(CaptionButtonAppearances), null);
						break;
					case "CloseButtonAppearances":
						this.ButtonAppearancesCache[SystemButtonId.Close] = (CaptionButtonAppearances)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(CaptionButtonAppearances), null);
						break;
					case "ContextHelpButtonAppearances":
						this.ButtonAppearancesCache[SystemButtonId.ContextHelp] = (CaptionButtonAppearances)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(CaptionButtonAppearances), null);
						break;
					case "MaximizeButtonAppearances":
						this.ButtonAppearancesCache[SystemButtonId.Maximize] = (CaptionButtonAppearances)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(CaptionButtonAppearances), null);
						break;
					case "MinimizeButtonAppearances":
						this.ButtonAppearancesCache[SystemButtonId.Minimize] = (CaptionButtonAppearances)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(CaptionButtonAppearances), null);
						break;
					case "RestoreButtonAppearances":
						this.ButtonAppearancesCache[SystemButtonId.Restore] = (CaptionButtonAppearances)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(CaptionButtonAppearances), null);
						break;
					case "Tag":
						base.DeserializeTag(entry);
						break;
				}
			}
		}
		
		#endregion ISerializable Members
	}
}
