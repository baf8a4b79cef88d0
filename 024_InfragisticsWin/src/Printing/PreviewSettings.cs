using System;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// The settings of a print preview control or thumbnail: zoom and layout of the pages, page
	/// numbers, scroll bars, mouse behaviour and the appearances of the pages.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class PreviewSettings : SubObjectBase
	{
		#region Private Members

		private UltraPrintPreviewControlBase control;
		private double zoom = 1.0;
		private ZoomMode zoomMode = ZoomMode.Standard;
		private int rows;
		private int columns;
		private PageNumberDisplayStyle pageNumberDisplayStyle = PageNumberDisplayStyle.Default;
		private ScrollBarDisplayStyle showHorizontalScrollBar = ScrollBarDisplayStyle.Automatic;
		private ScrollBarDisplayStyle showVerticalScrollBar = ScrollBarDisplayStyle.Automatic;
		private ScrollMode scrollMode = ScrollMode.Default;
		private ScrollTipStyle scrollTipStyle = ScrollTipStyle.Default;
		private MousePanning mousePanning = MousePanning.Default;
		private bool acceptsFocus = true;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		private ScrollBarLook scrollBarLook;
		private AppearanceHolder[] appearanceHolders = new AppearanceHolder[5];

		private const int AppearanceIndex = 0;
		private const int PageAppearanceIndex = 1;
		private const int CurrentPageAppearanceIndex = 2;
		private const int PageNumberAppearanceIndex = 3;
		private const int CurrentPageNumberAppearanceIndex = 4;

		private static readonly UltraPrintPreviewControlPropertyIds[] AppearanceIds = new UltraPrintPreviewControlPropertyIds[]
		{
			UltraPrintPreviewControlPropertyIds.Appearance,
			UltraPrintPreviewControlPropertyIds.PageAppearance,
			UltraPrintPreviewControlPropertyIds.CurrentPageAppearance,
			UltraPrintPreviewControlPropertyIds.PageNumberAppearance,
			UltraPrintPreviewControlPropertyIds.CurrentPageNumberAppearance
		};

		#endregion // Private Members

		internal PreviewSettings(UltraPrintPreviewControlBase control)
		{
			this.control = control;
		}

		#region Layout

		/// <summary>
		/// The zoom of the pages when <see cref="ZoomMode"/> is Standard; 1 is the actual size.
		/// </summary>
		[LocalizedDescription("LD_PreviewSettings_P_Zoom")]
		[DefaultValue(1.0)]
		public double Zoom
		{
			get { return this.zoom; }
			set { this.SetValue(ref this.zoom, value, UltraPrintPreviewControlPropertyIds.Zoom); }
		}

		/// <summary>
		/// How the zoom of the pages is chosen.
		/// </summary>
		[LocalizedDescription("LD_PreviewSettings_P_ZoomMode")]
		[DefaultValue(ZoomMode.Standard)]
		public ZoomMode ZoomMode
		{
			get { return this.zoomMode; }
			set { this.SetValue(ref this.zoomMode, value, UltraPrintPreviewControlPropertyIds.ZoomMode); }
		}

		/// <summary>
		/// The number of rows of pages shown at once; 0 leaves it to the zoom mode.
		/// </summary>
		[LocalizedDescription("LD_PreviewSettings_P_Rows")]
		[DefaultValue(0)]
		public int Rows
		{
			get { return this.rows; }
			set { this.SetValue(ref this.rows, Math.Max(0, value), UltraPrintPreviewControlPropertyIds.Rows); }
		}

		/// <summary>
		/// The number of pages in a row; 0 leaves it to the zoom mode.
		/// </summary>
		[LocalizedDescription("LD_PreviewSettings_P_Columns")]
		[DefaultValue(0)]
		public int Columns
		{
			get { return this.columns; }
			set { this.SetValue(ref this.columns, Math.Max(0, value), UltraPrintPreviewControlPropertyIds.Columns); }
		}

		/// <summary>
		/// Where the page numbers are shown.
		/// </summary>
		[LocalizedDescription("LD_PreviewSettings_P_PageNumberDisplayStyle")]
		[DefaultValue(PageNumberDisplayStyle.Default)]
		public PageNumberDisplayStyle PageNumberDisplayStyle
		{
			get { return this.pageNumberDisplayStyle; }
			set { this.SetValue(ref this.pageNumberDisplayStyle, value, UltraPrintPreviewControlPropertyIds.PageNumberDisplayStyle); }
		}

		/// <summary>
		/// The page number style in effect: the control's own default when Default is set.
		/// </summary>
		[Browsable(false)]
		public PageNumberDisplayStyle PageNumberDisplayStyleResolved
		{
			get
			{
				return this.pageNumberDisplayStyle == PageNumberDisplayStyle.Default && this.control != null
					? this.control.DefaultPageNumberDisplayStyle
					: this.pageNumberDisplayStyle;
			}
		}

		#endregion // Layout

		#region Scrolling and Mouse

		/// <summary>
		/// When the horizontal scroll bar is shown.
		/// </summary>
		[LocalizedDescription("LD_PreviewSettings_P_ShowHorizontalScrollBar")]
		[DefaultValue(ScrollBarDisplayStyle.Automatic)]
		public ScrollBarDisplayStyle ShowHorizontalScrollBar
		{
			get { return this.showHorizontalScrollBar; }
			set { this.SetValue(ref this.showHorizontalScrollBar, value, UltraPrintPreviewControlPropertyIds.ShowHorizontalScrollBar); }
		}

		/// <summary>
		/// When the vertical scroll bar is shown.
		/// </summary>
		[LocalizedDescription("LD_PreviewSettings_P_ShowVerticalScrollBar")]
		[DefaultValue(ScrollBarDisplayStyle.Automatic)]
		public ScrollBarDisplayStyle ShowVerticalScrollBar
		{
			get { return this.showVerticalScrollBar; }
			set { this.SetValue(ref this.showVerticalScrollBar, value, UltraPrintPreviewControlPropertyIds.ShowVerticalScrollBar); }
		}

		/// <summary>
		/// How dragging the scroll thumbs scrolls.
		/// </summary>
		[LocalizedDescription("LD_PreviewSettings_P_ScrollMode")]
		[DefaultValue(ScrollMode.Default)]
		public ScrollMode ScrollMode
		{
			get { return this.scrollMode; }
			set { this.SetValue(ref this.scrollMode, value, UltraPrintPreviewControlPropertyIds.ScrollMode); }
		}

		/// <summary>
		/// Whether a tip shows the page while the thumb is dragged.
		/// </summary>
		[LocalizedDescription("LD_PreviewSettings_P_ScrollTipStyle")]
		[DefaultValue(ScrollTipStyle.Default)]
		public ScrollTipStyle ScrollTipStyle
		{
			get { return this.scrollTipStyle; }
			set { this.SetValue(ref this.scrollTipStyle, value, UltraPrintPreviewControlPropertyIds.ScrollTipStyle); }
		}

		/// <summary>
		/// Whether the middle mouse button pans the pages.
		/// </summary>
		[LocalizedDescription("LD_PreviewSettings_P_MousePanning")]
		[DefaultValue(MousePanning.Default)]
		public MousePanning MousePanning
		{
			get { return this.mousePanning; }
			set { this.SetValue(ref this.mousePanning, value, UltraPrintPreviewControlPropertyIds.MousePanning); }
		}

		/// <summary>
		/// Whether the control takes the focus.
		/// </summary>
		[LocalizedDescription("LD_PreviewSettings_P_AcceptsFocus")]
		[DefaultValue(true)]
		public bool AcceptsFocus
		{
			get { return this.acceptsFocus; }
			set { this.SetValue(ref this.acceptsFocus, value, UltraPrintPreviewControlPropertyIds.AcceptsFocus); }
		}

		/// <summary>
		/// The border style of the control.
		/// </summary>
		[LocalizedDescription("LD_PreviewSettings_P_BorderStyle")]
		[DefaultValue(UIElementBorderStyle.Default)]
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set { this.SetValue(ref this.borderStyle, value, UltraPrintPreviewControlPropertyIds.BorderStyle); }
		}

		/// <summary>
		/// The look of the scroll bars.
		/// </summary>
		[LocalizedDescription("LD_PreviewSettings_P_ScrollBarLook")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ScrollBarLook ScrollBarLook
		{
			get
			{
				if (this.scrollBarLook == null)
				{
					this.scrollBarLook = new ScrollBarLook();
					this.scrollBarLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.scrollBarLook;
			}
		}

		#endregion // Scrolling and Mouse

		#region Appearances

		/// <summary>
		/// The appearance of the area around the pages.
		/// </summary>
		[LocalizedDescription("LD_PreviewSettings_P_Appearance")]
		public AppearanceBase Appearance
		{
			get { return this.GetAppearance(AppearanceIndex); }
			set { this.SetAppearance(AppearanceIndex, value); }
		}

		/// <summary>
		/// The appearance of the pages.
		/// </summary>
		[LocalizedDescription("LD_PreviewSettings_P_PageAppearance")]
		public AppearanceBase PageAppearance
		{
			get { return this.GetAppearance(PageAppearanceIndex); }
			set { this.SetAppearance(PageAppearanceIndex, value); }
		}

		/// <summary>
		/// The appearance of the current page.
		/// </summary>
		[LocalizedDescription("LD_PreviewSettings_P_CurrentPageAppearance")]
		public AppearanceBase CurrentPageAppearance
		{
			get { return this.GetAppearance(CurrentPageAppearanceIndex); }
			set { this.SetAppearance(CurrentPageAppearanceIndex, value); }
		}

		/// <summary>
		/// The appearance of the page numbers.
		/// </summary>
		[LocalizedDescription("LD_PreviewSettings_P_PageNumberAppearance")]
		public AppearanceBase PageNumberAppearance
		{
			get { return this.GetAppearance(PageNumberAppearanceIndex); }
			set { this.SetAppearance(PageNumberAppearanceIndex, value); }
		}

		/// <summary>
		/// The appearance of the number of the current page.
		/// </summary>
		[LocalizedDescription("LD_PreviewSettings_P_CurrentPageNumberAppearance")]
		public AppearanceBase CurrentPageNumberAppearance
		{
			get { return this.GetAppearance(CurrentPageNumberAppearanceIndex); }
			set { this.SetAppearance(CurrentPageNumberAppearanceIndex, value); }
		}

		[Browsable(false)]
		public bool HasAppearance { get { return this.HasAppearanceAt(AppearanceIndex); } }
		[Browsable(false)]
		public bool HasPageAppearance { get { return this.HasAppearanceAt(PageAppearanceIndex); } }
		[Browsable(false)]
		public bool HasCurrentPageAppearance { get { return this.HasAppearanceAt(CurrentPageAppearanceIndex); } }
		[Browsable(false)]
		public bool HasPageNumberAppearance { get { return this.HasAppearanceAt(PageNumberAppearanceIndex); } }
		[Browsable(false)]
		public bool HasCurrentPageNumberAppearance { get { return this.HasAppearanceAt(CurrentPageNumberAppearanceIndex); } }

		private AppearanceBase GetAppearance(int index)
		{
			return this.GetHolder(index).Appearance;
		}

		private void SetAppearance(int index, AppearanceBase appearance)
		{
			this.GetHolder(index).Appearance = appearance;
			this.NotifyPropChange(AppearanceIds[index]);
		}

		private bool HasAppearanceAt(int index)
		{
			return this.appearanceHolders[index] != null && this.appearanceHolders[index].HasAppearance;
		}

		private AppearanceHolder GetHolder(int index)
		{
			if (this.appearanceHolders[index] == null)
			{
				this.appearanceHolders[index] = new AppearanceHolder();
				this.appearanceHolders[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			return this.appearanceHolders[index];
		}

		#endregion // Appearances

		#region Methods

		private void SetValue<T>(ref T field, T value, UltraPrintPreviewControlPropertyIds propId)
		{
			if (Equals(field, value))
				return;

			field = value;
			this.NotifyPropChange(propId);
		}

		/// <summary>
		/// Returns whether any setting differs from its default.
		/// </summary>
		public bool ShouldSerialize()
		{
			if (this.zoom != 1.0 || this.zoomMode != ZoomMode.Standard || this.rows != 0 || this.columns != 0
				|| this.pageNumberDisplayStyle != PageNumberDisplayStyle.Default
				|| this.showHorizontalScrollBar != ScrollBarDisplayStyle.Automatic || this.showVerticalScrollBar != ScrollBarDisplayStyle.Automatic
				|| this.scrollMode != ScrollMode.Default || this.scrollTipStyle != ScrollTipStyle.Default
				|| this.mousePanning != MousePanning.Default || !this.acceptsFocus || this.borderStyle != UIElementBorderStyle.Default)
				return true;

			for (int i = 0; i < this.appearanceHolders.Length; i++)
			{
				if (this.HasAppearanceAt(i))
					return true;
			}

			return this.scrollBarLook != null && this.scrollBarLook.ShouldSerialize();
		}

		/// <summary>
		/// Puts every setting back to its default.
		/// </summary>
		public void Reset()
		{
			this.zoom = 1.0;
			this.zoomMode = ZoomMode.Standard;
			this.rows = 0;
			this.columns = 0;
			this.pageNumberDisplayStyle = PageNumberDisplayStyle.Default;
			this.showHorizontalScrollBar = ScrollBarDisplayStyle.Automatic;
			this.showVerticalScrollBar = ScrollBarDisplayStyle.Automatic;
			this.scrollMode = ScrollMode.Default;
			this.scrollTipStyle = ScrollTipStyle.Default;
			this.mousePanning = MousePanning.Default;
			this.acceptsFocus = true;
			this.borderStyle = UIElementBorderStyle.Default;

			for (int i = 0; i < this.appearanceHolders.Length; i++)
			{
				if (this.appearanceHolders[i] != null)
					this.appearanceHolders[i].Reset();
			}

			if (this.scrollBarLook != null)
				this.scrollBarLook.Reset();

			this.NotifyPropChange(UltraPrintPreviewControlPropertyIds.Settings);
		}

		/// <summary>
		/// Passes a change of an appearance or the scroll bar look on.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			for (int i = 0; i < this.appearanceHolders.Length; i++)
			{
				if (this.appearanceHolders[i] != null && propChange.Source == this.appearanceHolders[i])
				{
					this.NotifyPropChange(AppearanceIds[i], propChange);
					return;
				}
			}

			this.NotifyPropChange(UltraPrintPreviewControlPropertyIds.ScrollBarLook, propChange);
		}

		/// <summary>
		/// Releases the appearances and the scroll bar look.
		/// </summary>
		protected override void OnDispose()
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

			if (this.scrollBarLook != null)
			{
				this.scrollBarLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.scrollBarLook.Dispose();
				this.scrollBarLook = null;
			}

			base.OnDispose();
		}

		#endregion // Methods
	}
}
