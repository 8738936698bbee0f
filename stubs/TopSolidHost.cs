// Stand-in for the CAD host's automation API (not the host's own code): the members PelraNia calls,
// acting on the in-memory model of Model.cs. Where no member returns what a test must check, the
// value is kept in a plain public property (IsConnected, LifeCycleMainStates, PublishingDefinitions,
// Sketches).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace TopSolid.Kernel.Automating
{
    /// <summary>
    /// Connect and Disconnect only flip a flag, with no host process to reach, while
    /// StartModification always returns true and EndModification does nothing. The importer list is
    /// fixed to three file types. IncludeWithOptions ignores the importer and the options, builds
    /// no geometry and makes only one named, coloured shape for each COLOUR_RGB record, unlike the
    /// host, which imports the file's solids. All state lives in static members shared by every
    /// test in the process, so a document, sketch or publishing definition stays until it is
    /// deleted.
    /// </summary>
    public static class TopSolidHost
    {
        public static bool IsConnected { get; private set; }

        public static void Connect() => IsConnected = true;

        public static void Disconnect() => IsConnected = false;

        public static class Application
        {
            // The host's importers: a file type and its extensions.
            private static readonly string[][] importers =
            {
                new[] { "IGES", ".igs", ".iges" },
                new[] { "STEP", ".stp", ".step" },
                new[] { "Parasolid", ".x_t", ".x_b" }
            };

            public static int ImporterCount => importers.Length;

            public static void GetImporterFileType(int index, out string fileType, out string[] fileExtensions)
            {
                fileType = importers[index][0];
                fileExtensions = importers[index].Skip(1).ToArray();
            }

            public static bool StartModification(string name, bool isUndoable) => true;

            public static void EndModification(bool validate, bool useDesign)
            {
            }
        }

        public static class Pdm
        {
            public static Dictionary<PdmObjectId, PdmLifeCycleMainState> LifeCycleMainStates { get; } = new Dictionary<PdmObjectId, PdmLifeCycleMainState>();

            public static List<PdmObjectId> SearchProjectByName(string name) =>
                Model.Objects.Where(o => o.Value.Kind == PdmKind.Project && o.Value.Name == name).Select(o => new PdmObjectId(o.Key)).ToList();

            public static PdmObjectState GetState(PdmObjectId id) => Model.Objects[id.Id].State;

            public static string GetName(PdmObjectId id) => Model.Objects[id.Id].Name;

            public static PdmObjectId CreateProject(string name, bool isLibrary) => Model.Add(new PdmObject { Kind = PdmKind.Project, Name = name });

            public static PdmObjectId CreateFolder(PdmObjectId parent, string name) => Model.Add(new PdmObject { Kind = PdmKind.Folder, Name = name, Parent = parent });

            public static void GetConstituents(PdmObjectId id, out List<PdmObjectId> folders, out List<PdmObjectId> documents)
            {
                var children = Model.Objects.Where(o => o.Value.Parent.Equals(id)).ToList();
                folders = children.Where(o => o.Value.Kind == PdmKind.Folder).Select(o => new PdmObjectId(o.Key)).ToList();
                documents = children.Where(o => o.Value.Kind == PdmKind.Document).Select(o => new PdmObjectId(o.Key)).ToList();
            }

            /// <summary>
            /// A new part document holds the system text parameters, which cannot be deleted.
            /// </summary>
            public static PdmObjectId CreateDocument(PdmObjectId folder, string extension, bool useDefaultTemplate)
            {
                var id = Model.Add(new PdmObject { Kind = PdmKind.Document, Parent = folder });
                foreach (var name in Parameters.SystemParameterNames)
                {
                    Model.AddElement(new DocumentId(id.Id), Model.TextParameterType, name, false);
                }
                LifeCycleMainStates[id] = PdmLifeCycleMainState.WorkInProgress;
                return id;
            }

            // Looks within the given project or folder, or everywhere when it is empty.
            public static PdmObjectId SearchDocumentByUniversalId(PdmObjectId within, string domain, string universalId) =>
                Model.Objects.Where(o => o.Value.Kind == PdmKind.Document && o.Value.UniversalIds.TryGetValue(domain, out var value) && value == universalId)
                    .Select(o => new PdmObjectId(o.Key))
                    .FirstOrDefault(id => within.IsEmpty || Model.IsInside(id, within));

            public static void CheckIn(PdmObjectId id, bool validateLocalModifications) => Model.Objects[id.Id].State = PdmObjectState.CheckedIn;

            public static void SetLifeCycleMainState(PdmObjectId id, PdmLifeCycleMainState state) => LifeCycleMainStates[id] = state;
        }

        public static class Documents
        {
            private static readonly Regex colour = new Regex(@"COLOUR_RGB\s*\(\s*'([^']*)'\s*,\s*([-+.\dEe]+)\s*,\s*([-+.\dEe]+)\s*,\s*([-+.\dEe]+)\s*\)");

            public static DocumentId GetDocument(PdmObjectId id) => new DocumentId(id.Id);

            public static void SetName(DocumentId document, string name) => Model.Objects[document.Id].Name = name;

            public static void SetUniversalId(DocumentId document, string domain, string universalId) => Model.Objects[document.Id].UniversalIds[domain] = universalId;

            // Documents live in memory: there is nothing to open, mark, save or close.
            public static void Open(ref DocumentId document)
            {
            }

            public static void EnsureIsDirty(ref DocumentId document)
            {
            }

            public static void Save(DocumentId document)
            {
            }

            public static void Close(DocumentId document, bool saveModifications, bool waitForAllRelatedTasksToBeFinished)
            {
            }

            /// <summary>
            /// Reads the STEP file as text: each COLOUR_RGB('label',r,g,b) record, with components
            /// from 0 to 1, becomes one shape named label in that colour.
            /// </summary>
            public static void IncludeWithOptions(int importer, List<KeyValue> options, string fileName, DocumentId document, out List<string> warnings, out List<DocumentId> generatedDocuments)
            {
                byte Component(Group group) => (byte)Math.Round(double.Parse(group.Value, CultureInfo.InvariantCulture) * 255);

                foreach (Match record in colour.Matches(File.ReadAllText(fileName)))
                {
                    Model.AddElement(document, Model.ShapeType, record.Groups[1].Value, true).Color =
                        new Color(Component(record.Groups[2]), Component(record.Groups[3]), Component(record.Groups[4]));
                }
                warnings = new List<string>();
                generatedDocuments = new List<DocumentId>();
            }
        }

        public static class Elements
        {
            public static List<ElementId> GetElements(DocumentId document) => Model.Of(document).Select(element => element.Id).ToList();

            public static string GetTypeFullName(ElementId id) => Model.Get(id).TypeFullName;

            public static bool IsDeletable(ElementId id) => Model.Get(id).Deletable;

            // A provided function goes with its publishings.
            public static void DeleteSeveral(List<ElementId> ids)
            {
                foreach (var element in Model.Elements.Where(e => ids.Contains(e.Id) || ids.Contains(e.Owner)).ToList())
                {
                    Model.Elements.Remove(element);
                    Entities.PublishingDefinitions.Remove(element.Id);
                    Sketches2D.Sketches.Remove(element.Id);
                }
            }

            public static bool HasName(ElementId id) => Model.Get(id).Name.Length > 0;

            public static string GetName(ElementId id) => Model.Get(id).Name;

            public static void SetName(ElementId id, string name) => Model.Get(id).Name = name;

            public static bool HasColor(ElementId id) => Model.Get(id).Color.HasValue;

            public static Color GetColor(ElementId id) => Model.Get(id).Color.Value;

            public static void SetColor(ElementId id, Color color) => Model.Get(id).Color = color;
        }

        public static class Parameters
        {
            internal static readonly string[] SystemParameterNames = { "Description", "Part Number", "Manufacturer", "Manufacturer Part Number", "Code", "Comment" };

            private static ElementId SystemParameter(DocumentId document, string name) =>
                Model.Of(document).First(element => !element.Deletable && element.TypeFullName == Model.TextParameterType && element.Name == name).Id;

            public static ElementId GetDescriptionParameter(DocumentId document) => SystemParameter(document, "Description");

            public static ElementId GetPartNumberParameter(DocumentId document) => SystemParameter(document, "Part Number");

            public static ElementId GetManufacturerParameter(DocumentId document) => SystemParameter(document, "Manufacturer");

            public static ElementId GetManufacturerPartNumberParameter(DocumentId document) => SystemParameter(document, "Manufacturer Part Number");

            public static ElementId GetCodeParameter(DocumentId document) => SystemParameter(document, "Code");

            public static ElementId GetCommentParameter(DocumentId document) => SystemParameter(document, "Comment");

            public static List<ElementId> GetParameters(DocumentId document) =>
                Model.Of(document).Where(element => element.TypeFullName == Model.TextParameterType).Select(element => element.Id).ToList();

            public static ElementId CreateTextParameter(DocumentId document, string value)
            {
                var parameter = Model.AddElement(document, Model.TextParameterType, string.Empty, true);
                parameter.Text = value;
                return parameter.Id;
            }

            public static string GetTextValue(ElementId id) => Model.Get(id).Text;

            public static void SetTextValue(ElementId id, string value) => Model.Get(id).Text = value;

            public static void SetIntegerPublishingDefinition(ElementId publishing, SmartInteger value) => Entities.PublishingDefinitions[publishing] = value;

            public static void SetBooleanPublishingDefinition(ElementId publishing, SmartBoolean value) => Entities.PublishingDefinitions[publishing] = value;

            public static void SetTextPublishingDefinition(ElementId publishing, SmartText value) => Entities.PublishingDefinitions[publishing] = value;

            public static void SetEnumerationPublishingDefinition(ElementId publishing, SmartEnumeration value) => Entities.PublishingDefinitions[publishing] = value;

            public static void SetRealPublishingDefinition(ElementId publishing, SmartReal value) => Entities.PublishingDefinitions[publishing] = value;
        }

        public static class Geometries2D
        {
            public static void SetPointPublishingDefinition(ElementId publishing, SmartPoint2D value) => Entities.PublishingDefinitions[publishing] = value;
        }

        public static class Geometries3D
        {
            public static void SetPointPublishingDefinition(ElementId publishing, SmartPoint3D value) => Entities.PublishingDefinitions[publishing] = value;

            public static void SetAxisPublishingDefinition(ElementId publishing, SmartAxis3D value) => Entities.PublishingDefinitions[publishing] = value;

            public static void SetPlanePublishingDefinition(ElementId publishing, SmartPlane3D value) => Entities.PublishingDefinitions[publishing] = value;

            public static void SetFramePublishingDefinition(ElementId publishing, SmartFrame3D value) => Entities.PublishingDefinitions[publishing] = value;

            public static void SetSectionPublishingDefinition(ElementId publishing, SmartSection3D value) => Entities.PublishingDefinitions[publishing] = value;
        }

        public static class Shapes
        {
            public static void SetShapePublishingDefinition(ElementId publishing, SmartShape value) => Entities.PublishingDefinitions[publishing] = value;
        }

        public static class Entities
        {
            public static Dictionary<ElementId, object> PublishingDefinitions { get; } = new Dictionary<ElementId, object>();

            /// <summary>
            /// Adds a function of the given name with one publishing for each publishing of the
            /// function document; an empty id when that document provides no function.
            /// </summary>
            public static ElementId ProvideFunction(DocumentId document, DocumentId functionDocument, string name)
            {
                var publishings = Model.Objects[functionDocument.Id].Publishings;
                if (publishings == null)
                {
                    return new ElementId();
                }
                var function = Model.AddElement(document, Model.FunctionType, name, true);
                foreach (var publishing in publishings)
                {
                    Model.AddElement(document, Model.PublishingType, publishing, false).Owner = function.Id;
                }
                return function.Id;
            }

            public static List<ElementId> GetFunctionPublishings(ElementId function) =>
                Model.Elements.Where(element => element.Owner.Equals(function)).Select(element => element.Id).ToList();
        }

        public static class Sketches2D
        {
            public static Dictionary<ElementId, Sketch> Sketches { get; } = new Dictionary<ElementId, Sketch>();
            private static Sketch modified;

            public static ElementId CreateSketchIn3D(DocumentId document, SmartPlane3D plane, SmartPoint3D origin, bool isFixed, SmartDirection3D xDirection)
            {
                var sketch = Model.AddElement(document, Model.SketchType, string.Empty, true).Id;
                Sketches[sketch] = new Sketch();
                return sketch;
            }

            public static void StartModification(ElementId sketch) => modified = Sketches[sketch];

            public static void EndModification() => modified = null;

            public static ElementItemId CreateVertex(Point2D point)
            {
                var vertex = new ElementItemId(Model.NextId());
                modified.Vertices[vertex] = point;
                return vertex;
            }

            public static void FixItem(ElementItemId item) => modified.FixedItems.Add(item);

            public static ElementItemId CreateLineSegment(ElementItemId start, ElementItemId end)
            {
                var segment = new ElementItemId(Model.NextId());
                modified.LineSegments[segment] = new[] { start, end };
                return segment;
            }

            public static void CreateProfile(List<ElementItemId> segments) => modified.Profiles.Add(segments);

            public static void CreateBuildingOperation(ElementId sketch) => Sketches[sketch].BuildingOperations++;

            public static void CreateRevolvedSilhouette(SmartShape shape, SmartAxis3D axis, bool isClosed) => modified.RevolvedSilhouettes.Add((shape, axis));
        }
    }
}
