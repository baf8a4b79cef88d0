/*
 * Shows a project's file, its machine and controller files, their setups and its NC channels as
 * WPF dependency properties, and lets those files be dragged out. Callers set the writable
 * properties. Change callbacks then derive read-only values such as file names, directories, flags
 * and path arrays, writing them through their DependencyPropertyKey. OnApplyTemplate looks up the
 * named template parts once, chooses the channel template and hooks MouseMove handlers that pass
 * file paths to DragDropHelpers.DragFileDrop. ChannelItem and FileItem carry each channel's
 * program and the path from which names and directories are computed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BrideFen.Interaction;

namespace BrideFen.Controls
{
	/// <summary>
	/// Read-only properties below are exposed publicly but are written only through their keys,
	/// from the change callbacks, so bindings can read them and no caller sets them directly.
	/// </summary>
	public class ProjectInfoControl : Control
	{
		/// <summary>
		/// Template parts, null until OnApplyTemplate resolves them; each header control's
		/// MouseMove starts a drag of the matching ProjectItem's path.
		/// </summary>
		private ExtendedHeaderControl projectExtendedHeaderControl    = null;
		private ExtendedHeaderControl machineExtendedHeaderControl    = null;
		private ExtendedHeaderControl controllerExtendedHeaderControl = null;

		private TextBlock ncTextBlock = null;
		private Grid      ncItemsGrid = null;

		/// <summary>
		/// ProjectItem parts whose FilePathText is what gets dragged when the corresponding header
		/// control is dragged.
		/// </summary>
		private ProjectItem projectItem              = null;
		private ProjectItem machineProjectItem       = null;
		private ProjectItem controllerProjectItem    = null;

		/// <summary>
		/// UpdateChannelPresenter swaps the presenter's ContentTemplate between these two templates
		/// depending on the channel count.
		/// </summary>
		private DataTemplate oneChannelTemplate      = null;
		private DataTemplate multipleChannelTemplate = null;
		private ContentPresenter channelContentPresenter = null;

		/// <summary>
		/// Written only when Channels holds exactly one item; a later multi-channel list leaves the
		/// last single-channel name in place.
		/// </summary>
		public static readonly DependencyPropertyKey OneChannelNcFileNameKey = DependencyProperty.RegisterReadOnly("OneChannelNcFileName", typeof(string), typeof(ProjectInfoControl), new PropertyMetadata(string.Empty));
		public static readonly DependencyProperty OneChannelNcFileNameProperty = OneChannelNcFileNameKey.DependencyProperty;
		public string OneChannelNcFileName
		{
			get { return (string)GetValue(OneChannelNcFileNameProperty); }
		}

		public static readonly DependencyPropertyKey OneChannelNcProgKey = DependencyProperty.RegisterReadOnly("OneChannelNcProg", typeof(string), typeof(ProjectInfoControl), new PropertyMetadata(string.Empty));
		public static readonly DependencyProperty OneChannelNcProgProperty = OneChannelNcProgKey.DependencyProperty;
		public string OneChannelNcProg
		{
			get { return (string)GetValue(OneChannelNcProgProperty); }
		}

		/// <summary>
		/// True when Channels has two or more items; an empty or null list leaves it unchanged.
		/// </summary>
		public static readonly DependencyPropertyKey HasMultipleChannelsKey = DependencyProperty.RegisterReadOnly("HasMultipleChannels", typeof(bool), typeof(ProjectInfoControl), new PropertyMetadata(false));
		public static readonly DependencyProperty HasMultipleChannelsProperty = HasMultipleChannelsKey.DependencyProperty;
		public bool HasMultipleChannels
		{
			get { return (bool)GetValue(HasMultipleChannelsProperty); }
		}

		/// <summary>
		/// The callback fires only when a different list instance is assigned; adding to or
		/// removing from the current list in place derives nothing.
		/// </summary>
		public static DependencyProperty ChannelsProperty = DependencyProperty.Register("Channels", typeof(List<ChannelItem>), typeof(ProjectInfoControl), new PropertyMetadata(new List<ChannelItem>(), OnChannelsPropertyChanged));

		public List<ChannelItem> Channels
		{
			get { return (List<ChannelItem>)GetValue(ChannelsProperty); }
			set { SetValue(ChannelsProperty, value); }
		}
		/// <summary>
		/// Worked example: three channels give HasMultipleChannels true, a three-element
		/// FilePathPrograms and the multiple-channel template, while OneChannelNcFileName and
		/// OneChannelNcProg keep their previous values. One channel gives false, a one-element
		/// array, that channel's file name and program, and the one-channel template.
		/// </summary>
		private static void OnChannelsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var         control  = d as ProjectInfoControl;
			List<ChannelItem> channels = e.NewValue as List<ChannelItem>;

			// For a null or empty list none of the derived values are reset; only the presenter is
			// collapsed below.
			if (control != null && channels != null && channels.Any())
			{
				control.SetValue(HasMultipleChannelsKey,    channels.Count > 1);
				// Each ChannelItem must have a File; the paths are copied into a new array in
				// channel order for the NC drag.
				control.SetValue(FilePathProgramsKey,       channels.Select(x => x.File.FilePath).ToArray());
				if (channels.Count == 1)
				{
					control.SetValue(OneChannelNcFileNameKey,   channels[0].File.FileName);
					control.SetValue(OneChannelNcProgKey,       channels[0].NcProg);
				}
			}

			// Runs for every assigned value, including null and empty lists, so the presenter's
			// visibility always follows the newest list.
			control?.UpdateChannelPresenter(channels);
		}


		/// <summary>
		/// Collapses the presenter for no channels, otherwise shows it with the template matching
		/// the count: exactly one picks oneChannelTemplate, two or more pick
		/// multipleChannelTemplate.
		/// </summary>
		private void UpdateChannelPresenter(List<ChannelItem> channels)
		{
			// Before the template is applied the presenter is still null, so this returns;
			// OnApplyTemplate calls this method again once the presenter exists.
			if (channelContentPresenter == null)
				return;
			
			if (channels == null || !channels.Any())
			{
				channelContentPresenter.Visibility = Visibility.Collapsed;
				return;
			}

			channelContentPresenter.Visibility = Visibility.Visible;
			if (channels.Count == 1)
			{
				channelContentPresenter.ContentTemplate = oneChannelTemplate;
				return;
			}
			
			channelContentPresenter.ContentTemplate = multipleChannelTemplate;
		}



		/// <summary>
		/// The default here is replaced in the constructor by the instance's own RoutedCommand,
		/// which is the one instance the constructor's CommandBinding handles.
		/// </summary>
		public static readonly DependencyProperty OpenBaseDirectoryCommandProperty = DependencyProperty.Register("OpenBaseDirectoryCommand", typeof(ICommand), typeof(ProjectInfoControl), new PropertyMetadata(new RoutedCommand()));
        public ICommand OpenBaseDirectoryCommand
        {
            get { return (ICommand)GetValue(OpenBaseDirectoryCommandProperty); }
            set { SetValue(OpenBaseDirectoryCommandProperty, value); }
        }

		/// <summary>
		/// Written only by OnProjectFilePathChanged, and it also decides whether
		/// OpenBaseDirectoryCommand can execute.
		/// </summary>
		public static readonly DependencyPropertyKey ProjectFileDirectoryKey = DependencyProperty.RegisterReadOnly("ProjectFileDirectory", typeof(string), typeof(ProjectInfoControl), new PropertyMetadata(string.Empty));
        public static readonly DependencyProperty   ProjectFileDirectoryProperty = ProjectFileDirectoryKey.DependencyProperty;
        public string ProjectFileDirectory
        {
            get { return (string)GetValue(ProjectFileDirectoryProperty); }
        }

		public static DependencyProperty DisplayNameProperty = DependencyProperty.Register("DisplayName", typeof(string), typeof(ProjectInfoControl));
		public string DisplayName
		{
			get { return (string)GetValue(DisplayNameProperty); }
			set { SetValue(DisplayNameProperty, value); }
		}

		public static readonly DependencyPropertyKey ProjectFileNameKey = DependencyProperty.RegisterReadOnly("ProjectFileName", typeof(string), typeof(ProjectInfoControl), new PropertyMetadata(string.Empty));
		public static readonly DependencyProperty ProjectFileNameProperty = ProjectFileNameKey.DependencyProperty;
		public string ProjectFileName
		{
			get { return (string)GetValue(ProjectFileNameProperty); }
		}

		public static DependencyProperty ProjectFilePathProperty = DependencyProperty.Register("ProjectFilePath", typeof(string), typeof(ProjectInfoControl), new PropertyMetadata(string.Empty, OnProjectFilePathChanged));

        public string ProjectFilePath
		{
			get { return (string)GetValue(ProjectFilePathProperty); }
			set { SetValue(ProjectFilePathProperty, value); }
		}
		/// <summary>
		/// Splits the new path through FileItem, for example a path ending in folder\project.ext
		/// yields ProjectFileName project.ext and ProjectFileDirectory ending in folder.
		/// </summary>
		private static void OnProjectFilePathChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
            var           control = d as ProjectInfoControl;
			var filePath = e.NewValue as string;

			// A null or empty path changes nothing, so the previous name and directory remain
			// shown.
			if (control != null && !string.IsNullOrEmpty(filePath))
			{
				var fileItem = new FileItem(filePath);
				control.SetValue(ProjectFileNameKey,      fileItem.FileName);
				control.SetValue(ProjectFileDirectoryKey, fileItem.FileDirectory);
			}
		}

		public static DependencyProperty MachineNameProperty = DependencyProperty.Register("MachineName", typeof(string), typeof(ProjectInfoControl));

		public string MachineName
		{
			get { return (string)GetValue(MachineNameProperty); }
			set { SetValue(MachineNameProperty, value); }
		}

		public static readonly DependencyPropertyKey MachineFileNameKey = DependencyProperty.RegisterReadOnly("MachineFileName", typeof(string), typeof(ProjectInfoControl), new PropertyMetadata(string.Empty));
		public static readonly DependencyProperty MachineFileNameProperty = MachineFileNameKey.DependencyProperty;
		public string MachineFileName
		{
			get { return (string)GetValue(MachineFileNameProperty); }
		}

		public static DependencyProperty MachineFilePathProperty = DependencyProperty.Register("MachineFilePath", typeof(string), typeof(ProjectInfoControl), new PropertyMetadata(string.Empty, OnMachineFilePathChanged));

		public string MachineFilePath
		{
			get { return (string)GetValue(MachineFilePathProperty); }
			set { SetValue(MachineFilePathProperty, value); }
		}

		/// <summary>
		/// Only the file name part is derived; an empty or null path leaves MachineFileName as it
		/// was.
		/// </summary>
		private static void OnMachineFilePathChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
            var           control = d as ProjectInfoControl;
			var filePath = e.NewValue as string;

			if (control != null && !string.IsNullOrEmpty(filePath))
			{
				control.SetValue(MachineFileNameKey, System.IO.Path.GetFileName(filePath));
			}
		}

		public static DependencyProperty MachineConfigurationProperty = DependencyProperty.Register("MachineConfiguration", typeof(string), typeof(ProjectInfoControl));

        public string MachineConfiguration
		{
			get { return (string)GetValue(MachineConfigurationProperty); }
			set { SetValue(MachineConfigurationProperty, value); }
		}

		public static DependencyProperty MachineInfoTextProperty = DependencyProperty.Register("MachineInfoText", typeof(string), typeof(ProjectInfoControl));

		public string MachineInfoText
		{
			get { return (string)GetValue(MachineInfoTextProperty); }
			set { SetValue(MachineInfoTextProperty, value); }
		}


		public static DependencyProperty ControllerNameProperty = DependencyProperty.Register("ControllerName", typeof(string), typeof(ProjectInfoControl));

		public string ControllerName
		{
			get { return (string)GetValue(ControllerNameProperty); }
			set { SetValue(ControllerNameProperty, value); }
		}

		public static readonly DependencyPropertyKey ControllerFileNameKey = DependencyProperty.RegisterReadOnly("ControllerFileName", typeof(string), typeof(ProjectInfoControl), new PropertyMetadata(string.Empty));
		public static readonly DependencyProperty ControllerFileNameProperty = ControllerFileNameKey.DependencyProperty;
		public string ControllerFileName
		{
			get { return (string)GetValue(ControllerFileNameProperty); }
		}

		public static DependencyProperty ControllerFilePathProperty = DependencyProperty.Register("ControllerFilePath", typeof(string), typeof(ProjectInfoControl), new PropertyMetadata(string.Empty, OnControllerFilePathChanged));

		public string ControllerFilePath
		{
			get { return (string)GetValue(ControllerFilePathProperty); }
			set { SetValue(ControllerFilePathProperty, value); }
		}

		/// <summary>
		/// Same rule as the machine path: only a non-empty path updates ControllerFileName.
		/// </summary>
		private static void OnControllerFilePathChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
            var           control = d as ProjectInfoControl;
			var filePath = e.NewValue as string;

			if (control != null && !string.IsNullOrEmpty(filePath))
			{
				control.SetValue(ControllerFileNameKey, System.IO.Path.GetFileName(filePath));
			}
		}

		/// <summary>
		/// Shared by machine and controller setups: whichever list was assigned last decides it, so
		/// an empty controller list after a filled machine list makes it false.
		/// </summary>
		public static readonly DependencyPropertyKey HasSetupsKey = DependencyProperty.RegisterReadOnly("HasSetups", typeof(bool), typeof(ProjectInfoControl), new PropertyMetadata(false));

		public static readonly DependencyProperty HasSetupsProperty = HasSetupsKey.DependencyProperty;
        public bool HasSetups
        {
            get { return (bool)GetValue(HasSetupsProperty); }
        }

		public static DependencyProperty MachineSetupsProperty = DependencyProperty.Register("MachineSetups", typeof(List<string>), typeof(ProjectInfoControl), new PropertyMetadata(new List<string>(), OnMachineSetupsChanged));

		public List<string> MachineSetups
        {
            get { return (List<string>)GetValue(MachineSetupsProperty); }
            set { SetValue(MachineSetupsProperty, value); }
        }
        /// <summary>
        /// A null value is ignored; otherwise it sets HasSetups from this list alone and wraps each
        /// setup path in a FileItem for the template.
        /// </summary>
        private static void OnMachineSetupsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
			var control  = d as ProjectInfoControl;
			var setups = e.NewValue as List<string>;

			if (control != null && setups != null)
			{
				control.SetValue(HasSetupsKey, setups.Any());
				// ToList makes a new list, so the internal property changes instance and its
				// bindings refresh on each assignment.
				control.SetValue(InternalMachineSetupsKey, setups.Select(x => new FileItem(x)).ToList());
			}
        }

		public static readonly DependencyPropertyKey InternalMachineSetupsKey  = DependencyProperty.RegisterReadOnly("InternalMachineSetups", typeof(List<FileItem>), typeof(ProjectInfoControl), new PropertyMetadata(new List<FileItem>()));
		public static readonly DependencyProperty InternalMachineSetupsProperty = InternalMachineSetupsKey.DependencyProperty;
		internal List<FileItem> InternalMachineSetups
		{
			get { return (List<FileItem>)GetValue(InternalMachineSetupsProperty); }
		}

		public static DependencyProperty ControllerSetupsProperty = DependencyProperty.Register("ControllerSetups", typeof(List<string>), typeof(ProjectInfoControl), new PropertyMetadata(new List<string>(), OnControllerSetupsChanged));

        public List<string> ControllerSetups
        {
            get { return (List<string>)GetValue(ControllerSetupsProperty); }
            set { SetValue(ControllerSetupsProperty, value); }
        }
        /// <summary>
        /// Mirrors OnMachineSetupsChanged for controller setups, overwriting the shared HasSetups
        /// flag.
        /// </summary>
        private static void OnControllerSetupsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
			var control = d as ProjectInfoControl;
			var setups  = e.NewValue as List<string>;

			if (control != null && setups != null)
			{
				control.SetValue(HasSetupsKey, setups.Any());
				control.SetValue(InternalControllerSetupsKey, setups.Select(x => new FileItem(x)).ToList());
			}
        }

		public static readonly DependencyPropertyKey InternalControllerSetupsKey  = DependencyProperty.RegisterReadOnly("InternalControllerSetups", typeof(List<FileItem>), typeof(ProjectInfoControl), new PropertyMetadata(new List<FileItem>()));
		public static readonly DependencyProperty InternalControllerSetupsProperty = InternalControllerSetupsKey.DependencyProperty;
		internal List<FileItem> InternalControllerSetups
		{
			get { return (List<FileItem>)GetValue(InternalControllerSetupsProperty); }
		}

		public static DependencyProperty VersionProperty = DependencyProperty.Register("Version", typeof(string), typeof(ProjectInfoControl));

        public string Version
        {
            get { return (string)GetValue(VersionProperty); }
            set { SetValue(VersionProperty, value); }
        }

        public static DependencyProperty AccuracyProperty = DependencyProperty.Register("Accuracy", typeof(double), typeof(ProjectInfoControl));

        public double Accuracy
        {
            get { return (double)GetValue(AccuracyProperty); }
            set { SetValue(AccuracyProperty, value); }
        }

		public static readonly DependencyPropertyKey HasSectionsKey = DependencyProperty.RegisterReadOnly("HasSections", typeof(bool), typeof(ProjectInfoControl), new PropertyMetadata(false));
		public static readonly DependencyProperty HasSectionsProperty = HasSectionsKey.DependencyProperty;
        public bool HasSections
        {
            get { return (bool)GetValue(HasSectionsProperty); }
        }

		public static DependencyProperty SectionsProperty = DependencyProperty.Register("Sections", typeof(List<string>), typeof(ProjectInfoControl), new PropertyMetadata(new List<string>(), OnSectionsChanged));
        public List<string> Sections
        {
            get { return (List<string>)GetValue(SectionsProperty); }
            set { SetValue(SectionsProperty, value); }
        }
        /// <summary>
        /// Sections feeds only HasSections; no internal wrapped list is built for it.
        /// </summary>
        private static void OnSectionsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as ProjectInfoControl;
            var setups = e.NewValue as List<string>;

            if (control != null && setups != null)
            {
				control.SetValue(HasSectionsKey, setups.Any());
            }
        }

        public static DependencyProperty NcControllerProperty = DependencyProperty.Register("NcController", typeof(string), typeof(ProjectInfoControl));

        public string NcController
        {
            get { return (string)GetValue(NcControllerProperty); }
            set { SetValue(NcControllerProperty, value); }
        }


		/// <summary>
		/// Holds one file path per channel, in channel order, and is passed as a whole to
		/// DragDropHelpers.DragFileDrop when the NC area is dragged.
		/// </summary>
		public static readonly DependencyPropertyKey FilePathProgramsKey = DependencyProperty.RegisterReadOnly("FilePathPrograms", typeof(string[]), typeof(ProjectInfoControl), new PropertyMetadata(new string[0]));
		public static readonly DependencyProperty    FilePathProgramsProperty = FilePathProgramsKey.DependencyProperty;
		public string[] FilePathPrograms
		{
			get { return (string[])GetValue(FilePathProgramsProperty); }
		}




		/// <summary>
		/// Sets the default style key, turns off Tab cycling inside the control and binds the
		/// directory-opening command to this instance.
		/// </summary>
		public ProjectInfoControl()
		{
			DefaultStyleKey = typeof(ProjectInfoControl);

			// KeyboardNavigationMode.None means Tab does not move focus among the control's
			// children.
			KeyboardNavigation.SetTabNavigation(this, KeyboardNavigationMode.None);


            // Execute passes ProjectFileDirectory to FileHelpers.OpenWinExplorer; CanExecute is
            // true only while that directory is non-empty, so nothing runs before a project path
            // is set.
            OpenBaseDirectoryCommand = new RoutedCommand("OpenBaseDirectoryCommand", typeof(ProjectInfoControl));
            CommandBindings.Add(new CommandBinding(OpenBaseDirectoryCommand,
                        (sender, args)    => FileHelpers.OpenWinExplorer(ProjectFileDirectory),
                        (sender, args)    => args.CanExecute = !string.IsNullOrEmpty(ProjectFileDirectory)));
		}

		

		/// <summary>
		/// The template must provide every named part looked up here, because the handlers below
		/// dereference the header controls, the ProjectItems, ncTextBlock and ncItemsGrid without
		/// null checks.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			// Parts are resolved and handlers attached only once; a later template application
			// keeps the first set of parts and adds no duplicate handlers.
			if (projectExtendedHeaderControl != null)
				return;

			projectExtendedHeaderControl    = GetTemplateChild("projectExtendedHeaderControl") as ExtendedHeaderControl;
			machineExtendedHeaderControl    = GetTemplateChild("machineExtendedHeaderControl") as ExtendedHeaderControl;
			controllerExtendedHeaderControl = GetTemplateChild("controllerExtendedHeaderControl") as ExtendedHeaderControl;

			ncTextBlock = GetTemplateChild("ncTextBlock") as TextBlock;
			ncItemsGrid = GetTemplateChild("ncItemsGrid") as Grid;

			projectItem              = GetTemplateChild("projectItem") as ProjectItem;
			machineProjectItem       = GetTemplateChild("machineProjectItem") as ProjectItem;
			controllerProjectItem    = GetTemplateChild("controllerProjectItem") as ProjectItem;


			// FindResource throws if a key cannot be resolved from this control's scope. The
			// templates and the presenter are held in fields of this instance.
			oneChannelTemplate      = FindResource("oneChannelTemplate") as DataTemplate;
			multipleChannelTemplate = FindResource("multipleChannelTemplate") as DataTemplate;
			channelContentPresenter = GetTemplateChild("ContentPresenter") as ContentPresenter;
			// Applies Channels that may have been set before the template existed, when the
			// callback's presenter update had returned early.
			UpdateChannelPresenter(Channels);


			// Each header control starts a drag of its ProjectItem's FilePathText only while the
			// left button is held during the move.
			projectExtendedHeaderControl.MouseMove    += (sender, e) => { if (e.LeftButton == MouseButtonState.Pressed) DragDropHelpers.DragFileDrop(projectItem, projectItem.FilePathText); };
			machineExtendedHeaderControl.MouseMove    += (sender, e) => { if (e.LeftButton == MouseButtonState.Pressed) DragDropHelpers.DragFileDrop(machineProjectItem, machineProjectItem.FilePathText); };
			controllerExtendedHeaderControl.MouseMove += (sender, e) => { if (e.LeftButton == MouseButtonState.Pressed) DragDropHelpers.DragFileDrop(controllerProjectItem, controllerProjectItem.FilePathText); };


			// Both NC elements share one handler, so dragging either passes all channel paths.
			ncTextBlock.MouseMove += OnNCMouseMove;
			ncItemsGrid.MouseMove += OnNCMouseMove;
		}

		/// <summary>
		/// Ignores moves without the left button pressed; otherwise it passes ncItemsGrid as the
		/// source and FilePathPrograms as the data to DragDropHelpers.DragFileDrop.
		/// </summary>
		private void OnNCMouseMove(object sender, MouseEventArgs e)
		{
			if (e.LeftButton != MouseButtonState.Pressed)
				return;

			DragDropHelpers.DragFileDrop(ncItemsGrid, FilePathPrograms);
		}
	}

	/// <summary>
	/// One NC channel: its number, its program text and the file it comes from.
	/// </summary>
	public class ChannelItem
	{
		public ChannelItem(int index, string ncProg, string filePath)
		{
			Index  = index;
			NcProg = ncProg;
			File   = new FileItem(filePath);
		}

		public int    Index  { get; set; }
		public string NcProg { get; set; }

		/// <summary>
		/// Created once from the constructor's path and read-only, so FilePathPrograms and
		/// OneChannelNcFileName read names from it.
		/// </summary>
		internal FileItem File { get; }
	}

	/// <summary>
	/// Wraps a path and computes its name and directory with System.IO.Path on each read, for
	/// example a path ending in folder\prog.nc gives FileName prog.nc and FileDirectory ending in
	/// folder.
	/// </summary>
	internal class FileItem
	{
		public FileItem(string filePath)
		{
			FilePath = filePath;
		}

		public string FilePath { get; }
		public string FileName    => System.IO.Path.GetFileName(FilePath);
		public string FileDirectory => System.IO.Path.GetDirectoryName(FilePath);
	}
}
