#region Using directives

using System;
using System.ComponentModel;
using Infragistics.Win.UltraWinMaskedEdit;
using System.Drawing.Design;
using System.Drawing;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared;

#endregion // Using directives
    
namespace Infragistics.Win.UltraDataGridView
{
    /// <summary>
    /// A column using an UltraMaskedEdit-style editor.
    /// </summary>
    [ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraMaskedEdit.png")]
    public class UltraMaskEditorColumn : UltraMaskEditorColumnBase
    {
			#region Members

        /// <summary>
        /// Holds the pad character handed to the editor through ColumnOwner.GetPadChar. It starts
        /// as ' ', matching the DefaultValue attribute.
        /// </summary>
        private char padChar = ' ';

        /// <summary>
        /// Both holders are created lazily by the appearance getters or setters. While a holder is
        /// null, the matching Has...Appearance is false and no SubObjectPropChanged handler is
        /// attached.
        /// </summary>
        private AppearanceHolder maskLiteralsAppearanceHolder;
		private AppearanceHolder promptCharAppearanceHolder;

			#endregion // Members
        
			#region Methods

				#region Public Methods

        /// <summary>
        /// Constructor.
        /// </summary>
        public UltraMaskEditorColumn()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="container">Container.</param>
        public UltraMaskEditorColumn(IContainer container)
            :base(container)
        {
        }
				#endregion // Public Methods

        #region CreateEditor

        /// <summary>
        /// Called when the editor we should use is required.
        /// </summary>
        /// <returns>A new instance of the editor we will use.</returns>
        protected override EmbeddableEditorBase CreateEditor()
        {
            // The editor is built against this column's owner, so the pad and prompt characters
            // come from the column rather than from the editor itself.
            EditorWithMask editor = new EditorWithMask(this.Owner);

            return editor;
        }

        #endregion //CreateEditor
        
        #region InitializeEditor

        /// <summary>
        /// Called to initialize the editor.
        /// </summary>
        protected override void InitializeEditor()
        {
            // Nothing extra is set up here; every setting reaches the editor through the owner
            // when it is asked for.
            base.InitializeEditor();
        }

        #endregion //InitializeEditor
        
        #region CreateOwner
        /// <summary>
        /// Called when we need a new instance of the owner we should use.
        /// </summary>
        /// <returns></returns>
        protected override UltraColumnBase.ColumnOwner CreateOwner()
        {
            // The owner must be this column's own ColumnOwner type, or GetPadChar and
            // GetPromptChar would fall back to the base owner and ignore this column's values.
            return new UltraMaskEditorColumn.ColumnOwner(this);
        }

        #endregion // CreateOwner

        #region Dispose

		/// <summary>
		/// Called to clean up the object.
		/// </summary>
		/// <param name="disposing"></param>
        protected override void Dispose( bool disposing )
        {
			// Each handler is unhooked before the holder is released, so a holder that outlives
			// the column no longer calls back into a disposed column.
			if ( null != this.promptCharAppearanceHolder )
			{
				this.promptCharAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeEventHandler );
				this.promptCharAppearanceHolder = null;
			}

			if ( null != this.maskLiteralsAppearanceHolder )
			{
				this.maskLiteralsAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeEventHandler );
				this.maskLiteralsAppearanceHolder = null;
			}


			// The base runs last so that the holders are already detached when base cleanup
			// happens.
			base.Dispose( disposing );
        }

        #endregion // Dispose

        #region InitializeFrom

		/// <summary>
		/// Called to initialize this object from another instance.
		/// </summary>
		/// <param name="source">Column to initialize from.</param>
        protected override void InitializeFrom( UltraColumnBase source )
        {
            // The base copies the shared settings first; a source of any other column type stops
            // there and only those shared settings are copied.
            base.InitializeFrom( source );

            UltraMaskEditorColumn sourceColumn = source as UltraMaskEditorColumn;

            if ( null == sourceColumn )
                return;

            // The backing field is copied directly, since the PadChar setter does no more than
            // assign it.
            this.padChar = sourceColumn.padChar;
			
			// A set appearance is cloned so the two columns never share one appearance object. If
			// the source has none, this column is reset so it does not keep a leftover appearance
			// of its own.
			if ( sourceColumn.HasMaskLiteralsAppearance )
				this.MaskLiteralsAppearance = sourceColumn.MaskLiteralsAppearance.Clone( ) as AppearanceBase;
			else if ( this.HasMaskLiteralsAppearance )
				this.ResetMaskLiteralsAppearance( );
			if ( sourceColumn.HasPromptCharAppearance )
				this.PromptCharAppearance = sourceColumn.PromptCharAppearance.Clone( ) as AppearanceBase;
			else if ( this.HasPromptCharAppearance )
				this.ResetPromptCharAppearance( );
        }

        #endregion // InitializeFrom

        #region ResolveAppearancePhase

		/// <summary>
		/// Called to resolve appearance for the specified phase.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		/// <param name="area"></param>
		/// <param name="hotTracking"></param>
		/// <param name="customArea"></param>
		/// <param name="phase"></param>
		protected internal override void ResolveAppearancePhase( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea, UltraColumnBase.AppearancePhase phase )
		{
			// Only the column's own area appearance is merged here, and only when it has been set.
			// MergeData is given requestedProps by ref, so flags it fills are no longer requested
			// when the base phase runs next.
			if ( EmbeddableEditorArea.MaskLiterals == area && this.HasMaskLiteralsAppearance )
				this.MaskLiteralsAppearance.MergeData( ref appearance, ref requestedProps );
			else if ( EmbeddableEditorArea.Prompt == area && this.HasPromptCharAppearance )
				this.PromptCharAppearance.MergeData( ref appearance, ref requestedProps );

			// The base runs for every area, including after the merge, so any props still
			// requested fall through to the general column appearance.
			base.ResolveAppearancePhase( ownerContext, ref appearance, ref requestedProps, area,	hotTracking, customArea, phase );
		}

		#endregion // ResolveAppearancePhase

        #region DefaultValueType
        /// <summary>
        /// Gets the default value type for this column.
        /// </summary>
        protected internal override Type DefaultValueType
        {
            get
            {
                // Masked input is held as text unless a derived column picks a different type.
                return typeof(string);
            }
        }
        #endregion
        #endregion // Methods

        #region Public Properties

		#region PadChar

        /// <summary>
        /// Specifies the character used to indicate space available for user input in the masked edit control. 
        /// </summary>
        [LocalizedDescription("LD_UltraMaskEditorColumn_P_PadChar")]
        [LocalizedCategory("LC_Appearance")]
        [TypeConverter(typeof(Infragistics.Win.UltraWinMaskedEdit.CharTypeConverter))]
        [DefaultValue(' ')]
        public char PadChar
        {
            get
            {
                return this.padChar;
            }

            set
            {
                // Setting the same value is a no-op. No redraw is triggered here even when the
                // value changes.
                if (value != this.padChar)
                {
                    this.padChar = value;
                }
            }
        }

		#endregion //PadChar

		#region MaskLiteralsAppearance

		/// <summary>
		/// Appearance for the Area.MaskLiterals embeddable editor area.
		/// </summary>
        /// <remarks>
        /// <p class="body"><b>MaskLiteralsAppearance</b> gets resolved for <b>cells</b>, <b>rows</b>, <b>column headers</b>, <b>header groups</b>, <b>column filter dropdowns</b>, <b>card view fields</b>, <b>filter rows</b>, <b>fixed rows</b>, <b>group-by rows</b>, <b>group-by column headers</b>, <b>group-by rows summaries</b>, <b>summary footer cells</b>, <b>summary footer labels</b>, <b>row connectors</b> and <b>empty rows areas</b>.</p>
        /// </remarks>
		[LocalizedDescription("LD_UltraMaskEditorColumn_P_MaskLiteralsAppearance")]
		[LocalizedCategory( "LC_Appearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase MaskLiteralsAppearance
		{
			get 
			{
				// Reading the property creates the holder, and it stays in place afterwards. Use
				// HasMaskLiteralsAppearance to test for a set value without allocating one.
				if ( null == this.maskLiteralsAppearanceHolder )
				{
					this.maskLiteralsAppearanceHolder = new AppearanceHolder( );
					this.maskLiteralsAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeEventHandler );
				}

				return this.maskLiteralsAppearanceHolder.Appearance;
			}

			set
			{
				// The assignment goes ahead when there is no holder yet, when the holder has no
				// appearance, or when the new value differs. Assigning the same appearance again
				// is skipped, so no extra redraw happens.
				if ( null == this.maskLiteralsAppearanceHolder 
					|| false == this.maskLiteralsAppearanceHolder.HasAppearance
					|| value != this.maskLiteralsAppearanceHolder.Appearance )
				{
					if ( null == this.maskLiteralsAppearanceHolder )
					{
						this.maskLiteralsAppearanceHolder = new AppearanceHolder( );
						this.maskLiteralsAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeEventHandler );
					}

					// Passing null here leaves the holder itself in place;
					// HasMaskLiteralsAppearance then depends only on what the holder reports.
					this.maskLiteralsAppearanceHolder.Appearance = value;
					// Cells are marked dirty so they repaint with the new literal appearance.
					this.SafeDirtyChildElements( );
				}
			}
		}

		/// <summary>
		/// Returns true if this property has been set.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable(EditorBrowsableState.Advanced)]		
		public bool HasMaskLiteralsAppearance
		{
			get
			{
				return null != this.maskLiteralsAppearanceHolder && this.maskLiteralsAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if MaskLiteralsAppearance needs to be persisted. Used by the designer.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]		
		public bool ShouldSerializeMaskLiteralsAppearance( )
		{
			// Has... is checked first, because the holder may be null.
			return this.HasMaskLiteralsAppearance && this.maskLiteralsAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets MaskLiteralsAppearance to have no value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]		
		public void ResetMaskLiteralsAppearance( )
		{
			// A holder that was never created is left alone; nothing is allocated just to reset
			// it.
			if ( this.HasMaskLiteralsAppearance )
				this.maskLiteralsAppearanceHolder.Reset( );
		}

		#endregion // MaskLiteralsAppearance

		#region PromptCharAppearance

		/// <summary>
		/// Appearance for the Area.Prompt embeddable editor area.
		/// </summary>
        /// <remarks>
        /// <p class="body"><b>PromptCharAppearance</b> gets resolved for <b>cells</b>, <b>rows</b>, <b>column headers</b>, <b>header groups</b>, <b>column filter dropdowns</b>, <b>card view fields</b>, <b>filter rows</b>, <b>fixed rows</b>, <b>group-by rows</b>, <b>group-by column headers</b>, <b>group-by rows summaries</b>, <b>summary footer cells</b>, <b>summary footer labels</b>, <b>row connectors</b> and <b>empty rows areas</b>.</p>
        /// </remarks>
		[LocalizedDescription( "LD_UltraMaskEditorColumn_P_PromptCharAppearance" )]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase PromptCharAppearance
		{
			get 
			{
				// Works the same way as MaskLiteralsAppearance: the getter creates the holder and
				// hooks its change notifications.
				if ( null == this.promptCharAppearanceHolder )
				{
					this.promptCharAppearanceHolder = new AppearanceHolder( );
					this.promptCharAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeEventHandler );
				}

				return this.promptCharAppearanceHolder.Appearance;
			}

			set
			{
				// The same rule applies: the value is only reassigned, and cells only redrawn,
				// when there is no holder, the holder is empty, or the value differs.
				if ( null == this.promptCharAppearanceHolder 
					|| false == this.promptCharAppearanceHolder.HasAppearance
					|| value != this.promptCharAppearanceHolder.Appearance )
				{
					if ( null == this.promptCharAppearanceHolder )
					{
						this.promptCharAppearanceHolder = new AppearanceHolder( );
						this.promptCharAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeEventHandler );
					}

					this.promptCharAppearanceHolder.Appearance = value;
					this.SafeDirtyChildElements( );
				}
			}
		}

		/// <summary>
		/// Returns true if this property has been set.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable(EditorBrowsableState.Advanced)]		
		public bool HasPromptCharAppearance
		{
			get
			{
				// False both when the holder was never created and when it exists but holds no
				// appearance.
				return null != this.promptCharAppearanceHolder && this.promptCharAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if PromptCharAppearance needs to be persisted. Used by the designer.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]		
		public bool ShouldSerializePromptCharAppearance( )
		{
			return this.HasPromptCharAppearance && this.promptCharAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets PromptCharAppearance to have no value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]		
		public void ResetPromptCharAppearance( )
		{
			if ( this.HasPromptCharAppearance )
				this.promptCharAppearanceHolder.Reset( );
		}

		#endregion // PromptCharAppearance

			#endregion // Public Properties


        #region ColumnOwner Class

        /// <summary>
        /// This subclass of UltraColumnBase.ColumnOwner
        /// is used to provide overrides to base class' functionality. 
        /// </summary>
        protected class ColumnOwner : UltraMaskEditorColumnBase.ColumnOwner
        {
            #region Constructor
            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="column">The UltraDataGridViewColumn.</param>
            public ColumnOwner(UltraMaskEditorColumn column)
                :
                base(column)
            {
            }
            #endregion //Constructor

            #region UltraMaskEditorColumn
            /// <summary>
            /// Returns the cached UltraMaskEditorColumn.
            /// </summary>
            private UltraMaskEditorColumn UltraMaskEditorColumn
            {
                get
                {
                    // Returns null if the owner was created for some other column type; the Get
                    // overrides below would then throw.
                    return this.Column as UltraMaskEditorColumn;
                }
            }
            #endregion //UltraMaskEditorColumn

            #region GetPadChar

            /// <summary>
            /// Returns the padchar.
            /// </summary>
            /// <param name="ownerContext">(out) The owner context.</param>
            /// <param name="padChar">(out) Returns the char.</param>
            /// <returns>True.</returns>
            public override bool GetPadChar(object ownerContext, out char padChar)
            {
                // The field is read directly, so the ' ' default is passed on as-is when PadChar
                // was never set.
                padChar = this.UltraMaskEditorColumn.padChar;
                // Returning true tells the editor to use this value instead of its own default.
                return true;
            }
            #endregion //GetPadChar

            #region GetPromptChar

            /// <summary>
            /// Returns the promptchar.
            /// </summary>
            /// <param name="ownerContext"></param>
            /// <param name="promptChar"></param>
            /// <returns></returns>
            public override bool GetPromptChar(object ownerContext, out char promptChar)
            {
                // PromptChar comes from the base column; it is not stored in this class.
                promptChar = this.UltraMaskEditorColumn.PromptChar;
                return true;
            }
            #endregion //GetPromptChar
        }
        #endregion //ColumnOwner Class
    }
}
