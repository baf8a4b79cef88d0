using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using SystemButtonId = Infragistics.Win.UltraWinForm.SystemButtonId;

namespace Infragistics.Win.UltraWinToolbars
{
	#region CaptionButtonsAppearances


	/// <summary>
	/// An object that exposes the appearances of the buttons in the caption area of the ribbon window.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class CaptionButtonsAppearances : SubObjectBase, ISerializable
	{
		private Dictionary<SystemButtonId, CaptionButtonAppearances> buttonAppearancesCache;
		
		private UltraToolbarsManager manager;

		/// <summary>
		/// Initializes a new <see cref="CaptionButtonsAppearances"/>
		/// </summary>
		/// <param name="manager"><see cref="UltraToolbarsManager"/> owning instance</param>
		internal CaptionButtonsAppearances( UltraToolbarsManager manager )
		{
			this.manager = manager;
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This constructor is called during deserialization to restore the state of the object.
		/// </para>
		/// </remarks>
		protected CaptionButtonsAppearances(SerializationInfo info, StreamingContext context) 
		{
			// enumerate through the serialization info attributes
			//
			SerializationInfoEnumerator enumerator = info.GetEnumerator();
			// Entries can come in any order. A repeated name overwrites the earlier value for that
			// button.
			while (enumerator.MoveNext())
			{
				// cache the serialization entry if it's one we're interested in
				//
				SerializationEntry entry = enumerator.Current;

				// switch off the entry name to deserialize the expected info
				//
				switch (entry.Name)
				{
				case "DefaultButtonAppearances":
					// Every key in this switch writes into the cache through
					// ButtonAppearancesCache, which creates the dictionary on first use. The
					// SubObjectPropChanged handler is attached to each stored entry once all
					// entries have been read.
					this.ButtonAppearancesCache[SystemButtonId.Default] = (CaptionButtonAppearances)Utils.DeserializeProperty(entry, typeof(CaptionButtonAppearances), null);
					break;
				case "CloseButtonAppearances":
					this.ButtonAppearancesCache[SystemButtonId.Close] = (CaptionButtonAppearances)Utils.DeserializeProperty(entry, typeof(CaptionButtonAppearances), null);
					break;
				case "ContextHelpButtonAppearances":
					this.ButtonAppearancesCache[SystemButtonId.ContextHelp] = (CaptionButtonAppearances)Utils.DeserializeProperty(entry, typeof(CaptionButtonAppearances), null);
					break;
				case "MaximizeButtonAppearances":
					this.ButtonAppearancesCache[SystemButtonId.Maximize] = (CaptionButtonAppearances)Utils.DeserializeProperty(entry, typeof(CaptionButtonAppearances), null);
					break;
				case "MinimizeButtonAppearances":
					this.ButtonAppearancesCache[SystemButtonId.Minimize] = (CaptionButtonAppearances)Utils.DeserializeProperty(entry, typeof(CaptionButtonAppearances), null);
					break;
				case "RestoreButtonAppearances":
					this.ButtonAppearancesCache[SystemButtonId.Restore] = (CaptionButtonAppearances)Utils.DeserializeProperty(entry, typeof(CaptionButtonAppearances), null);
					break;
				case "RibbonDisplayOptionsButtonAppearances":
					this.ButtonAppearancesCache[SystemButtonId.RibbonDisplayOptions] = (CaptionButtonAppearances)Utils.DeserializeProperty(entry, typeof(CaptionButtonAppearances), null);
					break;
				// Unknown entry names match no case and are skipped, so streams holding extra keys
				// still load.
				case "Tag":
					this.DeserializeTag(entry);
					break;
				};
			}

			if ( this.buttonAppearancesCache != null )
			{
				foreach( CaptionButtonAppearances item in this.buttonAppearancesCache.Values )
				{
					if ( item != null )
						item.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}
		}

		/// <summary>
		/// Called when the underlying object is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			if (this.buttonAppearancesCache != null)
			{
				// The loop body does not add or remove keys, so enumerating Keys while disposing
				// each value is allowed. The dictionary is cleared only after the loop ends.
				foreach( SystemButtonId buttonId in this.buttonAppearancesCache.Keys )
				{
					// A value here can only be null if deserialization stored null. In that case
					// this line would throw, because nothing checks for null before the handler is
					// detached.
					CaptionButtonAppearances item = this.buttonAppearancesCache[ buttonId ];
					// Detaching before Dispose keeps a notification raised during disposal from
					// reaching this object.
					item.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					item.Dispose();
				}
				
				this.buttonAppearancesCache.Clear();
				// Setting the field to null makes every Has* check report false after disposal. A
				// later property get would build a fresh dictionary.
				this.buttonAppearancesCache = null;
			}

			base.OnDispose();
		}

		/// <summary>
		/// Called when a sub object notifies that it has been modified. 
		/// </summary>
		/// <param name="propChange">The PropChangeInfo associated with this notification.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Zero is the "no match" sentinel. The sender is compared by reference against each
			// cached appearance in turn, and only a match is forwarded as the corresponding
			// property id.
			PropertyIds id = 0;
			
			// The Has* check comes first so that reading the public getter never lazily creates an
			// appearance object just to compare against the sender.
			if ( this.HasDefaultButtonAppearances && propChange.Source == this.DefaultButtonAppearances )
				id = PropertyIds.DefaultButtonAppearances;
			else if ( this.HasCloseButtonAppearances && propChange.Source == this.CloseButtonAppearances )
				id = PropertyIds.CloseButtonAppearances;
			else if ( this.HasContextHelpButtonAppearances && propChange.Source == this.ContextHelpButtonAppearances )
				id = PropertyIds.ContextHelpButtonAppearances;
			else if ( this.HasMaximizeButtonAppearances && propChange.Source == this.MaximizeButtonAppearances )
				id = PropertyIds.MaximizeButtonAppearances;
			else if ( this.HasMinimizeButtonAppearances && propChange.Source == this.MinimizeButtonAppearances )
				id = PropertyIds.MinimizeButtonAppearances;
			else if ( this.HasRestoreButtonAppearances && propChange.Source == this.RestoreButtonAppearances )
				id = PropertyIds.RestoreButtonAppearances;
			else if ( this.HasRibbonDisplayOptionsButtonAppearances && propChange.Source == this.RibbonDisplayOptionsButtonAppearances )
				id = PropertyIds.RibbonDisplayOptionsButtonAppearances;

			// Notifications from objects that are not among the cached appearances are dropped
			// here.
			if ( id != 0 )
				this.NotifyPropChange( id, propChange );
		}
		
		/// <summary>
		/// Returns a string representation of the object
		/// </summary>
		public override String ToString()
		{
			// An empty string keeps the property grid from showing a type name beside the
			// expandable node.
			return String.Empty;
		}


		
		// Properties


		/// <summary>
		 /// Returns the <see cref="CaptionButtonAppearances"/> object used to format the system buttons when no
		/// other system button specific appearance is resolved.
		 /// </summary>
		[LocalizedDescription("LD_CaptionButtonsAppearances_P_DefaultButtonAppearances")]
		[LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CaptionButtonAppearances DefaultButtonAppearances
		{
			get 
			{
				// The getter always creates and caches an instance when none exists. Reading the
				// property in a designer therefore adds a dictionary entry, though ShouldSerialize
				// still ignores it while it is unmodified.
				return this.GetButtonAppearances( SystemButtonId.Default, true );
			}
		}

		/// <summary>
		/// Unlike the public getter, this checks for an instance without creating one.
		/// </summary>
		internal bool HasDefaultButtonAppearances
		{
			get
			{
				return this.HasCachedButtonAppearances( SystemButtonId.Default );
			}
		}

		/// <summary>
		 /// Returns true if the <see cref="DefaultButtonAppearances"/> property should be persisted.
		 /// </summary>
		internal bool ShouldSerializeDefaultButtonAppearances()
		{
			// Both conditions must hold. If the instance is missing, nothing is serialized. If the
			// instance exists but holds only defaults, it is not serialized either.
			return this.HasDefaultButtonAppearances && this.ButtonAppearancesCache[SystemButtonId.Default].ShouldSerialize();
		}

		/// <summary>
		 /// Resets the <see cref="DefaultButtonAppearances"/> to its default value.
		 /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetDefaultButtonAppearances()
		{
			// Reset is a no-op when no instance exists, so resetting never creates one.
			if ( this.HasDefaultButtonAppearances )
				this.ButtonAppearancesCache[SystemButtonId.Default].Reset();
		}
		
        /// <summary>
        /// Returns the <see cref="CaptionButtonAppearances"/> object used to format the <b>Close</b> system button when no
        /// other button specific appearance is resolved. Settings from this object override <see cref="DefaultButtonAppearances"/>.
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
				return this.HasCachedButtonAppearances( SystemButtonId.Close );
			}
		}

		/// <summary>
		 /// Returns true if the <see cref="CloseButtonAppearances"/> property should be persisted.
		 /// </summary>
		internal bool ShouldSerializeCloseButtonAppearances()
		{
			return this.HasCloseButtonAppearances && this.ButtonAppearancesCache[SystemButtonId.Close].ShouldSerialize();
		}

		/// <summary>
		 /// Resets the <see cref="CloseButtonAppearances"/> to its default value.
		 /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetCloseButtonAppearances()
		{
			if ( this.HasCloseButtonAppearances )
				this.ButtonAppearancesCache[SystemButtonId.Close].Reset();
		}
		
        /// <summary>
        /// Returns the <see cref="CaptionButtonAppearances"/> object used to format the <b>ContextHelp</b> system button when no
        /// other button specific appearance is resolved. Settings from this object override <see cref="DefaultButtonAppearances"/>.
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
				return this.HasCachedButtonAppearances( SystemButtonId.ContextHelp );
			}
		}

		/// <summary>
		 /// Returns true if the <see cref="ContextHelpButtonAppearances"/> property should be persisted.
		 /// </summary>
		internal bool ShouldSerializeContextHelpButtonAppearances()
		{
			return this.HasContextHelpButtonAppearances && this.ButtonAppearancesCache[SystemButtonId.ContextHelp].ShouldSerialize();
		}

		/// <summary>
		 /// Resets the <see cref="ContextHelpButtonAppearances"/> to its default value.
		 /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetContextHelpButtonAppearances()
		{
			if ( this.HasContextHelpButtonAppearances )
				this.ButtonAppearancesCache[SystemButtonId.ContextHelp].Reset();
		}
		
        /// <summary>
        /// Returns the <see cref="CaptionButtonAppearances"/> object used to format the <b>Maximize</b> system button when no
        /// other button specific appearance is resolved. Settings from this object override <see cref="DefaultButtonAppearances"/>.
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
				return this.HasCachedButtonAppearances( SystemButtonId.Maximize );
			}
		}

		/// <summary>
		 /// Returns true if the <see cref="MaximizeButtonAppearances"/> property should be persisted.
		 /// </summary>
		internal bool ShouldSerializeMaximizeButtonAppearances()
		{
			return this.HasMaximizeButtonAppearances && this.ButtonAppearancesCache[SystemButtonId.Maximize].ShouldSerialize();
		}

		/// <summary>
		 /// Resets the <see cref="MaximizeButtonAppearances"/> to its default value.
		 /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMaximizeButtonAppearances()
		{
			if ( this.HasMaximizeButtonAppearances )
				this.ButtonAppearancesCache[SystemButtonId.Maximize].Reset();
		}
		
        /// <summary>
        /// Returns the <see cref="CaptionButtonAppearances"/> object used to format the <b>Minimize</b> system button when no
        /// other button specific appearance is resolved. Settings from this object override <see cref="DefaultButtonAppearances"/>.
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
				return this.HasCachedButtonAppearances( SystemButtonId.Minimize );
			}
		}

		/// <summary>
		 /// Returns true if the <see cref="MinimizeButtonAppearances"/> property should be persisted.
		 /// </summary>
		internal bool ShouldSerializeMinimizeButtonAppearances()
		{
			return this.HasMinimizeButtonAppearances && this.ButtonAppearancesCache[SystemButtonId.Minimize].ShouldSerialize();
		}

		/// <summary>
		 /// Resets the <see cref="MinimizeButtonAppearances"/> to its default value.
		 /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMinimizeButtonAppearances()
		{
			if ( this.HasMinimizeButtonAppearances )
				this.ButtonAppearancesCache[SystemButtonId.Minimize].Reset();
		}
		
        /// <summary>
        /// Returns the <see cref="CaptionButtonAppearances"/> object used to format the <b>Restore</b> system button when no
        /// other button specific appearance is resolved. Settings from this object override <see cref="DefaultButtonAppearances"/>.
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
				return this.HasCachedButtonAppearances( SystemButtonId.Restore );
			}
		}

		/// <summary>
		 /// Returns true if the <see cref="RestoreButtonAppearances"/> property should be persisted.
		 /// </summary>
		internal bool ShouldSerializeRestoreButtonAppearances()
		{
			return this.HasRestoreButtonAppearances && this.ButtonAppearancesCache[SystemButtonId.Restore].ShouldSerialize();
		}

		/// <summary>
		 /// Resets the <see cref="RestoreButtonAppearances"/> to its default value.
		 /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetRestoreButtonAppearances()
		{
			if ( this.HasRestoreButtonAppearances )
				this.ButtonAppearancesCache[SystemButtonId.Restore].Reset();
		}
		
        /// <summary>
        /// Returns the <see cref="CaptionButtonAppearances"/> object used to format the <b>Ribbon Display Options</b> system button when no
        /// other button specific appearance is resolved. Settings from this object override <see cref="DefaultButtonAppearances"/>.
        /// </summary>
		[LocalizedDescription("LD_CaptionButtonsAppearances_P_RibbonDisplayOptionsButtonAppearances")]
		[LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CaptionButtonAppearances RibbonDisplayOptionsButtonAppearances
		{
			get 
			{
				return this.GetButtonAppearances( SystemButtonId.RibbonDisplayOptions, true );
			}
		}

		internal bool HasRibbonDisplayOptionsButtonAppearances
		{
			get
			{
				return this.HasCachedButtonAppearances( SystemButtonId.RibbonDisplayOptions );
			}
		}

		/// <summary>
		 /// Returns true if the <see cref="RibbonDisplayOptionsButtonAppearances"/> property should be persisted.
		 /// </summary>
		internal bool ShouldSerializeRibbonDisplayOptionsButtonAppearances()
		{
			return this.HasRibbonDisplayOptionsButtonAppearances && this.ButtonAppearancesCache[SystemButtonId.RibbonDisplayOptions].ShouldSerialize();
		}

		/// <summary>
		 /// Resets the <see cref="RibbonDisplayOptionsButtonAppearances"/> to its default value.
		 /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetRibbonDisplayOptionsButtonAppearances()
		{
			if ( this.HasRibbonDisplayOptionsButtonAppearances )
				this.ButtonAppearancesCache[SystemButtonId.RibbonDisplayOptions].Reset();
		}
		

		// Non-Public Properties


		private Dictionary<SystemButtonId, CaptionButtonAppearances> ButtonAppearancesCache
		{
			// The dictionary is created lazily. Code that must not allocate reads the field
			// directly and checks it for null.
			get
			{
				if ( this.buttonAppearancesCache == null )
					this.buttonAppearancesCache = new Dictionary<SystemButtonId, CaptionButtonAppearances>();
                
				return this.buttonAppearancesCache;
			}
		}

		
		private UltraToolbarsManager Manager
		{
			get
			{
				return this.manager;
			}
		}


		// Public Methods


		/// <summary>
		/// Returns all settings to their default value.
		/// </summary>
		public void Reset( )
		{
			if (this.buttonAppearancesCache != null)
			{
				// ResetButtonAppearances does not change the key set, so enumerating while
				// resetting is allowed.
				foreach( SystemButtonId buttonId in this.buttonAppearancesCache.Keys )
					this.ResetButtonAppearances( buttonId );

				// Clearing drops the instances without disposing them or detaching their change
				// handlers. Public getters create new instances afterwards.
				this.buttonAppearancesCache.Clear();	
			}

			// The tag is reset even when no button appearances were ever created.
			this.ResetTag();
		}


		/// <summary>
		/// Returns true if any properties have been set on this object
		/// </summary>
		public bool ShouldSerialize(  )
		{
			// Any one modified appearance is enough to return true. Otherwise the result depends
			// only on the tag.
			if (this.buttonAppearancesCache != null)
			{
				foreach( SystemButtonId buttonId in this.buttonAppearancesCache.Keys )
				{
					if (this.buttonAppearancesCache[buttonId].ShouldSerialize())
						return true;
				}
			}

			return this.ShouldSerializeTag();
		}


		#region CaptionButtonAppearances members
		/// <summary>
		/// With create set to false, this returns null for an id that has no entry or that holds a
		/// null entry. With create set to true, it builds the instance, subscribes to its change
		/// notifications, and caches it.
		/// </summary>
		private CaptionButtonAppearances GetButtonAppearances( SystemButtonId menuId, bool create )
		{
			if ( !this.HasCachedButtonAppearances( menuId ) )
			{
				if ( !create )
					return null;

				CaptionButtonAppearances item = new CaptionButtonAppearances( this.Manager, menuId );

				item.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				this.ButtonAppearancesCache[menuId] = item;
			}

			return this.ButtonAppearancesCache[menuId];
		}

		private bool HasCachedButtonAppearances(  SystemButtonId menuId )
		{
			// A key that is present but maps to null counts as absent. Deserialization can store
			// such a null value.
			return ( this.buttonAppearancesCache != null ) &&
				   this.buttonAppearancesCache.ContainsKey( menuId ) &&
				   this.buttonAppearancesCache[menuId] != null;
		}

		private void ResetButtonAppearances( SystemButtonId menuId )
		{
			if ( this.HasCachedButtonAppearances( menuId ) )
				this.GetButtonAppearances( menuId, false ).Reset();
		}
		#endregion //CaptionButtonAppearances members
	
		/// <summary>
		/// This rebinds the manager after deserialization, since the deserialization constructor
		/// never sets it. Null entries are skipped, so each one keeps no owner.
		/// </summary>
		internal void InitializeOwner( UltraToolbarsManager owner )
		{
			this.manager = owner;

			if ( this.buttonAppearancesCache == null )
				return;

			// propagate the owner to the sub-objects
			foreach( SystemButtonId buttonId in this.buttonAppearancesCache.Keys )
			{
				if ( this.buttonAppearancesCache[buttonId] != null )
					this.buttonAppearancesCache[buttonId].Owner = owner;
			}
		}

		internal void ResolveCaptionButtonAppearance(SystemButtonId menuId, CaptionButtonAppearanceResolutionPhase phase, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Resolution order matters. The button-specific settings are applied first, then
			// Default fills in whatever properties are still requested. For Default itself, only
			// one pass runs. No instances are created while resolving.
			CaptionButtonAppearances specific = menuId != SystemButtonId.Default ? this.GetButtonAppearances(menuId, false) : null;
			CaptionButtonAppearances defaultApps = this.GetButtonAppearances(SystemButtonId.Default, false);
			bool hasSpecific = specific != null;
			bool hasDefault = defaultApps != null;

			if ( hasSpecific )
				specific.ResolveCaptionButtonAppearance(ref appearance, ref requestedProps, phase);

			if ( hasDefault )
				defaultApps.ResolveCaptionButtonAppearance(ref appearance, ref requestedProps, phase);
		}




		#region ISerializable Members
		/// <summary>
		/// The interface implementation forwards to the protected helper so that derived types can
		/// reuse the same serialization logic.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectDataHelper( info, context );
		}
		#endregion ISerializable Members



		#region GetObjectDataHelper

		/// <summary>
		/// Serializes the control data.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected void GetObjectDataHelper(SerializationInfo info, StreamingContext context) 
		{
			// serialize the appearance only if one has been created and has properties
			if ( this.ShouldSerializeDefaultButtonAppearances() )
				Utils.SerializeProperty( info, "DefaultButtonAppearances", this.DefaultButtonAppearances );

			// serialize the appearance only if one has been created and has properties
			if ( this.ShouldSerializeCloseButtonAppearances() )
				Utils.SerializeProperty( info, "CloseButtonAppearances", this.CloseButtonAppearances );

			// serialize the appearance only if one has been created and has properties
			if ( this.ShouldSerializeContextHelpButtonAppearances() )
				Utils.SerializeProperty( info, "ContextHelpButtonAppearances", this.ContextHelpButtonAppearances );

			// serialize the appearance only if one has been created and has properties
			if ( this.ShouldSerializeMaximizeButtonAppearances() )
				Utils.SerializeProperty( info, "MaximizeButtonAppearances", this.MaximizeButtonAppearances );

			// serialize the appearance only if one has been created and has properties
			if ( this.ShouldSerializeMinimizeButtonAppearances() )
				Utils.SerializeProperty( info, "MinimizeButtonAppearances", this.MinimizeButtonAppearances );

			// serialize the appearance only if one has been created and has properties
			if ( this.ShouldSerializeRestoreButtonAppearances() )
				Utils.SerializeProperty( info, "RestoreButtonAppearances", this.RestoreButtonAppearances );

			// serialize the appearance only if one has been created and has properties
			if ( this.ShouldSerializeRibbonDisplayOptionsButtonAppearances() )
				Utils.SerializeProperty( info, "RibbonDisplayOptionsButtonAppearances", this.RibbonDisplayOptionsButtonAppearances );

			// The tag is written last. The deserialization constructor matches entries by name, so
			// the order of entries does not affect loading.
			this.SerializeTag( info );
		}
		#endregion // GetObjectDataHelper
	}
	#endregion CaptionButtonsAppearances

	#region CheckMarkImageUIElement
    /// <summary>
    /// A custom image UIElement that adjust the drawing attributes to change magenta to text color
    /// so the CheckMarks color are updated for the current back color.
    /// </summary>
    public class CheckMarkImageUIElement : Infragistics.Win.ImageUIElement
	{
		internal CheckMarkImageUIElement( Infragistics.Win.UIElement parentElement, System.Drawing.Image image) 
			: base( parentElement, image) { }

        /// <summary>
        /// Overridden. Returns the image attributes for this element.
        /// </summary>
        protected internal override System.Drawing.Imaging.ImageAttributes GetImageAttributes(ref Infragistics.Win.UIElementDrawParams drawParams)
		{
			System.Drawing.Imaging.ImageAttributes  attrs = base.GetImageAttributes( ref drawParams );

			// Magenta pixels in the check mark bitmap are remapped to the system control text
			// color. This color is read from system colors, not from the resolved appearance, so
			// it ignores any ForeColor setting.
			System.Drawing.Color color = System.Drawing.SystemColors.ControlText;

			// When the target color is itself magenta, the remap would change nothing, so it is
			// skipped.
			if ( color != System.Drawing.Color.Magenta )
			{
				System.Drawing.Imaging.ColorMap[]   reMapTable = new 
					System.Drawing.Imaging.ColorMap[1];
            
				reMapTable[0] = new System.Drawing.Imaging.ColorMap();
				reMapTable[0].NewColor = color;
				reMapTable[0].OldColor = System.Drawing.Color.Magenta;
	
				// This modifies the attributes object returned by the base class.
				attrs.SetRemapTable(reMapTable);
			}
			return attrs;
		}
	}
	#endregion CheckMarkImageUIElement

	#region CheckMarkUIElement

    /// <summary>
    /// A UIElement used to draw the checkmark used with menu items in the 
    /// <see cref="UltraToolbarsManager"/>.
    /// </summary>
	public class CheckMarkUIElement : Infragistics.Win.UIElement
	{
		#region fields
		
		CheckMarkImageUIElement imageElement;
		private bool isActive;
		UltraToolbarsManager toolbarsManager;
		#endregion fields

		#region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="Infragistics.Win.UltraWinToolbars.CheckMarkUIElement"/> class.
        /// </summary>
        /// <param name="parentElement">UIElement control for this element.</param>
        /// <param name="toolbarsManager">Toolbars manager associated with this element.</param>
		internal CheckMarkUIElement( Infragistics.Win.UIElement parentElement,
			UltraToolbarsManager toolbarsManager ) : base( parentElement )
		{
			this.toolbarsManager = toolbarsManager;
		}
		#endregion Constructor

		#region BorderSides
        /// <summary>
        /// Returns the border sides that are drawn by default(All)
        /// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				return System.Windows.Forms.Border3DSide.All;
			}
		}
		#endregion BorderSides

		#region BorderStyle
        /// <summary>
        /// Returns the border style
        /// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get 
			{
				// Ribbon-era styles get rounded borders. For other styles, the result depends on
				// whether the manager is in a non-Office2000 style.
				switch ( this.toolbarsManager.StyleResolved )
				{
					case ToolbarStyle.Office2007:
					case ToolbarStyle.WindowsVista:
					case ToolbarStyle.ScenicRibbon:
				    case ToolbarStyle.Office2010:
                    case ToolbarStyle.Office2013:
						return Infragistics.Win.UIElementBorderStyle.Rounded1;
					default:
					{
						if ( this.toolbarsManager.IsNonOffice2000Style )
							return Infragistics.Win.UIElementBorderStyle.Solid;
						else
							return Infragistics.Win.UIElementBorderStyle.InsetSoft; 
					}
				}
			}
		}
		#endregion BorderStyle

		#region DrawBackColor
        /// <summary>
        /// Overridden. Draw the back color unless the style is <see cref="Infragistics.Win.UltraWinToolbars.ToolbarStyle.WindowsVista"/>
        /// </summary>
		protected override void DrawBackColor(ref Infragistics.Win.UIElementDrawParams drawParams)
		{
			// The WindowsVista style draws neither the back color nor the borders for the check
			// mark box.
			if ( this.toolbarsManager.StyleResolved == ToolbarStyle.WindowsVista )
				return;

			base.DrawBackColor (ref drawParams);
		}
		#endregion DrawBackColor

		#region DrawBorders
        /// <summary>
        /// Overridden. Draw the borders unless the style is <see cref="Infragistics.Win.UltraWinToolbars.ToolbarStyle.WindowsVista"/>.
        /// </summary>
		protected override void DrawBorders(ref Infragistics.Win.UIElementDrawParams drawParams)
		{
			if ( this.toolbarsManager.StyleResolved == ToolbarStyle.WindowsVista )
				return;

			base.DrawBorders (ref drawParams);
		}
		#endregion DrawBorders

		#region ClipSelf
        /// <summary>
        /// Overridden. If the border style is <see cref="Infragistics.Win.UIElementBorderStyle.Rounded1"/> 
        /// then always return true.
        /// </summary>
		protected override bool ClipSelf 
		{
			get
			{
				// Rounded borders require self-clipping so that the background does not paint
				// outside the rounded corners.
				if ( this.BorderStyle == Infragistics.Win.UIElementBorderStyle.Rounded1 )
				    return true;

				return base.ClipSelf;
			}
		}
		#endregion ClipSelf

		#region InitAppearance
        /// <summary>
        /// Overridden. Initializes the appearance for this element.
        /// </summary>
        /// <param name="appearance">Appearance instance to initialize</param>
        /// <param name="requestedProps">Flags indicating which values need to be resolved</param>
		protected override void InitAppearance( ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps )
		{
			SettingsBase	settings	   = null;
			// Settings stay null when there is no containing tool, or when the tool is owned by
			// neither a menu nor the application menu area. Resolution then proceeds with null
			// settings.
			ToolBase		containingTool = this.Parent.GetContext( typeof( ToolBase ) ) as ToolBase;

			if ( containingTool != null )
			{
				if ( containingTool.OwnerIsMenuInternal )
					settings = containingTool.OwningMenuInternal.Settings;
				else if ( containingTool.OwnerIsApplicationMenuArea )
					settings = containingTool.OwningApplicationMenuArea.Settings;
			}

			// The active flag comes from Initialize. It stays false until Initialize is called.
			this.toolbarsManager.ResolveMenuItemCheckMarkAppearance( settings, ref appearance, ref requestedProps, isActive);
		}
		#endregion InitAppearance
	
		#region PositionChildElements
        /// <summary>
        /// Overridden. Positions the child elements
        /// </summary>
        protected override void PositionChildElements()
		{
			System.Drawing.Rectangle rect = this.Rect;

			System.Drawing.Rectangle imageRect = rect;
			// The image keeps the bitmap's own size and is never scaled to the element.
			imageRect.Size = this.CheckMarkBitmapResolved.Size;

			// The image element is cached, so it is re-added after each clear rather than
			// recreated.
			this.ChildElements.Clear();

			// start with the position rectangle
			imageRect.Offset( ( rect.Width - imageRect.Width  ) / 2, 
							  ( rect.Height - imageRect.Height ) / 2 );		

			this.ImageElement.Rect = imageRect;
            this.ChildElements.Add(this.ImageElement);
		}
		#endregion PositionChildElements
	
		#region Region
        /// <summary>
        /// Overridden. Returns the region of this element which is used in hit testing.
        /// </summary>
		public override System.Drawing.Region Region
		{
			get
			{
				Infragistics.Win.UIElementBorderStyle borderStyle = this.BorderStyle;

				// Hit testing matches the rounded shape only for Rounded1. Other styles use the
				// base region.
				if ( borderStyle == Infragistics.Win.UIElementBorderStyle.Rounded1 )
					return Infragistics.Win.DrawUtility.CreateBorderRegion( this.Rect, borderStyle );
				
				return base.Region;
			}
		}
		#endregion Region

		#region UIRole
        /// <summary>
        /// Overridden. Returns the role for this element.
        /// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return Infragistics.Win.UltraWinToolbars.StyleUtils.GetRole( this.toolbarsManager, StyleUtils.Role.MenuCheckMark );
			}
		}
		#endregion UIRole

		#region Properties

		#region CheckMarkBitmapResolved
		private System.Drawing.Image CheckMarkBitmapResolved 
		{
			get
			{
				// Tools that belong to an option set show the option set bitmap. All other tools
				// show the check mark bitmap.
				StateButtonTool tool = this.Parent.GetContext( typeof( StateButtonTool ) ) as StateButtonTool;

				if ( null != tool && null != tool.OptionSet )
					return toolbarsManager.OptionSetBitmap;

				return toolbarsManager.CheckMarkBitmap;
			}
		}
		#endregion CheckMarkBitmapResolved

		#region ImageElement
        /// <summary>
        /// Returns the instance of the element used to draw the checkmark
        /// </summary>
		internal CheckMarkImageUIElement ImageElement
		{
			get 
			{
				// The bitmap is resolved only once, when the element is created. If the tool later
				// joins or leaves an option set, this image does not change, although the size
				// used in PositionChildElements is re-resolved each time.
				if ( null == this.imageElement )
					this.imageElement = new CheckMarkImageUIElement( this, this.CheckMarkBitmapResolved );
					
				return this.imageElement;
			}
		}
		#endregion ImageElement
		#endregion Properties

		#region Methods

		#region Initialize
		internal  void Initialize( bool isActive )
		{
			this.isActive = isActive;
		}
		#endregion Initialize
		#endregion Methods

	}
	#endregion CheckMarkUIElement

    #region ChevronUIElement
    /// <summary>
    /// A class that serves as a ui element containing the Chevron buttons of a <see cref="DockableToolbar"/>;
    /// </summary>
    public class ChevronUIElement : Infragistics.Win.ImageUIElement
	{
		internal ChevronUIElement( Infragistics.Win.UIElement parentElement, System.Drawing.Image image) 
			: base( parentElement, image) { }

		protected internal override System.Drawing.Imaging.ImageAttributes  GetImageAttributes(ref Infragistics.Win.UIElementDrawParams drawParams)
		{
			System.Drawing.Imaging.ImageAttributes  attrs = base.GetImageAttributes( ref drawParams );

			// Unlike the check mark, the chevron is tinted with the resolved ForeColor. It
			// therefore follows the appearance settings rather than the system color.
			System.Drawing.Color color = drawParams.AppearanceData.ForeColor;

			// A ForeColor of magenta leaves the bitmap unchanged, because remapping magenta to
			// itself would have no effect.
			if ( color != System.Drawing.Color.Magenta )
			{
				System.Drawing.Imaging.ColorMap[]   reMapTable = new 
					System.Drawing.Imaging.ColorMap[1];
            
				reMapTable[0] = new System.Drawing.Imaging.ColorMap();
                reMapTable[0].NewColor = color;
				reMapTable[0].OldColor = System.Drawing.Color.Magenta;
	
				attrs.SetRemapTable(reMapTable);
			}
			return attrs;
		}
	}
    #endregion // ChevronUIElement
}
