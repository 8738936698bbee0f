/*
 * These tests check that a TopSolidTool holding several kinds of tool function keeps each derived
 * type and its values through Package.Json and back through DataContractJsonSerializer. They also
 * check the distance and length helpers on points, lines and arcs.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using Xunit;

namespace PelraNia.Tests
{
    public class ContractTests
    {
        [Fact]
        public void ToolListKeepsItsTypesAndValuesThroughJson()
        {
            var profile = new ProfileElement();
            profile.E.Add(new Line(new PointIn2D(0, 0), new PointIn2D(4, 0)));
            profile.E.Add(new Arc(2, new PointIn2D(4, 0), new PointIn2D(0, 0)) { C = new PointIn2D(2, 0), ClockWise = true });
            var colours = new TopSolidMultipleShapesByColors();
            colours.C.Add(new TopSolidColor { R = 1, G = 2, B = 3 });
            var tool = new TopSolidTool { ToolId = "JSON-TOOL", Revision = "7", PathInLibrary = @"A\B" };
            tool.ToolFunctions.Add(new SpottingDrill { TipAngle = new Angle(90), CuttingToolMaterialCategory = new CuttingMaterialCategory(2) });
            tool.ToolFunctions.Add(new SpecialMill { RevolutionProfile = profile });
            tool.ToolFunctions.Add(new CuttingShape { Shape = new TopSolidShapeByName { Name = "edge" } });
            tool.ToolFunctions.Add(new CuttingShapesByColors { C = colours });

            var json = Package.Json(tool);
            // The "__type" hint is what lets DataContractJsonSerializer rebuild each entry of
            // ToolFunctions as its own derived class rather than the base type.
            Assert.Contains("\"__type\":\"SpottingDrill:#PelraNia\"", json);
            var read = (ToolList)new DataContractJsonSerializer(typeof(ToolList)).ReadObject(new MemoryStream(Encoding.UTF8.GetBytes(json)));

            var back = read.ToolsList.Single();
            Assert.Equal(("JSON-TOOL", "7", @"A\B"), (back.ToolId, back.Revision, back.PathInLibrary));
            // The functions must come back in the order they were added, since the checks below
            // index them by position.
            Assert.Equal(new[] { typeof(SpottingDrill), typeof(SpecialMill), typeof(CuttingShape), typeof(CuttingShapesByColors) }, back.ToolFunctions.Select(f => f.GetType()));
            var drill = (SpottingDrill)back.ToolFunctions[0];
            Assert.Equal((90.0, 2), (drill.TipAngle.Value, drill.CuttingToolMaterialCategory.Value));
            var arc = (Arc)((SpecialMill)back.ToolFunctions[1]).RevolutionProfile.E[1];
            Assert.Equal((2.0, 2.0, true), (arc.R, arc.C.X, arc.ClockWise));
            // The line runs from (0,0) to (4,0), so its length is 4.
            Assert.Equal(4, ((SpecialMill)back.ToolFunctions[1]).RevolutionProfile.E[0].Length);
            Assert.Equal("edge", ((TopSolidShapeByName)((CuttingShape)back.ToolFunctions[2]).Shape).Name);
            Assert.Equal(3, ((CuttingShapesByColors)back.ToolFunctions[3]).C.C.Single().B);
        }

        [Fact]
        public void MeasuresPointsAndEdges()
        {
            // From (1,1) to (4,5) the offsets are 3 and 4, so the distance is the 3-4-5
            // hypotenuse, 5.
            Assert.Equal(5, new PointIn2D(1, 1).DistanceFrom(new PointIn2D(4, 5)));
            Assert.Throws<ArgumentNullException>(() => new PointIn2D(0, 0).DistanceFrom(null));
            Assert.Equal("X=2 Y=-3", new PointIn2D(2, -3).ToString());
            Assert.Equal(5, new Line(new PointIn2D(1, 1), new PointIn2D(4, 5)).Length);
            // A line's Length is its endpoint distance, while this arc's Length is expected to be
            // 0.
            Assert.Equal(0, new Arc(2, new PointIn2D(0, 0), new PointIn2D(4, 0)).Length);
        }
    }
}
