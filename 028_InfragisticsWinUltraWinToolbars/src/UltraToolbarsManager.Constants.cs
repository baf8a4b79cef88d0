using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class UltraToolbarsManager
	{
		#region Tool Type Ids

		// The ids under which the new tool dialog offers each kind of tool.
		internal static readonly Guid BUTTON_TOOLID = new Guid("4d789b56-c538-5530-8a8d-d9d221d16205");
		internal static readonly Guid COMBOBOX_TOOLID = new Guid("a651c887-8f70-5c85-b366-12c65bbda897");
		internal static readonly Guid CONTROLCONTAINER_TOOLID = new Guid("894d89cb-4c17-5b90-9dda-f9b95e937560");
		internal static readonly Guid FONTLIST_TOOLID = new Guid("7c6d3f1e-ccdf-57b1-a554-c2fe4bf2bbff");
		internal static readonly Guid LABEL_TOOLID = new Guid("6b9cd761-042a-5a59-98f4-17139abdb208");
		internal static readonly Guid LIST_TOOLID = new Guid("ce183c85-c136-5a25-963c-2a65d2de511e");
		internal static readonly Guid MASKEDEDIT_TOOLID = new Guid("7d8ec114-59e3-5ef3-9e94-c4cdb60f3ad7");
		internal static readonly Guid MDIWINDOWLIST_TOOLID = new Guid("1d28d6f4-b003-57ca-bec2-d8ed336f142b");
		internal static readonly Guid POPUPCOLORLIST_TOOLID = new Guid("3685fc19-786e-51e0-9165-a5e22b5aa82e");
		internal static readonly Guid POPUPCONTROLCONTAINER_TOOLID = new Guid("064748b7-8281-5e7b-9ab1-19c8f6d5152f");
		internal static readonly Guid POPUPGALLERY_TOOLID = new Guid("39adda42-0377-5a3f-afb7-9a432238ac53");
		internal static readonly Guid POPUPMENU_TOOLID = new Guid("7ae13615-fc08-50ba-819c-7f7a53d0b73f");
		internal static readonly Guid PROGRESSBAR_TOOLID = new Guid("bc3f901b-eac9-52f6-bcd0-ebf989676925");
		internal static readonly Guid STATEBUTTON_TOOLID = new Guid("f368ffa6-11d2-5d1c-854a-552c0274707c");
		internal static readonly Guid TASKPANE_TOOLID = new Guid("4075fe1e-6508-56a4-92b0-fda5c541cb40");
		internal static readonly Guid TEXTBOX_TOOLID = new Guid("f00162ab-c28c-50c5-bdcd-8b5daf483804");

		#endregion Tool Type Ids

		#region Default Image Sizes

		internal static readonly Size DefaultImageSizeSmall = new Size(16, 16);
		internal static readonly Size DefaultImageSizeLarge = new Size(32, 32);
		internal static readonly Size DefaultImageSizeTouchSmall = new Size(24, 24);
		internal static readonly Size DefaultImageSizeTouchLarge = new Size(48, 48);

		// The touch sizes in use; an empty size set by the program falls back to the default.
		internal Size ResolvedImageSizeTouchSmall
		{
			get { return this.imageSizeTouchSmall.IsEmpty ? DefaultImageSizeTouchSmall : this.imageSizeTouchSmall; }
		}

		internal Size ResolvedImageSizeTouchLarge
		{
			get { return this.imageSizeTouchLarge.IsEmpty ? DefaultImageSizeTouchLarge : this.imageSizeTouchLarge; }
		}

		#endregion Default Image Sizes

		#region Literals

		// The suffix of the names given to the dock areas the manager creates.
		internal static readonly string DOCK_AREA_NAME_SUFFIX = Literal("DockAreaNameSuffix", "_Toolbars_Dock_Area");

		// The caption of the menu item that adds or removes the buttons of a toolbar.
		internal static string AddRemoveButtonsLiteral
		{
			get { return Literal("AddRemoveButtonsLiteral", "&Add or Remove Buttons"); }
		}

		// The caption of the menu item that locks the toolbars in place.
		internal static string LockToolbarsLiteral
		{
			get { return Literal("LockToolbarsLiteral", "&Lock the Toolbars"); }
		}

		// A resource string, or the given text when the resources have none.
		private static string Literal(string name, string fallback)
		{
			string literal = Shared.SR.GetString(name);
			return literal != null && literal.Length > 0 ? literal : fallback;
		}

		#endregion Literals

		#region Menu Metrics

		private PopupMenuMetrics backStageMetrics;
		private PopupMenuMetrics backStageNavigationMenuMetrics;

		// The spacing of the menus shown on the back stage.
		internal PopupMenuMetrics BackStageMetrics
		{
			get
			{
				if (this.backStageMetrics == null)
					this.backStageMetrics = new BackStageMenuMetrics(this);

				return this.backStageMetrics;
			}
		}

		// The spacing of the back stage navigation menu.
		internal PopupMenuMetrics BackStageNavigationMenuMetrics
		{
			get
			{
				if (this.backStageNavigationMenuMetrics == null)
					this.backStageNavigationMenuMetrics = new BackStageNavigationMenuMetrics(this);

				return this.backStageNavigationMenuMetrics;
			}
		}

		#endregion Menu Metrics

		#region FloatingCaptionFont

		// The caption of a floating toolbar uses the system's tool window caption font.
		internal Font FloatingCaptionFont
		{
			get { return SystemFonts.SmallCaptionFont; }
		}

		#endregion FloatingCaptionFont
	}
}
