/*
 * Pairs a WPF key gesture with a description; GestureText renders the key and modifiers for the
 * current UI culture, and Empty is a no-key instance with an empty description.
 */
using System.Windows.Input;

namespace ALDATO.Dialogs
{
    public class ShortcutDefinition : KeyGesture
    {
        public ShortcutDefinition(Key key, string description) : this(key, ModifierKeys.None, description) { }

		public ShortcutDefinition(Key key, ModifierKeys modifierKey, string description) : base(key, modifierKey)
		{
            Description = description;
        }

        public static readonly ShortcutDefinition Empty = new ShortcutDefinition(Key.None, string.Empty);
        public string Description { get; }
        /// <summary>
        /// Computed on every read, so it follows later changes to the current UI culture.
        /// </summary>
        public string GestureText => GetDisplayStringForCulture(System.Globalization.CultureInfo.CurrentUICulture);
    }
}
