/*
 * Rewrites one TURRET_n element of a loaded XML machine description into a turret kinematic chain.
 * The constructor reads the turret index from the element's name, offers Z, X and Y axis names
 * with that index, and sets defaults of an indexed turret with 8 stations and diameter 200. The
 * caller fills UsedAxes and the settings, then calls CreateTurret. CreateTurret clears the
 * element, nests one Axis per used axis, appends either a B axis or a drive axis with evenly
 * spaced stations, records MechanicalComponentMapping entries, and validates the whole document.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;
using System.IO;
using System.Xml.Schema;
using System.Text;
using System.Globalization;

namespace ALDATO.Dialogs.Helpers
{
    internal class TurretInfo
    {
        private readonly XmlElement _elt;
        private readonly XmlDocument _ownerDocument;

        public List<string> AvailAxes { get; } = new List<string>();

        /// <summary>
        /// The first letter of each entry is read, so an entry must not be empty; entries are
        /// nested outermost first.
        /// </summary>
        public List<string> UsedAxes { get; } = new List<string>();

        public TurretInfo(XmlElement elt)
        {
            if (elt == null) throw new ArgumentNullException("elt");
            _elt = elt;
            _ownerDocument = _elt.OwnerDocument;
            // New elements, XPath lookups and the final validation all go through this document,
            // so an element without one is refused.
            if (_ownerDocument == null) throw new InvalidOperationException();
            Name = _elt.GetAttribute("name");
            // The match is not anchored and the digits may be empty: "TURRET_2" gives Index 2,
            // while a bare "TURRET_" leaves an empty group and Convert.ToInt32 throws
            // FormatException. A missing name attribute reads as an empty string and fails the
            // match.
            Match m = Regex.Match(Name, @"TURRET_(\d*)");
            if (!m.Success) throw new InvalidOperationException();
            Index = Convert.ToInt32(m.Groups[1].Value);
            // For Index 2 this gives Z_AXIS_2, X_AXIS_2 and Y_AXIS_2, in that order.
            string axisNames = "ZXY";
            for (int i = 0; i < 3; i++)
                AvailAxes.Add(string.Format("{0}_AXIS_{1}", axisNames[i], Index));
            TurretType = TurretType.Indexed;
            NumberOfStations = 8;
            NumberDirection = 1;
            TurretDiameter = 200;
        }

        public int Index { get; }

        public string Name { get; }

        public TurretType TurretType { get; set; }

        public int NumberOfStations { get; set; }

        public int NumberDirection { get; set; }

        public double TurretDiameter { get; set; }

        public void CreateTurret()
        {
            // RemoveAll drops attributes as well as children, which is why the name is written
            // back at once.
            _elt.RemoveAll();
            _elt.SetAttribute("name", string.Format("TURRET_{0}", Index));
			// machAxel points at the innermost axis so far, so each new Axis is nested inside the
			// previous one.
			XmlElement machAxel = _elt;
            // Per parent, this XPath takes the last MechanicalComponentMapping child, and
            // SelectSingleNode returns the first of those in document order; every mapping made
            // here is appended under it.
            XmlElement parentMechComponentMapping = (XmlElement)_ownerDocument.SelectSingleNode("//*/MechanicalComponentMapping[last()]");
            if (parentMechComponentMapping == null) throw new InvalidDataException();
            // Runs after the turret was cleared. An Axis must be found whenever a mapping is
            // written, since GetFullNodeName reads from it.
            XmlElement prevAxis = (XmlElement)_ownerDocument.SelectSingleNode("//*/Axis[last()]");
            XmlElement prevAxisTool = null;
            foreach (string axisName in UsedAxes)
            {
                XmlElement axis = _ownerDocument.CreateElement("Axis");
                axis.SetAttribute("name", axisName);
                switch (axisName[0])
                {
                    case 'X':
                        axis.SetAttribute("siemenssinumerik840d:kinematicstype", "orientationaxis");
                        break;
                    case 'Y':
                        axis.SetAttribute("siemenssinumerik840d:kinematicstype", "orientationaxis");
                        break;
                    case 'Z':
                        axis.SetAttribute("siemenssinumerik840d:kinematicstype", "orientationaxis");
                        break;
                }
                XmlElement axisTool = _ownerDocument.CreateElement("ToolFrameBearing");
                prevAxisTool = axisTool;
                axisTool.SetAttribute("name", axisName + "_TOOL");
                axis.AppendChild(axisTool);
                machAxel.AppendChild(axis);
                machAxel = axis;
                XmlElement mapping = _ownerDocument.CreateElement("MechanicalComponentMapping");
                // For the first axis the parent is the found Axis, and after that it is the
                // previous ToolFrameBearing. For example, a found /M/A and Z_AXIS_1 give parent
                // /M/A and a component ending in /Z_AXIS_1/Z_AXIS_1_TOOL.
                mapping.SetAttribute("parent", GetFullNodeName(prevAxis));
                mapping.SetAttribute("component", GetFullNodeName(axisTool));
                parentMechComponentMapping.AppendChild(mapping);
                prevAxis = axisTool;
            }
            if (TurretType == TurretType.BAxis)
            {
                var fmt = @"<Axis name=""B_AXIS_{0}"" siemenssinumerik840d:kinematicstype=""orientationaxis""><ToolFrameBearing name=""TURRET_{1}_{2}_{3}_TOOL""><TCPMarker name=""TOOL_CTRL_PT_TURRET_{0}_R_90_NR_1""><Transform3D><EulerRPYTransform phi=""0"" psi=""90"" theta=""0""><Translation x=""0.000"" y=""0.000"" z=""0.000""/></EulerRPYTransform></Transform3D></TCPMarker></ToolFrameBearing></Axis>";
                string axisXml = string.Format(fmt, Index, Index, Index, Index);
                XmlElement axialNode = ReadNodeFromString(_ownerDocument, axisXml);
                if (axialNode != null)
                {
                    machAxel.AppendChild(axialNode);
                    prevAxisTool = (XmlElement)axialNode.SelectSingleNode(string.Format("//*//TurretFrame[@name='TURRET_{0}_FRAME']", Index));
                }
            }
            else
            {
                var fmt = @"<Axis name=""TURRET_{0}_DRIVE_AXIS"" siemenssinumerik840d:kinematicstype=""positioningaxis""><AxisPositionInfo><DirectPositionInfo movement=""linear""/></AxisPositionInfo></Axis>";
                var fmt3 = @"<TurretStation index=""{0}""><TCPMarker name=""TOOLCTRLPT_TURRET_{0}""><Transform3D><EulerRPYTransform phi=""0"" psi=""90"" theta=""0""><Translation x=""{1}"" y=""{2}"" z=""0""/></EulerRPYTransform></Transform3D></TCPMarker><TCPMarker name=""MANIPULATIONSCLAMPPT_{0}""><Transform3D><EulerRPYTransform phi=""0"" psi=""0"" theta=""{3}""><Translation x=""0"" y=""0"" z=""0""/></EulerRPYTransform></Transform3D></TCPMarker></TurretStation>";
                string axisXml = string.Format(fmt, Index, Index);
                // With diameter 200 every station's tool point gets x="100" y="100", written in
                // invariant format. The string arguments "{0}" and "{1}" put the placeholders
                // back.
                string stationXml = string.Format(CultureInfo.InvariantCulture, fmt3, "{0}", TurretDiameter / 2, TurretDiameter / 2, "{1}");
                XmlElement axialNode = ReadNodeFromString(_ownerDocument, axisXml);
                if (axialNode != null)
                {
                    XmlElement nAxialNode = (XmlElement)machAxel.AppendChild(axialNode);
                    prevAxisTool = (XmlElement)axialNode.SelectSingleNode(string.Format("//*/ToolFrameBearing[@name='TURRET_{0}_AXIS_TOOL']", Index));
                    // With 8 stations the step is 45 degrees, so stations 1 to 8 get angles 0, 45,
                    // and so on up to 315. With zero stations the division gives infinity, but the
                    // loop does not run.
                    double indexDegrees = 360.0 / NumberOfStations;
                    for (int i = 0; i < NumberOfStations; i++)
                    {
                        // The station template is formatted a second time here, filling the
                        // station number and angle left as {0} and {1}.
                        XmlElement stationNode = ReadNodeFromString(_ownerDocument, stationXml, i + 1, i * indexDegrees);
                        if (stationNode != null)
                        {
                            XmlNode n = axialNode.AppendChild(stationNode);
                        }
                    }
                }
            }
            if (prevAxisTool != null)
            {
                XmlElement axisMapping = _ownerDocument.CreateElement("MechanicalComponentMapping");
                // Links the last used axis's tool, or the found Axis when UsedAxes is empty, to
                // the turret's final tool element.
                axisMapping.SetAttribute("parent", GetFullNodeName(prevAxis));
                axisMapping.SetAttribute("component", GetFullNodeName(prevAxisTool));
                XmlNode n = parentMechComponentMapping.AppendChild(axisMapping);
            }
            StringBuilder errors = new StringBuilder();
            // Validate reports problems to the handler instead of throwing; the document is
            // already changed when the collected messages are thrown.
            _ownerDocument.Validate((o, args) => errors.AppendLine(args.Message));
            if (errors.Length > 0)
            {
                throw new InvalidDataException(errors.ToString());
            }

        }

        /// <summary>
        /// Joins the name attributes of the element and its element ancestors, skipping unnamed
        /// ones, so Machine "M" &gt; unnamed group &gt; Axis "A" gives "/M/A". The walk stops at
        /// the document node, which is not an XmlElement.
        /// </summary>
        static private string GetFullNodeName(XmlElement elt)
        {
            string result = "";
            do
            {
                if (elt.HasAttribute("name"))
                    result = '/' + elt.GetAttribute("name") + result;
                elt = elt.ParentNode as XmlElement;
            } while (elt != null);
            return result;
        }

        /// <summary>
        /// The template is formatted with invariant culture, so literal braces in it must be
        /// doubled. The first element is read into a node owned by owner but not yet inserted, and
        /// the result is null when it is not an element.
        /// </summary>
        public static XmlElement ReadNodeFromString(XmlDocument owner, string xml, params object[] args)
        {
            XmlElement res = null;
            XmlReaderSettings settings = new XmlReaderSettings()
            {
                IgnoreWhitespace = true,
                IgnoreProcessingInstructions = true,
                IgnoreComments = true
            };
            using (StringReader sr = new StringReader(string.Format(CultureInfo.InvariantCulture, xml, args)))
            using (XmlReader reader = XmlReader.Create(sr, settings))
            {
                while (reader.NodeType != XmlNodeType.Element)
                {
                    if (!reader.Read())
                        break;
                }
                res = owner.ReadNode(reader) as XmlElement;
            }
            return res;
        }
    }
}
