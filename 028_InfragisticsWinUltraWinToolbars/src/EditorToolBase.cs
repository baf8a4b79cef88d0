using System;
using System.Text;
using Infragistics.Win;
using Infragistics.Shared;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel.Design.Serialization;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// An abstract base class used to create tools that allow a user to edit some value.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// An <see cref="EditorToolBase"/> is a <see cref="ToolBase"/> that allows a user to edit some value. The value that is being edited is stored in the tool's 
	/// <see cref="EditorToolBase.EditValue"/> property. The editing of the value is handled by an embedded editor, which is accessible from the tool's 
	/// <see cref="EditorToolBase.Editor"/> property. Derived classes should return the embedded editor they wish to use from the 
	/// <see cref="EditorToolBase.Editor"/> property and return whatever type they wish from their <b>EditValue</b> property. The Editor instance used by the <b>Editor</b> 
	/// property may be shared across tools, as long as the tool that owns the editor is not visible until that editor is ready to be shared.
	/// </para>
	/// </remarks>
	[Serializable]
	[TypeConverter(typeof(EditorToolBase.EditorToolBaseConverter))]
	public abstract class EditorToolBase : ToolBase, ISerializable
	{
		#region Private Vars

		AccessibleObject		editorAccessibleObject;

		#endregion Private Vars

		#region CONSTRUCTORS

		#region EditorToolBase

		/// <summary>
		/// Initializes a new instance of the tool with the specified key.
		/// </summary>
		/// <param name="key">The key of the tool.</param>
		protected EditorToolBase(string key) : base(key) { }

		#endregion // EditorToolBase

		#region EditorToolBase( SerializationInfo info, StreamingContext context ) 

		/// <summary>
		/// This constructor is invoked implicitly by the framework when deserializing the tool.
		/// </summary>				
		/// <param name="info">Stores all the data needed to serialize or deserialize an object</param>
		/// <param name="context">Specifies the Source and Destination for a given serialized stream</param>
		/// <remarks>
		/// <para class="note">
		/// <b>Note:</b> When inheriting from <b>EditorToolBase</b> and using custom serialization to persist the tool, you should
		/// most likely invoke this constructor (e.g. implicitly by calling <b>base(info, context)</b>) in your derived tool's constructor.
		/// Additionally, most likely you will need to invoke the <b>GetObjectData</b> method from your derived tool's <b>GetObjectData</b>
		/// implementation to persist the tool's data.
		/// </para>
		/// <seealso cref="GetObjectData"/>  
		/// </remarks>
		protected EditorToolBase( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}
		#endregion EditorToolBase( SerializationInfo info, StreamingContext context )

		#endregion CONSTRUCTORS

		#region Abstract Members

		/// <summary>
		/// Indicates whether the tool's editor can be displayed when the tool is vertical.
		/// </summary>
		protected abstract bool CanEditorDisplayVertical
		{
			get;
		}

		/// <summary>
		/// Returns the embedded editor used to edit the tool's value.
		/// </summary>
		protected internal abstract override EmbeddableEditorBase Editor
		{
			get;
		}

		/// <summary>
		/// Returns or sets the value being edited by the tool.
		/// </summary>
		protected internal abstract override object EditValue
		{
			get;
			set;
		}

		/// <summary>
		/// Returns the minimum extent of the tool's editor.
		/// </summary>
		protected abstract int MinimumEditorExtent
		{
			get;
		}

		#endregion // Abstract Members

		#region Public Properties

		#region IsInEditMode

		/// <summary>
		/// Returns or sets a value that indicates whether the tool's editor is in edit mode.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <b>IsInEditMode</b> returns or sets a value that indicates whether the tool's editor is in edit mode. If an editor is in edit mode it is available to get keyboard input.
		/// In most cases in-place editors are transparent edit controls that are invisibly overlaid on top of a tool and you can tell when they are in edit mode by the text cursor
		/// blinking within them.
		/// </para>
		/// <para class="body">
		/// For editor tools, you can set <b>IsInEditMode</b> to put the tool's editor into edit mode. If the tool's editor can't be put into edit mode an exception will be thrown.
		/// </para>
		/// </remarks>
		/// <seealso cref="Editor"/>
		/// <seealso cref="ToolbarsManager.BeforeEnterEditMode"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsInEditMode
		{
			get
			{
				return this.IsToolInEditMode;
			}

			set
			{
				// Nothing happens when the value does not change, so setting the same value never
				// throws even if the editor cannot edit EditType.
				if ( this.IsInEditMode != value )
				{
					EmbeddableEditorBase editor = this.Editor;

					// Checked before entering or leaving edit mode, so an editor that cannot edit
					// EditType makes either change throw.
					if (!editor.CanEditType(this.EditType))
						throw new InvalidOperationException( "The tool's editor does not support entering edit mode." );

					if ( value )
						this.EnterEditMode( EnterEditModeSource.Unspecified, true, true );
					else 
						this.ExitEditMode( false, true );
				}
			}
		}

		#endregion // IsInEditMode

		#region CanRaiseToolDoubleClick

		/// <summary>
		/// Returns a value that determines whether the ToolDoubleClick event can be raised.
		/// </summary>
		protected internal virtual bool CanRaiseToolDoubleClick
		{
			// Double-click is raised only on a toolbar, and only when clicking cannot start
			// editing; otherwise the click goes to the editor.
			get { return
					this.OwnerIsToolbarInternal && 
					this.CanEnterEditMode == false &&
					this.EnabledResolved; }
		}

		#endregion // CanRaiseToolDoubleClick

		#region EditorContext

		internal object EditorContext
		{
			// Stored in extra shared props, so every instance sharing those props sees the same
			// context.
			get { return this.ExtraSharedProps.EditorContext; }
			set { this.ExtraSharedProps.EditorContext = value; }
		}

		#endregion //EditorContext

        #endregion Public Properties

		#region Internal Properties

		#region AccessibleChildCount

		/// <summary>
		/// Returns the number of accessible children of the tool.
		/// </summary>
		protected internal override int AccessibleChildCount
		{
			get
			{
				// The embedded editor is always the single accessible child; GetAccessibleChild
				// answers only index 0.
				return 1;
			}
		}

		#endregion //AccessibleChildCount

		#region AccessibleValue

		/// <summary>
		/// Returns or sets the accessible value of the tool.
		/// </summary>
		protected internal override string AccessibleValue
		{
			get
			{
				bool dataValid;

				EmbeddableEditorBase editor = this.Editor;

				UltraToolbarsManager mgr = this.ToolbarsManager;

				// The first conversion turns EditValue into an editor value and the second, which
				// runs only if the first succeeded, into its display form. Either failure gives an
				// empty string; a null or DBNull result gives null.
				object value = editor.GetDataFilteredDestinationValue(this.EditValue, ConversionDirection.OwnerToEditor, out dataValid, mgr.EmbeddableEditorOwner, this);

				if (dataValid == true)
					value = editor.GetDataFilteredDestinationValue(value, ConversionDirection.EditorToDisplay, out dataValid, mgr.EmbeddableEditorOwner, this);

				if (dataValid == false)
					return string.Empty;

				if (value != null && value != System.DBNull.Value)
					return value.ToString();
				else
					return null;
			}
			set
			{
				bool dataValid;

				EmbeddableEditorBase editor = this.Editor;

				UltraToolbarsManager mgr = this.ToolbarsManager;

				// convert the specified value
				object val = editor.GetDataFilteredDestinationValue(value, ConversionDirection.EditorToOwner, out dataValid, mgr.EmbeddableEditorOwner, this);

				if (dataValid == true)
					val = editor.GetDataFilteredDestinationValue(val, ConversionDirection.DisplayToEditor, out dataValid, mgr.EmbeddableEditorOwner, this);

				if (dataValid == false)
					throw new ArgumentException();

				this.EditValue = val;
			}
		}

		#endregion //AccessibleValue

		#region BringIntoViewOnKeyTipActivate

		internal override bool BringIntoViewOnKeyTipActivate
		{
			get { return true; }
		}

		#endregion //BringIntoViewOnKeyTipActivate
		
		#region ButtonStyle

		internal override UIElementButtonStyle ButtonStyle
		{
			get
			{
				if (this.ToolbarsManager != null)
				{
					// Styles not listed here fall through to the base button style.
					switch(this.ToolbarsManager.StyleResolved)
					{
						case ToolbarStyle.ScenicRibbon:
							return UIElementButtonStyle.ScenicRibbonButton;

						case ToolbarStyle.Office2007:
							return UIElementButtonStyle.Office2007RibbonButton;

						case ToolbarStyle.WindowsVista:
							return UIElementButtonStyle.WindowsVistaToolbarButton;

						case ToolbarStyle.Office2010:
							return UIElementButtonStyle.Office2010Button;

						case ToolbarStyle.Office2013:
							return UIElementButtonStyle.Office2013Button;
					}
				}

				return base.ButtonStyle;
			}
		}

		#endregion //ButtonStyle

		#region CalculateLogicalSizeOfToolInstance

		/// <summary>
		/// Calculates the logical size of the tool instance.
		/// </summary>
		/// <returns>The logical size of the tool instance.</returns>
		protected internal override Size CalculateLogicalSizeOfToolInstance()
		{
			// If vertical and the editor can't display vertically, size the tool as a button.
			if ( this.IsVertical && !this.CanEditorDisplayVertical )
				return this.CalculateLogicalSizeOfToolInstanceAsButton();

			// Image is requested along with the font so the same resolved data can supply the tool
			// image below.
			AppearanceData appDataCaption = new AppearanceData( );

			AppearancePropFlags flags = AppearancePropFlags.FontName |
				AppearancePropFlags.FontSize |
				AppearancePropFlags.FontBold |
				AppearancePropFlags.FontItalic |
				AppearancePropFlags.FontUnderline |
				AppearancePropFlags.FontStrikeout |
				AppearancePropFlags.Image;

			this.ResolveAppearance( false, ref appDataCaption, ref flags, this.DrawAsActive, false );

			Size baseSize	= this.DefaultSize;
			Size captionSize;

			string visibleCaption = this.CaptionResolved;

			if ( visibleCaption != null && visibleCaption.Length > 0 && this.InstanceDisplaysText )
				captionSize = this.MeasureString( ref appDataCaption, null, visibleCaption );
			else
			{
				// If the caption is not displayed, measure for capital letters.
				captionSize = this.MeasureString( ref appDataCaption, null, "Wy" );

				// Don't add to our width if we don't have a caption.
				captionSize.Width = 0;
			}

			UltraToolbarsManager mgrInControl = this.ToolbarsManager;

			// In menus, we don't show images.
			if ( this.OwnerIsMenuInternal || this.OwnerIsApplicationMenuArea )
			{
				baseSize.Width += captionSize.Width + 2;
				baseSize.Height = Math.Max( captionSize.Height, baseSize.Height );
			}
			else
			{
				Size imageSize = Size.Empty;

				if ( this.InstanceDisplaysImage )
				{
					Image img = appDataCaption.GetImage( this.ImageList );

					// Try DefaultImage if we didn't find one yet.
					if ( img == null )
						img = this.DefaultImage;

					if ( img != null )
					{
						imageSize = this.ImageSizeResolved;

						if ( this.IsVertical )
							imageSize	= new Size( imageSize.Height, imageSize.Width );

						// 2px padding on each side of the image; ribbon groups get 1 extra pixel
						// of width.
						imageSize.Width += 4;
						imageSize.Height += 4;

						if ( this.OwnerIsRibbonGroup == true )
							imageSize.Width += 1;
					}
				}

				// Make room for the text if we have it displayed.
				if ( visibleCaption != null && visibleCaption.Length > 0 && this.InstanceDisplaysText )
					baseSize.Width += captionSize.Width + 2;

				baseSize.Width += imageSize.Width;

				// 4px padding over the tallest of caption, image and default height, plus 2 or 3
				// more depending on the style. For example, 16 tall with a non-Office 2000 style
				// gives 4+16+2 = 22.
				baseSize.Height = 4 + Math.Max( captionSize.Height, Math.Max( imageSize.Height, baseSize.Height ) );
				
				if ( mgrInControl.IsNonOffice2000Style )
					baseSize.Height += 2;
				else
					baseSize.Height += 3;
			}

			// Touch-mode scaling is applied last, after every padding above.
			baseSize = mgrInControl.AdjustSizeForTouchMode( baseSize, false );
			return baseSize;
		}

		#endregion //CalculateLogicalSizeOfToolInstance

		#region CanActivate

		/// <summary>
		/// Determines whether a tool can be activated.
		/// </summary>		
		/// <remarks>
		///	<para class="body">
		///	This method is used to determine whether a tool can be activated. An editor tool can only be activated if it can be activated as a tool
		///	and its editor can enter edit mode.
		///	</para>
		/// </remarks>
		/// <seealso cref="ToolBase.GetIsActionTriggerForTool"/>		
		/// <seealso cref="ToolBase.CanDock"/>		
		/// <seealso cref="ToolBase.IsTool"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool CanActivate
		{
			// A tool whose editor cannot enter edit mode is never activated, even if the base
			// would allow it.
			get { return base.CanActivate && this.CanEnterEditMode; }
		}

		#endregion // CanActivate

		#region CanSetDisplayStyle

		/// <summary>
		/// Indicates whether the <see cref="ToolBase.DisplayStyle"/> property can be set (used at design-time).
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected internal override bool CanSetDisplayStyle
		{
			get
			{
				// DisplayStyle can be changed only at design time.
				return this.IsDesignMode == true;
			}
		}

		#endregion // CanSetDisplayStyle

		#region CanSetToolWidth

		/// <summary>
		/// Indicates whether the <see cref="ToolBase.Width"/> property can be set.
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns false if the tool is vertical and its <see cref="Editor"/> can't display vertically.</p>
		/// </remarks>
		protected internal override bool CanSetToolWidth
		{
			get
			{
				// If vertical, and the editor can't display vertically, 
				// we can't set our width.
				if ( this.IsVertical && !this.CanEditorDisplayVertical )
					return false;

				return true;
			}
		}

		#endregion // CanSetToolWidth

		#region Clone

		/// <summary>
		/// Used internally to create a copy (or clone) of a tool. Returns the new instance.
		/// </summary>
		/// <param name="cloneNewInstance">Indicates whether a new instance of the tool should be cloned or a clone of the current instance.</param>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			EditorToolBase et;

			// Derived tools need a public constructor taking only the key string; without one
			// CreateInstance fails and the cast yields null.
			et = Activator.CreateInstance( this.GetType(), BindingFlags.Instance | BindingFlags.Public, null, new object[] { this.Key }, null ) as EditorToolBase;

			et.InitializeFrom( this, cloneNewInstance );

			return et;
		}

		#endregion // Clone

		#region DeactivateParentContainersOnKeyTipActivate

		internal override bool DeactivateParentContainersOnKeyTipActivate
		{
			// Unlike the base, parent containers stay active when the key tip fires, and
			// BringIntoViewOnKeyTipActivate is true.
			get { return false; }
		}

		#endregion //DeactivateParentContainersOnKeyTipActivate

		#region DefaultImage

		/// <summary>
		/// Returns an Image that can be used when the an instance has no image
		/// resolved and doesn't have a default image.
		/// </summary>
		protected internal override Image DefaultImage
		{
			get
			{
				// EditorTools don't have a DefaultImage.
				return null;
			}
		}
		#endregion // DefaultImage

		#region DefaultInstanceDisplaysTextOnToolbars

		/// <summary>
		/// Indicates whether by default the tool, when a part of a toolbar, should display text within it. Called internally from the <see cref="InstanceDisplaysTextOnToolbars"/> property.
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysTextOnToolbars
		{
			get
			{
				// EditorTools have their own notion of whether their text should be displayed.
				if (this.IsVertical && !this.CanEditorDisplayVertical)
					return base.DefaultInstanceDisplaysTextOnToolbars;

				// On an editor tool, text and image are off by default; only a vertical tool drawn
				// as a button falls back to the base defaults.
				return false;
			}
		}

		#endregion //DefaultInstanceDisplaysTextOnToolbars

		#region DefaultInstanceDisplaysImageOnToolbars

		/// <summary>
		/// Indicates whether by default the tool, when a part of a toolbar, should display image within it. Called internally from the <see cref="InstanceDisplaysImageOnToolbars"/> property.
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysImageOnToolbars
		{
			get
			{
				// EditorTools have their own notion of whether their image should be displayed.
				if (this.IsVertical && !this.CanEditorDisplayVertical)
					return base.DefaultInstanceDisplaysImageOnToolbars;

				return false;
			}
		}

		#endregion //DefaultInstanceDisplaysImageOnToolbars

		#region GetAccessibleChild

		/// <summary>
		/// Returns the tool's child accessible object.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		protected internal override AccessibleObject GetAccessibleChild(int index)
		{
			if (0 == index)
			{
				ToolBase tool = this.ToolBeingDisplayed;

				// The cached child is rebuilt whenever the displayed tool's accessibility object
				// changes, so it always hangs under the current parent.
				if (this.editorAccessibleObject == null || this.editorAccessibleObject.Parent != tool.AccessibilityObject)
					this.editorAccessibleObject = this.Editor.CreateAccessibilityInstance(tool.AccessibilityObject, this.ToolbarsManagerInControl.EmbeddableEditorOwner, tool);

				return this.editorAccessibleObject;
			}

			return null;
		}

		#endregion // GetAccessibleChild

		#region GetImageRect

		/// <summary>
		/// Returns screen co-ordinates of the image of the tool.
		/// </summary>
		/// <returns>Screen co-ordinates of the tool's image.</returns>
		protected internal override Rectangle GetImageRect()
		{
			// Get the image from the edit area.
			//
			EditorToolBaseUIElement elem = this.ToolBeingDisplayed.UIElement as EditorToolBaseUIElement;
			if ( elem != null )
			{
				// Return an empty rect if the image element is not visible.
				Rectangle screenRect = Rectangle.Empty;
				// The image element's client rectangle is converted to screen coordinates through
				// its own control. An element with no image gives Rectangle.Empty rather than the
				// base result.
				UIElement imageElem = elem.GetDescendant( typeof( EditorToolBaseUIElement.EditorToolImageUIElement ) );
				if ( null != imageElem )
					screenRect = imageElem.Control.RectangleToScreen( imageElem.Rect );
				return screenRect;
			}

			return base.GetImageRect();
		}

		#endregion // GetImageRect

		#region GetImageArea

		/// <summary>
		/// Returns the area occupied by the tool's image.
		/// </summary>
		/// <returns>The rectangle of the image element, or an empty rectangle if the tool has no element.</returns>
		protected internal override Rectangle GetImageArea()
		{
			UIElement toolElem = this.ToolBeingDisplayed.UIElement;
			if ( toolElem == null )
				return Rectangle.Empty;

			UIElement imageElem = toolElem.GetDescendant( typeof( ImageUIElement ) );
			if ( imageElem != null )
				return imageElem.Rect;

			return base.GetImageArea();
		}

		#endregion // GetImageArea

		#region GetTextArea

		/// <summary>
		/// Returns the area occupied by the tool's text.
		/// </summary>
		/// <returns>The rectangle of the text element, or an empty rectangle if the tool has no element.</returns>
		protected internal override Rectangle GetTextArea()
		{
			UIElement toolElem = this.ToolBeingDisplayed.UIElement;
			if ( toolElem == null )
				return Rectangle.Empty;

			UIElement textElem = toolElem.GetDescendant( typeof( TextUIElement ) );
			if ( textElem != null )
				return textElem.Rect;

			return base.GetTextArea();
		}

		#endregion // GetTextArea

		#region GetRibbonToolUIElement

		/// <summary>
		/// Creates the UIElement for the RibbonGroup/RibbonGroup instance.
		/// </summary>
		/// <param name="tool">The specific block for which the element is being created.</param>
		/// <param name="parent">The parent for which the element is being created.</param>
		/// <param name="previousElement">The previous corresponding tool element (null if not being reused)</param>
		/// <param name="drawAsActive">Used to determine if the tool should be rendered as if it is active.</param>
		/// <param name="drawAsPressed">Used to determine if the tool should be rendered as if it is pressed.</param>
		/// <returns></returns>
		protected internal override UIElement GetRibbonToolUIElement( ToolBase tool, UIElement parent, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			// Ribbon groups use the same editor element as toolbars, without the vertical fallback
			// or the owner check.
			return GetToolUIElement( tool, parent, previousElement, drawAsActive, drawAsPressed );
		}

		#endregion // GetRibbonToolUIElement

		#region GetRibbonToolUIElementType

		/// <summary>
		/// Returns the type of element that should be associated with the RibbonGroup/RibbonGroup block
		/// </summary>
		/// <returns></returns>
		protected internal override Type GetRibbonToolUIElementType()
		{
			return typeof( Infragistics.Win.UltraWinToolbars.EditorToolBaseUIElement );
		}

		#endregion // GetRibbonToolUIElementType

		#region GetToolbarUIElement

		/// <summary>
		/// Creates the toolbar element for the block.
		/// </summary>
		/// <param name="tool">The specific block for which the element is being created.</param>
		/// <param name="parentElement">The parent for which the element is being created.</param>
		/// <param name="previousElement">The previous corresponding tool element (null if not being reused)</param>
		/// <param name="drawAsActive">Used to determine if the tool should be rendered as if it is active.</param>
		/// <param name="drawAsPressed">Used to determine if the tool should be rendered as if it is pressed.</param>
		protected internal override UIElement GetToolbarUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			// If it's vertical, and we're unable to display vertically,
			// display a ButtonToolUIElement.
			if ( this.IsVertical && !this.CanEditorDisplayVertical )
				return this.GetToolbarButtonUIElement( tool, parentElement, previousElement, drawAsActive, drawAsPressed );
			
			UltraToolbarBase owner = this.OwningToolbarInternal;

			// Requires an owning toolbar; the base is not called for this case.
			if (owner == null )
				throw new InvalidOperationException(SR.GetString("LE_V2_Exception_1") );

			return GetToolUIElement( tool, parentElement, previousElement, drawAsActive, drawAsPressed );
		}

		static private UIElement GetToolUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			// re-use the specified element if possible
			EditorToolBaseUIElement elem = null;

			if ( previousElement != null )
			{
				// Exact type match, so an element of a derived type is never reused.
				if ( previousElement.GetType() == typeof( Infragistics.Win.UltraWinToolbars.EditorToolBaseUIElement ) )
					elem = previousElement as EditorToolBaseUIElement;
			}

			// if we don't have one to re-use or the existing one did not match
			// for re-use then create a new one
			if ( elem == null ||
				elem.Parent != parentElement )
			{
				elem = new EditorToolBaseUIElement( parentElement, tool );
			}				
				// otherwise, reuse the existing one
			else
			{
				elem.InitializeElement( tool );
			}

			return elem;
		}

		#endregion // GetToolbarUIElement

		#region GetToolbarUIElementType

		/// <summary>
		/// Returns the type of element that should be associated for the tool on a toolbar.
		/// </summary>
		/// <returns>The <b>Type</b> of element or null.</returns>
		protected internal override Type GetToolbarUIElementType()
		{
			// If it's vertical, and we're unable to display vertically,
			// display a ButtonToolUIElement.
			if ( this.IsVertical && !this.CanEditorDisplayVertical )
				return typeof( Infragistics.Win.UltraWinToolbars.ButtonToolUIElement );
			
			return typeof( Infragistics.Win.UltraWinToolbars.EditorToolBaseUIElement );
		}

		#endregion // GetToolbarUIElementType

		#region IsVisibleOnRibbonGroup

		/// <summary>
		/// Indicates if the ToolPlacementInfo can be placed in a RibbonGroup
		/// </summary>
		protected internal override bool IsVisibleOnRibbonGroup
		{
			get { return true; }
		}

		#endregion // IsVisibleOnRibbonGroup

		#region MinimumSize

		/// <summary>
		/// Returns the minimum size for a ToolbarTool. (Read-Only)
		/// </summary>
		/// <value>
		/// <p class="body">Specifies the minimum size of a tool when it is shown on a toolbar.</p> 
		/// <p class="body">The width is the width of the caption (when displayed) plus the minimum extent of the editor; 
		/// the height is the height of the caption.</p>
		/// </value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override System.Drawing.Size MinimumSize
		{
			get
			{
				// No matter what, if vertical, and the editor can't display vertical,
				// pass through to our base.
				if ( this.IsVertical && !this.CanEditorDisplayVertical )
					return this.CalculateLogicalSizeOfToolInstanceAsButton();

				// If we're on a toolbar and the text is not displayed, do the base implementation.
                if (this.OwnerIsToolbarInternal && this.OwningToolbarInternal != null && !this.InstanceDisplaysText)
					return base.MinimumSize;

				AppearanceData appData = new AppearanceData( );
				AppearancePropFlags flags = AppearancePropFlags.FontName |
					AppearancePropFlags.FontSize |
					AppearancePropFlags.FontBold |
					AppearancePropFlags.FontItalic |
					AppearancePropFlags.FontUnderline |
					AppearancePropFlags.FontStrikeout;

				this.ResolveAppearance( true, ref appData, ref flags, this.DrawAsActive, this.IsPressed );

				Size size = Size.Empty;
				Size textSize;
	
				// Handle Caption measuring.
				string visibleCaption = this.CaptionResolved;

				// If the caption is empty, measure for capital letters.
				if ( visibleCaption != null && visibleCaption.Length > 0 )
					textSize = this.MeasureString( ref appData, null, visibleCaption );
				else
				{
					// A missing caption is measured only for height and given zero width, as in
					// CalculateLogicalSizeOfToolInstance.
					textSize = this.MeasureString( ref appData, null, "Wy" );
					textSize.Width = 0;
				}

				// Make room for the text (on toolbars) or accelerators (on menus).
				if ( this.InstanceDisplaysText || this.OwnerIsMenu || this.OwnerIsApplicationMenuArea )
					size.Width += textSize.Width + 2;

				// We want our height to be the size of our text.
				size.Height = textSize.Height;

				// Add the width of our editor.
				size.Width = size.Width + this.MinimumEditorExtent;
	
				return size;
			}
		}

		#endregion //MinimumSize

		#region OnShortcutKeyPressed

		/// <summary>
		/// <para class="body">This method is called by the ToolbarsManager to indicate that a Tool's shortcut key has been pressed.</para>
		/// </summary>
		/// <remarks>
		/// This method is overridden by Tool's that derive from the EditorToolBase. The EditorTool is treated differently when a ShortcutKey is pressed
		/// because we allow the editor to be IsInEditMode.
		/// </remarks>
		/// <seealso cref="ToolbarsManager.PerformAction(ActionCategory, ActionType)"/>
		/// <seealso cref="ToolBase.GetIsActionTriggerForTool" />
		protected internal override void OnShortcutKeyPressed()
		{
			if (this.EnabledResolved == true && this.SharedProps != null && this.Editor.CanEditType(this.EditType) == true)
			{
				ToolBase currentTool = this.ToolBeingDisplayed;

				// The displayed instance is used when it is visible and not the root tool;
				// otherwise the first visible instance is brought into view and edited.
				if ( currentTool.IsRootTool == false &&
					currentTool.VisibleResolved )
				{
					currentTool.BringIntoView( );

					this.IsInEditMode = true;
					return;
				}
				else
				{
					EditorToolBase editorToBeUsed = this.GetFirstVisibleToolInstanceAndBringIntoView() as EditorToolBase;

					if ( editorToBeUsed != null )
					{
						editorToBeUsed.IsInEditMode = true;
						return;
					}
				}
			}

			// Otherwise just do the base class implementation.
			base.OnShortcutKeyPressed();
		}

		#endregion //OnShortcutKeyPressed

		#region ResolveAppearancePhase

		/// <summary>
		///	Overridden. Resolves the appearance for the tool in a particular phase
		///	and appearance category.
		/// </summary>
		/// <remarks>
		///	<para class="body">
		///	For the edit area, the back color and border color are not resolved here except in the defaults phase.
		/// </para>
		/// </remarks>
		/// <param name="phaseInfo">Holds the information about the <see cref="ResolveAppearancePhaseInfo"/></param>
		/// <param name="appearance">The <see cref="AppearanceData"/> structure to be reset with values based on the resolved appearance.</param>
		/// <param name="requestedProps">Identifies the subset of properties for which the caller is requesting resolved values.</param>
		protected override void ResolveAppearancePhase( ref ToolBase.ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			AppearancePropFlags reservedProps = 0;

			if ( phaseInfo.EditArea && phaseInfo.Phase != ToolBase.AppearanceResolutionPhase.Final )
			{
				// In the edit area, back and border colors are removed from the request outside
				// the defaults phase so base phases leave them unresolved, then restored so the
				// caller still sees them requested.
				reservedProps = ( AppearancePropFlags.BackColor | AppearancePropFlags.BorderColor ) & requestedProps;
				requestedProps = requestedProps & ~reservedProps;
			}

			base.ResolveAppearancePhase( ref phaseInfo, ref appearance, ref requestedProps );

			// Give the reserved props back.
			requestedProps = requestedProps | reservedProps;
		}

		#region ResolveAppearancePhaseDefaults

		/// <summary>
		/// Called during the defaults phase of the appearance resolution process.
		/// </summary>
		/// <param name="phaseInfo">Contains information about resolution phase.</param>
		/// <param name="appearance">Reserved for internal use.</param>
		/// <param name="requestedProps">Reserved for internal use.</param>
		internal override void ResolveAppearancePhaseDefaults( ref ToolBase.ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			AppearancePropFlags reservedProps = 0;
			// Office 2007 and later ribbon-era styles also reserve BackColor2.
			if ( phaseInfo.EditArea && phaseInfo.Phase != ToolBase.AppearanceResolutionPhase.Final )
			{
				switch ( phaseInfo.Manager.StyleResolved )
				{
					case ToolbarStyle.Office2007:
					case ToolbarStyle.ScenicRibbon:
					case ToolbarStyle.Office2010:
					case ToolbarStyle.Office2013:
						reservedProps = ( AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.BorderColor ) & requestedProps;
						break;
					default:
						reservedProps = ( AppearancePropFlags.BackColor | AppearancePropFlags.BorderColor ) & requestedProps;
						break;
				}
				requestedProps = requestedProps & ~reservedProps;
			}

			base.ResolveAppearancePhaseDefaults( ref phaseInfo, ref appearance, ref requestedProps );

			// Give the reserved props back.
			requestedProps = requestedProps | reservedProps;
		}
		#endregion //ResolveAppearancePhaseDefaults ()

		#endregion //ResolveAppearance

		#region ShouldSerializeWidthProperties

		/// <summary>		
		/// Indicates it should Serialize Width Properties.
		/// </summary>
		protected internal override bool ShouldSerializeWidthProperties
		{
			get
			{
				return true;
			}
		}

		#endregion // ShouldSerializeWidthProperties

		#endregion // Internal Properties

		#region ISerializable Members

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		#endregion // ISerializable Members

		#region ExtraSharedProps

		/// <summary>
		/// Returns the number of extra shared property objects used by the tool.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override int ExtraSharedPropsCount
		{
			// This class owns the slot right after the base's slots; its index equals the base
			// count.
			get { return base.ExtraSharedPropsCount + 1; }
		}

		private EditorToolBaseExtraSharedProps ExtraSharedProps
		{
			get
			{
				// The slot is created lazily on first access, so the getter never returns null.
				EditorToolBaseExtraSharedProps props = (EditorToolBaseExtraSharedProps)this.GetExtraSharedProps( base.ExtraSharedPropsCount );

				if ( props == null )
				{
					props = new EditorToolBaseExtraSharedProps();
					this.SetExtraSharedProps( props, base.ExtraSharedPropsCount );
				}

				return props;
			}
		}

		#endregion // ExtraSharedProps

		#region UI Automation Related

		/// <summary>
		/// Creates instance of the stub class.
		/// </summary>
		/// <returns></returns>
		protected override ToolBase.ToolBaseUiaProviderStub CreateUIAutomationStub()
		{
			return new EditorToolBaseUiaProviderStub( this );
		}
		#endregion //UI Automation Related

		#region EditorToolBaseExtraSharedProps class

		// Holds a context object at the tool-level.
		//
		private class EditorToolBaseExtraSharedProps : SubObjectBase
		{
			#region Member Vars

			private object editorContext;

			#endregion //Member Vars

			#region Constructor

			internal EditorToolBaseExtraSharedProps()
			{
			}

			#endregion //Constructor

			#region Properties

			internal object EditorContext
			{
				get { return this.editorContext; }
				set { this.editorContext = value; }
			}

			#endregion //Properties
		}

		#endregion //EditorToolBaseExtraSharedProps class

		#region EditorToolBaseConverter

		/// <summary>
		/// A type converter for EditorToolBase, so that the key gets persisted to generated source code.
		/// </summary>
		public class EditorToolBaseConverter : ExpandableObjectConverter
		{
			#region CanConvertTo

			/// <summary>
			/// Determines whether can convert to the source.
			/// </summary>
			/// <param name="context">The context.</param>
			/// <param name="destinationType">Type of the destination.</param>
			/// <returns></returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			#endregion //CanConvertTo

			#region ConvertTo

			/// <summary>
			/// Converts to source.
			/// </summary>
			/// <param name="context">The context.</param>
			/// <param name="culture">The culture.</param>
			/// <param name="value">The value.</param>
			/// <param name="destinationType">Type of the destination.</param>
			/// <returns></returns>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
				{
					// Find the constructor that accepts a single string parameter.
					ConstructorInfo constructor = value.GetType().GetConstructor(new Type[] { typeof(string) } );

					// Get the Key that was passed to the constructor, so we can pass it in again 
					// at design-time. 
					EditorToolBase tool = (EditorToolBase)value;
					// false: the descriptor is incomplete, so the designer also serializes the
					// remaining properties.
					return new InstanceDescriptor(constructor, new object[] { tool.Key }, false);
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}

			#endregion //ConvertTo
		}

		#endregion //EditorToolBaseConverter

        #region EditorToolBaseUiaProviderStub class

        /// <summary>
        /// Stub class providing UI automation support for an <see cref="EditorToolBase"/>.
        /// </summary>
        public class EditorToolBaseUiaProviderStub : ToolBase.ToolBaseUiaProviderStub
        {
            private EmbeddableEditorBase.EmbeddableEditorUIAProviderStub editorUIAProviderStub;

            internal EditorToolBaseUiaProviderStub( EditorToolBase tool )
                : base( tool )
            {
            }

            public override ControlType GetControlType()
            {
                // Control type and password state come straight from the editor's provider.
                return this.EditorUIAProviderStub.GetControlType();
            }

            public override IRawElementProviderFragment GetFirstChild()
            {
                if ( null != this.EditorUIAProviderStub )
                    return this.EditorUIAProviderStub.Provider;

                return null;
            }

            public override bool GetIsPassword()
            {
                return this.EditorUIAProviderStub.GetIsPassword();
            }

            public override IRawElementProviderFragment GetLastChild()
            {
                // Only one child, so the first and last child are the same.
                return this.GetFirstChild();
            }

            internal override IRawElementProviderFragment GetProviderFromPoint( Point clientPoint )
            {
                return this.EditorUIAProviderStub.ElementProviderFromPoint( clientPoint );
            }

            internal EmbeddableEditorBase.EmbeddableEditorUIAProviderStub EditorUIAProviderStub
            {
                get
                {
                    IRawElementProviderFragmentRoot rootProvider = this.GetFragmentRoot( );
                    // The cached editor provider is rebuilt whenever the fragment root changes, so
                    // it never points at a stale root.
                    if ( null == this.editorUIAProviderStub || this.editorUIAProviderStub.GetFragmentRoot( ) != rootProvider )
                        this.editorUIAProviderStub = this.EditorTool.Editor.CreateUIAutomationProvider( this,
                            Infragistics.Win.UIAutomation.Utilities.GetStub( rootProvider ) as FragmentRootUIAProviderStub,
                            this.Tool.ToolbarsManager.EmbeddableEditorOwner, this );

                    return this.editorUIAProviderStub;
                }
            }

            /// <summary>
            /// Returns the <see cref="EditorToolBase"/> that this stub is for (or null).
            /// </summary>
            private EditorToolBase EditorTool
            {
                get { return this.Context as EditorToolBase; }
            }
        }
        #endregion // EditorToolBaseUiaProviderStub class
	}
}
