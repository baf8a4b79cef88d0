/*
 * Manages the MDI application's document types and open documents. DocumentManager registers one
 * DocumentTemplate per extension and watches the main form's child activation so it can raise
 * change events for the active view and document. It creates or opens documents by choosing a
 * template and then asking the document for a view. Opening goes: prompt for a name if none is
 * given, reactivate a document that is already open, pick a template by archive or extension, call
 * the template's OpenExistingDocument, then create a view. DocumentTemplate creates documents by
 * reflection, keeps its open ones until their Closed event, and builds window titles.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using gdml.IO;
using Microsoft.WindowsAPICodePack.Dialogs;
using ALDATO.Properties;

namespace ALDATO.MDI
{
	/// <summary>
	/// MDIに存在するすべてのドキュメントテンプレートを管理する
	/// </summary>
	public class DocumentManager
	{
		/// <summary>
		/// Keeps registration order, which PromptForSave relies on when it maps a filter index back
		/// to a template.
		/// </summary>
		private List<DocumentTemplate> templates = new List<DocumentTemplate>();
		/// <summary>
		/// Maps each extension to the template most recently registered for it.
		/// </summary>
		private Dictionary<string, DocumentTemplate> templateDict = new Dictionary<string, DocumentTemplate>();
		private Form mainForm;

		/// <summary>
		/// The last view and document seen on activation, so the change events fire only on a real
		/// change.
		/// </summary>
		private MDIView oldView;
		private MDIDocument oldDocument;

		public DocumentManager(Form mainForm)
		{
			this.mainForm = mainForm;
			this.mainForm.MdiChildActivate += mainForm_MdiChildActivate;
		}

		/// <summary>
		/// このドキュメントマネージャのホストウィンドウ
		/// </summary>
		public Form MainForm
		{
			get { return mainForm; }
		}

		/// <summary>
		/// すべてのドキュメントテンプレートを取得する
		/// </summary>
		public IList<DocumentTemplate> Templates
		{
			// A new read-only wrapper on each call. It still shows later additions to the list.
			get { return new System.Collections.ObjectModel.ReadOnlyCollection<DocumentTemplate>(templates); }
		}

		/// <summary>
		/// すべてのドキュメントテンプレートを取得する
		/// </summary>
		public Dictionary<string, DocumentTemplate> TemplateDict
		{
			get { return templateDict; }
		}

		/// <summary>
		/// ドキュメントテンプレートを追加する
		/// </summary>
		/// <typeparam name="D">表示時のドキュメント型</typeparam>
		/// <typeparam name="N">新規時のドキュメント型</typeparam>
		/// <typeparam name="C">複数ウィンドウ表示の個別ウィンドウ型</typeparam>
		/// <param name="extension">拡張子</param>
		public DocumentTemplate AddTemplate<D, N, C>(string extension)
				where D : MDIDocument
				where N : MDIDocument
				where C : MDIView
		{
			var template = new DocumentTemplate(this, typeof(D), typeof(N), typeof(C));
			template.Extension = extension;
			templates.Add(template);
			// If an extension is registered again, the dictionary entry is replaced while the list
			// keeps both templates.
			templateDict[extension] = template;
			return template;
		}

		/// <summary>
		/// ドキュメントテンプレートを追加する
		/// </summary>
		/// <typeparam name="D">表示時のドキュメント型</typeparam>
		/// <param name="extension">拡張子</param>
		public DocumentTemplate AddTemplate<D>(string extension)
			where D : MDIDocument
		{
			// The same type serves for opening and for new documents, and no view type is
			// recorded.
			var template = new DocumentTemplate(this, typeof(D), typeof(D), null);
			template.Extension = extension;
			templates.Add(template);
			templateDict[extension] = template;
			return template;
		}

		/// <summary>
		/// ウィンドウのアクティブ化を監視してイベントを発生させる
		/// </summary>
		private void mainForm_MdiChildActivate(object sender, EventArgs e)
		{
			// The document event fires before the view event. Switching between two views of one
			// document raises only ActiveViewChanged.
			if (ActiveDocument != oldDocument)
			{
				OnActiveDocumentChanged();
				oldDocument = ActiveDocument;
			}

			if (ActiveView != oldView)
			{
				OnActiveViewChanged();
				// Tells the document which of its windows is now in front.
				if (ActiveDocument != null)
					ActiveDocument.ActiveView = ActiveView;
				oldView = ActiveView;
			}
		}

		/// <summary>
		/// アクティブなビューが切り替わった際に発生する
		/// </summary>
		public event EventHandler ActiveViewChanged;

		/// <summary>
		/// イベントを起こす
		/// </summary>
		protected void OnActiveViewChanged()
		{
			EventHandler h = ActiveViewChanged;
			if (h == null) return;
			h(this, EventArgs.Empty);
		}

		/// <summary>
		/// 現在アクティブなビュー
		/// </summary>
		public MDIView ActiveView
		{
			// Null when there is no active child or the active child is not an MDIView.
			get { return mainForm.ActiveMdiChild as MDIView; }
		}

		/// <summary>
		/// アクティブなドキュメントが切り替わった際に発生する
		/// </summary>
		public event EventHandler ActiveDocumentChanged;

		/// <summary>
		/// イベントを起こす
		/// </summary>
		protected void OnActiveDocumentChanged()
		{
			EventHandler h = ActiveDocumentChanged;
			if (h != null) h(this, EventArgs.Empty);
		}

		/// <summary>
		/// 現在アクティブなドキュメント
		/// </summary>
		public MDIDocument ActiveDocument
		{
			get
			{
				if (ActiveView != null)
					return ActiveView.MDIDocument;
				return null;
			}
		}

		/// <summary>
		/// ドキュメントを新規作成する(引数無し)
		/// </summary>
		public MDIDocument CreateNewDocument()
		{
			// Only templates with a FileNewName count. Exactly one leads to creation; zero or
			// several throw, because the no-argument form cannot choose.
			var list = new List<DocumentTemplate>();
			foreach (DocumentTemplate tmp in templates)
				if (!string.IsNullOrEmpty(tmp.FileNewName))
					list.Add(tmp);
			if (list.Count == 0)
				throw new ApplicationException(Resources.PROMPT_TEMPLATE_MISSING);
			else if (list.Count == 1)
				return CreateNewDocument(list[0]);
			else
				throw new ApplicationException(Resources.PROMPT_MULTIPLE_TEMPLATES_FOUND);
		}

		/// <summary>
		/// ドキュメントを新規作成する(パラメータ指定)
		/// </summary>
		public MDIDocument CreateNewDocument(DocumentTemplate template)
		{
			// とりあえずここで生成
			MDIDocument doc = template.CreateNewDocument();
			if (doc == null)
				return null;
			MDIView view;
			// If no view can be made, any partial view and the document are closed and null is
			// returned, so no window-less document remains.
			if (!doc.CreateNewView(out view))
			{
				if (view != null)
					view.Close();
				doc.Close();
				doc = null;
			}
			return doc;
		}

		/// <summary>
		/// テンプレートDocumentBinaryで、ドキュメントを新規作成する(パラメータ指定)
		/// </summary>
		public void CreateDocumentFromTemplate<TDoc, TView>(DocumentTemplate template, byte[] docTemplate, out TDoc doc, out TView view, bool createView = true)
			where TDoc : MDIDocument
			where TView : MDIView
		{
			doc = null;
			view = null;

			// The template bytes go through a temp file, named with the template's extension, so
			// the normal open path can load them (an archive is known by its extension). The
			// finally block deletes the file even if opening throws.
			var fileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + template.Extension);
			try
			{
				using (var w = new BinaryWriter(File.OpenWrite(fileName)))
				{
					w.Write(docTemplate);
				}

				// とりあえずここで生成
				doc = template.OpenExistingDocument(fileName) as TDoc;
				// Clears the temporary path so the document does not refer to the file deleted in
				// finally.
				doc.Filename = null;

				// 新規ファイルの名前をUntitled1, Untitled2, Untitled3...にする。
				var title = string.Format(template.FileNewName, template.FileNewNumber);
				doc.Title = title;
				doc.IsModified = false;
			}
			finally
			{
				File.Delete(fileName);
			}

			// Unlike CreateNewDocument, a failed view leaves the document open and returned.
			if (createView)
			{
				if (!doc.CreateNewView(out view))
				{
					if (view != null)
					{
						view.Close();
					}
				}
			}
		}

		/// <summary>
		/// ドキュメントを指定形式で開く
		/// </summary>
		internal void OpenDocument<TDoc, TView>(ref string fileName, out TDoc doc, out TView view)
			where TDoc : MDIDocument
			where TView : MDIView
		{
			DocumentTemplate template = null;

			doc = null;
			view = null;

			// ファイル名が無い場合は開くパラメータを作成する
			if (string.IsNullOrEmpty(fileName))
				if (!PromptForOpen(out fileName, out template))
					return;

			// 既に開いている場合はそれをアクティブ化する
			foreach (DocumentTemplate T in Templates)
				foreach (MDIDocument m in T.Documents)
					if (string.Equals(fileName, m.Filename, StringComparison.OrdinalIgnoreCase))
					{
						doc = m as TDoc;
						view = m.Views[0] as TView;
						view.Activate();
						return;
					}

			// 複数の拡張子が同じ時
			if (new GdmlFileInfo(fileName).IsInArchive)
				template = TemplateDict[".gdml"];

			// テンプレートを拡張子から選択する
			if (template == null)
				foreach (DocumentTemplate tmp in Templates)
					if (fileName.EndsWith(tmp.Extension, StringComparison.InvariantCultureIgnoreCase))
					{
						template = tmp;
						break;
					}
			// それでも無い場合
			if (template == null)
				throw new InvalidOperationException(Resources.PROMPT_UnknownFileType);

			// ドキュメントを開く
			TDoc document = null;
			TView viewport = null;

			document = template.OpenExistingDocument(fileName) as TDoc;
			// ドキュメントを開く途中で戻ってきた場合
			if (document == null)
			{
				doc = null;
				view = null;
				return;
			}
			else
				// ビューを作成する
				if (!document.CreateNewView(out viewport) && viewport != null)
				viewport.Close();

			// オブジェクトにセットする
			doc = document;
			view = viewport;

			return;
		}

		/// <summary>
		/// 開くファイル名を聞く
		/// </summary>
		private bool PromptForOpen(out string filename, out DocumentTemplate T)
		{
			filename = null;
			return GdmlDocument.PropmtForOpen(ref filename, out T);
		}

		/// <summary>
		/// 保存先のファイル名を聞く
		/// </summary>
		internal bool PromptForSave(ref string filename, ref DocumentTemplate T)
		{
			bool ret = true;
			try
			{
				// Tries the Windows API Code Pack dialog first. On PlatformNotSupportedException
				// the catch falls back to the WinForms SaveFileDialog.
				CommonSaveFileDialog dlg = new CommonSaveFileDialog();
				dlg.DefaultExtension = T.Extension;
				dlg.AddPlace(Program.UserDataPath, Microsoft.WindowsAPICodePack.Shell.FileDialogAddPlaceLocation.Top, "ユーザ「" + Environment.UserName + "」のデータ");
				dlg.AddPlace(Program.SystemDataPath, Microsoft.WindowsAPICodePack.Shell.FileDialogAddPlaceLocation.Bottom, "MilTurnのデータ");
				if (!string.IsNullOrEmpty(filename))
				{
					dlg.DefaultFileName = Path.GetFileName(filename);
					dlg.DefaultDirectory = Path.GetDirectoryName(filename);
				}
				foreach (DocumentTemplate tmp in Templates)
					if (!string.IsNullOrEmpty(tmp.DisplayName))
					{
						// Filters are narrowed to the formats the active document type may be
						// saved as.
						if ((ActiveDocument is GdmlDocument_V01_00) && (tmp.Extension == ".gdm" || tmp.Extension == ".mprj"))
							continue;
						if ((ActiveDocument is GdmlDocument_V02_00) && (tmp.Extension == ".mac" || tmp.Extension == ".mprj"))
							continue;
						if ((ActiveDocument is MprjDocument) && (tmp.Extension != ".mprj"))
							continue;
						dlg.Filters.Add(new CommonFileDialogFilter(tmp.DisplayName, "*" + tmp.Extension));
					}
				dlg.Filters.Add(new CommonFileDialogFilter(Resources.FLT_AllFilesName, "*"));
				dlg.FileTypeChanged += dlg_FileTypeChanged;

				// プロジェクトの場合はウェルダー名を既定のファイル名にしておく
				if (ActiveDocument is MprjDocument)
				{
					var doc = ActiveDocument as MprjDocument;

					// A project's default name is its WELD_TYPE attribute followed by "_MD.mprj".
					dlg.DefaultFileName = doc.EltProject.GetAttribute("WELD_TYPE") + "_MD.mprj";
				}
				if (dlg.ShowDialog(Program.mainForm.Handle) == CommonFileDialogResult.Ok)	// OK.ボタンが押されたら・・・
				{
					filename = dlg.FileName;
					// SelectedFileTypeIndex is 1-based, and the last filter, "all files", maps to
					// the first template.
					int Selected = dlg.SelectedFileTypeIndex - 1;
					if (Selected == dlg.Filters.Count - 1)
						Selected = 0;
					T = Templates[Selected];
				}
				else
					ret = false;
			}
			catch (PlatformNotSupportedException)
			{
				SaveFileDialog dlg = new SaveFileDialog();
				dlg.AddExtension = true;
				dlg.DefaultExt = T.Extension;
				dlg.FileName = filename;
				List<string> filters = new List<string>();
				foreach (DocumentTemplate tmp in Templates)
					filters.Add(string.Format("{0} (*{1})|*{1}", tmp.DisplayName, tmp.Extension));
				filters.Add(string.Format("{0} (*.*)|*.*", Resources.FLT_AllFilesName));
				dlg.Filter = string.Join("|", filters.ToArray());
				if (dlg.ShowDialog(this.MainForm) != System.Windows.Forms.DialogResult.OK)
					ret = false;
				else
					filename = dlg.FileName;
			}
			// 拡張子が無い場合
			T = Templates[0];
			if (ret == false)
				return false;
			foreach (DocumentTemplate tmp in Templates)
				if (tmp.Extension.Equals(Path.GetExtension(filename), StringComparison.InvariantCultureIgnoreCase))
				{
					T = tmp;
					break;
				}
			return ret;
		}

		/// <summary>
		/// Adds the two places again and sets the default extension to the first extension of the
		/// newly selected filter, whose index is 1-based.
		/// </summary>
		private void dlg_FileTypeChanged(object sender, EventArgs e)
		{
			var dlg = (CommonSaveFileDialog)sender;
			dlg.AddPlace(Program.UserDataPath, Microsoft.WindowsAPICodePack.Shell.FileDialogAddPlaceLocation.Top, "ユーザ「" + Environment.UserName + "」のデータ");
			dlg.AddPlace(Program.SystemDataPath, Microsoft.WindowsAPICodePack.Shell.FileDialogAddPlaceLocation.Bottom, "MilTurnのデータ");
			dlg.DefaultExtension = dlg.Filters[dlg.SelectedFileTypeIndex - 1].Extensions[0];
		}
	}

	/// <summary>
	/// ドキュメントの種類ごとの生成・管理を行うテンプレート
	/// </summary>
	public class DocumentTemplate
	{
		// 元になったマネージャ
		private DocumentManager documentManager;

		// 新規文書の名前
		private string fileNewName;
		/// <summary>
		/// The counter for untitled names. It starts at 0 and is raised by each read of
		/// FileNewNumber.
		/// </summary>
		private int fileNewNumber;
		// 文章の表示名
		private string displayName;
		// 拡張子
		private string extension;
		// ファイルアイコン
		private Icon icon;

		// 文章のクラス型
		private Type documentType;
		// 新規文章のクラス型
		private Type newType;
		// Viewのクラス型
		private Type viewType;

		/// <summary>
		/// Open documents created by this template. Each is removed and disposed when its Closed
		/// event fires.
		/// </summary>
		private List<MDIDocument> documents = new List<MDIDocument>();

		internal DocumentTemplate(DocumentManager documentManager, Type d, Type n, Type v)
		{
			this.documentManager = documentManager;
			documentType = d;
			newType = n;
			viewType = v;
		}

		/// <summary>
		/// 対応するDocumentManager
		/// </summary>
		public DocumentManager DocumentManager
		{
			get { return documentManager; }
		}

		/// <summary>
		/// 対応するDocuments
		/// </summary>
		public IList<MDIDocument> Documents
		{
			get { return new System.Collections.ObjectModel.ReadOnlyCollection<MDIDocument>(documents); }
		}

		/// <summary>
		/// 新規ファイルのタイトル
		/// </summary>
		public string FileNewName
		{
			get { return fileNewName; }
			set { fileNewName = value; }
		}

		/// <summary>
		/// 新規ファイルの番号
		/// </summary>
		public int FileNewNumber
		{
			// Increments before returning, so the first read gives 1.
			get { return ++fileNewNumber; }
		}
		/// <summary>
		/// 表示名
		/// </summary>
		public string DisplayName
		{
			get { return displayName; }
			set { displayName = value; }
		}

		/// <summary>
		/// 拡張子
		/// </summary>
		public string Extension
		{
			get { return extension; }
			internal set { extension = value; }
		}

		/// <summary>
		/// ファイルアイコン
		/// </summary>
		public Icon Icon
		{
			get { return icon; }
			set { icon = value; }
		}

		/// <summary>
		/// 表示用ドキュメントクラス型
		/// </summary>
		public Type DocumentType
		{
			get { return documentType; }
		}

		/// <summary>
		/// 新規ドキュメントクラス型
		/// </summary>
		public Type NewType
		{
			get { return newType; }
		}

		/// <summary>
		/// 表示用ビュータイプ
		/// </summary>
		public Type ViewType
		{
			get { return viewType; }
		}

		/// <summary>
		/// 新規文章を出す
		/// </summary>
		internal MDIDocument CreateNewDocument()
		{
			// Any failure, including OnNewDocument returning false, is rethrown as an
			// ApplicationException. Only a document that succeeded is hooked to Closed and listed.
			MDIDocument doc;
			try
			{
				doc = Activator.CreateInstance(newType) as MDIDocument;
				doc.SetTemplate(this);
				if (!doc.OnNewDocument())
					throw new ApplicationException();
			}
			catch (Exception ex)
			{
				const string errorTemplate = "新規ドキュメントの作成中にエラーが発生しました。文書: {0}({1})";
				if (ex is ApplicationException)
					throw new ApplicationException(errorTemplate);
				else
					throw new ApplicationException(errorTemplate, ex);
			}
			doc.Closed += doc_Closed;
			documents.Add(doc);
			return doc;
		}

		/// <summary>
		/// ドキュメントファイルを開くときに処理するかどうか決定するイベント
		/// </summary>
		public event EventHandler<DetermineFileTypeEventArgs> DetermineFileType;

		/// <summary>
		/// イベントを発生させる
		/// </summary>
		protected DetermineFileTypeEventArgs OnDetermineFileType(string filename, ref MDIDocument document)
		{
			// With handlers attached, the document made beforehand is disposed and replaced by
			// whatever a handler put in args.Document, possibly null. With no handlers it is kept.
			var T = DetermineFileType;
			var args = new DetermineFileTypeEventArgs(filename);
			if (T != null)
			{
				T(this, args);
				if (document != null)
					document.Dispose();
				document = args.Document;
			}
			return args;
		}

		/// <summary>
		/// 既存の文章を開く
		/// </summary>
		internal MDIDocument OpenExistingDocument(string filename)
		{
			// Creates an instance of the new-document type, which DetermineFileType handlers may
			// replace.
			MDIDocument doc = Activator.CreateInstance(newType) as MDIDocument;
			try
			{
				DetermineFileTypeEventArgs args = OnDetermineFileType(filename, ref doc);
				if (!args.IsSupported)
					throw new FileFormatException(Resources.PROMPT_UnsupportedFileType);
				if (doc == null)
					throw new FileFormatException(Resources.PROMPT_UnknownFileType);

				doc.SetTemplate(this);
				doc.Filename = filename;
				// A refused open detaches the template and disposes the document. It is not
				// listed, and the caller gets null.
				if (!doc.OnOpenDocument(filename))
				{
					doc.SetTemplate(null);
					doc.Dispose();
					return null;
				}
			}
			catch (Exception ex)
			{
				// Unwraps reflection wrappers to reach the real error. An ApplicationException is
				// rethrown unchanged; any other error, including the FileFormatExceptions above,
				// is wrapped with the open-failure message.
				while (ex is TargetInvocationException)
					ex = ex.InnerException;
				if (ex is ApplicationException)
					throw;
				throw new ApplicationException(Resources.PROMPT_FailedToOpenDocument +
					Environment.NewLine + ex.Message, ex);
			}
			doc.Closed += doc_Closed;
			documents.Add(doc);
			return doc;
		}

		/// <summary>
		/// ドキュメントが閉じられた際に発生する
		/// </summary>
		private void doc_Closed(object sender, EventArgs e)
		{
			// ドキュメントリストから実体を探し出して破棄する
			MDIDocument doc = sender as MDIDocument;
			bool removed = documents.Remove(doc);
			doc.Dispose();
		}

		/// <summary>
		/// ウィンドウのタイトルを更新
		/// </summary>
		internal void UpdateFrameTitles()
		{
			// For a modified document with two views, the titles are "AppName - Title : 1 *" and
			// "AppName - Title : 2 *". With one unmodified view the title is just "AppName -
			// Title".
			foreach (MDIDocument doc in documents)
			{
				// 複数ウィンドウが開いたら番号をつける
				int viewNumber = 1;
				string countFormat = doc.Views.Count > 1 ? " : {0}" : "";
				// ドキュメントが変更されている
				string filenameFormat = doc.IsModified ? " *" : "";

				foreach (MDIView view in doc.Views)
				{
					// アイコンを設定する
					view.Icon = this.Icon;
					// タイトルバーを更新
					view.Text = Resources.AppName + " - " + doc.Title + string.Format(countFormat, viewNumber++) + filenameFormat;
				}
			}
		}
	}
}
