namespace Infragistics.Win.UltraWinToolbars
{
	public enum FormDisplayStyle
	{
		Default,
		Standard,
		StandardWithRibbon,
		RoundedSizable,
		RoundedFixed,
		Flat,
		StandardToolWindow,
		GlassWithToolbar,
		MdiTabsBottom,
		Office2010InitialRelease,
		RibbonWithStatusBar,
		RibbonWithToolbars,
		RoundedMdiChild,
		RoundedSmall,
		RoundedTop,
		StandardValidOnly,
		VisualStudio2003Frame,
		WindowsVistaFrameReplacement,
		WindowsVistaFullFrame,
		WindowsXP,
		// Other names of the styles above, as the code that reads them uses them: a manager that was
		// never given a style starts at Standard and draws none.
		Rounded = RoundedFixed,
		Scenic = StandardWithRibbon,
		Adaptive = RoundedSizable,
		AllMenus = Default,
		AllowAppearanceChanges = Standard,
		Office2013 = StandardWithRibbon,
		RibbonCaptionArea = Standard,
		RoundedCorners = RoundedSizable,
		StandardMdiChildForm = Standard,
		StandardValidOSVersionOnly = StandardWithRibbon,
		TabbedMdi = Standard,
		w2003Menus = Standard
	}
}
