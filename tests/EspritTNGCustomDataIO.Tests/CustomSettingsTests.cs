/*
 * Checks how CustomSettings.Import reads three file shapes: nested owners and categories without a
 * namespace, a flat legacy list, and a project file with a CustomData element. It also checks how
 * a setting keeps its default across type changes. Each test writes its XML to one temp file, and
 * Dispose deletes that file; xunit creates a new instance for every test.
 */
using System;
using System.IO;
using System.Linq;
using EspritTNGCustomDataIO;
using EspritTNGCustomDataIO.Classes;
using EspritTNGCustomDataIO.Enums;
using Xunit;

namespace EspritTNGCustomDataIO.Tests
{
    public class CustomSettingsTests : IDisposable
    {
        private readonly string _file = Path.GetTempFileName();

        public void Dispose() => File.Delete(_file);

        private CustomSettings Import(string xml)
        {
            File.WriteAllText(_file, xml);
            return CustomSettings.Import(_file);
        }

        [Fact]
        public void Import_ReadsExportedSettingsWithoutNamespace()
        {
            // A Name with an empty lang is the default, and the de one is picked once the culture
            // is set.
            var settings = Import("<CustomSettings><Owner><Name lang=\"\">Machine</Name><Name lang=\"de\">Maschine</Name>" +
                "<Category><Name lang=\"\">Spindle</Name><CustomSetting><Type>Boolean</Type><Key>lock</Key><Caption lang=\"\">Lock</Caption><Default>True</Default></CustomSetting></Category>" +
                "</Owner></CustomSettings>");

            var owner = settings.Single();
            Assert.Equal("Machine", owner.Name);
            // Setting the culture on the collection changes what the owner's Name returns, and
            // de-CH reaches the de name.
            settings.CultureId = "de-CH";
            Assert.Equal("Maschine", owner.Name);
            var setting = owner.Single().Single();
            // The Boolean default text True reads back as true through Default_Bool.
            Assert.Equal(("Spindle", "lock", "Lock", true), (owner.Single().Name, setting.Key, setting.Caption, setting.Default_Bool.Value));
        }

        [Fact]
        public void Import_GroupsFlatLegacySettingsByOwnerAndCategory()
        {
            var settings = Import("<CustomSettings>" +
                "<CustomSetting><Owner>A</Owner><Category>X</Category><Type>Integer</Type><Key>1</Key></CustomSetting>" +
                "<CustomSetting><Owner>B</Owner><Category>X</Category><Type>Integer</Type><Key>2</Key></CustomSetting>" +
                "<CustomSetting><Owner>A</Owner><Category>Y</Category><Type>Integer</Type><Key>3</Key></CustomSetting>" +
                "<CustomSetting><Owner>A</Owner><Category>X</Category><Type>Integer</Type><Key>4</Key></CustomSetting>" +
                "</CustomSettings>");

            // Traced: owners keep their first-seen order A then B, and A's categories X then Y.
            // Keys stay in document order, so A/X gets 1 and 4 although 3 comes between them.
            Assert.Equal(new[] { "A/X:1,4", "A/Y:3", "B/X:2" },
                settings.SelectMany(o => o.Select(c => $"{o.Name}/{c.Name}:{string.Join(",", c.Select(s => s.Key))}")));
        }

        [Fact]
        public void Import_ReadsSettingsOfAProjectFile()
        {
            var data = CustomData.CreateNew();
            var category = new Category { Name = "Spindle" };
            category.Add(new CustomSetting { Type = EspCustomSettingType.Double, Key = "max", Default = "2.5" });
            var owner = new Owner { Name = "Machine" };
            owner.Add(category);
            data.CustomSettings.Add(owner);
            // The setting is written through GetElement into a CustomData element of scope ESPRIT,
            // inside a Project in the project namespace.
            File.WriteAllText(_file, $"<Project xmlns=\"{CustomData.NSProject}\"><CustomData scope=\"ESPRIT\">{data.GetElement()}</CustomData></Project>");

            // AllCustomSettings flattens owners and categories, and each setting links back
            // through Category.Owner.
            var setting = CustomSettings.Import(_file).AllCustomSettings().Single();

            Assert.Equal(("Machine", "max", 2.5), (setting.Category.Owner.Name, setting.Key, setting.Default_Double.Value));
            // A CustomData element of another scope yields null rather than an empty collection.
            Assert.Null(Import($"<Project xmlns=\"{CustomData.NSProject}\"><CustomData scope=\"OTHER\"/></Project>"));
        }

        [Fact]
        public void ChangingType_KeepsEachSettingsOwnDefaults()
        {
            var a = new CustomSetting { Type = EspCustomSettingType.Double, Default = "5.5" };
            // The Double default 5.5 must come back once the type returns to Double.
            a.Type = EspCustomSettingType.Integer;
            var b = new CustomSetting { Type = EspCustomSettingType.Double };

            // A fresh Double setting defaults to 0, so a's 5.5 reaches no other setting.
            Assert.Equal("0", b.Default);
            a.Type = EspCustomSettingType.Double;
            Assert.Equal("5.5", a.Default);
        }
    }
}
