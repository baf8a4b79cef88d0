namespace ESPRIT_TNG.UI
{
    /// <summary>
    /// Points a message at one property of a data item. FullName matches the Tag of the TextBlock
    /// that labels the property in an editor page.
    /// </summary>
    public class ItemWithProperty
    {
        public ItemWithProperty(object item, string propertyName)
        {
            Item = item;
            PropertyName = propertyName;
        }

        public object Item { get; private set; }

        public string PropertyName { get; private set; }

        public string FullName => Item.GetType().Name + "." + PropertyName;
    }
}
