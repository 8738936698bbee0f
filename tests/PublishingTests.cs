/*
 * Checks how imported tool functions turn into typed publishings in the tool document. Each test
 * builds a tool, imports it with STEP colours, then reads publishings by function name and
 * publishing name. A function name is the class name plus its position in the tool's function
 * list, with _n added when one function yields several shapes. Later steps call
 * FillPublishing.ImplementFunction on the same document with a new index, to cover value kinds and
 * cases that the package classes do not produce.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TopSolid.Kernel.Automating;
using Xunit;

namespace PelraNia.Tests
{
    public class PublishingTests
    {
        // Values of kinds that no package class carries, under the publishings of system functions.
        [FunctionUid("$TopSolid.Cam.NC.Functions", "ToolOffset")]
        public class PlanarOffset : TopSolidFunction
        {
            /// <summary>
            /// This is a PointIn2D where ToolOffset carries a PointIn3D, so the publishing must
            /// come out as a 2D point.
            /// </summary>
            public PointIn2D PointCompensation { get; set; }
            /// <summary>
            /// This is an Axis with its own origin, where ToolOffset uses a bare Direction.
            /// </summary>
            public Axis PlungeDirection { get; set; }
        }

        [FunctionUid("$TopSolid.Cam.NC.Functions.Tools.Cutters.Drills", "SpottingDrill")]
        public class NumberedDrill : TopSolidFunction
        {
            /// <summary>
            /// This is a plain IntegerValue, and the test expects it to be published as an
            /// enumeration anyway.
            /// </summary>
            public IntegerValue CuttingToolMaterialCategory { get; set; }
        }

        [Fact]
        public void PublishesEachValueKindConverted()
        {
            var drill = new TwistDrill
            {
                CuttingEdgeOrigin = new Frame { O = new PointIn3D(10, 20, 30), XD = new Direction(1, 1, 0), YD = new Direction(0, 1, 1) },
                CoolantNozzle = new BooleanValue(true),
                CuttingToolMaterialCategory = new CuttingMaterialCategory(3),
                NumberOfToolTeeth = new IntegerValue(2),
                CuttingDiameter = new Length(8),
                TipAngle = new Angle(90)
            };
            var offset = new ToolOffset
            {
                PointCompensation = new PointIn3D(1, 2, 3),
                PlaneCompensation = new Plane { P = new PointIn3D(0, 0, 5), VX = new Direction(1, 0, 0), VY = new Direction(0, 1, 0) },
                PlungeDirection = new Direction(0, 0, -1),
                OffsetDescription = new TextValue("tip")
            };
            // The functions are numbered in order: TwistDrill 1, ToolOffset 2, CuttingShape 3,
            // CollisionAnalysisShape 4, CuttingShape 5 and CollisionAnalysisShape 6. Shape 3
            // matches by red and shape 4 by the name holder. Shapes 5 and 6 (green, and the name
            // missing) match nothing in the STEP.
            var tool = Package.Tool("VALUES-TOOL", "1", drill, offset,
                new CuttingShape { Shape = new TopSolidShapeByColor { R = 255 } },
                new CollisionAnalysisShape { Shape = new TopSolidShapeByName { Name = "holder" } },
                new CuttingShape { Shape = new TopSolidShapeByColor { G = 255 } },
                new CollisionAnalysisShape { Shape = new TopSolidShapeByName { Name = "missing" } });
            // STEP colours are fractions from 0 to 1, and a colour byte of 255 matches 1, so R =
            // 255 finds body.
            Package.Import(false, new Dictionary<string, string> { ["VALUES-TOOL.stp"] = Package.Step("body", 1, 0, 0, "holder", 0, 0, 1) }, tool);
            var doc = Package.Document("VALUES-TOOL");
            object Published(string function, string publishing) => Package.Published(doc, function, publishing);

            var frame = ((SmartFrame3D)Published("TwistDrill 1", "Cutting Edge Origin")).Value;
            // Coordinates are divided by 1000 (10 becomes 0.01). ZDirection is XD × YD,
            // unnormalised: (1,1,0) × (0,1,1) = (1·1−0·1, 0·0−1·1, 1·1−1·0) = (1,−1,1).
            Assert.Equal(new[] { 0.01, 0.02, 0.03, 1, -1, 1 }, new[] { frame.Origin.X, frame.Origin.Y, frame.Origin.Z, frame.ZDirection.X, frame.ZDirection.Y, frame.ZDirection.Z });
            Assert.True(((SmartBoolean)Published("TwistDrill 1", "Coolant Nozzle")).Value);
            var category = (SmartEnumeration)Published("TwistDrill 1", "Cutting Tool Material Category");
            // The material category is published as an enumeration holding 3 under a fixed
            // enumeration id.
            Assert.Equal((new Guid("b50e5d21-e504-4a4f-8c60-727fb2a151d0"), 3), (category.Enumeration, category.Value));
            Assert.Equal(2, ((SmartInteger)Published("TwistDrill 1", "Number Of Tool Teeth")).Value);
            var diameter = (SmartReal)Published("TwistDrill 1", "Cutting Diameter");
            // A length is divided by 1000 as well, so 8 becomes 0.008.
            Assert.Equal((UnitType.Length, 0.008), (diameter.UnitType, diameter.Value));
            var angle = (SmartReal)Published("TwistDrill 1", "Tip Angle");
            Assert.Equal(UnitType.Angle, angle.UnitType);
            // 90 degrees becomes π/2 radians, compared to 12 decimal places because the conversion
            // is not exact.
            Assert.Equal(Math.PI / 2, angle.Value, 12);
            // Depth Drilling was never set on the drill, so its publishing stays without a value.
            Assert.Null(Published("TwistDrill 1", "Depth Drilling"));

            var point = ((SmartPoint3D)Published("ToolOffset 2", "Point Compensation")).Value;
            Assert.Equal(new[] { 0.001, 0.002, 0.003 }, new[] { point.X, point.Y, point.Z });
            var plane = ((SmartPlane3D)Published("ToolOffset 2", "Plane Compensation")).Value;
            Assert.Equal(new[] { 0.005, 1, 1 }, new[] { plane.Origin.Z, plane.XDirection.X, plane.YDirection.Y });
            var plunge = ((SmartAxis3D)Published("ToolOffset 2", "Plunge Direction")).Value;
            // A bare Direction is published as an axis whose origin is zero.
            Assert.Equal(new[] { 0, 0, 0, -1.0 }, new[] { plunge.Origin.X, plunge.Origin.Y, plunge.Origin.Z, plunge.Direction.Z });
            Assert.Equal("tip", ((SmartText)Published("ToolOffset 2", "Offset Description")).Value);
            Assert.Equal(Package.Named(doc, "body"), ((SmartShape)Published("CuttingShape 3", "Shape")).Value);
            Assert.Equal(Package.Named(doc, "holder"), ((SmartShape)Published("CollisionAnalysisShape 4", "Shape")).Value);
            // An unmatched colour or name leaves the shape unset rather than failing the import.
            Assert.Null(Published("CuttingShape 5", "Shape"));
            Assert.Null(Published("CollisionAnalysisShape 6", "Shape"));

            // Index 7 follows the six package functions. The published name comes from the
            // FunctionUid name, so PlanarOffset appears as ToolOffset 7.
            FillPublishing.ImplementFunction(new PlanarOffset
            {
                PointCompensation = new PointIn2D(4, 6),
                PlungeDirection = new Axis { P = new PointIn3D(0, 0, 7), D = new Direction(0, 1, 0) }
            }, doc, 7);
            var point2D = ((SmartPoint2D)Published("ToolOffset 7", "Point Compensation")).Value;
            Assert.Equal(new[] { 0.004, 0.006 }, new[] { point2D.X, point2D.Y });
            var axis = ((SmartAxis3D)Published("ToolOffset 7", "Plunge Direction")).Value;
            // The axis origin is scaled like any point (7 becomes 0.007), while its direction is
            // kept as given.
            Assert.Equal(new[] { 0.007, 1 }, new[] { axis.Origin.Z, axis.Direction.Y });
            Assert.Null(Published("ToolOffset 7", "Offset 2D"));

            FillPublishing.ImplementFunction(new NumberedDrill { CuttingToolMaterialCategory = new IntegerValue(4) }, doc, 8);
            // An IntegerValue on the category publishing still becomes an enumeration with the
            // value 4.
            Assert.Equal(4, ((SmartEnumeration)Published("SpottingDrill 8", "Cutting Tool Material Category")).Value);
        }

        [Fact]
        public void SketchesAClosedProfileWithoutTinyEdges()
        {
            // The edge from (10,0) to (10.003,0) is 0.003 long. The test expects it to vanish and
            // the outline to become a rectangle 10 wide and 20 high.
            var mill = new SpecialMill { RevolutionProfile = Package.Profile(0, 0, 10, 0, 10.003, 0, 10, 20, 0, 20) };
            Package.Import(false, Package.Tool("PROFILE-MILL", "1", mill));

            var section = (SmartSection3D)Package.Published(Package.Document("PROFILE-MILL"), "SpecialMill 1", "Revolution Profile");
            var sketch = TopSolidHost.Sketches2D.Sketches[section.Value];
            var profile = sketch.Profiles.Single();
            var ends = profile.Select(segment => sketch.LineSegments[segment]).ToList();
            // The start vertex of each segment, in profile order, gives the four corners divided
            // by 1000.
            Assert.Equal(new[] { 0, 0, 0.01, 0, 0.01, 0.02, 0, 0.02 }, ends.SelectMany(e => new[] { sketch.Vertices[e[0]].X, sketch.Vertices[e[0]].Y }));
            // Each segment must end where the next one starts, with the last wrapping to the
            // first, so the profile is closed.
            for (int i = 0; i < ends.Count; i++)
            {
                Assert.Equal(ends[(i + 1) % ends.Count][0], ends[i][1]);
            }
            Assert.Equal(4, sketch.Vertices.Count);
            // Every vertex of the sketch must be among its fixed items.
            Assert.Subset(sketch.FixedItems, new HashSet<ElementItemId>(sketch.Vertices.Keys));
        }

        /// <summary>
        /// Bytes are read as R,G,B triples, and a trailing byte that does not complete a triple is
        /// dropped by the integer division.
        /// </summary>
        private static TopSolidMultipleShapesByColors Colours(params byte[] rgb) => new TopSolidMultipleShapesByColors
        {
            C = new Collection<TopSolidColor>(Enumerable.Range(0, rgb.Length / 3).Select(i => new TopSolidColor { R = rgb[3 * i], G = rgb[3 * i + 1], B = rgb[3 * i + 2] }).ToList())
        };

        [Fact]
        public void ProvidesOneFunctionPerShapeOfTheColours()
        {
            var plane = new Plane { P = new PointIn3D(0, 0, 0), VX = new Direction(1, 0, 0), VY = new Direction(0, 0, 1) };
            var axis = new Axis { P = new PointIn3D(0, 0, 0), D = new Direction(0, 0, 1) };
            var tool = Package.Tool("COLOURS-TOOL", "1",
                new CuttingShapesByColors { C = Colours(255, 0, 0, 0, 0, 255) },
                new CuttingRevolutionByShapeAndAxis { C = Colours(255, 0, 0), P = plane, A = axis },
                new CollisionAnalysisRevolutionByShapeAndAxis { C = Colours(0, 0, 255), P = plane, A = axis });
            // Edge and tip are red, shank is blue and body is green; no function asks for green,
            // so body is never used.
            var steps = new Dictionary<string, string> { ["COLOURS-TOOL.stp"] = Package.Step("edge", 1, 0, 0, "tip", 1, 0, 0, "shank", 0, 0, 1, "body", 0, 1, 0) };
            Package.Import(false, steps, tool);
            var doc = Package.Document("COLOURS-TOOL");
            ElementId Shape(string name) => Package.Named(doc, name);
            ElementId Section(string function, string publishing) => ((SmartSection3D)Package.Published(doc, function, publishing)).Value;

            // Red and blue give three shapes for function 1, and the _0, _1 and _2 suffixes follow
            // the matched shapes in order.
            Assert.Equal(new[] { "CuttingShape 1_0", "CuttingShape 1_1", "CuttingShape 1_2" }, Package.OfType(doc, "ProvidedFunctionCreation")
                .Select(TopSolidHost.Elements.GetName).Where(name => name.StartsWith("CuttingShape ")));
            Assert.Equal(new[] { Shape("edge"), Shape("tip"), Shape("shank") }, new[] { "1_0", "1_1", "1_2" }
                .Select(i => ((SmartShape)Package.Published(doc, "CuttingShape " + i, "Shape")).Value));

            // Function 2 (red) yields edge and tip, and function 3 (blue) yields shank; the
            // collision variant publishes under Revolute Section.
            var revolutions = new[] { Section("CuttingRevolutionShape 2_0", "Revolution Section"), Section("CuttingRevolutionShape 2_1", "Revolution Section"),
                Section("CollisionAnalysisRevolutionShape 3_0", "Revolute Section") }.Select(s => TopSolidHost.Sketches2D.Sketches[s]).ToList();
            Assert.Equal(new[] { Shape("edge"), Shape("tip"), Shape("shank") }, revolutions.Select(s => s.RevolvedSilhouettes.Single().Shape.Value));
            Assert.All(revolutions, s => Assert.Equal(1, s.BuildingOperations));
            // There is one sketch entity per revolution, three in all, each built in a single
            // operation.
            Assert.Equal(3, Package.OfType(doc, "PlanarSketchEntity").Count);

            // A coloured element that is no shape is left out.
            TopSolidHost.Elements.SetColor(Package.Named(doc, "Tool_Revision"), new Color(255, 0, 0));
            // Only edge and tip are red shapes, so the red Tool_Revision element must not add a
            // third CuttingShape 9_ function.
            FillPublishing.ImplementFunction(new CuttingShapesByColors { C = Colours(255, 0, 0) }, doc, 9);
            Assert.Equal(2, Package.OfType(doc, "ProvidedFunctionCreation").Count(f => TopSolidHost.Elements.GetName(f).StartsWith("CuttingShape 9_")));
        }
    }
}
