using System;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Base class for settings that are provided to a <see cref="ToolBase"/> instance.
	/// </summary>
	public abstract class ToolPropsBase : SubObjectBase
	{
        #region Private Vars

		private ToolAppearances	appearancesSmall;
		private ToolAppearances	appearancesLarge;
		private ToolDisplayStyle	displayStyle;
		private int				width = -1;
		private int				minWidth = -1;
		private int				maxWidth = -1;
		private string			caption = string.Empty;

        private string keyTip;

        private string notificationBadgeText = null;
        private ToolNotificationBadgeSettings notificationBadgeSettings = null;

        #endregion Private Vars

        #region Constructor

		internal ToolPropsBase()
		{
		}
        #endregion Constructor

        #region Deserialization Constructor
		 /// <summary>
		/// Constructor used for deserialization.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
        protected ToolPropsBase(SerializationInfo info, StreamingContext context)
		{
			// Restore properties from the passed-in SerializationInfo object.
			//
			SerializationInfoEnumerator infoEnum = info.GetEnumerator();

			// Entries are matched by name, so their order in the stream does not matter. Unknown
			// names are ignored, and missing names keep the field initialisers, such as -1 for
			// widths.
			while ( infoEnum.MoveNext() )
			{
				SerializationEntry entry = infoEnum.Current;

				switch ( entry.Name )
				{
                    case "AppearancesSmall":
						// Null is the fallback, so a failed entry leaves the appearance unset. It
						// is hooked up later by Initialize, not here.
						this.appearancesSmall = (ToolAppearances)Utils.DeserializeProperty( entry, typeof(ToolAppearances), null );
						break;

                    case "AppearancesLarge":
						this.appearancesLarge = (ToolAppearances)Utils.DeserializeProperty( entry, typeof(ToolAppearances), null );
						break;

					case "Caption":
						this.caption = (string)Utils.DeserializeProperty( entry, typeof(string), this.caption );
						break;

					case "DisplayStyle":
						this.displayStyle = (ToolDisplayStyle)Utils.DeserializeProperty( entry, typeof(ToolDisplayStyle), this.displayStyle );
						break;

					case "MaxWidth":
						this.maxWidth = (int)Utils.DeserializeProperty( entry, typeof(int), this.maxWidth );
						break;

					case "MinWidth":
						this.minWidth = (int)Utils.DeserializeProperty( entry, typeof(int), this.minWidth );
						break;

					// The tag has its own storage in the base class, so it is restored through the
					// base helper rather than a field.
					case "Tag":
						this.DeserializeTag( entry );
						break;

					case "Width":
						this.width = (int)Utils.DeserializeProperty( entry, typeof(int), this.width );
						break;

                    case "KeyTip":
                        this.keyTip = (string)Utils.DeserializeProperty(entry, typeof(string), this.keyTip);
                        break;

                    case "NotificationBadgeText":
                        this.notificationBadgeText = (string)Utils.DeserializeProperty(entry, typeof(string), this.notificationBadgeText);
                        break;

                    case "NotificationBadgeSettings":
                        this.notificationBadgeSettings = (ToolNotificationBadgeSettings)Utils.DeserializeProperty(entry, typeof(ToolNotificationBadgeSettings), null);
                        break;
				}
			}
		}
        #endregion Deserialization Constructor

        #region GetObjectData
		 /// <summary>
		/// Used for serialization
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[System.Security.Permissions.SecurityPermissionAttribute( System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true )]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Each value is written only when it differs from its default. The deserialization
			// constructor then leaves an absent entry at that default.
			if ( this.ShouldSerializeAppearancesSmall() )
				Utils.SerializeProperty( info, "AppearancesSmall", this.appearancesSmall );

			if ( this.ShouldSerializeAppearancesLarge() )
				Utils.SerializeProperty( info, "AppearancesLarge", this.appearancesLarge );

			if ( this.ShouldSerializeCaption() )
				Utils.SerializeProperty( info, "Caption", this.caption );

            if (this.ShouldSerializeDisplayStyle())
				Utils.SerializeProperty( info, "DisplayStyle", this.displayStyle );

			if ( this.ShouldSerializeMaxWidth() )
				Utils.SerializeProperty( info, "MaxWidth", this.maxWidth );

			if ( this.ShouldSerializeMinWidth() )
				Utils.SerializeProperty( info, "MinWidth", this.minWidth );

			if ( this.ShouldSerializeWidth() )
				Utils.SerializeProperty( info, "Width", this.width );

			// The tag is always handed to the base helper, which decides for itself whether to
			// write anything.
			this.SerializeTag( info );

			if (this.ShouldSerializeKeyTip())
				Utils.SerializeProperty(info, "KeyTip", this.keyTip);

			if (this.ShouldSerializeNotificationBadgeText())
				Utils.SerializeProperty(info, "NotificationBadgeText", notificationBadgeText);

			if (this.ShouldSerializeNotificationBadgeSettings())
				Utils.SerializeProperty(info, "NotificationBadgeSettings", notificationBadgeSettings);

		}
        #endregion GetObjectData

        #region OnDispose
		/// <summary>
		/// Called when the object should release any references it may have (e.g. unsubscribe from property notifications).
		/// </summary>
		protected override void OnDispose()
		{
			// Dispose of appearancesSmall.
			//
			if ( this.appearancesSmall != null )
			{
				// The handler is detached before disposal so that a disposed sub-object cannot
				// call back into this owner.
				this.appearancesSmall.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearancesSmall.Dispose();
			}

			// Dispose of appearancesLarge.
			//
			if ( this.appearancesLarge != null )
			{
				this.appearancesLarge.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearancesLarge.Dispose();
			}

			if (this.notificationBadgeSettings != null) {
				this.notificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.notificationBadgeSettings.Dispose();
			}

			// The base disposal runs last, after sub-objects owned here have been released.
			base.OnDispose();
		}
        #endregion OnDispose

        #region OnSubObjectPropChanged
        /// <summary>
        /// Indicates when something on a sub object has changed or dirtied
        /// </summary>
        /// <param name="propChange">PropChangeInfo object that contains the property that changed as well as potentially a source of change</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Determine which object raised this event by comparing against the source of the PropChangeInfo.
			//
			if ( this.appearancesSmall == propChange.Source )
			{
				// The metrics are invalidated before listeners are notified, so any listener that
				// measures the tool sees the new version.
				this.DirtyMetricsIfNeeded( propChange );

				// The original change is passed as the inner change, so listeners can trace the
				// chain down to the appearance property that changed.
				this.NotifyPropChange( PropertyIds.AppearancesSmall, propChange );
				// Each source matches at most one branch. Changes from any other source are not
				// forwarded.
				return;
			}

			if ( this.appearancesLarge == propChange.Source )
			{
				this.DirtyMetricsIfNeeded( propChange );

				this.NotifyPropChange( PropertyIds.AppearancesLarge, propChange );
				return;
			}

			if (this.notificationBadgeSettings == propChange.Source) {
				this.DirtyMetricsIfNeeded(propChange);

				this.NotifyPropChange(PropertyIds.NotificationBadgeSettings, propChange);
				return;
			}
		}
        #endregion OnSubObjectPropChanged

        #region ToString

        /// <summary>
        /// Returns a string representation of the object instance.
        /// </summary>
        /// <returns>A string representation of the object instance.</returns>
        public override string ToString()
        {
            // An empty string keeps property grids and designers from showing a type name for this
            // expandable object.
            return string.Empty;
        }

        #endregion //ToString

        #region AppearancesSmall

		/// <summary>
		/// Returns an object that can be used to provide appearance-related settings for the tool when it has a small image; the default is a <see cref="ToolAppearances"/> instance.
		/// </summary>
		/// <value>Returns an object that can be used to provide appearance-related settings for the tool when it has a small image.</value>
		/// <remarks>
		///		<para class="note"><b>Note:</b> You can check whether a <see cref="ToolAppearances"/> instance has non-default settings by checking the <see cref="ToolAppearances.HasInitializedProperties"/> property.</para>
		/// </remarks>
		[LocalizedDescription("LD_ToolPropsBase_P_AppearancesSmall")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public ToolAppearances AppearancesSmall
		{
			get
			{
				// The appearance object is created on first read, so merely reading this property
				// makes HasAppearancesSmall true. Use that flag to check for existence without
				// creating one.
				if ( this.appearancesSmall == null )
				{
					this.appearancesSmall = new ToolAppearances( this );
					this.appearancesSmall.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearancesSmall;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="AppearancesSmall"/> property has been set to a non-empty value.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasAppearancesSmall
		{
			// This reports only that the object exists, not that it holds non-default settings.
			// ShouldSerializeAppearancesSmall checks the settings.
			get { return this.appearancesSmall != null; }
		}

		/// <summary>
		/// Returns true if the <see cref="AppearancesSmall"/> property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeAppearancesSmall()
		{
			// If the object was never created, or holds only defaults, nothing is written.
			return this.appearancesSmall != null && this.appearancesSmall.ShouldSerialize();
		}

		/// <summary>
		/// Reset the property to its default value.  This resets the object to an initial state and releases all referenes held by this object to other objects.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearancesSmall()
		{
			if ( this.appearancesSmall != null )
			{
				// The existing instance is reset in place rather than replaced, so its
				// subscription and owner stay intact. Nothing happens if it was never created.
				this.appearancesSmall.Reset();
				this.NotifyPropChange( PropertyIds.AppearancesSmall );
			}
		}

		#endregion AppearancesSmall

		#region AppearancesLarge

		/// <summary>
		/// Returns an object that can be used to provide appearance-related settings for the tool when it has a large image; the default is a <see cref="ToolAppearances"/> instance.
		/// </summary>
		/// <value>Returns an object that can be used to provide appearance-related settings for the tool when it has a large image.</value>
		/// <remarks>
		///		<para class="note"><b>Note:</b> You can check whether a <see cref="ToolAppearances"/> instance has non-default settings by checking the <see cref="ToolAppearances.HasInitializedProperties"/> property.</para>
		/// </remarks>
		[LocalizedDescription("LD_ToolPropsBase_P_AppearancesLarge")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public ToolAppearances AppearancesLarge
		{
			get
			{
				if ( this.appearancesLarge == null )
				{
					this.appearancesLarge = new ToolAppearances( this );
					this.appearancesLarge.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearancesLarge;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="AppearancesLarge"/> property has been set to a non-empty value.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasAppearancesLarge
		{
			get { return this.appearancesLarge != null; }
		}

		/// <summary>
		/// Returns true if the <see cref="AppearancesLarge"/> property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeAppearancesLarge()
		{
			return this.appearancesLarge != null && this.appearancesLarge.ShouldSerialize();
		}

		/// <summary>
		/// Reset the property to its default value.  This resets the object to an initial state and releases all referenes held by this object to other objects.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearancesLarge()
		{
			if ( this.appearancesLarge != null )
			{
				this.appearancesLarge.Reset();
				this.NotifyPropChange( PropertyIds.AppearancesLarge );
			}
		}

		#endregion AppearancesLarge

		#region Caption

		/// <summary>
		/// Returns or sets the caption for the tool.
		/// </summary>
		/// <value>The caption for the tool.</value>
		/// <remarks>
		/// <para class="body">The caption for a <see cref="ToolBase"/> will be used when displaying the tool in a <see cref="ListTool"/>, <see cref="ButtonToolBase"/>, or <see cref="PopupMenuTool"/></para>
		/// <para class="body">This property has no affect on <see cref="ToolbarBase"/> tools or <see cref="ControlContainerTool"/> tools.</para>
		/// </remarks>
		/// <exception cref="InvalidOperationException">If the tool belongs to a toolbar that is locked because the <see cref="UltraToolbarsManager.UseLargeImagesWhenDocked"/> property is set to true and the toolbar is docked.</exception>
		[LocalizedDescription("LD_ToolPropsBase_P_Caption")]
		[LocalizedCategory("LC_Data")]
		[Localizable (true)]
		public string Caption
		{
			get { return this.caption; }

			set
			{
				// The equality test comes first, so assigning the current caption succeeds even on
				// a locked tool.
				if ( value != this.caption )
				{
					this.VerifyCanBeModified();
					this.caption = value;
					this.NotifyPropChange( PropertyIds.Caption );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Caption"/> property needs to be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected internal bool ShouldSerializeCaption()
		{
			// Null and empty captions both count as default and are not written. Deserialization
			// then leaves the caption as the empty string.
			return !ToolbarsManagerUtilities.IsNullOrEmpty( caption );
		}

		/// <summary>
		/// Reset the property to its default value.  This resets the object to an initial state and releases all referenes held by this object to other objects.
		/// </summary>
		/// <seealso cref="Caption"/>
		/// <exception cref="InvalidOperationException">If the tool belongs to a toolbar that is locked because the <see cref="UltraToolbarsManager.UseLargeImagesWhenDocked"/> property is set to true and the toolbar is docked.</exception>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCaption()
		{
			// Goes through the setter, so a reset on a locked tool throws just as a direct
			// assignment would.
			this.Caption = string.Empty;
		}

		#endregion Caption

		#region DisplayStyle

		/// <summary>
		/// Returns or sets a value determining how the tool is formatted.
		/// </summary>
		/// <value>Returns a <see cref="ToolDisplayStyle"/> setting indicating how the <see cref="ToolBase"/> is displayed.</value>
		/// <remarks>
		/// <para class="body">This property determines how the <see cref="ToolBase"/> is formatted when it is displayed.</para>
		/// <para class="body">This property has no affect on <see cref="ToolbarBase"/> tools or <see cref="ControlContainerTool"/> tools.</para>
		/// </remarks>
        [LocalizedDescription("LD_ToolPropsBase_P_DisplayStyle")]
		[LocalizedCategory("LC_Appearance")]
		public ToolDisplayStyle DisplayStyle
		{
			get { return this.displayStyle; }

			set
			{
				if ( value != this.displayStyle )
				{
					this.VerifyCanBeModified();

					// This runs only after the value differs and modification is allowed. An
					// undefined numeric cast is rejected before it is stored.
					if ( !Enum.IsDefined( typeof( ToolDisplayStyle ), value ) )
						throw new InvalidEnumArgumentException( SR.GetString("LE_V2_Exception_45") );

					this.displayStyle = value;
					this.NotifyPropChange( PropertyIds.DisplayStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="DisplayStyle"/> property needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeDisplayStyle()
		{
			return this.displayStyle != ToolDisplayStyle.Default;
		}

		/// <summary>
		/// Reset the property to its default value.  This resets the object to an initial state and releases all referenes held by this object to other objects.
		/// </summary>
		/// <seealso cref="DisplayStyle"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDisplayStyle()
		{
			// Default value is ToolDisplayStyle.Default.
			//
			this.DisplayStyle = ToolDisplayStyle.Default;
		}

		#endregion DisplayStyle

        #region KeyTip

		/// <summary>
		/// Returns or sets the keyboard character that may be pressed to activate the tool.
		/// </summary>
		/// <value>The keyboard character that may be pressed to activate the tool.</value>
        /// <remarks>
        /// <para class="body">
        /// The KeyTip will be visible over the tool when in KeyTip mode (initiated by pressing the Alt key).  Once the Alt-key is pressed, you can pres the designated KeyTip to select that tool and/or show any sub-tools or its dropdown.
        /// </para>
        /// </remarks>
		/// <exception cref="InvalidOperationException">If the tool belongs to a toolbar that is locked because the <see cref="UltraToolbarsManager.UseLargeImagesWhenDocked"/> property is set to true and the toolbar is docked.</exception>
		[LocalizedDescription("LD_ToolPropsBase_P_KeyTip")]
		[LocalizedCategory("LC_Data")]
		[Localizable(true)]
        public string KeyTip
		{
			get { return this.keyTip; }

			set
			{
                // The key tip is normalised, through ref, before comparing, so two inputs that
                // normalise alike raise no change.
                ToolbarsManagerUtilities.ValidateKeyTip(ref value);

				if (value != this.keyTip)
				{
					this.VerifyCanBeModified();
					this.keyTip = value;
                    this.NotifyPropChange(PropertyIds.KeyTip);
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="KeyTip"/> property needs to be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeKeyTip()
		{
            // Only null is the default. An empty key tip, if validation keeps it, is still
            // written.
            return this.keyTip != null;
		}

		/// <summary>
		/// Reset the property to its default value.  This resets the object to an initial state and releases all referenes held by this object to other objects.
		/// </summary>
		/// <seealso cref="KeyTip"/>
		/// <exception cref="InvalidOperationException">If the tool belongs to a toolbar that is locked because the <see cref="UltraToolbarsManager.UseLargeImagesWhenDocked"/> property is set to true and the toolbar is docked.</exception>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetKeyTip()
		{
            // This can throw on a locked tool.
            this.KeyTip = null;
		}

		#endregion KeyTip

		#region MaxWidth

		/// <summary>
		/// Returns or sets the maximium width in pixels of the tool in the toolbar.
		/// </summary>
		/// <value>The maximium width in pixels of the tool in the toolbar.</value>
		/// <remarks>
		/// <para class="body">This property has no affect on <see cref="ToolbarBase"/> tools, <see cref="StateButtonTool"/> tools, <see cref="PopupMenuTool"/> tools, and <see cref="ControlContainerTool"/> tools.</para>
		/// <seealso cref="ToolBase.WidthResolved"/>
		/// </remarks>
		/// <exception cref="InvalidOperationException">If the tool belongs to a toolbar that is locked because the <see cref="UltraToolbarsManager.UseLargeImagesWhenDocked"/> property is set to true and the toolbar is docked.</exception>
		/// <exception cref="InvalidOperationException">If the toolbar this object belongs to does not have <see cref="ToolOrientation"/> set to 'horizontal'</exception>
		[LocalizedDescription("LD_ToolPropsBase_P_MaxWidth")]
		[LocalizedCategory("LC_Appearance")]
		public int MaxWidth
		{
			get
			{
				// When the tool does not support width properties, all three width getters report
				// the resolved width instead of the stored field, so a caller sees the width in
				// effect rather than -1.
				if ( this.Tool != null && !this.Tool.ShouldSerializeWidthProperties )
					return this.Tool.WidthResolved;

				return this.maxWidth;
			}

			set
			{
				// Setting a width on a tool that does not support width properties throws, even
				// when the value equals the stored one, because this check runs before the
				// equality test.
				if ( this.Tool != null && !this.Tool.ShouldSerializeWidthProperties )
					throw new InvalidOperationException( SR.GetString("LER_Exception_7", this.Tool.GetType().ToString() ) );

				if ( value != this.maxWidth )
				{
					this.VerifyCanBeModified();
					this.maxWidth = value;
					this.NotifyPropChange( PropertyIds.MaxWidth );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="MaxWidth"/> property needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeMaxWidth()
		{
			// Min width omits the ShouldSerializeWidthProperties check that max width and width
			// have, so a stored min width is written whenever a tool is attached and the value is
			// not -1.
			return this.Tool != null && this.Tool.ShouldSerializeWidthProperties && this.maxWidth != -1;
		}

		/// <summary>
		/// Reset the property to its default value.  This resets the object to an initial state and releases all referenes held by this object to other objects.
		/// </summary>
		/// <seealso cref="MaxWidth"/>
		/// <exception cref="InvalidOperationException">If the tool belongs to a toolbar that is locked because the <see cref="UltraToolbarsManager.UseLargeImagesWhenDocked"/> property is set to true and the toolbar is docked.</exception>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetMaxWidth()
		{
			// This dereferences Tool without a null check, unlike the getters and setters, so it
			// needs an attached tool. When widths are unsupported, the reset does nothing instead
			// of hitting the throwing setter.
			if ( this.Tool.ShouldSerializeWidthProperties )
				this.MaxWidth = -1;
		}

		#endregion MaxWidth

		#region MinWidth

		/// <summary>
		/// Returns or sets the minimum width in pixels of the tool in the toolbar.
		/// </summary>
		/// <value>The minimum width in pixels of the tool in the toolbar.</value>
		/// <remarks>
		/// <para class="body">This property has no affect on <see cref="ToolbarBase"/> tools, <see cref="StateButtonTool"/> tools, <see cref="PopupMenuTool"/> tools, and <see cref="ControlContainerTool"/> tools.</para>
		/// <seealso cref="ToolBase.WidthResolved"/>
		/// </remarks>
		/// <exception cref="InvalidOperationException">If the tool belongs to a toolbar that is locked because the <see cref="UltraToolbarsManager.UseLargeImagesWhenDocked"/> property is set to true and the toolbar is docked.</exception>
		/// <exception cref="InvalidOperationException">If the toolbar this object belongs to does not have <see cref="ToolOrientation"/> set to 'horizontal'</exception>
		[LocalizedDescription("LD_ToolPropsBase_P_MinWidth")]
		[LocalizedCategory("LC_Appearance")]
		public int MinWidth
		{
			get
			{
				if ( this.Tool != null && !this.Tool.ShouldSerializeWidthProperties )
					return this.Tool.WidthResolved;

				return this.minWidth;
			}

			set
			{
				if ( this.Tool != null && !this.Tool.ShouldSerializeWidthProperties )
					throw new InvalidOperationException( SR.GetString("LER_Exception_8", this.Tool.GetType().ToString() ) );

				if ( value != this.minWidth )
				{
					this.VerifyCanBeModified();
					this.minWidth = value;
					this.NotifyPropChange( PropertyIds.MinWidth );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="MinWidth"/> property needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeMinWidth()
		{
			// Unlike max width, this has no ShouldSerializeWidthProperties check, so a stored min
			// width is written for any attached tool whose value is not -1.
			return this.Tool != null && this.minWidth != -1;
		}

		/// <summary>
		/// Reset the property to its default value.  This resets the object to an initial state and releases all referenes held by this object to other objects.
		/// </summary>
		/// <seealso cref="MinWidth"/>
		/// <exception cref="InvalidOperationException">If the tool belongs to a toolbar that is locked because the <see cref="UltraToolbarsManager.UseLargeImagesWhenDocked"/> property is set to true and the toolbar is docked.</exception>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetMinWidth()
		{
			if ( this.Tool.ShouldSerializeWidthProperties )
				this.MinWidth = -1;
		}

		#endregion MinWidth

		#region Width

		/// <summary>
		/// Returns or sets the width in pixels of the tool in the toolbar.
		/// </summary>
		/// <value>The width in pixels of the tool in the toolbar.</value>
		/// <remarks>
		/// <para class="body">This property has no affect on <see cref="ToolbarBase"/> tools, <see cref="StateButtonTool"/> tools, <see cref="PopupMenuTool"/> tools, and <see cref="ControlContainerTool"/> tools.</para>
		/// <seealso cref="ToolBase.WidthResolved"/>
		/// </remarks>
		/// <exception cref="InvalidOperationException">If the tool belongs to a toolbar that is locked because the <see cref="UltraToolbarsManager.UseLargeImagesWhenDocked"/> property is set to true and the toolbar is docked.</exception>
		/// <exception cref="InvalidOperationException">If the toolbar this object belongs to does not have <see cref="ToolOrientation"/> set to 'horizontal'</exception>
		[LocalizedDescription("LD_ToolPropsBase_P_Width")]
		[LocalizedCategory("LC_Appearance")]
		public int Width
		{
			get
			{
				if ( this.Tool != null && !this.Tool.ShouldSerializeWidthProperties )
					return this.Tool.WidthResolved;

				return this.width;
			}

			set
			{
				if ( this.Tool != null && !this.Tool.ShouldSerializeWidthProperties )
					throw new InvalidOperationException( SR.GetString("LER_Exception_9", this.Tool.GetType().ToString() ) );

				if ( value != this.width )
				{
					this.VerifyCanBeModified();
					this.width = value;
					this.NotifyPropChange( PropertyIds.Width );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Width"/> property needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeWidth()
		{
			// Width counts as set when it is zero or more, while max and min width only compare
			// against -1. So a width of -5 is stored but never written.
			return this.Tool != null && this.Tool.ShouldSerializeWidthProperties && this.width >= 0;
		}

		/// <summary>
		/// Reset the property to its default value.  This resets the object to an initial state and releases all referenes held by this object to other objects.
		/// </summary>
		/// <seealso cref="Width"/>
		/// <exception cref="InvalidOperationException">If the tool belongs to a toolbar that is locked because the <see cref="UltraToolbarsManager.UseLargeImagesWhenDocked"/> property is set to true and the toolbar is docked.</exception>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetWidth()
		{
			if ( this.Tool.ShouldSerializeWidthProperties )
				this.Width = -1;
		}

		#endregion Width

        #region Notification Badge Settings

        /// <summary>
		/// Returns or sets an object containing settings related to the notification badge feature.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolPropsBase_P_NotificationBadgeSettings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ToolNotificationBadgeSettings NotificationBadgeSettings {
			get {
				// The badge settings are created on first read without an owner, unlike the
				// appearances. Reading the property makes HasNotificationBadgeSettings true.
				if (this.notificationBadgeSettings == null) {
					this.notificationBadgeSettings = new ToolNotificationBadgeSettings();
					this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.notificationBadgeSettings;
			}

			set {
				// When replacing the instance, the handler is unhooked from the old one and hooked
				// to the new one, so only the current instance reports changes. No modification
				// check is made here.
				if (this.notificationBadgeSettings != value) {
					if (this.notificationBadgeSettings != null)
						this.notificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					this.notificationBadgeSettings = value;

					if (this.notificationBadgeSettings != null)
						this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					this.NotifyPropChange(PropertyIds.NotificationBadgeSettings);
				}
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if the <see cref="NotificationBadgeSettings"/> property is set to a non-empty <see cref="ToolNotificationBadgeSettings"/> object.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasNotificationBadgeSettings {
			get {
				return this.notificationBadgeSettings != null;
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if we should serialize the <see cref="NotificationBadgeSettings"/> property.
		/// </summary>
		public bool ShouldSerializeNotificationBadgeSettings() {
			return this.notificationBadgeSettings != null && this.notificationBadgeSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="NotificationBadgeSettings"/> property to null.
		/// </summary>
		public void ResetNotificationBadgeSettings() {
			// Setting null releases the instance; the next read of the property creates a fresh
			// default one.
			this.NotificationBadgeSettings = null;
		}

		/// <summary>
		/// The text of the notification badge.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// If <see cref="NotificationBadgeText"/> is null or equal to <see cref="String.Empty"/>, the notification badge is shown as a small dot.  Otherwise the text is shown within the notification badge, adjusted accordingly so that the text fits.
		/// </para>
		/// </remarks>
		[Localizable(true)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolPropsBase_P_NotificationBadgeText")]
		public string NotificationBadgeText {
			get { return this.notificationBadgeText; }
			set {
				// The badge text has no normalisation. Null and empty differ here, so switching
				// between them raises a change even though both show a dot.
				if (this.NotificationBadgeText != value) {
					this.VerifyCanBeModified();
					this.notificationBadgeText = value;
					this.NotifyPropChange(PropertyIds.NotificationBadgeText);
				}
			}
		}

		/// <summary>
		/// Returns a boolean value indicating if we should serialize the <see cref="NotificationBadgeText"/> property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected internal bool ShouldSerializeNotificationBadgeText() {
			// Null and empty text are both left out of serialization, so an empty value comes back
			// as null.
			return !ToolbarsManagerUtilities.IsNullOrEmpty(this.NotificationBadgeText);
		}

		/// <summary>
		/// Resets the <see cref="NotificationBadgeText"/> property to null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNotificationBadgeText() {
			this.NotificationBadgeText = null;
		}

		#endregion // Notification Badge Settings

        #region Reset

        /// <summary>
		/// Reset the properties of the object and restores all default values.
		/// </summary>
		public virtual void Reset()
		{
			// Resets follow the same routes as the individual Reset methods. Caption, display
			// style, width and key tip use setters that can throw on a locked tool, and the width
			// resets need an attached tool.
			this.ResetAppearancesSmall();
			this.ResetAppearancesLarge();
			this.ResetCaption();
			this.ResetDisplayStyle();
			this.ResetMaxWidth();
			this.ResetMinWidth();
			this.ResetTag();
			this.ResetWidth();
            this.ResetKeyTip();

			this.ResetNotificationBadgeText();
			this.ResetNotificationBadgeSettings();
		}
        #endregion Reset

        #region ShouldSerialize
		/// <summary>
		/// Returns true if the <see cref="ToolPropsBase"/> instance needs to be serialized.
		/// </summary>
		protected internal virtual bool ShouldSerialize()
		{
			// Short-circuits on the first non-default value; the order only affects cost, not the
			// result.
			return	this.ShouldSerializeAppearancesSmall()	||
				this.ShouldSerializeAppearancesLarge()	||
				this.ShouldSerializeCaption()			||
				this.ShouldSerializeDisplayStyle()		||
				this.ShouldSerializeMaxWidth()			||
				this.ShouldSerializeMinWidth()			||
				this.ShouldSerializeTag()				||
				this.ShouldSerializeKeyTip()			||
				this.ShouldSerializeWidth()				||
				this.ShouldSerializeNotificationBadgeText() ||
				this.ShouldSerializeNotificationBadgeSettings();
		}
        #endregion ShouldSerialize

        #region BumpToolMetricsVersion
		/// <summary>
		/// Invokes <see cref="SharedProps.BumpMetricsVersion"/>.
		/// </summary>
		internal void BumpToolMetricsVersion()
		{
			// The shared settings own the metrics version directly; instance settings reach it
			// through their tool. With no tool attached, nothing is bumped.
			if ( this is SharedProps )
				((SharedProps)this).BumpMetricsVersion();
			else if ( this.Tool != null )
				this.Tool.SharedProps.BumpMetricsVersion();
		}

        #endregion BumpToolMetricsVersion

        #region Initialize
		/// <summary>
		/// Initializes the tool.
		/// </summary>
		/// <param name="tool">Tool to initialize.</param>
		internal virtual void Initialize( ToolBase tool )
		{
			// Call initialize for the appearance properties
			//
			if ( this.appearancesSmall != null )
			{
				this.appearancesSmall.Initialize( this );
				this.appearancesSmall.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( this.appearancesLarge != null )
			{
				this.appearancesLarge.Initialize( this );
				this.appearancesLarge.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			// Badge settings from deserialization need the same hookup. This has no Initialize
			// call, since the badge settings are created without an owner.
			if (this.notificationBadgeSettings != null)
				this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}
        #endregion Initialize

        #region InitializeFrom
		internal void InitializeFrom( ToolPropsBase sourceProps )
		{
			// Appearances are copied into this object's own lazily created instances rather than
			// shared, so later edits on either side stay separate.
			if ( sourceProps.HasAppearancesSmall )
				this.AppearancesSmall.InitializeFrom( sourceProps.AppearancesSmall );

			if ( sourceProps.HasAppearancesLarge )
				this.AppearancesLarge.InitializeFrom( sourceProps.AppearancesLarge );

			// These fields are written directly, bypassing the setters, so no modification check
			// or change notification happens while copying.
			this.displayStyle = sourceProps.DisplayStyle;

			// Widths are copied only when the source keeps its own values. Otherwise the source
			// getters would return its resolved width, and that would be stored here as an
			// explicit width.
			if ( sourceProps.Tool == null || sourceProps.Tool.ShouldSerializeWidthProperties )
			{
				// These go through the source's public getters, so with no source tool they return
				// the raw fields, including -1 for unset.
				this.maxWidth = sourceProps.MaxWidth;
				this.minWidth = sourceProps.MinWidth;
				this.width = sourceProps.Width;
			}

			this.caption = sourceProps.Caption;

			this.tagValue = sourceProps.Tag;

			this.notificationBadgeText = sourceProps.NotificationBadgeText;

			if (sourceProps.HasNotificationBadgeSettings) {
				// The badge settings are cloned so the two props objects never share one instance.
				// This subscribes without unhooking any instance already held here.
				this.notificationBadgeSettings = (ToolNotificationBadgeSettings)sourceProps.notificationBadgeSettings.Clone();
				this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}
        #endregion InitializeFrom

		#region MergeAppearance
		internal void MergeAppearance( ToolBase.AppearanceResolutionPhase phase, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, 
			bool largeImages, bool onMenu, bool onToolbar, bool onRibbonGroup )
		{
			// Large-image settings apply only when large images are requested; there is no
			// fallback to the small ones. A missing object for the chosen size contributes
			// nothing.
			ToolAppearances toolAppearances = largeImages ? 
				this.HasAppearancesLarge ? this.AppearancesLarge : null : 
				this.HasAppearancesSmall ? this.AppearancesSmall : null;
			
			switch (phase)
			{
				// Within each phase, menu wins over toolbar and toolbar over ribbon group. The
				// general appearance is used only when none of the three flags is set.
				case ToolBase.AppearanceResolutionPhase.Tool:
					{
						// The placement-specific appearance is not combined with the general one
						// here; only one of them is merged per call.
						if (onMenu) 
						{
							if (toolAppearances != null && toolAppearances.HasAppearanceOnMenu)
								toolAppearances.AppearanceOnMenu.MergeData(ref appearance, ref requestedProps); 
						}
						else if (onToolbar) 
						{
							if (toolAppearances != null && toolAppearances.HasAppearanceOnToolbar)
								toolAppearances.AppearanceOnToolbar.MergeData(ref appearance, ref requestedProps);
						}
						else if (onRibbonGroup) 
						{
							if (toolAppearances != null && toolAppearances.HasAppearanceOnRibbonGroup)
								toolAppearances.AppearanceOnRibbonGroup.MergeData(ref appearance, ref requestedProps);
						}
						else 
						{
							if (toolAppearances != null && toolAppearances.HasAppearance)
								toolAppearances.Appearance.MergeData(ref appearance, ref requestedProps); 
						}
					}
					break;
				case ToolBase.AppearanceResolutionPhase.HotTrack:
					{
						if (onMenu) 
						{
							if (toolAppearances != null && toolAppearances.HasHotTrackAppearanceOnMenu)
								toolAppearances.HotTrackAppearanceOnMenu.MergeData(ref appearance, ref requestedProps); 
						}
						else if (onToolbar) 
						{
							if (toolAppearances != null && toolAppearances.HasHotTrackAppearanceOnToolbar)
								toolAppearances.HotTrackAppearanceOnToolbar.MergeData(ref appearance, ref requestedProps);
						}
						else if (onRibbonGroup) 
						{
							if (toolAppearances != null && toolAppearances.HasHotTrackAppearanceOnRibbonGroup)
								toolAppearances.HotTrackAppearanceOnRibbonGroup.MergeData(ref appearance, ref requestedProps);
						}
						else 
						{
							if (toolAppearances != null && toolAppearances.HasHotTrackAppearance)
								toolAppearances.HotTrackAppearance.MergeData(ref appearance, ref requestedProps); 
						}
					}
					break;
				case ToolBase.AppearanceResolutionPhase.Pressed:
					{
						if (onMenu) 
						{
							if (toolAppearances != null && toolAppearances.HasPressedAppearanceOnMenu)
								toolAppearances.PressedAppearanceOnMenu.MergeData(ref appearance, ref requestedProps); 
						}
						else if (onToolbar) 
						{
							if (toolAppearances != null && toolAppearances.HasPressedAppearanceOnToolbar)
								toolAppearances.PressedAppearanceOnToolbar.MergeData(ref appearance, ref requestedProps);
						}
						else if (onRibbonGroup) 
						{
							if (toolAppearances != null && toolAppearances.HasPressedAppearanceOnRibbonGroup)
								toolAppearances.PressedAppearanceOnRibbonGroup.MergeData(ref appearance, ref requestedProps);
						}
						else 
						{
							if (toolAppearances != null && toolAppearances.HasPressedAppearance)
								toolAppearances.PressedAppearance.MergeData(ref appearance, ref requestedProps); 
						}
					}
					break;
			}
		}
		#endregion MergeAppearance

        #region VerifyCanBeModified
		/// <summary>
		/// Verifies if the properties of this subobject can be modified
		/// </summary>
        /// <exception cref="InvalidOperationException">If the tool belongs to a toolbar that is locked because the <see cref="UltraToolbarsManager.UseLargeImagesWhenDocked"/> property is set to true and the toolbar is docked.</exception>
        internal void VerifyCanBeModified()
		{
			// Props without an attached tool are never locked, so edits before the tool is
			// attached always pass.
			if ( this.Tool != null )
				this.Tool.VerifyCanBeModified();
		}
        #endregion VerifyCanBeModified

        #region DirtyMetricsIfNeeded
		private void DirtyMetricsIfNeeded( PropChangeInfo change )
		{
			// The change may have bubbled up through nested sub-objects; the trigger is the
			// innermost change, so the check below sees the appearance property that actually
			// changed, not the wrapper.
			PropChangeInfo trigger = change.FindTrigger( null );

			if ( trigger.PropId is AppearancePropIds )
			{
				AppearancePropIds id = (AppearancePropIds)trigger.PropId;

				// Only font and border changes alter the space a tool needs, so only they bump the
				// metrics version; colour or image changes leave cached sizes valid.
				if ( AppearancePropIds.FontData == id || AppearancePropIds.BorderColor == id )
					this.BumpToolMetricsVersion();
			}
		}
        #endregion DirtyMetricsIfNeeded

        #region Abstract Method and Properties
        
        /// <summary>
		/// Returns the instance of <see cref="ToolBase"/> that this object is related to.
		/// </summary>
		protected internal abstract ToolBase Tool { get; }

        /// <summary>
        /// Returns the instance of <see cref="UltraToolbarsManager"/> that this object is related to.
        /// </summary>
        protected internal abstract UltraToolbarsManager ToolbarsManager { get; }

        #endregion Abstract Method and Properties
	}
}
