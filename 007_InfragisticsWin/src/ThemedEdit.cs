using System.Drawing;
using Win32 = Infragistics.Win.XPThemes.NativeWindowMethods;

namespace Infragistics.Win
{
	/// <summary>
	/// Provides properties and methods for drawing themed edit areas.
	/// </summary>
	public class ThemedEdit : ThemeItemBase
	{
		/// <summary>
		/// The states an edit area is drawn in.
		/// </summary>
		public enum EditState
		{
			/// <summary>Enabled and editable.</summary>
			Normal,
			/// <summary>Under the mouse.</summary>
			Hot,
			/// <summary>Holding the focus.</summary>
			Focused,
			/// <summary>Enabled but read only.</summary>
			ReadOnly,
			/// <summary>Disabled.</summary>
			Disabled,
		}

		internal ThemedEdit()
			: base( @"EDIT" )
		{
		}

		private static int ThemeStateFromEditState( EditState state )
		{
			switch ( state )
			{
				case EditState.Hot:			return (int)Win32.EDITTEXTSTATES.ETS_HOT;
				case EditState.Focused:		return (int)Win32.EDITTEXTSTATES.ETS_FOCUSED;
				case EditState.ReadOnly:	return (int)Win32.EDITTEXTSTATES.ETS_READONLY;
				case EditState.Disabled:	return (int)Win32.EDITTEXTSTATES.ETS_DISABLED;
			}

			return (int)Win32.EDITTEXTSTATES.ETS_NORMAL;
		}

		/// <summary>
		/// Draws the background and border of an edit area in the state.
		/// </summary>
		public bool DrawEditArea( EditState state, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect )
		{
			return this.DrawThemeBackground( ref drawParams, (int)Win32.EDITPARTS.EP_EDITTEXT, ThemeStateFromEditState( state ), rect, clipRect );
		}

		private Color GetColor( EditState state, ThemeColorProperty property, Color systemColor )
		{
			Color color = this.GetThemeColor( (int)Win32.EDITPARTS.EP_EDITTEXT, ThemeStateFromEditState( state ), property );
			return color.IsEmpty ? systemColor : color;
		}

		/// <summary>The fill color of an editable edit area.</summary>
		public Color EditFillColor
		{
			get { return this.GetColor( EditState.Normal, ThemeColorProperty.FILLCOLOR, SystemColors.Window ); }
		}

		/// <summary>The fill color of a read only edit area.</summary>
		public Color EditFillColorReadOnly
		{
			get { return this.GetColor( EditState.ReadOnly, ThemeColorProperty.FILLCOLOR, SystemColors.Control ); }
		}

		/// <summary>The text color of an editable edit area.</summary>
		public Color EditTextColor
		{
			get { return this.GetColor( EditState.Normal, ThemeColorProperty.TEXTCOLOR, SystemColors.WindowText ); }
		}

		/// <summary>The text color of a read only edit area.</summary>
		public Color EditTextColorReadOnly
		{
			get { return this.GetColor( EditState.ReadOnly, ThemeColorProperty.TEXTCOLOR, SystemColors.WindowText ); }
		}
	}
}
