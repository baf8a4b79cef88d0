using System;
using Infragistics.Shared;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Design
{
	/// <summary>
	/// Editor class for enums of type GradientStyle.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class GradientStyleEditor : AppearanceEnumStyleEditor
	{
		/// <summary>
		/// Gets the enum being editor.
		/// </summary>
		protected override System.Type EnumType
		{
			get
			{
				return typeof( GradientStyle );
			}
		}

		/// <summary>
		/// Paints the specified enum value.
		/// </summary>
		/// <param name="value">The enum value to paint.</param>
		/// <param name="rect">Bounds to paint the enum member into.</param>
		/// <param name="g">Graphics to paint with.</param>
		protected override void PaintEnum( Enum value, Rectangle rect, Graphics g )
		{
			// Default and None draw nothing, so their rows show only the name.
			GradientStyle gradientStyle = (GradientStyle)value;
			if ( GradientStyle.Default == gradientStyle || GradientStyle.None == gradientStyle )
				return;

			AppearanceData data;
			data = new AppearanceData( );
			data.BackColor = this.BackColorResolved;
			data.BackColor2 = this.BackColor2Resolved;
			data.BackGradientStyle = gradientStyle;

			// The same rectangle is passed twice, so the gradient fills exactly the preview box.
			DrawUtility.DrawBackColor( null,
				g, ref data, rect, rect, true );
		}
	}

    /// <summary>
    /// BackHatchStyle designer
    /// </summary>
    /// <exclude/>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class BackHatchStyleEditor : AppearanceEnumStyleEditor
	{
		/// <summary>
		/// EnumType property.
		/// </summary>
		protected override System.Type EnumType
		{
			get
			{
				return typeof( BackHatchStyle );
			}
		}

        /// <summary>
        /// This method is called when the list box wants to draw an item.
        /// The method should draw straight on the ListBox and has no return
        /// value.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="rect"></param>
        /// <param name="g"></param>
		protected override void PaintEnum( Enum value, Rectangle rect, Graphics g )
		{
			BackHatchStyle backHatchStyle = (BackHatchStyle)value;
			// Default and None have no hatch to preview and are left blank.
			if ( BackHatchStyle.Default == backHatchStyle || BackHatchStyle.None == backHatchStyle )
				return;

			AppearanceData data;
			data = new AppearanceData( );
			data.BackColor = this.BackColorResolved;
			data.BackColor2 = this.BackColor2Resolved;
			data.BackHatchStyle = backHatchStyle;

			DrawUtility.DrawBackColor( null, 
				g, ref data, rect, rect, true  );
		}
	}

	/// <summary>
	/// A design-time UITypeEditor for Appearance objects.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public abstract class AppearanceEnumStyleEditor : System.Drawing.Design.UITypeEditor 
	{
		private IWindowsFormsEditorService edSvc;		
        /// <summary>
        /// Color.Empty means "not yet taken from an appearance"; InitializeMembers replaces it with
        /// a system color.
        /// </summary>
        private System.Drawing.Color backColor = System.Drawing.Color.Empty;
		private System.Drawing.Color backColor2 = System.Drawing.Color.Empty;

		/// <summary>
		/// Gets the enum type that this editor is editing.
		/// </summary>
		protected abstract System.Type EnumType
		{
			get;
		}
		
		/// <summary>
		/// BackColor brush used by painting.
		/// </summary>
		protected System.Drawing.Color BackColor 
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
		/// BackColor2 brush used by painting.
		/// </summary>
		protected System.Drawing.Color BackColor2
		{ 
			get
			{
				return this.backColor2;
			}
			set
			{
				this.backColor2 = value;
			}
		}

        /// <summary>
        /// Gets the resolved back color.
        /// </summary>
		internal System.Drawing.Color BackColorResolved
        {
            // Colors are run through NamedColor before drawing, so previews use the actual color
            // the stored value stands for.
            get { return NamedColor.GetActualColor(this.backColor); }
        }

        /// <summary>
        /// Gets the resolved back color 2.
        /// </summary>
		internal System.Drawing.Color BackColor2Resolved
        {
            get { return NamedColor.GetActualColor(this.backColor2); }
        }

        /// <summary>
        /// This method will be called when the control which uses this editor wants
        /// to set an editor style.
        /// </summary>
        /// <param name="context">
        /// An ITypeDescriptorContext that can be used to gain additional context information.
        /// </param>
        /// <returns>
        /// A UITypeEditorEditStyle value that indicates the style of editor used by EditValue.
        /// </returns>
		public override UITypeEditorEditStyle GetEditStyle( System.ComponentModel.ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// EditValue method.
		/// </summary>
		/// <param name="context">Type descriptor context.</param>
		/// <param name="provider">A service provider object through which editing services may be obtained.</param>
		/// <param name="value">The current value of the property.</param>
		public override object EditValue(
			System.ComponentModel.ITypeDescriptorContext context,
			System.IServiceProvider provider, object value)
		{
			if ( context != null && context.Instance != null && provider != null )
			{
				this.edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				// The exact type must match; a different enum or a boxed integer is returned
				// unchanged.
				if ( this.edSvc != null && value != null && value.GetType( ) == this.EnumType )
				{
					// Colors are refreshed from the edited appearance before each drop-down, so
					// previews match its current colors.
					this.InitializeMembers( context );

					DropDownListBox listBox = CreateListBox( (Enum)value );
					this.edSvc.DropDownControl( listBox );
					// As with the appearance list, only a click commits the highlighted value.
					if ( null != listBox.SelectedItem && listBox.WasItemClicked )
						value = listBox.SelectedItem;
				}
			}

			return value;
		}

		/// <summary>
		/// Returns true when the edited object is an appearance.
		/// </summary>
		public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
		{
			// Previews are only painted when the instance is an appearance, since the colors come
			// from it.
			return ( context != null && context.Instance is AppearanceBase );
		}
		
		/// <summary>
		/// Paints an enum in the specified rectangle 
		/// </summary>
		/// <param name="e">e</param>
		public override void PaintValue(System.Drawing.Design.PaintValueEventArgs e)
		{
			if ( e.Value == null )
				return;

			// Reloads colors for each paint because the same editor instance may paint values of
			// different appearances.
			this.InitializeMembers( e.Context );

			PaintEnum( (Enum)e.Value, e.Bounds, e.Graphics );
		}
		
		/// <summary>
		/// Initializes BackColor and BackColor2
		/// </summary>
		/// <param name="context">Type descriptor context</param>
		protected virtual void InitializeMembers( System.ComponentModel.ITypeDescriptorContext context )
		{
			if ( context != null )
			{
				AppearanceBase appearance = context.Instance as AppearanceBase;

				if (null != appearance)
				{
					this.backColor = appearance.BackColor;
					this.backColor2 = appearance.BackColor2;
				}
			}

			// Fall back to system colors when empty
			if ( this.backColor.IsEmpty )
				this.backColor = System.Drawing.SystemColors.Control;

			// Fallback pair Control/ControlText gives a visible contrast when the appearance sets
			// no second color.
			if ( this.backColor2.IsEmpty )
				this.backColor2 = SystemColors.ControlText;
		}

		/// <summary>
		/// Initializes the listbox.
		/// </summary>
		/// <param name="listbox">The ListBox to setup.</param>
		protected virtual void InitializeListBox( ListBox listbox )
		{
			// Fixed 18-pixel rows leave room for the 20-wide preview box, which is row height
			// minus 2 tall (16).
			listbox.ItemHeight = 18;						
		}

		private void OnDrawItem( object sender, DrawItemEventArgs e )
		{
			ListBox listBox = sender as ListBox;
			if ( listBox == null )
				return;

			e.DrawBackground( );

			// With OwnerDrawFixed an empty list raises no DrawItem, so the index is taken as
			// valid.
			Enum value = (Enum)listBox.Items[e.Index];

			// Preview box is 20 wide and inset by 1 pixel; for an 18-pixel row it is 20x16 at
			// (left+1, top+1).
			Size size = new Size( 20, e.Bounds.Height - 2 );
			Rectangle paintRect = new Rectangle( e.Bounds.Location, size );
			paintRect.Offset( 1, 1 );
			this.PaintEnum( value, paintRect, e.Graphics );

			StringFormat format = new StringFormat( StringFormatFlags.NoWrap );
			format.LineAlignment = StringAlignment.Center;
			format.Alignment = StringAlignment.Near;

			string name = Enum.GetName( value.GetType( ), value );

			SolidBrush brush = Utilities.CreateSolidBrush( e.ForeColor );
			// Text starts 1 pixel right of the preview and takes the rest of the row width.
			Rectangle textRect = new Rectangle( paintRect.Right + 1, e.Bounds.Top, e.Bounds.Width - ( paintRect.Right + 1 ), e.Bounds.Height );
			DrawUtility.DrawString( e.Graphics, name, e.Font, brush, (RectangleF)textRect, format );
			brush.Dispose( );
			format.Dispose( );

			// Focus rectangle is drawn last so it sits over the preview and text.
			if ( ( e.State & DrawItemState.Focus ) != 0 )
				e.DrawFocusRectangle( );
		}


		/// <summary>
		/// Paints the enum in the specified rectangle.
		/// </summary>
		/// <param name="value">Enum value being painted</param>
		/// <param name="rect">Rectangle to paint in</param>
		/// <param name="g">Graphics context</param>
		protected virtual void PaintEnum( Enum value, Rectangle rect, Graphics g )
		{
		}


		private DropDownListBox CreateListBox( Enum defaultItem )
		{
			DropDownListBox listBox = null;

			object[] list = GetEnumValues( defaultItem );
            
			listBox = new DropDownListBox( (System.Object[])list, defaultItem, false );

			listBox.Click += new EventHandler( OnListClick );
			listBox.DrawItem += new DrawItemEventHandler( OnDrawItem );
			
			// Owner drawing is required for OnDrawItem to be called at all.
			listBox.DrawMode = DrawMode.OwnerDrawFixed;

			this.InitializeListBox( listBox );

			return listBox;
		}

        private static object[] GetEnumValues( Enum defaultItem )
        {
            System.Collections.ArrayList values = new System.Collections.ArrayList();
            Type t = defaultItem.GetType();
            System.Array arrayValues = System.Enum.GetValues(t);

            // Each value is read as int, so this only works for enums whose underlying type is
            // int.
            foreach (int i in arrayValues)
            {
                values.Add(System.Enum.ToObject(t, i));
            }

            return (System.Object[])values.ToArray(typeof(System.Object));
        }

		private void OnListClick( object sender, EventArgs e )
		{
			if (this.edSvc != null)
				this.edSvc.CloseDropDown();
		}

	}
}
