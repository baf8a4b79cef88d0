using System;
using Infragistics.Shared;
using System.ComponentModel;
using Infragistics.Shared.Serialization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Provides state and behavior information for a <see cref="UltraDockManager"/>'s Navigator.
	/// </summary>
	/// <remarks>
	/// <para class="body">The accessible properties and methods of the NavigatorSettings object define the state and behavior of a <see cref="UltraDockManager"/>.NavigatorSettings object.</para>
	/// </remarks>
	[Serializable]
	[TypeConverter( typeof(ExpandableObjectConverter) )]
	public class NavigatorSettings : SubObjectBase, ISerializable, IDeserializationCallback
	{
		internal const AppearancePropFlags AppearancePropsToIgnoreInChildElements = (AppearancePropFlags)335548417L;

		#region Member Variables

		private UltraDockManager manager;
		private AppearanceHolder appearanceHolder;
		private AppearanceHolder footerAreaAppearanceHolder;
		private AppearanceHolder headerAreaAppearanceHolder;
		private AppearanceHolder hotTrackedItemAreaAppearanceHolder;
		private DefaultableBoolean isItemIconVisibleInHeader;
		private DefaultableBoolean isPreviewVisible;
		private AppearanceHolder itemAppearanceHolder;
		private AppearanceHolder itemDescriptionAreaAppearanceHolder;
		private AppearanceHolder itemDescriptionBodyAppearanceHolder;
		private AppearanceHolder itemDescriptionHeaderAppearanceHolder;
		private NavigatorItemDescriptionLocation itemDescriptionLocation;
		private AppearanceHolder listHeaderAppearanceHolder;
		private string mdiListCaption;
		private NavigatorStyle navigatorStyle;
		private string paneListCaption;
		private AppearanceHolder selectedItemAppearanceHolder;

		/// <summary>
		/// These defaults are shared with the DefaultValue attributes, with Reset, and with the
		/// serialization checks, so a change here moves all of them together.
		/// </summary>
		private const bool DEFAULT_ENABLED = true;
		private const int DEFAULT_MAXCOLUMNS = 4;
		private const int DEFAULT_MAXITEMSPERCOLUMN = 15;
		private const bool DEFAULT_SHOWDESCRIPTIONAREA = true;

		/// <summary>
		/// The initializers give a new instance and a deserialized instance the same starting
		/// values for any entry that was not stored.
		/// </summary>
		private bool enabled = NavigatorSettings.DEFAULT_ENABLED;
		private int maxItemsPerColumn = NavigatorSettings.DEFAULT_MAXITEMSPERCOLUMN;
		private int mdiListMaxColumns = NavigatorSettings.DEFAULT_MAXCOLUMNS;
		private int paneListMaxColumns = NavigatorSettings.DEFAULT_MAXCOLUMNS;

		#endregion Member Variables

		#region Constructor(s)
		/// <summary>
		/// Initializes a new instance of the <see cref="NavigatorSettings"/> class.
		/// </summary>
		public NavigatorSettings( )
		{
		}
		#endregion Constructor(s)

		#region Serialization/deserialization support

		/// <summary>
		/// A constructor that is used during deserialization.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected NavigatorSettings( SerializationInfo info, StreamingContext context )
		{
			// Unknown entry names are ignored. A missing entry keeps the field initializer's
			// value; for example, MaxItemsPerColumn stays at 15.
			SerializationInfoEnumerator e = info.GetEnumerator();
			
			while ( e.MoveNext() )
			{
				SerializationEntry entry = e.Current;
				string name = entry.Name;

				switch ( name )
				{
					case "Appearance":
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.appearanceHolder );
						break;
					case "Enabled":
						this.enabled = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.enabled );
						break;
					case "FooterAreaAppearance":
						this.footerAreaAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.footerAreaAppearanceHolder );
						break;
					case "HeaderAreaAppearance":
						this.headerAreaAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.headerAreaAppearanceHolder );
						break;
					case "HotTrackedItemAreaAppearance":
						this.hotTrackedItemAreaAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.hotTrackedItemAreaAppearanceHolder );
						break;
					case "IsItemIconVisibleInHeader":
						this.isItemIconVisibleInHeader = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.isItemIconVisibleInHeader );
						break;
					case "IsPreviewVisible":
						this.isPreviewVisible = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.isPreviewVisible );
						break;
					case "ItemAppearance":
						this.itemAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.itemAppearanceHolder );
						break;
					case "ItemDescriptionAreaAppearance":
						this.itemDescriptionAreaAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.itemDescriptionAreaAppearanceHolder );
						break;
					case "ItemDescriptionBodyAppearance":
						this.itemDescriptionBodyAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.itemDescriptionBodyAppearanceHolder );
						break;
					case "ItemDescriptionHeaderAppearance":
						this.itemDescriptionHeaderAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.itemDescriptionHeaderAppearanceHolder );
						break;
					case "ItemDescriptionLocation":
						this.itemDescriptionLocation = (NavigatorItemDescriptionLocation)Utils.DeserializeProperty( entry, typeof( NavigatorItemDescriptionLocation ), this.itemDescriptionLocation );
						break;
					case "ListHeaderAppearance":
						this.listHeaderAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.listHeaderAppearanceHolder );
						break;
					case "MaxItemsPerColumn":
						// Stored values are assigned to fields directly, so a persisted value
						// below 1 is not rejected here.
						this.maxItemsPerColumn = (int)Utils.DeserializeProperty( entry, typeof( int ), this.maxItemsPerColumn );
						break;
					case "MdiListCaption":
						this.mdiListCaption = Utils.DeserializeProperty( entry, typeof( string ), this.mdiListCaption ) as string;
						break;
					case "MdiListMaxColumns":
						this.mdiListMaxColumns = (int)Utils.DeserializeProperty( entry, typeof( int ), this.mdiListMaxColumns );
						break;
					case "NavigatorStyle":
						this.navigatorStyle = (NavigatorStyle)Utils.DeserializeProperty( entry, typeof( NavigatorStyle ), this.navigatorStyle );
						break;
					case "PaneListCaption":
						this.paneListCaption = Utils.DeserializeProperty( entry, typeof( string ), this.paneListCaption ) as string;
						break;
					case "PaneListMaxColumns":
						this.paneListMaxColumns = (int)Utils.DeserializeProperty( entry, typeof( int ), this.paneListMaxColumns );
						break;
					case "SelectedItemAppearance":
						this.selectedItemAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.selectedItemAppearanceHolder );
						break;
					// Entries arrive in stream order, so ItemDescriptionLocation may already be
					// set. Only a false value changes anything: it forces None. A true value
					// leaves the location as read, because true cannot tell BelowLists,
					// HeaderAndFooter and Default apart.
					case "ShowDescriptionArea":
						// ItemDescriptionLocation may have been deserialized from ShowDescriptionArea so we should not replace that value
						bool showDescriptionArea = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.ShowDescriptionArea );
						if ( showDescriptionArea == false )
							this.itemDescriptionLocation = NavigatorItemDescriptionLocation.None;
						break;
					case "Tag":
						this.DeserializeTag(entry);
						break;
				}
			}
        }

		/// <summary>
		/// Serializes the object's state.
		/// </summary>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Streaming context</param>
		[ SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Only values that differ from their defaults are written. This keeps the stream free
			// of default state.
			if ( this.ShouldSerializeAppearance() )
				Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

			// Enabled defaults to true, so it is written only when false.
			if ( this.Enabled == false )
				Utils.SerializeProperty( info, "Enabled", this.enabled );

			if ( this.ShouldSerializeFooterAreaAppearance() )
				Utils.SerializeProperty( info, "FooterAreaAppearance", this.footerAreaAppearanceHolder );

			if ( this.ShouldSerializeHeaderAreaAppearance() )
				Utils.SerializeProperty( info, "HeaderAreaAppearance", this.headerAreaAppearanceHolder );

			if ( this.ShouldSerializeHotTrackedItemAreaAppearance() )
				Utils.SerializeProperty( info, "HotTrackedItemAreaAppearance", this.hotTrackedItemAreaAppearanceHolder );

			// Default is the unset state, so only an explicit True or False is written.
			if ( this.IsItemIconVisibleInHeader != DefaultableBoolean.Default )
				Utils.SerializeProperty( info, "IsItemIconVisibleInHeader", this.isItemIconVisibleInHeader );

			if ( this.IsPreviewVisible != DefaultableBoolean.Default )
				Utils.SerializeProperty( info, "IsPreviewVisible", this.isPreviewVisible );

			if ( this.ShouldSerializeItemAppearance() )
				Utils.SerializeProperty( info, "ItemAppearance", this.itemAppearanceHolder );

			if ( this.ShouldSerializeItemDescriptionAreaAppearance() )
				Utils.SerializeProperty( info, "ItemDescriptionAreaAppearance", this.itemDescriptionAreaAppearanceHolder );

			if ( this.ShouldSerializeItemDescriptionBodyAppearance() )
				Utils.SerializeProperty( info, "ItemDescriptionBodyAppearance", this.itemDescriptionBodyAppearanceHolder );

			if ( this.ShouldSerializeItemDescriptionHeaderAppearance() )
				Utils.SerializeProperty( info, "ItemDescriptionHeaderAppearance", this.itemDescriptionHeaderAppearanceHolder );

			if ( this.ItemDescriptionLocation != NavigatorItemDescriptionLocation.Default )
				Utils.SerializeProperty( info, "ItemDescriptionLocation", this.itemDescriptionLocation );

			if ( this.ShouldSerializeListHeaderAppearance() )
				Utils.SerializeProperty( info, "ListHeaderAppearance", this.listHeaderAppearanceHolder );

			// Written only when the value differs from the default of 15.
			if ( this.MaxItemsPerColumn != NavigatorSettings.DEFAULT_MAXITEMSPERCOLUMN )
				Utils.SerializeProperty( info, "MaxItemsPerColumn", this.maxItemsPerColumn );

			if ( this.ShouldSerializeMdiListCaption() )
				Utils.SerializeProperty( info, "MdiListCaption", this.mdiListCaption );

			// Written only when the value differs from the default of 4.
			if ( this.MdiListMaxColumns != NavigatorSettings.DEFAULT_MAXCOLUMNS )
				Utils.SerializeProperty( info, "MdiListMaxColumns", this.mdiListMaxColumns );

			if ( this.NavigatorStyle != NavigatorStyle.Default )
				Utils.SerializeProperty( info, "NavigatorStyle", this.navigatorStyle );

			if ( this.ShouldSerializePaneListCaption() )
				Utils.SerializeProperty( info, "PaneListCaption", this.paneListCaption );

			// Written only when the value differs from the default of 4.
			if ( this.PaneListMaxColumns != NavigatorSettings.DEFAULT_MAXCOLUMNS )
				Utils.SerializeProperty( info, "PaneListMaxColumns", this.paneListMaxColumns );

			if ( this.ShouldSerializeSelectedItemAppearance() )
				Utils.SerializeProperty( info, "SelectedItemAppearance", this.selectedItemAppearanceHolder );

			// ShowDescriptionArea defaults to true, so it is written only when the location is
			// None. ItemDescriptionLocation is also written in that case, because None differs
			// from Default. Whichever entry is read first, the result is None.
			if ( this.ShowDescriptionArea != NavigatorSettings.DEFAULT_SHOWDESCRIPTIONAREA )
				Utils.SerializeProperty( info, "ShowDescriptionArea", this.ShowDescriptionArea );

			if ( this.ShouldSerializeTag() )
				this.SerializeTag(info);

			// The derived hook runs after every base entry is written, so an override can inspect
			// or clear what this method added.
			this.GetObjectData( info, context );
		}

		/// <summary>
		/// Implements the ISerializable interface and is called back by the deserialization mechanism after all the objects in the object graph have been deserialized.
		/// </summary>
		/// <param name="sender">The object that initiated the callback.</param>
		void IDeserializationCallback.OnDeserialization( object sender )
		{
			if (this.appearanceHolder != null )
				this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			if ( this.footerAreaAppearanceHolder != null )
				this.footerAreaAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			if ( this.headerAreaAppearanceHolder != null )
				this.headerAreaAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			if ( this.hotTrackedItemAreaAppearanceHolder != null )
				this.hotTrackedItemAreaAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			if ( this.itemAppearanceHolder != null )
				this.itemAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			if ( this.itemDescriptionAreaAppearanceHolder != null )
				this.itemDescriptionAreaAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			if ( this.itemDescriptionBodyAppearanceHolder != null )
				this.itemDescriptionBodyAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			if ( this.itemDescriptionHeaderAppearanceHolder != null )
				this.itemDescriptionHeaderAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			if ( this.listHeaderAppearanceHolder != null )
				this.listHeaderAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			if ( this.selectedItemAppearanceHolder != null )
				this.selectedItemAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			// Holders read by the deserialization constructor have no handler attached. They are
			// wired here, once the whole graph is built, so later appearance edits reach this
			// object. The derived hook runs last so it sees a fully wired object.
			this.OnDeserialization( sender );
		}

		#endregion

		#region ShouldSerialize

		/// <summary>
		/// Returns true if any properties of this instance deviate from the default values. This is an alternative to calling the ShouldSerializeXXX method for each property. Useful when building multi-select property grids.
		/// </summary>
		public bool ShouldSerialize( )
		{
			// These tests mirror the conditions used by GetObjectData. A true result means at
			// least one entry would be written.
			return this.ShouldSerializeAppearance() ||
				this.Enabled == false ||
				this.ShouldSerializeFooterAreaAppearance() ||
				this.ShouldSerializeHeaderAreaAppearance() ||
				this.ShouldSerializeHotTrackedItemAreaAppearance() ||
				this.IsItemIconVisibleInHeader != DefaultableBoolean.Default ||
				this.IsPreviewVisible != DefaultableBoolean.Default ||
				this.ShouldSerializeItemAppearance() ||
				this.ShouldSerializeItemDescriptionAreaAppearance() ||
				this.ShouldSerializeItemDescriptionBodyAppearance() ||
				this.ShouldSerializeItemDescriptionHeaderAppearance() ||
				this.ItemDescriptionLocation != NavigatorItemDescriptionLocation.Default ||
				this.ShouldSerializeListHeaderAppearance() ||
				this.MaxItemsPerColumn != NavigatorSettings.DEFAULT_MAXITEMSPERCOLUMN ||
				this.ShouldSerializeMdiListCaption() ||
				this.MdiListMaxColumns != NavigatorSettings.DEFAULT_MAXCOLUMNS ||
				this.NavigatorStyle != NavigatorStyle.Default ||
				this.ShouldSerializePaneListCaption() ||
				this.PaneListMaxColumns != NavigatorSettings.DEFAULT_MAXCOLUMNS ||
				this.ShouldSerializeSelectedItemAppearance() ||
				this.ShouldSerializeTag();
		}

		#endregion ShouldSerialize

		#region Reset

		/// <summary>
		/// Resets the Enabled, Appearance, FooterAreaAppearance, HeaderAreaAppearance, HotTrackedItemAreaAppearance, IsItemIconVisibleInHeader, IsPreviewVisible, ItemAppearance, ItemDescriptionAreaAppearance, ItemDescriptionBodyAppearance, ItemDescriptionHeaderAppearance, ItemDescriptionLocation, ListHeaderAppearance, MaxItemsPerColumn, MdiListCaption, MdiListMaxColumns, NavigatorStyle, PaneListCaption, PaneListMaxColumns, SelectedItemAppearance, Tag properties to their default values.
		/// </summary>
		/// <seealso cref="Enabled"/>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="FooterAreaAppearance"/>
		/// <seealso cref="HeaderAreaAppearance"/>
		/// <seealso cref="HotTrackedItemAreaAppearance"/>
		/// <seealso cref="IsItemIconVisibleInHeader"/>
		/// <seealso cref="IsPreviewVisible"/>
		/// <seealso cref="ItemAppearance"/>
		/// <seealso cref="ItemDescriptionAreaAppearance"/>
		/// <seealso cref="ItemDescriptionBodyAppearance"/>
		/// <seealso cref="ItemDescriptionHeaderAppearance"/>
		/// <seealso cref="ItemDescriptionLocation"/>
		/// <seealso cref="ListHeaderAppearance"/>
		/// <seealso cref="MaxItemsPerColumn"/>
		/// <seealso cref="MdiListCaption"/>
		/// <seealso cref="MdiListMaxColumns"/>
		/// <seealso cref="NavigatorStyle"/>
		/// <seealso cref="PaneListCaption"/>
		/// <seealso cref="PaneListMaxColumns"/>
		/// <seealso cref="SelectedItemAppearance"/>
		/// <seealso cref="Tag"/>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void Reset( )
		{
			// Each step goes through a setter or reset method. A notification fires only for a
			// value that actually changed.
			this.ResetAppearance();
			// True matches DEFAULT_ENABLED.
			this.Enabled = true;
			this.ResetFooterAreaAppearance();
			this.ResetHeaderAreaAppearance();
			this.ResetHotTrackedItemAreaAppearance();
			this.IsItemIconVisibleInHeader = DefaultableBoolean.Default;
			this.IsPreviewVisible = DefaultableBoolean.Default;
			this.ResetItemAppearance();
			this.ResetItemDescriptionAreaAppearance();
			this.ResetItemDescriptionBodyAppearance();
			this.ResetItemDescriptionHeaderAppearance();
			this.ItemDescriptionLocation = NavigatorItemDescriptionLocation.Default;
			this.ResetListHeaderAppearance();
			this.MaxItemsPerColumn = NavigatorSettings.DEFAULT_MAXITEMSPERCOLUMN;
			this.ResetMdiListCaption();
			this.MdiListMaxColumns = NavigatorSettings.DEFAULT_MAXCOLUMNS;
			this.NavigatorStyle = NavigatorStyle.Default;
			this.ResetPaneListCaption();
			this.PaneListMaxColumns = NavigatorSettings.DEFAULT_MAXCOLUMNS;
			this.ResetSelectedItemAppearance();
			this.ResetTag();
		}
		#endregion Reset

		#region OnDispose

		/// <summary>
		/// Releases the resources used by this instance.
		/// </summary>
		protected override void OnDispose( )
		{
			// The manager reference is dropped first, so later appearance reads do not rebind to
			// its collection.
			this.manager = null;

			if ( this.appearanceHolder != null )
			{
				// The handler is unhooked before the reset, so the reset raises nothing back into
				// this object.
				this.appearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.appearanceHolder.Reset();
				this.appearanceHolder = null;
			}

			if ( this.footerAreaAppearanceHolder != null )
			{
				this.footerAreaAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.footerAreaAppearanceHolder.Reset();
				this.footerAreaAppearanceHolder = null;
			}

			if ( this.headerAreaAppearanceHolder != null )
			{
				this.headerAreaAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.headerAreaAppearanceHolder.Reset();
				this.headerAreaAppearanceHolder = null;
			}

			if ( this.hotTrackedItemAreaAppearanceHolder != null )
			{
				this.hotTrackedItemAreaAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.hotTrackedItemAreaAppearanceHolder.Reset();
				this.hotTrackedItemAreaAppearanceHolder = null;
			}

			if ( this.itemAppearanceHolder != null )
			{
				this.itemAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.itemAppearanceHolder.Reset();
				this.itemAppearanceHolder = null;
			}

			if ( this.itemDescriptionAreaAppearanceHolder != null )
			{
				this.itemDescriptionAreaAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.itemDescriptionAreaAppearanceHolder.Reset();
				this.itemDescriptionAreaAppearanceHolder = null;
			}

			if ( this.itemDescriptionBodyAppearanceHolder != null )
			{
				this.itemDescriptionBodyAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.itemDescriptionBodyAppearanceHolder.Reset();
				this.itemDescriptionBodyAppearanceHolder = null;
			}

			if ( this.itemDescriptionHeaderAppearanceHolder != null )
			{
				this.itemDescriptionHeaderAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.itemDescriptionHeaderAppearanceHolder.Reset();
				this.itemDescriptionHeaderAppearanceHolder = null;
			}

			if ( this.listHeaderAppearanceHolder != null )
			{
				this.listHeaderAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.listHeaderAppearanceHolder.Reset();
				this.listHeaderAppearanceHolder = null;
			}

			if ( this.selectedItemAppearanceHolder != null )
			{
				this.selectedItemAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.selectedItemAppearanceHolder.Reset();
				this.selectedItemAppearanceHolder = null;
			}

			base.OnDispose();
		}
		#endregion OnDispose

		#region GetObjectData

		/// <summary>
		/// Implements ISerializable interface.
		/// </summary>
		/// <remarks>
		/// <p class="note">Note: If you derive a class from <b>NavigatorSettings</b> you should override this method if you want to persist the state of any new properties.  To do this, simply clear all existing items in the SerializationInfo, walk the new list of serializable properties, check their values against their defaults, serializing only those items that are non-default.  When clearing the contents, be careful not to call the base <b>NavigatorSettings</b> implementation of GetObjectData.</p>
		/// <seealso cref="NavigatorSettings"/>
		/// </remarks>
		/// <param name="info">SerializationInfo object to persist member data to.</param>
		/// <param name="context">Describes the source and destination of a given serialized stream. </param>
		[ SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]		
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// NOP is default.
		}
		#endregion GetObjectData

		#region InitializeFrom

		/// <summary>
		/// Initializes the state of this instance from another instance.
		/// </summary>
		/// <param name="source">The object containing properties that should be copied into the instance properties.</param>
		protected internal virtual void InitializeFrom( NavigatorSettings source )
		{
			// initialize to defaults first
			this.Reset();

			// Reset has already run, so a null source leaves every property at its default.
			if ( null == source )
				return;

			AppearanceBase appearanceBase;

			if ( source.HasAppearance )
			{
				// Reading the getter makes sure the holder exists and is bound to the manager's
				// collection before the copy.
				appearanceBase = this.Appearance;
				this.appearanceHolder.InitializeFrom( source.appearanceHolder );
			}
			else if ( this.HasAppearance )
				this.appearanceHolder.Reset();

			if ( source.HasFooterAreaAppearance )
			{
				appearanceBase = this.FooterAreaAppearance;
				this.footerAreaAppearanceHolder.InitializeFrom( source.footerAreaAppearanceHolder );
			}
			else if ( this.HasFooterAreaAppearance )
				this.footerAreaAppearanceHolder.Reset();

			if ( source.HasHeaderAreaAppearance )
			{
				appearanceBase = this.HeaderAreaAppearance;
				this.headerAreaAppearanceHolder.InitializeFrom( source.headerAreaAppearanceHolder );
			}
			else if ( this.HasHeaderAreaAppearance )
				this.headerAreaAppearanceHolder.Reset();

			if ( source.HasHotTrackedItemAreaAppearance )
			{
				appearanceBase = this.HotTrackedItemAreaAppearance;
				this.hotTrackedItemAreaAppearanceHolder.InitializeFrom( source.hotTrackedItemAreaAppearanceHolder );
			}
			else if ( this.HasHotTrackedItemAreaAppearance )
				this.hotTrackedItemAreaAppearanceHolder.Reset();

			if ( source.HasItemAppearance )
			{
				appearanceBase = this.ItemAppearance;
				this.itemAppearanceHolder.InitializeFrom( source.itemAppearanceHolder );
			}
			else if ( this.HasItemAppearance )
				this.itemAppearanceHolder.Reset();

			if ( source.HasItemDescriptionAreaAppearance )
			{
				appearanceBase = this.ItemDescriptionAreaAppearance;
				this.itemDescriptionAreaAppearanceHolder.InitializeFrom( source.itemDescriptionAreaAppearanceHolder );
			}
			else if ( this.HasItemDescriptionAreaAppearance )
				this.itemDescriptionAreaAppearanceHolder.Reset();

			if ( source.HasItemDescriptionBodyAppearance )
			{
				appearanceBase = this.ItemDescriptionBodyAppearance;
				this.itemDescriptionBodyAppearanceHolder.InitializeFrom( source.itemDescriptionBodyAppearanceHolder );
			}
			else if ( this.HasItemDescriptionBodyAppearance )
				this.itemDescriptionBodyAppearanceHolder.Reset();

			if ( source.HasItemDescriptionHeaderAppearance )
			{
				appearanceBase = this.ItemDescriptionHeaderAppearance;
				this.itemDescriptionHeaderAppearanceHolder.InitializeFrom( source.itemDescriptionHeaderAppearanceHolder );
			}
			else if ( this.HasItemDescriptionHeaderAppearance )
				this.itemDescriptionHeaderAppearanceHolder.Reset();

			if ( source.HasListHeaderAppearance )
			{
				appearanceBase = this.ListHeaderAppearance;
				this.listHeaderAppearanceHolder.InitializeFrom( source.listHeaderAppearanceHolder );
			}
			else if ( this.HasListHeaderAppearance )
				this.listHeaderAppearanceHolder.Reset();


			if ( source.HasSelectedItemAppearance )
			{
				appearanceBase = this.SelectedItemAppearance;
				this.selectedItemAppearanceHolder.InitializeFrom( source.selectedItemAppearanceHolder );
			}
			else if ( this.HasSelectedItemAppearance )
				this.selectedItemAppearanceHolder.Reset();

			// Fields are copied directly, bypassing the setters. No per-property notifications
			// fire and no range or enum checks run. Out-of-range values in the source carry over
			// unchanged.
			this.enabled = source.enabled;
			this.isItemIconVisibleInHeader = source.isItemIconVisibleInHeader;
			this.isPreviewVisible = source.isPreviewVisible;
			this.itemDescriptionLocation = source.itemDescriptionLocation;
			this.maxItemsPerColumn = source.maxItemsPerColumn;
			this.mdiListCaption = source.mdiListCaption;
			this.mdiListMaxColumns = source.mdiListMaxColumns;
			this.navigatorStyle = source.navigatorStyle;
			this.paneListCaption = source.paneListCaption;
			this.paneListMaxColumns = source.paneListMaxColumns;

			// Reset already cleared the tag. It is copied only when the source has one to persist.
			if ( source.ShouldSerializeTag() )
				this.tagValue = source.Tag;
		}

		#endregion

		#region OnDeserialization 

		/// <summary>
		/// This method gets called when a deserialization completes.
		/// </summary>
		/// <param name="sender">Sender.</param>
		protected virtual void OnDeserialization( object sender )
		{
			// NOP is default.
		}
		#endregion OnDeserialization 

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a property of a sub object has changed.
		/// </summary>
		/// <param name="propChange">The prop change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Check source to see which subobject fired the notification
			// and then raise the right one
			if ( this.HasAppearance && this.appearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.NavigatorAppearance );
				return;
			}

			if ( this.HasFooterAreaAppearance && this.footerAreaAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.NavigatorFooterAreaAppearance );
				return;
			}

			if ( this.HasHeaderAreaAppearance && this.headerAreaAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.NavigatorHeaderAreaAppearance );
				return;
			}

			if ( this.HasHotTrackedItemAreaAppearance && this.hotTrackedItemAreaAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.NavigatorHotTrackedItemAreaAppearance );
				return;
			}

			if ( this.HasItemAppearance && this.itemAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.NavigatorItemAppearance );
				return;
			}

			if ( this.HasItemDescriptionAreaAppearance && this.itemDescriptionAreaAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.NavigatorItemDescriptionAreaAppearance );
				return;
			}

			if ( this.HasItemDescriptionBodyAppearance && this.itemDescriptionBodyAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.NavigatorItemDescriptionBodyAppearance );
				return;
			}

			if ( this.HasItemDescriptionHeaderAppearance && this.itemDescriptionHeaderAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.NavigatorItemDescriptionHeaderAppearance );
				return;
			}

			if ( this.HasListHeaderAppearance && this.listHeaderAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.NavigatorListHeaderAppearance );
				return;
			}

			if ( this.HasSelectedItemAppearance && this.selectedItemAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.NavigatorSelectedItemAppearance );
				return;
			}

			// Reached only when no holder owns the source.
			base.OnSubObjectPropChanged( propChange );
		}
		#endregion // OnSubObjectPropChanged

		#region InitControl
		/// <summary>
		/// Until the manager is assigned, NavigatorStyleResolved returns VisualStudio2005, and
		/// appearances are not bound to a shared collection.
		/// </summary>
		internal void InitControl( UltraDockManager manager )
		{
			this.manager = manager;
		}
		#endregion InitControl

		#region Properties

		#region Appearance
		/// <summary>
		/// Returns or sets a <see cref="Infragistics.Win.AppearanceBase"/> object that determines the formatting attributes used to display this control. 
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ LocalizedDescription( "LD_NavigatorSettings_P_Appearance" ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		public AppearanceBase Appearance
		{
			get
			{
				// Reading the getter creates the holder on demand. Code that only needs to test
				// for an appearance should use HasAppearance, which allocates nothing.
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The collection is reassigned on every read. A holder created before InitControl
				// becomes bound to the manager's Appearances on the next read after it.
				if ( this.manager != null )
					this.appearanceHolder.Collection = this.manager.Appearances;

				return this.appearanceHolder.Appearance;
			}
			set
			{
				// The assignment goes ahead when there is no holder, the holder is empty, or the
				// value differs. An empty holder is reassigned even when the values compare equal,
				// so the property becomes set.
				if ( null == this.appearanceHolder ||
					!this.appearanceHolder.HasAppearance ||
					value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if (this.manager != null)
						this.appearanceHolder.Collection = this.manager.Appearances;

					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.NavigatorAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="NavigatorSettings.Appearance"/> object has been assigned .
		/// </summary>
		/// <remarks>
		/// <p class="body">You can use this property to determine if the Appearance object has been allocated already.</p>
		/// </remarks>
		/// <seealso cref="NavigatorSettings.Appearance"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasAppearance
		{
			get
			{
				// This is false both when no holder exists and when the holder is empty. Neither
				// case allocates anything.
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Determines if the property needs to be persisted
		/// </summary>
		protected bool ShouldSerializeAppearance( )
		{
			// A holder that exists but holds nothing serializable is skipped.
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Appearance property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAppearance( )
		{
			// An appearance that was never created is left alone, and no notification is raised
			// for it.
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.NavigatorAppearance );
			}
		}
		#endregion Appearance

		#region Enabled

		/// <summary>
		/// Returns or sets whether the Navigator is enabled.
		/// </summary>
		[ LocalizedDescription( "LD_NavigatorSettings_P_Enabled" ) ]
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ DefaultValue( true ) ]
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				if ( this.enabled != value )
				{
					this.enabled = value;
					this.NotifyPropChange( PropertyIds.NavigatorEnabled );
				}
			}
		}
		#endregion Enabled

		#region FooterAreaAppearance

		/// <summary>
		/// Returns or sets a <see cref="Infragistics.Win.AppearanceBase"/> object that determines the formatting attributes used to display the footer area.
		/// </summary>
		[ LocalizedDescription( "LD_NavigatorSettings_P_FooterAreaAppearance" ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		public AppearanceBase FooterAreaAppearance
		{
			get
			{
				if ( null == this.footerAreaAppearanceHolder )
				{
					this.footerAreaAppearanceHolder = new AppearanceHolder();
					this.footerAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.manager != null )
					this.footerAreaAppearanceHolder.Collection = this.manager.Appearances;

				return this.footerAreaAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.footerAreaAppearanceHolder ||
					!this.footerAreaAppearanceHolder.HasAppearance ||
					value != this.footerAreaAppearanceHolder.Appearance )
				{
					if ( null == this.footerAreaAppearanceHolder )
					{
						this.footerAreaAppearanceHolder = new AppearanceHolder();
						this.footerAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if (this.manager != null)
						this.footerAreaAppearanceHolder.Collection = this.manager.Appearances;

					this.footerAreaAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.NavigatorFooterAreaAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="NavigatorSettings.FooterAreaAppearance"/> object has been assigned .
		/// </summary>
		/// <remarks>
		/// <p class="body">You can use this property to determine if the FooterAreaAppearance object has been allocated already.</p>
		/// </remarks>
		/// <seealso cref="NavigatorSettings.FooterAreaAppearance"/>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable( false ) ]
		public bool HasFooterAreaAppearance
		{
			get
			{
				return null != this.footerAreaAppearanceHolder && this.footerAreaAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Determines if the property needs to be persisted
		/// </summary>
		protected bool ShouldSerializeFooterAreaAppearance( )
		{
			return this.HasFooterAreaAppearance && this.footerAreaAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the FooterAreaAppearance property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced) ]
		public void ResetFooterAreaAppearance( )
		{
			if ( this.HasFooterAreaAppearance )
			{
				this.footerAreaAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.NavigatorFooterAreaAppearance );
			}
		}
		#endregion FooterAreaAppearance

		#region HeaderAreaAppearance

		/// <summary>
		/// Returns or sets a <see cref="Infragistics.Win.AppearanceBase"/> object that determines the formatting attributes used to display the header area.
		/// </summary>
		[ LocalizedDescription( "LD_NavigatorSettings_P_HeaderAreaAppearance" ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		public AppearanceBase HeaderAreaAppearance
		{
			get
			{
				if ( null == this.headerAreaAppearanceHolder )
				{
					this.headerAreaAppearanceHolder = new AppearanceHolder();
					this.headerAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.manager != null )
					this.headerAreaAppearanceHolder.Collection = this.manager.Appearances;

				return this.headerAreaAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.headerAreaAppearanceHolder ||
					!this.headerAreaAppearanceHolder.HasAppearance ||
					value != this.headerAreaAppearanceHolder.Appearance )
				{
					if ( null == this.headerAreaAppearanceHolder )
					{
						this.headerAreaAppearanceHolder = new AppearanceHolder();
						this.headerAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if (this.manager != null)
						this.headerAreaAppearanceHolder.Collection = this.manager.Appearances;

					this.headerAreaAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.NavigatorHeaderAreaAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="NavigatorSettings.HeaderAreaAppearance"/> object has been assigned .
		/// </summary>
		/// <remarks>
		/// <p class="body">You can use this property to determine if the HeaderAreaAppearance object has been allocated already.</p>
		/// </remarks>
		/// <seealso cref="NavigatorSettings.HeaderAreaAppearance"/>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable( false ) ]
		public bool HasHeaderAreaAppearance
		{
			get
			{
				return null != this.headerAreaAppearanceHolder && this.headerAreaAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Determines if the property needs to be persisted
		/// </summary>
		protected bool ShouldSerializeHeaderAreaAppearance( )
		{
			return this.HasHeaderAreaAppearance && this.headerAreaAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the HeaderAreaAppearance property to its default value .
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetHeaderAreaAppearance( )
		{
			if ( this.HasHeaderAreaAppearance )
			{
				this.headerAreaAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.NavigatorHeaderAreaAppearance );
			}
		}
		#endregion HeaderAreaAppearance

		#region HotTrackedItemAreaAppearance

		/// <summary>
		/// Returns or sets a <see cref="Infragistics.Win.AppearanceBase"/> object that determines the formatting attributes used to display a hot tracked item.
		/// </summary>
		[ LocalizedDescription( "LD_NavigatorSettings_P_HotTrackedItemAreaAppearance" ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		public AppearanceBase HotTrackedItemAreaAppearance
		{
			get
			{
				if ( null == this.hotTrackedItemAreaAppearanceHolder )
				{
					this.hotTrackedItemAreaAppearanceHolder = new AppearanceHolder();
					this.hotTrackedItemAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.manager != null )
					this.hotTrackedItemAreaAppearanceHolder.Collection = this.manager.Appearances;

				return this.hotTrackedItemAreaAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.hotTrackedItemAreaAppearanceHolder ||
					!this.hotTrackedItemAreaAppearanceHolder.HasAppearance ||
					value != this.hotTrackedItemAreaAppearanceHolder.Appearance )
				{
					if ( null == this.hotTrackedItemAreaAppearanceHolder )
					{
						this.hotTrackedItemAreaAppearanceHolder = new AppearanceHolder();
						this.hotTrackedItemAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if (this.manager != null)
						this.hotTrackedItemAreaAppearanceHolder.Collection = this.manager.Appearances;

					this.hotTrackedItemAreaAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.NavigatorHotTrackedItemAreaAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="NavigatorSettings.HotTrackedItemAreaAppearance"/> object has been assigned .
		/// </summary>
		/// <remarks>
		/// <p class="body">You can use this property to determine if the HotTrackedItemAreaAppearance object has been allocated already.</p>
		/// </remarks>
		/// <seealso cref="NavigatorSettings.HotTrackedItemAreaAppearance"/>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable( false ) ]
		public bool HasHotTrackedItemAreaAppearance
		{
			get
			{
				return null != this.hotTrackedItemAreaAppearanceHolder && this.hotTrackedItemAreaAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Determines if the property needs to be persisted
		/// </summary>
		protected bool ShouldSerializeHotTrackedItemAreaAppearance( )
		{
			return this.HasHotTrackedItemAreaAppearance && this.hotTrackedItemAreaAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the HotTrackedItemAreaAppearance property to its default value .
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetHotTrackedItemAreaAppearance( )
		{
			if ( this.HasHotTrackedItemAreaAppearance )
			{
				this.hotTrackedItemAreaAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.NavigatorHotTrackedItemAreaAppearance );
			}
		}
		#endregion HotTrackedItemAreaAppearance

		#region IsItemIconVisibleInHeader

		/// <summary>
		/// Returns or sets a value indicating if item icons will be shown in the header.
		/// </summary>
		[ DefaultValue( DefaultableBoolean.Default ) ]
		[ LocalizedDescription( "LD_NavigatorSettings_P_IsItemIconVisibleInHeader" ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		public DefaultableBoolean IsItemIconVisibleInHeader
		{
			get
			{
				return this.isItemIconVisibleInHeader;
			}
			set
			{
				// The equality test runs before validation. Assigning the current value never
				// throws and raises no notification.
				if ( this.isItemIconVisibleInHeader == value )
					return;

				// Enum.IsDefined rejects integers cast to the enum that match no named member. An
				// example is (DefaultableBoolean)99.
				if ( Enum.IsDefined( typeof( DefaultableBoolean ), value ) == false )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof( DefaultableBoolean ) );

				this.isItemIconVisibleInHeader = value;
				this.NotifyPropChange( PropertyIds.NavigatorIsItemIconVisibleInHeader );
			}
		}

		/// <summary>
		/// Returns true if the Navigator will show item icons in the header.
		/// </summary>
		/// <remarks>
		/// <para class="body">By default this value will return false unless the current style is in the VisualStudio2008XP or VisualStudio2008Vista styles.</para>
		/// </remarks>
		/// <seealso cref="IsItemIconVisibleInHeader"/>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool IsItemIconVisibleInHeaderResolved
		{
			get
			{
				// An explicit True or False wins. Only Default falls through to the style-based
				// rule below.
				if ( this.isItemIconVisibleInHeader != DefaultableBoolean.Default )
					return this.isItemIconVisibleInHeader == DefaultableBoolean.True;

				// Default resolves to true only for the two 2008 styles. VisualStudio2005 and any
				// other style give false.
				switch ( this.NavigatorStyleResolved )
				{
					case NavigatorStyle.VisualStudio2005:
						break;
					case NavigatorStyle.VisualStudio2008XP:
					case NavigatorStyle.VisualStudio2008Vista:
						return true;
				}

				return false;
			}
		}
		#endregion // IsItemIconVisibleInHeader

		#region IsPreviewVisible

		/// <summary>
		/// Returns or sets a value indicating if the preview window will be shown in the Navigator.
		/// </summary>
		[ DefaultValue( DefaultableBoolean.Default ) ]
		[ LocalizedDescription( "LD_NavigatorSettings_P_IsPreviewVisible" ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		public DefaultableBoolean IsPreviewVisible
		{
			get
			{
				return this.isPreviewVisible;
			}
			set
			{
				if ( this.isPreviewVisible == value )
					return;

				// Undefined enum values are rejected here, as in IsItemIconVisibleInHeader.
				if ( Enum.IsDefined( typeof( DefaultableBoolean ), value ) == false )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof( DefaultableBoolean ) );

				this.isPreviewVisible = value;
				this.NotifyPropChange( PropertyIds.NavigatorIsPreviewVisible );
			}
		}

		/// <summary>
		/// Returns true if the Navigator will show the preview window.
		/// </summary>
		/// <remarks>
		/// <para class="body">By default this value will return false unless the current style is set to the VisualStudio2008XP or VisualStudio2008Vista styles.</para>
		/// </remarks>
		/// <seealso cref="IsPreviewVisible"/>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool IsPreviewVisibleResolved
		{
			get
			{
				// This follows the same precedence as IsItemIconVisibleInHeaderResolved. Explicit
				// wins, and otherwise only the 2008 styles show the preview.
				if ( this.isPreviewVisible != DefaultableBoolean.Default )
					return this.isPreviewVisible == DefaultableBoolean.True;

				switch ( this.NavigatorStyleResolved )
				{
					case NavigatorStyle.VisualStudio2005:
						break;
					case NavigatorStyle.VisualStudio2008XP:
					case NavigatorStyle.VisualStudio2008Vista:
						return true;
				}

				return false;
			}
		}
		#endregion // IsPreviewVisible

		#region ItemAppearance

		/// <summary>
		/// Returns or sets a <see cref="Infragistics.Win.AppearanceBase"/> object that determines the formatting attributes used to display an item.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ LocalizedDescription( "LD_NavigatorSettings_P_ItemAppearance" ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		public AppearanceBase ItemAppearance
		{
			get
			{
				if ( null == this.itemAppearanceHolder )
				{
					this.itemAppearanceHolder = new AppearanceHolder();
					this.itemAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.manager != null )
					this.itemAppearanceHolder.Collection = this.manager.Appearances;

				return this.itemAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.itemAppearanceHolder ||
					!this.itemAppearanceHolder.HasAppearance ||
					value != this.itemAppearanceHolder.Appearance )
				{
					if ( null == this.itemAppearanceHolder )
					{
						this.itemAppearanceHolder = new AppearanceHolder();
						this.itemAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if (this.manager != null)
						this.itemAppearanceHolder.Collection = this.manager.Appearances;

					this.itemAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.NavigatorItemAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="NavigatorSettings.ItemAppearance"/> object has been assigned .
		/// </summary>
		/// <remarks>
		/// <p class="body">You can use this property to determine if the ItemAppearance object has been allocated already.</p>
		/// </remarks>
		/// <seealso cref="NavigatorSettings.ItemAppearance"/>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable( false ) ]
		public bool HasItemAppearance
		{
			get
			{
				return null != this.itemAppearanceHolder && this.itemAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Determines if the property needs to be persisted
		/// </summary>
		protected bool ShouldSerializeItemAppearance( )
		{
			return this.HasItemAppearance && this.itemAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the ItemAppearance property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetItemAppearance( )
		{
			if ( this.HasItemAppearance )
			{
				this.itemAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.NavigatorItemAppearance );
			}
		}
		#endregion ItemAppearance

		#region ItemDescriptionAreaAppearance
		/// <summary>
		/// Returns or sets a <see cref="Infragistics.Win.AppearanceBase"/> object that determines the formatting attributes used to display the item description area.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ LocalizedDescription( "LD_NavigatorSettings_P_ItemDescriptionAreaAppearance" ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		public AppearanceBase ItemDescriptionAreaAppearance
		{
			get
			{
				if ( null == this.itemDescriptionAreaAppearanceHolder )
				{
					this.itemDescriptionAreaAppearanceHolder = new AppearanceHolder();
					this.itemDescriptionAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.manager != null )
					this.itemDescriptionAreaAppearanceHolder.Collection = this.manager.Appearances;

				return this.itemDescriptionAreaAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.itemDescriptionAreaAppearanceHolder ||
					!this.itemDescriptionAreaAppearanceHolder.HasAppearance ||
					value != this.itemDescriptionAreaAppearanceHolder.Appearance )
				{
					if ( null == this.itemDescriptionAreaAppearanceHolder )
					{
						this.itemDescriptionAreaAppearanceHolder = new AppearanceHolder();
						this.itemDescriptionAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if (this.manager != null)
						this.itemDescriptionAreaAppearanceHolder.Collection = this.manager.Appearances;

					this.itemDescriptionAreaAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.NavigatorItemDescriptionAreaAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="NavigatorSettings.ItemDescriptionAreaAppearance"/> object has been assigned .
		/// </summary>
		/// <remarks>
		/// <p class="body">You can use this property to determine if the ItemDescriptionAreaAppearance object has been allocated already.</p>
		/// </remarks>
		/// <seealso cref="NavigatorSettings.ItemDescriptionAreaAppearance"/>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable( false ) ]
		public bool HasItemDescriptionAreaAppearance
		{
			get
			{
				return null != this.itemDescriptionAreaAppearanceHolder && this.itemDescriptionAreaAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Determines if the property needs to be persisted
		/// </summary>
		protected bool ShouldSerializeItemDescriptionAreaAppearance( )
		{
			return this.HasItemDescriptionAreaAppearance && this.itemDescriptionAreaAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the ItemDescriptionAreaAppearance property to its default value .
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetItemDescriptionAreaAppearance( )
		{
			if ( this.HasItemDescriptionAreaAppearance )
			{
				this.itemDescriptionAreaAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.NavigatorItemDescriptionAreaAppearance );
			}
		}
		#endregion ItemDescriptionAreaAppearance

		#region ItemDescriptionBodyAppearance
		/// <summary>
		/// Returns or sets a <see cref="Infragistics.Win.AppearanceBase"/> object that determines the formatting attributes used to display the item description body.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ LocalizedDescription( "LD_NavigatorSettings_P_ItemDescriptionBodyAppearance" ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		public AppearanceBase ItemDescriptionBodyAppearance
		{
			get
			{
				if ( null == this.itemDescriptionBodyAppearanceHolder )
				{
					this.itemDescriptionBodyAppearanceHolder = new AppearanceHolder();
					this.itemDescriptionBodyAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.manager != null )
					this.itemDescriptionBodyAppearanceHolder.Collection = this.manager.Appearances;

				return this.itemDescriptionBodyAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.itemDescriptionBodyAppearanceHolder ||
					!this.itemDescriptionBodyAppearanceHolder.HasAppearance ||
					value != this.itemDescriptionBodyAppearanceHolder.Appearance )
				{
					if ( null == this.itemDescriptionBodyAppearanceHolder )
					{
						this.itemDescriptionBodyAppearanceHolder = new AppearanceHolder();
						this.itemDescriptionBodyAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if (this.manager != null)
						this.itemDescriptionBodyAppearanceHolder.Collection = this.manager.Appearances;

					this.itemDescriptionBodyAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.NavigatorItemDescriptionBodyAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="NavigatorSettings.ItemDescriptionBodyAppearance"/> object has been assigned .
		/// </summary>
		/// <remarks>
		/// <p class="body">You can use this property to determine if the ItemDescriptionBodyAppearance object has been allocated already.</p>
		/// </remarks>
		/// <seealso cref="NavigatorSettings.ItemDescriptionBodyAppearance"/>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable( false ) ]
		public bool HasItemDescriptionBodyAppearance
		{
			get
			{
				return null != this.itemDescriptionBodyAppearanceHolder && this.itemDescriptionBodyAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Determines if the property needs to be persisted
		/// </summary>
		protected bool ShouldSerializeItemDescriptionBodyAppearance( )
		{
			return this.HasItemDescriptionBodyAppearance && this.itemDescriptionBodyAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the ItemDescriptionBodyAppearance property to its default value .
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetItemDescriptionBodyAppearance( )
		{
			if ( this.HasItemDescriptionBodyAppearance )
			{
				this.itemDescriptionBodyAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.NavigatorItemDescriptionBodyAppearance );
			}
		}
		#endregion ItemDescriptionBodyAppearance

		#region ItemDescriptionHeaderAppearance
		/// <summary>
		/// Returns or sets a <see cref="Infragistics.Win.AppearanceBase"/> object that determines the formatting attributes used to display the item description header.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ LocalizedDescription( "LD_NavigatorSettings_P_ItemDescriptionHeaderAppearance" ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		public AppearanceBase ItemDescriptionHeaderAppearance
		{
			get
			{
				if ( null == this.itemDescriptionHeaderAppearanceHolder )
				{
					this.itemDescriptionHeaderAppearanceHolder = new AppearanceHolder();
					this.itemDescriptionHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.manager != null )
					this.itemDescriptionHeaderAppearanceHolder.Collection = this.manager.Appearances;

				return this.itemDescriptionHeaderAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.itemDescriptionHeaderAppearanceHolder ||
					!this.itemDescriptionHeaderAppearanceHolder.HasAppearance ||
					value != this.itemDescriptionHeaderAppearanceHolder.Appearance )
				{
					if ( null == this.itemDescriptionHeaderAppearanceHolder )
					{
						this.itemDescriptionHeaderAppearanceHolder = new AppearanceHolder();
						this.itemDescriptionHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if (this.manager != null)
						this.itemDescriptionHeaderAppearanceHolder.Collection = this.manager.Appearances;

					this.itemDescriptionHeaderAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.NavigatorItemDescriptionHeaderAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="NavigatorSettings.ItemDescriptionHeaderAppearance"/> object has been assigned .
		/// </summary>
		/// <remarks>
		/// <p class="body">You can use this property to determine if the ItemDescriptionHeaderAppearance object has been allocated already.</p>
		/// </remarks>
		/// <seealso cref="NavigatorSettings.ItemDescriptionHeaderAppearance"/>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable( false ) ]
		public bool HasItemDescriptionHeaderAppearance
		{
			get
			{
				return null != this.itemDescriptionHeaderAppearanceHolder && this.itemDescriptionHeaderAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Determines if the property needs to be persisted
		/// </summary>
		protected bool ShouldSerializeItemDescriptionHeaderAppearance( )
		{
			return this.HasItemDescriptionHeaderAppearance && this.itemDescriptionHeaderAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the ItemDescriptionHeaderAppearance property to its default value .
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetItemDescriptionHeaderAppearance( )
		{
			if ( this.HasItemDescriptionHeaderAppearance )
			{
				this.itemDescriptionHeaderAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.NavigatorItemDescriptionHeaderAppearance );
			}
		}
		#endregion ItemDescriptionHeaderAppearance

		#region ItemDescriptionLocation

		/// <summary>
		/// Returns or sets a value indicating where item descriptions will be shown if they contain any text.
		/// </summary>
		[ DefaultValue( NavigatorItemDescriptionLocation.Default ) ]
		[ LocalizedDescription( "LD_NavigatorSettings_P_ItemDescriptionLocation" ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		public NavigatorItemDescriptionLocation ItemDescriptionLocation
		{
			get
			{
				return this.itemDescriptionLocation;
			}
			set
			{
				if ( this.itemDescriptionLocation == value )
					return;

				// Undefined enum values are rejected before the field changes, so an exception
				// leaves the old location in place.
				if ( Enum.IsDefined( typeof( NavigatorItemDescriptionLocation ), value ) == false )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof( NavigatorItemDescriptionLocation ) );

				this.itemDescriptionLocation = value;
				this.NotifyPropChange( PropertyIds.NavigatorItemDescriptionLocation );
			}
		}

		/// <summary>
		/// Returns a value indicating where item descriptions will be shown if they contain any text.
		/// </summary>
		/// <remarks>
		/// <para class="body">By default this value will return NavigatorItemDescriptionLocation.BelowLists unless the current style is VisualStudio2008.</para>
		/// </remarks>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public NavigatorItemDescriptionLocation ItemDescriptionLocationResolved
		{
			get
			{
				// An explicit location, including None, is returned as is.
				if ( this.itemDescriptionLocation != NavigatorItemDescriptionLocation.Default )
					return this.itemDescriptionLocation;

				// Default resolves to HeaderAndFooter for the 2008 styles and to BelowLists for
				// everything else.
				switch ( this.NavigatorStyleResolved )
				{
					case NavigatorStyle.VisualStudio2005:
						break;
					case NavigatorStyle.VisualStudio2008XP:
					case NavigatorStyle.VisualStudio2008Vista:
						return NavigatorItemDescriptionLocation.HeaderAndFooter;
				}

				return NavigatorItemDescriptionLocation.BelowLists;
			}
		}
		#endregion // ItemDescriptionLocation

		#region ListHeaderAppearance

		/// <summary>
		/// Returns or sets a <see cref="Infragistics.Win.AppearanceBase"/> object that determines the formatting attributes used to display a list header.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ LocalizedDescription( "LD_NavigatorSettings_P_ListHeaderAppearance" ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		public AppearanceBase ListHeaderAppearance
		{
			get
			{
				if ( null == this.listHeaderAppearanceHolder )
				{
					this.listHeaderAppearanceHolder = new AppearanceHolder();
					this.listHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.manager != null )
					this.listHeaderAppearanceHolder.Collection = this.manager.Appearances;

				return this.listHeaderAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.listHeaderAppearanceHolder ||
					!this.listHeaderAppearanceHolder.HasAppearance ||
					value != this.listHeaderAppearanceHolder.Appearance )
				{
					if ( null == this.listHeaderAppearanceHolder )
					{
						this.listHeaderAppearanceHolder = new AppearanceHolder();
						this.listHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if (this.manager != null)
						this.listHeaderAppearanceHolder.Collection = this.manager.Appearances;

					this.listHeaderAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.NavigatorListHeaderAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="NavigatorSettings.ListHeaderAppearance"/> object has been assigned .
		/// </summary>
		/// <remarks>
		/// <p class="body">You can use this property to determine if the ListHeaderAppearance object has been allocated already.</p>
		/// </remarks>
		/// <seealso cref="NavigatorSettings.ListHeaderAppearance"/>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable( false ) ]
		public bool HasListHeaderAppearance
		{
			get
			{
				return null != this.listHeaderAppearanceHolder && this.listHeaderAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Determines if the property needs to be persisted
		/// </summary>
		protected bool ShouldSerializeListHeaderAppearance( )
		{
			return this.HasListHeaderAppearance && this.listHeaderAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the ListHeaderAppearance property to its default value .
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetListHeaderAppearance( )
		{
			if ( this.HasListHeaderAppearance )
			{
				this.listHeaderAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.NavigatorListHeaderAppearance );
			}
		}
		#endregion ListHeaderAppearance

		#region MaxItemsPerColumn

		/// <summary>
		/// Returns or sets a value indicating the maximum number of items should be shown in a single column of an item list. If this number is greater than what can be shown in the available space, scrollbars will be used to display the rest.
		/// </summary>
		/// <seealso cref="MdiListMaxColumns"/>
		/// <seealso cref="PaneListMaxColumns"/>
		[ LocalizedDescription( "LD_NavigatorSettings_P_MaxItemsPerColumn" ) ]
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ DefaultValue( NavigatorSettings.DEFAULT_MAXITEMSPERCOLUMN ) ]
		public int MaxItemsPerColumn
		{
			get
			{
				return this.maxItemsPerColumn;
			}
			set
			{
				if ( this.maxItemsPerColumn == value )
					return;

				// Zero and negative values throw. The smallest accepted value is 1, and there is
				// no upper bound.
				if ( value < 1 )
					throw new ArgumentOutOfRangeException( "MaxItemsPerColumn", SR.GetString( "LE_NavigatorSettings_MaxItemsPerColumn_OutOfRange" ) );

				this.maxItemsPerColumn = value;
				this.NotifyPropChange( PropertyIds.NavigatorMaxItemsPerColumn );
			}
		}
		#endregion MaxItemsPerColumn

		#region MdiListCaption

		/// <summary>
		/// Returns or sets a value indicating the text that should appear in the caption of lists of MDI documents.
		/// </summary>
		/// <seealso cref="PaneListCaption"/>
		[ LocalizedDescription( "LD_NavigatorSettings_P_MdiListCaption" ) ]
		[ LocalizedCategory( "LC_Behavior" ) ]
		public string MdiListCaption
		{
			get
			{
				// Null means "use the localized default". An empty string is a real value: it is
				// returned as is and is persisted.
				if ( this.mdiListCaption == null )
					return SR.GetString( "NavigatorDefaultMdiListCaption" );

				return this.mdiListCaption;
			}
			set
			{
				if ( this.mdiListCaption == value )
					return;

				this.mdiListCaption = value;
				this.NotifyPropChange( PropertyIds.NavigatorMdiListCaption );
			}
		}

		/// <summary>
		/// Determines if the property needs to be persisted
		/// </summary>
		protected bool ShouldSerializeMdiListCaption( )
		{
			// Only an explicitly assigned caption, including an empty one, is persisted. The
			// localized default is never written.
			return this.mdiListCaption != null;
		}

		/// <summary>
		/// Resets the MdiListCaption property to its default value .
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMdiListCaption( )
		{
			// The reset goes through the setter, so a notification fires only if a caption had
			// been set.
			this.MdiListCaption = null;
		}
		#endregion MdiListCaption

		#region MdiListMaxColumns

		/// <summary>
		/// Returns or sets a value indicating the maximum number of columns that will be used to display list of MDI documents.
		/// </summary>
		/// <seealso cref="MaxItemsPerColumn"/>
		/// <seealso cref="PaneListMaxColumns"/>
		[ LocalizedDescription( "LD_NavigatorSettings_P_MdiListMaxColumns" ) ]
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ DefaultValue( NavigatorSettings.DEFAULT_MAXCOLUMNS ) ]
		public int MdiListMaxColumns
		{
			get
			{
				return this.mdiListMaxColumns;
			}
			set
			{
				if ( this.mdiListMaxColumns == value )
					return;

				// Zero and negative values throw. With the defaults of 4 columns and 15 items
				// each, a list shows up to 60 items before scrolling.
				if ( value < 1 )
					throw new ArgumentOutOfRangeException( "MdiListMaxColumns", SR.GetString( "LE_NavigatorSettings_MdiListMaxColumns_OutOfRange" ) );

				this.mdiListMaxColumns = value;
				this.NotifyPropChange( PropertyIds.NavigatorMdiListMaxColumns );
			}
		}
		#endregion MdiListMaxColumns

		#region NavigatorStyle

		/// <summary>
		/// Returns or sets a value indicating what shortcut bar style to use.
		/// </summary>
		[ DefaultValue( NavigatorStyle.Default ) ]
		[ LocalizedDescription( "LD_NavigatorSettings_P_NavigatorStyle" ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		public NavigatorStyle NavigatorStyle
		{
			get
			{
				return this.navigatorStyle;
			}
			set
			{
				if ( this.navigatorStyle == value )
					return;

				// Undefined styles throw. The field keeps its old value.
				if ( Enum.IsDefined( typeof( NavigatorStyle ), value ) == false )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof( NavigatorStyle ) );

				this.navigatorStyle = value;
				this.NotifyPropChange( PropertyIds.NavigatorStyle );
			}
		}

		/// <summary>
		/// Returns a value indicating what shortcut bar style to use.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public NavigatorStyle NavigatorStyleResolved
		{
			get
			{
				// An explicit style always wins over the window style.
				if ( this.navigatorStyle != NavigatorStyle.Default )
					return this.navigatorStyle;

				// If we haven't been initialized with a manager then 
				// return VS2005 style as the default
				if  ( null == this.manager )
					return NavigatorStyle.VisualStudio2005;

				// When the style is Default, the manager's resolved window style chooses the
				// navigator style. Only VisualStudio2008 maps to a 2008 style, and the OS picks
				// Vista or XP. Every listed style and any unlisted one falls through to
				// VisualStudio2005.
				switch ( this.manager.WindowStyleResolved )
				{
					case WindowStyle.VC6: 
					case WindowStyle.Windows: 
					case WindowStyle.Office2003: 
					case WindowStyle.VisualStudio2005: 
					case WindowStyle.VSNet:
					case WindowStyle.Office2007:
						break;
					case WindowStyle.VisualStudio2008:
						
						// The same window style resolves differently by OS, so the resolved value
						// can differ between machines.
						if ( UltraDockManager.IsVistaOS )
							return NavigatorStyle.VisualStudio2008Vista;
	
						return NavigatorStyle.VisualStudio2008XP;
				}
				
				return NavigatorStyle.VisualStudio2005;
			}
		}
		#endregion NavigatorStyle

		#region PaneListCaption

		/// <summary>
		/// Returns or sets a value indicating the text that should appear in the caption of lists of panes.
		/// </summary>
		/// <seealso cref="MdiListCaption"/>
		[ LocalizedDescription( "LD_NavigatorSettings_P_PaneListCaption" ) ]
		[ LocalizedCategory( "LC_Behavior" ) ]
		public string PaneListCaption
		{
			get
			{
				// Null falls back to the localized default, the same as for MdiListCaption.
				if ( this.paneListCaption == null )
					return SR.GetString( "NavigatorDefaultPaneListCaption" );

				return this.paneListCaption;
			}
			set
			{
				if ( this.paneListCaption == value )
					return;

				this.paneListCaption = value;
				this.NotifyPropChange( PropertyIds.NavigatorPaneListCaption );
			}
		}

		/// <summary>
		/// Determines if the property needs to be persisted
		/// </summary>
		protected bool ShouldSerializePaneListCaption( )
		{
			// Persisted only when assigned. The localized default stays out of the stream.
			return this.paneListCaption != null;
		}

		/// <summary>
		/// Resets the PaneListCaption property to its default value .
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetPaneListCaption( )
		{
			// The reset goes through the setter, so listeners are told only when the value
			// actually changes.
			this.PaneListCaption = null;
		}
		#endregion PaneListCaption

		#region PaneListMaxColumns

		/// <summary>
		/// Returns or sets a value indicating the maximum number of columns that will be used to display list of panes.
		/// </summary>
		/// <seealso cref="MaxItemsPerColumn"/>
		/// <seealso cref="MdiListMaxColumns"/>
		[ LocalizedDescription( "LD_NavigatorSettings_P_PaneListMaxColumns" ) ]
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ DefaultValue( NavigatorSettings.DEFAULT_MAXCOLUMNS ) ]
		public int PaneListMaxColumns
		{
			get
			{
				return this.paneListMaxColumns;
			}
			set
			{
				if ( this.paneListMaxColumns == value )
					return;

				// Zero and negative values throw. The rule is the same as for MdiListMaxColumns.
				if ( value < 1 )
					throw new ArgumentOutOfRangeException( "PaneListMaxColumns", SR.GetString( "LE_NavigatorSettings_PaneListMaxColumns_OutOfRange" ) );

				this.paneListMaxColumns = value;
				this.NotifyPropChange( PropertyIds.NavigatorPaneListMaxColumns );
			}
		}
		#endregion PaneListMaxColumns

		#region SelectedItemAppearance

		/// <summary>
		/// Returns or sets a <see cref="Infragistics.Win.AppearanceBase"/> object that determines the formatting attributes used to display a selected item.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ LocalizedDescription( "LD_NavigatorSettings_P_SelectedItemAppearance" ) ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		public AppearanceBase SelectedItemAppearance
		{
			get
			{
				if ( null == this.selectedItemAppearanceHolder )
				{
					this.selectedItemAppearanceHolder = new AppearanceHolder();
					this.selectedItemAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.manager != null )
					this.selectedItemAppearanceHolder.Collection = this.manager.Appearances;

				return this.selectedItemAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.selectedItemAppearanceHolder ||
					!this.selectedItemAppearanceHolder.HasAppearance ||
					value != this.selectedItemAppearanceHolder.Appearance )
				{
					if ( null == this.selectedItemAppearanceHolder )
					{
						this.selectedItemAppearanceHolder = new AppearanceHolder();
						this.selectedItemAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if (this.manager != null)
						this.selectedItemAppearanceHolder.Collection = this.manager.Appearances;

					this.selectedItemAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.NavigatorSelectedItemAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="NavigatorSettings.SelectedItemAppearance"/> object has been assigned .
		/// </summary>
		/// <remarks>
		/// <p class="body">You can use this property to determine if the SelectedItemAppearance object has been allocated already.</p>
		/// </remarks>
		/// <seealso cref="NavigatorSettings.SelectedItemAppearance"/>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable( false ) ]
		public bool HasSelectedItemAppearance
		{
			get
			{
				return null != this.selectedItemAppearanceHolder && this.selectedItemAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Determines if the property needs to be persisted
		/// </summary>
		protected bool ShouldSerializeSelectedItemAppearance( )
		{
			return this.HasSelectedItemAppearance && this.selectedItemAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the SelectedItemAppearance property to its default value .
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSelectedItemAppearance( )
		{
			if ( this.HasSelectedItemAppearance )
			{
				this.selectedItemAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.NavigatorSelectedItemAppearance );
			}
		}
		#endregion SelectedItemAppearance

		#region ShowDescriptionArea

		/// <summary>
		/// Returns or sets whether the Navigator should have an area at the bottom to show item descriptions.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Obsolete( "ShowDescriptionArea has been superseded by ItemDescriptionLocation." ) ]
		public bool ShowDescriptionArea
		{
			get
			{
				// Default counts as shown, so a new instance reports true without any value being
				// set.
				return this.ItemDescriptionLocation != NavigatorItemDescriptionLocation.None;
			}
			set
			{
				// The comparison goes through the getter, so Default and any location other than
				// None both count as shown. Setting true on such an object does nothing, and no
				// notification fires.
				if ( this.ShowDescriptionArea == value )
					return;

				// True maps to BelowLists, not Default. Setting true after false therefore leaves
				// an explicit value that is serialized even when the style would have resolved to
				// BelowLists anyway.
				if ( value == false )
					this.ItemDescriptionLocation = NavigatorItemDescriptionLocation.None;
				else
					this.ItemDescriptionLocation = NavigatorItemDescriptionLocation.BelowLists;

				// This raises a second notification after the one from ItemDescriptionLocation, so
				// listeners watching either id see the change.
				this.NotifyPropChange( PropertyIds.NavigatorShowDescriptionArea );
			}
		}
		#endregion // ShowDescriptionArea

		#endregion Properties

		/// <summary>
		/// True for either 2008 variant, whether it comes from an explicit style or is resolved
		/// from the window style.
		/// </summary>
		internal bool IsVisualStudio2008StyleDialog
		{
			get
			{
				NavigatorStyle navStyle = this.NavigatorStyleResolved;

				return navStyle == NavigatorStyle.VisualStudio2008XP ||
						navStyle == NavigatorStyle.VisualStudio2008Vista;
			}
		}
	}
}
