using System;
using System.Collections;
using System.Windows.Forms;
using System.Threading;

using System.Security.Permissions;

namespace Infragistics.Win
{
	#region InkProviderManager Class

	/// <summary>
	/// The <see cref="InkProviderManager"/> class.
	/// </summary>
	public class InkProviderManager
	{
		#region InkProviderListVersion Prop

		private static int inkProviderListVersion = 1;
		
		/// <summary>
		/// Gets the version of the <see cref="InkProvider"/> list. 
		/// </summary>
		public static int InkProviderListVersion
		{						
			get { return inkProviderListVersion; }							
		}
		#endregion InkProviderListVersion Prop

		#region InkProviderList Prop

		/// <summary>
		/// Keys are containers (forms or user controls), and each holds at most one provider. All
		/// access goes through InkProviderList.
		/// </summary>
		private static Hashtable inkProviderList		= null; 	
		
		private static Hashtable InkProviderList
		{
			get
			{
				if (null == inkProviderList)
				{
					// The null check is outside the lock, so two threads can each create a table,
					// and one of them is replaced.
					Monitor.Enter(typeof(InkProviderManager));

					try
					{
						inkProviderList = new Hashtable(5);
					}
					finally
					{
						Monitor.Exit(typeof(InkProviderManager));
					}
				}

				return inkProviderList;
			}
		}
		#endregion InkProviderList Prop		
	
		#region DirtyUltraControlElementsInContainer Method

		/// <summary>
		/// Marks all of the UltraControlElement's that are child controls of the specified 
		/// parent container dirty, so that they recalculate the hot/mouse over embeddable 
		/// element
		/// </summary>
		/// <param name="inkProviderContainer">The parent container of the UltraControlElement's.</param>
		/// <param name="invalidate">If true this will cause the UltraControlElement to invalidate</param>
		public static void DirtyUltraControlElementsInContainer(System.Windows.Forms.ContainerControl inkProviderContainer, bool invalidate)
		{		
			// No point in looping through the containers if it is not registered with the InkProviderManager
			// since it cannot have controls on it that are dependent on an InkProvider
			//
			if (!InkProviderList.ContainsKey(inkProviderContainer))
				return;

			// The walk visits every descendant, including nested containers, and re-evaluates each
			// control element.
			InternalDirtyUltraControlElementsInContainer(inkProviderContainer, invalidate);
		}
		#endregion DirtyUltraControlElementsInContainer Method

		#region GetInkProvider

		/// <summary>
		/// Returns the <see cref="IInkProvider"/> instance for the corresponding 
		/// container, or null if there is no current <see cref="IInkProvider"/> intance.
		/// </summary>
		/// <param name="control">The control from which to search with</param>
		public static IInkProvider GetInkProvider(Control control)
		{
			Control container = control;			

			try
			{
				UIPermission uiPerm = new UIPermission(UIPermissionWindow.AllWindows);

				if (Utilities.CanAssert)
					uiPerm.Assert();

				while (null != control)
				{
					// The search walks up to the nearest UserControl or Form, because providers
					// are registered per container. If neither is found, the lookup uses the
					// original control.
					if (control is UserControl || control is Form)
					{
						container = control;
						break;
					}
					
					control = control.Parent;
				} 

				// A security exception ends the walk early, and the control reached so far is
				// still used for the lookup.
				System.Security.CodeAccessPermission.RevertAssert();
			}
			catch(System.Security.SecurityException)
			{				
			}
			
			if (null != container && InkProviderList.Contains(container))
				return InkProviderList[container] as IInkProvider;

			return null;
		}
		#endregion GetInkProvider

		#region RegisterInkProvider

		/// <summary>
		/// Registers an <see cref="IInkProvider"/> control with the manager for a control
		/// container such as a user control or a form.
		/// </summary>
		/// <param name="inkProvider">The <see cref="IInkProvider"/> control to register.</param>
		/// <param name="inkProviderContainer">The container that will be reflecting the IInkProvider changes.</param>
		public static bool RegisterInkProvider(IInkProvider inkProvider, System.Windows.Forms.ContainerControl  inkProviderContainer)
		{			
			// Check if the provider corresponding to this container was already registered
			// then check if the provider registered itself or some other controltype which
			// just happens to be registered under the same control
			//
			if (InkProviderList.ContainsKey(inkProviderContainer))
			{
				// Registering the same provider again only refreshes the child elements; it does
				// not change the version.
				if (InkProviderList[inkProviderContainer] == inkProvider)
				{
					DirtyUltraControlElementsInContainer(inkProviderContainer, true);
					return true;
				}
				
				// A different provider already on this container is replaced, and its removal is
				// announced before the new one.
				InkProviderManager.UnRegisterInkProvider(inkProviderContainer);
			}

			try
			{				
				Monitor.Enter(typeof(InkProviderManager));
				try
				{
					InkProviderList.Add(inkProviderContainer, inkProvider);
				}
				finally
				{
					Monitor.Exit(typeof(InkProviderManager));
				}

				// The version goes up before notification, so children see the new number together
				// with the new provider.
				BumpInkProviderListVersionNumber();
				
				NotifyIUltraControlElementsOfRegChange(inkProvider, inkProviderContainer);

				return true;
			}
			catch
			{
				// Any failure, including notification errors after the table was updated, is
				// reported as false, so the entry may still be present.
				return false;
			}
		}
		#endregion RegisterInkProvider

		#region UnRegisterInkProvider

		/// <summary>
		/// Unregisters an <see cref="IInkProvider"/> control.
		/// </summary>
		/// <param name="inkProviderContainer">The container that will be reflecting the IInkProvider changes.</param>
		public static bool UnRegisterInkProvider(System.Windows.Forms.ContainerControl inkProviderContainer)
		{
			// Unregistering a container that has none is treated as success.
			if (!InkProviderList.ContainsKey(inkProviderContainer))
				return true;

			try
			{
				Monitor.Enter(typeof(InkProviderManager));
				try
				{
					InkProviderList.Remove(inkProviderContainer);
				}
				finally
				{
					Monitor.Exit(typeof(InkProviderManager));
				}

				BumpInkProviderListVersionNumber();

				// A null provider tells child elements that the container no longer has one.
				NotifyIUltraControlElementsOfRegChange(null, inkProviderContainer);

				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion UnRegisterInkProvider

		#region Misc Methods

		#region BumpInkProviderListVersionNumber

		private static void BumpInkProviderListVersionNumber()
		{
			Monitor.Enter(typeof(InkProviderManager));

			try
			{
				// This counts every add and remove; children compare it to tell whether their
				// cached provider is stale.
				InkProviderManager.inkProviderListVersion++;
			}
			finally
			{
				Monitor.Exit(typeof(InkProviderManager));
			}
		}
		#endregion BumpInkProviderListVersionNumber

		#region InternalDirtyUltraControlElementsInContainer

		private static void InternalDirtyUltraControlElementsInContainer(System.Windows.Forms.Control inkProviderContainer, bool invalidate)
		{			
			foreach (Control child in inkProviderContainer.Controls)
			{
				IUltraControlElement uc = child as IUltraControlElement;

				if (uc != null)
					uc.MainUIElement.OnInkProviderStateChange(invalidate);

				InternalDirtyUltraControlElementsInContainer(child, invalidate);
			}
		}
		#endregion InternalDirtyUltraControlElementsInContainer

		#region NotifyIUltraControlElements

		/// <summary>
		/// Notifies all the IUltraControlElement controls their parent container's provider registration has changed.
		/// </summary>
		/// <param name="inkProvider">The <see cref="IInkProvider"/> control.</param>
		/// <param name="inkProviderContainer">The control container that has had it a new <see cref="IInkProvider"/> registered.</param>
		private static void NotifyIUltraControlElementsOfRegChange(IInkProvider inkProvider, System.Windows.Forms.Control inkProviderContainer)
		{		
			foreach (Control child in inkProviderContainer.Controls)
			{
				IUltraControlElement uc = child as IUltraControlElement;

				if (uc != null)
                    uc.MainUIElement.OnInkProviderRegistrationChanged(inkProvider, InkProviderManager.InkProviderListVersion);

				// The recursion reaches controls nested in inner containers, including inner user
				// controls that may hold their own registration.
				NotifyIUltraControlElementsOfRegChange(inkProvider, child);
			}
		}
		#endregion NotifyIUltraControlElements

		#endregion Misc Methods

    }
	#endregion InkProviderManager Class
}
