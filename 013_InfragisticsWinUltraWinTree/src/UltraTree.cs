#region Using directives

using ts = System;
using tsf = System.Runtime.Serialization.Formatters;
using tsfb = System.Runtime.Serialization.Formatters.Binary;
using tsfsoap = System.Runtime.Serialization.Formatters.Soap;
using ti = System.IO;
using ta = System.Runtime.Serialization;
using tw = System.Windows.Forms;
using tdt = System.Drawing.Text;
using td = System.Drawing;
using tc = System.ComponentModel;
using tcd = System.ComponentModel.Design;


using Infragistics.Shared;


using Infragistics.Win;
using Infragistics.Win.AppStyling;

using Infragistics.Win.Touch;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinTree.Serialization;
using Infragistics.Win.UltraWinTree.Design;


using System.Configuration;

#endregion //Using directives


namespace Infragistics.Win.UltraWinTree
{
    /// <summary>
    /// A Windows Forms control for displaying hierarchical data to users.
    /// </summary>
    /// <remarks>
    /// <p class="body">The UltraTree is an efficient, easy-to-use control that allows users to perform many of the same operations possible in Windows Explorer such as viewing and sorting files, copy and paste nodes, and perform drag-and-drop operations.</p>
    /// </remarks>
    public partial class UltraTree
		: UltraControlBase
		, IUltraLicensedComponent
        , ISelectionManager
		, System.ComponentModel.ISupportInitialize
		, IScrollableControl
        , ISilentTextBoxOwner
        , IImageListProvider
		, ITreeDesignInfo
        , System.Configuration.IPersistComponentSettings
		, IValidatorClient
		, IGestureConsumer
	{
        #region Disposing
        /// <summary>
        /// Notifies the IUltraControlElement-based control that it is being disposed.
        /// </summary>
        /// <param name="disposing">True if Dispose has been called. False if this is being called from a finalizer.</param>
        protected override void Dispose(bool disposing)
        {
            // Child members are released only on an explicit Dispose. base.Dispose below runs on
            // both the disposing and the finalizer path.
            if (disposing)
            {
                // Settings are saved before any member below is disposed or nulled, so the save
                // still sees the complete control.
                if (this.saveSettings)
                    this.SaveComponentSettings();


                if (null != this.mouseDownTimer)
                {
                    // Each member is disabled or disposed and then its field is nulled. A second
                    // Dispose call then finds null and skips the member instead of disposing it
                    // twice.
                    this.mouseDownTimer.Enabled = false;
                    this.mouseDownTimer.Dispose();
                    this.mouseDownTimer = null;
                }

                if (null != this.keyboardTimer)
                {
                    this.keyboardTimer.Enabled = false;
                    this.keyboardTimer.Dispose();
                    this.keyboardTimer = null;
                }

                if (null != this.dragHoverTimer)
                {
                    this.dragHoverTimer.Enabled = false;
                    this.dragHoverTimer.Dispose();
                    this.dragHoverTimer = null;
                }

				if (null != this.labelEditNode)
				{
					this.labelEditNode.Dispose();
					this.labelEditNode = null;
				}

				if ( null != this.columnSettings )
				{
					// The change handler is detached before disposal so the disposed settings
					// object keeps no delegate pointing back at this control.
					this.columnSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.columnSettings.Dispose( );
					this.columnSettings = null;
				}

                if ( null != this.defaultCellEditor )
                {
                    this.defaultCellEditor.Dispose( );
                    this.defaultCellEditor = null;
                }

				// Need to notify the owning control that the tree has been disposed.
				//
				if ( null != this.nodes )
					this.nodes.InternalSetOwningControl( null, null );

                if ( null != this.spanResizeCursorHorz )
                {
                    this.spanResizeCursorHorz.Dispose( );
                    this.spanResizeCursorHorz = null;
                }

                if ( null != this.spanResizeCursorVert )
                {
                    this.spanResizeCursorVert.Dispose( );
                    this.spanResizeCursorVert = null;
                }

                if ( null != this.toolTip )
                {
                    this.toolTip.Dispose( );
                    this.toolTip = null;
                }

                this.ClearBitmapCache( );

                // The animation timer is stopped through its helper before the timer object itself
                // is disposed. The same order is used for the horizontal scroll timer below.
                this.StopExpansionIndicatorAlphaAnimationTimer( );
                if ( null != this.expansionIndicatorAnimationTimer )
                {
                    this.expansionIndicatorAnimationTimer.Dispose( );
                    this.expansionIndicatorAnimationTimer = null;
                }

                this.StopHorizontalScrollAnimationTimer( );
                if ( null != this.horizontalScrollAnimationTimer )
                {
                    this.horizontalScrollAnimationTimer.Dispose( );
                    this.horizontalScrollAnimationTimer = null;
                }

                if ( null != this.scrollbarControl )
                {
                    this.scrollbarControl.Dispose( );
                    this.scrollbarControl = null;
                }

                if ( null != this.scrollbarLook )
                {
                    this.scrollbarLook.Dispose( );
                    this.scrollbarLook = null;
                }

                this.pendingBringIntoViewInfo = null;

                // This field is reached through the type, so it is static. Clearing it affects
                // every tree instance in the process, not just this one.
                UltraTreeNodeCellUIElement.hotTrackingElement = null;

                if ( null != this.pivotItem )
                {
                    this.pivotItem.Dispose( );
                    this.pivotItem = null;
                }

                if ( null != this.lastHoverNode )
                {
                    this.lastHoverNode.Dispose( );
                    this.lastHoverNode = null;
                }

                if ( null != this.element )
                {
                    this.element.Dispose( );
                    this.element = null;
                }

                if ( null != this.lastTooltipNodeElementEntered )
                {
                    this.lastTooltipNodeElementEntered.Dispose( );
                    this.lastTooltipNodeElementEntered = null;
                }
            }

            // Runs on both the disposing and the finalizer path.
            base.Dispose(disposing);
        }
        #endregion //Disposing

		#region MetricsVersion

		/// <summary>
		/// Only equality with a saved copy is meaningful. BumpMetricsVersion wraps the value back
		/// to zero, so a larger number does not mean newer.
		/// </summary>
		internal int MetricsVersion
		{ 
			get 
			{ 
				return this.metricsVersion; 
			}
		}

		internal void BumpMetricsVersion( ) 
		{ 
            this.BumpMetricsVersion(false);
		}

        internal void BumpMetricsVersion(bool dirtyVisibleNodesManager)
        {
            // The value wraps instead of overflowing. At int.MaxValue (2147483647) the next bump
            // gives 0, never int.MinValue, and never an OverflowException in a checked context.
            if (this.metricsVersion == int.MaxValue)
                this.metricsVersion = 0;
            else
                this.metricsVersion++;

            // Every bump also invalidates the border style version of the column settings, when
            // they exist.
            UltraTreeColumnSettings settings = this.ColumnSettings;
            if (null != settings)
                settings.DirtyBorderStyleVersionNumber();

            // Only an explicit true marks the visible nodes manager dirty. The parameterless
            // overload passes false.
            if (dirtyVisibleNodesManager)
                this.VisibleNodesManager.IsDirty = true;
        }

		#endregion //MetricsVersion

		#region LabelEditNode

        internal LabelEditNodeBase LabelEditNode
		{
			get
			{
                // The edit node is created lazily on first access. The LabelEditNode subclass is
                // used only with unmanaged code rights; otherwise the base class is used. The
                // choice stays fixed until Dispose nulls the field.
                if (null == this.labelEditNode)
                {
                    if (HasUnmanagedCodeRights)
                        this.labelEditNode = new LabelEditNode(this);
                    else
                        this.labelEditNode = new LabelEditNodeBase(this);
                }

				return this.labelEditNode;
			}
		}
		#endregion //LabelEditNode
		
		
		#region OkToStartTimerNode
		internal UltraTreeNode OkToStartTimerNode
		{
			get
			{
				// The node is held through a WeakReference so it can still be collected. Once it
				// is collected, this returns null rather than a stale node.
				if ( null != this.okToStartTimerNode && this.okToStartTimerNode.IsAlive )
					return this.okToStartTimerNode.Target as UltraTreeNode;

				return null;
			}
			set
			{
				if ( null == value )
					this.okToStartTimerNode = null;
				else
				{
					// A new WeakReference is allocated only when the target changes. Assigning the
					// same node again keeps the existing reference.
					if ( null == this.okToStartTimerNode || this.okToStartTimerNode.Target != value )
						this.okToStartTimerNode = new System.WeakReference( value );
				}
			}
		}
		#endregion // OkToStartTimerNode

		#region BeginInit/EndInit

		/// <summary>
		/// called when UltraTree.BeginInit() is called.
		/// </summary>
		protected virtual void OnBeginInit()
		{
		}
		/// <summary>
		/// called when UltraTree.EndInit() is called.
		/// </summary>
		protected virtual void OnEndInit()
		{
		}

		#endregion // BeginInit/EndInit

		#region Editors

		internal EmbeddableEditorBase DefaultEditor
		{
			get
			{
				// A disposed default editor is replaced on the next access, so this getter never
				// returns one that is already disposed.
				if ( null == this.defaultEditor || this.defaultEditor.Disposed )
					this.defaultEditor = new EditorWithText( this.EditorOwner );

				return this.defaultEditor;
			}
		}

		/// <summary>
		/// Returns the editor that is used for editing nodes.
		/// </summary>
		[tc::Browsable(false)]
		[tc::DesignerSerializationVisibility(tc::DesignerSerializationVisibility.Hidden)]
		public EmbeddableEditorBase EditorResolved
		{
			get
			{
				// An editor resolved by the override wins. A null editor from the override falls
				// through to the default editor.
				if ( this.HasOverride )
				{
					EmbeddableEditorBase editor = this.overrideObj.EditorResolved;

					if ( null != editor )
						return editor;
				}

				return this.DefaultEditor;
			}
		}

		internal UltraTreeEditorOwner EditorOwner
		{
			get
			{
				if ( null == this.editorOwner )
					this.editorOwner = new UltraTreeEditorOwner( this );

				return this.editorOwner;
			}
		}

		internal bool IsDesignMode
		{
			get
			{
				return this.DesignMode;
			}
		}

		/// <summary>
		/// The handler list here must match UnHookFromEditorEvents one for one. Any handler added
		/// here but not removed there stays attached to the editor after editing ends.
		/// </summary>
		internal void HookIntoEditorEvents( EmbeddableEditorBase editor )
		{
			if ( null == editor )
				return;

			// Hooking the same editor twice adds every handler twice, and each event would then be
			// processed twice.
			editor.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler( this.OnEditor_BeforeEnterEditMode );
			editor.BeforeExitEditMode += new BeforeExitEditModeEventHandler( this.OnEditor_BeforeExitEditMode );
			editor.AfterExitEditMode += new System.EventHandler( this.OnEditor_AfterExitEditMode );
			editor.KeyDown += new System.Windows.Forms.KeyEventHandler( this.OnEditor_KeyDown );
			editor.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.OnEditor_KeyPress );
			editor.KeyUp += new System.Windows.Forms.KeyEventHandler( this.OnEditor_KeyUp );
			editor.ValueChanged += new System.EventHandler( this.OnEditor_ValueChanged );
		}

		internal void UnHookFromEditorEvents( EmbeddableEditorBase editor )
		{
			if ( null == editor )
				return;

			// Removal works with new delegate instances because delegates compare equal by target
			// and method.
			editor.BeforeEnterEditMode -= new System.ComponentModel.CancelEventHandler( this.OnEditor_BeforeEnterEditMode );
			editor.BeforeExitEditMode -= new BeforeExitEditModeEventHandler( this.OnEditor_BeforeExitEditMode );
			editor.AfterExitEditMode -= new System.EventHandler( this.OnEditor_AfterExitEditMode );
			editor.KeyDown -= new System.Windows.Forms.KeyEventHandler( this.OnEditor_KeyDown );
			editor.KeyPress -= new System.Windows.Forms.KeyPressEventHandler( this.OnEditor_KeyPress );
			editor.KeyUp -= new System.Windows.Forms.KeyEventHandler( this.OnEditor_KeyUp );
			editor.ValueChanged -= new System.EventHandler( this.OnEditor_ValueChanged );
		}

		/// <summary>
		/// Keystrokes from the editor go through the tree's own key processing, tagged as node
		/// messages.
		/// </summary>
		internal void OnEditor_KeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			this.ProcessKeyMessage( KeyMessageType.Node | KeyMessageType.KeyDown, e );
		}

		internal void OnEditor_KeyPress( object sender, System.Windows.Forms.KeyPressEventArgs e )
		{
			this.ProcessKeyMessage( KeyMessageType.Node | KeyMessageType.KeyPress, e );
		}

		internal void OnEditor_KeyUp( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			this.ProcessKeyMessage( KeyMessageType.Node | KeyMessageType.KeyUp, e );
		}

		private void OnEditor_ValueChanged( object sender, System.EventArgs e )
		{
			if ( null != this.ActiveNode )
			{
				// A changed value may change the node's size. So the node is flagged for
				// recalculation and its parent's child elements are dirtied.
				this.ActiveNode.RecalcSize = true;

				Infragistics.Win.UIElement nodeElement = this.ActiveNode.UIElement;
				if ( null != nodeElement )
					nodeElement.Parent.DirtyChildElements( true );
			}
		}

		internal void OnEditor_BeforeEnterEditMode( object sender, System.ComponentModel.CancelEventArgs e )
		{
		}

		internal void OnEditor_BeforeExitEditMode( object sender, BeforeExitEditModeEventArgs e )
		{
			// The inEndEdit check keeps an exit started by EndEdit itself from calling EndEdit
			// again. EndEdit receives the negation of ApplyChanges, and its return value becomes
			// e.Cancel.
			if ( !this.inEndEdit && null != this.ActiveNode && this.ActiveNode.IsEditing )
				e.Cancel = this.EndEdit( this.ActiveNode, !e.ApplyChanges, false );

			// Layout is refreshed only when the exit goes ahead; a cancelled exit leaves sizes
			// untouched. VerifyChildElements follows the dirtying immediately, so elements are
			// rebuilt within this event.
			if ( null != this.ActiveNode && !e.Cancel )
			{
				this.ActiveNode.RecalcSize = true;

				Infragistics.Win.UIElement nodeElement = this.ActiveNode.UIElement;
				if ( null != nodeElement )
				{
					nodeElement.Parent.DirtyChildElements( true );
					nodeElement.Parent.VerifyChildElements( true );
				}
			}
		}

		internal void OnEditor_AfterExitEditMode( object sender, System.EventArgs e )
		{
			// Handlers are removed as soon as edit mode ends. The next edit session therefore
			// starts with none of this session's handlers attached.
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
			if ( null != editor )
				this.UnHookFromEditorEvents( editor );

			if ( null != this.ActiveNode )
			{
				this.ActiveNode.RecalcSize = true;

				Infragistics.Win.UIElement nodeElement = this.ActiveNode.UIElement;
				if ( null != nodeElement )
					nodeElement.Parent.DirtyChildElements( true );

				// AfterLabelEdit fires only when there is an active node, and only after its
				// layout has been dirtied.
				this.FireEvent( TreeEventIds.AfterLabelEdit, new NodeEventArgs( this.ActiveNode ) );
				this.AccessibilityNotifyClientsInternal( System.Windows.Forms.AccessibleEvents.Reorder, -1 );
			}
		}

		#endregion // Editors

		#region Serialization

        #region HookupDeserializedObjects

		/// <summary>
		/// Links the sub-objects taken over from a loaded layout back to this control and its
		/// appearances. LoadHelper runs this after InitializeFrom, and also when nothing was
		/// loaded.
		/// </summary>
		private void HookupDeserializedObjects( )
		{
			if ( null != this.appearanceHolder )
				this.appearanceHolder.Collection = this.Appearances;

			if ( null != this.nodeLevelOverrides )
				this.nodeLevelOverrides.InitControl( this );

			if ( null != this.scrollbarLook )
			{
				this.scrollbarLook.InitializeAppearances( this.Appearances );

				// Both scrollbars share the single ScrollBarLook instance.
				this.ScrollbarControl.VerticalScroll.ScrollBarLook = this.scrollbarLook;
				this.ScrollbarControl.HorizontalScroll.ScrollBarLook = this.scrollbarLook;
			}

			if ( null != this.overrideObj )
				this.overrideObj.InitControl( this );

			if ( null != this.nodes )
			{
				this.nodes.InitControl( this );

				// Only root-level nodes are passed to AddNodeKey in this loop.
				foreach ( UltraTreeNode node in this.nodes )
					this.AddNodeKey( node, true );
			}
		}
		#endregion //HookupDeserializedObjects
		
		#region InitializeFrom (UltraTreeStreamer)

		/// <summary>
		/// Copies every persisted setting from the streamer. Each sub-object follows the same
		/// pattern: detach SubObjectPropChanged from the old instance, assign, then attach to the
		/// new one when it is not null. Skipping the detach would leave the replaced object raising
		/// change notifications into this control.
		/// </summary>
		private void InitializeFrom( UltraTreeStreamer streamer )
		{
			this.allowKeyboardSearch			= streamer.allowKeyboardSearch;
			this.allowAutoDragScrolling			= streamer.allowAutoDragScrolling;

            if ( null != this.appearances )
                this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.appearances					= streamer.appearances;
            if ( null != streamer.appearances )
            {
                // The loaded appearances collection is initialized with this control before its
                // change handler is attached.
                this.appearances.Initialize( this );
                this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            if ( null != this.appearanceHolder )
                this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.appearanceHolder				= streamer.appearanceHolder;
            if ( null != streamer.appearanceHolder )
                this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			// SynchBackColor runs only after both the appearances and the appearance holder have
			// been replaced.
			this.SynchBackColor();
			this.autoDragExpandDelay			= streamer.autoDragExpandDelay;
			this.borderStyle					= streamer.borderStyle;
			this.expansionIndicatorColor		= streamer.expansionIndicatorColor;
			this.fullRowSelect					= streamer.fullRowSelect;
			this.hideSelection					= streamer.hideSelection;
			this.imagePadding					= streamer.imagePadding;
			this.imageTransparentColor			= streamer.imageTransparentColor;
			this.indent							= streamer.indent;
			this.leftImagesSize					= streamer.leftImagesSize;
			this.nodeConnectorColor				= streamer.nodeConnectorColor;
			this.nodeConnectorStyle				= streamer.nodeConnectorStyle;

            if ( null != this.nodeLevelOverrides )
                this.nodeLevelOverrides.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.nodeLevelOverrides				= streamer.nodeLevelOverrides;
            if ( null != streamer.nodeLevelOverrides )
                this.nodeLevelOverrides.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			

            if (null != this.nodes)
                this.nodes.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			
			// Initialize the data binding properties prior to setting the Nodes
			// collection. That way we can retrieve the design-time data bindings.
			//
			object dataSource = null != this.nodes ? this.nodes.DataSource : null;
			string dataMember = null != this.nodes ? this.nodes.DataMember : null;

			this.nodes							= streamer.nodes;
            if (null != streamer.nodes)
                this.nodes.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			// The binding captured from the old collection is applied to the new one. A layout
			// load therefore keeps the existing DataSource and DataMember.
			this.Nodes.InitDataBindingMembers( dataSource, dataMember );

            if (null != this.overrideObj)
                this.overrideObj.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.overrideObj						= streamer.overrideObj;
            if (null != streamer.overrideObj)
                this.overrideObj.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			
			this.pathSeparator					= streamer.pathSeparator;
			this.rightImagesSize				= streamer.rightImagesSize;
			this.scrollable						= streamer.scrollable;

            if ( null != this.scrollbarLook )
                this.scrollbarLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
            this.scrollbarLook = streamer.scrollbarLook;
            if ( null != streamer.scrollbarLook )
                this.scrollbarLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.showLines						= streamer.showLines;
			this.showRootLines					= streamer.showRootLines;

            if ( null != this.columnSettings )
                this.columnSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.columnSettings					= streamer.columnSettings;
			if ( null != this.columnSettings )
			{
				this.columnSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				// Unlike the other sub-objects here, column settings also receive this control
				// through InitControl at this point.
				this.columnSettings.InitControl( this );
			}


            this.synchronizeCurrencyManager = streamer.synchronizeCurrencyManager;
            this.viewStyle = streamer.viewStyle;

            this.updateMode = streamer.updateMode;
			this.scrollBounds = streamer.scrollBounds;

			// We need to serialize the display style and other related properties such as
			// DrawsFocusRect.
			//
			this.displayStyle = streamer.displayStyle;
			this.drawsFocusRect = streamer.drawsFocusRect;
			this.expansionIndicatorImageCollapsed = streamer.expansionIndicatorImageCollapsed;
			this.expansionIndicatorImageExpanded = streamer.expansionIndicatorImageExpanded;
			this.expansionIndicatorImageCollapsedHotTracked = streamer.expansionIndicatorImageCollapsedHotTracked;
			this.expansionIndicatorImageExpandedHotTracked = streamer.expansionIndicatorImageExpandedHotTracked;
			this.expansionIndicatorSize = streamer.expansionIndicatorSize;
			this.expansionIndicatorPadding = streamer.expansionIndicatorPadding;
			this.hideExpansionIndicators = streamer.hideExpansionIndicators;
			this.updateMode = streamer.updateMode;
            this.autoScrollHorizontal = streamer.autoScrollHorizontal;

            this.selectionBehavior = streamer.selectionBehavior;
			this.includeCollapsedDescendantsOnRangeSelection = 
				streamer.includeCollapsedDescendantsOnRangeSelection;
			// The can-be-selected version is bumped after the selection settings are replaced.
			// Anything keyed to that version is then re-evaluated under the loaded settings.
			this.BumpCanBeSelectedVersion();

			// AppStyling
			this.ComponentRole.ClearCachedPropertyValues( );
		}
		#endregion //InitializeFrom (UltraTreeStreamer)

		#endregion // Serialization

        #region IsDeserializing

        internal bool IsDeserializing
        {
            get
            {
                return this.isDeserializing;
            }
        }


        #endregion // IsDeserializing

        #region Load method

        /// <summary>
		/// Loads a serialized version of the tree from a binary stream.
		/// </summary>
		/// <param name="stream">
		/// The stream that contains the serialized tree.
		/// </param>
        /// <remarks>
        /// <p class="body">You can use this method to load a layout using a a Stream-derived class that provides access to a data stream. Header information and formatted data is copied from the source stream and populates the tree after the load operation has completed.</p>
        /// <p class="body">Layouts are serialized using the common langauge runtime. This allows versions to be handled using the CLR's SerializationInfo and OnDeserialization facilities. This means that you may be able to load certain old version layouts into a newer version of the control.</p> 
        /// <p class="body">Layout files serialized with a major or minor version number that exceeds that of the control you are loading them into will not load, however, and will cause an exception to be thrown.</p> 
        /// </remarks>
        /// <seealso cref="SaveAsBinary"/>
        /// <seealso cref="SaveAsXml"/>
        /// <seealso cref="LoadFromXml(Stream)"/>
        /// <seealso cref="LoadFromXml(string)"/>
        public void LoadFromBinary(ti::Stream stream)
		{
			this.LoadHelper(stream, true);
		}			

		/// <summary>
		/// Loads a serialized version of the tree from a binary file.
		/// </summary>
		/// <param name="filename">
		/// The name of the file which contains the serialized version of the tree.
		/// </param>
        /// <remarks>
        /// <p class="body">You can use this method to load a layout using a a Stream-derived class that provides access to a data stream. Header information and formatted data is copied from the source stream and populates the tree after the load operation has completed.</p>
        /// <p class="body">Layouts are serialized using the common langauge runtime. This allows versions to be handled using the CLR's SerializationInfo and OnDeserialization facilities. This means that you may be able to load certain old version layouts into a newer version of the control.</p> 
        /// <p class="body">Layout files serialized with a major or minor version number that exceeds that of the control you are loading them into will not load, however, and will cause an exception to be thrown.</p> 
        /// </remarks>
        /// <seealso cref="SaveAsBinary"/>
        /// <seealso cref="SaveAsXml"/>
        /// <seealso cref="LoadFromXml(Stream)"/>
        /// <seealso cref="LoadFromXml(string)"/>
        public void LoadFromBinary(string filename)
		{
			// FileMode.Open requires the file to exist. The stream is closed in the finally block
			// even when loading throws.
			ti::FileStream str = new ti::FileStream(filename, ti::FileMode.Open, ti::FileAccess.Read);
			try
			{
				this.LoadHelper(str, true);
			}
			finally
			{
				str.Close();
			}
		}			

		/// <summary>
		/// Loads a serialized version of the tree from an XML stream.
		/// </summary>
		/// <param name="stream">
		/// The stream that contains the serialized tree.
		/// </param>
        /// <remarks>
        /// <p class="body">You can use this method to load a layout using a a Stream-derived class that provides access to a data stream. Header information and formatted data is copied from the source stream and populates the tree after the load operation has completed.</p>
        /// <p class="body">Layouts are serialized using the common langauge runtime. This allows versions to be handled using the CLR's SerializationInfo and OnDeserialization facilities. This means that you may be able to load certain old version layouts into a newer version of the control.</p> 
        /// <p class="body">Layout files serialized with a major or minor version number that exceeds that of the control you are loading them into will not load, however, and will cause an exception to be thrown.</p> 
        /// </remarks>
        /// <seealso cref="SaveAsBinary"/>
        /// <seealso cref="SaveAsXml"/>
        /// <seealso cref="LoadFromXml(Stream)"/>
        /// <seealso cref="LoadFromXml(string)"/>
        public void LoadFromXml(ti::Stream stream)
		{
			this.LoadHelper(stream, false);
		}			

		/// <summary>
		/// Loads a serialized version of the tree from an XML file.
		/// </summary>
		/// <param name="filename">
		/// The name of the file which contains the serialized version of the tree.
		/// </param>
        /// <remarks>
        /// <p class="body">You can use this method to load a layout using a a Stream-derived class that provides access to a data stream. Header information and formatted data is copied from the source stream and populates the tree after the load operation has completed.</p>
        /// <p class="body">Layouts are serialized using the common langauge runtime. This allows versions to be handled using the CLR's SerializationInfo and OnDeserialization facilities. This means that you may be able to load certain old version layouts into a newer version of the control.</p> 
        /// <p class="body">Layout files serialized with a major or minor version number that exceeds that of the control you are loading them into will not load, however, and will cause an exception to be thrown.</p> 
        /// </remarks>
        /// <seealso cref="SaveAsBinary"/>
        /// <seealso cref="SaveAsXml"/>
        /// <seealso cref="LoadFromXml(Stream)"/>
        /// <seealso cref="LoadFromXml(string)"/>
        public void LoadFromXml(string filename)
		{
			ti::FileStream str = new ti::FileStream(filename, ti::FileMode.Open, ti::FileAccess.Read);
			try
			{
				this.LoadHelper(str, false);
			}
			finally
			{
				str.Close();
			}

		}
		

		/// <summary>
		/// Loads a layout written by SaveHelper with the same format flag. The steps run in order:
		/// end any edit, deserialize, clear selection, reset, copy settings, re-link sub-objects,
		/// and finally dirty the display.
		/// </summary>
		private void LoadHelper(ti::Stream stream, bool loadAsBinary)
		{
			UltraTreeStreamer streamer = null;

			ta::IFormatter formatter = null;

            // If in the middle of editing, then stop editing.
            //
            if ( null != this.ActiveNode && this.ActiveNode.IsEditing )
                this.EndEdit( this.ActiveNode, false );

			try
			{
                // isDeserializing stays true for the whole load. It is cleared in the finally
                // block even when deserialization throws.
                this.isDeserializing = true;
				if(loadAsBinary)
				{
                    tsfb::BinaryFormatter binaryFormatter = new tsfb::BinaryFormatter();
					// need to serialize the assemblies without version information.
					// since this is happening at runtime
					binaryFormatter.AssemblyFormat = tsf::FormatterAssemblyStyle.Simple;
					formatter = binaryFormatter;
				}
				else
				{
					tsfsoap::SoapFormatter soapFormatter = new tsfsoap::SoapFormatter();
					// need to serialize the assemblies without version information.
					// since this is happening at runtime
					soapFormatter.AssemblyFormat = tsf::FormatterAssemblyStyle.Simple;
					formatter = soapFormatter;
				}
				// Need to use our own custom binder because the default binder cannot find
				// types for ambigious assemblies such as system.drawing.dll. So we need to
				// write our own custom binder to be able to load layout files with such
				// ambiguous types.
				// 
				formatter.Binder = new Infragistics.Win.Serialization.Binder( );

				try
				{
					// A payload that is not an UltraTreeStreamer yields null here instead of
					// throwing. The current settings are then not reset, but the selection, top
					// node and active node below are still cleared.
					streamer = formatter.Deserialize(stream) as UltraTreeStreamer;
				}
				catch (System.Exception e)
				{
					// Any deserialization failure is rethrown as ApplicationException with the
					// original as inner exception. Nothing has been cleared at that point, so the
					// tree keeps its previous state.
					throw new System.ApplicationException(SR.GetString("LE_V2_Exception_42"), e);
				}

				// Clear out the selected and top nodes.
				//
				this.selectedNodes		= null;
				this.topNode			= null;
				this.ActiveNode			= null;

				if(streamer != null)
				{
					// Node keys are cleared before the nodes collection is replaced.
					// HookupDeserializedObjects registers keys again for the new root nodes.
					if ( null != this.treeNodeKeys )
						this.treeNodeKeys.Clear( );

					// Reset(false, false) keeps the image list, DataSource and DataMember, none of
					// which InitializeFrom copies.
					this.Reset(false, false);

					this.InitializeFrom(streamer);
				}

                // We need to initialize scrollbar look with appearances collection.
                //
                this.HookupDeserializedObjects( );

                // Mark the visible nodes as dirty so we scroll and do other stuff necessary to repaint
                // the tree.
                //
                this.VisibleNodesManager.IsDirty = true;

				// Invalidate the control UI element so the control is forced to redraw.
				//
				this.ControlUIElement.DirtyChildElements(true);
                
                // In design mode the designer is notified, so the loaded layout registers as a
                // change to the component.
                if (this.IsDesignMode)
                {
                    this.NotifyDesignEnvironmentOfChange();
                }
			}
			finally
			{
				this.isDeserializing = false;
			}
		}
		#endregion // Load method

        #region Reset
        /// <summary>
        /// This overload also resets DataSource and DataMember. The load path uses the two-argument
        /// form to keep them.
        /// </summary>
        internal void Reset(bool resetImagelist) { this.Reset(resetImagelist, true); }
        internal void Reset(bool resetImagelist, bool resetDataSource)
		{
			this.ResetActiveNode( );
			
			this.ResetBorderStyle( );
			this.ResetHideSelection( );
			if ( resetImagelist )
				this.ResetImageList();
			this.ResetLeftImagesSize();
			this.ResetRightImagesSize();
			this.ResetIndent();
			this.ResetNextNodeIndex();
			this.ResetNodeLevelOverrides();
			this.ResetOverride();
			this.ResetPathSeparator();
			this.ResetScrollable();
			this.ResetSelectionStrategyFilter();
			this.ResetShowLines();
			this.ResetShowRootLines();
			this.ResetScrollBarLook();
			this.ResetAllowKeyboardSearch();
			this.ResetAllowAutoDragScrolling();
			this.ResetAutoDragExpandDelay();
			this.ResetAppearance();
			this.ResetAppearances();
			this.ResetColumnSettings();
			if ( resetDataSource )
			{
				this.ResetDataSource();
				this.ResetDataMember();
			}
			this.ResetSynchronizeCurrencyManager();
            this.ResetViewStyle();
			
			this.ResetUpdateMode();
			this.ResetScrollBounds();

			this.ResetSelectionBehavior();
			this.ResetIncludeCollapsedDescendantsOnRangeSelection();

            this.ResetAutoScrollHorizontal();
            
			// We need to serialize the display style and other related properties such as
			// DrawsFocusRect.
			//
			this.ResetDisplayStyle();
			this.ResetDrawsFocusRect();
			this.ResetExpansionIndicatorImageCollapsed();
			this.ResetExpansionIndicatorImageExpanded();
			this.ResetExpansionIndicatorImageCollapsedHotTracked();
			this.ResetExpansionIndicatorImageExpandedHotTracked();
			this.ResetExpansionIndicatorPadding();
			this.ResetExpansionIndicatorSize();
			this.ResetHideExpansionIndicators();
			this.ResetExpansionIndicatorColor();
			this.ResetImageTransparentColor();
			this.ResetNodeConnectorColor();
			this.ResetNodeConnectorStyle();
			this.ResetFullRowSelect();
			this.ResetImagePadding();

			// Reset save settings properties.
			//
			this.ResetSaveSettingsFormat();
			this.ResetSaveSettings();
			this.ResetSettingsKey();
		}
		#endregion // Reset

		#region Save methods

		/// <summary>
		/// Saves the tree to a binary stream.
		/// </summary>
		/// <param name="stream">
		/// The stream to which the information represented by this instance of the tree will be written.
		/// </param>
        /// <remarks>
        /// <p class="body">You can use this method to save tree properties using a Stream-derived class that provides access to a data stream. Header information and formatted data is copied from the tree to the destination stream after the save operation has completed.</p>
        /// <p class="body">Layouts are serialized using the common langauge runtime. This allows versions to be handled using the CLR's SerializationInfo and OnDeserialization facilities.</p> 
        /// </remarks>
        /// <seealso cref="LoadFromBinary(Stream)"/>
        /// <seealso cref="LoadFromBinary(string)"/>
        /// <seealso cref="LoadFromXml(Stream)"/>
        /// <seealso cref="LoadFromXml(string)"/>
        public void SaveAsBinary(ti::Stream stream)
		{
			this.SaveHelper(stream, true);
		}

		/// <summary>
		/// Saves the tree to a binary file.
		/// </summary>
		/// <param name="filename">
		/// The name of the file to use to persist the tree.
		/// </param>
        /// <remarks>
        /// <p class="body">You can use this method to save tree properties to a binary file. Header information and formatted data is copied from the tree to the destination file after the save operation has completed.</p>
        /// <p class="body">Layouts are serialized using the common langauge runtime. This allows versions to be handled using the CLR's SerializationInfo and OnDeserialization facilities.</p> 
        /// </remarks>
        /// <seealso cref="LoadFromBinary(Stream)"/>
        /// <seealso cref="LoadFromBinary(string)"/>
        /// <seealso cref="LoadFromXml(Stream)"/>
        /// <seealso cref="LoadFromXml(string)"/>
        public void SaveAsBinary(string filename)
		{
			// FileMode.Create truncates an existing file. The stream is closed even when
			// serialization fails, which can leave a partly written file.
			ti::FileStream str = new ti::FileStream(filename, ti::FileMode.Create, ti::FileAccess.Write);
			try
			{
				this.SaveHelper(str, true);
			}
			finally
			{
				str.Close();
			}
		}
		/// <summary>
		/// Saves the tree to an XML stream.
		/// </summary>
		/// <param name="stream">
		/// The stream to which the information represented by this instance of the tree will be written.
		/// </param>
        /// <remarks>
        /// <p class="body">You can use this method to save tree properties using a Stream-derived class that provides access to a datastream. Header information and formatted data is copied from the tree to the destination stream after the save operation has completed.</p>
        /// <p class="body">Layouts are serialized using the common langauge runtime. This allows versions to be handled using the CLR's SerializationInfo and OnDeserialization facilities.</p> 
        /// </remarks>
        /// <seealso cref="LoadFromBinary(Stream)"/>
        /// <seealso cref="LoadFromBinary(string)"/>
        /// <seealso cref="LoadFromXml(Stream)"/>
        /// <seealso cref="LoadFromXml(string)"/>
        public void SaveAsXml(ti::Stream stream)
		{
			this.SaveHelper(stream, false);
		}

		/// <summary>
		/// Saves the tree to an XML file.
		/// </summary>
		/// <param name="filename">
		/// The name of the file to use to persist the tree.
		/// </param>
        /// <remarks>
        /// <p class="body">You can use this method to save tree properties to an XML file. Header information and formatted data is copied from the tree to the destination file after the save operation has completed.</p>
        /// <p class="body">Layouts are serialized using the common langauge runtime. This allows versions to be handled using the CLR's SerializationInfo and OnDeserialization facilities.</p> 
        /// </remarks>
        /// <seealso cref="LoadFromBinary(Stream)"/>
        /// <seealso cref="LoadFromBinary(string)"/>
        /// <seealso cref="LoadFromXml(Stream)"/>
        /// <seealso cref="LoadFromXml(string)"/>
        public void SaveAsXml(string filename)
		{
			ti::FileStream str = new ti::FileStream(filename, ti::FileMode.Create, ti::FileAccess.Write);
			try
			{
				this.SaveHelper(str, false);
			}
			finally
			{
				str.Close();
			}
		}

		
		/// <summary>
		/// The streamer is the object being serialized. It is also the additional context of a
		/// Persistence StreamingContext, so serialized members can reach it through that context.
		/// </summary>
		private void SaveHelper(ti::Stream stream, bool saveAsBinary)
		{
			UltraTreeStreamer streamer = new UltraTreeStreamer(this);
            ta::StreamingContext streamingContext = new ta::StreamingContext( ta::StreamingContextStates.Persistence, streamer );

			if(saveAsBinary)
			{
                tsfb::BinaryFormatter binaryFormatter = new tsfb::BinaryFormatter( null,streamingContext );
				// Simple assembly format writes assembly names without version information. This
				// matches what LoadHelper sets when reading.
				binaryFormatter.AssemblyFormat = tsf::FormatterAssemblyStyle.Simple;


				try
				{
					binaryFormatter.Serialize(stream, streamer);
				}
				catch (System.Exception e)
				{
					// Serialization failures surface as ApplicationException with the original as
					// inner exception. Part of the data may already be in the stream.
					throw new System.ApplicationException( SR.GetString("LE_V2_Exception_43"), e );
				}
			}
			else
			{
                tsfsoap::SoapFormatter soapFormatter = new tsfsoap::SoapFormatter( null, streamingContext );
				soapFormatter.AssemblyFormat = tsf::FormatterAssemblyStyle.Simple;
				try
				{
					soapFormatter.Serialize(stream, streamer);
				}
				catch (System.Exception e)
				{
					throw new System.ApplicationException( SR.GetString("LE_V2_Exception_43"), e );
				}
			}

		}
		#endregion // Save methods

        #region Clipboard (Cut/Copy/Paste) Methods

        #region AllowCopyResolved

        internal bool AllowCopyResolved
        {
            get
            {
                // Only an AllowCopy value explicitly set on the override counts. With no override,
                // or no value set, copying is not allowed at this level.
                if (this.HasOverride && this.overrideObj.ShouldSerializeAllowCopy())
                    return this.overrideObj.AllowCopy == DefaultableBoolean.True;
                else
                    return false;
            }
        }
        #endregion // AllowCopyResolved

        #region AllowCutResolved

        internal bool AllowCutResolved
        {
            get
            {
                // Same rule as AllowCopyResolved: cutting is allowed only when AllowCut is
                // explicitly True on the override.
                if (this.HasOverride && this.overrideObj.ShouldSerializeAllowCut())
                    return this.overrideObj.AllowCut == DefaultableBoolean.True;
                else
                    return false;
            }
        }
        #endregion // AllowCutResolved

        #region AllowPasteResolved

        internal bool AllowPasteResolved
        {
            get
            {
                // Same rule as AllowCopyResolved: pasting is allowed only when AllowPaste is
                // explicitly True on the override.
                if (this.HasOverride && this.overrideObj.ShouldSerializeAllowPaste())
                    return this.overrideObj.AllowPaste == DefaultableBoolean.True;
                else
                    return false;
            }
        }
        #endregion // AllowPasteResolved

        #region CopySelectedNodes

        /// <summary>
        /// Copies currently selected nodes to clipboard in both data and TreeNodeTransferNodes format.
        /// </summary>
        /// <returns>True is the copy was successful; false if there were no selected nodes or if the BeforeCopy event was cancelled.</returns>
        public bool CopySelectedNodes()
        {
            return this.CopySelectedNodesHelper(true, false);
        }

        /// <summary>
        /// With honorAllowCopy false, as on the public path, every selected node goes through
        /// VerifyCanCutCopyOrPaste and none is filtered out. With true, nodes whose
        /// AllowCopyResolved is false are dropped instead.
        /// </summary>
        private bool CopySelectedNodesHelper(bool allowExceptions, bool honorAllowCopy)
        {
            // A null or empty selection returns false without firing BeforeCopy.
            if (null == this.selectedNodes || this.selectedNodes.Count < 1)
                return false;

            System.Collections.ArrayList copyableNodes = new System.Collections.ArrayList(5);

            for (int i = 0; i < this.selectedNodes.Count; i++)
            {
                // If AllowCopy is false at a specific node level, that node is left
                // out of the copy operation when honoring it.
                //
                if (!honorAllowCopy)
                    this.selectedNodes[i].VerifyCanCutCopyOrPaste();

                if (!honorAllowCopy || this.selectedNodes[i].AllowCopyResolved)
                    copyableNodes.Add(this.selectedNodes[i]);
            }

            // If every node was filtered out, the method returns false and fires neither copy
            // event.
            if (copyableNodes.Count == 0)
                return false;

            SelectedNodesCollection nodesToCopy = new SelectedNodesCollection(true);
            nodesToCopy.AddNodes(copyableNodes);
            // Nodes are copied in tree position order, not in the order they were selected.
            nodesToCopy.SortByPosition();

            BeforeCopyEventArgs beforeCopyArgs = new BeforeCopyEventArgs(nodesToCopy);
            this.FireEvent(TreeEventIds.BeforeCopy, beforeCopyArgs);

            // A cancelled BeforeCopy returns before the clipboard is touched, and AfterCopy is not
            // fired.
            if (beforeCopyArgs.Cancel)
                return false;

            bool copySuccess = false;
            try
            {
                copySuccess = nodesToCopy.CopyToClipboard();
            }
            catch
            {
                // With allowExceptions false, a clipboard failure is swallowed and the method
                // returns false.
                if (allowExceptions)
                    throw;
            }

            // AfterCopy fires whenever BeforeCopy was not cancelled and no exception was rethrown,
            // even if the copy itself returned false.
            this.FireEvent(TreeEventIds.AfterCopy, new AfterCopyEventArgs(nodesToCopy));

            return copySuccess;
        }
        #endregion // CopySelectedNodes

        #region CutSelectedNodes

        /// <summary>
        /// Copies currently selected nodes to clipboard and deletes them.  Actual node deletion is at user option in BeforeCut event handler.
        /// </summary>
        /// <returns>True is the cut was successful; false if there were no selected nodes or if the BeforeCut event was cancelled.</returns>
        public bool CutSelectedNodes()
        {
            return this.CutSelectedNodesHelper(true, false);
        }

        /// <summary>
        /// Mirrors CopySelectedNodesHelper with the cut events and AllowCutResolved. With
        /// honorAllowCut false, every selected node is verified and none is filtered out.
        /// </summary>
        private bool CutSelectedNodesHelper(bool allowExceptions, bool honorAllowCut)
        {
            if (null == this.selectedNodes || this.selectedNodes.Count < 1)
                return false;

            System.Collections.ArrayList cuttableNodes = new System.Collections.ArrayList(5);

            for (int i = 0; i < this.selectedNodes.Count; i++)
            {
                // If AllowCut is false at a specific node level, that node is left
                // out of the cut operation when honoring it.
                //
                if (!honorAllowCut)
                    this.selectedNodes[i].VerifyCanCutCopyOrPaste();

                if (!honorAllowCut || this.selectedNodes[i].AllowCutResolved)
                    cuttableNodes.Add(this.selectedNodes[i]);
            }

            if (cuttableNodes.Count == 0)
                return false;

            SelectedNodesCollection nodesToCut = new SelectedNodesCollection(true);
            nodesToCut.AddNodes(cuttableNodes);
            nodesToCut.SortByPosition();

            BeforeCutEventArgs beforeCutArgs = new BeforeCutEventArgs(nodesToCut);
            this.FireEvent(TreeEventIds.BeforeCut, beforeCutArgs);

            // A cancelled BeforeCut returns before anything is cut, and AfterCut is not fired.
            if (beforeCutArgs.Cancel)
                return false;

            bool cutSuccess = false;
            try
            {
                cutSuccess = nodesToCut.CutToClipboard();
            }
            catch
            {
                // With allowExceptions false, a failure inside CutToClipboard is swallowed and the
                // method returns false.
                if (allowExceptions)
                    throw;
            }

            // AfterCut fires whenever BeforeCut was not cancelled and no exception was rethrown,
            // even if the cut returned false.
            this.FireEvent(TreeEventIds.AfterCut, new AfterCutEventArgs(nodesToCut));

            return cutSuccess;
        }
        #endregion // CutSelectedNodes

        #region PasteNodes

        /// <summary>
        /// Pastes nodes from clipboard as children of ActiveNode.
        /// </summary>
        /// <returns>True is the paste was successful; false if BeforePaste event was cancelled, there is no ActiveNode, or there were no valid nodes in the clipboard.</returns>
        public bool PasteNodes()
        {
            return this.PasteNodes(this.ActiveNode);
        }

        /// <summary>
        /// Pastes nodes from clipboard as children of given parent node.
        /// </summary>
        /// <param name="parentNode">Node under which tree nodes appear in clipboard will be pasted.  May be null if they are to be placed at root level (if allowed by TreeNodesCollection.RootNodeHandling property).</param>
        /// <returns>True is the paste was successful; false if BeforePaste event was cancelled.</returns>
        public bool PasteNodes(UltraTreeNode parentNode)
        {
            // Pasted nodes are placed after the existing children of the target.
            return this.PasteNodes(parentNode, this.GetNodeCollectionNextIndex(parentNode));
        }

        private int GetNodeCollectionNextIndex(UltraTreeNode parentNode)
        {
            // A null parent with 4 root nodes gives 4, and a parent with 3 children gives 3. A
            // parent without child nodes gives 0 without reading parentNode.Nodes.
            return null == parentNode ? this.Nodes.Count : (parentNode.HasNodes ? parentNode.Nodes.Count : 0);
        }
        #endregion // PasteNodes
        #endregion // Clipboard (Cut/Copy/Paste) Methods
	}
}
