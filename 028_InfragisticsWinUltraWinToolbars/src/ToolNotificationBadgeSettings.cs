using System;
using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Win.Notifications;
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Notification Badge Settings for a <see cref="ToolBase"/>.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ToolNotificationBadgeSettings : NotificationBadgeSettings, System.Runtime.Serialization.ISerializable
	{
		// Each appearance is kept on its own holder, following the standard pattern
		// in the base class models. As an example, the code in the Dispose checks if
		// the holder is null before checking the flag on the holder for the appearance.
		//
		#region Member Variables

		private AppearanceHolder appearanceHolderSmall;
		/// <summary>
		/// Both holders are created on first access to the matching appearance, so null means that
		/// appearance was never touched.
		/// </summary>
		private AppearanceHolder appearanceHolderLarge;

        
		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="ToolNotificationBadgeSettings"/> instance.
		/// </summary>
		public ToolNotificationBadgeSettings()
		{
		}

		/// <summary>
		/// Initializes a new <see cref="ToolNotificationBadgeSettings"/> instance.
		/// </summary>
		/// <param name="info">The object that contains the data to deserialize</param>
		/// <param name="context">Description of the source and destination of the specified serialized stream</param>
		protected ToolNotificationBadgeSettings(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info,context)
		{
			System.Runtime.Serialization.SerializationInfoEnumerator enumerator =
				info.GetEnumerator();


			// Unknown entries fall through the switch, so entries handled by the base constructor
			// are ignored here.
			while (enumerator.MoveNext())
			{
				System.Runtime.Serialization.SerializationEntry entry = enumerator.Current;

				switch (entry.Name)
				{
					case "AppearanceSmall":
						this.appearanceHolderSmall = (AppearanceHolder) Shared.Serialization.Utils.DeserializeProperty( entry, typeof(AppearanceHolder), this.appearanceHolderSmall);
						break;
					case "AppearanceLarge":
						this.appearanceHolderLarge = (AppearanceHolder)Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AppearanceHolder), this.appearanceHolderLarge);
						break;
				}
			}
		}
		#endregion //Constructor

		#region Base Class Overrides

        #region ISerializable GetObjectData

		/// <summary>
		/// Called during serialization to serialize the object's state.
		/// </summary>
		/// <param name="info">The SerializationInfo used to serialize the object</param>
		/// <param name="context">The StreamingContext used to serialize the object</param>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// Only appearances with set properties are written, so an unset appearance leaves no
			// entry in the stream.
			if (this.ShouldSerializeAppearanceSmall())
				 Shared.Serialization.Utils.SerializeProperty( info, "AppearanceSmall", this.appearanceHolderSmall );

			if (this.ShouldSerializeAppearanceLarge())
				Shared.Serialization.Utils.SerializeProperty(info, "AppearanceLarge", this.appearanceHolderLarge);

			base.GetObjectData(info, context);
		}

        #endregion // ISerializable GetObjectData

		#region AppearanceSmall

		/// <summary>
		/// Returns or sets and Appearance used to format the badge when the tool is in ContentOnly mode.
		/// </summary>
		/// <remarks>
		/// <p class="body">If the properties of the AppearanceSmall have already been set, they will not reset to default if you set Appearance=null.</p>
		/// <p class="note"><b>Note:</b> The <see cref="ShouldSerializeAppearanceSmall"/> method may also be used to determine if the AppearanceSmall should be serialized.
		/// </p>
		/// </remarks>
		/// <seealso cref="ResetAppearanceSmall"/>        
		[LocalizedDescription("LD_ToolNotificationBadgeSettings_P_AppearanceSmall")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase AppearanceSmall
		{
			get
			{
				// Need to follow the pattern of the base classes.
				//
				if (this.appearanceHolderSmall == null)
				{
					// Reading the property allocates the holder, so checks that must not allocate
					// use HasAppearanceSmall instead.
					this.appearanceHolderSmall = new AppearanceHolder();
					this.appearanceHolderSmall.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearanceHolderSmall.Appearance;
			}
			set
			{
				// The assignment is skipped only when the holder already holds this same
				// appearance, avoiding a redundant change notification.
				if (this.appearanceHolderSmall == null ||
					!this.appearanceHolderSmall.HasAppearance ||
					value != this.appearanceHolderSmall.Appearance)
				{
					if (this.appearanceHolderSmall == null)
					{
						this.appearanceHolderSmall = new AppearanceHolder();
						this.appearanceHolderSmall.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolderSmall.Appearance = value;

					// No change notification is raised while the object is initializing.
					if (!this.IsInitializing)
						this.NotifyPropChange(NotificationSettingsPropertyIds.AppearanceSmall);
				}
			}
		}

		/// <summary>
		/// Returns true if the object has an <see cref="Infragistics.Win.AppearanceBase.HasAnyProps"/> set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasAppearanceSmall
		{
			get { return this.appearanceHolderSmall != null && this.appearanceHolderSmall.HasAppearance; }
		}

		/// <summary>
		/// Determines whether the <see cref="AppearanceSmall"/> property should be serialized.
		/// </summary>
		/// <remarks>
		/// <seealso cref="AppearanceSmall"/>
		/// <seealso cref="ResetAppearanceSmall"/>
		/// </remarks>
		protected bool ShouldSerializeAppearanceSmall()
		{
			return this.HasAppearanceSmall && this.appearanceHolderSmall.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="AppearanceSmall"/> to its default state.
		/// </summary>
		/// <remarks>
		/// <seealso cref="HasAppearanceSmall"/>
		/// <seealso cref="AppearanceSmall"/>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearanceSmall()
		{
			// We should only reset the appearance holder if it got allocated.
			// Otherwise we'll be allocating an appearance simply to reset it.
			//
			if (this.HasAppearanceSmall)
			{
				this.appearanceHolderSmall.Reset();
				this.NotifyPropChange(NotificationSettingsPropertyIds.AppearanceSmall);
			}
		}
		#endregion //AppearanceSmall

		#region AppearanceLarge

		/// <summary>
		/// Returns or sets and Appearance used to format the badge when the tool is in ContentAbove mode.
		/// </summary>
		/// <remarks>
		/// <p class="body">If the properties of the AppearanceLarge have already been set, they will not reset to default if you set Appearance=null.</p>
		/// <p class="note"><b>Note:</b> The <see cref="ShouldSerializeAppearanceLarge"/> method may also be used to determine if the AppearanceLarge should be serialized.
		/// </p>
		/// </remarks>
		/// <seealso cref="ResetAppearanceLarge"/>        
		[LocalizedDescription("LD_ToolNotificationBadgeSettings_P_AppearanceLarge")]
		[LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase AppearanceLarge
		{
			get
			{
				// Need to follow the pattern of the base classes.
				//
				if (this.appearanceHolderLarge == null)
				{
					this.appearanceHolderLarge = new AppearanceHolder();
					this.appearanceHolderLarge.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearanceHolderLarge.Appearance;
			}
			set
			{
				if (this.appearanceHolderLarge == null ||
					!this.appearanceHolderLarge.HasAppearance ||
					value != this.appearanceHolderLarge.Appearance)
				{
					if (this.appearanceHolderLarge == null)
					{
						this.appearanceHolderLarge = new AppearanceHolder();
						this.appearanceHolderLarge.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolderLarge.Appearance = value;

					if (!this.IsInitializing)
						this.NotifyPropChange(NotificationSettingsPropertyIds.AppearanceLarge);
				}
			}
		}

		/// <summary>
		/// Returns true if the object has an <see cref="Infragistics.Win.AppearanceBase.HasAnyProps"/> set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasAppearanceLarge
		{
			get { return this.appearanceHolderLarge != null && this.appearanceHolderLarge.HasAppearance; }
		}

		/// <summary>
		/// Determines whether the <see cref="AppearanceLarge"/> property should be serialized.
		/// </summary>
		/// <remarks>
		/// <seealso cref="AppearanceLarge"/>
		/// <seealso cref="ResetAppearanceLarge"/>
		/// </remarks>
		protected bool ShouldSerializeAppearanceLarge()
		{
			return this.HasAppearanceLarge && this.appearanceHolderLarge.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="AppearanceLarge"/> to its default state.
		/// </summary>
		/// <remarks>
		/// <seealso cref="HasAppearanceLarge"/>
		/// <seealso cref="AppearanceLarge"/>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearanceLarge()
		{
			// We should only reset the appearance holder if it got allocated.
			// Otherwise we'll be allocating an appearance simply to reset it.
			//
			if (this.HasAppearanceLarge)
			{
				this.appearanceHolderLarge.Reset();
				this.NotifyPropChange(NotificationSettingsPropertyIds.AppearanceLarge);
			}
		}

		#endregion //AppearanceLarge

        #region OnSubObjectPropChanged
		/// <summary>
		/// Called when the <see cref="PropChangeInfo"/> of a sub object is modified.
		/// </summary>
		/// <param name="propChange">The notification being sent including a chain to the original cause.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
            // Changes from either appearance are rewrapped with the matching property id and the
            // original change chained, so listeners can tell which appearance changed.
            if (this.appearanceHolderLarge != null && propChange.Source == this.appearanceHolderLarge.Appearance)
				this.NotifyPropChange(new PropChangeInfo(this, NotificationSettingsPropertyIds.AppearanceLarge, propChange));
			else
				if (this.appearanceHolderSmall != null && propChange.Source == this.appearanceHolderSmall.Appearance)
					this.NotifyPropChange(new PropChangeInfo(this, NotificationSettingsPropertyIds.AppearanceSmall, propChange));
				else
					base.OnSubObjectPropChanged(propChange);
		}
		#endregion // OnSubObjectPropChanged

		#region ShouldSerialize
		/// <summary>
		/// Returns true of any members of this class should be serialized.
		/// </summary>
		/// <returns>True if any of the properties are set and should be serialized.</returns>
		public override bool ShouldSerialize()
		{
            return base.ShouldSerialize() || this.ShouldSerializeAppearanceLarge() || this.ShouldSerializeAppearanceSmall();
		}
		#endregion //ShouldSerialize

		#region Reset
		/// <summary>
		/// Reset the properties that have been set.
		/// </summary>
		public override void Reset()
		{
			if (this.HasAppearanceSmall)
				this.AppearanceSmall.Reset();

			if (this.HasAppearanceLarge)
                this.AppearanceLarge.Reset();

			base.Reset();
		}
		#endregion //Reset

		#region Dispose

		/// <summary>
		/// Releases allocated resources and removes event handlers.
		/// </summary>
		public override void Dispose()
		{
			// Holders whose appearance was never set are not unhooked or cleared here.
			if (this.HasAppearanceSmall)
			{
				this.appearanceHolderSmall.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolderSmall.Collection = null;
				this.appearanceHolderSmall = null;
			}

			if (this.HasAppearanceLarge)
			{
				this.appearanceHolderLarge.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolderLarge.Collection = null;
				this.appearanceHolderLarge = null;
			}

            base.Dispose();
		}
		#endregion // Dispose

		#region Clone

		/// <summary>
		/// Creates a clone of this instance
		/// </summary>
		/// <returns>A new instance with the same internal values of this instance.</returns>
		public override object Clone()
		{
			ToolNotificationBadgeSettings clone = new ToolNotificationBadgeSettings();

            base.CloneBaseSettings(clone);

            // Appearances are cloned rather than shared, so later edits to the clone's appearance
            // do not change this instance.
            if (this.HasAppearanceSmall)
				clone.AppearanceSmall = (AppearanceBase)this.AppearanceSmall.Clone();

			if (this.HasAppearanceLarge)
				clone.AppearanceLarge = (AppearanceBase)this.AppearanceLarge.Clone();

			return clone;
		}
		#endregion //Clone

		#endregion //Base Class Overrides		
	}
}
