/*
 * Header-and-content control whose IsOpen flag the template can bind to and which closes itself
 * when focus and pointer have left.
 */
using System.Windows;
using System.Windows.Controls;


namespace BrideFen.Controls
{
	public class Scaling : HeaderedContentControl
	{
		public static readonly DependencyProperty DisplayContentProperty = DependencyProperty.Register("DisplayContent", typeof(object), typeof(Scaling));
		public object DisplayContent
		{
			get { return GetValue(DisplayContentProperty); }
			set { SetValue(DisplayContentProperty, value); }
		}

		/// <summary>
		/// This class only ever sets IsOpen to false; opening is left to bindings or callers.
		/// </summary>
		public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register("IsOpen", typeof(bool), typeof(Scaling));
		public bool IsOpen
		{
			get { return (bool)GetValue(IsOpenProperty); }
			set { SetValue(IsOpenProperty, value); }
		}

		public Scaling()
		{
			DefaultStyleKey = typeof(Scaling);

			// Losing keyboard focus, like the next two handlers, closes the box only once neither
			// focus nor the pointer remains within it.
			LostKeyboardFocus += (a, b)    => { if (!IsKeyboardFocusWithin && !IsMouseOver) IsOpen = false; };
			LostFocus         += (a, b)    => { if (!IsKeyboardFocusWithin && !IsMouseOver) IsOpen = false; };
			// On mouse leave, staying open needs keyboard focus inside or on the control itself.
			MouseLeave        += (a, b)    => { if (!IsKeyboardFocusWithin && !IsFocused)   IsOpen = false; };
 		}
	}
}
