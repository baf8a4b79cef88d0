using System.Runtime.CompilerServices;

// The control assemblies and the tests reach into the internals of this assembly.
[assembly: InternalsVisibleTo("Infragistics.Win.UltraWinListView")]
[assembly: InternalsVisibleTo("Infragistics.Win.UltraWinGrid")]
[assembly: InternalsVisibleTo("Infragistics.Win.UltraWinDataSource")]
[assembly: InternalsVisibleTo("Infragistics.Win.UltraWinListBar")]
[assembly: InternalsVisibleTo("Infragistics.Win.UltraWinExplorerBar")]
[assembly: InternalsVisibleTo("Infragistics.Win.UltraWinTree")]
[assembly: InternalsVisibleTo("Infragistics.Win.UltraWinTabbedMdi")]
[assembly: InternalsVisibleTo("Infragistics.Win.UltraWinEditors")]
[assembly: InternalsVisibleTo("Infragistics.Win.UltraWinTabControl")]
[assembly: InternalsVisibleTo("Infragistics.Win.UltraWinMaskedEdit")]
[assembly: InternalsVisibleTo("Infragistics.Win.UltraWinStatusBar")]
[assembly: InternalsVisibleTo("Infragistics.Win.Misc")]
[assembly: InternalsVisibleTo("Infragistics.Win.UltraWinDock")]
[assembly: InternalsVisibleTo("Infragistics.Win.UltraWinToolbars")]
[assembly: InternalsVisibleTo("Infragistics.Win.Tests")]
