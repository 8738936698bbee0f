/*
 * Builds vendor packages for the import tests and reads back what the import created through the
 * static TopSolidHost. Import writes tools.json (only when tools are given) and any named text
 * files into a fresh temporary folder, zips it and passes the ZIP path and the force flag to
 * ToolImporter.ImportFile. Tool, Step, Json and Profile produce those inputs. After import,
 * Document finds a tool's document, and OfType, Named and Published read elements and publishing
 * values from it. Because every test shares that static state, the assembly attribute runs tests
 * one at a time.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using TopSolid.Kernel.Automating;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PelraNia.Tests
{
    /// <summary>
    /// Writes a vendor package (the tool list as JSON and each tool's STEP text) into a ZIP, imports it
    /// through the program's ToolImporter, and reads the results back from the host's stand-in.
    /// </summary>
    internal static class Package
    {
        internal static string Import(bool force, Dictionary<string, string> files, params TopSolidTool[] tools)
        {
            // A random name under the temp path keeps the folder and its .zip sibling unique for
            // each call.
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            // With no tools, no tools.json is written, so a package can be built from the given
            // files alone.
            if (tools.Length > 0)
            {
                File.WriteAllText(Path.Combine(folder, "tools.json"), Json(tools));
            }
            foreach (var file in files)
            {
                File.WriteAllText(Path.Combine(folder, file.Key), file.Value);
            }
            // The archive is written beside the folder, at the folder path plus .zip, not inside
            // the folder it compresses.
            ZipFile.CreateFromDirectory(folder, folder + ".zip");
            // The finally block removes both folder and archive whether ImportFile returns or
            // throws, and any exception still reaches the test.
            try
            {
                return new ToolImporter().ImportFile(folder + ".zip", force);
            }
            finally
            {
                Directory.Delete(folder, true);
                File.Delete(folder + ".zip");
            }
        }

        // Each tool with a 3D file gets a STEP text of one white shape.
        internal static string Import(bool force, params TopSolidTool[] tools) =>
            Import(force, tools.Where(t => t.Assigned3DFile != null).ToDictionary(t => t.Assigned3DFile, t => Step("white", 1, 1, 1)), tools);

        internal static string Json(params TopSolidTool[] tools)
        {
            using (var json = new MemoryStream())
            {
                // Every package gets the ImportId "test", with the tools in the order given.
                new DataContractJsonSerializer(typeof(ToolList)).WriteObject(json, new ToolList { ImportId = "test", ToolsList = new Collection<TopSolidTool>(tools) });
                return Encoding.UTF8.GetString(json.ToArray());
            }
        }

        /// <summary>
        /// The name equals the id, and the 3D file is the id plus .stp, which is the key the tests
        /// and the shorter Import overload use for the STEP text.
        /// </summary>
        internal static TopSolidTool Tool(string toolId, string revision, params TopSolidFunction[] functions) => new TopSolidTool
        {
            ToolId = toolId,
            Revision = revision,
            Name = toolId,
            Assigned3DFile = toolId + ".stp",
            ToolFunctions = new Collection<TopSolidFunction>(functions)
        };

        // A STEP text with one COLOUR_RGB record per shape: label, then red, green and blue from 0 to 1.
        internal static string Step(params object[] shapes) =>
            "ISO-10303-21;\nDATA;\n" + string.Concat(Enumerable.Range(0, shapes.Length / 4).Select(i => FormattableString.Invariant(
                $"#{i + 1}=COLOUR_RGB('{shapes[4 * i]}',{shapes[4 * i + 1]},{shapes[4 * i + 2]},{shapes[4 * i + 3]});\n"))) + "ENDSEC;\n";

        /// <summary>
        /// The lookup is by universal id under PdmObjectId.Empty with the "Telvizo" key, so each
        /// tool id must map to one document.
        /// </summary>
        internal static DocumentId Document(string toolId) =>
            TopSolidHost.Documents.GetDocument(TopSolidHost.Pdm.SearchDocumentByUniversalId(PdmObjectId.Empty, "Telvizo", toolId));

        internal static List<ElementId> OfType(DocumentId document, string typeName) =>
            TopSolidHost.Elements.GetElements(document).Where(e => TopSolidHost.Elements.GetTypeFullName(e).EndsWith(typeName)).ToList();

        /// <summary>
        /// Single makes a missing or duplicated name fail the test instead of picking one element.
        /// </summary>
        internal static ElementId Named(DocumentId document, string name) =>
            TopSolidHost.Elements.GetElements(document).Single(e => TopSolidHost.Elements.GetName(e) == name);

        // The value published by the named publishing of a provided function, or null when unset.
        internal static object Published(DocumentId document, string function, string publishing)
        {
            var id = TopSolidHost.Entities.GetFunctionPublishings(Named(document, function)).Single(p => TopSolidHost.Elements.GetName(p) == publishing);
            // A publishing with no entry in PublishingDefinitions yields null, which the tests
            // assert for unset or unmatched values.
            return TopSolidHost.Entities.PublishingDefinitions.TryGetValue(id, out var value) ? value : null;
        }

        internal static ProfileElement Profile(params double[] xy)
        {
            // The sketch plane has its origin at zero and is spanned by the X and Z directions.
            var profile = new ProfileElement
            {
                P = new Plane { P = new PointIn3D(0, 0, 0), VX = new Direction(1, 0, 0), VY = new Direction(0, 0, 1) },
                O = new PointIn3D(0, 0, 0),
                VX = new Direction(1, 0, 0)
            };
            for (int i = 0; i < xy.Length; i += 2)
            {
                // Modulo joins the last point back to the first, so the outline is closed: for xy
                // = 0,0,10,0,10,20 (length 6), i = 4 gives next = 0 and a line from (10,20) to
                // (0,0); xy needs an even count.
                int next = (i + 2) % xy.Length;
                profile.E.Add(new Line(new PointIn2D(xy[i], xy[i + 1]), new PointIn2D(xy[next], xy[next + 1])));
            }
            return profile;
        }
    }
}
