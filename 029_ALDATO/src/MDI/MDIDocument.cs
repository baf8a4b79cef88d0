/*
 * Base class for a document in an MDI application: it holds the file name, title, modified flag
 * and last disk write time, owns its view forms and raises change events for each of these.
 * CreateNewView asks SelectViewType for a view type, creates the view, hooks its closing events
 * and shows it as a child of the document manager's main form. Closing goes through the views:
 * when the last view closes (or the MDI frame closes), FormClosing offers to save and calls
 * OnCloseDocument, and FormClosed removes the view. While a template is attached and views remain,
 * each activation of the main form compares the file on disk with the stored write time and offers
 * reload, ignore, close or save-as in a task dialog. Saving runs SaveAs, which may prompt for a
 * name and template, then OnSaveDocument, then refreshes frame titles and calls the main form's
 * MRUAdd.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace ALDATO.MDI
{
    public abstract class MDIDocument : IDisposable
    {
        /// <summary>
        /// Most members dereference this without a null check (Title, Filename, OnNewDocument,
        /// SaveModified, CreateNewView), so SetTemplate or the DocumentTemplate setter must run
        /// before they are used.
        /// </summary>
        private DocumentTemplate documentTemplate;
        /// <summary>
        /// Views are added in CreateNewView and removed in view_FormClosed; its count decides
        /// whether closing a view prompts to save and when the Activated handler is detached.
        /// </summary>
        private List<MDIView> views = new List<MDIView>();

        protected MDIDocument()
        {
        }

        public IList<MDIView> Views
        {
            // A new read-only wrapper is built on each call, but it wraps the live list, so later
            // additions and removals show through it.
            get { return new System.Collections.ObjectModel.ReadOnlyCollection<MDIView>(this.views); }
        }

        // DocumentTemplate
        public DocumentTemplate DocumentTemplate
        {
            get { return this.documentTemplate; }
            internal set
            {
                // A null template is rejected; assigning the current template again raises no
                // event. Unlike SetTemplate, this setter does not touch the main form's Activated
                // subscription.
                if (value == null)
                    throw new ArgumentNullException();
                if (value != this.documentTemplate)
                {
                    this.documentTemplate = value;
                    OnDocumentTemplateChanged();
                }
            }
        }
        public event EventHandler DocumentTemplateChanged;
        internal void OnDocumentTemplateChanged()
        {
            if (DocumentTemplateChanged != null)
                DocumentTemplateChanged(this, EventArgs.Empty);
        }

        // Title
        protected string title;
        public virtual string Title
        {
            get { return this.title; }
            set
            {
                // Frame titles are refreshed on every assignment, even when the value is
                // unchanged.
                this.title = value;
                this.documentTemplate.UpdateFrameTitles();
            }
        }

        // Filename
        public event EventHandler FilenameChanged;
        protected virtual void OnFilenameChanged()
        {
            if (FilenameChanged != null)
                FilenameChanged(this, EventArgs.Empty);
        }
        protected string filename;
        public string Filename
        {
            get { return this.filename; }
            set
            {
                // Only a real change updates titles and raises FilenameChanged. OnSaveDocument
                // writes the field directly and skips both, which is why SaveAs refreshes frame
                // titles itself.
                if (this.filename != value)
                {
                    this.filename = value;
                    this.documentTemplate.UpdateFrameTitles();
                    OnFilenameChanged();
                }
            }
        }

        // IsModified
        public event EventHandler Modified;
        protected virtual void OnModified()
        {
            if (Modified != null)
                Modified(this, EventArgs.Empty);
        }
        public event EventHandler ModifiedChanged;
        protected virtual void OnModifiedChanged()
        {
            if (ModifiedChanged != null)
                ModifiedChanged(this, EventArgs.Empty);
        }

        // ActiveView
        public event EventHandler ActiveViewChanged;
        protected virtual void OnActiveViewChanged()
        {
            if (ActiveViewChanged != null)
                ActiveViewChanged(this, EventArgs.Empty);
        }

        private MDIView activeView;
        public MDIView ActiveView
        {
            get { return this.activeView; }
            internal set
            {
                if (value != this.activeView)
                {
                    this.activeView = value;
                    OnActiveViewChanged();
                }
            }
        }

        // SelectViewType
        public virtual Type SelectViewType(Type defaultViewType)
        {
            return defaultViewType;
        }

        // IsModified 
        private bool modified;
        public bool IsModified
        {
            get { return modified; }
            set
            {
                // ModifiedChanged fires only on a transition, while Modified fires on every
                // assignment of true: setting true twice gives one ModifiedChanged and two
                // Modified events.
                if (value != this.modified)
                {
                    this.modified = value;
                    OnModifiedChanged();
                }
                if (value)
                    OnModified();
            }
        }

        // LastWriteTime
        private DateTime? lastWriteTime;
        /// <summary>
        /// Stays null until an open or save finds the file on disk; the file-change dialogs reset
        /// it to null so IsFileChanged reports Unknown until a new baseline is stored.
        /// </summary>
        public DateTime? LastWriteTime
        {
            get { return this.lastWriteTime; }
        }

        // OnNewDocument
        public virtual bool OnNewDocument()
        {
            // The fields are written directly, so no events fire and frame titles are not
            // refreshed here. For example, a format of "Doc{0}" with number 3 gives the title
            // "Doc3".
            title = string.Format(documentTemplate.FileNewName, documentTemplate.FileNewNumber);
            modified = false;
            return true;
        }
        public virtual bool OnOpenDocument(string loadFileName)
        {
            // Set filename and title 
            this.Filename = loadFileName;
            // The title is filled in only when none is set, so an existing title survives; for a
            // path ending in "report.txt" the derived title is "report".
            if (this.title == null)
                this.title = Path.GetFileNameWithoutExtension(filename);

            // Store LastWriteTime
            FileInfo fileInfo = new FileInfo(this.filename);
            // If the file does not exist, the previous write time (possibly null) is kept.
            if (fileInfo.Exists)
                this.lastWriteTime = fileInfo.LastWriteTime;

            return true;
        }
        public virtual bool OnSaveDocument(string saveFilename, bool asCopy)
        {
            // A copy leaves the document under its own name, still modified.
            if (asCopy)
                return true;
            // Set filename and title 
            this.filename = saveFilename;
            // As in OnOpenDocument, a title that is already set is kept.
            if (this.title == null)
                this.title = Path.GetFileNameWithoutExtension(filename);

            // Unflag dirty
            IsModified = false;

            // Store LastWriteTime
            FileInfo fileInfo = new FileInfo(this.filename);
            if (fileInfo.Exists)
                this.lastWriteTime = fileInfo.LastWriteTime;

            return true;
        }
        public MDIFileStatus IsFileChanged
        {
            get
            {
                // Without a file name or a recorded write time nothing can be compared, so the
                // status is Unknown.
                if (string.IsNullOrEmpty(this.filename) || !this.lastWriteTime.HasValue)
                    return MDIFileStatus.Unknown;
                FileInfo fileInfo = new FileInfo(this.filename);
                if (fileInfo.Exists)
                    return this.lastWriteTime < fileInfo.LastWriteTime ? MDIFileStatus.Changed : MDIFileStatus.Unchanged;
                else
                    return MDIFileStatus.Deleted;
            }
        }


        /// <summary>
        /// Overrides can return false to refuse closing; view_FormClosing turns that into a
        /// cancelled form close.
        /// </summary>
        public virtual bool OnCloseDocument()
        {
            OnClosed();
            return true;
        }

        // Closed
        public event EventHandler Closed;
        protected void OnClosed()
        {
            if (Closed != null)
                Closed(this, EventArgs.Empty);
        }

        // Closeing
        public event EventHandler<CancelEventArgs> Closeing;
        protected void OnCloseing(CancelEventArgs e)
        {
            if (Closeing != null)
                Closeing(this, e);
        }

        /// <summary>
        /// A non-null template subscribes this document to the main form's Activated event; null
        /// detaches the handler and clears the template when one is attached. No
        /// DocumentTemplateChanged event is raised here.
        /// </summary>
        internal void SetTemplate(DocumentTemplate documentTemplate)
        {
            if (documentTemplate == null && this.documentTemplate != null)
            {
                this.documentTemplate.DocumentManager.MainForm.Activated -= MainForm_Activated;
                this.documentTemplate = null;
            }
            else
            {
                this.documentTemplate = documentTemplate;
                this.documentTemplate.DocumentManager.MainForm.Activated += MainForm_Activated;
            }
        }
        /// <summary>
        /// Returns true when closing may go on. Yes returns the result of Save, No clears the
        /// modified flag without saving, Cancel returns false; an unmodified document returns true
        /// without asking.
        /// </summary>
        private bool SaveModified()
        {
            if (this.modified)
            {
                switch (MessageBox.Show(this.documentTemplate.DocumentManager.MainForm, 
                                        Properties.Resources.MSG_SaveModified,
                                        this.title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning))
                {
                    case DialogResult.Yes:
                        return Save();
                    case DialogResult.No:
                        IsModified = false;
                        return true;
                    case DialogResult.Cancel:
                        return false;
                }
            }
            return true;
        }
        public bool Save()
        {
            // With no file name yet, asNew is true, so SaveAs prompts for a name.
            return SaveAs(this.filename, string.IsNullOrEmpty(this.filename), false);

        }
        public bool SaveAs(string saveFilename, bool asNew, bool asCopy)
        {
            var template = this.DocumentTemplate;
            if (asNew)
            {
                // PromptForSave may replace both the file name and the template through ref; false
                // ends the save without changes.
                if (!template.DocumentManager.PromptForSave(ref saveFilename, ref template))
                    return false;
            }
            // Raises DocumentTemplateChanged only when the prompt picked a different template.
            this.DocumentTemplate = template;
            bool saveResult = OnSaveDocument(saveFilename, asCopy);

            // Update Template, Title
            if (!asCopy)
            {
                // Needed because OnSaveDocument assigns the filename field directly; MRUAdd is
                // called whether or not the save reported success.
                template.UpdateFrameTitles();
                (template.DocumentManager.MainForm as MainForm).MRUAdd(Filename, title);
                
            }

            return saveResult;
        }
        public bool CreateNewView<TView>(out TView view) where TView : MDIView
        {
            // An override of SelectViewType can return null to refuse a view; the method then
            // returns false with view set to null.
            Type type = SelectViewType(this.documentTemplate.ViewType);
            if (type == null)
            {
                view = null;
                return false;
            }

            view = Activator.CreateInstance(type) as TView;
            // The view is registered and linked to this document before it is shown, so the
            // handlers and the frame titles already count it; MdiParent is set before Show so it
            // opens as a child of the main form, and OnInitialUpdate runs after Show.
            views.Add(view);
            view.SetDocument(this);
            view.FormClosing += view_FormClosing;
            view.FormClosed += view_FormClosed;

            DocumentManager documentManager = this.documentTemplate.DocumentManager;
            view.MdiParent = documentManager.MainForm;
            this.documentTemplate.UpdateFrameTitles();
            view.Show();
            view.OnInitialUpdate();
            return true;
        }
      


        // Handlers
        private void MainForm_Activated(object sender, EventArgs e)
        {
            // Unknown and Unchanged fall through without any dialog.
            switch (IsFileChanged)
            {
                case MDIFileStatus.Deleted:
                    {
                        // Clearing the write time first makes IsFileChanged return Unknown on the
                        // next activation, so the dialog is not shown again while this choice is
                        // pending.
                        this.lastWriteTime = null;
                        Microsoft.WindowsAPICodePack.Dialogs.TaskDialog dlg = new Microsoft.WindowsAPICodePack.Dialogs.TaskDialog();
                        dlg.OwnerWindowHandle = this.DocumentTemplate.DocumentManager.MainForm.Handle;
                        dlg.Caption = Properties.Resources.AppName;
                        dlg.Cancelable = false;
                        dlg.Icon = Microsoft.WindowsAPICodePack.Dialogs.TaskDialogStandardIcon.Warning;
                        dlg.FooterIcon = Microsoft.WindowsAPICodePack.Dialogs.TaskDialogStandardIcon.None;
                        dlg.InstructionText = string.Format(Properties.Resources.TDLG_FileDeleted_InstructionText, this.Title);
                        dlg.Text = Properties.Resources.TDLG_FileDeleted_Instruction;
                        dlg.DetailsExpanded = false;
                        dlg.ExpansionMode = Microsoft.WindowsAPICodePack.Dialogs.TaskDialogExpandedDetailsLocation.ExpandFooter;
                        dlg.FooterText = string.Format(Properties.Resources.TDLG_FileChanged_FooterText, this.filename);
                        // With no standard buttons and Cancelable false, the dialog closes only
                        // through a command link whose handler calls Close.
                        dlg.StandardButtons = Microsoft.WindowsAPICodePack.Dialogs.TaskDialogStandardButtons.None;
                        var link0 = new Microsoft.WindowsAPICodePack.Dialogs.TaskDialogCommandLink("IgnoreChanges", Properties.Resources.TDLG_FileDeleted_IgnoreText, Properties.Resources.TDLG_FileDeleted_IgnoreInstructions);
                        link0.Click += tdlgClickDeletedIgnore;
                        dlg.Controls.Add(link0);
                        var link1 = new Microsoft.WindowsAPICodePack.Dialogs.TaskDialogCommandLink("CloseDocument", Properties.Resources.TDLG_FileChanged_CloseText, Properties.Resources.TDLG_FileChanged_CloseInstructions);
                        link1.Click += tdlgClickDeletedClose;
                        dlg.Controls.Add(link1);
                        var link2 = new Microsoft.WindowsAPICodePack.Dialogs.TaskDialogCommandLink("SaveAsDocument", Properties.Resources.TDLG_FileChanged_SaveAsText, Properties.Resources.TDLG_FileChanged_SaveAsInstructions);
                        link2.Click += tdlgClickDeletedSaveAs;
                        dlg.Controls.Add(link2);
                        Microsoft.WindowsAPICodePack.Dialogs.TaskDialogResult result = dlg.Show();
                        return;
                    }
                case MDIFileStatus.Changed:
                    {
                        // Cleared for the same reason as in the Deleted case; the Ignore handler
                        // stores a fresh time afterwards.
                        this.lastWriteTime = null;
                        Microsoft.WindowsAPICodePack.Dialogs.TaskDialog dlg = new Microsoft.WindowsAPICodePack.Dialogs.TaskDialog();
                        dlg.OwnerWindowHandle = this.DocumentTemplate.DocumentManager.MainForm.Handle;
                        dlg.Caption = Properties.Resources.AppName;
                        dlg.Cancelable = false;
                        dlg.Icon = Microsoft.WindowsAPICodePack.Dialogs.TaskDialogStandardIcon.Warning;
                        dlg.FooterIcon = Microsoft.WindowsAPICodePack.Dialogs.TaskDialogStandardIcon.None;
                        dlg.InstructionText = string.Format(Properties.Resources.TDLG_FileChanged_InstructionText, this.Title);
                        dlg.Text = Properties.Resources.TDLG_FileChanged_Instruction1;
                        dlg.DetailsExpanded = false;
                        dlg.ExpansionMode = Microsoft.WindowsAPICodePack.Dialogs.TaskDialogExpandedDetailsLocation.ExpandFooter;
                        dlg.FooterText = string.Format(Properties.Resources.TDLG_FileChanged_FooterText, this.filename);
                        dlg.StandardButtons = Microsoft.WindowsAPICodePack.Dialogs.TaskDialogStandardButtons.None;
                        // When there are unsaved edits, the text and the reload instructions get
                        // an extra part, since reloading discards them.
                        if (IsModified)
                            dlg.Text += Properties.Resources.TDLG_FileChanged_Instruction2;
                        var link0 = new Microsoft.WindowsAPICodePack.Dialogs.TaskDialogCommandLink("ReloadDocument", Properties.Resources.TDLG_FileChanged_ReloadText, Properties.Resources.TDLG_FileChanged_ReloadInstructions);
                        if (IsModified)
                            link0.Instruction += Properties.Resources.TDLG_FileChanged_ReloadInstructions2;
                        link0.Click += tdlgClickChangedReload;
                        dlg.Controls.Add(link0);
                        var link1 = new Microsoft.WindowsAPICodePack.Dialogs.TaskDialogCommandLink("IgnoreChanges", Properties.Resources.TDLG_FileChanged_IgnoreText, Properties.Resources.TDLG_FileChanged_IgnoreInstructions);
                        link1.Click += tdlgClickChangedIgnore;
                        dlg.Controls.Add(link1);
                        Microsoft.WindowsAPICodePack.Dialogs.TaskDialogResult result = dlg.Show();
                        return;
                    }
            }
        }
        /// <summary>
        /// Keeps the content but drops the file name, so the document counts as unsaved and the
        /// next Save prompts for a new name.
        /// </summary>
        private void tdlgClickDeletedIgnore(object sender, EventArgs e)
        {
            ((sender as Microsoft.WindowsAPICodePack.Dialogs.TaskDialogControl).HostingDialog as Microsoft.WindowsAPICodePack.Dialogs.TaskDialog).Close(Microsoft.WindowsAPICodePack.Dialogs.TaskDialogResult.Ok);
            this.lastWriteTime = null;
            this.Filename = null;
            this.IsModified = true;
        }
        private void tdlgClickDeletedClose(object sender, EventArgs e)
        {
            ((sender as Microsoft.WindowsAPICodePack.Dialogs.TaskDialogControl).HostingDialog as Microsoft.WindowsAPICodePack.Dialogs.TaskDialog).Close(Microsoft.WindowsAPICodePack.Dialogs.TaskDialogResult.Ok);
            ForceClose();
        }
        /// <summary>
        /// With the file name set to null, Save passes asNew as true and so opens the save prompt.
        /// </summary>
        private void tdlgClickDeletedSaveAs(object sender, EventArgs e)
        {
            ((sender as Microsoft.WindowsAPICodePack.Dialogs.TaskDialogControl).HostingDialog as Microsoft.WindowsAPICodePack.Dialogs.TaskDialog).Close(Microsoft.WindowsAPICodePack.Dialogs.TaskDialogResult.Ok);
            this.lastWriteTime = null;
            this.Filename = null;
            this.IsModified = true;
            Save();
        }
        private void tdlgClickChangedReload(object sender, EventArgs e)
        {
            ((sender as Microsoft.WindowsAPICodePack.Dialogs.TaskDialogControl).HostingDialog as Microsoft.WindowsAPICodePack.Dialogs.TaskDialog).Close(Microsoft.WindowsAPICodePack.Dialogs.TaskDialogResult.Ok);
            // Template and path are read before ForceClose so they are at hand after the document
            // has been closed.
            DocumentTemplate template = this.DocumentTemplate;
            string loadFilename = this.Filename;
            MDIDocument document = null;
            MDIView view = null;
            // ForceClose clears the modified flag first, so the close shows no save prompt and
            // unsaved edits are dropped before the file is opened again.
            ForceClose();
            template.DocumentManager.OpenDocument(ref loadFilename, out document, out view);
        }
        private void tdlgClickChangedIgnore(object sender, EventArgs e)
        {
            ((sender as Microsoft.WindowsAPICodePack.Dialogs.TaskDialogControl).HostingDialog as Microsoft.WindowsAPICodePack.Dialogs.TaskDialog).Close(Microsoft.WindowsAPICodePack.Dialogs.TaskDialogResult.Ok);
            // The current disk time becomes the new baseline, so only later writes raise the
            // Changed dialog again.
            FileInfo fileInfo = new FileInfo(this.filename);
            this.lastWriteTime = fileInfo.LastWriteTime;
        }
        private void view_FormClosed(object sender, FormClosedEventArgs e)
        {
            bool result = views.Remove(sender as MDIView);
            this.documentTemplate.UpdateFrameTitles();
            // Once no views remain, the document stops checking its file when the main form is
            // activated.
            if (views.Count == 0)
            {
                documentTemplate.DocumentManager.MainForm.Activated -= MainForm_Activated;
            }
        }
        private void view_FormClosing(object sender, FormClosingEventArgs e)
        {
            Program.mainForm.RefreshPropertyGrid();
            // Closing one of several views through its own close box does not prompt; only the
            // last view or a closing MDI frame does. During an MDI frame close this runs for each
            // view, so OnCloseDocument and Closed run once for each.
            if (views.Count < 2 || e.CloseReason == CloseReason.MdiFormClosing)
            {
                // Short-circuiting means an already cancelled close skips the prompt, and a Cancel
                // answer or failed save skips OnCloseDocument.
                e.Cancel = e.Cancel || !SaveModified() || !OnCloseDocument();
            }
        }

        public void ForceClose()
        {
            // With the flag cleared, SaveModified returns true without showing a dialog.
            this.IsModified = false;
            Close();
        }
        public void Close()
        {
            if (views.Count > 0)
            {
                // A copy is iterated because view_FormClosed removes each view from the list while
                // it closes.
                foreach (MDIView view in views.ToArray())
                    view.Close();
            }
            else
            {
                // A document without views has no form events to drive closing, so the prompt and
                // OnCloseDocument run directly.
                if (SaveModified())
                    OnCloseDocument();
            }
        }
        
        public virtual void OnIdle()
        {
            // If both update flags are set, DocumentUnmodified is applied last and wins, leaving
            // the document unmodified.
            if (Program.UpdateNeeded(UpdateActions.DocumentModified))
                IsModified = true;
            if (Program.UpdateNeeded(UpdateActions.DocumentUnmodified))
                IsModified = false;
            foreach (MDIView view in views)
                view.OnIdle();
        }

        /// <summary>
        /// Passes the same code and data to every view's OnUpdate.
        /// </summary>
        public void UpdateAllViews(int code = 0, params object[] data)
        {
            foreach (MDIView view in Views)
                view.OnUpdate(code, data);
        }
        /// <summary>
        /// The excluded view, such as the one where a change started, gets no call; passing null
        /// updates all views.
        /// </summary>
        public void UpdateAllViews(Action<MDIView> action, MDIView exclude = null)
        {
            foreach (MDIView view in Views)
            {
                if (view != exclude)
                    view.OnUpdate(action);
            }
        }

        ~MDIDocument()
        {
            // Dispose(false) takes no action in this class; only an explicit Dispose clears the
            // view references.
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            // Only the references are dropped; the view forms are not closed here.
            if (disposing)
            {
                activeView = null;
                views.Clear();
            }
        }
    }
}
