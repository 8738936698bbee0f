/*
 * These tests feed tools and STEP text through Package.Import and then read the resulting library
 * back from the in-memory host. They check the project, the folders and the documents found by
 * universal id in the "Telvizo" domain, along with the parameters, published values, colours,
 * check-in and life-cycle state. Because the host model is static and lives for the whole process,
 * each test uses its own tool ids and finds its documents by those ids rather than by counting all
 * documents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TopSolid.Cad.Design.Automating;
using TopSolid.Kernel.Automating;
using Xunit;

namespace PelraNia.Tests
{
    public class ImporterTests
    {
        /// <summary>
        /// A shape written as white (1,1,1 in the STEP text) is expected to come out in this
        /// colour.
        /// </summary>
        private static readonly Color Sand = new Color(192, 178, 134);

        [Fact]
        public void ImportsNewToolsIntoTheLibrary()
        {
            var drill = Package.Tool("NEW-DRILL", "A", new TwistDrill { CuttingDiameter = new Length(12), TipAngle = new Angle(118), CuttingEdgeOrigin = new Frame { O = new PointIn3D(0, 0, 100), XD = new Direction(1, 0, 0), YD = new Direction(0, 1, 0) } });
            drill.PathInLibrary = @"Drills\HSS";
            drill.Designation = "Twist drill 12";
            drill.Manufacturer = "Vendor";
            drill.ManufacturerDesignation = "VD-12";
            drill.PartNumber = "PN-12";
            drill.Code = "C12";
            drill.Comment = "HSS";
            var mill = Package.Tool("NEW-MILL", "B", new SpecialMill { RevolutionProfile = Package.Profile(0, 0, 10, 0, 10, 20, 0, 20) });
            var steps = new Dictionary<string, string>
            {
                ["NEW-DRILL.stp"] = Package.Step("body", 1, 1, 1, "tip", 0.5, 0.5, 0.5),
                ["NEW-MILL.stp"] = Package.Step("body", 1, 1, 1)
            };

            // An empty result means no tool reported an error message.
            Assert.Equal("", Package.Import(false, steps, drill, mill));

            var library = TopSolidHost.Pdm.SearchProjectByName("Telvizo Library").Single();
            TopSolidHost.Pdm.GetConstituents(library, out var folders, out var rootDocuments);
            // PathInLibrary "Drills\HSS" is expected to become a folder Drills holding a folder
            // HSS, while the mill, with no path, lands at the library root.
            TopSolidHost.Pdm.GetConstituents(folders.Single(f => TopSolidHost.Pdm.GetName(f) == "Drills"), out var hss, out _);
            TopSolidHost.Pdm.GetConstituents(hss.Single(f => TopSolidHost.Pdm.GetName(f) == "HSS"), out _, out var hssDocuments);
            var drillId = TopSolidHost.Pdm.SearchDocumentByUniversalId(library, "Telvizo", "NEW-DRILL");
            Assert.Contains(drillId, hssDocuments);
            Assert.Contains(TopSolidHost.Pdm.SearchDocumentByUniversalId(library, "Telvizo", "NEW-MILL"), rootDocuments);

            var doc = TopSolidHost.Documents.GetDocument(drillId);
            Assert.Equal("NEW-DRILL", TopSolidHost.Pdm.GetName(drillId));
            // The expected values follow the getter order, so Designation fills Description and
            // ManufacturerDesignation fills Manufacturer Part Number.
            Assert.Equal(new[] { "Twist drill 12", "PN-12", "Vendor", "VD-12", "C12", "HSS" }, new[]
            {
                TopSolidHost.Parameters.GetDescriptionParameter(doc), TopSolidHost.Parameters.GetPartNumberParameter(doc),
                TopSolidHost.Parameters.GetManufacturerParameter(doc), TopSolidHost.Parameters.GetManufacturerPartNumberParameter(doc),
                TopSolidHost.Parameters.GetCodeParameter(doc), TopSolidHost.Parameters.GetCommentParameter(doc)
            }.Select(TopSolidHost.Parameters.GetTextValue));
            // The tool's revision is kept in a text parameter named Tool_Revision, which the
            // update test reads to decide whether to refill.
            Assert.Equal("A", TopSolidHost.Parameters.GetTextValue(Package.Named(doc, "Tool_Revision")));

            // Lengths are expected in metres and angles in radians, so 12 becomes 0.012, 118
            // degrees becomes about 2.0595, and the frame origin's Z of 100 becomes 0.1, each
            // compared to 9 decimal places.
            Assert.Equal(0.012, ((SmartReal)Package.Published(doc, "TwistDrill 1", "Cutting Diameter")).Value, 9);
            Assert.Equal(118 * Math.PI / 180, ((SmartReal)Package.Published(doc, "TwistDrill 1", "Tip Angle")).Value, 9);
            Assert.Equal(0.1, ((SmartFrame3D)Package.Published(doc, "TwistDrill 1", "Cutting Edge Origin")).Value.Origin.Z, 9);
            Assert.Equal(Sand, TopSolidHost.Elements.GetColor(Package.Named(doc, "body")));
            // The tip is written as 0.5 for each component, which the stub reads as 128 each, and
            // the import is expected to give it this colour instead.
            Assert.Equal(new Color(76, 56, 43), TopSolidHost.Elements.GetColor(Package.Named(doc, "tip")));
            // After filling, the document is expected to be checked in and moved to Validated.
            Assert.Equal(PdmObjectState.CheckedIn, TopSolidHost.Pdm.GetState(drillId));
            Assert.Equal(PdmLifeCycleMainState.Validated, TopSolidHost.Pdm.LifeCycleMainStates[drillId]);

            var millDoc = Package.Document("NEW-MILL");
            var section = (SmartSection3D)Package.Published(millDoc, "SpecialMill 1", "Revolution Profile");
            // The four points given to Package.Profile are expected to give four segments, the
            // closing one included.
            Assert.Equal(4, TopSolidHost.Sketches2D.Sketches[section.Value].LineSegments.Count);
            Assert.Equal(Sand, TopSolidHost.Elements.GetColor(Package.Named(millDoc, "body")));
            // Both the kernel and design connections must be closed again once Import returns.
            Assert.False(TopSolidHost.IsConnected);
            Assert.False(TopSolidDesignHost.IsConnected);
        }

        [Fact]
        public void UpdatesOnlyOnANewRevisionOrWhenForced()
        {
            TopSolidTool Mill(string toolId, string revision, string name)
            {
                var mill = Package.Tool(toolId, revision, new SpecialMill { RevolutionProfile = Package.Profile(0, 0, 10, 0, 10, 20, 0, 20) });
                mill.Name = name;
                mill.PathInLibrary = @"Mills\Updated";
                return mill;
            }
            Package.Import(false, Mill("UPDATED-MILL", "1", "first"));
            var id = TopSolidHost.Pdm.SearchDocumentByUniversalId(PdmObjectId.Empty, "Telvizo", "UPDATED-MILL");
            var doc = TopSolidHost.Documents.GetDocument(id);
            void AssertFilledOnce(string name, string revision)
            {
                Assert.Equal(name, TopSolidHost.Pdm.GetName(id));
                // Each refill must replace the shape, sketch and provided function, never add a
                // second one beside them.
                Assert.Single(Package.OfType(doc, "ShapeEntity"));
                Assert.Single(Package.OfType(doc, "PlanarSketchEntity"));
                Assert.Single(Package.OfType(doc, "ProvidedFunctionCreation"));
                Assert.Equal(revision, TopSolidHost.Parameters.GetTextValue(Package.Named(doc, "Tool_Revision")));
            }

            // The same revision without force leaves the document untouched, so the name stays
            // "first".
            Package.Import(false, Mill("UPDATED-MILL", "1", "same revision"));
            AssertFilledOnce("first", "1");
            // Forcing refills the document even at the same revision.
            Package.Import(true, Mill("UPDATED-MILL", "1", "forced"));
            AssertFilledOnce("forced", "1");
            Package.Import(false, Mill("UPDATED-MILL", "2", "new revision"));
            AssertFilledOnce("new revision", "2");

            Package.Import(false, Mill("OTHER-MILL", "1", "other"));
            TopSolidHost.Pdm.GetConstituents(TopSolidHost.Pdm.SearchProjectByName("Telvizo Library").Single(), out var folders, out _);
            TopSolidHost.Pdm.GetConstituents(folders.Single(f => TopSolidHost.Pdm.GetName(f) == "Mills"), out var updated, out _);
            TopSolidHost.Pdm.GetConstituents(updated.Single(), out _, out var documents);
            // A second tool with the same path joins the existing Updated folder, which
            // updated.Single() requires to be the only one, and the documents are listed in
            // creation order.
            Assert.Equal(new[] { id, TopSolidHost.Pdm.SearchDocumentByUniversalId(PdmObjectId.Empty, "Telvizo", "OTHER-MILL") }, documents);
        }

        [Fact]
        public void ReportsEveryToolsMessageWhenOneHasAnError()
        {
            var failed = Package.Tool("REPORTED-B", "1");
            failed.ErrorMessage = "no STEP file";
            var blank = Package.Tool("REPORTED-C", "1");
            blank.ErrorMessage = "";

            // The expected string splits on CRLF into three messages in tool order: A's empty one,
            // B's, and C's empty one.
            Assert.Equal("\r\nno STEP file\r\n", Package.Import(false, Package.Tool("REPORTED-A", "1"), failed, blank));
            // Without any error the result is empty, and the tool is still imported.
            Assert.Equal("", Package.Import(false, Package.Tool("REPORTED-D", "1")));
            Assert.False(Package.Document("REPORTED-D").IsEmpty);
        }

        [Fact]
        public void ReplacesOnlyTheSourceColours()
        {
            // An entry that cannot be read as a colour must not stop the import. It is removed in
            // finally because the settings are shared with every other test.
            Properties.Settings.Default.ColorReplace.Add("not a colour");
            try
            {
                var steps = new Dictionary<string, string> { ["RECOLOURED-TOOL.stp"] = Package.Step("white", 1, 1, 1, "red", 1, 0, 0) };
                Package.Import(false, steps, Package.Tool("RECOLOURED-TOOL", "1"));
            }
            finally
            {
                Properties.Settings.Default.ColorReplace.Remove("not a colour");
            }
            var doc = Package.Document("RECOLOURED-TOOL");
            Assert.Equal(Sand, TopSolidHost.Elements.GetColor(Package.Named(doc, "white")));
            Assert.Equal(new Color(255, 0, 0), TopSolidHost.Elements.GetColor(Package.Named(doc, "red")));
        }

        /// <summary>
        /// No document carries this uid, so ImplementFunction is expected to throw
        /// FunctionNotFoundException.
        /// </summary>
        [FunctionUid("$Test.Functions", "Unknown")]
        public class UnknownFunction : TopSolidFunction
        {
        }

        // Its uid names a tool's document, which provides no function.
        [FunctionUid("Telvizo", "HOST-TOOL")]
        public class ToolDocumentFunction : TopSolidFunction
        {
        }

        [Fact]
        public void LeavesAloneWhatThePackageLacks()
        {
            // A tool listed only in a tools.txt among the files, with no tool passed to Import, is
            // expected to create no document.
            var loose = new Dictionary<string, string> { ["tools.txt"] = Package.Json(Package.Tool("LOOSE-TOOL", "1")), ["LOOSE-TOOL.stp"] = Package.Step("white", 1, 1, 1) };
            Assert.Equal("", Package.Import(false, loose));
            Assert.True(Package.Document("LOOSE-TOOL").IsEmpty);

            var unnamed = Package.Tool("UNNAMED-TOOL", "1");
            unnamed.Assigned3DFile = null;
            // MISSING-TOOL has no STEP file in the empty dictionary and UNNAMED-TOOL names none,
            // so neither gets a document.
            Package.Import(false, new Dictionary<string, string>(), Package.Tool("MISSING-TOOL", "1"), unnamed);
            Assert.True(Package.Document("MISSING-TOOL").IsEmpty);
            Assert.True(Package.Document("UNNAMED-TOOL").IsEmpty);

            Package.Import(false, Package.Tool("HOST-TOOL", "1"));
            var doc = Package.Document("HOST-TOOL");
            Assert.Throws<FunctionNotFoundException>(() => FillPublishing.ImplementFunction(new UnknownFunction(), doc, 1));
            // HOST-TOOL's document exists but has no publishings list, so ProvideFunction returns
            // an empty id and FunctionNotProvidedException is expected.
            Assert.Throws<FunctionNotProvidedException>(() => FillPublishing.ImplementFunction(new ToolDocumentFunction(), doc, 1));
        }
    }
}
