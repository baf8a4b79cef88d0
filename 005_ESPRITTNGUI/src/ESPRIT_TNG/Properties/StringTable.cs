// Stand-in for the plug-in's hidden string table, which the first commit does not hold. No string
// is decoded or restored here: Get hands back the number it is given, so Resources looks each
// resource up under that number. Properties/Resources.resx, embedded as "5360.resources" (the
// number of the table's resource name), holds a blank image for each image number and an empty
// text for each string number.
using System.Globalization;

namespace ESPRIT_TNG.Properties
{
    internal static class StringTable
    {
        internal static string Get(int id) => id.ToString(CultureInfo.InvariantCulture);
    }
}
