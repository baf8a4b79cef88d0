using System.Runtime.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// A value list item used in the filter drop down list.
    /// </summary>
    public class FilterValueListItem : ValueListItem
    {
        /// <summary>
        /// These constructors are internal, so only code in this assembly creates filter list
        /// items; the serialization constructor is used when the item is deserialized.
        /// </summary>
        internal FilterValueListItem(object dataValue)
            : base(dataValue)
        {
        }

        internal FilterValueListItem(object dataValue, string displayText)
            : base(dataValue, displayText)
        {
        }

        internal FilterValueListItem(SerializationInfo info, StreamingContext context)
            : base()
        {
        }
    }
}
