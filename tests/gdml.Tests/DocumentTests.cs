/*
 * Builds machine descriptions in code, saves them to plain files, archives and streams, loads them
 * back and checks that nodes, attributes, versions and references come out as they were built.
 * Each test instance creates its own temporary directory in the constructor and deletes it with
 * everything inside in Dispose. Machine() supplies the shared schema-2 tree for several tests,
 * while the others build smaller trees inline. The Find and FindByName visitors serve as lookup
 * helpers throughout and are the subject of one test of their own.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using BrateTor.SimNCApiBasics;
using gdml;
using gdml.IO;
using gdml.Nodes;
using gdml.Visitors;
using Xunit;
using V1 = gdml.Nodes.V01_00;
using V2 = gdml.Nodes.V02_00;

namespace gdml.Tests
{
    /// <summary>Machine descriptions built in code, written, read back and searched.</summary>
    public class DocumentTests : IDisposable
    {
        /// <summary>
        /// The GUID suffix makes the folder unique, and xUnit creates a new instance for each fact,
        /// so every test writes into a fresh directory.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "gdml.Tests." + Guid.NewGuid());

        public DocumentTests() { Directory.CreateDirectory(dir); }

        /// <summary>
        /// The recursive delete removes every gdml file and archive the test left behind. It throws
        /// if a file is still held open, so tests close their streams before they return.
        /// </summary>
        public void Dispose() { Directory.Delete(dir, true); }

        /// <summary>A schema 2 machine: base, X axis carrying a spindle with a shape, a fixture component reference.</summary>
        internal static V2.GDML Machine()
        {
            // PositionSet and MaxRPM are schema-2 members. The round-trip test expects both
            // positions back exactly, including the fractional 90.5, and the Find test matches
            // MaxRPM 12000.
            var spindle = new V2.RotationAxis { NodeName = "S1", AxisDirection = SVector3.Z_AXIS_POS, MaxRPM = 12000, PositionSet = new[] { 0.0, 90.5 } };
            // The indexer stores a free attribute by name. Later tests read it back directly and
            // match it with the wildcard pattern Spindle*.
            spindle["CtrlComponent"] = "Spindle1";
            // One material colour is passed as null, and the round-trip test expects Ambient to be
            // null after loading. The cylinder's 90-degree turn about X is also read back through
            // GetRotationAngle.
            spindle.Children.Add(new V1.Shape
            {
                NodeName = "Housing",
                Material = new V1.Material(System.Drawing.Color.Red, null, System.Drawing.Color.Black, 0.5, System.Drawing.Color.White, 20),
                Solid = new V1.Solid { Geometry = new V1.Cylinder { Radius = 40, Height = 120 }, Transformation = new V1.Transformation(SVector3.X_AXIS_POS, 90) },
            });
            // X becomes the spindle's parent, which gives the spindle its full name
            // ::Machine::X::S1.
            var x = new V1.LinearAxis { NodeName = "X", AxisDirection = SVector3.X_AXIS_POS, LowerLimit = -200, UpperLimit = 300, UseLimits = true, DesignValue = 5 };
            x.Children.Add(spindle);
            // The root group's name Machine is the first segment of every full name below it, for
            // example ::Machine::X.
            var root = new V1.Group { NodeName = "Machine", Transformation = new V1.Transformation { Translation = new V1.Translation(new SVector3(1, 2, 3)) } };
            root.Children.Add(x);
            // The reference only names table.gdml. ArchiveEntriesAreWrittenAndOpened writes a
            // component under exactly that entry name so the reference resolves inside the
            // archive.
            root.Children.Add(new V2.ComponentReference { NodeName = "Table", ReferencedFile = "table.gdml" });

            // Obstacles and collision pairs name nodes by the full names the tree above produces:
            // ::Machine::X and its spindle ::Machine::X::S1.
            var cfg = new V1.Configuration { ConfigurationName = "Main", CollisionData = new V1.CollisionData { ObstacleType = ObstacleType.Exclude } };
            cfg.CollisionData.Obstacles.Add(new V1.Obstacle { NodeName = "::Machine::X" });
            cfg.CollisionData.PermanentCollisions.Add(new V1.ObstaclePair { FirstNodeName = "::Machine::X", SecondNodeName = "::Machine::X::S1" });
            var data = new V1.MachineData();
            data.Configuration.Add(cfg);

            var doc = new V2.GDML();
            // DocumentInfo.KeyNode records the kind of key node and agrees with the
            // MachineDefinition assigned two lines below.
            doc.Content.GdmlInfo = new V2.GdmlInfo { DocumentInfo = new V2.DocumentInfo { Title = "Test machine", KeyNode = V2.KeyNode.MachineDefinition } };
            // The info indexer stores the name of the configuration built above.
            doc.Content.GdmlInfo[GdmlInfoNames.MachineConfiguration] = "Main";
            doc.Content.KeyNode = new V2.MachineDefinition { Machine = new V1.Machine { Child = root }, MachineData = data };
            return doc;
        }

        /// <summary>
        /// Serialises a node to memory and decodes the bytes as UTF-8, so the result can be
        /// compared with the text of a saved file.
        /// </summary>
        private static string Xml(__Node node)
        {
            using (var ms = new MemoryStream())
            {
                GdmlFile.SaveToStream(node, ms);
                return System.Text.Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        [Fact]
        public void SavedMachineLoadsBackEqual()
        {
            var doc = Machine();
            var file = Path.Combine(dir, "m.gdml");
            // No write hooks are passed, so the writing of no node type is replaced.
            GdmlFile.SaveToFile(doc, new GdmlFileInfo(file), null);

            // The out parameter reports the schema version found in the file. The cast yields null
            // for any other document type, and the assertions below would then fail.
            var loaded = GdmlFile.LoadFromFile(file, out var version) as V2.GDML;

            Assert.Equal(GdmlVersion.V02_00, version);
            // The modified attribute can differ between the two writes, so the regex blanks every
            // modified="..." before the comparison.
            Func<string, string> unstamped = x => System.Text.RegularExpressions.Regex.Replace(x, "modified=\"[^\"]*\"", "");
            // The file text is compared with a fresh serialisation of the loaded tree. Any
            // attribute dropped while loading would show up here as a difference in the text.
            Assert.Equal(unstamped(File.ReadAllText(file)), unstamped(Xml(loaded)));
            var md = (V2.MachineDefinition)loaded.Content.KeyNode;
            // FindFirst searches the whole document, so the spindle is found without spelling out
            // its path.
            var spindle = Find<V2.RotationAxis>.FindFirst(loaded);
            // FullNodeName joins the ancestors' names with ::, so this passes only if the parent
            // links were rebuilt on load.
            Assert.Equal("::Machine::X::S1", spindle.FullNodeName);
            Assert.Equal(new[] { 0.0, 90.5 }, spindle.PositionSet);
            Assert.Equal("Spindle1", spindle["CtrlComponent"]);
            var shape = (V1.Shape)spindle.Children[0];
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), shape.Material.Color.ToArgb());
            Assert.Null(shape.Material.Ambient);
            Assert.Equal(90, ((V1.Solid)shape.Solid).Transformation.GetRotationAngle());
            var cd = md.MachineData.Configuration.Single().CollisionData;
            Assert.IsType<V1.Obstacle>(cd.Obstacles.Single());
            Assert.IsType<V1.ObstaclePair>(cd.PermanentCollisions.Single());
            Assert.Equal("Main", loaded.Content.GdmlInfo[GdmlInfoNames.MachineConfiguration]);
            // Parent links inside the info block are restored too: DocumentInfo points back to the
            // GdmlInfo that holds it.
            Assert.Same(loaded.Content.GdmlInfo, loaded.Content.GdmlInfo.DocumentInfo.Parent);
        }

        [Fact]
        public void SchemaOneDocumentConvertsToOneDocumentPerKeyNode()
        {
            // The schema-1 component has an Id, and the reference below points to it by that Id,
            // c1, rather than by a file name.
            var component = new V1.MachineComponent { NodeName = "Vise", Id = "c1", Child = new V1.Fixture { NodeName = "Vise" } };
            var root = new V1.Group { NodeName = "Machine" };
            root.Children.Add(new V1.ComponentReference { ReferencedComponent = "c1" });
            var axis = new V1.RotationAxis { NodeName = "C" };
            root.Children.Add(axis);
            var v1 = new V1.GDML { MachineDefinition = new V1.MachineDefinition { NodeName = "Mill", Machine = new V1.Machine { Child = root } } };
            v1.MachineComponents.Add(component);
            v1.ControllerDefinitions.Add(new V1.ControllerDefinition { Name = "Ctrl" });
            var file = Path.Combine(dir, "old.gdml");
            GdmlFile.SaveToFile(v1, new GdmlFileInfo(file), null);
            var read = (V1.GDML)GdmlFile.LoadFromFile(file, out var version);
            Assert.Equal(GdmlVersion.V1, version);

            // Convert returns a map from file name to schema-2 document, one per key node. The
            // three names come from Mill, Vise and Ctrl given above.
            var docs = GdmlIO.Convert(read);

            Assert.Equal(new[] { "Ctrl.gdml", "Mill.gdml", "Vise.gdml" }, docs.Keys.OrderBy(k => k));
            var machine = (V2.MachineDefinition)docs["Mill.gdml"].Content.KeyNode;
            // A lookup by the schema-1 axis type still finds the converted axis, and the assertion
            // checks that it is the schema-2 type.
            Assert.IsType<V2.RotationAxis>(Find<V1.RotationAxis>.FindFirst(machine));
            // The Id-based reference c1 has become a file reference to the component's new
            // document.
            Assert.Equal("Vise.gdml", Find<V2.ComponentReference>.FindFirst(machine).ReferencedFile);
            Assert.IsType<V2.MachineComponent>(docs["Vise.gdml"].Content.KeyNode);
            Assert.IsType<V2.ControllerDefinition>(docs["Ctrl.gdml"].Content.KeyNode);
            Assert.Equal(V2.KeyNode.MachineDefinition, docs["Mill.gdml"].Content.GdmlInfo.DocumentInfo.KeyNode);
            // Conversion builds new nodes: the schema-1 tree read from disk still holds its V1
            // axis.
            Assert.IsType<V1.RotationAxis>(Find<V1.RotationAxis>.FindFirst(read));

            var archive = Path.Combine(dir, "converted.gdz");
            // Saving the whole dictionary to one stream produces an archive with an entry per key,
            // and the next line opens Vise.gdml from it by entry name.
            using (var fs = File.Create(archive)) GdmlFile.SaveToStream(docs, fs);
            Assert.IsType<V2.MachineComponent>(((V2.GDML)GdmlFile.LoadFromFile(new GdmlFileInfo(archive, "Vise.gdml"), out var v2)).Content.KeyNode);
            Assert.Equal(GdmlVersion.V02_00, v2);
        }

        [Fact]
        public void ArchiveEntriesAreWrittenAndOpened()
        {
            var archive = Path.Combine(dir, "set.gdz");
            var component = new V2.GDML();
            component.Content.KeyNode = new V2.MachineComponent { Id = "table", Child = new V1.Group { NodeName = "Table" } };
            // Both saves go to the same archive under different entry names. The second does not
            // replace the first, because main.gdml is loaded again below.
            GdmlFile.SaveToFile(Machine(), new GdmlFileInfo(archive, "main.gdml"), null);
            GdmlFile.SaveToFile(component, new GdmlFileInfo(archive, "table.gdml"), null);

            var entry = new GdmlFileInfo(archive, "table.gdml");
            Assert.True(entry.IsInArchive);
            Assert.True(entry.Exists);
            // Exists checks the named entry inside the archive, so an absent entry reports false
            // even though the archive file exists.
            Assert.False(new GdmlFileInfo(archive, "missing.gdml").Exists);
            var read = (V2.GDML)GdmlFile.LoadFromFile(entry, out _);
            Assert.Equal("Table", ((V2.MachineComponent)read.Content.KeyNode).Child.NodeName);
            // A single path that runs through the archive file is split into the archive's path
            // and the entry name.
            var throughArchive = new GdmlFileInfo(Path.Combine(archive, "table.gdml"));
            Assert.Equal(archive, throughArchive.ArchivePath);
            Assert.Equal("table.gdml", throughArchive.PathInArchive);
            // the main document's reference finds its component next to it in the archive
            var main = (V2.GDML)GdmlFile.LoadFromFile(new GdmlFileInfo(archive, "main.gdml"), out _);
            var cref = Find<V2.ComponentReference>.FindFirst(main);
            // The lookup takes the archive as its base location and the loaded main document as
            // context, and it returns the component through the out parameter.
            Assert.True(V2.ComponentReference.FindMachineComponent(archive, cref.ReferencedFile, main, out var mc));
            Assert.Equal("Table", mc.Child.NodeName);
        }

        [Fact]
        public void ConfigurationsPlaceComponentsFromTheirFiles()
        {
            // Writes two component files that differ only in the root group's name, so the test
            // can tell which file a reference loaded.
            foreach (var name in new[] { "A", "B" })
            {
                var c = new V2.GDML();
                c.Content.KeyNode = new V2.MachineComponent { Child = new V1.Group { NodeName = name } };
                GdmlFile.SaveToFile(c, new GdmlFileInfo(Path.Combine(dir, name + ".gdml")), null);
            }
            // The Id r1 is the key that the Alt configuration's Reference.Location uses to
            // redirect this reference.
            var cref = new V2.ComponentReference { Id = "r1", ReferencedFile = "A.gdml" };
            var root = new V1.Group { NodeName = "Machine" };
            root.Children.Add(cref);
            var machine = new V1.Machine { Child = root };
            var alt = new V1.Configuration { ConfigurationName = "Alt", Assembly = new V1.Assembly() };
            alt.Assembly.References.Add(new V2.Reference { Location = "r1", ReferencedFile = "B.gdml" });

            // With no configuration, the reference loads its own file A.gdml. The first call
            // reports a change, and the identical second call returns false because nothing is
            // left to change.
            Assert.True(machine.ApplyConfiguration(dir, machine, null));
            Assert.False(machine.ApplyConfiguration(dir, machine, null));
            Assert.Equal("A", cref.MachineComponent.Child.NodeName);
            // Alt redirects r1 to B.gdml, and CurrentFile then holds the full path joined from the
            // base directory.
            Assert.True(machine.ApplyConfiguration(dir, machine, alt));
            Assert.Equal(Path.Combine(dir, "B.gdml"), cref.CurrentFile);

            var byName = new FindByName();
            Assert.True(byName.Apply(machine, "B", false, false, false));
            // Group B lies inside the loaded component below the reference, so Find<V1.Group>
            // reaches it only when recursive is true.
            Assert.False(new Find<V1.Group>().Apply(machine, "B", false));
            Assert.True(new Find<V1.Group>().Apply(machine, "B", true));

            // A reference to a file that does not exist makes ApplyConfiguration return false and
            // sets ReferenceError. No exception reaches the test.
            var broken = new V2.ComponentReference { ReferencedFile = "missing.gdml" };
            Assert.False(new V1.Machine { Child = broken }.ApplyConfiguration(dir, machine, null));
            Assert.True(broken.ReferenceError);
        }

        [Fact]
        public void WriteHooksReplaceTheWritingOfTheirType()
        {
            var doc = Machine();
            ((V2.MachineDefinition)doc.Content.KeyNode).MachineData.Configuration.Add(new V1.Configuration { ConfigurationName = "Other" });
            // The hook is keyed by node type and calls writeDefault only for the configuration
            // whose name equals userData. Returning without that call writes nothing for the node.
            var hooks = new System.Collections.Generic.Dictionary<Type, GDMLWriteHook>
            {
                [typeof(V1.Configuration)] = new GDMLWriteHook
                {
                    handler = (node, w, saver, writeDefault, data) =>
                    {
                        // userData reaches the handler as its last argument, here the string
                        // Other.
                        if (((V1.Configuration)node).ConfigurationName == (string)data)
                            writeDefault(node, new WriteDefaultEventArgs(w, saver));
                    },
                    userData = "Other",
                },
            };
            var file = Path.Combine(dir, "flat.gdml");
            GdmlFile.SaveToFile(doc, new GdmlFileInfo(file), hooks);

            var read = (V2.MachineDefinition)((V2.GDML)GdmlFile.LoadFromFile(file, out _)).Content.KeyNode;
            // Main, which comes from Machine(), was left out by the hook, so only Other remains in
            // the file.
            Assert.Equal(new[] { "Other" }, read.MachineData.Configuration.Select(c => c.ConfigurationName));
        }

        [Fact]
        public void PackedSaveWritesAnArchive()
        {
            var name = Path.Combine(dir, "packed.gdml");
            // The name is passed by ref because a packed save changes the extension to .gdz and
            // hands back the name it actually wrote.
            new GdmlSaver(Machine()) { IsPacked = true }.SaveToFile(ref name);

            Assert.Equal(".gdz", Path.GetExtension(name));
            var read = GdmlFile.LoadFromFile(name, out var version);
            Assert.Equal(GdmlVersion.V02_00, version);
            // The archive loads through the same LoadFromFile call as a plain file.
            Assert.NotNull(Find<V1.LinearAxis>.FindFirst(read));
        }

        [Fact]
        public void FindSelectsByTypeAttributeAndName()
        {
            var doc = Machine();

            // A search by the abstract _Axis type collects every axis in tree order: the linear X
            // first, then the spindle it carries.
            var axes = new Find<V1._Axis>();
            Assert.True(axes.Apply(doc, true));
            Assert.Equal(new[] { "X", "S1" }, axes.FoundNodes.Select(a => a.NodeName));

            var spindles = new Find<V1.RotationAxis>();
            // Value patterns take wildcards, so Spindle* matches the stored Spindle1.
            Assert.True(spindles.Apply(doc, attribute: "CtrlComponent", value: "Spindle*", recursive: true));
            // A numeric value must match the stored one: 100 finds nothing, while 12000 finds the
            // spindle.
            Assert.False(spindles.Apply(doc, "MaxRPM", 100));
            Assert.True(spindles.Apply(doc, "MaxRPM", 12000));
            // A name pattern that starts with * matches the end of a full name, ::Machine::X::S1
            // here.
            Assert.True(new Find<V1._Group>().Apply(doc, "*::S1", true));
            Assert.False(new Find<V1.ComponentReference>().Apply(new V1.Group(), true));

            var byName = new FindByName();
            // FoundNode gives the single match, which is the schema-2 spindle.
            Assert.True(byName.Apply(doc, "*::S1", true, false, false));
            Assert.IsType<V2.RotationAxis>(byName.FoundNode);
            // With the ^ prefix and all flags set, three nodes match, so the result goes beyond X
            // itself.
            Assert.True(byName.Apply(doc, "^::Machine::X", true, true, true));
            Assert.Equal(3, byName.FoundNodes.Count);
            // The same bare name fails with the first flag set and succeeds with it cleared; here
            // only that flag changes the outcome.
            Assert.False(byName.Apply(doc, "S1", true, false, false));
            Assert.True(byName.Apply(doc, "S1", false, false, false));
        }

        [Fact]
        public void CloneGivesNewIdsAndRenamingMovesFullNames()
        {
            var doc = Machine();
            var x = Find<V1.LinearAxis>.FindFirst(doc);
            var cref = Find<V2.ComponentReference>.FindFirst(doc);

            // Clone copies the subtree without a parent and gives new NodeIDs to the node and its
            // children, whose parent links point to the copy.
            var copy = (V1.LinearAxis)x.Clone();
            var copyRef = (V2.ComponentReference)cref.Clone();

            Assert.Null(copy.Parent);
            Assert.NotEqual(x.NodeID, copy.NodeID);
            Assert.NotEqual(x.Children[0].NodeID, copy.Children[0].NodeID);
            Assert.Same(copy, copy.Children[0].Parent);
            // The reference's Id is copied unchanged until MakeIDUnique gives the copy an Id of
            // its own.
            Assert.Equal(cref.Id, copyRef.Id);
            copyRef.MakeIDUnique();
            Assert.NotEqual(cref.Id, copyRef.Id);

            // Renaming X changes its descendants' full names at once. The parentless clone starts
            // its names at its own X.
            x.NodeName = "X2";
            Assert.Equal("::Machine::X2::S1", x.Children[0].FullNodeName);
            Assert.Equal("::X::S1", copy.Children[0].FullNodeName);
        }

        [Fact]
        public void TransformationEditsSayWhenNothingIsLeft()
        {
            V1.Transformation none = null;
            // AlwaysClone is called here on a null Transformation and still returns a usable
            // object.
            var t = none.AlwaysClone();
            // Each setter returns whether the transformation is empty afterwards. A 45-degree
            // rotation leaves content (false), a zero translation leaves the rotation (false), and
            // a zero angle leaves nothing (true).
            Assert.False(t.SetRotation(new V1.Rotation(SVector3.X_AXIS_POS, 45)));
            Assert.False(t.SetTranslation(new SVector3(0, 0, 0)));
            Assert.True(t.SetRotation(new V1.Rotation(t.Rotation) { RotAngle = 0 }));
            // The rotation axis is kept after the angle becomes zero.
            Assert.Equal(SVector3.X_AXIS_POS, t.GetRotationAxis());

            var group = new V1.Group { Transformation = t };
            // The clone is independent: translating it leaves the group's own translation at the
            // origin.
            var copy = group.Transformation.AlwaysClone();
            copy.SetTranslation(new SVector3(1, 0, 0));
            Assert.Equal(new SVector3(0, 0, 0), group.Transformation.GetTranslation());
        }

        [Fact]
        public void BrokenDocumentRaisesValidationFailed()
        {
            var file = Path.Combine(dir, "broken.gdml");
            // The file has an invalid detailLevel value and an unknown element. Both are expected
            // in the validation errors, and group G must still load.
            File.WriteAllText(file, "<gdml schemaVersion=\"2.0\"><info><physvol><Machine><Group name=\"G\" detailLevel=\"x\"/><Unknown/></Machine></physvol></info></gdml>");
            string errors = null;
            // ValidationFailed is a static event, so each handler is removed in a finally block to
            // keep it from reaching other tests.
            EventHandler<GdmlFile.ValidationFailedEventArgs> handler = (s, e) => errors = e.Errors;
            GdmlFile.ValidationFailed += handler;
            try
            {
                var doc = (V2.GDML)GdmlFile.LoadFromFile(file, out _);
                Assert.Contains("Unknown", errors);
                Assert.Contains("detailLevel", errors);
                Assert.Equal("G", ((V2.MachineDefinition)doc.Content.KeyNode).Machine.Child.NodeName);
            }
            finally { GdmlFile.ValidationFailed -= handler; }

            // Setting Cancel in the handler turns the validation failure into a GdmlException.
            EventHandler<GdmlFile.ValidationFailedEventArgs> cancel = (s, e) => e.Cancel = true;
            GdmlFile.ValidationFailed += cancel;
            try { Assert.Throws<GdmlException>(() => GdmlFile.LoadFromFile(file, out _)); }
            finally { GdmlFile.ValidationFailed -= cancel; }
        }

        [Fact]
        public void EncryptedKeyNodeIsRecognisedNotRead()
        {
            var file = Path.Combine(dir, "enc.gdml");
            // Instead of a readable key node, the info block holds a schema simpleContent element
            // and a Signature.
            File.WriteAllText(file, "<gdml schemaVersion=\"2.0\"><info><documentInfo><DocumentInfo keyNode=\"volume\"/></documentInfo>"
                + "<xs:simpleContent xmlns:xs=\"http://www.w3.org/2001/XMLSchema\">AAAA</xs:simpleContent><Signature/></info></gdml>");

            var doc = (V2.GDML)GdmlFile.LoadFromFile(file, out var version);

            // Loading returns a document and signals the encrypted content through the version
            // value instead of throwing.
            Assert.Equal(GdmlVersion.ErrorGdml03Encrypted, version);
            var key = doc.Content.KeyNode;
            // The key node records that encryption and a signature were present, but its content
            // is not read, so Child stays null.
            Assert.True(key.WasEncrypted);
            Assert.True(key.WasSigned);
            Assert.Null(((V2.MachineComponent)key).Child);
        }
    }
}
