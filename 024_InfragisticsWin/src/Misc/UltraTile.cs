/*
 * Implements one tile of a tile panel, its Owner: a header with caption and buttons, one hosted
 * Control fitted by a custom layout engine, a grid cell used in normal mode, and a Normal or Large
 * state. SetPositionInNormalMode and SetStateHelper raise cancelable events through FireEvent,
 * which calls tile handlers first and then the owner. They then ask the owner to lay out and
 * optionally animate, with follow-up events queued in a TileEventGroup. Mouse handlers run the
 * drag: a left press on the header makes it pending, movement past the system drag size starts it,
 * each move swaps or relocates tiles and auto-scrolls, and release ends it.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.Layout;
using System.Runtime.Serialization;

using System.Security;
using System.Security.Permissions;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Misc.TilePanel.UIActionNotification;
using Infragistics.Win.UIActionNotification;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc
{
    
    /// <summary>
    /// Control for a single tile. Until an Owner is assigned, the position and state setters only
    /// store their values. Once an owner exists they check the owner's mode, raise events, move the
    /// tile between the owner's containers and layout managers, and request a relayout. The
    /// parameterless constructor validates the license and sets control styles. The serialization
    /// constructor restores fields from a SerializationInfo and does not chain to it.
    /// </summary>
    [ToolboxItem(false)]
    [LicenseProvider(typeof(UltraLicenseProvider))]
    [Designer("Infragistics.Win.Misc.Design.UltraTileDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.ComponentModel.Design.IDesigner))]
    [DefaultProperty("Caption")]
    [DefaultEvent("StateChanged")]
    [DebuggerDisplay("UltraTile [Caption: {Caption}]")]
    [Serializable()]
    [UltraLicense("UltraTile")]
    public class UltraTile : UltraControlBase, ISerializable, IUltraLicensedComponent
    {
        #region Member variables
        /// <summary>
        /// The defaults below are what GetObjectData compares against, so that only changed values
        /// are written. The deserialization constructor falls back to the current field values,
        /// which start at these defaults.
        /// </summary>
        private const bool DefaultAllowMoving      = true;

        
        private const string DefaultCaption = null;

        
        
        private static readonly Color DefaultBackColorInternal            = Color.Empty;
        /// <summary>
        /// (-1,-1) marks a tile that has no grid cell yet. IsPositionValid is false for it,
        /// NormalModeTileComparer sorts it after placed tiles, and
        /// ShouldSerializePositionInNormalMode skips it.
        /// </summary>
        private static readonly Point DefaultPositionInNormalMode         = new Point(-1, -1);
        
        private const TileState DefaultState = TileState.Normal;
        /// <summary>
        /// Keys into the handler stores. Closed and Closing use EventsOptimized, and the other
        /// events use Events. Each event's add and remove accessors and its On method must use the
        /// same key and the same store, or handlers are never found.
        /// </summary>
        private static readonly Object EVENT_CLOSED = new Object();
        private static readonly Object EVENT_CLOSING = new Object();
        private static readonly Object EVENT_DRAGGED = new Object();
        private static readonly Object EVENT_DRAGGING = new Object();
        private static readonly Object EVENT_DRAGOVERPOSITION = new Object();
        private static readonly Object EVENT_DROPPED = new Object();
        private static readonly Object EVENT_MOVED = new Object();
        private static readonly Object EVENT_MOVING = new Object();
        private static readonly Object EVENT_STATECHANGED = new Object();
        private static readonly Object EVENT_STATECHANGING = new Object();
        private bool                           allowMoving                           = DefaultAllowMoving;
        private Color                          backColorInternal                     = DefaultBackColorInternal;
        private string                         caption                               = DefaultCaption;
        /// <summary>
        /// Parsed caption shown in the header. CacheCaptionFormatted rebuilds it from Caption, and
        /// OnTextChanged rebuilds it from Text while Caption is null.
        /// </summary>
        private FormattedLinkLabel.ParsedFormattedTextValue captionFormatted                       = null;
        /// <summary>
        /// Created lazily by the ControlUIElement getter. It is disposed and dropped when Owner
        /// changes, so the next access builds a new one.
        /// </summary>
        private UltraTileControlUIElement      controlElement                        = null;
        private Control control;
        /// <summary>
        /// Name of the hosted control read during deserialization. ResolveDeserializedControl later
        /// matches it against real controls by Name.
        /// </summary>
        private string deserializaedControlName = null;
        /// <summary>
        /// Grid cell held when the current drag began. EndDrag reports it in the Dropped event and
        /// then resets it to (-1,-1).
        /// </summary>
        private Point                          dragOldPosition                       = new Point(-1, -1);
        /// <summary>
        /// Last grid cell where a DragOverPosition handler refused the drop or the displaced tile's
        /// Moving was cancelled. DragMouseMove ignores further moves over that cell until a move
        /// succeeds or the drag ends. (-1,-1) means none.
        /// </summary>
        private Point                          draggedOverPositionWhichPreventedDrop = new Point(-1, -1);
        /// <summary>
        /// isDragPending is set by a left press over the draggable area. It turns into isDragging
        /// only after the mouse travels beyond SystemInformation.DragSize, and a mouse up clears
        /// the pending flag.
        /// </summary>
        private bool                           isDragging                            = false;
        private bool                           isDragPending                         = false;
        private int                            indexInLargeTileCollection            = -1;
        private Point                          lastMouseDownLocation                 = new Point();
        private UltraLicense                   license                               = null;
        /// <summary>
        /// Column (X) and row (Y) in the normal-mode grid. It is internal so the panel can read it.
        /// Methods that move a tile write it through InternalSetPositionInNormalMode so a
        /// designer's change service is notified.
        /// </summary>
        internal  Point                        positionInNormalMode                  = DefaultPositionInNormalMode;
        private UltraTilePanel                 owner                                 = null;
        /// <summary>
        /// When set, the next mouse move during a pending drag re-bases lastMouseDownLocation
        /// instead of testing the drag threshold. The flag then clears itself.
        /// </summary>
        private bool                           preventDragStartOnNextMouseMove       = false;
        /// <summary>
        /// True only while base.OnMouseDown runs. The panel reads it through
        /// PreventScrollIntoViewWhenSelected.
        /// </summary>
        private bool                           preventScrollIntoViewWhenSelected     = false;
        /// <summary>
        /// When set, OnControlAdded and OnControlRemoved leave the Control property alone, so
        /// children can be added or removed without changing which control the tile hosts.
        /// </summary>
        private bool                          preventSyncOfControl                   = false;
        private UltraTileSettings              settings                              = null;
        private UltraTileSettingsResolved      settingsResolved                      = null;
        /// <summary>
        /// Captured by StartDrag: the mouse in screen coordinates and the tile's Location.
        /// DragMouseMove moves the tile by the mouse's offset from the first, applied to the
        /// second.
        /// </summary>
        private Point                          startDragMouseScreenLocation          = new Point();
        private Point                          startDragTileLocation                 = new Point();
        private const TileState DefaultStateInternal = DefaultState;
        private TileState                      state                                 = DefaultStateInternal;
        private SubObjectPropChangeEventHandler subObjectPropChangeHandler            = null;
        private ToolTip                        tooltip                               = null;
        /// <summary>
        /// The visibility last requested through SetVisibleCore. Unlike Control.Visible, it does
        /// not turn false just because a parent is hidden.
        /// </summary>
        private bool                           visibleInternal                       = true;
        #endregion // Member variables

        #region UltraTileInternalComparer class

        /// <summary>
        /// Orders tiles for the normal-mode layout. Tiles with a valid position come first, sorted
        /// by row (Y) and then by column (X). Tiles without one follow, in their order in the
        /// owner's Tiles collection. For example, (2,0) sorts before (0,1), and both sort before an
        /// unplaced tile. Use the shared Instance; the constructor is private.
        /// </summary>
        internal class NormalModeTileComparer : IComparer<UltraTile>
        {
            #region Constructor



            private NormalModeTileComparer()
            {
            }

            #endregion // Constructor

            #region IComparer Members

            int System.Collections.Generic.IComparer<UltraTile>.Compare(UltraTile x, UltraTile y)
            {
                bool xIsInRow = !x.IsPositionValid;
                bool yIsInRow = !y.IsPositionValid;
                // Both tiles are unplaced, so their indexes in Owner.Tiles decide. This requires
                // both tiles to share a non-null Owner.
                if (xIsInRow && yIsInRow)
                {
                    return x.Owner.Tiles.IndexOf(x) - y.Owner.Tiles.IndexOf(y);
                }
                // Exactly one tile is unplaced, and it sorts after the placed one.
                if (xIsInRow)
                    return 1;
                if (yIsInRow)
                    return -1;

                // The row decides first, and the column only breaks ties. The sign of each
                // difference gives the order.
                int verticalDifference = x.PositionInNormalMode.Y - y.PositionInNormalMode.Y;
                if (verticalDifference != 0)
                    return verticalDifference;

                int horizontalDifference = x.PositionInNormalMode.X - y.PositionInNormalMode.X;
                return horizontalDifference;
                
            }

            #endregion

            #region Singleton property

            public static readonly UltraTile.NormalModeTileComparer Instance = new UltraTile.NormalModeTileComparer();

            #endregion // Singleton property
        }

        #endregion // UltraTileInternalComparer class
        
        #region Constructors


        /// <summary>
        /// Validates the license first. It then zeroes the margin through base, because this
        /// class's Margin setter throws. It makes the tile a non-selectable container that
        /// double-buffers and accepts transparent back colours, and finally marks the tile as
        /// unplaced.
        /// </summary>
        public UltraTile()
        {
            this.license = Utilities.ValidateLicense(typeof(UltraTile), this);
            base.Margin = new System.Windows.Forms.Padding(0);
            this.SetStyle(ControlStyles.ContainerControl, true);
            this.SetStyle(ControlStyles.Selectable, false);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            this.ResetPosition();
        }

        
        /// <summary>
        /// Runs the default constructor and then sets Caption through the property, which also
        /// builds the formatted caption.
        /// </summary>
        public UltraTile(string caption) : this()
        {
            this.Caption = caption;
        }

        /// <summary>
        /// Restores state from the entries written by GetObjectData. Each known name is read with
        /// the current field or property as fallback. Unknown names are skipped, and absent entries
        /// keep their initial values. The hosted control is only recorded by name here;
        /// ResolveDeserializedControl attaches it once an owner exists.
        /// </summary>
        protected UltraTile(SerializationInfo info, StreamingContext context)
        {
            SerializationInfoEnumerator e = info.GetEnumerator();

            while (e.MoveNext())
            {
                SerializationEntry entry = e.Current;

                switch (entry.Name)
                {
                    case "AllowMoving":
                        this.allowMoving = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.allowMoving);
                        break;
                    case "AlphaBlendMode":
                        this.AlphaBlendMode = (AlphaBlendMode)Utils.DeserializeProperty(entry, typeof(AlphaBlendMode), this.AlphaBlendMode);
                        break;
                    case "BackColorInternal":
                        this.backColorInternal = (Color)Utils.DeserializeProperty(entry, typeof(Color), this.backColorInternal);
                        break;
                    case "Caption":
                        this.caption = (string)Utils.DeserializeProperty(entry, typeof(string), this.caption);
                        // Caption is written to the field directly, bypassing the property, so the
                        // formatted caption must be rebuilt here.
                        this.CacheCaptionFormatted(this.caption);
                        break;
                    case "ControlName":
                        this.deserializaedControlName = (string)Utils.DeserializeProperty(entry, typeof(string), this.deserializaedControlName);
                        break;
                    case "PositionInNormalMode":
                        this.positionInNormalMode = (Point)Utils.DeserializeProperty(entry, typeof(Point), this.positionInNormalMode);
                        break;
                    case "Settings":
                        // Detaches from any earlier settings object before replacing it, so the
                        // old object stops notifying this tile. The new object is bound to this
                        // tile with Initialize and then subscribed.
                        if (this.settings != null)
                        {
                            this.settings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                        }
                        this.settings = (UltraTileSettings)Utils.DeserializeProperty(entry, typeof(UltraTileSettings), this.settings);
                        if (this.settings != null)
                        {
                            this.settings.Initialize(this);
                            this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                        }
                        break;
                    case "State":
                        this.state = (TileState)Utils.DeserializeProperty(entry, typeof(TileState), this.state);
                        break;           
                    case "StyleLibraryName":
                        this.StyleLibraryName = (string)Utils.DeserializeProperty(entry, typeof(string), this.StyleLibraryName);
                        break;
                    case "StyleSetName":
                        this.StyleSetName = (string)Utils.DeserializeProperty(entry, typeof(string), this.StyleSetName);
                        break;
                    case "Text":
                        this.Text = (string)Utils.DeserializeProperty(entry, typeof(string), this.Text);
                        break;
                    case "TextRenderingMode":
                        this.TextRenderingMode = (TextRenderingMode)Utils.DeserializeProperty(entry, typeof(TextRenderingMode), this.TextRenderingMode);
                        break;
                    case "UseAppStyling":
                        this.UseAppStyling = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.UseAppStyling);
                        break;
                    case "UseFlatMode":
                        this.UseFlatMode = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.UseFlatMode);
                        break;
                    case "UseOsThemes":
                        this.UseOsThemes = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.UseOsThemes);
                        break;
                    case "SupportsZooming":
                        this.SupportsZooming = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.SupportsZooming);
                        break;

                }
            }
        }

        #endregion // Constructors

        #region Methods
        
        #region GetObjectData

#pragma warning disable 1591
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Forwards to the protected virtual overload so derived classes can add their own
            // entries by overriding it.
            GetObjectData(info, context);
        }
#pragma warning restore 1591

        /// <summary>
        /// Used internally to support <see cref="ISerializable"/>.
        /// </summary>
        /// <param name="info"><see cref="SerializationInfo"/> instance to which to serialize.</param>
        /// <param name="context"><see cref="StreamingContext"/> instance which describes the serializaiton context.</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        [SecurityPermission(SecurityAction.InheritanceDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes only the values that differ from their defaults, matching the fallbacks in
            // the deserialization constructor. PositionInNormalMode is the one value written
            // unconditionally, even when it is (-1,-1).
            if (allowMoving != DefaultAllowMoving)
                Utils.SerializeProperty(info, "AllowMoving", this.allowMoving);

            if (this.AlphaBlendMode != AlphaBlendMode.Opaque)
                Utils.SerializeProperty(info, "AlphaBlendMode", this.AlphaBlendMode);

            if (this.backColorInternal != DefaultBackColorInternal)
                Utils.SerializeProperty(info, "BackColorInternal", this.backColorInternal);

            if (this.caption != null)
                Utils.SerializeProperty(info, "Caption", this.caption);

            // The hosted control is saved only by its Name. An unnamed control is not recorded and
            // so cannot be reattached after deserialization.
            if (this.Control != null && !string.IsNullOrEmpty(Control.Name))
                Utils.SerializeProperty(info, "ControlName", this.Control.Name);

            Utils.SerializeProperty(info, "PositionInNormalMode", this.positionInNormalMode);

            // Settings are written only if they exist and report something worth saving. A
            // settings object that was never read is left out.
            if (this.settings != null && this.settings.ShouldSerialize())
                Utils.SerializeProperty(info, "Settings", this.settings);

            if (this.state != DefaultStateInternal)
                Utils.SerializeProperty(info, "State", this.state);
            
            if (this.StyleLibraryName != string.Empty)
                Utils.SerializeProperty(info, "StyleLibraryName", this.StyleLibraryName);
            
            if (this.StyleSetName != string.Empty)
                Utils.SerializeProperty(info, "StyleSetName", this.StyleSetName);
            
            if ((this.Text.Length != 0))
                Utils.SerializeProperty(info, "Text", this.Text);

            if (this.TextRenderingMode != TextRenderingMode.SystemDrawing)
                Utils.SerializeProperty(info, "TextRenderingMode", this.TextRenderingMode);

            if (this.UseAppStyling != true)
                Utils.SerializeProperty(info, "UseAppStyling", this.UseAppStyling);
            
            if (this.UseFlatMode != DefaultableBoolean.Default)
                Utils.SerializeProperty(info, "UseFlatMode", this.UseFlatMode);
            
            if (this.UseOsThemes != DefaultableBoolean.Default)
                Utils.SerializeProperty(info, "UseOsThemes", this.UseOsThemes);

            if (this.SupportsZooming != true)
                Utils.SerializeProperty(info, "SupportsZooming", this.SupportsZooming);
        }
        #endregion // GetObjectData

        #region OnComponentPropsChanged


        /// <summary>
        /// Invoked from FireEvent with the TileClosed id. Handlers are read from EventsOptimized
        /// because the Closed accessors store them there.
        /// </summary>
        protected virtual void OnClosed(TileClosedEventArgs e)
        {
            TileClosedEventHandler eventHandler = (TileClosedEventHandler)this.EventsOptimized[EVENT_CLOSED];

            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }


        protected virtual void OnClosing(TileClosingEventArgs e)
        {
            TileClosingEventHandler eventHandler = (TileClosingEventHandler)this.EventsOptimized[EVENT_CLOSING];

            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }


        /// <summary>
        /// FireEvent calls these On methods before forwarding to the owner. An override that skips
        /// the base call hides the event from tile-level handlers, but the owner still receives it
        /// unless the args end up cancelled.
        /// </summary>
        protected virtual void OnDragged(TileDraggedEventArgs e)
        {
            TileDraggedEventHandler eventHandler = (TileDraggedEventHandler)this.Events[EVENT_DRAGGED];

            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }


        protected virtual void OnDragging(TileDraggingEventArgs e)
        {
            TileDraggingEventHandler eventHandler = (TileDraggingEventHandler)this.Events[EVENT_DRAGGING];

            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }


        protected virtual void OnDragOverPosition(TileDragOverPositionEventArgs e)
        {
            TileDragOverPositionEventHandler eventHandler = (TileDragOverPositionEventHandler)this.Events[EVENT_DRAGOVERPOSITION];

            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }


        protected virtual void OnDropped(TileDroppedEventArgs e)
        {
            TileDroppedEventHandler eventHandler = (TileDroppedEventHandler)this.Events[EVENT_DROPPED];

            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }


        protected virtual void OnMoved(TileMovedEventArgs e)
        {
            TileMovedEventHandler eventHandler = (TileMovedEventHandler)this.Events[EVENT_MOVED];

            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }


        /// <summary>
        /// A handler may set Cancel or clear ShouldAnimate on the args. SetPositionInNormalMode and
        /// DragMouseMove read both after this returns.
        /// </summary>
        protected virtual void OnMoving(TileMovingEventArgs e)
        {
            TileMovingEventHandler eventHandler = (TileMovingEventHandler)this.Events[EVENT_MOVING];

            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }


        protected virtual void OnStateChanged(TileStateChangedEventArgs e)
        {
            TileStateChangedEventHandler eventHandler = (TileStateChangedEventHandler)this.Events[EVENT_STATECHANGED];

            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }

        /// <summary>
        /// Raised before any state change. SetStateHelper ignores Cancel only when it is called
        /// with force set.
        /// </summary>
        protected virtual void OnStateChanging(TileStateChangingEventArgs e)
        {
            TileStateChangingEventHandler eventHandler = (TileStateChangingEventHandler)this.Events[EVENT_STATECHANGING];

            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }

        #endregion // OnComponentPropsChanged

        #region OnSubObjectPropChanged

        /// <summary>
        /// Reacts only to changes from this tile's own settings object, and not after disposal.
        /// Appearance re-syncs the back colour. Border style also re-caches style values and
        /// rebuilds the clip region, since rounded borders need one. Header-related settings
        /// relayout the hosted control. Maximum size and shadow involve the owner. Every accepted
        /// change, whether recognised or not, is re-announced as a Settings property change.
        /// </summary>
        protected virtual void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
        {
            if (this.IsDisposed)
                return;

            if (propChangeInfo.Source != this.settings)
                return;

            if (propChangeInfo.PropId is TilePanelPropertyIds)
            {
                switch ((TilePanelPropertyIds)propChangeInfo.PropId)
                {
                    case TilePanelPropertyIds.Appearance:
                        this.SyncBackColor();
                        this.DirtyControlElement();
                        break;
                    case TilePanelPropertyIds.BorderStyle:
                        StyleUtils.DirtyCachedPropertyVals(this);
                        this.SyncTileRegion();
                        this.PerformLayout();
                        this.DirtyControlElement();
                        break;
                    case TilePanelPropertyIds.HeaderAppearance:
                    case TilePanelPropertyIds.HeaderExtent:
                    case TilePanelPropertyIds.HeaderPosition:
                    case TilePanelPropertyIds.ShowCloseButton:
                    case TilePanelPropertyIds.ShowStateChangeButton:
                        this.PerformLayout();
                        this.DirtyControlElement();
                        break;
                    case TilePanelPropertyIds.MaximumSize:
                        // The maximum size affects the owner's grid, so the whole panel is laid
                        // out again rather than only this tile.
                        if (null != this.Owner)
                            this.Owner.LayoutTiles();
                        break;
                    case TilePanelPropertyIds.ShowTileShadow:
                        if (null != this.Owner)
                        {
                            // The shadow extends past the tile's bounds, so the parent is
                            // repainted over the bounds grown for the shadow, and the owner's
                            // elements are dirtied.
                            this.InvalidateParent(this.GetInvalidateBounds());
                            this.Owner.DirtyControlElement(false);
                        }
                        break;
                    default:
                        this.DirtyControlElement();
                        break;
                }
            }

            base.NotifyPropChange(TilePanelPropertyIds.Settings, propChangeInfo);
        }
        #endregion // OnSubObjectPropChanged

        #region ResetCursorPosition

        /// <summary>
        /// Writes the cursor's current position back through Utilities.SetCursorPosition.
        /// ShowToolTip calls it right after showing a tooltip.
        /// </summary>
        private static void ResetCursorPosition()
        {
            Utilities.SetCursorPosition(Point.Round(Cursor.Position));
        } 
        #endregion // ResetCursorPosition

        #region SetPositionInNormalMode

        /// <summary>
        /// Moves the tile to a grid cell in normal mode and returns whether it moved. When another
        /// tile holds the cell, the two swap. Moving events can cancel either half, and Moved
        /// events for both tiles are queued and handed to the owner's layout along with the
        /// animation choice. A property change notification follows.
        /// </summary>
        public bool SetPositionInNormalMode(Point newPositionInNormalMode, bool shouldAnimate)
        {
            // Positions cannot be changed while the owner shows large tiles. The exceptions are
            // owner initialization and design mode, where the value is accepted.
            if (this.Owner != null
                && !Owner.IsInitializing
                && !Owner.DesignModeInternal
                && Owner.IsInLargeMode)
                throw new InvalidOperationException(SR.GetString("UltraTile_InvalidOperationException_CannotSetPositionInNormalMode"));

            if (newPositionInNormalMode.X < 0)
                throw new ArgumentOutOfRangeException("normalStatePosition", newPositionInNormalMode, SR.GetString("UltraTile_InvalidOperationException_PositionInNormalModeColumnOutOfRange"));
            if (newPositionInNormalMode.Y < 0)
                throw new ArgumentOutOfRangeException("normalStatePosition", newPositionInNormalMode, SR.GetString("UltraTile_InvalidOperationException_PositionInNormalModeRowOutOfRange"));

            // An unchanged position returns false and raises no events.
            if (newPositionInNormalMode == this.PositionInNormalMode)
                return false;

            // Without an owner there is nothing to swap with or lay out, so the value is just
            // stored.
            if (this.Owner == null)
            {
                this.InternalSetPositionInNormalMode(newPositionInNormalMode);
                return true;
            }



            // Moving is raised for this tile first. A handler may cancel the move or turn
            // animation off for the rest of the operation.
            TileMovingEventArgs e = 
                new TileMovingEventArgs(this, newPositionInNormalMode, UIAction.Code);
            
            e.ShouldAnimate = shouldAnimate;

            this.FireEvent(TilePanelEventID.TileMoving, e);
            if (e.Cancel)
                return false;

            if (!e.ShouldAnimate)
                shouldAnimate = false;

            // If the target cell is occupied, the tiles swap. The other tile gets its own Moving
            // event for this tile's current cell, and a cancel there aborts before either position
            // has changed. Example: A at (0,0) and B at (1,0); moving A to (1,0) puts B at (0,0)
            // first and then A at (1,0).
            UltraTile otherTile = this.Owner.TileFromPositionInNormalMode(newPositionInNormalMode);
            if (otherTile != null)
            {

                TileMovingEventArgs e2 = 
                    new TileMovingEventArgs(otherTile, this.PositionInNormalMode, UIAction.Code);

                e2.ShouldAnimate = shouldAnimate;

                otherTile.FireEvent(TilePanelEventID.TileMoving, e2);
                if (e2.Cancel)
                    return false;

                if (!e2.ShouldAnimate)
                    shouldAnimate = false;

                otherTile.InternalSetPositionInNormalMode(this.PositionInNormalMode);
            }

            // Captured before the write so the Moved event can report where the tile came from.
            Point oldPositionInNormalMode = this.PositionInNormalMode;

            this.InternalSetPositionInNormalMode(newPositionInNormalMode);



            // The Moved events are queued rather than raised here and passed to LayoutTiles, which
            // receives them with the TileReposition animation type.
            TileEventGroup group = new TileEventGroup();
            

            TileMovedEventArgs e3 = 
                new TileMovedEventArgs(this, oldPositionInNormalMode, UIAction.Code);

            group.AddEvent(this, TilePanelEventID.TileMoved, e3);

            if (otherTile != null)
            {
                TileMovedEventArgs e4 =
                    new TileMovedEventArgs(otherTile, this.PositionInNormalMode, UIAction.Code);

                group.AddEvent(otherTile, TilePanelEventID.TileMoved, e4);
            }


            this.Owner.LayoutTiles(shouldAnimate, AnimationType.TileReposition, group);

            base.NotifyPropChange(TilePanelPropertyIds.PositionInNormalMode);

            return true;
        }
        #endregion // SetPositionInNormalMode

        #region SetState


        /// <summary>
        /// Changes the tile to Normal or Large with the caller's animation choice. It returns false
        /// if the state is unchanged, if Large is refused because the owner allows no large tiles,
        /// or if the change is cancelled. An undefined enum value throws, naming the parameter
        /// newState.
        /// </summary>
        public bool SetState(TileState newState, bool shouldAnimate)
        {
            return this.SetStateHelper(newState, "newState", shouldAnimate, false, UIAction.Code);
        }
        #endregion // SetState

        #region SetVisible


        /// <summary>
        /// Shows or hides the tile as a code action. Hiding raises a cancelable Closing event and
        /// then Closed.
        /// </summary>
        public void SetVisible(bool visible, bool shouldAnimate)
        {
            this.SetVisible(visible, shouldAnimate, UIAction.Code);
        }

        /// <summary>
        /// Shared by the public overload and the header close button, which passes its own
        /// UIAction. The actual change happens inside an animation context when animation is
        /// possible, so the owner can animate the other tiles filling or yielding space.
        /// </summary>
        private void SetVisible(bool visible, bool shouldAnimate, UIAction uiAction)
        {
            bool oldVisible = this.Visible;
            
            // In design mode the value reported by the Visible property descriptor is used for
            // both the comparison and the write, because it may differ from the control's own
            // Visible.
            if (this.DesignMode)
            {
                System.ComponentModel.PropertyDescriptor pd = TypeDescriptor.GetProperties(this)["Visible"];
                
                if (null != pd)
                    oldVisible = (bool)pd.GetValue(this);
            }

            if (oldVisible == visible)
                return;

            // Animation is possible only for a visible tile whose owner has animations enabled;
            // see AnimationsEnabledResolved.
            if (shouldAnimate && !this.AnimationsEnabledResolved)
                shouldAnimate = false;

            UltraTilePanel owner = this.Owner;



            // Only hiding can be cancelled. Showing raises no event.
            if (!visible)
            {
                TileClosingEventArgs e = 
                    new TileClosingEventArgs(this, uiAction);

                this.FireEvent(TilePanelEventID.TileClosing, e);
                if (e.Cancel)
                    return;
            }

            AnimationType animationType = AnimationType.TileReposition;
            // When exactly one tile is visible in this tile's state, changing its visibility
            // alters the panel's mode. In that case the owner is prepared for a mode change
            // instead of a plain reposition.
            if (null != owner &&
                1 == owner.Tiles.GetVisibleCount(this.State))
            {
                animationType = AnimationType.ModeChange;
                this.Owner.PrepareForModeChange(shouldAnimate);
            }

            // The animation context brackets only the visibility write. It is closed without an
            // event group because Closed is raised directly below.
            if (shouldAnimate && null != owner)
                owner.OpenAnimationContext(animationType);

            bool success = false;
            if (this.DesignMode)
            {
                System.ComponentModel.PropertyDescriptor pd = TypeDescriptor.GetProperties(this)["Visible"];
                
                if (null != pd)
                {
                    pd.SetValue(this, visible);
                    success = true;
                }
            }
            if (!success)
                this.Visible = visible;

            if (shouldAnimate && null != owner)
                owner.CloseAnimationContext(null);



            // Closed is raised after the context has closed, whether Visible was set through the
            // descriptor or directly.
            if (!visible)
            {
                TileClosedEventArgs e = 
                    new TileClosedEventArgs(this, uiAction);

                this.FireEvent(TilePanelEventID.TileClosed, e);
            }
        }
        #endregion // SetVisible
        
        #region Internal/Private Methods

        #region AddLayoutItem

        /// <summary>
        /// Registers the tile with the layout manager for its current state. It does nothing
        /// without an owner.
        /// </summary>
        internal void AddLayoutItem()
        {
            LayoutManagerBase lm = this.ParentLayoutManager;
            if (null == lm)
                return;

            this.AddLayoutItem(lm);
        }

        /// <summary>
        /// Adds a paired layout item and constraint. RemoveLayoutItem later finds the item again by
        /// its Tile.
        /// </summary>
        internal void AddLayoutItem(LayoutManagerBase layoutManager)
        {
            layoutManager.LayoutItems.Add(
                new TileLayoutItem(this),
                new TileLayoutConstraint(this));
        }
        #endregion // AddLayoutItem
            
        #region AfterStateChange

        /// <summary>
        /// Queues StateChanged with the state being left. The caller decides whether the group
        /// fires immediately or when the animation context closes.
        /// </summary>
        internal void AfterStateChange(TileEventGroup eventGroup, TileState previousState, UIAction action)
        {
            TileStateChangedEventArgs e = 
                new TileStateChangedEventArgs(this, previousState, action);

            eventGroup.AddEvent(this, TilePanelEventID.TileStateChanged, e);
        }
        #endregion // AfterStateChange
            
        #region BeforeChangeToNormalState

        /// <summary>
        /// Prepares the tile for leaving the large area. When animating while other large tiles
        /// remain, the tile is lifted onto the owner so it can move between containers; when the
        /// last large tile leaves, that step is skipped. Without animation, the tile is reparented
        /// straight into ParentTileContainer, which is evaluated after removal from the large
        /// collection.
        /// </summary>
        internal void BeforeChangeToNormalState(LargeTileCollection largeTiles, bool allTilesRemoved, bool shouldAnimate)
        {
            if (shouldAnimate && !allTilesRemoved)
                this.PrepareTileForStateChangeAnimation();

            largeTiles.InternalRemove(this);

            if (!shouldAnimate)
                this.Parent = this.ParentTileContainer;
        }
        #endregion // BeforeChangeToNormalState

        #region DirtyControlElement

        /// <summary>
        /// Forces the header's UI elements to rebuild. A missing or disposed element is skipped,
        /// since the ControlUIElement getter builds a fresh one on next use.
        /// </summary>
        internal void DirtyControlElement()
        {
            if (null == this.controlElement)
                return;

            if (this.controlElement.Disposed)
                return;
            this.controlElement.DirtyChildElements();
        }
        #endregion // DirtyControlElement

        #region FireEvent

        /// <summary>
        /// Single entry point for raising tile events. It dispatches the id to the matching On
        /// method, casting the args to the type that id requires, so a mismatched pair throws
        /// InvalidCastException. It then forwards the same args to the owner's FireEvent.
        /// </summary>
        internal void FireEvent(TilePanelEventID eventId, EventArgs e)
        {
            if (this.Owner != null)
            {
                // All events are suppressed while the owner is loading or initializing, including
                // cancelable ones, whose args therefore stay uncancelled.
                if (this.Owner.IsLoading || this.Owner.IsInitializing)
                    return;
            }

            switch (eventId)
            {
                case TilePanelEventID.TileClosed:
                    this.OnClosed((TileClosedEventArgs)e);
                    break;
                case TilePanelEventID.TileClosing:
                    this.OnClosing((TileClosingEventArgs)e);
                    break;
                case TilePanelEventID.TileDragged:
                    this.OnDragged((TileDraggedEventArgs)e);
                    break;
                case TilePanelEventID.TileDragging:
                    this.OnDragging((TileDraggingEventArgs)e);
                    break;
                case TilePanelEventID.TileDragOverPosition:
                    this.OnDragOverPosition((TileDragOverPositionEventArgs)e);
                    break;
                case TilePanelEventID.TileDropped:
                    this.OnDropped((TileDroppedEventArgs)e);
                    break;
                case TilePanelEventID.TileMoved:
                    this.OnMoved((TileMovedEventArgs)e);
                    break;
                case TilePanelEventID.TileMoving:
                    this.OnMoving((TileMovingEventArgs)e);
                    break;
                case TilePanelEventID.TileStateChanged:
                    this.OnStateChanged((TileStateChangedEventArgs)e);
                    break;
                case TilePanelEventID.TileStateChanging:
                    this.OnStateChanging((TileStateChangingEventArgs)e);
                    break;
            }

            // If a tile-level handler cancels the event, it never reaches the owner's handlers.
            TileCancelEventArgs ceArgs = e as TileCancelEventArgs;
            if (ceArgs != null && ceArgs.Cancel)
                return;

            if (this.Owner != null)
                this.Owner.FireEvent(eventId, e);
        }
        #endregion // FireEvent

        #region GetCachedBitmap

        /// <summary>
        /// Images come from the owner's shared cache. It returns null without an owner.
        /// </summary>
        internal Image GetCachedBitmap(UltraTilePanel.CachedBitmapIndex index)
        {
            if (null == this.Owner)
                return null;

            return this.Owner.GetCachedBitmap(index);
        }
        #endregion // GetCachedBitmap

        #region HideToolTip

        /// <summary>
        /// Hides and disposes the current tooltip, so the next ShowToolTip builds a fresh one. It
        /// does nothing in design mode.
        /// </summary>
        internal void HideToolTip()
        {
            if (this.DesignMode)
                return;

            if (null == this.tooltip)
                return;

            this.tooltip.Hide();
            this.tooltip.Dispose();
            this.tooltip = null;
        }


        #endregion // HideToolTip

        #region InitializeFrom

        /// <summary>
        /// Copies state from another tile into this one. Position, caption and the recorded control
        /// name are copied as fields. The other tile's settings object is taken over and rebound to
        /// this tile. State is applied through the owner's large collection when there is an owner,
        /// and style and text properties are assigned through their setters.
        /// </summary>
        internal void InitializeFrom(UltraTile tile)
        {
            this.allowMoving           = tile.allowMoving;
            this.AlphaBlendMode       = tile.AlphaBlendMode;
            this.backColorInternal     = tile.backColorInternal;
            this.caption               = tile.caption;
            this.CacheCaptionFormatted(this.caption);
            this.deserializaedControlName      = tile.deserializaedControlName;
            this.positionInNormalMode  = tile.positionInNormalMode;

            // Unsubscribes from the current settings before taking the other tile's object, which
            // is then rebound to this tile with Initialize and subscribed.
            if (this.settings != null)
                this.settings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            this.settings = tile.settings;

            if (this.settings != null)
            {
                this.settings.Initialize(this);
                this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            // With an owner, Normal and Large are applied by adding this tile to, or removing it
            // from, the owner's LargeTiles rather than by assigning the field; any other state is
            // assigned directly. The tile is then reparented into the container for its state.
            if (this.owner != null)
            {
                LargeTileCollection largeTiles = this.owner.LargeTiles;
                switch (tile.state)
                {
                    case TileState.Normal:
                        if (largeTiles.Contains(this))
                            largeTiles.InternalRemove(this);
                        break;
                    case TileState.Large:
                        if (!largeTiles.Contains(this))
                            largeTiles.InternalInsert(largeTiles.Count, this);
                        break;
                    default:
                        this.state = tile.state;
                        break;
                }
                this.Parent = this.ParentTileContainer;
            }
            else
                this.state = tile.state;

            this.StyleLibraryName             = tile.StyleLibraryName;
            this.StyleSetName                 = tile.StyleSetName;
            this.Text                         = tile.Text;
            this.TextRenderingMode            = tile.TextRenderingMode;
            this.UseAppStyling                = tile.UseAppStyling;
            this.UseFlatMode                  = tile.UseFlatMode;
            this.UseOsThemes                  = tile.UseOsThemes;
        }

        #endregion // InitializeFrom
            
        #region InternalSetPositionInNormalMode

        /// <summary>
        /// Writes the position with component change notifications when a designer provides the
        /// service. It raises no tile events and does no layout; callers handle both. An unchanged
        /// value does nothing.
        /// </summary>
        internal void InternalSetPositionInNormalMode(Point newPositionInNormalMode)
        {
            if (this.positionInNormalMode == newPositionInNormalMode)
                return;

            System.ComponentModel.Design.IComponentChangeService cc = GetService(typeof(System.ComponentModel.Design.IComponentChangeService)) as System.ComponentModel.Design.IComponentChangeService;
            if (cc != null)
                cc.OnComponentChanging(this, null);

            this.positionInNormalMode = newPositionInNormalMode;

            if (cc != null)
                cc.OnComponentChanged(this, null, null, null);
        }
        #endregion // InternalSetPositionInNormalMode
            
        #region IsAnimating

        /// <summary>
        /// Asks the owner whether this tile has a running animation. It returns false without an
        /// owner.
        /// </summary>
        internal bool IsAnimating()
        {
            if (null == this.Owner)
                return false;

            AnimationManager ignored;
            ControlAnimationBase ignored2;
            return this.Owner.IsTileBeingAnimated(this, out ignored, out ignored2);
        }
        #endregion // IsAnimating

        #region IsOverDraggableArea

        /// <summary>
        /// Decides whether a mouse press at this client point can start a drag. The answer depends
        /// on which UI element lies under the point.
        /// </summary>
        private bool IsOverDraggableArea(Point point)
        {

            UIElement uie = this.ControlUIElement.ElementFromPoint(point);

            // In design mode, any point except a header button starts a drag, including points
            // with no element under them.
            if (this.DesignMode)
            {
                if (null != uie)
                {
                    UIElement buttonElement = uie.GetAncestor(typeof(TileHeaderButtonUIElement));
                    if (null != buttonElement)
                        return false;
                }

                return true;
            }

            // At run time only the header, excluding its buttons, is draggable. Points over the
            // body or with no element under them are not.
            if (null == uie)
                return false;

            UIElement header = uie.GetAncestor(typeof(TileHeaderButtonUIElement));
            if (null != header)
                return false;

            header = uie.GetAncestor(typeof(TileHeaderUIElement));
            if (null != header)
                return true;

            return false;
        }
        #endregion // IsOverDraggableArea

        #region OnAppStyleChanged

        /// <summary>
        /// Called by UltraTileRole when the application style changes. It re-reads cached style
        /// values, then the back colour, layout and UI elements.
        /// </summary>
        internal void OnAppStyleChanged()
        {
            StyleUtils.DirtyCachedPropertyVals(this);
            this.SyncBackColor();
            this.PerformLayout();
            this.DirtyControlElement();
        }

        #endregion
            
        #region PrepareTileForStateChangeAnimation

        /// <summary>
        /// Moves the tile out of its container onto the owner and brings it to the front, so an
        /// animation can carry it between the normal and large containers above other tiles.
        /// </summary>
        internal void PrepareTileForStateChangeAnimation()
        {
            UltraTilePanel.ReparentControl(this, this.ParentTileContainer, this.Owner);
            this.BringToFront();
        }
        #endregion // PrepareTileForStateChangeAnimation

        #region ProcessHeaderButtonClick

        /// <summary>
        /// Runs a header button's action, bracketed by the owner's Clicking and Clicked
        /// notifications. Close hides the tile. StateChange makes a normal tile large, or clears
        /// the owner's large collection for a large tile, inside a designer transaction.
        /// </summary>
        internal void ProcessHeaderButtonClick(TileHeaderButtonType headerButtonType, UIAction action)
        {
            // Before we do anything invoke on the notifier. This is where we should 
            // hook up the owner's UIActionNotifier.
            //
            UltraTilePanel ultraTile = this.Owner;
            if (null != ultraTile)
            {

				
                TileHeaderButtonClickingEventArgs e = new TileHeaderButtonClickingEventArgs(
					action, this, headerButtonType);

                ultraTile.UIActionNotifier.FireEvent(TilePanelUINotification.TileHeaderButtonClicking, e);
                if( e.Cancel )
                    return;
            }

            System.ComponentModel.Design.DesignerTransaction dt = null;

            try
            {
                switch (headerButtonType)
                {
                    case TileHeaderButtonType.Close:
                        // Close hides the tile with animation through the cancelable Closing path,
                        // passing the caller's action.
                        this.SetVisible(false, true, action);
                        break;
                    case TileHeaderButtonType.StateChange:
                        // A state change is wrapped in a designer transaction, with change
                        // notifications for every tile, because one tile going large can demote
                        // others and move them between containers.
                        if (null != ultraTile)
                            dt = ultraTile.CreateTransaction(SR.GetString("DesignTime_ChangeTileState"));
                        System.ComponentModel.Design.IComponentChangeService cc = GetService(typeof(System.ComponentModel.Design.IComponentChangeService)) as System.ComponentModel.Design.IComponentChangeService;
                        if (cc != null && this.Owner != null)
                        {
                            for (int i = 0; i < this.Owner.Tiles.Count; i++)
                            {
                                cc.OnComponentChanging(this.Owner.Tiles[i], null);
                            }
                        }
                        TileState state = this.State;
                        switch (state)
                        {
                            case TileState.Normal:
                                // Going large goes through the State property descriptor when
                                // there is one; its setter calls SetStateHelper with
                                // UIAction.Code. Otherwise SetStateHelper is called directly with
                                // the caller's action.
                                PropertyDescriptor pd = TypeDescriptor.GetProperties(this)["State"];
                                if (pd != null)
                                {
                                    pd.SetValue(this, TileState.Large);
                                }
                                else
                                {
                                    this.SetStateHelper(TileState.Large, action);
                                }
                                break;
                            case TileState.Large:
                                // A large tile returns to normal by clearing the owner's whole
                                // large collection, not just by removing this tile.
                                if (null != ultraTile)
                                    ultraTile.LargeTiles.Clear();
                                break;
                        }
                        // In design mode the container scrolls so the tile stays in view after its
                        // state changes.
                        if (this.DesignMode)
                            this.ParentTileContainer.ScrollControlIntoView(this);
                        if (cc != null && this.Owner != null)
                        {
                            for (int i = 0; i < this.Owner.Tiles.Count; i++)
                            {
                                cc.OnComponentChanged(this.Owner.Tiles[i], null, null, null);
                            }
                        }
                        if (dt != null)
                            dt.Commit();
                        break;
                }
            }
            catch (System.Exception e)
            {
                // Any failure cancels the transaction and is shown through the designer's
                // IUIService when one is available. When none is available, the exception is not
                // rethrown.
                if (dt != null)
                    dt.Cancel();

                System.Windows.Forms.Design.IUIService s = GetService(typeof(System.Windows.Forms.Design.IUIService)) as System.Windows.Forms.Design.IUIService;
                if (s != null)
                    s.ShowError(e);
            }


			// Clicked is raised after the action, including when the action threw and was caught
			// above.
			if(ultraTile != null)
			{
				TileHeaderButtonClickedEventArgs e3 =
					new TileHeaderButtonClickedEventArgs(action, this, headerButtonType);

				ultraTile.UIActionNotifier.FireEvent(TilePanelUINotification.TileHeaderButtonClicked, e3);
			}
		}
        #endregion // ProcessHeaderButtonClick

        #region RemoveLayoutItem

        /// <summary>
        /// Removes this tile's items from the layout manager for its current state. It does nothing
        /// without an owner.
        /// </summary>
        internal void RemoveLayoutItem()
        {
            LayoutManagerBase lm = this.ParentLayoutManager;
            if (null == lm)
                return;

            RemoveLayoutItem(lm);
        }

        internal void RemoveLayoutItem(LayoutManagerBase layoutManager)
        {
            // Walks backwards so that removing an item does not shift items not yet visited. Every
            // item for this tile is removed, not just the first.
            for (int i = layoutManager.LayoutItems.Count - 1; i >= 0; i--)
            {
                TileLayoutItem item = layoutManager.LayoutItems[i] as TileLayoutItem;
                if (item != null && item.Tile == this)
                    layoutManager.LayoutItems.Remove(item);    
            }
        } 
        #endregion // RemoveLayoutItem

        #region ResetPosition
        
        /// <summary>
        /// Returns the tile to the unplaced (-1,-1) position, with designer notifications and no
        /// events.
        /// </summary>
        internal void ResetPosition()
        {
            this.InternalSetPositionInNormalMode(DefaultPositionInNormalMode);
        }
        #endregion // ResetPosition

        #region ResetPreventSyncOfControl

        /// <summary>
        /// Clears the PreventSyncOfControl flag, so OnControlAdded and OnControlRemoved manage the
        /// Control property again.
        /// </summary>
        internal void ResetPreventSyncOfControl()
        {
            this.PreventSyncOfControl = false;
        }

        /// <summary>
        /// Reattaches the control recorded by name during deserialization. It takes the first
        /// control in oldControls with that name and removes it from the list, so another tile
        /// cannot claim it. Nothing happens without a recorded name or an owner, and no match
        /// leaves Control unchanged.
        /// </summary>
        internal void ResolveDeserializedControl(List<Control> oldControls)
        {
            if (string.IsNullOrEmpty(this.deserializaedControlName))
                return;

            if (null == this.Owner)
                return;

            for (int i = 0; i < oldControls.Count; i++)
            {
                var candidate = oldControls[i];

                if (candidate.Name != this.deserializaedControlName)
                    continue;

                this.Control = candidate;
                oldControls.RemoveAt(i);
                return;
            }
        }
        #endregion // ResetPreventSyncOfControl

        #region SetStateHelper

        /// <summary>
        /// Overload used by the State setter and the header button. It always asks for animation
        /// and honours cancellation.
        /// </summary>
        internal bool SetStateHelper(TileState value, UIAction action)
        {
            return this.SetStateHelper(value, "value", true, false, action);
		}

		/// <summary>
		/// Core of every state change. It validates the value, applies the owner's limit on large
		/// tiles, raises StateChanging, and moves this tile and any demoted large tiles between
		/// collections and containers. It then lays out and queues StateChanged for each affected
		/// tile. Those events fire at once, or when the animation context this call opened closes.
		/// </summary>
		internal bool SetStateHelper(TileState newState, string parameterName, bool shouldAnimate, bool force, UIAction action)
        {
            if (!Enum.IsDefined(typeof(TileState), newState))
                throw new InvalidEnumArgumentException( parameterName, (int)newState, typeof( TileState ) );

            if (this.State == newState)
                return false;

            if (null == this.Owner)
            {
                this.state = newState;
                return true;
            }

            // A maximum of zero means the owner allows no large tiles, so Large is refused before
            // any event fires.
            int maximumVisibleLargeTiles = this.Owner.MaximumVisibleLargeTilesResolved;
            if (0 == maximumVisibleLargeTiles &&
                TileState.Large == newState)
                return false;

            if (shouldAnimate && !this.AnimationsEnabledResolved)
                shouldAnimate = false;

            TileStateChangingEventArgs e =
                new TileStateChangingEventArgs(this, newState, action);

            e.ShouldAnimate = shouldAnimate;

            // With force set, a cancelled StateChanging is ignored. A handler can still turn
            // animation off.
            this.FireEvent(TilePanelEventID.TileStateChanging, e);
            if (!force && e.Cancel)
                return false;

            if (!e.ShouldAnimate)
                shouldAnimate = false;

            LargeTileCollection largeTiles = this.Owner.LargeTiles;
            TileState previousState = this.State;
            try
            {
                // BeginUpdate is paired with EndUpdate in the finally block, so every return
                // below, including the early ones, ends the update.
                this.Owner.BeginUpdate();

                // open the animation context if it's not already open
                bool shouldCloseAnimationContext = !this.Owner.IsAnimationContextOpen;

                // When the caller already holds an open animation context, this call neither opens
                // nor closes one.
                switch (newState)
                {
                    case TileState.Normal:
                        {
                            AnimationType animationType = AnimationType.TileStateChange;
                            // If this is the only large tile, leaving switches the panel back to
                            // normal mode, which uses the mode-change animation.
                            if (1 == largeTiles.Count)
                            {
                                animationType = AnimationType.ModeChange;
                                this.Owner.PrepareForModeChange(shouldAnimate);
                            }

                            if (shouldAnimate && shouldCloseAnimationContext)
                                this.Owner.OpenAnimationContext(animationType);

                            this.BeforeChangeToNormalState(largeTiles, animationType == AnimationType.ModeChange, shouldAnimate);
                            // The relayout happens before StateChanged is queued, so handlers see
                            // the final arrangement when the events fire.
                            this.Owner.LayoutTiles(false, false);

                            TileEventGroup group = new TileEventGroup();
                            this.AfterStateChange(group, previousState, action);

                            // With animation, the group is handed to CloseAnimationContext;
                            // without it, the events fire immediately.
                            if (shouldAnimate)
                            {
                                if (shouldCloseAnimationContext)
                                    this.Owner.CloseAnimationContext(group);
                            }
                            else
                                group.FireEvents();
                        }
                        break;
                    case TileState.Large:
                        {
                            if (0 == maximumVisibleLargeTiles)
                                return false;

                            AnimationType animationType = AnimationType.TileStateChange;
                            // The first large tile switches the panel into large mode, which uses
                            // the mode-change animation.
                            if (0 == largeTiles.Count)
                            {
                                animationType = AnimationType.ModeChange;
                                this.Owner.PrepareForModeChange(shouldAnimate);
                            }

                            if (shouldAnimate && shouldCloseAnimationContext)
                                this.Owner.OpenAnimationContext(animationType);

                            // A snapshot of the large collection, so that a refusal can restore
                            // its exact order.
                            List<UltraTile> oldTiles = new List<UltraTile>(largeTiles);
                            int i = 0;
                            int tileCount = largeTiles.GetVisibleCount();
                            List<UltraTile> previousLargeTiles = new List<UltraTile>();
                            // Demotes visible large tiles from the front until fewer than the
                            // maximum remain, leaving room for this tile. Example: with a maximum
                            // of 2 and three visible large tiles, tileCount goes 3 to 2 to 1, and
                            // the loop stops when 1 < 1 fails; adding this tile gives 2. The index
                            // i advances only past hidden or refusing tiles.
                            while (i < tileCount && (maximumVisibleLargeTiles - 1) < tileCount)
                            {
                                UltraTile largeTile = largeTiles[i];
                                if (!largeTile.VisibleInternal)
                                {
                                    i++;
                                    continue;
                                }
                                TileStateChangingEventArgs e2 =
                                    new TileStateChangingEventArgs(largeTile, TileState.Normal, action);

                                e2.ShouldAnimate = shouldAnimate;

                                largeTile.FireEvent(TilePanelEventID.TileStateChanging, e2);

                                // A refusing tile is skipped. If the last candidate also refuses,
                                // the request is undone by rebuilding the collection from the
                                // snapshot and returning false. With force set, that last refusing
                                // tile is demoted anyway.
                                if (e2.Cancel)
                                {
                                    i++;
                                    if (i == tileCount)
                                    {
                                        if (!force)
                                        {
                                            for (int j = largeTiles.Count - 1; j >= 0; j--)
                                                largeTiles.InternalRemoveAt(j);

                                            for (int j = 0; j < oldTiles.Count; j++)
                                                largeTiles.InternalInsert(j, oldTiles[j]);

                                            if (shouldAnimate && shouldCloseAnimationContext)
                                                this.Owner.CloseAnimationContext(null);

                                            return false;
                                        }
                                        else
                                            i--;
                                    }
                                    else
                                        continue;
                                }

                                if (!e2.ShouldAnimate)
                                    shouldAnimate = false;

                                // A demoted tile is lifted onto the owner before the collection
                                // changes, so the animation can move it out of the large area.
                                if (shouldAnimate)
                                    largeTile.PrepareTileForStateChangeAnimation();

                                previousLargeTiles.Add(largeTile);
                                largeTiles.InternalRemoveAt(i);
                                tileCount--;
                            }

                            // This tile is lifted for animation only when large mode is already
                            // active. On a mode change it is left in place.
                            if (shouldAnimate && animationType == AnimationType.TileStateChange)
                                this.PrepareTileForStateChangeAnimation();

                            // This tile always joins at the end of the large collection.
                            largeTiles.InternalInsert(largeTiles.Count, this);

                            // Without animation, every affected tile is moved straight into the
                            // container for its new state.
                            if (!shouldAnimate)
                            {
                                Control parent = this.ParentTileContainer;
                                this.Parent = parent;
                                for (int j = 0; j < previousLargeTiles.Count; j++)
                                {
                                    UltraTile tile = previousLargeTiles[j];
                                    tile.Parent = tile.ParentTileContainer;
                                }
                            }

                            this.Owner.LayoutTiles(false, false);

                            TileEventGroup group = new TileEventGroup();
                            this.AfterStateChange(group, previousState, action);

                            // Demoted tiles report Large as their previous state.
                            for (int j = 0; j < previousLargeTiles.Count; j++)
                                previousLargeTiles[j].AfterStateChange(group, TileState.Large, action);

                            if (shouldAnimate)
                            {
                                if (shouldCloseAnimationContext)
                                    this.Owner.CloseAnimationContext(group);
                            }
                            else
                                group.FireEvents();
                        }
                        break;
                    default:
                        return false;
                }

                // Reached only when the state actually changed.
                base.NotifyPropChange(TilePanelPropertyIds.State);

                return true;
            }
            finally
            {
                this.Owner.EndUpdate();
            }
        }
        #endregion // SetStateHelper

        #region SetStateInternal


        /// <summary>
        /// Writes the state directly. It sends designer change notifications with the old and new
        /// values and moves the layout item to the new state's manager, but raises no tile events.
        /// </summary>
        internal void SetStateInternal(TileState value)
        {
            if (this.state == value)
                return;

            System.ComponentModel.Design.IComponentChangeService cc = GetService(typeof(System.ComponentModel.Design.IComponentChangeService)) as System.ComponentModel.Design.IComponentChangeService;
            PropertyDescriptor pd = TypeDescriptor.GetProperties(this)["State"];
            if (cc != null)
                cc.OnComponentChanging(this, pd);

            // The layout item must be removed before the field changes, because
            // ParentLayoutManager picks the manager by State. It is re-added afterwards to the
            // manager for the new state.
            this.RemoveLayoutItem();

            TileState oldValue = this.state;
            this.state = value;

            this.AddLayoutItem();

            if (cc != null)
                cc.OnComponentChanged(this, pd, oldValue, this.state);

            base.NotifyPropChange(TilePanelPropertyIds.State);
        }
        #endregion // SetStateInternal

        #region ShowToolTip

        /// <summary>
        /// Shows the tooltip over the control that hosts the element. A null element throws.
        /// </summary>
        internal void ShowToolTip(UIElement element, string toolTipText, bool showAlways)
        {
            if (element == null)
                throw new ArgumentNullException(SR.GetString("LE_V2_Exception_49"));

            this.ShowToolTip(element == null ? null : element.Control, toolTipText, showAlways);
        }

        /// <summary>
        /// Replaces any current tooltip. Empty or null text only hides the old one. In design mode
        /// or without a control, nothing happens.
        /// </summary>
        internal void ShowToolTip(Control control, string toolTipText, bool showAlways)
        {
            if (this.DesignMode)
                return;

            if (null == control)
                return;

            this.HideToolTip();

            if (toolTipText == null || toolTipText.Length == 0)
                return;

            // With showAlways, the tooltip is shown only while some form of the application is
            // active. Form.ActiveForm is read under an asserted UI permission where asserting is
            // allowed, and a SecurityException lets the tooltip be shown anyway.
            if (showAlways)
            {

                UIPermission perm = new UIPermission( UIPermissionWindow.AllWindows );

                try
                {
                    if (Utilities.CanAssert)
                    {
                        perm.Assert();
                    }

                    if (Form.ActiveForm == null)
                        return;

                    CodeAccessPermission.RevertAssert();
                }
                catch (System.Security.SecurityException ) 
				{
				}
            }

            if (null == this.tooltip)
            {
                this.tooltip = new ToolTip(control, this.ComponentRole);
            }

            this.tooltip.ToolTipText = toolTipText;
            this.tooltip.Show();
            // Afterwards the cursor is set to its current position through ResetCursorPosition.
            ResetCursorPosition();
        }
        #endregion // ShowToolTip

        #region SyncBackColor

        /// <summary>
        /// Sets the control's actual back colour from the settings: the resolved appearance
        /// BackColor if set, otherwise BackColorInternal, otherwise SystemColors.Control. It writes
        /// base.BackColor, because this class's BackColor setter would also overwrite
        /// BackColorInternal.
        /// </summary>
        internal void SyncBackColor()
        {
            AppearanceData data = new AppearanceData();
            // Several properties are resolved together, but only BackColor is read from the
            // result.
            AppearancePropFlags flags =
                AppearancePropFlags.BackColor |
                AppearancePropFlags.BackGradientStyle |
                AppearancePropFlags.Image |
                AppearancePropFlags.ImageHAlign |
                AppearancePropFlags.ImageVAlign |
                AppearancePropFlags.ForeColor |
                AppearancePropFlags.FontData |
                AppearancePropFlags.BorderColor;

            this.SettingsResolved.ResolveAppearance(ref data, ref flags, false);

            Color color = data.BackColor.IsEmpty ? this.backColorInternal : data.BackColor;

            if (color.IsEmpty)
                color = SystemColors.Control;

            base.BackColor = color;
        }
        #endregion // SyncBackColor

        #region SyncTileRegion

        /// <summary>
        /// Rounded border styles clip the tile to a region built from the client rectangle; other
        /// styles clear the region. It must run again whenever the size or border style changes, as
        /// SetBoundsCore and OnSubObjectPropChanged do.
        /// </summary>
        internal void SyncTileRegion()
        {
            UIElementBorderStyle borderStyle = this.SettingsResolved.BorderStyle;

            if (DrawUtility.IsRoundedBorderStyle(borderStyle))
                this.Region = DrawUtility.CreateBorderRegion(this.ClientRectangle, borderStyle);
            else
                this.Region = null;
        }
        #endregion // SyncTileRegion

        #region Private Methods

        #region AutoScrollDuringDrag

        /// <summary>
        /// Scrolls the tile container while a dragged tile's cursor is outside its client area. The
        /// step grows with the distance, is clamped to the drag maximums, and respects
        /// right-to-left. When the scroll position really changes, the owner shifts its stored tile
        /// coordinates by the scrolled amount and repaints.
        /// </summary>
        private void AutoScrollDuringDrag(Point currentScreenLocation)
        {
			TileContainerPanel tileContainer = this.ParentTileContainer;
			if ( null != tileContainer )
			{
				Rectangle tileContainerClientBounds = tileContainer.RectangleToScreen( tileContainer.ClientRectangle );
				
				// delta is how far the cursor lies outside the container's client area on each
				// axis, and zero inside it.
				Point delta = new Point( );

				// Check the horizontal scroll amount.
				// 
				if (currentScreenLocation.X < tileContainerClientBounds.Left)
					delta.X = currentScreenLocation.X - tileContainerClientBounds.Left;
				else if (currentScreenLocation.X > tileContainerClientBounds.Right)
					delta.X = currentScreenLocation.X - tileContainerClientBounds.Right;

				// Check the vertical scroll amount.
				// 
				if (currentScreenLocation.Y < tileContainerClientBounds.Top)
					delta.Y = currentScreenLocation.Y - tileContainerClientBounds.Top;
				else if (currentScreenLocation.Y > tileContainerClientBounds.Bottom)
					delta.Y = currentScreenLocation.Y - tileContainerClientBounds.Bottom;

				if ( ! ( delta.IsEmpty ) )
				{
					// One scroll tick per 30 pixels outside, plus one, with integer division
					// truncating toward zero. Example: 45 px past the right edge gives 45/30 + 1 =
					// 2; 10 px past the left edge gives 0 - 1 = -1.
					int hTicks = delta.X / 30;
					int vTicks = delta.Y / 30;
					
					if (delta.X != 0)
						hTicks += Math.Sign(delta.X);

					if (delta.Y != 0)
						vTicks += Math.Sign(delta.Y);

					int orgH = tileContainer.HorizontalScrollValue;
					int orgV = tileContainer.VerticalScrollValue;

					int maxHScroll = tileContainer.MaximumHorizontalScrollValueDuringTileDrag;
					int maxVScroll = tileContainer.MaximumVerticalScrollValueDuringTileDrag;				
				
					int newH = 0;
					if ( tileContainer.IsHorizontalScrollbarVisible )
					{
						// In right-to-left layout the horizontal scroll value runs opposite to the
						// drag direction, so the step is negated.
						if ( this.RightToLeft == RightToLeft.Yes )
							hTicks *= -1;

						// Clamped to the range from 0 to the maximum allowed during a drag.
						newH = Math.Max( 0, Math.Min( orgH + hTicks, maxHScroll ) );
						this.ParentTileContainer.HorizontalScrollValue = newH;
					}

					int newV = 0;
					if ( tileContainer.IsVerticalScrollbarVisible )
					{
						newV = Math.Max( 0, Math.Min( orgV + vTicks, maxVScroll ) );
						this.ParentTileContainer.VerticalScrollValue = newV;
					}
					
					Point orgAutoScrollPos = tileContainer.AutoScrollPosition;



					// AutoScrollPosition is set with positive offsets but reports negative ones,
					// hence the comparisons against -orgAutoScrollPos.
					Point newAutoScrollPos = new Point( newH, newV );

					// In right-to-left layout the horizontal value is mirrored against the maximum
					// before being applied.
					if ( this.RightToLeft == RightToLeft.Yes &&
						tileContainer.IsHorizontalScrollbarVisible )
						newAutoScrollPos.X = maxHScroll - newAutoScrollPos.X;
                    
					if ( newAutoScrollPos.X != -orgAutoScrollPos.X
						|| newAutoScrollPos.Y != -orgAutoScrollPos.Y )
					{
						tileContainer.AutoScrollPosition = newAutoScrollPos;
						
						// diff is how far the content moved. Example: previously scrolled 20 px
						// down (reported Y of -20), now 22; diff.Y = -(22 - 20) = -2, so the owner
						// shifts its stored tile coordinates up by 2 and repaints.
						Point diff = new Point( -( newAutoScrollPos.X + orgAutoScrollPos.X ), 
							-( newAutoScrollPos.Y + orgAutoScrollPos.Y ) );
						this.Owner.OffsetCoordinates(diff);

						this.Owner.DirtyControlElement(false);
						this.Owner.Update( );
					}
				}
			}
        }
        #endregion // AutoScrollDuringDrag
            
        
        #region CacheCaptionFormatted

        /// <summary>
        /// A non-null caption is parsed as raw text, so markup in it is shown literally. A null
        /// caption falls back to Text parsed as formatted text.
        /// </summary>
        private void CacheCaptionFormatted(string captionValue)
        {
            if (null != captionValue)
                this.CaptionFormatted = TilePanelUtilities.ParseFormattedText(captionValue,
                    Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.ValueType.Raw, true);
            else
                this.CaptionFormatted = TilePanelUtilities.ParseFormattedText(this.Text,
                    Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.ValueType.FormattedText, true);
        }
        #endregion // CacheCaptionFormatted
            
        #region DragMouseMove

        /// <summary>
        /// Handles each mouse move during a drag. The tile follows the mouse, and the grid cell
        /// under the mouse is found. If the move is allowed, the tile swaps with the cell's
        /// occupant or moves into the empty cell. Auto-scroll always runs last.
        /// </summary>
        private void DragMouseMove(MouseEventArgs e)
        {
            // Example: the drag began with the mouse at screen (100,50) and the tile at (10,10);
            // the mouse now at (130,45) gives an offset of (30,-5) and a Location of (40,5).
            Point screenPoint = this.PointToScreen(e.Location);
            try
            {
                // the difference between the current mouse location and the mouse location at
                // the start of the drag becomes the offset to apply to the tile's current location
                Point mouseOffset = new Point(screenPoint.X - this.startDragMouseScreenLocation.X, 
                    screenPoint.Y - this.startDragMouseScreenLocation.Y);

                // our new location is based on the offset from the screen location at the start
                // of the drag plus the tile's location at the start of the drag
                this.Location = new Point(this.startDragTileLocation.X + mouseOffset.X,
                    this.startDragTileLocation.Y + mouseOffset.Y);

                // The tile and the cell under the mouse are looked up in the owner's client
                // coordinates.
                Point mouseClientPoint = this.owner.PointToClient(screenPoint);
                UltraTile otherTile = this.Owner.TileFromPointInNormalMode(mouseClientPoint);
                Point newPosition;

                this.Owner.GetLogicalPositionInNormalMode(mouseClientPoint, out newPosition);

                // Moves over a cell that was already refused, off-grid cells and the tile's own
                // cell are ignored.
                if (this.draggedOverPositionWhichPreventedDrop == newPosition)
                    return;

                if (newPosition.X < 0 || newPosition.Y < 0)
                    return;

                // if the other tile's position would be the same as the current tile's
                // position, return because nothing will change
                //
                if (newPosition == this.PositionInNormalMode)
                    return;

                TileDragOverPositionEventArgs e1 = 
                    new TileDragOverPositionEventArgs(this, newPosition, otherTile, UIAction.DragDrop);

                this.FireEvent(TilePanelEventID.TileDragOverPosition, e1);
                if (!e1.AllowDrop)
                {
                    // this prevents the redundant notification when the mouse is effectively over
                    // the same target as the last time TileDragOverPosition was fired.
                    //
                    this.draggedOverPositionWhichPreventedDrop = newPosition;
                    return;
                }


                if (otherTile != null)
                {


                    TileMovingEventArgs movingArgs = 
                        new TileMovingEventArgs(otherTile, this.PositionInNormalMode, UIAction.DragDrop);

                    otherTile.FireEvent(TilePanelEventID.TileMoving, movingArgs);
                    if (movingArgs.Cancel)
                    {
                        // this prevents the redundant notification when the mouse is effectively over
                        // the same target as the last time TileDragOverPosition was fired.
                        this.draggedOverPositionWhichPreventedDrop = newPosition;
                        return;
                    }

                    // A running animation of the other tile is stopped before the positions swap.
                    if (otherTile.IsAnimating())
                        this.Owner.StopAnimatingTile(otherTile);

                    // The swap uses InternalSetPositionInNormalMode, so no Moving or Moved event
                    // is raised for the dragged tile; only the displaced tile gets them.
                    SwapTiles(this, otherTile);

                    bool shouldAnimate = movingArgs.ShouldAnimate;
                    if (shouldAnimate && !this.AnimationsEnabledResolved)
                        shouldAnimate = false;

                    if (shouldAnimate)
                        owner.OpenAnimationContext(AnimationType.TileReposition);
                    // Layout runs whether or not animation is on. If a context was opened, it is
                    // closed with the Moved group.
                    owner.LayoutTiles(true, true);

                    TileEventGroup group = new TileEventGroup();

                    TileMovedEventArgs movedArgs = new TileMovedEventArgs(otherTile, this.PositionInNormalMode, UIAction.DragDrop);

                    group.AddEvent(otherTile, TilePanelEventID.TileMoved, movedArgs);

                    if (shouldAnimate)
                        this.owner.CloseAnimationContext(group);
                    else
                        group.FireEvents();
                }
                else
                {
                    // Empty target: the old and new cells are repainted around the position
                    // change, and then the grid is laid out.
                    this.InvalidateParent(this.Owner.GetTileBoundsFromPositionInNormalMode(this.PositionInNormalMode));
                    this.InternalSetPositionInNormalMode(newPosition);
                    this.InvalidateParent(this.Owner.GetTileBoundsFromPositionInNormalMode(this.PositionInNormalMode));
                    this.owner.LayoutTiles(true, true);
                }

                // Any successful move clears the refused cell, so it can be tested again later.
                this.draggedOverPositionWhichPreventedDrop = new Point(-1, -1);
            }
            finally
            {
                // Auto-scroll runs on every move, including the early returns above.
                this.AutoScrollDuringDrag(screenPoint);
            }
        }
        #endregion // DragMouseMove

        #region EndDrag

        /// <summary>
        /// Finishes a drag on mouse up. It tells the container the drag ended, clears isDragging,
        /// and passes the Dropped event to LayoutTiles with the TileDropped animation. It then
        /// resets both drag markers.
        /// </summary>
        private void EndDrag()
        {
			TileContainerPanel tileContainer = this.ParentTileContainer;
			if ( null != tileContainer )
				tileContainer.OnTileDragEnd( );

			this.isDragging = false;

            TileEventGroup group = new TileEventGroup();

            TileDroppedEventArgs e = 
                new TileDroppedEventArgs(this, this.dragOldPosition, UIAction.DragDrop);

            group.AddEvent(this, TilePanelEventID.TileDropped, e);

            // The args' initial ShouldAnimate decides the animation, because no handler has seen
            // the args yet.
            owner.LayoutTiles(e.ShouldAnimate, AnimationType.TileDropped, group);

            dragOldPosition = new Point(-1, -1);
            draggedOverPositionWhichPreventedDrop = new Point(-1, -1);
        }

        #endregion // EndDrag

        #region GetInvalidateBounds

        /// <summary>
        /// The tile's bounds in parent coordinates, grown by 4 px to the right and down when a
        /// shadow is shown. Example: (10,10,100,80) becomes (10,10,104,84).
        /// </summary>
        private Rectangle GetInvalidateBounds()
        {
            Rectangle bounds = this.Bounds;
            if (this.SettingsResolved.ShowTileShadow)
            {
                bounds.Width += 4;
                bounds.Height += 4;
            }
            return bounds;
        }

        #endregion // GetInvalidateBounds

        #region InitializeDragOperation

        /// <summary>
        /// Decides whether a left press may begin a drag. Moving must be allowed, the press must be
        /// over a draggable area, and the owner must be in normal mode with more than a one-by-one
        /// grid.
        /// </summary>
        private void InitializeDragOperation(Point mouseLocation)
        {
            if (!AllowMovingResolved)
                return;
			// Allow the tile to be dragged only if the mouse location is over the
			// caption region.
			//
			if ( !this.IsOverDraggableArea( mouseLocation ) )
				return;

            if ( this.Owner == null
                || this.Owner.IsInLargeMode )
                return;

			// Don't allow dragging if there is only one tile.
			//
            if ( this.Owner.NormalModeDimensions == new Size(1, 1) )
                return;

            // This only marks the drag as pending. OnMouseMove starts it once the movement
            // threshold is passed.
            this.isDragPending = true;
            this.lastMouseDownLocation = mouseLocation;
        }
        #endregion // InitializeDragOperation

        #region InvalidateParent

        
        
        /// <summary>
        /// Repaints an area of the tile's parent. The area goes to whichever control actually holds
        /// the tile.
        /// </summary>
        private void InvalidateParent(Rectangle bounds)
        {
            if (null == this.Owner)
                return;

            Control parent = this.ParentTileContainer;
            if (null == parent)
                return;

            // Normally the tile is a child of its tile container, and bounds are in that
            // container's client coordinates.
            if (parent.Controls.Contains(this))
            {
                parent.Invalidate(bounds);
                return;
            }

            if (!this.Owner.Controls.Contains(this))
                return;

            // During a mode change tiles are children of the owner itself, so the owner is
            // invalidated directly.
            if (this.Owner.IsInModeChangeOperation)
            {
                this.Owner.Invalidate(bounds);
            }
            else if (this.Owner.IsHandleCreated)
            {
                // Otherwise the area is mapped through screen coordinates into both the normal and
                // the large container.
                Rectangle screen = this.Owner.RectangleToScreen(bounds);
                this.Owner.TileContainerNormal.Invalidate(
                    this.Owner.TileContainerNormal.RectangleToClient(screen));
                this.Owner.TileContainerLarge.Invalidate(
                    this.Owner.TileContainerLarge.RectangleToClient(screen));
            }
        }
        #endregion // InvalidateParent

        #region StartDrag

        /// <summary>
        /// Starts a drag once the threshold is crossed. The container is told a drag is beginning,
        /// and then Dragging is raised; a cancel stops the drag from starting. The starting cell
        /// and coordinates are recorded, the owner relays out, and Dragged is raised.
        /// </summary>
        private void StartDrag(Point dragStartLocation)
        {
            if (null == this.Owner)
                return;

            if (this.Owner.IsInLargeMode)
                return;

			TileContainerPanel tileContainer = this.ParentTileContainer;
			if ( null != tileContainer )
				tileContainer.OnTileDragBegin( );


            TileDraggingEventArgs e =
                new TileDraggingEventArgs(this, UIAction.DragDrop);

            this.FireEvent(TilePanelEventID.TileDragging, e);
            if (e.Cancel)
                return;

            // Brought to the top so the dragged tile paints over the tiles it passes.
            this.BringToFront();

            this.dragOldPosition = this.PositionInNormalMode;

            this.isDragging = true;

            this.startDragMouseScreenLocation = this.PointToScreen(dragStartLocation);
            // The start coordinates are recorded before LayoutTiles runs, so DragMouseMove
            // measures from where the tile was when the drag began.
            this.startDragTileLocation = this.Location;

            this.Owner.LayoutTiles();

            TileDraggedEventArgs e2 = new TileDraggedEventArgs(this, UIAction.DragDrop);
            this.FireEvent(TilePanelEventID.TileDragged, e2);
        }
        #endregion // StartDrag


        #region SwapTiles

        /// <summary>
        /// Exchanges the grid positions of two tiles without events or layout. Callers raise events
        /// and relayout themselves.
        /// </summary>
        private static void SwapTiles(UltraTile tile1, UltraTile tile2)
        {
            Point p1 = tile1.PositionInNormalMode;
            Point p2 = tile2.PositionInNormalMode;

            SwapValues(ref p1, ref p2);

            tile1.InternalSetPositionInNormalMode(p1);
            tile2.InternalSetPositionInNormalMode(p2);
        }
        #endregion // SwapTiles

        #region SwapValues

        private static void SwapValues(ref Point value1, ref Point value2)
        {
            Point temp = value1;
            value1 = value2;
            value2 = temp;
        }
        #endregion // SwapValues

        #region UnhookControl

        /// <summary>
        /// Detaches the previously hosted control, but only if it is still a child of this tile.
        /// </summary>
        private void UnhookControl(Control oldControl)
        {
            if (null == oldControl)
                return;

            if (!this.Controls.Contains(oldControl))
                return;

            // In design mode the control stays on the design surface: it is reparented to the
            // owner's parent, or to the tile container if no parent is found. At run time it is
            // simply detached.
            if (this.DesignMode)
            {
                Control parent = this.ParentTileContainer;
                if (null != this.Owner)
                {
                    Control tempParent = Utilities.GetParent(this.Owner);
                    if (tempParent != null)
                        parent = tempParent;
                }

                oldControl.Parent = parent;
            }
            else
                oldControl.Parent = null;
        }
        #endregion // UnhookControl

        #endregion // Private Methods

        #endregion // Internal/Private Methods

        #endregion // Methods

        #region Properties

        #region Public Properties

        #region About (DesignOnly)


        [Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable (false)]
        [ParenthesizePropertyName(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [MergableProperty(false)]
        [DesignOnly(true)]
        [LocalizedDescription("LD_UltraTile_P_About")]
        [LocalizedCategory("LC_Design")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object About
        {
            get{ return null; }
        }
        #endregion // About (DesignOnly)

        #region AllowMoving


        [LocalizedDescription("LD_UltraTile_P_AllowMoving")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(true)]
        public bool AllowMoving
        {
            get { return this.allowMoving; }
            set
            {
                if (this.allowMoving == value)
                    return;

                this.allowMoving = value;

                base.NotifyPropChange(TilePanelPropertyIds.AllowMoving);
            }
        }

        /// <summary>
        /// Design mode always allows moving, so tiles can be arranged regardless of AllowMoving.
        /// </summary>
        internal bool AllowMovingResolved
        {
            get
            {
                return this.AllowMoving || this.DesignMode;
            }
        }
        #endregion // AllowMoving

        #region Anchor

#pragma warning disable 1591
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Windows.Forms.AnchorStyles Anchor
        {
            get
            {
                return base.Anchor;
            }
            set
            {
                // Setting Anchor always throws; reading still returns the base value.
                throw new InvalidOperationException("The Anchor property is not valid on the UltraTile.");
            }
        }
#pragma warning restore 1591

        #endregion // Anchor

        #region BackColor


        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("The BackColor is obsolete for the UltraTile. Please use the UltraTile.Settings.Appearance's BackColor property instead.")]
        public override Color BackColor
        {
            // Setting stores the colour on the control and in BackColorInternal, whose setter then
            // runs SyncBackColor. An appearance BackColor in the settings still wins over it.
            get { return base.BackColor; }
            set
            {
                base.BackColor = value;
                this.BackColorInternal = value;
            }
        }
        #endregion // BackColor
            
        #region BackColorInternal

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(typeof(Color), "")]
        public Color BackColorInternal
        {
            get { return this.backColorInternal; }
            set
            {
                // The serialized fallback colour that SyncBackColor uses when the settings
                // appearance has none.
                if (this.backColorInternal == value)
                    return;

                this.backColorInternal = value;
                this.SyncBackColor();
            }
        }
        #endregion // BackColorInternal

        #region BackgroundImage


        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("The BackColor is obsolete for the UltraTile. Please use the UltraTile.Settings.Appearance's ImageBackground property instead.")]
        public override System.Drawing.Image BackgroundImage
        {
            get{ return base.BackgroundImage; }
            set{ base.BackgroundImage = value; }
        }
        #endregion // BackgroundImage

        #region Caption

        [Localizable(true)]
        [Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(StringConverter))]
        [LocalizedDescription("LD_UltraTile_P_Caption")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(null)]
        public string Caption
        {
            get { return this.caption; }
            set
            {
                // The formatted form is built from the incoming value before the field changes. A
                // null caption makes the header show the parsed Text instead.
                if (this.caption == value)
                    return;

                this.CacheCaptionFormatted(value);

                this.caption = value;

                base.NotifyPropChange(TilePanelPropertyIds.Caption);
            }
        }
        #endregion // Caption

        #region CaptionFormatted
        
        /// <summary>
        /// Each assignment dirties the UI element, so the header redraws with the new text.
        /// </summary>
        internal FormattedLinkLabel.ParsedFormattedTextValue CaptionFormatted
        {
            get { return this.captionFormatted; }
            private set
            {
                this.captionFormatted = value;

                this.DirtyControlElement();
            }
        }
        #endregion // CaptionFormatted

        #region Control


        [TypeConverter("Infragistics.Win.Misc.Design.ControlPropertyTypeConverter, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
        [LocalizedDescription("LD_UltraTile_P_Control")]
        [LocalizedCategory("LC_Data")]
        [DefaultValue(null)]
        public System.Windows.Forms.Control Control
        {
            get { return this.control; }
            set
            {
                // Replaces the hosted control. The old one is detached, and the new one is
                // parented to this tile, laid out and shown. Null only detaches.
                if (this.control == value)
                    return;

                System.Windows.Forms.Control ctrlOld = this.control;
                // The field changes before the old control is detached, so OnControlRemoved sees
                // it no longer matches Control and leaves the property alone. Likewise,
                // OnControlAdded sees a non-null Control when the new child is added.
                this.control = value;

                UnhookControl(ctrlOld);

                if (this.control != null)
                {
                    this.control.Parent = this;
                    this.PerformLayout();
                    // Assigning a control also shows the tile, through base.Visible, which reaches
                    // SetVisibleCore.
                    base.Visible = true;
                }

                base.NotifyPropChange(TilePanelPropertyIds.Control);
            }
        }
        #endregion // Control

        #region DeserializaedControlName

        /// <summary>
        /// Plain access to the name recorded during deserialization.
        /// </summary>
        internal string DeserializaedControlName
        {
            get { return this.deserializaedControlName; }
            set { this.deserializaedControlName = value; }
        }
        #endregion // DeserializaedControlName

        #region DisplayRectangle


        /// <summary>
        /// Client area left for the hosted control, reduced by padding, border and header. Example:
        /// a 200x150 base display rectangle with no padding, a 1 px border and a 20 px top header
        /// gives X 1, Y 21, width 198 and height 128.
        /// </summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle rectClient = base.DisplayRectangle;
                Padding pad = this.Padding;

                rectClient.X += pad.Left;
                rectClient.Y += pad.Top;
                rectClient.Width -= pad.Horizontal;
                rectClient.Height -= pad.Vertical;

                // deflate once for the tile's border
                UIElementBorderWidths bw = DrawUtility.CalculateBorderWidths(this.SettingsResolved.BorderStyle);

                rectClient.X += bw.Left;
                rectClient.Width -= bw.Left;
                rectClient.Y += bw.Top;
                rectClient.Height -= bw.Top;
                rectClient.Width -= bw.Right;
                rectClient.Height -= bw.Bottom;

                int headerExtent = this.SettingsResolved.HeaderExtent;

                // A Top header takes space from the top, a Bottom header only shortens the height,
                // and a Hidden header takes none.
                switch (this.SettingsResolved.HeaderPosition)
                {
                    case TileHeaderPosition.Top:
                        rectClient.Y += headerExtent;
                        rectClient.Height -= headerExtent;
                        break;
                    case TileHeaderPosition.Bottom:
                        rectClient.Height -= headerExtent;
                        break;
                    case TileHeaderPosition.Hidden:
                        break;
                }

                // Clamped so that a tile smaller than its border and header yields an empty area
                // rather than a negative one.
                if (rectClient.Width < 0)
                    rectClient.Width = 0;
                if (rectClient.Height < 0)
                    rectClient.Height = 0;

                return rectClient;
            }
        }
        #endregion // DisplayRectangle

        #region Dock

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Windows.Forms.DockStyle Dock
        {
            get
            {
                return base.Dock;
            }
            set
            {
                // Setting Dock always throws; reading still returns the base value.
                throw new System.InvalidOperationException( SR.GetString("UltraTile_InvalidOperationException_CannotSetDock") );
            }
        }
        #endregion // Dock

        #region IndexInLargeTileCollection

        /// <summary>
        /// Stored and returned unchanged; this class does not update it itself.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DefaultValue(-1)]
        public int IndexInLargeTileCollection
        {
            get
            {
                return this.indexInLargeTileCollection;
            }
            set
            {
                this.indexInLargeTileCollection = value;
            }
        }
        #endregion // IndexInLargeTileCollection

        #region LayoutEngine

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Windows.Forms.Layout.LayoutEngine LayoutEngine
        {
            // A new wrapper around the base engine is built on each access.
            get
            {
                // We override the layout engine because we want to take
                // the control parented by us and make it fill our display rectangle,
                // which is inclusive of the header.
                return new TileLayoutEngine(this, base.LayoutEngine);
            }
        }
        #endregion // LayoutEngine

        #region Location

        /// <summary>
        /// Re-declared only to hide it from the property grid and the designer serializer; reads
        /// and writes pass straight through.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Drawing.Point Location
        {
            get { return base.Location; }
            set { base.Location = value; }
        }

        #endregion // Location

        #region Margin

#pragma warning disable 1591
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Windows.Forms.Padding Margin
        {
            get { return base.Margin; }
            // Setting the margin always throws; the constructor zeroes it through base.
            set { throw new InvalidOperationException(SR.GetString("UltraTile_InvalidOperationException_CannotModifyMargin")); }
        }
#pragma warning restore 1591

        #endregion // Margin

        #region MinimumSize

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Size MinimumSize
        {
            // Always reports Size.Empty. Setting it throws unless the value is empty, in which
            // case the assignment is ignored.
            get{ return Size.Empty; }
            set
            {
                if (value.IsEmpty)
                    return;

                throw new InvalidOperationException(SR.GetString("UltraTile_InvalidOperationException_CannotSetMinimumSize"));
            }
        }
        #endregion // MinimumSize

        #region MaximumSize


        /// <summary>
        /// A changed maximum makes the owner lay out all tiles again.
        /// </summary>
        public override Size MaximumSize
        {
            get
            {
                return base.MaximumSize;
            }
            set
            {
                if (base.MaximumSize == value)
                    return;

                base.MaximumSize = value;
                if (null != Owner)
                    this.Owner.LayoutTiles();
            }
        }
        #endregion // MaximumSize

        #region Owner

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public UltraTilePanel Owner
        {
            // Moves the tile between owners. The old owner drops the tile's layout item and relays
            // out. The UI element is discarded and the region resynced. The new owner receives the
            // tile in its container, or directly during a mode change. The tile's layout item is
            // added, and the owner relays out and re-checks its large tiles. A null owner detaches
            // the tile from its parent.
            get { return this.owner; }
            internal set
            {
                if (this.owner == value)
                    return;

                // remove the small tile items from the outgoing LMs
                if (null != this.owner)
                {
                    // The old owner's layout managers drop this tile, and it relays out with
                    // animation allowed.
                    this.RemoveLayoutItem();
                    this.owner.LayoutTiles(true, AnimationType.TileReposition, null);
                }

                this.owner = value;

                // The UI element is disposed, so the ControlUIElement getter builds a new one for
                // the new owner.
                if (null != this.controlElement)
                {
                    this.controlElement.Dispose();
                    this.controlElement = null;
                }

                this.SyncTileRegion();

                if (null != this.owner)
                {
                    bool verifyLargeTiles = false;
                    // A tile already in the Large state is added to the new owner's large
                    // collection, unless the owner has suspended that synchronization. The large
                    // tile count is then checked against the owner's limit at the end.
                    if (this.State == TileState.Large && !this.owner.ShouldSuspendLargeTileCollectionSynchronization)
                    {
                        LargeTileCollection largeTiles = this.Owner.LargeTiles;
                        largeTiles.InternalInsert(largeTiles.Count, this);
                        verifyLargeTiles = true;
                    }

                    Control parentTileContainer = this.ParentTileContainer;
                    // During a mode change tiles sit directly on the owner; otherwise they go into
                    // the container for their state.
                    if (this.owner.IsInModeChangeOperation)
                        this.Owner.InternalAddControl(this);
                    else
                        this.Parent = parentTileContainer;

                    // add a tile item to the LayoutManagers
                    this.AddLayoutItem();

                    owner.LayoutTiles();

                    StyleUtils.DirtyCachedPropertyVals(this);

                    if (verifyLargeTiles)
                    {
                        bool ignored;
                        this.Owner.VerifyLargeTileCount(out ignored);
                    }
                }
                else
                    this.Parent = null;
            }
        }
        #endregion // Owner


        #region PositionInNormalMode
        
        [Browsable(false)]
        public Point PositionInNormalMode
        {
            get{ return this.positionInNormalMode; }
            // Setting the property animates when possible and silently keeps the old value if the
            // move is cancelled.
            set{ this.SetPositionInNormalMode(value, true); }
        }

        protected bool ShouldSerializePositionInNormalMode()
        {
            // Only placed tiles are serialized by the designer.
            return this.positionInNormalMode != DefaultPositionInNormalMode;
        }

        #endregion // PositionInNormalMode

        #region PreventScrollIntoViewWhenSelected

        internal bool PreventScrollIntoViewWhenSelected
        {
            get { return this.preventScrollIntoViewWhenSelected; }
        }
        #endregion // PreventScrollIntoViewWhenSelected

        #region IsDragging

        internal bool IsDragging
        {
            get { return this.isDragging; }
        }
        #endregion // IsDragging

        #region Settings

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_UltraTile_P_Settings")]
        [LocalizedCategory("LC_Data")]
        public UltraTileSettings Settings
        {
            get
            {
                // Create the settings object only on first reference.
                // 
                if (null == this.settings)
                {
                    // The new object is subscribed at once, so its changes reach
                    // OnSubObjectPropChanged.
                    this.settings = new UltraTileSettings(this);
                    this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.settings;
            }
        }

        /// <summary>
        /// Returns true if the property should be serialized.
        /// </summary>
        /// <returns>Returns true if the property should be serialized.</returns>
        protected bool ShouldSerializeSettings()
        {
            return this.settings != null && this.settings.ShouldSerialize();
        }

        /// <summary>
        /// Resets properties in the <see cref="Settings"/> object to their default value.
        /// </summary>
        public void ResetSettings()
        {
            // There is nothing to reset if Settings was never read.
            if (null != this.settings)
                this.settings.Reset();
        }
        #endregion //Settings
            
        #region SettingsResolved
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public UltraTileSettingsResolved SettingsResolved
        {
            get
            {
                // Created on first use and kept for the tile's lifetime.
                if (null == this.settingsResolved)
                    this.settingsResolved = new UltraTileSettingsResolved(this);
                return this.settingsResolved;
            }
        }
        #endregion // SettingsResolved

        #region Size

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Drawing.Size Size
        {
            get { return base.Size; }
            set { base.Size = value; }
        }

        #endregion // Size

        #region State


        [LocalizedDescription("LD_UltraTile_P_State")]
        [LocalizedCategory("LC_Layout")]
        [DefaultValue(TileState.Normal)]
        public TileState State
        {
            get{ return this.state; }
            // A refused or cancelled change leaves State as it was without throwing; an undefined
            // value throws.
            set { this.SetStateHelper(value, UIAction.Code); }
        }
        #endregion // State

        #region Text


        [Browsable(false)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }
        #endregion // Text

        #endregion // Public Properties

        #region Internal Properties

        #region AnimationsEnabledResolved

        /// <summary>
        /// Hidden tiles and tiles without an owner never animate; otherwise the owner's setting
        /// decides.
        /// </summary>
        internal bool AnimationsEnabledResolved
        {
            get 
            {
                if (!this.VisibleInternal)
                    return false;

                if (null == this.Owner)
                    return false;

                return this.Owner.AnimationsEnabledResolved; 
            }
        }
        #endregion // AnimationsEnabledResolved

        #region ControlUIElementInternal

        internal ControlUIElementBase ControlUIElementInternal
        {
            get { return this.ControlUIElement; }
        }
        #endregion // ControlUIElementInternal

        #region ImageList
        
        internal ImageList ImageList
        {
            get 
            {
                if (this.Owner == null)
                    return null;

                return this.Owner.ImageList; 
            }
        }
        #endregion

        #region IsDragPending
        internal bool IsDragPending
        {
            get{ return this.isDragPending; }
        }
        #endregion // IsDragPending
            
        #region IsPositionValid
        /// <summary>
        /// (0,0) is valid. Any negative coordinate, as in the (-1,-1) default, is not.
        /// </summary>
        internal bool IsPositionValid
        {
            get { return this.PositionInNormalMode.X >= 0 && this.PositionInNormalMode.Y >= 0; }
        }
        #endregion // IsPositionValid

        #region MainRole
        internal Infragistics.Win.AppStyling.UIRole MainRole
        {
            get { return StyleUtils.GetRole(this, StyleUtils.Role.UltraTile); }
        }
        #endregion // MainRole

        #region ParentLayoutManager

        /// <summary>
        /// Each state has its own layout manager on the owner, so the result changes whenever State
        /// does.
        /// </summary>
        internal LayoutManagerBase ParentLayoutManager
        {
            get
            {
                if (null == this.Owner)
                    return null;

                return this.Owner.GetLayoutManager(this.State);
            }
        }
        #endregion // ParentLayoutManager

        #region ParentTileContainer

        /// <summary>
        /// Large tiles live in the owner's large container; Normal, and any other state, use the
        /// normal container. It is null without an owner.
        /// </summary>
        internal TileContainerPanel ParentTileContainer
        {
            get
            {
                if (null == this.Owner)
                    return null;

                switch (this.State)
                {
                    case TileState.Normal:
                        return this.Owner.TileContainerNormal;
                    case TileState.Large:
                        return this.Owner.TileContainerLarge;
                }

                return this.Owner.TileContainerNormal;
            }
        }
        #endregion // ParentTileContainer

        #region PreventDragStartOnNextMouseMove

        internal bool PreventDragStartOnNextMouseMove
        {
            get { return this.preventDragStartOnNextMouseMove; }
            set { this.preventDragStartOnNextMouseMove = value; }
        }
        #endregion // PreventDragStartOnNextMouseMove
            
        #region PreventSyncOfControl

        internal bool PreventSyncOfControl
        {
            get { return this.preventSyncOfControl; }
            set { this.preventSyncOfControl = value; }
        }
        #endregion // PreventSyncOfControl
            
        #region SubObjectPropChangeHandler

        /// <summary>
        /// Created once and cached, so every subscription and unsubscription uses the same delegate
        /// instance.
        /// </summary>
        internal SubObjectPropChangeEventHandler SubObjectPropChangeHandler
        {
            get
            {
                if (this.subObjectPropChangeHandler == null)
                    this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

                return this.subObjectPropChangeHandler;
            }
        }
        #endregion // SubObjectPropChangeHandler

        #region VisibleInternal

        /// <summary>
        /// Reflects the last value passed to SetVisibleCore, independent of parent visibility.
        /// </summary>
        internal bool VisibleInternal
        {
            get { return this.visibleInternal; }
        }
        #endregion // VisibleInternal

        #endregion // Internal Properties

        #endregion // Properties
        
        #region Overrides

        #region ControlUIElement

        /// <summary>
        /// Recreated whenever the cached element is missing or has been disposed, so callers always
        /// get a live element.
        /// </summary>
        protected override ControlUIElementBase ControlUIElement
        {
            get
            {
                if (null == this.controlElement || this.controlElement.Disposed)
                    this.controlElement = new UltraTileControlUIElement(this);

                return this.controlElement;
            }
        }
        #endregion // ControlUIElement

        #region CreateAccessibilityInstance

        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new TileAccessibleObject(this);
        }
        #endregion // CreateAccessibilityInstance

        #region CreateComponentRole

        protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
        {
            return new UltraTileRole(this);
        }
        #endregion // CreateComponentRole

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // The tooltip is disposed only on explicit disposal, not on the finalizer path.
            if (disposing && null != this.tooltip)
            {
                this.tooltip.Dispose();
                this.tooltip = null;
            }

            base.Dispose(disposing);
        }
        #endregion // Dispose

        #region OnClick

        /// <summary>
        /// Click and MouseClick are suppressed while a drag is in progress.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (this.isDragging)
                return;

            base.OnClick(e);
        }
        #endregion // OnClick

		#region OnControlAdded

		/// <summary>
		/// In design mode, the first child dropped onto a tile without a hosted control becomes its
		/// Control, unless syncing is suppressed.
		/// </summary>
		protected override void OnControlAdded(ControlEventArgs e)
		{
            if (!this.PreventSyncOfControl				
                && this.Control == null && base.DesignMode )
            {
                this.Control = e.Control;
            }

			base.OnControlAdded( e );
		}
		#endregion // OnControlAdded

        #region OnControlRemoved

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            // Removing the hosted control as a child also clears Control, unless syncing is
            // suppressed.
            if (!this.PreventSyncOfControl && this.Control == e.Control)
            {
                this.Control = null;
            }

            base.OnControlRemoved(e);
        }
        #endregion // OnControlRemoved
            
        #region OnCreateControl

        protected override void OnCreateControl()
        {
			base.OnCreateControl();

            // The back colour is resolved once the control exists, after base creation.
            SyncBackColor();
        }
        #endregion // OnCreateControl

        #region OnGestureQueryStatus

        /// <summary>
        /// Turns off touch gestures when the touch point lies on the header or on any element
        /// inside it. Elsewhere the base handling decides.
        /// </summary>
        protected internal override void OnGestureQueryStatus(Touch.GestureQueryStatusEventArgs e)
        {
            for (UIElement element = this.controlElement != null ? this.controlElement.ElementFromPoint(e.Location) : null;
                element != null; element = element.Parent)
            {
                TileHeaderUIElement headerElement = element as TileHeaderUIElement;
                if (headerElement != null)
                {
                    e.Mode = GestureModes.None;
                    break;
                }
            }

            base.OnGestureQueryStatus(e);
        }
        #endregion // OnGestureQueryStatus

        #region OnMouseClick

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (this.isDragging)
                return;

            base.OnMouseClick(e);
        }
        #endregion // OnMouseClick

        #region OnMouseDown

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button can begin a drag. The check happens before the base handler
            // runs.
            if (e.Button == MouseButtons.Left)
                this.InitializeDragOperation(e.Location);

            bool origPreventScrollIntoView = this.preventScrollIntoViewWhenSelected;

            try
            {
                // Prevent scrolling when mouse down even selects our tile because it 
                // messes up the mouse client location. Because this may result in the 
                // tile being dragged because we didn't re-calculate the mouse location.
                this.preventScrollIntoViewWhenSelected = true;

                base.OnMouseDown(e);
            }
            finally
            {
                this.preventScrollIntoViewWhenSelected = origPreventScrollIntoView;
            }
        }

        #endregion // OnMouseDown

        #region OnMouseMove

        /// <summary>
        /// Starts a pending drag once the movement exceeds SystemInformation.DragSize on either
        /// axis, then forwards moves to DragMouseMove while dragging.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (this.isDragPending)
            {
                if ( this.PreventDragStartOnNextMouseMove )
                {
                    this.lastMouseDownLocation = e.Location;
                    this.PreventDragStartOnNextMouseMove = false;
                    return;
                }
                else
                {
                    Size dragRectangleSize = SystemInformation.DragSize;

                    // Example: with a 4x4 drag size and a press at (10,10), a move to (15,11)
                    // starts the drag, because 5 exceeds 4.
                    if (dragRectangleSize.Width < Math.Abs(e.X - this.lastMouseDownLocation.X)
                        || dragRectangleSize.Height < Math.Abs(e.Y - this.lastMouseDownLocation.Y))
                    {
                        this.isDragPending = false;
                        // The drag starts from the press location, not the current one, so the
                        // tile keeps its grab offset.
                        this.StartDrag(this.lastMouseDownLocation);
                    }
                }
            }

            // Once dragging, every move updates the tile, including the move that started the
            // drag.
            if (this.isDragging)
            {
                this.DragMouseMove(e);
            }
        }
        #endregion // OnMouseMove

        #region OnMouseUp

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // Any mouse up cancels a pending drag. An active drag ends with EndDrag and its
            // Dropped event.
            this.isDragPending = false;

            if (this.isDragging)
            {
                this.EndDrag();
            }
        }
        #endregion // OnMouseUp

        #region OnPropertyChanged

        /// <summary>
        /// A Caption change relays out this tile. A Control change makes the owner lay out all
        /// tiles.
        /// </summary>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if ( e.ChangeInfo.PropId is TilePanelPropertyIds )
            {
				switch( (TilePanelPropertyIds)e.ChangeInfo.PropId )
                {
					case TilePanelPropertyIds.Caption:
						this.PerformLayout();
						break;
					case TilePanelPropertyIds.Control:
						if ( this.Owner != null )
						{
							this.Owner.LayoutTiles();
						}
						break;
				}
            }

			base.OnPropertyChanged( e );
		}

        #endregion // OnPropertyChanged

		#region OnTextChanged
#pragma warning disable 108, 114
		protected override void OnTextChanged(System.EventArgs e)
#pragma warning restore 108, 114
		{
			// Text drives the header only while Caption is null, so only then is the formatted
			// caption rebuilt.
			if ( this.Caption == null )
				this.CaptionFormatted = TilePanelUtilities.ParseFormattedText
					( this.Text, Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.ValueType.FormattedText, true );

			base.OnTextChanged (e);
		}
		#endregion // OnTextChanged

        #region SetBoundsCore


        /// <summary>
        /// Repaints what the bounds change exposes: the tile itself if its size changed, and in the
        /// parent the union of the old and new bounds including any shadow. The region is resynced
        /// on resize. In design mode, selection glyphs refresh unless the owner is laying out or
        /// updating.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, System.Windows.Forms.BoundsSpecified specified)
        {
            Size size = this.Size;
            if ( width != size.Width || height != size.Height )
            {
                Invalidate();
            }

            Rectangle rectInvalidateBefore = GetInvalidateBounds();
            base.SetBoundsCore(x, y, width, height, specified);
            Rectangle rectInvalidateAfter = GetInvalidateBounds();

            this.InvalidateParent( Rectangle.Union( rectInvalidateBefore, rectInvalidateAfter ) );

            if (this.Size != size)
                this.SyncTileRegion();

            if ( null != this.Owner && !this.Owner.IsPerformingTileLayout && !this.Owner.IsUpdating )
            {
                // Ensures the selection indicators are showing the most up-to-date tile bounds
                if ( this.DesignMode )
                {
                    System.ComponentModel.Design.IDesignerHost host = (System.ComponentModel.Design.IDesignerHost)Site.GetService( typeof( System.ComponentModel.Design.IDesignerHost ) );
                    if ( host != null )
                    {
                        IUltraTilePanelDesigner designer = host.GetDesigner( this ) as IUltraTilePanelDesigner;
                        if ( null != designer )
                            designer.DirtySelectionGlyphs();
                    }
                }
            }
        }
        #endregion // SetBoundsCore

        #region SetVisibleCore
        protected override void SetVisibleCore(bool value)
        {
            // A tile being shown whose stored cell is now held by another tile, according to the
            // owner, loses its position so it can be placed elsewhere.
            if (!this.visibleInternal && value && this.IsPositionValid)
            {
                if (this.Owner != null &&
                    this.Owner.TileFromPositionInNormalMode(this.PositionInNormalMode, false) != null)
                    this.ResetPosition();
            }

            // Stored before the base call, so AnimationsEnabledResolved and other readers already
            // see the new value during any notifications it triggers.
            this.visibleInternal = value;
            
            base.SetVisibleCore(value);

            this.InvalidateParent( this.GetInvalidateBounds() );

            // Reset the parent of this control if made invisible. Otherwise if the
            // tile is dropped on top of a container control, the control doesn't
            // get deactivated
            // 
            if ( null != this.Owner && ! this.Owner.IsVerifyingTileVisibility )
            {
                // A hidden tile that sits directly on the owner is moved back into its container.
                if ( ! this.visibleInternal
                    && this.Owner.Controls.Contains( this ) )
                    this.Parent = this.ParentTileContainer;

                // When the visiblity changes, verify the large tiles.
                //
                bool autoScrollIfProperParentFound;
                // The large tiles are re-checked on every visibility change. The owner is laid out
                // here only when VerifyLargeTileCount reports false.
                this.Owner.VerifyLargeTileCount( out autoScrollIfProperParentFound );
                this.Owner.VerifyLargeTileVisibility( );

                if ( !autoScrollIfProperParentFound )
                    this.Owner.LayoutTiles( );
            }
        }

        #endregion // SetVisibleCore

        #region Security

#pragma warning disable 1591
		/// <summary>
		/// The license obtained in the parameterless constructor.
		/// </summary>
		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get { return license; }
		}
#pragma warning restore 1591

        #endregion // Security

        #endregion // Overrides

        #region Events

            #region Closed

        /// <summary>
        /// Occurs after the <see cref="Visible"/> property is set to false, making the tile not visible.
        /// </summary>
        [LocalizedDescription("LD_UltraTile_E_Closed")]
        [LocalizedCategory("LC_Action")]
        public event TileClosedEventHandler Closed
        {
            add { this.EventsOptimized.AddHandler(EVENT_CLOSED, value); }
            remove { this.EventsOptimized.RemoveHandler(EVENT_CLOSED, value); }
        }
        #endregion // Closed

            #region Closing

        /// <summary>
        /// Occurs before the <see cref="Visible"/> property is set to false, making the tile not visible.
        /// </summary>
        [LocalizedDescription("LD_UltraTile_E_Closing")]
        [LocalizedCategory("LC_Action")]
        public event TileClosingEventHandler Closing
        {
            add { this.EventsOptimized.AddHandler(EVENT_CLOSING, value); }
            remove { this.EventsOptimized.RemoveHandler(EVENT_CLOSING, value); }
        }
        #endregion // Closing

            #region Dragged

        /// <summary>
        /// Occurs whenever the tile is dropped after a drag operation, after any <see cref="Moved"/> events have
        /// occurred as a result of the drag operation.
        /// </summary>
        [LocalizedDescription("LD_UltraTile_E_Dragged")]
        [LocalizedCategory("LC_Action")]
        public event TileDraggedEventHandler Dragged
        {
            add { this.Events.AddHandler(EVENT_DRAGGED, value); }
            remove { this.Events.RemoveHandler(EVENT_DRAGGED, value); }
        }
        #endregion // Dragged

            #region Dragging

        /// <summary>
        /// Occurs after the user starts a drag operation on the tile.
        /// </summary>
        [LocalizedDescription("LD_UltraTile_E_Dragging")]
        [LocalizedCategory("LC_Action")]
        public event TileDraggingEventHandler Dragging
        {
            add { this.Events.AddHandler(EVENT_DRAGGING, value); }
            remove { this.Events.RemoveHandler(EVENT_DRAGGING, value); }
        }
        #endregion // Dragging

            #region DragOverPosition

        /// <summary>
        /// Occurs as the tile is being dragged over other positions in normal mode.
        /// </summary>
        [LocalizedDescription("LD_UltraTile_E_DragOverPosition")]
        [LocalizedCategory("LC_Action")]
        public event TileDragOverPositionEventHandler DragOverPosition
        {
            add { this.Events.AddHandler(EVENT_DRAGOVERPOSITION, value); }
            remove { this.Events.RemoveHandler(EVENT_DRAGOVERPOSITION, value); }
        }
        #endregion // DragOverPosition

            #region Dropped

        /// <summary>
        /// Occurs after a <see cref="Moving"/> event has occurred due to a drag-drop operation.
        /// </summary>
        [LocalizedDescription("LD_UltraTile_E_Dropped")]
        [LocalizedCategory("LC_Action")]
        public event TileDroppedEventHandler Dropped
        {
            add { this.Events.AddHandler(EVENT_DROPPED, value); }
            remove { this.Events.RemoveHandler(EVENT_DROPPED, value); }
        }
        #endregion // Dropped

            #region Moved

        /// <summary>
        /// Occurs after a move operation has successfully repositioned the tile in normal mode.
        /// </summary>
        [LocalizedDescription("LD_UltraTile_E_Moved")]
        [LocalizedCategory("LC_Action")]
        public event TileMovedEventHandler Moved
        {
            add { this.Events.AddHandler(EVENT_MOVED, value); }
            remove { this.Events.RemoveHandler(EVENT_MOVED, value); }
        }
        #endregion // Moved

            #region Moving

        /// <summary>
        /// Occurs before a move operation attempts to reposition the tile in normal mode.
        /// </summary>
        [LocalizedDescription("LD_UltraTile_E_Moving")]
        [LocalizedCategory("LC_Action")]
        public event TileMovingEventHandler Moving
        {
            add { this.Events.AddHandler(EVENT_MOVING, value); }
            remove { this.Events.RemoveHandler(EVENT_MOVING, value); }
        }
        #endregion // Moving

            #region StateChanged

        /// <summary>
        /// Occurs after a tile has been successfully transitioned between normal and large states.
        /// </summary>
        [LocalizedDescription("LD_UltraTile_E_StateChanged")]
        [LocalizedCategory("LC_Action")]
        public event TileStateChangedEventHandler StateChanged
        {
            add { this.Events.AddHandler(EVENT_STATECHANGED, value); }
            remove { this.Events.RemoveHandler(EVENT_STATECHANGED, value); }
        }
        #endregion // StateChanged

            #region StateChanging

        /// <summary>
        /// Occurs before a tile is transitioned between normal and large states.
        /// </summary>
        [LocalizedDescription("LD_UltraTile_E_StateChanging")]
        [LocalizedCategory("LC_Action")]
        public event TileStateChangingEventHandler StateChanging
        {
            add { this.Events.AddHandler(EVENT_STATECHANGING, value); }
            remove { this.Events.RemoveHandler(EVENT_STATECHANGING, value); }
        }
        #endregion // StateChanging

        #endregion // Events

        #region UltraTileRole

        /// <summary>
        /// Application-styling role for the tile. Style changes are forwarded to OnAppStyleChanged.
        /// </summary>
        protected internal class UltraTileRole : Infragistics.Win.AppStyling.UltraControlRole
        {
            private string[] cachedRoleNames;

            public UltraTileRole(UltraTile control)
                : base(control, StyleUtils.GetComponentName(StyleUtils.ComponentType.UltraTile))
            {
                // The cache size is a fixed count passed to the base role.
                base.PropertiesCacheCount = 26;
            }

            /// <summary>
            /// Role names are fetched once per role instance and reused.
            /// </summary>
            protected override string[] GetRoleNames()
            {
                if (null == this.cachedRoleNames)
                    this.cachedRoleNames = StyleUtils.GetSortedRoleNamesForCaching();

                return this.cachedRoleNames;
            }

            protected override void OnStyleChanged()
            {
                // A role whose component is not an UltraTile ignores the change.
                UltraTile ultraTile = this.Component as UltraTile;
                if (null == ultraTile)
                    return;

                ultraTile.OnAppStyleChanged();
            }
        }

        #endregion // UltraTileRole

        #region TileLayoutEngine class

        /// <summary>
        /// Wraps the control's base layout engine. After the base layout runs, it fits the hosted
        /// control to the tile's DisplayRectangle, so the control fills the area inside border and
        /// header.
        /// </summary>
        private class TileLayoutEngine : System.Windows.Forms.Layout.LayoutEngine
        {
            private System.Windows.Forms.Layout.LayoutEngine layoutEngine;
            private UltraTile tile;

            public TileLayoutEngine(UltraTile tile, System.Windows.Forms.Layout.LayoutEngine layoutEngine)
            {
                this.layoutEngine = layoutEngine;
                this.tile = tile;
            }

            public override void InitLayout(object child, BoundsSpecified specified)
            {
                this.layoutEngine.InitLayout(child, specified);
            }

            /// <summary>
            /// Runs the base layout first and returns its result. A hosted control that is disposed
            /// or being disposed is left alone.
            /// </summary>
            public override bool Layout(object container, LayoutEventArgs layoutEventArgs)
            {
                bool result = this.layoutEngine.Layout(container, layoutEventArgs);

                Control control = this.tile.Control;
                if (control != null && !control.IsDisposed && !control.Disposing)
                {
                    Rectangle bounds = this.tile.DisplayRectangle;

                    // a docked tool strip keeps its own extent along the docked edge
                    System.Windows.Forms.ToolStrip toolStrip = control as System.Windows.Forms.ToolStrip;
                    // A tool strip that is docked but not filling keeps its own thickness along
                    // its edge. Example: a horizontal strip docked at the bottom, 25 px high, in a
                    // display rectangle with Y 21 and height 128 gets Y 149 - 25 = 124 and height
                    // 25.
                    if (toolStrip != null && toolStrip.Dock != DockStyle.Fill)
                    {
                        if (toolStrip.Orientation == System.Windows.Forms.Orientation.Horizontal)
                        {
                            if (toolStrip.Dock == DockStyle.Bottom)
                                bounds.Y = bounds.Bottom - control.Height;

                            bounds.Height = control.Height;
                        }
                        else
                        {
                            if (toolStrip.Dock == DockStyle.Right)
                                bounds.X = bounds.Right - control.Width;

                            bounds.Width = control.Width;
                        }
                    }

                    control.Bounds = bounds;
                }

                return result;
            }
        }

        #endregion // TileLayoutEngine class

        #region TileAccessibleObject class

        /// <summary>
        /// Accessibility object for a tile. Its default action toggles the tile's state the same
        /// way the header state button does.
        /// </summary>
        protected class TileAccessibleObject : UltraControlBase.UltraControlAccessibleObject
        {
            private UltraTile tile = null;

            public TileAccessibleObject(UltraTile tile)
                : base(tile)
            {
                this.tile = tile;
            }

            /// <summary>
            /// The name is AccessibleName if set, otherwise the plain text of the formatted
            /// caption, otherwise Text.
            /// </summary>
            public override string Name
            {
                get
                {
                    if (this.Tile.AccessibleName != null)
                        return this.Tile.AccessibleName;

                    if (this.Tile.CaptionFormatted != null)
                        return this.Tile.CaptionFormatted.GetText(true);

                    return this.Tile.Text;
                }
            }

            public UltraTile Tile
            {
                get { return this.tile; }
            }

            /// <summary>
            /// Describes the action DoDefaultAction would take from the current state. Any other
            /// state gives an empty string.
            /// </summary>
            public override string DefaultAction
            {
                get
                {
                    switch( this.Tile.State )
                    {
                        case TileState.Normal:
                            return SR.GetString("UltraTile_Normal_DefaultAction");
                        case TileState.Large:
                            return SR.GetString("UltraTile_Large_DefaultAction");
                    }

                    return string.Empty;
                }
            }

            public override void DoDefaultAction()
            {
                // Goes through the header-button path, so the Clicking and Clicked notifications
                // and any designer transaction also apply here.
                this.Tile.ProcessHeaderButtonClick(TileHeaderButtonType.StateChange, UIAction.Code);
            }
        }
        #endregion // TileAccessibleObject class
    }
}
