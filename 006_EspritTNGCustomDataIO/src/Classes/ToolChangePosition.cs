/*
 * Holds the tool change movement for the X, Y and Z axes as three ToolChangeXYZ children, all
 * created in the constructor. GetElement appends them as children in X, Y, Z order. ReadFromXML
 * replaces a child only when its c:X, c:Y or c:Z element is found; otherwise the current child
 * stays. Accept visits the base and then each child.
 */
using System.Xml;
using System.Xml.Linq;

namespace EspritTNGCustomDataIO.Classes
{
    /// <summary>
    /// Definition for tool change X, Y, Z axes movements
    /// </summary>
    public sealed class ToolChangePosition : _CustomDataItem
    {
        /// <inheritdoc />
        public ToolChangePosition()
        {
            // Each name becomes the element's local name in ToolChangeXYZ.GetElement.
            X = new ToolChangeXYZ("X");
            Y = new ToolChangeXYZ("Y");
            Z = new ToolChangeXYZ("Z");
        }

        public override XElement GetElement()
        {
            XElement element = CreateElement();

            element.AddData(X);
            element.AddData(Y);
            element.AddData(Z);

            return element;
        }

        public override void ReadFromXML(XmlElement elt, XmlNamespaceManager nsmgr, System.Text.StringBuilder errors, bool preV1)
        {
            XmlElement childElt;
            if (elt.TryFindElement(nsmgr, "c:X", out childElt))
            {
                // A new instance replaces the old one, so earlier values are dropped. Properties
                // missing from the child element keep the ToolChangeXYZ defaults: Home, 0, 0 and
                // false.
                X = new ToolChangeXYZ("X");
                X.ReadFromXML(childElt, nsmgr, errors, preV1);
            }
            if (elt.TryFindElement(nsmgr, "c:Y", out childElt))
            {
                Y = new ToolChangeXYZ("Y");
                Y.ReadFromXML(childElt, nsmgr, errors, preV1);
            }
            if (elt.TryFindElement(nsmgr, "c:Z", out childElt))
            {
                Z = new ToolChangeXYZ("Z");
                Z.ReadFromXML(childElt, nsmgr, errors, preV1);
            }
        }

        internal override void Accept(CustomDataVisitor visitor)
        {
            base.Accept(visitor);

            // X, Y and Z are only ever assigned new instances, so no null check is needed here.
            X.Accept(visitor);
            Y.Accept(visitor);
            Z.Accept(visitor);
        }

        #region Properties

        /// <summary>
        /// X axis movement configuration
        /// </summary>
        public ToolChangeXYZ X { get; private set; }

        /// <summary>
        /// Y axis movement configuration
        /// </summary>
        public ToolChangeXYZ Y { get; private set; }

        /// <summary>
        /// Z axis movement configuration
        /// </summary>
        public ToolChangeXYZ Z { get; private set; }

        #endregion
    }
}
