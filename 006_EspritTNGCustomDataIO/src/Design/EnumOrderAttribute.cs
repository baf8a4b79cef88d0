using System;

namespace EspritTNGCustomDataIO.Design
{
    /// <summary>
    /// Gives the display order of an enum's members as their names separated by spaces.
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum)]
    public sealed class EnumOrderAttribute : Attribute
    {
        public EnumOrderAttribute(string order)
        {
            Order = order;
        }

        public string Order { get; }
    }
}
