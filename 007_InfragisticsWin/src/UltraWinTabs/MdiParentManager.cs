using System;
using System.Windows.Forms;
using System.Collections.Specialized;
using Infragistics.Win.UltraWinTabs;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// Class used for registering forms with <b>ITabbedMdiManager</b> instances.
	/// </summary>
	public sealed class MdiParentManager
	{
		/// <summary>
		/// Maps each Form to its single ITabbedMdiManager. It is created on first registration, and
		/// all access to it goes through the type lock.
		/// </summary>
		private static HybridDictionary formManagerHash;

		#region Constructor

		/// <summary>
		/// Private, so the class is used only through its static members.
		/// </summary>
		private MdiParentManager()
		{
		}

		#endregion Constructor

		#region FormManagerHashTable

		private static HybridDictionary FormManagerHashTable
		{
			get
			{
				// HybridDictionary starts small with capacity 3 and switches to a hash table as
				// entries grow.
				if ( formManagerHash == null )
					formManagerHash = new HybridDictionary(3);

				return formManagerHash;
			}
		}

		#endregion FormManagerHashTable

		#region RegisterTabbedMdiManager

		/// <summary>
		/// Registers a tabbed mdi manager for the specified Form.
		/// </summary>
		/// <param name="mdiManager">ITabbedMdiManager instance to be associated with the specified form for mdi tabs.</param>
		/// <param name="form">Form for which tabbed mdi manager is to be registered.</param>
		public static void RegisterTabbedMdiManager( ITabbedMdiManager mdiManager, Form form )
		{
			if ( mdiManager == null )
				throw new ArgumentNullException( "mdiManager", "A valid 'ITabbedMdiManager' instance must be specified" );

			if ( form == null )
				throw new ArgumentNullException( "form", "A valid 'Form' instance must be specified" );

			// Lock on a type to avoid risk of possible deadlock from consumer code
			//
			lock ( typeof(MdiParentManager) )
			{
				// The lookup and the Add happen under the same lock, so two callers cannot both
				// register a manager for one form.
				ITabbedMdiManager registeredMdiManager = MdiParentManager.GetRegisteredTabbedMdiManager( form );

				// If the form is already registered to the exact same manager, do not do anything.
				if ( registeredMdiManager == mdiManager )
					return;

				// A form can have only one manager; registering the same manager again returns
				// without changes.
				if ( registeredMdiManager != null )
					throw new NotSupportedException( "Another 'ITabbedMdiManager' class is already associated with the specified form." );

				// The form is the key, so the registry keeps a reference to it until it is
				// unregistered.
				MdiParentManager.FormManagerHashTable.Add( form, mdiManager );
			}
		}

		#endregion RegisterTabbedMdiManager

		#region UnregisterTabbedMdiManager

		/// <summary>
		/// Unregisters an existing tabbed mdi manager for the specified Form.
		/// </summary>
		/// <param name="mdiManager">ITabbedMdiManager instance to be unregistered.</param>
		/// <param name="form">Form for which tabbed mdi manager is to be unregistered.</param>
		public static void UnregisterTabbedMdiManager( ITabbedMdiManager mdiManager, Form  form )
		{
			if ( mdiManager == null )
				throw new ArgumentNullException( "mdiManager", "A valid 'ITabbedMdiManager' instance must be specified" );

			if ( form == null )
				throw new ArgumentNullException( "form", "A valid 'Form' instance must be specified" );

			// Lock on a type to avoid risk of possible deadlock from consumer code
			//
			lock ( typeof(MdiParentManager) )
			{
				ITabbedMdiManager registeredMdiManager = MdiParentManager.GetRegisteredTabbedMdiManager( form );

				// The form is not associated with any manager, so do nothing.
				if ( registeredMdiManager == null )
					return;

				// Only the manager that registered the form can remove it; an unregistered form is
				// a no-op.
				if ( registeredMdiManager != mdiManager )
					throw new InvalidOperationException( "A different 'ITabbedMdiManager' instance than the one specified is associated with the specified form." );

				MdiParentManager.FormManagerHashTable.Remove( form );
			}
		}

		#endregion UnregisterTabbedMdiManager

		#region GetTabbedMdiManager

		/// <summary>
		/// Returns the ITabbedMdiManager for the specified form or null if one isn't registered with the form.
		/// </summary>
		/// <param name="form">Form to get the tabbed mdi manager for.</param>
		public static ITabbedMdiManager GetTabbedMdiManager( Form form )
		{
			// Lock on a type to avoid risk of possible deadlock from consumer code
			//
			lock ( typeof(MdiParentManager) )
			{
				return MdiParentManager.GetRegisteredTabbedMdiManager( form );
			}
		}

		#endregion GetTabbedMdiManager

		#region HasTabbedMdiManager

		/// <summary>
		/// Returns boolean indicating whether the specified form has a tabbed mdi manager or not. Returns true if the form has
		/// a tabbed mdi manager and false otherwise.
		/// </summary>
		/// <param name="form">Form to check whether it has a tabbed mdi manager registered with it.</param>
		public static bool HasTabbedMdiManager( Form form )
		{
			// Goes through the locked getter, so it sees the same state as GetTabbedMdiManager.
			return null != MdiParentManager.GetTabbedMdiManager( form );
		}

		#endregion HasTabbedMdiManager

		#region GetRegisteredTabbedMdiManager

		private static ITabbedMdiManager GetRegisteredTabbedMdiManager( Form form )
		{
			// A null form, or no registrations yet, yields null instead of throwing; an
			// unregistered form also yields null through the 'as' cast.
			if ( null == formManagerHash || null == form )
				return null;

			return formManagerHash[ form ] as ITabbedMdiManager;
		}

		#endregion GetRegisteredTabbedMdiManager
	}
}
