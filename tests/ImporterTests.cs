using System;
using System.Collections.Generic;
using System.Linq;
using TopSolid.Kernel.Automating;
using Xunit;

namespace PelraNia.Tests
{
    public class ImporterTests
    {
        private static readonly Color White = new Color(255, 255, 255);
        private static readonly Color Sand = new Color(192, 178, 134);

        [Fact]
        public void ImportsNewToolsIntoTheLibrary()
        {
            var drill = Package.Tool("J3-DRILL", "A", new TwistDrill { CuttingDiameter = new Length(12), TipAngle = new Angle(118), CuttingEdgeOrigin = Package.Frame() });
            drill.PathInLibrary = @"Drills\HSS";
            drill.Designation = "Twist drill 12";
            drill.Manufacturer = "Vendor";
            drill.ManufacturerDesignation = "VD-12";
            drill.PartNumber = "PN-12";
            drill.Code = "C12";
            drill.Comment = "HSS";
            var mill = Package.Tool("J3-MILL", "B", new SpecialMill { RevolutionProfile = Package.Profile(0, 0, 10, 0, 10, 20, 0, 20) });
            var steps = new Dictionary<string, string>
            {
                ["J3-DRILL.stp"] = Package.Step("body", 1, 1, 1, "tip", 0.5, 0.5, 0.5),
                ["J3-MILL.stp"] = Package.Step("body", 1, 1, 1)
            };

            Assert.Equal("", Package.Import(false, steps, drill, mill));

            var library = TopSolidHost.Pdm.SearchProjectByName("Telvizo Library").Single();
            TopSolidHost.Pdm.GetConstituents(library, out var folders, out var rootDocuments);
            TopSolidHost.Pdm.GetConstituents(folders.Single(f => TopSolidHost.Pdm.GetName(f) == "Drills"), out var hss, out _);
            TopSolidHost.Pdm.GetConstituents(hss.Single(f => TopSolidHost.Pdm.GetName(f) == "HSS"), out _, out var hssDocuments);
            var drillId = TopSolidHost.Pdm.SearchDocumentByUniversalId(library, "Telvizo", "J3-DRILL");
            Assert.Contains(drillId, hssDocuments);
            Assert.Contains(TopSolidHost.Pdm.SearchDocumentByUniversalId(library, "Telvizo", "J3-MILL"), rootDocuments);

            var doc = TopSolidHost.Documents.GetDocument(drillId);
            Assert.Equal("J3-DRILL", TopSolidHost.Pdm.GetName(drillId));
            Assert.Equal(new[] { "Twist drill 12", "PN-12", "Vendor", "VD-12", "C12", "HSS" }, new[]
            {
                TopSolidHost.Parameters.GetDescriptionParameter(doc), TopSolidHost.Parameters.GetPartNumberParameter(doc),
                TopSolidHost.Parameters.GetManufacturerParameter(doc), TopSolidHost.Parameters.GetManufacturerPartNumberParameter(doc),
                TopSolidHost.Parameters.GetCodeParameter(doc), TopSolidHost.Parameters.GetCommentParameter(doc)
            }.Select(TopSolidHost.Parameters.GetTextValue));
            Assert.Equal("A", TopSolidHost.Parameters.GetTextValue(Package.Named(doc, "Tool_Revision")));

            Assert.Equal(0.012, ((SmartReal)Package.Published(doc, "TwistDrill 1", "Cutting Diameter")).Value, 9);
            Assert.Equal(118 * Math.PI / 180, ((SmartReal)Package.Published(doc, "TwistDrill 1", "Tip Angle")).Value, 9);
            Assert.Equal(0.1, ((SmartFrame3D)Package.Published(doc, "TwistDrill 1", "Cutting Edge Origin")).Value.Origin.Z, 9);
            Assert.Equal(Sand, TopSolidHost.Elements.GetColor(Package.Named(doc, "body")));
            Assert.Equal(new Color(76, 56, 43), TopSolidHost.Elements.GetColor(Package.Named(doc, "tip")));
            Assert.Equal(PdmObjectState.CheckedIn, TopSolidHost.Pdm.GetState(drillId));
            Assert.Equal(PdmLifeCycleMainState.Validated, TopSolidHost.Pdm.LifeCycleMainStates[drillId]);

            var millDoc = Package.Document("J3-MILL");
            var section = (SmartSection3D)Package.Published(millDoc, "SpecialMill 1", "Revolution Profile");
            Assert.Equal(4, TopSolidHost.Sketches2D.Sketches[section.Value].LineSegments.Count);
            Assert.Equal(Sand, TopSolidHost.Elements.GetColor(Package.Named(millDoc, "body")));
            Assert.False(TopSolidHost.IsConnected);
        }
    }
}
