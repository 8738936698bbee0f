// Stand-in for the CAD host's automation API (not the host's own code): the in-memory PDM, its
// documents and their elements, kept for the life of the process. The system function library is
// read from Functions.txt, one function document per line.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TopSolid.Kernel.Automating
{
    internal enum PdmKind { Project, Folder, Document }

    internal sealed class PdmObject
    {
        internal PdmKind Kind;
        internal string Name = string.Empty;
        internal PdmObjectId Parent;
        internal PdmObjectState State;
        internal readonly Dictionary<string, string> UniversalIds = new Dictionary<string, string>();
        // Set on the system function documents only: the names of the publishings a function provides.
        internal string[] Publishings;
    }

    internal sealed class Element
    {
        internal ElementId Id;
        internal string TypeFullName;
        internal string Name = string.Empty;
        internal bool Deletable;
        internal Color? Color;
        internal string Text;
        // The provided function a publishing belongs to.
        internal ElementId Owner;
    }

    /// <summary>
    /// What a planar sketch holds: vertices with their points, fixed items, line segments as
    /// their start and end vertices, profiles as their segments, building operations and revolved
    /// silhouettes.
    /// </summary>
    public sealed class Sketch
    {
        public Dictionary<ElementItemId, Point2D> Vertices { get; } = new Dictionary<ElementItemId, Point2D>();
        public HashSet<ElementItemId> FixedItems { get; } = new HashSet<ElementItemId>();
        public Dictionary<ElementItemId, ElementItemId[]> LineSegments { get; } = new Dictionary<ElementItemId, ElementItemId[]>();
        public List<List<ElementItemId>> Profiles { get; } = new List<List<ElementItemId>>();
        public int BuildingOperations { get; internal set; }
        public List<(SmartShape Shape, SmartAxis3D Axis)> RevolvedSilhouettes { get; } = new List<(SmartShape, SmartAxis3D)>();
    }

    internal static class Model
    {
        internal const string ShapeType = "TopSolid.Kernel.DB.D3.Shapes.ShapeEntity";
        internal const string SketchType = "TopSolid.Kernel.DB.D3.Sketches.Planar.PlanarSketchEntity";
        internal const string TextParameterType = "TopSolid.Kernel.DB.Parameters.TextParameterEntity";
        internal const string FunctionType = "TopSolid.Kernel.DB.Functions.ProvidedFunctionCreation";
        internal const string PublishingType = "Publishing";

        internal static readonly Dictionary<int, PdmObject> Objects = new Dictionary<int, PdmObject>();
        internal static readonly List<Element> Elements = new List<Element>();
        private static int lastId;

        static Model()
        {
            using (var reader = new StreamReader(typeof(Model).Assembly.GetManifestResourceStream("Functions.txt")))
            {
                foreach (var line in reader.ReadToEnd().Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")))
                {
                    var fields = line.Split(';');
                    var function = new PdmObject { Kind = PdmKind.Document, Name = fields[1], Publishings = fields[2].Split(',') };
                    function.UniversalIds[fields[0]] = fields[1];
                    Add(function);
                }
            }
        }

        internal static int NextId() => ++lastId;

        internal static PdmObjectId Add(PdmObject pdmObject)
        {
            var id = NextId();
            Objects[id] = pdmObject;
            return new PdmObjectId(id);
        }

        internal static Element AddElement(DocumentId document, string typeFullName, string name, bool deletable)
        {
            var element = new Element { Id = new ElementId(document, NextId()), TypeFullName = typeFullName, Name = name, Deletable = deletable };
            Elements.Add(element);
            return element;
        }

        internal static Element Get(ElementId id) => Elements.First(element => element.Id.Equals(id));

        internal static IEnumerable<Element> Of(DocumentId document) => Elements.Where(element => element.Id.DocumentId.Equals(document));

        internal static bool IsInside(PdmObjectId id, PdmObjectId container) =>
            !id.IsEmpty && (id.Equals(container) || IsInside(Objects[id.Id].Parent, container));
    }
}
