/*
 * Keeps one process-wide table that maps native menu window handles to NativeContextMenu wrappers,
 * so each popup window gets at most one wrapper. Subclass takes a lock on the type, creates the
 * single manager on first use, and adds a wrapper only for a live window that is not already in
 * the table. Each wrapper's DestroyWindow event removes its entry under the same lock, so adds and
 * removes never overlap.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Infragistics.Win.IGControls
{
	#region ContextMenuPopupManager

	internal class ContextMenuPopupManager
	{
		#region Private Variables

		/// <summary>
		/// Created on first use by GetManager and reached only through Subclass, which holds the
		/// type lock.
		/// </summary>
		private static ContextMenuPopupManager manager;
		private Hashtable                      menus;
		/// <summary>
		/// Created once and reused, so every wrapper gets the same delegate instance.
		/// </summary>
		private EventHandler				   destroyWindowHandler;
	
		#endregion // Private Variables

		#region Methods

		#region Constructors

		private ContextMenuPopupManager()
		{
			return;
		}
		#endregion // Constructors

		#region DestroyWindowHandler

		private EventHandler DestroyWindowHandler
		{
			get
			{
				if (this.destroyWindowHandler == null)
					this.destroyWindowHandler = new System.EventHandler(OnDestroyWindow);

				return this.destroyWindowHandler; 
			}
		}
		#endregion // DestroyWindowHandler

		#region OnDestroyWindow

		private void OnDestroyWindow(object sender, System.EventArgs e)
		{
			lock (typeof(ContextMenuPopupManager))
			{
				NativeContextMenu item = sender as NativeContextMenu;

				if (item != null)
					Menus.Remove(item.Handle);
			}
		}
		#endregion // OnDestroyWindow

		#region Menus

		private Hashtable Menus
		{
			get 
			{
				if (this.menus == null)
					this.menus = new Hashtable(5);

				return this.menus;
			}
		}
		#endregion // Menus

		#region AddItem

		private void AddItem(IGContextMenu contextMenu, IntPtr hwnd)
		{
			// Returning here means handles of windows that no longer exist never enter the table.
			if (!NativeWindowMethods.IsWindow(hwnd))
				return;

			// First make sure there's not already a subclassed window
			// for the given window handle.
			//
			NativeContextMenu theMenu = manager.FindItem(hwnd);

			// If not, add one...
			if (theMenu == null)
			{
				theMenu = new NativeContextMenu(contextMenu, hwnd);
				
				// store this context menu in our cache
				this.Menus.Add(hwnd, theMenu);
				// Without this, the entry would outlive its window.
				theMenu.DestroyWindow += this.DestroyWindowHandler;
			}
		}
		#endregion // AddItem

		#region FindItem

		private NativeContextMenu FindItem(IntPtr hwnd)
		{
			if (this.Menus.ContainsKey(hwnd) == false)
				return null;

			return this.Menus[hwnd] as NativeContextMenu;
		}
		#endregion // FindItem

		#region GetManager

		private static ContextMenuPopupManager GetManager()
		{
			if (manager == null)
				manager = new ContextMenuPopupManager();

			return manager;
		}
		#endregion // GetManager

		#region Subclass

		internal static void Subclass(IGContextMenu contextMenu, IntPtr hwnd)
		{
			lock (typeof(ContextMenuPopupManager))
			{
				ContextMenuPopupManager manager = ContextMenuPopupManager.GetManager();
				manager.AddItem(contextMenu, hwnd);
			}
		}
		#endregion // Subclass

		#endregion // Methods
	}
	#endregion // ContextMenuPopupManager
}
