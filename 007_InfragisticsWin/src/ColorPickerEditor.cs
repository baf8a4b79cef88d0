using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraColorPalette;

namespace Infragistics.Win
{
	/// <summary>
	/// An editor whose value is a <see cref="System.Drawing.Color"/>: it shows a color box
	/// beside the color's name and drops down a tabbed color picker, or an UltraColorPalette
	/// with the Advanced style.
	/// </summary>
	public class ColorPickerEditor : EditorWithTextAndDropDownBase
	{
		#region Member Variables

		private bool allowEmpty;
		private Color defaultColor = Color.Black;
		private ColorPickerEditorStyle style = ColorPickerEditorStyle.Default;
		private CustomColor[] customColors;
		private TabbedColorPicker tabbedColorPicker;
		private Infragistics.Win.UltraColorPalette.UltraColorPalette colorPalette;

		#endregion Member Variables

		#region Constructors

		/// <summary>Initializes a new <see cref="ColorPickerEditor"/>.</summary>
		public ColorPickerEditor() { }

		/// <summary>Initializes a new <see cref="ColorPickerEditor"/> with a default owner.</summary>
		public ColorPickerEditor( EmbeddableEditorOwnerBase defaultOwner ) : base( defaultOwner ) { }

		#endregion Constructors

		#region Properties

		/// <summary>Whether an empty color is a valid value.</summary>
		[DefaultValue( false )]
		public bool AllowEmpty
		{
			get { return this.allowEmpty; }
			set { this.allowEmpty = value; }
		}

		/// <summary>The color used when the value is empty or cannot be read as a color.</summary>
		public Color DefaultColor
		{
			get { return this.defaultColor; }
			set { this.defaultColor = value; }
		}

		/// <summary>What the editor drops down.</summary>
		[DefaultValue( ColorPickerEditorStyle.Default )]
		public ColorPickerEditorStyle Style
		{
			get { return this.style; }
			set
			{
				if ( value == this.style )
					return;
				this.style = value;
				this.DisposeDropDownControls();
			}
		}

		/// <summary>The style used when <see cref="Style"/> is Default.</summary>
		public static ColorPickerEditorStyle DefaultStyle
		{
			get { return ColorPickerEditorStyle.Legacy; }
		}

		private ColorPickerEditorStyle StyleResolved
		{
			get { return ColorPickerEditorStyle.Default == this.style ? DefaultStyle : this.style; }
		}

		/// <summary>The colors shown in the custom colors section of the tabbed picker.</summary>
		[Browsable( false )]
		public CustomColor[] CustomColors
		{
			get { return null != this.tabbedColorPicker ? this.tabbedColorPicker.CustomColors : this.customColors; }
			set
			{
				this.customColors = value;
				if ( null != this.tabbedColorPicker )
					this.tabbedColorPicker.CustomColors = value;
			}
		}

		/// <summary>The palette dropped down with the Advanced style.</summary>
		[Browsable( false )]
		public Infragistics.Win.UltraColorPalette.UltraColorPalette ColorPalette
		{
			get
			{
				if ( null == this.colorPalette )
				{
					this.colorPalette = new Infragistics.Win.UltraColorPalette.UltraColorPalette();
					this.colorPalette.Size = new Size( 320, 240 );
					this.colorPalette.ColorWellDoubleClick += new EventHandler<ColorWellEventArgs>( this.OnDropDownColorChosen );
				}
				return this.colorPalette;
			}
		}

		#endregion Properties

		#region ColorFromString

		/// <summary>
		/// Reads a color from its name, "#RRGGBB" or "A, R, G, B" text. Empty or unreadable text
		/// gives Color.Empty when empty colors are allowed, else <paramref name="defaultColor"/>.
		/// </summary>
		public static Color ColorFromString( string text, Color defaultColor, bool allowEmpty )
		{
			Color? color = null;
			if ( !string.IsNullOrEmpty( text ) && text.Trim().Length > 0 )
			{
				color = ColorPickerUtils.GetColorFromString( text.Trim() );
				if ( !color.HasValue )
				{
					try { color = (Color)TypeDescriptor.GetConverter( typeof( Color ) ).ConvertFromString( text.Trim() ); }
					catch ( Exception ) { color = null; }
				}
			}

			if ( color.HasValue && Color.Empty != color.Value )
				return color.Value;

			return allowEmpty ? Color.Empty : defaultColor;
		}

		/// <summary>
		/// Returns the color an element of this editor shows: its value as a color.
		/// </summary>
		internal Color GetElementDisplayColor( EmbeddableUIElementBase element )
		{
			object value = element == this.ElementBeingEdited ? this.Value : element.Owner.GetValue( element.OwnerContext );

			if ( value is Color )
			{
				Color color = (Color)value;
				return Color.Empty == color && !this.allowEmpty ? this.defaultColor : color;
			}

			return ColorFromString( null == value || DBNull.Value == value ? null : value.ToString(), this.defaultColor, this.allowEmpty );
		}

		#endregion ColorFromString

		#region Serialization helpers

		/// <summary>Returns true if the value differs from the default color.</summary>
		public bool ShouldSerializeColor()
		{
			object value = this.Value;
			return value is Color && (Color)value != this.defaultColor;
		}

		/// <summary>Returns true if the default color is not black.</summary>
		public bool ShouldSerializeDefaultColor()
		{
			return this.defaultColor != Color.Black;
		}

		/// <summary>Sets the value back to the default color.</summary>
		public void ResetColor()
		{
			this.Value = this.defaultColor;
		}

		/// <summary>Sets the default color back to black.</summary>
		public void ResetDefaultColor()
		{
			this.defaultColor = Color.Black;
		}

		#endregion Serialization helpers

		#region Drop down

		/// <summary>The tabbed picker or the palette, as the style asks.</summary>
		protected override Control ControlToDrop
		{
			get
			{
				if ( ColorPickerEditorStyle.Advanced == this.StyleResolved )
					return this.ColorPalette;

				if ( null == this.tabbedColorPicker )
				{
					this.tabbedColorPicker = new TabbedColorPicker();
					if ( null != this.customColors )
						this.tabbedColorPicker.CustomColors = this.customColors;
					this.tabbedColorPicker.MouseUpOnColor += new MouseEventHandler( this.OnTabbedPickerMouseUpOnColor );
				}
				return this.tabbedColorPicker;
			}
		}

		/// <summary>The color chosen in the dropped-down control.</summary>
		protected override object ControlToDropValue
		{
			get
			{
				return ColorPickerEditorStyle.Advanced == this.StyleResolved
					? this.ColorPalette.Color
					: this.tabbedColorPicker.Color;
			}
		}

		/// <summary>The chosen color is always committed when the drop down closes.</summary>
		protected override bool ShouldCommitControlToDropValue
		{
			get { return true; }
		}

		/// <summary>Shows the current color in the dropped-down control.</summary>
		protected override void InitControlToDropValue()
		{
			Color color = null != this.ElementBeingEdited ? this.GetElementDisplayColor( this.ElementBeingEdited ) : this.defaultColor;

			if ( ColorPickerEditorStyle.Advanced == this.StyleResolved )
				this.ColorPalette.Color = color;
			else
				this.tabbedColorPicker.Color = color;
		}

		/// <summary>Creates the element with the color box.</summary>
		protected override EditorWithTextAndDropDownUIElementBase CreateEmbeddableUIElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
		{
			return new EmbeddableColorPickerUIElement( parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
		}

		/// <summary>The editor is a drop-down list when the owner does not allow typing.</summary>
		protected internal virtual bool IsDropDownList( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return false;
		}

		private void OnTabbedPickerMouseUpOnColor( object sender, MouseEventArgs e )
		{
			this.CloseUp();
		}

		private void OnDropDownColorChosen( object sender, ColorWellEventArgs e )
		{
			this.CloseUp();
		}

		private void DisposeDropDownControls()
		{
			if ( this.IsDroppedDown )
				this.CloseUp();

			if ( null != this.tabbedColorPicker )
			{
				this.customColors = this.tabbedColorPicker.CustomColors;
				this.tabbedColorPicker.Dispose();
				this.tabbedColorPicker = null;
			}
		}

		/// <summary>Disposes the dropped-down controls.</summary>
		protected override void OnDispose()
		{
			this.DisposeDropDownControls();
			if ( null != this.colorPalette )
			{
				this.colorPalette.Dispose();
				this.colorPalette = null;
			}
			base.OnDispose();
		}

		#endregion Drop down
	}
}
