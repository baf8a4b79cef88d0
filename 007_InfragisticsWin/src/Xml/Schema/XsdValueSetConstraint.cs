/*
 * Locates the element that declares a named value set in an XPathDocument, records its minOccurs
 * and maxOccurs, and keeps a navigator to its definition for later value lookups.
 * ExtractConstraints checks the nodes whose name or ref matches, and IsElementValueSet decides for
 * each one whether it is the set. GetConstraintsOnXsdValue creates an XsdValueConstraint per value
 * name and returns null until a set has been found or when the name is empty.
 */
namespace Infragistics.Win.Xml.Schema
{
    using Infragistics.Win.Xml;
    using Infragistics.Win.Xml.Schema;
    using System;
    using System.Xml.XPath;

    public class XsdValueSetConstraint : XsdConstraintBase
    {
        #region Member Variables

        private bool foundValueSet;
        /// <summary>
        /// NotSet (-1) marks an absent attribute, and the public getters then report the XSD
        /// default of 1.
        /// </summary>
        private int minOccurrences = NotSet;
        private int maxOccurrences = NotSet;

        #endregion // Member Variables

        #region Constructor

        public XsdValueSetConstraint(string valueSetName, XPathDocument xpathDoc)
            : base(valueSetName, xpathDoc)
        {
        }

        #endregion // Constructor

        #region Public Methods

        public XsdValueConstraint GetConstraintsOnXsdValue(string xsdValueName)
        {
            if (!this.FoundValueSet)
            {
                return null;
            }

            if (xsdValueName == null || xsdValueName.Length == 0)
            {
                return null;
            }

            XsdValueConstraint constraint = new XsdValueConstraint(xsdValueName, this);
            return constraint;
        }

        #endregion // Public Methods

        #region Public Properties

        public bool FoundValueSet
        {
            get
            {
                return this.foundValueSet;
            }
        }

        public int MinOccurrences
        {
            get
            {
                if (!this.HasMinOccurrences)
                {
                    return 1;
                }

                return this.minOccurrences;
            }
        }

        public bool HasMinOccurrences
        {
            get
            {
                return (this.minOccurrences != XsdValueSetConstraint.NotSet);
            }
        }

        public int MaxOccurrences
        {
            get
            {
                if (!this.HasMaxOccurrences)
                {
                    return 1;
                }

                return this.maxOccurrences;
            }
        }

        public bool HasMaxOccurrences
        {
            get
            {
                return (this.maxOccurrences != XsdValueSetConstraint.NotSet);
            }
        }

        public bool IsMaxOccurrencesUnbounded
        {
            get
            {
                return this.MaxOccurrences == XsdValueSetConstraint.Unbounded;
            }
        }

        #endregion // Public Properties

        #region Overridden Methods

        protected override void ExtractConstraints()
        {
            XPathNodeIterator potentialValueSet = this.SelectNodeSet(this.XPathToValueSet);
            // The loop stops at the first match that is not an element. Each element accepted as a
            // value set overwrites the occurrences that its own attributes carry.
            while (potentialValueSet.MoveNext() && GetNodeType(potentialValueSet.Current) == XsdNodeType.Element)
            {
                if (this.IsElementValueSet(potentialValueSet.Current.Clone()))
                {
                    ExtractMinAndMaxOccurrences(potentialValueSet.Current.Clone());
                    this.foundValueSet = true;
                }
            }
        }

        #endregion // Overridden Methods

        #region Private Methods

        /// <summary>
        /// A value that Convert.ToInt32 rejects, such as "many" or a number above Int32.MaxValue,
        /// is ignored, and the field keeps its previous value.
        /// </summary>
        private void ExtractMinAndMaxOccurrences(XPathNavigator nav)
        {
            string minOccurs = nav.GetAttribute("minOccurs", "");
            if (HasText(minOccurs))
            {
                if (minOccurs == "unbounded")
                {
                    this.minOccurrences = XsdValueSetConstraint.Unbounded;
                }
                else
                {
                    try
                    {
                        this.minOccurrences = Convert.ToInt32(minOccurs);
                    }
                    catch
                    {
                    }
                }
            }

            string maxOccurs = nav.GetAttribute("maxOccurs", "");
            if (HasText(maxOccurs))
            {
                if (maxOccurs == "unbounded")
                {
                    this.maxOccurrences = XsdValueSetConstraint.Unbounded;
                }
                else
                {
                    try
                    {
                        this.maxOccurrences = Convert.ToInt32(maxOccurs);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// A ref carrying its own maxOccurs is itself the set, since the repeat count lives on the
        /// reference. Otherwise the ref is followed to the global element, and that element is a
        /// set only when its data type is complex.
        /// </summary>
        private bool IsElementValueSet(XPathNavigator nav)
        {
            if (HasAttribute("ref", nav))
            {
                if (HasNonDefaultMaxOccurs(nav))
                {
                    this.XPathNavigatorToValueSetDefinition = nav.Clone();
                    return true;
                }
                else
                {
                    MoveToReferencedObject(ref nav, XsdNodeType.Element);
                }
            }

            // Stored even when the result is false, so the navigator kept is the one for the last
            // element ExtractConstraints checked.
            this.XPathNavigatorToValueSetDefinition = nav.Clone();
            return this.IsDataTypeComplex(nav);
        }

        #endregion // Private Methods

        #region Private Properties

        private static int NotSet
        {
            get
            {
                return -1;
            }
        }

        /// <summary>
        /// Equal to Int32.MaxValue, so a literal maxOccurs of 2147483647 also reads as unbounded.
        /// </summary>
        private static int Unbounded
        {
            get
            {
                return Int32.MaxValue;
            }
        }

        private string XPathToValueSet
        {
            get
            {
                return string.Format("//*[@name=\"{0}\"] | //*[@ref=\"{0}\"]", this.ValueSetName);
            }
        }

        #endregion // Private Properties
    }
}
