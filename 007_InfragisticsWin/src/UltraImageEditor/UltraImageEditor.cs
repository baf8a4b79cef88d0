/*
 * Implements a pixel editor control that keeps the image as two ARGB integer matrices indexed [x,
 * y]: a working matrix that tools draw into, and a committed matrix. CommitChanges first pushes
 * the previous committed image onto a bounded undo stack, then copies the working matrix into the
 * committed one. A nested double-buffered panel paints a magnified view with a one-cell border on
 * every side, and GetRealXPixel, GetRealYPixel and GetVirtualPosition convert between panel pixels
 * and image cells. Mouse and key input is turned into cell positions and handed to the current
 * edit state, a lazily created object chosen by EditMode, which calls the drawing, fill and commit
 * helpers. Undo and redo replay stored EditInfo snapshots through ApplyEditInfo, and the Before,
 * During and After events expose bitmaps of the images around each edit.
 */
namespace Infragistics.Win.UltraImageEditor
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Collections;
	using System.Drawing.Drawing2D;
	using System.IO;
	using System.Windows.Forms;
	
	
	/// <summary>
	/// The control owns the working and committed matrices, the undo and redo stacks, the magnified
	/// panel and every edit state. Each state is constructed with this instance and works on the
	/// matrices through the internal members.
	/// </summary>
	[ToolboxItem(false)]
	[Shared.LocalizedDescription("LD_UltraImageEditor")]
	public class UltraImageEditor : System.Windows.Forms.UserControl
	{
		#region Private Variables

		/// <summary>
		/// When true, ResizeMagViewPanel sizes the panel to fill the control. MagnificationLevel is
		/// then computed from the panel width instead of being read from magnificationLevel.
		/// </summary>
		private bool autoFitMagnifiedView;
		private bool drawPixelGrid;
		private bool isMouseOverBlowUp;
		/// <summary>
		/// Per-cell flags, sized like the image, that the current state sets so that pMagView_Paint
		/// draws those cells with inverted colours. ShowMousedOverPixel clears every flag before
		/// the state sets new ones.
		/// </summary>
		private bool[,] reversePixel;
		private UltraImageEditor.DBPanel pMagView;
		

		/// <summary>
		/// Every n-th grid line is overdrawn dashed black. Zero or a negative value turns those
		/// lines off in pMagView_Paint.
		/// </summary>
		private int darkGridLineSpacing;
		/// <summary>
		/// Drawing colours are held as ARGB integers so they can be written straight into the
		/// matrices and compared with their cells.
		/// </summary>
		private int drawingBackColor;
		private int drawingForeColor;
		/// <summary>
		/// Upper bound on undo entries; -1 means no limit, as checked in the MaxHistoryLength
		/// setter and in PushToUndoStack.
		/// </summary>
		private int maxHistoryLength;
		/// <summary>
		/// Working matrix indexed [x, y] that tools draw into and the panel paints. It may hold
		/// changes that are not yet committed.
		/// </summary>
		private int[,] editImage;
		/// <summary>
		/// Committed matrix indexed [x, y]. CommitChanges replaces it with a clone of editImage,
		/// and GetImage, the flips and the rotations read from it.
		/// </summary>
		private int[,] realImage;
		
		private static readonly Size DEFAULT_IMAGE_SIZE = new Size(16, 16);
		private static readonly Color DEFAULT_FORE_COLOR = Color.Black;
		private static readonly Color DEFAULT_BACK_COLOR = Color.White;
		private static readonly Color DEFAULT_TRANSPARENT_HATCH_COLOR = Color.Green;

		private System.Drawing.Color transparentHatchColor = DEFAULT_TRANSPARENT_HATCH_COLOR;
		/// <summary>
		/// Ratio of the bordered width to the bordered height, (w + 2) / (h + 2). InitializeEditor
		/// sets it, and the auto-fitted panel uses it to keep its proportions.
		/// </summary>
		private float aspectRatio;
		/// <summary>
		/// Screen pixels per image cell, used only when autoFitMagnifiedView is false.
		/// </summary>
		private float magnificationLevel;
		private GradientStyle drawingGradientStyle;
		/// <summary>
		/// Last mouse position in the control's own coordinates, as recorded by OnMouseMove.
		/// </summary>
		private Point realPosition;
		/// <summary>
		/// Last mouse position as an image cell. It can lie outside the image, for example -1 for
		/// the border cell on the left or top.
		/// </summary>
		private Point virtualPosition;
		/// <summary>
		/// Cell rectangle, in virtual coordinates, that pMagView_Paint outlines in black.
		/// ShowMousedOverPixel invalidates its old screen area and empties it before the state sets
		/// it again.
		/// </summary>
		private Rectangle darkRect;
		/// <summary>
		/// The undo stack holds EditInfo for earlier committed images, newest on top. The redo
		/// stack receives the committed image at each undo, and a new change clears it.
		/// </summary>
		private Stack undoStack;
		private Stack redoStack;
		/// <summary>
		/// Textured brush loaded from an embedded bitmap in the constructor. It fills the band
		/// around a selection and is disposed in Dispose.
		/// </summary>
		private TextureBrush selectTexture;

		/// <summary>
		/// Active edit state; every mouse and key event is passed to it, and its cursor becomes the
		/// control's cursor.
		/// </summary>
		private EditStateBase currentState = null;
		
		#region EditStates

		/// <summary>
		/// Each state below is created on first use by the matching private property, so the field
		/// stays null until that mode or property is needed. Code that reads a field directly must
		/// allow for null.
		/// </summary>
		private ChooseHotSpotState chooseHotSpotState = null;
		private ColorSelectState colorSelectState = null;
		private DrawArcState drawArcState = null;
		private DrawAirbrushState drawAirbrushState = null;
		private DrawBrushState drawBrushState = null;
		private DrawEllipseOutlineState drawEllipseOutlineState = null;
		private DrawFilledEllipseState drawFilledEllipseState = null;
		private DrawFilledEllipseWithOutlineState drawFilledEllipseWithOutlineState = null;
		private DrawFilledRectangleState drawFilledRectangleState = null;
		private DrawFilledRectangleWithOutlineState drawFilledRectangleWithOutlineState = null;
		private DrawLineState drawLineState = null;
		private DrawPointState drawPointState = null;
		private DrawRectangleOutlineState drawRectangleOutlineState = null;
		private DrawTextState drawTextState = null;
		private EraseState eraseState = null;
		private EraseColorState eraseColorState = null;
		private FillState fillState = null;
		private SelectRectangleState selectRectangleState = null;
		private SelectRegionState selectRegionState = null;

		#endregion //EditStates

		/// <summary>
		/// Set by every commit that is not cancelled. Undo and redo restore the value saved with
		/// the EditInfo, and ResetModified clears it.
		/// </summary>
		private bool modified;

		#endregion //Private Variables

		#region Event Declarations

		public event AfterImageEditedEventHandler AfterImageEdited;
		/// <summary>
		/// CommitChanges raises BeforeImageEdited before touching either stack; setting Cancel in
		/// its arguments stops the commit.
		/// </summary>
		public event BeforeImageEditedEventHandler BeforeImageEdited;
		public event ColorSelectedEventHandler ColorSelectColorChanged;
		public event DrawingFontChangedEventHandler DrawingFontChanged;
		public event DuringImageEditEventHandler DuringImageEdit;
		public event EventHandler EditModeChanged;
		public event EventHandler HotSpotChanged;
		public event EventHandler MagnificationLevelChanged;
		public event MouseVirtualPositionChangedEventHandler MouseVirtualPositionChanged;

		#endregion //Event Declarations

		#region Constructor

		/// <summary>
		/// Builds the panel, loads the selection texture and sets the defaults. It starts in
		/// DrawPoint mode and creates a 16 by 16 transparent image without a loss prompt.
		/// </summary>
		public UltraImageEditor()
		{
			this.AutoScroll = true;

			this.pMagView = new UltraImageEditor.DBPanel();
			this.SuspendLayout();
            
			// 
			// pMagView
			// 
			this.pMagView.Location = new System.Drawing.Point(1, 1);
			this.pMagView.Name = "pMagView";
			this.pMagView.Size = new System.Drawing.Size(112, 96);
			this.pMagView.TabIndex = 0;
			// The panel's painting is handled by this control; its key and mouse input reaches the
			// control through DBPanel.
			this.pMagView.Paint += new System.Windows.Forms.PaintEventHandler(this.pMagView_Paint);

			this.Controls.Add(this.pMagView);
			this.Name = "UltraImageEditor";
			this.ResumeLayout(false);
			
			this.Size = new System.Drawing.Size(176, 168);

			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			using( Stream stream = typeof(UltraControlBase).Module.Assembly.GetManifestResourceStream( typeof(UltraControlBase), "UltraImageEditor.SelectTexture.bmp" ) )
			this.selectTexture = new TextureBrush(new Bitmap(stream));

			this.magnificationLevel = 8f;
			this.darkGridLineSpacing = 8;
			this.maxHistoryLength = 50;

			this.autoFitMagnifiedView = true;
			this.drawPixelGrid = true;
			this.isMouseOverBlowUp = false;

			this.drawingBackColor = DEFAULT_BACK_COLOR.ToArgb();
			this.drawingForeColor = DEFAULT_FORE_COLOR.ToArgb();

			this.undoStack = new Stack();
			this.redoStack = new Stack();
			this.darkRect = Rectangle.Empty;
			this.drawingGradientStyle = GradientStyle.None;

			// Reading the DrawPointState property creates that state, so the control starts with a
			// current state before any input arrives.
			this.currentState = this.DrawPointState;

			// When no image exists yet, the default size is applied. With no committed image
			// either, SetImageDimensions clones the new transparent matrix into realImage instead
			// of committing, so no undo entry is created.
			if (this.editImage == null)
				this.SetImageDimensions(DEFAULT_IMAGE_SIZE.Width, DEFAULT_IMAGE_SIZE.Height, false);
		}

		#endregion //Constructor

		#region Base class overrides
		
		#region Dispose

		/// <summary>
		/// Disposes the colour-select, airbrush, point and fill states if they were created, then
		/// the selection texture brush.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.colorSelectState != null)
					this.colorSelectState.Dispose();
				if (this.drawAirbrushState != null)
					this.drawAirbrushState.Dispose();
				if (this.drawPointState != null)
					this.drawPointState.Dispose();
				if (this.fillState != null)
					this.fillState.Dispose();

				this.selectTexture.Dispose();
			}
			base.Dispose (disposing);
		}

		#endregion //Dispose

		#region IsInputKey

		/// <summary>
		/// Arrow keys are declared input keys, so they reach OnKeyDown and nudge the image instead
		/// of moving focus to another control.
		/// </summary>
		protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
		{
			switch (keyData)
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
					return true;
				default:
					return base.IsInputKey (keyData);
			}
		}

		#endregion //IsInputKey

		#region OnKeyDown

		/// <summary>
		/// Each arrow key moves the selection by one cell through OffsetImage with waitForKeyUp
		/// set, or moves the whole image when nothing is selected, then refreshes the highlight.
		/// All other keys go to the current state.
		/// </summary>
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyData)
			{
				case Keys.Left:
				{
					this.OffsetImage(-1, 0, true);
					this.ShowMousedOverPixel(this.virtualPosition);
					break;
				}
				case Keys.Right:
				{
					this.OffsetImage(1, 0, true);
					this.ShowMousedOverPixel(this.virtualPosition);
					break;
				}
				case Keys.Up:
				{
					this.OffsetImage(0, -1, true);
					this.ShowMousedOverPixel(this.virtualPosition);
					break;
				}
				case Keys.Down:
				{
					this.OffsetImage(0, 1, true);
					this.ShowMousedOverPixel(this.virtualPosition);
					break;
				}
				default:
					this.currentState.KeyDown(e);
					break;
			}

			base.OnKeyDown (e);
		}

		#endregion //OnKeyDown

		#region OnKeyPress

		/// <summary>
		/// Character input is used only by the text state; other states never receive it.
		/// </summary>
		protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
		{
			if (this.currentState == this.drawTextState)
				this.drawTextState.KeyPress(e);
		}

		#endregion //OnKeyPress

		#region OnKeyUp

		protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
		{
			this.currentState.KeyUp(e);
		}

		#endregion //OnKeyUp

		#region OnMouseDown

		/// <summary>
		/// The state receives the cell computed from this event's own coordinates, while OnMouseUp
		/// passes the position cached by the last move.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			
			this.currentState.MouseDown(this.GetVirtualPosition(new Point(e.X, e.Y)));

			this.UpdateCursor();

			this.ShowMousedOverPixel(this.virtualPosition);
		}

		#endregion //OnMouseDown

		#region OnMouseLeave

		/// <summary>
		/// Leaving the control empties the dark rectangle and reports the last cell with the
		/// over-image flag set to false.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);

			this.isMouseOverBlowUp = false;
			this.darkRect = Rectangle.Empty;
			this.ShowMousedOverPixel(this.virtualPosition);

			if (this.MouseVirtualPositionChanged != null)
				this.MouseVirtualPositionChanged(this, new MouseVirtualPositionChangedEventArgs(this.virtualPosition.X, this.virtualPosition.Y, this.isMouseOverBlowUp));
		}

		#endregion //OnMouseLeave

		#region OnMouseMove

		/// <summary>
		/// The state's MouseMove, the highlight refresh and MouseVirtualPositionChanged run only
		/// when the mouse crosses into another cell. The selection state also receives every move,
		/// even one within a cell, together with the real position.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			this.realPosition = new Point(e.X, e.Y);

			Point oldVPosition = this.virtualPosition;
			this.virtualPosition = this.GetVirtualPosition(this.realPosition);

			base.OnMouseMove (e);
			
			if (oldVPosition != this.virtualPosition)
			{
				// True only when the cell lies inside the committed image. For a 16 by 16 image,
				// cells (-1, 3) and (16, 0) are border cells and give false.
				this.isMouseOverBlowUp = (this.virtualPosition.X >= 0 && virtualPosition.X < this.realImage.GetLength(0)) && (this.virtualPosition.Y >= 0 && virtualPosition.Y < this.realImage.GetLength(1));
				this.currentState.MouseMove(this.virtualPosition);
			}

			if (this.currentState is SelectRectangleState)
				((SelectRectangleState)this.currentState).MouseMovePerRealPixel(this.virtualPosition, this.realPosition);

			this.UpdateCursor();

			if (oldVPosition != this.virtualPosition)
			{
				this.ShowMousedOverPixel(oldVPosition);

				if (this.MouseVirtualPositionChanged != null)
					this.MouseVirtualPositionChanged(this, new MouseVirtualPositionChangedEventArgs(this.virtualPosition.X, this.virtualPosition.Y, this.isMouseOverBlowUp));
			}
		}
		
		#endregion //OnMouseMove

		#region OnMouseUp

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);

			this.currentState.MouseUp(this.virtualPosition);

			this.UpdateCursor();

			this.ShowMousedOverPixel(this.virtualPosition);
		}
		
		#endregion //OnMouseUp

		#region OnResize

		/// <summary>
		/// The panel's geometry depends on the control's size, so it is recomputed before the base
		/// class raises Resize.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			this.ResizeMagViewPanel();

			base.OnResize (e);
		}
		
		#endregion //OnResize
			
		#endregion //Base class overrides

		#region Properties

		#region Public

		#region AutoFitMagnifiedView
		
		/// <summary>
		/// Changing the fit mode resizes the panel at once.
		/// </summary>
		[DefaultValue(true)]
		public bool AutoFitMagnifiedView
		{
			get
			{
				return this.autoFitMagnifiedView;
			}
			set
			{
				this.autoFitMagnifiedView = value;
				this.ResizeMagViewPanel();
			}
		}
		
		#endregion //AutoFitMagnifiedView

		#region AutoScroll
		
		/// <summary>
		/// The constructor turns this on, so a panel larger than the control, as with a high fixed
		/// magnification, can be scrolled.
		/// </summary>
		[DefaultValue(true)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool AutoScroll
		{
			get
			{
				return base.AutoScroll;
			}
			set
			{
				base.AutoScroll = value;
			}
		}
		
		#endregion //AutoScroll

		#region BrushSize

		/// <summary>
		/// Brush settings live in the brush state, so reading or writing them creates that state.
		/// The highlight is refreshed so it matches the new brush.
		/// </summary>
		[DefaultValue(5)]
		public int BrushSize
		{
			get{ return this.DrawBrushState.BrushSize; }
			set
			{
				this.DrawBrushState.BrushSize = value;
				this.ShowMousedOverPixel(this.virtualPosition);
			}
		}
		
		#endregion //BrushSize

		#region BrushType

		[DefaultValue(BrushType.Circle)]
		public BrushType BrushType
		{
			get{ return this.DrawBrushState.BrushType; }
			set
			{
				this.DrawBrushState.BrushType = value;
				this.ShowMousedOverPixel(this.virtualPosition);
			}
		}
		
		#endregion //BrushType
			
		#region CanRedo

		[Browsable(false)]
		public bool CanRedo
		{
			get{ return this.redoStack.Count != 0; }
		}
		
		#endregion //CanRedo

		#region CanUndo

		[Browsable(false)]
		public bool CanUndo
		{
			get{ return this.undoStack.Count != 0; }
		}
		
		#endregion //CanUndo

		#region DarkGridLineSpacing

		[DefaultValue(8)]
		public int DarkGridLineSpacing
		{
			get{ return this.darkGridLineSpacing; }
			set
			{
				this.darkGridLineSpacing = value;
				this.pMagView.Invalidate();
			}
		}
		
		#endregion //DarkGridLineSpacing

		#region DrawingBackColor

		/// <summary>
		/// When text is being placed with a selection made, a colour change re-renders that text at
		/// once.
		/// </summary>
		public Color DrawingBackColor
		{
			get{ return Color.FromArgb(this.drawingBackColor); }
			set
			{
				this.drawingBackColor = value.ToArgb();
				if (this.currentState == this.drawTextState && this.drawTextState.IsSelectionMade)
					this.drawTextState.UpdateText();
			}
		}

		/// <summary>
		/// The designer serialization helpers compare against the defaults declared at the top of
		/// the class, matching what the Reset methods restore.
		/// </summary>
		private bool ShouldSerializeDrawingBackColor()
		{
			return this.drawingBackColor != DEFAULT_BACK_COLOR.ToArgb();
		}
				
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDrawingBackColor()
		{
			this.DrawingBackColor = DEFAULT_BACK_COLOR;
		}
		#endregion //DrawingBackColor

		#region TransparentHatchColor

		public Color TransparentHatchColor
		{
			get{ return this.transparentHatchColor; }
			set
			{
				this.transparentHatchColor = value;
				this.pMagView.Invalidate();
			}
		}

		protected bool ShouldSerializeTransparentHatchColor()
		{
			return this.transparentHatchColor != DEFAULT_TRANSPARENT_HATCH_COLOR;
		}
				
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTransparentHatchColor()
		{
			this.TransparentHatchColor = DEFAULT_TRANSPARENT_HATCH_COLOR;
		}

		#endregion //TransparentHatchColor

		#region DrawingFont

		public Font DrawingFont
		{
			get{ return this.DrawTextState.Font; }
			set{ this.DrawTextState.SetFont(value); }
		}

		/// <summary>
		/// The text state holds the font. It is serialized unless it is regular 8-point Courier
		/// New, the font that ResetDrawingFont restores.
		/// </summary>
		private bool ShouldSerializeDrawingFont()
		{
			return this.DrawTextState.Font.Name != "Courier New" || this.DrawTextState.Font.Style != 0 || this.DrawTextState.Font.SizeInPoints != 8;
		}
				
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDrawingFont()
		{
			this.DrawTextState.SetFont(new Font("Courier New", 8f));
		}

		#endregion //DrawingFont

		#region DrawingForeColor

		public Color DrawingForeColor
		{
			get{ return Color.FromArgb(this.drawingForeColor); }
			set
			{
				this.drawingForeColor = value.ToArgb();
				if (this.currentState == this.drawTextState && this.drawTextState.IsSelectionMade)
					this.drawTextState.UpdateText();
			}
		}

		private bool ShouldSerializeDrawingForeColor()
		{
			return this.drawingForeColor != DEFAULT_FORE_COLOR.ToArgb();
		}
				
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDrawingForeColor()
		{
			this.DrawingForeColor = DEFAULT_FORE_COLOR;
		}

		#endregion //DrawingForeColor
		
		#region DrawingGradientStyle

		[DefaultValue(GradientStyle.None)]
		public GradientStyle DrawingGradientStyle
		{
			get{ return this.drawingGradientStyle; }
			set
			{
				this.drawingGradientStyle = value;
				if (this.currentState == this.drawTextState && this.drawTextState.IsSelectionMade)
					this.drawTextState.UpdateText();
			}
		}
		
		#endregion //DrawingGradientStyle

		#region DrawPixelGrid
		
		[DefaultValue(true)]
		public bool DrawPixelGrid
		{
			get
			{
				return this.drawPixelGrid;
			}
			set
			{
				this.drawPixelGrid = value;
				this.pMagView.Invalidate();
			}
		}
		
		#endregion //DrawPixelGrid

		#region EditMode

		/// <summary>
		/// The getter asks the current state for its mode. The setter drops any rectangle
		/// selection, maps the mode to its lazily created state, then refreshes the cursor and
		/// highlight. It does not raise EditModeChanged, so code that switches modes raises it
		/// itself.
		/// </summary>
		[DefaultValue(ImageEditMode.DrawPoint)]
		public ImageEditMode EditMode
		{
			get{ return this.currentState.EditMode; }
			set
			{
				if (this.currentState is SelectRectangleState)
					((SelectRectangleState)this.currentState).ResetSelection();
				
				switch (value)
				{
					default:
						// A mode without a case throws before currentState changes, but after any
						// selection has already been reset.
						throw new System.Exception("Haven't implemented this mode yet");
					case ImageEditMode.ChooseHotSpot:
						this.currentState = this.ChooseHotSpotState;
						break;
					case ImageEditMode.ColorSelect:
						this.currentState = this.ColorSelectState;
						break;
					case ImageEditMode.DrawAirbrush:
						this.currentState = this.DrawAirbrushState;
						break;
					case ImageEditMode.DrawArc:
						this.currentState = this.DrawArcState;
						break;
					case ImageEditMode.DrawBrush:
						this.currentState = this.DrawBrushState;
						break;
					case ImageEditMode.DrawEllipseOutline:
						this.currentState = this.DrawEllipseOutlineState;
						break;
					case ImageEditMode.DrawFilledEllipse:
						this.currentState = this.DrawFilledEllipseState;
						break;
					case ImageEditMode.DrawFilledEllipseWithOutline:
						this.currentState = this.DrawFilledEllipseWithOutlineState;
						break;
					case ImageEditMode.DrawFilledRectangle:
						this.currentState = this.DrawFilledRectangleState;
						break;
					case ImageEditMode.DrawFilledRectangleWithOutline:
						this.currentState = this.DrawFilledRectangleWithOutlineState;
						break;
					case ImageEditMode.DrawLine:
						this.currentState = this.DrawLineState;
						break;
					case ImageEditMode.DrawPoint:
						this.currentState = this.DrawPointState;
						break;
					case ImageEditMode.DrawRectangleOutline:
						this.currentState = this.DrawRectangleOutlineState;
						break;
					case ImageEditMode.DrawText:
						this.currentState = this.DrawTextState;
						break;
					case ImageEditMode.Erase:
						this.currentState = this.EraseState;
						break;
					case ImageEditMode.EraseColor:
						this.currentState = this.EraseColorState;
						break;
					case ImageEditMode.Fill:
						this.currentState = this.FillState;
						break;
					case ImageEditMode.SelectRectangle:
						this.currentState = this.SelectRectangleState;
						break;
				}

				this.UpdateCursor();
				this.ShowMousedOverPixel(this.virtualPosition);
			}
		}
		
		#endregion //EditMode

		#region EraseColorThreshold

		[DefaultValue((byte)5)]
		public byte EraseColorThreshold
		{
			get{ return this.EraseColorState.Threshold; }
			set{ this.EraseColorState.Threshold = value; }
		}
		
		#endregion //EraseColorThreshold

		#region EraseSize

		/// <summary>
		/// Both erase modes share one size, so the setter writes it to each of them.
		/// </summary>
		[DefaultValue(5)]
		public int EraseSize
		{
			get{ return this.EraseState.BrushSize; }
			set
			{
				this.EraseState.BrushSize = value;
				this.EraseColorState.BrushSize = value;
				this.ShowMousedOverPixel(this.virtualPosition);
			}
		}
		
		#endregion //EraseSize

		#region HotSpot

		/// <summary>
		/// Reading HotSpot creates the hot-spot state if needed. pMagView_Paint reads it on every
		/// paint and treats (-1, -1) as no hot spot.
		/// </summary>
		[Browsable(false)]
		public Point HotSpot
		{
			get{ return this.ChooseHotSpotState.HotSpot; }
		}
		
		#endregion //HotSpot

		#region MagnificationLevel

		/// <summary>
		/// In auto-fit mode the getter derives the zoom from the panel width divided by the
		/// bordered image width, for example 180 / (16 + 2) = 10. Otherwise it returns the stored
		/// value.
		/// </summary>
		[DefaultValue(8f)]
		public float MagnificationLevel
		{
			get
			{
				if (this.editImage != null && this.autoFitMagnifiedView)
					return this.pMagView.Width / ((float)(this.editImage.GetLength(0) + 2));
				
				return this.magnificationLevel;
			}
			set
			{
				// Values below one throw, and other values are truncated, so 2.7 is stored as 2.
				// In auto-fit mode the value is stored but takes effect only once fitting is
				// turned off.
				if (value < 1f)
					throw new ArgumentException("Magnification level must be greater than or equal to one");
				this.magnificationLevel = (int)value;

				if (!this.autoFitMagnifiedView)
					this.ResizeMagViewPanel();
			}
		}
		
		#endregion //MagnificationLevel

		#region MaxHistoryLength

		/// <summary>
		/// A value of -1 leaves the stack as it is.
		/// </summary>
		[DefaultValue(50)]
		public int MaxHistoryLength
		{
			get{ return this.maxHistoryLength; }
			set
			{
				this.maxHistoryLength = value;
				if (this.maxHistoryLength != -1)
				{
					if (this.undoStack.Count > this.maxHistoryLength)
					{
						object[] objects = this.undoStack.ToArray();
						this.undoStack.Clear();

						// ToArray lists the newest entry first, so pushing back indexes limit - 1
						// down to 0 keeps the newest entries in their order. With entries e1
						// (oldest) to e5 and a limit of 3, e3, e4 and e5 are pushed back, and e5
						// stays on top.
						for (int i = this.maxHistoryLength - 1; i >= 0; i--)
							this.undoStack.Push(objects[i]);
					}
				}
			}
		}
		
		#endregion //MaxHistoryLength

		#region ImageSize

		/// <summary>
		/// Taken from the working matrix, not the committed one.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Size ImageSize
		{
			get
			{
				if (this.editImage == null)
					return Size.Empty;

				int width = this.editImage.GetLength(0);
				int height = this.editImage.GetLength(1);
				return new Size(width, height);
			}
		}
				
		#endregion //ImageSize

		#region Modified
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Modified
		{
			get{ return this.modified; }
		}

		#endregion //Modified

		#region SelectionRectangle
		
		/// <summary>
		/// Empty unless the rectangle-selection state is current and holds a selection.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Rectangle SelectionRectangle
		{
			get
			{
				if (this.currentState is SelectRectangleState && ((SelectRectangleState)this.currentState).IsSelectionMade)
					return ((SelectRectangleState)this.currentState).SelectRect;
				else
					return Rectangle.Empty;
			}
		}
		
		#endregion //SelectionRectangle

		#endregion //Public

		#region Internal

		#region DarkRect

		internal Rectangle DarkRect
		{
			get{ return this.darkRect; }
			set{ this.darkRect = value; }
		}
		
		#endregion //DarkRect

		#region EditImage

		/// <summary>
		/// These internal accessors let states read and replace the matrices directly. Replacing a
		/// matrix this way bypasses CommitChanges and the undo stack.
		/// </summary>
		internal int[,] EditImage
		{
			get{ return this.editImage; }
			set{ this.editImage = value; }
		}
		
		#endregion //EditImage

		#region IsMouseOverBlowUp

		internal bool IsMouseOverBlowUp
		{
			get
			{
				return this.isMouseOverBlowUp;
			}
		}
		
		#endregion //IsMouseOverBlowUp

		#region RealImage

		internal int[,] RealImage
		{
			get{ return this.realImage; }
			set{ this.realImage = value; }
		}
		
		#endregion //RealImage

		#region ReversePixel

		/// <summary>
		/// There is no setter; states write into the array itself, and InitializeEditor or
		/// SetImageDimensions reallocates it.
		/// </summary>
		internal bool[,] ReversePixel
		{
			get
			{
				return this.reversePixel;
			}
		}
		
		#endregion //ReversePixel

		#region PMagView

		internal Panel PMagView
		{
			get { return pMagView; }
		}
        
		#endregion //PMagView

		#endregion //Internal

		#region Private

		#region ChooseHotSpotState

		/// <summary>
		/// Each private state property creates its state with this editor on first read and returns
		/// the same instance afterwards, so a state keeps its settings across mode switches.
		/// </summary>
		private ChooseHotSpotState ChooseHotSpotState
		{
			get
			{
				if (this.chooseHotSpotState == null)
					this.chooseHotSpotState = new ChooseHotSpotState(this);
				return this.chooseHotSpotState;
			}
		}
		#endregion //ChooseHotSpotState

		#region ColorSelectState

		private ColorSelectState ColorSelectState
		{
			get
			{
				if (this.colorSelectState == null)
					this.colorSelectState = new ColorSelectState(this);
				return this.colorSelectState;
			}
		}
		#endregion //ColorSelectState

		#region DrawAirbrushState

		private DrawAirbrushState DrawAirbrushState
		{
			get
			{
				if (this.drawAirbrushState == null)
					this.drawAirbrushState = new DrawAirbrushState(this);
				return this.drawAirbrushState;
			}
		}
		#endregion //DrawAirbrushState

		#region DrawArcState

		private DrawArcState DrawArcState
		{
			get
			{
				if (this.drawArcState == null)
					this.drawArcState = new DrawArcState(this);
				return this.drawArcState;
			}
		}

		#endregion //DrawArcState		

		#region DrawBrushState

		private DrawBrushState DrawBrushState
		{
			get
			{
				if (this.drawBrushState == null)
					this.drawBrushState = new DrawBrushState(this);
				return this.drawBrushState;
			}
		}
		#endregion //DrawBrushState

		#region DrawEllipseOutlineState

		private DrawEllipseOutlineState DrawEllipseOutlineState
		{
			get
			{
				if (this.drawEllipseOutlineState == null)
					this.drawEllipseOutlineState = new DrawEllipseOutlineState(this);
				return this.drawEllipseOutlineState;
			}
		}
		#endregion //DrawEllipseOutlineState

		#region DrawFilledEllipseState

		private DrawFilledEllipseState DrawFilledEllipseState
		{
			get
			{
				if (this.drawFilledEllipseState == null)
					this.drawFilledEllipseState = new DrawFilledEllipseState(this);
				return this.drawFilledEllipseState;
			}
		}
		#endregion //DrawFilledEllipseState

		#region DrawFilledEllipseWithOutlineState

		private DrawFilledEllipseWithOutlineState DrawFilledEllipseWithOutlineState
		{
			get
			{
				if (this.drawFilledEllipseWithOutlineState == null)
					this.drawFilledEllipseWithOutlineState = new DrawFilledEllipseWithOutlineState(this);
				return this.drawFilledEllipseWithOutlineState;
			}
		}
		#endregion //DrawFilledEllipseWithOutlineState

		#region DrawFilledRectangleState

		private DrawFilledRectangleState DrawFilledRectangleState
		{
			get
			{
				if (this.drawFilledRectangleState == null)
					this.drawFilledRectangleState = new DrawFilledRectangleState(this);
				return this.drawFilledRectangleState;
			}
		}
		#endregion //DrawFilledRectangleState

		#region DrawFilledRectangleWithOutlineState

		private DrawFilledRectangleWithOutlineState DrawFilledRectangleWithOutlineState
		{
			get
			{
				if (this.drawFilledRectangleWithOutlineState == null)
					this.drawFilledRectangleWithOutlineState = new DrawFilledRectangleWithOutlineState(this);
				return this.drawFilledRectangleWithOutlineState;
			}
		}
		#endregion //DrawFilledRectangleWithOutlineState

		#region DrawLineState

		private DrawLineState DrawLineState
		{
			get
			{
				if (this.drawLineState == null)
					this.drawLineState = new DrawLineState(this);
				return this.drawLineState;
			}
		}
		#endregion //DrawLineState

		#region DrawPointState

		private DrawPointState DrawPointState
		{
			get
			{
				if (this.drawPointState == null)
					this.drawPointState = new DrawPointState(this);
				return this.drawPointState;
			}
		}
		#endregion //DrawPointState

		#region DrawRectangleOutlineState

		private DrawRectangleOutlineState DrawRectangleOutlineState
		{
			get
			{
				if (this.drawRectangleOutlineState == null)
					this.drawRectangleOutlineState = new DrawRectangleOutlineState(this);
				return this.drawRectangleOutlineState;
			}
		}
		#endregion //DrawRectangleOutlineState

		#region DrawTextState

		private DrawTextState DrawTextState
		{
			get
			{
				if (this.drawTextState == null)
					this.drawTextState = new DrawTextState(this);
				return this.drawTextState;
			}
		}
		#endregion //DrawTextState

		#region EraseState

		private EraseState EraseState
		{
			get
			{
				if (this.eraseState == null)
					this.eraseState = new EraseState(this);
				return this.eraseState;
			}
		}
		#endregion //EraseState

		#region EraseColorState

		private EraseColorState EraseColorState
		{
			get
			{
				if (this.eraseColorState == null)
					this.eraseColorState = new EraseColorState(this);
				return this.eraseColorState;
			}
		}
		#endregion //EraseColorState

		#region FillState

		private FillState FillState
		{
			get
			{
				if (this.fillState == null)
					this.fillState = new FillState(this);
				return this.fillState;
			}
		}
		#endregion //FillState

		#region SelectRectangleState

		private SelectRectangleState SelectRectangleState
		{
			get
			{
				if (this.selectRectangleState == null)
					this.selectRectangleState = new SelectRectangleState(this);
				return this.selectRectangleState;
			}
		}
		#endregion //SelectRectangleState

		#region SelectRegionState

		private SelectRegionState SelectRegionState
		{
			get
			{
				if (this.selectRegionState == null)
					this.selectRegionState = new SelectRegionState(this);
				return this.selectRegionState;
			}
		}
		#endregion //SelectRegionState

		#region Modified

		/// <summary>
		/// Clears only the modified flag. The undo stack and the images are untouched, and the next
		/// commit sets the flag again.
		/// </summary>
		public void ResetModified()
		{
			this.modified = false;
		}
		#endregion //Modified

		#endregion //Private
		#endregion //Properties

		#region Methods

		#region Public

		#region ChangeColor

		/// <summary>
		/// With an active selection, the selection state handles the change. Otherwise every cell
		/// whose ARGB value equals existingColor exactly, alpha included, is replaced and the
		/// result committed. The loops use realImage bounds, which match editImage outside a
		/// resize.
		/// </summary>
		public void ChangeColor(Color existingColor, Color newColor)
		{
			if (this.currentState is SelectRectangleState && ((SelectRectangleState)this.currentState).IsSelectionMade)
				((SelectRectangleState)this.currentState).ChangeColor(existingColor, newColor);
			else
			{
				int existingColorInt = existingColor.ToArgb();
				int newColorInt = newColor.ToArgb();
				for (int i = 0; i < this.realImage.GetLength(0); i++)
					for (int j = 0; j < this.realImage.GetLength(1); j++)
						if (this.editImage[i, j] == existingColorInt)
							this.editImage[i, j] = newColorInt;
				this.CommitChanges();
				this.RepaintMagView();
			}
		}
		#endregion //ChangeColor

		#region ClearImage

		/// <summary>
		/// Fills every cell and then commits, so a single undo step restores the previous image.
		/// </summary>
		public void ClearImage(Color color)
		{
			int colorInt = color.ToArgb();
			for (int i = 0; i < this.editImage.GetLength(0); i++)
				for (int j = 0; j < this.editImage.GetLength(1); j++)
					this.editImage[i, j] = colorInt;
			this.CommitChanges();
			this.RepaintMagView();
		}
		#endregion //ClearImage

		#region ClearSelection

		/// <summary>
		/// Does nothing unless the rectangle-selection state is current and holds a selection.
		/// </summary>
		public void ClearSelection()
		{
			if (this.currentState is SelectRectangleState && ((SelectRectangleState)this.currentState).IsSelectionMade)
				((SelectRectangleState)this.currentState).ResetSelection();
		}
		#endregion //ClearSelection

		#region ClearUndoStack

		/// <summary>
		/// Only the undo history is dropped; redo entries stay.
		/// </summary>
		public void ClearUndoStack()
		{
			this.undoStack.Clear();
		}
		#endregion //ClearUndoStack
		
		#region CopyToClipboard

		/// <summary>
		/// Puts two formats on the clipboard. One is the raw int matrix, which PasteFromClipboard
		/// prefers for an exact round trip. The other is a bitmap passed through
		/// RemoveTransparentPixels. The true flag keeps the data on the clipboard after the
		/// application exits.
		/// </summary>
		public void CopyToClipboard()
		{
			DataObject data = new DataObject();
			if (this.currentState is SelectRectangleState && ((SelectRectangleState)this.currentState).IsSelectionMade)
			{
				data.SetData(this.selectRectangleState.CopyImage);
				Bitmap bitmap = UltraImageEditor.ConvertIntMatrixToBitmap(this.selectRectangleState.CopyImage);
				UltraImageEditor.RemoveTransparentPixels(bitmap);
				data.SetData(bitmap);
			}
			else
			{
				// Without a selection the committed image is copied, so uncommitted changes in
				// editImage are not included.
				data.SetData(this.realImage);
				Bitmap bitmap = UltraImageEditor.ConvertIntMatrixToBitmap(this.realImage);
				UltraImageEditor.RemoveTransparentPixels(bitmap);
				data.SetData(bitmap);
			}
			Clipboard.SetDataObject(data, true);
		}
		#endregion //CopyToClipboard

		#region CutToClipboard

		/// <summary>
		/// Places the same two formats as CopyToClipboard. Afterwards the selection state deletes
		/// its selection, or, with no selection, the whole image is set to transparent and
		/// committed.
		/// </summary>
		public void CutToClipboard()
		{
			DataObject data = new DataObject();
			if (this.currentState is SelectRectangleState && ((SelectRectangleState)this.currentState).IsSelectionMade)
			{
				data.SetData(this.selectRectangleState.CopyImage);
				Bitmap bitmap = UltraImageEditor.ConvertIntMatrixToBitmap(this.selectRectangleState.CopyImage);
				UltraImageEditor.RemoveTransparentPixels(bitmap);
				data.SetData(bitmap);
				this.selectRectangleState.DeleteSelection();
			}
			else
			{
				data.SetData(this.realImage);
				Bitmap bitmap = UltraImageEditor.ConvertIntMatrixToBitmap(this.realImage);
				UltraImageEditor.RemoveTransparentPixels(bitmap);
				data.SetData(bitmap);
				int transparentColor = System.Drawing.Color.Transparent.ToArgb();
				for (int i = 0; i < this.editImage.GetLength(0); i++)
					for (int j = 0; j < this.editImage.GetLength(1); j++)
						this.editImage[i, j] = transparentColor;
                this.CommitChanges();
                this.pMagView.Invalidate();
            }
			Clipboard.SetDataObject(data, true);
		}
		#endregion //CutToClipboard

		#region FlipHorizontally

		/// <summary>
		/// Reads from realImage and writes mirrored cells into editImage, so no source cell is
		/// overwritten before it is read. For a width of 16, column 0 goes to column 15 and column
		/// 15 to column 0.
		/// </summary>
		public void FlipHorizontally()
		{
			if (this.currentState is SelectRectangleState && ((SelectRectangleState)this.currentState).IsSelectionMade)
				((SelectRectangleState)this.currentState).FlipHorizontally();
			else
			{
				for (int i = 0; i < this.realImage.GetLength(0); i++)
					for (int j = 0; j < this.realImage.GetLength(1); j++)
						this.editImage[realImage.GetLength(0) - 1 - i, j] = this.realImage[i, j];
				this.CommitChanges();
				this.pMagView.Invalidate();
			}
		}
		#endregion //FlipHorizontally

		#region FlipVertically

		/// <summary>
		/// Uses the same scheme as FlipHorizontally, mirrored along y: row j of realImage becomes
		/// row h - 1 - j of editImage.
		/// </summary>
		public void FlipVertically()
		{
			if (this.currentState is SelectRectangleState && ((SelectRectangleState)this.currentState).IsSelectionMade)
				((SelectRectangleState)this.currentState).FlipVertically();
			else
			{
				for (int i = 0; i < this.realImage.GetLength(0); i++)
					for (int j = 0; j < this.realImage.GetLength(1); j++)
						this.editImage[i, realImage.GetLength(1) - 1 - j] = this.realImage[i, j];
				this.CommitChanges();
				this.pMagView.Invalidate();
			}
		}
		#endregion //FlipVertically

		#region GetImage

		/// <summary>
		/// Returns a new bitmap of the committed image; uncommitted edits are not included.
		/// </summary>
		public Bitmap GetImage()
		{
			return UltraImageEditor.ConvertIntMatrixToBitmap(this.realImage);
		}
		#endregion //GetImage

		#region GetPixel
		
		public Color GetPixel(Point p)
		{
			return this.GetPixel(p.X, p.Y);
		}

		/// <summary>
		/// Reads the working matrix, so the colour may include edits not yet committed. Coordinates
		/// outside the matrix throw ArgumentException.
		/// </summary>
		public Color GetPixel(int x, int y)
		{
			if (x < 0 || y < 0 || x >= this.editImage.GetLength(0) || y >= this.editImage.GetLength(1))
				throw new ArgumentException("The pixel is outside the bounds of the image");

			return Color.FromArgb(this.editImage[x, y]);
		}
		
		#endregion //GetPixel

		#region InvertColors

		/// <summary>
		/// Cells with zero alpha are left alone. Every other cell gets inverted RGB and becomes
		/// fully opaque, so a half-transparent red becomes opaque cyan.
		/// </summary>
		public void InvertColors()
		{
			if (this.currentState is SelectRectangleState && ((SelectRectangleState)this.currentState).IsSelectionMade)
				((SelectRectangleState)this.currentState).InvertColors();
			else
			{
				for (int i = 0; i < this.editImage.GetLength(0); i++)
				{
					for (int j = 0; j < this.editImage.GetLength(1); j++)
					{
						Color color = Color.FromArgb(this.editImage[i, j]);
						if (color.A != 0)
							this.editImage[i, j] = Color.FromArgb(255 - color.R, 255 - color.G, 255 - color.B).ToArgb();
					}
				}
				this.pMagView.Invalidate();
				this.CommitChanges();
			}
		}
		#endregion //InvertColors

		#region OffsetImage

		public void OffsetImage(int x, int y, bool waitForKeyUp)
		{
			Point p = new Point(x, y);
			this.OffsetImage(p, waitForKeyUp);
		}

		/// <summary>
		/// With no selection, the whole image becomes the selection. The mode switches to rectangle
		/// selection, and the current working matrix is handed over as a paste image. The working
		/// matrix is refilled with the back colour, so the area the image leaves shows that colour.
		/// EditModeChanged is raised here because the EditMode setter does not raise it.
		/// </summary>
		public void OffsetImage(Point offset, bool waitForKeyUp)
		{
			SelectRectangleState srState;
			if (this.currentState is SelectRectangleState && ((SelectRectangleState)this.currentState).IsSelectionMade)
				srState = (SelectRectangleState)this.currentState;
			else
			{
				this.EditMode = ImageEditMode.SelectRectangle;
				int[,] pasteImage = this.editImage;

				this.editImage = new int[this.editImage.GetLength(0), this.editImage.GetLength(1)];
				for (int i = 0; i < this.editImage.GetLength(0); i++)
					for (int j = 0; j < this.editImage.GetLength(1); j++)
						this.editImage[i, j] = this.drawingBackColor;

				this.SelectRectangleState.SetPasteImage(UltraImageEditor.ConvertIntMatrixToBitmap(pasteImage));

				if (this.EditModeChanged != null)
					this.EditModeChanged(this, EventArgs.Empty);

				srState = this.SelectRectangleState;
			}
			srState.OffsetSelection(offset, waitForKeyUp);
		}
		#endregion //OffsetImage

		#region PasteFromClipboard

		/// <summary>
		/// Prefers the int matrix format written by the copy methods and falls back to a bitmap.
		/// Either way the editor switches to rectangle selection, raising EditModeChanged, and the
		/// content becomes a paste image. Nothing happens when neither format is present.
		/// </summary>
		public void PasteFromClipboard()
		{
			IDataObject data = Clipboard.GetDataObject();
			int[,] image = data.GetData(typeof(int[,])) as int[,];
			if (image != null)
			{
				// The field is read directly. Setting EditMode goes through the property, which
				// creates the state, so the field is set before SetPasteImage uses it.
				if (this.currentState != this.selectRectangleState)
				{
					this.EditMode = ImageEditMode.SelectRectangle;
					if (this.EditModeChanged != null)
						this.EditModeChanged(this, EventArgs.Empty);
				}
				this.selectRectangleState.SetPasteImage(UltraImageEditor.ConvertIntMatrixToBitmap(image));
				this.pMagView.Invalidate();
			}
			else if ((data.GetData(DataFormats.Bitmap) as Bitmap) != null)
			{
				if (this.currentState != this.selectRectangleState)
				{
					this.EditMode = ImageEditMode.SelectRectangle;
					if (this.EditModeChanged != null)
						this.EditModeChanged(this, EventArgs.Empty);
				}
				this.selectRectangleState.SetPasteImage((Bitmap)data.GetData(DataFormats.Bitmap));
				this.pMagView.Invalidate();
			}
		}
		#endregion //PasteFromClipboard

		#region Redo

		/// <summary>
		/// Returns when there is nothing to redo; if the arc state is current, it is reset first.
		/// The popped entry is applied as a Redo change, which pushes the current image onto the
		/// undo stack without clearing the redo stack.
		/// </summary>
		public void Redo()
		{
			if (this.redoStack.Count == 0)
				return;
			
			if (this.currentState == this.drawArcState)
				this.drawArcState.Reset();
			
			this.ApplyEditInfo((EditInfo)this.redoStack.Pop(), ImageChangeType.Redo);
			this.pMagView.Invalidate();
		}
		#endregion //Redo

		#region RotateLeft

		/// <summary>
		/// An 8 by 4 image first grows to 8 by 8 through SetImageDimensions, committed as its own
		/// undo step. The array it checks holds only zeros, so no loss prompt appears; a square
		/// image is left as it is. The loop moves cell (x, y) to (y, w - 1 - x), turning the image
		/// counterclockwise, so the top-right cell lands at the top-left.
		/// </summary>
		public void RotateLeft()
		{
			if (this.currentState is SelectRectangleState && ((SelectRectangleState)this.currentState).IsSelectionMade)
			{
				((SelectRectangleState)this.currentState).RotateLeft();
			}
			else
			{
				this.editImage = new int[this.realImage.GetLength(1), this.realImage.GetLength(0)];

				int maxDimension = Math.Max(this.editImage.GetLength(0), this.editImage.GetLength(1));
				this.SetImageDimensions(maxDimension, maxDimension);
				for (int i = 0; i < this.realImage.GetLength(0); i++)
				{
					for (int j = 0; j < this.realImage.GetLength(1); j++)
					{
						this.editImage[j, this.realImage.GetLength(0) - 1 - i] = this.realImage[i, j];
					}
				}
				this.CommitChanges();
				this.pMagView.Invalidate();
			}
		}
		#endregion //RotateLeft

		#region RotateRight

		/// <summary>
		/// Same square-canvas step as RotateLeft. The loop moves cell (x, y) to (h - 1 - y, x),
		/// turning the image clockwise, so the top-left cell lands at the top-right.
		/// </summary>
		public void RotateRight()
		{
			if (this.currentState is SelectRectangleState && ((SelectRectangleState)this.currentState).IsSelectionMade)
			{
				((SelectRectangleState)this.currentState).RotateRight();
			}
			else
			{
				this.editImage = new int[this.realImage.GetLength(1), this.realImage.GetLength(0)];

				int maxDimension = Math.Max(this.editImage.GetLength(0), this.editImage.GetLength(1));
				this.SetImageDimensions(maxDimension, maxDimension);
				for (int i = 0; i < this.realImage.GetLength(0); i++)
				{
					for (int j = 0; j < this.realImage.GetLength(1); j++)
					{
						this.editImage[this.realImage.GetLength(1) - 1 - j, i] = this.realImage[i, j];
					}
				}
				this.CommitChanges();
				this.pMagView.Invalidate();
			}
		}
		#endregion //RotateRight

		#region DrawSelectionRect

		/// <summary>
		/// Paints a one-cell-wide textured band around the selection and eight handle squares on
		/// its edge centres and corners.
		/// </summary>
		public void DrawSelectionRect(Rectangle selectionRect, Graphics grfx)
		{
			// The outer edges may reach -1 or width + 1 and height + 1, the border cells, while
			// the inner edges are clamped to the image itself.
			int outerLeft = Math.Max(-1, selectionRect.Left - 1);
			int innerLeft = Math.Max(0, selectionRect.Left);
			int innerRight = Math.Min(this.editImage.GetLength(0), selectionRect.Right);
			int outerRight = Math.Min(this.editImage.GetLength(0) + 1, selectionRect.Right + 1);
			int outerTop = Math.Max(-1, selectionRect.Top - 1);
			int innerTop = Math.Max(0, selectionRect.Top);
			int innerBottom = Math.Min(this.editImage.GetLength(1), selectionRect.Bottom);
			int outerBottom = Math.Min(this.editImage.GetLength(1) + 1, selectionRect.Bottom + 1);

			int realOuterTop = this.GetRealYPixel(outerTop);
			int realInnerTop = this.GetRealYPixel(innerTop);
			int realInnerBottom = this.GetRealYPixel(innerBottom);
			int realOuterBottom = this.GetRealYPixel(outerBottom);

			// Textured bands above and below the selection
			for (int i = outerLeft; i < outerRight; i++)
			{
				int startX = this.GetRealXPixel(i);
				int endX = this.GetRealXPixel(i + 1);
				grfx.FillRectangle(this.selectTexture, startX, realOuterTop, endX - startX, realInnerTop - realOuterTop);
				grfx.FillRectangle(this.selectTexture, startX, realInnerBottom, endX - startX, realOuterBottom - realInnerBottom);
			}

			int realOuterLeft = this.GetRealXPixel(outerLeft);
			int realInnerLeft = this.GetRealXPixel(innerLeft);
			int realInnerRight = this.GetRealXPixel(innerRight);
			int realOuterRight = this.GetRealXPixel(outerRight);

			// Textured bands left and right of the selection
			for (int j = outerTop; j < outerBottom; j++)
			{
				int startY = this.GetRealYPixel(j);
				int endY = this.GetRealYPixel(j + 1);
				grfx.FillRectangle(this.selectTexture, realOuterLeft, startY, realInnerLeft - realOuterLeft, endY - startY);
				grfx.FillRectangle(this.selectTexture, realInnerRight, startY, realOuterRight - realInnerRight, endY - startY);
			}

			// Each handle is one cell wide and centred on its edge. With 10-pixel cells and a
			// selection over cells 2 to 5, outer left 20, inner left 30, inner right 70 and outer
			// right 80 give handleLeft 45 and handleRight 55, a handle centred at 50.
			int handleLeft = (realOuterLeft + realInnerRight) / 2;
			int handleRight = (realInnerLeft + realOuterRight) / 2;
			int handleTop = (realOuterTop + realInnerBottom) / 2;
			int handleBottom = (realInnerTop + realOuterBottom) / 2;

			// Sizing handles on the edge centers and corners
			SolidBrush handleBrush = new SolidBrush(Color.FromArgb(49, 106, 197));
			grfx.FillRectangle(handleBrush, handleLeft, realOuterTop, handleRight - handleLeft, realInnerTop - realOuterTop);
			grfx.FillRectangle(handleBrush, realInnerRight, handleTop, realOuterRight - realInnerRight, handleBottom - handleTop);
			grfx.FillRectangle(handleBrush, handleLeft, realInnerBottom, handleRight - handleLeft, realOuterBottom - realInnerBottom);
			grfx.FillRectangle(handleBrush, realOuterLeft, handleTop, realInnerLeft - realOuterLeft, handleBottom - handleTop);
			grfx.FillRectangle(handleBrush, realOuterLeft, realOuterTop, realInnerLeft - realOuterLeft, realInnerTop - realOuterTop);
			grfx.FillRectangle(handleBrush, realInnerRight, realOuterTop, realOuterRight - realInnerRight, realInnerTop - realOuterTop);
			grfx.FillRectangle(handleBrush, realOuterLeft, realInnerBottom, realInnerLeft - realOuterLeft, realOuterBottom - realInnerBottom);
			grfx.FillRectangle(handleBrush, realInnerRight, realInnerBottom, realOuterRight - realInnerRight, realOuterBottom - realInnerBottom);
		}
		#endregion //DrawSelectionRect

		#region SetImage
		
		/// <summary>
		/// This overload prompts before cropping away cells that are not fully transparent.
		/// </summary>
		public bool SetImageDimensions(int width, int height)
		{
			return this.SetImageDimensions(width, height, true);
		}

		/// <summary>
		/// Throws below one cell, and does nothing but return true when the size is unchanged. If
		/// warnOnLossOfData is set and cells with nonzero alpha would be cut off, the user may
		/// cancel; it then returns false and leaves the image as it was. Otherwise the new matrix
		/// starts transparent and takes the overlapping cells of realImage, then is committed, or
		/// becomes realImage directly on first use.
		/// </summary>
		public bool SetImageDimensions(int width, int height, bool warnOnLossOfData)
		{
			if (width < 1 || height < 1)
				throw new ArgumentException("The dimensions for an image must be at least one in both directions");
				
			if (this.editImage == null || width != this.editImage.GetLength(0) || height != this.editImage.GetLength(1))
			{
				if (this.editImage != null && warnOnLossOfData)
				{
					bool dataLoss = false;
					// The first loop checks rows at or below the new height across the full old
					// width. The second checks columns at or right of the new width in the kept
					// rows, so each dropped cell is checked once. Shrinking 16 by 16 to 10 by 12
					// checks rows 12 to 15, then columns 10 to 15 in rows 0 to 11.
					for (int j = height; j < this.editImage.GetLength(1) && !dataLoss; j++)
						for (int i = 0; i < this.editImage.GetLength(0) && !dataLoss; i++)
							if (Color.FromArgb(this.editImage[i, j]).A != 0)
								dataLoss = true;

					for (int j = 0; j < height && !dataLoss; j++)
						for (int i = width; i < this.editImage.GetLength(0) && !dataLoss; i++)
							if (Color.FromArgb(this.editImage[i, j]).A != 0)
								dataLoss = true;

					string message = Shared.SR.GetString("UltraImageEditor_ResizeLossOfDataPrompt_Message");
					string caption = Shared.SR.GetString("UltraImageEditor_ResizeLossOfDataPrompt_Caption");
					if (dataLoss && UltraMessageBox.UltraMessageBoxManager.Show(message, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
						return false;
				}

				this.editImage = new int[width, height];
				this.reversePixel = new bool[width, height];
				for (int i = 0; i < width; i++)
					for (int j = 0; j < height; j++)
					{
						this.editImage[i, j] = Color.Transparent.ToArgb();
						this.reversePixel[i, j] = false;
					}

				if (this.realImage != null)
				{
					for (int i = 0; i < Math.Min(this.editImage.GetLength(0), this.realImage.GetLength(0)); i++)
						for (int j = 0; j < Math.Min(this.editImage.GetLength(1), this.realImage.GetLength(1)); j++)
							this.editImage[i, j] = this.realImage[i, j];

					// The commit pushes the old image for undo, and since the size changed it also
					// calls InitializeEditor. If a BeforeImageEdited handler cancels, the
					// InitializeEditor call below resets editImage from the unchanged realImage.
					this.CommitChanges();
				}
				else
					this.realImage = (int[,])this.editImage.Clone();

				// Rebuilds editImage from realImage, clears any rectangle selection, reallocates
				// reversePixel and refits the panel.
				this.InitializeEditor();
			}

			return true;
		}

		/// <summary>
		/// Converts the icon through its bitmap and replaces the working image as a whole, at any
		/// size. If a committed image exists, the change becomes one undo step.
		/// </summary>
		public void SetImage(Icon icon)
		{
			this.editImage = UltraImageEditor.ConvertBitmapToIntMatrix(icon.ToBitmap());
			if (this.realImage != null)
				this.CommitChanges();
			else
				this.realImage = (int[,])this.editImage.Clone();
			this.InitializeEditor();
		}

		/// <summary>
		/// The image is copied into a new Bitmap before conversion, so any Image type is accepted.
		/// </summary>
		public void SetImage(Image image)
		{
			this.editImage = UltraImageEditor.ConvertBitmapToIntMatrix(new Bitmap(image));
			if (this.realImage != null)
				this.CommitChanges();
			else
				this.realImage = (int[,])this.editImage.Clone();
			this.InitializeEditor();
		}
		#endregion //SetImage

		#region Undo

		/// <summary>
		/// Nothing happens on an empty undo stack. Otherwise the current state gets the first
		/// chance to undo its own pending work, and an entry is popped and applied only when the
		/// state's Undo returns false.
		/// </summary>
		public void Undo()
		{
			if (this.undoStack.Count == 0)
				return;

			if (!this.currentState.Undo())
				this.ApplyEditInfo((EditInfo)this.undoStack.Pop(), ImageChangeType.Undo);
			this.pMagView.Invalidate();
		}
		#endregion //Undo
		
		#endregion //Public
		
		#region Internal

		#region CommitChanges

		/// <summary>
		/// Records the working matrix as a new change, which also empties the redo stack.
		/// </summary>
		internal void CommitChanges()
		{
			this.CommitChanges(ImageChangeType.NewChange);
		}
		#endregion //CommitChanges

		#region ConvertBitmapToIntMatrix

		/// <summary>
		/// Asserts the unmanaged-code permission when Utilities.CanAssert allows it and reads the
		/// bits through LockBits. A SecurityException falls back to reading the pixels one by one
		/// with GetPixel.
		/// </summary>
		internal static int[,] ConvertBitmapToIntMatrix(Bitmap b)
		{
			try
			{
				System.Security.Permissions.SecurityPermission permission = 
					new System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode);

				if (Utilities.CanAssert)
					permission.Assert();

				return UltraImageEditor.ConvertBitmapToIntMatrixUnsafe(b);
			}
			catch (System.Security.SecurityException)
			{
				return UltraImageEditor.ConvertBitmapToIntMatrixSafe(b);
			}
		}
		
		private static int[,] ConvertBitmapToIntMatrixSafe(Bitmap b)
		{
			int[,] matrix = new int[b.Width, b.Height];
			for (int i=0; i<b.Width; i++)
				for (int j=0; j<b.Height; j++)
					matrix[i, j] = b.GetPixel(i, j).ToArgb();
			return matrix;
		}
		
		private static int[,] ConvertBitmapToIntMatrixUnsafe(Bitmap b)
		{
			#region Set environment
			
			int offset; //The number of bytes between each iteration of reading the image data
			bool isNewImage = false;
			// Formats other than 24bpp RGB and 32bpp ARGB are copied into a new Bitmap, which GDI+
			// creates as 32bpp ARGB, and read with a 4-byte step. The copy is disposed in the
			// outer finally block.
			switch (b.PixelFormat)
			{
				case PixelFormat.Format24bppRgb:
					offset = 3;
					break;
				case PixelFormat.Format32bppArgb:
					offset = 4;
					break;
				default:
					isNewImage = true;
					b = new Bitmap(b);
					goto case PixelFormat.Format32bppArgb;
			}
			
			#endregion //Set environment

			int[,] matrix = new int[b.Width, b.Height];
			try
			{
				// The bits are locked in the bitmap's own format and copied in one call into a
				// managed array of Height times Stride bytes, so row i starts at i times Stride.
				BitmapData data = b.LockBits(new Rectangle(Point.Empty, b.Size), ImageLockMode.ReadOnly, b.PixelFormat);
				try
				{
					byte[] imageDataBytes = new byte[data.Height * data.Stride];
					System.Runtime.InteropServices.Marshal.Copy(data.Scan0, imageDataBytes, 0, imageDataBytes.Length);
					for (int i = 0; i < data.Height; i++)
					{
						int heightFactor = i * data.Stride;
						// The condition j < Width * offset stops before any trailing row padding.
						// For example, a 5-pixel 24bpp
						// row has 15 data bytes and a stride of 16, so the last byte is skipped.
						// The x index is the byte offset divided by the pixel size.
						for (int j = 0; j < data.Width * offset; j += offset)
						{
							int x = j / offset;
							matrix[x, i] = GetColorInt(b.PixelFormat, imageDataBytes, heightFactor + j);
						}
					}
				}
				finally
				{
					b.UnlockBits(data);
				}
			}
			finally
			{
				if (isNewImage)
					b.Dispose();
			}

			return matrix;
		}

		/// <summary>
		/// Locked 24bpp and 32bpp data store each pixel blue first, then green and red, then alpha
		/// for 32bpp. A 24bpp pixel gets alpha 255, so bytes 10, 20, 30 become 0xFF1E140A. For
		/// 32bpp, BitConverter reads the four bytes in machine order, which yields ARGB directly on
		/// little-endian machines.
		/// </summary>
		private static int GetColorInt(PixelFormat pixelFormat, byte[] imageDataBytes, int position)
		{
			switch (pixelFormat)
			{
				case PixelFormat.Format24bppRgb:
					return 255 << 24 | (imageDataBytes[position + 2] << 16) | (imageDataBytes[position + 1] << 8) | imageDataBytes[position];
				case PixelFormat.Format32bppArgb:
					return BitConverter.ToInt32(imageDataBytes, position);
				default:
					return Color.Black.ToArgb();
			}
		}
		#endregion //ConvertBitmapToIntMatrix

		#region ConvertIntMatrixToBitmap

		/// <summary>
		/// Mirrors ConvertBitmapToIntMatrix: it writes through LockBits when permitted and
		/// otherwise calls SetPixel per cell. Either path returns a new 32bpp ARGB bitmap that the
		/// caller owns.
		/// </summary>
		internal static Bitmap ConvertIntMatrixToBitmap(int[,] matrix)
		{
			try
			{
				System.Security.Permissions.SecurityPermission permission =
                    new System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode);

				if (Utilities.CanAssert)
					permission.Assert();

				return UltraImageEditor.ConvertIntMatrixToBitmapUnsafe(matrix);
			}
			catch (System.Security.SecurityException)
			{
				return UltraImageEditor.ConvertIntMatrixToBitmapSafe(matrix);
			}
		}

		internal static Bitmap ConvertIntMatrixToBitmapSafe(int[,] matrix)
		{
			Bitmap b = new Bitmap(matrix.GetLength(0), matrix.GetLength(1));
			for (int i = 0; i < b.Width; i++)
				for (int j = 0; j < b.Height; j++)
					b.SetPixel(i, j, Color.FromArgb(matrix[i, j]));
			return b;
		}
		
		internal static Bitmap ConvertIntMatrixToBitmapUnsafe(int[,] matrix)
		{
			PixelFormat pixelFormat = PixelFormat.Format32bppArgb;
			Bitmap b = new Bitmap(matrix.GetLength(0), matrix.GetLength(1), pixelFormat);
			BitmapData data = b.LockBits(new Rectangle(Point.Empty, b.Size), ImageLockMode.WriteOnly, b.PixelFormat);

			int offset = 4;
			try
			{
				byte[] imageDataBytes = new byte[data.Height * data.Stride];
				for (int h = 0; h < data.Height; h++)
				{
					int heightFactor = h * data.Stride;
					// A 32bpp row needs no padding, so Stride is width times 4 and w / 4 runs over
					// every column. Each int is written as its four bytes in machine order, the
					// layout the reader above expects.
					for (int w = 0; w < data.Stride; w += offset)
						Buffer.BlockCopy(BitConverter.GetBytes(matrix[w / offset, h]), 0, imageDataBytes, heightFactor + w, offset);
				}
				System.Runtime.InteropServices.Marshal.Copy(imageDataBytes, 0, data.Scan0, imageDataBytes.Length);
			}
			finally
			{
				b.UnlockBits(data);
			}
			return b;
		}
		#endregion //ConvertIntMatrixToBitmap

		#region DrawBezierOnEditImage

		/// <summary>
		/// Renders the curve with GDI+ onto a white bitmap the size of the image, then colours
		/// every cell whose pixel came out exactly opaque black. The gradient spans the bounding
		/// box of all four points, widened by one so the largest coordinates fall inside it.
		/// </summary>
		internal void DrawBezierOnEditImage(ImageEditColorType colorType, Point start, Point control1, Point control2, Point end)
		{
			int color1, color2;
			this.SetDrawingColors(colorType, out color1, out color2);

			Rectangle boundingRect = Rectangle.FromLTRB(
				Math.Min(Math.Min(start.X, end.X), Math.Min(control1.X, control2.X)),
				Math.Min(Math.Min(start.Y, end.Y), Math.Min(control1.Y, control2.Y)),
				Math.Max(Math.Max(start.X, end.X), Math.Max(control1.X, control2.X)) + 1,
				Math.Max(Math.Max(start.Y, end.Y), Math.Max(control1.Y, control2.Y)) + 1);

			Bitmap tempBitmap = new Bitmap(this.editImage.GetLength(0), this.editImage.GetLength(1));
			Graphics tempGraphics = Graphics.FromImage(tempBitmap);
			tempGraphics.Clear(Color.White);
			tempGraphics.DrawBezier(Pens.Black, start, control1, control2, end);
			tempGraphics.Dispose();

			int[,] tempImage = UltraImageEditor.ConvertBitmapToIntMatrix(tempBitmap);
			Size tempSize = tempBitmap.Size;
			tempBitmap.Dispose();
			tempBitmap = null;
			int black = Color.Black.ToArgb();
			for (int i = 0; i < tempSize.Width; i++)
			{
				for (int j = 0; j < tempSize.Height; j++)
				{
					if (tempImage[i, j] != black)
						continue;

					this.editImage[i, j] = UltraImageEditor.CombineColors(this.GetGradientColor(color1, color2, i, j, boundingRect), this.editImage[i, j]);
				}
			}
		}
		#endregion //DrawBezierOnEditImage

		#region DrawBrushOnEditImage

		/// <summary>
		/// Circle and square brushes use the size as both width and height, with drawAt as the
		/// top-left corner rather than the centre. Other brush types draw nothing.
		/// </summary>
		internal void DrawBrushOnEditImage(ImageEditColorType colorType, BrushType brushType, Point drawAt, int size)
		{
			switch (brushType)
			{
				case BrushType.Circle:
					this.DrawFilledEllipseOnEditImage(colorType, new Rectangle(drawAt, new Size(size, size)));
					break;
				case BrushType.Square:
					this.DrawFilledRectangleOnEditImage(colorType, new Rectangle(drawAt, new Size(size, size)));
					break;
			}
		}
		#endregion //DrawBrushOnEditImage

		#region DrawEllipseOutlineOnEditImage

		/// <summary>
		/// Rectangles two cells wide or high, or smaller, are filled as rectangles instead of going
		/// through the corner test.
		/// </summary>
		internal void DrawEllipseOutlineOnEditImage(ImageEditColorType colorType, Rectangle r)
		{
			if (r.Width <= 2 || r.Height <= 2)
			{
				this.DrawFilledRectangleOnEditImage(colorType, r);
				return;
			}
			
			int color1, color2;
			this.SetDrawingColors(colorType, out color1, out color2);

			// The loops are clipped to the image, so a rectangle partly outside it draws only the
			// part inside.
			int xBound = Math.Min(this.editImage.GetLength(0), r.Right);
			int yBound = Math.Min(this.editImage.GetLength(1), r.Bottom);
			double xHalfAxisSquared = Math.Pow(r.Width / 2.0, 2);
			double yHalfAxisSquared = Math.Pow(r.Height / 2.0, 2);
			double xCenter = r.X + r.Width / 2.0;
			double yCenter = r.Y + r.Height / 2.0;
			double maxDistance = 1;
			for (int i = Math.Max(0, r.Left); i < xBound; i++)
			{
				for (int j = Math.Max(0, r.Top); j < yBound; j++)
				{
					// Each cell (i, j) is tested at its corners (i, j), (i + 1, j), (i, j + 1) and
					// (i + 1, j + 1) against the ellipse equation. For r = (0, 0, 4, 4), the
					// centre is (2, 2) and each half-axis squared is 4. Cell (0, 0) has only
					// corner (1, 1) inside, at 0.5, and is skipped. Cell (1, 0) has corners (1, 1)
					// and (2, 1) inside and is drawn.
					int corners = 0;
					corners += Math.Pow(i - xCenter, 2) / xHalfAxisSquared + Math.Pow(j - yCenter, 2) / yHalfAxisSquared < maxDistance ? 1 : 0;
					corners += Math.Pow(i - xCenter + 1, 2) / xHalfAxisSquared + Math.Pow(j - yCenter, 2) / yHalfAxisSquared < maxDistance ? 1 : 0;
					corners += Math.Pow(i - xCenter, 2) / xHalfAxisSquared + Math.Pow(j - yCenter + 1, 2) / yHalfAxisSquared < maxDistance ? 1 : 0;
					corners += Math.Pow(i - xCenter + 1, 2) / xHalfAxisSquared + Math.Pow(j - yCenter + 1, 2) / yHalfAxisSquared < maxDistance ? 1 : 0;

					// (corners == 2 || corners == 3) means that the point is on the boundary of the ellipse.
					// There is a special case where corners == 1, which means that the ellipse only tangentially
					// touches this point, but this is very rare, and doesn't look correct when colored.
					// (corners == 0) means that we are not at a point on the ellipse.
					if (corners == 2 || corners == 3)
						this.editImage[i, j] = UltraImageEditor.CombineColors(this.GetGradientColor(color1, color2, i, j, r), this.editImage[i, j]);
				}
			}
		}
		#endregion //DrawEllipseOutlineOnEditImage

		#region DrawFilledEllipseOnEditImage

		internal void DrawFilledEllipseOnEditImage(ImageEditColorType colorType, Rectangle r)
		{
			this.DrawFilledEllipseOnEditImage(colorType, r, false);
		}

		/// <summary>
		/// Uses the same corner test as the outline but draws any cell with two or more corners
		/// inside. When isOutlinedEllipse is true, only the gradient rectangle shrinks by one cell
		/// on each side. Cells on the outer ring then lie outside it, and GetGradientColor returns
		/// Color.Empty's ARGB value for them.
		/// </summary>
		internal void DrawFilledEllipseOnEditImage(ImageEditColorType colorType, Rectangle r, bool isOutlinedEllipse)
		{
			if (r.Width <= 2 || r.Height <= 2)
			{
				this.DrawFilledRectangleOnEditImage(colorType, r);
				return;
			}
			
			int color1, color2;
			this.SetDrawingColors(colorType, out color1, out color2);

			Rectangle realRect = r;
			if (isOutlinedEllipse)
				realRect.Inflate(-1, -1);

			int xBound = Math.Min(this.editImage.GetLength(0), r.Right);
			int yBound = Math.Min(this.editImage.GetLength(1), r.Bottom);
			double xHalfAxisSquared = Math.Pow(r.Width / 2.0, 2);
			double yHalfAxisSquared = Math.Pow(r.Height / 2.0, 2);
			double xCenter = r.X + r.Width / 2.0;
			double yCenter = r.Y + r.Height / 2.0;
			double maxDistance = 1;
			for (int i = Math.Max(0, r.Left); i < xBound; i++)
			{
				for (int j = Math.Max(0, r.Top); j < yBound; j++)
				{
					int corners = 0;
					corners += Math.Pow(i - xCenter, 2) / xHalfAxisSquared + Math.Pow(j - yCenter, 2) / yHalfAxisSquared < maxDistance ? 1 : 0;
					corners += Math.Pow(i - xCenter + 1, 2) / xHalfAxisSquared + Math.Pow(j - yCenter, 2) / yHalfAxisSquared < maxDistance ? 1 : 0;
					corners += Math.Pow(i - xCenter, 2) / xHalfAxisSquared + Math.Pow(j - yCenter + 1, 2) / yHalfAxisSquared < maxDistance ? 1 : 0;
					corners += Math.Pow(i - xCenter + 1, 2) / xHalfAxisSquared + Math.Pow(j - yCenter + 1, 2) / yHalfAxisSquared < maxDistance ? 1 : 0;
					
					// (corners == 0) means that we are not on the ellipse.
					// (corners == 1) means that we are on a point of the ellipse where the point is considered to be outside of the ellipse.
					// (corners == 2 || corners == 3 || corners == 4) means that the point is on the boundary of the ellipse.
					// This gives a very smooth appeareance once the ellipse is drawn, instead of the jagged, edged-in boundary you would
					// get if (corners > 1) was the boundary condition.
					if (corners > 1)
						this.editImage[i, j] = UltraImageEditor.CombineColors(this.GetGradientColor(color1, color2, i, j, realRect), this.editImage[i, j]);
				}
			}
		}
		#endregion //DrawFilledEllipseOnEditImage

		#region DrawFilledRectangleOnEditImage
		
		/// <summary>
		/// Fills every cell of r that lies inside the image, colouring each by its position in r's
		/// gradient.
		/// </summary>
		internal void DrawFilledRectangleOnEditImage(ImageEditColorType colorType, Rectangle r)
		{
			int color1, color2;
			this.SetDrawingColors(colorType, out color1, out color2);

			int xBound = Math.Min(this.editImage.GetLength(0), r.Right);
			int yBound = Math.Min(this.editImage.GetLength(1), r.Bottom);
			for (int i = Math.Max(0, r.Left); i < xBound; i++)
				for (int j = Math.Max(0, r.Top); j < yBound; j++)
					this.editImage[i, j] = UltraImageEditor.CombineColors(this.GetGradientColor(color1, color2, i, j, r), this.editImage[i, j]);
		}
		#endregion //DrawFilledRectangleOnEditImage

		#region DrawFilledRoundRectangleOnEditImage
		
		/// <summary>
		/// Each corner of r is a square of side cornerRadius. A cell inside one is drawn only when
		/// more than two of its four corners lie within cornerRadius of that square's inner corner.
		/// Cells outside the corner squares are always drawn.
		/// </summary>
		internal void DrawFilledRoundRectangleOnEditImage(ImageEditColorType colorType, Rectangle r, int cornerRadius)
		{
			int drawingColor, drawingColor2;
			this.SetDrawingColors(colorType, out drawingColor, out drawingColor2);

			Rectangle cornerTopLeft = new Rectangle(r.Left, r.Top, cornerRadius, cornerRadius);
			Rectangle cornerTopRight = new Rectangle(r.Right - cornerRadius, r.Top, cornerRadius, cornerRadius);
			Rectangle cornerBottomLeft = new Rectangle(r.Left, r.Bottom - cornerRadius, cornerRadius, cornerRadius);
			Rectangle cornerBottomRight = new Rectangle(r.Right - cornerRadius, r.Bottom - cornerRadius, cornerRadius, cornerRadius);

			int xBound = Math.Min(this.editImage.GetLength(0), r.Right);
			int yBound = Math.Min(this.editImage.GetLength(1), r.Bottom);
			double maxDistance = Math.Pow(cornerRadius, 2);
			for (int i = Math.Max(0, r.Left); i < xBound; i++)
			{
				for (int j = Math.Max(0, r.Top); j < yBound; j++)
				{
					bool isInCorner = false;
					double xCenter = 0;
					double yCenter = 0;
					if (cornerTopLeft.Contains(i, j))
					{
						isInCorner = true;
						xCenter = cornerTopLeft.X + cornerRadius;
						yCenter = cornerTopLeft.Y + cornerRadius;
					}
					else if (cornerTopRight.Contains(i, j))
					{
						isInCorner = true;
						xCenter = cornerTopRight.X;
						yCenter = cornerTopRight.Y + cornerRadius;
					}
					else if (cornerBottomLeft.Contains(i, j))
					{
						isInCorner = true;
						xCenter = cornerBottomLeft.X + cornerRadius;
						yCenter = cornerBottomLeft.Y;
					}
					else if (cornerBottomRight.Contains(i, j))
					{
						isInCorner = true;
						xCenter = cornerBottomRight.X;
						yCenter = cornerBottomRight.Y;
					}

					// With a radius of 3, the top-left cell of r has squared distances 18, 13, 13
					// and 8 from the centre three cells in. Only one is under 9, so it is skipped.
					// Cell (2, 2) of r has all four under 9 and is drawn.
					int corners = 0;
					if (isInCorner)
					{
						corners += Math.Pow(i - xCenter, 2) + Math.Pow(j - yCenter, 2) < maxDistance ? 1 : 0;
						corners += Math.Pow(i - xCenter + 1, 2) + Math.Pow(j - yCenter, 2) < maxDistance ? 1 : 0;
						corners += Math.Pow(i - xCenter, 2) + Math.Pow(j - yCenter + 1, 2) < maxDistance ? 1 : 0;
						corners += Math.Pow(i - xCenter + 1, 2) + Math.Pow(j - yCenter + 1, 2) < maxDistance ? 1 : 0;
					}
					if (!isInCorner || corners > 2)
						this.editImage[i, j] = UltraImageEditor.CombineColors(this.GetGradientColor(drawingColor, drawingColor2, i, j, r), this.editImage[i, j]);
				}
			}
		}
		#endregion //DrawFilledRoundRectangleOnEditImage

		#region DrawLineOnEditImage

		/// <summary>
		/// Uses the same temporary-bitmap method as the Bezier. A zero-length line writes the
		/// primary colour into one cell directly, without a gradient.
		/// </summary>
		internal void DrawLineOnEditImage(ImageEditColorType colorType, Point start, Point end)
		{
			int color1, color2;
			this.SetDrawingColors(colorType, out color1, out color2);

			if (start == end)
			{
				this.editImage[start.X, start.Y] = color1;
				return;
			}

			Rectangle boundingRect = Rectangle.FromLTRB(
				Math.Min(start.X, end.X),
				Math.Min(start.Y, end.Y),
				Math.Max(start.X, end.X) + 1,
				Math.Max(start.Y, end.Y) + 1);

			Bitmap tempBitmap = new Bitmap(this.editImage.GetLength(0), this.editImage.GetLength(1));
			Graphics tempGraphics = Graphics.FromImage(tempBitmap);
			tempGraphics.Clear(Color.White);
			tempGraphics.DrawLine(Pens.Black, start, end);
			tempGraphics.Dispose();

			int[,] tempImage = UltraImageEditor.ConvertBitmapToIntMatrix(tempBitmap);
			Size tempSize = tempBitmap.Size;
			tempBitmap.Dispose();
			tempBitmap = null;
			int black = Color.Black.ToArgb();
			for (int i = 0; i < tempSize.Width; i++)
			{
				for (int j = 0; j < tempSize.Height; j++)
				{
					if (tempImage[i, j] != black)
						continue;

					this.editImage[i, j] = UltraImageEditor.CombineColors(this.GetGradientColor(color1, color2, i, j, boundingRect), this.editImage[i, j]);
				}
			}
		}
		#endregion //DrawLineOnEditImage

		#region DrawRectangleOutlineOnEditImage

		/// <summary>
		/// Draws the four edges of r and skips rows and columns outside the image. The bottom and
		/// right edges are drawn only if r ends inside the image, and corner cells are written by
		/// both loops.
		/// </summary>
		internal void DrawRectangleOutlineOnEditImage(ImageEditColorType colorType, Rectangle r)
		{
			int color1, color2;
			this.SetDrawingColors(colorType, out color1, out color2);

			for (int i = r.Left; i < r.Right; i++)
			{
				if (i < 0 || i >= this.editImage.GetLength(0))
					continue;
				if (r.Top >= 0)
					this.editImage[i, r.Top] = UltraImageEditor.CombineColors(this.GetGradientColor(color1, color2, i, r.Top, r), this.editImage[i, r.Top]);
				if (r.Bottom <= this.editImage.GetLength(1))
					this.editImage[i, r.Bottom - 1] = UltraImageEditor.CombineColors(this.GetGradientColor(color1, color2, i, r.Bottom - 1, r), this.editImage[i, r.Bottom - 1]);
			}			
			for (int i = r.Top; i < r.Bottom; i++)
			{
				if (i < 0 || i >= this.editImage.GetLength(1))
					continue;
				if (r.Left >= 0)
					this.editImage[r.Left, i] = UltraImageEditor.CombineColors(this.GetGradientColor(color1, color2, r.Left, i, r), this.editImage[r.Left, i]);
				if (r.Right <= this.editImage.GetLength(0))
					this.editImage[r.Right - 1, i] = UltraImageEditor.CombineColors(this.GetGradientColor(color1, color2, r.Right - 1, i, r), this.editImage[r.Right - 1, i]);
			}
		}
		#endregion //DrawRectangleOutlineOnEditImage

		#region Fill

		/// <summary>
		/// Flood-fills the area of the clicked colour that is joined through left, right, up and
		/// down neighbours. It returns when the mouse is not over the image, which keeps fillAt in
		/// range when fillAt is the current mouse cell. It also returns when the colours are equal,
		/// since filled cells would still match oldColor and the recursion would never end.
		/// </summary>
		internal void Fill(Point fillAt, int newColor)
		{
			if (!this.isMouseOverBlowUp)
				return;

			int oldColor = this.editImage[fillAt.X, fillAt.Y];
			if (oldColor == newColor)
				return;

			this.FillLine(fillAt.Y, fillAt.X, fillAt.X, newColor, oldColor);

			this.CommitChanges();
			this.RepaintMagView();
		}
		#endregion //Fill

		#region FireColorSelectColorChanged
		
		internal void FireColorSelectColorChanged(ColorSelectedEventArgs e)
		{
			if (this.ColorSelectColorChanged != null)
				this.ColorSelectColorChanged(this, e);
		}
		#endregion //FireColorSelectColorChanged

		#region FireDuringImageEdit
		
		/// <summary>
		/// Converts the whole working matrix to a bitmap on each call, but only when a handler is
		/// attached.
		/// </summary>
		internal void FireDuringImageEdit()
		{
			if (this.DuringImageEdit != null)
				this.DuringImageEdit(this, new DuringImageEditEventArgs(UltraImageEditor.ConvertIntMatrixToBitmap(this.editImage)));
		}
		#endregion //FireDuringImageEdit

		#region FireHotSpotChangedEvent

		internal void FireHotSpotChangedEvent()
		{
			if (this.HotSpotChanged != null)
				this.HotSpotChanged(this, EventArgs.Empty);
		}
		#endregion //FireHotSpotChangedEvent

		#region GetRealXPixel

		/// <summary>
		/// Maps a cell coordinate to a panel x pixel, with one border cell before the image: (v +
		/// 1) times panel width divided by (w + 2). For 16 cells on a 180-pixel panel, cell 0
		/// starts at 10 and cell 16, just past the image, starts at 170. Fractional inputs are
		/// allowed, and the result is truncated.
		/// </summary>
		internal int GetRealXPixel(float xVirtualPixel)
		{
			return (int)((xVirtualPixel + 1f) * this.pMagView.Width / (this.editImage.GetLength(0) + 2));
		}
		#endregion //GetRealXPixel

		#region GetRealYPixel

		internal int GetRealYPixel(float yVirtualPixel)
		{
			return this.GetRealYPixel(yVirtualPixel, this.pMagView.Height);
		}

		/// <summary>
		/// Takes the height as an argument; pMagView_Paint passes the panel height it read once.
		/// </summary>
		internal int GetRealYPixel(float yVirtualPixel, int controlHeight)
		{
			return (int)((yVirtualPixel + 1f) * controlHeight / (this.editImage.GetLength(1) + 2));
		}
		#endregion //GetRealYPixel

		#region GetVirtualPosition

		/// <summary>
		/// Inverse of the two mappings above, for control coordinates. It subtracts the panel
		/// location, divides by the cell size and removes the border cell. With the panel at x 5
		/// and 10-pixel cells, x 30 gives 25 / 10, truncated to 2, minus 1, so cell 1. It uses the
		/// committed image size.
		/// </summary>
		internal Point GetVirtualPosition(Point magViewPosition)
		{
			return new Point(
				(int)((magViewPosition.X - this.pMagView.Location.X) / ((float)this.pMagView.Width / (float)(this.realImage.GetLength(0) + 2))) - 1,
				(int)((magViewPosition.Y - this.pMagView.Location.Y) / ((float)this.pMagView.Height / (float)(this.realImage.GetLength(1) + 2))) - 1);
		}
		#endregion //GetVirtualPosition

		#region RepaintMagView

		/// <summary>
		/// Invalidates the panel and paints it at once instead of waiting for the next paint
		/// message.
		/// </summary>
		internal void RepaintMagView()
		{
			this.pMagView.Invalidate();
			this.pMagView.Update();
		}
		#endregion //RepaintMagView

		#region ResetEditImage

		/// <summary>
		/// Discards uncommitted edits by cloning the committed image.
		/// </summary>
		internal void ResetEditImage()
		{
			this.editImage = (int[,])this.realImage.Clone();
		}
		#endregion //ResetEditImage

		#region UpdateCursor

		internal void UpdateCursor()
		{
			this.Cursor = this.currentState.Cursor;
		}
		#endregion //UpdateCursor
		
		#region GetGradientColor
		
		/// <summary>
		/// Uses the control's current gradient style.
		/// </summary>
		internal int GetGradientColor(int c1, int c2, int x, int y, Rectangle gradientRect)
		{
			return this.GetGradientColor(c1, c2, x, y, gradientRect, this.drawingGradientStyle);
		}

		/// <summary>
		/// Maps (x, y) within gradientRect to a distance from 0, which means c1, to 1, which means
		/// c2, and blends the two colours linearly. Cells outside the rectangle get Color.Empty's
		/// ARGB value. None, or any style without a case, returns c1 unchanged.
		/// </summary>
		private int GetGradientColor(int c1, int c2, int x, int y, Rectangle gradientRect, GradientStyle style)
		{
			double distance = 0;
			if (!gradientRect.Contains(x, y))
				return Color.Empty.ToArgb();

			switch (style)
			{
				default:
					return c1;
				// Distance is (y - top) / (height - 1), so on a rectangle 5 cells high the third
				// row gets 0.5. A rectangle one cell high keeps a distance of 0.
				case GradientStyle.Vertical:
					if (gradientRect.Height > 1)
						distance = (double)(y - gradientRect.Top) / (gradientRect.Height - 1);
					break;
				case GradientStyle.Horizontal:
					if (gradientRect.Width > 1)
						distance = (double)(x - gradientRect.Left) / (gradientRect.Width - 1);
					break;
				// Averages the horizontal and vertical distances, so the top-left cell is c1 and
				// the bottom-right cell c2. A one-column or one-row rectangle falls to the
				// single-axis case.
				case GradientStyle.ForwardDiagonal:
					if (gradientRect.Width == 1)
						goto case GradientStyle.Vertical;
					if (gradientRect.Height == 1)
						goto case GradientStyle.Horizontal;
					
					distance = (((double)(x - gradientRect.Left) / (gradientRect.Width - 1)) + ((double)(y - gradientRect.Top) / (gradientRect.Height - 1))) / 2;
					break;
				// Measures x from the right edge instead, so the top-right cell is c1 and the
				// bottom-left cell c2.
				case GradientStyle.BackwardDiagonal:
					if (gradientRect.Width == 1)
						goto case GradientStyle.Vertical;
					if (gradientRect.Height == 1)
					{
						distance = (double)(gradientRect.Right - x - 1) / (gradientRect.Width - 1);
						break;
					}

					distance = ((((double)(gradientRect.Right - x - 1)) / (gradientRect.Width - 1)) + ((double)(y - gradientRect.Top) / (gradientRect.Height - 1))) / 2;
					break;
				// The left half runs from c1 to c2 and the right half from c2 back to c1, so the
				// edges are c1 and the middle c2. For width 10 at x 0, cells 0 to 4 use a 5-cell
				// ramp ending at c2 in cell 4. Cells 5 to 9 use a reversed ramp starting at c2 in
				// cell 5 and ending at c1 in cell 9.
				case GradientStyle.HorizontalBump:
					if (gradientRect.Width == 1)
						break;
					if (x < (gradientRect.Left + gradientRect.Right) / 2)
						return this.GetGradientColor(c1, c2, x, y, new Rectangle(gradientRect.Location, new Size((gradientRect.Width + 1) / 2, gradientRect.Height)), GradientStyle.Horizontal);
					return this.GetGradientColor(c2, c1, x, y, new Rectangle((gradientRect.Left + gradientRect.Right) / 2, gradientRect.Location.Y, gradientRect.Width - gradientRect.Width / 2, gradientRect.Height), GradientStyle.Horizontal);
				case GradientStyle.VerticalBump:
					if (gradientRect.Height == 1)
						break;
					if (y < (gradientRect.Top + gradientRect.Bottom) / 2)
						return this.GetGradientColor(c1, c2, x, y, new Rectangle(gradientRect.Location, new Size(gradientRect.Width, (gradientRect.Height + 1) / 2)), GradientStyle.Vertical);
					return this.GetGradientColor(c2, c1, x, y, new Rectangle(gradientRect.Location.X, (gradientRect.Top + gradientRect.Bottom) / 2, gradientRect.Width, gradientRect.Height - gradientRect.Height / 2), GradientStyle.Vertical);
				// Each axis is normalised to -1 through 1 around the centre, and distance is the
				// square root of (dx squared plus dy squared) / 2, so the centre is c1 and the
				// corners c2. A rectangle one cell wide or high uses the bump on the other axis
				// with the colours swapped, making the ends c2 and the middle c1.
				case GradientStyle.Elliptical:
					if (gradientRect.Width == 1)
						return this.GetGradientColor(c2, c1, x, y, gradientRect, GradientStyle.VerticalBump);
					if (gradientRect.Height == 1)
						return this.GetGradientColor(c2, c1, x, y, gradientRect, GradientStyle.HorizontalBump);
						
					distance = Math.Sqrt((Math.Pow((((double)(x - gradientRect.Left) / (gradientRect.Width - 1)) - 0.5) * 2, 2) + Math.Pow((((double)(y - gradientRect.Top) / (gradientRect.Height - 1)) - 0.5) * 2, 2)) / 2);
					break;
				// Uses the same formula over the largest centred square, with the distance capped
				// at 1. Cells beyond that square, such as the long ends of a wide rectangle, stay
				// at c2, and a rectangle one cell wide or high is entirely c2.
				case GradientStyle.Circular:
					if (gradientRect.Width == 1 || gradientRect.Height == 1)
					{
						distance = 1;
						break;
					}	
					
					double min = Math.Min(gradientRect.Width, gradientRect.Height);
					distance = Math.Sqrt((Math.Pow(((x - (gradientRect.Left + gradientRect.Right - min) / 2) / (min - 1) - 0.5) * 2, 2) + Math.Pow(((y - (gradientRect.Top + gradientRect.Bottom - min) / 2) / (min - 1) - 0.5) * 2, 2)) / 2);
					distance = Math.Min(1, distance);
					break;
				// Builds a frame-shaped gradient, from c1 at every edge toward c2 inside, by
				// splitting the rectangle along 45-degree lines from its corners. For a wide
				// rectangle, cells in the left and right wedges use a horizontal ramp over
				// threshold = (height + 1) / 2 columns, mirrored at the right end. Cells in the
				// top and bottom wedges use VerticalBump on the whole rectangle. Tall rectangles
				// swap the axes.
				case GradientStyle.Rectangular:
					if (gradientRect.Width == 1 || gradientRect.Height == 1)
						break;
					
					int xDistanceFromStart = x - gradientRect.Left;
					int yDistanceFromStart = y - gradientRect.Top;
					if (gradientRect.Width > gradientRect.Height)
					{
						// For a 10 by 4 rectangle at the origin, threshold is 2. Cell (0, 1) is in
						// the left wedge and gets horizontal distance 0, so c1. Cell (5, 0) goes
						// to VerticalBump and also gets c1 at the top edge.
						int threshold = (gradientRect.Height + 1) / 2;
						Rectangle relativeGradientRect = new Rectangle(0, 0, threshold, gradientRect.Height);
						if (yDistanceFromStart < threshold)
						{
							if (yDistanceFromStart - xDistanceFromStart >= 0)
								return this.GetGradientColor(c1, c2, xDistanceFromStart, yDistanceFromStart, relativeGradientRect, GradientStyle.Horizontal);
							else if (xDistanceFromStart + yDistanceFromStart + 1 < gradientRect.Width)
								goto case GradientStyle.VerticalBump;
							else
								return this.GetGradientColor(c2, c1, xDistanceFromStart - gradientRect.Width + threshold, yDistanceFromStart, relativeGradientRect, GradientStyle.Horizontal);
						}
						if (yDistanceFromStart + xDistanceFromStart < gradientRect.Height)
							return this.GetGradientColor(c1, c2, xDistanceFromStart, yDistanceFromStart, relativeGradientRect, GradientStyle.Horizontal);
						else if (xDistanceFromStart - yDistanceFromStart < gradientRect.Width - gradientRect.Height)
							goto case GradientStyle.VerticalBump;						
						else
							return this.GetGradientColor(c2, c1, xDistanceFromStart - gradientRect.Width + threshold, yDistanceFromStart, relativeGradientRect, GradientStyle.Horizontal);
					}
					else
					{
						int threshold = (gradientRect.Width + 1) / 2;
						Rectangle relativeGradientRect = new Rectangle(0, 0, gradientRect.Width, threshold);
						if (xDistanceFromStart < threshold)
						{
							if (xDistanceFromStart - yDistanceFromStart >= 0)
								return this.GetGradientColor(c1, c2, xDistanceFromStart, yDistanceFromStart, relativeGradientRect, GradientStyle.Vertical);
							else if (xDistanceFromStart + yDistanceFromStart + 1 < gradientRect.Height)
								goto case GradientStyle.HorizontalBump;

							else
								return this.GetGradientColor(c2, c1, xDistanceFromStart, yDistanceFromStart - gradientRect.Height + threshold, relativeGradientRect, GradientStyle.Vertical);
						}
						if (yDistanceFromStart + xDistanceFromStart < gradientRect.Width)
							return this.GetGradientColor(c1, c2, xDistanceFromStart, yDistanceFromStart, relativeGradientRect, GradientStyle.Vertical);
						else if (yDistanceFromStart - xDistanceFromStart < gradientRect.Height - gradientRect.Width)
							goto case GradientStyle.HorizontalBump;
						else
							return this.GetGradientColor(c2, c1, xDistanceFromStart, yDistanceFromStart - gradientRect.Height + threshold, relativeGradientRect, GradientStyle.Vertical);
					}
			}
		
			// Alpha is blended only when either colour is not fully opaque; otherwise it stays
			// 0xFF. Each channel is c1 times (1 - distance) plus c2 times distance, truncated.
			// Opaque red and opaque blue at 0.5 give red 127 and blue 127, that is 0xFF7F007F.
			double percentage = 1 - distance;

			uint newColor = (uint)c1;
			uint oldColor = (uint)c2;

			uint alpha = 0xFF000000;
			if (newColor >> 24 != 0xFF || oldColor >> 24 != 0xFF)
				alpha = (uint)((((newColor >> 24)) * percentage + ((oldColor >> 24)) * distance)) << 24;
			uint red = (uint)((((newColor >> 16) % 256)) * percentage + ((oldColor >> 16) % 256) * distance) << 16;
			uint green = (uint)((((newColor >> 8) % 256)) * percentage + ((oldColor >> 8) % 256) * distance) << 8;
			uint blue = (uint)((((newColor >> 0) % 256)) * percentage + ((oldColor >> 0) % 256) * distance);
			return (int)(alpha + red + green + blue);
		}
		#endregion //GetGradientColor

		#region ShowMousedOverPixel

		/// <summary>
		/// Lets the states re-evaluate the highlight at the current cell.
		/// </summary>
		internal void ShowMousedOverPixel()
		{
			this.ShowMousedOverPixel(this.virtualPosition);
		}

		/// <summary>
		/// Invalidates the panel area under the previous dark rectangle, then empties it and clears
		/// every reversePixel flag. The current state then marks the new highlight, given both the
		/// old and the new cell.
		/// </summary>
		private void ShowMousedOverPixel(Point oldVirtualPosition)
		{
			if (this.darkRect != Rectangle.Empty)
			{
				this.PMagView.Invalidate(Rectangle.FromLTRB(this.GetRealXPixel(this.darkRect.Left), this.GetRealYPixel(this.darkRect.Top), this.GetRealXPixel(this.darkRect.Right), this.GetRealYPixel(this.darkRect.Bottom)));
				this.darkRect = Rectangle.Empty;
			}

			for (int i = 0; i < this.reversePixel.GetLength(0); i++)
				for (int j = 0; j < this.reversePixel.GetLength(1); j++)
					this.reversePixel[i, j] = false;

			this.currentState.ShowMousedOverPixel(oldVirtualPosition, this.virtualPosition);
		}
		#endregion //ShowMousedOverPixel

		#region ApplyEditInfo

		/// <summary>
		/// Restores a stored snapshot: editImage becomes the stored image and is committed as an
		/// Undo or Redo change. This moves the present image to the opposite stack and restores the
		/// saved Modified flag. The stored state's hooks run around the commit, and if the entry
		/// asks for it, the mode switches to that state with EditModeChanged raised. A font change
		/// is detected before anything is applied, and DrawingFontChanged is raised last with
		/// PauseUpdate held true.
		/// </summary>
		private void ApplyEditInfo(EditInfo ei, ImageChangeType type)
		{
			this.editImage = ei.Image;

			bool willFontChange = false;
			if (this.drawTextState != null)
				willFontChange = this.drawTextState.WillFontChange(ei);

			ei.EditState.BeforeEditInfoApplied();
			this.CommitChanges(type, true, ei.Modified);
			ei.EditState.AfterEditInfoApplied(ei);

			if (ei.ChangeState && ei.EditState != this.currentState)
			{
				this.currentState = ei.EditState;
				if (this.EditModeChanged != null)
					this.EditModeChanged(this, EventArgs.Empty);
			}

			this.ShowMousedOverPixel(this.virtualPosition);

			if (willFontChange)
			{
				this.DrawTextState.PauseUpdate = true;
				if (this.DrawingFontChanged != null)
					this.DrawingFontChanged(this, new DrawingFontChangedEventArgs(this.DrawTextState.Font));
				this.DrawTextState.PauseUpdate = false;
			}
		}
		#endregion //ApplyEditInfo

		#region CombineColors

		/// <summary>
		/// Returns newColor unchanged, so the shape-drawing methods that write through here replace
		/// the cell, even with a partly transparent colour.
		/// </summary>
		private static int CombineColors(int newColor, int existingColor)
		{
			return newColor;
		}
		#endregion //CombineColors

		#region CommitChanges
		
		private void CommitChanges(ImageChangeType type)
		{
			this.CommitChanges(type, false, false);
		}

		/// <summary>
		/// First, bitmaps of both images are built and BeforeImageEdited is raised; Cancel stops
		/// everything, leaving editImage changed and realImage as it was. Next, the old committed
		/// state goes to the redo stack for an undo and to the undo stack otherwise, and redo is
		/// cleared only for a new change. Then modified is set and editImage is cloned into
		/// realImage, with the editor reinitialised if the size changed. Finally, any restored
		/// Modified value is applied and AfterImageEdited is raised.
		/// </summary>
		private void CommitChanges(ImageChangeType type, bool setModified, bool modifiedValue)
		{
			BeforeImageEditedEventArgs e = new BeforeImageEditedEventArgs(
				UltraImageEditor.ConvertIntMatrixToBitmap(this.editImage),
				UltraImageEditor.ConvertIntMatrixToBitmap(this.realImage), type);
			if (this.BeforeImageEdited != null)
				this.BeforeImageEdited(this, e);
			if (e.Cancel)
				return;

			if (type == ImageChangeType.Undo)
				this.redoStack.Push(this.GetCurrentEditInfo());
			else
			{
				this.PushToUndoStack(this.GetCurrentEditInfo());
				if (type == ImageChangeType.NewChange)
					this.redoStack.Clear();
			}
			
			this.modified = true;
			
			// The sizes are compared before realImage is replaced, because after the clone they
			// would always match.
			bool requiresInitialization = this.realImage.GetLength(0) != this.editImage.GetLength(0) || this.realImage.GetLength(1) != this.editImage.GetLength(1);
			this.realImage = (int[,])this.editImage.Clone();
			if (requiresInitialization)
				this.InitializeEditor();
			
			if (setModified)
				this.modified = modifiedValue;

			if (this.AfterImageEdited != null)
				this.AfterImageEdited(this, new AfterImageEditedEventArgs(UltraImageEditor.ConvertIntMatrixToBitmap(this.realImage)));
		}
		#endregion //CommitChanges

		#region FillLine

		/// <summary>
		/// Fills row height from the span xStart to xEnd. It first sweeps left from xStart over
		/// oldColor cells, then walks right through the span, filling each run of oldColor and
		/// recursing into the rows above and below over each filled run.
		/// </summary>
		private void FillLine(int height, int xStart, int xEnd, int newColor, int oldColor)
		{
			int x = xStart;
			int left = xStart + 1;
			bool isFirstPass = true;

			// Fill to the left of the starting point
			while (--left >= 0 && this.editImage[left, height] == oldColor)
				this.editImage[left, height] = newColor;
			left++;

			// Take a row A A B A A A with xStart = xEnd = 3. The left sweep fills cell 3 and stops
			// at B, so left is 3. The first pass moves x to 4, fills cells 4 and 5, and recurses
			// above and below over cells 3 to 5.
			for (; x <= xEnd && x < this.editImage.GetLength(0); x++)
			{
				if (isFirstPass)
				{
					x++;
					// If the left sweep filled nothing, not even xStart, and the span is a single
					// cell, there is nothing more to fill on this row.
					if (left == xStart + 1 && x > xEnd)
						return;
				}
				else
					left = x;

				while (x < this.editImage.GetLength(0) && this.editImage[x, height] == oldColor)
				{
					this.editImage[x, height] = newColor;
					x++;
				}

				// left < x means a run was filled. x steps back to the run's last cell, so the
				// child spans are exact and the loop's x++ resumes just past the run.
				if (left < x)
				{
					x--;
					if (height - 1 >= 0)
						this.FillLine(height - 1, left, x, newColor, oldColor);
					if (height + 1 < this.editImage.GetLength(1))
						this.FillLine(height + 1, left, x, newColor, oldColor);
				}

				isFirstPass = false;
			}
		}
		#endregion //FillLine

		#region GetCurrentEditInfo

		/// <summary>
		/// Snapshots the committed image with the current state and the modified flag, and lets the
		/// state add its own details. CommitChanges calls it before replacing realImage, so the
		/// entry describes the image before the change.
		/// </summary>
		private EditInfo GetCurrentEditInfo()
		{
			EditInfo ei = new EditInfo(this.realImage, this.currentState, this.modified);
			this.currentState.PopulateEditInfo(ei);
			return ei;
		}
		#endregion //GetCurrentEditInfo

		#region InitializeEditor
		
		/// <summary>
		/// Must run after realImage changes size. It resets editImage, clears any rectangle
		/// selection and reallocates reversePixel. It then recomputes aspectRatio, for example 34 /
		/// 18 for a 32 by 16 image, before refitting the panel.
		/// </summary>
		private void InitializeEditor()
		{
			this.ResetEditImage();
			
			if (this.currentState is SelectRectangleState)
				((SelectRectangleState)this.currentState).ResetSelection();
			
			this.reversePixel = new bool[this.realImage.GetLength(0), this.realImage.GetLength(1)];

			this.aspectRatio = (this.realImage.GetLength(0) + 2) / ((float)this.realImage.GetLength(1) + 2);

			this.ResizeMagViewPanel();
		}
		#endregion //InitializeEditor

		#region pMagView_Paint

		/// <summary>
		/// Paints only the cells under the clip rectangle. The panel is first filled with a hatch,
		/// which transparent cells leave visible. Each visible cell is then filled with its colour,
		/// or with inverted RGB and its alpha kept where reversePixel is set. The grid or a plain
		/// border, the hot-spot outline, the dark highlight and the selection band are drawn over
		/// that.
		/// </summary>
		private void pMagView_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (this.editImage == null)
				return;
			
			Graphics grfx = e.Graphics;
			int panelHeight = this.pMagView.Height;
			
			HatchBrush hb = new HatchBrush(HatchStyle.BackwardDiagonal, this.TransparentHatchColor, Color.White);
			grfx.FillRectangle(hb, this.pMagView.DisplayRectangle);
			
			HatchBrush hb2 = new HatchBrush(HatchStyle.BackwardDiagonal, Color.FromArgb(255 - this.TransparentHatchColor.R, 255 - this.TransparentHatchColor.G, 255 - this.TransparentHatchColor.B), Color.Black);

			SolidBrush sb = new SolidBrush(Color.Black);

			// The clip rectangle is in panel coordinates, while GetVirtualPosition expects control
			// coordinates, so the panel location is added. The range is widened by one cell on
			// each side to cover partly exposed cells.
			Point visibleTopLeft = this.GetVirtualPosition(new Point(e.ClipRectangle.Left + this.pMagView.Location.X, e.ClipRectangle.Top + this.pMagView.Location.Y));
			visibleTopLeft.Offset(-1, -1);
			Point visibleBottomRight = this.GetVirtualPosition(new Point(e.ClipRectangle.Right + this.pMagView.Location.X, e.ClipRectangle.Bottom + this.pMagView.Location.Y));
			visibleBottomRight.Offset(1, 1);

			int oldColor = Color.Black.ToArgb();
			for (int i = Math.Max(0, visibleTopLeft.X); i < Math.Min(this.editImage.GetLength(0), visibleBottomRight.X); i++)
			{
				int startX = this.GetRealXPixel(i);
				int endX = this.GetRealXPixel(i + 1);

				int width = endX - startX;
				
				for (int j = Math.Max(0, visibleTopLeft.Y); j < Math.Min(this.editImage.GetLength(1), visibleBottomRight.Y); j++)
				{	
					int editColor;
					if (this.reversePixel[i, j])
					{
						Color color = Color.FromArgb(this.editImage[i, j]);
						editColor = Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B).ToArgb();
					}
					else
					{
						editColor = this.editImage[i, j];
						// Fully transparent cells are skipped so the hatch stays visible; inverted
						// cells are always painted.
						if ((editColor & 0xFF000000) == 0)
							continue;
					}

					int startY = this.GetRealYPixel(j, panelHeight);
					int endY = this.GetRealYPixel(j + 1, panelHeight);

					int height = endY - startY;
					
					int alphaValue = editColor >> 24;
					// A partly transparent inverted cell is first covered with the second hatch,
					// built from the inverted hatch colour and black, so its blend shows against
					// it.
					if (alphaValue != 255 && this.reversePixel[i, j])
						grfx.FillRectangle(hb2, startX, startY, width, height);
					
					// The brush is rebuilt only when the colour differs from the previous cell's;
					// oldColor starts at black to match the initial brush.
					if (editColor != oldColor)
					{
						oldColor = editColor;
						sb.Dispose();
						sb = new SolidBrush(Color.FromArgb(editColor));
					}
					grfx.FillRectangle(sb, startX, startY, width, height);
				}
			}
			hb.Dispose();
			hb2.Dispose();
			sb.Dispose();
			
			int individualPixelSize = this.GetRealXPixel(1) - this.GetRealXPixel(0);

			// Grid lines are drawn only when a cell is more than three screen pixels wide. Every
			// darkGridLineSpacing-th line, counted from the image's top-left edge, is overdrawn
			// dashed black.
			if (this.drawPixelGrid && individualPixelSize > 3)
			{
				Pen grayPen = new Pen(Color.Gray);
				Pen whitePen = new Pen(Color.White);
				whitePen.DashStyle = DashStyle.Dot;
				Pen blackPen = new Pen(Color.Black);
				blackPen.DashStyle = DashStyle.Dash;

				bool drawDarkLine = this.darkGridLineSpacing > 0;
				int xUpperBound = this.GetRealYPixel(0, panelHeight);
				int xLowerBound = this.GetRealYPixel(this.editImage.GetLength(1) + 1, panelHeight) - 1;
				for (int i = 0; i < this.editImage.GetLength(0) + 1; i++)
				{
					int x = this.GetRealXPixel(i);
					grfx.DrawLine(grayPen, x, xUpperBound, x, (xLowerBound - (xUpperBound)));
					if (drawDarkLine && i % this.darkGridLineSpacing == 0)
						grfx.DrawLine(blackPen, x, xUpperBound, x, (xLowerBound - (xUpperBound)));
				}

				int yLeftBound = this.GetRealXPixel(0);
				int yRightBound = this.GetRealXPixel(this.editImage.GetLength(0) + 1) - 1;
				for (int j = 0; j < this.editImage.GetLength(1) + 1; j++)
				{					
					int y = this.GetRealYPixel(j, panelHeight);
					grfx.DrawLine(grayPen, yLeftBound, y, (yRightBound - yLeftBound), y);
					if (drawDarkLine && j % this.darkGridLineSpacing == 0)
						grfx.DrawLine(blackPen, yLeftBound, y, (yRightBound - yLeftBound), y);
				}

				grayPen.Dispose();
				whitePen.Dispose();
				blackPen.Dispose();
			}
			else
			{
				Pen borderPen = new Pen(Color.Black);
				grfx.DrawRectangle(borderPen, Rectangle.FromLTRB(this.GetRealXPixel(0), this.GetRealYPixel(0), this.GetRealXPixel(this.editImage.GetLength(0)), this.GetRealYPixel(this.editImage.GetLength(1), panelHeight)));
				borderPen.Dispose();
			}
			
			// Outline the hot spot
			if (this.HotSpot != new Point(-1, -1))
			{
				int left = this.GetRealXPixel(this.HotSpot.X);
				int top = this.GetRealYPixel(this.HotSpot.Y, panelHeight);
				int right = this.GetRealXPixel(this.HotSpot.X + 1);
				int bottom = this.GetRealYPixel(this.HotSpot.Y + 1, panelHeight);
				Pen redPen = new Pen(Color.Red, 2);
				grfx.DrawLine(redPen, left, top, right, top);
				grfx.DrawLine(redPen, left, top, left, bottom);
				grfx.DrawLine(redPen, left, bottom, right, bottom);
				grfx.DrawLine(redPen, right, top, right, bottom);
			}
			
			// Draw the dark lines around where the next edit will take place
			if (this.currentState == this.selectRegionState)
				this.selectRegionState.DrawDarkLinesAroundSelection(grfx);
			else if (this.darkRect != Rectangle.Empty)
			{
				// The highlight is clipped to the image edges in screen pixels, so a brush partly
				// over the border draws only the part on the image. Nothing is drawn when the
				// clipped area is empty.
				int left = Math.Max(this.GetRealXPixel(0), this.GetRealXPixel(this.darkRect.Left));
				int top = Math.Max(this.GetRealYPixel(0, panelHeight), this.GetRealYPixel(this.darkRect.Top, panelHeight));
				int right = Math.Min(this.GetRealXPixel(this.editImage.GetLength(0)), this.GetRealXPixel(this.darkRect.Right));
				int bottom = Math.Min(this.GetRealYPixel(this.editImage.GetLength(1), panelHeight), this.GetRealYPixel(this.darkRect.Bottom, panelHeight));
				if (left < right && top < bottom)
				{
					Pen blackPen = new Pen(Color.Black, 2);
					grfx.DrawLine(blackPen, left, top, right, top);
					grfx.DrawLine(blackPen, left, top, left, bottom);
					grfx.DrawLine(blackPen, left, bottom, right, bottom);
					grfx.DrawLine(blackPen, right, top, right, bottom);
				}
			}
			
			// The band is drawn only when the selection state asks for it and the selection
			// overlaps the image.
			SelectRectangleState srState = this.currentState as SelectRectangleState;
			if (srState != null && srState.ShouldDrawSelectRect)
				if (srState.SelectRect.IntersectsWith(new Rectangle(0, 0, this.editImage.GetLength(0), this.editImage.GetLength(1))))
					this.DrawSelectionRect(srState.SelectRect, grfx);
		}
		#endregion //pMagView_Paint
		
		#region PushToUndoStack

		/// <summary>
		/// A full stack first loses its oldest entry. ToArray lists the newest entry first, so
		/// pushing back everything except the last element keeps the order. With a limit of 3
		/// holding e3 (newest), e2 and e1, the stack is rebuilt as e2 then e3, and the new entry
		/// goes on top.
		/// </summary>
		private void PushToUndoStack(EditInfo ei)
		{
			if (this.maxHistoryLength != -1 && this.undoStack.Count + 1 > this.maxHistoryLength)
			{
				object[] objects = this.undoStack.ToArray();
				this.undoStack.Clear();

				for (int i = objects.Length - 2; i >= 0; i--)
					this.undoStack.Push(objects[i]);
			}
			this.undoStack.Push(ei);
		}
		#endregion //PushToUndoStack

		#region RemoveTransparentPixels

		/// <summary>
		/// Rewrites the bitmap pixel by pixel. It sets the alpha byte to 255 for each pixel whose
		/// whole ARGB value is not 255 and keeps its RGB bits, so transparent cells, stored as
		/// 0x00FFFFFF, come out opaque white.
		/// </summary>
		private static void RemoveTransparentPixels(Bitmap image)
		{
			int[,] matrix = UltraImageEditor.ConvertBitmapToIntMatrix(image);
			for (int i=0; i<image.Width; i++)
			{
				for (int j=0; j<image.Height; j++)
				{
					int originalAlpha = matrix[i, j];
					if (originalAlpha != 255)
						matrix[i, j] = (255 << 24) | (originalAlpha & 0xffffff);
					image.SetPixel(i, j, Color.FromArgb(matrix[i, j]));
				}
			}
		}
		#endregion //RemoveTransparentPixels

		#region ResizeMagViewPanel

		/// <summary>
		/// In auto-fit mode, the panel height is the largest that fits both the control height and,
		/// through aspectRatio, its width, but at least two screen pixels per cell plus one; the
		/// width follows from the ratio. With the default 176 by 168 control and a 16 by 16 image,
		/// the height is min(167, 175) = 167 and the width 166. At a fixed zoom, each side is
		/// (cells + 2) times the zoom, plus 1, so 16 cells at 8 give 145. The panel is then
		/// centred, MagnificationLevelChanged is raised and the panel repainted.
		/// </summary>
		private void ResizeMagViewPanel()
		{
			if (this.editImage != null)
			{
				if (this.autoFitMagnifiedView)
				{
					float tempHeight = Math.Max( Math.Min( this.Height - 1, ( this.Width - 1 ) / this.aspectRatio ), ( this.editImage.GetLength( 1 ) + 2 ) * 2 + 1 );
					this.pMagView.Visible = false;
					this.pMagView.Location = new Point(0, 0);
					this.pMagView.Size = new Size((int)(this.aspectRatio * tempHeight) - 1, (int)tempHeight);
				}
				else
					this.pMagView.Size = new Size((int)((this.editImage.GetLength(0) + 2) * magnificationLevel + 1), (int)((this.editImage.GetLength(1) + 2) * magnificationLevel + 1));
				this.pMagView.Location = new Point(Math.Max(0, (this.Width - this.pMagView.Width) / 2), Math.Max(0, (this.Height - this.pMagView.Height) / 2));
				this.pMagView.Visible = true;

				if (this.MagnificationLevelChanged != null)
					this.MagnificationLevelChanged(this, EventArgs.Empty);

				this.pMagView.Invalidate();
			}
			else
				this.pMagView.Size = new Size(0, 0);
		}
		#endregion //ResizeMagViewPanel

		#region ResizeType
		internal enum ResizeType
		{
			BottomCenter = 0,
			BottomLeftCorner = 1,
			BottomRightCorner = 2,
			LeftCenter = 3,
			RightCenter = 4,
			TopCenter = 5,
			TopLeftCorner = 6,
			TopRightCorner = 7
		}
		#endregion //ResizeType

		#region SetDrawingColors

		/// <summary>
		/// Picks the primary and secondary gradient colours: fore before back for ForeColor, the
		/// reverse for BackColor, and transparent for both with Transparent. Any other type leaves
		/// both at 0.
		/// </summary>
		private void SetDrawingColors(ImageEditColorType type, out int color1, out int color2)
		{
			color1 = 0;
			color2 = 0;
			switch (type)
			{
				default:
					return;
				case ImageEditColorType.BackColor:
					color1 = this.drawingBackColor;
					color2 = this.drawingForeColor;
					break;
				case ImageEditColorType.ForeColor:
					color1 = this.drawingForeColor;
					color2 = this.drawingBackColor;
					break;
				case ImageEditColorType.Transparent:
					color1 = color2 = System.Drawing.Color.Transparent.ToArgb();
					break;
			}
		}

		#endregion //SetDrawingColors

		#endregion //Internal

		#endregion //Methods

		#region DBPanel

		/// <summary>
		/// Double-buffered panel that forwards its key and mouse input to the owning editor. It
		/// adds its own location to mouse coordinates so the editor receives control coordinates,
		/// which GetVirtualPosition converts back.
		/// </summary>
		[ToolboxItem(false)]
		private class DBPanel : System.Windows.Forms.Panel
		{
			public DBPanel()
			{
				this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			}

			protected override bool IsInputKey(Keys keyData)
			{
				// The cast relies on the panel being hosted directly in an UltraImageEditor, as
				// the editor's constructor arranges.
				return ((UltraImageEditor)this.Parent).IsInputKey(keyData);
			}

			protected override void OnKeyDown(KeyEventArgs e)
			{
				((UltraImageEditor)this.Parent).OnKeyDown(e);
			}

			protected override void OnKeyPress(KeyPressEventArgs e)
			{
				((UltraImageEditor)this.Parent).OnKeyPress(e);
			}

			protected override void OnMouseDown(MouseEventArgs e)
			{
				((UltraImageEditor)this.Parent).OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, e.X + this.Location.X, e.Y + this.Location.Y, e.Delta));
			}

			protected override void OnMouseLeave(EventArgs e)
			{
				((UltraImageEditor)this.Parent).OnMouseLeave(e);
			}

			protected override void OnMouseMove(MouseEventArgs e)
			{
				((UltraImageEditor)this.Parent).OnMouseMove(new MouseEventArgs(e.Button, e.Clicks, e.X + this.Location.X, e.Y + this.Location.Y, e.Delta));
			}

			protected override void OnMouseUp(MouseEventArgs e)
			{
				((UltraImageEditor)this.Parent).OnMouseUp(new MouseEventArgs(e.Button, e.Clicks, e.X + this.Location.X, e.Y + this.Location.Y, e.Delta));
			}
		}

		#endregion //DBPanel
	}
}
