namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The customize tool of the quick access toolbar as it shows first on the toolbar of the
	/// quick access toolbar's bumped tools: it drops down the same quick access toolbar menu,
	/// whose items the <see cref="QuickAccessToolbar"/> adds for it even while tools are bumped.
	/// </summary>
	internal sealed class QatCustomizeMenuTool : QatQuickCustomizeTool
	{
		internal QatCustomizeMenuTool( UltraToolbar bumpedToolbar ) : base( bumpedToolbar ) { }
	}
}
