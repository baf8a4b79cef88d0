/*
 * A Windows Forms status bar control that keeps its panels, appearances, event manager, padding
 * and root UI element in fields created on first read. Property setters end in one of two refresh
 * paths: DirtyPanels marks the root element's children dirty and invalidates, while
 * OnStyleSettingChanged first clears the style values cached on the control and on every panel,
 * then calls DirtyPanels. Looks such as view style, border style, button style and size grip are
 * worked out through StyleUtils caches that mix the control's own setting, the application style
 * and a fallback. Events pass through FireEvent, which checks the event manager and counts events
 * in progress. The control also serves as the image-and-text and element provider for its UI
 * elements: it finds the owning panel from an element's context and resolves appearance in a fixed
 * order. That order is panel role, own appearance, application-style role, view-style colours, and
 * finally BackColor and ForeColor.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinForm;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinStatusBar
{
	#region Delegates

	/// <summary>Handles an event about a panel.</summary>
	public delegate void PanelEventHandler(object sender, PanelEventArgs e);

	/// <summary>Handles a cancelable event about a panel.</summary>
	public delegate void CancelablePanelEventHandler(object sender, CancelablePanelEventArgs e);

	/// <summary>Handles a click on a panel.</summary>
	public delegate void PanelClickEventHandler(object sender, PanelClickEventArgs e);

	#endregion Delegates

	/// <summary>
	/// A status bar that shows a row of panels: text, buttons, progress bars, key states, dates and hosted controls.
	/// </summary>
	[ToolboxItem(true)]
	[DefaultEvent("PanelClick")]
	[DefaultProperty("Panels")]
	public class UltraStatusBar : UltraControlBase,
		IStatusBar,
		IImageListProvider,
		IUIElementImageAndTextProvider,
		Notifications.INotificationBadgeSettingsOwner,
		ISupportInitialize,
		Infragistics.Win.UltraWinDock.IDockingArea
	{
		#region Private Vars

		/// <summary>
		/// Created on the first read of ControlUIElement; until then DirtyPanels has no element to
		/// dirty and only invalidates.
		/// </summary>
		private UltraStatusBarUIElement controlElement;
		/// <summary>
		/// Created by the Panels getter, which hooks its SubObjectPropChanged once; Dispose unhooks
		/// it before disposing the collection.
		/// </summary>
		private UltraStatusPanelsCollection panels;
		private StatusBarEventManager eventManager;
		private AppearancesCollection appearances;
		private AppearanceHolder appearanceHolder;
		/// <summary>
		/// Used by GetImage to look up panel images and handed out through IImageListProvider.
		/// </summary>
		private ImageList imageList;
		private ViewStyle viewStyle = ViewStyle.Default;
		private ResizeStyle resizeStyle = ResizeStyle.Immediate;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		private UIElementBorderStyle borderStylePanel = UIElementBorderStyle.Default;
		private UIElementButtonStyle buttonStyle = UIElementButtonStyle.Default;
		private DefaultableBoolean sizeGripVisible = DefaultableBoolean.Default;
		private UIElementMargins padding;
		/// <summary>
		/// Kept at zero or more by the InterPanelSpacing setter, which throws on negative values.
		/// </summary>
		private int interPanelSpacing = 2;
		private bool panelsVisible = true;
		private bool useMnemonic = true;
		private ScaleImage scaleImages = ScaleImage.OnlyWhenNeeded;
		/// <summary>
		/// Returned for every element by GetScaledImageSize, whatever panel the element belongs to.
		/// </summary>
		private Size scaledImageSize = new Size(16, 16);
		private bool autoSense = true;
		/// <summary>
		/// Never null, because the StatusText setter turns null into an empty string.
		/// </summary>
		private string statusText = string.Empty;
		/// <summary>
		/// While this is set, the control is subscribed to three of the manager's events; the
		/// ToolbarsManager setter keeps those subscriptions in step with the field.
		/// </summary>
		private IToolbarsManager toolbarsManager;
		/// <summary>
		/// True between ISupportInitialize.BeginInit and EndInit.
		/// </summary>
		private bool initializing;
		/// <summary>
		/// One tooltip shared by the whole control, created on first need; its text is swapped as
		/// the mouse moves between panels.
		/// </summary>
		private System.Windows.Forms.ToolTip panelToolTip;

		#endregion Private Vars

		#region Constructor

		/// <summary>
		/// Creates a status bar docked at the bottom of its container.
		/// </summary>
		public UltraStatusBar()
		{
			// A control that is not selectable cannot take focus, so clicking the bar leaves focus
			// where it was.
			this.SetStyle(ControlStyles.Selectable, false);
			this.TabStop = false;
			// Bottom docking is the default that IsDockedBottom, and through it
			// SizeGripVisibleResolved, depend on.
			this.Dock = DockStyle.Bottom;
			// Same size as DefaultSize.
			this.Size = new Size(200, 23);
		}

		#endregion Constructor

		#region Events

		/// <summary>Occurs when a panel is clicked.</summary>
		public event PanelClickEventHandler PanelClick;

		/// <summary>Occurs when a panel is double clicked.</summary>
		public event PanelClickEventHandler PanelDoubleClick;

		/// <summary>Occurs when the button of a Button or StateButton panel is clicked.</summary>
		public event PanelEventHandler ButtonClick;

		/// <summary>Occurs before a panel is resized by dragging.</summary>
		public event CancelablePanelEventHandler BeforeDragResize;

		/// <summary>Occurs after a panel is resized by dragging.</summary>
		public event PanelEventHandler AfterDragResize;

		/// <summary>Occurs before a panel is sized to its contents.</summary>
		public event CancelablePanelEventHandler BeforeAutoSizePanel;

		/// <summary>Occurs after a panel is sized to its contents.</summary>
		public event PanelEventHandler AfterAutoSizePanel;

		/// <summary>Occurs before the size grip starts resizing the form.</summary>
		public event CancelEventHandler BeforeDragSizeGrip;

		/// <summary>Occurs before the caret position dialog is shown.</summary>
		public event CancelablePanelEventHandler BeforeDisplayCharacterPositionDialog;

		/// <summary>Occurs after the caret position dialog is closed.</summary>
		public event PanelEventHandler AfterDisplayCharacterPositionDialog;

		#endregion Events

		#region Properties

		/// <summary>
		/// The panels of the status bar.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusBar_P_Panels")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraStatusPanelsCollection Panels
		{
			get
			{
				// The handler is hooked only here, when the collection is created, so every later
				// change inside the panels reaches OnPanelsPropChanged.
				if (this.panels == null)
				{
					this.panels = new UltraStatusPanelsCollection(this);
					this.panels.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnPanelsPropChanged);
				}

				return this.panels;
			}
		}

		/// <summary>
		/// The object that enables or disables the events of the status bar.
		/// </summary>
		[Browsable(false)]
		public StatusBarEventManager EventManager
		{
			get
			{
				if (this.eventManager == null)
					this.eventManager = new StatusBarEventManager(this);

				return this.eventManager;
			}
		}

		/// <summary>
		/// The appearances shared by the status bar and its panels.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearancesCollection Appearances
		{
			get
			{
				// Reading Appearance also creates this collection, because the AppearanceHolder
				// getter assigns it on every read.
				if (this.appearances == null)
					this.appearances = new AppearancesCollection(this);

				return this.appearances;
			}
		}

		/// <summary>
		/// The appearance of the status bar.
		/// </summary>
		[LocalizedDescription("LD_UltraStatusBar_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance
		{
			get { return this.AppearanceHolder.Appearance; }
			set
			{
				// The holder stores the value; the change is then reported under the Appearance
				// id.
				this.AppearanceHolder.Appearance = value;
				this.NotifyPropChange(StatusBarPropertyIds.Appearance);
			}
		}

		/// <summary>
		/// Created on first use and hooked to the same handler as the panels, so a change to the
		/// bar's own appearance re-lays out the panels and is reported as a Panel change.
		/// </summary>
		private AppearanceHolder AppearanceHolder
		{
			get
			{
				if (this.appearanceHolder == null)
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnPanelsPropChanged);
				}

				// Reassigned on each read, so the holder always resolves named appearances against
				// this control's collection.
				this.appearanceHolder.Collection = this.Appearances;
				return this.appearanceHolder;
			}
		}

		/// <summary>
		/// The image list from which panels take their images.
		/// </summary>
		[DefaultValue(null)]
		public ImageList ImageList
		{
			get { return this.imageList; }
			set
			{
				// Assigning the same list returns early and skips the re-layout.
				if (this.imageList == value)
					return;

				this.imageList = value;
				this.DirtyPanels();
			}
		}

		/// <summary>
		/// The look of the status bar.
		/// </summary>
		[DefaultValue(ViewStyle.Default)]
		[LocalizedDescription("LD_UltraStatusBar_P_ViewStyle")]
		[LocalizedCategory("LC_Appearance")]
		public ViewStyle ViewStyle
		{
			get { return this.viewStyle; }
			set
			{
				// The equality test comes before validation, so assigning the current value never
				// throws.
				if (this.viewStyle == value)
					return;

				// Rejects integers cast to the enum that name no member, such as (ViewStyle)42.
				if (!Enum.IsDefined(typeof(ViewStyle), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(ViewStyle));

				this.viewStyle = value;
				// A style setting, so cached resolved values are cleared, not just the layout.
				this.OnStyleSettingChanged();
			}
		}

		/// <summary>
		/// The look in use: the ViewStyle, else the one of the application style, else Standard.
		/// </summary>
		[Browsable(false)]
		public ViewStyle ViewStyleResolved
		{
			get
			{
				object val;

				// On a cache miss, the application style's view style and the control's own
				// setting go to CachePropertyValue, with Default passed as the unset value and
				// Standard as the fallback.
				if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.ViewStyle, out val))
				{
					object styleValue = StyleUtils.GetViewStyle(this, StyleUtils.CustomProperty.ViewStyle);
					val = StyleUtils.CachePropertyValue(this, StyleUtils.CustomProperty.ViewStyle, styleValue, this.viewStyle, ViewStyle.Default, ViewStyle.Standard);
				}

				// The cached value stays in use until OnStyleSettingChanged or OnAppStyleChanged
				// clears the cache.
				return (ViewStyle)val;
			}
		}

		/// <summary>
		/// How panels are resized when the user drags their edge.
		/// </summary>
		[DefaultValue(ResizeStyle.Immediate)]
		public ResizeStyle ResizeStyle
		{
			get { return this.resizeStyle; }
			set
			{
				// There is no equality test here, so every assignment, even of the current value,
				// re-lays out the panels.
				if (!Enum.IsDefined(typeof(ResizeStyle), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(ResizeStyle));

				this.resizeStyle = value;
				this.DirtyPanels();
			}
		}

		/// <summary>
		/// The border style of the status bar.
		/// </summary>
		[DefaultValue(UIElementBorderStyle.Default)]
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set
			{
				this.borderStyle = value;
				this.OnStyleSettingChanged();
			}
		}

		/// <summary>
		/// The border style of the status bar after the view style and application style are applied.
		/// </summary>
		[Browsable(false)]
		public UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				object val;

				if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.BorderStatusBar, out val))
				{
					// This fallback applies when neither borderStyle nor the StatusBar role sets a
					// style: Standard gets Etched and every other resolved view style gets None.
					UIElementBorderStyle defaultStyle = this.ViewStyleResolved == ViewStyle.Standard
						? UIElementBorderStyle.Etched
						: UIElementBorderStyle.None;

					val = StyleUtils.CacheBorderStylePropertyValue(this, StyleUtils.CachedProperty.BorderStatusBar,
						StyleUtils.Role.StatusBar, this.borderStyle, defaultStyle);
				}

				return (UIElementBorderStyle)val;
			}
		}

		/// <summary>
		/// The default border style of the panels.
		/// </summary>
		[DefaultValue(UIElementBorderStyle.Default)]
		public UIElementBorderStyle BorderStylePanel
		{
			get { return this.borderStylePanel; }
			set
			{
				this.borderStylePanel = value;
				this.OnStyleSettingChanged();
			}
		}

		/// <summary>
		/// The style of the buttons of Button, StateButton and MDIList panels.
		/// </summary>
		[DefaultValue(UIElementButtonStyle.Default)]
		public UIElementButtonStyle ButtonStyle
		{
			get { return this.buttonStyle; }
			set
			{
				this.buttonStyle = value;
				this.OnStyleSettingChanged();
			}
		}

		/// <summary>
		/// The button style in use when no role sets it.
		/// </summary>
		[Browsable(false)]
		public UIElementButtonStyle ButtonStyleResolved
		{
			get
			{
				// An explicit ButtonStyle wins over anything derived from the view style.
				if (this.buttonStyle != UIElementButtonStyle.Default)
					return this.buttonStyle;

				// Standard and VisualStudio2010 both reach the default case and get Button3D.
				switch (this.ViewStyleResolved)
				{
					case ViewStyle.Office2003:
						return UIElementButtonStyle.Office2003ToolbarButton;
					case ViewStyle.VisualStudio2005:
						return UIElementButtonStyle.VisualStudio2005Button;
					case ViewStyle.Office2007:
						return UIElementButtonStyle.Office2007RibbonButton;
					default:
						return UIElementButtonStyle.Button3D;
				}
			}
		}

		/// <summary>
		/// Each panel kind has its own cache slot and role, so an application style can give
		/// Button, StateButton and MDI list buttons different styles; all three fall back to
		/// ButtonStyleResolved.
		/// </summary>
		internal UIElementButtonStyle ButtonStyleButtonPanel
		{
			get { return this.GetButtonStyle(StyleUtils.CachedProperty.ButtonStyleButtonPanel, StyleUtils.Role.PanelButtonElement); }
		}

		internal UIElementButtonStyle ButtonStyleStateButtonPanel
		{
			get { return this.GetButtonStyle(StyleUtils.CachedProperty.ButtonStyleStateButtonPanel, StyleUtils.Role.PanelStateButtonElement); }
		}

		internal UIElementButtonStyle ButtonStyleMdiList
		{
			get { return this.GetButtonStyle(StyleUtils.CachedProperty.ButtonStyleMdiList, StyleUtils.Role.PanelMdiButton); }
		}

		/// <summary>
		/// Whether the size grip shows.
		/// </summary>
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean SizeGripVisible
		{
			get { return this.sizeGripVisible; }
			set
			{
				this.sizeGripVisible = value;
				this.OnStyleSettingChanged();
			}
		}

		/// <summary>
		/// Whether the size grip shows: by default when the status bar sits at the bottom of a sizable form.
		/// </summary>
		[Browsable(false)]
		public DefaultableBoolean SizeGripVisibleResolved
		{
			get
			{
				object val;

				// Only the explicit-or-styled value is cached; when it stays Default, the answer
				// below is computed fresh on every read from the current form state.
				if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.SizeGripVisible, out val))
					val = StyleUtils.CachePropertyValue(this, StyleUtils.CustomProperty.SizeGripVisible, this.sizeGripVisible, DefaultableBoolean.Default, DefaultableBoolean.Default);

				DefaultableBoolean visible = (DefaultableBoolean)val;

				if (visible != DefaultableBoolean.Default)
					return visible;

				// For example, a bar docked at the bottom of a normal Sizable form gives True;
				// maximizing the form, or docking the bar at the top, gives False.
				return this.CanResizeContainer() && this.IsDockedBottom ? DefaultableBoolean.True : DefaultableBoolean.False;
			}
		}

		/// <summary>
		/// The space around the panels.
		/// </summary>
		public UIElementMargins Padding
		{
			get
			{
				// Created on first read; later changes to the margins re-lay out the panels
				// through OnPanelsPropChanged.
				if (this.padding == null)
				{
					this.padding = new UIElementMargins();
					this.padding.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnPanelsPropChanged);
				}

				return this.padding;
			}
		}

		/// <summary>
		/// The space between two panels.
		/// </summary>
		[DefaultValue(2)]
		public int InterPanelSpacing
		{
			get { return this.interPanelSpacing; }
			set
			{
				// Zero is allowed and places the panels edge to edge.
				if (value < 0)
					throw new ArgumentOutOfRangeException("value");

				this.interPanelSpacing = value;
				this.DirtyPanels();
			}
		}

		/// <summary>
		/// Whether the panels show; when false the Text of the status bar shows in their place.
		/// </summary>
		[DefaultValue(true)]
		public bool PanelsVisible
		{
			get { return this.panelsVisible; }
			set
			{
				this.panelsVisible = value;
				this.DirtyPanels();
			}
		}

		/// <summary>
		/// Whether the panels show.
		/// </summary>
		[Browsable(false)]
		public bool PanelsVisibleResolved
		{
			get { return this.panelsVisible; }
		}

		/// <summary>
		/// Whether an ampersand in a panel's text marks a mnemonic.
		/// </summary>
		[DefaultValue(true)]
		public bool UseMnemonic
		{
			get { return this.useMnemonic; }
			set
			{
				this.useMnemonic = value;
				this.DirtyPanels();
			}
		}

		/// <summary>
		/// When images are scaled to ScaledImageSize.
		/// </summary>
		[DefaultValue(ScaleImage.OnlyWhenNeeded)]
		public ScaleImage ScaleImages
		{
			get { return this.scaleImages; }
			set
			{
				this.scaleImages = value;
				this.DirtyPanels();
			}
		}

		/// <summary>
		/// The size to which images are scaled.
		/// </summary>
		public Size ScaledImageSize
		{
			get { return this.scaledImageSize; }
			set
			{
				this.scaledImageSize = value;
				this.DirtyPanels();
			}
		}

		/// <summary>
		/// The UI element of the status bar.
		/// </summary>
		[Browsable(false)]
		public UltraStatusBarUIElement UIElement
		{
			// ControlUIElement only ever creates an UltraStatusBarUIElement, so the cast holds.
			get { return (UltraStatusBarUIElement)this.ControlUIElement; }
		}

		/// <summary>
		/// The UI element of the status bar.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if (this.controlElement == null)
					this.controlElement = new UltraStatusBarUIElement(this);

				return this.controlElement;
			}
		}

		internal bool Initializing
		{
			get { return this.initializing; }
		}

		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		/// <summary>
		/// The form that holds the status bar.
		/// </summary>
		[Browsable(false)]
		public Form ParentForm
		{
			get { return this.FindForm(); }
		}

		internal bool IsDockedBottom
		{
			get { return this.Dock == DockStyle.Bottom; }
		}

		internal bool IsFormRounded
		{
			get
			{
				// Counts as rounded only when the manager docks within this bar's own parent; any
				// other manager, or no manager, gives false.
				if (this.toolbarsManager == null || this.toolbarsManager.DockWithinContainer != this.Parent)
					return false;

				FormDisplayStyle style = this.toolbarsManager.FormDisplayStyle;
				// Any of the three rounded form display styles counts.
				return style == FormDisplayStyle.RoundedSizable || style == FormDisplayStyle.RoundedFixed || style == FormDisplayStyle.Rounded;
			}
		}

		internal ToolbarFormBorderStyle ToolbarFormBorderStyle
		{
			get
			{
				// Without a manager this is None.
				return this.toolbarsManager != null
					? this.toolbarsManager.ToolbarFormBorderStyle
					: ToolbarFormBorderStyle.None;
			}
		}

		internal MicrosoftColorTable MSColors
		{
			get
			{
				// VisualStudio2005 uses its own table; every other resolved view style, Office2007
				// included, draws its default and button gradient colours from the Office 2003
				// table.
				if (this.ViewStyleResolved == ViewStyle.VisualStudio2005)
					return VisualStudio2005ColorTable.Colors;

				return Office2003ColorTable.Colors;
			}
		}

		#region IStatusBar

		/// <summary>
		/// Whether AutoStatusText panels show the status text of the item under the mouse.
		/// </summary>
		[DefaultValue(true)]
		public bool AutoSense
		{
			get { return this.autoSense; }
			// Changing AutoSense does not refresh any panel; it only governs later StatusText
			// assignments.
			set { this.autoSense = value; }
		}

		/// <summary>
		/// The text that AutoStatusText panels show.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string StatusText
		{
			get { return this.statusText; }
			set
			{
				// Null is turned into an empty string, so clearing the text with null and then
				// with "" counts as one change.
				if (value == null)
					value = string.Empty;

				// An unchanged text returns before any panel is touched.
				if (this.statusText == value)
					return;

				this.statusText = value;

				// The text is stored even when AutoSense is off, so GetStatusBarTexts still
				// reports it, but no panel's display text changes.
				if (!this.autoSense)
					return;

				// Only AutoStatusText panels take the status text; panels of every other style
				// keep their display text.
				foreach (UltraStatusPanel panel in this.Panels)
				{
					if (panel.Style == PanelStyle.AutoStatusText)
						panel.UpdateDisplayText(this.statusText);
				}
			}
		}

		/// <summary>
		/// The toolbars manager of the form, whose form border the status bar follows.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager; }
			set
			{
				if (this.toolbarsManager == value)
					return;

				// The old manager's handlers are removed before the field changes, so a replaced
				// manager no longer calls back into this control.
				if (this.toolbarsManager != null)
				{
					this.toolbarsManager.Disposed -= new EventHandler(this.OnToolbarsManagerDisposed);
					this.toolbarsManager.ToolbarFormBorderStyleChanged -= new EventHandler(this.OnToolbarsManagerChanged);
					this.toolbarsManager.FormDisplayStyleChanged -= new EventHandler(this.OnToolbarsManagerChanged);
				}

				this.toolbarsManager = value;

				if (this.toolbarsManager != null)
				{
					// If the manager is disposed, OnToolbarsManagerDisposed sets this property
					// back to null, which runs the unsubscribe branch above.
					this.toolbarsManager.Disposed += new EventHandler(this.OnToolbarsManagerDisposed);
					this.toolbarsManager.ToolbarFormBorderStyleChanged += new EventHandler(this.OnToolbarsManagerChanged);
					this.toolbarsManager.FormDisplayStyleChanged += new EventHandler(this.OnToolbarsManagerChanged);
				}

				// IsFormRounded and ToolbarFormBorderStyle read the manager, so the layout is
				// rebuilt after any change of manager.
				this.DirtyPanels();
			}
		}

		#endregion IStatusBar

		#endregion Properties

		#region Methods

		#region FireEvent

		/// <summary>
		/// Raises the event with the given id, unless the event manager has it disabled.
		/// </summary>
		protected internal virtual void FireEvent(StatusBarEventIds id, EventArgs e)
		{
			// A disabled event returns here, before the in-progress count is touched.
			if (!this.EventManager.CanFireEvent(id))
				return;

			// The count goes up before any handler runs, and the finally block brings it back down
			// even when a handler throws.
			this.EventManager.IncrementInProgress(id);

			try
			{
				// Each case casts the arguments to its own event type, so the caller must pass the
				// matching args class. Ids with no case here, such as Click, MouseDown or
				// OwnerDrawPanel, raise nothing in this method.
				switch (id)
				{
					case StatusBarEventIds.PanelClick:
						if (this.PanelClick != null)
							this.PanelClick(this, (PanelClickEventArgs)e);
						break;
					case StatusBarEventIds.PanelDoubleClick:
						if (this.PanelDoubleClick != null)
							this.PanelDoubleClick(this, (PanelClickEventArgs)e);
						break;
					case StatusBarEventIds.ButtonClick:
						if (this.ButtonClick != null)
							this.ButtonClick(this, (PanelEventArgs)e);
						break;
					case StatusBarEventIds.BeforeDragResize:
						if (this.BeforeDragResize != null)
							this.BeforeDragResize(this, (CancelablePanelEventArgs)e);
						break;
					case StatusBarEventIds.AfterDragResize:
						if (this.AfterDragResize != null)
							this.AfterDragResize(this, (PanelEventArgs)e);
						break;
					case StatusBarEventIds.BeforeAutoSizePanel:
						if (this.BeforeAutoSizePanel != null)
							this.BeforeAutoSizePanel(this, (CancelablePanelEventArgs)e);
						break;
					case StatusBarEventIds.AfterAutoSizePanel:
						if (this.AfterAutoSizePanel != null)
							this.AfterAutoSizePanel(this, (PanelEventArgs)e);
						break;
					case StatusBarEventIds.BeforeDragSizeGrip:
						if (this.BeforeDragSizeGrip != null)
							this.BeforeDragSizeGrip(this, (CancelEventArgs)e);
						break;
					case StatusBarEventIds.BeforeDisplayCharacterPositionDialog:
						if (this.BeforeDisplayCharacterPositionDialog != null)
							this.BeforeDisplayCharacterPositionDialog(this, (CancelablePanelEventArgs)e);
						break;
					case StatusBarEventIds.AfterDisplayCharacterPositionDialog:
						if (this.AfterDisplayCharacterPositionDialog != null)
							this.AfterDisplayCharacterPositionDialog(this, (PanelEventArgs)e);
						break;
				}
			}
			finally
			{
				this.EventManager.DecrementInProgress(id);
			}
		}

		#endregion FireEvent

		#region CanResizeContainer

		internal bool CanResizeContainer()
		{
			// Only a Form that is the direct parent counts; a bar placed inside another control on
			// a form gives false.
			Form form = this.Parent as Form;

			if (form == null || form.WindowState == FormWindowState.Maximized)
				return false;

			// Only Sizable and SizableToolWindow forms can be resized; fixed and borderless styles
			// give false.
			return form.FormBorderStyle == FormBorderStyle.Sizable || form.FormBorderStyle == FormBorderStyle.SizableToolWindow;
		}

		#endregion CanResizeContainer

		#region Appearance resolution

		internal void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Each source only fills properties that are still flagged in requestedProps and
			// clears the flags it fills, so the earliest source wins. The order is own appearance,
			// then the StatusBar role, then the defaults.
			if (this.appearanceHolder != null && this.appearanceHolder.HasAppearance)
				this.appearanceHolder.Appearance.MergeData(ref appearance, ref requestedProps);

			StyleUtils.GetRole(this, StyleUtils.Role.StatusBar).ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

			// Runs last and fills anything left, so BackColor and ForeColor always come back
			// resolved.
			this.ResolveDefaultColors(ref appearance, ref requestedProps);
		}

		internal void ResolvePanelAppearance(UltraStatusPanel panel, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// The panel's role is consulted before the bar's appearance chain, so a styled panel
			// overrides the bar.
			UIRole role = panel.UIRole;

			if (role != null)
				role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

			this.ResolveAppearance(ref appearance, ref requestedProps);
		}

		internal void ResolveOffice2007PanelButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			UltraStatusPanel panel, UIRole role, bool enabled, bool mouseDown, bool isStateButton, bool stateButtonDown, bool mouseOver,
			GradientStyle gradientStyle)
		{
			if (role != null)
			{
				// Pressed takes priority over HotTracked, and Checked is added on top; for
				// example, hovering over a checked state button gives HotTracked combined with
				// Checked.
				AppStyling.RoleState state = AppStyling.RoleState.Normal;

				if (mouseDown)
					state |= AppStyling.RoleState.Pressed;
				else if (mouseOver)
					state |= AppStyling.RoleState.HotTracked;

				if (isStateButton && stateButtonDown)
					state |= AppStyling.RoleState.Checked;

				role.ResolveAppearance(ref appearance, ref requestedProps, state);
			}

			// A disabled button gets only what its role supplies, with no hot or pressed gradient.
			if (!enabled)
				return;

			Color light;
			Color dark;

			// A pressed button and a checked state button share the pressed gradient; an idle
			// button returns and keeps whatever the later chain supplies.
			if (mouseDown || (isStateButton && stateButtonDown))
			{
				light = this.MSColors.OutlookNavPaneExpansionButtonPressedGradientLight;
				dark = this.MSColors.OutlookNavPaneExpansionButtonPressedGradientDark;
			}
			else if (mouseOver)
			{
				light = this.MSColors.OutlookNavPaneExpansionButtonHotGradientLight;
				dark = this.MSColors.OutlookNavPaneExpansionButtonHotGradientDark;
			}
			else
				return;

			// The gradient only fills properties still requested, so colours set by the role stay
			// in place.
			if ((requestedProps & AppearancePropFlags.BackColor) != 0)
			{
				appearance.BackColor = light;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
			{
				appearance.BackColor2 = dark;
				requestedProps &= ~AppearancePropFlags.BackColor2;
			}

			if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
			{
				appearance.BackGradientStyle = gradientStyle;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}
		}

		private void ResolveDefaultColors(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			switch (this.ViewStyleResolved)
			{
				// These three view styles get the dock area gradient; Standard and
				// VisualStudio2010 skip straight to the plain control colours below.
				case ViewStyle.Office2007:
				case ViewStyle.Office2003:
				case ViewStyle.VisualStudio2005:
					if ((requestedProps & AppearancePropFlags.BackColor) != 0)
					{
						appearance.BackColor = this.MSColors.DockAreaGradientLight;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}
					if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
					{
						appearance.BackColor2 = this.MSColors.DockAreaGradientDark;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}
					if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
					{
						appearance.BackGradientStyle = GradientStyle.Vertical;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}
					break;
			}

			// Whatever is still unset falls back to the control's own BackColor and ForeColor.
			if ((requestedProps & AppearancePropFlags.BackColor) != 0)
			{
				appearance.BackColor = this.BackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
			{
				appearance.ForeColor = this.ForeColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}

		internal ColorMap[] GetTransparentColorMap(UltraStatusPanel panel)
		{
			return null;
		}

		#endregion Appearance resolution

		#region Panel support

		internal ICollection GetStatusBarTexts()
		{
			// Always a single-element array holding the current status text, even when that text
			// is empty.
			return new string[] { this.statusText };
		}

		internal void ReparentControl(Control control, Control newParent)
		{
			// Does nothing for a null control, a control already under newParent, or a Form.
			if (control == null || control.Parent == newParent || control is Form)
				return;

			// A null parent detaches the control; otherwise adding it to the new parent's Controls
			// moves it there from its old parent.
			if (newParent == null)
				control.Parent = null;
			else
				newParent.Controls.Add(control);
		}

		internal void DisplayPanelToolTip(UltraStatusPanel panel)
		{
			// A missing panel, or one with no tooltip text, clears the shared tooltip.
			if (panel == null || panel.ToolTipText == null || panel.ToolTipText.Length == 0)
			{
				this.HidePanelToolTip();
				return;
			}

			if (this.panelToolTip == null)
				this.panelToolTip = new System.Windows.Forms.ToolTip();

			// The text is only set when it differs, so repeated calls for the same panel do not
			// reset the tooltip.
			if (this.panelToolTip.GetToolTip(this) != panel.ToolTipText)
				this.panelToolTip.SetToolTip(this, panel.ToolTipText);
		}

		internal void HidePanelToolTip()
		{
			if (this.panelToolTip != null)
				this.panelToolTip.SetToolTip(this, null);
		}

		internal void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent)
		{
			// A child id of -1 addresses the control itself, not one of its panels.
			this.AccessibilityNotifyClients(accEvent, -1);
		}

		internal void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childId)
		{
			this.AccessibilityNotifyClients(accEvent, childId);
		}

		/// <summary>
		/// This hides the base method; it runs the base handling first and then clears this
		/// control's cached style values.
		/// </summary>
		internal new void OnAppStyleChanged()
		{
			base.OnAppStyleChanged();
			this.OnStyleSettingChanged();
		}

		private UIElementButtonStyle GetButtonStyle(StyleUtils.CachedProperty prop, StyleUtils.Role role)
		{
			object val;

			// Each property has its own cache slot; on a miss, the role's value, the explicit
			// buttonStyle and ButtonStyleResolved go to CacheButtonStylePropertyValue.
			if (!StyleUtils.GetCachedPropertyVal(this, prop, out val))
				val = StyleUtils.CacheButtonStylePropertyValue(this, prop, role, this.buttonStyle, this.ButtonStyleResolved);

			return (UIElementButtonStyle)val;
		}

		private void OnStyleSettingChanged()
		{
			// Caches are cleared before DirtyPanels, so the re-layout reads freshly resolved
			// values.
			StyleUtils.DirtyCachedPropertyVals(this);

			if (this.panels != null)
			{
				// Panels that have not been created yet are skipped.
				foreach (UltraStatusPanel panel in this.panels)
					panel.DirtyCachedPropertyValues();
			}

			this.DirtyPanels();
		}

		private void DirtyPanels()
		{
			// Child elements are marked dirty before Invalidate, so the next paint lays them out
			// again.
			if (this.controlElement != null)
				this.controlElement.DirtyChildElements();

			this.Invalidate();
		}

		private void OnPanelsPropChanged(PropChangeInfo propChange)
		{
			this.DirtyPanels();
			// The nested change info is passed on under the Panel id, so listeners can see which
			// sub-object changed.
			this.NotifyPropChange(StatusBarPropertyIds.Panel, propChange);
		}

		private void OnToolbarsManagerChanged(object sender, EventArgs e)
		{
			this.DirtyPanels();
		}

		private void OnToolbarsManagerDisposed(object sender, EventArgs e)
		{
			// Going through the property unhooks all three handlers from the disposed manager.
			this.ToolbarsManager = null;
		}

		#endregion Panel support

		#region Base overrides

		/// <summary>
		/// Creates the application styling role of the status bar.
		/// </summary>
		protected override ComponentRole CreateComponentRole()
		{
			return new UltraStatusBarRole(this);
		}

		/// <summary>
		/// Lays the panels out again when the size changes.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Spring and automatic widths depend on the bar's width, so the layout is rebuilt.
			this.DirtyPanels();
		}

		/// <summary>
		/// Refreshes MDIList panels when the form's MDI children change.
		/// </summary>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			this.DirtyPanels();
		}

		/// <summary>
		/// Docked to an edge, the status bar lies outside the docked panes and the side and bottom
		/// toolbars of its form; undocked or filling, its place is left alone.
		/// </summary>
		int Infragistics.Win.UltraWinDock.IDockingArea.PriorityLevel
		{
			get
			{
				// Dock None or Fill gives priority 0; any edge dock takes the status bar priority
				// level.
				return this.Dock == DockStyle.None || this.Dock == DockStyle.Fill
					? 0 : Infragistics.Win.UltraWinDock.DockingAreaManager.PRIORITY_LEVEL_STATUSBAR;
			}
		}

		/// <summary>
		/// Gives the status bar its default height.
		/// </summary>
		protected override Size DefaultSize
		{
			// Matches the size set in the constructor.
			get { return new Size(200, 23); }
		}

		/// <summary>
		/// Releases the panels and the tooltip.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Assigning null through the property unhooks the manager's events.
				this.ToolbarsManager = null;

				if (this.panelToolTip != null)
				{
					this.panelToolTip.Dispose();
					this.panelToolTip = null;
				}

				if (this.panels != null)
				{
					// The handler is removed before disposing, so changes raised during disposal
					// do not reach this control.
					this.panels.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.OnPanelsPropChanged);
					this.panels.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#endregion Base overrides

		#region ISupportInitialize

		void ISupportInitialize.BeginInit()
		{
			this.initializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			this.initializing = false;
			// Changes made while initializing are laid out once here.
			this.DirtyPanels();
		}

		#endregion ISupportInitialize

		#region IImageListProvider

		ImageList IImageListProvider.ImageList
		{
			get { return this.imageList; }
		}

		#endregion IImageListProvider

		#region IUIElementImageAndTextProvider

		private static UltraStatusPanel GetPanel(ImageAndTextUIElement element)
		{
			// Null when the element has no panel in its context; callers then fall back to the bar
			// itself.
			return element.GetContext(typeof(UltraStatusPanel), true) as UltraStatusPanel;
		}

		void IUIElementImageAndTextProvider.AdjustImageDisplayRect(ImageAndTextUIElement element, ref Rectangle displayRect)
		{
		}

		void IUIElementImageAndTextProvider.AdjustTextDisplayRect(ImageAndTextUIElement element, ref Rectangle displayRect)
		{
		}

		Image IUIElementImageAndTextProvider.GetImage(ImageAndTextUIElement element)
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.Image;
			UltraStatusPanel panel = GetPanel(element);

			// An MDI child button shows its form's icon, converted to a new Bitmap on each call,
			// or no image when the form has no icon.
			if (element.Parent is MDIButtonUIElement)
				return ((MDIButtonUIElement)element.Parent).Form.Icon != null ? ((MDIButtonUIElement)element.Parent).Form.Icon.ToBitmap() : null;

			// Only the Image flag is requested, so resolution stops at the first source that
			// supplies an image.
			if (panel != null)
				panel.ResolveAppearance(ref appData, ref flags);
			else
				this.ResolveAppearance(ref appData, ref flags);

			// The image list is passed along so that an appearance can name its image from the
			// list.
			return appData.GetImage(this.imageList);
		}

		Size IUIElementImageAndTextProvider.GetImagePadding(ImageAndTextUIElement element)
		{
			return Size.Empty;
		}

		Size IUIElementImageAndTextProvider.GetPadding(ImageAndTextUIElement element)
		{
			UltraStatusPanel panel = GetPanel(element);
			// Outside a panel, no padding is added.
			return panel != null ? panel.Padding : Size.Empty;
		}

		Size IUIElementImageAndTextProvider.GetScaledImageSize(ImageAndTextUIElement element)
		{
			return this.scaledImageSize;
		}

		string IUIElementImageAndTextProvider.GetText(ImageAndTextUIElement element)
		{
			// An MDI child button shows its form's caption.
			if (element.Parent is MDIButtonUIElement)
				return ((MDIButtonUIElement)element.Parent).Form.Text;

			UltraStatusPanel panel = GetPanel(element);
			// Outside a panel, the element shows the control's own Text.
			return panel != null ? panel.DisplayText : this.Text;
		}

		Size IUIElementImageAndTextProvider.GetTextPadding(ImageAndTextUIElement element)
		{
			return Size.Empty;
		}

		TextPlacement IUIElementImageAndTextProvider.GetTextPlacement(ImageAndTextUIElement element)
		{
			return TextPlacement.RightOfImage;
		}

		System.Drawing.Text.HotkeyPrefix IUIElementImageAndTextProvider.HotkeyPrefix(ImageAndTextUIElement element)
		{
			// With UseMnemonic on, an ampersand underlines the next character; with it off, the
			// ampersand is drawn as text.
			return this.useMnemonic ? System.Drawing.Text.HotkeyPrefix.Show : System.Drawing.Text.HotkeyPrefix.None;
		}

		bool IUIElementImageAndTextProvider.IsMultiLine(ImageAndTextUIElement element)
		{
			return false;
		}

		bool IUIElementImageAndTextProvider.IsVertical(ImageAndTextUIElement element)
		{
			return false;
		}

		bool IUIElementImageAndTextProvider.ReserveShadowSpace(ImageAndTextUIElement element)
		{
			return false;
		}

		bool IUIElementImageAndTextProvider.RotateText(ImageAndTextUIElement element)
		{
			return false;
		}

		ScaleImage IUIElementImageAndTextProvider.ScaleImage(ImageAndTextUIElement element)
		{
			return this.scaleImages;
		}

		bool IUIElementImageAndTextProvider.ShadowImage(ImageAndTextUIElement element)
		{
			return false;
		}

		bool IUIElementImageAndTextProvider.UseTextPlacement(ImageAndTextUIElement element)
		{
			return true;
		}

		bool IUIElementImageAndTextProvider.WrapText(ImageAndTextUIElement element)
		{
			UltraStatusPanel panel = GetPanel(element);
			// Only an explicit True wraps; Default and False both keep the text on one line.
			return panel != null && panel.WrapText == DefaultableBoolean.True;
		}

		#endregion IUIElementImageAndTextProvider

		#region INotificationBadgeSettingsOwner

		bool Notifications.INotificationBadgeSettingsOwner.HasNotificationBadgeSettings
		{
			// The bar supplies no badge settings and no parent owner.
			get { return false; }
		}

		Notifications.NotificationBadgeSettings Notifications.INotificationBadgeSettingsOwner.NotificationBadgeSettings
		{
			get { return null; }
		}

		Notifications.INotificationBadgeSettingsOwner Notifications.INotificationBadgeSettingsOwner.Parent
		{
			get { return null; }
		}

		#endregion INotificationBadgeSettingsOwner

		#region Accessibility

		internal AccessibleObject CreateAccessibilityInstance(object context)
		{
			// A panel context gets an accessible object for that panel; any other context, null
			// included, gets one for the whole control.
			UltraStatusPanel panel = context as UltraStatusPanel;

			if (panel != null)
				return new UltraStatusPanel.UltraStatusPanelAccessibleObject(panel).AccessibleObject;

			return new Control.ControlAccessibleObject(this);
		}

		#endregion Accessibility

		#region IUIElementProvider

		Border3DSide IUIElementProvider.GetBorderSides(UIElement element)
		{
			// At the provider level every side is reported, with no border style and no cursor;
			// the elements decide their own.
			return Border3DSide.All;
		}

		UIElementBorderStyle IUIElementProvider.GetBorderStyle(UIElement element)
		{
			return UIElementBorderStyle.None;
		}

		Cursor IUIElementProvider.GetCursor(UIElement element)
		{
			return null;
		}

		void IUIElementProvider.InitElementAppearance(UIElement element, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// The same panel-or-bar dispatch as GetImage: a panel's appearance chain when one is
			// found, the bar's otherwise.
			UltraStatusPanel panel = element.GetContext(typeof(UltraStatusPanel), true) as UltraStatusPanel;

			if (panel != null)
				panel.ResolveAppearance(ref appearance, ref requestedProps);
			else
				this.ResolveAppearance(ref appearance, ref requestedProps);
		}

		#endregion IUIElementProvider


		#endregion Methods
	}
}
