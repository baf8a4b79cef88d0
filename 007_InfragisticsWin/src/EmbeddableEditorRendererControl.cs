#region Using directives

using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using System;

#endregion // Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// Used internally to render an EmbeddableEditor inside an owner's element.
	/// </summary>
	internal class EmbeddableEditorRendererControl : UltraControlBase
	{
		#region Private Members

		private EmbeddableEditorBase editor;
		private EmbeddableEditorOwnerBase owner;
		private object ownerContext;
		private ControlUIElementBase controlElement;
		private Font fontToDispose;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Hidden host for one embeddable editor; it is not selectable, and its single main element
		/// always spans the client area.
		/// </summary>
		internal EmbeddableEditorRendererControl()
		{
			this.SetStyle( ControlStyles.Selectable, false );
			
			// UserMouse without StandardClick leaves mouse handling to the UI elements and raises
			// no Click event.
			this.SetStyle( ControlStyles.UserMouse, true );
			this.SetStyle( ControlStyles.StandardClick, false );
			this.UpdateStyles( );

			// The element rect is set once here; later resize and size-change handlers keep it
			// equal to the client rectangle.
			this.ControlUIElement.Rect = this.ClientRectangle;
		}

		#endregion //Constructor

		#region Initialize

		/// <summary>
		/// Editor and owner must not be null; the owner context may be null and is passed back to
		/// the owner unchanged.
		/// </summary>
		internal void Initialize( EmbeddableEditorBase editor, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			if ( editor == null )
				throw new System.ArgumentNullException(SR.GetString("LE_ArgumentNullException_168"), SR.GetString("LE_ArgumentNullException_168"));

			if ( owner == null )
				throw new System.ArgumentNullException(SR.GetString("LE_ArgumentNullException_67"), SR.GetString("LE_ArgumentNullException_169"));
			
			this.editor = editor;
			this.owner = owner;
			this.ownerContext = ownerContext;

			// We do not know what Font we should use for the entire control until we know what the owner is, so set the font here.
			this.ApplyOwnerFont( );

			// The owner's zoom factor is taken only when its control is an UltraControlBase;
			// otherwise the zoom factor is 1.0.
			UltraControlBase ownerControl = this.owner != null ? this.owner.GetControl( this.ownerContext ) as UltraControlBase : null;
			float ownerControlZoomFactor = ownerControl != null ? ownerControl.ZoomFactor : 1.0f;
			
			this.ZoomFactor = ownerControlZoomFactor;

			// The displayed editor element has to be repositioned for the new editor and owner.
			this.ControlUIElement.DirtyChildElements( );
		}

		#endregion //Initialize

		#region Editor

		internal EmbeddableEditorBase Editor
		{
			get { return this.editor; }
		}

		#endregion //Editor

		#region Owner

		internal EmbeddableEditorOwnerBase Owner
		{
			get { return this.owner; }
		}

		#endregion //Owner

		#region OwnerContext

		internal object OwnerContext
		{
			get { return this.ownerContext; }
		}

		#endregion //OwnerContext

		#region MainElement

		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// Created lazily because the base constructor may read this property before the
				// field has been set.
				if (this.controlElement == null)
					this.controlElement = new MainUIElement(this);

				return this.controlElement;
			}
		}

		private class MainUIElement : ControlUIElementBase
		{
			#region Private Members

			private EmbeddableEditorRendererControl rendererControl;
			private EmbeddableUIElementBase embeddableElement;

			#endregion //Private Members

			#region Constructor

			internal MainUIElement( EmbeddableEditorRendererControl control )
				: base( control, control, false )
			{
				if (control == null)
					throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_170"), SR.GetString("LE_ArgumentNullException_170") );

				this.rendererControl = control;
			}

			#endregion //Constructor

			#region Rect

			public override Rectangle Rect
			{
				get
				{
					return base.Rect;
				}
				set 
				{
					// Repositioning runs only when the rect actually differs, so setting the same
					// rect again costs nothing.
					if ( this.rectValue != value )
					{
						base.Rect = value;

						// Force the child elements to be repositioned for the new rect.
						this.VerifyChildElements( true );
					}
				}
			}

			#endregion //Rect

			#region RendererControl

			private EmbeddableEditorRendererControl RendererControl
			{
				get { return this.rendererControl; }
			}

			#endregion //RendererControl

			#region PositionChildElements

			protected override void PositionChildElements()
			{
				// Before Initialize has run there is nothing to show, so the element keeps no
				// children.
				if ( this.RendererControl == null || 
					this.RendererControl.Editor == null || 
					this.RendererControl.Owner == null )
				{
					return;
				}

				
				EmbeddableEditorBase editor = this.RendererControl.Editor;
				EmbeddableEditorOwnerBase owner = this.RendererControl.Owner;
				object ownerContext = this.RendererControl.OwnerContext;

				// The previous element is passed back so the editor can reuse it instead of
				// creating a new one each time.
				this.embeddableElement = editor.GetEmbeddableElement(
					this, owner, ownerContext, false, false, false, true, this.embeddableElement);

				this.ChildElements.Clear( );

				if ( this.embeddableElement != null )
				{
					// The editor uses all of the space inside the borders.
					this.embeddableElement.Rect = this.RectInsideBorders;

					this.ChildElements.Add( this.embeddableElement );
				}
			}

			#endregion //PositionChildElements

			#region OnPreMouseDown

			/// <summary>
			/// Always returning true means the pre-mouse-down stage reports the message as handled
			/// for every mouse-down.
			/// </summary>
			protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
			{
				return true;
			}

			#endregion //OnPreMouseDown

			#region RightToLeft

			public override RightToLeft RightToLeft 
			{ 
				get
				{
					return this.Control.RightToLeft;
				}
			}

			#endregion // RightToLeft
		}

		#endregion //MainElement

		#region Overrides

		#region FontChanged

		// We need to transfer the font of the owner control to this control so the editor element shows the text as expected.
		private void ApplyOwnerFont( )
		{
			// Each call clones the owner's font and assigns the clone, and the clone that stays
			// assigned is kept so this control can dispose it later. An equal font is not assigned
			// again: Mono's setter compares references and would raise FontChanged for each clone.
			System.Windows.Forms.Control ownerControl = ( this.Owner != null ) 
				? this.Owner.GetControl( this.OwnerContext ) 
				: null;

			if ( ownerControl != null && !object.Equals( ownerControl.Font, this.Font ) )
			{
				System.Drawing.Font ownerControlFont = ownerControl.Font;
				System.Drawing.Font newActualFont = ownerControlFont != null ? ( System.Drawing.Font )ownerControlFont.Clone( ) : null;

				this.Font = newActualFont;

				// If the font was not changed, drop this font instance, since we don't need what we just created.
				if ( this.Font != newActualFont )
				{
					newActualFont.Dispose( );
				}
				else
				{
					if ( this.fontToDispose != null )
						this.fontToDispose.Dispose( );

					this.fontToDispose = newActualFont;
				}
			}
		}

		protected override void OnFontChanged( EventArgs e )
		{
			// The owner's font is applied again on every font change, so a font set from outside
			// does not last.
			this.ApplyOwnerFont( );

			base.OnFontChanged( e );
		}

		#endregion // FontChanged

		#region OnResize

		protected override void OnResize(EventArgs e)
		{
			// The children are marked dirty before the base handler runs, so any layout it
			// triggers positions them again.
			this.ControlUIElement.DirtyChildElements( );

			base.OnResize (e);

			this.ControlUIElement.Rect = this.ClientRectangle;
		}

		#endregion //OnResize

		#region OnSizeChanged

		protected override void OnSizeChanged(EventArgs e)
		{
			this.ControlUIElement.DirtyChildElements( );

			base.OnSizeChanged(e);

			// We need to update the control element's rect when this control's rect changed 
			// or the outer element will not position itself correctly since its rects are out of synch.
			this.ControlUIElement.Rect = this.ClientRectangle;
		}

		#endregion //OnSizeChanged

		// We need to dispose the fonts we create ourselves.
		#region Dispose

		protected override void Dispose( bool disposing )
		{
			// The owned font is disposed only after base disposal, so the control no longer uses
			// it.
			base.Dispose( disposing );

			if ( this.fontToDispose != null )
			{
				this.fontToDispose.Dispose( );
				this.fontToDispose = null;
			}
		}

		#endregion // Dispose

		#endregion //Overrides
	}

	internal class EmbeddableEditorRendererControlEx : EmbeddableEditorRendererControl
	{
		#region Constants

		private const int WM_NCHITTEST = 0x0084;

		#endregion //Constants

		#region Constructor

		internal EmbeddableEditorRendererControlEx()
		{
		}

		#endregion //Constructor

		#region Override Methods

		#region WndProc

		/// <summary>
		/// Variant whose window never takes mouse input itself.
		/// </summary>
		protected override void WndProc( ref System.Windows.Forms.Message m )
		{
			switch ( m.Msg )
			{
				// Report the window as transparent to hit testing so the mouse goes to the window beneath.
				case WM_NCHITTEST:
					{
						// -1 is HTTRANSPARENT.
						m.Result = (IntPtr)(-1);
						return;
					}
			}

			base.WndProc (ref m);
		}

		#endregion WndProc

		#endregion Override Methods

	}
}
