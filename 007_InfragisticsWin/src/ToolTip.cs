using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing;
using System.Security;
using Infragistics.Shared;
using System.Security.Permissions;
using Infragistics.Win.AppStyling;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.UltraWinToolTip;

namespace Infragistics.Win
{
	/// <summary>
	/// The ToolTip Class
	/// </summary>
	public class ToolTip : DisposableObject
	{
        internal const string AppStyle_BorderStyle = "ToolTipBorderStyle";
        internal const string AppStyle_LeftMargin = "LeftMargin";
        internal const string AppStyle_RightMargin = "RightMargin";
        internal const string AppStyle_TopMargin = "TopMargin";
        internal const string AppStyle_BottomMargin = "BottomMargin";

		internal const int roundedCorderRadius = 7;
		internal const int defaultToolTipMargin = 1;
		internal const int defaultToolTipMarginVertical = 9;
		internal const int defaultToolTipMarginHorizontal = 10;
		internal const int paddingUnderTitle = 2;
		internal const int paddingAfterTitleImage = 2;

		// max auto pop delay
		internal static int DEFAULT_AUTO_POP_DELAY = 5000;
		private static DefaultableBoolean showAlways = DefaultableBoolean.Default;

        private ToolTipForm form = null;
		private System.Windows.Forms.ToolTip ttp = null;
		private Control  owningControl = null;
		private int autoPopDelay = DEFAULT_AUTO_POP_DELAY;
		private string toolTipText = null;
		private StringFormat stringFormat = null;
		private ToolTipBorderStyle borderStyle = ToolTipBorderStyle.Solid;
		private DefaultableInteger leftMargin;
		private DefaultableInteger rightMargin;
		private DefaultableInteger topMargin;
		private DefaultableInteger bottomMargin;
		private System.Windows.Forms.Timer timer = null;
		private System.Windows.Forms.Timer initialDelayTimer = null;
		private int initialDelay = 0;
		private System.Drawing.Color backColor = SystemColors.Info;
		private System.Drawing.Color foreColor = SystemColors.InfoText;
		private Font toolTipFont = null;

		private EmbeddableEditorRendererControl embeddableEditorRendererControl = null;

		internal LocationAdjustInfo adjustInfo;

		private bool requiredSizeDirty = true;
		private Size lastCalculatedRequiredSize = Size.Empty;
		private bool useAppStyling = true;

		private System.Drawing.Color borderColor = SystemColors.WindowFrame;

		private ToolTipDisplayStyle displayStyle = ToolTipDisplayStyle.Default;
		private ToolTipImage toolTipImage = ToolTipImage.Custom;
		private Infragistics.Win.AppStyling.ComponentRole componentRole;
		private Image customToolTipImage = null;
		private string toolTipTitle = string.Empty;
		private Font titleFont = null;
		private ToolTipMetrics toolTipMetrics = null;
		private StringFormat titleStringFormat = null;
		private AnimatedImageManager.AnimatedImageSynchronizationElement synchElement = null;
		private ResolveToolTipAppearanceCallback appearanceResolutionCallback;
		private ResolveToolTipAppearanceCallback toolTipTitleAppearanceResolutionCallback;
		private Hashtable standardToolTipImagesTable;
		private ToolTipTextStyle toolTipTextStyle;
		private Infragistics.Win.FormattedLinkLabel.FormattedLinkEditor formattedLinkEditor;
		private ToolTipEditorOwner editorOwner;
		
		private double opacity = 1;

		/// <summary>
		/// Indicates whether to display the border of the form using a dropshadow.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool DisplayShadow
		{
			get
			{
				if (this.form == null)
					return false;

				return this.form.DisplayShadow;
			}
			set
			{
				if (this.form != null)
					this.form.DisplayShadow = value;
			}
		}


		/// <summary>
		/// Constructs the ToolTip class on the specified control.
		/// </summary>
		/// <param name="owningControl"></param>
		public ToolTip(Control owningControl) : this(owningControl, null)
		{
		}

		/// <summary>
		/// Constructs the ToolTip class on the specified control.
		/// </summary>
		/// <param name="owningControl"></param>
		/// <param name="componentRole">Reference to the <see cref="Infragistics.Win.AppStyling.ComponentRole"/> associated with the owning component.</param>
		public ToolTip(Control owningControl, Infragistics.Win.AppStyling.ComponentRole componentRole) 
        {   
			// A disposed role is rejected before anything is created.
			if (componentRole != null)
				componentRole.VerifyNotDisposed();

			this.componentRole = componentRole;

            this.CreateForm(owningControl);

            // With no form (for example under restricted permissions or design mode), a standard
            // tooltip with AutomaticDelay 0 carries the text instead.
            if (form == null)
            {
                this.ttp = new System.Windows.Forms.ToolTip();
                this.ttp.AutomaticDelay = 0;
            }
			this.owningControl = owningControl;
            this.Reset();
		}

        private void CreateForm(Control owningControl)
        {
            // Two kinds of form may come back: the extended one when unmanaged code is allowed,
            // the plain one when only window permission is held, or null. With null the class
            // falls back to a System.Windows.Forms.ToolTip (ttp).
            this.form = this.GetNewToolTipForm(owningControl);

            if (this.form != null)
            {
                this.form.Disposed += new EventHandler(this.OnFormDisposed);
                this.form.HandleDestroyed += new EventHandler(this.OnFormHandleDestroyed);

                this.form.AccessibleName = this.ToolTipText;
                this.synchElement = new AnimatedImageManager.AnimatedImageSynchronizationElement(this.form);
            }
        }

		/// <summary>
		/// A handle lost outside a recreate means the window is gone for good. Disposing it lets
		/// OnFormDisposed build a fresh form.
		/// </summary>
		private void OnFormHandleDestroyed(object sender, EventArgs e)
		{
			// Make sure to recreate the tooltip if the handle was destroyed
			// for a reason other than a handle recreation.
			// 
			if ( null != this.form && ! this.form.RecreatingHandle )
			{	
				// The handler is detached first so Dispose's own handle destruction does not
				// re-enter here.
				this.form.HandleDestroyed -= new EventHandler( this.OnFormHandleDestroyed );
				this.form.Dispose( );
			}
		}

        /// <summary>
        /// Once this ToolTip is disposed, no new form is made. Otherwise a replacement is created
        /// at once so the ToolTip keeps working after its window dies.
        /// </summary>
        private void OnFormDisposed(object sender, System.EventArgs e)
        {
            ToolTipForm formToDispose = sender as ToolTipForm;

            formToDispose.Disposed -= new EventHandler(this.OnFormDisposed);

            if (this.Disposed == false)
            {
                // recreate the form
                this.CreateForm(this.owningControl);

                if (this.form != null)
                {
                    // transfer over our tooltip settings
                    this.form.TopMost = formToDispose.TopMost;

                    this.form.DisplayShadow = formToDispose.DisplayShadow;

                    // The saved font is reapplied through the Font setter, which copies it onto
                    // the new form.
                    if (this.form.Font != formToDispose.Font)
                        this.Font = this.toolTipFont;
                }
            }
        }

		private ToolTipForm GetNewToolTipForm(Control owningControl)
		{
			bool hasUnmanagedCode = false;

			try
			{
                // The unmanaged-code permission is asserted where possible before building the
                // extended form. Any failure, including a security check, drops to the plain form.
                System.Security.Permissions.SecurityPermission securityUnmanagedCode = 
                    new System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode);

				if (Utilities.CanAssert)
					securityUnmanagedCode.Assert();

				hasUnmanagedCode = true;

				return this.CreateToolTipFormEx(owningControl);	
			}
			catch
			{
				try
				{
					// The assert must be reverted before trying the plain form, so the second
					// attempt runs under the caller's own permissions.
					if (hasUnmanagedCode)
						CodeAccessPermission.RevertAssert();

					UIPermission permAllWindows = new UIPermission(UIPermissionWindow.AllWindows);
					Utilities.VerifyPermission(permAllWindows);

					return this.CreateToolTipForm( owningControl );
				}
				catch {  }
			}

			return null;
		}

		private ToolTipForm CreateToolTipFormEx( Control owningControl )
		{
			return new ToolTipFormEx( this, owningControl );
		}

		private ToolTipForm CreateToolTipForm( Control owningControl )
		{
			return new ToolTipForm( this, owningControl );
		}
        
		private void DirtyRequiredSize()
		{
			this.requiredSizeDirty = true;
		}
		private bool IsRequiredSizeDirty
		{
			get
			{
				return this.requiredSizeDirty;
			}
		}

		internal void Reset()
		{
			this.ResetAdjustInfo();
		}

		internal void ResetAdjustInfo()
		{
			this.adjustInfo = this.CreateDefaultAdjustInfo();
		}

		private LocationAdjustInfo CreateDefaultAdjustInfo()
		{
			return CreateAdjustInfo( 0, true, true, true, true, Rectangle.Empty, false, false, Point.Empty, SystemInformation.RightAlignedMenus, this.IsBalloon, false );
		}

		/// <summary>
		/// Returns the internal form. This property returns null when design mode is true.
		/// </summary>
		public Control Control
		{
			get
			{
				return (Control)this.form;
			}
		}

		/// <summary>
		/// gets/sets the tooltip text
		/// </summary>
		public string ToolTipText
		{
			get
			{
				return this.toolTipText;
			}
			set
			{
				// Null is stored as empty. An unchanged non-null value returns early without
				// re-layout, but setting null always re-lays out.
				if ( value != null && value.Equals( this.toolTipText ) )
					return;

				this.toolTipText = null != value ? value : string.Empty;

				// The form's accessible name gets the raw value, so it can be null while
				// ToolTipText is empty.
				if ( null != this.form )
					this.form.AccessibleName = value;

				OnPropertyChanged();
			}
		}


		// In design-time environments we cannot be confident that we'll have
		// the proper owner assigned to the tooltip so try to set it first.
		//
		private void EnsureFormOwnerAssigned()
		{
			Control control = this.owningControl;
			if ( null != control && 
				 null != this.form &&
				 !control.IsDisposed && 
				 !control.Disposing &&
				 !this.form.IsDisposed &&
				 !this.form.Disposing )
			{
				Form owner = UltraToolTipManager.GetOwningForm( this.owningControl );

				if ( null != owner && !owner.IsDisposed && !owner.Disposing )
				{
					// Clearing first when the owner differs makes the following assignment a real
					// owner change.
					if ( Utilities.GetOwner( this.form ) != owner )
						this.form.Owner = null;

					// Always assign it in case the form was recreated.
					//
					this.form.Owner = owner;
				}
			}
		}

		/// <summary>
		/// Gets/sets the window that should serve as the owner of this tooltip.
		/// </summary>
		public Form Owner
		{
			get
			{
				if (this.form != null)
					return this.form.Owner;

				return null;
			}
			set
			{
				if (this.form != null)
					this.form.Owner = value;
			}
		}

		/// <summary>
		/// Owner access needs AllWindows permission. A refused permission yields null on get and is
		/// ignored on set, instead of throwing out of a show.
		/// </summary>
		internal Form OwnerInternal
		{
			get
			{
				try
				{
					UIPermission permAllWindows = new UIPermission(UIPermissionWindow.AllWindows);
					permAllWindows.Assert();

					return this.Owner;
				}
				catch ( System.Security.SecurityException ) {}

				return null;
			}
			set
			{
				try
				{
					UIPermission permAllWindows = new UIPermission(UIPermissionWindow.AllWindows);

					if (Utilities.CanAssert)
						permAllWindows.Assert();

					this.Owner = value;
				}
				catch ( System.Security.SecurityException ) {}
			}
		}

		/// <summary>
		/// Gets the control to which this ToolTip is attached.
		/// </summary>
		public Control OwningControl
		{
			get
			{
				return this.owningControl;
			}
		}

		/// <summary>
		/// Gets/Sets the background color of the tooltip.
		/// </summary>
		public System.Drawing.Color BackColor
		{
			get
			{
				return this.backColor;
			}
			set
			{
				this.backColor = value;
			}

		}

		/// <summary>
		/// Gets/Sets the forecolor of the tooltip.
		/// </summary>
		public System.Drawing.Color ForeColor
		{
			get
			{
				return this.foreColor;
			}
			set
			{
				this.foreColor = value;
			}

		}

		/// <summary>
		/// Gets/Sets the border color of the tooltip.
		/// </summary>
		public System.Drawing.Color BorderColor
		{
			get
			{
				return this.borderColor;
			}
			set
			{
				this.borderColor = value;
			}
		}

		/// <summary>
		/// Indicates whether this ToolTip should be displayed above all other windows,
		/// including those in other processes. Default is false.
		/// </summary>
		public bool TopMost
		{
			get
			{
				return this.form != null && this.form.TopMost;
			}
			set
			{
				if (this.form != null)
					this.form.TopMost = value;
			}
		}

		/// <summary>
		/// Any content change drops the cached size and metrics. A visible tip is re-laid out and
		/// repainted at once instead of waiting for the next paint message.
		/// </summary>
		private void OnPropertyChanged()
		{
			this.DirtyRequiredSize();

			// These will need to be resynced.
			//
			this.toolTipMetrics = null;

			if (this.form != null && this.form.Visible)
			{
				this.ReAdjustForm(this.InternalAbsoluteBounds, this.adjustInfo);

				this.form.Invalidate();
				// this is a tooltip so we want to update asap
				this.form.Update();
			}
		}

		internal StringFormat StringFormat
		{
			get
			{
				if (this.stringFormat == null)
				{
					// Created once and shared. Callers that change tab stops must clone it, as
					// CalcLineRect does.
					this.stringFormat = new StringFormat(StringFormatFlags.FitBlackBox | StringFormatFlags.MeasureTrailingSpaces);
					this.stringFormat.Alignment = StringAlignment.Near;
					this.stringFormat.LineAlignment = StringAlignment.Near;
					this.stringFormat.Trimming = StringTrimming.Word;
				}
				return this.stringFormat;
			}
		}


		/// <summary>
		/// Sets all of the margins to the specified value
		/// </summary>
		/// <param name="leftMargin"></param>
		/// <param name="rightMargin"></param>
		/// <param name="topMargin"></param>
		/// <param name="bottomMargin"></param>
		public void SetMargin(int leftMargin, int rightMargin, int topMargin, int bottomMargin)
		{
			// One OnPropertyChanged for all four margins instead of up to four re-layouts. Unlike
			// the single setters, negative values are not rejected here.
			if (this.leftMargin != (DefaultableInteger)leftMargin ||
				this.rightMargin != (DefaultableInteger)rightMargin ||
				this.topMargin != (DefaultableInteger)topMargin ||
			    this.bottomMargin != (DefaultableInteger)bottomMargin)
			{
				this.leftMargin = (DefaultableInteger)leftMargin;
				this.rightMargin = (DefaultableInteger)rightMargin;
				this.topMargin  = (DefaultableInteger)topMargin;
				this.bottomMargin = (DefaultableInteger)bottomMargin;

				this.OnPropertyChanged();
			}
		}

		/// <summary>
		/// Gets / sets the left margin
		/// </summary>
		public int LeftMargin
		{
			// A margin still at Default casts through DefaultableInteger. The effective value
			// comes from the Resolved properties, which fall back by style.
			get
			{
				return (int)this.leftMargin;
			}
			
			set
			{
				if (value < 0)
					throw new System.ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_93"), value, SR.GetString("LE_ArgumentOutOfRangeException_94"));

				if (this.leftMargin != (DefaultableInteger)value)
				{
					this.leftMargin = (DefaultableInteger)value;
					this.OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets / sets the right margin
		/// </summary>
		public int RightMargin
		{
			get
			{
				return (int)this.rightMargin;
			}
			set
			{
                if (value < 0)
                    throw new System.ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_95"), value, SR.GetString("LE_ArgumentOutOfRangeException_96"));

                if (this.rightMargin != (DefaultableInteger)value)
                {
                    this.rightMargin = (DefaultableInteger)value;
                    this.OnPropertyChanged();
                }
			}
		}

		/// <summary>
		/// Gets/ sets the top margin
		/// </summary>
		public int TopMargin
		{
			get
			{
				return (int)this.topMargin;
			}
			set
			{
                if (value < 0)
                    throw new System.ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_97"), value, SR.GetString("LE_ArgumentOutOfRangeException_98"));

                if (this.topMargin != (DefaultableInteger)value)
                {
                    this.topMargin = (DefaultableInteger)value;
                    this.OnPropertyChanged();
                }
			}
		}

		/// <summary>
		/// Gets/Sets the bottom margin
		/// </summary>
		public int BottomMargin
		{
			get
			{
				return (int)this.bottomMargin;
			}
			set
			{
                if (value < 0)
                    throw new System.ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_99"), value, SR.GetString("LE_ArgumentOutOfRangeException_100"));

                if (this.bottomMargin != (DefaultableInteger)value)
                {
                    this.bottomMargin = (DefaultableInteger)value;
                    this.OnPropertyChanged();
                }
			}
		}

		/// <summary>
		/// Gets/Sets the initial delay, in milliseconds, before showing the tooltip.
		/// </summary>
		/// <remarks>
		/// <para class="body">By default this value is set to 0 - meaning that the tooltip is displayed immediately.</para>
		/// </remarks>
		/// <seealso cref="AutoPopDelay"/>
		public int InitialDelay
		{
			get
			{
				return this.initialDelay;
			}
			set
			{
				this.initialDelay = value;
			}
		}
        
		/// <summary>
		/// Gets/Sets the border style for the tooltip.
		/// </summary>
		public ToolTipBorderStyle BorderStyle
		{
			get
			{
				return this.borderStyle;
			}
			set
			{
				this.borderStyle = value;
			}

		}

        /// <summary>
        /// Resolves the border style through app styling. When no role applies, the property's own
        /// value is used.
        /// </summary>
        internal ToolTipBorderStyle BorderStyleUnresolved
		{
			get
			{
				Infragistics.Win.AppStyling.ComponentRole role = this.ComponentRole;

				if ( null == role )
					return this.BorderStyle;

				return (ToolTipBorderStyle)StyleUtilities.CalculateResolvedValue( role,
					role.GetProperty( "ToolTip", AppStyle_BorderStyle ),
					this.BorderStyle,
					ToolTipBorderStyle.Default,
					ToolTipBorderStyle.Default );
			}
		}

		/// <summary>
		/// Get/set the font of the tooltip
		/// </summary>
		public Font Font
		{
			get
			{
				if (this.form != null)
					return this.form.Font;
				else
					return Control.DefaultFont;
			}
			// Nothing is stored without a form, so the getter then reports Control.DefaultFont.
			set
			{
                if ( null == this.form )
                    return;

                if ( this.Font == value )
                    return;

                // A copy is made so the caller keeps ownership of the font passed in. The previous
                // copy is disposed only when it is a different object, and this class disposes the
                // last copy in OnDispose.
                this.form.Font = new Font( value, value.Style );

                if ( null != this.toolTipFont && this.toolTipFont != this.form.Font )
                    this.toolTipFont.Dispose( );

                this.toolTipFont = this.form.Font;
			}
		}

        /// <summary>
		/// Method that fits a specified rectangle on the screen. 
		/// </summary>
		/// <param name="rect">Rectangle to fit</param>
		/// <param name="adjustX">Indicates whether to adjust the location of the rectangle on the x-axis</param>
		/// <param name="adjustY">Indicates whether to adjust the location of the rectangle on the y-axis</param>
		/// <param name="adjustWidth">Indicates whether to adjust the width of the rectangle</param>
		/// <param name="excludeX">Indicates whether to exclude an aread from x-axis collision</param>
		/// <param name="excludeY">indicates whether to exclude an area from y-axis collision</param>
		/// <param name="exclusionRect">Rectangle to use for the collision detection</param>
		/// <param name="isBalloon">Indicates whether the tooltip is a balloon tooltip.</param>
		/// <param name="toolTipMetrics">Tooltip metrics used to resolve the location of the tooltip.</param>
        internal static void  FitRectOnDesktop( ref Rectangle rect, bool adjustX,
			bool adjustY, bool adjustWidth, Rectangle exclusionRect, bool excludeX, bool excludeY, 
			bool isBalloon,
			ToolTipMetrics toolTipMetrics)
		{
			LocationAdjustInfo adjustInfo = CreateAdjustInfo(0, adjustX, adjustY, adjustWidth, true, exclusionRect, excludeX, excludeY, Point.Empty, SystemInformation.RightAlignedMenus, isBalloon, false);
			FitRectOnDesktop( ref rect, adjustInfo, toolTipMetrics );
		}

		/// <summary>
		/// Moves, and sometimes narrows, rect so it stays on one screen and off the exclusion area.
		/// Order matters: X, then Y, then width, then the balloon callout shift. Each later step
		/// works on the rect the earlier steps produced. The method also writes TargetPoint,
		/// CalloutVAlignment and Location back into toolTipMetrics, so callers must pass the
		/// metrics they will paint with.
		/// </summary>
		private static void FitRectOnDesktop( ref Rectangle rect, LocationAdjustInfo adjustInfo, ToolTipMetrics toolTipMetrics )
		{
			Rectangle exclusionRect = adjustInfo.exclusionRect;
			// TargetPoint is reset from the original target on every call. Repeated fits then
			// start from the same point instead of one moved by an earlier balloon fit.
			toolTipMetrics.TargetPoint = adjustInfo.originalTargetLocation;
			Rectangle originalTargetLocationRect = new Rectangle( toolTipMetrics.TargetPoint, Size.Empty );

			// balloons use the target point when there is no exclusion rect
			if ( adjustInfo.isBalloon )
				exclusionRect = adjustInfo.exclusionRect.IsEmpty ? originalTargetLocationRect : adjustInfo.exclusionRect;

			// use the working area if this is not a balloon and the rect we passed in is on the desktop
			Screen screen;
			Rectangle workingArea;
			bool isOnDesktop;
			// With no target location and no balloon, the screen comes from the rect. The
			// taskbar-free working area is used only when the rect already lies inside it;
			// otherwise the full screen bounds are used, so a rect over the taskbar is not pushed
			// off it. Target-based and balloon tips always use the full bounds of the target's
			// screen.
			if ( !adjustInfo.useTargetLocation && ! adjustInfo.isBalloon )
			{
				screen = Utilities.ScreenFromRectangle( rect );
				isOnDesktop = screen.WorkingArea.Contains( rect );
				if ( isOnDesktop )
					workingArea = screen.WorkingArea;
				else
					workingArea = screen.Bounds;
			}
			else
			{
				screen = Utilities.ScreenFromPoint( toolTipMetrics.TargetPoint );
				workingArea = screen.Bounds;
			}

            if ( adjustInfo.adjustX )
			{
				if ( !adjustInfo.isBalloon && adjustInfo.excludeX )
				{
					// The tip jumps to whichever side of the exclusion area it already leans
					// toward. For example, with rect 100..200 and exclusion 150..300, rect.Left <
					// 150, so it moves by -(200-150) and ends at 50..150.
					if (!( Rectangle.Intersect( rect, exclusionRect )).IsEmpty )
					{
						if ( rect.Left < exclusionRect.Left)
							rect.Offset( -(rect.Right - exclusionRect.Left), 0 );
						else
							rect.Offset( (exclusionRect.Right - rect.Left), 0 );
					}
				}

                // After clamping to the right screen edge, the tip may overlap the exclusion area
                // again, so the exclusion step is repeated. If it still spills past the right
                // edge, it is put left of the exclusion area.
                if ( workingArea.Right < rect.Right )
                {
                    rect.Offset( workingArea.Right - rect.Right, 0 );

                    if ( !adjustInfo.isBalloon && adjustInfo.excludeX )
                    {
                        if ( !(Rectangle.Intersect( rect, exclusionRect )).IsEmpty )
                        {
                            if ( rect.Left < exclusionRect.Left )
                                rect.Offset( -(rect.Right - exclusionRect.Left), 0 );
                            else
                                rect.Offset( (exclusionRect.Right - rect.Left), 0 );

                            if (workingArea.Right < rect.Right)
                                rect.Offset( -(rect.Right - exclusionRect.Left), 0 );
                        }
                    }
                }

                if ( workingArea.Left > rect.Left )
                {
                    rect.Offset( workingArea.Left - rect.Left, 0 );

                    if ( ! adjustInfo.isBalloon && adjustInfo.excludeX )
                    {
                        if ( !(Rectangle.Intersect( rect, exclusionRect )).IsEmpty )
                        {
                            if ( rect.Left < exclusionRect.Left )
                                rect.Offset( -(rect.Right - exclusionRect.Left), 0 );
                            else
                                rect.Offset( (exclusionRect.Right - rect.Left), 0 );

                            // If the tooltip still doesn't fit, use the side of the
                            // exclusion rect that has more room.
                            // 
                            if ( workingArea.Left > rect.Left )
                            {
                                // Both spaces are measured in screen pixels from the exclusion
                                // edges. When the left side wins, the tip is clamped to the
                                // screen's left edge, even if that overlaps the exclusion area.
                                // Otherwise it sits flush to the exclusion area's right edge.
                                int spaceLeftOfExclusion = exclusionRect.X - workingArea.X;
                                int spaceRightOfExclusion = workingArea.Right - exclusionRect.Right;

                                if ( spaceLeftOfExclusion > spaceRightOfExclusion )
                                    rect.Offset( workingArea.Left - rect.Left, 0 );
                                else
                                    rect.Offset( exclusionRect.Right - rect.Left, 0 );
                            }
                        }
                    }
                }
			}

			if ( adjustInfo.adjustY )
			{
                // A balloon goes above its target when the target lies above the exclusion bottom,
                // and below it otherwise. It flips to the other side only when that side overflows
                // the screen by more. For example, if it overflows the top by 30 and would
                // overflow the bottom by 10 after flipping, it stays below.
                if ( adjustInfo.isBalloon )
                {
                    if (!Rectangle.Intersect( rect, exclusionRect ).IsEmpty)
                    {
                        Size balloonSize = exclusionRect.Size;
                        
                        // An empty exclusion size means the exclusion rect is just the target
                        // point (see above). Balloons then prefer to sit above the point.
                        if ( balloonSize.IsEmpty || toolTipMetrics.TargetPoint.Y < exclusionRect.Bottom )
                        {
                            rect.Offset( 0, -(rect.Bottom - exclusionRect.Top) );

                            int offsetTop = workingArea.Top - rect.Top;
                            if ( offsetTop > 0 )
                            {
                                rect.Offset( 0, exclusionRect.Bottom - rect.Top );

                                int offsetBottom = rect.Bottom - workingArea.Bottom;
                                if ( offsetBottom > offsetTop )
                                    rect.Offset( 0, -(rect.Bottom - exclusionRect.Top) );
                            }
                        }
                        else
                        {
                            rect.Offset( 0, exclusionRect.Bottom - rect.Top );

                            int offsetBottom = rect.Bottom - workingArea.Bottom;
                            if ( offsetBottom > 0 )
                            {
                                rect.Offset( 0, -(rect.Bottom - exclusionRect.Top) );

                                int offsetTop = workingArea.Top - rect.Top;
                                if ( offsetTop > offsetBottom )
                                    rect.Offset( 0, exclusionRect.Bottom - rect.Top );
                            }
                        }
                    }
                    else
                    {
                        // With no overlap, the balloon is only pulled back on screen. The top fix
                        // is applied first. The bottom fix runs only when the bottom overflow
                        // exceeds the top shift, so a tip taller than the screen keeps its top
                        // edge visible.
                        int offsetTop = workingArea.Top - rect.Top;
                        if ( offsetTop > 0 )
                            rect.Offset( 0, offsetTop );

                        int offsetBottom = (rect.Bottom - workingArea.Bottom);
                        if ( offsetBottom > 0 && offsetBottom > offsetTop )
                            rect.Offset( 0, -offsetBottom );
                    }
                }
                else
                {
				    // Same pattern as the X axis: push off the exclusion area, clamp to the
				    // screen, then re-push. As a last resort the final offset lets the tip overlap
				    // the exclusion area rather than leave the screen.
				    if ( adjustInfo.excludeY )
				    {
					    if (!(Rectangle.Intersect( rect, exclusionRect )).IsEmpty)
					    {
						    if ( rect.Top < exclusionRect.Top)
							    rect.Offset(0, -( rect.Bottom - exclusionRect.Top ) );
						    else
							    rect.Offset(0, exclusionRect.Bottom - rect.Top  );
					    }
				    }

				    if ( workingArea.Bottom < rect.Bottom )
				    {
					    rect.Offset( 0, workingArea.Bottom - rect.Bottom );

                        if ( adjustInfo.excludeY )
                        {
						    if (!(Rectangle.Intersect( rect, exclusionRect )).IsEmpty)
						    {
							    if ( rect.Top < exclusionRect.Top)
								    rect.Offset(0, -( rect.Bottom - exclusionRect.Top ) );
							    else
								    rect.Offset(0, exclusionRect.Bottom - rect.Top  );

							    if ( workingArea.Bottom < rect.Bottom )
								    rect.Offset( 0, -( rect.Bottom - exclusionRect.Top ) );
						    }
                        }
				    }

				    if ( workingArea.Top > rect.Top )
				    {
					    rect.Offset( 0, workingArea.Top - rect.Top );

                        if ( adjustInfo.excludeY )
                        {
						    if (!(Rectangle.Intersect( rect, exclusionRect )).IsEmpty)
						    {
							    if ( rect.Top < exclusionRect.Top)
								    rect.Offset(0, -( rect.Bottom - exclusionRect.Top ) );
							    else
								    rect.Offset(0, exclusionRect.Bottom - rect.Top  );

							    if ( workingArea.Top > rect.Top )
								    rect.Offset( 0, exclusionRect.Bottom - rect.Top );
						    }
                        }
				    }  
                }
			}

			if ( adjustInfo.adjustWidth )
			{
				// Width is capped at the screen width. When the tip straddles the exclusion area's
				// left edge, it loses (screen right − exclusion left) pixels.
				if ( workingArea.Width < rect.Width )
				{
					rect.Width = workingArea.Width;
				}

				if ( !adjustInfo.isBalloon && adjustInfo.excludeX )
				{
					if ( !Rectangle.Intersect( rect, exclusionRect ).IsEmpty &&
						 rect.Left < exclusionRect.Left && rect.Right > exclusionRect.Left )
						rect.Width -= workingArea.Right - exclusionRect.Left;
				}

				// When X may not move, a tip running past the right edge is cut to end at the
				// screen edge. The adjustY test does the same when Y is fixed.
				if ( rect.Right > workingArea.Right && !adjustInfo.adjustX )
					rect.Width = workingArea.Right - rect.Left;

				if ( rect.Right > workingArea.Right && !adjustInfo.adjustY )
					rect.Width = workingArea.Right - rect.Left;
			}

			if ( adjustInfo.isBalloon )
			{
				// The callout points up when the target is at or above the tip's top, and down
				// otherwise. This is decided after the vertical fit, so it reflects the final
				// placement.
				toolTipMetrics.CalloutVAlignment = ( adjustInfo.originalTargetLocation.Y <= rect.Top ) ? ToolTipMetrics.CalloutVAlign.Top : ToolTipMetrics.CalloutVAlign.Bottom;
					
				int minOffsetFromEdge = toolTipMetrics.MinimumCalloutDistanceFromEdge;

				int xoffset;
				// The tip is shifted so the callout sits MinimumCalloutDistanceFromEdge pixels
				// from the left edge, or from the right edge when right-aligned, directly over the
				// target X. For example, with target X 500, rect.X 480 and a minimum of 20,
				// xoffset = 500 − 500 = 0.
				if ( ! adjustInfo.rightAligned )
					xoffset = toolTipMetrics.TargetPoint.X - ( rect.X + minOffsetFromEdge );
				else
					xoffset = toolTipMetrics.TargetPoint.X - ( rect.Right - minOffsetFromEdge );

				rect.Offset( xoffset, 0 );

				// The shift can push the tip off screen. Only the edge it moved toward is clamped,
				// so the callout may then no longer be directly over the target.
				if ( xoffset > 0 )
				{
					if ( workingArea.Right < rect.Right )
						rect.Offset( workingArea.Right - rect.Right, 0 );
				}
				else if ( xoffset < 0 )
				{
					if ( workingArea.Left > rect.Left )
						rect.Offset( workingArea.Left - rect.Left, 0 );
				}

				// The target point is moved onto the tip's top or bottom edge so the callout tail
				// ends at the border facing the target.
				if ( toolTipMetrics.CalloutVAlignment == ToolTipMetrics.CalloutVAlign.Top )
					toolTipMetrics.TargetPoint = new Point( toolTipMetrics.TargetPoint.X, rect.Y );
				else
					toolTipMetrics.TargetPoint = new Point( toolTipMetrics.TargetPoint.X, rect.Bottom );

				toolTipMetrics.Location = rect.Location;
			}
		}

		internal void OnPaint( System.Drawing.Graphics g, Rectangle rect )
		{
		}

		private string[] GetToolTipTextLines()
		{
			return Infragistics.Win.ToolTip.GetTextLines( this.toolTipText );
		}

		internal static int Border 
		{
			get 
			{                
				return 1;
			}
		}

		/// <summary>
		/// factor is +1 to grow from content size to outer size, or −1 to shrink outer to content.
		/// For example, border 2 and margins 1+1 change the width by ±4.
		/// </summary>
		internal void AdjustWidthForBorderAndMargin(ref Rectangle rect, int factor)
		{
			rect.Width += factor * this.TotalBorderWidth;
			rect.Width += factor * (this.RightMarginResolved + this.LeftMarginResolved );
		}

		internal void AdjustHeightForBorderAndMargin(ref Rectangle rect, int factor)
		{
			rect.Height += factor * this.TotalBorderHeight;
			rect.Height += factor * (this.BottomMarginResolved + this.TopMarginResolved);
		}

		/// <summary>
		/// Inflate moves both edges by the border width. The margins are added unevenly (top and
		/// left shift the origin), so opposite margins may differ.
		/// </summary>
		internal void InflateForBorderAndMargin(ref Rectangle rect, int factor)
		{
            UIElementBorderWidths widths = this.CalculateBorderWidths();
			rect.Inflate(factor * widths.Left, factor * widths.Top);

			rect.Y -= factor * this.TopMarginResolved;
			rect.Height += factor * (this.BottomMarginResolved + this.TopMarginResolved);

			rect.X -= factor * this.LeftMarginResolved;
			rect.Width += factor * (this.RightMarginResolved + this.LeftMarginResolved );
		}

		/// <summary>
		/// Widens rect to fit text on one line, or wraps it to the allowed width and grows the
		/// height. On return, rect includes border and margins (and excludedWidth when it fits on
		/// one line). The StringFormat is cloned because tab stops set for this text must not stay
		/// on the shared instance.
		/// </summary>
		private void CalcLineRect(ref Rectangle rect, System.Drawing.Graphics g, string text, LocationAdjustInfo adjustInfo, Font font, int excludedWidth )
		{
			StringFormat vsf = (StringFormat)this.StringFormat.Clone( );

			// If the string format has tabs, we need to set
			// the tab length since the size is also measured
			// using the ending x postion.
			//
			ToolTipMetrics.SetStringFormatTabStops( vsf, g, font, text );

			// Size the tooltip to fit in single a line
			Size size = Size.Ceiling( DrawUtility.MeasureString( g, text, font, new PointF( 0, 0 ), vsf,
				DrawUtility.GetGdiDrawStringFlags( this.OwningControl ) ) );

			// Take into account margins and border.
			// 
			size.Width += this.TotalBorderWidth + this.LeftMarginResolved + this.RightMarginResolved;

			size.Width += excludedWidth;

			Rectangle r = new Rectangle(rect.Location, size);

			// The text already fits in the given rect and under maxWidth, so rect is left
			// unchanged.
			if (rect.Contains(r) && ( adjustInfo.maxWidth <= 0 || r.Width <= adjustInfo.maxWidth ) )
				return;

			Rectangle rect2 = r;

			if ( adjustInfo.maxWidth > 0 && r.Width > adjustInfo.maxWidth )
				rect2.Width = adjustInfo.maxWidth;

			// Fitting on the desktop is what decides the real available width. If the fitted size
			// is unchanged, the single-line layout fits and no wrapping is needed.
			Infragistics.Win.ToolTip.FitRectOnDesktop( ref rect2, adjustInfo, this.ToolTipMetrics );

			if ( r.Size == rect2.Size )
			{
				rect = rect2;
				return;
			}

			//  Break text into lines
			//
			string remainingText = text;
			int charactersFitted = 0;

			// Wrapping is measured inside the content area. Border and margin are removed here and
			// added back after the loop.
			AdjustWidthForBorderAndMargin(ref rect2, -1);

			SizeF rectSize = rect2.Size;
			SizeF remainingSize = rect2.Size;
			// Each pass measures as much text as fits in the remaining height, then gives the
			// leftover text one more line of height ("lWg" height) and grows the total by that
			// amount. The loop ends when all text fits, or when nothing fits (charactersFitted is
			// 0), which stops an endless loop on a width too narrow for one character.
			do  
			{
				int linesFilled;
				SizeF measured = DrawUtility.MeasureString( g, remainingText, font, remainingSize, vsf,
					out charactersFitted, out linesFilled, DrawUtility.GetGdiDrawStringFlags( this.OwningControl ) );
			
				remainingSize.Height -= measured.Height;

				if ( charactersFitted < remainingText.Length )
				{
					remainingText = remainingText.Substring(charactersFitted);

					// We need to compute the height of the the remaining text. To do so, just
					// measure "lWg" since that should cover the ascent and the descent.
					// 
					float remainingHeight = DrawUtility.MeasureString( g, "lWg", font, new PointF(0, 0), vsf,
						DrawUtility.GetGdiDrawStringFlags( this.OwningControl ) ).Height;

					rectSize.Height += remainingHeight - remainingSize.Height;
					remainingSize.Height = remainingHeight;
				}
				else 
					break;
			}
			while (charactersFitted != 0);

			// Now add width back
			//
			AdjustWidthForBorderAndMargin(ref rect2, 1);

			rectSize.Width = rect2.Width;
			rect = new Rectangle(rect2.Location, Size.Ceiling(rectSize));
		}

		private void AdjustDimensions(ref Rectangle rect, System.Drawing.Graphics g, LocationAdjustInfo adjustInfo)
		{
			// Cached size is reused only when the requested rect is not larger than the cached
			// one. The fit runs without width adjustment; if fitting changes the size, the cache
			// is no longer valid and a full measure follows.
			if ( ! this.requiredSizeDirty )
			{
				if ( rect.Size.Width <= this.lastCalculatedRequiredSize.Width &&
					 rect.Size.Height <= this.lastCalculatedRequiredSize.Height )
				{
					rect.Size = this.lastCalculatedRequiredSize;

					LocationAdjustInfo copyOfAdjustInfo = adjustInfo;
					copyOfAdjustInfo.adjustWidth = false;
					Infragistics.Win.ToolTip.FitRectOnDesktop( ref rect, copyOfAdjustInfo, this.ToolTipMetrics );
									
					if ( this.lastCalculatedRequiredSize == rect.Size )
						return;
				}
			}

			// Kept to hold the tip to at least the height it was given.
			Rectangle borderWidthHelper = rect;

			if ( adjustInfo.adjustHeight )
			{
				Rectangle tooltipRect = rect;
				// An empty incoming size means "measure from content". A non-empty one is treated
				// as an outer size, so border and margin are removed first to compare content with
				// content.
				if ( !tooltipRect.Size.IsEmpty )
					AdjustHeightForBorderAndMargin( ref tooltipRect, -1 );

				Size toolTipSize = System.Drawing.Size.Empty;

				if ( null != this.ToolTipText && this.ToolTipText.Length > 0 )
				{
					bool wasToolTipFontCreated = false;
					Font toolTipFont = null;

					try
					{
						toolTipFont = this.GetToolTipFont( false, out wasToolTipFontCreated );

						// Formatted text is measured by the parser. A parse error or an empty
						// result falls through to plain string measuring of the raw text.
						if ( Infragistics.Win.ToolTipTextStyle.Formatted == this.ToolTipTextStyleResolved )
						{
							Exception error;
							ParsedFormattedTextValue parsedFormattedText = ParsedFormattedTextValue.ParseFormattedText( this.ToolTipText, out error );
							if ( null == error )
							{
								AppearanceData appData = new AppearanceData() ;
								toolTipSize = parsedFormattedText.CalcSize( g, toolTipFont, ref appData, 0, DefaultableBoolean.Default, DrawUtility.GetGdiDrawStringFlags( this.form ) );
							}
						}

						if ( toolTipSize.IsEmpty )
							toolTipSize = this.CalcStringSize( this.ToolTipText, g, adjustInfo, toolTipFont );
					}
					finally
					{
						// GetToolTipFont may return the shared form font. Only a font made for
						// appearance or zoom is disposed here.
						if ( wasToolTipFontCreated )
							toolTipFont.Dispose();
					}
				}

				if ( tooltipRect.Width < toolTipSize.Width )
					tooltipRect.Width = toolTipSize.Width;

				if ( toolTipSize.Height > 0 && toolTipSize.Height > tooltipRect.Height )
					tooltipRect.Height = toolTipSize.Height;

				Size titleSize = this.CalcTitleSize( g, adjustInfo );
				
				if ( tooltipRect.Width < titleSize.Width )
					tooltipRect.Width = titleSize.Width;

				// The title stacks above the body. paddingUnderTitle (2 px) is added only when
				// both a title and body text exist. For example, a title of 16 and body of 30 give
				// 48 before border and margins.
				if ( titleSize.Height > 0 )
					tooltipRect.Height += titleSize.Height;
				
				if ( titleSize.Height > 0 && toolTipSize.Height > 0 )
					tooltipRect.Height += Infragistics.Win.ToolTip.paddingUnderTitle;

				this.AdjustHeightForBorderAndMargin(ref tooltipRect, 1);

				// Never make the tooltip smaller than the rect we were given.
				//
				if (tooltipRect.Height < borderWidthHelper.Height)
					tooltipRect.Height = borderWidthHelper.Height;

				rect = tooltipRect;
			}

			LocationAdjustInfo borderWidthHelperAdjustInfo = adjustInfo;
			borderWidthHelperAdjustInfo.adjustWidth = false;

			// For a right-aligned tip at a real target, the tip's right edge is put at the target.
			if ( adjustInfo.rightAligned && ! adjustInfo.originalTargetLocation.IsEmpty )
				rect.X -= rect.Width;

			Infragistics.Win.ToolTip.FitRectOnDesktop( ref rect, borderWidthHelperAdjustInfo, this.ToolTipMetrics );

			// The second fit must not move X again, because the callout-inclusive TotalSize can
			// differ only vertically, and a horizontal shift would break the callout alignment
			// done by the first fit.
			borderWidthHelperAdjustInfo.adjustX = false;

			// Resolve the balloon size for callouts/arrows and shadows.
			//
			this.ToolTipMetrics.BalloonSize = rect.Size;
			rect.Size = this.ToolTipMetrics.TotalSize;

			Infragistics.Win.ToolTip.FitRectOnDesktop( ref rect, borderWidthHelperAdjustInfo, this.ToolTipMetrics );
		}

		/// <summary>
		/// Method that creates the LocationAdjustInfo structure tat can be used to 
		/// position a tooltip on the desktop.
		/// </summary>
		/// <param name="maxWidth">Maximum width of the tooltip (always relative to the left edge).</param>
		/// <param name="adjustX">Indicates whether to adjust the location of the rectangle on the horizontal axis</param>
		/// <param name="adjustY">Indicates whether to adjust the location of the rectangle on the vertical axis</param>
		/// <param name="adjustWidth">Indicates whether to adjust the width of the rectangle</param>
		/// <param name="adjustHeight">Indicates whether to adjust the height of the rectangle to the content</param>
		/// <param name="excludeX">Indicates whether to exclude an aread from x-axis collision</param>
		/// <param name="excludeY">indicates whether to exclude an area from y-axis collision</param>
		/// <param name="exclusionRect">Rectangle to use for the collision detection</param>
		/// <param name="originalTargetLocation">Original location where the tooltip will be positioned.</param>
		/// <param name="rightAligned">Indicates whether the tooltip should be right aligned.</param>
		/// <param name="isBalloon">Indicates whether its a balloon tooltip.</param>
		/// <param name="useTargetLocation">Indicates whether the screen is resolved from the target location.</param>
		/// <returns></returns>
		private static LocationAdjustInfo CreateAdjustInfo( int maxWidth, bool adjustX, bool adjustY, bool adjustWidth, bool adjustHeight,
			Rectangle exclusionRect, bool excludeX, bool excludeY, Point originalTargetLocation, bool rightAligned, 
			bool isBalloon, 
			bool useTargetLocation )
		{	
			LocationAdjustInfo info;
			info.maxWidth = maxWidth;
			info.adjustX = adjustX;
			info.adjustY = adjustY;
			info.adjustWidth = adjustWidth;
			info.adjustHeight = adjustHeight;
			info.exclusionRect = exclusionRect;
			info.excludeX = excludeX;
			info.excludeY = excludeY;
			info.originalTargetLocation = originalTargetLocation;
			info.rightAligned = rightAligned;
			info.isBalloon = isBalloon;
			info.useTargetLocation = useTargetLocation;
			return info;
		}


		/// <summary>
		/// Returns the required <see cref="System.Drawing.Size">size</see> for the ToolTip.
		/// </summary>
		/// <returns>Calculated <see cref="System.Drawing.Size">size</see>.</returns>
		public Size CalcRequiredSize()
		{
			// The result is cached until OnPropertyChanged marks it dirty. Changing colors, fonts
			// via Font or style does not mark it dirty.
			if (!this.requiredSizeDirty)
				return this.lastCalculatedRequiredSize;

			LocationAdjustInfo adjustInfo = this.CreateDefaultAdjustInfo();
			Rectangle screenSize = Rectangle.Empty;

			// The graphics object is retrieved from the form so it is created in
			// the right context.
			// 
			Graphics g = DrawUtility.GetCachedGraphics( this.form );

			this.AdjustDimensions(ref screenSize, g, adjustInfo);

			DrawUtility.ReleaseCachedGraphics( g );

			// The size is measured at an empty rect with default adjust settings, so it is the
			// content size before any placement near a target.
			this.requiredSizeDirty = false;
			this.lastCalculatedRequiredSize = screenSize.Size;

			return screenSize.Size;
		}


		private void ReAdjustForm(Rectangle rect, LocationAdjustInfo adjustInfo)
		{
			if (this.form == null)
				return;

			Graphics g = DrawUtility.GetCachedGraphics(this.form);

			AdjustDimensions(ref rect, g, adjustInfo);

			DrawUtility.ReleaseCachedGraphics(g);
										
			this.InternalAbsoluteBounds = rect;
		}

		/// <summary>
		/// Shows the tooltip. The tooltip position is calculated based on the owning control.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> This overload uses the default alignment based on the RightAlignedMenus setting in SystemInformation. Please refer to the <see cref="Show(bool)"/> for details.</p>
		/// </remarks>
		public void Show()
		{
			this.Show(SystemInformation.RightAlignedMenus);
		}

		/// <summary>
		/// Shows the tooltip right aligned or left aligned from the mouse based on the specified setting. The tooltip position is calculated based on the owning control.
		/// </summary>
		/// <param name="rightAlign">Indicates whether the tooltip should be right aligned.</param>
		public void Show(bool rightAlign)
		{
			Point point = Cursor.Position;

			if (!this.IsBalloon)
			{
				Point offset = NativeWindowMethods.ToolTipOffset;

				// ToolTips appear down and to the right of the mouse position
				// 
				point.Offset(offset.X, offset.Y);
			}
			else
				this.adjustInfo.isBalloon = true;
			
			this.Show(point, rightAlign);
		}


		/// <summary>
		/// Shows the tooltip with the specified location bounds.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> This overload uses the default alignment based on the RightAlignedMenus setting in SystemInformation.</p>
		/// </remarks>
		/// <param name="displayRect">Supplies the coordinates of the element the tooltip is being displayed for</param>
		/// <param name="calculateEmbeddableEditorSize">Flag that indicates whether the <i>displayRect</i> param should be resized to the appropriate size based on the embeddable editor used to display content for the tooltip.</param>
		/// <param name="adjustX">If true, adjust rectangle so its on screen</param>
		/// <param name="adjustY">If true, adjust rectangle so its on screen</param>
		/// <param name="exclusionRect">Area to exclude from tooltip's display area</param>
		/// <param name="excludeX">if true, exclude from x-axis</param>
		/// <param name="excludeY">if true, exclude from y-axis</param>
		/// <param name="editor">An embeddable editor to display in the tooltip</param>
		/// <param name="owner">The embeddable editor owner whose data value to display</param>
		/// <param name="ownerContext">The owner context for retrieving the data value from the owner</param>
		public void Show( Rectangle displayRect, bool calculateEmbeddableEditorSize,
			bool adjustX, bool adjustY,
			Rectangle exclusionRect, bool excludeX, bool excludeY,
			EmbeddableEditorBase editor, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			this.Show( displayRect, calculateEmbeddableEditorSize, adjustX, adjustY, exclusionRect, excludeX, excludeY, editor, owner, ownerContext, SystemInformation.RightAlignedMenus );
		}

		/// <summary>
		/// Shows the tooltip with the specified location bounds and using the specified alignment setting.
		/// </summary>
		/// <param name="displayRect">Supplies the coordinates of the element the tooltip is being displayed for</param>
		/// <param name="calculateEmbeddableEditorSize">Flag that indicates whether the <i>displayRect</i> param should be resized to the appropriate size based on the embeddable editor used to display content for the tooltip.</param>
		/// <param name="adjustX">If true, adjust rectangle so its on screen</param>
		/// <param name="adjustY">If true, adjust rectangle so its on screen</param>
		/// <param name="exclusionRect">Area to exclude from tooltip's display area</param>
		/// <param name="excludeX">if true, exclude from x-axis</param>
		/// <param name="excludeY">if true, exclude from y-axis</param>
		/// <param name="editor">An embeddable editor to display in the tooltip</param>
		/// <param name="owner">The embeddable editor owner whose data value to display</param>
		/// <param name="ownerContext">The owner context for retrieving the data value from the owner</param>
		/// <param name="rightAlign">Right aligned or left aligned from the mouse</param>
		public void Show( Rectangle displayRect, bool calculateEmbeddableEditorSize,
			bool adjustX, bool adjustY,
			Rectangle exclusionRect, bool excludeX, bool excludeY,
			EmbeddableEditorBase editor, EmbeddableEditorOwnerBase owner, object ownerContext, 
			bool rightAlign )
		{
			this.Show( displayRect, calculateEmbeddableEditorSize, adjustX, adjustY, exclusionRect, excludeX, excludeY, editor, owner, ownerContext, rightAlign, 0 );
		}

		/// <summary>
		/// Shows the tooltip with the specified location bounds and using the specified settings.
		/// </summary>
		/// <param name="displayRect">Supplies the coordinates of the element the tooltip is being displayed for</param>
		/// <param name="calculateEmbeddableEditorSize">Flag that indicates whether the <i>displayRect</i> param should be resized to the appropriate size based on the embeddable editor used to display content for the tooltip.</param>
		/// <param name="adjustX">If true, adjust rectangle so its on screen</param>
		/// <param name="adjustY">If true, adjust rectangle so its on screen</param>
		/// <param name="exclusionRect">Area to exclude from tooltip's display area</param>
		/// <param name="excludeX">if true, exclude from x-axis</param>
		/// <param name="excludeY">if true, exclude from y-axis</param>
		/// <param name="editor">An embeddable editor to display in the tooltip</param>
		/// <param name="owner">The embeddable editor owner whose data value to display</param>
		/// <param name="ownerContext">The owner context for retrieving the data value from the owner</param>
		/// <param name="rightAlign">Right aligned or left aligned from the mouse</param>
		/// <param name="maxWidth">Max width of the tooltip (always relative to the left edge)</param>
		public void Show( Rectangle displayRect, bool calculateEmbeddableEditorSize,
			bool adjustX, bool adjustY,
			Rectangle exclusionRect, bool excludeX, bool excludeY,
			EmbeddableEditorBase editor, EmbeddableEditorOwnerBase owner, object ownerContext,
			bool rightAlign, int maxWidth )
		{
			this.ShowHelper( displayRect, calculateEmbeddableEditorSize, adjustX, adjustY,
				exclusionRect, excludeX, excludeY, editor, owner, ownerContext, rightAlign, maxWidth, false );
		}

		/// <summary>
		/// Displays the content through an embeddable editor hosted in a child control on the form.
		/// Both editor and owner must be non-null.
		/// </summary>
		internal void ShowHelper( Rectangle displayRect, bool calculateEmbeddableEditorSize,
			bool adjustX, bool adjustY,
			Rectangle exclusionRect, bool excludeX, bool excludeY,
			EmbeddableEditorBase editor, EmbeddableEditorOwnerBase owner, object ownerContext, bool rightAlign,
			int maxWidth, bool useTargetLocation )
		{
			if ( null == editor )
				throw new ArgumentNullException( SR.GetString( "LE_ArgumentNullException_165" ), SR.GetString( "LE_ArgumentNullException_166" ) );

			if ( null == owner )
				throw new ArgumentNullException( SR.GetString( "LE_ArgumentNullException_67" ), SR.GetString( "LE_ArgumentNullException_167" ) );

			// The control is in design mode in which case there is no tooltip form.
			// Display using the designmode tooltip.
			// 
			if ( null == this.form )
			{
				object val = owner.GetValue( ownerContext );
				string text = editor.DataValueToText( val, owner, ownerContext );
				if ( null == text )
					text = "";

				this.ToolTipText = text;
				this.DelayAndShow();

				return;
			}

			Rectangle rect = displayRect;

			Graphics gr = DrawUtility.GetCachedGraphics( this.form ); 
			Size titleSize = Size.Empty;

			UltraControlBase uce = this.OwningControl as UltraControlBase;
			// Border and margin are scaled by the owning control's zoom so they match the editor's
			// zoomed content size. A non-Ultra owner uses 1.
			float zoomFactor = null != uce ? uce.ZoomFactor : 1;

			try
			{
				// The title width already has border and margins added, so it can be compared
				// directly with the editor's outer width.
				titleSize = this.CalcTitleSize( gr, this.adjustInfo );
				titleSize.Width += this.TotalBorderWidth;
				titleSize.Width += this.LeftMarginResolved + this.RightMarginResolved;
			}
			finally
			{
				DrawUtility.ReleaseCachedGraphics( gr );
			}

			if ( calculateEmbeddableEditorSize || rect.IsEmpty )
			{
				// Figure out the max width for the embeddable editor content.
				// 
				if ( 0 == maxWidth )
				{
					Screen screen = Utilities.ScreenFromRectangle( rect );
					Rectangle workingArea = screen.WorkingArea;
					this.InflateForBorderAndMargin( ref workingArea, -1 );
					maxWidth = workingArea.Width;
				}

				Size size = editor.GetSize( owner, ownerContext, true, true, false, maxWidth, true );
				size.Width += Utilities.GetZoomedValue( this.TotalBorderWidth, zoomFactor, false );
				size.Height += Utilities.GetZoomedValue( this.TotalBorderHeight, zoomFactor, false );
				size.Width += Utilities.GetZoomedValue( this.LeftMarginResolved + this.RightMarginResolved, zoomFactor, false );
				size.Height += Utilities.GetZoomedValue( this.TopMarginResolved + this.BottomMarginResolved, zoomFactor, false );

				size.Width = Math.Max( size.Width, titleSize.Width );

				if ( rect.Width < size.Width )
					rect.Width = size.Width;
				if ( rect.Height < size.Height )
					rect.Height = size.Height;

				// For right alignment, the right edge is put at the display rect's X before the
				// title and callout are added.
				if ( rightAlign )
					rect.X -= rect.Width;
			}

			// The title height is added even when the size came from the caller, because the
			// editor is placed below the title.
			rect.Height += titleSize.Height;
			this.ToolTipMetrics.BalloonSize = rect.Size;
			rect.Size = this.ToolTipMetrics.TotalSize;

			// Pass the maxWidth for the fotmatted link label to display.
			// 
			LocationAdjustInfo adjustInfo = CreateAdjustInfo( maxWidth, adjustX, adjustY, true, true,
				exclusionRect, excludeX, excludeY, displayRect.Location, rightAlign, this.IsBalloon, useTargetLocation );
			Infragistics.Win.ToolTip.FitRectOnDesktop( ref rect, adjustInfo, this.ToolTipMetrics );

			this.InternalAbsoluteBounds = rect;

			if ( null == this.embeddableEditorRendererControl || this.embeddableEditorRendererControl.IsDisposed )
			{
				// The extended renderer needs the unmanaged-code permission. Any failure leaves
				// the plain renderer to be created below.
				try
				{
					SecurityPermission security = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );

					if (Utilities.CanAssert)
						security.Assert();

					this.embeddableEditorRendererControl = Infragistics.Win.ToolTip.GetRendererControlEx( );

					CodeAccessPermission.RevertAssert();
				}
				catch
				{}

				if ( null == this.embeddableEditorRendererControl || this.embeddableEditorRendererControl.IsDisposed )
				{
					this.embeddableEditorRendererControl = new EmbeddableEditorRendererControl();
				}
			}

			this.embeddableEditorRendererControl.Initialize( editor, owner, ownerContext );

			// The renderer is reused across shows and added only once. Text-only shows remove it
			// again through RemoveEmbeddableEditorRendererControl.
			if ( ! this.form.Contains( this.embeddableEditorRendererControl ) )
				this.form.Controls.Add( this.embeddableEditorRendererControl );

			// The embedded editor only covers the part below the tooltip title.
			// 
			Rectangle embeddableEditorRendererControlRect = this.toolTipMetrics.ContentRect;
			embeddableEditorRendererControlRect.Y += titleSize.Height;
			embeddableEditorRendererControlRect.Height -= titleSize.Height;

			// SetBounds also performs the layout of the control.
			// 
            Rectangle embeddableEditorBounds = embeddableEditorRendererControlRect;
			this.embeddableEditorRendererControl.SetBounds( embeddableEditorBounds.X, embeddableEditorBounds.Y, embeddableEditorBounds.Width, embeddableEditorBounds.Height );

			this.embeddableEditorRendererControl.Visible = true;

			// Bounds are set again after the child is laid out, so the form ends at the fitted
			// rect.
			this.InternalAbsoluteBounds = rect;
			
			this.DelayAndShow();
		}

		private static EmbeddableEditorRendererControl GetRendererControlEx()
		{
			return new EmbeddableEditorRendererControlEx();
		}

		/// <summary>
		/// Shows the tooltip for the specified area.
		/// </summary>
		/// <param name="displayRect">Better definition of the element the tooltip is being displayed for (sort of like an explanation for why you want to draw tooltip at this location)</param>
		/// <param name="maxWidth">Max width of the tooltip (always relative to the left edge)</param>
		/// <param name="adjustX">If true, adjust rectangle so its on screen</param>
		/// <param name="adjustY">If true, adjust rectangle so its on screen</param>
		/// <param name="adjustWidth">If true, adjust rectangle so its on screen</param>
		/// <param name="exclusionRect">Area to exclude from tooltip's display area</param>
		/// <param name="excludeX">if true, exclude from x-axis</param>
		/// <param name="excludeY">if true, exclude from y-axis</param>
        /// <remarks>
		/// <p class="note"><b>Note:</b> This overload uses the default alignment based on the RightAlignedMenus setting in SystemInformation.</p>
		/// </remarks>
		public void Show( Rectangle displayRect, int maxWidth,
			bool adjustX, bool adjustY, bool adjustWidth,
			Rectangle exclusionRect, bool excludeX, bool excludeY )
		{
			this.Show( displayRect, maxWidth, adjustX, adjustY, adjustWidth, exclusionRect, excludeX, excludeY, Point.Empty, SystemInformation.RightAlignedMenus );
		}

		/// <summary>
		/// Shows the tooltip for the specified area using the specified alignment settings.
		/// </summary>
		/// <param name="displayRect">Better definition of the element the tooltip is being displayed for (sort of like an explanation for why you want to draw tooltip at this location)</param>
		/// <param name="maxWidth">Max width of the tooltip (always relative to the left edge)</param>
		/// <param name="adjustX">If true, adjust rectangle so its on screen</param>
		/// <param name="adjustY">If true, adjust rectangle so its on screen</param>
		/// <param name="adjustWidth">If true, adjust rectangle so its on screen</param>
		/// <param name="exclusionRect">Area to exclude from tooltip's display area</param>
		/// <param name="excludeX">if true, exclude from x-axis</param>
		/// <param name="excludeY">if true, exclude from y-axis</param>
		/// <param name="targetPoint">The point the tooltip is targeting</param>
		/// <param name="rightAlign">Right aligned or left aligned from the mouse</param>
		public void Show( Rectangle displayRect, int maxWidth,
			bool adjustX, bool adjustY, bool adjustWidth,
			Rectangle exclusionRect, bool excludeX, bool excludeY,
			System.Drawing.Point targetPoint, bool rightAlign )
		{
			this.ShowHelper( displayRect, maxWidth, adjustX, adjustY, adjustWidth, true, exclusionRect, excludeX, excludeY, targetPoint, rightAlign, false );
		}

		private void ShowHelper( Rectangle displayRect, int maxWidth,
			bool adjustX, bool adjustY, bool adjustWidth, bool adjustHeight,
			Rectangle exclusionRect, bool excludeX, bool excludeY,
			Point targetPoint, bool rightAlign, bool useTargetLocation )
		{
			// Formatted text is handed to the editor path. The adjustWidth flag is passed as
			// calculateEmbeddableEditorSize there, and adjustHeight is not used on that path.
			if ( Infragistics.Win.ToolTipTextStyle.Formatted == this.ToolTipTextStyleResolved )
			{
				// Formatted text is displayed using the formatted link editor.
				// 
				this.ShowHelper( displayRect, adjustWidth, adjustX, adjustY,
					exclusionRect, excludeX, excludeY, this.FormattedLinkEditor, this.EditorOwner, this,
					rightAlign, maxWidth, useTargetLocation );

				return;
			}
			else
			{
				this.RemoveEmbeddableEditorRendererControl( );

                this.adjustInfo = CreateAdjustInfo( maxWidth, adjustX, adjustY, adjustWidth, adjustHeight,
                    exclusionRect, excludeX, excludeY,
                    targetPoint, rightAlign, this.IsBalloon, useTargetLocation );
			}

			// Uses the adjust settings stored in the field, so later property changes re-lay out
			// with the same placement rules.
			this.ReAdjustForm(displayRect, this.adjustInfo);

			this.DelayAndShow();
		}


		/// <summary>
		/// Shows the tooltip for the specified area.
		/// </summary>
		/// <param name="displayLocation">Better definition of the element the tooltip is being displayed for (sort of like an explanation for why you want to draw tooltip at this location)</param>
		/// <param name="maxWidth">Max width of the tooltip (always relative to the left edge)</param>
		/// <param name="adjustX">If true, adjust rectangle so its on screen</param>
		/// <param name="adjustY">If true, adjust rectangle so its on screen</param>
		/// <param name="adjustWidth">If true, adjust rectangle so its on screen</param>
		/// <param name="exclusionRect">Area to exclude from tooltip's display area</param>
		/// <param name="excludeX">if true, exclude from x-axis</param>
		/// <param name="excludeY">if true, exclude from y-axis</param>
        /// <remarks>
		/// <p class="note"><b>Note:</b> This overload uses the default alignment based on the RightAlignedMenus setting in SystemInformation.</p>
		/// </remarks>
		public void Show(Point displayLocation, int maxWidth, 
				bool adjustX, bool adjustY, bool adjustWidth, 
				Rectangle exclusionRect, bool excludeX, bool excludeY)
		{
			this.Show(displayLocation, maxWidth, adjustX, adjustY, adjustWidth, exclusionRect, excludeX, 
						excludeY, SystemInformation.RightAlignedMenus);
		}

		/// <summary>
		/// Shows the tooltip for the specified area using the specified alignment settings.
		/// </summary>
		/// <param name="displayLocation">Better definition of the element the tooltip is being displayed for (sort of like an explanation for why you want to draw tooltip at this location)</param>
		/// <param name="maxWidth">Max width of the tooltip (always relative to the left edge)</param>
		/// <param name="adjustX">If true, adjust rectangle so its on screen</param>
		/// <param name="adjustY">If true, adjust rectangle so its on screen</param>
		/// <param name="adjustWidth">If true, adjust rectangle so its on screen</param>
		/// <param name="exclusionRect">Area to exclude from tooltip's display area</param>
		/// <param name="excludeX">if true, exclude from x-axis</param>
		/// <param name="excludeY">if true, exclude from y-axis</param>
		/// <param name="rightAlign">Right aligned or left aligned from the mouse</param>
		public void Show(Point displayLocation, int maxWidth, 
			bool adjustX, bool adjustY, bool adjustWidth, 
			Rectangle exclusionRect, bool excludeX, bool excludeY, bool rightAlign)
		{
			// A point show passes useTargetLocation true, so the screen is picked from the point
			// rather than from the empty rect.
			this.ShowHelper( new Rectangle( displayLocation, Size.Empty ), maxWidth, adjustX, adjustY, adjustWidth, true, 
				exclusionRect, excludeX, excludeY, displayLocation, rightAlign, true );
		}

		private Rectangle InternalAbsoluteBounds
		{
			get
			{
				if ( null == this.form )
					return System.Drawing.Rectangle.Empty;

				return this.form.Bounds;
			}
			set
			{
                if ( null != this.form )
					this.form.Bounds = value;
			}
		}

		/// <summary>
		/// Displays the tooltip in a non-activating fashion
		/// </summary>
		private void DelayAndShow()
		{
			// Only show the tooltip when the application is active unless the
			// control is in design mode or on the active form.
			//
            if ( !this.ShowAlwaysResolved && null == Utilities.ActiveForm )
            {
                bool isInDesignMode = null != this.owningControl && null != this.owningControl.Site && this.owningControl.Site.DesignMode;
                bool owningControlIsOnActiveForm = null != this.owningControl && Utilities.IsControlOnActiveForm( this.owningControl );

                if ( !isInDesignMode && !owningControlIsOnActiveForm )
                    return;
            }

            this.EnsureFormOwnerAssigned();

			if (this.InitialDelay == 0)
			{
				if (this.form == null)
				{	
					this.ShowNoActivate();
				}
				else
				{   
					// Showing can let the window manager move the form. The fitted bounds are
					// restored so the tip stays where the fit placed it.
					Rectangle	originalBounds = this.InternalAbsoluteBounds;

					this.ShowNoActivate();

					// Reset the bounds otherwise we can end up showing
					// a tooltip in a screen coordinate area off screen
					//
					if (originalBounds != this.InternalAbsoluteBounds)
						this.InternalAbsoluteBounds = originalBounds;
				}
			}
			else
			{
				// One timer is made lazily and reused. Restarting it on each call means only the
				// last show request, after a full InitialDelay, appears.
				if (this.initialDelayTimer == null)
				{
					this.initialDelayTimer = Utilities.CreateTimer();
					this.initialDelayTimer.Tick += new EventHandler(this.InitialDelayExpired);
				}
				if (this.initialDelayTimer.Enabled)
					this.initialDelayTimer.Enabled = false;

				this.initialDelayTimer.Interval = this.InitialDelay;
				this.initialDelayTimer.Enabled = true;
			}
		}

		private void InitialDelayExpired(object source, EventArgs e)
		{
			// A tick after Hide or after a restart has already disabled the timer is ignored.
			if (this.initialDelayTimer.Enabled == false)
				return;

			this.initialDelayTimer.Enabled = false;

			// The control may be disposed before the timer expires
			//
			if (this.Control != null && this.Control.IsDisposed)
				return;

			this.ShowNoActivate();
		}

		/// <summary>
		/// Used to display the tooltip without activating it.
		/// </summary>
		internal void ShowNoActivate()
		{
			// The auto-pop timer starts before the window is shown, so the visible time is at most
			// AutoPopDelay.
			StartAutoPopTimer();
			
			// Set the region before the form is made visible.
			//
			try
			{
				if ( this.form != null && this.form.IsHandleCreated )
				{
					// Balloon, Office2007 and WindowsVista shapes need a window region for the
					// callout and rounded corners. Other styles clear any region left from an
					// earlier style. This is done before showing, to avoid a rectangular flash.
					if (this.IsBalloon || this.IsOffice2007 || this.IsWindowsVista )
					{
						this.form.Region = this.toolTipMetrics.GetToolTipRegion();
					}
					else
						// Reset existing region.
						// 
						this.form.Region = null;
				}
			}
			catch ( System.Security.SecurityException )
			{
			}

			try
			{
				this.NativeShowWindow( );
			}
			catch( Exception )
			{
				this.VerifyFormNotDisposed( );

                if ( null != this.form )
                    if ( this.form.IsDisposed || this.form.Disposing )
                        return;

				try
				{
					if ( null != this.form )
					{
						this.form.Visible = true;

						try
						{
							UIPermission uiP = new UIPermission( UIPermissionWindow.AllWindows );

							if (Utilities.CanAssert)
								uiP.Assert();

							Control owningForm = (null != this.Owner) ? this.Owner : this.Control.FindForm( );
							
							CodeAccessPermission.RevertAssert();

							if ( null != owningForm )
							{
								try
								{
									Utilities.FocusControl( owningForm );
								}
								catch
								{
								}
							}
						}
						catch ( System.Security.SecurityException )
						{
							ttp.SetToolTip( owningControl, this.ToolTipText );
						}
					}
					else
					{
						ttp.SetToolTip( owningControl, this.ToolTipText );
					}
				}
				catch
				{
				}
			}

			// Raised even when showing failed and was swallowed above.
			this.OnToolTipDisplayed( EventArgs.Empty );
		}

		private void NativeShowWindow( )
		{
			// The flags are the standard SetWindowPos values: no size (0x0001), no move (0x0002),
			// no activate (0x0010), show window (0x0040), no owner z-order (0x0200) and no
			// WM_WINDOWPOSCHANGING (0x0400). The window is raised to topmost and shown at its
			// current bounds without taking focus from the owning form.
			NativeWindowMethods.SetWindowPos( this.form.Handle, NativeWindowMethods.HWND_TOPMOST, 0, 0, 0, 0, 
				0x0001 | 0x0002 | 0x0010 | 0x0040 | 0x0200 | 0x0400 );

			// Visible is set after the native call so the form's own state agrees that it is
			// shown.
			this.form.Visible = true; 
		}

		/// <summary>
		/// Shows the tooltip for the specified area
		/// </summary>
		/// <param name="displayRect">Definition of the element the tooltip is being displayed for
		/// (sort of like an explanation for why you want to draw tooltip at this location). 
		/// It will be adjusted so the width and height will make sure the tooltip fits ok.</param>
		public void Show(Rectangle displayRect)
		{
			this.Show( displayRect, true );
		}

		/// <summary>
		/// Shows the tolltip for the specified area.
		/// </summary>
		/// <param name="displayRect">Definition of the element the tooltip is being displayed for
		/// (sort of like an explanation for why you want to draw tooltip at this location). 
		/// It will be adjusted so the width and height will make sure the tooltip fits ok.</param>
		/// <param name="adjustHeight">Indicates whether to adjust the height of the
		/// tooltip to be enough to accomodate the tooltip text.</param>
		public void Show(Rectangle displayRect, bool adjustHeight)
		{   
			if ( Infragistics.Win.ToolTipTextStyle.Formatted == this.ToolTipTextStyleResolved )
			{
                this.Show( displayRect, true, false, false, System.Drawing.Rectangle.Empty, false, false, this.FormattedLinkEditor, this.EditorOwner, this );

				return;
			}
			else
			{
				this.RemoveEmbeddableEditorRendererControl( );

				// displayRect.Width is used as maxWidth and no placement adjustment is made, so
				// the tip keeps the caller's location and only its height follows the text.
				this.adjustInfo = CreateAdjustInfo( displayRect.Width, false, false, false, adjustHeight,
					new Rectangle( 0, 0, 0, 0 ), false, false,
					Point.Empty, SystemInformation.RightAlignedMenus, this.IsBalloon, false );

				this.ReAdjustForm(displayRect, this.adjustInfo);

				this.DelayAndShow();
			}
		}

		/// <summary>
		/// Shows the tooltip for the specific coordinates using the default alignment based on the RightAlignedMenus setting in SystemInformation
		/// </summary>
		/// <param name="displayLocation">Definition of the element the tooltip is being displaylayed for
		/// (sort of like an explanation for why you want to draw tooltip at this location).
		/// It will be adjusted so the width and height will make sure the tooltip fits ok.</param>
		public void Show(System.Drawing.Point displayLocation)
		{
			this.Show(displayLocation, SystemInformation.RightAlignedMenus);
		}

        /// <summary>
        /// Shows the tooltip for the specific coordinates.
        /// </summary>
        /// <param name="displayLocation">Definition of the element the tooltip is being displayed for
        /// (sort of like an explanation for why you want to draw tooltip at this location).
        /// It will be adjusted so the width and height will make sure the tooltip fits ok.</param>
        /// <param name="rightAlign">Right aligned or left aligned from the mouse</param>
        public void Show( System.Drawing.Point displayLocation, bool rightAlign )
		{
			if ( Infragistics.Win.ToolTipTextStyle.Formatted == this.ToolTipTextStyleResolved )
			{
				Rectangle displayRect = new Rectangle( displayLocation, Size.Empty );
				this.Show( displayRect, true, false, false, System.Drawing.Rectangle.Empty, false, false, this.FormattedLinkEditor, this.EditorOwner, this, rightAlign );

				return;
			}
			else
			{
				this.RemoveEmbeddableEditorRendererControl( );

				// A point show allows full adjustment and picks the screen from the point. Balloon
				// style is read from DisplayStyleResolved here, not from IsBalloon.
				this.adjustInfo = CreateAdjustInfo( 0, true, true, true, true, Rectangle.Empty, false, false,
					displayLocation, rightAlign, this.DisplayStyleResolved == ToolTipDisplayStyle.BalloonTip, true );

				this.ReAdjustForm( new Rectangle( displayLocation, Size.Empty ), this.adjustInfo );

				this.DelayAndShow();
			}
		}

		private void RemoveEmbeddableEditorRendererControl()
		{
			if ( null != this.embeddableEditorRendererControl )
			{
				this.embeddableEditorRendererControl.Visible = false;

				if ( null != this.form && this.form.Controls.Contains( this.embeddableEditorRendererControl ) )
					this.form.Controls.Remove( this.embeddableEditorRendererControl );
			}
		}

		/// <summary>
		/// Allows you to manually hide the tooltip.
		/// </summary>
		public void Hide()
		{
			// Without a form only the fallback tooltip is cleared. Its timers never exist in that
			// case.
			if (this.form == null)
			{
				this.ttp.RemoveAll();
				return;
			}            
            // Both timers are stopped so a pending delayed show or auto-pop cannot reopen or
            // rehide the tip after a manual hide.
            form.Hide();
			RemoveEmbeddableEditorRendererControl();

			if (this.timer != null)
				this.timer.Enabled = false;
			if (this.initialDelayTimer != null)
				this.initialDelayTimer.Enabled = false;
		}

		/// <summary>
		/// Gets/Sets the delay in milliseconds before a tooltip is hidden. To disable auto pop set this to 0
		/// </summary>
		public int AutoPopDelay
		{
			get
			{
				return this.autoPopDelay;
			}
			set
			{
				this.autoPopDelay = value;
			}
		}

		private void StartAutoPopTimer()
		{
			// An AutoPopDelay of 0 leaves the tip up until Hide is called.
			if (this.AutoPopDelay == 0)
				return;

			if (this.timer == null)
			{
				this.timer = Utilities.CreateTimer();
				this.timer.Tick += new EventHandler(this.AutoPopTimeOut);
			}
			if (this.timer.Enabled)
				this.timer.Enabled = false;

			this.timer.Interval = this.AutoPopDelay;
			this.timer.Enabled = true;
		}

		private void AutoPopTimeOut(object source, EventArgs e)
		{
			this.timer.Enabled = false;
			this.Hide();
		}

		/// <summary>
		/// Method for cleaning-up resources
		/// </summary>
		protected override void OnDispose()
		{
			// Timers are stopped and unhooked before disposal so no tick reaches a disposed
			// object.
			if (this.timer != null)
			{
				this.timer.Enabled = false;
				this.timer.Tick -= new EventHandler(AutoPopTimeOut);
				this.timer.Dispose();
			}

			if ( null != this.embeddableEditorRendererControl )
			{	
				if ( null != this.form && this.form.Controls.Contains( this.embeddableEditorRendererControl ) )
					this.form.Controls.Remove( this.embeddableEditorRendererControl );

				this.embeddableEditorRendererControl.Dispose();
				this.embeddableEditorRendererControl = null;
			}

			// Disposing the form runs OnFormDisposed, which skips recreation because this object
			// is already marked disposed.
			if (this.form != null)
				this.form.Dispose();

			if (this.ttp != null)
			{
				this.ttp.Dispose();
				this.ttp = null;
			}

			if (this.initialDelayTimer != null)
			{
				this.initialDelayTimer.Enabled = false;
				this.initialDelayTimer.Tick -= new EventHandler(this.InitialDelayExpired);
				this.initialDelayTimer.Dispose();
			}

			if (this.toolTipFont != null)
				this.toolTipFont.Dispose();

			if ( this.titleFont != null )
				this.titleFont.Dispose();

			if (this.standardToolTipImagesTable != null)
			{
				// Keys are copied first because the table is changed while iterating. The standard
				// images were loaded here, so they are disposed here. Custom images belong to the
				// caller and are not touched.
				ToolTipImage[] images = new ToolTipImage[this.standardToolTipImagesTable.Keys.Count];

				this.standardToolTipImagesTable.Keys.CopyTo(images, 0);

				foreach(ToolTipImage image in images)
				{
					Image img = this.standardToolTipImagesTable[image] as Image;
					if (img != null)
						img.Dispose();

					this.standardToolTipImagesTable.Remove(image);
				}
			}

			if (this.stringFormat != null)
			{
				this.stringFormat.Dispose();
				this.stringFormat = null;
			}
			if (this.titleStringFormat != null)
			{
				this.titleStringFormat.Dispose();
				this.titleStringFormat = null;
			}

			if ( null != this.formattedLinkEditor )
				((DisposableObject)this.formattedLinkEditor).Dispose( );

			// Need to dispose of the synchronization element.
			//
			if ( null != this.synchElement )
			{
				this.synchElement.Dispose( );
				this.synchElement = null;
			}
		}

		private void VerifyFormNotDisposed()
		{
		}

		/// <summary>
		/// Gets a boolean value indicating if the tooltip is being displayed or not.
		/// </summary>
		public bool IsVisible
		{
			get
			{
				return this.form != null && this.form.Visible;
			}
		}

		/// <summary>
		/// Gets/sets the tooltip image.
		/// </summary>
		public ToolTipImage ToolTipImage
		{
			get
			{
				return this.toolTipImage;
			}
			set
			{
				if ( this.toolTipImage != value )
				{
					this.toolTipImage = value;

					this.OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets/sets the tooltip title.
		/// </summary>
		public string ToolTipTitle
		{
			get
			{
				return this.toolTipTitle;
			}
			set
			{
				// Null is stored as empty, so the title can always be tested with Length.
				if ( this.toolTipTitle != value )
				{
					// Don't allow null.
					// 
					if ( null != value )
						this.toolTipTitle = value;
					else
						this.toolTipTitle = string.Empty;

					this.OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets/sets the custom tooltip image. This property is used only when ToolTipImage is set to ToolTipImage.Custom.
		/// </summary>
		public System.Drawing.Image CustomToolTipImage
		{
			get
			{
				return this.customToolTipImage;
			}
			set
			{
				if ( this.customToolTipImage != value )
				{
					this.customToolTipImage = value;

					// A custom image affects layout only while ToolTipImage is Custom.
					if ( this.toolTipImage == ToolTipImage.Custom )
						this.OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets / sets the title font of the tooltip
		/// </summary>
		public Font TitleFont
		{
			get
			{
				// A bold copy of Font is created once and cached. If it cannot be created, the
				// shared Font is returned uncached.
				if ( null != this.titleFont )
					return this.titleFont;

				AppearanceData fontData = new AppearanceData();
				fontData.FontData.Bold = DefaultableBoolean.True;

				Font font = fontData.CreateFont( this.Font );

				if ( null == font )
					return this.Font;

				this.titleFont = font;

				return this.titleFont;
			}
			set
			{
				if ( value != this.titleFont )
				{
					Font oldTitleFont = this.titleFont;

                    // Make sure to copy the style and not just the original font
					this.titleFont = new Font( value, value.Style );

					if ( this.titleFont != oldTitleFont && null != oldTitleFont )
						oldTitleFont.Dispose( );
				}
			}
		}

		/// <summary>
		/// Gets/Sets the tooltip style used to display tooltips.
		/// </summary>
		public ToolTipDisplayStyle DisplayStyle
		{
			get
			{
				return this.displayStyle;
			}
			set
			{
				this.displayStyle = value;
			}
		}
		
		/// <summary>
		/// Returns the resloved tooltip display style. If DisplayStyle is Default, then this property returns Standard.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public ToolTipDisplayStyle DisplayStyleResolved
		{
			get
			{
				return ToolTipDisplayStyle.Default == this.DisplayStyle ? ToolTipDisplayStyle.Standard : this.DisplayStyle;
			}
		}

		internal bool IsBalloon
		{
			get
			{
				return ToolTipDisplayStyle.BalloonTip == this.DisplayStyleResolved;
			}
		}

		/// <summary>
		/// Order: the explicit value, then app styling. Then, if still Default, 1 px for normal
		/// tips, or 10 px horizontal and 9 px vertical for balloons, to leave room for the rounded
		/// shape.
		/// </summary>
		internal int LeftMarginResolved
		{
			get
			{
				DefaultableInteger val = this.leftMargin;
				Infragistics.Win.AppStyling.ComponentRole role = this.ComponentRole;

				val = (DefaultableInteger) StyleUtilities.CalculateResolvedValue(role, 
					StyleUtilities.GetPropertyValue(role, "ToolTip", ToolTip.AppStyle_LeftMargin), 
					val, 
					DefaultableInteger.Default,
					DefaultableInteger.Default);

				if (!val.IsDefault)
					return (int)val;

				if (!this.IsBalloon)
                    return defaultToolTipMargin;

                return defaultToolTipMarginHorizontal;
			}
		}

		internal int RightMarginResolved
		{
			get
			{
				DefaultableInteger val = this.rightMargin;
				Infragistics.Win.AppStyling.ComponentRole role = this.ComponentRole;

				val = (DefaultableInteger) StyleUtilities.CalculateResolvedValue(role, 
					StyleUtilities.GetPropertyValue(role, "ToolTip", ToolTip.AppStyle_RightMargin), 
					val, 
					DefaultableInteger.Default,
					DefaultableInteger.Default);

				if (!val.IsDefault)
					return (int)val;

				if (!this.IsBalloon)
					return defaultToolTipMargin;

				return defaultToolTipMarginHorizontal;
			}
		}

		internal int TopMarginResolved
		{
			get
			{
				DefaultableInteger val = this.topMargin;
				Infragistics.Win.AppStyling.ComponentRole role = this.ComponentRole;

				val = (DefaultableInteger) StyleUtilities.CalculateResolvedValue(role, 
					StyleUtilities.GetPropertyValue(role, "ToolTip", ToolTip.AppStyle_TopMargin), 
					val, 
					DefaultableInteger.Default,
					DefaultableInteger.Default);

				if (!val.IsDefault)
					return (int)val;

				if (!this.IsBalloon)
                    return defaultToolTipMargin;

				return defaultToolTipMarginVertical;
			}
		}

		internal int BottomMarginResolved
		{
			get
			{
				DefaultableInteger val = this.bottomMargin;
				Infragistics.Win.AppStyling.ComponentRole role = this.ComponentRole;

				val = (DefaultableInteger) StyleUtilities.CalculateResolvedValue(role, 
					StyleUtilities.GetPropertyValue(role, "ToolTip", ToolTip.AppStyle_BottomMargin), 
					val, 
					DefaultableInteger.Default,
					DefaultableInteger.Default);

				if (!val.IsDefault)
					return (int)val;

				if (!this.IsBalloon)
                    return defaultToolTipMargin;

				return defaultToolTipMarginVertical;
			}
		}

		internal Image ToolTipImageResolved
		{
			get
			{
				string imageResourceName;
				
				switch (toolTipImage)
				{
					case ToolTipImage.None : 
						return null;
					case ToolTipImage.Error :
						imageResourceName = "Error.png";
						break;
					case ToolTipImage.Warning :
						imageResourceName = "Warning.png";
						break;
					case ToolTipImage.Info : 
						imageResourceName = "Info.png";
						break;
					case ToolTipImage.Custom :
					case ToolTipImage.Default :
					default : 
						return this.CustomToolTipImage;
				}
			
				// Standard images are loaded from resources once and cached per ToolTipImage
				// value. A missing resource returns null, and the next call tries again.
				Image standardImage = this.StandardToolTipImagesTable[this.toolTipImage] as Image;

				if (null == standardImage)
				{
					System.IO.Stream stream = typeof(ToolTip).Module.Assembly.GetManifestResourceStream(
						typeof(UltraToolTipManager), imageResourceName);

					if (null != stream)
					{
						standardImage = System.Drawing.Image.FromStream(stream);

						if (null != standardImage)
							this.StandardToolTipImagesTable.Add(toolTipImage, standardImage);
					}
				}

				return standardImage;
			}
		}

		/// <summary>
		/// Returns the tooptip metrics object that's used to calculate the regions for displaying
		/// a callout/arrow/tail/tip.
		/// </summary>
		internal ToolTipMetrics ToolTipMetrics
		{
			get
			{
				// Rebuilt lazily after OnPropertyChanged clears it, so it always reflects current
				// margins and style.
				if ( null == this.toolTipMetrics )
					this.toolTipMetrics = new ToolTipMetrics( this );

				return this.toolTipMetrics;
			}
		}

		private System.Collections.Hashtable StandardToolTipImagesTable
		{
			get
			{
				if (this.standardToolTipImagesTable == null)
					this.standardToolTipImagesTable = new Hashtable(3);

				return this.standardToolTipImagesTable;
			}
		}

		internal StringFormat TitleStringFormat
		{
			get
			{
				if (null == this.titleStringFormat)
				{
					this.titleStringFormat = new StringFormat(StringFormatFlags.FitBlackBox | StringFormatFlags.MeasureTrailingSpaces);
					this.titleStringFormat.Alignment = StringAlignment.Near;
					this.titleStringFormat.LineAlignment = StringAlignment.Center;
					this.titleStringFormat.Trimming = StringTrimming.Word;
				}

				return this.titleStringFormat;
			}
		}

		internal UltraWinToolTip.ResolveToolTipAppearanceCallback AppearanceResolutionCallback
		{
			get
			{
				return this.appearanceResolutionCallback;
			}
			set
			{
				this.appearanceResolutionCallback = value;
			}
		}

		internal UltraWinToolTip.ResolveToolTipAppearanceCallback ToolTipTitleAppearanceResolutionCallback
		{
			get
			{
				return this.toolTipTitleAppearanceResolutionCallback;
			}
			set
			{
				this.toolTipTitleAppearanceResolutionCallback = value;
			}
		}

		/// <summary>
		/// wasFontCreated tells the caller it owns the returned font and must dispose it. It is set
		/// when appearance produced a new font or when zoom is not 1, since GetFontForZoomFactor
		/// then returns a scaled font.
		/// </summary>
		internal Font GetToolTipFont( bool isTitleFont, out bool wasFontCreated )
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.FontData;
			if ( isTitleFont )
                this.GetResolvedToolTipTitleAppearance(ref appData, ref flags);
			else
				this.GetResolvedToolTipAppearance(ref appData, ref flags);

			return this.GetToolTipFont( isTitleFont, ref appData, out wasFontCreated );
		}

		internal Font GetToolTipFont( bool isTitleFont, ref AppearanceData appData, out bool wasFontCreated )
		{
			Font toolTipFont = isTitleFont ? this.TitleFont : this.Font;

			Font appearanceFont = appData.CreateFont( toolTipFont );

			// No font from the appearance means the shared title or form font is used, which the
			// caller must not dispose.
			wasFontCreated = null != appearanceFont;

			if ( ! wasFontCreated )
				appearanceFont = toolTipFont;

			UltraControlBase ucb = this.OwningControl as UltraControlBase;
			float zoomFactor = null != ucb ? ucb.ZoomFactor : 1;

			appearanceFont = Utilities.GetFontForZoomFactor( appearanceFont, zoomFactor, wasFontCreated );
			wasFontCreated = wasFontCreated || !( 1 == zoomFactor );

			return appearanceFont;
		}

		private static string[] GetTextLines( string text )
		{
			if ( null == text )
				return null;
  
			// Splitting on "\r\n" before "\n" and "\r" treats a Windows line break as one break,
			// not two. Empty lines are kept.
			string[] lines = text.Split( new string[] { "\r\n", "\n", "\r" }, System.StringSplitOptions.None );

			return lines;
		}

		/// <summary>
		/// Calculates the size of the specified text within the tooltip
		/// </summary>
		/// <param name="text">The text to measure</param>
		/// <param name="g">The graphics object to assist in calculating the rect based the length of the tooltip</param>
		/// <param name="adjustInfo">Structur containing info on how the rect should be adjusted like boudns</param>
		/// <param name="font">Font used to measure the text</param>
		/// <returns>The size of the tooltip</returns>
		private Size CalcStringSize(string text, Graphics g, LocationAdjustInfo adjustInfo, Font font)
		{
			return this.CalcStringSize( text, g, adjustInfo, font, 0 );
		}

		// excludedWidth is the width that is not available for the text,
		// e.g. because of the title image.
		// 
		private Size CalcStringSize(string text, Graphics g, LocationAdjustInfo adjustInfo, Font font, int excludedWidth )
		{
            // Measuring starts at the original target so the desktop fit inside CalcLineRect picks
            // the right screen.
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle( adjustInfo.originalTargetLocation, Size.Empty );
            CalcLineRect(ref rect, g, text, adjustInfo, font, excludedWidth );

            return rect.Size;
		}

		internal Size CalcTitleSize( Graphics g, LocationAdjustInfo adjustInfo )
		{
			Size size = Size.Empty;
			Size imageSize = Size.Empty;

			// Get the image to determine whether to resolve the image.
			//
			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags flags = AppearancePropFlags.Image;
			// Only the image is resolved first. An appearance image overrides CustomToolTipImage
			// by assigning it, which can trigger OnPropertyChanged.
			this.GetResolvedToolTipTitleAppearance( ref appData, ref flags );

			if ( null != appData.Image )
				this.CustomToolTipImage = appData.GetImage( null );

			Image image = this.ToolTipImageResolved;
			if ( null != image )
				imageSize = image.Size;

			// The 2 px gap after the image is added only when both an image and a title exist.
			int tooltipTitlePaddingAfterImage = imageSize.Width > 0 && this.ToolTipTitle.Length > 0 ? Infragistics.Win.ToolTip.paddingAfterTitleImage : 0;
			int imageWidth = imageSize.Width + tooltipTitlePaddingAfterImage;

			if ( this.ToolTipTitle.Length > 0 )
			{
				appData = new AppearanceData( );
				AppearancePropFlags fontFlags = AppearancePropFlags.FontData;
				this.GetResolvedToolTipTitleAppearance( ref appData, ref fontFlags );
				
				if ( this.ToolTipTitle != null && this.ToolTipTitle.Length > 0 )
				{
					bool wasFontCreated = false;
					Font titleFont = null;

					try
					{
						titleFont = this.GetToolTipFont( true, ref appData, out wasFontCreated );

						// Leave room for the image next to the title.
						//
						size = this.CalcStringSize( this.ToolTipTitle, g, adjustInfo, titleFont, imageWidth );
					}
					finally
					{
						if ( wasFontCreated )
							titleFont.Dispose( );
					}
				}
			}
			else
			{
				// Space for the title image should be reserved even when there is no title.
				//
				size.Width += this.TotalBorderWidth + this.LeftMarginResolved + this.RightMarginResolved;
				size.Width += imageWidth;
			}
			
			// The title row is as tall as the taller of the text and the image.
			size.Height = Math.Max( size.Height, imageSize.Height );

			return size;
		}

		internal Infragistics.Win.AppStyling.ComponentRole ComponentRole
		{
			get
			{
				// only use app styling when the useAppStyling property indicates
				if (!this.useAppStyling)
					return null;

				// An explicit role wins. Otherwise it is taken from the owning control in the
				// order: app-styling interface, Ultra control, then control element.
				if (this.componentRole != null)
					return this.componentRole;
				
				// attempt to find a componentRole from the owning control
				Control oc = this.OwningControl;

				if (oc is Infragistics.Win.AppStyling.ISupportAppStyling)
					return ((Infragistics.Win.AppStyling.ISupportAppStyling) oc).ComponentRole;

				if (oc is IUltraControl)
					return ((IUltraControl) oc).ComponentRole;

				if (oc is IUltraControlElement)
				{
					IUltraControlElement uce = (IUltraControlElement) oc;
					
					if (uce.MainUIElement != null)
						return uce.MainUIElement.ComponentRole;
				}

				return null;
			}
		}

		internal void GetResolvedToolTipAppearance(ref AppearanceData appData)
		{
			AppearancePropFlags flags = AppearancePropFlags.AllRender;

			this.GetResolvedToolTipAppearance(ref appData, ref flags);
		}

		internal void GetResolvedToolTipAppearance(ref AppearanceData appData, ref AppearancePropFlags appearanceProps)
		{	
			ResolutionOrderInfo order;
			// The balloon and normal styles resolve through different role names. The order info
			// decides whether the style applies before or after the control's callback, and each
			// stage only fills what earlier ones left.
			UIRole role = StyleUtilities.GetRole(this.ComponentRole, this.IsBalloon ? "ToolTipBalloon" : "ToolTip", out order);

			if (order.UseStyleBefore && role != null)
				role.ResolveAppearance(ref appData, ref appearanceProps, RoleState.Normal);

			if (this.AppearanceResolutionCallback != null && order.UseControlInfo)
				this.AppearanceResolutionCallback(ref appData, ref appearanceProps, this.OwningControl);

			if (order.UseStyleAfter && role != null)
				role.ResolveAppearance(ref appData, ref appearanceProps, RoleState.Normal);

			if ((appearanceProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
			{
				// Transparent colors are ignored.
				//
				if (!appData.HasPropertyBeenSet(AppearancePropFlags.BackColor)
					|| appData.BackColor == Color.Transparent
					)
				{
                    switch ( this.DisplayStyleResolved )
                    {
                        case ToolTipDisplayStyle.Office2007:
						    appData.BackColor = Office2007ColorTable.Colors.ToolTipGradientLight;
                            break;
                        case ToolTipDisplayStyle.WindowsVista:
						    appData.BackColor = WindowsVistaColorTable.Colors.ToolTipGradientLight;
                            break;
                        case ToolTipDisplayStyle.Office2013:
						    appData.BackColor = Office2013ColorTable.Colors.ToolTipGradientLight;
                            break;
                        default:
                            appData.BackColor = this.BackColor;
                            break;
                    }

					// mark the prop as having been handled
					appearanceProps &= ~AppearancePropFlags.BackColor;
				}
			}

			if ((appearanceProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2)
			{
				if (!appData.HasPropertyBeenSet(AppearancePropFlags.BackColor2)
						|| appData.BackColor2 == Color.Transparent )
				{
					// BackColor2 is filled only for Office2007 and WindowsVista, and its flag is
					// left set for later resolvers.
					if ( this.IsOffice2007 )
						appData.BackColor2 = Office2007ColorTable.Colors.ToolTipGradientDark;
                    else if ( this.IsWindowsVista )
						appData.BackColor2 = WindowsVistaColorTable.Colors.ToolTipGradientDark;
				}
			}

			if ((appearanceProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle)
			{				
				if (!appData.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) )
				{
					if ( this.IsOffice2007
                        || this.IsWindowsVista
                        )
					{
						appData.BackGradientStyle = GradientStyle.Vertical;

						// mark the prop as having been handled
						appearanceProps &= ~AppearancePropFlags.BackGradientStyle;
					}
				}
			}

			if ((appearanceProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor)
			{
				if (!appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor)
					|| appData.ForeColor == Color.Transparent
					)
				{
                    switch ( this.DisplayStyleResolved )
                    {
                        case ToolTipDisplayStyle.Office2007:
						    appData.ForeColor = Office2007ColorTable.Colors.ToolTipForecolor;
                            break;
                        case ToolTipDisplayStyle.WindowsVista:
						    appData.ForeColor = WindowsVistaColorTable.Colors.ToolTipForecolor;
                            break;
                        case ToolTipDisplayStyle.Office2013:
						    appData.ForeColor = Office2013ColorTable.Colors.ToolTipForecolor;
                            break;
                        default:
                            appData.ForeColor = this.ForeColor;
                            break;
                    }

					// mark the prop as having been handled
					appearanceProps &= ~AppearancePropFlags.ForeColor;
				}
			}

			if ((appearanceProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor)
			{
				if (!appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor) )
				{
                    switch ( this.DisplayStyleResolved )
                    {
                        case ToolTipDisplayStyle.Office2007:
						    appData.BorderColor = Office2007ColorTable.Colors.ToolTipBorder;
                            break;
                        case ToolTipDisplayStyle.WindowsVista:
						    appData.BorderColor = WindowsVistaColorTable.Colors.ToolTipBorder;
                            break;
                        case ToolTipDisplayStyle.Office2013:
						    appData.BorderColor = Office2013ColorTable.Colors.ToolTipBorder;
                            break;
                        default:
                            appData.BorderColor = this.BorderColor;
                            break;
                    }

					// mark the prop as having been handled
					appearanceProps &= ~AppearancePropFlags.BorderColor;
				}
			}
		}

		internal void GetResolvedToolTipTitleAppearance(ref AppearanceData appData)
		{
			AppearancePropFlags flags = AppearancePropFlags.AllRender;

			this.GetResolvedToolTipTitleAppearance(ref appData, ref flags);
		}

		internal void GetResolvedToolTipTitleAppearance(ref AppearanceData appData, ref AppearancePropFlags appearanceProps)
		{	
			// Read before resolution because role resolution may clear the Image flag.
			bool usingImage = (appearanceProps & AppearancePropFlags.Image) == AppearancePropFlags.Image;

			ResolutionOrderInfo order;
			UIRole role = StyleUtilities.GetRole(this.ComponentRole, this.IsBalloon ? "ToolTipBalloonTitle" : "ToolTipTitle", out order);

			if (order.UseStyleBefore && role != null)
				role.ResolveAppearance(ref appData, ref appearanceProps, RoleState.Normal);

			if (this.ToolTipTitleAppearanceResolutionCallback != null && order.UseControlInfo)
				this.ToolTipTitleAppearanceResolutionCallback(ref appData, ref appearanceProps, this.OwningControl);

			if (order.UseStyleAfter && role != null)
				role.ResolveAppearance(ref appData, ref appearanceProps, RoleState.Normal);

			if ((appearanceProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
			{
				if (!appData.HasPropertyBeenSet(AppearancePropFlags.BackColor)
					|| appData.BackColor == Color.Transparent )
				{
					appData.BackColor = SystemColors.Info;

					// mark the prop as having been handled
					appearanceProps &= ~AppearancePropFlags.BackColor;
				}
			}

			if ((appearanceProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor)
			{
				if (!appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor)
					|| appData.ForeColor == Color.Transparent)
				{
                    switch ( this.DisplayStyleResolved )
                    {
                        case ToolTipDisplayStyle.Office2007:
						    appData.ForeColor = Office2007ColorTable.Colors.ToolTipForecolor;
                            break;
                        case ToolTipDisplayStyle.WindowsVista:
						    appData.ForeColor = WindowsVistaColorTable.Colors.ToolTipForecolor;
                            break;
                        case ToolTipDisplayStyle.Office2013:
						    appData.ForeColor = Office2013ColorTable.Colors.ToolTipForecolor;
                            break;
                        default:
                            appData.ForeColor = SystemColors.InfoText;
                            break;
                    }

					// mark the prop as having been handled
					appearanceProps &= ~AppearancePropFlags.ForeColor;
				}
			}

			if ((appearanceProps & AppearancePropFlags.FontBold) == AppearancePropFlags.FontBold)
			{
				if (!appData.HasPropertyBeenSet(AppearancePropFlags.FontBold) )
				{
					appData.FontData.Bold = DefaultableBoolean.True;
					appearanceProps &= ~AppearancePropFlags.FontBold;
				}
			}

			if ((appearanceProps & AppearancePropFlags.ImageVAlign) == AppearancePropFlags.ImageVAlign)
			{
				if (!appData.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) )
				{
					appData.ImageVAlign = VAlign.Middle;
					appearanceProps &= ~AppearancePropFlags.ImageVAlign;
				}
			}

			if ((appearanceProps & AppearancePropFlags.TextVAlign) == AppearancePropFlags.TextVAlign)
			{
				if (!appData.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) )
				{
					appData.TextVAlign = VAlign.Middle;
					appearanceProps &= ~AppearancePropFlags.TextVAlign;
				}
			}

			// Standard images replace any appearance image. None clears it. Default and Custom
			// leave whatever appearance supplied.
			if ( usingImage )
			{
				switch( this.ToolTipImage )
				{
					case ToolTipImage.Default:
					case ToolTipImage.Custom:
						break;
					case ToolTipImage.None:
						appData.Image = null;
						appearanceProps &= ~AppearancePropFlags.Image;
						break;
					case ToolTipImage.Info:
					case ToolTipImage.Warning:
					case ToolTipImage.Error:
						appData.Image = this.ToolTipImageResolved;
						appearanceProps &= ~AppearancePropFlags.Image;
						break;
				}
			}
		}

		/// <summary>
		/// This event is fired when the tooltip has been displayed.
		/// </summary>
		public event EventHandler ToolTipDisplayed;

		/// <summary>
		/// Called when the tooltip has been displayed.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnToolTipDisplayed(EventArgs e)
		{
            // EventArgs.Empty is always passed, whatever e was given.
            this.ToolTipDisplayed?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Gets/Sets whether the tooltip uses application styling.
		/// </summary>
		public bool UseAppStyling
		{
			get
			{
				return this.useAppStyling;
			}
			set
			{
				this.useAppStyling = value;
			}
		}

		/// <summary>
		/// Gets/Sets whether to display tooltip even when the app doesn't have focus.
		/// </summary>
		/// <value>Default value resolves to False.</value>
		/// <remarks>
		/// <p class="body">
		/// This static property can be used to set application-wide policy whether
		/// to show tooltip, specifically in term of the appliation containing ToolTip
		/// is in focus or not. By default, tooltips will only be shown when the application
		/// is in focus.
		/// </p>
		/// </remarks>
		static public DefaultableBoolean ShowAlways
		{
			get
			{
				return Infragistics.Win.ToolTip.showAlways;
			}
			set
			{
				Utilities.VerifyEnumIsValid( value, "showAlways" );
				Infragistics.Win.ToolTip.showAlways = value;
			}
		}

		/// <summary>
		/// Gets/Sets whether the tooltip text should be treated as formatted label control text or not.
		/// </summary>
        /// <value>Default value resolves to <b>Default</b> which is equivalent to <see cref="Infragistics.Win.ToolTipTextStyle.Raw"/>.</value>
        /// <remarks>
        /// <p class="body">If <b>ToolTipTextStyle</b> is set to <b>Raw</b> then the <see cref="ToolTipText"/> is displayed as is.
        /// If it is set to <b>Formatted</b> then the content of the <b>ToolTipText</b> is parsed as formatted text and
        /// displayed using a formatted link editor.</p>
		/// </remarks>
		public ToolTipTextStyle ToolTipTextStyle
		{
			get
			{
				return this.toolTipTextStyle;
			}
			set
			{
				this.toolTipTextStyle = value;
			}
		}

		private Infragistics.Win.FormattedLinkLabel.FormattedLinkEditor FormattedLinkEditor
		{
			get
			{
				if ( null == this.formattedLinkEditor )
					this.formattedLinkEditor = new Infragistics.Win.FormattedLinkLabel.FormattedLinkEditor( false, this.EditorOwner );

				return this.formattedLinkEditor;
			}
		}

		private ToolTipEditorOwner EditorOwner
		{
			get
			{
				if ( null == this.editorOwner )
					this.editorOwner = new ToolTipEditorOwner( this );

				return this.editorOwner;
			}
		}

		private ToolTipTextStyle ToolTipTextStyleResolved
		{
			get
			{
				ToolTipTextStyle toolTipTextStyle = this.ToolTipTextStyle;			

				return ToolTipTextStyle.Default == toolTipTextStyle ? ToolTipTextStyle.Raw : toolTipTextStyle;
			}
		}

		internal bool IsOffice2007
		{
			get
			{
				return ToolTipDisplayStyle.Office2007 == this.DisplayStyleResolved;
			}
		}

		internal bool IsWindowsVista
		{
			get
			{
				return ToolTipDisplayStyle.WindowsVista == this.DisplayStyleResolved;
			}
		}

		// Editor owner used to display the tooltip text through the formatted link editor.
		// 
		private class ToolTipEditorOwner : EmbeddableEditorOwnerBase
		{
			private ToolTip tooltip;

			public ToolTipEditorOwner( ToolTip tooltip )
			{
				if ( null == tooltip )
					throw new ArgumentNullException("tooltip");

				this.tooltip = tooltip;
			}

			public override bool DesignMode
			{
				get
				{
					return false;
				}
			}

			public override Control GetControl( object ownerContext )
			{
				return this.tooltip.Control;
			}
		
			public override EmbeddableEditorBase GetEditor( object ownerContext )
			{
				return this.tooltip.FormattedLinkEditor;
			}

			public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
			{
				// No element associated with this editor owner.
				// 
				return null;
			}

			public override object GetValue( object ownerContext )
			{
				return this.tooltip.ToolTipText;
			}

			public override bool IsMultiLine( object ownerContext )
			{
				return true;
			}

			public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
			{
				if ( area == EmbeddableEditorArea.WholeControl || area == EmbeddableEditorArea.Text )
				{
					// Gradient and background image origin are anchored to the form so the
					// editor's fill lines up with the tooltip's painted background.
					if ( 0 != ( (long)AppearancePropFlags.BackGradientAlignment & (long)requestedProps ) )
					{
						appearance.BackGradientAlignment = GradientAlignment.Form;
						// XOR clears the bit here only because the test above proved it was set.
						requestedProps = requestedProps ^ AppearancePropFlags.BackGradientAlignment;
					}

					if ( 0 != ( (long)AppearancePropFlags.ImageBackgroundOrigin & (long)requestedProps ) )
					{
						appearance.ImageBackgroundOrigin = ImageBackgroundOrigin.Form;
						requestedProps = requestedProps ^ AppearancePropFlags.ImageBackgroundOrigin;
					}

					this.tooltip.GetResolvedToolTipAppearance( ref appearance, ref requestedProps );
					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Gets or sets the opacity of the tooltip.
		/// </summary>
		public double Opacity
		{
			get
			{
				return opacity;
			}
			set
			{
				opacity = value;

				this.SynchFormOpacity();
			}
		}

		private void SynchFormOpacity()
		{
			// The opacity is applied only once a handle exists. A value set earlier is kept in the
			// field.
			if ( null != this.form && this.form.IsHandleCreated && this.form.Opacity != this.opacity )
				this.form.Opacity = this.opacity;
		}

		#region BorderWidths

		internal UIElementBorderWidths CalculateBorderWidths()
		{
			UIElementBorderStyle borderStyle = this.ToolTipMetrics.GetResolvedBorderStyle();

			return DrawUtility.CalculateBorderWidths( borderStyle );
		}

		internal int TotalBorderWidth
		{
			get
			{
				UIElementBorderWidths borders = this.CalculateBorderWidths();

				return (borders.Left + borders.Right);
			}
		}

		internal int TotalBorderHeight
		{
			get
			{
				UIElementBorderWidths borders = this.CalculateBorderWidths();

				return (borders.Top + borders.Bottom);
			}
		}


		#endregion //BorderWidths

		#region ShowWhenOwningFormInactive

		// Controls tooltip display based on whether the owner form is active or not.
		// 
		private DefaultableBoolean showWhenOwningFormInactive = DefaultableBoolean.Default;

		internal DefaultableBoolean ShowWhenOwningFormInactive
		{
			get
			{
				return this.showWhenOwningFormInactive;
			}
			set
			{
				this.showWhenOwningFormInactive = value;
			}
		}


		internal bool ShowAlwaysResolved
		{
			get
			{
				// A per-instance setting wins over the static ShowAlways. Default on both resolves
				// to false.
				return DefaultableBoolean.Default != this.showWhenOwningFormInactive
					? DefaultableBoolean.True == this.showWhenOwningFormInactive
					: Infragistics.Win.ToolTip.ShowAlways == DefaultableBoolean.True;
			}
		}

		#endregion // ShowWhenOwningFormInactive

		internal UIElement SynchronizationElement
		{
			get
			{
				return this.synchElement;
			}
		}

		/// <summary>
		/// Value type: copies made for a second fit (as in AdjustDimensions) can change flags
		/// without touching the stored adjustInfo.
		/// </summary>
		internal struct LocationAdjustInfo
		{
			internal bool adjustX;
			internal bool adjustY;			
			internal bool adjustWidth;
			internal int maxWidth;
			internal bool excludeX;
			internal bool excludeY;			
			internal Rectangle exclusionRect;
			internal Point originalTargetLocation;
			internal bool rightAligned;
			internal bool isBalloon;
			internal bool useTargetLocation;
			internal bool adjustHeight;
		}
	}
}
