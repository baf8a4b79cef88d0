/*
 * Runs a process-wide message filter that, while Enabled, reads live keyboard and mouse messages.
 * It shows a balloon tooltip listing the component role and the UI element roles under the mouse.
 * When a hotkey from that list is pressed, it raises RoleSelected. Each mouse message is held for
 * a short timer delay and then resolved to a control, its component role and the role-bearing
 * elements at the point. The QueryComponentRole and QueryDisplayRoleUI events supply roles and the
 * display decision, and their answers are cached through weak references. Building the tooltip
 * also fills a key table, and key messages are looked up in that table.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.FormattedLinkLabel;

namespace Infragistics.Win.AppStyling.Runtime
{
    /// <summary>
    /// Enables access to run-time role selection UI, used by the role system editor interfaces.
    /// </summary>
    /// <remarks>
    /// <p class="body">This class provides means of integrating role selection UI logic in the
    /// application run-time (such as a role editing tool, as provided with the Ultra Themes Editor product),
    /// by means of actual keyboard and mouse events from a live application.</p>
    /// </remarks>
    public class RoleSelectionUI
    {
        #region Class Data Members

        /// <summary>
        /// Serializes the Enabled setter and the add/remove accessors of the three events. The
        /// nested filter reads the delegate fields without taking this lock, but copies each one to
        /// a local before the null check and the call.
        /// </summary>
        private static readonly object SyncObject = new object();

        #endregion // Class Data Members

        #region Public Class Properties

        #region Enabled

        /// <summary>
        /// Gets or sets a value indicating whether the role selection UI is enabled.
        /// </summary>
        public static bool Enabled
        {
            // Reading this property goes through Instance, so even a read creates the singleton
            // filter on first use.
            get { return RoleMessageFilter.Instance.Enabled; }
            set
            {
                lock (SyncObject)
                {
                    // Enabling registers the filter and creates the link editor and its owner.
                    // Disabling unregisters the filter and tears down the timer, the tooltip and
                    // the editor. Assigning the current value again does nothing, because the
                    // filter compares before acting.
                    RoleMessageFilter.Instance.Enabled = value;
                }

                if (value)
                {
                    // Only turning the UI on triggers this StyleManager notification; setting
                    // false skips it.
                    StyleManager.NotifyStyleInfoUsed();
                }
            }
        }

        #endregion // Enabled

        #endregion // Public Class Properties

        #region Delegates

        /// <summary>
        /// Backing fields for the custom event accessors below. The nested filter invokes them
        /// directly as static members of the enclosing class.
        /// </summary>
        private static RoleSelectedEventHandler roleSelectedDelegate;
        private static QueryDisplayRoleUIEventHandler queryDisplayRoleUIDelegate;
        private static QueryComponentRoleEventHandler queryComponentRoleDelegate;

        #endregion // Delegates

        #region Public Class Events

        #region RoleSelected

        /// <summary>
        /// Fires when a role is selected by pressing a hotkey (an accessible key mapped to a specific role), of via an equivalent application message.
        /// </summary>
        public static event RoleSelectedEventHandler RoleSelected
        {
            add
            {
                lock (SyncObject)
                {
                    // The first handler is stored as is and later ones are combined. Removing the
                    // last handler leaves the field null, so the filter's null checks skip the
                    // call when nobody is subscribed.
                    if (roleSelectedDelegate == null)
                    {
                        roleSelectedDelegate = value;
                    }
                    else
                    {
                        roleSelectedDelegate += value;
                    }
                }
            }
            remove
            {
                lock (SyncObject)
                {
                    if (roleSelectedDelegate != null)
                    {
                        roleSelectedDelegate -= value;
                    }
                }
            }
        }

        #endregion // RoleSelected

        #region QueryDisplayRoleUI

        /// <summary>
        /// Fires when a mouse over message has resulted in a test to determine if the associated role
        /// selection UI state.
        /// </summary>
        public static event QueryDisplayRoleUIEventHandler QueryDisplayRoleUI
        {
            // Handlers decide, for one control and component role, whether the tooltip may appear
            // and which filter state it reflects. GetRoleSelectionState caches the answer per
            // control/role pair, so handlers are not asked again on every mouse move over the same
            // control.
            add
            {
                lock (SyncObject)
                {
                    if (queryDisplayRoleUIDelegate == null)
                    {
                        queryDisplayRoleUIDelegate = value;
                    }
                    else
                    {
                        queryDisplayRoleUIDelegate += value;
                    }
                }
            }
            remove
            {
                lock (SyncObject)
                {
                    if (queryDisplayRoleUIDelegate != null)
                    {
                        queryDisplayRoleUIDelegate -= value;
                    }
                }
            }
        }

        #endregion // QueryDisplayRoleUI

        #region QueryComponentRole

        /// <summary>
        /// Fires when Role Selection UI needs to determine if a control not implementing
        /// Infragistics.Win.IUltraControlElement or Infragistics.Win.AppStyling.ISupportAppStyling
        /// is the source of a Role Selection UI.
        /// </summary>
        public static event QueryComponentRoleEventHandler QueryComponentRole
        {
            // Handlers fill the args' ComponentRole for a control that exposes none itself.
            // QueryComponentRole caches the result for the last control, so the event fires again
            // when the control changes, or when the cached role is collected or disposed.
            add
            {
                lock (SyncObject)
                {
                    if (queryComponentRoleDelegate == null)
                    {
                        queryComponentRoleDelegate = value;
                    }
                    else
                    {
                        queryComponentRoleDelegate += value;
                    }
                }
            }
            remove
            {
                lock (SyncObject)
                {
                    if (queryComponentRoleDelegate != null)
                    {
                        queryComponentRoleDelegate -= value;
                    }
                }
            }
        }

        #endregion // QueryComponentRole

        #endregion // Public Class Events

        #region Nested Data Structures

        #region RoleMessageFilter

        /// <summary>
        /// Message filter responsible for caching role information on mouse move messages.
        /// Also displays component role and element role UI information as a tooltip.
        /// </summary>
        private class RoleMessageFilter : IMessageFilter
        {
            #region Class Data Members

            /// <summary>
            /// Created lazily by Instance; there is one filter per process, whichever thread first
            /// asks for it.
            /// </summary>
            private static RoleMessageFilter instance;

            private const int WM_MOUSEWHEEL = 0x020A;
            private const int WM_SYSKEYDOWN = 0x0104;
            private const int WM_MOUSELEAVE = 0x02A3;
            private const int WM_NCMOUSEMOVE = 0x00A0;
            /// <summary>
            /// Milliseconds the one-shot timer waits after the latest distinct mouse message before
            /// the hit test runs. Every new distinct message restarts this wait.
            /// </summary>
            private const int MouseMessageDelay = 50;

            private ToolTip                                 tooltip;
            private bool                                    enabled;
            /// <summary>
            /// Together with lastElementType and lastElementList, this identifies what the visible
            /// tooltip currently describes. ProcessMouseOverElement skips rebuilding when all three
            /// still match.
            /// </summary>
            private Rectangle                               lastScreenRect;
            private Type                                    lastElementType;
            /// <summary>
            /// Maps a key either to a role name string (select that role) or to a
            /// RoleSelectionAction. The table is rebuilt with each tooltip and emptied by
            /// ClearRoleCache, so hotkeys work only while a tooltip's entries are present.
            /// </summary>
            private Dictionary<Keys, object>                roleKeyTable;
            private StringBuilder                           toolTipBuilder;
            private string                                  lastComponentRoleName;
            /// <summary>
            /// Two lists swap roles on each rebuild. The hit test fills tempElementList, which then
            /// becomes lastElementList, and the old list is reused, so no list is allocated per
            /// mouse move.
            /// </summary>
            private List<UIElement>                         lastElementList;
            private List<UIElement>                         tempElementList;
            /// <summary>
            /// Cached results of the last QueryDisplayRoleUI and QueryComponentRole calls. The
            /// control and role references are weak, so the cache does not keep a disposed form or
            /// its roles alive.
            /// </summary>
            private ComponentRoleFilterState                lastSelectionFilterState;
            private bool                                    lastSelectionDisplayUI;
            private WeakReference                           lastSelectionControl;
            private WeakReference                           lastSelectionComponentRole;
            private WeakReference                           lastQueryComponentRole;
            private WeakReference                           lastComponentRoleControl;
            private System.Windows.Forms.Timer              timer;
            /// <summary>
            /// The most recent distinct mouse message and its control. They are replayed against
            /// ProcessMouseMessage when the timer ticks.
            /// </summary>
            private Message                                 lastMouseMessage;
            private WeakReference                           lastMouseControlRef;
            /// <summary>
            /// Set while the tooltip is being replaced. This stops DisposeToolTip's ClearRoleCache
            /// call from erasing the key table that was just built for the new tooltip.
            /// </summary>
            private bool                                    preventRoleCacheClear;

            /// <summary>
            /// The editor renders linkToolTipText inside the tooltip, and editorOwner feeds it
            /// text, control and appearance. Both exist only while the filter is enabled.
            /// </summary>
            private FormattedLinkEditor                     linkEditor;
            private string                                  linkToolTipText;
            private RoleSelectionEditorOwner                editorOwner;

            #endregion // Class Data Members

            #region Constructor

            /// <summary>
            /// Private constructor, so Instance is the only way to obtain the filter.
            /// </summary>
            private RoleMessageFilter()
            {
                this.roleKeyTable = new Dictionary<Keys, object>();
                this.toolTipBuilder = new StringBuilder();
                this.tempElementList = new List<UIElement>();
                this.lastElementList = new List<UIElement>();
            }

            #endregion // Constructor

            #region Properties

            #region Instance

            internal static RoleMessageFilter Instance
            {
                get
                {
                    // Locking on the Type object means two threads touching Instance for the first
                    // time still share a single filter.
                    lock (typeof(RoleMessageFilter))
                    {
                        if (null == instance)
                        {
                            instance = new RoleMessageFilter();
                        }
                    }

                    return instance;
                }
            }

            #endregion // Instance

            #region Enabled

            internal bool Enabled
            {
                get { return this.enabled; }
                set
                {
                    // The comparison makes repeated assignments no-ops, so the filter is never
                    // added twice and the editor is not recreated.
                    if (this.Enabled != value)
                    {
                        this.enabled = value;

                        if (value)
                        {
                            this.linkEditor = new FormattedLinkEditor(false);
                            // The string returned by the owner's GetValue is parsed as formatted
                            // text, so the tooltip resource strings may carry formatting markup.
                            this.linkEditor.TreatValueAs = TreatValueAs.FormattedText;

                            this.editorOwner = new RoleSelectionEditorOwner(this);

                            // The editor and owner are created before registration, because any
                            // tooltip shown later passes both to Show.
                            Utilities.AddPreFilterMessageFilter(this);
                        }
                        else
                        {
                            // Removing the filter first stops new messages from arriving while the
                            // timer, tooltip and editor are torn down.
                            Utilities.RemovePreFilterMessageFilter(this);

                            this.StopMouseTimer();
                            this.lastMouseControlRef = null;

                            this.DisposeToolTip();

                            if (null != this.linkEditor)
                            {
                                this.linkEditor.Dispose();
                                this.linkEditor = null;
                            }

                            this.editorOwner = null;
                        }
                    }
                }
            }

            #endregion // Enabled

            #endregion // Properties

            #region Methods

            #region Private Methods

            #region ClearRoleCache

            private void ClearRoleCache()
            {
                // While a tooltip is being swapped, the flag keeps the key table and identity
                // fields intact.
                if (this.preventRoleCacheClear)
                {
                    return;
                }

                // After this, ProcessKeyDown finds no entries, so every hotkey stays inert until
                // the next tooltip is built. lastElementList is deliberately left alone here.
                this.lastScreenRect     = Rectangle.Empty;
                this.lastElementType    = null;

                this.roleKeyTable.Clear();

                this.lastComponentRoleName = null;
            }

            #endregion // ClearRoleCache

            #region ClearControlReferences

            /// <summary>
            /// Drops the cached query answers, so the next hover raises QueryDisplayRoleUI and
            /// QueryComponentRole again. Called on WM_MOUSELEAVE.
            /// </summary>
            private void ClearControlReferences()
            {
                this.lastSelectionControl           = null;
                this.lastSelectionComponentRole     = null;
                this.lastQueryComponentRole         = null;
                this.lastComponentRoleControl       = null;
            }

            #endregion // ClearControlReferences

            #region CreateToolTip

            private ToolTip CreateToolTip(Control owningControl)
            {
                // The tooltip belongs to one owning control; ProcessMouseOverElement replaces it
                // when the mouse moves to another control.
                this.tooltip = new ToolTip(owningControl);
                this.tooltip.DisplayStyle   = ToolTipDisplayStyle.BalloonTip;
                this.tooltip.AutoPopDelay   = 0;
                this.tooltip.BottomMargin   = 6;
                this.tooltip.TopMargin      = 6;
                this.tooltip.LeftMargin     = 6;
                this.tooltip.RightMargin    = 6;
                this.tooltip.UseAppStyling  = false;
                // The single tab stop at 25 lines up any tab characters produced by the formatted
                // tooltip lines.
                this.tooltip.StringFormat.SetTabStops(0.0f, new float[] { 25.0f });
                this.tooltip.AppearanceResolutionCallback = new ResolveToolTipAppearanceCallback(this.ResolveToolTipAppearance);
                // Tying disposal to the owning control makes the tooltip go away with it.
                // DisposeToolTip removes this handler again.
                owningControl.Disposed += new EventHandler(this.OnToolTipControlDisposed);

                return this.tooltip;
            }

            #endregion // CreateToolTip

            #region DisposeToolTip

            /// <summary>
            /// When called off the UI thread, this re-enters itself synchronously on the tooltip
            /// control's thread. Otherwise it clears the field before disposing, so anything that
            /// runs during disposal sees no tooltip. It also clears the role cache unless
            /// preventRoleCacheClear is set.
            /// </summary>
            private void DisposeToolTip()
            {
                if (null != this.tooltip)
                {
                    if (this.tooltip.Control != null && this.tooltip.Control.InvokeRequired)
                    {
                        this.tooltip.Control.Invoke(new MethodInvoker(DisposeToolTip));
                    }
                    else
                    {
                        ToolTip tt = this.tooltip;
                        this.tooltip = null;
                        tt.OwningControl.Disposed -= new EventHandler(this.OnToolTipControlDisposed);
                        this.ClearRoleCache();
                        tt.Dispose();
                    }
                }
            }

            #endregion // DisposeToolTip

            #region HasSameElements

            /// <summary>
            /// Compares by reference and in order. Two empty lists count as equal, which lets
            /// non-Ultra controls (which never fill the list) match their cached state.
            /// </summary>
            private static bool HasSameElements(List<UIElement> list1, List<UIElement> list2)
            {
                if (list1.Count != list2.Count)
                {
                    return false;
                }

                for (int i = 0, count = list1.Count; i < count; i++)
                {
                    if (list1[i] != list2[i])
                    {
                        return false;
                    }
                }

                return true;
            }

            #endregion // HasSameElements

            #region HideToolTip

            /// <summary>
            /// Hides the tooltip but keeps it for reuse. It also cancels any pending delayed mouse
            /// message and empties the role cache, so hotkeys stop working once the tooltip is
            /// hidden.
            /// </summary>
            private void HideToolTip()
            {
                if (null != this.tooltip)
                {
                    if (this.tooltip.Control != null && this.tooltip.Control.InvokeRequired)
                    {
                        this.tooltip.Control.Invoke(new MethodInvoker(HideToolTip));
                    }
                    else
                    {
                        this.tooltip.Hide();
                    }
                }

                this.StopMouseTimer();
                this.lastMouseControlRef = null;
                this.ClearRoleCache();
            }

            #endregion // HideToolTip

            #region OnRoleSelected

            /// <summary>
            /// Reached through Control.Invoke in ProcessKeyDown, so subscribers run on the
            /// control's UI thread with a null sender.
            /// </summary>
            private void OnRoleSelected(object sender, RoleSelectedEventArgs e)
            {
                RoleSelectedEventHandler roleSelectedDelegate = RoleSelectionUI.roleSelectedDelegate;

                if (null != roleSelectedDelegate)
                {
                    roleSelectedDelegate(sender, e);
                }
            }

            #endregion // OnRoleSelected

            #region OnToolTipControlDisposed

            private void OnToolTipControlDisposed(object sender, EventArgs e)
            {
                this.DisposeToolTip();
            }

            #endregion // OnToolTipControlDisposed

            #region ProcessKeyDown

            /// <summary>
            /// Returns true only for keys in the current table; PreFilterMessage passes that back,
            /// which keeps the key message from reaching the focused control. Example: a tooltip
            /// listing two roles holds C, D1, NumPad1, D2, NumPad2 and possibly F, so pressing 2
            /// selects the second listed role.
            /// </summary>
            private bool ProcessKeyDown(IntPtr hwnd, Keys key)
            {
                object obj;

                if (this.roleKeyTable.TryGetValue(key, out obj))
                {
                    string roleName;
                    RoleSelectionAction action;

                    // A string entry means "select this UI role". Any other entry is one of the
                    // stored actions and carries no role name.
                    if (obj is string)
                    {
                        roleName = (string)obj;
                        action = RoleSelectionAction.SelectRole;
                    }
                    else
                    {
                        action = (RoleSelectionAction)obj;
                        roleName = null;
                    }

                    string componentName    = this.lastComponentRoleName;
                    // Taken from the last QueryDisplayRoleUI cache; it is null if that component
                    // role has already been collected.
                    ComponentRole role      = Utilities.GetWeakReferenceTarget(this.lastSelectionComponentRole) as ComponentRole;
                    RoleSelectedEventArgs e = new RoleSelectedEventArgs(roleName, componentName, role, action);
                    // The event is raised only when the window handle maps to a Control, but the
                    // key is reported as handled either way.
                    Control control         = Control.FromHandle(hwnd);

                    if (control != null)
                    {
                        control.Invoke(new RoleSelectedEventHandler(this.OnRoleSelected), new object[] { null, e });
                    }

                    return true;
                }
                else
                {
                    return false;
                }
            }

            #endregion // ProcessKeyDown

            #region ProcessMouseMessage

            private bool ProcessMouseMessage(Control ctrl, Message m)
            {
                // Re-runs itself on the control's thread and returns that call's result, because
                // the hit test touches UI elements and creates the tooltip.
                if (ctrl.InvokeRequired)
                {
                    return (bool)ctrl.Invoke(new MessageCallback(this.ProcessMouseMessage), new object[] { ctrl, m });
                }

                // WM_NCMOUSEMOVE and WM_MOUSEWHEEL report the point in screen coordinates,
                // so it is converted to client coordinates.

                Point clientPt = new Point(Utilities.GetXLParam(m.LParam), Utilities.GetYLParam(m.LParam));
                // Only the non-client move and the wheel need converting. For the other messages
                // the LParam point is used as given.
                if ((m.Msg == WM_NCMOUSEMOVE || m.Msg == WM_MOUSEWHEEL) && ctrl.IsHandleCreated)
                    clientPt = ctrl.PointToClient(clientPt);

                // Always returns false, so mouse messages are never swallowed by the filter.
                return this.ProcessMouseOverElement(clientPt, ctrl);
            }

            #endregion // ProcessMouseMessage

            #region ProcessMouseOverElement

            private bool ProcessMouseOverElement(Point clientPt, Control control)
            {
                // Check primary control
                ControlUIElementBase ctrlUIElement = null;
                // Ultra controls expose a main UI element, which provides both the component role
                // and the element tree used for hit testing.
                if (control is IUltraControlElement)
                {
                    ctrlUIElement = ((IUltraControlElement)control).MainUIElement;
                }

                // Embedded controls are redirected to the control that owns
                // their owning element, so that the role information is
                // taken from the embedding control.

                if (control is IEmbeddedControl && ((IEmbeddedControl)control).OwningElement != null)
                {
                    ctrlUIElement = ((IEmbeddedControl)control).OwningElement.ControlElement;

                    // The point is carried through screen coordinates so it stays correct relative
                    // to the new control.
                    Point screenPt  = control.PointToScreen(clientPt);
                    control         = ctrlUIElement != null
                        ? ctrlUIElement.Control
                        : null;

                    // An embedded control whose owning element has no control cannot be resolved,
                    // so any tooltip is hidden.
                    if (null == control)
                    {
                        this.HideToolTip();
                        return false;
                    }

                    clientPt = control.PointToClient(screenPt);
                }

                ComponentRole componentRole = null;
                // Lookup order: the main element's ComponentRole, then ISupportAppStyling, then
                // the QueryComponentRole event, then the same event for a PropertyGrid or
                // UpDownBase container.
                if (null != ctrlUIElement)
                {
                    componentRole = ctrlUIElement.ComponentRole;
                }
                else if (control is ISupportAppStyling)
                {
                    componentRole = ((ISupportAppStyling)control).ComponentRole;
                }

                // Tack on support for Infragistics and non-Infragistics container
                // and complex composite controls that expose the ComponentRole
                // by implementing the QueryComponentRole event. We do not embed
                // ComponentRole access into the UpDownBase or PropertyGrid namely
                // to allow us to also expose it to exiting Infragistics controls.

                if (null == componentRole)
                {
                    componentRole = this.QueryComponentRole(control);

                    if (null == componentRole)
                    {
                        // Only these two container kinds get a second query. The control and point
                        // are switched to the container so the hit rectangle and tooltip refer to
                        // it.
                        IContainerControl container = control.GetContainerControl();

                        if (container is PropertyGrid || container is UpDownBase)
                        {
                            clientPt    = control.PointToScreen(clientPt);
                            control     = container as Control;
                            clientPt    = control.PointToClient(clientPt);

                            componentRole = this.QueryComponentRole(control);
                        }
                    }
                }

                // Without an enabled component role the ToolTip is hidden.

                if (null == componentRole || !componentRole.Enabled)
                {
                    this.HideToolTip();
                    return false;
                }

                // Cached per control/role pair. This call also refreshes lastSelectionFilterState
                // when the event is raised again.
                bool displayUI = this.GetRoleSelectionState(control, componentRole);

                // Read after GetRoleSelectionState so it reflects the filter state for this
                // control and role.
                ComponentRoleFilterState lastSelFilterState = this.lastSelectionFilterState;

                if (!displayUI)
                {
                    this.HideToolTip();
                    return false;
                }

                // The reusable list is cleared here, because it still holds entries from two
                // rebuilds ago.
                List<UIElement> elementList = this.tempElementList;
                elementList.Clear();

                UIElement hitElement = null;

                if (null != ctrlUIElement)
                {
                    // Collects, parent before child, every role-bearing element containing the
                    // point, so the last entry is the deepest hit.
                    RoleElementsFromPoint(ctrlUIElement, clientPt, true, elementList);

                    // An Ultra control with no role-bearing element under the point shows nothing.
                    // Non-Ultra controls skip the hit test and describe their whole client area.
                    if (elementList.Count == 0)
                    {
                        this.HideToolTip();
                        return false;
                    }

                    hitElement = elementList[elementList.Count - 1];
                }

                // The rectangle in screen coordinates serves both as part of the cache identity
                // and as the tooltip anchor.
                Rectangle clientRect = hitElement != null ? control.RectangleToScreen(hitElement.ClipRect) : control.RectangleToScreen(control.ClientRectangle);
                Type elementType = hitElement != null ? hitElement.GetType() : control.GetType();

                // While the mouse moves inside the same element, the visible tooltip already
                // matches. Returning early leaves the tooltip and key table untouched.
                if (  this.tooltip != null &&
                      this.tooltip.IsVisible &&
                      elementType == this.lastElementType &&
                      clientRect  == this.lastScreenRect &&
                      HasSameElements(elementList, this.lastElementList) )
                {
                    return false;
                }

                // Swap so the new hit list becomes the cached one and the old list is reused on
                // the next rebuild.
                this.tempElementList = this.lastElementList;
                this.lastElementList = elementList;
                // The table must be emptied before the Add calls below, since Dictionary.Add
                // throws on a duplicate key.
                this.ClearRoleCache();

                toolTipBuilder.Length = 0;

                this.lastComponentRoleName = componentRole.Name;

                // The alternate header and templates apply when the current style set does not
                // affect the component.
                bool displayFilteredComponent = (lastSelFilterState == ComponentRoleFilterState.NotAffectedByCurrentStyleSet);

                string componentRoleName = componentRole.Name;

                if (!displayFilteredComponent)
                {
                    this.toolTipBuilder.Append(SR.GetString("RoleToolTipHeader"));
                }
                else
                {
                    this.toolTipBuilder.Append(SR.GetString("RoleToolTipHeaderFiltered"));
                }

                string template = !displayFilteredComponent
                                ? SR.GetString("RoleToolTipTemplate")
                                : SR.GetString("RoleToolTipTemplateFiltered");

                // Each template is formatted with a key label and a name as its two arguments. The
                // component line always uses C.
                toolTipBuilder.AppendFormat(template, Keys.C, componentRoleName);
                this.roleKeyTable.Add(Keys.C, RoleSelectionAction.SelectComponentRole);

                int roleCount = 0;
                string lastRoleName = null;

                // Walks from the deepest element outward, so number 1 is the innermost role. Only
                // a role whose name differs from the previously listed one is added. For element
                // roles Outer, Inner, Inner, the entries are 1 Inner and 2 Outer.
                for (int i = elementList.Count - 1; i >= 0; i--)
                {
                    hitElement = elementList[i];

                    UIRole role = hitElement.UIRole;

                    if (null != role && !StyleUtilities.AreEqual(lastRoleName, role.Name))
                    {
                        lastRoleName = role.Name;

                        if (roleCount == 0)
                        {
                            this.toolTipBuilder.Append(SR.GetString("RoleToolTipPreItemSpacing"));
                        }
                        else
                        {
                            this.toolTipBuilder.Append(SR.GetString("RoleToolTipInterItemSpacing"));
                        }

                        roleCount++;

                        string roleCountAsString;

                        // The first nine roles get both a top-row and a numeric-pad key. For
                        // roleCount 3, Keys.D0 + 3 is D3 and NumPad0 + 3 is NumPad3. From the
                        // tenth role on, the entry shows a blank key and has no hotkey.
                        if (roleCount < 10)
                        {
                            roleCountAsString = roleCount.ToString();

                            Keys key = (Keys)((int)Keys.D0  + roleCount);
                            this.roleKeyTable.Add(key, role.Name);

                            key = (Keys)((int)Keys.NumPad0 + roleCount);
                            this.roleKeyTable.Add(key, role.Name);
                        }
                        else
                        {
                            roleCountAsString = " ";
                        }

                        string roleName = role.Name;
                        toolTipBuilder.AppendFormat(template, roleCountAsString, roleName);
                    }
                }

                // The F hotkey for filtering by component role is offered only in the unfiltered
                // layout.
                if (lastSelFilterState != ComponentRoleFilterState.NotAffectedByCurrentStyleSet)
                {
                    this.toolTipBuilder.Append(SR.GetString("RoleToolTipComponentFilterHeader"));
                    this.toolTipBuilder.AppendFormat(template, Keys.F, componentRoleName);
                    this.roleKeyTable.Add(Keys.F, RoleSelectionAction.FilterByComponentRole);
                }

                // The flag is saved and restored in finally, so replacing the tooltip cannot wipe
                // the freshly built key table. The flag is restored even if creating the tooltip
                // throws.
                bool currentPreventClear = this.preventRoleCacheClear;

                try
                {
                    this.preventRoleCacheClear = true;

                    // A tooltip created for a different control is discarded so the new one is
                    // owned by the control under the mouse.
                    if (this.tooltip != null && this.tooltip.OwningControl != control)
                    {
                        this.DisposeToolTip();
                    }

                    if (null == this.tooltip)
                    {
                        this.tooltip = this.CreateToolTip(control);
                    }

                    // Hiding first lets Show redisplay the tooltip at the new element's position
                    // with the new text.
                    this.tooltip.Hide();
                }
                finally
                {
                    this.preventRoleCacheClear = currentPreventClear;
                }

                // Display ---------
                this.linkToolTipText = toolTipBuilder.ToString();

                this.lastElementType = elementType;
                this.lastScreenRect = clientRect;

                // The tooltip is anchored at the top-right corner of the hit element's screen
                // rectangle.
                Point toolTipLocation = new Point(clientRect.Right, clientRect.Y);
                this.tooltip.Show(new Rectangle(toolTipLocation, Size.Empty),
                    true, true, true,
                    clientRect, true, true, this.linkEditor, this.editorOwner, null);
                return false;
            }

            #endregion // ProcessMouseOverElement

            #region QueryComponentRole

            /// <summary>
            /// A cache hit needs the same control and a live, undisposed role. When handlers
            /// returned no role, the cached target is null, so the event is raised again on every
            /// call for that control.
            /// </summary>
            internal ComponentRole QueryComponentRole(Control control)
            {
                // Reuse the component role cached for the same control as long
                // as it is still alive and not disposed.
                if (  this.lastComponentRoleControl != null &&
                      Utilities.GetWeakReferenceTarget(this.lastComponentRoleControl) == (object)control &&
                      this.lastQueryComponentRole != null &&
                      Utilities.GetWeakReferenceTarget(this.lastQueryComponentRole) != null )
                {
                    ComponentRole componentRole = Utilities.GetWeakReferenceTarget(this.lastQueryComponentRole) as ComponentRole;

                    if (componentRole != null && !componentRole.Disposed)
                    {
                        return componentRole;
                    }
                }

                QueryComponentRoleEventArgs args = new QueryComponentRoleEventArgs(control);
                QueryComponentRoleEventHandler queryComponentRoleDelegate = RoleSelectionUI.queryComponentRoleDelegate;

                if (null != queryComponentRoleDelegate)
                {
                    // Raised with a null sender. The weak references are refreshed afterwards,
                    // whatever the handlers put into the args.
                    queryComponentRoleDelegate(null, args);
                }

                this.lastComponentRoleControl = new WeakReference(control);
                this.lastQueryComponentRole = new WeakReference(args.ComponentRole);

                return args.ComponentRole;
            }

            #endregion // QueryComponentRole

            #region GetRoleSelectionState

            /// <summary>
            /// Returns the stored answer when the control and role match the previous call, without
            /// raising the event. On a miss it stores the display flag, the filter state and weak
            /// references to both objects.
            /// </summary>
            private bool GetRoleSelectionState(Control control, ComponentRole componentRole)
            {
                if ( this.lastSelectionControl != null &&
                     Utilities.GetWeakReferenceTarget(this.lastSelectionControl) == (object)control &&
                     this.lastSelectionComponentRole != null &&
                     Utilities.GetWeakReferenceTarget(this.lastSelectionComponentRole) == (object)componentRole )
                {
                    return this.lastSelectionDisplayUI;
                }

                QueryDisplayRoleUIEventArgs args = new QueryDisplayRoleUIEventArgs(control, componentRole);
                QueryDisplayRoleUIEventHandler handler = RoleSelectionUI.queryDisplayRoleUIDelegate;

                if (null != handler)
                {
                    handler(null, args);
                }

                this.lastSelectionControl       = new WeakReference(control);
                this.lastSelectionFilterState   = args.FilterState;
                this.lastSelectionDisplayUI     = args.CanDisplaySelectionUI;
                this.lastSelectionComponentRole = new WeakReference(componentRole);

                return this.lastSelectionDisplayUI;
            }

            #endregion // GetRoleSelectionState

            #region DelayProcessMouseMessage

            /// <summary>
            /// Debounces mouse input. Processing happens only after a full delay passes with no new
            /// distinct message, so fast movement keeps postponing the hit test.
            /// </summary>
            private void DelayProcessMouseMessage(Control control, Message msg)
            {
                // Prevents replicate messages from delaying message handling,
                // such as the process of moving the mouse from outside of the
                // control's area to the control, where the area receives a
                // Mouse Move of the same point as the MouseLeave.

                if (this.lastMouseMessage.Equals(msg))
                {
                    return;
                }

                // The restart needs both steps, because StartMouseTimer does nothing while a timer
                // already exists.
                this.StopMouseTimer();
                this.StartMouseTimer();

                this.lastMouseControlRef = new WeakReference(control);
                this.lastMouseMessage = msg;
            }

            #endregion // DelayProcessMouseMessage

            #region ResolveToolTipAppearance

            /// <summary>
            /// Fills only the requested properties and then clears each one's flag with XOR, which
            /// is exact because the bit was just tested as set. The alternate palette is used when
            /// the component is not affected by the current style set.
            /// </summary>
            private void ResolveToolTipAppearance(ref AppearanceData appearanceData,
                ref AppearancePropFlags requestedProperties, Control control)
            {
                bool displayUI = !(this.lastSelectionFilterState == ComponentRoleFilterState.NotAffectedByCurrentStyleSet);

                if (0 != (requestedProperties & AppearancePropFlags.BackColor))
                {
                    appearanceData.BackColor        = displayUI ? Color.FromArgb(253, 253, 253) : Color.FromArgb(253, 251, 251);
                    requestedProperties            ^= AppearancePropFlags.BackColor;
                }

                if (0 != (requestedProperties & AppearancePropFlags.BackColor2))
                {
                    appearanceData.BackColor2       = displayUI ? Color.FromArgb(235, 235, 235) : Color.FromArgb(212, 147, 147);
                    requestedProperties            ^= AppearancePropFlags.BackColor2;
                }

                if (0 != (requestedProperties & AppearancePropFlags.BackGradientStyle))
                {
                    appearanceData.BackGradientStyle = GradientStyle.Vertical;
                    requestedProperties             ^= AppearancePropFlags.BackGradientStyle;
                }

                if (0 != (requestedProperties & AppearancePropFlags.BorderColor))
                {
                    appearanceData.BorderColor      = displayUI ? Color.DarkGray : Color.FromArgb(153, 0, 0);
                    requestedProperties            ^= AppearancePropFlags.BorderColor;
                }

                if (0 != (requestedProperties & AppearancePropFlags.FontName))
                {
                    appearanceData.FontData.Name    = "Trebuchet MS";
                    requestedProperties            ^= AppearancePropFlags.FontName;
                }

                if (0 != (requestedProperties & AppearancePropFlags.FontSize))
                {
                    appearanceData.FontData.SizeInPoints = 8.25f;
                    requestedProperties            ^= AppearancePropFlags.FontSize;
                }
            }

            #endregion // ResolveToolTipAppearance

            #region RoleElementsFromPoint

            /// <summary>
            /// Recurses only into elements that contain the point. The root honors the
            /// ignoreClipping argument, while every child is tested with clipping ignored.
            /// </summary>
            private static void RoleElementsFromPoint(UIElement element, Point pt, bool ignoreClipping, List<UIElement> list)
            {
                if (  element != null &&
                      element.PointInElement(pt, false, ignoreClipping) )
                {
                    if (null != element.UIRole)
                    {
                        list.Add(element);
                    }

                    if (element.HasChildElements)
                    {
                        for (int i = 0, count = element.ChildElements.Count; i < count; i++)
                        {
                            RoleElementsFromPoint(element.ChildElements[i], pt, true, list);
                        }
                    }
                }
            }

            #endregion // RoleElementsFromPoint

            #region StartMouseTimer

            /// <summary>
            /// Creates a fresh timer only when none is running; it is disposed on its first tick or
            /// when stopped.
            /// </summary>
            private void StartMouseTimer()
            {
                if (null == timer)
                {
                    timer            = Utilities.CreateTimer();
                    timer.Tick      += new EventHandler(this.OnMouseMessageTick);
                    timer.Interval   = MouseMessageDelay;
                    timer.Enabled    = true;
                }
            }

            #endregion // StartMouseTimer

            #region StopMouseTimer

            /// <summary>
            /// The field is cleared before the old timer is stopped and disposed, so a late tick
            /// from it fails the sender check in OnMouseMessageTick.
            /// </summary>
            private void StopMouseTimer()
            {
                if (timer != null)
                {
                    System.Windows.Forms.Timer current = timer;
                    timer = null;

                    current.Tick -= new EventHandler(this.OnMouseMessageTick);
                    current.Enabled = false;
                    current.Dispose();
                }
            }

            #endregion // StopMouseTimer

            #region OnMouseMessageTick

            private void OnMouseMessageTick(object sender, EventArgs e)
            {
                // A tick from any timer other than the current one is stale and is ignored after
                // cleanup.
                bool eventInvalid = ( sender as System.Windows.Forms.Timer ) != timer;

                this.StopMouseTimer();

                if (!eventInvalid)
                {
                    // The stored message is replayed only if its control still exists and is not
                    // being disposed.
                    Control control = Utilities.GetWeakReferenceTarget(this.lastMouseControlRef) as Control;
                    this.lastMouseControlRef = null;

                    if (control != null && !control.Disposing && !control.IsDisposed)
                    {
                        this.ProcessMouseMessage(control, this.lastMouseMessage);
                    }
                }
            }

            #endregion // OnMouseMessageTick

            #endregion // Private Methods

            #region Interface Methods

            #region IMessageFilter
            // -----------------------------------------------------------------------------------

            bool IMessageFilter.PreFilterMessage(ref Message m)
            {
                // Nothing is inspected while disabled, and the filter then never consumes a
                // message.
                if (this.enabled)
                {
                    switch (m.Msg)
                    {
                        case WM_SYSKEYDOWN:
                        case 0x0100: // WM_KEYDOWN
                            {
                                // For key-down messages, WParam carries the virtual key code,
                                // which maps directly onto the Keys values used in the key table.
                                Keys key = (Keys)m.WParam.ToInt64();
                                return this.ProcessKeyDown(m.HWnd, key);
                            }
                        case WM_NCMOUSEMOVE:
                        case 0x0200: // WM_MOUSEMOVE
                        case WM_MOUSEWHEEL:
                            {
                                // IMPORTANT: Do not make a call to Utilities.FindControlAtPoint(), as we
                                // only need it in the case where there is a Popup visible above this
                                // control.

                                Control control = Control.FromChildHandle(m.HWnd);

                                if (control == null)
                                {
                                    break;
                                }

                                // Mouse messages always fall through to the final return false, so
                                // the application still receives them.
                                this.DelayProcessMouseMessage(control, m);
                                break;
                            }
                        case WM_MOUSELEAVE:
                            {
                                // Leaving the window resets everything, so re-entering rebuilds
                                // the tooltip and raises both query events again.
                                this.HideToolTip();
                                this.ClearControlReferences();
                                this.lastElementList.Clear();
                                this.tempElementList.Clear();
                                break;
                            }
                    }
                }

                return false;
            }

            // -----------------------------------------------------------------------------------
            #endregion //IMessageFilter

            #endregion // Interface Methods

            #endregion // Methods

            #region Nested Data Structures

            #region MessageCallback

            private delegate bool MessageCallback(Control control, Message msg);

            #endregion // MessageCallback

            #region RoleSelectionEditorOwner

            /// <summary>
            /// Adapter that lets the link editor draw inside the tooltip, pulling its value,
            /// editor, control and appearance from the owning filter.
            /// </summary>
            private class RoleSelectionEditorOwner : EmbeddableEditorOwnerBase
            {
                private RoleMessageFilter roleMessageFilter;

                internal RoleSelectionEditorOwner(RoleMessageFilter roleMessageFilter)
                {
                    this.roleMessageFilter = roleMessageFilter;
                }

                public override bool DesignMode
                {
                    get { return false; }
                }

                public override object GetValue(object ownerContext)
                {
                    // Returns the formatted text built by the last rebuild in
                    // ProcessMouseOverElement.
                    return this.roleMessageFilter.linkToolTipText;
                }

                public override bool ResolveAppearance(object ownerContext, ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea)
                {

                    // Handles only the element and text areas, setting the font and aligning
                    // gradients to the form. Other areas report that nothing was resolved.
                    if (area == EmbeddableEditorArea.Element || area == EmbeddableEditorArea.Text)
                    {
                        if (0 != (requestedProps & AppearancePropFlags.FontName))
                        {
                            appearance.FontData.Name    = "Verdana";
                            requestedProps             ^= AppearancePropFlags.FontName;
                        }

                        if (0 != (requestedProps & AppearancePropFlags.BackGradientAlignment))
                        {
                            appearance.BackGradientAlignment = GradientAlignment.Form;
                            requestedProps             ^= AppearancePropFlags.BackGradientAlignment;
                        }

                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

                public override System.Windows.Forms.Control GetControl(object ownerContext)
                {
                    // Returns the tooltip's control, which exists once ProcessMouseOverElement has
                    // shown a tooltip.
                    return this.roleMessageFilter.tooltip.Control;
                }

                public override EmbeddableEditorBase GetEditor(object ownerContext)
                {
                    return this.roleMessageFilter.linkEditor;
                }

                public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
                {
                    return null;
                }
            }

            #endregion // RoleSelectionEditorOwner

            #endregion // Nested Data Structures
        }

        #endregion // RoleMessageFilter

        #endregion // Nested Data Structures
    }
}
