using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
    internal class DesktopAlertWindowInfoManager
    {
        private UltraDesktopAlert desktopAlert ;
       
        #region Private Member Variables

        /// <summary>
        /// The list is created lazily, and it is set back to null by Dispose, so code that reads
        /// this field directly must allow for null.
        /// </summary>
        private ArrayList                   windowInfoList          = null;
        /// <summary>
        /// Set whenever the list gains or loses an entry, so that OpenWindowsList rebuilds its
        /// snapshot on the next read.
        /// </summary>
        private bool                        dirtyWindowInfoList     = false;

        #endregion PrivateMemberVariables
        
        #region perf
        
        // list that is used internally where we can be sure that the collection doesn't change,
        // i.e. only during iteration, so its ok to pass out a read-only list. this was 
        // created to avoid the various array list copies that used to take place internally
        private List<UltraDesktopAlertWindowInfo> openWindowsList = null;
        #endregion //perf

        #region Constructors

        internal DesktopAlertWindowInfoManager(UltraDesktopAlert desktopAlert)
        {
            this.desktopAlert = desktopAlert;
        }

        #endregion //Constructors

        #region Internal Properties
        
        /// <summary>
        /// Gets a list of <see cref="UltraDesktopAlertWindowInfo"/> objects that are being managed by the <see cref="UltraDesktopAlert"/> component.
        /// </summary>
        /// <remarks>
        /// <para class="body">The window info list contains both visible and hidden objects that have NOT been disposed.</para>
        /// </remarks>
        /// <remarks>
        /// This member also contains references to hidden window infos. Hiding a window info is different then closing it, a hidden window info means that a window may have been closed but her properties are updated and stored, 
        /// therefore, you need to take extra precaution when iterating the array list of infos. In order to find the visible (currently open) alert windows iterate this list and check the value of the IsVisible member
        /// on the <see cref="UltraDesktopAlertWindowInfo"/> object.
        /// </remarks>
        internal ArrayList WindowInfoList
        {
            get
            {
                if ( null == this.windowInfoList )
                    this.windowInfoList = new ArrayList( 5 );

                return this.windowInfoList;
            }
        }

        /// <summary>
        /// Returns true if the collection contains one or more open windows.
        /// </summary>
        internal bool HasOpenWindows
        {
            get
            {
                // Reads the field rather than the property so that asking this question never
                // creates the list. Hidden infos that are still registered count as open.
                return this.windowInfoList != null && this.windowInfoList.Count > 0;
            }
        }

        /// <summary>
        /// A list of open window info objects that will not change during/after perform operations - this is created to be internally used mostly
        /// for iteration purposes.
        /// </summary>
        internal List<UltraDesktopAlertWindowInfo> OpenWindowsList
        {
            get
            {
                // The snapshot is rebuilt only when the list is dirty, and the same instance is
                // reused, so a caller that holds it sees it change after the next rebuild.
                if (this.openWindowsList == null)
                    this.openWindowsList = new List<UltraDesktopAlertWindowInfo>(5);                

                if (this.dirtyWindowInfoList)
                {
                    this.openWindowsList.Clear();
                    if (this.HasOpenWindows)
                    {
                        ArrayList windowList = this.WindowInfoList;
                        foreach (UltraDesktopAlertWindowInfo info in windowList)
                            this.openWindowsList.Add(info);
                    }

                    this.dirtyWindowInfoList = false;
                }

                return this.openWindowsList;
            }
        }
        #endregion //Internal Properties
       
        #region Public Methods

        #region Indexer

        /// <summary>
        /// Returns a <see cref="UltraDesktopAlertWindowInfo"/> from the list based on a key
        /// </summary>
        /// <param name="key">The key to search for the object.</param>
        /// <returns>The object to return - returns null if we couldn't find the object</returns>
        public UltraDesktopAlertWindowInfo this[ string key ]
        {
            get
            {
                // A null or empty key never matches, even if an info has an empty key.
                if ( null == key || 0 == key.Length )
                    return null;
                
                // perform a case insensitive search
                ArrayList myArrayList = this.WindowInfoList;

                for ( int i = 0; i < myArrayList.Count; i++ )
                {
                    UltraDesktopAlertWindowInfo aWindowInfo = myArrayList[i] as UltraDesktopAlertWindowInfo;

                    if ( null != aWindowInfo )
                    {
                        string temp = aWindowInfo.Key;

                        // The search is case-insensitive and returns the first match, so infos
                        // whose keys differ only by case cannot be told apart.
                        if ( null != temp && temp.Length > 0 && 0 == String.Compare( key, temp, true ) )
                            return aWindowInfo;
                    }
                }

                return null;
            }
        }
        #endregion //Indexer

        #region Register

        /// <summary>
        /// Adds a DesktopAlertWindowInfo object to the list that is being maintained by this collection manager.
        /// </summary>
        /// <param name="windowInfo">The DesktopAlertWindowInfo to add to the list.</param>
        /// <returns>True if the object was successfully added to the <see cref="DesktopAlertWindowInfoManager"/>, otherwise false.</returns>
        public bool Register(UltraDesktopAlertWindowInfo windowInfo)
        {
            if ( null == windowInfo )
                return false;

            // Showing a window while the component is initializing throws instead of returning
            // false.
            if ( this.desktopAlert.IsInitializing )
                throw new Exception ( SR.GetString ( "UltraDesktopAlert_Exception_CannotShowWindowWhenInitializing" ) );


            // A duplicate registration is rejected, so the disposed handler is attached only once
            // per info.
            if ( this.Exists ( windowInfo ) )
                return false;

            this.AddRemoveWindowInfoList ( windowInfo, false );
            // Removal from the list is driven by the info's own disposed event; the manager never
            // removes an info by itself.
            windowInfo.WindowInfoDisposed += new DesktopAlertWindowInfoDisposedHandler ( this.OnWindowInfoDisposed );

            return true;
        }
        #endregion //Register

        #region Dispose

        /// <summary>
        /// Dispose the DesktopAlertWindowInfoManager. Gives it a chance to dispose the WindowInfoList arraylist explicitly.
        /// </summary>
        public void Dispose()
        {
            if ( this.windowInfoList != null )
            {
                // Iterates over a copy, because closing raises the disposed event, which removes
                // the info from the live list during the loop.
                UltraDesktopAlertWindowInfo[] winInfos = this.WindowInfoList.ToArray( typeof( UltraDesktopAlertWindowInfo ) ) as UltraDesktopAlertWindowInfo[];

                foreach ( UltraDesktopAlertWindowInfo winInfo in winInfos )
                {
                    if ( winInfo != null && false == winInfo.Disposed )
                        winInfo.BeforeCloseHelper(DesktopAlertCloseReason.Disposed);
                }

                // The list is checked again because a close handler may have disposed the manager
                // reentrantly and already cleared it.
                if ( this.windowInfoList != null )
                {
                    this.windowInfoList.Clear();
                    this.windowInfoList = null;
                }
            }
        }
        #endregion //Dispose

        #region Exists
        
        /// <summary>
        /// Returns a boolean indicating whether the DesktopAlertWindowInfo exists within the DestkopAlertWindowInfoManager
        /// </summary>
        /// <param name="windowInfo">The DesktopAlertWindowInfo to check for existance</param>
        /// <returns>True if the DesktopAlertWindowInfo is part of the internal collection, otherwise false.</returns>
        public bool Exists(UltraDesktopAlertWindowInfo windowInfo)
        {
            if ( null == windowInfo ) return false;
            if ( null == this.windowInfoList ) return false;
            // Contains matches by Equals, which is reference equality unless the type overrides
            // it.
            return this.windowInfoList.Contains( windowInfo );
        }

        /// <summary>
        /// Returns a boolean reflecting whether a <see cref="UltraDesktopAlertWindowInfo"/> exists in the collection.
        /// </summary>
        /// <param name="key">The key to search for the object.</param>
        /// <returns>True if the object was found in the <see cref="DesktopAlertWindowInfoManager"/>, otherwise false.</returns>
        public bool Exists(string key)
        {
            return null != this[key];
        }

        #endregion //Exists
        
        #region Close

        /// <summary>
        /// Closes the alert window based on the key.
        /// </summary>
        /// <param name="key">The key of the window info whose alert window is to be closed.</param>
        /// <returns>A bool reflecting if the window was closed</returns>
        public bool Close(string key)
        {
            UltraDesktopAlertWindowInfo info = this[key];

            // if we have one then close it
            if ( null != info )
                return this.Close(info);

            return false;
        }
        /// <summary>
        /// Closes the alert window.
        /// </summary>
        /// <param name="windowInfo">The window info whose alert window is to be closed.</param>
        /// <returns>A bool reflecting if the window was closed</returns>
        public bool Close(UltraDesktopAlertWindowInfo windowInfo)
        {
            if ( null == windowInfo )
                return false;

            windowInfo.BeforeCloseHelper(DesktopAlertCloseReason.Programmatic);
            
            // Just check if the windowInfo still exists in the manager
            // instead of checking IsVisible since the user could cancel
            // the close in the BeforeAlertWindowClosed event and the windowinfo
            // will still be around
            return false == this.Exists(windowInfo);
        }

        /// <summary>
        /// Closes all the desktop window alerts that are currently open.
        /// </summary>
        public void CloseAll()
        {
            // create a new array list and clone the contents - since closing removes from the list, 
            // we must be sure we are not iterating.
            UltraDesktopAlertWindowInfo[] winInfos = this.WindowInfoList.ToArray( typeof( UltraDesktopAlertWindowInfo ) ) as UltraDesktopAlertWindowInfo[];

            foreach ( UltraDesktopAlertWindowInfo winInfo in winInfos )
            {
                if ( winInfo != null && false == winInfo.Disposed )
                    winInfo.BeforeCloseHelper(DesktopAlertCloseReason.Programmatic);
            }
        }
        #endregion //Close

        #endregion //Public Methods

        #region Internal Methods

        internal void VerifyKeyDoesNotExist( string key )
        {
            // Null or empty keys are never checked, so any number of infos may share an empty key.
            if ( null != key && key.Length > 0 && this.Exists ( key ) )
                throw new Exception ( SR.GetString ( "UltraDesktopAlertWindowInfo_Exception_DuplicateKey", key ) );
        }

        #endregion //Internal Methods

        #region Private Methods

        #region OnWindowInfoDisposed

        /// <summary>
        /// EventHandler for when the window info object raises the WindowInfoDisposed event.
        /// We use this to know when to clean up our stuff
        /// </summary>
        /// <param name="windowInfo">Window info object that was disposed</param>
        private void OnWindowInfoDisposed( UltraDesktopAlertWindowInfo windowInfo )
        {
            this.AddRemoveWindowInfoList( windowInfo, true );
        }
        #endregion // OnWindowInfoDisposed

        #region AddRemoveWindowInfoList

        /// <summary>
        /// Helper method to manipulate the WindowInfoList arraylist.
        /// </summary>
        /// <param name="windowInfo">The windowInfo object to add/remove from the WindowInfoList</param>
        /// <param name="remove">If true, we remove the object from the list, otherwise add it.</param>
        private void AddRemoveWindowInfoList( UltraDesktopAlertWindowInfo windowInfo, bool remove)
        {
            ArrayList windowInfoList = this.WindowInfoList;
            if ( remove )
            {
                // Removing an info that is not in the list does nothing and leaves the snapshot
                // clean.
                if ( windowInfoList.Contains(windowInfo))
                {
                    windowInfoList.Remove( windowInfo );
                    this.dirtyWindowInfoList = true;
                }
            }
            else
            {
                // Adding does not check for duplicates; Register does that before calling this
                // method.
                windowInfoList.Add( windowInfo );
                this.dirtyWindowInfoList = true;
            }
        }
        #endregion //AddRemoveWindowInfoList

        #endregion //Private Methods
    }
}
