using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Reflection;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Shared;
using Infragistics.Win.Layout;
using System.Diagnostics.CodeAnalysis;
using Infragistics.Win.Notifications;
using System.Linq;
namespace Infragistics.Win.UltraWinTabControl
{
	#region UltraTabControlBase

	/// <summary>
	/// <p class="body">The UltraTabControlBase is the base class for both the UltraTabStripControl and the UltraTabControl.</p> 
	/// </summary>	
	/// <seealso cref="UltraTabControl"/>
	/// <seealso cref="UltraTabStripControl"/>
	/// <seealso cref="AppearancesCollection"/>
	/// <seealso cref="VisibleTabsCollection"/>
	public abstract partial class UltraTabControlBase : UltraControlBase, IImageListProvider, System.ComponentModel.ISupportInitialize, INotificationBadgeSettingsOwner
	{
		#region Properties

		#region Public Properties

		#region ActiveTabAppearance

		/// <summary>
		/// Resets the ActiveTabAppearance property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetActiveTabAppearance()
		{
			// Nothing is reset and no notification is raised unless an active tab appearance was
			// set.
			if (this.HasActiveTabAppearance)
			{
				this.activeTabAppearanceHolder.Reset();
				NotifyPropChange(UltraTabControlPropertyId.ActiveTabAppearance);
			}
		}
		#endregion

    #region AllowTabClosing

    /// <summary>
		/// Indicates whether tabs may be closed.
		/// </summary>
		/// <seealso cref="VisibleTabsCollection"/>
		/// <seealso cref="UltraTabBase.Visible"/>
		/// <seealso cref="CloseButtonLocation"/>
		[LocalizedDescription("LD_UltraTabControlBase_P_AllowTabClosing")]
		[LocalizedCategory("LC_Behavior")]
		public bool AllowTabClosing
		{
			get { return allowTabClosing; }
			set
			{
				if (allowTabClosing == value)
					return;

				allowTabClosing = value;
				this.NotifyPropChange(UltraTabControlPropertyId.AllowTabClosing);
			}
		}

		/// <summary>
		/// Indicates whether the AllowTabClosing property needs to be persisted.
		/// </summary>
		public bool ShouldSerializeAllowTabClosing()
		{
			// The default is true, so only false needs persisting; this must stay in step with
			// ResetAllowTabClosing.
			return !allowTabClosing;
		}

		/// <summary>
		/// Method used for resetting the AllowTabClosing Property back to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowTabClosing()
		{
			AllowTabClosing = true;
		}

		#endregion AllowTabClosing

    #region AllowTabMoving

		/// <summary>
    /// Indicates whether tab reordering is allowed via drag and drop using the left mouse button. 
    /// </summary>
    /// <remarks>
    /// <p class="body">
    /// If this property is set to true, then you can use the left mouse button to drag the tabs
    /// to reorder them.
    /// </p>
    /// </remarks>
		[LocalizedDescription("LD_UltraTabControlBase_P_AllowTabMoving")]
		[LocalizedCategory("LC_Behavior")]
		public bool AllowTabMoving
		{
			get { return allowTabMoving; }
			set
			{ 
				if (value != allowTabMoving)
				{
					this.allowTabMoving = value;
					NotifyPropChange( UltraTabControlPropertyId.AllowTabMoving ); 
				}
			}
		}

    /// <summary>
    /// Returns true if the <see cref="AllowTabMoving"/> property needs to be persisted.
    /// </summary>
		protected bool ShouldSerializeAllowTabMoving()
		{
			// The default is false, so only true is persisted; ResetAllowTabMoving restores false.
			return this.allowTabMoving;
		}

        /// <summary>
		/// Resets the AllowTabMoving property.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAllowTabMoving()
		{
			this.AllowTabMoving = false;
		}
		#endregion

    #region AutoSelect

		/// <summary>
		/// Indicates whether a tab should be selected automatically when the mouse hovers over it.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_AutoSelect")]
		[LocalizedCategory("LC_Behavior")]
		public bool AutoSelect
		{
			get	{ return this.autoSelect; }
			set
			{
				if ( value != this.autoSelect )
				{
					this.autoSelect = value;
					this.NotifyPropChange( UltraTabControlPropertyId.AutoSelect );
				}
			}
		}



		/// <summary>
		/// Indicates whether the AutoSelect property needs to be persisted.
		/// </summary>
		protected bool ShouldSerializeAutoSelect()
		{
			// The default is false, so only true is persisted; ResetAutoSelect restores false.
			return this.autoSelect;
		}

		/// <summary>
		/// Resets the AutoSelect property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoSelect()
		{
			this.AutoSelect = false;
		}
		#endregion // AutoSelect

    #region AutoSelectDelay

    /// <summary>
		/// Returns or sets the delay, in milliseconds, from the time the mouse hovers over a tab until it is automatically selected.
		/// </summary>
		/// <remarks>AutoSelect must be set to true for this property to have any effect.</remarks>
		[LocalizedDescription("LD_UltraTabControlBase_P_AutoSelectDelay")]
		[LocalizedCategory("LC_Behavior")]
		public int AutoSelectDelay
		{
			get { return this.autoSelectDelay; }
			set 
			{ 
				if (value != this.autoSelectDelay)
				{
					// Zero and negative delays are rejected; the check runs only when the value
					// differs, so setting the current value never throws. Example: 0 throws, 1 is
					// the smallest allowed delay.
					if (value<1)
						throw new ArgumentOutOfRangeException();

					this.autoSelectDelay = value;

					this.NotifyPropChange( UltraTabControlPropertyId.AutoSelectDelay ); 
				}
			}
		}

		/// <summary>
		/// Indicates whether the AutoSelectDelay property needs to be persisted.
		/// </summary>
		protected bool ShouldSerializeAutoSelectDelay()
		{
			// Only a delay that differs from DefaultAutoSelectDelay is persisted, matching what
			// ResetAutoSelectDelay restores.
			return this.autoSelectDelay != UltraTabControlBase.DefaultAutoSelectDelay;
		}

		/// <summary>
		///  Method used for resetting the AutoSelectDelay Property back to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoSelectDelay()
		{
			this.AutoSelectDelay = UltraTabControlBase.DefaultAutoSelectDelay;
		}
		#endregion // AutoSelectDelay

    #region Appearance

		/// <summary>
		/// The primary appearance for the control.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			get
			{
				// The holder is created lazily and subscribed once, so sub-object changes on the
				// appearance reach SubObjectPropChangeHandler; creating it anywhere else without
				// the subscription would lose those notifications.
				if (null == appearanceHolder)
				{
					appearanceHolder = new AppearanceHolder();
					appearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
				}

				// The collection is reassigned on every read so the holder always resolves against
				// the current Appearances collection.
				appearanceHolder.Collection = this.Appearances;

				return appearanceHolder.Appearance;
			}
			set
			{
				// A holder with no appearance is always updated, even when the value looks equal,
				// so the first assignment is never skipped; setting the same appearance again
				// raises no notification.
				if (null == appearanceHolder ||
					!appearanceHolder.HasAppearance ||
					value != appearanceHolder.Appearance )
				{
					if (null == appearanceHolder)
					{
						appearanceHolder = new AppearanceHolder();
						appearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
					}

					appearanceHolder.Collection = this.Appearances;

					appearanceHolder.Appearance = value;

					NotifyPropChange(UltraTabControlPropertyId.Appearance);
				}
			}
		}

		/// <summary>
		/// Returns true if the control has an appearance attribute set
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get
			{
				// Reading HasAppearance never creates the holder, unlike the Appearance getter, so
				// it can be called without side effects.
				return null != appearanceHolder && appearanceHolder.HasAppearance;
			}
		}


		/// <summary>
		/// Indicates whether the Appearance property needs to be persisted.
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{
			// HasAppearance guards the holder for null before ShouldSerialize is called on it.
			return this.HasAppearance && appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Appearance property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			// Resetting does nothing and sends no notification when no appearance was ever set.
			if (this.HasAppearance)
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange(UltraTabControlPropertyId.Appearance);
			}
		}
		#endregion // Appearance

    #region Appearances

		/// <summary>
		/// Used to specify state specific appearances.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_Appearances")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearancesCollection Appearances
		{
			get
			{
				// The collection is created on first read and hooked to the change handler so
				// changes to any appearance in it are reported.
				if ( null == this.appearances )
				{
					this.appearances = new AppearancesCollection(this);
                    ((SubObjectBase)(appearances)).SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearances;
			}
		}
		/// <summary>
		/// Indicates whether the Appearances property needs to be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAppearances()
		{
			// An untouched or empty collection is not persisted; reading the field avoids creating
			// the collection.
			if ( null != this.appearances && this.appearances.Count > 0 )
				return true;

			return false;
		}

		/// <summary>
		/// Resets the Appearances property to a collection containing no items.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearances()
		{
			// If the collection was never created there is nothing to clear, so no notification is
			// sent.
			if ( null == this.appearances )
				return;

			this.appearances.Clear();
			NotifyPropChange( UltraTabControlPropertyId.Appearances );
		}
		#endregion // Appearances

    #region ClientAreaAppearance

		/// <summary>
		/// The appearance used to render the client area where normally the content of the tabs would appear.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_ClientAreaAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ClientAreaAppearance
		{
			get
			{
				// Same lazy holder pattern as Appearance: create once, subscribe once, then rebind
				// to Appearances on each access.
				if (null == this.clientAreaAppearanceHolder)
				{
					this.clientAreaAppearanceHolder = new AppearanceHolder();
					this.clientAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.clientAreaAppearanceHolder.Collection = this.Appearances;

				return this.clientAreaAppearanceHolder.Appearance;
			}
			set
			{
				if (null == this.clientAreaAppearanceHolder ||
					!this.clientAreaAppearanceHolder.HasAppearance ||
					value != this.clientAreaAppearanceHolder.Appearance)
				{
					if (null == this.clientAreaAppearanceHolder)
					{
						this.clientAreaAppearanceHolder = new AppearanceHolder();
						this.clientAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.clientAreaAppearanceHolder.Collection = this.Appearances;
					this.clientAreaAppearanceHolder.Appearance = value;

					NotifyPropChange(UltraTabControlPropertyId.ClientAreaAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if the control has an appearance attribute set
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasClientAreaAppearance
		{
			get
			{
				return null != this.clientAreaAppearanceHolder && this.clientAreaAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Called during serialization to determine if we need to persist the appearance.
		/// </summary>
		protected bool ShouldSerializeClientAreaAppearance()
		{
			return this.HasClientAreaAppearance && this.clientAreaAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the ClientAreaAppearance property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetClientAreaAppearance()
		{
			if (this.HasClientAreaAppearance)
			{
				this.clientAreaAppearanceHolder.Reset();
				NotifyPropChange(UltraTabControlPropertyId.ClientAreaAppearance);
			}
		}
		#endregion

    #region NewTabButtonAppearance

		/// <summary>
		/// The appearance used to render the new tab button.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can specify different image for <see cref="Infragistics.Win.Appearance.Image"/>, <see cref="Infragistics.Win.Appearance.PressedImage"/>, 
		/// and <see cref="Infragistics.Win.Appearance.HotTrackImage"/>.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTabControlBase_P_NewTabButtonAppearance")]
		public AppearanceBase NewTabButtonAppearance
		{
			// Same lazy holder pattern as Appearance, kept per button state so normal, pressed and
			// hot-tracked new tab buttons can differ.
			get
			{
				if (null == newTabButtonAppearanceHolder)
				{
					newTabButtonAppearanceHolder = new AppearanceHolder();
					newTabButtonAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
				}

				newTabButtonAppearanceHolder.Collection = this.Appearances;

				return newTabButtonAppearanceHolder.Appearance;
			}
			set
			{
				if (null == newTabButtonAppearanceHolder ||
					!newTabButtonAppearanceHolder.HasAppearance ||
					value != newTabButtonAppearanceHolder.Appearance)
				{
					if (null == newTabButtonAppearanceHolder)
					{
						newTabButtonAppearanceHolder = new AppearanceHolder();
						newTabButtonAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
					}

					newTabButtonAppearanceHolder.Collection = this.Appearances;

					newTabButtonAppearanceHolder.Appearance = value;

					NotifyPropChange( UltraTabControlPropertyId.NewTabButtonAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the control has an appearance attribute set
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasNewTabButtonAppearance
		{
			get
			{
				return null != newTabButtonAppearanceHolder && newTabButtonAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the NewTabButtonAppearance property needs to be persisted.
		/// </summary>
		protected bool ShouldSerializeNewTabButtonAppearance()
		{
			return HasNewTabButtonAppearance && newTabButtonAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the NewTabButtonAppearance property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNewTabButtonAppearance()
		{
			if ( HasNewTabButtonAppearance )
			{
				newTabButtonAppearanceHolder.Reset();
				NotifyPropChange( UltraTabControlPropertyId.NewTabButtonAppearance );
			}
		}

		#endregion // NewTabButtonAppearance

    #region PressedNewTabButtonAppearance

		/// <summary>
		/// The appearance used to render the new tab button when it is pressed.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can specify different image for <see cref="Infragistics.Win.Appearance.Image"/>, <see cref="Infragistics.Win.Appearance.PressedImage"/>, 
		/// and <see cref="Infragistics.Win.Appearance.HotTrackImage"/>.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_UltraTabControlBase_P_PressedNewTabButtonAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase PressedNewTabButtonAppearance
		{
			get
			{
				if (null == pressedNewTabButtonAppearanceHolder)
				{
					pressedNewTabButtonAppearanceHolder = new AppearanceHolder();
					pressedNewTabButtonAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
				}

				pressedNewTabButtonAppearanceHolder.Collection = this.Appearances;

				return pressedNewTabButtonAppearanceHolder.Appearance;
			}
			set
			{
				if (null == pressedNewTabButtonAppearanceHolder ||
					!pressedNewTabButtonAppearanceHolder.HasAppearance ||
					value != pressedNewTabButtonAppearanceHolder.Appearance)
				{
					if (null == pressedNewTabButtonAppearanceHolder)
					{
						pressedNewTabButtonAppearanceHolder = new AppearanceHolder();
						pressedNewTabButtonAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
					}

					pressedNewTabButtonAppearanceHolder.Collection = this.Appearances;

					pressedNewTabButtonAppearanceHolder.Appearance = value;

					NotifyPropChange( UltraTabControlPropertyId.PressedNewTabButtonAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the control has an appearance attribute set
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasPressedNewTabButtonAppearance
		{
			get
			{
				return null != pressedNewTabButtonAppearanceHolder && pressedNewTabButtonAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the PressedNewTabButtonAppearance property needs to be persisted.
		/// </summary>
		protected bool ShouldSerializePressedNewTabButtonAppearance()
		{
			return HasPressedNewTabButtonAppearance && pressedNewTabButtonAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the PressedNewTabButtonAppearance property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPressedNewTabButtonAppearance()
		{
			if ( HasPressedNewTabButtonAppearance )
			{
				pressedNewTabButtonAppearanceHolder.Reset();
				NotifyPropChange( UltraTabControlPropertyId.PressedNewTabButtonAppearance );
			}
		}

		#endregion // PressedNewTabButtonAppearance

    #region HotTrackNewTabButtonAppearance

		/// <summary>
		/// The appearance used to render the new tab button when it is hot tracked.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can specify different image for <see cref="Infragistics.Win.Appearance.Image"/>, <see cref="Infragistics.Win.Appearance.PressedImage"/>, 
		/// and <see cref="Infragistics.Win.Appearance.HotTrackImage"/>.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTabControlBase_P_HotTrackNewTabButtonAppearance")]
		public AppearanceBase HotTrackNewTabButtonAppearance
		{
			get
			{
				if (null == hotTrackNewTabButtonAppearanceHolder)
				{
					hotTrackNewTabButtonAppearanceHolder = new AppearanceHolder();
					hotTrackNewTabButtonAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
				}

				hotTrackNewTabButtonAppearanceHolder.Collection = this.Appearances;

				return hotTrackNewTabButtonAppearanceHolder.Appearance;
			}
			set
			{
				if (null == hotTrackNewTabButtonAppearanceHolder ||
					!hotTrackNewTabButtonAppearanceHolder.HasAppearance ||
					value != hotTrackNewTabButtonAppearanceHolder.Appearance)
				{
					if (null == hotTrackNewTabButtonAppearanceHolder)
					{
						hotTrackNewTabButtonAppearanceHolder = new AppearanceHolder();
						hotTrackNewTabButtonAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
					}

					hotTrackNewTabButtonAppearanceHolder.Collection = this.Appearances;

					hotTrackNewTabButtonAppearanceHolder.Appearance = value;

					NotifyPropChange( UltraTabControlPropertyId.HotTrackNewTabButtonAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the control has an appearance attribute set
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHotTrackNewTabButtonAppearance
		{
			get
			{
				return null != hotTrackNewTabButtonAppearanceHolder && hotTrackNewTabButtonAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the HotTrackNewTabButtonAppearance property needs to be persisted.
		/// </summary>
		protected bool ShouldSerializeHotTrackNewTabButtonAppearance()
		{
			return HasHotTrackNewTabButtonAppearance && hotTrackNewTabButtonAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the HotTrackNewTabButtonAppearance property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackNewTabButtonAppearance()
		{
			if ( HasHotTrackNewTabButtonAppearance )
			{
				hotTrackNewTabButtonAppearanceHolder.Reset();
				NotifyPropChange( UltraTabControlPropertyId.HotTrackNewTabButtonAppearance );
			}
		}

		#endregion //HotTrackNewTabButtonAppearance

    #region CloseButtonAppearance

		/// <summary>
		/// The appearance used to render the tab close buttons when they are not hot tracked.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_CloseButtonAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase CloseButtonAppearance
		{
			// Same lazy holder pattern as Appearance; this one covers close buttons that are not
			// hot tracked.
			get
			{
				if (null == closeButtonAppearanceHolder)
				{
					closeButtonAppearanceHolder = new AppearanceHolder();
					closeButtonAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
				}

				closeButtonAppearanceHolder.Collection = this.Appearances;

				return closeButtonAppearanceHolder.Appearance;
			}
			set
			{
				if (null == closeButtonAppearanceHolder || 
					!closeButtonAppearanceHolder.HasAppearance ||
					value != closeButtonAppearanceHolder.Appearance)
				{
					if (null == closeButtonAppearanceHolder)
					{
						closeButtonAppearanceHolder = new AppearanceHolder();
						closeButtonAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
					}

					closeButtonAppearanceHolder.Collection = this.Appearances;

					closeButtonAppearanceHolder.Appearance = value;

					NotifyPropChange( UltraTabControlPropertyId.CloseButtonAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the control has an appearance attribute set
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCloseButtonAppearance
		{
			get
			{
				return null != closeButtonAppearanceHolder && closeButtonAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the CloseButtonAppearance property needs to be persisted.
		/// </summary>
		protected bool ShouldSerializeCloseButtonAppearance()
		{
			return HasCloseButtonAppearance && closeButtonAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the CloseButtonAppearance property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCloseButtonAppearance()
		{
			if ( HasCloseButtonAppearance )
			{
				closeButtonAppearanceHolder.Reset();
				NotifyPropChange( UltraTabControlPropertyId.CloseButtonAppearance );
			}
		}

		#endregion // CloseButtonAppearance

    #region CloseButtonLocation

		/// <summary>
		/// Indicates where the close button is placed.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_CloseButtonLocation")]
		[LocalizedCategory("LC_Behavior")]
		public TabCloseButtonLocation CloseButtonLocation
		{
			get { return this.closeButtonLocation; }
			set
			{
			if (this.closeButtonLocation == value)
				return;

				// Placing the close button on the tabs requires that the tabs can be closed.
				//
				if (value != TabCloseButtonLocation.None && value != TabCloseButtonLocation.HeaderArea)
					this.VerifyCanCloseTabs();

				// The enum check runs after VerifyCanCloseTabs, so an undefined value other than
				// None or HeaderArea is first checked against tab closing and may fail there
				// before the enum error is raised. Keep both checks ahead of the assignment so a
				// rejected value never reaches the field.
				if ( !Enum.IsDefined( typeof(TabCloseButtonLocation), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof( TabCloseButtonLocation) );

				this.closeButtonLocation = value;

				NotifyPropChange( UltraTabControlPropertyId.CloseButtonLocation );
			}
		}

		/// <summary>
		/// Indicates whether the CloseButtonLocation property needs to be persisted.
		/// </summary>
		public bool ShouldSerializeCloseButtonLocation()
		{
			// None is the default here, so only a different location is written out; this must
			// agree with ResetCloseButtonLocation.
			return TabCloseButtonLocation.None != this.closeButtonLocation;
		}

		/// <summary>
		/// Resets the CloseButtonLocation property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCloseButtonLocation()
		{
			this.CloseButtonLocation = TabCloseButtonLocation.None;
		}

		#endregion // CloseButtonLocation

    #region CurrentState

		/// <summary>
		/// Returns a combination of <see cref="UltraTabControlStates"/> that represent the current state of the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">This enumeration can be used to check several states that an object may have.</p> 
		/// <p class="body">You can use the ability to combine the flags to check for several states at once. To combine the flags, use the bitwise OR operator, and 
		/// to check for the combination, use the bitwise AND operator.</p> 
		/// </remarks>		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraTabControlStates CurrentState
		{
			get
			{
				// Flags are collected in an int and cast once at the end; every flag added must be
				// a distinct bit of UltraTabControlStates.
				int result = 0;

				UltraTab selTab = this.SelectedTab;

				if (null != selTab)
				{
					// With a single selectable tab the selected tab is both first and last, so
					// First and Last can be set together.
					if (selTab == this.VisibleTabs.FirstSelectableTab)
						result |= (int)UltraTabControlStates.FirstTab;
					if (selTab == this.VisibleTabs.LastSelectableTab)
						result |= (int)UltraTabControlStates.LastTab;
					// Active is set only when the selected tab is also the active tab; with no
					// selected tab none of these three flags appear even if an active tab exists.
					if ( selTab == this.ActiveTab )
						result |= (int)UltraTabControlStates.ActiveTabIsSelected;
				}

				// UltraTabControl is tested first, so a type deriving from both checks would only
				// get TabControl; exactly one of the two kind flags is set for the two known
				// controls.
				if (this is UltraTabControl)
				{
					result |= (int)UltraTabControlStates.TabControl;
				}
				else if (this is UltraTabStripControl)
				{
					result |= (int)UltraTabControlStates.TabStripControl;
				}

				// The cast assumes TabManager is always a TabControlTabManager; any other manager
				// type makes this getter throw InvalidCastException.
				if (((TabControlTabManager)this.TabManager).CanActiveTabBeClosed)
				{
					result |= (int)UltraTabControlStates.ActiveTabCanBeClosed;
				}

				// Orientation and row flags depend on tabs being shown; when tabs are hidden,
				// VerticalTabOrientation, MultiRow, FirstRow and LastRow are never set.
				if (this.AreTabsDisplayed)
				{
					result |= (int)UltraTabControlStates.TabsDisplayed;

					// Left/Right
					if (this.IsVerticalTabOrientation)
						result |= (int)UltraTabControlStates.TabOrientationVertiical;

					if (this.IsMultiRow)
					{
						result |= (int)UltraTabControlStates.IsMultiRow;

						if (selTab != null)
						{
							// Determine if the selected tab is in the first or last row
							int row = this.TabManager.GetTabItemRowNumber(selTab);

							// Row numbers are compared as 1-based: row 1 is the first row and
							// TabRowCount is the last. With a single row both FirstRow and LastRow
							// are set.
							if (row == 1)
								result |= (int)UltraTabControlStates.FirstTabRow;

							if (row == this.TabManager.TabRowCount)
								result |= (int)UltraTabControlStates.LastTabRow;
						}
					}
				}

				// Wizard comes from the resolved style, so it reflects inherited or default
				// styling, not only an explicitly set Style.
				if (this.StyleResolved == UltraTabControlStyle.Wizard)
					result |= (int)UltraTabControlStates.WizardStyle;

				return (UltraTabControlStates)result;
			}
		}

		#endregion CurrentState

    #region EventManager

		/// <summary>
		/// Provides the ability to temporarily disable events.
		/// </summary>
		[ Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraTabControlEventManager EventManager
		{
			get
			{
				// Created on first use so the event manager exists only when needed; later reads
				// return the same instance.
				if ( null == this.eventManager )
					this.eventManager = new UltraTabControlEventManager( this );

				return this.eventManager;
			}
		}

		#endregion EventManager

    #region FirstDisplayedTab

		/// <summary>
		/// Returns the first tab that is currently displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property takes into account the current scrolled position which may not reflect the FirstVisibleTab 
		/// that represents the first visible tab. For example, a visible tab may be completely scrolled out of view, or there may 
		/// not be enough room to display all of the displayed tabs. This property can be used to determine which tab is currently first. 
		/// To determine which tab would be shown in the current position if the tabs were scrolled all the way to the beginning, use 
		/// the FirstVisibleTab property.</p>
		/// </remarks>
		///<seealso cref="FirstVisibleTab"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraTab FirstDisplayedTab
		{
			// The cast yields null when no tab item is displayed or the item is not an UltraTab.
			get{ return this.TabManager.FirstDisplayedTabItem as UltraTab; }
		}

		#endregion FirstDisplayedTab

    #region HotTrack

	#region Obsolete

        /// <summary>
        /// Specifies whether the <see cref="UltraTab"/> the mouse is currently hovering over should be rendered differently.
        /// </summary>
        /// <remarks>
        /// <p class="body">If this property is set to true, the <see cref="HotTrackAppearance"/> will be applied to the <b>UltraTab</b> the mouse is over. 
        /// Additionally, the <see cref="HotTrackCloseButtonAppearance"/> will be applied to the tab's close button (when visible) if the mouse is over it.</p>
        /// </remarks>
		[Obsolete( "The property has been deprecated. Use the UseHotTracking property instead", false )]
		[LocalizedDescription("LD_UltraTabControlBase_P_HotTrack")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool HotTrack
		{
			get
			{
                // Only an explicit True reads as true; Default and False both read as false.
                return DefaultableBoolean.True == this.UseHotTracking;
			}
			set
			{
				// Setting the obsolete property always writes an explicit True or False, so it can
				// never restore Default.
				this.UseHotTracking = value ? DefaultableBoolean.True : DefaultableBoolean.False;
			}
		}

	#endregion Obsolete

        /// <summary>
        /// Returns or specifies whether the <see cref="UltraTab"/> the mouse is currently hovering over should be rendered differently.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// If this property is set to true, the <see cref="HotTrackAppearance"/> will be applied to the <b>UltraTab</b> the mouse is over.Additionally, 
        /// the <see cref="HotTrackCloseButtonAppearance"/> will be applied to the tab's close button (when visible) if the mouse is over it.
        /// </p>
        /// </remarks>
		[LocalizedDescription("LD_UltraTabControlBase_P_UseHotTracking")]
		[LocalizedCategory("LC_Appearance")]
		public DefaultableBoolean UseHotTracking
		{
            get
            {
                return this.useHotTracking;
            }
            set
			{
                if (this.useHotTracking != value)
                {
                    // Undefined enum values are rejected before the field changes, so the stored
                    // value is always a defined DefaultableBoolean.
                    if ( !Enum.IsDefined(typeof(DefaultableBoolean), value) )
                        throw new System.ComponentModel.InvalidEnumArgumentException("UseHotTracking", (int)value, typeof(DefaultableBoolean));

                    this.useHotTracking = value;

                    // Both UseHotTracking and the obsolete HotTrack are notified because HotTrack
                    // is computed from this value.
                    this.NotifyPropChange(UltraTabControlPropertyId.UseHotTracking);

                    // Raise PropertyChanged notificaiton for the Hotrack property being set
                    this.NotifyPropChange(UltraTabControlPropertyId.HotTrack);
                }
			}
		}

		/// <summary>
		/// Indicates whether the UseHotTracking property needs to be persisted.
		/// </summary>
		protected bool ShouldSerializeUseHotTracking()
		{
            // Default is the reset value, so only True or False is persisted.
            return DefaultableBoolean.Default != this.useHotTracking;
		}

		/// <summary>
		/// Resets the UseHotTracking property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetUseHotTracking()
		{
			this.UseHotTracking = DefaultableBoolean.Default;
		}
		#endregion // HotTrack

    #region HotTrackAppearance

		/// <summary>
		/// The appearance used to render the tab the mouse is currently hovered over.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_HotTrackAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase HotTrackAppearance
		{
			get
			{
				// Same lazy holder pattern as Appearance for the hot-tracked tab.
				if (null == hotTrackAppearanceHolder)
				{
					hotTrackAppearanceHolder = new AppearanceHolder();
					hotTrackAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
				}

				this.hotTrackAppearanceHolder.Collection = this.Appearances;

				return this.hotTrackAppearanceHolder.Appearance;
			}
			set
			{
				if (null == hotTrackAppearanceHolder ||
					!hotTrackAppearanceHolder.HasAppearance ||
					value != this.hotTrackAppearanceHolder.Appearance)
				{
					if (null == hotTrackAppearanceHolder)
					{
						hotTrackAppearanceHolder = new AppearanceHolder();
						hotTrackAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
					}

					this.hotTrackAppearanceHolder.Collection = this.Appearances;
					this.hotTrackAppearanceHolder.Appearance = value;

					NotifyPropChange(UltraTabControlPropertyId.HotTrackAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if the control has an appearance attribute set
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHotTrackAppearance
		{
			get
			{
				return null != hotTrackAppearanceHolder && hotTrackAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Called during serialization to determine if we need to persist the appearance.
		/// </summary>
		protected bool ShouldSerializeHotTrackAppearance()
		{
			return this.HasHotTrackAppearance && hotTrackAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the HotTrackAppearance property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackAppearance()
		{
			if (this.HasHotTrackAppearance)
			{
				this.hotTrackAppearanceHolder.Reset();
				NotifyPropChange(UltraTabControlPropertyId.HotTrackAppearance);
			}
		}
		#endregion

    #region HotTrackCloseButtonAppearance

		/// <summary>
		/// The appearance used to render the tab close button when hot tracking is used and the mouse is over the specific close button.
		/// </summary>
		[LocalizedDescription("LD_UltraTabControlBase_P_HotTrackCloseButtonAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase HotTrackCloseButtonAppearance
		{
			get
			{
				// Same lazy holder pattern as Appearance for the close button under the mouse.
				if (null == hotTrackCloseButtonAppearanceHolder)
				{
					hotTrackCloseButtonAppearanceHolder = new AppearanceHolder();
					hotTrackCloseButtonAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
				}

				hotTrackCloseButtonAppearanceHolder.Collection = this.Appearances;

				return hotTrackCloseButtonAppearanceHolder.Appearance;
			}
			set
			{
				if (null == hotTrackCloseButtonAppearanceHolder ||
					!hotTrackCloseButtonAppearanceHolder.HasAppearance ||
					value != hotTrackCloseButtonAppearanceHolder.Appearance)
				{
					if (null == hotTrackCloseButtonAppearanceHolder)
					{
						hotTrackCloseButtonAppearanceHolder = new AppearanceHolder();
						hotTrackCloseButtonAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
					}

					hotTrackCloseButtonAppearanceHolder.Collection = this.Appearances;

					hotTrackCloseButtonAppearanceHolder.Appearance = value;

					NotifyPropChange( UltraTabControlPropertyId.HotTrackCloseButtonAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the control has an appearance attribute set
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHotTrackCloseButtonAppearance
		{
			get
			{
				return null != hotTrackCloseButtonAppearanceHolder && hotTrackCloseButtonAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the HotTrackCloseButtonAppearance property needs to be persisted.
		/// </summary>
		protected bool ShouldSerializeHotTrackCloseButtonAppearance()
		{
			return HasHotTrackCloseButtonAppearance && hotTrackCloseButtonAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the HotTrackCloseButtonAppearance property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackCloseButtonAppearance()
		{
			if ( HasHotTrackCloseButtonAppearance )
			{
				hotTrackCloseButtonAppearanceHolder.Reset();
				NotifyPropChange( UltraTabControlPropertyId.HotTrackCloseButtonAppearance );
			}
		}

		#endregion //HotTrackCloseButtonAppearance

    #region HotTrackedTab

		/// <summary>
		/// Returns the <see cref="UltraTab"/> instance the mouse is currently hovered over.
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns null/nothing if the mouse is not hovering over a <b>UltraTab</b>.</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraTab HotTrackedTab
		{
			// Null when the mouse is over no tab or the hot-tracked item is not an UltraTab.
			get{ return this.TabManager.HotTrackTabItem as UltraTab; }
		}

		#endregion HotTrackedTab
		#endregion Public Properties    
		#endregion Properties
	}

	#endregion UltraTabControlBase	
}
