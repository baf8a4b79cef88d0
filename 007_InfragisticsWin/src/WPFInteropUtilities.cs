/*
 * Lets WinForms code find and query the WPF window that hosts it, without a compile-time WPF
 * reference, by finding WPF and WindowsFormsIntegration types through reflection over the
 * assemblies already loaded in the AppDomain. The loaded assemblies are scanned once, and each WPF
 * type is looked up lazily and cached in a static field. GetWpfWindow climbs to the root WinForms
 * control; when that root is a WinFormsAdapter, it asks WPF for the Window around the adapter's
 * host. The other methods build on that window, or on the active one, to check activation, topmost
 * style and owner chains, or to set ownership. Public methods assert member-access reflection when
 * Utilities.CanAssert allows, and turn a SecurityException into null, false or a silent return.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public static class WPFInteropUtilities
	{
		/// <summary>
		/// File names compared with each loaded assembly's manifest module name during the one-time
		/// scan.
		/// </summary>
		private const string PRESENTATIONCORE = "PresentationCore.dll";
		private const string PRESENTATIONFRAMEWORK = "PresentationFramework.dll";
		private const string WINDOWSBASE = "WindowsBase.dll";
		private const string WINDOWSFORMSINTEGRATION = "WindowsFormsIntegration.dll";
		/// <summary>
		/// Full type names passed to Assembly.GetType on the matching assembly.
		/// </summary>
		private const string WINDOW = "System.Windows.Window";
		private const string APPLICATION = "System.Windows.Application";
		private const string FOCUSMANAGER = "System.Windows.Input.FocusManager";
		private const string DEPENDENCYOBJECT = "System.Windows.DependencyObject";
		private const string WINDOWINTEROPHELPER = "System.Windows.Interop.WindowInteropHelper";
		private const string WINFORMSADAPTER = "System.Windows.Forms.Integration.WinFormsAdapter";
		private const string WINDOWSFORMSHOST = "System.Windows.Forms.Integration.WindowsFormsHost";

		/// <summary>
		/// Set on the first access of any assembly property, so the scan runs only once; an
		/// assembly loaded after that scan stays null for the life of the AppDomain.
		/// </summary>
		private static bool assembliesResolved;
		private static Assembly assemblyPresentationCore;
		private static Assembly assemblyPresentationFramework;
		private static Assembly assemblyWindowsBase;
		private static Assembly assemblyWindowsFormsIntegration;
		private static Type typeWindow;
		private static Type typeApplication;
		private static Type typeFocusManager;
		private static Type typeDependencyObject;
		private static Type typeWindowInteropHelper;
		private static Type typeWindowsFormsHost;
		private static Type typeWinFormsAdapter;

		/// <summary>
		/// Each assembly accessor triggers the one-time scan before returning the cached field,
		/// which may be null.
		/// </summary>
		private static Assembly AssemblyPresentationCore
		{
			get
			{
				WPFInteropUtilities.ResolveWpfAssemblies();
				return assemblyPresentationCore;
			}
		}

		private static Assembly AssemblyPresentationFramework
		{
			get
			{
				WPFInteropUtilities.ResolveWpfAssemblies();
				return assemblyPresentationFramework;
			}
		}

		private static Assembly AssemblyWindowsBase
		{
			get
			{
				WPFInteropUtilities.ResolveWpfAssemblies();
				return assemblyWindowsBase;
			}
		}

		private static Assembly AssemblyWindowsFormsIntegration
		{
			get
			{
				WPFInteropUtilities.ResolveWpfAssemblies();
				return assemblyWindowsFormsIntegration;
			}
		}

		private static Type TypeApplication
		{
			get
			{
				// A null cache means not found yet, so the lookup is retried on every access; it
				// can only succeed if the scan found the assembly.
				if (typeApplication == null)
				{
					Assembly asm = AssemblyPresentationFramework;

					if (asm != null)
						typeApplication = asm.GetType(WPFInteropUtilities.APPLICATION);
				}

				return typeApplication;
			}
		}

		private static Type TypeWindow
		{
			get
			{
				if (typeWindow == null)
				{
					Assembly asm = AssemblyPresentationFramework;

					if (asm != null)
						typeWindow = asm.GetType(WPFInteropUtilities.WINDOW);
				}

				return typeWindow;
			}
		}

		private static Type TypeFocusManager
		{
			get
			{
				if (typeFocusManager == null)
				{
					Assembly asm = AssemblyPresentationCore;

					if (asm != null)
						typeFocusManager = asm.GetType(WPFInteropUtilities.FOCUSMANAGER);
				}

				return typeFocusManager;
			}
		}

		private static Type TypeDependencyObject
		{
			get
			{
				if (typeDependencyObject == null)
				{
					Assembly asm = AssemblyWindowsBase;

					if (asm != null)
						typeDependencyObject = asm.GetType(WPFInteropUtilities.DEPENDENCYOBJECT);
				}

				return typeDependencyObject;
			}
		}

		private static Type TypeWindowInteropHelper
		{
			get
			{
				if (typeWindowInteropHelper == null)
				{
					Assembly asm = AssemblyPresentationFramework;

					if (asm != null)
						typeWindowInteropHelper = asm.GetType(WPFInteropUtilities.WINDOWINTEROPHELPER);
				}

				return typeWindowInteropHelper;
			}
		}

		private static Type TypeWindowsFormsHost
		{
			get
			{
				if (typeWindowsFormsHost == null)
				{
					Assembly asm = AssemblyWindowsFormsIntegration;

					if (asm != null)
						typeWindowsFormsHost = asm.GetType(WPFInteropUtilities.WINDOWSFORMSHOST);
				}

				return typeWindowsFormsHost;
			}
		}

		private static Type TypeWinFormsAdapter
		{
			get
			{
				if (typeWinFormsAdapter == null)
				{
					Assembly asm = AssemblyWindowsFormsIntegration;

					if (asm != null)
						typeWinFormsAdapter = asm.GetType(WPFInteropUtilities.WINFORMSADAPTER);
				}

				return typeWinFormsAdapter;
			}
		}

		/// <summary>
		/// Fills the four assembly fields from AppDomain.CurrentDomain.GetAssemblies(); a field
		/// stays null when its assembly isn't loaded.
		/// </summary>
		private static void ResolveWpfAssemblies()
		{
			if (assembliesResolved)
				return;

			// Set before the try block, so a scan that throws SecurityException is not repeated.
			assembliesResolved = true;

			try
			{
				ReflectionPermission reflectionPermission = new ReflectionPermission(ReflectionPermissionFlag.MemberAccess);

				if (Utilities.CanAssert)
					reflectionPermission.Assert();

				foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
				{
					// Stops early once all four assemblies are found; later duplicates are never
					// examined.
					if (null != assemblyPresentationCore && null != assemblyPresentationFramework && null != assemblyWindowsBase && null != assemblyWindowsFormsIntegration)
						break;

					// Matches on the module file name, so any loaded assembly whose manifest
					// module has one of these names is taken.
					switch (asm.ManifestModule.Name)
					{
						case WPFInteropUtilities.PRESENTATIONCORE: assemblyPresentationCore = asm; break;
						case WPFInteropUtilities.PRESENTATIONFRAMEWORK: assemblyPresentationFramework = asm; break;
						case WPFInteropUtilities.WINDOWSBASE: assemblyWindowsBase = asm; break;
						case WPFInteropUtilities.WINDOWSFORMSINTEGRATION: assemblyWindowsFormsIntegration = asm; break;
					}
				}
			}
			catch (System.Security.SecurityException)
			{
			}
		}

		/// <summary>
		/// Returns the WPF Window on which the specified control is hosted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static object GetWpfWindow(System.Windows.Forms.Control control)
		{
			// Null control or no loaded WPF Window type both yield null before any reflection.
			if (null == control)
				return null;

			Type tWindow = WPFInteropUtilities.TypeWindow;

			if (tWindow == null)
				return null;

			try
			{
				ReflectionPermission reflectionPermission = new ReflectionPermission(ReflectionPermissionFlag.MemberAccess);

				if (Utilities.CanAssert)
					reflectionPermission.Assert();

				// Find the top most ancestor of the control
				System.Windows.Forms.Control topMostAncestor = control;
				// Walks up through Utilities.GetParent until it returns null; the last non-null
				// control is the root.
				System.Windows.Forms.Control cParent = Utilities.GetParent(topMostAncestor);

				while (null != cParent)
				{
					topMostAncestor = cParent;
					cParent = Utilities.GetParent(topMostAncestor);
				}

				Type topMostAncestorType = topMostAncestor.GetType();

				// Is the top most ancestor a WinFormsAdapter?
				if (topMostAncestorType.FullName == WPFInteropUtilities.WINFORMSADAPTER)
				{
					// Reads the adapter's non-public instance field "_host" by name; the result is
					// passed to Window.GetWindow below.
					object _host = topMostAncestorType.InvokeMember("_host", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField, null, topMostAncestor, null);

					if (null == _host)
						return null;

					// GetWindow is a public static method on Window, so the receiver passed to
					// Invoke is null.
					MethodInfo mi = tWindow.GetMethod("GetWindow");
					object outValue = mi.Invoke(null, new object[] { _host });
					return outValue;
				}

				// A root that isn't a WinFormsAdapter means the control is not hosted in WPF this
				// way.
				return null;
			}
			catch (System.Security.SecurityException)
			{
				return null;
			}
		}

		/// <summary>
		/// Returns true if the Window on which the specified control is hosted is active.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static bool IsControlOnActiveWpfWindow(System.Windows.Forms.Control control, bool checkOwnedForms = false)
		{
			try
			{
				ReflectionPermission reflectionPermission = new ReflectionPermission(ReflectionPermissionFlag.MemberAccess);

				if (Utilities.CanAssert)
					reflectionPermission.Assert();

				Type tWindow = WPFInteropUtilities.TypeWindow;

				if ( tWindow == null )
					return false;

				// GetWpfWindow does its own null checks, so a null control ends up returning false
				// here.
				object window = WPFInteropUtilities.GetWpfWindow(control);

				if (null != window)
				{
					// IsActive is read via InvokeMember because the Window type is only known at
					// run time.
					bool isActive = (bool)tWindow.InvokeMember("IsActive", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty, null, window, null);

					if (isActive)
						return true;

					// An inactive window still counts when checkOwnedForms is set and the
					// foreground window's owner chain reaches it.
					if (checkOwnedForms)
						return IsActiveFormOwned(window);
				}

				return false;
			}
			catch (System.Security.SecurityException)
			{
				return false;
			}
		}

		/// <summary>
		/// Returns true if the Window on which the specified control is hosted is topmost.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static bool IsControlOnTopMostWindow(System.Windows.Forms.Control control)
		{
			try
			{
				ReflectionPermission reflectionPermission = new ReflectionPermission(ReflectionPermissionFlag.MemberAccess);

				if (Utilities.CanAssert)
					reflectionPermission.Assert();

				IntPtr hwnd = GetWpfWindowHandle(control);

				if (IntPtr.Zero != hwnd)
				{
					// -20 is GWL_EXSTYLE; the extended style bits are tested for the topmost flag.
					IntPtr exstyle = NativeWindowMethods.GetWindowLong(hwnd, -20);
					return NativeWindowMethods.AreBitsPresent(exstyle, 8);	// WS_EX_TOPMOST
				}
				else
					return false;
			}
			catch (System.Security.SecurityException)
			{
				return false;
			}
		}

		/// <summary>
		/// Adds the specified handler to the event on the event target using reflection.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void AddEventHanderViaReflection(object eventTarget, String eventName, object handlerTarget, String handlerMethod, BindingFlags bindingFlags,
			Type[] paramTypes = null, ParameterModifier[] paramModifiers = null)
		{
			try
			{
				ReflectionPermission reflectionPermission = new ReflectionPermission(ReflectionPermissionFlag.MemberAccess);

				if (Utilities.CanAssert)
					reflectionPermission.Assert();

				// If the event or method isn't found, the null lookup result makes the following
				// calls throw; only SecurityException is caught here.
				Type nativeType = eventTarget.GetType();
				EventInfo eventInfo = nativeType.GetEvent(eventName);

				// Explicit parameter types pick one overload when the handler name is overloaded;
				// without them, GetMethod is called by name alone.
				MethodInfo method = paramTypes == null
					? handlerTarget.GetType().GetMethod(handlerMethod, bindingFlags)
					: handlerTarget.GetType().GetMethod(handlerMethod, bindingFlags, null, paramTypes, paramModifiers);

				Delegate handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, handlerTarget, method);
				eventInfo.AddEventHandler(eventTarget, handler);
			}
			catch (System.Security.SecurityException)
			{
			}
		}

		/// <summary>
		/// Removes the specified handler from the event on the event target using reflection.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void RemoveEventHanderViaReflection(object eventTarget, String eventName, object handlerTarget, String handlerMethod, BindingFlags bindingFlags,
			Type[] paramTypes = null, ParameterModifier[] paramModifiers = null)
		{
			try
			{
				ReflectionPermission reflectionPermission = new ReflectionPermission(ReflectionPermissionFlag.MemberAccess);

				if (Utilities.CanAssert)
					reflectionPermission.Assert();

				Type nativeType = eventTarget.GetType();
				EventInfo eventInfo = nativeType.GetEvent(eventName);

				MethodInfo method = paramTypes == null
					? handlerTarget.GetType().GetMethod(handlerMethod, bindingFlags)
					: handlerTarget.GetType().GetMethod(handlerMethod, bindingFlags, null, paramTypes, paramModifiers);

				// Removal works with a freshly created delegate because delegate equality compares
				// target and method, so it matches the one added earlier.
				Delegate handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, handlerTarget, method);
				eventInfo.RemoveEventHandler(eventTarget, handler);
			}
			catch (System.Security.SecurityException)
			{
			}
		}

		/// <summary>
		/// Returns the currently active WinForms control - may be a child usercontrol - if any.
		/// foundWpfWindow returns whether an active WPF window was found.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.Windows.Forms.Control GetActiveWinFormsControl(out bool foundWpfWindow)
		{
			// Assigned first so every early return, including the SecurityException path, leaves
			// the out value defined.
			foundWpfWindow = false;

			try
			{
				ReflectionPermission reflectionPermission = new ReflectionPermission(ReflectionPermissionFlag.MemberAccess);

				if (Utilities.CanAssert)
					reflectionPermission.Assert();

				Type tFocusManager = WPFInteropUtilities.TypeFocusManager;
				Type tDependencyObject = WPFInteropUtilities.TypeDependencyObject;
				Type tWindowsFormsHost = WPFInteropUtilities.TypeWindowsFormsHost;
				Type tWinFormsAdapter = WPFInteropUtilities.TypeWinFormsAdapter;

				// All four types must be found; otherwise the result is null and foundWpfWindow
				// stays false.
				if (tFocusManager == null || tDependencyObject == null || tWinFormsAdapter == null || tWindowsFormsHost == null)
					return null;

				object activeWpfWindow = WPFInteropUtilities.GetActiveWpfWindow();

				if (activeWpfWindow == null)
					return null;

				// Set once an active window exists, even if no WinForms control turns out to have
				// focus.
				foundWpfWindow = true;

				// Selects the GetFocusedElement overload taking a DependencyObject, then asks
				// which element has focus in the active window.
				MethodInfo mi = tFocusManager.GetMethod("GetFocusedElement", BindingFlags.Static | BindingFlags.Public, null, new Type[] { tDependencyObject }, new ParameterModifier[0]);
				object focusedElement = mi.Invoke(null, new object[] { activeWpfWindow });

				if (focusedElement == null)
					return null;

				Type focusedElementType = focusedElement.GetType();

				// Exact type or subclass of either host type counts, so derived host classes are
				// handled.
				if (focusedElementType == tWindowsFormsHost || focusedElementType.IsSubclassOf(tWindowsFormsHost) ||
					focusedElementType == tWinFormsAdapter || focusedElementType.IsSubclassOf(tWinFormsAdapter))
				{
					PropertyInfo pi = focusedElementType.GetProperty("Child", BindingFlags.Instance | BindingFlags.Public);
					System.Windows.Forms.Control control = pi.GetValue(focusedElement, null) as System.Windows.Forms.Control;

					// Descends through nested ActiveControl chains: a form whose ActiveControl is
					// a UserControl whose ActiveControl is a TextBox yields the TextBox; the walk
					// stops at the first null ActiveControl or non-container.
					while (control is System.Windows.Forms.IContainerControl)
					{
						System.Windows.Forms.Control ac = ((System.Windows.Forms.IContainerControl)control).ActiveControl;

						if (ac == null)
							break;

						control = ac;
					}

					return control;
				}

				return null;
			}
			catch (System.Security.SecurityException)
			{
				return null;
			}
		}

		private static object CreateWindowInteropHelper(object window)
		{
			Type tWindowInteropHelper = WPFInteropUtilities.TypeWindowInteropHelper;
			Type tWindow = WPFInteropUtilities.TypeWindow;

			if (tWindowInteropHelper == null || tWindow == null)
				return null;

			// Wraps the window in a WindowInteropHelper through its constructor, which takes the
			// window.
			return Activator.CreateInstance(tWindowInteropHelper, new object[] {window});
		}

		/// <summary>
		/// Returns the WPF window handle of the specified control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static IntPtr GetWpfWindowHandle(System.Windows.Forms.Control control)
		{
			object window = GetWpfWindow(control);
			return GetHandle(window);
		}

		/// <summary>
		/// Makes the WPF window hosting the specified control the owner of the specified form.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static bool SetWindowAsOwner(System.Windows.Forms.Control hostControl, System.Windows.Forms.Form childForm)
		{
			IntPtr hwnd = GetWpfWindowHandle(hostControl);

			if (IntPtr.Zero != hwnd)
			{
				
				// -8 is GWLP_HWNDPARENT; writing the WPF window handle there makes it the owner of
				// the form's native window. Reading childForm.Handle creates that handle if
				// needed.
				NativeWindowMethods.SetWindowLong(childForm.Handle, -8, hwnd);
				return true;
			}

			return false;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private static IntPtr GetHandle(object window)
		{
			// A null window, a missing helper type or a missing Handle property all give
			// IntPtr.Zero.
			if (null != window)
			{
				object wih = CreateWindowInteropHelper(window);

				if (null != wih)
				{
					Type tWindowInteropHelper = WPFInteropUtilities.TypeWindowInteropHelper;
					PropertyInfo windowHandlePI = tWindowInteropHelper.GetProperty("Handle", BindingFlags.Instance | BindingFlags.Public);

					if (null != windowHandlePI)
						return (IntPtr)windowHandlePI.GetValue(wih, null);
				}
			}

			return IntPtr.Zero;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static object GetActiveWpfWindow()
		{
			try
			{
				ReflectionPermission reflectionPermission = new ReflectionPermission(ReflectionPermissionFlag.MemberAccess);

				if (Utilities.CanAssert)
					reflectionPermission.Assert();

				Type tWindow = WPFInteropUtilities.TypeWindow;
				Type tApplication = WPFInteropUtilities.TypeApplication;

				if (tWindow == null || tApplication == null)
					return null;

				// Application.Current is null when no WPF Application exists in this AppDomain,
				// which yields null.
				PropertyInfo pi = tApplication.GetProperty("Current", BindingFlags.Static | BindingFlags.Public);

				if (pi == null)
					return null;

				object application = pi.GetValue(null, null);

				if (application == null)
					return null;

				// Application.Windows is enumerated non-generically since its element type is only
				// known through reflection.
				pi = tApplication.GetProperty("Windows", BindingFlags.Instance | BindingFlags.Public);
				System.Collections.IEnumerable windows = pi.GetValue(application, null) as System.Collections.IEnumerable;

				if (windows == null)
					return null;

				IEnumerator wenum = windows.GetEnumerator();

				// Returns the first window whose IsActive is true, in the collection's enumeration
				// order; null if none.
				while (wenum.MoveNext())
				{
					object window = wenum.Current;
					pi = tWindow.GetProperty("IsActive", BindingFlags.Instance | BindingFlags.Public);
					bool isActive = (bool)pi.GetValue(window, null);

					if (isActive)
						return window;
				}

				return null;
			}
			catch (System.Security.SecurityException)
			{
				return null;
			}
		}

		/// <summary>
		/// Checks whether the given WPF window is the foreground window or an owner in the
		/// foreground window's chain. Asserts UI permission rather than reflection permission
		/// because it calls native window functions.
		/// </summary>
		public static bool IsActiveFormOwned(object window)
		{
			try
			{
				System.Security.Permissions.UIPermission up = new UIPermission(UIPermissionWindow.AllWindows);

				if (Utilities.CanAssert)
					up.Assert();

				IntPtr hwnd = GetHandle(window);

				if (hwnd == IntPtr.Zero)
					return false;

				IntPtr foreGroundWindow = NativeWindowMethods.GetForegroundWindow();

				// Example: foreground dialog D owned by form F, which is owned by window W: D,
				// then F, then W is checked, and a match returns true; reaching a window with no
				// owner (zero) ends the loop with false.
				while (foreGroundWindow != IntPtr.Zero)
				{
					if (hwnd == foreGroundWindow)
						return true;

					foreGroundWindow = NativeWindowMethods.GetWindowLong(foreGroundWindow, -8);	// GWLP_HWNDPARENT
				}
			}
			catch (SecurityException)
			{
			}

			return false;
		}
	}
}
