using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Runtime.InteropServices;

using Infragistics.Win;

namespace Infragistics.Shared
{
	#region PrimitiveTypeUITypeEditor

	/// <summary>
	/// Represents the UITypeEditor used to edit properties that represent primitive data types, such as Integer or Decimal.
	/// </summary>
	[ComVisible(false)]
	public class PrimitiveTypeUITypeEditor : UITypeEditor
	{
		private IWindowsFormsEditorService	edSvc;
		private bool						designMode;

		/// <summary>
		/// Edits the specified object's value using the editor style indicated by the GetEditStyle method.
		/// </summary>
		/// <returns>The new value of the object. If the value of the object has not changed, this should return the same object it was passed.</returns>
		/// <param name="provider">An IServiceProvider that this editor can use to obtain services.</param>
		/// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
		/// <param name="value">The object to edit.</param>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if ( context != null && context.Instance != null && provider != null )
			{
				// If the object is being edited is a control, then its edit styles are dependent on whether
				// it's in design mode or run time. Typically our components (controls) only display specific
				// items in the drop down in design-time. Check if it's design mode.
				// 
				// ------------------------------------------------------------
				IDesignerHost host = (IDesignerHost)provider.GetService( typeof( IDesignerHost ) );
				// designMode keeps its value from earlier calls whenever the host or site is not
				// available.
				if ( null != host && null != host.RootComponent && null != host.RootComponent.Site )
					this.designMode = host.RootComponent.Site.DesignMode;
				// ------------------------------------------------------------

				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if ( edSvc != null )
				{
					TypeListBoxEntry currentEntry = null;

					DropDownListBox lb = this.CreateListBox(value, ref currentEntry);

					// DropDownControl blocks until the drop-down closes, either through
					// OnListClick or because the user dismisses it.
					edSvc.DropDownControl(lb);

					// The user might just dismiss.
					if ( lb.SelectedItem != null && lb.WasItemClicked )
					{
						TypeListBoxEntry entry = lb.SelectedItem as TypeListBoxEntry;

						if (entry != null )
						{
							if ( entry.Type == null )
								value = null;
							else if ( entry.Type == typeof(System.DBNull) )
								value = System.DBNull.Value;
							else if ( null == value || entry.Type != value.GetType( ) )
							{
								// Attempt to convert the current value to the new type.
								bool convertValue = true;
								// Char is excluded from conversion and always gets the default
								// value for char.
								if ( null != value && entry.Type != typeof(char) )
								{
									try
									{
										// If converting from a float to a double, first convert to a string and then the double.
										// Directly converting from a float to a double will result in a wrong string representation
										// of the double.
										if ( entry.Type == typeof(double) && value.GetType( ) == typeof(float) )
											value = Shared.Serialization.Utils.ConvertValue( value, typeof(string), true );

										value = Shared.Serialization.Utils.ConvertValue( value, entry.Type, true );
										// A conversion only counts if it yields exactly the chosen
										// type. Otherwise the type's default value is used.
										if ( null != value && value.GetType( ) == entry.Type )
											convertValue = false;
									}
									catch { }
								}

								// If we could not convert the value or the value is null, set the default value
								// for the type.
								if ( convertValue )
									value = GetDefaultValueForType( entry.Type );
							}
						}
					}
                }				
			}

			return value;
		}

		/// <summary>
		/// Determines the styles of editor associated with this object.
		/// </summary>
		/// <returns>The editor style associated with this object.</returns>
		/// <param name="context">An ITypeDescriptorContext that can be used to retreive additional context information.</param>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// Indicates whether the UITypeEditor provides a visual representation of an object's value. This method returns true when a context is supplied.
		/// </summary>
		/// <returns>A value indicating whether the UITypeEditor provides painting for an object's value.</returns>
		/// <param name="context">An ITypeDescriptorContext that can be used to retreive additional context information.</param>
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return context != null;
		}

		/// <summary>
		/// The order of this array is the order of the entries in the drop-down. The null and
		/// DBNull entries come first.
		/// </summary>
		private static TypeListBoxEntry[] s_primitiveTypes = new TypeListBoxEntry[]
			{
				new TypeListBoxEntry(null, "TypeDesc_Null"),
				new TypeListBoxEntry(typeof(System.DBNull), "TypeDesc_DBNull"),

                new TypeListBoxEntry( typeof(System.Int16), "TypeDesc_I16" ),
				new TypeListBoxEntry( typeof(System.UInt16), "TypeDesc_U16" ),
				new TypeListBoxEntry( typeof(System.Int32), "TypeDesc_I32" ),
				new TypeListBoxEntry( typeof(System.UInt32), "TypeDesc_U32" ),
				new TypeListBoxEntry( typeof(System.Int64), "TypeDesc_I64" ),
				new TypeListBoxEntry( typeof(System.UInt64), "TypeDesc_U64" ),

				new TypeListBoxEntry( typeof(System.Boolean), "TypeDesc_Boolean" ),
				new TypeListBoxEntry( typeof(System.Byte), "TypeDesc_Byte" ),
				new TypeListBoxEntry( typeof(System.SByte), "TypeDesc_SByte" ),
				new TypeListBoxEntry( typeof(System.Char), "TypeDesc_Char" ),

				new TypeListBoxEntry( typeof(System.Decimal), "TypeDesc_Decimal" ),
				new TypeListBoxEntry( typeof(System.DateTime), "TypeDesc_DateTime" ),
				new TypeListBoxEntry( typeof(System.Double), "TypeDesc_Double" ),
				new TypeListBoxEntry( typeof(System.Single), "TypeDesc_Single" ),

				new TypeListBoxEntry( typeof(System.String), "TypeDesc_String" ),
                new TypeListBoxEntry( typeof(Infragistics.Shared.DateTimeIncrement), "TypeDesc_DateTimeIncrement" ),
			};

		/// <summary>
		/// Paints a representation of the passed value that is associated with this type using the specified PaintValueEventArgs.
		/// </summary>
		/// <param name="e">The PaintValueEventArgs that specifies the bounding rectangle to paint the value in and the graphics surface to use to paint the value.</param>
		public override void PaintValue(PaintValueEventArgs e)
		{
			// A null value gets no indicator, even though the list has a null entry.
			if ( null == e.Value )
				return;
			
			TypeListBoxEntry entry = e.Value as TypeListBoxEntry;

			if ( entry == null )
			{
				Type valueType = e.Value.GetType();

				foreach ( TypeListBoxEntry r in s_primitiveTypes )
				{
					if ( valueType == r.Type )
					{
						entry = r;
						break;
					}
				}

				// Values whose type is not in the table get no indicator.
				if ( entry == null )
					return;
			}

			PrimitiveTypeUITypeEditor.PaintIndicator( entry, e.Bounds, e.Graphics );
		}

		private DropDownListBox CreateListBox( object value, ref TypeListBoxEntry currentEntry )
		{
			DropDownListBox lb = null;

			object[] items = this.GetListItems( value, ref currentEntry );

			lb = new DropDownListBox( items, currentEntry, false );

			lb.Click += new EventHandler(this.OnListClick);
			lb.DrawItem += new DrawItemEventHandler(this.OnDrawItem);
			lb.DrawMode = DrawMode.OwnerDrawFixed;

			this.InitializeListBox( lb );

			return lb;
		}

		/// <summary>
		/// Types not handled below, such as Int32 with no match or any other type, produce null.
		/// Char defaults to 'a' rather than '\0'.
		/// </summary>
		internal static object GetDefaultValueForType( System.Type type )
		{
			object value = null;

			if ( type == typeof(System.DBNull) )
				value = System.DBNull.Value;
			else if ( type == typeof(string) )
				value = string.Empty;
			else if ( type == typeof(int) )
				value = 0;
			else if ( type == typeof(bool) )
				value = false;
			else if ( type == typeof(DateTime) )
				value = DateTime.MinValue;
			else if ( type == typeof(decimal) )
				value = Decimal.Zero;
			else if ( type == typeof(double) )
				value = 0.0d;
			else if ( type == typeof(float) )
				value = 0.0f;
			else if ( type == typeof(byte) )
				value = (byte)0;
			else if ( type == typeof(char) )
				value = 'a';
			// SSP 9/2/03
			//
			else if ( type == typeof(Int16) )
				value = (Int16)0;
			else if ( type == typeof(Int64) )
				value = (Int64)0;			
			else if ( type == typeof(UInt16) )
				value = (UInt16)0;
			else if ( type == typeof(UInt32) )
				value = (UInt32)0;
			else if ( type == typeof(UInt64) )
				value = (UInt64)0;
			else if ( type == typeof(SByte) )
				value = (SByte)0;

            // JDN 11/22/04 DateTimeIncrement
            else if ( type == typeof(DateTimeIncrement) )
				value = new DateTimeIncrement(0, 0, 0, 0, 0, 0, 0);

			return value;
		}

		private object[] GetListItems( object value, ref TypeListBoxEntry currentEntry )
		{
			Type valueType = null;

			if ( null != value )
				valueType = value.GetType( );

			ArrayList list = new ArrayList( s_primitiveTypes.Length );

			foreach ( TypeListBoxEntry r in s_primitiveTypes )
			{
				if ( this.IsTypeSupported( r.Type ) )
				{
					list.Add( r );

					if ( r.Type == valueType )
						currentEntry = r;
				}
			}

			// The list is filtered by IsTypeSupported. currentEntry stays as passed in when the
			// value's type is filtered out or not listed.
			return list.ToArray( typeof(object) ) as object[];
		}

		#region nested class TypeListBoxEntry

		private class TypeListBoxEntry
		{
			private Type				type;
			private string				description;
			private string				descriptionResourceName;
			private System.Drawing.Image	image;

			internal TypeListBoxEntry( Type type, string descriptionResourceName )
			{
				this.type = type;
				this.descriptionResourceName = descriptionResourceName;
			}

			internal Type Type 
			{
				get { return this.type; }
			}

			internal System.Drawing.Image  Image
			{
				get
				{
					if ( this.image == null && this.type != null )
					{
						System.Reflection.Module executingModule = typeof(TypeListBoxEntry).Module;
						// The bitmap is looked up by the type's short name plus ".bmp", in the
						// namespace of TypeListBoxEntry. If none is found, the image stays null
						// and the lookup is retried on every access.
						Stream stream = executingModule.Assembly.GetManifestResourceStream( typeof(TypeListBoxEntry), this.type.Name + ".bmp" );

						if ( stream != null )
							this.image = System.Drawing.Image.FromStream( stream );
					}

					return this.image;
				}
			}

			public override string ToString()
			{
				if ( null == this.description )
				{
					try
					{
						// A failed or empty resource lookup falls back to the type name, or to
						// "(null)" for the null entry.
						this.description = SR.GetString( this.descriptionResourceName ); 
					}
					catch { }

					if ( this.description == null || this.description.Length == 0 )
					{
						if ( this.type != null )
							this.description = type.Name;
						else
							this.description = "(null)";
					}
				}

				return this.description;
			}
		}

		#endregion // nested class TypeListBoxEntry

		/// <summary>
		/// Called when the list box is created; gives derived classes an opportunity to customize the listbox.
		/// </summary>
		/// <param name="listbox">The listbox that has just been created.</param>
		protected virtual void InitializeListBox( ListBox listbox )
		{
			listbox.ItemHeight = 18;
		}

		/// <summary>
		/// Indicates whether the specified type is offered in the drop down list.
		/// </summary>
		/// <param name="type">The <see cref="Type"/> that is to be tested.</param>
		protected virtual bool IsTypeSupported( Type type )
		{
			// SSP 9/2/03
			//
			if ( designMode )
			{
				// At design time the unsigned types and SByte are hidden from the list.
				if ( type == typeof(UInt16) || type == typeof(UInt32) || type == typeof(UInt64) ||
					type == typeof(SByte) )
					return false;
			}

			return true;
		}

		/// <summary>
		/// Handles painting the individual items in the drop down editor list.
		/// </summary>
		protected virtual void OnDrawItem( Object sender, System.Windows.Forms.DrawItemEventArgs e )
		{
			ListBox listbox = sender as ListBox;

			if ( listbox == null )
				return;

			e.DrawBackground();

			TypeListBoxEntry entry = (TypeListBoxEntry)listbox.Items[e.Index];

			// The indicator is 20 pixels wide and 2 pixels shorter than the row. The Offset below
			// insets it by one pixel.
			Size imageSize = new Size( 20, e.Bounds.Height - 2 );

			Rectangle indicatorBounds = new Rectangle( e.Bounds.Location, imageSize );

			indicatorBounds.Offset( 1, 1 );

			PrimitiveTypeUITypeEditor.PaintIndicator( entry, indicatorBounds, e.Graphics );

			StringFormat sf = new StringFormat( StringFormatFlags.NoWrap );

			sf.LineAlignment = StringAlignment.Center;
			sf.Alignment = StringAlignment.Near;

			string text = entry.ToString();
			Brush b = new SolidBrush( e.ForeColor );

			Rectangle bounds = new Rectangle( indicatorBounds.Right + 1, e.Bounds.Top, e.Bounds.Width - (indicatorBounds.Right + 1), e.Bounds.Height );

			e.Graphics.DrawString( text, e.Font, b, bounds, sf );

			b.Dispose();
			sf.Dispose();

			if ( ( e.State & DrawItemState.Focus ) != 0 )
				e.DrawFocusRectangle();
		}

		private void OnListClick( object sender, EventArgs e )
		{
			if ( null != this.edSvc )
				this.edSvc.CloseDropDown();
		}

		private static void PaintIndicator( TypeListBoxEntry entry, Rectangle rect, Graphics g )
		{
			System.Drawing.Image image = entry.Image;

			if ( null == image )
				return;

			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

			Rectangle r = rect; 
			// The gradient path is inflated beyond the fill rectangle, so the fill shows mostly
			// the centre shades and not the edge colour.
			r.Inflate( 10, 7 );
			path.AddRectangle( r );

			System.Drawing.Drawing2D.PathGradientBrush brush = new System.Drawing.Drawing2D.PathGradientBrush(path);

			brush.CenterColor = SystemColors.ControlLight;
			brush.SurroundColors = new Color[]{SystemColors.ControlDark};

			brush.CenterPoint = new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);

			g.FillRectangle(brush, rect);

			brush.Dispose();
			path.Dispose();

			// Create a colormap and remap the black to the control pixel.
			System.Drawing.Imaging.ColorMap[] cmaps = new System.Drawing.Imaging.ColorMap[2];
			
			cmaps[0] = new System.Drawing.Imaging.ColorMap();
			// Magenta pixels in the bitmap become transparent, and black pixels take the system
			// control-text colour, so the icons follow the current theme.
			cmaps[0].NewColor = Color.Transparent;
			cmaps[0].OldColor = Color.Magenta;

			cmaps[1] = new System.Drawing.Imaging.ColorMap();
			cmaps[1].NewColor = SystemColors.ControlText;
			cmaps[1].OldColor = Color.Black;

			System.Drawing.Imaging.ImageAttributes attr = new System.Drawing.Imaging.ImageAttributes();
			
			attr.SetRemapTable( cmaps );

			Rectangle imageRect = new Rectangle( rect.Location, image.Size );

			// The image is centred within the rectangle. An image larger than the rectangle gets a
			// negative offset and overflows it evenly on both sides.
			if ( rect.Width != imageRect.Width )
				imageRect.X += ( rect.Width - imageRect.Width ) / 2;

			if ( rect.Height != imageRect.Height )
				imageRect.Y += ( rect.Height - imageRect.Height ) / 2;

			g.DrawImage( image, imageRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attr );
		}
	}

	#endregion // PrimitiveTypeUITypeEditor
}
