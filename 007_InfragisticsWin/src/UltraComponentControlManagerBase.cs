#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

#endregion Using directives

namespace Infragistics.Win
{
	/// <summary>
	/// A component that manages controls it places on a form (dock areas, docking windows,
	/// toolbars, alert windows). It holds the settings those controls draw with, as
	/// <see cref="IUltraControl"/>, and passes changes of its enabled and visible state and of
	/// its look on to them.
	/// </summary>
	public abstract partial class UltraComponentControlManagerBase : UltraStylableComponent, IUltraControl
	{
		#region Private Members

		private const byte ResolvedValueUnset = byte.MaxValue;

		private bool enabled = true;
		private bool visible = true;
		private Cursor cursor;
		private AlphaBlendMode alphaBlendMode = AlphaBlendMode.Optimized;
		private TextRenderingMode textRenderingMode = TextRenderingMode.Default;
		private DefaultableBoolean useOsThemes = DefaultableBoolean.Default;
		private DefaultableBoolean useFlatMode = DefaultableBoolean.Default;
		private byte useOsThemesResolved = ResolvedValueUnset;
		private byte useFlatModeResolved = ResolvedValueUnset;
		private IUIElementDrawFilter drawFilter;
		private IUIElementCreationFilter creationFilter;
		private IUIElementCursorFilter cursorFilter;
		private int updateCount;

		#endregion Private Members

		#region Events

		/// <summary>Raised when the mouse enters an element of a managed control.</summary>
		public event UIElementEventHandler MouseEnterElement;

		/// <summary>Raised when the mouse leaves an element of a managed control.</summary>
		public event UIElementEventHandler MouseLeaveElement;

		#endregion Events

		#region Constructor

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		protected UltraComponentControlManagerBase()
		{
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Whether the managed controls are enabled.
		/// </summary>
		[DefaultValue(true)]
		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				if ( this.enabled == value )
					return;

				this.enabled = value;
				this.ChangeControlsEnabledState();
			}
		}

		/// <summary>
		/// Whether the managed controls are shown.
		/// </summary>
		[DefaultValue(true)]
		public virtual bool Visible
		{
			get { return this.visible; }
			set
			{
				if ( this.visible == value )
					return;

				this.visible = value;
				this.ChangeControlsVisibleState();
			}
		}

		/// <summary>
		/// The cursor over the managed controls, or null for the default.
		/// </summary>
		[DefaultValue(null)]
		public Cursor Cursor
		{
			get { return this.cursor; }
			set
			{
				if ( this.cursor == value )
					return;

				this.cursor = value;
			}
		}

		/// <summary>
		/// How the managed controls blend translucent colors.
		/// </summary>
		[DefaultValue(AlphaBlendMode.Optimized)]
		public AlphaBlendMode AlphaBlendMode
		{
			get { return this.alphaBlendMode; }
			set
			{
				if ( this.alphaBlendMode == value )
					return;

				this.alphaBlendMode = value;
				this.InvalidateControls();
				this.NotifyPropChange( UltraControlPropIds.AlphaBlendMode );
			}
		}

		/// <summary>
		/// How the managed controls render text.
		/// </summary>
		[DefaultValue(TextRenderingMode.Default)]
		public TextRenderingMode TextRenderingMode
		{
			get { return this.textRenderingMode; }
			set
			{
				if ( this.textRenderingMode == value )
					return;

				if ( !Enum.IsDefined( typeof(TextRenderingMode), value ) )
					throw new InvalidEnumArgumentException( "TextRenderingMode", (int)value, typeof(TextRenderingMode) );

				this.textRenderingMode = value;
				this.DirtyChildElements();
				this.NotifyPropChange( UltraControlPropIds.TextRenderingMode );
			}
		}

		/// <summary>
		/// Whether the managed controls are drawn with the themes of the operating system.
		/// </summary>
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean UseOsThemes
		{
			get { return this.useOsThemes; }
			set
			{
				if ( this.useOsThemes == value )
					return;

				this.useOsThemes = value;
				this.useOsThemesResolved = ResolvedValueUnset;
				this.DirtyChildElements();
				this.NotifyPropChange( UltraControlPropIds.UseOsThemes );
				this.NotifyPropChange( UltraControlPropIds.SupportThemes );
			}
		}

		/// <summary>
		/// Whether the managed controls use the themes of the operating system, from the
		/// setting, the style and the default, in the order the style gives.
		/// </summary>
		[Browsable(false)]
		public bool UseOsThemesResolved
		{
			get
			{
				if ( this.useOsThemesResolved == ResolvedValueUnset )
					this.useOsThemesResolved = Resolve( this.ComponentRole, this.ComponentRole != null ? this.ComponentRole.UseOsThemes : DefaultableBoolean.Default, this.useOsThemes, DefaultableBoolean.True );

				return this.useOsThemesResolved == (byte)DefaultableBoolean.True;
			}
		}

		/// <summary>
		/// Whether the managed controls are drawn flat.
		/// </summary>
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean UseFlatMode
		{
			get { return this.useFlatMode; }
			set
			{
				if ( this.useFlatMode == value )
					return;

				this.useFlatMode = value;
				this.useFlatModeResolved = ResolvedValueUnset;
				this.DirtyChildElements();
				this.NotifyPropChange( UltraControlPropIds.UseFlatMode );
				this.NotifyPropChange( UltraControlPropIds.FlatMode );
			}
		}

		/// <summary>
		/// Whether the managed controls are drawn flat, resolved like <see cref="UseOsThemesResolved"/>.
		/// </summary>
		[Browsable(false)]
		public bool UseFlatModeResolved
		{
			get
			{
				if ( this.useFlatModeResolved == ResolvedValueUnset )
					this.useFlatModeResolved = Resolve( this.ComponentRole, this.ComponentRole != null ? this.ComponentRole.UseFlatMode : DefaultableBoolean.Default, this.useFlatMode, DefaultableBoolean.False );

				return this.useFlatModeResolved == (byte)DefaultableBoolean.True;
			}
		}

		/// <summary>The draw filter of the managed controls.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IUIElementDrawFilter DrawFilter
		{
			get { return this.drawFilter; }
			set
			{
				this.drawFilter = value;
				this.InvalidateControls();
				this.NotifyPropChange( UltraControlPropIds.DrawFilter );
			}
		}

		/// <summary>The creation filter of the managed controls.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IUIElementCreationFilter CreationFilter
		{
			get { return this.creationFilter; }
			set
			{
				this.creationFilter = value;
				this.DirtyChildElements();
				this.NotifyPropChange( UltraControlPropIds.CreationFilter );
			}
		}

		/// <summary>The cursor filter of the managed controls.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IUIElementCursorFilter CursorFilter
		{
			get { return this.cursorFilter; }
			set
			{
				this.cursorFilter = value;
				this.NotifyPropChange( UltraControlPropIds.CursorFilter );
			}
		}

		/// <summary>
		/// Returns true between <see cref="BeginUpdate"/> and the matching <see cref="EndUpdate()"/>.
		/// </summary>
		[Browsable(false)]
		public bool IsUpdating
		{
			get { return this.updateCount > 0; }
		}

		#endregion Properties

		#region IUltraControl

		ComponentRole IUltraControl.ComponentRole
		{
			get { return this.ComponentRole; }
		}

		IUIElementCreationFilter IUltraControl.CreationFilter
		{
			get { return this.creationFilter; }
		}

		IUIElementCursorFilter IUltraControl.CursorFilter
		{
			get { return this.cursorFilter; }
		}

		Cursor IUltraControl.DefaultCursor
		{
			get { return this.cursor; }
		}

		IUIElementDrawFilter IUltraControl.DrawFilter
		{
			get { return this.drawFilter; }
		}

		void IUltraControl.FireMouseEnterElement( UIElementEventArgs e )
		{
			this.OnMouseEnterElement( e );
		}

		void IUltraControl.FireMouseLeaveElement( UIElementEventArgs e )
		{
			this.OnMouseLeaveElement( e );
		}

		bool IUltraControl.IsFlatMode
		{
			get { return this.UseFlatModeResolved; }
		}

		ISelectionManager IUltraControl.SelectionManager
		{
			get { return null; }
		}

		bool IUltraControl.SupportThemes
		{
			get { return this.UseOsThemesResolved; }
		}

		#endregion IUltraControl

		#region Methods

		/// <summary>
		/// Stops the managed controls from being drawn until <see cref="EndUpdate()"/>.
		/// </summary>
		public virtual void BeginUpdate()
		{
			this.updateCount++;
		}

		/// <summary>
		/// Ends a <see cref="BeginUpdate"/> and redraws the managed controls.
		/// </summary>
		public void EndUpdate()
		{
			this.EndUpdate( true );
		}

		/// <summary>
		/// Ends a <see cref="BeginUpdate"/>; the last one redraws the managed controls when
		/// <paramref name="invalidate"/> is true.
		/// </summary>
		public virtual void EndUpdate( bool invalidate )
		{
			if ( this.updateCount > 0 )
				this.updateCount--;

			if ( this.updateCount == 0 && invalidate )
				this.InvalidateControls();
		}

		/// <summary>Raises <see cref="MouseEnterElement"/>.</summary>
		protected virtual void OnMouseEnterElement( UIElementEventArgs e )
		{
			UIElementEventHandler handler = this.MouseEnterElement;

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>Raises <see cref="MouseLeaveElement"/>.</summary>
		protected virtual void OnMouseLeaveElement( UIElementEventArgs e )
		{
			UIElementEventHandler handler = this.MouseLeaveElement;

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Called by a managed control when it has been initialized, so the manager takes it in.
		/// </summary>
		protected internal virtual void ManagedControlInitialized( Control control )
		{
		}

		/// <summary>Redraws the managed controls.</summary>
		protected abstract void InvalidateControls();

		/// <summary>Positions the elements of the managed controls anew.</summary>
		protected abstract void DirtyChildElements();

		/// <summary>Passes <see cref="Enabled"/> on to the managed controls.</summary>
		protected abstract void ChangeControlsEnabledState();

		/// <summary>Passes <see cref="Visible"/> on to the managed controls.</summary>
		protected abstract void ChangeControlsVisibleState();

		/// <summary>
		/// Called when the style library changes: the resolved settings are taken anew.
		/// </summary>
		internal void OnAppStyleChanged()
		{
			this.useOsThemesResolved = ResolvedValueUnset;
			this.useFlatModeResolved = ResolvedValueUnset;
			this.DirtyChildElements();
		}

		private static byte Resolve( ComponentRole role, DefaultableBoolean styleValue, DefaultableBoolean ownValue, DefaultableBoolean fallback )
		{
			return (byte)(DefaultableBoolean)StyleUtilities.CalculateResolvedValue(
				role != null ? role.ResolutionOrder : ResolutionOrder.Default,
				styleValue,
				ownValue,
				DefaultableBoolean.Default,
				fallback );
		}

		#endregion Methods
	}
}
