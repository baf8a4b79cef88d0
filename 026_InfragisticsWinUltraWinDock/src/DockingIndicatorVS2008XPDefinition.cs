using System;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The docking indicators of the VisualStudio2008XP drag indicator style: they are drawn as the
	/// Vista ones are.
	/// </summary>
	internal class DockingIndicatorVS2008XPDefinition : DockingIndicatorVS2008VistaDefinition
	{
		private static readonly DockingIndicatorVS2008XPDefinition instance = new DockingIndicatorVS2008XPDefinition();

		protected DockingIndicatorVS2008XPDefinition()
		{
		}

		public static new DockingIndicatorVS2008XPDefinition Instance
		{
			get { return instance; }
		}
	}
}
