/*
 * Defers menu close-ups and at most one menu drop-down behind a single lazily created timer.
 * AddCloseupRequest and AddDropdownRequest queue work and start the timer, while the Cancel
 * methods remove queued work without stopping it. When the timer ticks, DelayTimerExpired may
 * cancel everything if the mouse is still over the current popup. Otherwise it closes every queued
 * menu and then opens the pending drop-down. ClearPendingRequests runs the close-ups at once and
 * discards the drop-down, and Dispose detaches and releases the timer.
 */
using System;

using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using System.Drawing;
using System.Collections.Generic;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinToolbars
{
    internal class DropdownCloseupManager
    {
        #region Private Members

		private Timer delayTimer;
		/// <summary>
		/// Only one drop-down can wait; a new request replaces the old one.
		/// </summary>
		private DropDownRequest pendingDropdownRequest;
		private UltraToolbarsManager manager;
        /// <summary>
        /// Queued menu agents, each held at most once; the initial capacity of 3 is only a size
        /// hint.
        /// </summary>
        private List<MenuAgentBase> pendingCloseups;

        #endregion //Private Members

        #region Contructor
        
        internal DropdownCloseupManager(UltraToolbarsManager manager)
		{
			this.manager = manager;
            pendingCloseups = new List<MenuAgentBase>(3);
		}
       

        #endregion //Contructor

        #region Properties

        #region DelayTimer

        /// <summary>
        /// Gets the member variable refering to an internal timer used for the delayed update timer.
        /// </summary>
        private Timer DelayTimer
        {
            get
            {
                if (this.delayTimer == null)
                {   
                    // Created on first use and left disabled until StartTimer runs; the Tick
                    // handler is attached once here and detached again in Dispose.
                    this.delayTimer = Utilities.CreateTimer();
                    
                    this.delayTimer.Enabled = false;
                    this.delayTimer.Tick += new EventHandler(this.DelayTimerExpired);
                }

                return this.delayTimer;
            }
        }
        #endregion //DelayTimer

        #endregion Properties

        #region Methods


        #region AddCloseupRequest

        internal void AddCloseupRequest(MenuAgentBase menuAgent)
        {
            if (!pendingCloseups.Contains(menuAgent))
            {
                pendingCloseups.Add(menuAgent);
            }

            // Close-ups use the 500 default interval, but only when the timer is not already
            // running.
            this.StartTimer();
        }

        #endregion //AddCloseupRequest

        #region AddDropdownRequest

        internal void AddDropdownRequest(DropDownRequest dropdownRequest)
		{
			// Replaces any earlier request. The agent's AutoDropDownDelay becomes the interval
			// only if the timer is idle: after a close-up request started a 500 timer, a drop-down
			// with delay 200 still waits for that same tick.
			this.pendingDropdownRequest = dropdownRequest;
            StartTimer(dropdownRequest.menuAgent.AutoDropDownDelay);
		}

        #endregion //AddDropdownRequest

        #region CancelPendingCloseup

        internal void CancelPendingCloseup(MenuAgentBase menuAgent)
        {
            // The timer keeps running; if nothing else is queued, its tick then only sets
            // ImmediateToolTipDisplayMode.
            if (pendingCloseups.Contains(menuAgent))
            {
                pendingCloseups.Remove(menuAgent);
            }
        }

        #endregion CancelPendingCloseup

        #region CancelPendingDropdownRequest

        internal void CancelPendingDropdownRequest()
		{
			this.pendingDropdownRequest = null;
		}

        internal void CancelPendingDropdownRequest(MenuAgentBase menuAgent)
        {
            if (pendingDropdownRequest != null && pendingDropdownRequest.menuAgent == menuAgent)
            {
                this.pendingDropdownRequest = null;
            }
        }


        #endregion CancelPendingDropdownRequest

        #region ClearPendingRequests

        internal void ClearPendingRequests()
		{
            // Disabling first means a Tick that is already queued is ignored by the Enabled guard
            // in DelayTimerExpired. The close-ups then run at once, and the drop-down is dropped
            // without being opened.
            this.DelayTimer.Enabled = false;

            ProcessCloseups();
			this.pendingDropdownRequest = null;
		}

        #endregion ClearPendingRequests

        #region Dispose
        
        internal void Dispose()
        {
            if (this.delayTimer != null)
            {
                this.delayTimer.Enabled = false;
                this.delayTimer.Tick -= new EventHandler(this.DelayTimerExpired);
                this.delayTimer.Dispose();
                this.delayTimer = null;
            }
        }

        #endregion //Dispose
        
        #region IsCloseUpPending

        internal bool IsCloseUpPending(MenuAgentBase menuAgent)
        {
            return pendingCloseups.Contains(menuAgent);
        }

        #endregion //IsCloseUpPending

        #region IsDropdownPending

        internal bool IsDropdownPending(MenuAgentBase menuAgent)
        {
            return pendingDropdownRequest != null && pendingDropdownRequest.menuAgent == menuAgent;
        }

        #endregion //IsDropdownPending


        #endregion Methods

        #region Event Handlers

        #region DelayTimerExpired

        private void DelayTimerExpired(object source, System.EventArgs e)
        {
            // A tick that arrives after the timer was disabled does nothing.
            if ( ! this.DelayTimer.Enabled )
                return;

            // stop the timer
            this.DelayTimer.Enabled = false;

            // Special case for exactly one queued close-up that belongs to the current popup's
            // container agent. If the mouse is inside that popup's form, or inside the popup
            // itself when no form is found, the close-up and any drop-down are cancelled and the
            // parent menu item is invalidated instead. Any exception in this block is swallowed
            // and the normal path below runs.
            if (pendingCloseups.Count == 1)
            {
                try
                {
                    PopupControlBase popupControlBase = manager.CurrentPopupControl;
                    if (popupControlBase != null)
                    {
                        if (popupControlBase.MenuAgent is PopupControlContainerAgent)
                        {
                            if (popupControlBase.MenuAgent == pendingCloseups[0])
                            {
                                Point mouseLocation = System.Windows.Forms.Control.MousePosition;
                                Control parentCtrl = null;
                                try 
                                {
                                    parentCtrl = popupControlBase.FindForm();
                                }
                                catch
                                {
                                }
                                if (parentCtrl == null)
                                    parentCtrl = popupControlBase;

                                // Returns with the close-up still queued; it is carried out on a
                                // later tick or by ClearPendingRequests.
                                if (parentCtrl.IsDisposed || parentCtrl.Disposing)
                                    return;

                                if (parentCtrl.RectangleToScreen(parentCtrl.ClientRectangle).Contains(mouseLocation))
                                {
                                    ((PopupControlContainerAgent)popupControlBase.MenuAgent).InvalidateParentMenuItem();
                                    pendingCloseups.Clear();
                                    pendingDropdownRequest = null;
                                    return;
                                }
                            }
                        }
                    }
                }
                catch
                {
                // catch any exceptions
                }
            }

            // Close-ups run before the drop-down, so menus queued to close are shut before the new
            // one opens.
            ProcessCloseups();

            // if there is a pending dropdown request, carry it out now		
            if (this.pendingDropdownRequest != null)
            {
                // An agent that is already open is not opened again, but the request is still
                // cleared below.
                if (!this.pendingDropdownRequest.menuAgent.IsOpen)
                {
                    // Dismiss the key tips before opening the dropdown.
                    //
                    if (manager.AreKeyTipsShown)
                        manager.Ribbon.KeyTipManager.HideKeyTips();

                    this.pendingDropdownRequest.menuAgent.DropDown( this.pendingDropdownRequest.owningControl,
                        this.pendingDropdownRequest.point, this.pendingDropdownRequest.exclusionRect,
                        this.pendingDropdownRequest.dropDownPosition, false, this.pendingDropdownRequest.closeIfAlreadyOpen,
                        this.pendingDropdownRequest.alignRight, this.pendingDropdownRequest.autocloseDropdown,
                        this.pendingDropdownRequest.splitMonitorAction,
                        this.pendingDropdownRequest.showMiniToolbar);
                }

                this.pendingDropdownRequest = null;
            }
            // Otherwise, set the manager's immediateToolTip to true so 
            // that tooltips following the menu will popup immediately
            else
            {
                this.manager.ImmediateToolTipDisplayMode = true;
            }
        }

        #endregion //DelayTimerExpired

        #region ProcessCloseups

        private void ProcessCloseups()
        {
            // A snapshot is iterated, so the loop is unaffected if CloseDropDown changes
            // pendingCloseups; the Clear afterwards also drops anything added meanwhile.
            MenuAgentBase[] requests = this.pendingCloseups.ToArray();
            foreach (MenuAgentBase request in requests)
            {
                request.CloseDropDown(false);
            }

            this.pendingCloseups.Clear();
        }

        #endregion ProcessCloseups

        #endregion Event Handlers

        #region Helpers

        #region Start Timer
        private void StartTimer()
        {
            StartTimer(500);
        }

        private void StartTimer(int delay)
        {
            // A running timer keeps its interval and start time, so later requests never lengthen
            // or shorten the current wait.
            if (!this.DelayTimer.Enabled)
            {
                DelayTimer.Interval = delay;
                this.DelayTimer.Enabled = true;
            }
        }
        #endregion //Start Timer

        #endregion //Helpers
    }
}
