/*
 * Lathe variant of the nested dialog helper; its constructor only hands the owning NewFromEMS
 * dialog to the Common base.
 */
using EspritTNGCustomDataIO.Classes;
using EmsReader;
using gdml.Nodes.V02_00;
using gdml.Visitors;
using ALDATO.Properties;
using System.Xml.XPath;

namespace ALDATO.Dialogs
{
    public partial class NewFromEMS
    {
        public partial class Lathe : Common
        {
            public Lathe(NewFromEMS dlg)
                : base(dlg)
            {
            }
        }
    }
}
