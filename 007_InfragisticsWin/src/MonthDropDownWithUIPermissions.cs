/*
 * Provides the month drop-down used by a DateTimeEditor, adding a window border, custom left-click
 * handling and a UI Automation provider. The provider is served only while coded UI testing
 * automation is enabled. When it is, WndProc answers root-object WM_GETOBJECT requests with a
 * provider from a lazily created stub. The stub exposes the drop-down as a Calendar that is its
 * own fragment root, with no parent and no hit-tested children. A left button press runs default
 * processing first and then raises OnMouseDown only if the control is still alive, enabled and the
 * mouse buttons are unchanged.
 */
using System;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Automation;
using System.Drawing;


namespace Infragistics.Win
{
    [ToolboxItem(false),
    System.Runtime.InteropServices.ComVisible(false)]
    public class MonthDropDownWithUIPermissions : MonthDropDown, Infragistics.Win.UIAutomation.IProvideUIAutomation
    {
		/// <summary>
		/// Created on the first read of UIAutomationProvider while automation is enabled and then
		/// reused, so repeated WM_GETOBJECT requests get the provider of the same stub.
		/// </summary>
		private MonthDropDownUIAProviderStub uiAutomationProviderStub;

		private const int WS_BORDER = 0x00800000;

		private const int WM_LBUTTONDOWN = 0x0201;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
        public System.Windows.Automation.Provider.IRawElementProviderFragment UIAutomationProvider
        {
            get
            {
                // Returning null here makes WndProc skip its own WM_GETOBJECT handling and pass
                // the message to base.WndProc.
                if (!UltraControlBase.UIAutomationForCodedUITestingEnabled)
                {
                    return null;
                }

                if (this.uiAutomationProviderStub == null)
                {
                    // The stub always wraps this control, whatever context is passed; an override
                    // of the virtual factory can supply a different stub.
                    this.uiAutomationProviderStub = CreateUIAutomationProvider(this);
                }

                return this.uiAutomationProviderStub.Provider;
            }
        }

        public virtual MonthDropDownUIAProviderStub CreateUIAutomationProvider(object context)
        {
            return new MonthDropDownUIAProviderStub(this);
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="MonthDropDownWithUIPermissions"/> class.
        /// </summary>
        /// <param name="editor">The <see cref="DateTimeEditor"/> control that owns this drop down.</param>
        public MonthDropDownWithUIPermissions( DateTimeEditor editor )
            : base(editor)
        {
        }

		#region CreateParams

		/// <summary>
		/// Returns the required creation parameters when the window handle is created.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams createParams = base.CreateParams;

				// ORs the Win32 border style bit into whatever style the base class builds, so the
				// drop-down window gets a thin border.
				createParams.Style |= WS_BORDER;

				return createParams;
			}
		}
		#endregion //CreateParams
		#region WndProc
		/// <summary>
		/// Processes Windows messages.
		/// </summary>
		/// <param name="m">The Windows <see cref="System.Windows.Forms.Message"/> to process.</param>
		protected override void WndProc( ref System.Windows.Forms.Message m )
		{
			switch ( m.Msg )
			{
				case NativeWindowMethods.WM_GETOBJECT:
                {
                    // Only the UI Automation root object id is answered here, and only when a
                    // provider exists; any other object id breaks out to base.WndProc below.
                    if ((int)m.LParam.ToInt64() == AutomationInteropProvider.RootObjectId && this.UIAutomationProvider != null)
                    {
                        UIAutomation.Utilities.VerifyAutomationCache();

                        m.Result = AutomationInteropProvider.ReturnRawElementProvider(
                            m.HWnd,
                            m.WParam,
                            m.LParam,
                            (IRawElementProviderSimple)this.UIAutomationProvider);

                        return;
                    }
                }

                // The break reaches the base.WndProc call after the switch, the only way that call
                // is reached because every other case returns.
                break;

				case WM_LBUTTONDOWN:
				{
					// The button state is captured before default processing so it can be compared
					// afterwards. If the buttons changed while DefWndProc ran, for example because
					// the button was released, no MouseDown is raised.
					MouseButtons btn = Control.MouseButtons;
					this.DefWndProc( ref m );
					// The control can be disposed during default processing, and raising events on
					// it then must be avoided.
					if (this.IsDisposed)
						return;
					if (Control.MouseButtons == btn && this.Enabled)
						this.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, Utilities.GetXLParam(m.LParam), Utilities.GetYLParam(m.LParam), 0));
					return;
				}
				default:
					base.WndProc( ref m );
					return;
			}

			base.WndProc( ref m );
		}
		#endregion //WndProc

        public class MonthDropDownUIAProviderStub : UIAutomation.Stubs.FragmentRootUIAProviderStub
        {
            public MonthDropDownUIAProviderStub(MonthDropDown monthDropDown)
                : base(monthDropDown)
            {
                if (monthDropDown == null)
                {
                    throw new ArgumentNullException("monthDropDown");
                }
            }

            public MonthDropDown MonthDropDown
            {
                get { return this.Context as MonthDropDown; }
            }

            /// <summary>
            /// Hit testing resolves to no element, so automation clients find no children of the
            /// calendar by point.
            /// </summary>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment ElementProviderFromPoint(Point clientPoint)
            {
                return null;
            }

            protected override string CreateAutomationId()
            {
                return "MonthDropDown";
            }

            public override System.Drawing.Rectangle GetBoundingRectangle()
            {
                Control ctrl = this.MonthDropDown;

                if (ctrl != null && !ctrl.Disposing && !ctrl.IsDisposed)
                {
                    // Bounds are relative to the parent's client area, so the parent converts them
                    // to the screen coordinates that UI Automation expects.
                    return ctrl.Parent.RectangleToScreen(ctrl.Bounds);
                }

                return Rectangle.Empty;
            }

            public override System.Windows.Automation.ControlType GetControlType()
            {
                return ControlType.Calendar;
            }

            public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                // The drop-down is its own fragment root, which matches GetParent returning null.
                return (IRawElementProviderFragmentRoot)(object)this.Provider;
            }

            protected override bool GetIsContentElement()
            {
                return true;
            }

            protected override bool GetIsControlElement()
            {
                return true;
            }

            protected override bool GetIsEnabled()
            {
                return this.MonthDropDown.Enabled;
            }

            protected override bool GetIsKeyboardFocusable()
            {
                return this.MonthDropDown.CanFocus;
            }

            protected override System.Windows.Forms.Control GetMarshallingControl()
            {
                return this.MonthDropDown;
            }

            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetParent()
            {
                return null;
            }
        }
    }
}
