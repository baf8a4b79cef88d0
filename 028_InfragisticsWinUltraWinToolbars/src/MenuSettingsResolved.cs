using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents resolved settings, i.e., settings that do not inherit, for a popup menu.
	/// </summary>
	public class MenuSettingsResolved
	{
		#region Private Members

		private PopupMenuTool popupMenuTool;
		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Every resolved property reads this tool's Settings and its ToolbarsManager.MenuSettings,
		/// so the tool and its manager must be set before any property is read.
		/// </summary>
		internal MenuSettingsResolved( PopupMenuTool popupMenuTool )
			{ this.popupMenuTool = popupMenuTool; }

		#endregion // Constructor

		#region Properties

			#region Public Properties

				#region IsSideStripVisibleResolved

		/// <summary>
		/// Returns a boolean which indicates whether the side strip is visible with the settings resolved
		/// (this property doesn't apply to TaskPaneToolbarMenu, and a value of null means that it 
		/// should be treated as false)
		/// </summary>
		public bool IsSideStripVisibleResolved
		{
			get 
			{
				// A tool value of False wins over a shared True. For example, tool False and
				// shared True gives false, and tool Default and shared True gives true. If both
				// are Default, the side strip is hidden.
				return ResolveDefaultableBoolean(this.popupMenuTool.Settings.IsSideStripVisible, this.popupMenuTool.ToolbarsManager.MenuSettings.IsSideStripVisible, false);
			}
		}

				#endregion // IsSideStripVisibleResolved

				#region LabelDisplayStyleResolved

		/// <summary>
		/// Returns an enum which indicates how the label is displayed with the settings resolved.
		/// </summary>
		public LabelMenuDisplayStyle LabelDisplayStyleResolved
		{
			get 
			{
				LabelMenuDisplayStyle style;

				style = this.popupMenuTool.Settings.LabelDisplayStyle;

				if ( style != LabelMenuDisplayStyle.Default )
					return style;

				style = this.popupMenuTool.ToolbarsManager.MenuSettings.LabelDisplayStyle;

				if ( style != LabelMenuDisplayStyle.Default )
					return style;
					
				// The chain is the tool's own value, then the shared menu defaults, then Standard.
				// A value of Default at any level passes to the next one.
				return LabelMenuDisplayStyle.Standard;
			}
		}

				#endregion // LabelDisplayStyleResolved

				#region MultiMonitorDropDownBehaviorResolved

		/// <summary>
		/// Returns a MultiMonitorDropDownBehavior which indicates how a popup will appear in a multiple monitor environment with the
		/// settings resolved.
		/// </summary>
		public MultiMonitorDropDownBehavior MultiMonitorDropDownBehaviorResolved
		{
			get 
			{
				MultiMonitorDropDownBehavior b;

				b = this.popupMenuTool.Settings.MultiMonitorDropDownBehavior;

				if ( b != MultiMonitorDropDownBehavior.Default )
					return b;

				b = this.popupMenuTool.ToolbarsManager.MenuSettings.MultiMonitorDropDownBehavior;

				if ( b != MultiMonitorDropDownBehavior.Default )
					return b;
						
				// The last fallback is the manager's own setting, not a built-in constant.
				return this.popupMenuTool.ToolbarsManager.MultiMonitorDropDownBehavior;
			}
		}

				#endregion // MultiMonitorDropDownBehaviorResolved

				#region PopupStyleResolved

		/// <summary>
		/// Returns a PopupStyle enum value which indicates how a popup's drop down will appear with the
		/// settings resolved.
		/// </summary>
		/// <remarks>PopupStyle.Outlook is not supported by TaskPaneToolbarMenu</remarks>
		public PopupStyle PopupStyleResolved
		{
			get
			{
				PopupStyle ps = PopupStyle.Default;

				// Task pane menus and system menus always get Menu, whatever either settings
				// object holds.
				if (this.popupMenuTool is TaskPaneToolbarMenuTool)
					ps = PopupStyle.Menu;

				// If it's the system menu, force the PopupStyle.Menu
				else if (this.popupMenuTool is SystemMenuTool)
					ps = PopupStyle.Menu;
				else
				{
					// Check whether we want a popup style inherited from another setting...
					if (this.popupMenuTool.Settings.PopupStyle != PopupStyle.Default)
					{
						// ...this one
						ps = this.popupMenuTool.Settings.PopupStyle;
					}
					else if (this.popupMenuTool.ToolbarsManager.MenuSettings.PopupStyle != PopupStyle.Default)
					{
						// ...or that one?
						ps = this.popupMenuTool.ToolbarsManager.MenuSettings.PopupStyle;
					}
					else
					{
						// Okay, we don't want one, return default as PopupStyle.Menu
						ps = PopupStyle.Menu;
					}
				}

				// Every candidate, even a forced Menu, is checked against the tool. The tool may
				// swap it for a style it supports, so this result can differ from both settings
				// objects.
				if (this.popupMenuTool.AllowPopupStyle(ps) == false)
				{
					PopupStyle resolvedStyle = this.popupMenuTool.ResolvePopupStyle(ps);

					ps = resolvedStyle;
				}

				return ps;
			}
		}

				#endregion // PopupStyleResolved

				#region ShowToolTipsResolved

		/// <summary>
		/// Returns a boolean which indicates whether tool tips are shown with the settings resolved.
		/// (this property doesn't apply to TaskPaneToolbarMenu)
		/// </summary>
		public bool ShowToolTipsResolved
		{
			get
			{
				DefaultableBoolean show = this.ShowToolTipsResolvedHelper();
				// If no level sets a value, the result is Default, which counts as false here.
				return show == DefaultableBoolean.True;
			}
		}

		internal DefaultableBoolean ShowToolTipsResolvedHelper()
		{
			return ShowToolTipsResolvedHelper(DefaultableBoolean.Default);
		}

		/// <summary>
		/// The caller's content-area value sits between the tool's own value and the shared menu
		/// defaults. Unlike the public property, this returns Default when nothing is set, so
		/// callers can tell "unset" from an explicit False.
		/// </summary>
		internal DefaultableBoolean ShowToolTipsResolvedHelper(DefaultableBoolean contentAreaSetting)
		{
			DefaultableBoolean showToolTips;

			showToolTips = this.popupMenuTool.Settings.ShowToolTips;

			if (showToolTips != DefaultableBoolean.Default)
				return showToolTips;

			showToolTips = contentAreaSetting;
			if(showToolTips != DefaultableBoolean.Default)
				return showToolTips;

			showToolTips = this.popupMenuTool.ToolbarsManager.MenuSettings.ShowToolTips;

			if (showToolTips != DefaultableBoolean.Default)						
				return showToolTips;

			return DefaultableBoolean.Default;
		}

				#endregion // ShowToolTipsResolved

				#region SideStripImagePaddingResolved

		/// <summary>
		/// Returns an integer which indicates how much blank space should be left at reported to the top
		/// as measured from the primary images defined for the menu.
		/// </summary>
		public int SideStripImagePaddingResolved
		{
			get 
			{
				int padding;

				padding = this.popupMenuTool.Settings.SideStripImagePadding;

				// Any negative value means unset, and zero is a valid padding. If both levels are
				// negative, the padding is 2.
				if ( padding >= 0 )
					return padding;

				padding = this.popupMenuTool.ToolbarsManager.MenuSettings.SideStripImagePadding;

				if ( padding >= 0 )
					return padding;
				
				return 2;					
			}
		}

				#endregion // ImagePaddingResolved

				#region SideStripTextResolved

		/// <summary>
		/// Returns a string which indicates the text that will be shown over the strip on the left side of the menu.
		/// </summary>
		public string SideStripTextResolved
		{
			get 
			{
				string text;


				text = this.popupMenuTool.Settings.SideStripText;

				// Null and empty both count as unset. The result is never null: when neither level
				// has text, it is an empty string.
				if( text != null && text.Length > 0 )
					return text;

				text = this.popupMenuTool.ToolbarsManager.MenuSettings.SideStripText;

				if( text != null && text.Length > 0 )
					return text;

				return string.Empty;
			}
		}

				#endregion // SideStripTextResolved

				#region SideStripWidthResolved

		/// <summary>
		/// Gets/sets a value that determines the width of the strip that appears at the left side of the menu.
		/// </summary>
		public int SideStripWidthResolved
		{
			get 
			{
				int width;

				width = this.popupMenuTool.Settings.SideStripWidth;

				// Unlike the padding, zero also counts as unset here. Only a positive width is
				// used, and the fallback is 24.
				if ( width > 0 )
					return width;

				width = this.popupMenuTool.ToolbarsManager.MenuSettings.SideStripWidth;

				if ( width > 0 )
					return width;

				return 24;
			}
		}

				#endregion // SideStripWidthResolved

				#region ToolDisplayStyleResolved

		/// <summary>
		/// Returns an enum which indicates how a tool is displayed with the settings resolved.
		/// </summary>
		public ToolDisplayStyle ToolDisplayStyleResolved
		{
			get 
			{
				ToolDisplayStyle style;

				style = this.popupMenuTool.Settings.ToolDisplayStyle;

				if ( style != ToolDisplayStyle.Default )
					return style;

				style = this.popupMenuTool.ToolbarsManager.MenuSettings.ToolDisplayStyle;

				if ( style != ToolDisplayStyle.Default )
					return style;

				return ToolDisplayStyle.DefaultForToolType;
			}
		}

				#endregion // ToolDisplayStyleResolved	
    
				#region UseLargeImagesResolved

		/// <summary>
		/// Returns a boolean which indicates whether large images are displayed with the settings resolved.
		/// </summary>
		public bool UseLargeImagesResolved
		{
			get 
			{
				// The chain is the tool's own value, then the shared menu defaults, then the
				// manager's resolved setting for menus.
				DefaultableBoolean useLargeImages = this.popupMenuTool.Settings.UseLargeImages;

				if (useLargeImages != DefaultableBoolean.Default)
					return useLargeImages == DefaultableBoolean.True;

				UltraToolbarsManager manager = this.popupMenuTool.ToolbarsManager;
				useLargeImages = manager.MenuSettings.UseLargeImages;

				if (useLargeImages != DefaultableBoolean.Default)
					return useLargeImages == DefaultableBoolean.True;

				return manager != null && manager.UseLargeImagesOnMenuResolved;
			}
		}

				#endregion // UseLargeImagesResolved

			#endregion // Public Properties

			#region Internal Properties

				#region OwningTool

		/// <summary>
		/// Gets the popup menu item on which this instance was created.
		/// </summary>
		internal PopupMenuTool OwningTool
		{
			get { return this.popupMenuTool; }
		}

				#endregion // OwningTool

			#endregion // Internal Properties

		#endregion // Properties

		#region Methods

			#region Internal Methods

				#region InitializeOwningTool

		/// <summary>
		/// Should be called immediately after instantiation.
		/// </summary>
		internal void InitializeOwningTool(PopupMenuTool menu)
		{
			// This replaces the tool given to the constructor. All later reads use the new tool.
			this.popupMenuTool = menu;
		}

				#endregion // InitializeOwningTool

			#endregion // Internal Methods

			#region Internal Static Methods

				#region ResolveDefaultableBoolean

		/// <summary>
		/// Returns true if we primaryBool is true, otherwise returns the bool value of secondaryBool.  
		/// If this is also Default return the defaultBool value...
		/// </summary>
		/// <param name="primaryBool"></param>
		/// <param name="secondaryBool"></param>
		/// <param name="defaultBool"></param>
		/// <returns></returns>
		private static bool ResolveDefaultableBoolean( DefaultableBoolean primaryBool, DefaultableBoolean secondaryBool, bool defaultBool )
		{
			// Only primary True or primary Default can lead to true. Any other primary value
			// returns false without looking at secondaryBool.
			switch ( primaryBool )
			{
				case DefaultableBoolean.True:
					return true;

				case DefaultableBoolean.Default:
					switch ( secondaryBool )
					{
						case DefaultableBoolean.True:
							return true;
						case DefaultableBoolean.Default:
							return defaultBool;
						default:
							return false;
					}

				default:
					return false;
			}
		}

				#endregion // ResolveDefaultableBoolean

			#endregion // Internal Static Methods

		#endregion // Methods
	}
}
