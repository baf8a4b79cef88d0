using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class UltraToolbarsManager
	{
		// The state, construction and activation of the subclasser of the form the manager is on;
		// its message handling is in WndProcImpl.
		private partial class FormSubClasser
		{
			#region Member Variables

			private UltraToolbarsManager toolbarsManager;
			private Form form;
			private bool active;
			private bool assignHandleNeeded;

			private bool needsLayoutWhenRestored;
			private bool correctFormSizeInWindowPosChanging;
			private int performAutoScaleBaseSizeCheckCount;
			private int correctFormSizeInWindowPosChangingCount;
			private FormWindowState lastWindowStateInWM_WINDOWPOSCHANGING;
			private bool nextSizeChangeIndicatesFormRestoringWindowBounds;
			private int windowHeightCorrectionAfterRestore;
			private bool isCaptionBitStrippedFromStyle;
			private bool areStyleBitsBeingRemoved;
			private bool areStyleBitsBeingReAdded;
			private bool inWMCreate;
			private bool restoringFromMinimizedState;
			private bool processingWM_WINDOWPOSCHANGED;

			// Set when deactivation waits until the window is destroyed.
			private bool delayDeactiveUntilDestroyed;

			private bool correctFormSizeInNCCalcSize = true;

			#endregion Member Variables

			#region Constructor

			internal FormSubClasser(UltraToolbarsManager toolbarsManager, Form form, IntPtr handle)
			{
				this.toolbarsManager = toolbarsManager;
				this.form = form;

				// The window is subclassed before active is set, so messages that arrive while the
				// handle is assigned still see it inactive.
				this.AssignHandle(handle);
				this.active = true;
				this.needsLayoutWhenRestored = form.WindowState == FormWindowState.Minimized;
			}

			#endregion Constructor

			#region Activate

			internal void Activate()
			{
				this.active = true;

				// The handle is assigned again when it was recreated while inactive.
				if (this.assignHandleNeeded && this.form.IsHandleCreated)
				{
					this.assignHandleNeeded = false;
					this.AssignHandle(this.form.Handle);
				}

				this.UpdateWindowFrame();
			}

			#endregion Activate

			#region Deactivate

			internal void Deactivate(bool delayUntilDestroyed)
			{
				if (delayUntilDestroyed)
				{
					this.delayDeactiveUntilDestroyed = true;
					return;
				}

				this.active = false;
				this.UpdateWindowFrame();
				this.delayDeactiveUntilDestroyed = false;
			}

			#endregion Deactivate

			#region UpdateWindowFrame

			// Makes the window recalculate its non-client area.
			private void UpdateWindowFrame()
			{
				if (this.form == null || this.form.Disposing || this.toolbarsManager.isDisposing || !this.form.IsHandleCreated)
					return;

				// SetWindowPos is not called in the middle of WM_CREATE.
				if (this.inWMCreate)
					return;

				NativeWindowMethods.SetWindowPosApi(this.Handle, IntPtr.Zero, 0, 0, 0, 0,
					NativeWindowMethods.SWP_NOMOVE | NativeWindowMethods.SWP_NOSIZE | NativeWindowMethods.SWP_NOZORDER |
					NativeWindowMethods.SWP_NOACTIVATE | NativeWindowMethods.SWP_FRAMECHANGED | NativeWindowMethods.SWP_NOOWNERZORDER |
					NativeWindowMethods.SWP_DRAWFRAME);
			}

			#endregion UpdateWindowFrame

			#region WndProc

			[SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
			protected override void WndProc(ref Message m)
			{
				this.WndProcImpl(ref m);
			}

			#endregion WndProc

			#region Properties

			// Reading this uses up one pending size fix, so it is read once per WM_WINDOWPOSCHANGING.
			private bool ShouldFixSizeOnNextWindowPosChanging
			{
				get
				{
					if (this.correctFormSizeInWindowPosChangingCount > 0)
					{
						this.correctFormSizeInWindowPosChangingCount--;
						return true;
					}

					if (this.performAutoScaleBaseSizeCheckCount > 0)
					{
						this.performAutoScaleBaseSizeCheckCount--;

						try
						{
							// The form empties autoScaleBaseSize while it initializes or scales;
							// its size is then left alone.
							System.Reflection.FieldInfo fieldInfo = typeof(Form).GetField("autoScaleBaseSize",
								System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

							if (fieldInfo != null && false == ((Size)fieldInfo.GetValue(this.form)).IsEmpty)
								return true;
						}
						catch
						{
						}
					}

					return false;
				}
			}

			private IDesignerHost DesignerHost
			{
				get
				{
					ISite site = this.form.Site;
					return null == site ? null : (IDesignerHost)site.GetService(typeof(IDesignerHost));
				}
			}

			private bool DesignMode
			{
				get
				{
					ISite site = this.form.Site;
					return null != site && site.DesignMode;
				}
			}

			private bool IsDesignerLoading
			{
				get
				{
					IDesignerHost host = this.DesignerHost;
					return null != host && host.Loading;
				}
			}

			// In the designer the form's own type is the designed form's base; at run time its parent type is.
			private Type FormBaseType
			{
				get
				{
					ISite site = this.form.Site;
					Type type = this.form.GetType();

					if (null != site && site.DesignMode)
						return type;

					return type.BaseType;
				}
			}

			// True when the manager was put on a base form of the form being shown.
			private bool IsManagerDefinedOnBaseForm
			{
				get { return this.toolbarsManager.dockWithinContainerBaseType != this.FormBaseType; }
			}

			private bool FormHasMenu
			{
				get
				{
					if (!this.form.TopLevel)
						return false;

					Menu menu = this.form.Menu;
					return null != menu && menu.MenuItems.Count > 0;
				}
			}

			#endregion Properties

			#region GetNonClientSize

			// The size of the caption and borders that the window's style adds around a client size.
			private Size GetNonClientSize(Size clientSize)
			{
				NativeWindowMethods.RECT rect = new NativeWindowMethods.RECT(0, 0, clientSize.Width, clientSize.Height);

				try
				{
					int styles = (int)NativeWindowMethods.GetWindowLong(this.form.Handle, NativeWindowMethods.GWL_STYLE).ToInt64();
					int extendedStyles = (int)NativeWindowMethods.GetWindowLong(this.form.Handle, NativeWindowMethods.GWL_EXSTYLE).ToInt64();

					NativeWindowMethods.AdjustWindowRectExApi(ref rect, styles, this.FormHasMenu, extendedStyles);
				}
				catch (System.Security.SecurityException)
				{
					return Size.Empty;
				}

				Size size = rect.Rect.Size;
				return new Size(size.Width - clientSize.Width, size.Height - clientSize.Height);
			}

			#endregion GetNonClientSize
		}
	}
}
