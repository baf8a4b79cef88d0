using System;
using System.Collections;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Drawing;


namespace Infragistics.Win.UltraWinDock.Design
{
	/// <summary>
	/// Surrogate property tab used to bring up properties for the DockableControlPane used by the UltraDockManager for reproeprties for controls like comboboxes, listboxes, and treeviews.
	/// </summary>
	public class ControlPanePropertyTab : PropertyTab
	{
		private Bitmap bitmap;

		private System.IServiceProvider provider;

		/// <summary>
		/// Initializes a new <see cref="ControlPanePropertyTab"/> object.
		/// </summary>
		/// <param name="provider">Service provider.</param>
		public ControlPanePropertyTab( System.IServiceProvider provider )
			: this()
			{
			this.provider = provider;
			}

		/// <summary>
		/// Initializes a new <see cref="ControlPanePropertyTab"/> object.
		/// </summary>
		public ControlPanePropertyTab()
		{
			// Loaded once per tab and released in Dispose, so the Bitmap property always returns
			// the same instance.
			this.bitmap = this.GetPropertyPageImage();
		}

		/// <summary>
		/// Gets the image used by this tab.
		/// </summary>
		/// <returns>Returns the image used by this tab.</returns>
		Bitmap GetPropertyPageImage()
			{
			// The tab icon is the dock manager's toolbox image, read from the manifest resources
			// of the assembly that defines UltraDockManager.
			System.IO.Stream imageStream = typeof( UltraDockManager ).Module.Assembly.GetManifestResourceStream( typeof( UltraDockManager ), "ToolboxBitmaps.CLR2.UltraDockManager.png" );
			return Image.FromStream( imageStream ) as Bitmap;
			}

		/// <summary>
		/// Gets the designer host
		/// </summary>
		IDesignerHost DesignerHost
			{
			get
				{
				if ( this.provider == null )
					return null;

				return this.provider.GetService( typeof( IDesignerHost ) ) as IDesignerHost;
				}
			}

		/// <summary>
		/// Gets the dock manager from the designer host container components. 
		/// </summary>
		UltraDockManager DockManager
			{
			// Returns the first UltraDockManager found among the host container's components. Any
			// further managers on the same design surface are ignored.
			get
				{
				IDesignerHost host = this.DesignerHost;

				if ( host == null )
					return null;


				if ( host.Container == null )
					return null;

				foreach ( object o in host.Container.Components )
					if ( o is UltraDockManager )
						return (UltraDockManager)o;

				return null;
				}
			}

	    /// <summary>
	    /// Determines if this property tab can extend (offer properties) for the controls that are known by the dock manager as a DockableControlPane
	    /// </summary>
	    /// <param name="extendee">Control that is asking</param>
	    /// <returns>True if this tab can extend properties for the control, false otherwise</returns>
		public override bool CanExtend( object extendee )
			{
			// The tab is offered only for controls the dock manager already hosts in a pane. Any
			// other object, or a surface without a manager, gets no tab.
			Control extendeeControl = extendee as Control;

			if ( extendeeControl == null )
				return false;

			UltraDockManager dockManager = this.DockManager;

			if ( dockManager == null )
				return false;

			return dockManager.PaneFromControl( extendeeControl ) != null;
			}

        /// <summary>
        /// Disposes of resources consumed by this tab
        /// </summary>
        /// <param name="disposing">True if we want to dispose managed resources as well</param>
		protected override void Dispose( bool disposing )
			{
			if ( disposing )
				{
				if ( this.bitmap != null )
					{
					this.bitmap.Dispose();
					this.bitmap = null;
					}
				}

			base.Dispose( disposing );
			}

        /// <summary>
        /// Gets properties that represent the properties of the dockable control pane by the known by the UltraDockManager for the control passed in.
        /// </summary>
        /// <param name="component">Control</param>
        /// <param name="attributes">Attributes</param>
        /// <returns>A property descriptor collection.</returns>
		public override PropertyDescriptorCollection GetProperties( object component, Attribute[] attributes )
			{
			// The overload without a context forwards a null context.
			return this.GetProperties( null, component, attributes );
			}

        /// <summary>
        /// Gets properties that represent the properties of the dockable control pane by the known by the UltraDockManager for the control passed in.
        /// </summary>
        /// <param name="context">Designer context</param>
        /// <param name="component">Control</param>
        /// <param name="attributes">Attributes</param>
        /// <returns>A property descriptor collection.</returns>
		public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object component, Attribute[] attributes )
			{
			UltraDockManager dockManager = this.DockManager;
			DockableControlPane pane = dockManager == null ? null : dockManager.PaneFromControl( component as Control );

			if ( dockManager == null || pane == null )
				{
				// A control with no pane shows nothing on this tab. Other objects fall back to
				// their own converter's properties, or to their plain type-descriptor properties.
				if ( component is Control )
					return null;

				TypeConverter componentConverter = TypeDescriptor.GetConverter( component );

				if ( componentConverter != null )
					return componentConverter.GetProperties( context, component, attributes );

				return TypeDescriptor.GetProperties( component, attributes );
				}


			// Panes that IsInheritedPane reports as inherited expose no properties here, so they
			// cannot be edited through the hosted control.
			if ( dockManager.IsInheritedPane( pane ) )
				return null;

			TypeConverter converter = TypeDescriptor.GetConverter( pane );
			// The pane's own converter supplies the property set, so the tab shows what the pane
			// would show when selected directly.
			PropertyDescriptorCollection paneProperties = converter.GetProperties( null, pane, attributes );

			ArrayList list = new ArrayList();

			foreach ( PropertyDescriptor pd in paneProperties )
				{
				// omit the control property 'cause we have the control hanging off of this value
				if ( pd.Name == "Control" )
					continue;

				AttributeCollection attrs = pd.Attributes;

				// Each wrapper copies the original descriptor's attributes so editors, categories
				// and descriptions carry over unchanged.
				Attribute[] attrArray = new Attribute[attrs.Count];

				attrs.CopyTo( attrArray, 0 );

				SurrogatePropertyDescriptor newPropertyDescriptor = new SurrogatePropertyDescriptor( pane, component, pd, attrArray );

				list.Add( newPropertyDescriptor );
				}

			PropertyDescriptor[] newProps = (PropertyDescriptor[])list.ToArray( typeof( PropertyDescriptor ) );

			PropertyDescriptorCollection propCollection = new PropertyDescriptorCollection( newProps );

			return propCollection;
			}

        /// <summary>
        /// Gets the bitmap associated with this image.
        /// </summary>
        /// <value>Returns the bitmap associated with this image.</value>
		public override Bitmap Bitmap
			{
			get
				{
				return this.bitmap;
				}
			}

        /// <summary>
        /// Gets the name of the tab.
        /// </summary>
        /// <value>Returns the name of the tab.</value>
		public override string TabName
			{
			get
				{
				return Shared.SR.GetString( "ControlPanePropertyTabName" );
				}
			}

		/// <summary>
		/// Presents one pane property as if it belonged to the selected control. Every read, write,
		/// reset and serialization check is redirected to the pane held in propComponent, and the
		/// component argument passed in is ignored.
		/// </summary>
		private class SurrogatePropertyDescriptor : PropertyDescriptor
			{
			private PropertyDescriptor baseDescriptor;

			private object component;

			private object propComponent;

			public SurrogatePropertyDescriptor( object propComponent, object component, PropertyDescriptor baseDescriptor, Attribute[] attributes )
				: base( baseDescriptor.Name, attributes )
				{
				this.propComponent = propComponent;
				this.component = component;
				this.baseDescriptor = baseDescriptor;
				}

			public override bool CanResetValue( object component )
				{
				return this.baseDescriptor.CanResetValue( propComponent );
				}

			public override Type ComponentType
				{
				get
					{
					// Reports the hosted control's type, not the pane's, so the grid treats the
					// property as belonging to the selected control.
					return this.component.GetType();
					}
				}

			public override object GetValue( object component )
				{
				return this.baseDescriptor.GetValue( propComponent );
				}


			public override bool IsReadOnly
				{
				get
					{
					return this.baseDescriptor.IsReadOnly;
					}
				}

			public override Type PropertyType
				{
				get
					{
					return this.baseDescriptor.PropertyType;
					}
				}

			public override void ResetValue( object component )
				{
				this.baseDescriptor.ResetValue( propComponent );
				}

			public override void SetValue( object component, object value )
				{
				this.baseDescriptor.SetValue( propComponent, value );
				}

			public override bool ShouldSerializeValue( object component )
				{
				return this.baseDescriptor.ShouldSerializeValue( propComponent );
				}
			}
		}
	}
