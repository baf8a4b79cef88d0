/*
 * Links a WinForms control to gesture support and to styling for gesture elements. Create first
 * tries GestureManagerUnsafe.Create when the OS reports any touch support, and falls back to a
 * plain GestureManager when that is unavailable or throws, so StyleInfo can still be reached.
 * StyleInfo lazily builds one GestureElementStyleInfo from the control's ComponentRole, and the
 * two role properties delegate to it. Dispose only drops the control reference.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

using Infragistics.Win.AppStyling;
namespace Infragistics.Win.Touch
{
    /// <summary>
    /// Provides support for Windows 7 touch gestures.
    /// </summary>
    internal class GestureManager : IDisposable
    {
        #region Private Members
        /// <summary>
        /// Set non-null by the constructor and cleared by Dispose; after that, Consumer resolves to
        /// null and StyleInfo can no longer be created.
        /// </summary>
        Control control;
        /// <summary>
        /// Created on the first StyleInfo read that finds an IUltraControl, then reused, so its
        /// role cache survives across calls.
        /// </summary>
        GestureElementStyleInfo styleInfo;
        #endregion //Private Members
        #region Constructor
        internal GestureManager(Control control)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }
            this.control = control;
        }
        #endregion //Constructor
        #region Properties
        internal Control Control
        {
            get { return this.control; }
        }
        /// <summary>
        /// Prefers the control itself, then the Ultra control that owns it through GetUltraControl;
        /// null when neither implements IGestureConsumer.
        /// </summary>
        internal IGestureConsumer Consumer
        {
            get
            {
                IGestureConsumer consumer = this.control as IGestureConsumer;
                if (consumer != null) return consumer;

                UltraControlBase uc = GetUltraControl(this.control);
                return uc as IGestureConsumer;
            }
        }

        /// <summary>
        /// Stays null, and is retried on the next read, while the control is not an IUltraControl.
        /// </summary>
        internal GestureElementStyleInfo StyleInfo
        {
            get
            {
                if (this.styleInfo == null)
                {
                    IUltraControl ctl = this.Control as IUltraControl;
                    if (ctl != null)
                        this.styleInfo = new GestureElementStyleInfo(ctl.ComponentRole);
                }

                return this.styleInfo;
            }
        }

        #endregion //Properties
        #region Methods

        #region Base Class Overrides

        #region Create
        internal static GestureManager Create(Control control)
        {
            GestureManager touchGestureManager = null;
            // The OS-specific manager is attempted only for Flicks or Gestures support.
            if (TouchSupportLevel != TouchSupportLevel.None)
            {
                try
                {
                    // Any exception from the OS-specific path is swallowed, and the fallback below
                    // is used instead.
                    touchGestureManager = GestureManagerUnsafe.Create(control);
                }
                catch
                {
                    // This failed for some reason, just create a standard touch manager
                }
            }

            // Even if the touch manager was not created, we still need a GestureManager object so we can use its 
            // StyleInfo property getter to get styles for the elements. Otherwise, they will always use the hard 
            // coded defaults which can't be changed by the developer.
            if (touchGestureManager == null)
                touchGestureManager = new GestureManager(control);

            return touchGestureManager;
        }
        #endregion //Create

        #region Dispose
        /// <summary>
        /// Virtual so derived managers can extend cleanup; the explicit IDisposable implementation
        /// routes to it.
        /// </summary>
        public virtual void Dispose()
        {
            this.control = null;
        }
        void IDisposable.Dispose()
        {
            this.Dispose();
        }
        #endregion //Dispose
        #endregion //Base Class Overrides
        #region Static Methods
        #region TouchSupportLevel
        /// <summary>
        /// Decided from the OS version alone. Examples: 5.1 gives None, 6.0 gives Flicks, 6.1 gives
        /// Gestures, and 10.0 gives Gestures through the Major &gt; 6 branch.
        /// </summary>
        internal static TouchSupportLevel TouchSupportLevel
        {
            get
            {
                // Gestures need Windows 7 or later; Vista only supports flicks
                Version version = Environment.OSVersion.Version;

                if (version.Major < 6)
                    return TouchSupportLevel.None;
                else if (version.Major > 6)
                    return TouchSupportLevel.Gestures;

                int minor = version.Minor;

                if (minor == 0)
                    return TouchSupportLevel.Flicks;
                else
                    return TouchSupportLevel.Gestures;
            }
        }
        #endregion //TouchSupportLevel
        #region GetUltraControl
        /// <summary>
        /// Returns the control itself when it is an UltraControlBase; otherwise, for an
        /// IUltraControlElement, the UltraControl of its MainUIElement. It returns null for a null
        /// control or any other control type.
        /// </summary>
        internal static UltraControlBase GetUltraControl(Control control)
        {
            {
                UltraControlBase uc = control as UltraControlBase;
                if (uc != null) return uc;
            }
            {
                IUltraControlElement eControl = control as IUltraControlElement;
                if (eControl == null) return null;

                UIElement ele = eControl.MainUIElement;
                return ele.UltraControl as UltraControlBase;
            }
        }
        #endregion
        #endregion //Static Methods
        #region UIRoles
        internal UIRole PressAndHoldIndicatorRole
        {
            get
            {
                return this.StyleInfo.GetRole(typeof(PressAndHoldIndicatorUIElement));
            }
        }

        internal UIRole DragSelectionRectangleRole
        {
            get
            {
                return this.StyleInfo.GetRole(typeof(SelectionRectangleUIElement));
            }
        }
        #endregion //UIRoles
        #endregion //Methods
    }
}
