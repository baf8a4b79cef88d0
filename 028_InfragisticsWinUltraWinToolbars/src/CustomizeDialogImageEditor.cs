/*
 * Hosts a pixel image editor in a modal form and keeps a toolbars manager's buttons, menus and
 * option sets in agreement with the editor control. Tool clicks and value changes enter through
 * tbmImageEditor_ToolClick and tbmImageEditor_ToolValueChanged. Helpers there set the edit mode,
 * brush, eraser, gradient, font and colors on imgEditor, while editor events flow back to update
 * tool check states, undo/redo enablement, the status bar and an offscreen preview. Every color
 * change passes through SynchronizeColors, which pushes one color to the picker tool, the editor
 * and the indicator under a reentrancy flag. Toolbar layout, dialog position and size live in
 * static fields shared by every instance: OnClosed writes them and the next Form1_Load reads them
 * back through LoadPreviousState before any other syncing.
 */
using System;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

using Color = System.Drawing.Color;
using Bitmap = System.Drawing.Bitmap;
using XPItemColor = Infragistics.Shared.XPItemColor;
using CustomColorCollection = Infragistics.Win.UltraImageEditor.CustomColorCollection;
using ImageEditMode = Infragistics.Win.UltraImageEditor.ImageEditMode;
using ImageEditColorType = Infragistics.Win.UltraImageEditor.ImageEditColorType;
using BrushType = Infragistics.Win.UltraImageEditor.BrushType;
using ColorsCollectionBase = Infragistics.Shared.ColorsCollectionBase;
using SR = Infragistics.Shared.SR;
using DrawUtility = Infragistics.Win.DrawUtility;
using Appearance = Infragistics.Win.Appearance;
using AppearanceData = Infragistics.Win.AppearanceData;
using AppearancePropFlags = Infragistics.Win.AppearancePropFlags;
using AppStyling = Infragistics.Win.AppStyling;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Dialog for editing an image.
	/// </summary>
	public class CustomizeDialogImageEditor : System.Windows.Forms.Form
	{		
		private System.Windows.Forms.Panel Form1_Fill_Panel;
		private Infragistics.Win.UltraImageEditor.UltraImageEditor imgEditor;
		private UltraToolbarsManager tbmImageEditor;
		/// <summary>
		/// Kept at an offscreen location; UpdatePreviewImage swaps edited frames into it and
		/// disposes each image it replaces.
		/// </summary>
		private System.Windows.Forms.PictureBox picPreview;
		private Infragistics.Win.UltraImageEditor.ColorSelector colorPalette;
		private Infragistics.Win.UltraWinStatusBar.UltraStatusBar sbMain;
		private UltraToolbarsDockArea _CustomizeDialogImageEditor_Toolbars_Dock_Area_Left;
		private UltraToolbarsDockArea _CustomizeDialogImageEditor_Toolbars_Dock_Area_Right;
		private UltraToolbarsDockArea _CustomizeDialogImageEditor_Toolbars_Dock_Area_Top;
		private UltraToolbarsDockArea _CustomizeDialogImageEditor_Toolbars_Dock_Area_Bottom;
		private Infragistics.Win.UltraImageEditor.SelectedColorIndicator colorIndicator;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private SaveFileDialog saveFileDlg;
		private System.Windows.Forms.Panel pnlPalette;
		private System.Windows.Forms.Panel pnlColorIndicator;
		private System.Windows.Forms.Splitter spltVertical;
		private OpenFileDialog openFileDlg;
		private System.Windows.Forms.FontDialog fontDlg;
		/// <summary>
		/// Toolbar layout serialized by OnClosed and replayed by LoadPreviousState; being static,
		/// it carries settings from one dialog instance to the next, and it stays null until the
		/// first dialog closes.
		/// </summary>
		static private System.IO.MemoryStream previousState;
		/// <summary>
		/// When true, ClearUndoStack leaves the editor's modified flag alone; only the two-argument
		/// constructors set it.
		/// </summary>
		private bool isEmbedded;

		/// <summary>
		/// Last closed position and client size, shared by all instances; dialogX of -1 means
		/// nothing has been recorded yet, which LoadPreviousState checks before applying any of
		/// them.
		/// </summary>
		static private int dialogX = -1;
		static private int dialogY = -1;
		static private int dialogWidth = -1;
		static private int dialogHeight = -1;

        /// <summary>
        /// Sentinel for "mouse not over the bitmap"; UpdateMousePositionInfo compares against it to
        /// blank the Location panel.
        /// </summary>
        static readonly Point InvalidPoint = new Point(-1, -1);

		/// <summary>
		/// Keys of the two split-button menus that group the rectangle and ellipse tools; they also
		/// serve as switch case labels and as the menus' captions before localization.
		/// </summary>
		const string RectangleMenuToolKey = "Rectangle Types";
		const string EllipseMenuToolKey = "Ellipse Types";

		/// <summary>
		/// Joined with a tool key or category by BuildResourceName to form resource names for
		/// localized captions and categories.
		/// </summary>
		const string ToolCaptionPrefix = "CustomizeImg_Tool_";
		const string ToolCategoryPrefix = "CustomizeImg_Category_";

		/// <summary>
		/// Empty means no limit; otherwise it is handed to the dimensions dialog opened by New and
		/// Image Size.
		/// </summary>
		private System.Drawing.Size maximumImageSize = System.Drawing.Size.Empty;
        private string                  styleLibraryName = String.Empty;
        private string                  styleSetName = String.Empty;
        /// <summary>
        /// Defaults to false; read only in Form1_Load, when role settings are pushed to child
        /// controls.
        /// </summary>
        private bool useAppStyling;
		
		/// <summary>
		/// Builds the form, then starts the editor on a transparent image whose clearing is neither
		/// marked as a modification nor left on the undo stack.
		/// </summary>
		public CustomizeDialogImageEditor()
		{
			InitializeComponent();

			imgEditor.ClearImage(Color.Transparent);

			// Reset after ClearImage so the blank canvas does not count as an edit or show up as
			// an undoable step.
			imgEditor.ResetModified();
			imgEditor.ClearUndoStack();

			this.StartPosition = FormStartPosition.CenterParent;
			
			// Create a brand new font dialog.
			//
			this.fontDlg = new FontDialog( );
			this.fontDlg.AllowVectorFonts = false;
			this.fontDlg.AllowVerticalFonts = false;
			this.fontDlg.FontMustExist = true;
			this.fontDlg.ShowColor = true;
			// Adding the dialog to components ties its disposal to Dispose(bool).
			this.components.Add( this.fontDlg );

			// Filter and title come from localized resources; with AddExtension on, DefaultExt is
			// appended when the typed name has no extension.
			saveFileDlg.Filter = SR.GetString("ImageEditor_SaveFileFilter");
			saveFileDlg.Title = SR.GetString("ImageEditor_SaveFileTitle");
			saveFileDlg.OverwritePrompt = true;	// Default is True so set it anyway.
			saveFileDlg.AddExtension = true;
			saveFileDlg.DefaultExt = ".bmp";

			// Open file dialog used for loading up images.
			//
			this.openFileDlg.Filter = SR.GetString("ImageEditor_LoadFileFilter");
			this.openFileDlg.Title = SR.GetString("ImageEditor_LoadFileTitle");
			// Loading requires an existing file; RestoreDirectory false leaves the working
			// directory wherever the user last browsed.
			this.openFileDlg.AddExtension = false;
			this.openFileDlg.CheckFileExists = true;
			this.openFileDlg.RestoreDirectory = false;
		}

		/// <summary>
		/// Same as the two-argument form with isEmbedded false.
		/// </summary>
		public CustomizeDialogImageEditor( Size defaultImageSize )
			: this( defaultImageSize, false ) { }

		/// <summary>
		/// Runs the default constructor first, then resizes the blank canvas and clears the
		/// resulting history again so the dialog opens unmodified.
		/// </summary>
		public CustomizeDialogImageEditor( Size defaultImageSize, bool isEmbedded )
			: this()
		{
			imgEditor.SetImageDimensions( defaultImageSize.Width, defaultImageSize.Height, false );

			imgEditor.ResetModified();
			imgEditor.ClearUndoStack();
			this.isEmbedded = isEmbedded;
		}

		public CustomizeDialogImageEditor( System.Drawing.Image initialImage )
			: this( initialImage, false ) { }

		/// <summary>
		/// A null initialImage keeps the transparent canvas from the default constructor; otherwise
		/// the image is loaded and that load is not counted as an edit.
		/// </summary>
		public CustomizeDialogImageEditor( System.Drawing.Image initialImage, bool isEmbedded )
			: this( )
		{
			if ( initialImage != null )
			{
				imgEditor.SetImage( initialImage );

				imgEditor.ResetModified();
				imgEditor.ClearUndoStack();
			}
			this.isEmbedded = isEmbedded;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns the toolbars manager and the font dialog, so disposing it releases
			// both.
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		    this.components = new System.ComponentModel.Container();
		    Infragistics.Win.UltraWinToolbars.OptionSet optionSet1 = new Infragistics.Win.UltraWinToolbars.OptionSet("DrawingTool");
		    Infragistics.Win.UltraWinToolbars.OptionSet optionSet2 = new Infragistics.Win.UltraWinToolbars.OptionSet("GradientStyles");
		    Infragistics.Win.UltraWinToolbars.OptionSet optionSet3 = new Infragistics.Win.UltraWinToolbars.OptionSet("BrushSizes");
		    Infragistics.Win.UltraWinToolbars.OptionSet optionSet4 = new Infragistics.Win.UltraWinToolbars.OptionSet("EraserSize");
		    Infragistics.Win.UltraWinToolbars.OptionSet optionSet5 = new Infragistics.Win.UltraWinToolbars.OptionSet("Palette");
		    Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("DrawingTools");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SelectRectangleTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ColorSelectTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("EraseTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("FillTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawPointTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawBrushTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool7 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawLineTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(RectangleMenuToolKey);
		    Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(EllipseMenuToolKey);
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool8 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawArcTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool9 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawTextTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool10 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawAirbrushTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool11 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("EraseColor", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("TextTools");
		    Infragistics.Win.UltraWinToolbars.FontListTool fontListTool1 = new Infragistics.Win.UltraWinToolbars.FontListTool("FontName");
		    Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("Font Size");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool12 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Bold", "");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool13 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Italic", "");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool14 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Underlined", "");
		    Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar3 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Main Menu");
		    Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
		    Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Edit");
		    Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View");
		    Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool6 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Image");
		    Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool7 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tools");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool15 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawPointTool", "DrawingTool");
		    Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
		    System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CustomizeDialogImageEditor));
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool16 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawLineTool", "DrawingTool");
		    Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool17 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawArcTool", "DrawingTool");
		    Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool18 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawBrushTool", "DrawingTool");
		    Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool19 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawRectangleOutlineTool", "DrawingTool");
		    Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool20 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawFilledRectangleWithOutlineTool", "DrawingTool");
		    Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool21 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawEllipseOutlineTool", "DrawingTool");
		    Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool22 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawFilledEllipseWithOutlineTool", "DrawingTool");
		    Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool23 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("EraseTool", "DrawingTool");
		    Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool24 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawAirbrushTool", "DrawingTool");
		    Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool25 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawTextTool", "DrawingTool");
		    Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool26 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawFilledEllipseTool", "DrawingTool");
		    Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool27 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawFilledRectangleTool", "DrawingTool");
		    Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool28 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawRoundRectangleOutlineTool", "DrawingTool");
		    Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool29 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawFilledRoundRectangleWithOutlineTool", "DrawingTool");
		    Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool30 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawFilledRoundRectangleTool", "DrawingTool");
		    Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool31 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SelectRectangleTool", "DrawingTool");
		    Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool32 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SelectIrregularSectionTool", "DrawingTool");
		    Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool33 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ColorSelectTool", "DrawingTool");
		    Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool34 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("FillTool", "DrawingTool");
		    Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool35 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ChooseHotSpotTool", "DrawingTool");
		    Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut");
		    Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
		    Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
		    Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FlipVertical");
		    Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FlipHorizontal");
		    Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RotateRight");
		    Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RotateLeft");
		    Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool36 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowGrid", "");
		    Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Undo");
		    Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Redo");
		    Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool37 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("GradientHorizontal", "GradientStyles");
		    Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool38 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("GradientVertical", "GradientStyles");
		    Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool39 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("GradientHorizontalBump", "GradientStyles");
		    Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool40 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("GradientVerticalBump", "GradientStyles");
		    Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool41 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("GradientForwardDiagonal", "GradientStyles");
		    Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool42 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("GradientBackwardDiagonal", "GradientStyles");
		    Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool43 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("GradientCircular", "GradientStyles");
		    Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool44 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("GradientElliptical", "GradientStyles");
		    Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool45 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("GradientRectangular", "GradientStyles");
		    Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool46 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SmallSquareBrush", "BrushSizes");
		    Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool47 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("MediumSquareBrush", "BrushSizes");
		    Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool48 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("LargeSquareBrush", "BrushSizes");
		    Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool49 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("XLargeSquareBrush", "BrushSizes");
		    Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool50 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Bold", "");
		    Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool51 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Italic", "");
		    Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool52 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Underlined", "");
		    Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.FontListTool fontListTool2 = new Infragistics.Win.UltraWinToolbars.FontListTool("FontName");
		    Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool8 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("GradientStyle");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool53 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("GradientHorizontal", "GradientStyles");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool54 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("GradientVertical", "GradientStyles");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool55 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("GradientHorizontalBump", "GradientStyles");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool56 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("GradientVerticalBump", "GradientStyles");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool57 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("GradientForwardDiagonal", "GradientStyles");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool58 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("GradientBackwardDiagonal", "GradientStyles");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool59 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("GradientRectangular", "GradientStyles");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool60 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("GradientCircular", "GradientStyles");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool61 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("GradientElliptical", "GradientStyles");
		    Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool9 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("BrushSize");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool62 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SmallSquareBrush", "BrushSizes");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool63 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("MediumSquareBrush", "BrushSizes");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool64 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("LargeSquareBrush", "BrushSizes");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool65 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("XLargeSquareBrush", "BrushSizes");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool66 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SmallCircleBrush", "BrushSizes");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool67 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("MediumCircleBrush", "BrushSizes");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool68 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("LargeCircleBrush", "BrushSizes");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool69 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("XLargeCircleBrush", "BrushSizes");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Move Up");
		    Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Move Down");
		    Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Move Left");
		    Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Move Right");
		    Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool10 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Move Image");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Move Up");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Move Down");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Move Left");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Move Right");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ZoomIn");
		    Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ZoomOut");
		    Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool70 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ZoomFit", "");
		    Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Invert Colors");
		    Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.PopupColorPickerTool popupColorPickerTool1 = new Infragistics.Win.UltraWinToolbars.PopupColorPickerTool("ForeColor");
		    Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.PopupColorPickerTool popupColorPickerTool2 = new Infragistics.Win.UltraWinToolbars.PopupColorPickerTool("BackColor");
		    Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Capture Image");
		    Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool71 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SmallCircleBrush", "BrushSizes");
		    Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool72 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("MediumCircleBrush", "BrushSizes");
		    Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool73 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("LargeCircleBrush", "BrushSizes");
		    Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool74 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("XLargeCircleBrush", "BrushSizes");
		    Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool2 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("Font Size");
		    Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(0);
		    Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
		    Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
		    Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
		    Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
		    Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
		    Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
		    Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
		    Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
		    Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
		    Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
		    Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
		    Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
		    Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel4 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool75 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("EraseColor", "DrawingTool");
		    Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool76 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("EraseBrushSizeSmall", "EraserSize");
		    Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool77 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("EraseBrushSizeMedium", "EraserSize");
		    Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool78 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("EraseBrushSizeLarge", "EraserSize");
		    Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool79 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("EraseBrushSizeXLarge", "EraserSize");
		    Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
		    Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool11 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("EraserSize");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool80 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("EraseBrushSizeSmall", "EraserSize");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool81 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("EraseBrushSizeMedium", "EraserSize");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool82 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("EraseBrushSizeLarge", "EraserSize");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool83 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("EraseBrushSizeXLarge", "EraserSize");
		    Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool12 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Edit");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Undo");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Redo");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
		    Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool13 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool84 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowGrid", "");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ZoomIn");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ZoomOut");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool85 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ZoomFit", "");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool86 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("StatusBar", "");
		    Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool14 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tools");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool87 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SelectRectangleTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool88 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ColorSelectTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool15 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Eraser");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool89 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("FillTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool90 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawBrushTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool16 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("GradientStyle");
		    Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool17 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("BrushSize");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool91 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawAirbrushTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool92 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawLineTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool93 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawArcTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool94 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawTextTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool95 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawRectangleOutlineTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool96 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawFilledRectangleTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool97 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawFilledRectangleWithOutlineTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool98 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawEllipseOutlineTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool99 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawFilledEllipseTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool100 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawFilledEllipseWithOutlineTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool101 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("StatusBar", "");
		    Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool18 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Image");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FlipVertical");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool30 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FlipHorizontal");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool31 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RotateLeft");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool32 = new Infragistics.Win.UltraWinToolbars.ButtonTool("RotateRight");
		    Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool19 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Move Image");
		    Infragistics.Win.UltraWinToolbars.PopupColorPickerTool popupColorPickerTool3 = new Infragistics.Win.UltraWinToolbars.PopupColorPickerTool("ForeColor");
		    Infragistics.Win.UltraWinToolbars.PopupColorPickerTool popupColorPickerTool4 = new Infragistics.Win.UltraWinToolbars.PopupColorPickerTool("BackColor");
		    Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool20 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Palette");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool33 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Invert Colors");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool34 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Capture Image");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool35 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clear Image");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool36 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Image Size");
		    Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool21 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Palette");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool102 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Standard", "Palette");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool103 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("16 Colors", "Palette");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool104 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Web Safe Colors", "Palette");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool105 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("HSL Colors", "Palette");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool106 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Gray Scale", "Palette");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool107 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Standard", "Palette");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool108 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Gray Scale", "Palette");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool109 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Web Safe Colors", "Palette");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool110 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("HSL Colors", "Palette");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool111 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("16 Colors", "Palette");
		    Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool22 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Eraser");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool112 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("EraseTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool113 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("EraseColor", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool23 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("EraserSize");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool37 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clear Image");
		    Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool24 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool38 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool39 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool40 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save Copy As");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool41 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exit");
		    Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool25 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(RectangleMenuToolKey);
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool114 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawRectangleOutlineTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool115 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawFilledRectangleTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool116 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawFilledRectangleWithOutlineTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool26 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(EllipseMenuToolKey);
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool117 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawEllipseOutlineTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool118 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawFilledEllipseTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool119 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("DrawFilledEllipseWithOutlineTool", "DrawingTool");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool42 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool43 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool44 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exit");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool45 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save Copy As");
		    Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool46 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Image Size");
		    this.colorIndicator = new Infragistics.Win.UltraImageEditor.SelectedColorIndicator();
		    this.colorPalette = new Infragistics.Win.UltraImageEditor.ColorSelector();
		    this.picPreview = new System.Windows.Forms.PictureBox();
		    this.tbmImageEditor = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
		    this.Form1_Fill_Panel = new System.Windows.Forms.Panel();
		    this.imgEditor = new Infragistics.Win.UltraImageEditor.UltraImageEditor();
		    this.spltVertical = new System.Windows.Forms.Splitter();
		    this.pnlPalette = new System.Windows.Forms.Panel();
		    this.pnlColorIndicator = new System.Windows.Forms.Panel();
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		    this.sbMain = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
		    this.saveFileDlg = new System.Windows.Forms.SaveFileDialog();
		    this.openFileDlg = new System.Windows.Forms.OpenFileDialog();
		    ((System.ComponentModel.ISupportInitialize)(this.tbmImageEditor)).BeginInit();
		    this.Form1_Fill_Panel.SuspendLayout();
		    this.pnlPalette.SuspendLayout();
		    this.pnlColorIndicator.SuspendLayout();
		    this.SuspendLayout();
		    // 
		    // colorIndicator
		    // 
		    this.colorIndicator.BackColor = System.Drawing.Color.Transparent;
		    this.colorIndicator.Location = new System.Drawing.Point(28, 2);
		    this.colorIndicator.MaximumArrowExtent = 11;
		    this.colorIndicator.Name = "colorIndicator";
		    this.colorIndicator.Size = new System.Drawing.Size(48, 48);
		    this.colorIndicator.TabIndex = 24;
		    this.colorIndicator.SelectedForeColorChanged += new System.EventHandler(this.colorIndicator_SelectedForeColorChanged);
		    this.colorIndicator.SelectedBackColorChanged += new System.EventHandler(this.colorIndicator_SelectedBackColorChanged);
		    this.colorIndicator.ColorsSwitched += new System.EventHandler(this.colorIndicator_ColorsSwitched);
		    // 
		    // colorPalette
		    // 
		    this.colorPalette.AcceptsFocus = false;
		    this.colorPalette.AutoSize = false;
		    this.colorPalette.ColorBoxWidth = 11;
		    this.colorPalette.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.colorPalette.IncludeKnownColors = false;
		    this.colorPalette.Location = new System.Drawing.Point(0, 52);
		    this.colorPalette.Name = "colorPalette";
		    this.colorPalette.ShowToolTips = false;
		    this.colorPalette.Size = new System.Drawing.Size(108, 299);
		    this.colorPalette.TabIndex = 1;
		    this.colorPalette.TabStop = false;
		    this.colorPalette.ColorSelected += new Infragistics.Win.UltraImageEditor.ColorSelectedEventHandler(this.colorPalette_ColorSelected);
		    this.colorPalette.MouseMove += new System.Windows.Forms.MouseEventHandler(this.colorPalette_MouseMove);
		    this.colorPalette.MouseLeave += new System.EventHandler(this.colorPalette_MouseLeave);
		    // 
		    // picPreview
		    // 
		    this.picPreview.Location = new System.Drawing.Point(-10000, -10000);
		    this.picPreview.Name = "picPreview";
		    this.picPreview.Size = new System.Drawing.Size(80, 80);
		    this.picPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
		    this.picPreview.TabIndex = 2;
		    this.picPreview.TabStop = false;
		    // 
		    // tbmImageEditor
		    // 
		    this.tbmImageEditor.DesignerFlags = 1;
		    this.tbmImageEditor.DockWithinContainer = this;
		    optionSet1.AllowAllUp = false;
		    optionSet3.AllowAllUp = false;
		    optionSet4.AllowAllUp = false;
		    optionSet5.AllowAllUp = false;
		    this.tbmImageEditor.OptionSets.Add(optionSet1);
		    this.tbmImageEditor.OptionSets.Add(optionSet2);
		    this.tbmImageEditor.OptionSets.Add(optionSet3);
		    this.tbmImageEditor.OptionSets.Add(optionSet4);
		    this.tbmImageEditor.OptionSets.Add(optionSet5);
		    this.tbmImageEditor.ShowFontNamesInFont = false;
		    this.tbmImageEditor.ShowFullMenusDelay = 500;
		    this.tbmImageEditor.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
		    ultraToolbar1.DockedColumn = 0;
		    ultraToolbar1.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
		    ultraToolbar1.DockedRow = 0;
		    ultraToolbar1.FloatingSize = new System.Drawing.Size(410, 24);
		    ultraToolbar1.Text = "Drawing Tools";
		    stateButtonTool5.Checked = true;
		    stateButtonTool11.InstanceProps.IsFirstInGroup = true;
		    ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
		            stateButtonTool1,
		            stateButtonTool2,
		            stateButtonTool3,
		            stateButtonTool4,
		            stateButtonTool5,
		            stateButtonTool6,
		            stateButtonTool7,
		            popupMenuTool1,
		            popupMenuTool2,
		            stateButtonTool8,
		            stateButtonTool9,
		            stateButtonTool10,
		            stateButtonTool11});
		    ultraToolbar2.DockedColumn = 0;
		    ultraToolbar2.DockedRow = 2;
		    ultraToolbar2.Text = "TextTools";
		    comboBoxTool1.InstanceProps.Width = 112;
		    stateButtonTool12.InstanceProps.IsFirstInGroup = true;
		    ultraToolbar2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
		            fontListTool1,
		            comboBoxTool1,
		            stateButtonTool12,
		            stateButtonTool13,
		            stateButtonTool14});
		    ultraToolbar2.Visible = false;
		    ultraToolbar3.DockedColumn = 0;
		    ultraToolbar3.DockedRow = 0;
		    ultraToolbar3.IsMainMenuBar = true;
		    ultraToolbar3.Text = "Main Menu";
		    ultraToolbar3.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
		            popupMenuTool3,
		            popupMenuTool4,
		            popupMenuTool5,
		            popupMenuTool6,
		            popupMenuTool7});
		    this.tbmImageEditor.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
		            ultraToolbar1,
		            ultraToolbar2,
		            ultraToolbar3});
		    stateButtonTool15.Checked = true;
		    stateButtonTool15.OptionSetKey = "DrawingTool";
		    appearance1.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance1.Image")));
		    stateButtonTool15.SharedProps.AppearancesSmall.Appearance = appearance1;
		    stateButtonTool15.SharedProps.Caption = "Pencil";
		    stateButtonTool15.SharedProps.Category = "Tools";
		    stateButtonTool16.OptionSetKey = "DrawingTool";
		    appearance2.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance2.Image")));
		    stateButtonTool16.SharedProps.AppearancesSmall.Appearance = appearance2;
		    stateButtonTool16.SharedProps.Caption = "Line";
		    stateButtonTool16.SharedProps.Category = "Tools";
		    stateButtonTool17.OptionSetKey = "DrawingTool";
		    appearance3.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance3.Image")));
		    stateButtonTool17.SharedProps.AppearancesSmall.Appearance = appearance3;
		    stateButtonTool17.SharedProps.Caption = "Arc";
		    stateButtonTool17.SharedProps.Category = "Tools";
		    stateButtonTool18.OptionSetKey = "DrawingTool";
		    appearance4.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance4.Image")));
		    stateButtonTool18.SharedProps.AppearancesSmall.Appearance = appearance4;
		    stateButtonTool18.SharedProps.Caption = "Brush";
		    stateButtonTool18.SharedProps.Category = "Tools";
		    stateButtonTool19.OptionSetKey = "DrawingTool";
		    appearance5.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance5.Image")));
		    stateButtonTool19.SharedProps.AppearancesSmall.Appearance = appearance5;
		    stateButtonTool19.SharedProps.Caption = "Rectangle";
		    stateButtonTool19.SharedProps.Category = "Tools";
		    stateButtonTool20.OptionSetKey = "DrawingTool";
		    appearance6.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance6.Image")));
		    stateButtonTool20.SharedProps.AppearancesSmall.Appearance = appearance6;
		    stateButtonTool20.SharedProps.Caption = "Outlined Rectangle";
		    stateButtonTool20.SharedProps.Category = "Tools";
		    stateButtonTool21.OptionSetKey = "DrawingTool";
		    appearance7.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance7.Image")));
		    stateButtonTool21.SharedProps.AppearancesSmall.Appearance = appearance7;
		    stateButtonTool21.SharedProps.Caption = "Ellipse";
		    stateButtonTool21.SharedProps.Category = "Tools";
		    stateButtonTool22.OptionSetKey = "DrawingTool";
		    appearance8.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance8.Image")));
		    stateButtonTool22.SharedProps.AppearancesSmall.Appearance = appearance8;
		    stateButtonTool22.SharedProps.Caption = "Outlined Ellipse";
		    stateButtonTool22.SharedProps.Category = "Tools";
		    stateButtonTool23.OptionSetKey = "DrawingTool";
		    appearance9.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance9.Image")));
		    stateButtonTool23.SharedProps.AppearancesSmall.Appearance = appearance9;
		    stateButtonTool23.SharedProps.Caption = "Eraser";
		    stateButtonTool23.SharedProps.Category = "Tools";
		    stateButtonTool24.OptionSetKey = "DrawingTool";
		    appearance10.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance10.Image")));
		    stateButtonTool24.SharedProps.AppearancesSmall.Appearance = appearance10;
		    stateButtonTool24.SharedProps.Caption = "Airbrush";
		    stateButtonTool24.SharedProps.Category = "Tools";
		    stateButtonTool25.OptionSetKey = "DrawingTool";
		    appearance11.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance11.Image")));
		    stateButtonTool25.SharedProps.AppearancesSmall.Appearance = appearance11;
		    stateButtonTool25.SharedProps.Caption = "Text";
		    stateButtonTool25.SharedProps.Category = "Tools";
		    stateButtonTool26.OptionSetKey = "DrawingTool";
		    appearance12.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance12.Image")));
		    stateButtonTool26.SharedProps.AppearancesSmall.Appearance = appearance12;
		    stateButtonTool26.SharedProps.Caption = "Filled Ellipse";
		    stateButtonTool26.SharedProps.Category = "Tools";
		    stateButtonTool27.OptionSetKey = "DrawingTool";
		    appearance13.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance13.Image")));
		    stateButtonTool27.SharedProps.AppearancesSmall.Appearance = appearance13;
		    stateButtonTool27.SharedProps.Caption = "Filled Rectangle";
		    stateButtonTool27.SharedProps.Category = "Tools";
		    stateButtonTool28.OptionSetKey = "DrawingTool";
		    appearance14.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance14.Image")));
		    stateButtonTool28.SharedProps.AppearancesSmall.Appearance = appearance14;
		    stateButtonTool28.SharedProps.Caption = "Rounded Rectangle";
		    stateButtonTool28.SharedProps.Category = "Tools";
		    stateButtonTool28.SharedProps.ShowInCustomizer = false;
		    stateButtonTool29.OptionSetKey = "DrawingTool";
		    appearance15.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance15.Image")));
		    stateButtonTool29.SharedProps.AppearancesSmall.Appearance = appearance15;
		    stateButtonTool29.SharedProps.Caption = "Outlined Rounded Rectangle";
		    stateButtonTool29.SharedProps.Category = "Tools";
		    stateButtonTool29.SharedProps.ShowInCustomizer = false;
		    stateButtonTool30.OptionSetKey = "DrawingTool";
		    appearance16.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance16.Image")));
		    stateButtonTool30.SharedProps.AppearancesSmall.Appearance = appearance16;
		    stateButtonTool30.SharedProps.Caption = "Filled Rounded Rectangle";
		    stateButtonTool30.SharedProps.Category = "Tools";
		    stateButtonTool30.SharedProps.ShowInCustomizer = false;
		    stateButtonTool31.OptionSetKey = "DrawingTool";
		    appearance17.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance17.Image")));
		    stateButtonTool31.SharedProps.AppearancesSmall.Appearance = appearance17;
		    stateButtonTool31.SharedProps.Caption = "Rectangle Selection";
		    stateButtonTool31.SharedProps.Category = "Tools";
		    stateButtonTool32.OptionSetKey = "DrawingTool";
		    appearance18.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance18.Image")));
		    stateButtonTool32.SharedProps.AppearancesSmall.Appearance = appearance18;
		    stateButtonTool32.SharedProps.Caption = "Irregular Selection";
		    stateButtonTool32.SharedProps.Category = "Tools";
		    stateButtonTool32.SharedProps.ShowInCustomizer = false;
		    stateButtonTool33.OptionSetKey = "DrawingTool";
		    appearance19.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance19.Image")));
		    stateButtonTool33.SharedProps.AppearancesSmall.Appearance = appearance19;
		    stateButtonTool33.SharedProps.Caption = "Pick Color";
		    stateButtonTool33.SharedProps.Category = "Tools";
		    stateButtonTool34.OptionSetKey = "DrawingTool";
		    appearance20.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance20.Image")));
		    stateButtonTool34.SharedProps.AppearancesSmall.Appearance = appearance20;
		    stateButtonTool34.SharedProps.Caption = "Fill Area";
		    stateButtonTool34.SharedProps.Category = "Tools";
		    stateButtonTool35.OptionSetKey = "DrawingTool";
		    appearance21.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance21.Image")));
		    stateButtonTool35.SharedProps.AppearancesSmall.Appearance = appearance21;
		    stateButtonTool35.SharedProps.Caption = "Choose Hot Spot";
		    stateButtonTool35.SharedProps.Category = "Tools";
		    stateButtonTool35.SharedProps.ShowInCustomizer = false;
		    appearance22.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance22.Image")));
		    buttonTool1.SharedProps.AppearancesSmall.Appearance = appearance22;
		    buttonTool1.SharedProps.Caption = "Cut";
		    buttonTool1.SharedProps.Category = "Actions";
		    buttonTool1.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
		    appearance23.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance23.Image")));
		    buttonTool2.SharedProps.AppearancesSmall.Appearance = appearance23;
		    buttonTool2.SharedProps.Caption = "Copy";
		    buttonTool2.SharedProps.Category = "Actions";
		    buttonTool2.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
		    appearance24.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance24.Image")));
		    buttonTool3.SharedProps.AppearancesSmall.Appearance = appearance24;
		    buttonTool3.SharedProps.Caption = "Paste";
		    buttonTool3.SharedProps.Category = "Actions";
		    buttonTool3.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
		    appearance25.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance25.Image")));
		    buttonTool4.SharedProps.AppearancesSmall.Appearance = appearance25;
		    buttonTool4.SharedProps.Caption = "Flip Vertical";
		    buttonTool4.SharedProps.Category = "Actions";
		    buttonTool4.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.DefaultForToolType;
		    appearance26.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance26.Image")));
		    buttonTool5.SharedProps.AppearancesSmall.Appearance = appearance26;
		    buttonTool5.SharedProps.Caption = "Flip Horizontal";
		    buttonTool5.SharedProps.Category = "Actions";
		    appearance27.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance27.Image")));
		    buttonTool6.SharedProps.AppearancesSmall.Appearance = appearance27;
		    buttonTool6.SharedProps.Caption = "Rotate Right";
		    buttonTool6.SharedProps.Category = "Actions";
		    buttonTool6.SharedProps.ToolTipText = "Rotate Right 90°";
		    appearance28.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance28.Image")));
		    buttonTool7.SharedProps.AppearancesSmall.Appearance = appearance28;
		    buttonTool7.SharedProps.Caption = "Rotate Left";
		    buttonTool7.SharedProps.Category = "Actions";
		    buttonTool7.SharedProps.ToolTipText = "Rotate Left 90°";
		    stateButtonTool36.Checked = true;
		    appearance29.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance29.Image")));
		    stateButtonTool36.SharedProps.AppearancesSmall.Appearance = appearance29;
		    stateButtonTool36.SharedProps.Caption = "Show Grid";
		    stateButtonTool36.SharedProps.Category = "Actions";
		    stateButtonTool36.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlG;
		    appearance30.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance30.Image")));
		    buttonTool8.SharedProps.AppearancesSmall.Appearance = appearance30;
		    buttonTool8.SharedProps.Caption = "Undo";
		    buttonTool8.SharedProps.Category = "Actions";
		    buttonTool8.SharedProps.Enabled = false;
		    buttonTool8.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
		    appearance31.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance31.Image")));
		    buttonTool9.SharedProps.AppearancesSmall.Appearance = appearance31;
		    buttonTool9.SharedProps.Caption = "Redo";
		    buttonTool9.SharedProps.Category = "Actions";
		    buttonTool9.SharedProps.Enabled = false;
		    buttonTool9.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
		    stateButtonTool37.OptionSetKey = "GradientStyles";
		    appearance32.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance32.Image")));
		    stateButtonTool37.SharedProps.AppearancesSmall.Appearance = appearance32;
		    stateButtonTool37.SharedProps.Caption = "Horizontal";
		    stateButtonTool37.SharedProps.Category = "Gradient Styles";
		    stateButtonTool38.OptionSetKey = "GradientStyles";
		    appearance33.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance33.Image")));
		    stateButtonTool38.SharedProps.AppearancesSmall.Appearance = appearance33;
		    stateButtonTool38.SharedProps.Caption = "Vertical";
		    stateButtonTool38.SharedProps.Category = "Gradient Styles";
		    stateButtonTool39.OptionSetKey = "GradientStyles";
		    appearance34.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance34.Image")));
		    stateButtonTool39.SharedProps.AppearancesSmall.Appearance = appearance34;
		    stateButtonTool39.SharedProps.Caption = "HorizontalBump";
		    stateButtonTool39.SharedProps.Category = "Gradient Styles";
		    stateButtonTool40.OptionSetKey = "GradientStyles";
		    appearance35.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance35.Image")));
		    stateButtonTool40.SharedProps.AppearancesSmall.Appearance = appearance35;
		    stateButtonTool40.SharedProps.Caption = "VerticalBump";
		    stateButtonTool40.SharedProps.Category = "Gradient Styles";
		    stateButtonTool41.OptionSetKey = "GradientStyles";
		    appearance36.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance36.Image")));
		    stateButtonTool41.SharedProps.AppearancesSmall.Appearance = appearance36;
		    stateButtonTool41.SharedProps.Caption = "ForwardDiagonal";
		    stateButtonTool41.SharedProps.Category = "Gradient Styles";
		    stateButtonTool42.OptionSetKey = "GradientStyles";
		    appearance37.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance37.Image")));
		    stateButtonTool42.SharedProps.AppearancesSmall.Appearance = appearance37;
		    stateButtonTool42.SharedProps.Caption = "BackwardDiagonal";
		    stateButtonTool42.SharedProps.Category = "Gradient Styles";
		    stateButtonTool43.OptionSetKey = "GradientStyles";
		    appearance38.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance38.Image")));
		    stateButtonTool43.SharedProps.AppearancesSmall.Appearance = appearance38;
		    stateButtonTool43.SharedProps.Caption = "Circular";
		    stateButtonTool43.SharedProps.Category = "Gradient Styles";
		    stateButtonTool44.OptionSetKey = "GradientStyles";
		    appearance39.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance39.Image")));
		    stateButtonTool44.SharedProps.AppearancesSmall.Appearance = appearance39;
		    stateButtonTool44.SharedProps.Caption = "Elliptical";
		    stateButtonTool44.SharedProps.Category = "Gradient Styles";
		    stateButtonTool45.OptionSetKey = "GradientStyles";
		    appearance40.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance40.Image")));
		    stateButtonTool45.SharedProps.AppearancesSmall.Appearance = appearance40;
		    stateButtonTool45.SharedProps.Caption = "Rectangular";
		    stateButtonTool45.SharedProps.Category = "Gradient Styles";
		    stateButtonTool46.OptionSetKey = "BrushSizes";
		    appearance41.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance41.Image")));
		    stateButtonTool46.SharedProps.AppearancesSmall.Appearance = appearance41;
		    stateButtonTool46.SharedProps.Caption = "Small Square";
		    stateButtonTool46.SharedProps.Category = "Brush Sizes";
		    stateButtonTool46.Tag = 1;
		    stateButtonTool47.OptionSetKey = "BrushSizes";
		    appearance42.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance42.Image")));
		    stateButtonTool47.SharedProps.AppearancesSmall.Appearance = appearance42;
		    stateButtonTool47.SharedProps.Caption = "Medium Square";
		    stateButtonTool47.SharedProps.Category = "Brush Sizes";
		    stateButtonTool47.Tag = 3;
		    stateButtonTool47.Checked = true;
		    stateButtonTool48.OptionSetKey = "BrushSizes";
		    appearance43.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance43.Image")));
		    stateButtonTool48.SharedProps.AppearancesSmall.Appearance = appearance43;
		    stateButtonTool48.SharedProps.Caption = "Large Square";
		    stateButtonTool48.SharedProps.Category = "Brush Sizes";
		    stateButtonTool48.Tag = 5;
		    stateButtonTool49.OptionSetKey = "BrushSizes";
		    appearance44.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance44.Image")));
		    stateButtonTool49.SharedProps.AppearancesSmall.Appearance = appearance44;
		    stateButtonTool49.SharedProps.Caption = "Extra Large Square";
		    stateButtonTool49.SharedProps.Category = "Brush Sizes";
		    stateButtonTool49.Tag = 7;
		    appearance45.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance45.Image")));
		    stateButtonTool50.SharedProps.AppearancesSmall.Appearance = appearance45;
		    stateButtonTool50.SharedProps.Caption = "Bold";
		    stateButtonTool50.SharedProps.Category = "Text Tools";
		    appearance46.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance46.Image")));
		    stateButtonTool51.SharedProps.AppearancesSmall.Appearance = appearance46;
		    stateButtonTool51.SharedProps.Caption = "Italic";
		    stateButtonTool51.SharedProps.Category = "Text Tools";
		    appearance47.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance47.Image")));
		    stateButtonTool52.SharedProps.AppearancesSmall.Appearance = appearance47;
		    stateButtonTool52.SharedProps.Caption = "Underlined";
		    stateButtonTool52.SharedProps.Category = "Text Tools";
		    fontListTool2.SharedProps.Caption = "Font:";
		    fontListTool2.SharedProps.Category = "Text Tools";
		    fontListTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
		    popupMenuTool8.AllowTearaway = true;
		    popupMenuTool8.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.SegmentedStateButton;
		    popupMenuTool8.SharedProps.Caption = "GradientStyle";
		    popupMenuTool8.SharedProps.Category = "Gradient Styles";
		    popupMenuTool8.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
		            stateButtonTool53,
		            stateButtonTool54,
		            stateButtonTool55,
		            stateButtonTool56,
		            stateButtonTool57,
		            stateButtonTool58,
		            stateButtonTool59,
		            stateButtonTool60,
		            stateButtonTool61});
		    popupMenuTool9.AllowTearaway = true;
		    popupMenuTool9.SharedProps.Caption = "Brush Size";
		    popupMenuTool9.SharedProps.Category = "Brush Sizes";
		    popupMenuTool9.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
		    stateButtonTool63.Checked = true;
		    popupMenuTool9.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
		            stateButtonTool62,
		            stateButtonTool63,
		            stateButtonTool64,
		            stateButtonTool65,
		            stateButtonTool66,
		            stateButtonTool67,
		            stateButtonTool68,
		            stateButtonTool69});
		    appearance48.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance48.Image")));
		    buttonTool10.SharedProps.AppearancesSmall.Appearance = appearance48;
		    buttonTool10.SharedProps.Caption = "Move Up";
		    buttonTool10.SharedProps.Category = "Move Image";
		    appearance49.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance49.Image")));
		    buttonTool11.SharedProps.AppearancesSmall.Appearance = appearance49;
		    buttonTool11.SharedProps.Caption = "Move Down";
		    buttonTool11.SharedProps.Category = "Move Image";
		    appearance50.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance50.Image")));
		    buttonTool12.SharedProps.AppearancesSmall.Appearance = appearance50;
		    buttonTool12.SharedProps.Caption = "Move Left";
		    buttonTool12.SharedProps.Category = "Move Image";
		    appearance51.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance51.Image")));
		    buttonTool13.SharedProps.AppearancesSmall.Appearance = appearance51;
		    buttonTool13.SharedProps.Caption = "Move Right";
		    buttonTool13.SharedProps.Category = "Move Image";
		    popupMenuTool10.AllowTearaway = true;
		    popupMenuTool10.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Segmented;
		    popupMenuTool10.SharedProps.Caption = "Move Image";
		    popupMenuTool10.SharedProps.Category = "Menus";
		    popupMenuTool10.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
		            buttonTool14,
		            buttonTool15,
		            buttonTool16,
		            buttonTool17});
		    appearance52.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance52.Image")));
		    buttonTool18.SharedProps.AppearancesSmall.Appearance = appearance52;
		    buttonTool18.SharedProps.Caption = "Zoom In";
		    buttonTool18.SharedProps.Category = "Actions";
		    buttonTool18.SharedProps.Enabled = false;
		    appearance53.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance53.Image")));
		    buttonTool19.SharedProps.AppearancesSmall.Appearance = appearance53;
		    buttonTool19.SharedProps.Caption = "Zoom Out";
		    buttonTool19.SharedProps.Category = "Actions";
		    buttonTool19.SharedProps.Enabled = false;
		    appearance54.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance54.Image")));
		    stateButtonTool70.SharedProps.AppearancesSmall.Appearance = appearance54;
		    stateButtonTool70.SharedProps.Caption = "Zoom Fit";
		    stateButtonTool70.SharedProps.Category = "Actions";
		    stateButtonTool70.SharedProps.Shortcut = System.Windows.Forms.Shortcut.Ctrl0;
		    appearance55.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance55.Image")));
		    buttonTool20.SharedProps.AppearancesSmall.Appearance = appearance55;
		    buttonTool20.SharedProps.Caption = "Invert Colors";
		    buttonTool20.SharedProps.Category = "Actions";
		    popupColorPickerTool1.AllowTearaway = true;
		    popupColorPickerTool1.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Standard;
		    appearance56.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance56.Image")));
		    popupColorPickerTool1.SharedProps.AppearancesSmall.Appearance = appearance56;
		    popupColorPickerTool1.SharedProps.Caption = "ForeColor";
		    popupColorPickerTool1.SharedProps.Category = "Format";
		    popupColorPickerTool1.ShowAutomaticColor = false;
		    popupColorPickerTool1.ShowTransparentColor = true;
		    popupColorPickerTool2.AllowTearaway = true;
		    popupColorPickerTool2.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Standard;
		    appearance57.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance57.Image")));
		    popupColorPickerTool2.SharedProps.AppearancesSmall.Appearance = appearance57;
		    popupColorPickerTool2.SharedProps.Caption = "BackColor";
		    popupColorPickerTool2.SharedProps.Category = "Format";
		    popupColorPickerTool2.ShowAutomaticColor = false;
		    popupColorPickerTool2.ShowTransparentColor = true;
		    appearance58.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance58.Image")));
		    buttonTool21.SharedProps.AppearancesSmall.Appearance = appearance58;
		    buttonTool21.SharedProps.Caption = "Capture Image";
		    buttonTool21.SharedProps.Category = "Actions";
		    stateButtonTool71.OptionSetKey = "BrushSizes";
		    appearance59.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance59.Image")));
		    stateButtonTool71.SharedProps.AppearancesSmall.Appearance = appearance59;
		    stateButtonTool71.SharedProps.Caption = "Small Circle";
		    stateButtonTool71.SharedProps.Category = "Brush Sizes";
		    stateButtonTool72.OptionSetKey = "BrushSizes";
		    appearance60.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance60.Image")));
		    stateButtonTool72.SharedProps.AppearancesSmall.Appearance = appearance60;
		    stateButtonTool72.SharedProps.Caption = "Medium Circle";
		    stateButtonTool72.SharedProps.Category = "Brush Sizes";
		    stateButtonTool73.OptionSetKey = "BrushSizes";
		    appearance61.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance61.Image")));
		    stateButtonTool73.SharedProps.AppearancesSmall.Appearance = appearance61;
		    stateButtonTool73.SharedProps.Caption = "Large Circle";
		    stateButtonTool73.SharedProps.Category = "Brush Sizes";
		    stateButtonTool74.OptionSetKey = "BrushSizes";
		    appearance62.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance62.Image")));
		    stateButtonTool74.SharedProps.AppearancesSmall.Appearance = appearance62;
		    stateButtonTool74.SharedProps.Caption = "Extra Large Circle";
		    stateButtonTool74.SharedProps.Category = "Brush Sizes";
		    comboBoxTool2.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
		    comboBoxTool2.SharedProps.Caption = "Font Size:";
		    comboBoxTool2.SharedProps.Category = "Text Tools";
		    comboBoxTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
		    valueList1.DropDownListMinWidth = 0;
		    valueListItem1.DataValue = 6F;
		    valueListItem2.DataValue = 8F;
		    valueListItem3.DataValue = 9F;
		    valueListItem4.DataValue = 10F;
		    valueListItem5.DataValue = 10.5F;
		    valueListItem6.DataValue = 11F;
		    valueListItem7.DataValue = 12F;
		    valueListItem8.DataValue = 14F;
		    valueListItem9.DataValue = 16F;
		    valueList1.ValueListItems.Add(valueListItem1);
		    valueList1.ValueListItems.Add(valueListItem2);
		    valueList1.ValueListItems.Add(valueListItem3);
		    valueList1.ValueListItems.Add(valueListItem4);
		    valueList1.ValueListItems.Add(valueListItem5);
		    valueList1.ValueListItems.Add(valueListItem6);
		    valueList1.ValueListItems.Add(valueListItem7);
		    valueList1.ValueListItems.Add(valueListItem8);
		    valueList1.ValueListItems.Add(valueListItem9);
		    comboBoxTool2.ValueList = valueList1;
		    comboBoxTool2.VerticalDisplayStyle = Infragistics.Win.UltraWinToolbars.VerticalDisplayStyle.Hide;
		    stateButtonTool75.OptionSetKey = "DrawingTool";
		    appearance63.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance63.Image")));
		    stateButtonTool75.SharedProps.AppearancesSmall.Appearance = appearance63;
		    stateButtonTool75.SharedProps.Caption = "Erase Color";
		    stateButtonTool75.SharedProps.Category = "Tools";
		    stateButtonTool76.Checked = true;
		    stateButtonTool76.OptionSetKey = "EraserSize";
		    appearance64.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance64.Image")));
		    stateButtonTool76.SharedProps.AppearancesSmall.Appearance = appearance64;
		    stateButtonTool76.SharedProps.Caption = "Small Eraser";
		    stateButtonTool76.SharedProps.Category = "Eraser Brush Size";
		    stateButtonTool77.OptionSetKey = "EraserSize";
		    appearance65.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance65.Image")));
		    stateButtonTool77.SharedProps.AppearancesSmall.Appearance = appearance65;
		    stateButtonTool77.SharedProps.Caption = "Medium Eraser";
		    stateButtonTool77.SharedProps.Category = "Eraser Brush Size";
		    stateButtonTool78.OptionSetKey = "EraserSize";
		    appearance66.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance66.Image")));
		    stateButtonTool78.SharedProps.AppearancesSmall.Appearance = appearance66;
		    stateButtonTool78.SharedProps.Caption = "Large Eraser";
		    stateButtonTool78.SharedProps.Category = "Eraser Brush Size";
		    stateButtonTool79.OptionSetKey = "EraserSize";
		    appearance67.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance67.Image")));
		    stateButtonTool79.SharedProps.AppearancesSmall.Appearance = appearance67;
		    stateButtonTool79.SharedProps.Caption = "Extra Large Eraser";
		    stateButtonTool79.SharedProps.Category = "Eraser Brush Size";
		    popupMenuTool11.SharedProps.Caption = "Eraser Size";
		    popupMenuTool11.SharedProps.Category = "Eraser Brush Size";
		    popupMenuTool11.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
		    stateButtonTool80.Checked = true;
		    popupMenuTool11.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
		            stateButtonTool80,
		            stateButtonTool81,
		            stateButtonTool82,
		            stateButtonTool83});
		    popupMenuTool12.SharedProps.Caption = "&Edit";
		    popupMenuTool12.SharedProps.Category = "Menus";
		    buttonTool24.InstanceProps.IsFirstInGroup = true;
		    popupMenuTool12.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
		            buttonTool22,
		            buttonTool23,
		            buttonTool24,
		            buttonTool25,
		            buttonTool26});
		    popupMenuTool13.SharedProps.Caption = "&View";
		    popupMenuTool13.SharedProps.Category = "Menus";
		    stateButtonTool84.Checked = true;
		    buttonTool27.InstanceProps.IsFirstInGroup = true;
		    stateButtonTool86.Checked = true;
		    stateButtonTool86.InstanceProps.IsFirstInGroup = true;
		    stateButtonTool86.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		    popupMenuTool13.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
		            stateButtonTool84,
		            buttonTool27,
		            buttonTool28,
		            stateButtonTool85,
		            stateButtonTool86});
		    popupMenuTool14.SharedProps.Caption = "&Tools";
		    popupMenuTool14.SharedProps.Category = "Menus";
		    popupMenuTool14.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
		            stateButtonTool87,
		            stateButtonTool88,
		            popupMenuTool15,
		            stateButtonTool89,
		            stateButtonTool90,
		            popupMenuTool16,
		            popupMenuTool17,
		            stateButtonTool91,
		            stateButtonTool92,
		            stateButtonTool93,
		            stateButtonTool94,
		            stateButtonTool95,
		            stateButtonTool96,
		            stateButtonTool97,
		            stateButtonTool98,
		            stateButtonTool99,
		            stateButtonTool100});
		    stateButtonTool101.Checked = true;
		    stateButtonTool101.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		    stateButtonTool101.SharedProps.Caption = "StatusBar";
		    stateButtonTool101.SharedProps.Category = "View";
		    popupMenuTool18.SharedProps.Caption = "&Image";
		    popupMenuTool18.SharedProps.Category = "Menus";
		    popupMenuTool18.AllowTearaway = true;
		    popupColorPickerTool3.InstanceProps.IsFirstInGroup = true;
		    buttonTool34.InstanceProps.IsFirstInGroup = true;
		    popupMenuTool18.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
		            buttonTool29,
		            buttonTool30,
		            buttonTool31,
		            buttonTool32,
		            popupMenuTool19,
		            popupColorPickerTool3,
		            popupColorPickerTool4,
		            popupMenuTool20,
		            buttonTool33,
		            buttonTool34,
		            buttonTool35,
		            buttonTool36});
		    popupMenuTool21.SharedProps.Caption = "&Palette";
		    popupMenuTool21.SharedProps.Category = "Menus";
		    stateButtonTool102.Checked = true;
		    stateButtonTool102.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		    stateButtonTool103.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		    stateButtonTool104.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		    stateButtonTool105.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		    stateButtonTool106.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		    popupMenuTool21.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
		            stateButtonTool102,
		            stateButtonTool103,
		            stateButtonTool104,
		            stateButtonTool105,
		            stateButtonTool106});
		    stateButtonTool107.Checked = true;
		    stateButtonTool107.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		    stateButtonTool107.OptionSetKey = "Palette";
		    stateButtonTool107.SharedProps.Caption = "&Standard";
		    stateButtonTool107.SharedProps.Category = "Palette";
		    stateButtonTool108.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		    stateButtonTool108.OptionSetKey = "Palette";
		    stateButtonTool108.SharedProps.Caption = "&Gray Scale";
		    stateButtonTool108.SharedProps.Category = "Palette";
		    stateButtonTool109.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		    stateButtonTool109.OptionSetKey = "Palette";
		    stateButtonTool109.SharedProps.Caption = "&Web Safe Colors";
		    stateButtonTool109.SharedProps.Category = "Palette";
		    stateButtonTool110.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		    stateButtonTool110.OptionSetKey = "Palette";
		    stateButtonTool110.SharedProps.Caption = "HSL Colors";
		    stateButtonTool110.SharedProps.Category = "Palette";
		    stateButtonTool111.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
		    stateButtonTool111.OptionSetKey = "Palette";
		    stateButtonTool111.SharedProps.Caption = "16 Colors";
		    stateButtonTool111.SharedProps.Category = "Palette";
		    popupMenuTool22.SharedProps.Caption = "&Eraser";
		    popupMenuTool22.SharedProps.Category = "Menus";
		    popupMenuTool22.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
		            stateButtonTool112,
		            stateButtonTool113,
		            popupMenuTool23});
		    buttonTool37.SharedProps.Caption = "&Clear Image";
		    buttonTool37.SharedProps.Category = "Actions";
		    buttonTool37.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
		    popupMenuTool24.SharedProps.Caption = "&File";
		    popupMenuTool24.SharedProps.Category = "Menus";
		    buttonTool40.InstanceProps.IsFirstInGroup = true;
		    buttonTool41.InstanceProps.IsFirstInGroup = true;
		    popupMenuTool24.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
		            buttonTool38,
		            buttonTool39,
		            buttonTool40,
		            buttonTool41});
		    popupMenuTool25.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.SegmentedStateButton;
		    popupMenuTool25.SharedProps.Caption = RectangleMenuToolKey;
		    popupMenuTool25.SharedProps.Category = "Tools";
		    popupMenuTool25.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
		            stateButtonTool114,
		            stateButtonTool115,
		            stateButtonTool116});
		    popupMenuTool26.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.SegmentedStateButton;
		    popupMenuTool26.SharedProps.Caption = EllipseMenuToolKey;
		    popupMenuTool26.SharedProps.Category = "Tools";
		    popupMenuTool26.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
		            stateButtonTool117,
		            stateButtonTool118,
		            stateButtonTool119});
		    buttonTool42.SharedProps.Caption = "&New...";
		    buttonTool42.SharedProps.Category = "File";
		    buttonTool42.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
		    buttonTool43.SharedProps.Caption = "&Open...";
		    buttonTool43.SharedProps.Category = "File";
		    buttonTool43.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
		    buttonTool44.SharedProps.Caption = "E&xit";
		    buttonTool44.SharedProps.Category = "File";
		    buttonTool45.SharedProps.Caption = "&Save Copy As...";
		    buttonTool45.SharedProps.Category = "File";
		    buttonTool46.SharedProps.Caption = "&Image Size...";
		    buttonTool46.SharedProps.Category = "Actions";
		    buttonTool46.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
		    this.tbmImageEditor.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
		            stateButtonTool15,
		            stateButtonTool16,
		            stateButtonTool17,
		            stateButtonTool18,
		            stateButtonTool19,
		            stateButtonTool20,
		            stateButtonTool21,
		            stateButtonTool22,
		            stateButtonTool23,
		            stateButtonTool24,
		            stateButtonTool25,
		            stateButtonTool26,
		            stateButtonTool27,
		            stateButtonTool28,
		            stateButtonTool29,
		            stateButtonTool30,
		            stateButtonTool31,
		            stateButtonTool32,
		            stateButtonTool33,
		            stateButtonTool34,
		            stateButtonTool35,
		            buttonTool1,
		            buttonTool2,
		            buttonTool3,
		            buttonTool4,
		            buttonTool5,
		            buttonTool6,
		            buttonTool7,
		            stateButtonTool36,
		            buttonTool8,
		            buttonTool9,
		            stateButtonTool37,
		            stateButtonTool38,
		            stateButtonTool39,
		            stateButtonTool40,
		            stateButtonTool41,
		            stateButtonTool42,
		            stateButtonTool43,
		            stateButtonTool44,
		            stateButtonTool45,
		            stateButtonTool46,
		            stateButtonTool47,
		            stateButtonTool48,
		            stateButtonTool49,
		            stateButtonTool50,
		            stateButtonTool51,
		            stateButtonTool52,
		            fontListTool2,
		            popupMenuTool8,
		            popupMenuTool9,
		            buttonTool10,
		            buttonTool11,
		            buttonTool12,
		            buttonTool13,
		            popupMenuTool10,
		            buttonTool18,
		            buttonTool19,
		            stateButtonTool70,
		            buttonTool20,
		            popupColorPickerTool1,
		            popupColorPickerTool2,
		            buttonTool21,
		            stateButtonTool71,
		            stateButtonTool72,
		            stateButtonTool73,
		            stateButtonTool74,
		            comboBoxTool2,
		            stateButtonTool75,
		            stateButtonTool76,
		            stateButtonTool77,
		            stateButtonTool78,
		            stateButtonTool79,
		            popupMenuTool11,
		            popupMenuTool12,
		            popupMenuTool13,
		            popupMenuTool14,
		            stateButtonTool101,
		            popupMenuTool18,
		            popupMenuTool21,
		            stateButtonTool107,
		            stateButtonTool108,
		            stateButtonTool109,
		            stateButtonTool110,
		            stateButtonTool111,
		            popupMenuTool22,
		            buttonTool37,
		            popupMenuTool24,
		            popupMenuTool25,
		            popupMenuTool26,
		            buttonTool42,
		            buttonTool43,
		            buttonTool44,
		            buttonTool45,
		            buttonTool46});
		    this.tbmImageEditor.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.tbmImageEditor_ToolClick);
		    this.tbmImageEditor.ToolKeyPress += new Infragistics.Win.UltraWinToolbars.ToolKeyPressEventHandler(this.tbmImageEditor_ToolKeyPress);
		    this.tbmImageEditor.ToolValueChanged += new Infragistics.Win.UltraWinToolbars.ToolEventHandler(this.tbmImageEditor_ToolValueChanged);
		    // 
		    // Form1_Fill_Panel
		    // 
		    this.Form1_Fill_Panel.Controls.AddRange(new System.Windows.Forms.Control[] {
		            this.imgEditor,
		            this.picPreview,
		            this.spltVertical,
		            this.pnlPalette});
		    this.Form1_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
		    this.Form1_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.Form1_Fill_Panel.Location = new System.Drawing.Point(0, 25);
		    this.Form1_Fill_Panel.Name = "Form1_Fill_Panel";
		    this.Form1_Fill_Panel.Size = new System.Drawing.Size(443, 351);
		    this.Form1_Fill_Panel.TabIndex = 0;
		    // 
		    // imgEditor
		    // 
		    this.imgEditor.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.imgEditor.Location = new System.Drawing.Point(114, 0);
		    this.imgEditor.MagnificationLevel = 18.16667F;
		    this.imgEditor.Name = "imgEditor";
		    this.imgEditor.Size = new System.Drawing.Size(329, 351);
		    this.imgEditor.TabIndex = 0;
		    this.imgEditor.MagnificationLevelChanged += new System.EventHandler(this.imgEditor_MagnificationLevelChanged);
		    this.imgEditor.MouseVirtualPositionChanged += new Infragistics.Win.UltraImageEditor.MouseVirtualPositionChangedEventHandler(this.imgEditor_MouseVirtualPositionChanged);
		    this.imgEditor.ColorSelectColorChanged += new Infragistics.Win.UltraImageEditor.ColorSelectedEventHandler(this.imgEditor_ColorSelectColorChanged);
		    this.imgEditor.DrawingFontChanged += new Infragistics.Win.UltraImageEditor.DrawingFontChangedEventHandler(this.imgEditor_DrawingFontChanged);
		    this.imgEditor.DuringImageEdit += new Infragistics.Win.UltraImageEditor.DuringImageEditEventHandler(this.imgEditor_DuringImageEdit);
		    this.imgEditor.EditModeChanged += new System.EventHandler(this.imgEditor_EditModeChanged);
		    this.imgEditor.AfterImageEdited += new Infragistics.Win.UltraImageEditor.AfterImageEditedEventHandler(this.imgEditor_AfterImageEdited);
		    // 
		    // spltVertical
		    // 
		    this.spltVertical.Location = new System.Drawing.Point(108, 0);
		    this.spltVertical.Name = "spltVertical";
		    this.spltVertical.Size = new System.Drawing.Size(6, 351);
		    this.spltVertical.TabIndex = 27;
		    this.spltVertical.TabStop = false;
		    this.spltVertical.SplitterMoving += new System.Windows.Forms.SplitterEventHandler(this.spltVertical_SplitterMoving);
		    // 
		    // pnlPalette
		    // 
		    this.pnlPalette.Controls.AddRange(new System.Windows.Forms.Control[] {
		            this.colorPalette,
		            this.pnlColorIndicator});
		    this.pnlPalette.Dock = System.Windows.Forms.DockStyle.Left;
		    this.pnlPalette.Name = "pnlPalette";
		    this.pnlPalette.Size = new System.Drawing.Size(108, 351);
		    this.pnlPalette.TabIndex = 26;
		    // 
		    // pnlColorIndicator
		    // 
		    this.pnlColorIndicator.Controls.AddRange(new System.Windows.Forms.Control[] {
		            this.colorIndicator});
		    this.pnlColorIndicator.Dock = System.Windows.Forms.DockStyle.Top;
		    this.pnlColorIndicator.Name = "pnlColorIndicator";
		    this.pnlColorIndicator.Size = new System.Drawing.Size(108, 52);
		    this.pnlColorIndicator.TabIndex = 25;
		    this.pnlColorIndicator.Layout += new System.Windows.Forms.LayoutEventHandler(this.pnlColorIndicator_Layout);
		    // 
		    // _CustomizeDialogImageEditor_Toolbars_Dock_Area_Left
		    // 
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(167)))));
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 25);
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Left.Name = "_CustomizeDialogImageEditor_Toolbars_Dock_Area_Left";
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 351);
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Left.ToolbarsManager = this.tbmImageEditor;
		    // 
		    // _CustomizeDialogImageEditor_Toolbars_Dock_Area_Right
		    // 
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(167)))));
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(443, 25);
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Right.Name = "_CustomizeDialogImageEditor_Toolbars_Dock_Area_Right";
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(37, 351);
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Right.ToolbarsManager = this.tbmImageEditor;
		    // 
		    // _CustomizeDialogImageEditor_Toolbars_Dock_Area_Top
		    // 
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(167)))));
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Top.Name = "_CustomizeDialogImageEditor_Toolbars_Dock_Area_Top";
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(480, 25);
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Top.ToolbarsManager = this.tbmImageEditor;
		    // 
		    // _CustomizeDialogImageEditor_Toolbars_Dock_Area_Bottom
		    // 
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(167)))));
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 376);
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Bottom.Name = "_CustomizeDialogImageEditor_Toolbars_Dock_Area_Bottom";
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(480, 0);
		    this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.tbmImageEditor;
		    // 
		    // sbMain
		    // 
		    this.sbMain.Location = new System.Drawing.Point(0, 372);
		    this.sbMain.Name = "sbMain";
		    ultraStatusPanel1.Key = "ImageSize";
		    ultraStatusPanel3.Width = 105;
		    ultraStatusPanel1.Text = "W: {0} H: {1}";
		    ultraStatusPanel1.WrapText = Infragistics.Win.DefaultableBoolean.False;
		    ultraStatusPanel2.Key = "Location";
		    ultraStatusPanel3.Width = 105;
		    ultraStatusPanel2.Text = "X: {0} Y: {1}";
		    ultraStatusPanel2.WrapText = Infragistics.Win.DefaultableBoolean.False;
		    ultraStatusPanel3.Key = "RGB";
		    ultraStatusPanel3.Width = 135;
		    ultraStatusPanel3.Text = "R: {0} G: {1} B:{2}";
		    ultraStatusPanel3.WrapText = Infragistics.Win.DefaultableBoolean.False;
		    ultraStatusPanel4.Key = "HLS";
		    ultraStatusPanel4.Text = "H: {0} L: {1} S:{2}";
		    ultraStatusPanel4.WrapText = Infragistics.Win.DefaultableBoolean.False;
		    ultraStatusPanel4.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
		    this.sbMain.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
		            ultraStatusPanel1,
		            ultraStatusPanel2,
		            ultraStatusPanel3,
		            ultraStatusPanel4});
		    this.sbMain.Size = new System.Drawing.Size(480, 26);
		    this.sbMain.TabIndex = 5;
		    this.sbMain.SizeGripVisible = Infragistics.Win.DefaultableBoolean.True;
		    this.sbMain.Text = "ultraStatusBar1";
		    // 
		    // saveFileDlg
		    // 
		    this.saveFileDlg.FileName = "doc1";
		    // 
		    // CustomizeDialogImageEditor
		    // 
		    this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		    this.ClientSize = new System.Drawing.Size(480, 398);
		    this.Controls.AddRange(new System.Windows.Forms.Control[] {
		            this.Form1_Fill_Panel,
		            this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Left,
		            this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Right,
		            this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Top,
		            this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Bottom,
		            this.sbMain});
		    this.MinimizeBox = false;
		    this.Name = "CustomizeDialogImageEditor";
		    this.Text = "Image Editor";
		    this.Load += new System.EventHandler(this.Form1_Load);
		    ((System.ComponentModel.ISupportInitialize)(this.tbmImageEditor)).EndInit();
		    this.Form1_Fill_Panel.ResumeLayout(false);
		    this.pnlPalette.ResumeLayout(false);
		    this.pnlColorIndicator.ResumeLayout(false);
		    this.ResumeLayout(false);
		}
		#endregion

		
		#region Events
		
		
		private void Form1_Load(object sender, System.EventArgs e)
		{
			// Restore the saved toolbar state first, so the syncing below reads restored tool
			// states rather than designer defaults.
			bool stateLoaded = LoadPreviousState();
			this.colorIndicator.Location = new Point( -10000, -10000 ); // hide them offscreen
			this.colorPalette.Location = new Point( -10000, -10000 ); // hide them offscreen
			this.picPreview.Location = new Point( -10000, -10000 ); // hide them offscreen
			
			// Copy the editor's font and both colors into the text tools, the color picker tools
			// and the indicator.
			GetImageEditorFont( this.imgEditor.DrawingFont );
			SynchronizeColors( this.imgEditor.DrawingBackColor, ImageEditColorType.Background );
			SynchronizeColors( this.imgEditor.DrawingForeColor, ImageEditColorType.ForeColor );

			// GradientStyles allows every button up, so SelectedTool can be null; the menu then
			// borrows the Horizontal button's image.
			OptionSet optionSet = this.tbmImageEditor.OptionSets["GradientStyles"];
			InitializeMenuImageFromKey( 
				this.tbmImageEditor.Tools["GradientStyle"] as PopupMenuTool, 
				optionSet.SelectedTool == null ? this.tbmImageEditor.Tools["GradientHorizontal"] : optionSet.SelectedTool );

			// Without a saved state the split-button menus take the image of a default subitem;
			// with one, these calls are skipped and the restored layout stands.
			if ( stateLoaded == false )
			{
				InitializeMenuImageFromKey( this.tbmImageEditor.Tools["Move Image"] as PopupMenuTool, this.tbmImageEditor.Tools["Move Up"] );
				InitializeMenuImageFromKey( this.tbmImageEditor.Tools[RectangleMenuToolKey] as PopupMenuTool, this.tbmImageEditor.Tools["DrawRectangleOutlineTool"] );
				InitializeMenuImageFromKey( this.tbmImageEditor.Tools[EllipseMenuToolKey] as PopupMenuTool, this.tbmImageEditor.Tools["DrawEllipseOutlineTool"] );
			}

			// Apply the checked brush and eraser sizes to the editor; both helpers return early on
			// a null tool.
			ProcessBrushSizeToolClick( this.tbmImageEditor.OptionSets["BrushSizes"].SelectedTool );
			ProcessEraserSizeToolClick( this.tbmImageEditor.OptionSets["EraserSize"].SelectedTool );

			((StateButtonTool)this.tbmImageEditor.Tools["ZoomFit"]).Checked = this.imgEditor.AutoFitMagnifiedView;
			// Enablement follows the editor's own history, which the constructors cleared.
			this.tbmImageEditor.Tools["Redo"].SharedProps.Enabled = this.imgEditor.CanRedo;
			this.tbmImageEditor.Tools["Undo"].SharedProps.Enabled = this.imgEditor.CanUndo;
			// Replace the designer captions and categories of every tool with localized resource
			// strings.
			this.InitializeDialogStrings();

			
			// App Styling 
			// 
			Infragistics.Win.AppStyling.StyleUtilities.SynchronizeComponentRoleSettingsOnChildren( 
				this, this.useAppStyling, this.StyleSetName, true, this.styleLibraryName );
		}
		
		
		/// <summary>
		/// Single dispatcher for toolbar clicks keyed on tool key; most cases forward to an editor
		/// command or to a Process helper that also keeps the related menu in step.
		/// </summary>
		private void tbmImageEditor_ToolClick( object sender, ToolClickEventArgs e )
		{
			switch ( e.Tool.Key )
			{
				case "DrawLineTool":
				case "DrawPointTool":
				case "DrawArcTool":
				case "DrawBrushTool":
				case "SelectRectangleTool":
				case "ColorSelectTool":
				case "EraseTool":
				case "FillTool":
				case "EraseColor":
				case "DrawAirbrushTool":
				case "DrawTextTool":
					{
						Infragistics.Win.UltraImageEditor.ImageEditMode imageEditMode = GetImageEditMode( e.Tool.Key );
					    
						// The editor is switched only when the mode differs, but OnEditModeChanged
						// runs regardless, so the clicked tool and the shape menus always reflect
						// the current mode.
						if ( imageEditMode != this.imgEditor.EditMode )
							this.imgEditor.EditMode = imageEditMode;

						this.OnEditModeChanged( );
						break;
					}
				case "Cut":
					{
						this.imgEditor.CutToClipboard( );
						break;
					}
				case "Copy":
					{
						this.imgEditor.CopyToClipboard( );
						break;
					}
				case "Paste":
					{
						this.imgEditor.PasteFromClipboard( );
						break;
					}
				case "FlipVertical":
					{
						this.imgEditor.FlipVertically( );
						break;
					}
				case "FlipHorizontal":
					{
						this.imgEditor.FlipHorizontally( );
						break;
					}
				case "RotateRight":
					{
						this.imgEditor.RotateRight( );
						break;
					}
				case "RotateLeft":
					{
						this.imgEditor.RotateLeft( );
						break;
					}
				case "GradientHorizontal":
				case "GradientVertical":
				case "GradientHorizontalBump":
				case "GradientVerticalBump":
				case "GradientForwardDiagonal":
				case "GradientBackwardDiagonal":
				case "GradientCircular":
				case "GradientElliptical":
				case "GradientRectangular":
					{
						this.ProcessGradientToolClick( e.Tool );
						break;
					}
				// Click on the body of the gradient split menu rather than on one of its items.
				case "GradientStyle":
					{
						this.ProcessGradientToolClick( (ToolBase)e.Tool );
						break;
					}
                case "SmallSquareBrush":
				case "MediumSquareBrush":
				case "LargeSquareBrush":
				case "XLargeSquareBrush":
				case "SmallCircleBrush":
				case "MediumCircleBrush":
				case "LargeCircleBrush":
				case "XLargeCircleBrush":
					{
						this.ProcessBrushSizeToolClick( e.Tool );
						break;
					}
				// Any style button rebuilds the drawing font from all text tools at once.
				case "Bold":
				case "Italic":
				case "Underlined":
					{
						this.SetImageEditorFont( );
						break;
					}
				case "FontName":
				case "Font Size":
					{
						// Only on a vertical toolbar is a font dialog shown, seeded with the
						// editor's font and fore color; on OK both go back to the editor and the
						// toolbar. On a horizontal toolbar the click does nothing here, and edits
						// arrive through ToolValueChanged instead.
						if ( e.Tool.IsVertical )
						{
							this.fontDlg.Font = this.imgEditor.DrawingFont;
							this.fontDlg.Color = this.imgEditor.DrawingForeColor;

							if ( DialogResult.OK == this.fontDlg.ShowDialog( this ) )
							{
								this.imgEditor.DrawingFont = this.fontDlg.Font;
								this.GetImageEditorFont( this.fontDlg.Font );
								this.SynchronizeColors( this.fontDlg.Color, ImageEditColorType.ForeColor );
							}
						}
						break;
					}
				// Shape buttons and their split menus share one handler, which also tracks which
				// item each menu shows.
				case "DrawRectangleOutlineTool":
				case "DrawFilledRectangleWithOutlineTool":
				case "DrawFilledRectangleTool":
				case RectangleMenuToolKey:
					{
						this.ProcessShapeToolClick( e.Tool );
						break;
					}
				case "DrawEllipseOutlineTool":
				case "DrawFilledEllipseWithOutlineTool":
				case "DrawFilledEllipseTool":
				case EllipseMenuToolKey:
					{
						this.ProcessShapeToolClick( e.Tool );
						break;
					}
				case "Move Up":
				case "Move Down":
				case "Move Left":
				case "Move Right":
				case "Move Image":
					{
						this.ProcessMoveToolClick( e.Tool );
						break;
					}
				case "ZoomOut":
					{
						// Steps down by one and floors at 1, e.g. 3 becomes 2 and 1.5 becomes 1;
						// Zoom Out is disabled once the level is 1.
						this.imgEditor.MagnificationLevel = Math.Max( 1f, this.imgEditor.MagnificationLevel - 1f );
						e.Tool.ToolbarsManager.Tools["ZoomOut"].SharedProps.Enabled = this.imgEditor.MagnificationLevel > 1f;
						break;
					}
				case "ZoomIn":
					{
						// No upper bound here; zooming in always re-enables Zoom Out.
						this.imgEditor.MagnificationLevel += 1f;
						e.Tool.ToolbarsManager.Tools["ZoomOut"].SharedProps.Enabled = true;
						break;
					}
				case "ZoomFit":
					{
						// While fit-to-view is on, both manual zoom buttons are disabled.
						bool check = ( ( StateButtonTool )e.Tool ).Checked;
						this.imgEditor.AutoFitMagnifiedView = check;
						e.Tool.ToolbarsManager.Tools["ZoomIn"].SharedProps.Enabled = !check;
						e.Tool.ToolbarsManager.Tools["ZoomOut"].SharedProps.Enabled = !check;
						break;
					}
				case "EraseBrushSizeSmall":
				case "EraseBrushSizeMedium":
				case "EraseBrushSizeLarge":
				case "EraseBrushSizeXLarge":
					{
						this.ProcessEraserSizeToolClick(e.Tool);
						break;
					}
				case "ShowGrid":
					{
						// Set straight from the button; imgEditor_MagnificationLevelChanged forces
						// it off whenever a level change leaves magnification below 4.
						this.imgEditor.DrawPixelGrid = ( ( StateButtonTool )e.Tool ).Checked;
						break;
					}
				case "Undo":
					{
						this.imgEditor.Undo( );
						break;
					}
				case "Redo":
					{
						this.imgEditor.Redo( );
						break;
					}
				case "Invert Colors":
					{
						this.imgEditor.InvertColors( );
						break;
					}
				case "Capture Image":
					{
						// The capture dialog is sized to the current image and disposed when done;
						// anything but OK leaves the image unchanged.
						using ( ImageCaptureDialog captureDlg = new ImageCaptureDialog( this.imgEditor.ImageSize ) )
						{
							DialogResult result = captureDlg.ShowDialog( this );

							if ( result == DialogResult.OK )
								this.imgEditor.SetImage( captureDlg.Image );
						}
						break;
					}
				case "StatusBar":
					{
						this.sbMain.Visible = ( ( StateButtonTool )e.Tool ).Checked;
						break;
					}
				case "Clear Image":
					{
						this.imgEditor.ClearImage( Color.Transparent );
						break;
					}
				case "New":
					{
						// Asks for dimensions, capped by MaximumImageSize when set, then clears to
						// transparent, resizes and clears history so the fresh canvas cannot be
						// undone; Cancel changes nothing.
						using ( Infragistics.Win.UltraImageEditor.frmImageDimensions imgDimension = new Infragistics.Win.UltraImageEditor.frmImageDimensions( imgEditor.ImageSize ) )
						{
							if ( !this.maximumImageSize.IsEmpty )
								imgDimension.MaximumDimensions = this.maximumImageSize;
							imgDimension.StartPosition = FormStartPosition.CenterParent;
						
							if ( imgDimension.ShowDialog( this ) == DialogResult.OK )
							{
								this.imgEditor.ClearImage( Color.Transparent );
								this.imgEditor.SetImageDimensions( imgDimension.Dimensions.Width, imgDimension.Dimensions.Height, false );
								this.ClearUndoStack( );
							}
						}
						break;
					}
				case "Open":
					{
						if ( this.openFileDlg.ShowDialog( this ) != DialogResult.OK )
							break;

						try
						{
							// Any failure in loading, scaling or setting the image lands in the
							// catch below and shows a localized warning instead of propagating.
							Image origImage = System.Drawing.Image.FromFile( this.openFileDlg.FileName, false );
							Image imageToUse;

							// If the dimensions of the image don't match that of the image editor, resize it to fit into 
							// image editor's dimensions. Note that this doesn't deform the image. It fits it into the 
							// editor's dimensions while preserving the image aspect ratio.
							//
							if ( origImage.Size == imgEditor.ImageSize )
								imageToUse = origImage;
							else
								imageToUse = DrawUtility.CreateScaledImage( origImage, imgEditor.ImageSize, new Rectangle( Point.Empty, origImage.Size ) );

							imgEditor.SetImage( imageToUse );

							// Dispose of the intermediate image if necessary.
							//
							if ( (object)imageToUse != (object)origImage )
								imageToUse.Dispose( );
							// Disposing the loaded image also releases the file, which
							// Image.FromFile keeps open for the image's lifetime.
							origImage.Dispose( );

							// A loaded file starts a fresh history, like New.
							this.ClearUndoStack( );
						}
						catch
						{
							Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( this, SR.GetString("ImageEditor_LoadImageError"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning );
						}
						break;
					}
				case "Exit":
					{
						this.Close( );
						break;
					}
				case "Save Copy As":
					{
						if ( this.saveFileDlg.ShowDialog( this ) != DialogResult.OK )
							break;

						try
						{
							// The image from GetImage is disposed right after saving; a save error
							// shows a warning naming the file.
							using ( Image image = this.imgEditor.GetImage( ) )
								image.Save( this.saveFileDlg.FileName );
						}
						catch
						{
							Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( this, SR.GetString("ImageEditor_SaveImageError", this.saveFileDlg.FileName ), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning );
						}
						break;
					}
				case "Image Size":
					{
						// Resizes in place, passing true as the third argument where New passes
						// false, and leaves the undo history as it is.
						using ( Infragistics.Win.UltraImageEditor.frmImageDimensions imgDimension = new Infragistics.Win.UltraImageEditor.frmImageDimensions( this.imgEditor.ImageSize ) )
						{
							if ( !this.maximumImageSize.IsEmpty )
								imgDimension.MaximumDimensions = this.maximumImageSize;
							imgDimension.StartPosition = FormStartPosition.CenterParent;
						
							if ( imgDimension.ShowDialog( this ) == DialogResult.OK )
								this.imgEditor.SetImageDimensions( imgDimension.Dimensions.Width, imgDimension.Dimensions.Height, true );
						}
						break;
					}
				case "Standard":
				case "Gray Scale":
				case "Web Safe Colors":
				case "HSL Colors":
				case "16 Colors":
					{
						// Palette keys go to SelectPalette, which LoadPreviousState also uses.
						this.SelectPalette( e.Tool.Key );
						break;
					}
			}
		}

		
		/// <summary>
		/// Handles edits of the font list, the font size combo and the two color pickers;
		/// GetImageEditorFont turns toolbar events off while it writes these tools, so its own
		/// updates do not come back through here.
		/// </summary>
		private void tbmImageEditor_ToolValueChanged( object sender, Infragistics.Win.UltraWinToolbars.ToolEventArgs e )
		{
			switch ( e.Tool.Key )
			{
				case "FontName":
				case "Font Size":
					{
						this.SetImageEditorFont( );
						break;
					}
				case "ForeColor":
					{
						PopupColorPickerTool tool = (PopupColorPickerTool)e.Tool;
						this.SynchronizeColors( tool.SelectedColor, ImageEditColorType.ForeColor );
						break;
					}
				case "BackColor":
					{
						PopupColorPickerTool tool = (PopupColorPickerTool)e.Tool;
						this.SynchronizeColors( tool.SelectedColor, ImageEditColorType.Background );
						break;
					}
			}
		}

		// Prevent the user from typing any alphabet keys in the font size combo editor because they
		// may bubble up to the image editor itself, with each outline shape having a key associated
		// with it like 'c' 'b' 'o' 'e' 'r'.
		//
		private void tbmImageEditor_ToolKeyPress( object sender, Infragistics.Win.UltraWinToolbars.ToolKeyPressEventArgs e )
		{
			if ( e.Tool.Key == "Font Size" )
			{
				// Only letters are swallowed; digits, separators and control keys still reach the
				// combo.
				if ( char.IsLetter( e.KeyChar ) )
					e.Handled = true;
			}
		}
		
		/// <summary>
		/// After each completed edit, refresh undo/redo enablement and hand the finished image to
		/// the preview.
		/// </summary>
		private void imgEditor_AfterImageEdited( object sender, Infragistics.Win.UltraImageEditor.AfterImageEditedEventArgs e )
		{
			this.tbmImageEditor.Tools["Redo"].SharedProps.Enabled = this.imgEditor.CanRedo;
			this.tbmImageEditor.Tools["Undo"].SharedProps.Enabled = this.imgEditor.CanUndo;
			this.UpdatePreviewImage( e.Image );
		}
		
		private void imgEditor_ColorSelectColorChanged( object sender, Infragistics.Win.UltraImageEditor.ColorSelectedEventArgs e )
		{ 
			// Colors reported by the editor fan out to the toolbar and the indicator like palette
			// picks.
			this.SynchronizeColors( e.Color, e.Type );
		}


		private void imgEditor_DrawingFontChanged( object sender, Infragistics.Win.UltraImageEditor.DrawingFontChangedEventArgs e )
		{
			// Mirrors a font change made inside the editor onto the text tools.
			this.GetImageEditorFont( e.Font );
		}


		private void imgEditor_DuringImageEdit(Object sender, Infragistics.Win.UltraImageEditor.DuringImageEditEventArgs e)
		{ 
			// Feeds intermediate images to the preview, which disposes each previous one.
			this.UpdatePreviewImage( e.Image );
		}

		private void imgEditor_MagnificationLevelChanged(Object sender, System.EventArgs e)
		{ 
			// Below 4x the grid and the transparency hatch are turned off; at 4 or more the grid
			// returns to the Show Grid button's state and transparency is hatched green. E.g.
			// zooming out from 4 to 3 hides a checked grid, and zooming back to 4 restores it.
			if (this.imgEditor.MagnificationLevel < 4f)
			{
				this.imgEditor.DrawPixelGrid = false;
				this.imgEditor.TransparentHatchColor = Color.Transparent;
			}
			else
			{
				this.imgEditor.DrawPixelGrid = ((StateButtonTool)this.tbmImageEditor.Tools["ShowGrid"]).Checked;
				this.imgEditor.TransparentHatchColor = Color.Green;
			}
		}


		private void imgEditor_MouseVirtualPositionChanged(Object sender, Infragistics.Win.UltraImageEditor.MouseVirtualPositionChangedEventArgs e)
		{
			// Outside the bitmap both color and position panels are cleared; inside, they show the
			// pixel under the cursor and its coordinates.
			if (!e.IsInBitmap)
			{
				this.UpdateColorInfo(Color.Empty);
				this.UpdateMousePositionInfo(InvalidPoint);
			}
			else
			{
				this.UpdateColorInfo(this.imgEditor.GetPixel(e.X, e.Y));
				this.UpdateMousePositionInfo(new Point(e.X, e.Y));
			}
		}


		private void imgEditor_EditModeChanged(Object sender, System.EventArgs e)
		{ 
			// Keeps the toolbar check states in step when the editor changes mode on its own.
			this.OnEditModeChanged( );
		}


		private void colorPalette_ColorSelected(Object sender, Infragistics.Win.UltraImageEditor.ColorSelectedEventArgs e)
		{
			this.SynchronizeColors( e.Color, e.Type );
		}


		private void colorPalette_MouseLeave(Object sender, System.EventArgs e)
		{ 
			// Leaving the palette blanks the RGB and HLS panels.
			this.UpdateColorInfo( Color.Empty );
		}


		private void colorPalette_MouseMove(Object sender, System.Windows.Forms.MouseEventArgs e)
		{ 
			// Hovering a swatch shows its values in the status bar without selecting it.
			Color selectedColor = this.colorPalette.GetColorFromPoint( e.X, e.Y );
			this.UpdateColorInfo( selectedColor );
		}


		private void colorIndicator_ColorsSwitched(Object sender, System.EventArgs e)
		{ 
			// After a swap both colors have changed, so each is pushed separately.
			this.SynchronizeColors( this.colorIndicator.SelectedBackColor, ImageEditColorType.Background );
			this.SynchronizeColors( this.colorIndicator.SelectedForeColor, ImageEditColorType.ForeColor );
		}


		private void colorIndicator_SelectedForeColorChanged(Object sender, System.EventArgs e)
		{ 
			this.SynchronizeColors( this.colorIndicator.SelectedForeColor, ImageEditColorType.ForeColor );
		}


		private void colorIndicator_SelectedBackColorChanged(Object sender, System.EventArgs e)
		{ 
			this.SynchronizeColors( this.colorIndicator.SelectedBackColor, ImageEditColorType.Background );
		}
		
		private void pnlColorIndicator_Layout(System.Object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			// Recenters the fixed-size indicator in its panel's display rectangle on every layout
			// pass.
			System.Drawing.Rectangle displayRect = this.pnlColorIndicator.DisplayRectangle;
			System.Drawing.Rectangle indicatorDimensions = this.colorIndicator.Bounds;
			DrawUtility.AdjustHAlign( Infragistics.Win.HAlign.Center, ref indicatorDimensions, displayRect );
			DrawUtility.AdjustVAlign( Infragistics.Win.VAlign.Middle, ref indicatorDimensions, displayRect );
			this.colorIndicator.Bounds = indicatorDimensions;
		}

		private void spltVertical_SplitterMoving(System.Object sender, System.Windows.Forms.SplitterEventArgs e)
		{ 
			// Replaces the proposed splitter position with the width the palette prefers for it,
			// so the splitter stops only at widths the palette reports.
			Size minPaletteSize = this.colorPalette.GetPreferredSize( new Size( e.SplitX, this.colorPalette.Height ) );
			e.SplitX = minPaletteSize.Width;
		}
		
		#endregion Events
		

		#region Font Methods

		/// <summary>
		/// Exact, case-sensitive name match against the installed families; a null name never
		/// matches, so it returns false.
		/// </summary>
		private static bool DoesFontFamilyExist( string fontFamily )
		{
			foreach ( System.Drawing.FontFamily fileFontFamily in FontFamily.Families )
			{
				if ( Object.Equals( fileFontFamily.Name, fontFamily ) )
					return true;
			}

			return false;
		}

		/// <summary>
		/// Rebuilds the editor's drawing font from the FontName, Font Size and style tools. If the
		/// family lacks the requested style, it falls back to one the family supports and writes
		/// the adjusted style back to the buttons.
		/// </summary>
		private void SetImageEditorFont( )
		{
			// Create a new font based on the settings
			//
			string family = (string)((FontListTool)this.tbmImageEditor.Tools["FontName"]).Value;

			// Bail out if the specified font family doesn't exist.
			//
			if ( ! DoesFontFamilyExist( family ) )
				return;
				

			FontFamily fontFamily;

			// Constructing the family can still throw for a listed name; that is treated as no
			// change.
			try { fontFamily = new FontFamily( family ); }
			catch 
			{ 
				return;
			}
			
			// The requested style is composed from the three buttons, e.g. Bold and Underlined
			// checked gives Bold | Underline.
			FontStyle style = FontStyle.Regular;
			style |= ( ((StateButtonTool)this.tbmImageEditor.Tools["Bold"]).Checked ) ? FontStyle.Bold : 0;
			style |= ( ((StateButtonTool)this.tbmImageEditor.Tools["Italic"]).Checked ) ? FontStyle.Italic : 0;
			style |= ( ((StateButtonTool)this.tbmImageEditor.Tools["Underlined"]).Checked ) ? FontStyle.Underline : 0;

			// Kept to detect whether the fallback below changed anything.
			FontStyle origStyle = style;

			// If font exists but the style we are using is not available in the font, then it can crash.
			// Need to check for that and choose the best match.
			//
			if ( ! fontFamily.IsStyleAvailable( style ) )
			{
				// Only Bold and Italic are searched; the other bits, such as Underline, are set
				// aside in obsoleteStyle and added back at the end.
				FontStyle boldAndItalic = (FontStyle)( FontStyle.Bold | FontStyle.Italic );
				FontStyle newStyle = style & boldAndItalic;
				FontStyle obsoleteStyle = style & ~boldAndItalic;

				// If we fail try with just bold.
				//
				if ( ( newStyle & FontStyle.Italic ) != 0 )
					newStyle ^= FontStyle.Italic;

				// Tried in turn: Bold alone, then Italic alone, then Italic again, then whichever
				// of Bold or Italic the family has, else Regular. E.g. Bold|Italic|Underline on a
				// family with only Regular and Bold: Bold|Italic fails, Bold succeeds, the result
				// is Bold|Underline and the Italic button gets unchecked.
				if ( ! fontFamily.IsStyleAvailable( newStyle ) )
				{
					// If we fail again try with just italic.
					//
					if ( ( style & FontStyle.Italic ) != 0 )
						newStyle |= FontStyle.Italic;
					if ( ( newStyle & FontStyle.Bold ) != 0 )
						newStyle ^= FontStyle.Bold;

					if ( ! fontFamily.IsStyleAvailable( newStyle ) )
					{
						if ( ( style & ( FontStyle.Bold | FontStyle.Italic ) ) != 0 )
							newStyle = FontStyle.Italic;

						if ( ! fontFamily.IsStyleAvailable( newStyle ) )
						{
							// If we fail again final with Regular.
							//
							newStyle = FontStyle.Regular;
							// Last resort prefers Bold, then Italic, and stays Regular if neither
							// is available.
							if ( fontFamily.IsStyleAvailable( FontStyle.Bold ) )
								newStyle = FontStyle.Bold;
							else if ( fontFamily.IsStyleAvailable( FontStyle.Italic ) )
								newStyle = FontStyle.Italic;
						}
					}
				}

				// Add the obsolete set style back to the computed font style.
				//
				style = newStyle | obsoleteStyle;
			}

			// The family was needed only for the availability checks.
			fontFamily.Dispose( );

			// Only set the font styles to the tool if the font style has changed.
			//
			if ( style != origStyle )
			{
				((StateButtonTool)this.tbmImageEditor.Tools["Bold"]).Checked = ( style & FontStyle.Bold ) != 0;
				((StateButtonTool)this.tbmImageEditor.Tools["Italic"]).Checked = ( style & FontStyle.Italic ) != 0;
				((StateButtonTool)this.tbmImageEditor.Tools["Underlined"]).Checked = ( style & FontStyle.Underline ) != 0;
			}

			// Creates the font at the size from GetFontSize, then echoes it back so the tools show
			// exactly what the editor holds.
			this.imgEditor.DrawingFont = new Font( family, this.GetFontSize( ), style );
			this.GetImageEditorFont( this.imgEditor.DrawingFont );
		}

		/// <summary>
		/// Copies a font's name, point size and style into the text tools with all toolbar events
		/// disabled, restoring the previous event setting in finally; a null font leaves the tools
		/// untouched.
		/// </summary>
		private void GetImageEditorFont( Font font )
		{
			bool eventEnabled = this.tbmImageEditor.EventManager.AllEventsEnabled;
			this.tbmImageEditor.EventManager.AllEventsEnabled = false;
			try
			{
				if ( font != null )
				{
					((FontListTool)this.tbmImageEditor.Tools["FontName"]).Value = font.Name;
					((ComboBoxTool)this.tbmImageEditor.Tools["Font Size"]).Value = font.SizeInPoints.ToString( );
					((StateButtonTool)this.tbmImageEditor.Tools["Bold"]).Checked = (font.Style & FontStyle.Bold) != 0;
					((StateButtonTool)this.tbmImageEditor.Tools["Italic"]).Checked = (font.Style & FontStyle.Italic) != 0;
					((StateButtonTool)this.tbmImageEditor.Tools["Underlined"]).Checked = (font.Style & FontStyle.Underline) != 0;
				}
			}
			finally
			{
				this.tbmImageEditor.EventManager.AllEventsEnabled = eventEnabled;
			}
		}
		

		private float GetFontSize( )
		{
			ComboBoxTool tool = this.tbmImageEditor.Tools["Font Size"] as ComboBoxTool;
			double fontSize;
			// Parses the combo text with the current culture's number format; unparsable text,
			// e.g. "abc" or an empty box, keeps the editor's current font size.
			if ( ! double.TryParse( tool.Text, NumberStyles.Float, null, out fontSize ) )
				return imgEditor.DrawingFont.Size;
			return (float)fontSize;
		}

		#endregion Font Methods

		
		#region Utility Methods
		
		/// <summary>
		/// Swaps in the new preview image and disposes the one it replaced.
		/// </summary>
		private void UpdatePreviewImage( Image image )
		{
			Image origPreviewImage = this.picPreview.Image;
			this.picPreview.Image = image;
			if (null != origPreviewImage)
				origPreviewImage.Dispose();
		}
		
		
		private void UseGrayScalePalette( )
		{
			CustomColorCollection colorArr = new CustomColorCollection();

			// Gives 128 grays from 0 to 254 in steps of 2; after j reaches 254 the next value is
			// 256, so 255 itself is never added.
			for ( int j = 0; j < 256; j += 2 )
				colorArr.Add( Color.FromArgb( j, j, j ) );

			this.colorPalette.ColorPalette = colorArr;
		}
		
		
		/// <summary>
		/// Walks the 6x6x6 web-safe cube from white down to black. Blue drops by 51 per step; when
		/// blue reaches 0, green drops by 0x33 and blue refills to 0xFF, e.g. 0xFFFF00 becomes
		/// 0xFFCCFF. When green and blue are both 0, red drops and both refill. The loop stops
		/// right after adding 0, giving 216 colors.
		/// </summary>
		private void UseWebSafePalette( )
		{
			CustomColorCollection colorArr = new CustomColorCollection();
			int webSafeColor = 0xffffff;

			do
			{
				// FromArgb(int) takes the alpha byte from the value, which is 0 for anything up to
				// 0xFFFFFF, so alpha is forced back to 255.
				colorArr.Add( Color.FromArgb( 0xff, Color.FromArgb( webSafeColor ) ) );
				if ( 0 == webSafeColor )
					break;

				if ( 0 == ( webSafeColor & 0xff ) )
				{						
					if ( 0 < ( webSafeColor & 0xff00 ) )
					{
						webSafeColor -= 0x3300;
						webSafeColor += 0xff;
					}
					else
					{
						webSafeColor -= 0x330000;
						webSafeColor += 0xffff;
					}
				}
				else
					webSafeColor -= 51;
			
			} while ( 0 <= webSafeColor );

			this.colorPalette.ColorPalette = colorArr;
		}
		
		
		private void UseHSLPalette( )
		{
			CustomColorCollection colorArr = new CustomColorCollection();
			// Crosses 12 hues at 30-degree steps with lightness and saturation stepped by 0.1;
			// float accumulation decides whether the 1.0 endpoints are reached.
			for ( float h = 0.0f; h < 360.0f; h += 30.0f )
				for ( float l = 0.0f; l <= 1.0f; l += 0.1f )
					for ( float s = 0.0f; s <= 1.0f; s += 0.1f )
						colorArr.Add( XPItemColor.ColorFromHLS( h, s, l ) );

			this.colorPalette.ColorPalette = colorArr;
		}
		
		
		private void UseBasicPalette( )
		{
			// Fifteen named colors in a fixed order.
			CustomColorCollection colorArr = new CustomColorCollection();
			colorArr.Add( Color.White );
			colorArr.Add( Color.Yellow );
			colorArr.Add( Color.Lime );
			colorArr.Add( Color.Silver );
			colorArr.Add( Color.Olive );
			colorArr.Add( Color.Green );
			colorArr.Add( Color.Teal );
			colorArr.Add( Color.Blue );
			colorArr.Add( Color.Magenta );
			colorArr.Add( Color.Red );
			colorArr.Add( Color.Gray );
			colorArr.Add( Color.Navy );
			colorArr.Add( Color.Purple );
			colorArr.Add( Color.Maroon );
			colorArr.Add( Color.Black );

			this.colorPalette.ColorPalette = colorArr;
		}
		
		
		private void UseDefaultPalette( )
		{
			// Clears any custom palette by assigning null.
			this.colorPalette.ColorPalette = null;
		}

		
		
		/// <summary>
		/// The format strings are looked up from resources on every access rather than cached.
		/// </summary>
		private static string RgbFormatString { get { return SR.GetString("CustomizeImg_RgbFormat"); } }
		
		
		private static string HslFormatString { get { return SR.GetString("CustomizeImg_HslFormat"); } }

		
		private static string MousePosFormatString { get { return SR.GetString("CustomizeImg_PositionFormat"); } }

		
		private static string SizeFormatString { get { return SR.GetString("CustomizeImg_SizeFormat"); } }
		
		
		private void UpdateColorInfo( Color color )
		{
			// Color.Empty is the "nothing under the cursor" value that blanks both panels;
			// otherwise the RGB bytes, and hue, saturation and brightness, fill the format
			// strings.
			if ( Color.Empty == color )
			{
				this.sbMain.Panels[ "RGB" ].Text = string.Empty;
				this.sbMain.Panels[ "HLS" ].Text = string.Empty;
				return;
			}
			
			this.sbMain.Panels["RGB"].Text = string.Format( RgbFormatString, color.R, color.G, color.B );
			this.sbMain.Panels["HLS"].Text = string.Format( HslFormatString, color.GetHue(), color.GetSaturation(), color.GetBrightness() );
		}
		
		
		private void UpdateMousePositionInfo( Point imagePt )
		{
			// Besides position, refreshes the ImageSize panel from the current selection, so it
			// shows the selection's width and height and stays blank when nothing is selected.
			if ( InvalidPoint == imagePt )				
				this.sbMain.Panels["Location"].Text = string.Empty;
			else			
				this.sbMain.Panels["Location"].Text = string.Format( MousePosFormatString, imagePt.X, imagePt.Y );
			
			
			Rectangle selectionRectangle = this.imgEditor.SelectionRectangle;
			if ( selectionRectangle.IsEmpty )
				this.sbMain.Panels["ImageSize"].Text = string.Empty;
			else				
				this.sbMain.Panels["ImageSize"].Text = string.Format( SizeFormatString, selectionRectangle.Width, selectionRectangle.Height );
		}

		
		/// <summary>
		/// Inverse of GetImageEditMode for modes that have a tool; any other mode gives an empty
		/// key, which OnEditModeChanged treats as nothing to check.
		/// </summary>
		private static string GetImageEditModeToolKey( ImageEditMode editMode )
		{
			switch ( editMode )
			{
				case ImageEditMode.DrawPoint:
					return "DrawPointTool";
				case ImageEditMode.DrawLine:
					return "DrawLineTool";
				case ImageEditMode.DrawArc:
					return "DrawArcTool";
				case ImageEditMode.DrawBrush:
					return "DrawBrushTool";
				case ImageEditMode.DrawRectangleOutline:
					return "DrawRectangleOutlineTool";
				case ImageEditMode.DrawFilledRectangleWithOutline:
					return "DrawFilledRectangleWithOutlineTool";
				case ImageEditMode.DrawEllipseOutline:
					return "DrawEllipseOutlineTool";
				case ImageEditMode.DrawFilledEllipseWithOutline:
					return "DrawFilledEllipseWithOutlineTool";
				case ImageEditMode.Erase:
					return "EraseTool";
				case ImageEditMode.DrawAirbrush:
					return "DrawAirbrushTool";
				case ImageEditMode.DrawText:
					return "DrawTextTool";
				case ImageEditMode.DrawFilledEllipse:
					return "DrawFilledEllipseTool";
				case ImageEditMode.DrawFilledRectangle:
					return "DrawFilledRectangleTool";
				case ImageEditMode.SelectRectangle:
					return "SelectRectangleTool";
				case ImageEditMode.ColorSelect:
					return "ColorSelectTool";
				case ImageEditMode.Fill:
					return "FillTool";
				case ImageEditMode.EraseColor:
					return "EraseColor";
				default:
					return string.Empty;
			}
		}

		
		/// <summary>
		/// Unknown keys assert in debug builds and fall back to DrawPoint.
		/// </summary>
		private static ImageEditMode GetImageEditMode( string editModeKey )
		{
			switch ( editModeKey )
			{
				case "DrawPointTool":
					return ImageEditMode.DrawPoint;
				case "DrawLineTool":
					return ImageEditMode.DrawLine;
				case "DrawArcTool":
					return ImageEditMode.DrawArc;
				case "DrawBrushTool":
					return ImageEditMode.DrawBrush;
				case "DrawRectangleOutlineTool":
					return ImageEditMode.DrawRectangleOutline;
				case "DrawFilledRectangleWithOutlineTool":
					return ImageEditMode.DrawFilledRectangleWithOutline;
				case "DrawEllipseOutlineTool":
					return ImageEditMode.DrawEllipseOutline;
				case "DrawFilledEllipseWithOutlineTool":
					return ImageEditMode.DrawFilledEllipseWithOutline;
				case "EraseTool":
					return ImageEditMode.Erase;
				case "DrawAirbrushTool":
					return ImageEditMode.DrawAirbrush;
				case "DrawTextTool":
					return ImageEditMode.DrawText;
				case "DrawFilledEllipseTool":
					return ImageEditMode.DrawFilledEllipse;
				case "DrawFilledRectangleTool":
					return ImageEditMode.DrawFilledRectangle;
				case "SelectRectangleTool":
					return ImageEditMode.SelectRectangle;
				case "ColorSelectTool":
					return ImageEditMode.ColorSelect;
				case "FillTool":
					return ImageEditMode.Fill;
				case "EraseColor":
					return ImageEditMode.EraseColor;
			}

			Debug.Fail( "Invalid EditModeKey" );
			return ImageEditMode.DrawPoint;
		}

		/// <summary>
		/// Reentrancy guard: setting the picker tool or the indicator can raise their change
		/// events, which call back into SynchronizeColors; while the flag is set those calls return
		/// at once.
		/// </summary>
		private bool inSynchronizeColors = false;

		/// <summary>
		/// Pushes one color to the matching picker tool, the editor and the indicator, so whichever
		/// of them raised the change ends up agreeing with the other two.
		/// </summary>
		private void SynchronizeColors( Color color, ImageEditColorType colorType )
		{
			if ( this.inSynchronizeColors )
				return;

			this.inSynchronizeColors = true;
			try
			{
				if ( colorType == ImageEditColorType.Background )
				{
					((PopupColorPickerTool)this.tbmImageEditor.Tools["BackColor"]).SelectedColor = color;
					this.imgEditor.DrawingBackColor = color;
					this.colorIndicator.SelectedBackColor = color;
				}
				else
				{
					((PopupColorPickerTool)this.tbmImageEditor.Tools["ForeColor"]).SelectedColor = color;
					this.imgEditor.DrawingForeColor = color;
					this.colorIndicator.SelectedForeColor = color;
				}
			}
			finally
			{
				this.inSynchronizeColors = false;
			}
		}

		/// <summary>
		/// Two paths. A click on the split menu body sets the button named in its Tag to the menu's
		/// checked state. A click on a gradient button sets the editor's gradient, or None when the
		/// button was unchecked, and copies the button's image and check onto the menu.
		/// </summary>
		private void ProcessGradientToolClick( ToolBase tool )
		{
			if ( tool.Key == "GradientStyle" )
			{
				PopupMenuTool menuTool = tool as PopupMenuTool;

				if ( menuTool.SharedProps.Tag is string )
				{
					StateButtonTool button = tool.ToolbarsManager.Tools[(string)menuTool.SharedProps.Tag] as StateButtonTool;
					button.Checked = menuTool.Checked;
				}
			}
			else
			{
				StateButtonTool button = tool as StateButtonTool;
				PopupMenuTool menuTool = tool.ToolbarsManager.Tools["GradientStyle"] as PopupMenuTool;

				if ( button.Checked )
					this.imgEditor.DrawingGradientStyle = GetGradientStyle( tool.Key );
				else
					this.imgEditor.DrawingGradientStyle = GradientStyle.None;

				InitializeMenuImageFromKey( menuTool, button );
				menuTool.Checked = button.Checked;
			}
		}

		private static void InitializeMenuImageFromKey( PopupMenuTool menuToInitialize, ToolBase toolWithImage )
		{
			// Tag caches the key of the tool whose image the menu shows, so the image is resolved
			// only when that tool changes; ResolveAppearance is asked for the Image property
			// alone.
			if ( Object.Equals( toolWithImage.Key, menuToInitialize.SharedProps.Tag ) == false )
			{
				menuToInitialize.SharedProps.Tag = toolWithImage.Key;

				AppearanceData data = new AppearanceData();
				AppearancePropFlags requestedProps = AppearancePropFlags.Image;

				toolWithImage.ResolveAppearance( false, ref data, ref requestedProps, false, false );

				menuToInitialize.SharedProps.AppearancesSmall.Appearance.Image = data.Image;
			}

			// Segmented state-button menus mirror the check state of the item they currently show.
			if ( menuToInitialize.DropDownArrowStyle == DropDownArrowStyle.SegmentedStateButton &&
				toolWithImage is StateButtonTool )
			{
				menuToInitialize.Checked = ( (StateButtonTool)toolWithImage ).Checked;
			}
		}

		/// <summary>
		/// Unknown or empty keys, as LoadPreviousState passes when no gradient is selected, give
		/// GradientStyle.None.
		/// </summary>
		private static GradientStyle GetGradientStyle( string gradientToolKey )
		{
			switch ( gradientToolKey )
			{
				case "GradientHorizontal":
					return GradientStyle.Horizontal;
				case "GradientVertical":
					return GradientStyle.Vertical;
				case "GradientHorizontalBump":
					return GradientStyle.HorizontalBump;
				case "GradientVerticalBump":
					return GradientStyle.VerticalBump;
				case "GradientForwardDiagonal":
					return GradientStyle.ForwardDiagonal;
				case "GradientBackwardDiagonal":
					return GradientStyle.BackwardDiagonal;
				case "GradientCircular":
					return GradientStyle.Circular;
				case "GradientElliptical":
					return GradientStyle.Elliptical;
				case "GradientRectangular":
					return GradientStyle.Rectangular;
				default:
					return GradientStyle.None;
			}
		}

		/// <summary>
		/// Each direction shifts the image by one pixel. Clicking the menu body replays the
		/// direction stored in its Tag, e.g. after Move Left it offsets by (-1, 0); a non-string
		/// Tag does nothing.
		/// </summary>
		private void ProcessMoveToolClick( ToolBase tool )
		{
			switch ( tool.Key )
			{
				case "Move Up":
				{
					this.imgEditor.OffsetImage( 0, -1, false );
					break;
				}
				case "Move Down":
				{
					this.imgEditor.OffsetImage( 0, 1, false );
					break;
				}
				case "Move Left":
				{
					this.imgEditor.OffsetImage( -1, 0, false );
					break;
				}
				case "Move Right":
				{
					this.imgEditor.OffsetImage( 1, 0, false );
					break;
				}
				case "Move Image":
				{
					if ( tool.SharedProps.Tag is string )
					{
						// Call the method recursively for the resolved tool.
						//
						this.ProcessMoveToolClick( tool.ToolbarsManager.Tools[ (string)tool.SharedProps.Tag ] );
					}

					// Returning here keeps the menu itself from being passed as the image source
					// below.
					return;
				}
			}

			// The chosen direction becomes the menu's new image and Tag.
			InitializeMenuImageFromKey( this.tbmImageEditor.Tools["Move Image"] as PopupMenuTool, tool );
		}

		/// <summary>
		/// A menu-body click sets the remembered shape button to the menu's check state. A
		/// shape-button click sets the mode, updates the matching menu's image and resyncs the
		/// toolbar.
		/// </summary>
		private void ProcessShapeToolClick( ToolBase tool )
		{
			switch ( tool.Key )
			{
				case RectangleMenuToolKey:
				{
					if ( tool.SharedProps.Tag is string )
						( (StateButtonTool)tool.ToolbarsManager.Tools[ (string) tool.SharedProps.Tag ] ).Checked = ( (PopupMenuTool)tool ).Checked;

					break;
				}
				case EllipseMenuToolKey:
				{
					if ( tool.SharedProps.Tag is string )
						( (StateButtonTool)tool.ToolbarsManager.Tools[ (string) tool.SharedProps.Tag ] ).Checked = ( (PopupMenuTool)tool ).Checked;

					break;
				}
				case "DrawRectangleOutlineTool":
				case "DrawFilledRectangleWithOutlineTool":
				case "DrawFilledRectangleTool":
				{
					Infragistics.Win.UltraImageEditor.ImageEditMode imageEditMode = GetImageEditMode( tool.Key );
					    
					if ( imageEditMode != this.imgEditor.EditMode )
						this.imgEditor.EditMode = imageEditMode;

					InitializeMenuImageFromKey( this.tbmImageEditor.Tools[RectangleMenuToolKey] as PopupMenuTool, tool );
					this.OnEditModeChanged( );
					break;
				}
				case "DrawEllipseOutlineTool":
				case "DrawFilledEllipseWithOutlineTool":
				case "DrawFilledEllipseTool":
				{
					Infragistics.Win.UltraImageEditor.ImageEditMode imageEditMode = GetImageEditMode( tool.Key );
						
					if ( imageEditMode != this.imgEditor.EditMode )
						this.imgEditor.EditMode = imageEditMode;

					InitializeMenuImageFromKey( this.tbmImageEditor.Tools[EllipseMenuToolKey] as PopupMenuTool, tool );
					this.OnEditModeChanged( );
					break;
				}
				
			}
		}

		/// <summary>
		/// Makes the toolbar reflect imgEditor.EditMode. It checks the mode's button, checks the
		/// shape menu holding that button and unchecks the other, with both off for non-shape
		/// modes. TextTools is shown only in DrawText mode.
		/// </summary>
		private void OnEditModeChanged( )
		{
			string toolKey = GetImageEditModeToolKey( this.imgEditor.EditMode );

			// Modes without a tool key have no button to check, so nothing else is updated for
			// them.
			if ( ToolbarsManagerUtilities.IsNullOrEmpty( toolKey ) )
				return;

			StateButtonTool tool = this.tbmImageEditor.Tools[toolKey] as StateButtonTool;

			if ( tool.Checked == false )
				tool.Checked = true;

			switch ( this.imgEditor.EditMode )
			{
				case ImageEditMode.DrawEllipseOutline:
				case ImageEditMode.DrawFilledEllipse:
				case ImageEditMode.DrawFilledEllipseWithOutline:
				{
					( ( PopupMenuTool )tool.ToolbarsManager.Tools[EllipseMenuToolKey] ).Checked = true;
					( ( PopupMenuTool )tool.ToolbarsManager.Tools[RectangleMenuToolKey] ).Checked = false;
					break;
				}
				case ImageEditMode.DrawFilledRectangle:
				case ImageEditMode.DrawFilledRectangleWithOutline:
				case ImageEditMode.DrawRectangleOutline:
				{
					( ( PopupMenuTool )tool.ToolbarsManager.Tools[EllipseMenuToolKey] ).Checked = false;
					( ( PopupMenuTool )tool.ToolbarsManager.Tools[RectangleMenuToolKey] ).Checked = true;
					break;
				}
				default:
				{
					( ( PopupMenuTool )tool.ToolbarsManager.Tools[EllipseMenuToolKey] ).Checked = false;
					( ( PopupMenuTool )tool.ToolbarsManager.Tools[RectangleMenuToolKey] ).Checked = false;
					break;
				}
			}

			this.tbmImageEditor.Toolbars["TextTools"].Visible = ( this.imgEditor.EditMode == ImageEditMode.DrawText );
		}


		/// <summary>
		/// Runs two passes over all tools: first captions and accessible descriptions built from
		/// keys, then categories. E.g. key "Move Up" looks up CustomizeImg_Tool_Move_Up and
		/// CustomizeImg_Tool_Move_Up_AccessibleDescription.
		/// </summary>
		private void InitializeDialogStrings( )
		{
			foreach ( ToolBase tool in this.tbmImageEditor.Tools )
			{
				string resourceName = BuildResourceName( ToolCaptionPrefix, tool.Key );

				tool.SharedProps.Caption = SR.GetString( resourceName );
				tool.SharedProps.AccessibleDescription = SR.GetString( resourceName + "_AccessibleDescription" );
			}

			this.tbmImageEditor.Tools["RotateRight"].SharedProps.ToolTipText = SR.GetString( "CustomizeImg_ToolTip_RotateRight" );
			this.tbmImageEditor.Tools["RotateLeft"].SharedProps.ToolTipText = SR.GetString( "CustomizeImg_ToolTip_RotateLeft" );

			this.tbmImageEditor.Toolbars[ "DrawingTools" ].Text = SR.GetString( "CustomizeImg_ToolBar_Drawing_Tools" );
			this.tbmImageEditor.Toolbars[ "TextTools" ].Text = SR.GetString( "CustomizeImg_ToolBar_TextTools" );
			this.tbmImageEditor.Toolbars[ "Main Menu" ].Text = SR.GetString( "CustomizeImg_ToolBar_Main_Menu" );

			foreach ( ToolBase tool in this.tbmImageEditor.Tools )
			{
				string resourceName = BuildResourceName( ToolCategoryPrefix, tool.SharedProps.Category );

				tool.SharedProps.Category = SR.GetString( resourceName );
			}

			this.Text = SR.GetString( "CustomizeImg_Title" );
			this.AccessibleDescription = SR.GetString( "CustomizeImg_Title_AccessibleDescription" );
		}

		/// <summary>
		/// Spaces become underscores and a non-empty prefix is prepended, e.g.
		/// ("CustomizeImg_Category_", "Gradient Styles") gives
		/// "CustomizeImg_Category_Gradient_Styles"; a null or empty prefix returns the converted
		/// suffix alone.
		/// </summary>
		private static string BuildResourceName( string prefix, string suffix )
		{
			string result = suffix.Replace( ' ', '_' );
			if( prefix != null && prefix.Length > 0 )
				result = string.Format( "{0}{1}", prefix, result );

			return result;
		}

        /// <summary>
        /// Maps the eight brush keys to size 1, 3, 5 or 7 with a square or circle tip; null or any
        /// other key leaves the brush unchanged.
        /// </summary>
        private void ProcessBrushSizeToolClick( ToolBase tool )
        {
            if ( tool == null )
                return;
    
            switch ( tool.Key )
            {
                case "SmallSquareBrush":
                {
                    this.imgEditor.BrushSize = 1;
                    this.imgEditor.BrushType = BrushType.Square;
                    break;
                }
                case "MediumSquareBrush":
                {
                    this.imgEditor.BrushSize = 3;
                    this.imgEditor.BrushType = BrushType.Square;
                    break;
                }
                case "LargeSquareBrush":
                {
                    this.imgEditor.BrushSize = 5;
                    this.imgEditor.BrushType = BrushType.Square;
                    break;
                }
                case "XLargeSquareBrush":
                {
                    this.imgEditor.BrushSize = 7;
                    this.imgEditor.BrushType = BrushType.Square;
                    break;
                }
                case "SmallCircleBrush":
                {
                    this.imgEditor.BrushSize = 1;
                    this.imgEditor.BrushType = BrushType.Circle;
                    break;
                }
                case "MediumCircleBrush":
                {
                    this.imgEditor.BrushSize = 3;
                    this.imgEditor.BrushType = BrushType.Circle;
                    break;
                }
                case "LargeCircleBrush":
                {
                    this.imgEditor.BrushSize = 5;
                    this.imgEditor.BrushType = BrushType.Circle;
                    break;
                }
                case "XLargeCircleBrush":
                {
                    this.imgEditor.BrushSize = 7;
                    this.imgEditor.BrushType = BrushType.Circle;
                    break;
                }
            }
        }

		/// <summary>
		/// Eraser keys map to sizes 1, 3, 5 and 7; null or any other key changes nothing.
		/// </summary>
		private void ProcessEraserSizeToolClick( ToolBase tool )
		{
			if ( tool == null )
				return;

			switch ( tool.Key )
			{
				case "EraseBrushSizeSmall":
				{
					this.imgEditor.EraseSize = 1;
					break;
				}
				case "EraseBrushSizeMedium":
				{
					this.imgEditor.EraseSize = 3;
					break;
				}
				case "EraseBrushSizeLarge":
				{
					this.imgEditor.EraseSize = 5;
					break;
				}
				case "EraseBrushSizeXLarge":
				{
					this.imgEditor.EraseSize = 7;
					break;
				}
			}
		}

		#endregion Utility Methods


		#region Save and Restore

		/// <summary>
		/// Returns false when no dialog has closed yet. Otherwise it rewinds the shared stream,
		/// restores the toolbar layout and pushes font, zoom fit, colors, grid, edit mode, status
		/// bar, gradient and palette from the restored tools into the editor.
		/// </summary>
		private bool LoadPreviousState( )
		{
			if ( previousState == null )
				return false;
			
			// Writing leaves the stream position at its end, so reading must start from 0.
			previousState.Position = 0;
			this.tbmImageEditor.LoadFromBinary( previousState );

			SetImageEditorFont( );
			this.imgEditor.AutoFitMagnifiedView = ((StateButtonTool)this.tbmImageEditor.Tools["ZoomFit"]).Checked;
			this.imgEditor.DrawingBackColor = ((PopupColorPickerTool)this.tbmImageEditor.Tools["BackColor"]).SelectedColor;
			this.imgEditor.DrawingForeColor = ((PopupColorPickerTool)this.tbmImageEditor.Tools["ForeColor"]).SelectedColor;
			this.imgEditor.DrawPixelGrid = ((StateButtonTool)this.tbmImageEditor.Tools["ShowGrid"]).Checked;
			this.imgEditor.EditMode = GetImageEditMode( this.tbmImageEditor.OptionSets["DrawingTool"].SelectedTool.Key );
			this.sbMain.Visible = ((StateButtonTool)this.tbmImageEditor.Tools["StatusBar"]).Checked;

			ToolBase gradientTool = this.tbmImageEditor.OptionSets["GradientStyles"].SelectedTool;
			this.imgEditor.DrawingGradientStyle = GetGradientStyle( gradientTool == null ? string.Empty : gradientTool.Key );

			SelectPalette( this.tbmImageEditor.OptionSets["Palette"].SelectedTool.Key );

			// Handle multiple monitor systems while positioning the dialog properly.
			//					
			if ( dialogX != -1 )
			{
				// Bounds check the coordinates since they can be out of range.
				// 
				Point point = new Point( dialogX, dialogY );
				// Screen.FromPoint returns the nearest screen even for a point on none, so the
				// Contains check catches positions no longer on any screen and falls back to (0,
				// 0).
				Screen screen = Screen.FromPoint( point );
				if ( screen.Bounds.Contains( point ) )
					this.Location = point;
				else
					this.Location = new Point( 0, 0 );

				// The client size is restored whenever a position was recorded, whichever branch
				// above ran.
				this.ClientSize = new Size( dialogWidth, dialogHeight );
			}
			return true;
		}

		/// <summary>
		/// Replaces the shared stream with a fresh snapshot of the toolbar layout and records
		/// location and client size for the next instance's LoadPreviousState.
		/// </summary>
		protected override void OnClosed( EventArgs e )
		{
			if ( previousState != null )
				previousState.Close( );
			
			previousState = new MemoryStream();
			this.tbmImageEditor.SaveAsBinary(previousState, true);

			// Record the location and size of the dialog.
			//			
			dialogX = this.Location.X;
			dialogY = this.Location.Y;
			dialogWidth = this.ClientSize.Width;
			dialogHeight = this.ClientSize.Height;
		}

		private void SelectPalette( string toolKey )
		{
			// Unknown keys leave the palette as it is.
			switch ( toolKey )
			{
				case "Standard":
				{
					this.UseDefaultPalette( );
					break;
				}
				case "Gray Scale":
				{
					this.UseGrayScalePalette( );
					break;
				}
				case "Web Safe Colors":
				{
					this.UseWebSafePalette( );
					break;
				}
				case "HSL Colors":
				{
					this.UseHSLPalette( );
					break;
				}
				case "16 Colors":
				{
					this.UseBasicPalette( );
					break;
				}
			}
		}

		#endregion Save and Restore

		private void ClearUndoStack( )
		{
			// When modification notification is enabled in the image editor, it propagates
			// from the image editor to the grid, so we must not reset this flag when the
			// dialog is embedded because otherwise it will dirty the cells in the grid.
			//
			if ( !this.isEmbedded )
				this.imgEditor.ResetModified();
			// Then the history is emptied and Undo/Redo enablement refreshed from the editor.
			this.imgEditor.ClearUndoStack( );
			this.tbmImageEditor.Tools["Redo"].SharedProps.Enabled = this.imgEditor.CanRedo;
			this.tbmImageEditor.Tools["Undo"].SharedProps.Enabled = this.imgEditor.CanUndo;
		}

		/// <summary>
		/// Returns the image displayed in the image editor.
		/// </summary>
		public System.Drawing.Image Image
		{
			get
			{
				// Fetched from the editor on every access.
				return this.imgEditor.GetImage( );
			}
		}

		

		/// <summary>
		/// Returns true if the displayed image is modified. False otherwise.
		/// </summary>
		[ Browsable( false ) ]
		public bool IsModified
		{
			get
			{
				return this.imgEditor.Modified;
			}
		}	

		/// <summary>
		/// Gets or sets the toolbar style for the image editor.
		/// </summary>
		public ToolbarStyle ToolbarStyle
		{
			get
			{
				return tbmImageEditor.Style;
			}
			set
			{
				// The status bar follows the toolbar: VisualStudio2005, Office2003 and Office2007
				// get their matching view style, and any other style gets Default.
				tbmImageEditor.Style = value;

				switch ( value )
				{
					case ToolbarStyle.VisualStudio2005:
						this.sbMain.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.VisualStudio2005;
						break;
					case ToolbarStyle.Office2003:
						this.sbMain.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.Office2003;
						break;

					case ToolbarStyle.Office2007:
						this.sbMain.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.Office2007;
						break;	

					default:
						this.sbMain.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.Default;
						break;
				}
			}
		}

		/// <summary>
		/// Maximum image size to allow adjusting to/or creating new images of.
		/// </summary>
		public System.Drawing.Size MaximumImageSize
		{
			get
			{
				return this.maximumImageSize;
			}
			set
			{
				// Empty disables the limit; New and Image Size check it before showing the
				// dimensions dialog.
				this.maximumImageSize = value;
			}
		}

        /// <summary>
        /// Specifies the name of the style library (xml file) from which to load the framework component role settings from.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// If this is specified, <b>UseAppStyling</b> and <b>StyleSetName</b> will be used to determine the style to
        /// get the component role settings from.
        /// </para>
        /// </remarks>
        /// <seealso cref="UseAppStyling"/>
        /// <seealso cref="StyleSetName"/>
        /// <seealso cref="Infragistics.Win.AppStyling.ComponentRole"/>
        /// <seealso cref="Infragistics.Win.AppStyling.UltraAppStyling.StyleLibraries"/>
        [Infragistics.Shared.LocalizedDescription( "LD_P_StyleLibraryName" )]
        [Infragistics.Shared.LocalizedCategory( "LC_Appearance" )]
        [DefaultValue( "" )]
        public string StyleLibraryName
        {
            get 
            { 
                return this.styleLibraryName; 
            }
            set
            {
                // Null is stored as the empty string, so the getter never returns null.
                if ( value == null )
                    value = string.Empty;

                if ( value != this.styleLibraryName )
                {
                    this.styleLibraryName = value;
                }
            }
        }

        /// <summary>
        /// Specifies the style set to get the component role settings from.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// If this is specified, <b>UseAppStyling</b> will be used to determine the style to
        /// get the component role settings from.
        /// </para>
        /// </remarks>
        /// <seealso cref="UseAppStyling"/>
        /// <seealso cref="StyleLibraryName"/>
        /// <seealso cref="Infragistics.Win.AppStyling.ComponentRole"/>
        [Infragistics.Shared.LocalizedDescription( "LD_P_StyleSetName" )]
        [Infragistics.Shared.LocalizedCategory( "LC_Appearance" )]
        [DefaultValue( null )]
        public string StyleSetName
        {
            get 
            { 
                return this.styleSetName; 
            }
            set
            {
                // Stored as given, null included.
                this.styleSetName = value;
            }
        }

        /// <summary>
        /// Specifies whether to obtain the component role settings from application wide setting.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// If <b>StyleSetName</b> is specified, that style will be used as the style to get component role settings from.
        /// Otherwise the app style will be used.
        /// </para>
        /// </remarks>
        /// <seealso cref="StyleSetName"/>
        /// <seealso cref="StyleLibraryName"/>
        /// <seealso cref="Infragistics.Win.AppStyling.ComponentRole"/>
        [Infragistics.Shared.LocalizedDescription( "LD_P_UseAppStyling" )]
        [Infragistics.Shared.LocalizedCategory( "LC_Appearance" )]
        [DefaultValue( true )]
        public bool UseAppStyling
        {
            get { return this.useAppStyling; }
            set { this.useAppStyling = value; }
        }
	}
}
