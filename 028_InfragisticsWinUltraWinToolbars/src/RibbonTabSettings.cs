using System;
using System.Windows.Forms;
using System.ComponentModel;
 
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinToolbars;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Provides access to <see cref="RibbonTab"/> settings. 
	/// </summary>
	/// <remarks>
	/// <p class="body">Instances of this class cannot be directly created. 
	/// Instead, they can be accessed via the <see cref="RibbonTab"/> property on the <see cref="Ribbon"/> 
	/// object.</p>
	/// <seealso cref="Ribbon"/>
	/// <seealso cref="Ribbon.Settings"/>
	/// <seealso cref="Ribbon.RibbonTabSettings"/>
	/// </remarks>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[Serializable()]
	public class RibbonTabSettings : SubObjectBase, ISerializable, IDeserializationCallback
	{
		#region Private Members

		private object owner = null;
		private AppearancesManager appearances;

		#endregion //Private Members

		#region Constructor

		internal RibbonTabSettings( object owner )
		{
			this.Initialize( owner );
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		protected RibbonTabSettings( SerializationInfo info, StreamingContext context )
		{
			// Entries are matched by name and unknown names are skipped, so the stream may contain
			// extra entries or omit either one. The owner is not restored here and stays null
			// until Initialize is called.
			SerializationInfoEnumerator enumerator = info.GetEnumerator( );

			while ( enumerator.MoveNext( ) )
			{
				SerializationEntry entry = enumerator.Current;

				switch ( entry.Name )
				{
					case "Appearances":
						// The current field value, which is null at this point, is passed as the
						// fallback for the deserialized property.
						this.appearances = (AppearancesManager)Utils.DeserializeProperty( entry, typeof( AppearancesManager ), this.appearances );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
				}
			}
		}

		#endregion //Constructor

		#region Properties

		#region ActiveTabItemAppearance

		/// <summary>
		/// Gets/sets the appearance of an active tab item of a <see cref="RibbonTab"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">The tab item appears active if the ribbon is recieving focus or one of the controls on the tab is active.</p>
		/// <p class="body">This property determines the appearance of the tab item of an active <b>RibbonTab</b>. For example, what tab item appears 
		/// when focus moves into the <b>RibbonTab</b>. This property has no effect on tab items of <b>RibbonTab</b>s which are not active, such 
		/// as when focus is given to the Form that owns the <see cref="Ribbon"/> and the tools and controls on the tabs are not in use.</p>
		/// <seealso cref="RibbonTabSettings.Appearance"/>
		/// <seealso cref="RibbonTabSettings.ClientAreaAppearance"/>
		/// <seealso cref="RibbonTabSettings.HotTrackSelectedTabItemAppearance"/>
		/// <seealso cref="RibbonTabSettings.HotTrackTabItemAppearance"/>
		/// <seealso cref="RibbonTabSettings.SelectedAppearance"/>
		/// <seealso cref="RibbonTabSettings.SelectedTabItemAppearance"/>
		/// <seealso cref="RibbonTabSettings.TabItemAppearance"/>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_RibbonTabSettings_P_ActiveTabItemAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ActiveTabItemAppearance
		{
			get { return this.AppearanceManager.GetAppearance((int)AppearanceIds.ActiveTabItem); }
			set { this.AppearanceManager.SetAppearance((int)AppearanceIds.ActiveTabItem, value); }
		}

		/// <summary>
		/// Indicates whether the <see cref="ActiveTabItemAppearance"/> has been set.
		/// </summary>
		/// <seealso cref="ActiveTabItemAppearance"/>
		/// <seealso cref="ResetActiveTabItemAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasActiveTabItemAppearance
		{
			get { return this.AppearanceManager.HasAppearance((int)AppearanceIds.ActiveTabItem); }
		}

		/// <summary>
		/// Returns true if <see cref="ActiveTabItemAppearance"/> needs to be persisted.
		/// </summary>
		/// <seealso cref="ActiveTabItemAppearance"/>
		protected bool ShouldSerializeActiveTabItemAppearance()
		{
			return this.AppearanceManager.ShouldSerializeAppearance((int)AppearanceIds.ActiveTabItem);
		}

		/// <summary>
		/// Resets the appearance to default.
		/// </summary>
		/// <seealso cref="ActiveTabItemAppearance"/>
		public void ResetActiveTabItemAppearance()
		{
			this.AppearanceManager.ResetAppearance((int)AppearanceIds.ActiveTabItem);
		}

		#endregion //ActiveTabItemAppearance

		#region Appearance

		/// <summary>
		/// Gets/sets the overall appearance of a <see cref="RibbonTab"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines <b>RibbonTab</b>'s appearance. Attributes of the object's appearance which are 
		/// not set are resolved by other appearances which the object is associated with, such as <see cref="RibbonTabSettings.ClientAreaAppearance"/>. 
		/// If the <b>Appearance</b> property is not set the <b>RibbonTab</b>'s entire appearance is solely determined by 
		/// the other appearance properties in the <b>RibbonTabSettings</b> object.</p>
		/// <seealso cref="RibbonTabSettings.ActiveTabItemAppearance"/>
		/// <seealso cref="RibbonTabSettings.ClientAreaAppearance"/>
		/// <seealso cref="RibbonTabSettings.HotTrackSelectedTabItemAppearance"/>
		/// <seealso cref="RibbonTabSettings.HotTrackTabItemAppearance"/>
		/// <seealso cref="RibbonTabSettings.SelectedAppearance"/>
		/// <seealso cref="RibbonTabSettings.SelectedTabItemAppearance"/>
		/// <seealso cref="RibbonTabSettings.TabItemAppearance"/>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_RibbonTabSettings_P_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			get { return this.AppearanceManager.GetAppearance((int)AppearanceIds.Appearance); }
			set { this.AppearanceManager.SetAppearance((int)AppearanceIds.Appearance, value); }
		}

		/// <summary>
		/// Indicates whether the <see cref="Appearance"/> has been set.
		/// </summary>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="ResetAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get { return this.AppearanceManager.HasAppearance((int)AppearanceIds.Appearance); }
		}

		/// <summary>
		/// Returns true if <see cref="Appearance"/> needs to be persisted.
		/// </summary>
		/// <seealso cref="Appearance"/>
		protected bool ShouldSerializeAppearance()
		{
			return this.AppearanceManager.ShouldSerializeAppearance((int)AppearanceIds.Appearance);
		}

		/// <summary>
		/// Resets the appearance to default.
		/// </summary>
		/// <seealso cref="Appearance"/>
		public void ResetAppearance()
		{
			this.AppearanceManager.ResetAppearance((int)AppearanceIds.Appearance);
		}

		#endregion //Appearance

		#region ClientAreaAppearance

		/// <summary>
		/// Gets/sets the appearance of the client area of a <see cref="RibbonTab"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines the appearance of the client area in the <see cref="RibbonTab"/>. The client area of a RibbonTab is the area the tools are placed in.</p>
		/// <seealso cref="RibbonTabSettings.ActiveTabItemAppearance"/>
		/// <seealso cref="RibbonTabSettings.Appearance"/>
		/// <seealso cref="RibbonTabSettings.HotTrackSelectedTabItemAppearance"/>
		/// <seealso cref="RibbonTabSettings.HotTrackTabItemAppearance"/>
		/// <seealso cref="RibbonTabSettings.SelectedAppearance"/>
		/// <seealso cref="RibbonTabSettings.SelectedTabItemAppearance"/>
		/// <seealso cref="RibbonTabSettings.TabItemAppearance"/>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_RibbonTabSettings_P_ClientAreaAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ClientAreaAppearance
		{
			get { return this.AppearanceManager.GetAppearance((int)AppearanceIds.ClientArea); }
			set { this.AppearanceManager.SetAppearance((int)AppearanceIds.ClientArea, value); }
		}

		/// <summary>
		/// Indicates whether the <see cref="ClientAreaAppearance"/> has been set.
		/// </summary>
		/// <seealso cref="ClientAreaAppearance"/>
		/// <seealso cref="ResetClientAreaAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasClientAreaAppearance
		{
			get { return this.AppearanceManager.HasAppearance((int)AppearanceIds.ClientArea); }
		}

		/// <summary>
		/// Returns true if <see cref="ClientAreaAppearance"/> needs to be persisted.
		/// </summary>
		/// <seealso cref="ClientAreaAppearance"/>
		protected bool ShouldSerializeClientAreaAppearance()
		{
			return this.AppearanceManager.ShouldSerializeAppearance((int)AppearanceIds.ClientArea);
		}

		/// <summary>
		/// Resets the appearance to default.
		/// </summary>
		/// <seealso cref="ClientAreaAppearance"/>
		public void ResetClientAreaAppearance()
		{
			this.AppearanceManager.ResetAppearance((int)AppearanceIds.ClientArea);
		}

		#endregion //ClientAreaAppearance

		#region HotTrackSelectedTabItemAppearance

		/// <summary>
		/// Gets/sets the appearance of the hot tracked selected tab item of <see cref="RibbonTab"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines the appearance of a selected <see cref="RibbonTab"/> when it is hot tracked at 
		/// run time (when the mouse is hovered over the <b>RibbonTab</b>). A selected <b>RibbonTab</b> is the one which is visible 
		/// in the <see cref="Ribbon"/>.</p>
		/// <seealso cref="RibbonTabSettings.ActiveTabItemAppearance"/>
		/// <seealso cref="RibbonTabSettings.Appearance"/>
		/// <seealso cref="RibbonTabSettings.ClientAreaAppearance"/>
		/// <seealso cref="RibbonTabSettings.HotTrackTabItemAppearance"/>
		/// <seealso cref="RibbonTabSettings.SelectedAppearance"/>
		/// <seealso cref="RibbonTabSettings.SelectedTabItemAppearance"/>
		/// <seealso cref="RibbonTabSettings.TabItemAppearance"/>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_RibbonTabSettings_P_HotTrackSelectedTabItemAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase HotTrackSelectedTabItemAppearance
		{
			get { return this.AppearanceManager.GetAppearance((int)AppearanceIds.HotTrackSelectedTabItem); }
			set { this.AppearanceManager.SetAppearance((int)AppearanceIds.HotTrackSelectedTabItem, value); }
		}

		/// <summary>
		/// Indicates whether the <see cref="HotTrackSelectedTabItemAppearance"/> has been set.
		/// </summary>
		/// <seealso cref="HotTrackSelectedTabItemAppearance"/>
		/// <seealso cref="ResetHotTrackSelectedTabItemAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHotTrackSelectedTabItemAppearance
		{
			get { return this.AppearanceManager.HasAppearance((int)AppearanceIds.HotTrackSelectedTabItem); }
		}

		/// <summary>
		/// Returns true if <see cref="HotTrackSelectedTabItemAppearance"/> needs to be persisted.
		/// </summary>
		/// <seealso cref="HotTrackSelectedTabItemAppearance"/>
		protected bool ShouldSerializeHotTrackSelectedTabItemAppearance()
		{
			return this.AppearanceManager.ShouldSerializeAppearance((int)AppearanceIds.HotTrackSelectedTabItem);
		}

		/// <summary>
		/// Resets the appearance to default.
		/// </summary>
		/// <seealso cref="HotTrackSelectedTabItemAppearance"/>
		public void ResetHotTrackSelectedTabItemAppearance()
		{
			this.AppearanceManager.ResetAppearance((int)AppearanceIds.HotTrackSelectedTabItem);
		}

		#endregion //HotTrackSelectedTabItemAppearance

		#region HotTrackTabItemAppearance

		/// <summary>
		/// Gets/sets the appearance for a hot tracked tab of <see cref="RibbonTab"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines the appearance of a <see cref="RibbonTab"/> when it is hot tracked at 
		/// run time (when the mouse is hovered over the <b>RibbonTab</b>).</p>
		/// <seealso cref="RibbonTabSettings.ActiveTabItemAppearance"/>
		/// <seealso cref="RibbonTabSettings.Appearance"/>
		/// <seealso cref="RibbonTabSettings.ClientAreaAppearance"/>
		/// <seealso cref="RibbonTabSettings.HotTrackSelectedTabItemAppearance"/>
		/// <seealso cref="RibbonTabSettings.SelectedAppearance"/>
		/// <seealso cref="RibbonTabSettings.SelectedTabItemAppearance"/>
		/// <seealso cref="RibbonTabSettings.TabItemAppearance"/>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_RibbonTabSettings_P_HotTrackTabItemAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase HotTrackTabItemAppearance
		{
			get { return this.AppearanceManager.GetAppearance((int)AppearanceIds.HotTrackTabItem); }
			set { this.AppearanceManager.SetAppearance((int)AppearanceIds.HotTrackTabItem, value); }
		}

		/// <summary>
		/// Indicates whether the <see cref="HotTrackTabItemAppearance"/> has been set.
		/// </summary>
		/// <seealso cref="HotTrackTabItemAppearance"/>
		/// <seealso cref="ResetHotTrackTabItemAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHotTrackTabItemAppearance
		{
			get { return this.AppearanceManager.HasAppearance((int)AppearanceIds.HotTrackTabItem); }
		}

		/// <summary>
		/// Returns true if <see cref="HotTrackTabItemAppearance"/> needs to be persisted.
		/// </summary>
		/// <seealso cref="HotTrackTabItemAppearance"/>
		protected bool ShouldSerializeHotTrackTabItemAppearance()
		{
			return this.AppearanceManager.ShouldSerializeAppearance((int)AppearanceIds.HotTrackTabItem);
		}

		/// <summary>
		/// Resets the appearance to default.
		/// </summary>
		/// <seealso cref="HotTrackTabItemAppearance"/>
		public void ResetHotTrackTabItemAppearance()
		{
			this.AppearanceManager.ResetAppearance((int)AppearanceIds.HotTrackTabItem);
		}

		#endregion //HotTrackTabItemAppearance

		#region SelectedAppearance

		/// <summary>
		/// Gets/sets the appearance for the selected <see cref="RibbonTab"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines the appearance of a selected <see cref="RibbonTab"/>. A selected <b>RibbonTab</b> is the tab whose tools are visible to the user.</p>
		/// <seealso cref="RibbonTabSettings.ActiveTabItemAppearance"/>
		/// <seealso cref="RibbonTabSettings.Appearance"/>
		/// <seealso cref="RibbonTabSettings.ClientAreaAppearance"/>
		/// <seealso cref="RibbonTabSettings.HotTrackSelectedTabItemAppearance"/>
		/// <seealso cref="RibbonTabSettings.HotTrackTabItemAppearance"/>
		/// <seealso cref="RibbonTabSettings.SelectedTabItemAppearance"/>
		/// <seealso cref="RibbonTabSettings.TabItemAppearance"/>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_RibbonTabSettings_P_SelectedAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase SelectedAppearance
		{
			get { return this.AppearanceManager.GetAppearance((int)AppearanceIds.Selected); }
			set { this.AppearanceManager.SetAppearance((int)AppearanceIds.Selected, value); }
		}

		/// <summary>
		/// Indicates whether the <see cref="SelectedAppearance"/> has been set.
		/// </summary>
		/// <seealso cref="SelectedAppearance"/>
		/// <seealso cref="ResetSelectedAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSelectedAppearance
		{
			get { return this.AppearanceManager.HasAppearance((int)AppearanceIds.Selected); }
		}

		/// <summary>
		/// Returns true if <see cref="SelectedAppearance"/> needs to be persisted.
		/// </summary>
		/// <seealso cref="SelectedAppearance"/>
		protected bool ShouldSerializeSelectedAppearance()
		{
			return this.AppearanceManager.ShouldSerializeAppearance((int)AppearanceIds.Selected);
		}

		/// <summary>
		/// Resets the appearance to default.
		/// </summary>
		/// <seealso cref="SelectedAppearance"/>
		public void ResetSelectedAppearance()
		{
			this.AppearanceManager.ResetAppearance((int)AppearanceIds.Selected);
		}

		#endregion //SelectedAppearance

		#region SelectedTabItemAppearance

		/// <summary>
		/// Gets/sets the tab item appearance of a selected <see cref="RibbonTab"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines the tab item appearance of a selected <see cref="RibbonTab"/>. The selected 
		/// RibbonTab is the one whose tools are being show to the user in the <see cref="Ribbon"/>.</p>
		/// <seealso cref="RibbonTabSettings.ActiveTabItemAppearance"/>
		/// <seealso cref="RibbonTabSettings.Appearance"/>
		/// <seealso cref="RibbonTabSettings.ClientAreaAppearance"/>
		/// <seealso cref="RibbonTabSettings.HotTrackSelectedTabItemAppearance"/>
		/// <seealso cref="RibbonTabSettings.HotTrackTabItemAppearance"/>
		/// <seealso cref="RibbonTabSettings.SelectedAppearance"/>
		/// <seealso cref="RibbonTabSettings.TabItemAppearance"/>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_RibbonTabSettings_P_SelectedTabItemAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase SelectedTabItemAppearance
		{
			get { return this.AppearanceManager.GetAppearance((int)AppearanceIds.SelectedTabItem); }
			set { this.AppearanceManager.SetAppearance((int)AppearanceIds.SelectedTabItem, value); }
		}

		/// <summary>
		/// Indicates whether the <see cref="SelectedTabItemAppearance"/> has been set.
		/// </summary>
		/// <seealso cref="SelectedTabItemAppearance"/>
		/// <seealso cref="ResetSelectedTabItemAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSelectedTabItemAppearance
		{
			get { return this.AppearanceManager.HasAppearance((int)AppearanceIds.SelectedTabItem); }
		}

		/// <summary>
		/// Returns true if <see cref="SelectedTabItemAppearance"/> needs to be persisted.
		/// </summary>
		/// <seealso cref="SelectedTabItemAppearance"/>
		protected bool ShouldSerializeSelectedTabItemAppearance()
		{
			return this.AppearanceManager.ShouldSerializeAppearance((int)AppearanceIds.SelectedTabItem);
		}

		/// <summary>
		/// Resets the appearance to default.
		/// </summary>
		/// <seealso cref="SelectedTabItemAppearance"/>
		public void ResetSelectedTabItemAppearance()
		{
			this.AppearanceManager.ResetAppearance((int)AppearanceIds.SelectedTabItem);
		}

		#endregion //SelectedTabItemAppearance

		#region TabItemAppearance

		/// <summary>
		/// Gets/sets the tab item appearance of <see cref="RibbonTab"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines the tab item appearance of a <see cref="RibbonTab"/> 
		/// that is neither selected nor has it been hot tracked.</p>
		/// <seealso cref="RibbonTabSettings.ActiveTabItemAppearance"/>
		/// <seealso cref="RibbonTabSettings.Appearance"/>
		/// <seealso cref="RibbonTabSettings.ClientAreaAppearance"/>
		/// <seealso cref="RibbonTabSettings.HotTrackSelectedTabItemAppearance"/>
		/// <seealso cref="RibbonTabSettings.HotTrackTabItemAppearance"/>
		/// <seealso cref="RibbonTabSettings.SelectedAppearance"/>
		/// <seealso cref="RibbonTabSettings.SelectedTabItemAppearance"/>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_RibbonTabSettings_P_TabItemAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase TabItemAppearance
		{
			get { return this.AppearanceManager.GetAppearance((int)AppearanceIds.TabItem); }
			set { this.AppearanceManager.SetAppearance((int)AppearanceIds.TabItem, value); }
		}

		/// <summary>
		/// Indicates whether the <see cref="TabItemAppearance"/> has been set.
		/// </summary>
		/// <seealso cref="TabItemAppearance"/>
		/// <seealso cref="ResetTabItemAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasTabItemAppearance
		{
			get { return this.AppearanceManager.HasAppearance((int)AppearanceIds.TabItem); }
		}

		/// <summary>
		/// Returns true if <see cref="TabItemAppearance"/> needs to be persisted.
		/// </summary>
		/// <seealso cref="TabItemAppearance"/>
		protected bool ShouldSerializeTabItemAppearance()
		{
			return this.AppearanceManager.ShouldSerializeAppearance((int)AppearanceIds.TabItem);
		}

		/// <summary>
		/// Resets the appearance to default.
		/// </summary>
		/// <seealso cref="TabItemAppearance"/>
		public void ResetTabItemAppearance()
		{
			this.AppearanceManager.ResetAppearance((int)AppearanceIds.TabItem);
		}

		#endregion //TabItemAppearance

		#region ToolbarsManager

		/// <summary>
		/// Gets a reference to the <see cref="UltraToolbarsManager"/> for the <see cref="Ribbon"/>.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraToolbarsManager ToolbarsManager
		{
			// The owner may be a Ribbon, a RibbonTab or a ContextualTabGroup. For any other owner,
			// or a null owner, including after disposal, this returns null.
			get
			{
				if ( this.owner is Ribbon )
					return ((Ribbon)this.owner).ToolbarsManager;
				else if ( this.owner is RibbonTab )
					return ((RibbonTab)this.owner).ToolbarsManager;
				else if ( this.owner is ContextualTabGroup )
					return ((ContextualTabGroup)this.owner).ToolbarsManager;

				return null;
			}
		}

		#endregion //ToolbarsManager

		#region Private/Internal Properties

		#region AppearanceManager

		/// <summary>
		/// All appearance members go through this getter, so the first get, set, Has,
		/// ShouldSerialize or Reset call creates the manager. Code that must not create it, such as
		/// Reset, ShouldSerialize and serialization, reads the field directly.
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

		#endregion // AppearanceManager

		#region AppearanceManagerPropIds

		private static System.Enum[] AppearanceManagerPropIds
		{
			get
			{
				// The order of this array must match AppearanceIds: entry N is the property id for
				// appearance index N. For example AppearanceIds.ClientArea is 1, so the second
				// entry must be PropertyIds.ClientAreaAppearance. Reordering one side without the
				// other makes change notifications report the wrong property.
				return new System.Enum[]
					{
						PropertyIds.Appearance,
						PropertyIds.ClientAreaAppearance,						
						PropertyIds.HotTrackSelectedTabItemAppearance,						
						PropertyIds.HotTrackTabItemAppearance,						
						PropertyIds.SelectedAppearance,						
						PropertyIds.SelectedTabItemAppearance,						
						PropertyIds.TabItemAppearance,
						PropertyIds.ActiveTabItemAppearance
					};
			}
		}

		#endregion //AppearanceManagerPropIds

		#region Owner
		internal object Owner
		{
			get
			{
				return this.owner;
			}
		}
		#endregion // Owner

		#region Ribbon

		/// <summary>
		/// This uses the same owner cases as ToolbarsManager and returns null for any other owner
		/// or after disposal.
		/// </summary>
		internal Ribbon Ribbon
		{
			get
			{
				if ( this.owner is Ribbon )
					return (Ribbon) this.owner;
				else if ( this.owner is RibbonTab )
					return ((RibbonTab)this.owner).Ribbon;
				else if ( this.owner is ContextualTabGroup )
					return ((ContextualTabGroup)this.owner).Ribbon;

				return null;
			}
		}

		#endregion //Ribbon

		#endregion // Private/Internal Properties

		#endregion // Properties

		#region Methods

		#region Private/Internal Methods

		/// <summary>
		/// The manager is created lazily through the AppearanceManager getter, so settings that
		/// never touch an appearance carry no manager. Subscribing here routes appearance changes
		/// through OnSubObjectPropChanged to the owner.
		/// </summary>
		private void CreateAppearancesManager( )
		{
			System.Enum[] propIds = RibbonTabSettings.AppearanceManagerPropIds;
			this.appearances = new AppearancesManager( propIds );
			this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			// Without a toolbars manager, for example when there is no owner yet, the shared
			// appearances collection is not attached. Initialize attaches it later once an owner
			// is known.
			if ( null != this.ToolbarsManager )
				this.appearances.Appearances = this.ToolbarsManager.Appearances;
		}


		#endregion // Private/Internal Methods 

		#region Public Methods

		/// <summary>
		/// Resets all properties of this object to their default value.
		/// </summary>
		public void Reset()
		{
			this.ResetTag();

			// If no appearance was ever touched, the manager does not exist and there is nothing
			// to reset. Going through the property instead would create an empty manager.
			if ( null != this.appearances )
				this.appearances.Reset( );
		}

		/// <summary>
		/// Returns true if <see cref="RibbonTabSettings"/> contains any properties with non-default values.
		/// </summary>
		/// <returns>True if the object has at least one property value that is not set to the default.</returns>
		public bool ShouldSerialize()
		{
			// The field is checked directly so that asking whether anything needs saving never
			// creates a manager.
			return base.ShouldSerializeTag( ) || ( null != this.appearances && this.appearances.ShouldSerialize( ) );
		}

		#endregion // Public Methods 

		#region Base Class Overrides

		/// <summary>
		/// For internal use only.
		/// </summary>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		protected virtual void OnDeserialization( object sender )
		{
		}

		/// <summary>
		/// The new owner is set before copying, so that the copied appearances resolve against the
		/// new owner's toolbars manager and not the source's.
		/// </summary>
		internal RibbonTabSettings Clone( object newOwner )
		{
			RibbonTabSettings settings = new RibbonTabSettings( newOwner );
			settings.InitializeFrom( this );
			return settings;
		}

		/// <summary>
		/// This may run after the manager already exists, for example when the object was
		/// deserialized without an owner. The toolbars manager's appearances are re-attached so
		/// that shared appearances resolve against the new owner.
		/// </summary>
		internal void Initialize( object owner )
		{
			this.owner = owner;

			// Initialize the appearances manager's appearances.
			// 
			if ( null != this.ToolbarsManager && null != this.appearances )
				this.appearances.Appearances = this.ToolbarsManager.Appearances;
		}

		/// <summary>
		/// Each value is copied only when the source would serialize it. Reading a source getter
		/// creates the source's AppearancesManager on demand. Assigning an appearance that was
		/// never set would mark it as set in this object, so ShouldSerialize here would start
		/// returning true for values that are really defaults.
		/// </summary>
		internal void InitializeFrom(RibbonTabSettings settings)
		{
			// Do not move these out of if blocks. That would cause the ShouldSerialize to
			// begin returning true (which is what we do not want). The checks inside if
			// make certain that tab item appearance is being serialized.
			//
			if (settings.ShouldSerializeActiveTabItemAppearance())
				this.ActiveTabItemAppearance = settings.ActiveTabItemAppearance;
			if (settings.ShouldSerializeAppearance())
				this.Appearance = settings.Appearance;
			if (settings.ShouldSerializeClientAreaAppearance())
				this.ClientAreaAppearance = settings.ClientAreaAppearance;
			if (settings.ShouldSerializeHotTrackSelectedTabItemAppearance())
				this.HotTrackSelectedTabItemAppearance = settings.HotTrackSelectedTabItemAppearance;
			if (settings.ShouldSerializeHotTrackTabItemAppearance())
				this.HotTrackTabItemAppearance = settings.HotTrackTabItemAppearance;
			if (settings.ShouldSerializeSelectedAppearance())
				this.SelectedAppearance = settings.SelectedAppearance;
			if (settings.ShouldSerializeSelectedTabItemAppearance())
				this.SelectedTabItemAppearance = settings.SelectedTabItemAppearance;
			if (settings.ShouldSerializeTabItemAppearance())
				this.TabItemAppearance = settings.TabItemAppearance;
			// The tag is copied under the same rule as the appearances, so an unset tag stays
			// unset in the copy.
			if (settings.ShouldSerializeTag())
				this.Tag = settings.Tag;
		}

		/// <summary>
		/// A Ribbon owner, or no owner, imposes no check here. Only tab and contextual group owners
		/// can refuse changes.
		/// </summary>
		internal void VerifyCanBeModified()
		{
			if ( owner is RibbonTab )
				((RibbonTab)owner).VerifyCanBeModified( );

			if ( owner is ContextualTabGroup )
				((ContextualTabGroup)owner).VerifyCanBeModified( );
		}

		#endregion // Base Class Overrides

		#region IDeserializationCallback Implementation

		/// <summary>
		/// The deserializing constructor restores the appearances manager without subscribing to
		/// it. Its change event is wired here, after the whole object graph is deserialized, so
		/// later edits to restored appearances still reach NotifyPropChange. Initialize is given
		/// the same property id array that CreateAppearancesManager uses, so indexes line up with
		/// AppearanceIds after a round trip.
		/// </summary>
		void IDeserializationCallback.OnDeserialization( object sender )
		{
			// If no "Appearances" entry was stored, the field stays null. The manager is then
			// created lazily on first access, and CreateAppearancesManager does the subscription.
			if ( null != this.appearances )
			{
				this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.appearances.Initialize( null, RibbonTabSettings.AppearanceManagerPropIds );
			}

			// The virtual hook runs last, so derived classes see a fully wired appearances
			// manager.
			this.OnDeserialization( sender );
		}

		#endregion // IDeserializationCallback Implementation

		#region ISerializable Implementation

		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// The manager is written only when it holds non-default values. A missing entry on
			// read simply leaves the field null, which the lazy getter handles.
			if ( null != this.appearances && this.appearances.ShouldSerialize( ) )
				Utils.SerializeProperty( info, "Appearances", this.appearances );

			this.SerializeTag( info );
			// The virtual GetObjectData is called after the base entries are written, so derived
			// classes add their entries beside "Appearances" and "Tag".
			this.GetObjectData( info, context );
		}

		#endregion //ISerializable Implementation

		#region OnDispose

		/// <summary>
		/// Called when the object has been disposed.
		/// </summary>
		protected override void OnDispose( )
		{
			if ( null != this.appearances )
			{
				// The handler is removed before disposing the manager, so disposal cannot raise
				// change notifications into this object.
				this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearances.Dispose( );
			}

			// After disposal ToolbarsManager and Ribbon return null.
			this.owner = null;

			base.OnDispose( );
		}

		#endregion // OnDispose

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when any sub object property changes.
		/// </summary>
		/// <param name="propChange">The property change information.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Check to see if the sub object is the appearances manager.
			// 
			if ( propChange.Source == this.appearances )
			{
				// Notify the top object - the owner.
				// 
				this.NotifyPropChange( propChange.PropId, propChange.Trigger );
				return ;
			}

			base.OnSubObjectPropChanged( propChange );
		}

		#endregion // OnSubObjectPropChanged

		#endregion // Methods

		#region ToString

		/// <summary>
		/// Returns a <see cref="String"/> representation of the object.
		/// </summary>
		/// <returns>An empty string.</returns>
		public override string ToString()
		{
			// An empty string keeps the expandable property grid row free of text.
			return string.Empty;
		}

		#endregion //ToString

		#region AppearanceIds private enum

		/// <summary>
		/// Each value is an index into the AppearancesManager built from AppearanceManagerPropIds,
		/// so values must stay contiguous from 0 and in step with that array's order. A new
		/// appearance needs the next free value here, a matching entry appended to that array, and
		/// its own property, Has, ShouldSerialize and Reset members.
		/// </summary>
		private enum AppearanceIds
		{
			// Make these start from 0 because we are using these values to index into an appearances collection.
			// 
			Appearance					= 0,
			ClientArea					= 1,
			HotTrackSelectedTabItem		= 2,
			HotTrackTabItem				= 3,
			Selected					= 4,
			SelectedTabItem				= 5,
			TabItem						= 6,
			ActiveTabItem				= 7
		}

		#endregion //AppearanceIds private enum
	}

}
