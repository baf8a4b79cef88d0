using System;
using System.Text;
using System.Xml;

namespace EspritTNGCustomDataIO
{
    /// <summary>
    /// Converts a document from one version to another.
    /// </summary>
    public interface ICustomDataConverter
    {
        /// <summary>
        /// Gets the version from which the lib will convert from.
        /// </summary>
        Version VersionFrom { get; }

        /// <summary>
        /// Gets the version to which the lib will convert to.
        /// </summary>
        Version VersionTo { get; }

        /// <summary>
        /// Converts the data to VersionTo and returns the created instance.
        /// </summary>
        /// <param name="data">Source data in VersionFrom that will be replaced by the destination data in VersionTo.</param>
        /// <param name="errors">Error messages if any error occurs..</param>
        IOResult Convert(ref XmlElement data, StringBuilder errors);
    }
}
