/*
 * Exposes a settable XML element together with a parameterless SetValues call.
 */
namespace ALDATO.Dialogs
{
    interface IXmlSettings
    {
        void SetValues();

        System.Xml.XmlElement XmlElement { get; set; }
    }
}
