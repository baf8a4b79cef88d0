using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// Tab Folder UIElement
	/// </summary>
	public class TabClientAreaEdgeUIElement : UIElement
	{
		#region Member Variables

		/// <summary>
		/// Set only through Reset, which rejects null.
		/// </summary>
		TabManager tabManager;

		#endregion
		
		#region Constructor
		
		/// <summary>
		/// Initializes a new <see cref="TabClientAreaEdgeUIElement"/>
		/// </summary>
		/// <param name="parent">The parent UIElement</param>
		/// <param name="tabManager">The <see cref="TabManager"/> that is processing the UIElement</param>
		public TabClientAreaEdgeUIElement(	TabGroupUIElement parent, TabManager tabManager ) : base( parent )
		{
			this.Reset( tabManager );
		}

		#endregion

		#region Methods

		#region InitAppearance

		/// <summary>
		/// Resolves the specified appearance. Called, after the default vb-net style user and control level appearance resolution, but before other element based background color and border styles are drawn.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) 
		{
			// The client area edge takes its appearance from the tab provider before the base
			// resolution fills the rest.
			if ( null != this.tabManager )
				this.tabManager.TabProvider.ResolveClientAreaAppearance( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion InitAppearance

		#region Reset

		/// <summary>
		/// Resets the class with the specified tabManager
		/// </summary>
		/// <param name="tabManager"></param>
		public void Reset(  TabManager tabManager )
		{

            // A null manager is rejected, so the field is never null once constructed.
            if (tabManager == null)
                throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_186"));

			this.tabManager = tabManager;
		}
		#endregion // Reset

		#endregion // Methods
	}
}
