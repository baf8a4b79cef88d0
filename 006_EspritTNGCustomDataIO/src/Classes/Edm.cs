using System;
using System.Xml;
using System.Xml.Linq;
using System.Text;
using EspritTNGCustomDataIO.Enums;

namespace EspritTNGCustomDataIO.Classes
{
    /// <summary>
    /// Represents an electrical discharge machining file
    /// </summary>
    public sealed class Edm : _CustomDataItem
    {
        private EspEdmMachineType _edmMachineType;
        private string _edmDatabaseFile;

        /// <summary>
        /// Constructor
        /// </summary>
        public Edm()
        {
            // Defaults apply when the XML lacks the matching element, because ReadFromXML only
            // overwrites what it finds.
            _edmMachineType = EspEdmMachineType.Generic;
            _edmDatabaseFile = "";
        }

        /// <summary>
        /// Gets or sets the electrical discharge machine to use. One of the EspEdmMachineType enumeration values. 
        /// </summary>
        public EspEdmMachineType EdmMachineType
        {
            get 
            { 
                return _edmMachineType;
            }
            set
            {
                // Enum.IsDefined checks exact declared values, so a cast integer outside the
                // enumeration throws rather than being stored.
                if (!System.Enum.IsDefined(typeof(EspEdmMachineType), value))
	            {
                    throw new System.ComponentModel.InvalidEnumArgumentException(nameof(value), (int)value, typeof(EspEdmMachineType));
	            } 
                _edmMachineType = value;
                OnPropertyChanged(nameof(EdmMachineType));
            }
        }

        /// <summary>
        /// Gets or sets the electrical discharge file to use. 
        /// </summary>
        public string EdmDatabaseFile
        {
            get
            {
                return _edmDatabaseFile;
            }
            set
            {
                // Null is rejected so the stored path is always a string; an empty string is
                // allowed and is the default.
                if (value == null) 
                    throw new ArgumentNullException(nameof(value));

                _edmDatabaseFile = value;
                OnPropertyChanged(nameof(EdmDatabaseFile));
            }
        }


        /// <summary>
        /// Gets the XElement for this item
        /// </summary>
        /// <returns>The XElement</returns>		
        public override XElement GetElement()
        {
            XElement root = CreateElement();

            root.AddData(this, nameof(EdmMachineType));
            root.AddData(this, nameof(EdmDatabaseFile));

            return root;
        }

        internal override void Accept(CustomDataVisitor visitor)
        {
            base.Accept(visitor);
            visitor.VisitEDM(this);
        }

        /// <summary>
        /// Reads the content from the XmlElement
        /// </summary>
        /// <param name="elt">The element containing the information</param>
        /// <param name="nsmgr">An XmlNamespaceManager</param>
        /// <param name="errors">The string builder to which error messages must be appended</param>
        /// <param name="preV1">Data from a 1.0 document ?</param>
        public override void ReadFromXML(System.Xml.XmlElement elt, System.Xml.XmlNamespaceManager nsmgr, 
            StringBuilder errors, bool preV1)
        {
            EspEdmMachineType edmMachineType;
            // A missing element leaves the default; a found value still goes through the setter,
            // so an undefined enum value throws here instead of being stored.
            if (elt.TryFindElement(nsmgr, $"c:{nameof(EdmMachineType)}", out edmMachineType))
            {
                // Unlike most items in this library, reading assigns through the properties, so
                // PropertyChanged is raised for each value found.
                this.EdmMachineType = edmMachineType;
            }

            string edmDatabaseFile;
            if (elt.TryFindElement(nsmgr, $"c:{nameof(EdmDatabaseFile)}", out edmDatabaseFile))
            {
                // The setter rejects null, so a found element must yield a non-null string or
                // reading fails with an exception.
                this.EdmDatabaseFile = edmDatabaseFile;
            }
        }

    }
}
