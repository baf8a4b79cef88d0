using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Shared;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.Misc;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.FormattedLinkLabel
{
	#region UltraFormattedTextEditorBase

	/// <summary>
	/// The UltraFormattedTextEditor provides text editing capabilities.
	/// </summary>
	[LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider)),
    UltraLicense("UltraFormattedTextEditorBase"),DefaultEvent("LinkClicked")]
	[DefaultProperty("Value")]
	[DefaultBindingProperty("Value")]
	public abstract class UltraFormattedTextEditorBase : EditorButtonControlBase,
		IProvidesEmbeddableEditor,IFormattedTextEditorDesignInfoBase,IUltraLicensedComponent
	{

        /// <summary>
		/// Creates a new ultra formatted text editor control.
		/// </summary>
		public UltraFormattedTextEditorBase()
			: base( )
		{
            // A missing license file is ignored, so license stays null; any other validation
            // failure propagates out of the constructor.
            try
            {
                this.license = LicenseManager.Validate(typeof(UltraFormattedTextEditorBase), this) as UltraLicense;
            }
            catch(FileNotFoundException)
            {
            }
			// Initialize is virtual and runs from the base constructor, so derived overrides
			// execute before their own constructor bodies.
			this.Initialize();
		}

		#region License Info

		private Infragistics.Shared.UltraLicense license = null;

		[Infragistics.Shared.LocalizedCategory("LC_Design")]
		[Infragistics.Shared.LocalizedDescription("LD_UltraFormattedTextEditorBase_P_About")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Editor(typeof(AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[ParenthesizePropertyName(true)]
		[DesignOnly(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public object About
		{
			get { return null; }
		}


		UltraLicense IUltraLicensedComponent.License { get { return this.license; } }

		#endregion //License Info

		#region UltraFormattedTextEditorBase Specific Code

		#region AppearanceIndex Enum

		/// <summary>
		/// The values are indexes into the holder array and into AppearancePropIds, so their order
		/// must match that array. LastItem + 1 gives the slot count, 5.
		/// </summary>
		private enum AppearanceIndex
		{
			Appearance = 0,
			ActiveLinkAppearance = 1,
			HotTrackLinkAppearance = 2,
			LinkAppearance = 3,				
			VisitedLinkAppearance = 4,
			LastItem = VisitedLinkAppearance
		}

		#endregion //AppearanceIndex Enum

		#region AppearancesManager Class

		internal class AppearancesManager : Infragistics.Shared.SubObjectBase
		{
			private AppearanceHolder[] appearanceHolders;
			private PropertyIds[] appearancePropIds;
			private ArrayList deserializedAppearances;
			private AppearancesCollection appearanceColl;
			private int maxAppearanceCount = -1;

			internal AppearancesManager( AppearancesCollection appearanceColl, int maxAppearanceCount, PropertyIds[] appearancePropIds )
			{
				this.Initialize( appearanceColl, maxAppearanceCount, appearancePropIds );
			}

			private void Initialize( AppearancesCollection appearanceColl, int maxAppearanceCount, PropertyIds[] appearancePropIds )
			{
				this.appearanceColl = appearanceColl;
				this.maxAppearanceCount = maxAppearanceCount;
				this.appearancePropIds = appearancePropIds;

				// Resizes an existing holder array when the slot count changes, keeping the first
				// min(old, new) holders. Going from 5 to 3 slots keeps holders 0 to 2 and drops
				// the rest without unhooking them.
				if ( null != this.appearanceHolders &&
					this.maxAppearanceCount != this.appearanceHolders.Length )
				{
					AppearanceHolder[] oldHolders = this.appearanceHolders;
					this.appearanceHolders = new AppearanceHolder[ this.maxAppearanceCount ];

					int count = Math.Min( oldHolders.Length, this.appearanceHolders.Length );

					for ( int i = 0; i < count; i++ )
						this.appearanceHolders[ i ] = oldHolders[ i ];
				}
			}

			private AppearanceHolder[] AppearanceHolders
			{
				get
				{
					// Allocated lazily so a control that never touches an appearance carries no
					// holder array; HasAppearance and GetAppearanceIfAllocated read the field
					// directly to avoid allocating.
					if ( this.appearanceHolders == null )
						this.appearanceHolders = new AppearanceHolder[ this.maxAppearanceCount ];

					return this.appearanceHolders;
				}
			}

			private AppearancesCollection Appearances
			{
				get
				{
					return this.appearanceColl;
				}
			}

			internal AppearanceBase GetAppearance( int index )
			{
				if ( this.AppearanceHolders[ index ] == null )
				{
					this.AppearanceHolders[ index ] = new AppearanceHolder();
					// Each holder forwards its changes to this manager, which maps them to the
					// matching property id in OnSubObjectPropChanged.
					this.appearanceHolders[ index ].SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The collection is set again on every read so that a holder created before the
				// collection was known still resolves against the current one.
				this.AppearanceHolders[ index ].Collection = this.Appearances;
				return this.AppearanceHolders[ index ].Appearance;
			}

			internal void SetAppearance( int index, AppearanceBase appearance )
			{
				if ( this.AppearanceHolders[ index ] == null )
				{
					this.AppearanceHolders[ index ] = new AppearanceHolder();
					this.appearanceHolders[ index ].SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The first condition handles the first assignment to a holder that has no
				// appearance yet; the second catches any later change of reference. Assigning the
				// same instance again is a no-op and sends no notification.
				if ( ( null != appearance && false == this.AppearanceHolders[ index ].HasAppearance )
					|| appearance != this.AppearanceHolders[ index ].Appearance )
				{
					this.AppearanceHolders[ index ].Collection = this.Appearances;
					this.AppearanceHolders[ index ].Appearance = appearance;

					this.NotifyPropChange( this.appearancePropIds[ index ] );
				}
			}

			internal bool ShouldSerializeAppearance( int index )
			{
				return this.HasAppearance( index )
					&& this.GetAppearance( index ).ShouldSerialize();
			}

			internal void ResetAppearance( int index )
			{
				// HasAppearance already guarantees a non-null holder here; nothing is reset or
				// notified when no appearance was ever assigned.
				if ( this.HasAppearance( index )
					&& this.appearanceHolders[ index ] != null )
				{
					this.appearanceHolders[ index ].Reset();

					this.NotifyPropChange( this.appearancePropIds[ index ] );
				}
			}

			/// <summary>
			/// Never allocates: checks the raw field so that serialization and reset queries do not
			/// create appearances as a side effect.
			/// </summary>
			internal bool HasAppearance( int index )
			{
				if ( this.appearanceHolders != null
					&& this.appearanceHolders[ index ] != null && this.appearanceHolders[ index ].HasAppearance )
				{
					return true;
				}

				return false;
			}


			/// <summary>
			/// Returns null instead of creating an appearance, so resolving colors never allocates
			/// an appearance object.
			/// </summary>
			internal AppearanceBase GetAppearanceIfAllocated( int index )
			{
				if ( this.appearanceHolders != null )
				{
					AppearanceHolder holder = this.appearanceHolders[ index ];

					if ( holder != null &&	holder.HasAppearance )
						return holder.Appearance;
				}

				return null;
			}		

			internal bool ShouldSerializeAppearances()
			{
				for ( int i = 0; i < this.maxAppearanceCount; i++ )
				{
					if ( this.ShouldSerializeAppearance( i ) )
						return true;
				}

				return false;
			}

			internal void ResetAppearances()
			{
				for ( int i = 0; i < this.maxAppearanceCount; i++ )
					this.ResetAppearance( i );
			}		


			#region SubObjectBase Implementation

			/// <summary>
			/// Resets the object to its default settings.
			/// </summary>
			public void Reset()
			{
				this.ResetAppearances();
			}

			/// <summary>
			/// Determines if an object should be serialized.
			/// </summary>
			/// <returns>True if the object should be serialized</returns>
			protected internal bool ShouldSerialize()
			{
				return this.ShouldSerializeAppearances();
			}

			#endregion //SubObjectBase Implementation


			/// <summary>
			/// An unallocated appearance contributes nothing, and the flags are left as they were
			/// for later stages of resolution.
			/// </summary>
			internal void ResolveAppearance(int index, ref AppearanceData appData, ref AppearancePropFlags flags)
			{
				AppearanceBase appearance = this.GetAppearanceIfAllocated(index);

				if (null != appearance)
					appearance.MergeData(ref appData, ref flags);
			}

            #region OnDispose

            /// <summary>
            /// Invoked Only when the object is being disposed
            /// </summary>
            protected override void OnDispose()
            {
                // Each holder is unhooked before it is reset, so the reset raises no notification
                // back into this disposing manager.
                if (this.appearanceHolders != null)
                {
                    for (int i = 0; i < this.appearanceHolders.Length; i++)
                    {
                        if (this.appearanceHolders[i] != null)
                        {
                            this.appearanceHolders[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                            this.appearanceHolders[i].Reset();
                            this.appearanceHolders[i] = null;
                        }
                    }
                }
                base.OnDispose();
            }
            #endregion //OnDispose

            #region OnSubObjectPropChanged

            /// <summary>
            /// Event handler for subobject property changed events.
            /// </summary>
            /// <param name="propChange">Event arguments</param>
            protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
            {
                // Finds which slot the changing appearance belongs to so the change can be
                // reported under that slot's property id. Only allocated slots are compared, so
                // the scan never creates appearances.
                int appearenceIndex = -1;
                for (int i = 0; i < this.AppearanceHolders.Length; i++)
                {
                    if (this.HasAppearance(i) && this.GetAppearance(i).Equals(propChange.Source))
                    {
                        appearenceIndex = i;
                        break;
                    }
                }

                // A change from a source that is not one of the slot appearances is passed on
                // without a specific property id.
                if (appearenceIndex >= 0 && null != this.appearancePropIds)
                    this.NotifyPropChange(this.appearancePropIds[appearenceIndex], propChange);
                else
                    this.NotifyPropChange(propChange);
            }
            #endregion //OnSubObjectPropChanged
		}
        #endregion //AppearancesManager Class

        #region Private Variables

		private FormattedLinkEditor				internalEditor;
		private FormattedLinkEditor				externalEditor;

		#region Performance

		// Contains a cached ParsedFormattedTextValue
		//
		private ParsedFormattedTextValue			cachedParsedDataValue;

		// Contains the value from which the cachedParsedDataValue was created.
		// If it differs from the current value, the cachedParsedDataValue
		// should be reinitialized.
		//
		private object cachedDataValue;

		#endregion Performance

		private object dataValue;

		private FormattedTextEditorControlUIElementBase element;

		/// <summary>
		/// Must follow the order of AppearanceIndex: entry i is the property id reported when
		/// appearance slot i changes.
		/// </summary>
		private static readonly PropertyIds[] AppearancePropIds = new     PropertyIds[]
			{	
				PropertyIds.Appearance,
				PropertyIds.ActiveLinkAppearance,
				PropertyIds.HotTrackLinkAppearance,
				PropertyIds.LinkAppearance,				
				PropertyIds.VisitedLinkAppearance 
			};

		private static readonly object EVENT_LINKCLICKED = new object();
		private static readonly object EVENT_PARSEERROR = new object();
		private static readonly object EVENT_VALUECHANGED = new object();

		private bool autoSize = false;
		private Size lastNonAutoSize_Size = Size.Empty;

		private EventManager							eventManager;						

		private EmbeddableEditorOwnerBase				editorOwnerInfo;
		private AppearancesManager						appearanceManager;
		private UIElementBorderStyle					borderStyle = UIElementBorderStyle.Default;
		private SubObjectPropChangeEventHandler			subObjectPropChangeHandler;
		private ScrollBarLook							scrollbarLook;

		private Size									padding = Size.Empty;

		private bool									wrapText = true;
		#endregion	//Private Variables

		#region Abstract Methods

		/// <summary>
		/// Creates the embeddable editor owner used by the control.
		/// </summary>
		/// <returns>The editor owner.</returns>
		protected abstract EmbeddableEditorOwnerBase CreateEditorOwner( );

		internal abstract FormattedTextEditorControlUIElementBase CreateControlUIElement( );

		#endregion // Abstract Methods

		#region Events

		/// <summary>
		/// Occurs when a link is clicked.
		/// </summary>
		[LocalizedDescription("LD_UltraFormattedLinkLabel_E_LinkClicked")]
		public event LinkClickedEventHandler LinkClicked
		{
			add { this.Events.AddHandler( EVENT_LINKCLICKED, value ); }
			remove { this.Events.RemoveHandler( EVENT_LINKCLICKED, value ); }
		}

		/// <summary>
		/// Occurs when the value can not be parsed.
		/// </summary>
		[LocalizedDescription("LD_FormattedLinkEditor_E_ParseError")]
		public event ParseErrorEventHandler ParseError
		{
			add { this.Events.AddHandler( EVENT_PARSEERROR, value ); }
			remove { this.Events.RemoveHandler( EVENT_PARSEERROR, value ); }
		}

		/// <summary>
		/// Occurs when the value has changed.
		/// </summary>
		[LocalizedDescription("LD_FormattedLinkEditor_E_ValueChanged")]
		public event EventHandler ValueChanged
		{
			add { this.Events.AddHandler( EVENT_VALUECHANGED, value ); }
			remove { this.Events.RemoveHandler( EVENT_VALUECHANGED, value ); }
		}

		#endregion // Events

		#region Hidden Control Properties

		/// <summary>
		/// The background color of the control.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color BackColor
		{
			get { return base.BackColor; }
			set { base.BackColor = value; }
		}

		/// <summary>
		/// The foreground color of the control.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color ForeColor
		{
			get { return base.ForeColor; }
			set { base.ForeColor = value; }
		}

		/// <summary>
		/// The background image of the control.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Image BackgroundImage
		{
			get { return base.BackgroundImage; }
			set { base.BackgroundImage = value; }
		}

		/// <summary>
		/// The cursor of the control.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Cursor Cursor
		{
			get { return base.Cursor; }
			set { base.Cursor = value; }
		}

		/// <summary>
		/// The font of the control.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Font Font
		{
			get { return base.Font; }
			set { base.Font = value; }
		}

		#endregion // Hidden Control Properties

		#region Private/Internal Methods/Properties

		#region Editors

		/// <summary>
		/// Returns the editor owner used by the control.
		/// </summary>
		protected override EmbeddableEditorOwnerBase EditorOwner
		{
			get { return this.EditorOwnerInfo; }
		}

		internal object EditorOwnerContext
		{
			get { return this; }
		}

		internal FormattedLinkEditor Editor
		{
			get
			{
				if (this.internalEditor == null)
				{
					// The flag passed tells the editor whether it belongs to an
					// UltraFormattedTextEditor rather than some other derived control.
					this.internalEditor = 
						new FormattedLinkEditor( this is UltraFormattedTextEditor );

					// Add any event handlers
					//
					this.internalEditor.LinkClicked += this.Editor_LinkClicked;
					this.internalEditor.ParseError  += this.Editor_ParseError;
					this.internalEditor.ValueChanged += this.Editor_ValueChanged;

					// EditStateChanged and BeforeExitEditMode are hooked only on the internal
					// editor, since only that editor edits this control's own value.
					this.internalEditor.EditStateChanged += this.Editor_EditStateChanged;
					this.internalEditor.BeforeExitEditMode += this.Editor_BeforeExitEditMode;

					// Call the OnEditorCreated class
					//
					this.OnEditorCreated( this.internalEditor, true );
				}

				return this.internalEditor;
			}
		}

		internal FormattedLinkEditor ExternalLinkEditor
		{
			get
			{
				if (this.externalEditor == null)
				{
					// The external editor is a clone of the internal one made for embedding
					// elsewhere. It is created on first access and copies the settings present at
					// that moment; later setters push changes to it only when it already exists.
					this.externalEditor = this.InternalEditor.Clone( this.EditorOwnerInfo ) as FormattedLinkEditor;

					// Add any event handlers
					//
					this.externalEditor.LinkClicked += this.Editor_LinkClicked;
					this.externalEditor.ParseError  += this.Editor_ParseError;
							
					// Call the OnEditorCreated class
					//
					this.OnEditorCreated( this.externalEditor, false );
				}

				return this.externalEditor;
			}
		}

		// These methods have methods which do not automatically create the editor, etc...
		//
		protected override EmbeddableEditorButtonBase InternalEditor
		{
			get { return this.Editor; }
		}

		protected override bool HasInternalEditor
		{
			get { return ( null != this.internalEditor ); }
		}

		protected override EmbeddableEditorButtonBase ExternalEditor
		{
			get { return this.ExternalLinkEditor; }
		}

		protected override bool HasExternalEditor
		{
			get { return ( null != this.externalEditor ); }
		}

		#endregion	// Editors

		#region Dispose

		/// <summary>
		/// Called by dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if ( disposing )
			{
				if ( null != this.internalEditor )
				{
					// Leaves edit mode before unhooking so the exit handlers still run; with the
					// arguments passed, the pending value can still be committed into dataValue.
					if ( this.internalEditor.IsInEditMode )
						this.internalEditor.ExitEditMode( true, true );

					this.internalEditor.LinkClicked -= this.Editor_LinkClicked;
					this.internalEditor.ParseError  -= this.Editor_ParseError;
					this.internalEditor.ValueChanged -= this.Editor_ValueChanged;

					this.internalEditor.EditStateChanged -= this.Editor_EditStateChanged;
					this.internalEditor.BeforeExitEditMode -= this.Editor_BeforeExitEditMode;

					this.internalEditor = null;
				}

				if ( null != this.appearanceManager )
					this.appearanceManager.Dispose( );

				this.appearanceManager = null;

				if ( null != this.element )
					this.element.Dispose();

				this.element = null;

				// Make sure we dispose of the external editor.
				//
				if ( null != this.externalEditor )
				{
					this.externalEditor.LinkClicked -= this.Editor_LinkClicked;
					this.externalEditor.ParseError  -= this.Editor_ParseError;

					this.externalEditor.Dispose();
					this.externalEditor = null;
				}

				if ( null != this.scrollbarLook )
				{
					this.scrollbarLook.Dispose( );
					this.scrollbarLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.scrollbarLook = null;
				}

				// Dispose the license object
				if (null != this.license)
				{
					this.license.Dispose();
					this.license = null;
				}
			}

			base.Dispose(disposing);
		}
		#endregion // Dispose

		#region KeyDown, KeyUp, KeyPress, IsInputKey, etc...

		/// <summary>
		/// Invoked when a key is pressed.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown( e );

			if ( e.Handled )
				return;

			// Only keys the editor treats as input are forwarded while editing, so navigation and
			// dialog keys keep their normal form handling.
			if ( this.Editor.IsInEditMode 
                && this.Editor.IsInputKey(e.KeyData))
				this.EditorOwnerInfo.RaiseKeyDown(e);
		}

		/// <summary>
		/// Invoked when a key is released.
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp( e );

			if ( e.Handled )
				return;

			if ( this.Editor.IsInEditMode 
                && this.Editor.IsInputKey(e.KeyData))
				this.EditorOwnerInfo.RaiseKeyUp(e);
		}

		/// <summary>
		/// Invoked when a key is pressed.
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress( e );

			if ( e.Handled )
				return;

			if ( this.Editor.IsInEditMode )
				this.EditorOwnerInfo.RaiseKeyPress(e);
		}

		/// <summary>
		/// Determines whether the specified character is an input character.
		/// </summary>
		/// <param name="charCode">Character.</param>
		protected override bool IsInputChar(char charCode)
		{
			// If the ALT key is pressed, the character is not an input character.
			//
            if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt)
				return false;

            // Outside edit mode no character counts as input, so typing does nothing until the
            // editor is in edit mode.
            return this.Editor.IsInEditMode;
		}

		/// <summary>
		/// Determines whether the specified key is a regular input key or a special key that requires preprocessing.
		/// </summary>
		/// <param name="keyData">A <see cref="Keys"/> value representing the key to check.</param>
		/// <returns><b>true</b> if the specified key is a regular input key; otherwise, <b>false</b>.</returns>
		protected override bool IsInputKey(Keys keyData)
		{
            return this.Editor.IsInEditMode && this.Editor.IsInputKey(keyData);
		}
		#endregion	// KeyDown, KeyUp, KeyPress, IsInputKey, etc...

		#region HandlePropChange

		/// <summary>
		/// Notification that a property has changed
		/// </summary>
		protected override void OnPropertyChanged(Infragistics.Win.PropertyChangedEventArgs e)
		{
			// Property ids come from three enums; each is matched by type before the switch, since
			// the same numeric value can mean different properties in different enums.
			if (e.ChangeInfo.PropId is PropertyIds)
			{
				switch ((PropertyIds)e.ChangeInfo.PropId)
				{
					case PropertyIds.BorderStyle:
					case PropertyIds.Padding:
					case PropertyIds.TextSmoothingMode:
					case PropertyIds.TreatValueAs:
					case PropertyIds.ShowTitleToolTips:
					case PropertyIds.UnderlineLinks:
					case PropertyIds.WrapText:
					case PropertyIds.ScrollBarDisplayStyle:
					case PropertyIds.BaseURL:
					case PropertyIds.ScrollBarLook:
					case PropertyIds.ReadOnly:
					case PropertyIds.HideSelection:
					case PropertyIds.VisitedLinksManager:
					case PropertyIds.TextRenderingMode:
						this.DirtyElement( );
						break;

					default: 
						break;
				}						
			}
			else if (e.ChangeInfo.PropId is UltraWinEditors.PropertyID)
			{
				switch ((UltraWinEditors.PropertyID)e.ChangeInfo.PropId)
				{
					case UltraWinEditors.PropertyID.ImageTransparentColor:
						// The resolved transparent color is cached, so a change clears the cache
						// before the next read.
						StyleUtils.DirtyCachedPropertyVals( this );
						break;
				}
			}
			else if ( e.ChangeInfo.PropId is UltraControlPropIds )
			{
				switch ( (UltraControlPropIds)e.ChangeInfo.PropId )
				{
					case UltraControlPropIds.Font:
						// A font change alters the measured text size, so the auto size is
						// recalculated.
						this.SetIdealSizeHelper( );
						break;
				}
			}

			base.OnPropertyChanged (e);
		}
		#endregion	// HandlePropChange

		#region GetPreferredSize, CalcIdealSize
		/// <summary>
		/// Gets the preferred size of the control. We override this method to support auto sizing of a control in grid cells.
		/// </summary>
		/// <param name="proposedSize">Size proposed by layout controller (layout manager).</param>
		/// <returns>The height and width optimal for the control and its current data.</returns>
		public override System.Drawing.Size GetPreferredSize(System.Drawing.Size proposedSize )
		{
			// If the proposed size is something like MaxInt then it means that the layout manager
			// is calling us to ask for ideal size. This happens if the AutoLabelSize style is set
			// and a label is collapsed such that text does not fit into it.
			//
			if ( proposedSize == Size.Empty 
				|| ( proposedSize.Width == int.MaxValue && proposedSize.Height == int.MaxValue ) )
				return this.CalcIdealSize();
			else
			{
				// If the width or height is set to 0 then set it to a very large value.
				//
				if ( proposedSize.Width == 0 || proposedSize.Width == 1 )
					proposedSize.Width = 2000000000;

				if ( proposedSize.Height == 0 || proposedSize.Height == 1 )
				{
					proposedSize.Height = 2000000000;
				}

				return this.CalcIdealSize( proposedSize );
			}
		}
		#endregion	// GetPreferredSize, CalcIdealSize

		#region Mouse Enter/Leave & Focus

		/// <summary>
		/// Occurs when the mouse enters the control.
		/// </summary>
		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter (e);

			// Redraw as we change the appearance when mouse hovers
			//
			this.Invalidate( );
		}

		/// <summary>
		/// Occurs when the mouse leaves the control.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);

			// Redraw as we change the appearance when mouse hovers
			//
			this.Invalidate( );
		}

		/// <summary>
		/// Occurs when the control loses focus.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected override void OnLeave(EventArgs e)
		{
			// Redraw as we change the appearance when mouse hovers
			//
			this.Invalidate( );

			base.OnLeave( e );
		}
		#endregion	// Mouse Enter/Leave & Focus

		#region IntializeResolveContext

		/// <summary>
		/// Indicates if the ControlUIElement has been created for this edit.
		/// </summary>
		internal bool HasUIElement
		{
			get	{ return null != this.element; }
		}


		#endregion IntializeResolveContext

		#region EditorOwnerInfo
		internal EmbeddableEditorOwnerBase EditorOwnerInfo
		{
			get 
			{
				if ( null == this.editorOwnerInfo )
					this.editorOwnerInfo = this.CreateEditorOwner( );

				return this.editorOwnerInfo;
			}
		}
		#endregion

		#region AppearanceManager
		internal AppearancesManager AppearanceManager
		{
			get 
			{
				if (this.appearanceManager == null )
				{					
					// The slot count is LastItem + 1, that is 5 (indexes 0 to 4). Adding an
					// appearance means extending both the enum and AppearancePropIds.
					this.appearanceManager = new AppearancesManager( base.Appearances, ( int )AppearanceIndex.LastItem + 1, AppearancePropIds );
					this.appearanceManager.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.appearanceManager;
			}
		}
		#endregion

		#region SubObjectPropChangeHandler

		/// <summary>
		/// SubObjectPropChangeEventHandler delegate.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}
		#endregion	// SubObjectPropChangeHandler


		#region ImageTransparentColorResolved

		internal Color ImageTransparentColorResolved
		{
			get
			{
				object cachedValue;
				// The resolved value is cached per control; DirtyCachedPropertyVals clears it when
				// the setting or the style changes.
				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.ImageTransparentColor, out cachedValue ) )
					cachedValue = StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.ImageTransparentColor, this.ImageTransparentColor, Color.Transparent, Color.Transparent );

				return (Color)cachedValue;
			}
		}

		#endregion // ImageTransparentColorResolved

		#region BorderStyleResolved

		internal virtual UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				object cachedValue;
				if ( ! StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.BorderStyle, out cachedValue ) )
				{
					// Default border when neither the property nor the app style sets one: none
					// for the link label, inset for other derived controls.
					UIElementBorderStyle defaultBorderStyle = this is UltraFormattedLinkLabel ? UIElementBorderStyle.None : UIElementBorderStyle.Inset;					
					cachedValue = StyleUtils.CacheBorderStylePropertyValue( this, StyleUtils.CachedProperty.BorderStyle, StyleUtils.GetMainRole( this ), this.BorderStyle, defaultBorderStyle );
				}

				return (UIElementBorderStyle)cachedValue;
			}
		}

		#endregion // BorderStyleResolved

		#region DefaultScrollBarDisplayStyle

		internal virtual ScrollBarDisplayStyle DefaultScrollBarDisplayStyle
		{
			get { return ScrollBarDisplayStyle.Automatic; }
		}

		#endregion // DefaultScrollBarDisplayStyle

		#region HasScrollbarLook

		internal bool HasScrollbarLook
		{
			get { return null != this.scrollbarLook; }
		}

		#endregion // HasScrollbarLook

		#region IsReadOnly

		internal virtual bool IsReadOnly
		{
			get { return false; }
		}

		#endregion // IsReadOnly

		#region Initialize

		internal virtual void Initialize( )
		{
			// OptimizedDoubleBuffer is turned off explicitly.
			this.SetStyle( ControlStyles.OptimizedDoubleBuffer, false );

			// Set the Selectable flag to true by default for the UltraFormattedTextEditor
			// and false by default for the UltraFormattedLinkLabel.
			//
			if ( this is UltraFormattedLinkLabel )
				this.SetStyle( ControlStyles.Selectable, false );
			else
				this.SetStyle( ControlStyles.Selectable, true );

			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );

			// Applies the default display style, which a subclass may override through
			// DefaultScrollBarDisplayStyle.
			this.ResetScrollBarDisplayStyle( );
		}

		#endregion	// Initialize

		#region SyncBackColor

		/// <summary>
		/// Copies the resolved appearance back color into Control.BackColor so that child controls
		/// and transparent painting see the same color that is drawn.
		/// </summary>
		private void SyncBackColor( )
		{
			Color actualBackColor = Color.Empty;

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.BackColor;

			// Defaults are not resolved here, so with no appearance or style setting BackColor
			// becomes Color.Empty and the control falls back to its inherited color.
			this.ResolveAppearance( ref appData, ref flags, false );

			actualBackColor = appData.BackColor;

			this.BackColor = actualBackColor;
		}

		#endregion // SyncBackColor

		#region OnSubObjectPropChanged

		internal void OnSubObjectPropChanged( PropChangeInfo info )
		{
			// When an appearance changes, recalculate the ideal size and sync the back color.
			// 
			if ( info.FindSource( typeof( AppearanceBase ) ) != null || info.FindSource( typeof( AppearanceHolder ) ) != null || info.Source == this.appearanceManager )
			{
				this.SetIdealSizeHelper( );
				this.SyncBackColor( );
			}
			
			this.DirtyElement( );

			// A change from the appearance manager carries the slot's property id, and its trigger
			// is passed on so listeners see the change without the extra manager level.
			if ( info.Source == this.appearanceManager )
				this.NotifyPropChange( info.PropId, info.Trigger );
			else if ( info.Source == this.scrollbarLook )
				this.NotifyPropChange( PropertyIds.ScrollBarLook, info );
			else
				this.NotifyPropChange( info.PropId, info );
		}

		#endregion // OnSubObjectPropChanged

		#region DirtyElement

		internal void DirtyElement( )
		{
			this.DirtyElement( false );
		}

		internal void DirtyElement( bool dirtyCachedParsedVal )
		{
			// The parse cache is dropped only when the value or how it is interpreted changes;
			// appearance-only changes keep it.
			if ( dirtyCachedParsedVal )
				this.cachedParsedDataValue = null;

			// Does nothing until the UI element exists, so dirtying never creates the element.
			if ( this.HasUIElement )
				this.ControlUIElement.DirtyChildElements( );
		}

		#endregion	// DirtyElement

		#region Editor_ValueChanged

		private void Editor_ValueChanged( object sender, EventArgs e )
		{
			// Outside edit mode the Value setter raises these events itself, so only editor
			// changes made during editing are forwarded here.
			if ( this.Editor.IsInEditMode )
			{
				this.FireEvent( EventIds.ValueChanged, e );
				RaseTextChangedEvent( e );
			}
		}
		#endregion	// Editor_ValueChanged

		#region Editor_ParseError

		private void Editor_ParseError( object sender, ParseErrorEventArgs e )
		{
			this.FireEvent( EventIds.ParseError, e );

		}
		#endregion	// Editor_ParseError

		#region Editor_LinkClicked

		private void Editor_LinkClicked( object sender, LinkClickedEventArgs e )
		{
			this.FireEvent( EventIds.LinkClicked, e );
		}
		#endregion	// Editor_LinkClicked

		#region Editor_EditStateChanged

		private void Editor_EditStateChanged( object sender, EditStateChangedEventArgs e )
		{
			this.FireEvent( EventIds.EditStateChanged, e );
		}
		#endregion	// Editor_EditStateChanged

		#region Editor_BeforeExitEditMode

		private void Editor_BeforeExitEditMode( object sender, BeforeExitEditModeEventArgs e )
		{
			// Edits live in the editor while in edit mode; they are copied into dataValue only
			// when the exit applies changes, so a cancelled exit keeps the value held before
			// editing.
			if ( e.ApplyChanges && this.Editor.IsInEditMode ) 
				this.dataValue = this.Editor.Value;
		}
		#endregion	// Editor_BeforeExitEditMode

		internal void RaseTextChangedEvent( EventArgs e )
		{

			// The Text event is part of the protected section of the 
			// Windows.Forms.Control object so we need to use my
			// wrapper method to access it.
			//
			this.OnTextChanged(e);
		}

		#region FireEvent

		internal void FireEvent( EventIds eventId, EventArgs e )
		{
			// Skips events disabled through the EventManager; the in-progress count is decremented
			// in finally so an exception from a handler cannot leave the count raised.
			if ( !this.EventManager.CanFireEvent( eventId ) )
				return;

			this.EventManager.IncrementInProgress( eventId );

			try
			{
				this.FireControlSpecificEvent( eventId, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( eventId );
			}
		}

		/// <summary>
		/// We split the FireEvent method in two to avoid extranious JIT'ing at startup
		/// </summary>
		/// <param name="eventId"></param>
		/// <param name="e"></param>
		internal virtual void FireControlSpecificEvent( EventIds eventId, EventArgs e )
		{
			// Ids not listed here, such as EditStateChanged, are accepted and dropped without
			// raising anything.
			switch ( eventId )
			{
				case EventIds.LinkClicked :
					this.OnLinkClicked( (LinkClickedEventArgs)e );
					break;
				case EventIds.ParseError :
					this.OnParseError( (ParseErrorEventArgs)e );
					break;
				case EventIds.ValueChanged :					
					this.OnValueChanged( e );
					break;

			}
		}	
		#endregion	// FireEvent

		#region GetCachedParsedValue

		internal ParsedFormattedTextValue GetCachedParsedValue()
		{
			// The cache is reused only while dataValue is the very same reference it was parsed
			// from (reference equality on object), so assigning an equal but distinct object
			// forces a re-parse.
			if ( null != this.cachedParsedDataValue
				&& this.cachedDataValue == this.dataValue )
				return this.cachedParsedDataValue;

			// Parsing goes through the internal editor with this control as owner and context, so
			// the current TreatValueAs and BaseURL settings of that editor shape the result.
			this.cachedParsedDataValue = this.Editor.ParseValue( this.dataValue, this.EditorOwnerInfo, this.EditorOwnerContext );
			this.cachedDataValue = dataValue;

			return this.cachedParsedDataValue;
		}
		#endregion	// GetCachedParsedValue

		#region AutoSize Feature

		internal void SetIdealSizeHelper( )
		{
			if ( this.AutoSize )
				this.AutoSize_SetSizeHelper( this.CalcIdealSize() );
		}

		/// <summary>
		/// Only the link label auto-sizes its width; other derived controls keep their current
		/// width and adapt only their height.
		/// </summary>
		private void AutoSize_SetSizeHelper( Size size )
		{
			// Only the link label grows horizontally with its content.
			// 
			if ( ! ( this is UltraFormattedLinkLabel ) )
				size.Width = this.Size.Width;

			this.Size = size;
		}
		#endregion	// AutoSize Feature

		#region ResolveDefaultColors
		
		internal virtual void ResolveDefaultColors( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
		}
		#endregion	// ResolveDefaultColors

		#endregion // Private/Internal Methods/Properties


		#region Public Properties

		#region Appearance

		/// <summary>
		/// Returns or sets the <see cref="Infragistics.Win.AppearanceBase"></see> object that controls the font, colors, and images associated with the link text.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this property to set the appearance of the link area.</p>
		/// </remarks>
		/// <seealso cref="LinkAppearance"/> <seealso cref="ActiveLinkAppearance"/> <seealso cref="HotTrackLinkAppearance"/> <seealso cref="VisitedLinkAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraFormattedLinkLabel_P_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				return this.AppearanceManager.GetAppearance( (int)AppearanceIndex.Appearance );
			}

			set { this.AppearanceManager.SetAppearance( (int)AppearanceIndex.Appearance, value ); }
		}

		internal bool HasAppearance
		{
			get { return this.AppearanceManager.HasAppearance( (int)AppearanceIndex.Appearance ); }
		}

		#endregion	// Appearance

		#region ActiveLinkAppearance

		/// <summary>
		/// Returns or sets the <see cref="Infragistics.Win.AppearanceBase"></see> object that controls the appearance of a currently active link.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this property to set the appearance of an active link. A link is active when the mouse is being clicked on the link.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraFormattedLinkLabel_P_ActiveLinkAppearance")]
		public AppearanceBase ActiveLinkAppearance
		{
			get
			{
				return this.AppearanceManager.GetAppearance( (int)AppearanceIndex.ActiveLinkAppearance );
			}

			set { this.AppearanceManager.SetAppearance( (int)AppearanceIndex.ActiveLinkAppearance, value ); }
		}
		#endregion	// ActiveLinkAppearance

		#region HotTrackLinkAppearance
		
		/// <summary>
		/// Returns or sets the <see cref="Infragistics.Win.AppearanceBase"></see> object that controls the appearance of a link when the mouse is hovering over the link.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraFormattedLinkLabel_P_HotTrackLinkAppearance")]
		public AppearanceBase HotTrackLinkAppearance
		{
			get
			{
				return this.AppearanceManager.GetAppearance( (int)AppearanceIndex.HotTrackLinkAppearance );
			}

			set { this.AppearanceManager.SetAppearance( (int)AppearanceIndex.HotTrackLinkAppearance, value ); }
		}
		#endregion	// HotTrackLinkAppearance

		#region VisitedLinkAppearance
		
		/// <summary>
		/// Returns or sets the <see cref="Infragistics.Win.AppearanceBase"></see> object that controls the appearance of a visited link.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this property to specify the appearance of a link after it has been visited. This property has effect only when the <see cref="VisitedLinksManager"/> is set to a valid IVisitedLinksManager object.</p>
		/// </remarks>
		/// <seealso cref="VisitedLinksManager"/>
		/// <seealso cref="LinkAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraFormattedLinkLabel_P_VisitedLinkAppearance")]
		public AppearanceBase VisitedLinkAppearance
		{
			get
			{
				return this.AppearanceManager.GetAppearance( (int)AppearanceIndex.VisitedLinkAppearance );
			}

			set { this.AppearanceManager.SetAppearance( (int)AppearanceIndex.VisitedLinkAppearance, value ); }
		}

		#endregion	// VisitedLinkAppearance

		#region LinkAppearance
		
		/// <summary>
		/// Returns or sets the <see cref="Infragistics.Win.AppearanceBase"></see> object that controls the appearance of links.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this property to specify the appearance of links.</p>
		/// </remarks>
		/// <seealso cref="ActiveLinkAppearance"/>
		/// <seealso cref="VisitedLinkAppearance"/>
		/// <seealso cref="VisitedLinksManager"/>
		/// <seealso cref="VisitedLinkAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraFormattedLinkLabel_P_LinkAppearance")]
		public AppearanceBase LinkAppearance
		{
			get
			{
				return this.AppearanceManager.GetAppearance( (int)AppearanceIndex.LinkAppearance );
			}

			set { this.AppearanceManager.SetAppearance( (int)AppearanceIndex.LinkAppearance, value ); }
		}
		#endregion	// LinkAppearance

		#region AutoSize
		/// <summary>
		/// Returns or sets a value indicating whether the control should resize based on its contents.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraFormattedLinkLabel_P_AutoSize"),
		RefreshProperties(RefreshProperties.Repaint),
		Browsable( true ), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public override bool AutoSize
		{
			get { return this.autoSize; }

			set
			{
				if ( value != this.autoSize )
				{
					// Remembers the manual size so that turning AutoSize off later restores it;
					// the stored size is cleared once it has been used.
					if ( value )
						this.lastNonAutoSize_Size = this.Size;

					// The base flag is set too so that layout engines that read Control.AutoSize
					// see the same state.
					base.AutoSize = value;
					this.autoSize = value;

					if ( this.autoSize )
						this.SetIdealSizeHelper();
					else if ( ! this.lastNonAutoSize_Size.IsEmpty )
					{
						this.AutoSize_SetSizeHelper( this.lastNonAutoSize_Size );
						this.lastNonAutoSize_Size = Size.Empty;
					}

					this.NotifyPropChange(PropertyIds.AutoSize);

					this.OnAutoSizeChanged( EventArgs.Empty );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="AutoSize"/> property should be persisted.
		/// </summary>
		/// <returns>true if <see cref="AutoSize"/> needs to be persisted, false otherwise.</returns>
		protected bool ShouldSerializeAutoSize()
		{
			return this.autoSize;
		}


		/// <summary>
		/// Resets the AutoSize property to its default value, which is false.
		/// </summary>
		public bool ResetAutoSize()
		{
			return AutoSize = false;
		}
		#endregion	// AutoSize

		#region WrapText

		/// <summary>
		/// Returns or sets a value indicating if the control wraps text when it doesn't fit. 
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraFormattedLinkLabel_P_WrapText")]
		public bool WrapText
		{
			get { return this.wrapText; }
			set
			{
				if (this.wrapText != value)
				{
					this.wrapText = value;	
					this.DirtyElement();
					this.NotifyPropChange(PropertyIds.WrapText);
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="WrapText"/> property should be persisted.
		/// </summary>
		/// <returns>true if <see cref="WrapText"/> needs to be persisted, false otherwise.</returns>
		protected bool ShouldSerializeWrapText()
		{
			return !this.wrapText;
		}


		/// <summary>
		/// Resets the WrapText property to its default value, which is true.
		/// </summary>
		public bool ResetWrapText()
		{
			return this.WrapText = true;
		}

		#endregion // WrapText

		#region BorderStyle

		/// <summary>
		/// Returns or sets a value that determines the border for the control. Note that setting border style does not affect the text portion of a formatted link label.
		/// </summary>
		/// <remarks>
		/// <p class="body">If this property is set to <see cref="UIElementBorderStyle">UIElementBorderStyle</see>.Default then the control resolves its border style from the application style, or uses a default border style.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraFormattedLinkLabel_P_BorderStyle")]
		public UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.borderStyle;
			}

			set
			{
				if ( value != this.borderStyle )
				{
					// Values outside UIElementBorderStyle are rejected before any state changes.
					if ( !Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
						throw new InvalidEnumArgumentException( "BorderStyle", (int)value, typeof( UIElementBorderStyle ) );

					this.borderStyle = value;

					StyleUtils.DirtyCachedPropertyVals( this );

					// Set the ideal size and dirty the element.
					//
					this.SetIdealSizeHelper();
					this.DirtyElement();

					this.NotifyPropChange(PropertyIds.BorderStyle);
				}
			}
		}
		#endregion	// BorderStyle

		#region Padding
		
		/// <summary>
		/// Returns or sets the amount of padding between rendered content and the edges of the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">If this property is set to <see cref="Size.Empty">Size.Empty</see> the text will use the default padding value 1 pixel for left, top, right, and bottom, and the default padding between the button and the text will be 3 pixels.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraFormattedLinkLabel_P_Padding")]
		public Size Padding
		{
			get
			{
				return this.padding;
			}

			set
			{
				if ( value != this.padding )
				{
					// Both dimensions must be zero or more; Size.Empty means the default padding.
					if ( value.Width < 0 || value.Height < 0 )
						throw new ArgumentOutOfRangeException( "Padding", value, "Padding can not be less than zero." );

					this.padding = value;

					StyleUtils.DirtyCachedPropertyVals( this );

					// clear the text measurements array
					//
					this.DirtyElement( );
					this.SetIdealSizeHelper();

					this.NotifyPropChange(PropertyIds.BorderStyle);
				}
			}
		}
		#endregion	// Padding

		#region TextSmoothingMode

		/// <summary>
		/// Determines the smoothing algorithm for the cached  text.
		/// </summary>
		/// <seealso cref="TextSmoothingMode"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraFormattedTextEditorBase_P_TextSmoothingMode")]
		public TextSmoothingMode TextSmoothingMode
		{
			get { return this.Editor.TextSmoothingMode; }
			set
			{
				if ( this.TextSmoothingMode != value )
				{
					this.Editor.TextSmoothingMode = value;
					// Only an external editor that already exists is updated; a later clone copies
					// the current value from the internal editor.
					if ( null != this.externalEditor )
						this.externalEditor.TextSmoothingMode = value;

					this.DirtyElement();
					this.SetIdealSizeHelper();

					this.NotifyPropChange( PropertyIds.TextSmoothingMode );
				}
			}
		}

		#endregion	// TextSmoothingMode

		#region EventManager
		/// <summary>
		///	Event manager where events can be marked
		///	disabled, ...
		/// </summary>
		/// <remarks>
		/// <para class="note"><b>Note:</b> Serialization of an events manager is NOT supported.</para>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EventManager EventManager
		{
			get { return this.eventManager ?? ( this.eventManager = new EventManager( this ) ); }
		}
		#endregion	// EventManager

		#region VisitedLinks

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		/// <summary>
		/// Returns a <see cref="VisitedLinksCollection"/> containing the links that have been visited.
		/// </summary>
		/// <remarks>
		/// <p class="body">This collection can be used to determine if a link has been visited. If you are not using the <see cref="VisitedLinksManager"/>, you can clear this collection to mark all links that were visited as not visited.</p>
		/// </remarks>
		public static VisitedLinksCollection VisitedLinks
		{
			// Static and shared through FormattedLinkEditor, so clearing it affects every instance
			// of the control.
			get { return FormattedLinkEditor.VisitedLinks; }
		}		
		#endregion	// VisitedLinks

		#region VisitedLinksManager
	
		/// <summary>
		/// Returns or sets the IVisitedLinksManager associated with the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this property to specify an IVisitedLinksManager object to manage the tracking of visited links. By default this will be set to a <b>VisitedLinksManager</b> object.</p>
		/// </remarks>
		/// <seealso cref="VisitedLinkAppearance"/>
		/// <seealso cref="LinkAppearance"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IVisitedLinksManager VisitedLinksManager
		{
			get { return this.Editor.VisitedLinksManager; }
			set 

			{ 
				this.Editor.VisitedLinksManager = value;
				if ( this.HasExternalEditor )
					this.externalEditor.VisitedLinksManager = value;
			}
		}
		#endregion	// VisitedLinksManager

		#region Text

		/// <summary>
		/// Returns or sets the text associated with this control.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Note that changing the Text of the control will change the <see cref="Value"/>.
		/// </p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Localizable(false)]
		public override string Text
		{
			get
			{
				// While editing, the text comes from the editor because dataValue and the parse
				// cache still hold the value from before editing.
				if ( this.Editor.IsInEditMode )
					return this.Editor.GetText( true );
				
				ParsedFormattedTextValue parsedVal = this.GetCachedParsedValue();
				return parsedVal.GetText( true );
			}
			set { 
				Exception exception;
				// The text is parsed as plain text and the result is stored through Value, so
				// setting Text raises ValueChanged like any other value change. Parse errors are
				// rethrown only after Value has been assigned.
				this.Value = ParsedFormattedTextValue.Parse( value, ParsedFormattedTextValue.ValueType.Raw, out exception );

				if ( null != exception )
					throw exception;
			}
		}
		#endregion	// Text	

		#region Value
		/// <summary>
		/// Returns or sets the text or formatted text for the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this property to set the text and formatted text for the control.</p>
		/// </remarks>
		[Bindable(true)]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraFormattedLinkLabel_P_Value")]
		[Localizable(true)]
		[Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(System.ComponentModel.StringConverter))]
		public object Value
		{
			get 
			{ 
				// While editing, the editor holds the live, uncommitted value; dataValue is
				// updated only when edit mode is left with changes applied.
				if ( this.Editor.IsInEditMode )
					return this.Editor.Value;

				return this.dataValue;
			}
			set 
			{ 
				// If we are in edit mode, then set the value on the link editor first and that handles
				// parsing and will throw an exception if needed.
				// 
				if ( this.Editor.IsInEditMode )
					this.Editor.Value = value;

				// Only set the value if it has been changed. Otherwise the ValueChanged event would fire
				// every time the PerformAction method is called.
				// 
				if ( this.dataValue != value )
				{
					this.dataValue = value;

					// In edit mode the editor raises its own ValueChanged, which
					// Editor_ValueChanged forwards; firing here as well would raise the event
					// twice for one change.
					if ( ! this.Editor.IsInEditMode )
					{
						EventArgs evt = EventArgs.Empty;
						this.FireEvent( EventIds.ValueChanged, evt );
						RaseTextChangedEvent( evt );

						// Passing true drops the cached parse so the next paint or Text read
						// re-parses the new value instead of showing the old one.
						this.DirtyElement( true );
					}

					this.SetIdealSizeHelper( );
				}
			}
		}
		#endregion	// Value

		#region TreatValueAs

		/// <summary>
		/// Returns or sets the object used to create the formatted text.
		/// </summary>
		/// <seealso cref="TreatValueAs"/>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraFormattedLinkLabel_P_TreatValueAs")]
		public TreatValueAs TreatValueAs
		{
			get { return this.Editor.TreatValueAs; }
			set
			{
				if ( value != this.TreatValueAs )
				{
					// Set the flag associated with the editor that set this property
					//
					this.Editor.TreatValueAs = value;
					if ( null != this.externalEditor )
						this.externalEditor.TreatValueAs = value;

					this.DirtyElement( true );

					// Set the ideal size.
					//
					this.SetIdealSizeHelper();

					this.NotifyPropChange( PropertyIds.TreatValueAs );
				}
			}
		}

		#endregion	// TreatValueAs

		#region ShowTitleToolTips

		/// <summary>
		/// Returns or sets a value indicating if tooltip created when the mouse is hovering over a link.
		/// </summary>
		/// <returns>A boolean.</returns>
		/// <seealso cref="ShowTitleToolTips"/>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraFormattedLinkLabel_P_ShowTitleToolTips")]
		public bool ShowTitleToolTips
		{
			// Any editor value other than False, including Default, reads as true, which matches
			// the reset value of true.
			get { return DefaultableBoolean.False != this.Editor.ShowTitleToolTips; }
			set
			{
				if ( value != this.ShowTitleToolTips )
				{					
					// Stored explicitly as True or False, so once set the editor setting never
					// goes back to Default through this property.
					DefaultableBoolean showTitleToolTips = value ? DefaultableBoolean.True : DefaultableBoolean.False;

					// Set the flag associated with the editor that set this property
					//
					this.Editor.ShowTitleToolTips = showTitleToolTips;

					if ( this.HasExternalEditor )
						this.ExternalLinkEditor.ShowTitleToolTips = showTitleToolTips;

					this.NotifyPropChange( PropertyIds.ShowTitleToolTips );
				}
			}
		}
		#endregion	// ShowTitleToolTips

		#region UnderlineLinks

		/// <summary>
		/// Returns or sets a value indicating if links will be underlined.
		/// </summary>
		/// <seealso cref="UnderlineLinks"/>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraFormattedLinkLabel_P_UnderlineLinks")]
		public UnderlineLink UnderlineLinks
		{
			get { return this.Editor.UnderlineLinks; }
			set
			{
				if ( value != this.UnderlineLinks )
				{					
					// Set the flag associated with the editor that set this property
					//
					this.Editor.UnderlineLinks = value;

					if ( this.HasExternalEditor )
						this.ExternalLinkEditor.UnderlineLinks = value;

					this.DirtyElement();

					this.NotifyPropChange( PropertyIds.UnderlineLinks );
				}
			}
		}
		#endregion	// UnderlineLinks

		#region DefaultSize
		/// <summary>
		/// Gets the default size of the control.
		/// </summary>
		/// <value>The default Size of the control.</value>
		protected override Size DefaultSize
		{
			get { return new Size( 130, 23 ); }
		}
		#endregion	// DefaultSize

		#region BaseURL
		
		/// <summary>
		/// Returns or sets the base URL that will be added to the beginning of relative URLs used in links. It has effect only if the URL has no scheme.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraFormattedTextEditorBase_P_BaseURL")]
		public string BaseURL
		{
			get { return this.Editor.BaseURL; }
			set
			{
				if ( this.BaseURL != value )
				{
					this.Editor.BaseURL = value;
					if ( null != this.externalEditor )
						this.externalEditor.BaseURL = value;

					this.NotifyPropChange( PropertyIds.BaseURL );
				}
			}
		}


		#endregion BaseURL

		#region ScrollBarDisplayStyle
		
		/// <summary>
		/// Determines when the scroll bar should be displayed.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraFormattedTextEditorBase_P_ScrollBarDisplayStyle")]
		public ScrollBarDisplayStyle ScrollBarDisplayStyle
		{
			get { return this.Editor.ScrollBarDisplayStyle; }
			set
			{
				if ( this.ScrollBarDisplayStyle != value )
				{
					// Rejects undefined enum values before either editor is changed.
					Misc.Utilities.VerifyIsValidEnum( typeof( ScrollBarDisplayStyle ), (int)value );

					this.Editor.ScrollBarDisplayStyle = value;
					if ( null != this.externalEditor )
						this.externalEditor.ScrollBarDisplayStyle = value;

					this.NotifyPropChange( PropertyIds.ScrollBarDisplayStyle );
				}
			}
		}
		#endregion ScrollBarDisplayStyle
        
		#region ScrollBarLook

		/// <summary>
		/// Determines the appearance of the scrollbars.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("LC_Appearance"), 
		LocalizedDescription("LD_ScrollBarLook_P_ScrollBarLook")]
		public ScrollBarLook ScrollBarLook
		{
			get
			{
				if ( null == this.scrollbarLook )
				{
					this.scrollbarLook = new ScrollBarLook( base.Appearances );
					// A look created here is bound to this control's appearance collection; one
					// assigned from outside is bound in the setter instead.
					this.scrollbarLook.SubObjectPropChanged += new SubObjectPropChangeEventHandler( SubObjectPropChangeHandler );
				}

				return this.scrollbarLook;
			}
			set
			{
				if ( this.scrollbarLook == value )
					return;

				if ( null != this.scrollbarLook )
					this.scrollbarLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.scrollbarLook = value;

				if ( null != this.scrollbarLook )
				{
					this.scrollbarLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					// An assigned look gets its appearances rebound to this control's collection.
					this.scrollbarLook.InitializeAppearances( base.Appearances );
				}

				this.NotifyPropChange( PropertyIds.ScrollBarLook, null );				
			}
		}
		#endregion ScrollBarLook

		#endregion Public Properties

		#region Public Methods

		#region CalcIdealSize

		/// <summary>
		/// Calculates the ideal size of the rendered content.
		/// </summary>
		/// <returns>The ideal size of the rendered content.</returns>
		/// <remarks>
		/// <p class="body">Calling this method is equivalent to calling <b>CalcIdealSize (Size.Empty)</b>, which in turn is equivalent to calling <b>CalcIdealSize (MaximumSize.Width, int.MaxValue)</b>.</p>
		/// </remarks>
		public Size CalcIdealSize()
        {
            Size proposedSize = Size.Empty;
            // Height stays 0, which the editor measurement does not use; only the width,
            // MaximumSize.Width, limits wrapping, and 0 there means no maximum width is set.
            proposedSize.Width = this.MaximumSize.Width;
			return this.CalcIdealSize( proposedSize );
		}

		/// <summary>
		/// Calculates the ideal size of the rendered content.
		/// </summary>
		/// <param name="proposedSize">Proposed maximum rendered content size. Actual rendered content size will be the smallest possible size up to the <b>proposedSize</b> that fits the content displayed in the control.</param>
		/// <returns>The ideal size of the rendered content.</returns>
		public Size CalcIdealSize( Size proposedSize )
		{
			// Only the width is passed, so the proposed height never limits the result.
			return this.Editor.GetSize( this.EditorOwnerInfo, this.EditorOwnerContext, false, true, true, proposedSize.Width );
		}
		#endregion	// CalcIdealSize

		#region ResolveCustomAreaAppearance

		/// <summary>
		/// Helps resolve appearances for customhot tracked areas codified by <see cref="HotTrackCustomAreaUIElement"/>.
		/// </summary>
		/// <param name="appData">Appearance object to resolve into.</param>
		/// <param name="flags">AppearancePropFlags flags.</param>
		/// <param name="customArea">The custom area string.</param>
		/// <returns>True if the area was found and appearance was resolved, false otherwise.</returns>
		public bool ResolveCustomAreaAppearance( ref AppearanceData appData, ref AppearancePropFlags flags, string customArea )
		{
			AppearancesManager appMgr = this.AppearanceManager;

			// The keys are the custom area names; an unknown name returns false and leaves appData
			// and flags untouched.
			switch ( customArea )
			{
				case "Link":
					appMgr.ResolveAppearance( (int)AppearanceIndex.LinkAppearance, ref appData, ref flags );
					return true;
				case "ActiveLink":
					appMgr.ResolveAppearance( (int)AppearanceIndex.ActiveLinkAppearance, ref appData, ref flags );
					return true;
				case "HotTrackedLink":
					appMgr.ResolveAppearance( (int)AppearanceIndex.HotTrackLinkAppearance, ref appData, ref flags );
					return true;
				case "VisitedLink":
					appMgr.ResolveAppearance( (int)AppearanceIndex.VisitedLinkAppearance, ref appData, ref flags );
					return true;
				default:
					return false;
			}
		}
		#endregion	// ResolveCustomAreaAppearance

		#region ResolveAppearance

		/// <summary>
		/// Resolves the appearance based on current state.
		/// </summary>
		/// <param name="appData">The AppearanceData object to resolve into.</param>
		/// <param name="requestedProps">The AppearancePropFlags for the properties that should be resolved</param>
		/// <remarks>
		/// <p class="body">This method is used to resolve the appearance for the control based on the current state. Note that you can pass in any combination of <see cref="AppearancePropFlags">AppearancePropFlags</see> (and supposing you already have an instance of an AppearanceData object e.g. myAppearanceData) you can do the following to resolve the background color and image alone: <code>myAppearance.ResolveAppearance(myAppearanceData, AppearancePropFlags.BackColor | AppearancePropFlags.BackColorDisabled | AppearancePropFlags.Image | AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageDisabled);</code></p>
		/// <p class="body">Resolving only the properties you need will enhance performance of your application during run time.</p>
		/// </remarks>
		public void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			this.ResolveAppearance( ref appData, ref requestedProps, true );
		}

		internal void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool resolveDefaults )
		{
			// Order is style before the control appearance, then the control appearance, then
			// style after, as the resolution order allows. Each step fills only the flags still
			// requested, so earlier sources win.
			ResolutionOrderInfo resOrder = StyleUtils.GetResolutionOrder( this );
			UIRole role = StyleUtils.GetMainRole( this );

			// Add in factors that affect resolution order.
			//
			if ( resOrder.UseStyleBefore || resOrder.UseStyleAfter )
			{
				if ( StyleUtils.IsHottracking( this ) )
					role.ResolveAppearance( ref appData, ref requestedProps, RoleState.HotTracked );

				if ( this.IsReadOnly )
					role.ResolveAppearance( ref appData, ref requestedProps, RoleState.ReadOnly );

				if ( this.ContainsFocus )
					role.ResolveAppearance( ref appData, ref requestedProps, RoleState.Focused );
			}

			if ( resOrder.UseStyleBefore && null != role )
				role.ResolveAppearance( ref appData, ref requestedProps, RoleState.Normal );

			// Let the appearance object resolve its properties.
			//
			if ( resOrder.UseControlInfo )
				this.AppearanceManager.ResolveAppearance( (int)AppearanceIndex.Appearance, ref appData, ref requestedProps );

			if ( resOrder.UseStyleAfter && null != role )
				role.ResolveAppearance( ref appData, ref requestedProps, RoleState.Normal );

			// if all props were resolved then return
			//
			if ( requestedProps == (Infragistics.Win.AppearancePropFlags)0 )
				return;

            // SyncBackColor passes false so that an unset back color stays empty and is not
            // replaced by a default color.
            if (resolveDefaults)
			    this.ResolveDefaultColors( ref appData, ref requestedProps );
		}

		#endregion	// ResolveAppearance

		#region Reset Methods

		/// <summary>
		/// Resets the BorderStyle property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetBorderStyle()
		{
			this.borderStyle = UIElementBorderStyle.Default;
		}		
		
		/// <summary>
		/// Resets the Padding property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPadding()
		{
			this.Padding = Size.Empty;
		}

		/// <summary>
		/// Resets the TextSmoothingMode property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTextSmoothingMode()
		{
			this.TextSmoothingMode = TextSmoothingMode.Default;
		}

		/// <summary>
		/// Resets the Appearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			if ( null != this.appearanceManager )
				this.appearanceManager.ResetAppearance( (int)AppearanceIndex.Appearance );
		}

		/// <summary>
		/// Resets the ShowTitleToolTips property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShowTitleToolTips()
		{
			this.ShowTitleToolTips = true;
		}

		/// <summary>
		/// Resets the UnderlineLinks property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetUnderlineLinks()
		{
			this.UnderlineLinks = UnderlineLink.Default;
		}

		/// <summary>
		/// Resets the TreatValueAs property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTreatValueAs()
		{
			this.TreatValueAs = TreatValueAs.UltraFormattedText;
		}

		/// <summary>
		/// Resets the ActiveLinkAppearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetActiveLinkAppearance()
		{
			if ( null != this.appearanceManager )
				this.appearanceManager.ResetAppearance( (int)AppearanceIndex.ActiveLinkAppearance );
		}

		/// <summary>
		/// Resets the HotTrackLinkAppearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackLinkAppearance()
		{
			if ( null != this.appearanceManager )
				this.appearanceManager.ResetAppearance( (int)AppearanceIndex.HotTrackLinkAppearance );
		}

		/// <summary>
		/// Resets the LinkAppearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLinkAppearance()
		{
			if ( null != this.appearanceManager )
				this.appearanceManager.ResetAppearance( (int)AppearanceIndex.LinkAppearance );
		}

		/// <summary>
		/// Resets the VisitedLinkAppearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetVisitedLinkAppearance()
		{
			if ( null != this.appearanceManager )
				this.appearanceManager.ResetAppearance( (int)AppearanceIndex.VisitedLinkAppearance );
		}
		
		/// <summary>
		/// Resets the BaseURL property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBaseURL( )
		{
			this.BaseURL = null;
		}
		#endregion	// Reset Methods

		#region PerformAction

		/// <summary>
		/// Performs specified action.
		/// Call of this function is equivlent to
		/// calling <see cref="FormattedLinkEditor.PerformAction"/>
		/// </summary>
		/// <param name="actionCode"></param>
		/// <param name="shift"></param>
		/// <param name="control"></param>
		/// <returns></returns>
		public virtual bool PerformAction( FormattedLinkEditorAction actionCode, bool shift, bool control )
		{
			return this.Editor.PerformAction( actionCode, shift, control );
		}

		#endregion	// PerformAction

		#endregion	// Public Methods

		#region Private/Internal Methods

		#region ScrollBarDisplayStyle

		/// <summary>
		/// Indicates whether the <see cref="ScrollBarDisplayStyle"/> property should be persisted.
		/// </summary>
		/// <returns>True if <see cref="ScrollBarDisplayStyle"/> needs to be persisted, false otherwise.</returns>
		protected bool ShouldSerializeScrollBarDisplayStyle()
		{
			return this.DefaultScrollBarDisplayStyle != this.ScrollBarDisplayStyle;
		}


		/// <summary>
		/// Resets the ScrollBarDisplayStyle property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScrollBarDisplayStyle( )
		{
			this.ScrollBarDisplayStyle = this.DefaultScrollBarDisplayStyle;
		}

		#endregion ScrollBarDisplayStyle

		#region ResetScrollBarLook

		/// <summary>
		/// Resets the ScrollBarLook property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScrollBarLook()
		{
			if ( null != this.scrollbarLook )
				scrollbarLook.Reset();
		}

		#endregion ResetScrollBarLook

		#region FireControlSpecificEvent

		#region On... virtual methods for firing the events

		#region OnParseError

		/// <summary>
		/// Called after the ParseError event is fired
		/// </summary>
		/// <param name="e">ParseErrorEventArgs instance</param>
		protected virtual void OnParseError( ParseErrorEventArgs e )
		{
			// The delegate is read from Events, so a handler added through the ParseError accessor
			// is what gets invoked; a missing handler returns before the event manager is touched.
			ParseErrorEventHandler eventDelegate = (ParseErrorEventHandler)this.Events[UltraFormattedTextEditorBase.EVENT_PARSEERROR];

			if ( null == eventDelegate )
				return;

			// This check repeats the one in FireEvent, which has already raised the in-progress
			// count by then, so the EventManager rules decide whether a nested check still passes.
			if ( !this.EventManager.CanFireEvent( EventIds.ParseError ) )
				return;

			this.EventManager.IncrementInProgress( EventIds.ParseError );

			try
			{
				eventDelegate.Invoke( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( EventIds.ParseError );
			}
		}

		#endregion		// OnParseError

		#region OnValueChanged

		/// <summary>
		/// Called after the ValueChanged event is fired
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnValueChanged( EventArgs e )
		{
			EventHandler eventDelegate = (EventHandler)this.Events[UltraFormattedTextEditorBase.EVENT_VALUECHANGED];

			if ( null == eventDelegate )
				return;

			if ( !this.EventManager.CanFireEvent( EventIds.ValueChanged ) )
				return;

			this.EventManager.IncrementInProgress( EventIds.ValueChanged );

			try
			{
				eventDelegate.Invoke( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( EventIds.ValueChanged );
			}
		}

		#endregion Off ValueChanged

		#region OnLinkClicked

		/// <summary>
		/// Called after the LinkClicked event is fired
		/// </summary>
		/// <param name="e">LinkClickedEventArgs instance</param>
		protected virtual void OnLinkClicked( LinkClickedEventArgs e )
		{
			LinkClickedEventHandler eventDelegate = (LinkClickedEventHandler)this.Events[UltraFormattedTextEditorBase.EVENT_LINKCLICKED];

			if ( null == eventDelegate )
				return;

			if ( !this.EventManager.CanFireEvent( EventIds.LinkClicked ) )
				return;

			this.EventManager.IncrementInProgress( EventIds.LinkClicked );

			try
			{
				eventDelegate.Invoke( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( EventIds.LinkClicked );
			}
		}
		#endregion	// OnLinkClicked	
		#endregion	// #region On... virtual methods for firing the events	
		#endregion	// #region FireControlSpecificEvent
		#endregion	// Private/Internal Methods

		#region Protected/Overridden Methods/Properties

		#region ControlUIElement

		/// <summary>
		/// Returns the UIElement that represents the rendered content of the FormattedLinkLabel.
		/// </summary>
		/// <remarks>
		/// <p class="body">The ControlUIElement returned by this property is the root of the UIElement tree and is used for redirected mouse actions.</p>
		/// <p class="body">Note that this element is only valid when retrieved, and it will be recreated the next time the property is accessed. </p>
		/// </remarks>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.element )
				{
					this.element = this.CreateControlUIElement( );
					// A new element starts at the control bounds; it is kept until disposal, and
					// DirtyElement only marks its children for rebuilding.
					this.element.Rect = this.Bounds;
				}

				return element;
			}
		}
		#endregion	// ControlUIElement

		#region ShouldSerializeBorderStyle

		/// <summary>
		/// Indicates whether the <see cref="BorderStyle"/> property should be persisted.
		/// </summary>
		/// <returns>True if <see cref="BorderStyle"/> needs to be persisted, false otherwise.</returns>
		protected bool ShouldSerializeBorderStyle()
		{
			return UIElementBorderStyle.Default != this.borderStyle;
		}
		#endregion	// ShouldSerializeBorderStyle	

		#region ShouldSerializePadding

		/// <summary>
		/// Indicates whether the <see cref="Padding"/> property should be persisted.
		/// </summary>
		/// <returns>True if <see cref="Padding"/> needs to be persisted, false otherwise.</returns>
		protected bool ShouldSerializePadding()
		{
			return Size.Empty != padding;
		}
		#endregion	// ShouldSerializePadding		

		#region ShouldSerializeAppearance

		/// <summary>
		/// Indicates whether the <see cref="Appearance"/> property should be persisted.
		/// </summary>
		/// <returns>True if <see cref="Appearance"/> needs to be persisted, false otherwise.</returns>
		protected bool ShouldSerializeAppearance()
		{
			return null != this.appearanceManager && this.appearanceManager.ShouldSerializeAppearance( (int)AppearanceIndex.Appearance );
		}
		#endregion	// ShouldSerializeAppearance		

		#region ShouldSerializeShowTitleToolTips

		/// <summary>
		/// Indicates whether the <see cref="ShowTitleToolTips"/> property should be persisted.
		/// </summary>
		/// <returns>True if <see cref="ShowTitleToolTips"/> needs to be persisted, false otherwise.</returns>
		protected bool ShouldSerializeShowTitleToolTips()
		{
			return false == this.ShowTitleToolTips;
		}
		#endregion	// ShouldSerializeShowTitleToolTips

		#region ShouldSerializeUnderlineLinks

		/// <summary>
		/// Indicates whether the <see cref="UnderlineLinks"/> property should be persisted.
		/// </summary>
		/// <returns>True if <see cref="UnderlineLinks"/> needs to be persisted, false otherwise.</returns>
		protected bool ShouldSerializeUnderlineLinks()
		{
			return UnderlineLink.Default != this.UnderlineLinks;
		}
		#endregion	// ShouldSerializeUnderlineLinks

		#region ShouldSerializeTreatValueAs

		/// <summary>
		/// Indicates whether the <see cref="TreatValueAs"/> property should be persisted.
		/// </summary>
		/// <returns>True if <see cref="TreatValueAs"/> needs to be persisted, false otherwise.</returns>
		protected bool ShouldSerializeTreatValueAs()
		{
			return TreatValueAs.UltraFormattedText != this.TreatValueAs;
		}
		#endregion	// ShouldSerializeTreatValueAs

		#region ShouldSerializeTextSmoothingMode

		/// <summary>
		/// Indicated whether the <see cref="TextSmoothingMode"/> property should be persisted
		/// </summary>
		/// <returns>True if <see cref="TextSmoothingMode"/> needs to be persisted, false otherwise.</returns>
		protected bool ShouldSerializeTextSmoothingMode()
		{
			return TextSmoothingMode.Default != this.TextSmoothingMode;
		}

		#endregion	// ShouldSerializeTextSmoothingMode

		#region ShouldSerializeActiveLinkAppearance

		/// <summary>
		/// Indicates whether the <see cref="ActiveLinkAppearance"/> property should be persisted.
		/// </summary>
		/// <returns>True if <see cref="ActiveLinkAppearance"/> needs to be persisted, false otherwise.</returns>
		protected bool ShouldSerializeActiveLinkAppearance()
		{
			return null != this.appearanceManager && this.appearanceManager.ShouldSerializeAppearance( (int)AppearanceIndex.ActiveLinkAppearance );
		}
		#endregion	// ShouldSerializeActiveLinkAppearance		

		#region ShouldSerializeHotTrackLinkAppearance

		/// <summary>
		/// Indicates whether the <see cref="HotTrackLinkAppearance"/> property should be persisted.
		/// </summary>
		/// <returns>True if <see cref="HotTrackLinkAppearance"/> needs to be persisted, false otherwise.</returns>
		protected bool ShouldSerializeHotTrackLinkAppearance()
		{
			return null != this.appearanceManager && this.appearanceManager.ShouldSerializeAppearance( (int)AppearanceIndex.HotTrackLinkAppearance );
		}
		#endregion	// ShouldSerializeHotTrackLinkAppearance		

		#region ShouldSerializeLinkAppearance

		/// <summary>
		/// Indicates whether the <see cref="LinkAppearance"/> property should be persisted.
		/// </summary>
		/// <returns>True if <see cref="LinkAppearance"/> needs to be persisted, false otherwise.</returns>
		protected bool ShouldSerializeLinkAppearance()
		{
			return null != this.appearanceManager && this.appearanceManager.ShouldSerializeAppearance( (int)AppearanceIndex.LinkAppearance );
		}
		#endregion	// ShouldSerializeLinkAppearance

		#region ShouldSerializeVisitedLinkAppearance

		/// <summary>
		/// Indicates whether the <see cref="VisitedLinkAppearance"/> property should be persisted.
		/// </summary>
		/// <returns>True if <see cref="VisitedLinkAppearance"/> needs to be persisted, false otherwise.</returns>
		protected bool ShouldSerializeVisitedLinkAppearance()
		{
			return null != this.appearanceManager && this.appearanceManager.ShouldSerializeAppearance( (int)AppearanceIndex.VisitedLinkAppearance );
		}
		#endregion	// ShouldSerializeVisitedLinkAppearance

		#region ShouldSerializeBaseURL

		/// <summary>
		/// Indicates whether the <see cref="BaseURL"/> property should be persisted.
		/// </summary>
		/// <returns>True if <see cref="BaseURL"/> needs to be persisted, false otherwise.</returns>
		protected bool ShouldSerializeBaseURL()
		{
			// Null and the empty string both count as unset.
			return null != this.BaseURL && this.BaseURL.Length > 0;
		}
		#endregion	// ShouldSerializeBaseURL

		#region ShouldSerializeScrollBarLook

		/// <summary>
		/// Serialization.
		/// </summary>
		protected bool ShouldSerializeScrollBarLook() 
		{
			return null != this.scrollbarLook && this.scrollbarLook.ShouldSerialize( );
		}

		#endregion // ShouldSerializeScrollBarLook

		#region CreateComponentRole

        /// <summary>
        /// Creates the component role associated with this control.
        /// </summary>
        /// <returns>The component role.</returns>
        protected override ComponentRole CreateComponentRole()
        {
            StyleUtils.ComponentType componentType = StyleUtils.ComponentType.UltraFormattedLinkLabel;

            return new Infragistics.Win.Misc.MiscControlRole(this, componentType);
        } 

        internal void OnAppStyleChanged()
        {
            // App style changes can arrive while the control is being torn down; the resync is
            // skipped then.
            if ( !base.Disposing && !this.IsDisposed )
            {
                this.SyncBackColor();

                this.DirtyElement( );

                this.SetIdealSizeHelper( );
            }
        }

		#endregion

		#endregion	// Protected/Overridden Methods/Properties

		#region Private/Internal Methods

		#region OnCreateControl
		/// <summary>
		/// Notification that the control was created.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl( );

			// The back color is synced once the handle exists so that the first paint uses the
			// resolved appearance color.
			this.SyncBackColor( );
		}
		#endregion // OnCreateControl

		#region IProvidesEmbeddableEditor.Editor Implementation

		EmbeddableEditorBase IProvidesEmbeddableEditor.Editor
		{
			// Embedding hosts get the cloned external editor, never the internal one that edits
			// this control's own value.
			get { return this.ExternalLinkEditor; }
		}

		#endregion // IProvidesEmbeddableEditor.Editor Implementation

		#region IFormattedTextEditorDesignInfoBase.GetTextBaseLine Implementation

		DefaultableInteger IFormattedTextEditorDesignInfoBase.GetTextBaseLine( )
		{
			FormattedLinkEmbeddableUIElement linkElem = (FormattedLinkEmbeddableUIElement)
				this.ControlUIElement.GetDescendant( typeof( FormattedLinkEmbeddableUIElement ) );

			// Without a link element, or when the editor reports no positive baseline, the control
			// height is used as the baseline.
			int baseline = null != linkElem ? this.Editor.GetTextBaseLine( linkElem ) : -1;

			return new DefaultableInteger( baseline > 0 ? baseline : this.Height );
		}

		#endregion

		#endregion // Private/Internal Methods

		#endregion	// UltraFormattedTextEditorBase Specific Code
	}
	#endregion	//UltraFormattedTextEditorBase
}
