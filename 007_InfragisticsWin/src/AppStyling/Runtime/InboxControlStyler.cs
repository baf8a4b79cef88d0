#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// A component that gives the standard Windows Forms controls of a form the look of the
	/// application style library: every control it extends gets an
	/// <see cref="InboxControlStyleSettings"/> whose component role ("Inbox Button", "Inbox
	/// TextBox" and so on) carries the style values that are set on the control's properties.
	/// </summary>
	[ProvideProperty("InboxControlStyleSettings", typeof(Control))]
	[ToolboxItem(true)]
	public class InboxControlStyler : Component, IExtenderProvider, ISupportInitialize
	{
		#region Style property records

		// Each record is { property name, property type, type converter, description id,
		// constraint, default value }, the layout the style information takes its custom
		// properties in.

		/// <summary>The style property record of the BackColor setting.</summary>
		public static readonly object[] PropInfo_BackColor = new object[] { "BackColor", typeof( Color ), null, "LD_InboxControlStyler_P_BackColor", null, Color.Empty };

		/// <summary>The style property record of the BackColor setting.</summary>
		public static readonly object[] PropInfo_BackColorOpaque = new object[] { "BackColor", typeof( Color ), null, "LD_InboxControlStyler_P_BackColorOpaque", null, Color.Empty };

		/// <summary>The style property record of the BackgroundImage setting.</summary>
		public static readonly object[] PropInfo_BackgroundImage = new object[] { "BackgroundImage", typeof( Image ), null, "LD_InboxControlStyler_P_BackgroundImage", null, null };

		/// <summary>The style property record of the BorderStyle setting.</summary>
		public static readonly object[] PropInfo_BorderStyle = new object[] { "BorderStyle", typeof( System.Windows.Forms.BorderStyle ), null, "LD_InboxControlStyler_P_BorderStyle", null, System.Windows.Forms.BorderStyle.None };

		/// <summary>The style property record of the Cursor setting.</summary>
		public static readonly object[] PropInfo_Cursor = new object[] { "Cursor", typeof( Cursor ), null, "LD_InboxControlStyler_P_Cursor", null, null };

		/// <summary>The style property record of the Font setting.</summary>
		public static readonly object[] PropInfo_Font = new object[] { "Font", typeof( Font ), null, "LD_InboxControlStyler_P_Font", null, null };

		/// <summary>The style property record of the ForeColor setting.</summary>
		public static readonly object[] PropInfo_ForeColor = new object[] { "ForeColor", typeof( Color ), null, "LD_InboxControlStyler_P_ForeColor", null, Color.Empty };

		/// <summary>The style property record of the Image setting.</summary>
		public static readonly object[] PropInfo_Image = new object[] { "Image", typeof( Image ), null, "LD_InboxControlStyler_P_Image", null, null };

		/// <summary>The style property record of the ImageAlign setting.</summary>
		public static readonly object[] PropInfo_ImageAlign = new object[] { "ImageAlign", typeof( ContentAlignment ), null, "LD_InboxControlStyler_P_ImageAlign", null, ContentAlignment.MiddleCenter };

		/// <summary>The style property record of the TextAlign setting.</summary>
		public static readonly object[] PropInfo_TextAlign = new object[] { "TextAlign", typeof( ContentAlignment ), null, "LD_InboxControlStyler_P_TextAlign", null, ContentAlignment.MiddleCenter };

		/// <summary>The style property record of the TextAlign setting.</summary>
		public static readonly object[] PropInfo_TextAlignTextBox = new object[] { "TextAlign", typeof( HorizontalAlignment ), null, "LD_InboxControlStyler_P_TextAlignTextBox", null, HorizontalAlignment.Left };

		/// <summary>The style property record of the FlatStyle setting.</summary>
		public static readonly object[] PropInfo_FlatStyle = new object[] { "FlatStyle", typeof( FlatStyle ), null, "LD_InboxControlStyler_P_FlatStyle", null, FlatStyle.Standard };

		/// <summary>The style property record of the Icon setting.</summary>
		public static readonly object[] PropInfo_Icon = new object[] { "Icon", typeof( Icon ), null, "LD_InboxControlStyler_P_Icon", null, null };

		/// <summary>The style property record of the MaxDropDownItems setting.</summary>
		public static readonly object[] PropInfo_MaxDropDownItems = new object[] { "MaxDropDownItems", typeof( int ), null, "LD_InboxControlStyler_P_MaxDropDownItems", null, 8 };

		/// <summary>The style property record of the CalendarFont setting.</summary>
		public static readonly object[] PropInfo_CalendarFont = new object[] { "CalendarFont", typeof( Font ), null, "LD_InboxControlStyler_P_CalendarFont", null, null };

		/// <summary>The style property record of the CalendarForeColor setting.</summary>
		public static readonly object[] PropInfo_CalendarForeColor = new object[] { "CalendarForeColor", typeof( Color ), null, "LD_InboxControlStyler_P_CalendarForeColor", null, Color.Empty };

		/// <summary>The style property record of the CalendarMonthBackground setting.</summary>
		public static readonly object[] PropInfo_CalendarMonthBackground = new object[] { "CalendarMonthBackground", typeof( Color ), null, "LD_InboxControlStyler_P_CalendarMonthBackground", null, Color.Empty };

		/// <summary>The style property record of the CalendarTitleBackColor setting.</summary>
		public static readonly object[] PropInfo_CalendarTitleBackColor = new object[] { "CalendarTitleBackColor", typeof( Color ), null, "LD_InboxControlStyler_P_CalendarTitleBackColor", null, Color.Empty };

		/// <summary>The style property record of the CalendarTitleForeColor setting.</summary>
		public static readonly object[] PropInfo_CalendarTitleForeColor = new object[] { "CalendarTitleForeColor", typeof( Color ), null, "LD_InboxControlStyler_P_CalendarTitleForeColor", null, Color.Empty };

		/// <summary>The style property record of the CalendarTrailingForeColor setting.</summary>
		public static readonly object[] PropInfo_CalendarTrailingForeColor = new object[] { "CalendarTrailingForeColor", typeof( Color ), null, "LD_InboxControlStyler_P_CalendarTrailingForeColor", null, Color.Empty };

		/// <summary>The style property record of the DropDownAlign setting.</summary>
		public static readonly object[] PropInfo_DropDownAlign = new object[] { "DropDownAlign", typeof( LeftRightAlignment ), null, "LD_InboxControlStyler_P_DropDownAlign", null, LeftRightAlignment.Left };

		/// <summary>The style property record of the ShowCheckBox setting.</summary>
		public static readonly object[] PropInfo_ShowCheckBox = new object[] { "ShowCheckBox", typeof( bool ), null, "LD_InboxControlStyler_P_ShowCheckBox", null, false };

		/// <summary>The style property record of the ShowUpDown setting.</summary>
		public static readonly object[] PropInfo_ShowUpDown = new object[] { "ShowUpDown", typeof( bool ), null, "LD_InboxControlStyler_P_ShowUpDown", null, false };

		/// <summary>The style property record of the Format setting.</summary>
		public static readonly object[] PropInfo_Format = new object[] { "Format", typeof( DateTimePickerFormat ), null, "LD_InboxControlStyler_P_Format", null, DateTimePickerFormat.Long };

		/// <summary>The style property record of the CustomFormat setting.</summary>
		public static readonly object[] PropInfo_CustomFormat = new object[] { "CustomFormat", typeof( string ), null, "LD_InboxControlStyler_P_CustomFormat", null, null };

		/// <summary>The style property record of the ActiveLinkColor setting.</summary>
		public static readonly object[] PropInfo_ActiveLinkColor = new object[] { "ActiveLinkColor", typeof( Color ), null, "LD_InboxControlStyler_P_ActiveLinkColor", null, Color.Empty };

		/// <summary>The style property record of the DisabledLinkColor setting.</summary>
		public static readonly object[] PropInfo_DisabledLinkColor = new object[] { "DisabledLinkColor", typeof( Color ), null, "LD_InboxControlStyler_P_DisabledLinkColor", null, Color.Empty };

		/// <summary>The style property record of the LinkBehavior setting.</summary>
		public static readonly object[] PropInfo_LinkBehavior = new object[] { "LinkBehavior", typeof( LinkBehavior ), null, "LD_InboxControlStyler_P_LinkBehavior", null, LinkBehavior.SystemDefault };

		/// <summary>The style property record of the LinkColor setting.</summary>
		public static readonly object[] PropInfo_LinkColor = new object[] { "LinkColor", typeof( Color ), null, "LD_InboxControlStyler_P_LinkColor", null, Color.Empty };

		/// <summary>The style property record of the VisitedLinkColor setting.</summary>
		public static readonly object[] PropInfo_VisitedLinkColor = new object[] { "VisitedLinkColor", typeof( Color ), null, "LD_InboxControlStyler_P_VisitedLinkColor", null, Color.Empty };

		/// <summary>The style property record of the AutoArrange setting.</summary>
		public static readonly object[] PropInfo_AutoArrange = new object[] { "AutoArrange", typeof( bool ), null, "LD_InboxControlStyler_P_AutoArrange", null, true };

		/// <summary>The style property record of the CheckBoxes setting.</summary>
		public static readonly object[] PropInfo_CheckBoxes = new object[] { "CheckBoxes", typeof( bool ), null, "LD_InboxControlStyler_P_CheckBoxes", null, false };

		/// <summary>The style property record of the FullRowSelect setting.</summary>
		public static readonly object[] PropInfo_FullRowSelect = new object[] { "FullRowSelect", typeof( bool ), null, "LD_InboxControlStyler_P_FullRowSelect", null, false };

		/// <summary>The style property record of the HeaderStyle setting.</summary>
		public static readonly object[] PropInfo_HeaderStyle = new object[] { "HeaderStyle", typeof( ColumnHeaderStyle ), null, "LD_InboxControlStyler_P_HeaderStyle", null, ColumnHeaderStyle.Clickable };

		/// <summary>The style property record of the HideSelection setting.</summary>
		public static readonly object[] PropInfo_HideSelection = new object[] { "HideSelection", typeof( bool ), null, "LD_InboxControlStyler_P_HideSelection", null, true };

		/// <summary>The style property record of the HoverSelection setting.</summary>
		public static readonly object[] PropInfo_HoverSelection = new object[] { "HoverSelection", typeof( bool ), null, "LD_InboxControlStyler_P_HoverSelection", null, false };

		/// <summary>The style property record of the LabelEdit setting.</summary>
		public static readonly object[] PropInfo_LabelEdit = new object[] { "LabelEdit", typeof( bool ), null, "LD_InboxControlStyler_P_LabelEdit", null, false };

		/// <summary>The style property record of the LabelWrap setting.</summary>
		public static readonly object[] PropInfo_LabelWrap = new object[] { "LabelWrap", typeof( bool ), null, "LD_InboxControlStyler_P_LabelWrap", null, true };

		/// <summary>The style property record of the Scrollable setting.</summary>
		public static readonly object[] PropInfo_Scrollable = new object[] { "Scrollable", typeof( bool ), null, "LD_InboxControlStyler_P_Scrollable", null, true };

		/// <summary>The style property record of the View setting.</summary>
		public static readonly object[] PropInfo_View = new object[] { "View", typeof( View ), null, "LD_InboxControlStyler_P_View", null, View.LargeIcon };

		/// <summary>The style property record of the TitleBackColor setting.</summary>
		public static readonly object[] PropInfo_TitleBackColor = new object[] { "TitleBackColor", typeof( Color ), null, "LD_InboxControlStyler_P_TitleBackColor", null, Color.Empty };

		/// <summary>The style property record of the TitleForeColor setting.</summary>
		public static readonly object[] PropInfo_TitleForeColor = new object[] { "TitleForeColor", typeof( Color ), null, "LD_InboxControlStyler_P_TitleForeColor", null, Color.Empty };

		/// <summary>The style property record of the TrailingForeColor setting.</summary>
		public static readonly object[] PropInfo_TrailingForeColor = new object[] { "TrailingForeColor", typeof( Color ), null, "LD_InboxControlStyler_P_TrailingForeColor", null, Color.Empty };

		/// <summary>The style property record of the ShowWeekNumbers setting.</summary>
		public static readonly object[] PropInfo_ShowWeekNumbers = new object[] { "ShowWeekNumbers", typeof( bool ), null, "LD_InboxControlStyler_P_ShowWeekNumbers", null, false };

		/// <summary>The style property record of the ShowTodayCircle setting.</summary>
		public static readonly object[] PropInfo_ShowTodayCircle = new object[] { "ShowTodayCircle", typeof( bool ), null, "LD_InboxControlStyler_P_ShowTodayCircle", null, true };

		/// <summary>The style property record of the CommandsVisibleIfAvailable setting.</summary>
		public static readonly object[] PropInfo_CommandsVisibleIfAvailable = new object[] { "CommandsVisibleIfAvailable", typeof( bool ), null, "LD_InboxControlStyler_P_CommandsVisibleIfAvailable", null, true };

		/// <summary>The style property record of the CommandsBackColor setting.</summary>
		public static readonly object[] PropInfo_CommandsBackColor = new object[] { "CommandsBackColor", typeof( Color ), null, "LD_InboxControlStyler_P_CommandsBackColor", null, Color.Empty };

		/// <summary>The style property record of the CommandsForeColor setting.</summary>
		public static readonly object[] PropInfo_CommandsForeColor = new object[] { "CommandsForeColor", typeof( Color ), null, "LD_InboxControlStyler_P_CommandsForeColor", null, Color.Empty };

		/// <summary>The style property record of the HelpBackColor setting.</summary>
		public static readonly object[] PropInfo_HelpBackColor = new object[] { "HelpBackColor", typeof( Color ), null, "LD_InboxControlStyler_P_HelpBackColor", null, Color.Empty };

		/// <summary>The style property record of the HelpForeColor setting.</summary>
		public static readonly object[] PropInfo_HelpForeColor = new object[] { "HelpForeColor", typeof( Color ), null, "LD_InboxControlStyler_P_HelpForeColor", null, Color.Empty };

		/// <summary>The style property record of the HelpVisible setting.</summary>
		public static readonly object[] PropInfo_HelpVisible = new object[] { "HelpVisible", typeof( bool ), null, "LD_InboxControlStyler_P_HelpVisible", null, true };

		/// <summary>The style property record of the LineColor setting.</summary>
		public static readonly object[] PropInfo_LineColor = new object[] { "LineColor", typeof( Color ), null, "LD_InboxControlStyler_P_LineColor", null, Color.Empty };

		/// <summary>The style property record of the ViewBackColor setting.</summary>
		public static readonly object[] PropInfo_ViewBackColor = new object[] { "ViewBackColor", typeof( Color ), null, "LD_InboxControlStyler_P_ViewBackColor", null, Color.Empty };

		/// <summary>The style property record of the ViewForeColor setting.</summary>
		public static readonly object[] PropInfo_ViewForeColor = new object[] { "ViewForeColor", typeof( Color ), null, "LD_InboxControlStyler_P_ViewForeColor", null, Color.Empty };

		/// <summary>The style property record of the ToolbarVisible setting.</summary>
		public static readonly object[] PropInfo_ToolbarVisible = new object[] { "ToolbarVisible", typeof( bool ), null, "LD_InboxControlStyler_P_ToolbarVisible", null, true };

		/// <summary>The style property record of the IsSplitterFixed setting.</summary>
		public static readonly object[] PropInfo_IsSplitterFixed = new object[] { "IsSplitterFixed", typeof( bool ), null, "LD_InboxControlStyler_P_IsSplitterFixed", null, false };

		/// <summary>The style property record of the SplitterIncrement setting.</summary>
		public static readonly object[] PropInfo_SplitterIncrement = new object[] { "SplitterIncrement", typeof( int ), null, "LD_InboxControlStyler_P_SplitterIncrement", null, 1 };

		/// <summary>The style property record of the SplitterWidth setting.</summary>
		public static readonly object[] PropInfo_SplitterWidth = new object[] { "SplitterWidth", typeof( int ), null, "LD_InboxControlStyler_P_SplitterWidth", null, 4 };

		/// <summary>The style property record of the Size setting.</summary>
		public static readonly object[] PropInfo_Size = new object[] { "Size", typeof( Size ), null, "LD_InboxControlStyler_P_Size", null, Size.Empty };

		/// <summary>The style property record of the HotTrack setting.</summary>
		public static readonly object[] PropInfo_HotTrack = new object[] { "HotTrack", typeof( bool ), null, "LD_InboxControlStyler_P_HotTrack", null, false };

		/// <summary>The style property record of the TickFrequency setting.</summary>
		public static readonly object[] PropInfo_TickFrequency = new object[] { "TickFrequency", typeof( int ), null, "LD_InboxControlStyler_P_TickFrequency", null, 1 };

		/// <summary>The style property record of the TickStyle setting.</summary>
		public static readonly object[] PropInfo_TickStyle = new object[] { "TickStyle", typeof( TickStyle ), null, "LD_InboxControlStyler_P_TickStyle", null, TickStyle.BottomRight };

		/// <summary>The style property record of the HotTracking setting.</summary>
		public static readonly object[] PropInfo_HotTracking = new object[] { "HotTracking", typeof( bool ), null, "LD_InboxControlStyler_P_HotTracking", null, false };

		/// <summary>The style property record of the Indent setting.</summary>
		public static readonly object[] PropInfo_Indent = new object[] { "Indent", typeof( int ), null, "LD_InboxControlStyler_P_Indent", null, 19 };

		/// <summary>The style property record of the ItemHeight setting.</summary>
		public static readonly object[] PropInfo_ItemHeight = new object[] { "ItemHeight", typeof( int ), null, "LD_InboxControlStyler_P_ItemHeight", null, 16 };

		/// <summary>The style property record of the ShowLines setting.</summary>
		public static readonly object[] PropInfo_ShowLines = new object[] { "ShowLines", typeof( bool ), null, "LD_InboxControlStyler_P_ShowLines", null, true };

		/// <summary>The style property record of the ShowPlusMinus setting.</summary>
		public static readonly object[] PropInfo_ShowPlusMinus = new object[] { "ShowPlusMinus", typeof( bool ), null, "LD_InboxControlStyler_P_ShowPlusMinus", null, true };

		/// <summary>The style property record of the ShowRootLines setting.</summary>
		public static readonly object[] PropInfo_ShowRootLines = new object[] { "ShowRootLines", typeof( bool ), null, "LD_InboxControlStyler_P_ShowRootLines", null, true };

		#endregion Style property records

		#region Private Members

		// The most derived control types come first, so a control takes the role of the
		// nearest type it derives from.
		private static readonly KeyValuePair<Type, string>[] RoleNames = new KeyValuePair<Type, string>[]
		{
			new KeyValuePair<Type, string>( typeof(LinkLabel), "Inbox LinkLabel" ),
			new KeyValuePair<Type, string>( typeof(Label), "Inbox Label" ),
			new KeyValuePair<Type, string>( typeof(CheckBox), "Inbox CheckBox" ),
			new KeyValuePair<Type, string>( typeof(RadioButton), "Inbox RadioButton" ),
			new KeyValuePair<Type, string>( typeof(Button), "Inbox Button" ),
			new KeyValuePair<Type, string>( typeof(ComboBox), "Inbox ComboBox" ),
			new KeyValuePair<Type, string>( typeof(ListBox), "Inbox ListBox" ),
			new KeyValuePair<Type, string>( typeof(DateTimePicker), "Inbox DateTimePicker" ),
			new KeyValuePair<Type, string>( typeof(MonthCalendar), "Inbox MonthCalendar" ),
			new KeyValuePair<Type, string>( typeof(ListView), "Inbox ListView" ),
			new KeyValuePair<Type, string>( typeof(TreeView), "Inbox TreeView" ),
			new KeyValuePair<Type, string>( typeof(RichTextBox), "Inbox RichTextBox" ),
			new KeyValuePair<Type, string>( typeof(TextBox), "Inbox TextBox" ),
			new KeyValuePair<Type, string>( typeof(PropertyGrid), "Inbox PropertyGrid" ),
			new KeyValuePair<Type, string>( typeof(SplitContainer), "Inbox SplitContainer" ),
			new KeyValuePair<Type, string>( typeof(Splitter), "Inbox Splitter" ),
			new KeyValuePair<Type, string>( typeof(TabControl), "Inbox TabControl" ),
			new KeyValuePair<Type, string>( typeof(TrackBar), "Inbox TrackBar" ),
			new KeyValuePair<Type, string>( typeof(PictureBox), "Inbox PictureBox" ),
			new KeyValuePair<Type, string>( typeof(GroupBox), "Inbox GroupBox" ),
			new KeyValuePair<Type, string>( typeof(Form), "Inbox Form" ),
			new KeyValuePair<Type, string>( typeof(UserControl), "Inbox UserControl" ),
			new KeyValuePair<Type, string>( typeof(Panel), "Inbox Panel" ),
			new KeyValuePair<Type, string>( typeof(Control), "Inbox Control" ),
		};

		private readonly Dictionary<Control, InboxControlStyleSettings> settings = new Dictionary<Control, InboxControlStyleSettings>();
		private ApplyAppStyling applyAppStyling = ApplyAppStyling.UseControlSettingAndDefaultToDisabled;
		private string defaultStyleLibraryName = string.Empty;
		private string defaultStyleSetName = string.Empty;
		private Control containingControl;
		private readonly SharedSettings sharedStyleSettings = new SharedSettings();

		#endregion Private Members

		#region Constructors

		/// <summary>Initializes a new styler.</summary>
		public InboxControlStyler()
		{
		}

		/// <summary>Initializes a new styler in the container.</summary>
		public InboxControlStyler( IContainer container ) : this()
		{
			if ( container != null )
				container.Add( this );
		}

		#endregion Constructors

		#region Properties

		/// <summary>Which of the extended controls are styled.</summary>
		[DefaultValue(ApplyAppStyling.UseControlSettingAndDefaultToDisabled)]
		public ApplyAppStyling ApplyAppStyling
		{
			get { return this.applyAppStyling; }
			set
			{
				if ( this.applyAppStyling == value )
					return;

				this.applyAppStyling = value;

				foreach ( InboxControlStyleSettings s in this.settings.Values )
				{
					s.VerifyComponentRoleEnabled();
					s.OnComponentRoleStyleChanged();
				}
			}
		}

		/// <summary>The style library of the controls that name none.</summary>
		[DefaultValue("")]
		public string DefaultStyleLibraryName
		{
			get { return this.defaultStyleLibraryName; }
			set
			{
				this.defaultStyleLibraryName = value ?? string.Empty;

				foreach ( InboxControlStyleSettings s in this.settings.Values )
					s.VerifyComponentRoleStyleLibraryName();
			}
		}

		/// <summary>The style set of the controls that name none.</summary>
		[DefaultValue("")]
		public string DefaultStyleSetName
		{
			get { return this.defaultStyleSetName; }
			set
			{
				this.defaultStyleSetName = value ?? string.Empty;

				foreach ( InboxControlStyleSettings s in this.settings.Values )
					s.VerifyComponentRoleStyleSetName();
			}
		}

		/// <summary>Returns true while the styler is hosted by a designer.</summary>
		/// <summary>
		/// The control (form or user control) whose child controls the styler extends.
		/// </summary>
		[DefaultValue(null)]
		public Control ContainingControl
		{
			get { return this.containingControl; }
			set { this.containingControl = value; }
		}

		/// <summary>
		/// The settings the styler shares with every control it extends.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public SharedSettings SharedStyleSettings
		{
			get { return this.sharedStyleSettings; }
		}

		[Browsable(false)]
		public bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		#endregion Properties

		#region Extender

		/// <summary>
		/// Returns true for the standard controls; the suite's own controls style themselves.
		/// </summary>
		public bool CanExtend( object extendee )
		{
			Control control = extendee as Control;

			return control != null && !( control is UltraControlBase ) && GetRoleName( control ) != null;
		}

		/// <summary>
		/// Returns the style settings of the control, creating them on first use.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public InboxControlStyleSettings GetInboxControlStyleSettings( Control control )
		{
			if ( control == null )
				throw new ArgumentNullException( "control" );

			InboxControlStyleSettings result;

			if ( !this.settings.TryGetValue( control, out result ) )
			{
				result = new InboxControlStyleSettings();
				this.Attach( control, result );
			}

			return result;
		}

		/// <summary>
		/// Gives the control the settings, replacing its earlier ones.
		/// </summary>
		public void SetInboxControlStyleSettings( Control control, InboxControlStyleSettings value )
		{
			if ( control == null )
				throw new ArgumentNullException( "control" );

			InboxControlStyleSettings old;

			if ( this.settings.TryGetValue( control, out old ) && old != value )
			{
				this.settings.Remove( control );
				old.Dispose();
			}

			if ( value != null )
				this.Attach( control, value );
		}

		private void Attach( Control control, InboxControlStyleSettings value )
		{
			this.settings[control] = value;
			value.Control = control;
			value.InboxControlStyler = this;

			string roleName = GetRoleName( control );

			if ( roleName != null && !value.IsInitialized )
				value.InitializeComponentRole( new InboxControlRole( value, roleName ) );

			control.Disposed += this.OnControlDisposed;
		}

		private void OnControlDisposed( object sender, EventArgs e )
		{
			Control control = (Control)sender;
			InboxControlStyleSettings value;

			control.Disposed -= this.OnControlDisposed;

			if ( this.settings.TryGetValue( control, out value ) )
			{
				this.settings.Remove( control );
				value.Dispose();
			}
		}

		private static string GetRoleName( Control control )
		{
			Type type = control.GetType();

			foreach ( KeyValuePair<Type, string> pair in RoleNames )
			{
				if ( pair.Key.IsAssignableFrom( type ) )
					return pair.Value;
			}

			return null;
		}

		/// <summary>
		/// Releases the settings of the controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				foreach ( KeyValuePair<Control, InboxControlStyleSettings> pair in new List<KeyValuePair<Control, InboxControlStyleSettings>>( this.settings ) )
				{
					pair.Key.Disposed -= this.OnControlDisposed;
					pair.Value.Dispose();
				}

				this.settings.Clear();
			}

			base.Dispose( disposing );
		}

		#endregion Extender

		#region SharedSettings

		/// <summary>
		/// Settings shared by all the controls an <see cref="InboxControlStyler"/> extends.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public class SharedSettings
		{
			private ApplyAppStyling applyAppStylingOnBackground = ApplyAppStyling.UseControlSettingAndDefaultToDisabled;

			/// <summary>
			/// Whether app styling is applied to the background of the containing control.
			/// </summary>
			[DefaultValue(ApplyAppStyling.UseControlSettingAndDefaultToDisabled)]
			public ApplyAppStyling ApplyAppStylingOnBackground
			{
				get { return this.applyAppStylingOnBackground; }
				set { this.applyAppStylingOnBackground = value; }
			}
		}

		#endregion SharedSettings

		#region ISupportInitialize

		// The settings take effect as they are set, so the designer's initialization has nothing
		// to defer.

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		#endregion ISupportInitialize
	}
}
