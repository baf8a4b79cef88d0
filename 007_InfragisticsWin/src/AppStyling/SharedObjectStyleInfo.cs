/*
 * Holds a named shared object's style data, which consists only of custom properties, and reads
 * and writes it as a sharedObject XML element. Create returns the shared Empty instance when the
 * element has no name attribute. Otherwise it records the name on the parse info and lets
 * LoadContents read the nested property elements up to the closing sharedObject tag. Save writes
 * the element, its name and the properties block, and Merge and ShouldSerialize come from
 * CustomPropertyInfo without changes.
 */
namespace Infragistics.Win.AppStyling
{
    using System;
    using System.Xml;

    using Infragistics.Win.AppStyling.Runtime;

    internal class SharedObjectStyleInfo : CustomPropertyInfo
    {
        internal static readonly SharedObjectStyleInfo Empty;

        static SharedObjectStyleInfo()
        {
            // IsEmpty checks identity against this instance, so a new SharedObjectStyleInfo with
            // no properties is not empty.
            Empty = new SharedObjectStyleInfo();
        }

        internal SharedObjectStyleInfo() { }

        #region Public Members

        #region IsEmpty

        /// <summary>
        /// Indicates whether the resource is empty.
        /// </summary>
        public override bool IsEmpty
        {
            get { return SharedObjectStyleInfo.Empty == this; }
        }

        #endregion // IsEmpty

        #endregion // Public Members

        #region Private Members

        #region Create

        internal static SharedObjectStyleInfo Create(XmlReader reader, StyleParseInfo parseInfo)
        {
            parseInfo.SharedObjectName = null;

            // Without a name the element's content is not read here.
            if (false == reader.MoveToAttribute("name"))
                return SharedObjectStyleInfo.Empty;

            parseInfo.SharedObjectName = reader.Value;

            SharedObjectStyleInfo sharedStyleInfo = new SharedObjectStyleInfo();

            reader.MoveToFirstAttribute();

            // Only the name attribute is looked at; its value is also copied into
            // parseInfo.ComponentName.
            do
            {
                if ("name" == reader.LocalName)
                {
                    parseInfo.ComponentName = reader.Value;
                    continue;
                }
            }
            while (reader.MoveToNextAttribute());

            // LoadContents itself moves the reader from the last attribute back to the element
            // before checking whether it is empty.
            sharedStyleInfo.LoadContents(reader, parseInfo, "sharedObject");

            return sharedStyleInfo;
        }
        #endregion // Create

        #region Save
        protected internal override void Save(StyleSaveInfo saveInfo, String name)
        {
            XmlWriter writer = saveInfo.Writer;

            writer.WriteStartElement("sharedObject");

            if (name != null)
                writer.WriteAttributeString("name", name);
            // save properties
            base.SaveProperties(saveInfo);

            writer.WriteEndElement();
        }

        #endregion // Save

        #endregion // Private Members
    }
}
