/*
 * Exercises the custom-data library's load, save, downgrade and assembly-resolve entry points,
 * against project files written to a temporary folder and against XML documents built in memory.
 * The constructor creates the folder and Dispose deletes it with its contents. ProjectFile writes
 * a project document into that folder. CustomDataElement and Data build the scoped element and its
 * versioned Data payload, which the element-based Load helper hands to the library. Tests check
 * the returned IOResult codes, the error text gathered in a StringBuilder, and the shape of the
 * converted XML.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using EspritTNGCustomDataIO;
using EspritTNGCustomDataIO.Classes;
using EspritTNGCustomDataIO.Enums;
using Xunit;

namespace EspritTNGCustomDataIO.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own folder from the field
    /// initializer and constructor, and Dispose removes it afterwards.
    /// </summary>
    public class CustomDataTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives the GUID's hex digits with no dashes, and a fresh GUID keeps
        /// repeated or parallel runs from sharing a folder.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "cdio-" + Guid.NewGuid().ToString("N"));

        public CustomDataTests() => Directory.CreateDirectory(_dir);

        /// <summary>
        /// The recursive delete also removes any project files a test wrote there.
        /// </summary>
        public void Dispose() => Directory.Delete(_dir, true);

        /// <summary>
        /// Every call writes to the same machine.mprj, so a test that calls it twice sees only the
        /// last content; the default content is one empty CustomData element in the scope the
        /// library reads.
        /// </summary>
        private string ProjectFile(string customData = "<CustomData scope=\"ESPRIT\"/>")
        {
            string path = Path.Combine(_dir, "machine.mprj");
            // The root carries the library's project namespace, and customData is pasted in as raw
            // XML, so unprefixed elements in it inherit that namespace and it must be well-formed.
            File.WriteAllText(path, $"<Project xmlns=\"{CustomData.NSProject}\">{customData}</Project>");
            return path;
        }

        /// <summary>Returns the ESPRIT CustomData element of a project document holding the given data XML.</summary>
        private static XmlElement CustomDataElement(string dataXml)
        {
            var doc = new XmlDocument();
            doc.LoadXml($"<Project xmlns=\"{CustomData.NSProject}\"><CustomData scope=\"ESPRIT\">{dataXml}</CustomData></Project>");
            // FirstChild is the CustomData element, because the template places it directly after
            // the root's start tag with nothing in between.
            return (XmlElement)doc.DocumentElement.FirstChild;
        }

        /// <summary>
        /// Worked example: version "6.0" gives the namespace NSPrefix/6.0 and a Version element
        /// holding 6, since only the part before the first dot is kept.
        /// </summary>
        private static string Data(string version, string content) =>
            $"<Data xmlns=\"{CustomData.NSPrefix}/{version}\"><Version>{version.Split('.')[0]}</Version>{content}</Data>";

        private static IOResult Load(XmlElement eltCustomData, LoadFlags options, out Data data, out string errors)
        {
            var sb = new StringBuilder();
            // The library appends its messages to sb, so an empty string afterwards means nothing
            // was reported; the last argument is passed as null.
            var result = CustomData.LoadCustomData(eltCustomData, out data, sb, options, null);
            errors = sb.ToString();
            return result;
        }

        [Fact]
        public void SaveAndLoad_RoundTripsCurrentVersionThroughProjectFile()
        {
            var data = CustomData.CreateNew();
            var turret = new Turret { Name = "Upper", NodeName = "Machine/Turret", ToolNumberMatchesStationNumber = true };
            var station = new Station { Number = 3, NodeName = "Machine/Turret/S3" };
            station.ToolChange.ToolChangeAxes.Add(new ToolChangeAxis { NodeName = "X", Position = 12.5, Solvable = true });
            station.ToolChange.ToolChangePosition.Z.MovementType = EspToolChangeMovementType.Machine;
            turret.Stations.Add(station);
            data.Turrets.Add(turret);
            data.WorkOffsetTransformation.DefaultTransformations.Turning = EspDefaultTransformation.RotateAutoYesNoTranslation;
            var output = new NCOutput();
            output.PostProcessors.Add(new PostProcessor { FileName = "fanuc.pp" });
            data.NCOutputs.Add(output);
            data.AxialFeedrate.AxialFeedrateMode = EspAxialFeedrateMode.Interpolate;
            data.NCCode.CoordinateMode = EspCoordinateMode.Top;
            data.ComponentMap.Add(new ComponentNode { Type = "SPINDLE", NodeName = "Machine/Spindle" });
            var setting = new CustomSetting { Type = EspCustomSettingType.UserDefinedEnum, Key = "coolant", Caption = "Coolant" };
            setting.UserDefinedEnum.Add(new Constant { Key = "on", Caption = "On", Value = 1 });
            setting.Default = "1";
            var category = new Category { Name = "Spindle" };
            category.Add(setting);
            var owner = new Owner { Name = "Machine" };
            owner.Add(category);
            data.CustomSettings.Add(owner);
            data.CoolantTypes.Standard.Mist.Active = true;
            // The data above touches turrets, stations, outputs, settings and coolants, so the
            // round trip covers most parts of Data.
            string file = ProjectFile();

            Assert.Equal(IOResult.Success, CustomData.SaveCustomData(file, data, out string saveLog));
            var result = CustomData.LoadCustomData(file, out Data loaded, out string loadLog);

            // The save and load logs are joined into the failure message, so a failed load shows
            // both.
            Assert.True(result == IOResult.Success, saveLog + loadLog);
            // Comparing the serialized element strings checks every member set above in a single
            // assertion, not only those asserted one by one below.
            Assert.Equal(data.GetElement().ToString(), loaded.GetElement().ToString());
            var loadedSetting = loaded.CustomSettings.AllCustomSettings().Single();
            // Assert.Same checks the back-link: after loading, a setting's category points to the
            // very owner object held in the loaded CustomSettings list.
            Assert.Same(loaded.CustomSettings[0], loadedSetting.Category.Owner);
            // Default was stored as "1", and the enum-as-string view maps it through the Constant
            // with Value 1 to its caption "On".
            Assert.Equal("On", loadedSetting.Default_UserDefinedEnumAsString);
            // the loaded project file is free to be saved again
            Assert.Equal(IOResult.Success, CustomData.SaveCustomData(file, loaded, out _));
        }

        [Fact]
        public void Downgrade_From6To5_LoadsConverterFromDataFolder()
        {
            // Version 6.0 data, with settings nested as Owner, then Category, then CustomSetting;
            // the 5.0 form checked below is flat.
            var eltCustomData = CustomDataElement(Data("6.0",
                "<WorkOffsetTransformation><DefaultTransformations><MillingZplus>RotateAutoYesNoTranslation</MillingZplus><Turning>RTCP</Turning></DefaultTransformations></WorkOffsetTransformation>" +
                "<CustomSettings><Owner name=\"Machine\"><Category name=\"Spindle\"><CustomSetting><Type>Integer</Type><Key>speed</Key></CustomSetting>" +
                "<CustomSetting><Type>Boolean</Type><Key>lock</Key></CustomSetting></Category></Owner></CustomSettings>"));
            var element = (XmlElement)eltCustomData.FirstChild;
            var errors = new StringBuilder();

            // The element is passed by ref so the downgrade can hand back a different element; the
            // asserts read the one it returns.
            var result = CustomData.Downgrade(new Version(6, 0), new Version(5, 0), ref element, errors);

            Assert.True(result == IOResult.Success, errors.ToString());
            var ns = new XmlNamespaceManager(element.OwnerDocument.NameTable);
            ns.AddNamespace("c", CustomData.NSPrefix + "/5.0");
            Assert.Equal(CustomData.NSPrefix + "/5.0", element.NamespaceURI);
            Assert.Equal("5", element.SelectSingleNode("c:Version", ns).InnerText);
            // The expected values show that not every value is copied across: MillingZplus comes
            // back as Undefined while Turning keeps RTCP.
            Assert.Equal("Undefined", element.SelectSingleNode("c:WorkOffsetTransformation/c:DefaultTransformations/c:MillingZplus", ns).InnerText);
            Assert.Equal("RTCP", element.SelectSingleNode("c:WorkOffsetTransformation/c:DefaultTransformations/c:Turning", ns).InnerText);
            // In 5.0 each CustomSetting sits directly under CustomSettings and carries its owner
            // and category names as child elements, in the order Type, Owner, Category, Key.
            var settings = element.SelectNodes("c:CustomSettings/c:CustomSetting", ns).Cast<XmlElement>().ToArray();
            Assert.Equal(new[] { "speed", "lock" }, settings.Select(s => s["Key", ns.LookupNamespace("c")].InnerText));
            Assert.All(settings, s => Assert.Equal(new[] { "Type", "Owner", "Category", "Key" }, s.ChildNodes.Cast<XmlElement>().Select(e => e.LocalName)));
            Assert.All(settings, s => Assert.Equal("Machine", s["Owner", ns.LookupNamespace("c")].InnerText));
            Assert.All(settings, s => Assert.Equal("Spindle", s["Category", ns.LookupNamespace("c")].InnerText));

            // the result is valid 5.0 data, which the library reports as needing an upgrade
            eltCustomData.ReplaceChild(element, eltCustomData.FirstChild);
            // Load takes the CustomData wrapper, so the converted element is first put back into
            // it; with LoadFlags.None rather than AutoConvert, the 5.0 data gives NeedUpgrade and
            // the log stays empty.
            Assert.Equal(IOResult.NeedUpgrade, Load(eltCustomData, LoadFlags.None, out _, out string log));
            Assert.Equal("", log);
        }

        /// <summary>A converter loaded from the data folder that asks the runtime for this library
        /// gets the library itself.</summary>
        [Fact]
        public void AssemblyResolve_ForThisLibrary_GivesTheLibrary()
        {
            var library = typeof(CustomData).Assembly;
            // OnAssemblyResolve is private and static, so it is bound by reflection into a
            // ResolveEventHandler and called directly rather than through an AppDomain event.
            var resolve = (ResolveEventHandler)Delegate.CreateDelegate(typeof(ResolveEventHandler),
                typeof(CustomData).GetMethod("OnAssemblyResolve", BindingFlags.NonPublic | BindingFlags.Static));
            // Asking for the library's full name must return the loaded assembly object itself,
            // hence Assert.Same.
            Assert.Same(library, resolve(AppDomain.CurrentDomain, new ResolveEventArgs(library.FullName)));
        }

        [Fact]
        public void Downgrade_RefusesDataOfAnotherVersion()
        {
            // The 7.0 data matches neither the 6.0 source version nor the 5.0 target, so the
            // downgrade must refuse it and leave the element in the 7.0 namespace.
            var element = (XmlElement)CustomDataElement(Data("7.0", "<CustomSettings/>")).FirstChild;
            var errors = new StringBuilder();

            Assert.Equal(IOResult.UnknownVersion, CustomData.Downgrade(new Version(6, 0), new Version(5, 0), ref element, errors));
            Assert.Equal(CustomData.NSPrefix + "/7.0", element.NamespaceURI);
        }

        [Fact]
        public void Load_ReportsUnknownVersions()
        {
            // Two unknown cases: a 7.0 namespace under the known prefix, and a namespace outside
            // that prefix. The first leaves data null; the second must write something to the log.
            Assert.Equal(IOResult.UnknownVersion, Load(CustomDataElement(Data("7.0", "")), LoadFlags.AutoConvert, out Data data, out _));
            Assert.Null(data);
            Assert.Equal(IOResult.UnknownVersion, Load(CustomDataElement("<Data xmlns=\"urn:other\"><Version>9</Version></Data>"), LoadFlags.AutoConvert, out data, out string log));
            Assert.NotEqual("", log);
        }

        [Fact]
        public void Load_RejectsDataThatBreaksItsSchema()
        {
            // The 9.0 data fails schema validation because "Sideways" is not an allowed
            // CoordinateMode; data stays null and the log names the bad value.
            Assert.Equal(IOResult.XMLValidationFailed, Load(CustomDataElement(Data("9.0", "<NCCode><CoordinateMode>Sideways</CoordinateMode></NCCode>")), LoadFlags.AutoConvert, out Data data, out string log));
            Assert.Null(data);
            Assert.Contains("Sideways", log);
            // Sync must follow Links
            Assert.Equal(IOResult.XMLValidationFailed, Load(CustomDataElement(Data("9.0", "<Sync/><Links/>")), LoadFlags.AutoConvert, out _, out _));
        }

        [Fact]
        public void Load_AcceptsOutputsWithoutPostProcessors()
        {
            // An NCOutput that has only Enable and an NCFile extension, and no PostProcessors,
            // must still validate and load with those two values.
            var result = Load(CustomDataElement(Data("9.0", "<NCOutputs><NCOutput><Enable>false</Enable><NCFile><FileExtension>h</FileExtension></NCFile></NCOutput></NCOutputs>")), LoadFlags.AutoConvert, out Data data, out string log);

            Assert.True(result == IOResult.Success, log);
            Assert.False(data.NCOutputs.Single().Enable);
            Assert.Equal("h", data.NCOutputs.Single().NCFile.FileExtension);
        }

        [Fact]
        public void Load_ConvertsPreV1Data()
        {
            // Data from before version 1 uses the project namespace itself with no Version
            // element, and each setting carries Owner and Category as child elements.
            string legacy = $"<Data xmlns=\"{CustomData.NSProject}\"><CustomSettings>" +
                "<CustomSetting><Owner>Machine</Owner><Category>Spindle</Category><Type>Double</Type><Key>max</Key><Default>2.5</Default></CustomSetting>" +
                "</CustomSettings></Data>";

            var result = Load(CustomDataElement(legacy), LoadFlags.AutoConvert, out Data data, out string log);

            // The load reports FromPreV1 instead of Success, yet it still gives data at the
            // current version, with the flat owner and category strings rebuilt as the object
            // tree.
            Assert.Equal(IOResult.FromPreV1, result);
            Assert.Equal(CustomData.CurrentVersion, data.SaveVersion);
            var setting = data.CustomSettings.AllCustomSettings().Single();
            Assert.Equal(("Machine", "Spindle", 2.5), (setting.Category.Owner.Name, setting.Category.Name, setting.Default_Double.Value));
        }

        [Fact]
        public void Save_InAVersionWithoutConverter_FailsAndLeavesFileAlone()
        {
            string file = ProjectFile();
            string before = File.ReadAllText(file);

            // Asking to save as 5.0 gives ConverterNotFound, and the file's text must be unchanged
            // afterwards.
            Assert.Equal(IOResult.ConverterNotFound, CustomData.SaveCustomData(file, CustomData.CreateNew(), out _, new Version(5, 0)));
            Assert.Equal(before, File.ReadAllText(file));
        }

        [Fact]
        public void LoadFromFile_ReportsMissingOrDuplicateCustomData()
        {
            // Four separate failures: a missing file, a file whose only CustomData has another
            // scope, a file with two CustomData elements in the scope, and a locale identifier of
            // -1 passed as the extra argument.
            Assert.Equal(IOResult.ProjectFileNotFound, CustomData.LoadCustomData(Path.Combine(_dir, "none.mprj"), out _, out _));
            Assert.Equal(IOResult.NoSingleInstance, CustomData.LoadCustomData(ProjectFile("<CustomData scope=\"OTHER\"/>"), out _, out _));
            Assert.Equal(IOResult.NoSingleInstance, CustomData.LoadCustomData(ProjectFile("<CustomData scope=\"ESPRIT\"/><CustomData scope=\"ESPRIT\"/>"), out _, out _));
            Assert.Equal(IOResult.InvalidLocaleIdentifier, CustomData.LoadCustomData(ProjectFile(), out _, out _, -1));
        }
    }
}
