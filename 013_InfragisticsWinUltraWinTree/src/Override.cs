namespace Infragistics.Win.UltraWinTree
{
	using System;
	using System.ComponentModel;
	using Infragistics.Win;
    using System.Collections;
    using System.Runtime.Serialization;
    using System.Security;
    using System.Security.Permissions;
    using Infragistics.Win.UltraWinTree.Design;
    using System.Windows.Forms;
    using Infragistics.Win.Notifications;
    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;

	/// <summary>
	/// Object used to specify overrides for tree nodes and the user interface.
	/// </summary>
	[TypeConverter(typeof(Override.OverrideTypeConverter))]
	[Serializable]
	public class Override : SubObjectBase, System.Runtime.Serialization.ISerializable, System.Runtime.Serialization.IDeserializationCallback, INotificationBadgeSettingsOwner
	{
		#region OverrideTypeConverter

		public sealed class OverrideTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Returns whether this converter can convert an object to the given type.
			/// </summary>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
					return true;

				return base.CanConvertTo (context, destinationType);
			}

			/// <summary>
			/// Convert this object to another Type.
			/// </summary>
			public override object ConvertTo(
				ITypeDescriptorContext context, 
				System.Globalization.CultureInfo culture, 
				object value, 
				Type destinationType)
			{
				if ( null == destinationType )
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_12"));

				// The designer rebuilds the override through the parameterless constructor with no
				// arguments. The third argument is false, so its properties are serialized
				// separately instead of being fully described by the constructor call.
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) && value is Override )
				{
					Override column = (Override)value;
					System.Reflection.ConstructorInfo ci = value.GetType( ).GetConstructor( new Type[] { } );
					if ( ci != null )
						return new System.ComponentModel.Design.Serialization.InstanceDescriptor( ci, new object[] { }, false );
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}
		}

		#endregion // OverrideTypeConverter

		#region Constructors//

		/// <summary>
		/// Initializes a new instance of the Override class.
		/// </summary>
		public Override()
		{		
			this.Reset();
		}

        /// <summary>
        /// Override constructor.
        /// </summary>
        /// <param name="treeControl">UltraTree control</param>
        public Override( UltraTree treeControl )
        {
            // The control is stored before Reset so that any appearance work during reset already
            // sees the owning control.
            this.treeControl = treeControl;

            this.Reset( );
        }

		#endregion //Constructors

        #region BorderStyleNode

        /// <summary>
		/// Returns/Sets the node border style.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>BorderStyleNode</b> property determines the appearance of the border that will appear around every unselected node.</p>
		/// </remarks>
		[LocalizedDescription("LD_Override_P_BorderStyleNode")]
        [LocalizedCategory("LC_Appearance")]
        public UIElementBorderStyle BorderStyleNode
        {
            get
            {
                return this.borderStyleNode;
            }

            set
            {
                if (value != this.borderStyleNode)
                {
                    // Undefined enum values are rejected before storage. Reset assigns Default,
                    // which passes this check.
                    if (!Enum.IsDefined(typeof(UIElementBorderStyle), value))
                        throw new ArgumentException(SR.GetString("LE_ArgumentException_9"));                    
                    
                    this.borderStyleNode = value;
                    this.NotifyPropChange(PropertyIds.BorderStyleNode);
                }
            }
        }

		/// <summary>
		/// Indicates whether the property's value is different from its default value and needs to be serialized.
		/// </summary>
		/// <returns>True if the property needs to be serialized</returns>
        public bool ShouldSerializeBorderStyleNode()
        {
            return this.borderStyleNode != UIElementBorderStyle.Default;
        }

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBorderStyleNode()
        {
            this.BorderStyleNode = UIElementBorderStyle.Default;
        }

        #endregion BorderStyleNode

		#region ItemHeight

		/// <summary>
		/// Returns/Sets the height of the nodes in pixels.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>ItemHeight</b> property affects how the nodes appear in the tree and can specify the height of the nodes in pixels.</p>
		/// </remarks>
		[LocalizedDescription("LD_Override_P_ItemHeight")]
		[LocalizedCategory("LC_Appearance")]
		public int ItemHeight
		{
			get
			{
				return this.itemHeight;
			}

			set
			{
				if ( value != this.itemHeight )
				{
					this.itemHeight = value;
					this.NotifyPropChange( PropertyIds.ItemHeight );
				}
			}
		}

		/// <summary>
		/// Indicates whether the property's value is different from its default value and needs to be serialized.
		/// </summary>
		/// <returns>True if the property needs to be serialized</returns>
		public bool ShouldSerialize()
		{
			// This reports whether any setting differs from its default.
			return 
				this.ShouldSerializeActiveNodeAppearance() ||
				this.ShouldSerializeLabelEditAppearance() ||
				this.ShouldSerializeDrawImageBackground() ||
				this.ShouldSerializeGlyphPadding() ||
                this.ShouldSerializeAllowAutoDragExpand() ||
				this.ShouldSerializeAllowDelete() ||
				this.ShouldSerializeAllowCopy() ||
				this.ShouldSerializeAllowCut() ||
				this.ShouldSerializeAllowPaste() ||
				this.ShouldSerializeBorderStyleNode() ||
				this.ShouldSerializeEditorControl() ||
				this.ShouldSerializeEditorComponent() ||
				this.ShouldSerializeExpandedNodeAppearance() ||
				this.ShouldSerializeHotTracking() ||
				this.ShouldSerializeHotTrackingNodeAppearance() ||
				this.ShouldSerializeImageSize() ||
				this.ShouldSerializeItemHeight() ||
				this.ShouldSerializeLabelEdit() ||
				this.ShouldSerializeNodeAppearance() ||
				this.ShouldSerializeNodeDoubleClickAction() ||
				this.ShouldSerializeNodeSpacingAfter() ||
				this.ShouldSerializeNodeSpacingBefore() ||
				this.ShouldSerializeMaxLabelWidth() ||
				this.ShouldSerializeMaxLabelHeight() ||
				this.ShouldSerializeMultiline() ||
				this.ShouldSerializeShowEditorButtons() ||
				this.ShouldSerializeUseEditor() ||
				this.ShouldSerializeNodeStyle() ||
				this.ShouldSerializeReserveCheckBoxSpace() ||
				this.ShouldSerializeReserveImageSpace() ||
				this.ShouldSerializeSelectedNodeAppearance() ||
				this.ShouldSerializeSelectionType() ||
				this.ShouldSerializeShowExpansionIndicator() ||
				this.ShouldSerializeSort() ||
				this.ShouldSerializeSortComparer() ||
				this.ShouldSerializeTag() ||
                this.ShouldSerializeTipStyleNode() ||
                this.ShouldSerializeNotificationBadgeSettings( ) ||
             this.ShouldSerializeColumnSet() ||
             this.ShouldSerializeShowColumns() ||
                this.ShouldSerializeCellClickAction();
        }

		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void Reset()
		{
			// This order matters for the constructors. Setting itemHeight to -1 through the setter
			// raises a notification even on a fresh object, since the field starts at 0.
			this.ResetItemHeight();
			this.ResetActiveNodeAppearance();
			this.ResetExpandedNodeAppearance();
			this.ResetHotTrackingNodeAppearance();
			this.ResetNodeAppearance();
			this.ResetSelectedNodeAppearance();
			// The appearances are reset twice: this pass raises notifications, and
			// ResetAppearanceHolders resets them again silently. Both do nothing while the holder
			// array is null.
			this.ResetAppearances();
            this.ResetAppearanceHolders();
			this.ResetSelectionType();
			this.ResetNodeStyle();
            this.ResetBorderStyleNode();
			this.ResetImageSize();
			this.ResetLabelEdit();
			this.ResetReserveCheckBoxSpace();
			this.ResetReserveImageSpace();
			this.ResetSortComparer();
			this.ResetShowExpansionIndicator();
			this.ResetHotTracking();
			this.ResetNodeDoubleClickAction();
			this.ResetSort();
			this.ResetAllowAutoDragExpand();
            this.ResetTipStyleNode();
			this.ResetDrawImageBackground();
			this.ResetAllowDelete();
			this.ResetAllowCopy();
			this.ResetAllowCut();
			this.ResetAllowPaste();
            this.ResetEditor();
            this.ResetEditorControl();
            this.ResetEditorComponent();
            this.ResetNodeSpacingAfter();
            this.ResetNodeSpacingBefore();
            this.ResetMaxLabelWidth();
            this.ResetMaxLabelHeight();
            this.ResetMultiline();
            this.ResetShowEditorButtons();
            this.ResetUseEditor();
            this.ResetNotificationBadgeSettings( );
            this.ResetColumnSet();
            this.ResetShowColumns();
            this.ResetCellClickAction();
        }

		#endregion //ItemHeight

		#region Cleanup//

		/// <summary>
		/// Called during disposal of UltraTree to clean up resources.
		/// </summary>
		protected override void OnDispose()
		{
			// Each holder is unhooked before it is reset, so the reset cannot raise notifications
			// back into this disposing object.
			if ( null != this.appearanceHolders )
			{
                for ( int i = 0; i < this.appearanceHolders.Length; i++ )
                {
                    if ( null != this.appearanceHolders[i] )
                    {
                        this.appearanceHolders[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                        this.appearanceHolders[i].Reset( );

                        this.appearanceHolders[i] = null;
                    }
                }
			}

            if ( null != this.columnSet )
            {
                this.columnSet.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.columnSet = null;
            }

            if ( null != this.notificationBadgeSettings )
            {
                // Disposing happens before unhooking, so any notification raised during Dispose
                // still reaches this object.
                this.notificationBadgeSettings.Dispose();
                this.notificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.notificationBadgeSettings = null;
            }

			base.OnDispose();
		}

		#endregion //Cleanup

		#region ToString//

		/// <summary>
		/// Returns a string that represents the current Override object
		/// </summary>
		public override string ToString()
		{
			// An empty string keeps the expandable property grid row from showing a type name.
			return string.Empty;
		}

		#endregion //ToString//

		#region Appearance support///

		/// <summary>
		/// Determines whether to serialize Appearances collection
		/// </summary>
		protected bool ShouldSerializeAppearanceHolders()
		{
			if ( null != this.appearanceHolders )
			{
				for ( int i = 0; i < this.appearanceHolders.Length; i++ )
				{
					if ( null != this.appearanceHolders[i] && this.appearanceHolders[i].ShouldSerialize( ) )
						return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Resets all Appearances to default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearanceHolders()
		{
			if (null != this.appearanceHolders)
			{
				for (int i = 0; i < this.appearanceHolders.Length; i++)
				{
					AppearanceHolder appearanceHolder = this.appearanceHolders[i];

					if (appearanceHolder != null)
						appearanceHolder.Reset();
				}
			}
		}

		/// <summary>
		/// Resets all Appearances in certain range to default value    
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearances()
		{
			// Every non-null slot is reset through ResetAppearance, so each one raises its own
			// Appearance notification. ResetAppearanceHolders resets the same slots without
			// notifying.
			AppearanceHolder[] appearanceHolders = this.appearanceHolders;
			
			if (null != appearanceHolders)
			{
				for (int i = 0; i < appearanceHolders.Length; i++)
				{
					if (null != appearanceHolders[i])
						ResetAppearance((OverrideAppearanceIndex)i);
				}
			}
		}

		/// <summary>
		/// This array is indexed by OverrideAppearanceIndex and must list ids in the same order as
		/// that enum and as the six-slot holder array.
		/// </summary>
		private static readonly PropertyIds[] AppearancePropIds = new PropertyIds[] {
			PropertyIds.ActiveNodeAppearance,
			PropertyIds.ExpandedNodeAppearance,
			PropertyIds.HotTrackingNodeAppearance,
			PropertyIds.NodeAppearance,
			PropertyIds.SelectedNodeAppearance,
			PropertyIds.LabelEditAppearance
		};

		/// <summary>
		/// Values are slot positions in appearanceHolders and also the serialized entry names;
		/// LabelEdit must remain the last member because NumOfAppearances is derived from it.
		/// </summary>
		internal enum OverrideAppearanceIndex
		{
			ActiveNode,
			ExpandedNode,
			HotTrackingNode,
			Node,
			SelectedNode,
			LabelEdit,
		}

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		private AppearanceHolder[] AppearanceHolders
		{
			get
			{
				if (null == this.appearanceHolders)
				{
					// The array is created on first use with a fixed six slots, one per
					// OverrideAppearanceIndex. The holders inside are created lazily by
					// GetAppearance and SetAppearance.
					this.appearanceHolders = new AppearanceHolder[6];
				}

				return this.appearanceHolders;
			}
		}

		/// <summary>
		/// MemberwiseClone copies every field, so reference fields such as treeControl, columnSet,
		/// notificationBadgeSettings and sortComparer are shared with the source. Only the
		/// appearance holders are cloned per slot.
		/// </summary>
		internal Override Clone()
		{
			Override clone = (Override)base.MemberwiseClone();

			clone.itemHeight = this.itemHeight;
			clone.selectType = this.selectType;

			if ( null != this.appearanceHolders )
			{
				clone.appearanceHolders = new AppearanceHolder[this.appearanceHolders.Length];

				for ( int i = 0; i < this.appearanceHolders.Length; i++ )
				{
					if ( null != this.appearanceHolders[i] )
						clone.appearanceHolders[i] = this.appearanceHolders[i].Clone( );
					else
						clone.appearanceHolders[i] = null;
				}
			}
			return clone;
		}

		/// <summary>
		/// The properties are assigned through their setters and raise change notifications on this
		/// instance. The editor, spacing and label fields are copied directly without notifying.
		/// </summary>
		internal void CloneFrom(Override cloneOverride)
		{
			this.AllowDelete = cloneOverride.AllowDelete;
			this.BorderStyleNode = cloneOverride.BorderStyleNode;
			this.HotTracking = cloneOverride.HotTracking;
			this.ImageSize = cloneOverride.ImageSize;
			this.ItemHeight = cloneOverride.ItemHeight;
			this.LabelEdit = cloneOverride.LabelEdit;
			this.NodeDoubleClickAction = cloneOverride.NodeDoubleClickAction;
			this.NodeStyle = cloneOverride.NodeStyle;
			this.ReserveCheckBoxSpace = cloneOverride.ReserveCheckBoxSpace;
			this.ReserveImageSpace = cloneOverride.ReserveImageSpace;
			this.SelectionType = cloneOverride.SelectionType;
			this.ShowExpansionIndicator = cloneOverride.ShowExpansionIndicator;
			this.Sort = cloneOverride.Sort;
			this.Tag = cloneOverride.Tag;
            this.AllowAutoDragExpand = cloneOverride.AllowAutoDragExpand;
            this.DrawImageBackground = cloneOverride.DrawImageBackground;
            this.TipStyleNode = cloneOverride.TipStyleNode;

            this.editor = cloneOverride.editor;
            this.editorControl = cloneOverride.editorControl;
            this.editorControlName = cloneOverride.editorControlName;
            this.editorComponent = cloneOverride.editorComponent;
            this.editorComponentName = cloneOverride.editorComponentName;
            this.nodeSpacingAfter = cloneOverride.nodeSpacingAfter;
            this.nodeSpacingBefore = cloneOverride.nodeSpacingBefore;
            this.glyphPadding = cloneOverride.glyphPadding;
            this.maxLabelWidth = cloneOverride.maxLabelWidth;
            this.maxLabelHeight = cloneOverride.maxLabelHeight;
            this.multiline = cloneOverride.multiline;
            this.showEditorButtons = cloneOverride.showEditorButtons;
            this.useEditor = cloneOverride.useEditor;
            this.allowCopy = cloneOverride.allowCopy;
            this.allowCut = cloneOverride.allowCut;
            this.allowPaste = cloneOverride.allowPaste;

            // The badge settings are cloned only when the source has them; otherwise this instance
            // keeps its own. The property setter moves the SubObjectPropChanged subscription.
            if ( cloneOverride.HasNotificationBadgeSettings )
                this.NotificationBadgeSettings = cloneOverride.notificationBadgeSettings.Clone( ) as NotificationBadgeSettings;

			// With no source holders, this instance's existing appearances are left as they are
			// instead of being cleared.
			if (cloneOverride.appearanceHolders == null)
				return;

			// Each cloned holder is subscribed to SubObjectPropChanged so its changes are
			// forwarded.
			this.appearanceHolders = new AppearanceHolder[cloneOverride.appearanceHolders.Length];

			for( int i = 0; i < cloneOverride.appearanceHolders.Length; i++ )
			{
				if (null != cloneOverride.appearanceHolders[i])
				{
					this.appearanceHolders[i] = cloneOverride.appearanceHolders[i].Clone();
					this.appearanceHolders[i].SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				else
					this.appearanceHolders[i] = null;
			}
		}

		internal bool HasAppearance(OverrideAppearanceIndex index)
		{
			// This does not create a holder, unlike GetAppearance.
			return this.appearanceHolders != null &&
				this.appearanceHolders[(int)index] != null &&
				this.appearanceHolders[(int)index].HasAppearance;
		}

		internal bool ShouldSerializeAppearance(OverrideAppearanceIndex index)
		{
			// Short-circuiting keeps GetAppearance from allocating a holder for an empty slot.
			return this.HasAppearance(index) && this.GetAppearance(index).ShouldSerialize();
		}

		internal void ResetAppearance(OverrideAppearanceIndex index)
		{
			// An empty slot is skipped silently and raises no notification.
			if (null != this.appearanceHolders && null != this.appearanceHolders[(int)index])
			{
				this.appearanceHolders[(int)index].Reset();
				this.NotifyPropChange(PropertyIds.Appearance);
			}
		}
		
		/// <summary>
		/// Reading an appearance creates its holder, so reading alone allocates. Use HasAppearance
		/// to test without side effects.
		/// </summary>
		internal AppearanceBase GetAppearance(OverrideAppearanceIndex index)
		{
			if (null == this.AppearanceHolders[(int)index] )
			{
				this.AppearanceHolders[(int)index] = new AppearanceHolder( );
				this.appearanceHolders[(int)index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( null != this.treeControl )
			{
				// The holder's collection is refreshed from the current control on every read, so
				// appearances created before the control was attached pick it up.
				this.appearanceHolders[(int)index].Collection = this.treeControl.Appearances;
			}

			return this.AppearanceHolders[(int)index].Appearance;
		}

		private void SetAppearance(OverrideAppearanceIndex index, AppearanceBase appearance)
		{
			// A change is reported only when the slot is new, empty, or holds a different
			// appearance. Assigning the same instance again raises nothing.
			if (null == this.AppearanceHolders[(int)index] ||
				false == this.AppearanceHolders[(int)index].HasAppearance ||
				appearance != this.AppearanceHolders[(int)index].Appearance )
			{
				if (null == this.AppearanceHolders[(int)index])
				{
					this.AppearanceHolders[(int)index] = new AppearanceHolder( );
					this.appearanceHolders[(int)index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.treeControl )
				{
					this.appearanceHolders[(int)index].Collection = this.treeControl.Appearances;
				}
				
				this.AppearanceHolders[(int)index].Appearance = appearance;
				// A set reports the slot-specific property id, while ResetAppearance reports the
				// generic Appearance id.
				this.NotifyPropChange(Override.AppearancePropIds[(int)index]);
			}
		}

		
		/// <summary>
		/// Returns/Sets the appearance of the active node.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>ActiveNodeAppearance</b> property determines the appearance that will be applied to the active node.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_Override_P_ActiveNodeAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ActiveNodeAppearance
		{
			get
			{
                return this.GetAppearance( Override.OverrideAppearanceIndex.ActiveNode );
			}

			set
			{
                this.SetAppearance( Override.OverrideAppearanceIndex.ActiveNode, value );
			}
		}

		
		/// <summary>
		/// Returns a value indicating whether the ActiveNodeAppearance is set. 
		/// </summary>
		/// <remarks>
		/// <para class="body">The ActiveNodeAppearance property is set if any property of the Appearance object has been modified. This property can be used at design time to determine whether there is a value to unset via <see cref="ResetActiveNodeAppearance"/>.</para>
		/// </remarks>
		/// <seealso cref="ResetActiveNodeAppearance"/>
        /// <seealso cref="ActiveNodeAppearance"/>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_Override_P_HasActiveNodeAppearance")]
        [LocalizedCategory("LC_Data")]
		public bool HasActiveNodeAppearance
		{
			get
			{
                return this.HasAppearance( OverrideAppearanceIndex.ActiveNode );
			}
		}

		/// <summary>
		/// Indicates whether the property's value is different from its default value and needs to be serialized.
		/// </summary>
		/// <returns>True if the property needs to be serialized</returns>
		public bool ShouldSerializeActiveNodeAppearance()
		{
			return this.ShouldSerializeAppearance( OverrideAppearanceIndex.ActiveNode );
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="ActiveNodeAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetActiveNodeAppearance()
		{
			this.ResetAppearance( OverrideAppearanceIndex.ActiveNode );
		}

		/// <summary>
		/// Returns/Sets the appearance of an expanded node.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>ExpandedNodeAppearance</b> property determines the appearance that will be applied to expanded nodes.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_Override_P_ExpandedNodeAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ExpandedNodeAppearance
		{
			get
			{
                return this.GetAppearance( Override.OverrideAppearanceIndex.ExpandedNode );
			}

			set
			{
                this.SetAppearance( Override.OverrideAppearanceIndex.ExpandedNode, value );
			}
		}

		
		/// <summary>
		/// Returns a value indicating whether the ExpandedNodeAppearance is set. 
		/// </summary>
		/// <remarks>
		/// <para class="body">The ExpandedNodeAppearance property is set if any property of the Appearance object has been modified. This property can be used at design time to determine whether there is a value to unset via <see cref="ResetExpandedNodeAppearance"/>.</para>
		/// </remarks>
		/// <seealso cref="ResetExpandedNodeAppearance"/>
        /// <seealso cref="ExpandedNodeAppearance"/>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_Override_P_HasExpandedNodeAppearance")]
        [LocalizedCategory("LC_Data")]
		public bool HasExpandedNodeAppearance
		{
			get
			{
                return this.HasAppearance( OverrideAppearanceIndex.ExpandedNode );
			}
		}

		/// <summary>
		/// Indicates whether the property's value is different from its default value and needs to be serialized.
		/// </summary>
		/// <returns>True if the property needs to be serialized</returns>
		public bool ShouldSerializeExpandedNodeAppearance()
		{
			return this.ShouldSerializeAppearance( OverrideAppearanceIndex.ExpandedNode );
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="ExpandedNodeAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetExpandedNodeAppearance()
		{
			this.ResetAppearance( OverrideAppearanceIndex.ExpandedNode );
		}

		/// <summary>
		/// Returns/Sets the appearance used to highlight a node that is under the cursor.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>HotTrackingNodeAppearance</b> property determines the appearance that will be applied to a node when it is under the cursor.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_Override_P_HotTrackingNodeAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase HotTrackingNodeAppearance
		{
			get
			{
                return this.GetAppearance( Override.OverrideAppearanceIndex.HotTrackingNode );
			}

			set
			{
                this.SetAppearance( Override.OverrideAppearanceIndex.HotTrackingNode, value );
			}
		}

		
		/// <summary>
		/// Returns a value indicating whether the HotTrackingNodeAppearance is set. 
		/// </summary>
		/// <remarks>
		/// <para class="body">The HotTrackingNodeAppearance property is set if any property of the Appearance object has been modified. This property can be used at design time to determine whether there is a value to unset via <see cref="ResetHotTrackingNodeAppearance"/>.</para>
		/// </remarks>
		/// <seealso cref="ResetHotTrackingNodeAppearance"/>
        /// <seealso cref="HotTrackingNodeAppearance"/>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_Override_P_HasHotTrackingNodeAppearance")]
        [LocalizedCategory("LC_Data")]
		public bool HasHotTrackingNodeAppearance
		{
			get
			{
                return this.HasAppearance( OverrideAppearanceIndex.HotTrackingNode );
			}
		}

		/// <summary>
		/// Indicates whether the property's value is different from its default value and needs to be serialized.
		/// </summary>
		/// <returns>True if the property needs to be serialized</returns>
		public bool ShouldSerializeHotTrackingNodeAppearance()
		{
			return this.ShouldSerializeAppearance( OverrideAppearanceIndex.HotTrackingNode );
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="HotTrackingNodeAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackingNodeAppearance()
		{
			this.ResetAppearance( OverrideAppearanceIndex.HotTrackingNode );
		}

		/// <summary>
		/// Returns/Sets the appearance for a selected node.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>SelectedNodeAppearance</b> property determines the appearance that will be applied to selected nodes.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_Override_P_SelectedNodeAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase SelectedNodeAppearance
		{
			get
			{
                return this.GetAppearance( Override.OverrideAppearanceIndex.SelectedNode );
			}

			set
			{
                this.SetAppearance( Override.OverrideAppearanceIndex.SelectedNode, value );
			}
		}

		
		/// <summary>
		/// Returns a value indicating whether the SelectedNodeAppearance is set. 
		/// </summary>
		/// <remarks>
		/// <para class="body">The SelectedNodeAppearance property is set if any property of the Appearance object has been modified. This property can be used at design time to determine whether there is a value to unset via <see cref="ResetSelectedNodeAppearance"/>.</para>
		/// </remarks>
		/// <seealso cref="ResetSelectedNodeAppearance"/>
        /// <seealso cref="SelectedNodeAppearance"/>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable(false)]
		[LocalizedDescription("LD_Override_P_HasSelectedNodeAppearance")]
        [LocalizedCategory("LC_Data")]
		public bool HasSelectedNodeAppearance
		{
			get
			{
                return this.HasAppearance( OverrideAppearanceIndex.SelectedNode );
			}
		}

		/// <summary>
		/// Indicates whether the property's value is different from its default value and needs to be serialized.
		/// </summary>
		/// <returns>True if the property needs to be serialized</returns>
		public bool ShouldSerializeSelectedNodeAppearance()
		{
			return this.ShouldSerializeAppearance( OverrideAppearanceIndex.SelectedNode );
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="SelectedNodeAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSelectedNodeAppearance()
		{
			this.ResetAppearance( OverrideAppearanceIndex.SelectedNode );
		}

		/// <summary>
		/// Returns/Sets the normal appearance for a node.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>NodeAppearance</b> property determines the appearance that will be applied to nodes that are not selected, active, expanded, or highlighted because the mouse is over them.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_Override_P_NodeAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase NodeAppearance
		{
			get
			{
                return this.GetAppearance( Override.OverrideAppearanceIndex.Node );
			}

			set
			{
                this.SetAppearance( Override.OverrideAppearanceIndex.Node, value );
			}
		}

		
		/// <summary>
		/// Returns a value indicating whether the NodeAppearance is set. 
		/// </summary>
		/// <remarks>
		/// <para class="body">The NodeAppearance property is set if any property of the Appearance object has been modified. This property can be used at design time to determine whether there is a value to unset via <see cref="ResetNodeAppearance"/>.</para>
		/// </remarks>
		/// <seealso cref="ResetNodeAppearance"/>
        /// <seealso cref="NodeAppearance"/>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_Override_P_HasNodeAppearance")]
        [LocalizedCategory("LC_Data")]
		public bool HasNodeAppearance
		{
			get
			{
                return this.HasAppearance( OverrideAppearanceIndex.Node );
			}
		}

		/// <summary>
		/// Indicates whether the property's value is different from its default value and needs to be serialized.
		/// </summary>
		/// <returns>True if the property needs to be serialized</returns>
		public bool ShouldSerializeNodeAppearance()
		{
			return this.ShouldSerializeAppearance( OverrideAppearanceIndex.Node );
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="NodeAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNodeAppearance()
		{
			this.ResetAppearance( OverrideAppearanceIndex.Node );
		}


		/// <summary>
		/// Returns/Sets the appearance of the node label while it is in edit mode.
		/// </summary>
		/// <remarks>
		/// <p class="body"><b>LabelEditAppearance</b> sets the appearance of the node label while it is in edit mode.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_Override_P_LabelEditAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase LabelEditAppearance
		{
			get
			{
                return this.GetAppearance( Override.OverrideAppearanceIndex.LabelEdit );
			}

			set
			{
                this.SetAppearance( Override.OverrideAppearanceIndex.LabelEdit, value );
			}
		}

		
		/// <summary>
		/// Returns a value indicating whether the LabelEditAppearance is set. 
		/// </summary>
		/// <remarks>
		/// <para class="body">The LabelEditAppearance property is set if any property of the Appearance object has been modified. This property can be used at design time to determine whether there is a value to unset via <see cref="ResetLabelEditAppearance"/>.</para>
		/// </remarks>
		/// <seealso cref="ResetLabelEditAppearance"/>
        /// <seealso cref="LabelEditAppearance"/>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_Override_P_HasLabelEditAppearance")]
        [LocalizedCategory("LC_Data")]
		public bool HasLabelEditAppearance
		{
			get
			{
				return this.HasAppearance( OverrideAppearanceIndex.LabelEdit );
			}
		}

		/// <summary>
		/// Indicates whether the property's value is different from its default value and needs to be serialized.
		/// </summary>
		/// <returns>True if the property needs to be serialized</returns>
		public bool ShouldSerializeLabelEditAppearance()
		{
			return this.ShouldSerializeAppearance( OverrideAppearanceIndex.LabelEdit );
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="LabelEditAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLabelEditAppearance()
		{
			this.ResetAppearance( OverrideAppearanceIndex.LabelEdit );
		}

		#endregion //Appearance support

		#region ItemHeight methods

		/// <summary>
		/// Indicates whether the property's value is different from its default value and needs to be serialized.
		/// </summary>
		/// <returns>True if the property needs to be serialized</returns>
		public bool ShouldSerializeItemHeight()
		{
			// -1 means unset; any other value, including 0, is persisted.
			return this.itemHeight != -1;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="ItemHeight"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemHeight()
		{
			this.ItemHeight = -1;
		}

		#endregion //ItemHeight methods
        
		#region SelectionType

		/// <summary>
		/// Returns/Sets how node selection takes place.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>SelectionType</b> property defines how selection takes place.</p>
		/// </remarks>
		[LocalizedDescription("LD_Override_P_SelectionType")]
		[LocalizedCategory("LC_Behavior")]
		public SelectType SelectionType
		{
			get
			{
				return this.selectType;
			}
			set
			{
				if(value != this.selectType)
				{
					if ( !Enum.IsDefined( typeof( SelectType ), value ) )
						throw new ArgumentException(SR.GetString("LE_ArgumentException_10"));

					this.selectType = value;
					this.NotifyPropChange(PropertyIds.SelectType);
				}
			}
		}

		/// <summary>
		/// Indicates whether the property's value is different from its default value and needs to be serialized.
		/// </summary>
		/// <returns>True if the property needs to be serialized</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeSelectionType()
		{
			return this.selectType != SelectType.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="SelectionType"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSelectionType()
		{
			// The Reset methods that assign fields directly do not raise a change notification.
			// The ones that go through setters, such as ResetItemHeight and the spacing resets,
			// do.
			this.selectType = SelectType.Default;
		}
		#endregion //SelectionType

		#region GetObjectData

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.ShouldSerializeBorderStyleNode())
				Utils.SerializeProperty( info, "BorderStyleNode", this.BorderStyleNode );

			if (this.ShouldSerializeImageSize())
				Utils.SerializeProperty( info, "ImageSize", this.ImageSize );

			if (this.ShouldSerializeItemHeight())
				Utils.SerializeProperty( info, "ItemHeight", this.itemHeight );

			if (this.ShouldSerializeLabelEdit())
				Utils.SerializeProperty( info, "LabelEdit", this.LabelEdit );
			
			if (this.ShouldSerializeNodeStyle())
				Utils.SerializeProperty( info, "NodeStyle", this.NodeStyle );

			if (this.ShouldSerializeReserveCheckBoxSpace())
				Utils.SerializeProperty( info, "ReserveCheckBoxSpace", this.ReserveCheckBoxSpace );

			if (this.ShouldSerializeReserveImageSpace())
				Utils.SerializeProperty( info, "ReserveImageSpace", this.ReserveImageSpace );
			
			if (this.ShouldSerializeSelectionType())
				Utils.SerializeProperty( info, "SelectionType", this.SelectionType );
			
			if (this.ShouldSerializeSort())
				Utils.SerializeProperty( info, "Sort", this.Sort );

			// Tag is written by the base helper whether or not it is set; that helper decides what
			// goes into the stream.
			this.SerializeTag( info ); 
			
			if (this.ShouldSerializeHotTracking())
				Utils.SerializeProperty( info, "HotTracking", this.HotTracking );
			
			if (this.ShouldSerializeAllowDelete())
				Utils.SerializeProperty( info, "AllowDelete", this.AllowDelete );
			
			if (this.ShouldSerializeAllowCopy())
				Utils.SerializeProperty( info, "AllowCopy", this.allowCopy );
			
			if (this.ShouldSerializeAllowCut())
				Utils.SerializeProperty( info, "AllowCut", this.allowCut );
			
			if (this.ShouldSerializeAllowPaste())
				Utils.SerializeProperty( info, "AllowPaste", this.allowPaste );

			// Entry names are the slot indexes ("0" to "5"), matching the int.Parse in the
			// deserialization constructor. Renumbering OverrideAppearanceIndex would load stored
			// appearances into the wrong slots.
			if ( null != this.appearanceHolders )
			{
				for ( int i = 0; i < this.appearanceHolders.Length; i++ )
				{
					if ( null != this.appearanceHolders[i] && this.appearanceHolders[i].ShouldSerialize( ) )
						Utils.SerializeProperty( info, i.ToString( ), this.appearanceHolders[i] );
				}
			}

            if (this.ShouldSerializeAllowAutoDragExpand())
                Utils.SerializeProperty(info, "AllowAutoDragExpand", this.AllowAutoDragExpand);

            if (this.ShouldSerializeDrawImageBackground())
                Utils.SerializeProperty(info, "DrawImageBackground", this.DrawImageBackground);

            if (this.ShouldSerializeNodeDoubleClickAction())
                Utils.SerializeProperty(info, "NodeDoubleClickAction", this.NodeDoubleClickAction);

            if (this.ShouldSerializeShowExpansionIndicator())
                Utils.SerializeProperty(info, "ShowExpansionIndicator", this.ShowExpansionIndicator);

            if (this.ShouldSerializeTipStyleNode())
                Utils.SerializeProperty(info, "TipStyleNode", this.TipStyleNode);

            // EditorControl is read through EditorComponent, so a component that is not a Control
            // falls to the else branch. In that case only a still-unresolved stored name is
            // written.
            if (this.ShouldSerializeEditorControl())
                Utils.SerializeProperty(info, "EditorControlName", this.EditorControl.Name);
            else if (null != this.editorControlName && this.editorControlName.Length > 0)
                Utils.SerializeProperty(info, "EditorControlName", this.editorControlName);

            {
                IComponent component = this.EditorComponent;
                INamedComponent namedComponent = component as INamedComponent;
                Control control = component as Control;
                if (null != control)
                    Utils.SerializeProperty(info, "EditorComponentName", control.Name);
                else if (null != namedComponent)
                    Utils.SerializeProperty(info, "EditorComponentName", namedComponent.Name);
                else if (null != this.editorComponentName)
                    Utils.SerializeProperty(info, "EditorComponentName", this.editorComponentName);
            }

            if (this.ShouldSerializeNodeSpacingBefore())
                Utils.SerializeProperty(info, "NodeSpacingBefore", this.nodeSpacingBefore);

            if (this.ShouldSerializeNodeSpacingAfter())
                Utils.SerializeProperty(info, "NodeSpacingAfter", this.nodeSpacingAfter);

            if (this.ShouldSerializeGlyphPadding())
                Utils.SerializeProperty(info, "GlyphPadding", this.glyphPadding);

            if (this.ShouldSerializeMaxLabelWidth())
                Utils.SerializeProperty(info, "MaxLabelWidth", this.maxLabelWidth);

            if (this.ShouldSerializeMaxLabelHeight())
                Utils.SerializeProperty(info, "MaxLabelHeight", this.maxLabelHeight);

            if (this.ShouldSerializeMultiline())
                Utils.SerializeProperty(info, "Multiline", this.multiline);

            if (this.ShouldSerializeShowEditorButtons())
                Utils.SerializeProperty(info, "ShowEditorButtons", this.showEditorButtons);

            if (this.ShouldSerializeUseEditor())
                Utils.SerializeProperty(info, "UseEditor", this.useEditor);

            if ( this.ShouldSerializeColumnSet() )
                Utils.SerializeProperty( info, "ColumnSet", this.columnSet );

            if ( this.ShouldSerializeShowColumns() )
                Utils.SerializeProperty( info, "ShowColumns", this.showColumns );

            if ( this.ShouldSerializeCellClickAction() )
                Utils.SerializeProperty( info, "CellClickAction", this.cellClickAction );

            if ( this.ShouldSerializeNotificationBadgeSettings() )
                Utils.SerializeProperty( info, "NotificationBadgeSettings", this.notificationBadgeSettings );

			// The derived-class hook runs last, so its entries are added after every base entry.
			this.GetObjectData( info, context );
		}

		#endregion //GetObjectData

		#region Constructor (serialization)

		/// <summary>
		/// Constructor for serialization.
		/// </summary>
		/// <param name="info">SerializationInfo.</param>
		/// <param name="context">StreamingContext.</param>
		protected Override( SerializationInfo info, StreamingContext context )
		{
			// Reset runs first so that every property missing from the stream keeps its default.
			// The entries below then overwrite fields directly, which raises no change
			// notifications while the object is still being built.
			this.Reset( );

			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			// Deserialize name-value pairs
			// 
			while ( enumerator.MoveNext( ) )
			{
				// Get next pair
				// 
				SerializationEntry entry = enumerator.Current;

				// Appearance holders are written under their slot index as the entry name, so they
				// are recognised by entry type before the name switch. An index outside the six
				// slots, or a null holder, is dropped.
				if ( typeof( AppearanceHolder ) == entry.ObjectType )
				{
					// int.Parse throws on a name that is not an integer, which fails the whole
					// deserialization rather than skipping the entry.
					int appearanceIndex = int.Parse( entry.Name );
					AppearanceHolder appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
					if ( null != appearanceHolder && appearanceIndex >= 0 && appearanceIndex < this.AppearanceHolders.Length )
						this.AppearanceHolders[appearanceIndex] = appearanceHolder;

                    continue;
				}

				switch ( entry.Name )
				{
					case "BorderStyleNode":
						this.borderStyleNode = (UIElementBorderStyle)Utils.DeserializeProperty( entry, 
							typeof( UIElementBorderStyle ), this.borderStyleNode );
						break;

                    case "EditorControlName":
                        this.editorControlName = (string)Utils.DeserializeProperty(entry,
                                typeof(string), this.editorControlName);
                        break;

                    case "EditorComponentName":
                        this.editorComponentName = (string)Utils.DeserializeProperty(entry,
                                typeof(string), this.editorComponentName);
                        break;

                    case "ShowEditorButtons":
                        this.showEditorButtons = (ShowEditorButtons)Utils.DeserializeProperty(entry,
                                typeof(ShowEditorButtons), this.showEditorButtons);
                        break;

                    case "UseEditor":
                        this.useEditor = (DefaultableBoolean)Utils.DeserializeProperty(entry,
                                typeof(DefaultableBoolean), this.useEditor);
                        break;

					case "ImageSize":
						this.imageSize = (System.Drawing.Size)Utils.DeserializeProperty( entry, 
							typeof( System.Drawing.Size ), this.imageSize );
						break;

					case "ItemHeight":
						this.itemHeight = (int)Utils.DeserializeProperty( entry, 
							typeof( int ), this.itemHeight );
						break;

					case "LabelEdit":
						this.labelEdit = (DefaultableBoolean)Utils.DeserializeProperty( entry, 
							typeof( DefaultableBoolean ), this.labelEdit );
						break;

                    case "MaxLabelWidth":
                        this.maxLabelWidth = (int)Utils.DeserializeProperty(entry, 
                            typeof(int), this.maxLabelWidth);
                        break;

                    case "MaxLabelHeight":
                        this.maxLabelHeight = (int)Utils.DeserializeProperty(entry, 
                            typeof(int), this.maxLabelHeight);
                        break;

                    case "Multiline":
                        this.multiline = (DefaultableBoolean)Utils.DeserializeProperty(entry, 
                            typeof(DefaultableBoolean), this.multiline);
                        break;

                    case "NodeSpacingBefore":
                        this.nodeSpacingBefore = (int)Utils.DeserializeProperty(entry,
                                typeof(int), this.nodeSpacingBefore);
                        break;

                    case "NodeSpacingAfter":
                        this.nodeSpacingAfter = (int)Utils.DeserializeProperty(entry,
                                typeof(int), this.nodeSpacingAfter);
                        break;

                    case "GlyphPadding":
                        this.glyphPadding = (int)Utils.DeserializeProperty(entry,
                                typeof(int), this.glyphPadding);
                        break;

					case "NodeStyle":
						this.nodeStyle = (NodeStyle)Utils.DeserializeProperty( entry, 
							typeof( NodeStyle ), this.nodeStyle );
						break;
						
					case "ReserveCheckBoxSpace":
						this.reserveCheckBoxSpace = (DefaultableBoolean)Utils.DeserializeProperty( entry, 
							typeof( DefaultableBoolean ), this.reserveCheckBoxSpace );
						break;

					case "ReserveImageSpace":
						this.reserveImageSpace = (DefaultableBoolean)Utils.DeserializeProperty( entry, 
							typeof( DefaultableBoolean ), this.reserveImageSpace );
						break;

					case "SelectionType":
						this.selectType = (SelectType)Utils.DeserializeProperty( entry, 
							typeof( SelectType ), this.selectType );
						break;

					case "Sort":
						this.sort = (SortType)Utils.DeserializeProperty( entry, 
							typeof( SortType ), this.sort );
						break;

					case "Tag":
						this.DeserializeTag( entry );
						break;

					case "HotTracking":
						this.hotTracking = (DefaultableBoolean)Utils.DeserializeProperty( entry, 
							typeof( DefaultableBoolean ), this.hotTracking );
						break;
						
					case "AllowDelete":
						this.allowDelete = (DefaultableBoolean)Utils.DeserializeProperty( entry, 
							typeof( DefaultableBoolean ), this.allowDelete );
						break;
						
					case "AllowCopy":
						this.allowCopy = (DefaultableBoolean)Utils.DeserializeProperty( entry, 
							typeof( DefaultableBoolean ), this.allowCopy );
						break;
						
					case "AllowCut":
						this.allowCut = (DefaultableBoolean)Utils.DeserializeProperty( entry, 
							typeof( DefaultableBoolean ), this.allowCut );
						break;
						
					case "AllowPaste":
						this.allowPaste = (DefaultableBoolean)Utils.DeserializeProperty( entry, 
							typeof( DefaultableBoolean ), this.allowPaste );
						break;
					
                    case "AllowAutoDragExpand":
                        this.allowAutoDragExpand = (AllowAutoDragExpand)Utils.DeserializeProperty(entry,
                                typeof(AllowAutoDragExpand), this.allowAutoDragExpand);
                        break;

                    case "DrawImageBackground":
                        this.drawImageBackground = (DefaultableBoolean)Utils.DeserializeProperty(entry,
                                typeof(DefaultableBoolean), this.drawImageBackground);
                        break;

                    case "NodeDoubleClickAction":
                        this.nodeDoubleClickAction = (NodeDoubleClickAction)Utils.DeserializeProperty(entry,
                                typeof(NodeDoubleClickAction), this.nodeDoubleClickAction);
                        break;

                    case "ShowExpansionIndicator":
                        this.showExpansionIndicator = (ShowExpansionIndicator)Utils.DeserializeProperty(entry, 
                            typeof(ShowExpansionIndicator), this.showExpansionIndicator);
                        break;

                    case "TipStyleNode":
                        this.tipStyleNode = (TipStyleNode)Utils.DeserializeProperty(entry,
                                typeof(TipStyleNode), this.tipStyleNode);
                        break;

                    // This goes through the property setter rather than the field, so the
                    // deserialized settings object is subscribed to SubObjectPropChanged. A lazily
                    // created instance from the getter is unsubscribed first.
                    case "NotificationBadgeSettings":
                        this.NotificationBadgeSettings = (NotificationBadgeSettings)Utils
                            .DeserializeProperty( entry, typeof( NotificationBadgeSettings ), 
                                this.notificationBadgeSettings );                      
                        break;

                    // The column set is assigned to the field without subscribing;
                    // OnDeserialization hooks it up and initialises it with the control
                    // afterwards.
                    case "ColumnSet":
                        this.columnSet = (UltraTreeColumnSet)Utils.DeserializeProperty(entry, typeof(UltraTreeColumnSet), this.columnSet);
                        break;

                    case "ShowColumns":
                        this.showColumns = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.showColumns);
                        break;

                    case "CellClickAction":
                        this.cellClickAction = (CellClickAction)Utils.DeserializeProperty(entry, typeof(CellClickAction), this.cellClickAction);
                        break;

                    default:
						// Ignore unrecognized properties for backwards compatibility
						//
						break;
				}
			}

            // An older stream may carry only an editor control name; it becomes the component name
            // here, so EditorComponent resolves it lazily and the control name is not used again.
            if (null == this.editorComponentName || this.editorComponentName.Length <= 0)
            {
                this.editorComponentName = this.editorControlName;
                this.editorControlName = null;
            }
        }

		#endregion //Constructor (serialization)

		#region SerializeProperties

		#region NodeStyle

		/// <summary>
		/// Returns/Sets how node checkboxes are displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>NodeStyle</b> property determines if the checkbox will appear as two states or three states.</p>
		/// </remarks>
		[LocalizedDescription("LD_Override_P_NodeStyle")]
		[LocalizedCategory("LC_Behavior")]
		public NodeStyle NodeStyle
		{
			get
			{
				return this.nodeStyle;
			}
			set
			{
				if(this.nodeStyle != value)
				{
					this.nodeStyle = value;
					this.NotifyPropChange(PropertyIds.NodeStyle );
				}
			}
		}

		/// <summary>
		/// Indicates whether the property's value is different from its default value and needs to be serialized.
		/// </summary>
		/// <returns>True if the property needs to be serialized</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeNodeStyle()
		{
			return this.nodeStyle != Infragistics.Win.UltraWinTree.NodeStyle.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="NodeStyle"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNodeStyle()
		{
			this.nodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.Default;
		}
		#endregion //NodeStyle

		#region ImageSize

		/// <summary>
		/// Returns/Sets the size for the icon associated with a node.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>ImageSize</b> property determines the size of the images shown for each node.</p>
		/// </remarks>
		[LocalizedDescription("LD_Override_P_ImageSize")]
		[LocalizedCategory("LC_Appearance")]
		public System.Drawing.Size ImageSize
		{
			get
			{
				return this.imageSize;
			}
			set
			{
				if (this.imageSize != value)
				{
					this.imageSize = value;
					this.NotifyPropChange( PropertyIds.ImageSize );
				}
			}
		}

		/// <summary>
		/// Indicates whether the property's value is different from its default value and needs to be serialized.
		/// </summary>
		/// <returns>True if the property needs to be serialized</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeImageSize()
		{
			// (-1, -1) means unset. A size such as (16, -1) still counts as set because only one
			// side has to differ.
			return this.imageSize.Height != -1 ||
				this.imageSize.Width != -1;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="ImageSize"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageSize()
		{
			this.imageSize = new System.Drawing.Size(-1,-1);
		}
		#endregion //ImageSize

		#region LabelEdit

		/// <summary>
		/// Returns/Sets a value that determines if editing of the node labels is permitted.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>LabelEdit</b> property defines if the node labels may be edited, and how editing is controlled.</p>
		/// </remarks>
		[LocalizedDescription("LD_Override_P_LabelEdit")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean LabelEdit
		{
			get
			{
				return this.labelEdit;
			}
			set
			{
				if(this.labelEdit != value)
				{
					this.labelEdit = value;
					this.NotifyPropChange( PropertyIds.LabelEdit );
				}
			}
		}

		/// <summary>
		/// Indicates whether the property's value is different from its default value and needs to be serialized.
		/// </summary>
		/// <returns>True if the property needs to be serialized</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeLabelEdit()
		{
			return this.labelEdit != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="LabelEdit"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLabelEdit()
		{
			this.labelEdit = DefaultableBoolean.Default;
		}
		#endregion //LabelEdit

		#region ReserveCheckBoxSpace

		/// <summary>
		/// Returns/Sets a value that determines whether checkbox space is reserved for a node that does not have a checkbox.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>ReserveCheckBoxSpace</b> property determines whether the tree reserves space for a node's checkbox, even if the node does not have a checkbox. If space is not reserved, the node's image aligns with the node's parent image. If space is reserved, the image aligns with the node images.</p>
		/// </remarks>
		[LocalizedDescription("LD_Override_P_ReserveCheckBoxSpace")]
		[LocalizedCategory("LC_Appearance")]
		public DefaultableBoolean ReserveCheckBoxSpace
		{
			get
			{
				return this.reserveCheckBoxSpace;
			}
			set
			{
				if(this.reserveCheckBoxSpace != value)
				{
					this.reserveCheckBoxSpace = value;
					this.NotifyPropChange( PropertyIds.ReserveCheckBoxSpace );
				}
			}
		}

		/// <summary>
		/// Indicates whether the property's value is different from its default value and needs to be serialized.
		/// </summary>
		/// <returns>True if the property needs to be serialized</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeReserveCheckBoxSpace()
		{
			return this.reserveCheckBoxSpace != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="ReserveCheckBoxSpace"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetReserveCheckBoxSpace()
		{
			this.reserveCheckBoxSpace = DefaultableBoolean.Default;
		}
        #endregion //ReserveCheckBoxSpace

        #region DrawImageBackground

        /// <summary>
        /// Returns/Sets a value that determines whether the tree will draw the node image background.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>DrawImageBackground</b> indicates to the tree if image background will be painted with the node's backcolor settings.</p>
        /// </remarks>
        [LocalizedDescription("LD_Override_P_DrawImageBackground")]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean DrawImageBackground
        {
            get
            {
                return this.drawImageBackground;
            }
            set
            {
                if (this.drawImageBackground != value)
                {
                    this.drawImageBackground = value;
                    this.NotifyPropChange(PropertyIds.DrawImageBackground);
                }
            }
        }

        /// <summary>
        /// Indicates whether the property's value is different from its default value and needs to be serialized.
        /// </summary>
        /// <returns>True if the property needs to be serialized</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeDrawImageBackground()
        {
            return this.drawImageBackground != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        /// <seealso cref="DrawImageBackground"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDrawImageBackground()
        {
            this.drawImageBackground = DefaultableBoolean.Default;
        }

		#endregion //DrawImageBackground

		#region ReserveImageSpace

		/// <summary>
		/// Returns/Sets a value that determines whether image space is reserved for a node that does not have an image.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>ReserveImageSpace</b> property determines whether the tree reserves space for a node's image, even if the node does not have an image. If space is not reserved, the node's text aligns with the node's parent text. If space is reserved, the text aligns with the node's text.</p>
		/// </remarks>
		[LocalizedDescription("LD_Override_P_ReserveImageSpace")]
		[LocalizedCategory("LC_Appearance")]
		public DefaultableBoolean ReserveImageSpace
		{
			get
			{
				return this.reserveImageSpace;
			}
			set
			{
				if(this.reserveImageSpace != value)
				{
					this.reserveImageSpace = value;
					this.NotifyPropChange( PropertyIds.ReserveImageSpace );
				}
			}
		}

		/// <summary>
		/// Indicates whether the property's value is different from its default value and needs to be serialized.
		/// </summary>
		/// <returns>True if the property needs to be serialized</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeReserveImageSpace()
		{
			return this.reserveImageSpace != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="ReserveImageSpace"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetReserveImageSpace()
		{
			this.reserveImageSpace = DefaultableBoolean.Default;
		}
		#endregion //ReserveImageSpace

		#region Sort

		/// <summary>
		/// Returns/Sets a value whether the node collection is sorted in adding nodes, sorted at paint time, or not sorted at all.
		/// </summary>
		[LocalizedDescription("LD_Override_P_Sort")]
		[LocalizedCategory("LC_Behavior")]
		public SortType Sort
		{
			get
			{
				return this.sort;
			}
			set
			{
				if(this.sort != value)
				{
					this.sort = value;
					this.NotifyPropChange( PropertyIds.Sort );
				}
			}
		}

		/// <summary>
		/// Indicates whether the property's value is different from its default value and needs to be serialized.
		/// </summary>
		/// <returns>True if the property needs to be serialized</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeSort()
		{
			return this.Sort != SortType.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="Sort"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSort()
		{
			this.sort = SortType.Default;
		}
		#endregion //Sort

		#region SortComparer

		/// <summary>
		/// Returns/Sets the IComparer object used for sorting.
		/// </summary>
		[LocalizedDescription("LD_Override_P_SortComparer")]
		[LocalizedCategory("LC_Behavior")]
		public System.Collections.IComparer SortComparer
		{
			get
			{
				return this.sortComparer;
			}

			set
			{
				if ( this.sortComparer != value )
				{
					this.sortComparer = value;
					this.NotifyPropChange( PropertyIds.SortComparer );
				}
			}
		}

		/// <summary>
		/// Indicates whether the property's value is different from its default value and needs to be serialized.
		/// </summary>
		/// <returns>True if the property needs to be serialized</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeSortComparer()
		{
			return null != this.sortComparer;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="SortComparer"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSortComparer()
		{
			this.sortComparer = null;
		}
		#endregion //SortComparer

		#endregion //Serialize Properties

		#region InternalSetOwningControl

		/// <summary>
		/// Only the reference is stored here; unlike InitControl, holders and the column set are
		/// not rebound.
		/// </summary>
		internal void InternalSetOwningControl(UltraTree owningControl)
		{
			this.treeControl = owningControl;
		}

		#endregion //InternalSetOwningControl

		#region OnSubObjectPropChanged

        /// <summary>
        /// Called when sub object [prop changed].
        /// </summary>
        /// <param name="propChange">The prop change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (null != this.appearanceHolders)
			{
				for (int i = 0; i < this.appearanceHolders.Length; i++)
				{
					// Changes are matched against each holder's RootAppearance and forwarded as
					// that slot's own property id, so listeners can tell which appearance changed.
					// Only the first match is reported.
					if (null != this.appearanceHolders[i] && this.appearanceHolders[i].HasAppearance && propChange.Source == this.appearanceHolders[i].RootAppearance)
					{
						this.NotifyPropChange(Override.AppearancePropIds[i], propChange);
						return;
					}
				}
			}

            // If both columnSet and the source are null this still matches, but sources are
            // expected to be non-null.
            if (propChange.Source == this.columnSet)
            {
                this.NotifyPropChange(PropertyIds.ColumnSet, propChange);
                return;
            }

            if ( null != this.notificationBadgeSettings && propChange.Source == this.notificationBadgeSettings )
            {
                this.NotifyPropChange( PropertyIds.NotificationBadgeSettings, propChange );
                return ;
            }
		}

		#region InitControl

		/// <summary>
		/// InitAppearanceHolders points existing holders at the tree's appearances collection. A
		/// column set with settings but no control is bound here as well.
		/// </summary>
		internal void InitControl(UltraTree treeControl)
		{
            this.treeControl = treeControl;
			
            this.InitAppearanceHolders();

            // We should always init upon initial set (i.e., when deserializing)
            if ( this.HasColumnSet && null == this.ColumnSet.Control )
                this.ColumnSet.InitControl( this.treeControl );
		}

		#region InitAppearanceHolders

		internal void InitAppearanceHolders()
		{
            // Both conditions are required: with no control there is no collection to attach, and
            // with no array there are no holders.
            if (null != this.appearanceHolders && null != this.treeControl)
			{
				for (int i = 0; i < this.appearanceHolders.Length; i++)
				{
					if (null != this.appearanceHolders[i])
					{
                        this.appearanceHolders[i].Collection = this.treeControl.Appearances;
					}
				}
			}
		}

		#endregion //InitAppearanceHolders
		#endregion //InitControl

		#endregion //OnSubObjectPropChanged

        #region ShowExpansionIndicator

        /// <summary>
        /// Returns/Sets whether buttons displayed by a node to indicate if the node is expanded or collapsed can be highlighted.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>ShowExpansionIndicator</b> property determines how and if the expansion indicators are highlighted.</p>
        /// </remarks>
        [LocalizedDescription("LD_Override_P_ShowExpansionIndicator")]
        [LocalizedCategory("LC_Behavior")]
        public ShowExpansionIndicator ShowExpansionIndicator
        {
            get
            {
                return this.showExpansionIndicator;
            }
            set
            {
                if(this.showExpansionIndicator != value)
                {
                    this.showExpansionIndicator = value;
                    this.NotifyPropChange( PropertyIds.ShowExpansionIndicator);
                }
            }
        }

		/// <summary>
		/// Indicates whether the property's value is different from its default value and needs to be serialized.
		/// </summary>
		/// <returns>True if the property needs to be serialized</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeShowExpansionIndicator()
		{
			return this.showExpansionIndicator != ShowExpansionIndicator.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="ShowExpansionIndicator"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShowExpansionIndicator()
		{
			this.showExpansionIndicator = ShowExpansionIndicator.Default;
		}
        #endregion //ShowExpansionIndicator

		#region HotTracking

		/// <summary>
		/// Returns/sets whether the current node is highlighted when the mouse passes over it.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>HotTracking</b> property determines whether nodes are highlighted when the mouse is over them. Highlighting is done using the HotTracking Style.</p>
		///	<p class="body">HotTracking can be enabled or disabled for individual elements within the tree using the <see cref="UltraTree.DisplayStyle"/> property. Elements that expand and collapse can also be highlighted using the <see cref="ShowExpansionIndicator"/> property which supports hot tracking.</p>
		/// <p class="body">When <b>HotTracking</b> is enabled, the tree receives the mouse move messages when the mouse is over it, so hot tracking will be shown beneath any tooltips.</p>
		/// <seealso cref="UltraTree.MouseMove"/>
		/// </remarks>
		[LocalizedDescription("LD_Override_P_HotTracking")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean HotTracking
		{
			get
			{
				return this.hotTracking;
			}
			set
			{
				if(this.hotTracking != value)
				{
					this.hotTracking = value;
					this.NotifyPropChange( PropertyIds.HotTracking );
				}
			}
		}

        /// <summary>
		/// Indicates whether the property's value is different from its default value and needs to be serialized.
		/// </summary>
		/// <returns>True if the property needs to be serialized</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeHotTracking()
		{
			return this.hotTracking != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="HotTracking"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTracking()
		{
			this.hotTracking = DefaultableBoolean.Default;
		}
		#endregion //HotTracking

		#region NodeDoubleClickAction

		/// <summary>
		/// Returns/sets the action that will be taken when a node is double-clicked.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>NodeDoubleClickAction</b> property specifies what action will occur when a node is double-clicked.</p>
		/// </remarks>
		[LocalizedDescription("LD_Override_P_NodeDoubleClickAction")]
		[LocalizedCategory("LC_Behavior")]
		public NodeDoubleClickAction NodeDoubleClickAction
		{
			get
			{
				return this.nodeDoubleClickAction;
			}
			set
			{
				if(this.nodeDoubleClickAction != value)
				{
					this.nodeDoubleClickAction = value;
					this.NotifyPropChange( PropertyIds.NodeDoubleClickAction );
				}
			}
		}

		/// <summary>
		/// Indicates whether the property's value is different from its default value and needs to be serialized.
		/// </summary>
		/// <returns>True if the property needs to be serialized</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeNodeDoubleClickAction()
		{
			return this.nodeDoubleClickAction != NodeDoubleClickAction.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="NodeDoubleClickAction"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNodeDoubleClickAction()
		{
			this.nodeDoubleClickAction = NodeDoubleClickAction.Default;
		}
		#endregion //NodeDoubleClickAction

		#region AllowDelete

		/// <summary>
		/// Returns/Sets whether the delete operation is permitted, and how it is recognized.
		/// </summary>
		[LocalizedDescription("LD_Override_P_AllowDelete")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean AllowDelete
		{
			get
			{
				return this.allowDelete;
			}
			set
			{
				if(this.allowDelete != value)
				{
					this.allowDelete = value;
					this.NotifyPropChange( PropertyIds.AllowDelete );
				}
			}
		}

		/// <summary>
		/// Indicates whether the property's value is different from its default value and needs to be serialized.
		/// </summary>
		/// <returns>True if the property needs to be serialized</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeAllowDelete()
		{
			return this.allowDelete != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="AllowDelete"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowDelete()
		{
			this.allowDelete = DefaultableBoolean.Default;
		}
		#endregion //AllowDelete

		#region AllowAutoDragExpand

		/// <summary>
		/// Returns/Sets whether the node expansion is permitted or not during automatic drag operations.
		/// </summary>
		[LocalizedDescription("LD_Override_P_AllowAutoDragExpand")]
		[LocalizedCategory("LC_Behavior")]
		public AllowAutoDragExpand AllowAutoDragExpand
		{
			get
			{
				return this.allowAutoDragExpand;
			}
			set
			{
				if(this.allowAutoDragExpand != value)
				{
					this.allowAutoDragExpand = value;
					this.NotifyPropChange( PropertyIds.AllowAutoDragExpand );
				}
			}
		}

		/// <summary>
		/// Indicates whether the property's value is different from its default value and needs to be serialized.
		/// </summary>
		/// <returns>True if the property needs to be serialized</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeAllowAutoDragExpand()
		{
			return this.allowAutoDragExpand != AllowAutoDragExpand.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		/// <seealso cref="AllowAutoDragExpand"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowAutoDragExpand()
		{
			this.allowAutoDragExpand = AllowAutoDragExpand.Default;
		}

		#endregion //AllowAutoDragExpand

        #region TipStyleNode

        /// <summary>
        /// Returns/Sets a value that determines the tip style for a node.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>TipStyleNode</b> property determines the style used to display a tip.</p>
        /// </remarks>
        [LocalizedDescription("LD_Override_P_TipStyleNode")]
        [LocalizedCategory("LC_Behavior")]
        public TipStyleNode TipStyleNode
        {
            get
            {
                return this.tipStyleNode;
            }
            set
            {
                if (this.tipStyleNode != value)
                {
                    if ( !Enum.IsDefined( typeof( TipStyleNode ), value ) )
                        throw new ArgumentException(SR.GetString("LE_ArgumentException_11"));

                    this.tipStyleNode = value;
                    this.NotifyPropChange(PropertyIds.TipStyleNode);
                }
            }
        }

        /// <summary>
        /// Indicates whether the property's value is different from its default value and needs to be serialized.
        /// </summary>
        /// <returns>True if the property needs to be serialized</returns>
        public bool ShouldSerializeTipStyleNode()
        {
            return this.TipStyleNode != TipStyleNode.Default;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        /// <seealso cref="TipStyleNode"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTipStyleNode()
        {
            this.tipStyleNode = TipStyleNode.Default;
        }
        #endregion //TipStyleNode

        #region NumOfAppearances

        internal int NumOfAppearances
        {
            get
            {
                // LabelEdit is the last index (5), so this is 6, matching the size of the holder
                // array.
                return (int)OverrideAppearanceIndex.LabelEdit + 1;
            }
        }		

		#endregion //NumOfAppearances

		#region OnDeserialization

        /// <summary>
        /// Holders and the column set read from the stream were stored without handlers.
        /// Subscribing here forwards their later changes through OnSubObjectPropChanged.
        /// InitControl receives whatever control is set at this point, which may be null.
        /// </summary>
        void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization(object sender)
        {		
			if (this.appearanceHolders != null)
			{
				foreach(AppearanceHolder holder in this.appearanceHolders)
				{
					if (null != holder)
						holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}

            if ( this.columnSet != null )
            {
                this.columnSet.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                this.columnSet.InitControl( this.treeControl );
            }

			// Derived classes get their hook only after the base wiring is done.
			this.OnDeserialization( sender );
		}

		#endregion //OnDeserialization

        #region Editor

        /// <summary>
        /// Gets/Sets the editor to use to edit the value of the cell.
        /// </summary>
        /// <remarks>
        /// <p class="body">Setting this property is used when the editor is coded by the application and not added to the control tree.</p>
        /// <p class="body">Editors added to the control tree may also be used and set via the <see cref="EditorControl"/> property.</p>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EmbeddableEditorBase Editor
        {
            get
            {
                return this.editor;
            }

            set
            {
                if (value != this.editor)
                {
                    this.editor = value;
                    this.NotifyPropChange(PropertyIds.Editor);
                }
            }
        }

        /// <summary>
        /// Sets/Gets the control that will edit the node.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <see cref="EditorControl"/> property specifies which editor to use to edit the node.  
        /// By using an UltraWinEditors editor control, you get all the functionality of the editor such as data validation,
        /// word wrapping and masking, but the control has to be added to the control tree of UltraTree.
        /// For example, this can be achieved by dragging the control onto the UltraTree at design time or via code at runtime.</p>
        /// </remarks>
        [TypeConverter(typeof(EmbeddableEditorBase.EmbeddableEditorControlConverter))]
        [LocalizedDescription("LD_OverrideTypeConverter_P_EditorControl")]
        [LocalizedCategory("LC_Behavior")]
        [Obsolete("This property has been deprecated; use the EditorComponent property instead.", false)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control EditorControl
        {
            // This is a view over EditorComponent; a component that is not a Control reads as null
            // here.
            get { return this.EditorComponent as Control; }
            set { this.EditorComponent = value; }
        }

        /// <summary>
        /// This reads through EditorComponent, so it can trigger the lazy name lookup.
        /// </summary>
        public bool ShouldSerializeEditorControl()
        {
            return null != this.EditorControl;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetEditor()
        {
            this.Editor = null;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetEditorControl()
        {
            this.EditorControl = null;
        }

        /// <summary>
        /// The directly assigned Editor takes priority over the component's editor. The result is
        /// null when neither is set.
        /// </summary>
        internal EmbeddableEditorBase EditorResolved
        {
            get
            {
                if (null != this.editor)
                    return this.editor;

                IProvidesEmbeddableEditor providesEditorCtl = this.EditorComponent as IProvidesEmbeddableEditor;
                if (null != providesEditorCtl)
                    return providesEditorCtl.Editor;

                return null;
            }
        }

        #endregion // Editor

        #region NodeSpacingBefore

        /// <summary>
        /// Gets or sets the vertical space, in pixels, before the nodes and cells.
        /// </summary>
        [LocalizedDescription("LD_OverrideTypeConverter_P_NodeSpacingBefore")]
        [LocalizedCategory("LC_Appearance")]
        public int NodeSpacingBefore
        {
            get { return this.nodeSpacingBefore; }
            set
            {
                if (value != this.nodeSpacingBefore)
                {
                    // -1 is the unset marker and is the lowest value allowed; 0 and above are
                    // explicit pixel values and are persisted.
                    if (value < -1)
                        throw new ArgumentOutOfRangeException(SR.GetString("LE_V3_Exception_34"), value, SR.GetString("LE_V3_Exception_35"));

                    this.nodeSpacingBefore = value;
                    this.NotifyPropChange(PropertyIds.NodeSpacingBefore);
                }
            }
        }

        /// <summary>
        /// Indicates whether the property's value is different from its default value and needs to be serialized.
        /// </summary>
        /// <returns>True if the property needs to be serialized</returns>
        public bool ShouldSerializeNodeSpacingBefore()
        {
            // This is true for 0, so an explicit zero spacing is saved, while -1 is not.
            return this.NodeSpacingBefore >= 0;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        /// <seealso cref="NodeSpacingBefore"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNodeSpacingBefore()
        {
            this.NodeSpacingBefore = -1;
        }
        #endregion //NodeSpacingBefore

        #region NodeSpacingAfter

        /// <summary>
        /// Gets or sets the vertical space, in pixels, after the nodes and cells.
        /// </summary>
        [LocalizedDescription("LD_OverrideTypeConverter_P_NodeSpacingAfter")]
        [LocalizedCategory("LC_Appearance")]
        public int NodeSpacingAfter
        {
            get { return this.nodeSpacingAfter; }
            set
            {
                if (value != this.nodeSpacingAfter)
                {
                    if (value < -1)
                        throw new ArgumentOutOfRangeException(SR.GetString("LE_V3_Exception_36"), value, SR.GetString("LE_V3_Exception_35"));

                    this.nodeSpacingAfter = value;
                    this.NotifyPropChange(PropertyIds.NodeSpacingAfter);
                }
            }
        }

        /// <summary>
        /// Indicates whether the property's value is different from its default value and needs to be serialized.
        /// </summary>
        /// <returns>True if the property needs to be serialized</returns>
        public bool ShouldSerializeNodeSpacingAfter()
        {
            return this.NodeSpacingAfter >= 0;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        /// <seealso cref="NodeSpacingAfter"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNodeSpacingAfter()
        {
            this.NodeSpacingAfter = -1;
        }
        #endregion //NodeSpacingAfter

        #region MaxLabelHeight

        /// <summary>
        /// Gets or sets the maximum height of the label area, in pixels.
        /// </summary>
        [LocalizedDescription("LD_OverrideTypeConverter_P_MaxLabelHeight")]
        [LocalizedCategory("LC_Appearance")]
        public int MaxLabelHeight
        {
            get { return this.maxLabelHeight; }
            set
            {
                if (value != this.maxLabelHeight)
                {
                    // The range rule is the same as for node spacing: -1 means unset and anything
                    // below it throws.
                    if (value < -1)
                        throw new ArgumentOutOfRangeException(SR.GetString("LE_V3_Exception_37"), value, SR.GetString("LE_V3_Exception_35"));

                    this.maxLabelHeight = value;
                    this.NotifyPropChange(PropertyIds.MaxLabelHeight);
                }
            }
        }

        /// <summary>
        /// Indicates whether the property's value is different from its default value and needs to be serialized.
        /// </summary>
        /// <returns>True if the property needs to be serialized</returns>
        public bool ShouldSerializeMaxLabelHeight()
        {
            return this.MaxLabelHeight >= 0;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        /// <seealso cref="MaxLabelHeight"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMaxLabelHeight()
        {
            this.MaxLabelHeight = -1;
        }
        #endregion //MaxLabelHeight

        #region MaxLabelWidth

        /// <summary>
        /// Gets or sets the maximum width of the label area, in pixels. Longer labels are truncated.
        /// </summary>
        [LocalizedDescription("LD_OverrideTypeConverter_P_MaxLabelWidth")]
        [LocalizedCategory("LC_Appearance")]
        public int MaxLabelWidth
        {
            get { return this.maxLabelWidth; }
            set
            {
                if (value != this.maxLabelWidth)
                {
                    if (value < -1)
                        throw new ArgumentOutOfRangeException(SR.GetString("LE_V3_Exception_38"), value, SR.GetString("LE_V3_Exception_35"));

                    this.maxLabelWidth = value;
                    this.NotifyPropChange(PropertyIds.MaxLabelWidth);
                }
            }
        }

        /// <summary>
        /// Indicates whether the property's value is different from its default value and needs to be serialized.
        /// </summary>
        /// <returns>True if the property needs to be serialized</returns>
        public bool ShouldSerializeMaxLabelWidth()
        {
            return this.MaxLabelWidth >= 0;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        /// <seealso cref="MaxLabelWidth"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMaxLabelWidth()
        {
            this.MaxLabelWidth = -1;
        }
        #endregion //MaxLabelWidth

        #region Multiline
        /// <summary>
        /// Gets or sets a value indicating whether to allow wrapping of text in the label area or whether longer labels are truncated.
        /// </summary>
        [LocalizedDescription("LD_OverrideTypeConverter_P_Multiline")]
        [LocalizedCategory("LC_Appearance")]
        public DefaultableBoolean Multiline
        {
            get { return this.multiline; }
            set
            {
                if (value != this.multiline)
                {
                    if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
                        throw new ArgumentException(SR.GetString("LE_V3_Exception_39"));

                    this.multiline = value;
                    this.NotifyPropChange(PropertyIds.Multiline);
                }
            }
        }

        /// <summary>
        /// Indicates whether the property's value is different from its default value and needs to be serialized.
        /// </summary>
        /// <returns>True if the property needs to be serialized</returns>
        public bool ShouldSerializeMultiline()
        {
            return this.Multiline != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        /// <seealso cref="Multiline"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMultiline()
        {
            this.Multiline = DefaultableBoolean.Default;
        }
        #endregion //Multiline

        #region ShowEditorButtons

        /// <summary>
        /// Gets or sets which editor buttons are available for a node.
        /// </summary>
        [LocalizedDescription("LD_OverrideTypeConverter_P_ShowEditorButtons")]
        [LocalizedCategory("LC_Behavior")]
        public ShowEditorButtons ShowEditorButtons
        {
            get { return this.showEditorButtons; }
            set
            {
                if (value != this.showEditorButtons)
                {
                    if (!Enum.IsDefined(typeof(ShowEditorButtons), value))
                        throw new ArgumentException(SR.GetString("LE_V3_Exception_40"));

                    this.showEditorButtons = value;
                    this.NotifyPropChange(PropertyIds.ShowEditorButtons);
                }
            }
        }
        /// <summary>
        /// Indicates whether the property's value is different from its default value and needs to be serialized.
        /// </summary>
        /// <returns>True if the property needs to be serialized</returns>
        public bool ShouldSerializeShowEditorButtons()
        {
            return this.ShowEditorButtons != ShowEditorButtons.Default;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        /// <seealso cref="ShowEditorButtons"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetShowEditorButtons()
        {
            this.ShowEditorButtons = ShowEditorButtons.Default;
        }

        #endregion //ShowEditorButtons

        #region UseEditor

        /// <summary>
        /// Gets or sets a value indicating whether to use the specified editor for editing nodes.
        /// </summary>
        [LocalizedDescription("LD_OverrideTypeConverter_P_UseEditor")]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean UseEditor
        {
            get { return this.useEditor; }
            set
            {
                if (value != this.useEditor)
                {
                    if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
                        throw new ArgumentException(SR.GetString("LE_V3_Exception_41"));

                    this.useEditor = value;
                    this.NotifyPropChange(PropertyIds.UseEditor);
                }
            }
        }

        /// <summary>
        /// Indicates whether the property's value is different from its default value and needs to be serialized.
        /// </summary>
        /// <returns>True if the property needs to be serialized</returns>
        public bool ShouldSerializeUseEditor()
        {
            return this.UseEditor != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        /// <seealso cref="UseEditor"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetUseEditor()
        {
            this.UseEditor = DefaultableBoolean.Default;
        }
        #endregion //UseEditor

        #region AllowCopy

        /// <summary>
        /// Returns/Sets whether the copy operation is permitted, and how it is recognized.
        /// </summary>
        [LocalizedDescription("LD_OverrideTypeConverter_P_AllowCopy")]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean AllowCopy
        {
            get
            {
                return this.allowCopy;
            }
            set
            {
                if (this.allowCopy != value)
                {
                    this.allowCopy = value;
                    this.NotifyPropChange(PropertyIds.AllowCopy);
                }
            }
        }

        /// <summary>
        /// Indicates whether the property's value is different from its default value and needs to be serialized.
        /// </summary>
        /// <returns>True if the property needs to be serialized</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeAllowCopy()
        {
            return this.allowCopy != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        /// <seealso cref="AllowCopy"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAllowCopy()
        {
            this.allowCopy = DefaultableBoolean.Default;
        }
        #endregion //AllowCopy

        #region AllowCut

        /// <summary>
        /// Returns/Sets whether the cut operation is permitted, and how it is recognized.
        /// </summary>
        [LocalizedDescription("LD_OverrideTypeConverter_P_AllowCut")]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean AllowCut
        {
            get
            {
                return this.allowCut;
            }
            set
            {
                if (this.allowCut != value)
                {
                    this.allowCut = value;
                    this.NotifyPropChange(PropertyIds.AllowCut);
                }
            }
        }

        /// <summary>
        /// Indicates whether the property's value is different from its default value and needs to be serialized.
        /// </summary>
        /// <returns>True if the property needs to be serialized</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeAllowCut()
        {
            return this.allowCut != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        /// <seealso cref="AllowCut"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAllowCut()
        {
            this.allowCut = DefaultableBoolean.Default;
        }
        #endregion //AllowCut

        #region AllowPaste

        /// <summary>
        /// Returns/Sets whether the paste operation is permitted, and how it is recognized.
        /// </summary>
        [LocalizedDescription("LD_OverrideTypeConverter_P_AllowPaste")]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean AllowPaste
        {
            get
            {
                return this.allowPaste;
            }
            set
            {
                if (this.allowPaste != value)
                {
                    this.allowPaste = value;
                    this.NotifyPropChange(PropertyIds.AllowPaste);
                }
            }
        }

        /// <summary>
        /// Indicates whether the property's value is different from its default value and needs to be serialized.
        /// </summary>
        /// <returns>True if the property needs to be serialized</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeAllowPaste()
        {
            return this.allowPaste != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        /// <seealso cref="AllowPaste"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAllowPaste()
        {
            this.allowPaste = DefaultableBoolean.Default;
        }
        #endregion //AllowPaste

		/// <summary>
		/// GetObjectData - Allows derivived classes to add additional items to the serialization info
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, SerializationFormatter=true)]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
		}

		/// <summary>
		/// OnDeserialization - Allows derivived classes to perform additional actions and initialization
		/// </summary>
		protected virtual void OnDeserialization( object sender )
		{
		}

		#region Control

		internal UltraTree Control
		{
			get 
			{ 
				return this.treeControl;
			}
		}
		#endregion //Control

        #region ColumnSet

        /// <summary>
        /// Gets/sets the column set for this Override collection.
        /// </summary>
        [LocalizedDescription("LD_Override_P_ColumnSet")]
        [LocalizedCategory("LC_Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Editor(typeof(Design.UltraTreeColumnSetTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public UltraTreeColumnSet ColumnSet
        {
            get
            {
                // A stored ColumnSetIndex is resolved against the control's column sets on first
                // access once a control is present. The index is then cleared to -1 whether or not
                // it was in range, so resolution runs only once.
                if ( this.columnSetIndex != -1 && this.treeControl != null )
                {
                    ColumnSetsCollection columnSets = this.treeControl != null && treeControl.ColumnSettings.HasColumnSets ? 
                        treeControl.ColumnSettings.ColumnSets : null;
                    if ( columnSets != null )
                    {
                        if ( this.columnSetIndex >= 0 && this.columnSetIndex < columnSets.Count )
                            this.columnSet = columnSets[ this.columnSetIndex ];

                        this.columnSetIndex = -1;
                    }
                }

                // A column set with no control is bound lazily to this override's control, which
                // may still be null here.
                if ( null != this.columnSet && this.columnSet.Control == null )
                    this.columnSet.InitControl( this.treeControl );

                return this.columnSet;
            }
            set
            {
                if ( value != this.columnSet )
                {
                    if ( this.columnSet != null )
                         this.columnSet.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                    this.columnSet = value;

                    if ( this.columnSet != null )
                    {
                        if ( this.treeControl != null )
                            this.columnSet.InitControl( this.treeControl );
                        this.columnSet.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    // An explicit assignment cancels any pending index lookup so a later get
                    // cannot replace the value with the stored index.
                    this.columnSetIndex = -1;

                    this.NotifyPropChange( PropertyIds.ColumnSet );
                }
            }
        }

        internal bool HasColumnSet
        {
            get
            {
                // While an index is pending, the ColumnSet getter is used so the lookup runs
                // before the serialization check.
                if ( this.columnSetIndex >= 0 )
                    return this.ColumnSet != null && this.ShouldSerializeColumnSet();
                return this.columnSet != null && this.ShouldSerializeColumnSet();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeColumnSet()
        {
            return this.columnSet != null && this.columnSet.ShouldSerialize();
        }

        public void ResetColumnSet()
        {
            this.ColumnSet = null;
        }

        #endregion ColumnSet

        #region ColumnSetIndex

        /// <summary>
        /// Gets or sets the index of the column set that is currently in use for this row-layout by ordinal position.
        /// </summary>
        /// <remarks>
        /// <p><b>ColumnSetIndex</b> is an alternative to <see cref="ColumnSet"/> for the index of the column set that is currently in use for this row-layout by ordinal position.</p>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public int ColumnSetIndex
        {
            get
            {
                // When both a set and a control exist, the index is taken live from the
                // collection; IndexOf gives -1 if the set is not in it, and then
                // ShouldSerializeColumnSetIndex is false.
                if ( this.columnSet != null && this.treeControl != null )
                    return this.treeControl.ColumnSettings.ColumnSets.IndexOf( this.columnSet );
                return this.columnSetIndex;
            }
            set
            {
                // Only the pending index is stored here; the ColumnSet getter resolves it later.
                this.columnSetIndex = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        protected bool ShouldSerializeColumnSetIndex()
        {
            return this.ColumnSetIndex >= 0;
        }

        #endregion ColumnSetIndex

        #region ShowColumns

        /// <summary>
        /// Indicates whether the column headers should be displayed for this node.
        /// </summary>
        [LocalizedDescription("LD_P_Override_ShowColumns")]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean ShowColumns
        {
            get
            {
                return this.showColumns;
            }
            set
            {
                if ( showColumns != value )
                {
                    showColumns = value;

                    this.NotifyPropChange( PropertyIds.ShowColumns );
                }
            }
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public bool ShouldSerializeShowColumns()
        {
            return this.ShowColumns != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetShowColumns()
        {
            this.showColumns = DefaultableBoolean.Default;
        }

        #endregion ShowColumns

        #region CellClickAction

        /// <summary>
        /// Returns/sets the action that will be taken when a cell is clicked.
        /// </summary>
        [LocalizedDescription("LD_P_Override_CellClickAction")]
        [LocalizedCategory("LC_Behavior")]
        public CellClickAction CellClickAction
        {
            get
            {
                return this.cellClickAction;
            }
            set
            {
                if ( this.cellClickAction != value )
                {
                    this.cellClickAction = value;
                    this.NotifyPropChange( PropertyIds.CellClickAction );
                }
            }
        }

        /// <summary>
        /// Indicates whether the property's value is different from its default value and needs to be serialized.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public bool ShouldSerializeCellClickAction()
        {
            return this.cellClickAction != CellClickAction.Default;
        }

        /// <summary>
        /// Resets the default value
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetCellClickAction()
        {
            this.cellClickAction = CellClickAction.Default;
        }

        #endregion CellClickAction

        #region GlyphPadding

        /// <summary>
        /// Gets or sets the spacing, in pixels, between tree glyph's and nodes.
        /// </summary>
        [LocalizedDescription("LD_OverrideTypeConverter_P_GlyphPadding")]
        [LocalizedCategory("LC_Appearance")]
        public int GlyphPadding
        {
            get { return this.glyphPadding; }
            set
            {
                if (value != this.glyphPadding)
                {
                    // This shares its message keys with NodeSpacingBefore, so the error text names
                    // that property.
                    if (value < -1)
                        throw new ArgumentOutOfRangeException(SR.GetString("LE_V3_Exception_34"), value, SR.GetString("LE_V3_Exception_35"));

                    this.glyphPadding = value;
                    this.NotifyPropChange(PropertyIds.GlyphPadding);
                }
            }
        }

        /// <summary>
        /// Indicates whether the property's value is different from its default value and needs to be serialized.
        /// </summary>
        /// <returns>True if the property needs to be serialized</returns>
        public bool ShouldSerializeGlyphPadding()
        {
            return GlyphPadding >= 0;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        /// <seealso cref="GlyphPadding"/>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetGlyphPadding()
        {
            GlyphPadding = -1;
        }

        #endregion GlyphPadding

        #region EditorComponent

        /// <summary>
        /// The component that will be used for cell editing.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// This property specifies the component that will be used for editing cells. If set,
        /// the control will automatically try to locate a component of this name sited on
        /// the current form, and use that for editing cells. Typically UltraDataEmbeddableEditor
        /// component is used for editing cells in the tree.
        /// </p>
        /// </remarks>
        [TypeConverter(typeof(EmbeddableEditorBase.EmbeddableEditorComponentConverter))]
        [LocalizedDescription("LD_OverrideTypeConverter_P_EditorComponent")]
        [LocalizedCategory("LC_Behavior")]
        public System.ComponentModel.Component EditorComponent
        {
            get
            {
                // Lookup by name is deferred until the tree is not initializing or disposing,
                // because the named component may not be sited yet during load.
                if (this.editorComponent == null && this.editorComponentName != null)
                {
                    UltraTree tree = this.Control;
                    if (null != tree && !tree.Initializing && !tree.Disposing && !tree.IsDisposed)
                    {
                        try
                        {
                            // Finding the component walks the editor container. The UI permission
                            // is asserted where the platform allows it, and a SecurityException
                            // leaves the component unresolved.
                            UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);
                            if (Utilities.CanAssert)
                                permission.Assert();

                            Control ctl = tree.EditorControlContainer;
                            Component comp = null;
                            if (null != ctl)
                            {
                                comp = Utilities.FindContainedComponentByName(ctl, this.editorComponentName);
                            }

                            // A found component is kept only if it provides an embeddable editor.
                            // The name is cleared either way, so a failed lookup is not retried.
                            if (comp is IProvidesEmbeddableEditor)
                                this.editorComponent = comp;

                            this.editorComponentName = null;
                        }
                        catch (SecurityException) { }
                    }
                }

                return this.editorComponent;
            }
            set
            {
                if (value != this.editorComponent)
                {
                    // Only components implementing IProvidesEmbeddableEditor are accepted, so
                    // EditorResolved can always cast a non-null component.
                    if (value != null && !(value is IProvidesEmbeddableEditor))
                        throw new ArgumentException(SR.GetString("LER_Exception_ComponentMustImplementIProvidesEmbeddableEditor"));

                    this.editorComponent = value;
                    // An explicit value replaces any pending name so the lazy lookup in the getter
                    // cannot overwrite it.
                    this.editorComponentName = null;
                    this.NotifyPropChange(PropertyIds.EditorComponent);
                }
            }
        }

        /// <summary>
        /// Indicates whether the property's value is different from its default value and needs to be serialized.
        /// </summary>
        /// <returns>True if the property needs to be serialized</returns>
        public bool ShouldSerializeEditorComponent()
        {
            return this.EditorComponent != null;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        /// <seealso cref="EditorComponent"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetEditorComponent()
        {
            this.EditorComponent = null;
        }

        #endregion EditorComponent

        #region NotificationBadgeSettings

        /// <summary>
        /// Returns the badge settings object associated with this override.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_Override_P_NotificationBadgeSettings")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public NotificationBadgeSettings NotificationBadgeSettings
        {
            get
            {
                // The settings object is created on first read and subscribed, so reading
                // allocates. Use HasNotificationBadgeSettings to test without creating it.
                if ( null == this.notificationBadgeSettings )
                {
                    this.notificationBadgeSettings = new NotificationBadgeSettings( );
                    this.notificationBadgeSettings.SubObjectPropChanged +=
                        new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
                }//end == null
                return this.notificationBadgeSettings;
            }
            set
            {
                if ( this.notificationBadgeSettings != value )
                {
                    if ( null != this.notificationBadgeSettings )
                        this.notificationBadgeSettings.SubObjectPropChanged -=
                            new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

                    this.notificationBadgeSettings = value;

                    if ( null != this.notificationBadgeSettings )
                        this.notificationBadgeSettings.SubObjectPropChanged +=
                            new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

                    this.NotifyPropChange( PropertyIds.NotificationBadgeSettings );
                }
            }
        }

        /// <summary>
        /// Indicates if the settings object exists.
        /// </summary>
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool HasNotificationBadgeSettings
        {
            get { return null != this.notificationBadgeSettings; }
        }

        /// <summary>
        /// Returns a boolean value indicating if the notification badge settings should be persisted.
        /// </summary>
        public bool ShouldSerializeNotificationBadgeSettings( )
        {
            // The field is checked directly so that the test does not create the settings through
            // the getter.
            return null != this.notificationBadgeSettings &&
                this.notificationBadgeSettings.ShouldSerialize( );
        }

        /// <summary>
        /// Resets the badge setting object.
        /// </summary>
        public void ResetNotificationBadgeSettings( )
        {
            // Setting null unhooks the old settings; the next read creates a fresh default
            // instance.
            this.NotificationBadgeSettings = null;
        }

        #endregion NotificationBadgeSettings

        #region INotificationBadgeSettingsOwner Implementation

        NotificationBadgeSettings INotificationBadgeSettingsOwner.NotificationBadgeSettings
        {
            // The field is returned so that owner queries never create settings.
            get { return this.notificationBadgeSettings; }
        }

        INotificationBadgeSettingsOwner INotificationBadgeSettingsOwner.Parent
        {
            get { return null; }
        }

        bool INotificationBadgeSettingsOwner.HasNotificationBadgeSettings
        {
            get { return this.HasNotificationBadgeSettings; }
        }

        #endregion INotificationBadgeSettingsOwner Implementation

        #region Data Members
        
        private AppearanceHolder[] appearanceHolders = null;
        private UltraTree treeControl;
        private UIElementBorderStyle borderStyleNode;
        private System.Drawing.Size imageSize = new System.Drawing.Size(-1,-1);
		private int itemHeight;
        private DefaultableBoolean labelEdit;
        private DefaultableBoolean reserveCheckBoxSpace;
        private DefaultableBoolean reserveImageSpace;
        private SortType sort;
        private NodeStyle nodeStyle;
        private SelectType selectType;
        private System.Collections.IComparer sortComparer;
        private ShowExpansionIndicator showExpansionIndicator;
		private DefaultableBoolean hotTracking;
        private NodeDoubleClickAction nodeDoubleClickAction;
        private DefaultableBoolean allowDelete;
        private DefaultableBoolean allowCut;
        private DefaultableBoolean allowCopy;
        private DefaultableBoolean allowPaste;
        private AllowAutoDragExpand allowAutoDragExpand;
        private TipStyleNode tipStyleNode;
        private DefaultableBoolean drawImageBackground;

        private EmbeddableEditorBase editor;

        private Control editorControl;
        private string editorControlName;

        private int nodeSpacingBefore = -1;
        private int nodeSpacingAfter = -1;
        private int glyphPadding = -1;
        private int maxLabelWidth = -1;
        private int maxLabelHeight = -1;
        private DefaultableBoolean multiline;
        private ShowEditorButtons showEditorButtons;
        private DefaultableBoolean useEditor;

        private UltraTreeColumnSet columnSet;
        private DefaultableBoolean showColumns;
        private CellClickAction cellClickAction;

        private System.ComponentModel.Component editorComponent;
        private string editorComponentName;

        private int columnSetIndex = -1;

        /// <summary>
        /// This mirrors NumOfAppearances - 1 and has to stay consistent with the enum.
        /// </summary>
        private const int LastOverrideAppearanceIndex = (int)OverrideAppearanceIndex.LabelEdit;

        private NotificationBadgeSettings notificationBadgeSettings;
        #endregion //Data Members
    }
}
