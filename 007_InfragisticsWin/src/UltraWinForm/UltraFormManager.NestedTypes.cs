#region Using directives

using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;

using Point			= System.Drawing.Point;
using Color			= System.Drawing.Color;
using Size			= System.Drawing.Size;
using Graphics		= System.Drawing.Graphics;
using Brush			= System.Drawing.Brush;
using SolidBrush	= System.Drawing.SolidBrush;
using Font			= System.Drawing.Font;
using Icon			= System.Drawing.Icon;
using Image			= System.Drawing.Image;
using Bitmap		= System.Drawing.Bitmap;
using Rectangle		= System.Drawing.Rectangle;
using Region		= System.Drawing.Region;
using UIRole        = Infragistics.Win.AppStyling.UIRole;
using BorderStyle   = Infragistics.Win.UIElementBorderStyle;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinForm;


#endregion Using directives

namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// The component used to reference the forms on a Form.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// <b>UltraFormManager</b> component is used to reference the forms on a form that has toolbars in the form.
	/// </p>
	/// </remarks>
	public partial class UltraFormManager : UltraComponentControlManagerBase, Infragistics.Shared.IUltraLicensedComponent, System.ComponentModel.ISupportInitialize, Infragistics.Win.UltraWinToolbars.IToolbarsManager, IHandleUserPreferenceChanged
	{
		#region FormSubClasser Helper Class
		// created to handle situations where it is not possible to override WndProc
		// such as designers!

		private partial class FormSubClasser : System.Windows.Forms.NativeWindow
		{
			private void OnComponentChanging( object sender, System.ComponentModel.Design.ComponentChangingEventArgs e )
			{
				// check to see if the size could be changing
				if ( e.Component == this.form )
				{
					System.ComponentModel.PropertyDescriptor propDesc = e.Member as
						System.ComponentModel.PropertyDescriptor;
					// Only ClientSize changes are watched. A null Member, as for a whole-component
					// change, is ignored.
					if ( null != propDesc && "ClientSize" == propDesc.Name )
					{
						// If we are not in a transaction or in other words this particular
						// change is isolated, then resize the form.
						// 
						System.ComponentModel.Design.IDesignerHost dsgnHost = this.DesignerHost;
						// Inside a designer transaction ClientSize may change together with other
						// properties, so the size is fixed only for an isolated change or when
						// there is no designer host.
						if ( null == dsgnHost || ! dsgnHost.InTransaction )
							this.FixSizeOnNextWindowPosChanging( );
					}
				}
			}

			/// <summary>
			/// Reading this getter changes state. Each true result uses up one pending request, so
			/// read it only once for each WM_WINDOWPOSCHANGING. Pending explicit fixes are served
			/// before the auto-scale checks.
			/// </summary>
			public bool ShouldFixSizeOnNextWindowPosChanging
			{
				get
				{
					if ( this.correctFormSizeInWindowPosChangingCount > 0 )
					{
						// Decrement before returning, so one request fixes exactly one size
						// change.
						this.correctFormSizeInWindowPosChangingCount--;
						return true;
					}

					if ( this.performAutoScaleBaseSizeCheckCount > 0 )
					{
						// The count drops even when the check below returns false, so every
						// pending check is used up whatever the result.
						this.performAutoScaleBaseSizeCheckCount--;

						try
						{
							// Form sets autoScaleBaseSize to empty size when the form is
							// initializing and when setting the form's scale factors.  In either case
							// we don't want to fix the form's size.
							//
							System.Reflection.FieldInfo fieldInfo = typeof( System.Windows.Forms.Form )
								.GetField( "autoScaleBaseSize", System.Reflection.BindingFlags.DeclaredOnly |
								System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic );

							// Reads the Form's private autoScaleBaseSize field by reflection. An
							// empty value means the form is initializing or setting its scale
							// factors, so the size is left alone. If the field can't be read, the
							// catch falls through and the answer is false.
							if ( false == ( ( System.Drawing.Size )fieldInfo.GetValue( this.form ) ).IsEmpty )
								return true;
						}
						catch
						{
						}
					}

					return false;
				}
			}

			private void OnDesignSurfaceLoaded( object sender, System.EventArgs args )
			{
				// The size is corrected after load only when the manager was declared on a base
				// form, so an inherited form's saved size gets fixed.
				if ( this.IsManagerDefinedOnBaseForm )
				{
					FixSizeOnNextWindowPosChanging( );
				}
			}

			/// <summary>
			/// The hook state is updated before base.OnHandleChange runs.
			/// </summary>
			protected override void OnHandleChange()
			{
				// if the forms handle has not be created we should wait until
				// the handle is created to rehook us.  otherwise
				// we may rehook into handles that are about to be destroyed.
				// 
				// do not hook the handle if we are disposed.
				//
				if ( !this.form.IsHandleCreated && !this.form.IsDisposed && !this.formManager.IsDisposed )
				{
					this.assignHandleNeeded = true;
					this.formManager.InstallHook();
				}

				// Call base after processing
				//
				base.OnHandleChange ();
			}

			private void UnhookDesignSurfaceLoaded( )
			{
				System.Object designerHost;
				System.Reflection.EventInfo eventInfo;
				System.Delegate eventHandlerDelegate; 
				// Removes the handler only when the DesignSurfaceLoaded event and its delegate can
				// be resolved. Otherwise it does nothing.
				if (GetDesignSurfaceLoadedEventInfo(out designerHost, out eventInfo, out eventHandlerDelegate))
					eventInfo.RemoveEventHandler(designerHost, eventHandlerDelegate);
			}


			private System.ComponentModel.Design.IComponentChangeService ComponentChangeService
			{
				get
				{ 
					System.ComponentModel.ISite site = this.form.Site;
					return null == site ? null :
						( System.ComponentModel.Design.IComponentChangeService )
						site.GetService( typeof( System.ComponentModel.Design.IComponentChangeService ) );
				}
			}

			private System.ComponentModel.Design.IDesignerHost DesignerHost
			{
				get
				{ 
					System.ComponentModel.ISite site = this.form.Site;
					return null == site ? null :
						( System.ComponentModel.Design.IDesignerHost )
						site.GetService( typeof( System.ComponentModel.Design.IDesignerHost ) );
				}
			}

			private bool DesignMode
			{ 
				get
				{ 
					System.ComponentModel.ISite site = this.form.Site;
					return null != site && site.DesignMode;
				}
			}

			/// <summary>
			/// The designer hosts an instance of the base class of the form being designed, so the
			/// form's own type already matches the designed form's base type. At run time the
			/// parent type is used to get the same level.
			/// </summary>
			private System.Type FormBaseType
			{
				get
				{
					System.ComponentModel.ISite site = this.form.Site;
					System.Type type = this.form.GetType( );

					if ( null != site && site.DesignMode )
						return type;

					return type.BaseType;
				}
			}


			private bool FormHasMenu
			{
				get
				{
					// A child or MDI child form is not top-level, so it never counts as having a
					// menu, even when its Menu property is set.
					if ( ! form.TopLevel )
						return false;

					System.Windows.Forms.Menu menu = form.Menu;
					// A menu with no items counts the same as no menu.
					return null != menu && menu.MenuItems.Count > 0;
				}
			}

			private bool IsDesignerLoading
			{
				get
				{
					System.ComponentModel.Design.IDesignerHost dsgnHost = this.DesignerHost;
					// With no site or designer host this is treated as not loading.
					return null != dsgnHost ? dsgnHost.Loading : false;
				}
			}

			// Compares the manager's form base type with the type the form is
			// currently based on.
			// 
			private bool IsManagerDefinedOnBaseForm
			{
				get
				{
					return this.formManager.formBaseType != this.FormBaseType;
				}
			}

		}


		#endregion // FormSubClasser Helper Class

		#region CachedBitmapIndex Enum

		private enum CachedBitmapIndex
		{
			CloseWindow = 0,
			RestoreWindow = 1,
			MinimizeWindow = 2,
			MaximizeWindow = 3,
			CloseWindow2007Blue = 4,
			MinimizeWindow2007Blue = 5,
			RestoreWindow2007Blue = 6,
			MinimizeWindowMdi2007Blue = 7,
			MaximizeWindow2007Blue = 8,
			MaximizeWindowMdi2007Blue = 9,
			RestoreWindowMdi2007Blue = 10,
			CloseWindowMdi2007Blue = 11,
			CloseWindow2007Black = 12,
			MinimizeWindow2007Black = 13,
			RestoreWindow2007Black = 14,
			MinimizeWindowMdi2007Black = 15,
			MaximizeWindow2007Black = 16,
			MaximizeWindowMdi2007Black = 17,
			RestoreWindowMdi2007Black = 18,
			CloseWindowMdi2007Black = 19,
			CloseWindow2007Silver = 20,
			MinimizeWindow2007Silver = 21,
			RestoreWindow2007Silver = 22,
			MinimizeWindowMdi2007Silver = 23,
			MaximizeWindow2007Silver = 24,
			MaximizeWindowMdi2007Silver = 25,
			RestoreWindowMdi2007Silver = 26,
			CloseWindowMdi2007Silver = 27,
			ContextHelp2007Blue = 28,
			ContextHelp2007Black = 29,
			ContextHelp2007Silver = 30,


			MdiCaptionCloseButton =31,
			MdiCaptionRestoreButton = 32,
			MdiCaptionMinimizeButton = 33,
			CloseWindow2010=34,
			MinimizeWindow2010=35,
			RestoreWindow2010=36,
			MaximizeWindow2010=37,
			ContextHelp = 38,
			ContextHelp2010 = 39,

            CloseWindow2013=40,
            MinimizeWindow2013=41,
            RestoreWindow2013=42,
            MaximizeWindow2013=43,
            ContextHelp2013=44,

            /// <summary>
            /// One past the last bitmap index, used as the count. Keep it last and renumber it when
            /// an entry is added.
            /// </summary>
            NextIndex = 45,

			CloseWindow2007BlackMDI = CloseWindowMdi2007Black,
			CloseWindow2007BlueMDI = CloseWindowMdi2007Blue,
			CloseWindow2007SilverMDI = CloseWindowMdi2007Silver,
			MaximizeWindow2007BlackMDI = MaximizeWindowMdi2007Black,
			MaximizeWindow2007BlueMDI = MaximizeWindowMdi2007Blue,
			MaximizeWindow2007SilverMDI = MaximizeWindowMdi2007Silver,
			MinimizeWindow2007BlackMDI = MinimizeWindowMdi2007Black,
			MinimizeWindow2007BlueMDI = MinimizeWindowMdi2007Blue,
			MinimizeWindow2007SilverMDI = MinimizeWindowMdi2007Silver,
			RestoreWindow2007BlackMDI = RestoreWindowMdi2007Black,
			RestoreWindow2007BlueMDI = RestoreWindowMdi2007Blue,
			RestoreWindow2007SilverMDI = RestoreWindowMdi2007Silver

		}

        #endregion //CachedBitmapIndex Enum

		#region Delegates

		private delegate void DisposeToolTipDelegate( ToolTip toolTip );

		private delegate void SynchronizeFormDisplayStyleDelegate( bool initializing );

		#endregion // Delegates

        #region DockAreaAccessibleObject Class
		
        /// <summary>
		/// A class derived from AccessibleObject that provides IntAccessible
		/// ability for the <see cref="UltraFormDockArea"/>.
		/// </summary>
        public class DockAreaAccessibleObject: UltraControlBase.UltraControlAccessibleObject 
        {
		    // UltraFormDockArea instance that is used to support accessibility.
 			private UltraFormDockArea	dockArea;
     
		    // *******************************************************************************
		    // Constructor
		    /// <summary>
		    /// Constructor for the DockArea AccessibleObject.
		    /// </summary>
		    /// <param name="dockArea">The associated DockArea.</param>
            public DockAreaAccessibleObject( UltraFormDockArea dockArea ) : base( dockArea )
            {
			    this.dockArea = dockArea;
            }
     
		    // *******************************************************************************
		    // AccessibleObject properties

		    /// <summary>
		    /// Gets the bounds of the accessible object, in screen coordinates.
		    /// </summary>
		    public override Rectangle Bounds
		    {
                get { return base.Bounds; }
		    }
     
		    /// <summary>
		    /// Gets a string that describes the default action of the object. (overriden).
		    /// </summary>
		    public override string DefaultAction
		    {
                get { return base.DefaultAction; }
		    }
    
		    /// <summary>
		    /// Performs the object's default action (overriden).
		    /// </summary>
		    public override void DoDefaultAction()
		    {
		    }

		    /// <summary>
		    /// Retrieves the child object at the specified index. (override)
		    /// </summary>
		    public override AccessibleObject GetChild( int index )
		    {
                try
                {
				    if ( this.dockArea.IsUltraFormAreaVisibleInDockArea )
				    {
					    // When the form-style area is visible it takes child index 0, and base
					    // children move up by one. For example, index 2 maps to base child 1.
					    if ( index == 0 )
						    return this.dockArea.FormManager.FormStyleSettings.AccessibilityObject;
     			
					    index--;
				    }

					// Out-of-range indexes from the base class are caught and give null instead of
					// throwing.
					return base.GetChild( index ); 
                }
                catch
                {
                    // catch and return null if invalid parameter
                    // are passed instead of Debug.Asserting
                }

                return null;
		    }

		    /// <summary>
		    /// Returns the number of children belonging to an accessible object.
		    /// </summary>
            public override int GetChildCount()

		    {
				// This must match GetChild's numbering: one extra child when the form-style area
				// is visible.
				int count = 0;

				if ( this.dockArea.IsUltraFormAreaVisibleInDockArea )
					count++;

				count += base.GetChildCount( );
				return count;
		    }

		    /// <summary>
		    /// Retrieves the object that has the keyboard focus. (override)
		    /// </summary>
		    public override AccessibleObject GetFocused()
		    {
                return null;
		    }
     
		    /// <summary>
		    /// Retrieves the currently selected child. (override)
		    /// </summary>
		    public override AccessibleObject GetSelected()
		    {
                return null;
		    }

		    /// <summary>
		    /// Retrieves the child object at the specified screen coordinates (override)
		    /// </summary>
		    public override AccessibleObject HitTest(int x, int y)
		    {
                return base.HitTest( x, y );
		    }

		    /// <summary>
		    /// Gets the name of the accessible object. (override)
		    /// </summary>
		    public override string Name
		    {
			    get
			    {
                    string name = base.Name;
				    
                    // A name set explicitly wins. Otherwise the name comes from the docked
                    // position, and any other position gives null.
                    if ( name != null && name.Length > 0 )
					    return name;

				    name = null;

				    switch ( this.dockArea.DockedPosition )
				    {
					    case DockedPosition.Top:
						    name = Shared.SR.GetString("AccessibleName_DockTop");
						    break;
					    case DockedPosition.Left:
						    name = Shared.SR.GetString("AccessibleName_DockLeft");
						    break;
					    case DockedPosition.Right:
						    name = Shared.SR.GetString("AccessibleName_DockRight");
						    break;
					    case DockedPosition.Bottom:
						    name = Shared.SR.GetString("AccessibleName_DockBottom");
						    break;
				    }

				    return name; 
			    }

			    set
			    {
                    base.Name = value;
			    }
		    }

		    /// <summary>
		    /// Returns the accessible object in the specified direction. (override)
		    /// </summary>
		    /// <param name="navdir">One of the <see cref="AccessibleNavigation"/> values.</param>
		    public override AccessibleObject Navigate(AccessibleNavigation navdir) 
		    {
			    // Only first-child and last-child navigation is supported. Sibling and other
			    // directions return null.
			    if ( navdir == AccessibleNavigation.FirstChild || navdir == AccessibleNavigation.LastChild )
			    {
				    int count = this.GetChildCount();

				    if ( count == 0 )
					    return null;

				    if ( navdir == AccessibleNavigation.FirstChild )
					    return this.GetChild( 0 );

				    // The last child is count minus 1, in the same numbering GetChild uses.
				    int index = count - 1;

				    AccessibleObject child = this.GetChild( index );

				    return child;
			    }

			    return null;
		    }
     
		    /// <summary>
		    /// Modifies the selection or moves the keyboard focus of the accessible object. (override)
		    /// </summary>
		    /// <param name="flags">One of the <see cref="AccessibleSelection"/> flags.</param>
		    public override void Select(AccessibleSelection flags)
		    {
		    }
     
		    /// <summary>
		    /// Gets the state of the accessible object. (override)
		    /// </summary>
		    public override AccessibleStates State
		    {
			    get
			    {
                    return AccessibleStates.None;
			    }
		    }

		    /// <summary>
		    /// Gets the associated dock area.
		    /// </summary>
		    public UltraFormDockArea DockArea
		    {
				get { return this.dockArea; }
		    }
		}
		#endregion // DockAreaAccessibleObject Class

        #region LoadEventWatcher Helper Class

		/// <summary>
		/// Records whether Load fired on the manager's form, or on its containing UserControl when
		/// there is no form. If neither exists, WasLoadFired stays false. Dispose to detach the
		/// handler.
		/// </summary>
		private class LoadEventWatcher : IDisposable
		{
			System.Windows.Forms.Form				form			= null;
			bool									wasloadFired	= false;
			System.Windows.Forms.UserControl		userControl		= null;


			public LoadEventWatcher( UltraFormManager manager )
			{
				this.form = manager.Form;
				if ( null != this.form )
				{
					this.form.Load += new EventHandler( this.OnLoad );
				}
				else
				{
					this.userControl = manager.FindContainer( ) as System.Windows.Forms.UserControl;
					if ( null != this.userControl )
						this.userControl.Load += new EventHandler( this.OnLoad );
				}
			}

			void IDisposable.Dispose( )
			{
				if ( null != this.form )
					this.form.Load -= new EventHandler( this.OnLoad );
				if ( null != this.userControl )
					this.userControl.Load -= new EventHandler( this.OnLoad );
			}

			private void OnLoad( object sender, EventArgs e )
			{
				this.wasloadFired = true;
			}

			public bool WasLoadFired
			{
				get
				{
					return this.wasloadFired;
				}
			}
		}

		#endregion // LoadEventWatcher Helper Class

		#region ResolveAppearancePhaseInfo struct

		internal enum AppearanceResolutionPhase
		{
			Initial,

			HotTrack,

			Pressed,

			Tool,

			ToolOwner,

			Final,
		}

		/// <summary>
		/// Carries the inputs for one appearance resolution. The phase always starts at Initial and
		/// moves forward only through SetPhase.
		/// </summary>
		private struct ResolveAppearancePhaseInfo
		{
            private AppearanceResolutionPhase phase;
			
			private UIRole				uiRole;
			private UIRole				ownerUIRole;
			private bool			drawAsActive;
			private bool			drawAsPressed;
			private bool			isActiveTool;
			private UIElementButtonStyle					buttonStyle;
			private object			context;
			private bool			isMaximizedMdiChild;
			private SystemButtonId	menuId;


			internal ResolveAppearancePhaseInfo( 
				UIRole					uiRole,
				UIRole					ownerUIRole,
				bool					drawAsActive, 
				bool					drawAsPressed,
				bool					isActiveTool,
				bool					isMaximizedMdiChild,
				SystemButtonId			menuId,
                UIElementButtonStyle   buttonStyle,
				object					context )
			{
                this.phase = AppearanceResolutionPhase.Initial;

				this.drawAsActive		= drawAsActive;
				this.drawAsPressed		= drawAsPressed;
				this.uiRole				= uiRole;
				this.ownerUIRole		= ownerUIRole;
                this.isActiveTool = isActiveTool;
				this.isMaximizedMdiChild = isMaximizedMdiChild;
				this.menuId				= menuId;
				this.buttonStyle		= buttonStyle;
				this.context			= context;
			}

            internal void SetPhase( AppearanceResolutionPhase phase )
            {
                this.phase = phase;
            }				
			
			public AppearanceResolutionPhase Phase { get { return this.phase; } }

			public UIRole UIRole { get { return this.uiRole; } }

			public UIRole OwnerUIRole { get { return this.ownerUIRole; } }

			public bool DrawAsActive { get { return this.drawAsActive; } }

			public bool DrawAsPressed { get { return this.drawAsPressed; } }

			public bool IsActiveTool { get { return this.isActiveTool; } }

			public bool IsMaximizedMdiChild { get { return this.isMaximizedMdiChild; } }

			public SystemButtonId MenuId { get { return this.menuId; } }

			public UIElementButtonStyle ButtonStyle { get { return this.buttonStyle; } }

			internal object Context
			{
				get { return this.context; }
			}

		}

		#endregion // ResolveAppearancePhaseInfo struct
        
        #region ResolveAppearanceRibbonButtonInfo struct

        internal struct ResolveAppearanceRibbonButtonInfo
        {
            private UIElementButtonType         buttonType;
            private UIElementButtonState        buttonState;


            internal ResolveAppearanceRibbonButtonInfo(UIElementButtonType buttonType,
                                                       UIElementButtonState buttonState)
            {
                this.buttonType = buttonType;
                this.buttonState = buttonState;
            }

            public UIElementButtonType ButtonType
            {
                get
                {
                    return this.buttonType;
                }
            }

            public bool IsMouseDown
            {
                get
                {
                    // Each flag is tested by masking, so several button states can be set at once.
                    return (this.buttonState & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown;
                }
            }

            public bool IsStateButton
            {
                get
                {
                    // Any button type other than None is treated as a state button.
                    return this.ButtonType != UIElementButtonType.None;
                }
            }

            public bool IsStateButtonDown
            {
                get
                {
                    return (this.buttonState & UIElementButtonState.StateButtonDown) == UIElementButtonState.StateButtonDown;
                }
            }

            public bool IsMouseOver
            {
                get
                {
                    return (this.buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver;
                }
            }
        }

        #endregion // ResolveAppearanceRibbonButtonInfo struct

        #region MouseAction enum
		
		internal enum MouseAction
		{
			MouseDown,
			MouseUp,
			MouseMove,
			MouseDoubleClick
		};

		#endregion // MouseAction enum

		#region ShowSystemMenuInfo class

		internal class ShowSystemMenuInfo
		{
			internal Point screenPoint;
			internal bool controlBox;
			internal Form form;
			internal Rectangle exclusionRect;
			internal bool showMenuUp;
			internal bool force;
			
			internal ShowSystemMenuInfo( Point screenPoint, bool controlBox, Form form, Rectangle exclusionRect, bool showMenuUp, bool force )
			{
				this.screenPoint = screenPoint;
				this.controlBox = controlBox;
				this.form = form;
				this.exclusionRect = exclusionRect;
				this.showMenuUp = showMenuUp;
				this.force = force;
			}
		}
		#endregion // ShowSystemMenuInfo class
	}

	#region UltraFormUtilities Helper Class

	internal class UltraFormUtilities
	{
		/// <summary>
		/// Gives either an Image or null. On success the caller owns both the image and
		/// imageStream. The stream is returned because a GDI+ image loaded from a stream needs that
		/// stream kept open for the image's lifetime. Any failure leaves the outputs as they were
		/// at that point.
		/// </summary>
		internal static void GetImageFromIcon ( Icon icon, Size imageSize, out Image image, out System.IO.Stream imageStream )
		{
			image = null;
			imageStream	= null;

			try
			{
				bool useIcon = true;

				if ( icon.Size != imageSize )
				{
					try
					{
						Icon newIcon = new Icon( icon, imageSize );
						// Resizing may hand back an icon of the original size when no closer image
						// exists. Only a real size change is used as a bitmap.
						if ( newIcon.Size != icon.Size )
						{
							image = newIcon.ToBitmap();
							useIcon = false;
						}
						
						// The resized icon is disposed unless it is the same object as the source,
						// because the caller still owns the source icon.
						if ( newIcon != icon )
							newIcon.Dispose();
					}
					catch 
					{
                        // ignore - exception raised when resizing the icon
					}
				}

				if ( useIcon )
				{
					// Saving and reloading the icon keeps its native image data. The stream is
					// rewound to 0 so FromStream reads from the start.
					imageStream = new System.IO.MemoryStream();
					icon.Save( imageStream );
					imageStream.Position = 0;

					// Note: Image.FromStream will throw a System.ArgumentException (Parameter not valid.)
					// when the icon was created using an ARGB pixel format such as when loading an 
					// icon from a PNG
					try
					{
						image = Image.FromStream( imageStream );
					}
					catch
					{
						imageStream.Close();
						imageStream = null;

						Icon smallerIcon = null;
						// As a fallback, a large icon is reduced to 16x16 before ToBitmap.
						// Otherwise the full icon is converted. A failed resize leaves smallerIcon
						// null.
						if ( icon.Size.Width > 16 )
						{
							try
							{
								smallerIcon = new Icon( icon, new Size( 16, 16 ) );
							}
							catch {}
						}

						if ( smallerIcon != null )
						{
							image = smallerIcon.ToBitmap();
							smallerIcon.Dispose();
						}
						else
							image = icon.ToBitmap();

						
					}
				}
			}
			catch 
			{
				// ignore errors
			}
		}

		/// <summary>
		/// Returns true if the operating system is Windows 7 or later.
		/// </summary>
        public static bool IsWindows7OrLater
		{
			get
			{
				System.Version version = System.Environment.OSVersion.Version;
				// Windows 7 reports version 6.1, so 6.1 and above or any major version above 6
				// qualifies. For example, 6.0 gives false.
				return version.Major > 6 || (version.Major == 6 && version.Minor >= 1);
			}
		}
	}

	#endregion // UltraFormUtilities Helper Class
}
