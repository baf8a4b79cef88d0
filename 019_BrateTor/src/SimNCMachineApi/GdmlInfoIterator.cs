/*
 * Walks the section and property information of a Gdml through a native iterator handle. XCreate
 * builds the iterator from a Gdml. GotoNextSection, GotoNextProperty, FindSection and FindProperty
 * move its position, and the name, value and attribute getters take no position argument, so they
 * report wherever the native iterator currently is. X-prefixed members throw a SimNCException when
 * the result is not SUCCESS. The unprefixed navigation methods pass Handle to
 * bsMachine_GdmlInfoIterator functions and return the code unchanged.
 */
using BrateTor.SimNCApiBasics;

namespace BrateTor.SimNCMachineApi
{
    public partial class GdmlInfoIterator : BaseClass
    {
        /// <summary>
        /// Protected, so instances are obtained through XCreate.
        /// </summary>
        protected GdmlInfoIterator()
        {
        }

        public override EHandleType HandleType
        {
            get
            {
                return EHandleType.GDML_INFO_ITERATOR;
            }
        }

        /// <summary>
        /// Attributes belong to the current position and are read by index. The index is passed
        /// through to the native side, which reports an out-of-range index as a failed result, and
        /// that result is thrown.
        /// </summary>
        public string XGetAttributeName(
            uint i_attributeIndex // [in]
            )
        {
            string o_attributeName;
            EResult result = GetAttributeName(
                i_attributeIndex, // [in]
                out o_attributeName // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_attributeName;
        }

        public string XGetAttributeValue(
            uint i_attributeIndex // [in]
            )
        {
            string o_attributeValue;
            EResult result = GetAttributeValue(
                i_attributeIndex, // [in]
                out o_attributeValue // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_attributeValue;
        }

        /// <summary>
        /// Each read asks the native iterator for its current property's name. After moving the
        /// iterator, read this again; a failed read throws.
        /// </summary>
        public string PropertyName
        {
            get
            {
                return XGetPropertyName(
                    );
            }
        }

        public string XGetPropertyName()
        {
            string o_propertyName;
            EResult result = GetPropertyName(
                out o_propertyName // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_propertyName;
        }

        public string PropertyValue
        {
            get
            {
                return XGetPropertyValue(
                    );
            }
        }

        public string XGetPropertyValue()
        {
            string o_propertyValue;
            EResult result = GetPropertyValue(
                out o_propertyValue // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_propertyValue;
        }

        /// <summary>
        /// Reports the section that the last navigation call moved to, not a value held in this
        /// wrapper.
        /// </summary>
        public string SectionName
        {
            get
            {
                return XGetSectionName(
                    );
            }
        }

        public string XGetSectionName()
        {
            string o_sectionName;
            EResult result = GetSectionName(
                out o_sectionName // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_sectionName;
        }

        /// <summary>
        /// Looks up an attribute value by name in one call. The other way is XGetAttributeIndex
        /// followed by XGetAttributeValue with the returned index.
        /// </summary>
        public string XGetAttributeValueByName(
            string i_attributeName // [in] (null not allowed)
            )
        {
            string o_attributeValue;
            EResult result = GetAttributeValueByName(
                i_attributeName, // [in] (null not allowed)
                out o_attributeValue // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_attributeValue;
        }

        /// <summary>
        /// The new iterator is tied to the given Gdml, and its navigation calls read from that
        /// document.
        /// </summary>
        public static GdmlInfoIterator XCreate(
            Gdml i_gdml // [in] (null not allowed)
            )
        {
            GdmlInfoIterator o_gdmlIterator = null;
            EResult result = Create(
                i_gdml, // [in] (null not allowed)
                out o_gdmlIterator // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_gdmlIterator;
        }

        /// <summary>
        /// Moves the iterator to the named property; any non-success result, such as a missing
        /// name, is thrown as a SimNCException.
        /// </summary>
        public void XFindProperty(
            string i_propertyName // [in] (null not allowed)
            )
        {
            EResult result = FindProperty(
                i_propertyName // [in] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        public void XFindSection(
            string i_sectionName // [in] (null not allowed)
            )
        {
            EResult result = FindSection(
                i_sectionName // [in] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        public uint XGetAttributeIndex(
            string i_attributeName // [in] (null not allowed)
            )
        {
            uint o_attributeIndex;
            EResult result = GetAttributeIndex(
                i_attributeName, // [in] (null not allowed)
                out o_attributeIndex // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_attributeIndex;
        }

        /// <summary>
        /// Attribute count at the current position; valid attribute indices run from 0 to this
        /// count minus one.
        /// </summary>
        public uint NumberOfAttributes
        {
            get
            {
                return XGetNumberOfAttributes(
                    );
            }
        }

        public uint XGetNumberOfAttributes()
        {
            uint o_numberOfAttributes;
            EResult result = GetNumberOfAttributes(
                out o_numberOfAttributes // [out] (null not allowed)
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
            return o_numberOfAttributes;
        }

        /// <summary>
        /// Throwing form of property navigation. To loop over properties until the end, call
        /// GotoNextProperty and stop on a non-SUCCESS code instead of catching exceptions.
        /// </summary>
        public void XGotoNextProperty()
        {
            EResult result = GotoNextProperty(
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Returns the native code without throwing, so a loop can use a result other than SUCCESS
        /// as its stop condition.
        /// </summary>
        public EResult GotoNextProperty()
        {
            EResult result = (EResult)bsMachine_GdmlInfoIteratorGotoNextProperty(
                Handle
                );
            return result;
        }

        public void XGotoNextSection()
        {
            EResult result = GotoNextSection(
                );
            if (result != EResult.SUCCESS)
                throw new SimNCException(new BSInfo(result));
        }

        /// <summary>
        /// Advances the native iterator to the next section and returns its code unchanged. The
        /// property and attribute getters then report that section's contents.
        /// </summary>
        public EResult GotoNextSection()
        {
            EResult result = (EResult)bsMachine_GdmlInfoIteratorGotoNextSection(
                Handle
                );
            return result;
        }
    }
}
