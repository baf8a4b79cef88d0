using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace ALDATO.PluginDefs
{
    /// <summary>
    /// Base user control class for the data panel
    /// </summary>
    public partial class ProjectPanelBase : UserControl, INotifyPropertyChanged
    {
        private XmlElement xmlElement;
        private IMprjDocument document;
        protected XmlNamespaceManager nsmgr;

        /// <summary>
        /// 
        /// </summary>
        public ProjectPanelBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 
        /// </summary>
        [Category("Appearance")]
        [Localizable(true)]
        public string Title
        {
            get { return TitlePanel.Text; }
            set { TitlePanel.Text = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        [Category("Appearance")]
        [Localizable(true)]
        public Image Picture
        {
            get { return pbPicture.Image; }
            set { pbPicture.Image = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        [Category("Appearance")]
        public bool PictureVisible
        {
            get { return pbPicture.Visible; }
            set { pbPicture.Visible = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        [Category("Appearance")]
        public bool DeleteVisible
        {
            get { return btDelete.Visible; }
            set { btDelete.Visible = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        [Category("Appearance")]
        public bool HeaderVisible
        {
            get { return HeaderPanel.Visible; }
            set { HeaderPanel.Visible = value; }
        }

        /// <summary>
        /// Return the xml element, which contains the custom data
        /// </summary>
        public XmlElement XmlElement
        {
            get { return xmlElement; }
            protected set { xmlElement = value; }
        }

        /// <summary>
        /// Returns the IMprjHandler object
        /// </summary>
        public IMprjDocument Document
        {
            get { return document; }
            set { document = value; }
        }

        /// <summary>
        /// Initialize panel
        /// </summary>
        /// <param name="document"></param>
        /// <param name="xmlElement"></param>
        /// <param name="nsmgr"></param>
        /// <returns></returns>
        public virtual bool Init(IMprjDocument document, XmlElement xmlElement, XmlNamespaceManager nsmgr)
        {
            // Stores the values without checking them. An override that skips this base call
            // leaves Document, XmlElement and nsmgr unset.
            this.document = document;
            this.xmlElement = xmlElement;
            this.nsmgr = nsmgr;
            return true;
        }

        /// <summary>
        /// Proceeds a full refresh on the screen. The user typed some data an the EntityName or EntityId has changed.
        /// </summary>
        public virtual void FullRedraw() { }

        /// <summary>
        /// Notifies MePaDe about closing this panel
        /// </summary>
        public event CancelEventHandler PanelClosing;
        protected virtual void OnPanelClosing(CancelEventArgs e)
        {
            PanelClosing?.Invoke(this, e);
        }

        /// <summary>
        /// Notifies MePaDe the panel has been closed
        /// </summary>
        public event EventHandler PanelClosed;
        protected virtual void OnPanelClosed()
        {
            PanelClosed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Notifies MePaDe to apply changes
        /// </summary>
        public event EventHandler ApplyChanges;
        protected virtual void OnApplyChanges()
        {
            ApplyChanges?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Data changes have been made.
        /// </summary>
        public event EventHandler DeleteMe;
        protected virtual void OnDeleteMe()
        {
            DeleteMe?.Invoke(this, EventArgs.Empty);
        }

        #region Events from the UI Components

        /// <summary>
        /// Delete me button pressed: request to delete the ProjectData/CustomData element
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btDelete_Click(object sender, EventArgs e)
        {
            OnDeleteMe();
        }

        #endregion

        #region Event helper functions

        /// <summary>
        /// A friendly function to delegate OnPanelClosing and OnPanelClosed
        /// </summary>
        /// <returns></returns>
        public bool ClosePanel()
        {
            // Any PanelClosing handler can cancel the close. Otherwise PanelClosed is raised
            // before Dispose, so handlers still see a live control. After a true result the panel
            // is disposed and must not be used.
            var e = new CancelEventArgs();
            OnPanelClosing(e);
            if (!e.Cancel)
            {
                OnPanelClosed();
                Dispose();
            }
            return !e.Cancel;
        }

        #endregion

        /// <summary>
        /// A counting lock: nested Locks keep IsLocked true until every one is released. Unlock
        /// stops at zero, so extra releases cannot leave the count negative.
        /// </summary>
        public class LockScope
        {
            int isLocked = 0;

            public bool IsLocked { get { return isLocked > 0; } }

            protected internal void Lock()
            {
                isLocked++;
            }

            protected internal void Unlock()
            {
                isLocked = Math.Max(0, isLocked - 1);
            }
        }

        /// <summary>
        /// Holds the scope from construction until Dispose. The finalizer does not unlock, so
        /// create it in a using block.
        /// </summary>
        public class Lock : IDisposable
        {
            LockScope scope;

            public Lock(LockScope scope)
            {
                this.scope = scope;
                if (scope != null)
                    scope.Lock();
            }

            ~Lock() { Dispose(false); }

            void Dispose(bool disposing)
            {
                if (disposing)
                    if (scope != null)
                        scope.Unlock();
            }

            public void Dispose()
            {
                Dispose(true);
            }
        }

        /// <summary>
        /// Lock and Unlock are protected internal, so code in other assemblies takes this scope
        /// through a Lock object.
        /// </summary>
        public LockScope changeNotificationLock = new LockScope();

        /// <summary>
        /// Notify the framework when something has been changed.
        /// </summary>
        public virtual void OnIdle() { }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
