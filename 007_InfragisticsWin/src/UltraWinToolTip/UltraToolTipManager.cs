using System;
using System.Collections;
using Infragistics.Win;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Infragistics.Shared;
using System.Security.Permissions;
using System.Security;
using Infragistics.Win.AppStyling;
using System.Drawing.Design;
using Infragistics.Win.Design;
using System.Drawing;

namespace Infragistics.Win.UltraWinToolTip
{
	/// <summary>
	/// UltraToolTipManager Component
	/// </summary>
	/// <remarks> 
	/// <p class="body">Use the <b>UltraToolTipManager</b> component to display alerts/informational tips for a control based on status or help related information. </p>
	///</remarks>
	/// <seealso cref="UltraToolTipManager"/>
	/// <seealso cref="UltraToolTipInfo"/>
	[LocalizedDescription("LD_UltraToolTipManager")]
	[ProvideProperty("UltraToolTip", typeof(Control))]
	[ToolboxItemFilter("System.Windows.Forms", ToolboxItemFilterType.Allow)]
	[ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraToolTipManager.png")]
	[Designer("Infragistics.Shared.UltraComponentDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
	[DefaultProperty("DisplayStyle")]
	[LicenseProvider(typeof(Shared.UltraLicenseProvider)), UltraLicense("UltraToolTipManager")]
	public class UltraToolTipManager : UltraStylableComponent, IExtenderProvider, IUltraLicensedComponent
	{
		#region Nested Types

		private class ToolTipManagerComponentRole : ComponentRole
		{
			internal ToolTipManagerComponentRole(UltraToolTipManager tooltipManager)
				: base(tooltipManager, "UltraToolTipManager")
			{
			}

			protected override void OnStyleChanged()
			{ }

			internal UltraToolTipManager TooltipManager
			{
				get { return (UltraToolTipManager)this.Component; }
			}

			protected override ISynchronizeInvoke SynchronizingObject
			{
				// Style notifications are marshalled through the containing control, which is set
				// only at design time.
				get { return this.TooltipManager.ContainingControl; }
			}
		} 

		#endregion // Nested Types

		#region Constants

		/// <summary>
		/// Sentinel meaning "no explicit target point". Callers that pass it get the tooltip at the
		/// mouse position instead. It is also the reset value of lastShowPoint, so any real point
		/// compares as different.
		/// </summary>
		static private Point nullPoint = new Point(Int32.MinValue, Int32.MinValue);

		internal const string AppStyling_DisplayStyle = "DisplayStyle";

		#endregion //Constants

		#region Member Variables

		private Infragistics.Shared.UltraLicense license;

		private IContainer					container						= null;
		private Hashtable					extenderPropertyTable			= null;
		private Hashtable					childControlTable				= null;

		private int							autoPopDelay					= ToolTip.DEFAULT_AUTO_POP_DELAY;
		private string						toolTipTitle					= String.Empty;
		private int							initialDelay					= 500;
		private ToolTipDisplayStyle			displayStyle					= ToolTipDisplayStyle.Default;

		private ToolTip						tooltip							= null;
		private	bool						enabled							= true;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler  = null;
		private AppearanceHolder			appearanceHolder				= null;
		private AppearanceHolder			toolTipTitleAppearanceHolder	= null;

		private ToolTipImage				toolTipImage					= ToolTipImage.Default;
		// Implementing the ResolveToolTipAppearanceCallback is expensive, so only do so on demand
		private ResolveToolTipAppearanceCallback
											appearanceResolutionCallback	= null;
		private ResolveToolTipAppearanceCallback
											toolTipTitleAppearanceResolutionCallback	= null;
		// Set to true once the tooltip has been displayed so that further mouse moves
		// over the control don't display it again.
		private	bool						hasToolTipDisplayed				= false;

		// Keep track of containing control for use at design time 
		private Control						containingControl;

		// UltraToolTipManager scoped ToolTipTextStyle property
		private ToolTipTextStyle			toolTipTextStyle				= ToolTipTextStyle.Default;

		private System.Drawing.Point lastShowPoint = nullPoint;

		#endregion // Member Variables	

		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="UltraToolTipManager"/> instance.
		/// </summary>
		public UltraToolTipManager( ) : base()
		{
			// Create the license
			//
			try
			{
				// A missing license file is ignored, which leaves license null. Other validation
				// exceptions propagate out of the constructor.
				license = System.ComponentModel.LicenseManager.
					Validate(typeof(UltraToolTipManager), this) as Infragistics.Shared.UltraLicense;
			}
			// Catch the FileNotFoundExeption that gets thrown when the license file
			// cannot be found.
			catch (System.IO.FileNotFoundException)
			{
			}

			this.extenderPropertyTable = new Hashtable( 5 );
		}


		/// <summary>
		/// Initializes a new <see cref="UltraToolTipManager"/> instance.
		/// </summary>
		/// <param name="container">The <see cref="IContainer"/> which contains this instance as a component.</param>
		public UltraToolTipManager( IContainer container ) : this()
		{
			this.container = container;
			if( this.container != null )
			{
				// Adding to the container ties this component's disposal to the container's.
				this.container.Add( this );
			}
		}

		#endregion //Constructors

		#region Methods

		/// <summary>
		/// Releases the resources used by the component.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false to dispose only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			// Clean Up Managed Resources
			if( disposing )
			{
				// Clean up the stuff in extender property table.
				// Basically call SetUltraToolTip passing in null for all the controls
				// in the extender property table. This will take care of the nested
				// containers also.
				//
				if ( null != this.extenderPropertyTable && this.extenderPropertyTable.Count > 0 )
				{
					// Copy the keys first because SetUltraToolTip removes entries from the table.
					// Enumerating it directly while removing would throw.
					object [] keys = new object[ this.ExtenderPropertyTable.Count ];
					this.ExtenderPropertyTable.Keys.CopyTo( keys, 0 );

					foreach ( Control key in keys )
						this.SetUltraToolTip( key, null );
				}

				this.DisposeToolTip( );

				// Dispose of the license when the component is disposed
				if (this.license != null)
				{
					this.license.Dispose();
					this.license = null;
				}
			}

			// Call Base Class Implementation
			//
			base.Dispose( disposing );
		}

		/// <summary>
		/// Called when a UltraToolTipManager's property has changed.
		/// </summary>
		/// <param name="e">A <see cref="PropertyChangedEventArgs"/> that contains information about the property change notification.</param>
		protected override void OnPropertyChanged( PropertyChangedEventArgs e )
		{
			this.hasToolTipDisplayed = false;
			// Clearing the displayed flag and the last show point lets the next mouse move display
			// the tooltip again with the changed settings.
			this.lastShowPoint = nullPoint;

			base.OnPropertyChanged (e);
		}

		#region CreateComponentRole

		/// <summary>
		/// When overridden in a derived class, this method creates a new ComponentRole
		/// which is used to manage the style related states for this component.
		/// </summary>
		/// <returns></returns>
		protected override global::Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
		{
			return new ToolTipManagerComponentRole(this);
		}

		#endregion //CreateComponentRole

		/// <summary>
		/// Interface Member
		/// </summary>
		public override ISite Site
		{
			get
			{
				return base.Site;
			}
			set
			{
				base.Site = value;

				if ( null != value && value.DesignMode )
				{
					// At design time the root component is recorded as the containing control. The
					// component role uses it as the synchronizing object.
					this.containingControl = this.GetContainingControl( );
				}
			}
		}

		/// <summary>
		/// Returns an UltraToolTipInfo instance for the specified control. To reset the UltraToolTipInfo call SetUltraToolTip with a value of null.
		/// </summary>
		/// <param name="control">Control for which to <see cref="UltraToolTipInfo"/> instance.</param>
		/// <returns>The <see cref="UltraToolTipInfo"/> instance for the specified control.</returns>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public UltraToolTipInfo GetUltraToolTip(Control control)
		{
			if (null == control)
				return null;

			if ( !((IExtenderProvider)this).CanExtend(control) )
				return null;

			UltraToolTipInfo ti = this.ExtenderPropertyTable[ control ] as UltraToolTipInfo;
			if ( null == ti )
			{
				// Must hook it before calling hook extender component. That function
				// iterates through the extender provider property table also.
				this.HookExtenderComponent( control );
				ti = new UltraToolTipInfo();
				ti.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				// Hashtable.Add throws on a duplicate key. This is reached only when no entry
				// exists for the control.
				this.ExtenderPropertyTable.Add( control, ti );
			}

			return ti;
		}

		/// <summary>
		/// Sets the <see cref="UltraToolTipInfo"/> instance for the specified control.
		/// </summary>
		/// <param name="control">Control for which to set the <see cref="UltraToolTipInfo"/> instance.</param>
		/// <param name="toolTipInfo">The <see cref="UltraToolTipInfo"/> instance to set for <paramref name="control"/>.</param>
		public void SetUltraToolTip( Control control, UltraToolTipInfo toolTipInfo )
		{
			if ( !((IExtenderProvider)this).CanExtend(control) )
				return;

			// Any existing info is fully unhooked and removed before the new one is added. This
			// keeps exactly one handler subscription per control and avoids a duplicate-key throw
			// from Add.
			UltraToolTipInfo ti = this.ExtenderPropertyTable[ control ] as UltraToolTipInfo;
			if ( null != ti  )
			{
				// Unhook prop change notifications from overwridden instance.
				//
				ti.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				// Unhook the mouse handlers that we hook on each extended
				// control
				//
				this.UnhookExtenderComponent( control );

				this.ExtenderPropertyTable.Remove( control );

				// Also dispose the current tooltip if it belongs to this control
				//
				this.DisposeToolTipIfOwned( control );
			}

			// Passing null only clears the control's tooltip, which is how Dispose and the
			// control's Disposed handler detach it.
			if ( null != toolTipInfo )
			{
				toolTipInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				this.HookExtenderComponent( control );
				this.ExtenderPropertyTable.Add( control, toolTipInfo );
			}

			
		}

		/// <summary>
		/// Unhooks the mouse move and mouse leave handlers from the control.
		/// </summary>
		/// <param name="control">Control for which to unhook 
		/// extender related methods."></param>
		private void UnhookExtenderComponent( Control control )
		{
			if ( null == control )
				return;

			control.MouseLeave -= new EventHandler( this.OnExtendedControlMouseLeave );
			control.MouseMove -= new MouseEventHandler( this.OnExtendedControlMouseMove );
			control.Disposed -= new EventHandler(this.OnExtendedControlDisposed);

			// Unhook from ControlAdded and ControlRemoved events of the control and
			// from the embeddable text boxes that were hooked for it.
			//
			// ----------------------------------------------------------------------------
			if ( !UltraToolTipManager.IsEmbeddableTextBox( control ) )
			{
				control.ControlAdded -= new ControlEventHandler( this.OnExtendedControlControlAdded );
				control.ControlRemoved -= new ControlEventHandler( this.OnExtendedControlControlRemoved );

				// Snapshot the keys because entries are removed from ChildControlTable inside the
				// loop.
				Control[ ] keys = new Control[ this.ChildControlTable.Keys.Count ];
				this.ChildControlTable.Keys.CopyTo( keys, 0 );
				foreach ( Control key in keys )
				{
					// Only the embeddable text boxes hooked on behalf of this control are unhooked
					// and removed.
					Control parent = this.ChildControlTable[ key ] as Control;
					if ( parent == control )
					{
						this.UnhookExtenderComponent( key );
						this.ChildControlTable.Remove( key );
					}
				}
			}
			// ----------------------------------------------------------------------------
		}

		/// <summary>
		/// Hooks the mouse move and mouse leave handlers to the control.
		/// </summary>
		/// <param name="control">Control for which to hook extender
		/// related methods.</param>
		private void HookExtenderComponent( Control control )
		{
			if ( null == control )
				return;

			control.MouseLeave += new EventHandler( this.OnExtendedControlMouseLeave );
			control.MouseMove += new MouseEventHandler( this.OnExtendedControlMouseMove );
			control.Disposed += new EventHandler(this.OnExtendedControlDisposed);
		

			// Hook into ControlAdded and ControlRemoved events of the control so
			// we can hook into the embeddable text box when they are added
			// later on.
			//
			// ----------------------------------------------------------------------------
			if ( !UltraToolTipManager.IsEmbeddableTextBox( control ) )
			{
				control.ControlAdded += new ControlEventHandler( this.OnExtendedControlControlAdded );
				control.ControlRemoved += new ControlEventHandler( this.OnExtendedControlControlRemoved );

				// Embeddable text boxes already present are hooked now. Ones added later are
				// caught by ControlAdded.
				foreach ( Control subControl in control.Controls )
				{
					if ( UltraToolTipManager.IsEmbeddableTextBox( subControl ) )
					{
						this.HookExtenderComponent( subControl );
						// Maps the child text box to its parent so mouse events and cleanup can
						// find the parent's entry.
						this.ChildControlTable.Add( subControl, control );
					}
				}
				// ----------------------------------------------------------------------------
			}
		}

		/// <summary>
		/// Determines whether control is serialized.
		/// </summary>
		/// <param name="control">Control for which to check for serialization.</param>
		/// <returns>True if the <see cref="UltraToolTipInfo"/> instance on the specified control is serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeUltraToolTip(Control control)
		{
			if (null == control)
				return false;

			UltraToolTipInfo ti = this.ExtenderPropertyTable[ control ] as UltraToolTipInfo;
			if ( null == ti )
				return false;

			return ti.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the <see cref="UltraToolTipInfo"/> back to its default values.
		/// </summary>
		/// <param name="control">Control for which to reset the <see cref="UltraToolTipInfo"/>.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetUltraToolTip(Control control)
		{
			if (null == control)
				return;

			UltraToolTipInfo ti = this.ExtenderPropertyTable[ control ] as UltraToolTipInfo;
			if ( null == ti )
				return;

			ti.Reset( );
		}

		/// <summary>
		/// Handles the mouse move for the extended control.
		/// </summary>
		/// <param name="sender">Object that fired the event.</param>
		/// <param name="e">Event arguments.</param>
		private void OnExtendedControlMouseMove(object sender, MouseEventArgs e)
		{
			Control ctl = sender as Control;
			// Mouse moves over a hooked embeddable text box are attributed to its parent control.
			// The tooltip info is keyed by that parent in the extender table.
			if ( UltraToolTipManager.IsEmbeddableTextBox( ctl ) )
				ctl = this.ChildControlTable[ ctl ] as Control;

			// Once the tooltip has been displayed, or once a press or dropdown suppressed it,
			// further moves over the control do nothing. The flag is only cleared on mouse leave
			// or a property change.
			if (this.hasToolTipDisplayed)
				return;

			if ( null == this.tooltip || !this.tooltip.IsVisible )
			{
				// While a mouse button is down or the control's dropdown is open, hide the
				// tooltip. The flag is then set so the tooltip stays suppressed until the mouse
				// leaves.
				if ( e.Button != MouseButtons.None || DropDownManager.IsDroppedDown( ctl ) )
				{
					this.HideToolTip();
					this.hasToolTipDisplayed = true;
					return;
				}

				this.ShowToolTipHelper( false, ctl, false, UltraToolTipManager.nullPoint );
			}

		}

		/// <summary>
		/// Handles the mouse leave for the extended control.
		/// </summary>
		/// <param name="sender">Object that fired the event.</param>
		/// <param name="e">Event arguments.</param>
		private void OnExtendedControlMouseLeave(object sender, EventArgs e)
		{
			this.HideToolTip();
			this.hasToolTipDisplayed = false;

			this.lastShowPoint = nullPoint;
		}

		/// <summary>
		/// Handles the Disposed event for the extended control.
		/// </summary>
		/// <param name="sender">Object that fired the event.</param>
		/// <param name="e">Event arguments.</param>
		private void OnExtendedControlDisposed(object sender, EventArgs e)
		{
			Control ctl = sender as Control;

			if ( UltraToolTipManager.IsEmbeddableTextBox( ctl ) )
			{
				this.UnhookExtenderComponent( ctl );
				
				this.ChildControlTable.Remove( ctl );
			}
			else
				this.SetUltraToolTip( ctl, null );
		}

		// Hook into ControlAdded and ControlRemoved events of the control so
		// we can hook and unhook the embeddable text box when they are added
		// later on.
		//
		private void OnExtendedControlControlAdded( object sender, ControlEventArgs e )
		{
			if ( UltraToolTipManager.IsEmbeddableTextBox( e.Control ) )
			{
				this.HookExtenderComponent( e.Control );
				// sender is the extended parent that raised ControlAdded.
				this.ChildControlTable.Add( e.Control, sender );
			}
		}
		private void OnExtendedControlControlRemoved( object sender, ControlEventArgs e )
		{
			if ( UltraToolTipManager.IsEmbeddableTextBox( e.Control ) )
			{
				this.UnhookExtenderComponent( e.Control );
				this.ChildControlTable.Remove( e.Control );
			}
		}

		/// <summary>
		/// Helper method to show the tooltip.
		/// </summary>
		/// <param name="calledByUser"><b>True</b> if called via method rather
		/// than by mouse moving over the control.</param>
		/// <param name="control">Control for whose UltraToolTipInfo to show the tooltip for.</param>
		/// <param name="excludeControlBounds">Specifies if the control's bounds need to be excluded
		/// when looking for top, left, right and bottom available space for the tooltip.</param>
		/// <param name="targetPoint">Point where you want the tooltip displayed.</param>
		private void ShowToolTipHelper( bool calledByUser, Control control, bool excludeControlBounds, Point targetPoint )
		{
			// The exclusion rectangle is in screen coordinates. Rectangle.Empty means nothing is
			// excluded.
			Rectangle exclRect = excludeControlBounds ? control.RectangleToScreen( control.ClientRectangle ) : Rectangle.Empty;
			this.ShowToolTipHelperHelper( calledByUser, control, exclRect, targetPoint );
		}

		/// <summary>
		/// Helper method to show the tooltip.
		/// </summary>
		/// <param name="calledByUser"><b>True</b> if called via method rather
		/// than by mouse moving over the control.</param>
		/// <param name="control">Control for whose UltraToolTipInfo to show the tooltip for.</param>
		/// <param name="exclusionRect">The screen-relative area of the control to exclude
		/// when looking for top, left, right and bottom available space for the tooltip.</param>
		/// <param name="targetPoint">Point where you want the tooltip displayed.</param>
		private void ShowToolTipHelper( bool calledByUser, Control control, Rectangle exclusionRect, Point targetPoint )
		{
			this.ShowToolTipHelperHelper( calledByUser, control, exclusionRect, targetPoint );
		}

		/// <summary>
		/// Helper method to show the tooltip.
		/// </summary>
		/// <param name="calledByUser"><b>True</b> if called via method rather
		/// than by mouse moving over the control.</param>
		/// <param name="control">Control for whose UltraToolTipInfo to show the tooltip for.</param>
		/// <param name="exclusionRect">The screen-relative area of the control to exclude
		/// when looking for top, left, right and bottom available space for the tooltip.</param>
		/// <param name="targetPoint">Point where you want the tooltip displayed.</param>
		private void ShowToolTipHelperHelper( bool calledByUser, Control control, Rectangle exclusionRect, Point targetPoint )
		{
			// Tooltips are never shown in the designer.
			if ( this.DesignMode )
				return;

			if (null == control)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_187"));
		
			// If this was not called by the user (i.e. not called by ShowToolTip methods),
			// then we need to check the enabled state.
			//
			if ( !calledByUser && !this.Enabled )
				return;

			UltraToolTipInfo ti	= this.ExtenderPropertyTable[ control ] as UltraToolTipInfo;

			// Only controls that already have an info entry can show a tooltip, so calling
			// ShowToolTip on an unregistered control throws.
			if (null == ti)
				throw new ArgumentException(SR.GetString("LE_ArgumentException_187"));

			// Again check the enabled state.
			//
			if ( !calledByUser && DefaultableBoolean.False == ti.Enabled )
				return;

			// Check to make sure either regular tooltip text or formatted tooltip text exists.
			// Otherwise we will end up creating a blank tooltip.
			// 
			if ( DefaultableBoolean.Default == ti.Enabled )
			{
				string tooltipText = this.GetResolvedToolTipText( ti );
				if ( null == tooltipText || 0 == tooltipText.Length )
					return;
			}

			// Dispose the existing tooltip if the control or the owning form
			// are different for the existing tooltip.
			//
			this.DisposeToolTipIfNeeded( control );

			if ( null == this.tooltip )
			{
				this.tooltip = new ToolTip( control, this.ComponentRole );

				this.tooltip.OwnerInternal = GetOwningForm( control );

				// Hook into ToolTipDisplayed event of the tooltip
				//
				this.tooltip.ToolTipDisplayed += new EventHandler(this.OnToolTipDisplayed);
			}

			// Properties are resolved on every show, so setting changes made since the last show
			// take effect.
			this.ResolveToolTipProperties( control );

			// When the tooltip is shown explicitly, display it without the
			// initial delay.
			//
			// ------------------------------------------------------------------
			if ( calledByUser )
				this.tooltip.InitialDelay = 0;
			// ------------------------------------------------------------------

			// Show the tooltip
			if (targetPoint == UltraToolTipManager.nullPoint)
			{
				targetPoint = Control.MousePosition;

				if ( !this.IsBalloon )
				{
					// Balloon tooltips point at the cursor itself. Other styles are shifted by the
					// system tooltip offset so they don't sit under the pointer.
					Point mouseOffset = NativeWindowMethods.ToolTipOffset;
					targetPoint.Offset( mouseOffset.X, mouseOffset.Y );
				}
			}

			if ( calledByUser || targetPoint != this.lastShowPoint )
			{
				// Hide before Show so a visible tooltip is repositioned rather than left in place.
				this.HideToolTip( );

				this.tooltip.Show( targetPoint, 0, true, true, true, exclusionRect, true, true );
				this.lastShowPoint = targetPoint;
			}
		}

		internal static Form GetOwningForm( Control control )
		{
			try
			{
				// FindForm may demand UI permission. The assert is made only when allowed, and a
				// SecurityException yields a null form instead of failing the show.
				UIPermission perm = new UIPermission( UIPermissionWindow.AllWindows );
				if ( Infragistics.Win.Utilities.CanAssert )
					perm.Assert();
				return control.FindForm( );
			}
			catch ( SecurityException ) { }

			return null;
		}

		/// <summary>
		/// Disposes the current tooltip if the tooltip's control or
		/// the owning form is different from the controls for the tooltip.
		/// New tooltip will be created with the specified new owning control.
		/// </summary>
		/// <param name="newOwner">Control to use in determining whether
		/// to dispose the tooltip.</param>
		private void DisposeToolTipIfNeeded( Control newOwner )
		{
			if ( null != this.tooltip )
			{
				// A null OwnerInternal skips the form comparison, so only a change of owning
				// control forces recreation then.
				if ( this.tooltip.OwningControl != newOwner || 
					(null != this.tooltip.OwnerInternal && ( this.tooltip.OwnerInternal.IsDisposed || UltraToolTipManager.GetOwningForm( newOwner ) != this.tooltip.OwnerInternal ) ) )
					this.DisposeToolTip( );
			}
		}


        private void DisposeToolTipIfOwned(Control owner)
		{
			if ( null != this.tooltip )
			{
				if ( this.tooltip.OwningControl == owner )
					this.DisposeToolTip( );
			}
		}

		private void DisposeToolTip( )
		{
			if ( null != this.tooltip )
			{
				// Hide before Dispose, and null the field so later calls create a new tooltip.
				this.tooltip.Hide( );
				this.tooltip.Dispose( );
				this.tooltip = null;
			}
		}

		#region GetContainingControl

		/// <summary>
		/// To be used at the desing time, indentifies the 
		/// control where this instance resides.
		/// </summary>
		/// <returns>Returns null if the designer host could not be found.</returns>
		private Control GetContainingControl( )
		{
			IDesignerHost host = this.GetService( typeof( IDesignerHost ) ) as IDesignerHost;
			
			if ( null == host )
				return null;

			return host.RootComponent as Control;
		}

		#endregion //GetContainingControl

		/// <summary>
		/// Returns true if a tooltip is visible on any control.
		/// </summary>
		/// <returns>True if a tooltip is visible on any control.</returns>
		public bool IsToolTipVisible( )
		{
			return null != this.tooltip && this.tooltip.IsVisible;
		}

		/// <summary>
		/// Returns true if a tooltip is visible on the specified control.
		/// </summary>
		/// <param name="owningControl">Owing control for the tooltip for which the visible state is to 
		/// be checked.</param>
		/// <returns>True if a tooltip is visible on the specified control.</returns>
		public bool IsToolTipVisible( System.Windows.Forms.Control owningControl )
		{
			// Only a visible tooltip owned by the given control counts. A tooltip on another
			// control returns false.
			return null != this.tooltip && this.tooltip.OwningControl == owningControl && this.tooltip.IsVisible;
		}

		#endregion // Methods
		
		#region Properties

		private Hashtable ExtenderPropertyTable
		{
			get
			{
				return this.extenderPropertyTable;
			}
		}

		private Hashtable ChildControlTable
		{
			get
			{
				// Created lazily because many controls never contain embeddable text boxes.
				if ( null == this.childControlTable )
					this.childControlTable = new Hashtable( 6 );

				return this.childControlTable;
			}
		}

		/// <summary>
		/// Returns true if the tooltips are displayed as ballons.
		/// </summary>
		internal bool IsBalloon
		{
			get
			{
				return this.DisplayStyleResolved == ToolTipDisplayStyle.BalloonTip;
			}
		}

		/// <summary>
		/// Callback for resolving ToolTip appearance (merging it with bit mask information). 
		/// The callback is invoked by the ToolTip instance.
		/// </summary>
		internal ResolveToolTipAppearanceCallback AppearanceResolutionCallback
		{
			get
			{
				if (appearanceResolutionCallback == null)
					appearanceResolutionCallback = new ResolveToolTipAppearanceCallback(this.OnResolveToolTipAppearance);

				return appearanceResolutionCallback;
			}
		}

		/// <summary>
		/// Callback for resolving ToolTip appearance (merging it with bit mask information). 
		/// The callback is invoked by the ToolTip instance. This callback is used for resolving
		/// tooltip title appearance.
		/// </summary>
		internal ResolveToolTipAppearanceCallback ToolTipTitleAppearanceResolutionCallback
		{
			get
			{
				if (toolTipTitleAppearanceResolutionCallback == null)
					toolTipTitleAppearanceResolutionCallback = new ResolveToolTipAppearanceCallback(this.OnResolveToolTipTitleAppearance);

				return toolTipTitleAppearanceResolutionCallback;
			}
		}

		#endregion // Properties
		
		#region AppStyling

        /// <summary>
        /// Interface member
        /// </summary>
		protected void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Prop changes are routed by source. The manager appearance is checked first, then the
            // title appearance, then any per-control info. Other sources are ignored.
            if (this.HasAppearance && propChange.Source == this.appearanceHolder.RootAppearance)
            {
                this.NotifyPropChange(ToolTipPropertyIds.Appearance, propChange);
            }
            else if (this.HasToolTipTitleAppearance && propChange.Source == this.toolTipTitleAppearanceHolder.RootAppearance)
            {
                this.NotifyPropChange(ToolTipPropertyIds.ToolTipTitleAppearance, propChange);
            }
            //  This handles changes to any of the tooltipinfo objects
            else if (propChange.Source is UltraToolTipInfo)
            {
                this.NotifyPropChange(ToolTipPropertyIds.ToolTipInfo, propChange);
            }
        }
		#endregion AppStyling


		#region Method: OnResolveToolTipAppearance
		private void OnResolveToolTipAppearance( ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps,
			System.Windows.Forms.Control control )
		{
			UltraToolTipInfo ti	= this.ExtenderPropertyTable[ control ] as UltraToolTipInfo;

			// Per-control appearance is merged before the manager's. MergeData clears the
			// requested flags it fills, so control-level values take precedence.
			if ( null != ti && ti.HasAppearance )
				ti.Appearance.MergeData( ref appearance, ref requestedProps );

			if ( this.HasAppearance )
				this.Appearance.MergeData( ref appearance, ref requestedProps );
		}
		#endregion Method: OnResolveToolTipAppearance

		#region Method: OnResolveToolTipTitleAppearance
		private void OnResolveToolTipTitleAppearance( ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps,
			System.Windows.Forms.Control control )
		{
			UltraToolTipInfo ti	= this.ExtenderPropertyTable[ control ] as UltraToolTipInfo;

			if ( null != ti && ti.HasToolTipTitleAppearance )
				ti.ToolTipTitleAppearance.MergeData( ref appearance, ref requestedProps );

			if ( this.HasToolTipTitleAppearance )
				this.ToolTipTitleAppearance.MergeData( ref appearance, ref requestedProps );

			// Merge the ti and our Appearance if any
			this.OnResolveToolTipAppearance( ref appearance, ref requestedProps, control );
		}
		#endregion Method: OnResolveToolTipTitleAppearance

		#region Method: OnToolTipDisplayed
		//	To resolve the process, we need to know when the tooltip has been displayed.
		private void OnToolTipDisplayed(object sender, EventArgs e)
		{
			// Suppresses re-display on subsequent mouse moves, as checked in the mouse move
			// handler.
			this.hasToolTipDisplayed = true;
		}
		#endregion Method: OnToolTipDisplayed

		#region ResolveToolTipProperties

		/// <summary>
		/// Sets the tooltip properties according to the specified
		/// control's UltraToolTipInfo resolved with the UltraToolTipManager
		/// properties.
		/// </summary>
		/// <param name="control"></param>
		private void ResolveToolTipProperties( System.Windows.Forms.Control control )
		{
			if ( null == this.tooltip )
				return;

			UltraToolTipInfo ti = this.ExtenderPropertyTable[ control ] as UltraToolTipInfo;

			// Resolve and pass in the resolved text style first.
			//
			this.tooltip.ToolTipTextStyle = this.GetResolvedToolTipTextStyle( ti );

			// Use the method to resolve all these properties
			//
			this.tooltip.ToolTipText = UltraToolTipManager.GetResolvedToolTipText( ti, this.tooltip.ToolTipTextStyle );
			this.tooltip.ToolTipImage = this.GetResolvedToolTipImage( ti );
			this.tooltip.ToolTipTitle = this.GetResolvedToolTipTitle( ti );			
			
			this.tooltip.AppearanceResolutionCallback = this.AppearanceResolutionCallback;
			this.tooltip.ToolTipTitleAppearanceResolutionCallback = this.ToolTipTitleAppearanceResolutionCallback;

			this.tooltip.AutoPopDelay = this.AutoPopDelay;
			this.tooltip.InitialDelay = this.InitialDelay;
			this.tooltip.DisplayStyle = this.DisplayStyleResolved;
		}

		/// <summary>
		/// Resolves ToolTipImage properties of the specified UltraToolTipInfo
		/// and this UltraToolTipManager instance.
		/// </summary>
		/// <param name="toolTipInfo"></param>
		/// <returns></returns>
		private ToolTipImage GetResolvedToolTipImage( UltraToolTipInfo toolTipInfo )
		{
			ToolTipImage image = ToolTipImage.Default;

			if ( null != toolTipInfo )
				image = toolTipInfo.ToolTipImage;

			// If the tooltip info doesn't specify an image, resolve from the manager level.
			if (image == ToolTipImage.Default)
				image = this.ToolTipImage;
			
			return image;
		}

		/// <summary>
		/// Resolves ToolTipTitle text of the specifiec UltraToolTipInfo 
		/// and this UltraToolTipManager instance.
		/// </summary>
		/// <param name="toolTipInfo"></param>
		/// <returns></returns>
		private string GetResolvedToolTipTitle( UltraToolTipInfo toolTipInfo )
		{
			string title = null;

			if ( null != toolTipInfo )
				title = toolTipInfo.ToolTipTitle;

			// If the tooltip info doesn't specify a title, resolve from the manager level.
			if (title == null)
				title = this.toolTipTitle;

			return title;
		}

		#endregion // ResolveToolTipProperties

		#region UltraToolTipManager

		#region IsEmbeddableTextBox

		private static bool IsEmbeddableTextBox( Control control )
		{
			return control is EmbeddableTextBox;
		}

		#endregion // IsEmbeddableTextBox

		#endregion // UltraToolTipManager

		#region Show & Hide tooltip

		/// <summary>
		/// Shows the tooltip defined for the specified control after the specified initial delay.
		/// </summary>
		/// <param name="control">Control for which to show the tooltip.</param>
		public void ShowToolTip( Control control )
		{
			this.ShowToolTipHelper( true, control, false, UltraToolTipManager.nullPoint );
		}

		/// <summary>
		/// Shows the tooltip defined for the specified control after the specified initial delay.
		/// </summary>
		/// <param name="control">Control for which to show the tooltip.</param>
		/// <param name="excludeControlBounds">Specifies if the control's bounds need to be excluded
		/// when looking for top, left, right and bottom available space for the tooltip.</param>
		public void ShowToolTip( Control control, bool excludeControlBounds )
		{
			this.ShowToolTipHelper( true, control, excludeControlBounds, UltraToolTipManager.nullPoint );
		}

		/// <summary>
		/// Shows the tooltip defined for the specified control after the specified initial delay 
		/// at the specified screen location.
		/// </summary>
		/// <param name="control">Control for which to show the tooltip.</param>
		/// <param name="excludeControlBounds">Specifies if the control's bounds need to be excluded
		/// when looking for top, left, right and bottom available space for the tooltip.</param>
		/// <param name="targetPoint">Point where you want the tooltip displayed.</param>
		public void ShowToolTip( Control control, bool excludeControlBounds, Point targetPoint )
		{
			this.ShowToolTipHelper( true, control, excludeControlBounds, targetPoint );
		}

		/// <summary>
		/// Shows the tooltip defined for the specified control after the specified initial delay at the
		/// specified screen location.
		/// </summary>
		/// <param name="control">Control for which to show the tooltip.</param>
		/// <param name="targetPoint">Point where you want the tooltip displayed.</param>
		public void ShowToolTip( Control control, Point targetPoint )
		{
			this.ShowToolTipHelper( true, control, false, targetPoint );
		}

		/// <summary>
		/// Shows the tooltip defined for the specified control after the specified initial delay at the
		/// specified screen location with specific area of the control to exclude when looking for top,
		/// left, right and bottom available space.
		/// </summary>
		/// <param name="control">Control for which to show the tooltip.</param>
		/// <param name="exclusionRect">The screen-relative area of the control to exclude
		/// when looking for top, left, right and bottom available space for the tooltip.</param>
		/// <param name="targetPoint">Point where you want the tooltip displayed.</param>
		public void ShowToolTip( Control control, Rectangle exclusionRect, Point targetPoint )
		{
			this.ShowToolTipHelper( true, control, exclusionRect, targetPoint );
		}

		/// <summary>
		/// Shows the tooltip defined for the specified control after the specified initial delay 
		/// with specific area of the control to exclude when looking for top,
		/// left, right and bottom available space.
		/// </summary>
		/// <param name="control">Control for which to show the tooltip.</param>
		/// <param name="exclusionRect">The screen-relative area of the control to exclude
		/// when looking for top, left, right and bottom available space for the tooltip.</param>
		public void ShowToolTip( Control control, Rectangle exclusionRect )
		{
			this.ShowToolTipHelper( true, control, exclusionRect, UltraToolTipManager.nullPoint );
		}
		
		/// <summary>
		/// Hides the tooltip.
		/// </summary>
		public void HideToolTip( )
		{
			if ( null != this.tooltip )
				this.tooltip.Hide( );
		}

		#endregion // Show & Hide tooltip
		
		#region SubClassed Properties

		#region SubObjectPropChangeHandler

		/// <summary>
		/// Returns the <see cref="SubObjectPropChangeEventHandler"/> delegate instance on prop change notifications on the sub objects.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}
		#endregion //SubObjectPropChangeHandler

		/// <summary>
		/// Appearance
		/// </summary>
		[LocalizedDescription("LD_UltraToolTip_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearanceHolder.Appearance;
			}
			set
			{
				// Assigning the same appearance is a no-op only when the holder already has one.
				// Otherwise the holder is created lazily and subscribed to prop changes once.
				if ( this.appearanceHolder == null || !this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance )
				{
					if ( this.appearanceHolder == null )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange( ToolTipPropertyIds.Appearance );
				}
			}
		}
		internal bool HasAppearance
		{
			get
			{
				return this.appearanceHolder != null && this.appearanceHolder.HasAppearance;
			}
		}
		
		/// <summary>
		/// Returns true if should serialize.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( ToolTipPropertyIds.Appearance );
			}
		}

		/// <summary>
		/// Gets or sets the number of milliseconds the tooltip will remain visible when the pointer is stationary. The value must be between 0 and 32,767 milliseconds. The default is 5000 milliseconds (5 seconds).
		/// </summary>
		[LocalizedDescription("LD_UltraToolTip_P_AutoPopDelay")]
		[LocalizedCategory("LC_Behavior")]
		public int AutoPopDelay
		{
			get
			{
				return this.autoPopDelay;
			}
			set
			{
				if ( this.autoPopDelay != value )
				{
					this.autoPopDelay = value;

					this.NotifyPropChange( ToolTipPropertyIds.AutoPopDelay );
				}
			}
		}

		/// <summary>
		/// Returns true if should serialize.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAutoPopDelay()
		{
			// This compares against the same constant used to initialize the field and in
			// ResetAutoPopDelay.
			return this.autoPopDelay != ToolTip.DEFAULT_AUTO_POP_DELAY;
		}

		/// <summary>
		/// Resets the AutoPopDelay.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAutoPopDelay()
		{
			this.AutoPopDelay = ToolTip.DEFAULT_AUTO_POP_DELAY;
		}

		/// <summary>
		/// Gets or sets the default tooltip style.
		/// </summary>
		[LocalizedDescription("LD_UltraToolTip_P_DisplayStyle")]
		[LocalizedCategory("LC_Appearance")]
		public ToolTipDisplayStyle DisplayStyle
		{
			get
			{
				return this.displayStyle;
			}
			set
			{
				if ( this.displayStyle != value )
				{
					this.displayStyle = value;

					this.NotifyPropChange( ToolTipPropertyIds.DisplayStyle );
				}
			}
		}

		/// <summary>
		/// Resolved DisplayStyle
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ToolTipDisplayStyle DisplayStyleResolved
		{
			get
			{
				// Need to check the ComponentRole for null since ComponentRole will not be 
				// initialized if we've loading this stuff from the persistence.
				ComponentRole role = this.ComponentRole;
				// ComponentRole can be null while loading from persistence. In that case the raw
				// DisplayStyle is used without app styling.
				if (role != null)
				{
					object propValue = role.GetProperty(UltraToolTipManager.AppStyling_DisplayStyle);

					// The app-style value, the local value and the Default value are combined into
					// one style. Standard is passed as the last fallback.
					ToolTipDisplayStyle resolvedDisplayStyle = (ToolTipDisplayStyle)StyleUtilities.CalculateResolvedValue(this.ComponentRole,
						propValue, this.DisplayStyle, ToolTipDisplayStyle.Default, ToolTipDisplayStyle.Standard);

					return resolvedDisplayStyle;
				}
				else
					return this.DisplayStyle;
			}
		}

		/// <summary>
		/// Returns true if should serialize.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeDisplayStyle()
		{
			return this.displayStyle != ToolTipDisplayStyle.Default;
		}

		/// <summary>
		/// Resets the DisplayStyle.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDisplayStyle()
		{
			this.DisplayStyle = ToolTipDisplayStyle.Default;
		}

		/// <summary>
		/// Gets or sets if the ultra tooltip manager is enabled. 
		/// </summary>
		[LocalizedDescription("LD_UltraToolTip_P_Enabled")]
		[LocalizedCategory("LC_Behavior")]
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				if ( this.enabled != value )
				{
					this.enabled = value;

					this.NotifyPropChange( ToolTipPropertyIds.Enabled );
				}
			}
		}

		/// <summary>
		/// Returns true if should serialize.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeEnabled()
		{
			return !this.enabled;
		}

		/// <summary>
		/// Resets the Enabled.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetEnabled()
		{
			this.Enabled = true;
		}

		/// <summary>
		/// Appearance for the tooltip title. 
		/// </summary>
		[LocalizedDescription("LD_UltraToolTip_P_ToolTipTitleAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ToolTipTitleAppearance
		{
			get
			{
				if ( this.toolTipTitleAppearanceHolder == null )
				{
					this.toolTipTitleAppearanceHolder = new AppearanceHolder();
					this.toolTipTitleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.toolTipTitleAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.toolTipTitleAppearanceHolder == null || !this.toolTipTitleAppearanceHolder.HasAppearance || value != this.toolTipTitleAppearanceHolder.Appearance )
				{
					if ( this.toolTipTitleAppearanceHolder == null )
					{
						this.toolTipTitleAppearanceHolder = new AppearanceHolder();
						this.toolTipTitleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.toolTipTitleAppearanceHolder.Appearance = value;
					this.NotifyPropChange( ToolTipPropertyIds.ToolTipTitleAppearance );
				}
			}
		}
		internal bool HasToolTipTitleAppearance
		{
			get
			{
				return this.toolTipTitleAppearanceHolder != null && this.toolTipTitleAppearanceHolder.HasAppearance;
			}
		}
		/// <summary>
		/// Returns true if should serialize.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeToolTipTitleAppearance()
		{
			return this.HasToolTipTitleAppearance && this.toolTipTitleAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the ToolTipTitleAppearance.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetToolTipTitleAppearance()
		{
			if ( this.HasToolTipTitleAppearance )
			{
				this.toolTipTitleAppearanceHolder.Reset();
				this.NotifyPropChange( ToolTipPropertyIds.ToolTipTitleAppearance );
			}
		}

		/// <summary>
		/// Icon displayed to the left of the tooltip text. 
		/// </summary>
		[LocalizedDescription("LD_UltraToolTip_P_ToolTipImage")]
		[LocalizedCategory("LC_Appearance")]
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

					this.NotifyPropChange( ToolTipPropertyIds.ToolTipImage );
				}
			}
		}

		/// <summary>
		/// Returns true if should serialize.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeToolTipImage()
		{
			return this.toolTipImage != Infragistics.Win.ToolTipImage.Default;
		}

		/// <summary>
		/// Resets the ToolTipImage.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetToolTipImage()
		{
			this.ToolTipImage = Infragistics.Win.ToolTipImage.Default;
		}

		/// <summary>
		/// Headline or bolded text displayed above the tooltip text. 
		/// </summary>
		[LocalizedDescription("LD_UltraToolTip_P_ToolTipTitle")]
		[Localizable(true)]
		[Editor(typeof(Infragistics.Win.Design.MultiLineTextEditor), typeof(UITypeEditor))]
		[LocalizedCategory("LC_Appearance")]
		public string ToolTipTitle
		{
			get
			{
				return this.toolTipTitle;
			}
			set
			{
				if ( this.toolTipTitle != value )
				{
					// Null is stored as an empty string, so ShouldSerializeToolTipTitle can read
					// Length without a null check.
					if (value == null)
						value = string.Empty;

					this.toolTipTitle = value;

					this.NotifyPropChange( ToolTipPropertyIds.ToolTipTitle );
				}
			}
		}

		/// <summary>
		/// Returns true if should serialize.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeToolTipTitle()
		{
			return this.toolTipTitle.Length > 0;
		}

		/// <summary>
		/// Resets the ToolTipTitle.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetToolTipTitle()
		{
			this.ToolTipTitle = "";
		}

		/// <summary>
		/// The amount of time, in milliseconds, that passes before the ToolTip appears. The value must be between 0 and 32,767 milliseconds. The default is 500 milliseconds (half of a second).
		/// </summary>
		[LocalizedDescription("LD_UltraToolTip_P_InitialDelay")]
		[LocalizedCategory("LC_Behavior")]
		public int InitialDelay
		{
			get
			{
				return this.initialDelay;
			}
			set
			{
				if ( this.initialDelay != value )
				{
					this.initialDelay = value;
					this.NotifyPropChange( ToolTipPropertyIds.InitialDelay );
				}
			}
		}

		/// <summary>
		/// Returns true if should serialize.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeInitialDelay()
		{
			// 500 must match the field initializer and ResetInitialDelay for serialization to
			// round-trip.
			return this.initialDelay != 500;
		}

		/// <summary>
		/// Resets the InitialDelay.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetInitialDelay()
		{
			this.InitialDelay = 500;
		}

		/// <summary>
		/// Control which contains this UltraToolTipManager.
		/// Design time only
		/// </summary>
		[DefaultValue( null )]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Control ContainingControl
		{
			get
			{
				return this.containingControl;
			}
			set
			{
				if ( value != this.containingControl )
				{
					this.containingControl = value;
				}
			}
		}

		#region ToolTipTextStyle

		/// <summary>
		/// <b>ToolTipTextStyle</b> - Specifies whether to use which property - ToolTipText or ToolTipTextFormatted when
		/// generating the tooltip.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>ToolTipTextStyle</b> property allows you to specify whether to use <see cref="UltraToolTipInfo.ToolTipText"/> or 
		/// <see cref="UltraToolTipInfo.ToolTipTextFormatted"/> properties when generating tooltip. When ToolTipTextStyle is set to Default or 
		/// unspecified, the UltraToolTipManager tries to resolve the property in the following order: 
		/// <b>UltraToolTipInfo.ToolTipTextStyle, UltraToolTipManager.ToolTipTextStyle and finally tries to determine 
		/// if a value has been specified for the properties and resolves to Formatted in the case ToolTipTextFormatted is 
		/// specified and Raw in the case of ToolTipText.</b> If ToolTipTextStyle is set to Formatted or Raw, then the tooltip 
		/// will be generated using either UltraToolTipInfo.ToolTipText or UltraToolTipInfo.ToolTipTextFormatted properties 
		/// respectively.</p>
		/// <p class="body">An example of when specifying Formatted rather than Raw will be useful is of the 
		/// inline images support of the formatted string. When using <see cref="UltraToolTipInfo.ToolTipText"/> if you were to use 
		/// images the raw text cannot display images and the images would be displayed as a burst box rectangle. By 
		/// using ToolTipTextStyle one can ensure which property is being utilized for the tooltip.</p>
		/// </remarks>
		/// <seealso cref="ToolTipTextStyle"/>
		[LocalizedDescription("LD_UltraToolTip_P_ToolTipTextStyle")]
		public ToolTipTextStyle ToolTipTextStyle
		{
			get { return this.toolTipTextStyle; }
			set
			{
				if ( this.toolTipTextStyle == value )
					return;

				this.toolTipTextStyle = value;
				this.NotifyPropChange( ToolTipPropertyIds.ToolTipTextStyle );
			}
		}

		/// <summary>
		/// Returns true if need to serialize. Design time only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeToolTipTextStyle( )
		{
			return Infragistics.Win.ToolTipTextStyle.Default != this.toolTipTextStyle;
		}

		/// <summary>
		/// Resets ToolTipTextStyle back to its default value. Besides intented for design time designer usage only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetToolTipTextStyle( )
		{
			this.ToolTipTextStyle = Infragistics.Win.ToolTipTextStyle.Default;
		}

		/// <summary>
		/// Gets the resolved tool tip text based on the resolved tool tip text 
		/// style.
		/// </summary>
		/// <param name="toolTipInfo"></param>
		/// <returns></returns>
		private string GetResolvedToolTipText( UltraToolTipInfo toolTipInfo )
		{
			// Get the resolved tool tip text style.
			//
			ToolTipTextStyle toolTipTextStyleResolved = this.GetResolvedToolTipTextStyle( toolTipInfo );

			// Now call the other version of this method with the resolved text style.
			//
			return GetResolvedToolTipText( toolTipInfo, toolTipTextStyleResolved );
		}

		private static string GetResolvedToolTipText( UltraToolTipInfo toolTipInfo, ToolTipTextStyle toolTipTextStyleResolved )
		{
			switch ( toolTipTextStyleResolved )
			{
				case ToolTipTextStyle.Raw:
					return toolTipInfo.ToolTipText;
				case ToolTipTextStyle.Formatted:
					return toolTipInfo.ToolTipTextFormatted;
				// This branch returns null because the style is never Default after
				// GetResolvedToolTipTextStyle runs. A null result makes the caller skip showing
				// the tooltip.
				default:
					return null;
			}
		}

		private ToolTipTextStyle GetResolvedToolTipTextStyle( UltraToolTipInfo toolTipInfo )
		{
			// The resolution order is the per-control info, then the manager, then the content. If
			// both levels are Default, a non-empty ToolTipTextFormatted gives Formatted and
			// anything else gives Raw. So the result is never Default. toolTipInfo must not be
			// null, because it is dereferenced here without a check.
			ToolTipTextStyle style = toolTipInfo.ToolTipTextStyle;
			if ( style == ToolTipTextStyle.Default )
			{
				// First try to resolve it from the ultratooltipmanager
				//
				style = this.ToolTipTextStyle;
				if ( style == ToolTipTextStyle.Default )
				{
					// If not resolved by the ultratooltipinfo or the ultratooltipmanager,
					// then resolve from the contents.
					//
					if ( null != toolTipInfo.ToolTipTextFormatted && toolTipInfo.ToolTipTextFormatted.Length > 0 )
						return ToolTipTextStyle.Formatted;
					else
						return ToolTipTextStyle.Raw;
				}
				else
					return this.ToolTipTextStyle;
			}
			else
				return toolTipInfo.ToolTipTextStyle;
		}

		#endregion // ToolTipTextStyle

		#endregion // SubClassed Properties
		
		#region IExtenderProvider Members

		bool IExtenderProvider.CanExtend(object extendee)
		{
			// Any control can be extended, including the embeddable text boxes that are otherwise
			// tracked as children.
			if (extendee  is Control)
				return true;
			else
				return false;
		}

		#endregion


		#region About (design-time only)

		/// <summary>
		/// About box property. Design time only.
		/// </summary>
		[DesignOnly( true )]
		[Browsable( false )]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LocalizedDescription("LD_UltraScrollBar_P_About")]
		[Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(UITypeEditor))]
		[ParenthesizePropertyName(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("LC_Design")]
		public object About
		{
			get
			{
				// Serves only as the anchor for the designer's about-box editor and carries no
				// value.
				return null;
			}
		}

		#endregion //About

		#region Interface Property

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}
		#endregion
	}
}
