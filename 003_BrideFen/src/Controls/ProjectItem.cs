/*
 * Displays one file entry, with optional header, name, path, configuration and annotation text, as
 * dependency properties for its template. HasHeaderText is kept in step with HeaderText through a
 * change callback so the template can react to a missing header. Pressing the left button and
 * moving the mouse passes this control and its FilePathText to DragDropHelpers.DragFileDrop.
 */
using System.Windows;
using System.Windows.Controls;
using BrideFen.Interaction;

namespace BrideFen.Controls
{
	public class ProjectItem : Control
	{
		public static DependencyProperty HeaderTextProperty = DependencyProperty.Register("HeaderText", typeof(string), typeof(ProjectItem), new PropertyMetadata(string.Empty, OnHeaderTextChanged));

		public string HeaderText
		{
			get { return (string)GetValue(HeaderTextProperty); }
			set { SetValue(HeaderTextProperty, value); }
		}

		/// <summary>
		/// Recomputes HasHeaderText on each change; null or empty gives false, for example
		/// "Machine" gives true. The default empty value raises no callback, and HasHeaderText's
		/// default is already false.
		/// </summary>
		static void OnHeaderTextChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			((ProjectItem)sender).HasHeaderText = !string.IsNullOrEmpty(e.NewValue as string);
		}

		/// <summary>
		/// Has a public setter, so a direct set survives until HeaderText next changes and the
		/// callback overwrites it.
		/// </summary>
		public static DependencyProperty HasHeaderTextProperty = DependencyProperty.Register("HasHeaderText", typeof(bool), typeof(ProjectItem));

		public bool HasHeaderText
		{
			get { return (bool)GetValue(HasHeaderTextProperty); }
			set { SetValue(HasHeaderTextProperty, value); }
		}

		public static DependencyProperty FileNameTextProperty = DependencyProperty.Register("FileNameText", typeof(string), typeof(ProjectItem), new PropertyMetadata(string.Empty));
		
		public string FileNameText
		{
			get { return (string)GetValue(FileNameTextProperty); }
			set { SetValue(FileNameTextProperty, value); }
		}

		/// <summary>
		/// The path handed to the drag in the constructor, and also read by ProjectInfoControl when
		/// its header controls are dragged.
		/// </summary>
		public static DependencyProperty FilePathTextProperty = DependencyProperty.Register("FilePathText", typeof(string), typeof(ProjectItem), new PropertyMetadata(string.Empty));

		public string FilePathText
		{
			get { return (string)GetValue(FilePathTextProperty); }
			set { SetValue(FilePathTextProperty, value); }
		}

		public static DependencyProperty FilePathMprjTextProperty = DependencyProperty.Register("FilePathMprjText", typeof(string), typeof(ProjectItem), new PropertyMetadata(string.Empty));

		public string FilePathMprjText
		{
			get { return (string)GetValue(FilePathMprjTextProperty); }
			set { SetValue(FilePathMprjTextProperty, value); }
		}

		public static DependencyProperty IsFilePathVisibleProperty = DependencyProperty.Register("IsFilePathVisible", typeof(bool), typeof(ProjectItem));

		public bool IsFilePathVisible
		{
			get { return (bool)GetValue(IsFilePathVisibleProperty); }
			set { SetValue(IsFilePathVisibleProperty, value); }
		}


		public static DependencyProperty ConfigurationTextProperty = DependencyProperty.Register("ConfigurationText", typeof(string), typeof(ProjectItem), new PropertyMetadata(string.Empty));

		public string ConfigurationText
		{
			get { return (string)GetValue(ConfigurationTextProperty); }
			set { SetValue(ConfigurationTextProperty, value); }
		}

		public static DependencyProperty AnnotationHeaderProperty = DependencyProperty.Register("AnnotationHeader", typeof(string), typeof(ProjectItem), new PropertyMetadata(string.Empty));
		public string AnnotationHeader
		{
			get { return (string)GetValue(AnnotationHeaderProperty); }
			set { SetValue(AnnotationHeaderProperty, value); }
		}

		public static DependencyProperty AnnotationValueProperty = DependencyProperty.Register("AnnotationValue", typeof(string), typeof(ProjectItem), new PropertyMetadata(string.Empty));
		public string AnnotationValue
		{
			get { return (string)GetValue(AnnotationValueProperty); }
			set { SetValue(AnnotationValueProperty, value); }
		}


		/// <summary>
		/// The MouseMove handler runs on every move while the left button is down and passes
		/// FilePathText even when it is empty.
		/// </summary>
		public ProjectItem()
		{
			DefaultStyleKey = typeof(ProjectItem);
			MouseMove += (sender, e) => { if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed) DragDropHelpers.DragFileDrop(this, FilePathText); };
		}
	}
}
