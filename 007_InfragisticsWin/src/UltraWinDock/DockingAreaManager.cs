/*
 * Keeps the child controls of each registered parent control in a Controls order that follows
 * docking priority, so the parent's docking layout handles them in a fixed sequence. A static
 * dictionary maps each registered parent to a per-parent ControlDockingManager. That manager
 * counts registrations, hooks the parent's Layout and Disposed events, and removes itself when the
 * count drops below one or the parent is disposed. On each layout it collects the visible children
 * that have a positive priority, either from IDockingArea or from the built-in mapping in
 * GetPriorityLevel, and sorts them. It calls SetChildIndex only when the current order differs
 * from the sorted one. Dictionary access, hooking and unhooking are serialized by a lock on the
 * DockingAreaManager type.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Class for centralizing the docking of windows, docking areas, tool bars, control boxes, and any Control implementing the IDockingArea interface
	/// </summary>
	public sealed class DockingAreaManager
	{
		#region Constants

		/// <summary>
		/// Priority for docked windows
		/// </summary>
		public const int PRIORITY_LEVEL_DOCKED_WINDOW = 100;
		/// <summary>
		/// Priority for horizontal unpinned windows
		/// </summary>
		public const int PRIORITY_LEVEL_UNPINNED_TAB_AREA_HORIZONTAL = 200;
		/// <summary>
		/// Priority for vertical unpinned windows
		/// </summary>
		public const int PRIORITY_LEVEL_UNPINNED_TAB_AREA_VERTICAL = 300;
		/// <summary>
		/// Priority for vertical toolbars
		/// </summary>
		public const int PRIORITY_LEVEL_TOOLBAR_VERTICAL = 400;
		/// <summary>
		/// Priority for horizontal toolbars
		/// </summary>
		public const int PRIORITY_LEVEL_TOOLBAR_HORIZONTAL = 500;
		/// <summary>
		/// Priority for the above all docking positions toolbar
		/// </summary>
		public const int PRIORITY_LEVEL_TOOLBAR_HORIZONTAL_TOP = PRIORITY_LEVEL_TOOLBAR_HORIZONTAL + 150;

		/// <summary>
		/// These internal levels sit between horizontal toolbars (500) and the top toolbar (650):
		/// the vertical border is 530, the horizontal border is 560 and the inbox status bar is
		/// 515.
		/// </summary>
		internal const int PRIORITY_LEVEL_FORMMANAGER_BORDER_VERTICAL = PRIORITY_LEVEL_TOOLBAR_HORIZONTAL + 30;

		internal const int PRIORITY_LEVEL_FORMMANAGER_BORDER_HORIZONTAL = PRIORITY_LEVEL_TOOLBAR_HORIZONTAL + 60;

		internal const int PRIORITY_LEVEL_INBOX_STATUSBAR = PRIORITY_LEVEL_TOOLBAR_HORIZONTAL + 15;

		/// <summary>
		/// Priority for a status bar
		/// </summary>
		public const int PRIORITY_LEVEL_STATUSBAR = 600;

		#endregion Constants

		#region ControlDockingManager Class

		/// <summary>
		/// One instance exists per registered parent; registerCount decides its lifetime, and it is
		/// dropped from the static dictionary when disposed.
		/// </summary>
		private sealed class ControlDockingManager
		{
			#region SurrogateDockingArea Class

			/// <summary>
			/// Carries only a priority for a child that does not implement IDockingArea, so the
			/// sort can treat every child the same way; GetDockingArea creates a new one on each
			/// call.
			/// </summary>
			private class SurrogateDockingArea : IDockingArea
			{
				private int priority;
				internal SurrogateDockingArea( int priority )
				{
					this.priority = priority;
				}
	

				#region IDockingArea Interface Implementation

				#region PriorityLevel

				int IDockingArea.PriorityLevel
				{
					get
					{
						return this.priority;
					}
				}

				#endregion PriorityLevel
	
				#endregion IDockingArea Interface Implementation
			}

			#endregion SurrogateDockingArea Class

			#region DockOrderHolder class

			/// <summary>
			/// The sort key for one child: its docking area, the index it had in Controls when
			/// collected, and the control to move.
			/// </summary>
			private sealed class DockOrderHolder : IComparable
			{
				private IDockingArea dockingArea;
				private int originalOrder;
				private Control control;
	
				internal DockOrderHolder( IDockingArea dockingArea, int originalOrder, Control control )
				{
					this.dockingArea = dockingArea;
					this.originalOrder = originalOrder;
					this.control = control;
				}
	
				internal IDockingArea DockingArea
				{
					get
					{
						return this.dockingArea;
					}
				}
	
				internal int OriginalOrder
				{
					get
					{
						return this.originalOrder;
					}
				}
	
				/// <summary>
				/// Docking areas that do not implement IDockingAreaEx are treated as Back, so they
				/// are kept at the end of Controls.
				/// </summary>
				internal DockingAreaPosition Position
				{
					get
					{
						return this.dockingArea is IDockingAreaEx
							? ((IDockingAreaEx)this.dockingArea).Position : DockingAreaPosition.Back;
					}
				}
	
				internal Control Control
				{
					get { return this.control; }
				}
	
				#region IComparable Interface Implementation

				/// <summary>
				/// When positions differ, Front sorts first and this holder otherwise sorts after.
				/// Within the same position, the lower priority comes first. For example, a docked
				/// window (100) at index 3 sorts before a horizontal toolbar (500) at index 0.
				/// </summary>
				int IComparable.CompareTo( object obj )
				{
					DockOrderHolder other = obj as DockOrderHolder;
					if ( null == other )
						throw new ArgumentException(SR.GetString("LE_ArgumentException_8"));

					if ( this.Position != other.Position )
						return DockingAreaPosition.Front == this.Position ? -1 : 1;

					if ( (object)other == (object)this )
						return 0;

					if ( this.dockingArea.PriorityLevel < other.DockingArea.PriorityLevel )
						return -1;

					if ( this.dockingArea.PriorityLevel > other.DockingArea.PriorityLevel )
						return 1;
					
					// Ties fall back to the original index, and each child has a distinct index,
					// so equal priorities keep their current relative order and distinct holders
					// never compare as 0.
					return this.originalOrder > other.originalOrder ? 1 : -1;
				}

				#endregion IComparable Interface Implementation
			}

			#endregion // DockOrderHolder class

			#region Private Vars

			private Control dockingAreaParent;
			/// <summary>
			/// Number of Register calls not yet matched by Unregister.
			/// </summary>
			private int registerCount;
			private bool eventsHooked;
			/// <summary>
			/// Guards against re-entry: SetChildIndex and ResumeLayout can raise Layout again,
			/// which calls back into EnsureDockingOrder.
			/// </summary>
			private bool adjustingDockPosition;

			#endregion // Private Vars

			#region Constructors

			internal ControlDockingManager( Control dockingAreaParent )
			{
				this.dockingAreaParent = dockingAreaParent;
			}

			#endregion // Constructors

			#region DockingAreaParent
	
			internal Control DockingAreaParent { get { return this.dockingAreaParent; } }

			#endregion // DockingAreaParent
	
			#region Events

			#region HookEvents

			/// <summary>
			/// Checks twice, the second time under the type lock, so concurrent registrations hook
			/// the parent only once; exceptions raised while hooking are swallowed. The order is
			/// corrected right away, without waiting for a layout, but only on the call that first
			/// hooks the events.
			/// </summary>
			private void HookEvents( )
			{
				if ( ! this.eventsHooked && null != this.dockingAreaParent )
				{
					// lock to prevent the deregistration
					//
					lock ( typeof( DockingAreaManager ) )
					{
						try
						{
							if ( ! this.eventsHooked && null != this.dockingAreaParent )
							{
								this.eventsHooked = true;
								this.dockingAreaParent.Layout += new LayoutEventHandler( this.OnLayout );
								
								// Hook on OnControlDispose which will remove the event handler we 
								// added above.
								//
								this.dockingAreaParent.Disposed += new EventHandler( this.OnControlDispose );
							}
						}
						catch ( Exception )
						{
						}
					}

					if ( this.eventsHooked && null != this.dockingAreaParent )
						this.EnsureDockingOrder( );
				}
			}

			#endregion // HookEvents

			#region UnhookEvents

			/// <summary>
			/// Called from Dispose under the type lock, before dockingAreaParent is cleared, so the
			/// handlers are removed from the same parent they were added to.
			/// </summary>
			private void UnhookEvents( )
			{
				if ( this.eventsHooked )
				{
					this.eventsHooked = false;

					this.dockingAreaParent.Layout -= new LayoutEventHandler( this.OnLayout );
					this.dockingAreaParent.Disposed -= new EventHandler( this.OnControlDispose );
				}
			}

			#endregion // UnhookEvents

			#region OnLayout

			private void OnLayout( object sender, LayoutEventArgs e )
			{
				this.EnsureDockingOrder( );
			}

			#endregion // OnLayout
			
			#region EnsureDockingOrder

			/// <summary>
			/// With fewer than two children there is nothing to reorder.
			/// </summary>
			private void EnsureDockingOrder( )
			{
				if ( this.adjustingDockPosition
					|| null == this.dockingAreaParent
					|| this.dockingAreaParent.Controls.Count < 2 )
				{
					return;
				}

				List<DockOrderHolder> orderedDockedControls = new List<DockOrderHolder>( this.dockingAreaParent.Controls.Count );

				for ( int i = 0; i < this.dockingAreaParent.Controls.Count; i++ )
				{
					Control control = this.dockingAreaParent.Controls[i];
					IDockingArea dockingArea = GetDockingArea( control );

					// Invisible children and children with a priority below 1 are left out and
					// keep their current indices.
					if ( null != dockingArea && dockingArea.PriorityLevel >= 1 )
					{
						DockOrderHolder holder = new DockOrderHolder( dockingArea, i, control );
						orderedDockedControls.Add( holder );
					}
				}

				if ( orderedDockedControls.Count > 1 )
					orderedDockedControls.Sort( );
				
				bool needsAdjustment = false;
				for ( int i = 0; i < orderedDockedControls.Count; i++ )
				{
					DockOrderHolder orderHolder = orderedDockedControls[i];

					// A Back item at sorted slot i belongs at Controls.Count minus the number
					// still to come. For example, with 5 children and 3 collected, the Back item
					// at i=2 must be at index 5+2-3=4, the last slot. Non-Back items must be at
					// index i, at the front of Controls.
					if ( DockingAreaPosition.Back == orderHolder.Position )
					{
						// If a control is in the back then we want it to stay in the end. So if it's
						// in the end, then there is no need to adjust the controls docking positions. If it's
						// not in the end, then need to flag that repositioning needs to be done.
						//
						if ( this.dockingAreaParent.Controls.Count + i - orderedDockedControls.Count == orderHolder.OriginalOrder )
							continue;
							
						needsAdjustment = true;
						break;
					}
					else // If the control isn't at the back...
					{
						//...and isn't in the correct position...
						if ( i != orderHolder.OriginalOrder )
						{ 
							needsAdjustment = true;
							break;
						}
					}
				}

				// The check stops at the first mismatch, so a parent already in order is not
				// relaid out.
				if ( ! needsAdjustment )
					return;
                
				// The finally block resumes layout and clears the re-entry flag even if
				// SetChildIndex throws.
				try
				{
					this.adjustingDockPosition = true;

					this.dockingAreaParent.SuspendLayout( );
					
					// Non-Back items sort ahead of Back items and are placed at index i. Each Back
					// item is then moved to the last index, which pushes the earlier ones forward,
					// so the Back items end up in sorted order at the end.
					for ( int i = 0; i < orderedDockedControls.Count; i++ )
					{
						DockOrderHolder orderHolder = orderedDockedControls[i];
						Control control = orderHolder.Control;

						if ( null != control )
							if ( DockingAreaPosition.Back == orderHolder.Position )
								this.dockingAreaParent.Controls.SetChildIndex( control, this.dockingAreaParent.Controls.Count - 1 );
							else
								this.dockingAreaParent.Controls.SetChildIndex( control, i );
					}
				}
				finally
				{
					this.dockingAreaParent.ResumeLayout( );

					this.adjustingDockPosition = false;
				}
			}

			#endregion // EnsureDockingOrder

			#region GetDockingArea

			/// <summary>
			/// A control that implements IDockingArea is returned even when its priority is 0 or
			/// less; EnsureDockingOrder filters those out afterwards.
			/// </summary>
			private static IDockingArea GetDockingArea( Control control )
			{
				if ( ! control.Visible )
					return null;

				// Controls implementing the IDockingArea interface are used directly; others
				// are wrapped in the surrogate class.
				//
				if ( control is IDockingArea )
					return (IDockingArea)control;

				int priorityLevel = DockingAreaManager.GetPriorityLevel( control );

				if ( priorityLevel <= 0 )
					return null;
				
				return new SurrogateDockingArea( priorityLevel );
			}
			
			#endregion // GetDockingArea

			#region OnControlDispose

			/// <summary>
			/// Disposing the parent tears the manager down whatever registerCount is.
			/// </summary>
			private void OnControlDispose( object sender, EventArgs e )
			{
				this.Dispose( );
			}

			#endregion // OnControlDispose

			#endregion // Events

			#region Register

			/// <summary>
			/// Every call increments the count, but HookEvents does its work only while the events
			/// are not yet hooked.
			/// </summary>
			internal void Register()
			{
				this.registerCount ++;

				this.HookEvents( );
			}

			#endregion // Register

			#region Unregister

			/// <summary>
			/// After the count drops below one, the manager is removed from the dictionary. A later
			/// registration of the same parent creates a new manager through
			/// GetControlDockingManager.
			/// </summary>
			internal void Unregister()
			{
				this.registerCount--;

				if ( this.registerCount < 1 )
				{	
					this.Dispose();
				}
			}

			#endregion // Unregister
			
			#region Dispose

			/// <summary>
			/// Removal from the dictionary and unhooking happen under the same lock as HookEvents,
			/// so a registration in progress cannot interleave with them. Clearing the parent
			/// afterwards makes later HookEvents calls do nothing.
			/// </summary>
			private void Dispose()
			{
                // lock to prevent the unhooking of events until registeration 
                // attempt is complete.
                //
                lock ( typeof( DockingAreaManager ) )
                {
				    try
				    {
					    DockingAreaManager.RemoveControlDockingManager( this );

					    this.UnhookEvents( );
				    }
				    catch ( Exception )
				    {
				    }
                }

				this.dockingAreaParent = null;
			}

			#endregion // Dispose
		}

		#endregion ControlDockingManager Class

		#region ControlDockingManager Management

		#region GetControlDockingManagersHash

		private static Dictionary<Control,ControlDockingManager> controlDockingManagersHash;

		/// <summary>
		/// The dictionary is created lazily, checked again under the lock so that only one instance
		/// is ever created.
		/// </summary>
		private static Dictionary<Control,ControlDockingManager> GetControlDockingManagersHash( )
		{
			if ( null == controlDockingManagersHash )
			{
				lock ( typeof( DockingAreaManager ) )
				{
					if ( null == controlDockingManagersHash )
					{
						controlDockingManagersHash = new Dictionary<Control, ControlDockingManager>( );
					}
				}
			}

			return controlDockingManagersHash;
		}
		#endregion // GetControlDockingManagersHash

		#endregion ControlDockingManager Management

		#region GetControlDockingManager

		/// <summary>
		/// Lookup and creation share one lock, so two callers cannot both add the same parent,
		/// which would make Dictionary.Add throw on the duplicate key. When createIfNotFound is
		/// false, an unknown parent yields null.
		/// </summary>
		private static ControlDockingManager GetControlDockingManager( Control dockingAreaParent, bool createIfNotFound )
		{
			ControlDockingManager manager = null;

			Dictionary<Control,ControlDockingManager> thisDockingControlManagers = GetControlDockingManagersHash( );

			if ( null != thisDockingControlManagers )
			{
				lock ( typeof( DockingAreaManager ) )
				{
					if ( ! thisDockingControlManagers.TryGetValue( dockingAreaParent, out manager ) && createIfNotFound )
					{
						manager = new ControlDockingManager( dockingAreaParent );
						thisDockingControlManagers.Add( dockingAreaParent, manager );
					}
				}
			}
			return manager;
		}

		#endregion // GetControlDockingManager

		#region RemoveControlDockingManager

		private static void RemoveControlDockingManager( ControlDockingManager manager )
		{
			Dictionary<Control,ControlDockingManager> thisDockingControlManagers = GetControlDockingManagersHash( );

			if ( null != thisDockingControlManagers )
			{
				lock ( typeof( DockingAreaManager ) )
				{
					try
					{
						// Dictionary.Remove returns false for a missing key but throws on a null
						// key, for example when the manager's parent has already been cleared;
						// that exception lands in the catch below.
						thisDockingControlManagers.Remove( manager.DockingAreaParent );
					}
					catch (Exception ex)
					{
						GC.KeepAlive(ex);
						Debug.Assert( false, "Control doesn't have a control docking manager." );
					}
				}
			}
		}

		#endregion // RemoveControlDockingManager

		/// <summary>
		/// Used to create a non-ultrawindock control that
		/// utilizes the ultrawindock DockingAreaManager
		/// </summary>
		/// <param name="dockingAreaParent">Control that will be the DockingAreaParent</param>
		public static void RegisterDockingAreaParent(Control dockingAreaParent)
		{
			// The first registration of a parent creates its manager; repeated calls only raise
			// its count.
			ControlDockingManager manager = GetControlDockingManager( dockingAreaParent, true );
			if ( manager != null )
				manager.Register();
		}

		#region UnregisterDockingAreaParent

		/// <summary>
		/// Releases a registration made with RegisterDockingAreaParent
		/// </summary>
		/// <param name="dockingAreaParent">Control that was registered as the DockingAreaParent</param>
		public static void UnregisterDockingAreaParent( Control dockingAreaParent )
		{
			// Passing false means a parent that was never registered is ignored instead of getting
			// a new manager.
			ControlDockingManager manager = GetControlDockingManager( dockingAreaParent, false );
			if ( manager != null )
				manager.Unregister();
		}

		#endregion // UnregisterDockingAreaParent

		#region GetPriorityLevel

		/// <summary>
		/// Returns the docking priority level of the specified control
		/// </summary>
		/// <param name="control">Control whose priority level is returned</param>
		/// <returns>The priority level, or 0 if the control is not managed</returns>
		public static int GetPriorityLevel( Control control )
		{
			// A return value of 0 marks the control as unmanaged, and GetDockingArea excludes it
			// from ordering. Toolbars docked Top or Bottom get 500, those docked Left or Right get
			// 400, and any other dock style gets 0.
			if ( control is IDockingArea )
				return ((IDockingArea)control).PriorityLevel;

			if ( control is ToolBar )
			{
				switch ( control.Dock )
				{
					case DockStyle.Top:
					case DockStyle.Bottom: 
						return PRIORITY_LEVEL_TOOLBAR_HORIZONTAL;
					case DockStyle.Left:
					case DockStyle.Right:
						return PRIORITY_LEVEL_TOOLBAR_VERTICAL;
					default:
						return 0;
				}
			}
			
			if ( control is StatusBar )
			{
				DockStyle ds = control.Dock;

				// A status bar docked to any edge gets the inbox status bar level of 515, not the
				// public status bar level of 600.
				if ( DockStyle.None == ds || DockStyle.Fill == ds )
					return 0;

				return PRIORITY_LEVEL_INBOX_STATUSBAR;
			}
			
			// Added support for status strip and other tool strip controls.
			//
			if ( control is StatusStrip )
			{
				DockStyle ds = control.Dock;

				if ( DockStyle.None == ds || DockStyle.Fill == ds )
					return 0;

				return PRIORITY_LEVEL_INBOX_STATUSBAR;
			}

			// StatusStrip derives from ToolStrip, so the StatusStrip check above must stay first;
			// otherwise status strips would get toolbar priorities.
			if ( control is ToolStrip || control is ToolStripPanel )
			{
				switch ( control.Dock )
				{
					case DockStyle.Top:
					case DockStyle.Bottom: 
						return PRIORITY_LEVEL_TOOLBAR_HORIZONTAL;
					case DockStyle.Left:
					case DockStyle.Right:
						return PRIORITY_LEVEL_TOOLBAR_VERTICAL;
					default:
						return 0;
				}
			}
			
			return 0;
		}

		#endregion // GetPriorityLevel
	}
}
