using System.Configuration;

namespace ALDATO.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>
        /// Writes every setting with its current value. Mono's settings provider writes a value that
        /// was never assigned, or a collection changed in place (MRU), as empty text, which the next
        /// start reads back as an empty colour, list or number; assigning each value to itself makes
        /// it write the real one.
        /// </summary>
        public override void Save()
        {
            foreach (SettingsPropertyValue value in PropertyValues)
                value.PropertyValue = value.PropertyValue;
            base.Save();
        }
    }
}
