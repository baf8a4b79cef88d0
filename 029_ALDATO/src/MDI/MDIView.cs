/*
 * A Windows Forms MDI child form bound to one MDIDocument through SetDocument. It mirrors the
 * document template's icon and has the template refresh frame titles whenever the document's
 * modified state changes. OnIdle, OnInitialUpdate and OnUpdate are empty virtual hooks for derived
 * views. DetermineFileTypeEventArgs carries a filename in and lets handlers set a document and the
 * support and encryption flags back out.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace ALDATO.MDI
{
  public class DetermineFileTypeEventArgs : EventArgs
  {
    private string _filename;
    private MDIDocument _document;
    private bool isEncrypted;
    /// <summary>
    /// Defaults to true, so a handler that leaves it untouched reports the file as supported;
    /// Document stays null until a handler assigns one.
    /// </summary>
    private bool isSupported = true;

    internal DetermineFileTypeEventArgs(string filename)
    {
      _filename = filename;
    }

    public string Filename
    {
      get
      {
        return this._filename;
      }
    }

    public MDIDocument Document
    {
      get
      {
        return this._document;
      }
      set
      {
        this._document = value;
      }
    }

    public bool IsSupported
    {
      get
      {
        return this.isSupported;
      }
      set
      {
        this.isSupported = value;
      }
    }

    public bool IsEncrypted
    {
      get
      {
        return this.isEncrypted;
      }
      set
      {
        this.isEncrypted = value;
      }
    }
  }

  public class MDIView : Form
  {
    /// <summary>
    /// Null until SetDocument runs.
    /// </summary>
    private MDIDocument _document;
    private System.ComponentModel.IContainer components;

    public MDIView()
    {
      this.InitializeComponent();
    }

    public MDIDocument MDIDocument
    {
      [DebuggerStepThrough]
      get
      {
        return this._document;
      }
    }

    public virtual void OnIdle()
    {
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
      base.OnFormClosed(e);
      // Dereferences _document, so SetDocument must have run before the form closes.
      this._document.ModifiedChanged -= new EventHandler(this.document_ModifiedChanged);
    }

    /// <summary>
    /// Subscribes to both document events and copies the template icon at once; the document's
    /// DocumentTemplate must be non-null here and in both handlers.
    /// </summary>
    internal void SetDocument(MDIDocument document)
    {
      this._document = document;
      this._document.ModifiedChanged += new EventHandler(this.document_ModifiedChanged);
      this._document.DocumentTemplateChanged += new EventHandler(this.document_DocumentTemplateChanged);
      this.Icon = this._document.DocumentTemplate.Icon;
    }

    private void document_DocumentTemplateChanged(object sender, EventArgs e)
    {
      this.Icon = this._document.DocumentTemplate.Icon;
    }

    private void document_ModifiedChanged(object sender, EventArgs e)
    {
      // Title refresh is delegated to the document's template rather than done by the view itself.
      this._document.DocumentTemplate.UpdateFrameTitles();
    }

    public virtual void OnInitialUpdate()
    {
      // Forwards code 0 with an empty data array, so a view that overrides only OnUpdate also
      // handles the initial update.
      this.OnUpdate(0, new object[0]);
    }

    public virtual void OnUpdate(int code = 0, params object[] data)
    {
    }

    public void OnUpdate(Action<MDIView> action)
    {
      // Runs the caller's action on this view synchronously.
      action.Invoke(this);
    }

    public virtual void FullRedraw()
    {
      // Passing true also invalidates all child controls.
      this.Invalidate(true);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ALDATO.MDI.MDIView));
      this.SuspendLayout();
      // 
      // MDIView
      // 
      resources.ApplyResources(this, "$this");
      this.Name = A.j.fx(28134);
      this.ResumeLayout(false);
    }
  }
}
