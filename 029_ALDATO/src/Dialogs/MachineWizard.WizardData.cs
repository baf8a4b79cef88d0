/*
 * Nested classes of MachineWizard that save the wizard's choices as XML and load them back, plus a
 * grid editor filter that shows axis limits and speeds in units. WizardData is the root: Write
 * opens an indented XmlWriter and calls WriteData, which has each part write its own child
 * element. Read loads the file into an XmlDocument and calls ReadData, which finds child elements
 * by local name and rebuilds turret, spindle, steady rest, tailstock, bar feeder and part catcher
 * objects from them. Axis lists are written as repeated sibling elements named "UsedAxes", and
 * readers collect every element with that name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using BrideFen;
using EmsReader;
using EspritTNGCustomDataIO.Classes;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using ALDATO.Dialogs.Helpers;
using gdml;
using gdml.Nodes;
using gdml.Nodes.V01_00;
using Infragistics.Win.UltraWinGrid;
using Brushes = System.Windows.Media.Brushes;
using Microsoft.WindowsAPICodePack.Dialogs;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using MachineSetup = EmsReader.MachineSetup;
using Path = System.IO.Path;
using PointF = System.Drawing.PointF;

namespace ALDATO.Dialogs
{
	public partial class MachineWizard : Form
	{
		/// <summary>
		/// Turns Max/Min and Rapid/Feed grid cells between text and editor value. When the row's
		/// Kind is Linear it uses the length and linear speed converters; otherwise it uses the
		/// angle and angular speed converters. Any other column, or a context that is not a grid
		/// cell, returns null without setting Handled.
		/// </summary>
		private class UnitDataFilter : IEditorDataFilter
		{
			public object Convert(EditorDataFilterConvertArgs conversionArgs)
			{
				if (!(conversionArgs.Context is UltraGridCell ultraGridCell)) return null;

				// The Kind cell of the same row decides the unit family, so editing Kind changes
				// how Max, Min, Rapid and Feed are parsed and shown.
				var isLinear = (AxisKind)ultraGridCell.Row.Cells["Kind"].Value == AxisKind.Linear;
				var columnKey = ultraGridCell.Column.Key;

				switch (conversionArgs.Direction) {
					// The text is parsed through the converter and the result is handed back as a
					// string by ToString. A null result from the converter gives null.
					case ConversionDirection.DisplayToEditor:
						try {
							// IsValid starts as true, so only a FormatException from a converter
							// can mark the input invalid.
							conversionArgs.IsValid = true;
							if (columnKey == "Max" || columnKey == "Min") {
								conversionArgs.Handled = true;
								return (isLinear ? UnitDataFilter.lengthConverter.ConvertFromString((string)conversionArgs.Value) : UnitDataFilter.angleConverter.ConvertFromString((string)conversionArgs.Value))?.ToString();
							}
							if (columnKey == "Rapid" || columnKey == "Feed") {
								conversionArgs.Handled = true;
								return (isLinear ? UnitDataFilter.linearSpeedConverter.ConvertFromString((string)conversionArgs.Value) : UnitDataFilter.angularSpeedConverter.ConvertFromString((string)conversionArgs.Value))?.ToString();
							}
						}
						catch (FormatException) {
							// Only FormatException is caught here; any other exception from a
							// converter propagates to the grid.
							conversionArgs.IsValid = false;
							return null;
						}
						break;
					// This direction has no try block, so a converter that fails while formatting
					// throws straight to the caller.
					case ConversionDirection.EditorToDisplay:
						if (columnKey == "Max" || columnKey == "Min") {
							conversionArgs.Handled = true;
							return isLinear ? UnitDataFilter.lengthConverter.ConvertToString(conversionArgs.Value) : UnitDataFilter.angleConverter.ConvertToString(conversionArgs.Value);
						}
						if (columnKey == "Rapid" || columnKey == "Feed") {
							conversionArgs.Handled = true;
							return isLinear ? UnitDataFilter.linearSpeedConverter.ConvertToString(conversionArgs.Value) : UnitDataFilter.angularSpeedConverter.ConvertToString(conversionArgs.Value);
						}
						break;
				}
				return null;
			}

			/// <summary>
			/// The converters are static, so every filter instance shares them.
			/// </summary>
			private static readonly ALDATO.Design.LengthConverter lengthConverter = new ALDATO.Design.LengthConverter();
			private static readonly ALDATO.Design.LinearSpeedConverter linearSpeedConverter = new ALDATO.Design.LinearSpeedConverter();
			private static readonly ALDATO.Design.AngleConverter angleConverter = new ALDATO.Design.AngleConverter();
			private static readonly ALDATO.Design.AngularSpeedConverter angularSpeedConverter = new ALDATO.Design.AngularSpeedConverter();
		}

		internal partial class TailstockInfo : _WizardData
		{
			/// <summary>
			/// Axes belonging to the tailstock, each written as its own "UsedAxes" element.
			/// </summary>
			internal List<AxisInfo> UsedAxes { get; } = new List<AxisInfo>();

			public TailstockInfo()
			{}

			/// <summary>
			/// WriteData does not write the node name, so it is lost on a save and load round trip.
			/// </summary>
			internal string FANodeName
			{
				get => this._faNodeName;
				set => this._faNodeName = value;
			}

			/// <summary>
			/// Writes one element named elementName that holds one "UsedAxes" child per axis. An
			/// empty list gives an empty element.
			/// </summary>
			internal override void WriteData(string elementName, XmlWriter xmlWriter)
			{
				xmlWriter.WriteStartElement(elementName);

				foreach (var axisInfo in this.UsedAxes)
					axisInfo.WriteData(nameof(UsedAxes), xmlWriter);

				xmlWriter.WriteEndElement();
			}

			/// <summary>
			/// Read axes are appended to whatever UsedAxes already holds, because the list is not
			/// cleared first.
			/// </summary>
			internal override void ReadData(XmlElement xmlElement)
			{
				var childElements = xmlElement.ChildNodes.OfType<XmlElement>().ToArray();

				foreach (var childElement in childElements.Where(e => e.LocalName == nameof(this.UsedAxes))) {
					var axis = new AxisInfo();
					axis.ReadData(childElement);
					this.UsedAxes.Add(axis);
				}
			}
		}

		/// <summary>
		/// Only the axes, Index and SteadyRestName are written to XML. The node name is also marked
		/// NonSerialized.
		/// </summary>
		[Serializable]
		internal class SteadyRestInfo : _WizardData
		{
			[NonSerialized]
			private string _faNodeName;

			internal List<AxisInfo> UsedAxes { get; } = new List<AxisInfo>();

			internal SteadyRestInfo()
			{
				// A new steady rest has Index -1. A loaded one whose file has no Index element
				// gets 0, the default passed to Read, not -1.
				this.Index = -1;
			}

			internal string FANodeName
			{
				get => this._faNodeName;
				set => this._faNodeName = value;
			}

			internal int Index { get; set; }

			internal string SteadyRestName { get; set; }

			internal override void WriteData(string elementName, XmlWriter xmlWriter)
			{
				xmlWriter.WriteStartElement(elementName);
				xmlWriter.WriteElementString(nameof(this.Index), this.Index.ToString());
				xmlWriter.WriteElementString(nameof(this.SteadyRestName), this.SteadyRestName);

				foreach (var axisInfo in this.UsedAxes)
					axisInfo.WriteData(nameof(UsedAxes), xmlWriter);

				xmlWriter.WriteEndElement();
			}

			internal override void ReadData(XmlElement xmlElement)
			{
				var childElements = xmlElement.ChildNodes.OfType<XmlElement>().ToArray();

				// Index and name are read by element name, so their order in the file does not
				// matter.
				this.Index = this.Read(childElements, nameof(this.Index), 0);
				this.SteadyRestName = this.Read(childElements, nameof(this.SteadyRestName), null as string);

				foreach (var childElement in childElements.Where(e => e.LocalName == nameof(this.UsedAxes))) {
					var axis = new AxisInfo();
					axis.ReadData(childElement);
					this.UsedAxes.Add(axis);
				}
			}
		}

		[Serializable]
		internal class BarFeederInfo : _WizardData
		{
			/// <summary>
			/// These three node names are never written to XML, so after ReadData they stay null
			/// until the wizard sets them.
			/// </summary>
			[NonSerialized]
			private string _bfNodeName;

			[NonSerialized]
			private string _faNodeName;

			[NonSerialized]
			private string _fixtureNodeName;

			internal List<AxisInfo> UsedAxes { get; } = new List<AxisInfo>();

			internal BarFeederInfo()
			{
				// Every new bar feeder starts with a Z axis named "Dummy" with limits off.
				// ReadData replaces the axes with the ones stored in the file.
				this.UsedAxes.Add(new AxisInfo(Axis.Z, "Dummy") {UseLimits = false});
			}

			internal string BFNodeName
			{
				get => this._bfNodeName;
				set => this._bfNodeName = value;
			}

			internal string FANodeName
			{
				get => this._faNodeName;
				set => this._faNodeName = value;
			}

			internal string FixtureNodeName
			{
				get => this._fixtureNodeName;
				set => this._fixtureNodeName = value;
			}

			internal override void WriteData(string elementName, XmlWriter xmlWriter)
			{
				xmlWriter.WriteStartElement(elementName);

				foreach (var axisInfo in this.UsedAxes)
					axisInfo.WriteData(nameof(UsedAxes), xmlWriter);

				xmlWriter.WriteEndElement();
			}

			internal override void ReadData(XmlElement xmlElement)
			{
				var childElements = xmlElement.ChildNodes.OfType<XmlElement>().ToArray();

				// ReadData clears the list first. If the file has no "UsedAxes" elements, the list
				// ends up empty rather than holding the constructor's axis.
				this.UsedAxes.Clear();
				foreach (var childElement in childElements.Where(e => e.LocalName == nameof(this.UsedAxes))) {
					var axis = new AxisInfo();
					axis.ReadData(childElement);
					this.UsedAxes.Add(axis);
				}
			}
		}

		[Serializable]
		internal class PartCatcherInfo : _WizardData
		{
			public PartCatcherInfo()
			{}

			public string PartCatcherNodeName { get; set; }

			/// <summary>
			/// Only an empty element is written. PartCatcherNodeName is not saved, so after loading
			/// only the presence of the element is restored.
			/// </summary>
			internal override void WriteData(string elementName, XmlWriter xmlWriter)
			{
				xmlWriter.WriteElementString(elementName, "");
			}

			/// <summary>
			/// Nothing is read. ReadData in WizardData creates the object only when the element
			/// exists.
			/// </summary>
			internal override void ReadData(XmlElement xmlElement)
			{}
		}

		/// <summary>
		/// The root of the saved wizard state. It owns the axis, turret, spindle, steady rest and
		/// custom settings collections and keeps the optional tailstock, bar feeder and part
		/// catcher parts.
		/// </summary>
		[Serializable]
		internal class WizardData : _WizardData
		{
			internal MillingAxes MillingAxes { get; } = new MillingAxes();

			internal List<TurretInfo> Turrets { get; } = new List<TurretInfo>();

			internal List<SpindleInfo> Spindles { get; } = new List<SpindleInfo>();

			internal List<SteadyRestInfo> SteadyRests { get; } = new List<SteadyRestInfo>();

			internal CustomSettings CustomSettings { get; } = new CustomSettings();

			/// <summary>
			/// A new instance has OpenMachine true, but ReadData uses false when the element is
			/// missing from the file.
			/// </summary>
			internal bool OpenMachine { get; set; } = true;

			public WizardData()
			{}

			internal string ProjectLocation { get; set; }

			internal string ProjectName { get; set; }

			internal string MachineName { get; set; }

			internal string ControllerName { get; set; }

			internal MachineSetup EmsMachineSetup { get; set; }

			internal double EmsUnit { get; set; }

			internal MachineType MachineType { get; set; }

			internal TailstockInfo TailstockInfo { get; set; }

			internal BarFeederInfo BarFeederInfo { get; set; }

			internal PartCatcherInfo PartCatcherInfo { get; set; }

			internal bool SaveSummary { get; set; }

			internal bool OpenProject { get; set; }

			internal bool OpenController { get; set; }

			internal override void WriteData(string elementName, XmlWriter xmlWriter)
			{
				xmlWriter.WriteStartElement(elementName);

				xmlWriter.WriteElementString(nameof(this.ProjectLocation), this.ProjectLocation);
				xmlWriter.WriteElementString(nameof(this.ProjectName), this.ProjectName);
				xmlWriter.WriteElementString(nameof(this.MachineName), this.MachineName);
				xmlWriter.WriteElementString(nameof(this.ControllerName), this.ControllerName);
				// MachineType is saved as its enum name text. ReadData parses it back and uses
				// Milling if the element is missing.
				xmlWriter.WriteElementString(nameof(this.MachineType), this.MachineType.ToString());

				this.MillingAxes.WriteData(nameof(this.MillingAxes), xmlWriter);

				foreach (var turretInfo in this.Turrets)
					turretInfo.WriteData(nameof(this.Turrets), xmlWriter);

				foreach (var spindleInfo in this.Spindles)
					spindleInfo.WriteData(nameof(this.Spindles), xmlWriter);

				// A null optional part writes no element. ReadData then sets that property back to
				// null.
				this.TailstockInfo?.WriteData(nameof(this.TailstockInfo), xmlWriter);

				foreach (var steadyRestInfo in this.SteadyRests)
					steadyRestInfo.WriteData(nameof(this.SteadyRests), xmlWriter);

				this.BarFeederInfo?.WriteData(nameof(this.BarFeederInfo), xmlWriter);

				this.PartCatcherInfo?.WriteData(nameof(this.PartCatcherInfo), xmlWriter);

				// ReadData finds this element only when its local name is "CustomSettings".
				this.CustomSettings.GetElement().WriteTo(xmlWriter);

				// Booleans are written with ToString, giving "True" or "False".
				xmlWriter.WriteElementString(nameof(this.SaveSummary), this.SaveSummary.ToString());
				xmlWriter.WriteElementString(nameof(this.OpenProject), this.OpenProject.ToString());
				xmlWriter.WriteElementString(nameof(this.OpenMachine), this.OpenMachine.ToString());
				xmlWriter.WriteElementString(nameof(this.OpenController), this.OpenController.ToString());

				xmlWriter.WriteEndElement();
			}

			public void Write(string fileName)
			{
				// OmitDuplicates drops namespace declarations that repeat one already in scope,
				// such as ones the custom settings element brings along.
				var settings = new XmlWriterSettings {Indent = true, NamespaceHandling = NamespaceHandling.OmitDuplicates};

				// Disposing the writer at the end of the using block flushes the XML to the file.
				using (var xmlWriter = XmlWriter.Create(fileName, settings)) {
					this.WriteData(nameof(WizardData), xmlWriter);
				}
			}

			internal override void ReadData(XmlElement xmlElement)
			{
				var childElements = xmlElement.ChildNodes.OfType<XmlElement>().ToArray();

				this.ProjectLocation = this.Read(childElements, nameof(this.ProjectLocation), null as string);
				this.ProjectName = this.Read(childElements, nameof(this.ProjectName), null as string);
				this.MachineName = this.Read(childElements, nameof(this.MachineName), null as string);
				this.ControllerName = this.Read(childElements, nameof(this.ControllerName), null as string);
				this.MachineType = this.Read(childElements, nameof(this.MachineType), MachineType.Milling);

				// First throws InvalidOperationException when the file has no MillingAxes element,
				// so that element is required.
				this.MillingAxes.ReadData(childElements.First(e => e.LocalName == nameof(this.MillingAxes)));

				// Turrets, Spindles and SteadyRests are appended to, so this should run on a fresh
				// instance, as Read does.
				foreach (var xmlElement1 in childElements.Where(e => e.LocalName == nameof(this.Turrets))) {
					var turretInfo = new TurretInfo();
					turretInfo.ReadData(xmlElement1);
					this.Turrets.Add(turretInfo);
				}

				foreach (var xmlElement1 in childElements.Where(e => e.LocalName == nameof(this.Spindles))) {
					var spindleInfo = new SpindleInfo();
					spindleInfo.ReadData(xmlElement1);
					this.Spindles.Add(spindleInfo);
				}

				var tailstockInfoElement = childElements.FirstOrDefault(e => e.LocalName == nameof(this.TailstockInfo));

				if (tailstockInfoElement != null) {
					this.TailstockInfo = new TailstockInfo();
					this.TailstockInfo.ReadData(tailstockInfoElement);
				}
				else {
					this.TailstockInfo = null;
				}

				foreach (var xmlElement1 in childElements.Where(e => e.LocalName == nameof(this.SteadyRests))) {
					var steadyRestInfo = new SteadyRestInfo();
					steadyRestInfo.ReadData(xmlElement1);
					this.SteadyRests.Add(steadyRestInfo);
				}

				var barFeederInfoElement = childElements.FirstOrDefault(e => e.LocalName == nameof(this.BarFeederInfo));

				if (barFeederInfoElement != null) {
					this.BarFeederInfo = new BarFeederInfo();
					this.BarFeederInfo.ReadData(barFeederInfoElement);
				}
				else {
					this.BarFeederInfo = null;
				}

				var partCatcherInfoElement = childElements.FirstOrDefault(e => e.LocalName == nameof(this.PartCatcherInfo));

				if (partCatcherInfoElement != null) {
					this.PartCatcherInfo = new PartCatcherInfo();
					this.PartCatcherInfo.ReadData(partCatcherInfoElement);
				}
				else {
					this.PartCatcherInfo = null;
				}

				var customSettingsElement = childElements.FirstOrDefault(e => e.LocalName == nameof(this.CustomSettings));

				if (customSettingsElement != null) {
					// The namespace manager needs the owning document's NameTable, so an element
					// that has no owning document cannot be read here.
					if (xmlElement.OwnerDocument == null)
						throw new ApplicationException();

					var namespaceResolver = new XmlNamespaceManager(xmlElement.OwnerDocument.NameTable);
					// The custom settings reader resolves its paths through the "c"
					// prefix, which is bound here to whatever namespace the saved element actually
					// carries.
					namespaceResolver.AddNamespace("c", customSettingsElement.NamespaceURI);
					var sb = new StringBuilder();
					// Clearing first makes the loaded settings replace the current ones instead of
					// merging with them.
					this.CustomSettings.Clear();
					this.CustomSettings.ReadFromXML(customSettingsElement, namespaceResolver, sb, false);
				}

				// All four flags fall back to false when their element is absent.
				this.SaveSummary = this.Read(childElements, nameof(this.SaveSummary), false);
				this.OpenProject = this.Read(childElements, nameof(this.OpenProject), false);
				this.OpenMachine = this.Read(childElements, nameof(this.OpenMachine), false);
				this.OpenController = this.Read(childElements, nameof(this.OpenController), false);
			}

			public static WizardData Read(string fileName)
			{
				// A null XmlResolver stops the load from fetching external DTDs or entities.
				var xmlDoc = new XmlDocument {XmlResolver = null};

				xmlDoc.Load(fileName);

				// A null return tells the caller that the file had no root element. A file that is
				// not well-formed makes Load throw before this point.
				if (xmlDoc.DocumentElement == null)
					return null;

				var wizardData = new WizardData();

				wizardData.ReadData(xmlDoc.DocumentElement);

				return wizardData;
			}
		}
	}
}
