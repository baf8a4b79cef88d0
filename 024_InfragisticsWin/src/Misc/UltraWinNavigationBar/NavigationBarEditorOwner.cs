using System;
using System.Windows.Forms;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// The owner of the combo editor with which the user types a path into the navigation bar:
	/// editing starts with the full path of a location, the previous locations fill the editor's
	/// list, and ending the edit with the changes applied navigates to the typed path.
	/// </summary>
	internal class NavigationBarEditorOwner : EmbeddableEditorOwnerBase, IDisposable
	{
		private UltraNavigationBar navigationBar;
		private EditorWithCombo editor;
		private ValueList valueList;
		private EmbeddableUIElementBase editorElement;
		private UltraNavigationBarLocation editLocation;

		internal NavigationBarEditorOwner(UltraNavigationBar navigationBar)
		{
			this.navigationBar = navigationBar;
		}

		internal EditorWithCombo EditorWithCombo
		{
			get
			{
				if (this.editor == null)
					this.editor = new EditorWithCombo(this);

				return this.editor;
			}
		}

		internal ValueList ValueList
		{
			get
			{
				if (this.valueList == null)
					this.valueList = new ValueList();

				return this.valueList;
			}
		}

		internal bool IsInEditMode
		{
			get { return this.editor != null && this.editor.IsInEditMode; }
		}

		internal EmbeddableUIElementBase GetEmbeddableElement(UltraNavigationBarLocation location)
		{
			this.editorElement = this.EditorWithCombo.GetEmbeddableElement(this.navigationBar.UIElement, this, location, this.editorElement);
			return this.editorElement;
		}

		/// <summary>
		/// Puts the bar into edit mode with the location's full path.
		/// </summary>
		internal bool BeginEdit(UltraNavigationBarLocation location)
		{
			return this.BeginEdit(location, false);
		}

		/// <summary>
		/// Puts the bar into edit mode with the location's full path, and drops the previous
		/// locations down if asked to.
		/// </summary>
		internal bool BeginEdit(UltraNavigationBarLocation location, bool dropDown)
		{
			if (location == null)
				return false;

			if (!this.IsInEditMode)
			{
				this.editLocation = location;
				this.FillValueList();
				this.navigationBar.UIElement.DirtyChildElements(true);
				this.navigationBar.UIElement.VerifyChildElements(true);

				EmbeddableUIElementBase element = this.GetEmbeddableElement(location);
				if (!this.EditorWithCombo.EnterEditMode(element))
					return false;
			}

			if (dropDown)
				this.DropDown(true);

			return true;
		}

		/// <summary>
		/// Leaves edit mode; with the changes applied, the bar navigates to the typed path.
		/// </summary>
		internal bool EndEdit(bool forceExit, bool applyChanges)
		{
			if (!this.IsInEditMode)
				return true;

			string path = this.EditorWithCombo.CurrentEditText;
			if (!this.EditorWithCombo.ExitEditMode(forceExit, applyChanges))
				return false;

			this.editLocation = null;
			this.navigationBar.UIElement.DirtyChildElements(true);

			if (applyChanges && !string.IsNullOrEmpty(path))
				this.navigationBar.NavigateToHelper(ref path, true, true);

			return true;
		}

		/// <summary>
		/// Drops the list of previous locations down, or closes it.
		/// </summary>
		internal void DropDown(bool dropDown)
		{
			if (!this.IsInEditMode)
				return;

			if (dropDown)
				this.EditorWithCombo.DropDown();
			else
				this.EditorWithCombo.CloseUp();
		}

		private void FillValueList()
		{
			ValueList list = this.ValueList;
			list.ValueListItems.Clear();

			NavigationBarPreviousLocationsCollection previous = this.navigationBar.PreviousLocations;
			for (int i = 0; i < previous.Count; i++)
				list.ValueListItems.Add(previous[i]);
		}

		#region EmbeddableEditorOwnerBase

		public override object GetValue(object ownerContext)
		{
			UltraNavigationBarLocation location = ownerContext as UltraNavigationBarLocation ?? this.editLocation;
			return location != null ? location.GetFullPath(FullPathFormat.EditMode) : string.Empty;
		}

		public override EmbeddableEditorBase GetEditor(object ownerContext)
		{
			return this.EditorWithCombo;
		}

		public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
		{
			return this.editorElement;
		}

		public override bool DesignMode
		{
			get { return this.navigationBar.IsDesignMode; }
		}

		public override Control GetControl(object ownerContext)
		{
			return this.navigationBar;
		}

		public override IValueList GetValueList(object ownerContext)
		{
			return this.ValueList;
		}

		public override bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			EmbeddableEditorArea area, bool hotTracking, string customArea)
		{
			this.navigationBar.AppearanceManager.ResolveControlAppearance(ref appearance, ref requestedProps);
			return true;
		}

		#endregion // EmbeddableEditorOwnerBase

		public void Dispose()
		{
			if (this.editor != null)
			{
				if (this.editor.IsInEditMode)
					this.editor.ExitEditMode(true, false);

				this.editor = null;
			}

			if (this.valueList != null)
			{
				this.valueList.Dispose();
				this.valueList = null;
			}
		}
	}
}
