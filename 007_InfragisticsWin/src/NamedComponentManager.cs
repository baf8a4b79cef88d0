using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The NamedComponentManager class provides a static/shared method to find an component by name
	/// on a specific container. This is useful part of supporting keyboard actions.
	/// </summary>
	public class NamedComponentManager
	{
		#region Private class NamedComponentInfo

		private class NamedComponentInfo
		{
			public NamedComponentInfo(INamedComponent component)
			{
				// The container and name are taken once, at registration, so a later change to
				// either is seen only after the component registers again.
				this.Container = component.ContainingControl;
				this.name = component.Name;
				this.Component = component;
			}

			private WeakReference container;
			public Control Container
			{
				// Returns null once the control has been collected, so callers comparing against a
				// container get no match instead of an error.
				get { return Utilities.GetWeakReferenceTarget(this.container) as Control; }
				set
				{
					if (value == null)
						throw new ArgumentNullException(); // shouldn't be called with a null component
					this.container = new WeakReference(value);
				}
			}

			private string name;
			public String Name
			{
				get { return this.name; }
				set { this.name = value; }
			}

			private WeakReference component;
			public INamedComponent Component
			{
				// Returns null once the component has been collected; the registry never keeps the
				// component alive.
				get { return Utilities.GetWeakReferenceTarget(this.component) as INamedComponent; }
				set
				{
					if (value == null)
						throw new ArgumentNullException(); // shouldn't be called with a null component
					this.component = new WeakReference(value);
				}
			}

			public bool IsStillValid
			{
				get
				{
					// This only tests that the weak reference fields were assigned; it does not
					// look at whether their targets are still alive.
					if (this.container == null || this.component == null)
						return false;
					return true;
				}
			}
		} 

		#endregion //Private class NamedComponentInfo

		#region Member Variables

		/// <summary>
		/// Shared by every caller in the process; it stays null until the first registration.
		/// </summary>
		static List<NamedComponentInfo> namedComponentInfoList;

		#endregion //Member Variables

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="NamedComponentManager"/>
		/// </summary>
		public NamedComponentManager()
		{
		} 
		#endregion //Constructor

		#region Private Properties

		static private List<NamedComponentInfo> NamedComponentInfoList
		{
			get 
			{ 
				if ( namedComponentInfoList == null )
					namedComponentInfoList = new List<NamedComponentInfo>();
				
				return namedComponentInfoList; 
			}
		}

		#endregion //Private Properties

		#region Public Methods

		#region GetNamedComponent[static]
		/// <summary>
		/// Returns the associated component within the container that matches the specified name or null if one isn't found.
		/// </summary>
		/// <param name="container">The container that contains the target named component. This is necessary as the same name might be used on multiple controls.</param>
		/// <param name="name">The name of the component to be located</param>
		/// <returns>The concrete instance of the <see cref="INamedComponent"/> that matches both the container and the name</returns>
		static public INamedComponent GetNamedComponent(Control container, string name)
		{
			INamedComponent component = null;
			// No registration has happened yet, so there is nothing to search and null is returned
			// without creating the list.
			if (namedComponentInfoList == null)
				return component;

			// locate the item in the list matching the container
			// work from the end of the list
			for (int i = namedComponentInfoList.Count - 1; i >= 0; i--)
			{
				NamedComponentInfo nci = namedComponentInfoList[i];

				// clean our list in the process, removing any references that
				// are no longer valid
				if (!nci.IsStillValid)
				{
					namedComponentInfoList.RemoveAt(i);
					continue;
				}

				// The loop keeps running after a match so that every entry gets checked, so the
				// last assignment wins and the match closest to the start of the list is returned.
				// The name comparison is case-sensitive, and the container must be the same
				// instance.
				if (nci.Container == container && String.Compare(nci.Name, name, false) == 0)
					component = nci.Component;
			}

			return component;
		}
		#endregion //GetNamedComponent

		#region RegisterNamedComponent
		/// <summary>
		/// Registers the <see cref="INamedComponent"/>. 
		/// </summary>
		/// <param name="component">The INamedComponent being registered.</param>
		static public void RegisterNamedComponent(INamedComponent component)
		{
			// clean out anything that is no longer valid
			//
			// loop from the end so that we can remove any entries that
			// reference the same component as we may have a component
			// be moved from one parent to another and we don't want
			// to leave it in the list under a now invalid parent and continued
			// loceks the new parent control associated with
			if (namedComponentInfoList != null)
			{
				for (int i = namedComponentInfoList.Count - 1; i >= 0; i--)
				{
					NamedComponentInfo nci = namedComponentInfoList[i];
					// Any earlier entry for the same instance is dropped, so a component moved to
					// a new parent is listed only under its latest container.
					if (!nci.IsStillValid || nci.Component == component)
					{
						namedComponentInfoList.RemoveAt(i);
					}
				}
			}
			// add a reference for the specified item
			NamedComponentInfo info = new NamedComponentManager.NamedComponentInfo(component);
			// Uses the property rather than the field so the list is created on first
			// registration.
			NamedComponentInfoList.Add(info);
		}
		#endregion //RegisterNamedComponent

		#region UnregisterNamedComponent
		/// <summary>
		/// Unregisters the <see cref="INamedComponent"/>. 
		/// </summary>
		/// <param name="component">The INamedComponent being unregistered.</param>
		static public void UnRegisterNamedComponent(INamedComponent component)
		{
			// With no list there is nothing to remove, and returning here avoids creating one just
			// to leave it empty.
			if (namedComponentInfoList == null)
				return;

			// loop from the end so that we can remove any entries that
			// reference the same component as we may have a component
			// be moved from one parent to another and we don't want
			// to leave it in the list under a now invalid parent and continued
			// locks the new parent control associated with
			for (int i = namedComponentInfoList.Count - 1; i >= 0; i--)
			{
				NamedComponentInfo nci = namedComponentInfoList[i];
				// if the reference is dead ,or it's for
				// the same component, remove it.
				if (!nci.IsStillValid || nci.Component == component)
					namedComponentInfoList.RemoveAt(i);
			}
		}
		#endregion //UnregisterNamedComponent

		#endregion //Public Methods

		#region Private Methods

		#region VerifyList
		private static void VerifyList()
		{
			if (namedComponentInfoList == null)
				return;

			// clean our list in the process, removing any references that
			// are no longer valid
			// Work from the end to the start of the list
			for (int i = namedComponentInfoList.Count - 1; i >= 0; i--)
			{
				NamedComponentInfo nci = namedComponentInfoList[i];

				if (!nci.IsStillValid)
				{
					namedComponentInfoList.RemoveAt(i);
				}
			}
		}
		#endregion //VerifyList

		#endregion Private Methods
	}
}
