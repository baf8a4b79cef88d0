namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// The well known names for built-in SharedObjectInfos.
	/// </summary>
	public class SharedObjectNames
	{
		// These values must be kept in sync with the Runtime class.
		//
		#region ScrollBar

		/// <summary>
		/// The name of a <see cref="ScrollBarInfo"/>.
		/// </summary>
		public const string ScrollBar = "ScrollBar";

		#endregion ScrollBar

		#region ProgressBarEditor

		/// <summary>
		/// The name of a <see cref="ProgressBarEditorInfo"/>.
		/// </summary>
		public const string ProgressBarEditor = "ProgressBarEditor";

		#endregion ProgressBarEditor

		#region DateTimeEditor

		/// <summary>
		/// The name of a <see cref="DateTimeEditorInfo"/>.
		/// </summary>
		public const string DateTimeEditor = "DateTimeEditor";

		#endregion DateTimeEditor

		#region EmbeddableImageRenderer

		/// <summary>
		/// The name of a <see cref="EmbeddableImageRendererInfo"/>.
		/// </summary>
		public const string EmbeddableImageRenderer = "EmbeddableImageRenderer";

		#endregion EmbeddableImageRenderer

		#region CheckEditor

		/// <summary>
		/// The name of a <see cref="CheckEditorInfo"/>.
		/// </summary>
		public const string CheckEditor = "CheckEditor";

		#endregion CheckEditor

		#region ColorPickerEditor

		/// <summary>
		/// The name of a <see cref="ColorPickerEditorInfo"/>.
		/// </summary>
		public const string ColorPickerEditor = "ColorPickerEditor";

		#endregion ColorPickerEditor

		#region EditorWithCombo

		/// <summary>
		/// The name of a <see cref="EditorWithComboInfo"/>.
		/// </summary>
		public const string EditorWithCombo = "EditorWithCombo";

		#endregion EditorWithCombo

		#region FontNameEditor

		/// <summary>
		/// The name of a <see cref="FontNameEditorInfo"/>.
		/// </summary>
		public const string FontNameEditor = "FontNameEditor";

		#endregion FontNameEditor

		#region FormattedLinkEditor

		/// <summary>
		/// The name of a <see cref="FormattedLinkEditorInfo"/>.
		/// </summary>
		public const string FormattedLinkEditor = "FormattedLinkEditor";

		#endregion FormattedLinkEditor

		#region OptionSetEditor

		/// <summary>
		/// The name of a <see cref="OptionSetEditorInfo"/>.
		/// </summary>
		public const string OptionSetEditor = "OptionSetEditor";

		#endregion OptionSetEditor

		#region TimeZoneEditor

		/// <summary>
		/// The name of a <see cref="TimeZoneEditorInfo"/>.
		/// </summary>
		public const string TimeZoneEditor = "TimeZoneEditor";

		#endregion TimeZoneEditor

		#region EditorWithText

		/// <summary>
		/// The name of a <see cref="EditorWithTextInfo"/>.
		/// </summary>
		public const string EditorWithText = "EditorWithText";

		#endregion EditorWithText

		#region EditorWithMask

		/// <summary>
		/// The name of a <see cref="EditorWithMaskInfo"/>.
		/// </summary>
		public const string EditorWithMask = "EditorWithMask";

		#endregion EditorWithMask

		#region ValueList

		/// <summary>
		/// The name of a <see cref="ValueListInfo"/>.
		/// </summary>
		public const string ValueList = "ValueList";

		#endregion ValueList

		#region ToolTip

		/// <summary>
		/// The name of a <see cref="ToolTipInfo"/>.
		/// </summary>
		public const string ToolTip = "ToolTip";

		#endregion ToolTip

		#region DragDropIndicatorManager

		/// <summary>
		/// The name of a <see cref="DragDropIndicatorManagerInfo"/>.
		/// </summary>
		public const string DragDropIndicatorManager = "DragDropIndicatorManager";

		#endregion DragDropIndicatorManager

        #region TimeSpanEditor

        /// <summary>
        /// The name of a <see cref="TimeSpanEditorInfo"/>.
        /// </summary>
        public const string TimeSpanEditor = "TimeSpanEditor";

        #endregion // TimeSpanEditor

		#region TrackBarEditor

		/// <summary>
		/// The name of a <see cref="TrackBarEditorInfo"/>.
		/// </summary>
		public const string TrackBarEditor = "TrackBarEditor";

		#endregion TrackBarEditor

		#region RadioButtonEditor

		/// <summary>
		/// The name of a <see cref="RadioButtonEntryInfo"/>.
		/// </summary>
		public const string RadioButtonEditor = "RadioButtonEditor";

		#endregion RadioButtonEditor

		// Prevent this type from being publicly constructed.
		//
		private SharedObjectNames()
		{
		}
	}
}
