/*
 * Reads a ZIP package of tools, extracts it to a fresh temporary folder, deserializes the first
 * JSON file found into a tool list, and creates or updates one TopSolid part document per tool in
 * a library project. ImportFile drives everything: it connects to TopSolid, finds or creates the
 * library project into telvizo_lib, locates the STEP importer, then hands each tool to ImportTool.
 * ImportTool decides from a stored revision parameter whether the document needs rebuilding.
 * ImportToolIntoDocument clears old content, includes the STEP file, sets attributes, functions
 * and colors, then saves, checks in and validates the document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text.RegularExpressions;
using TopSolid.Cad.Design.Automating;
using TopSolid.Kernel.Automating;
using PelraNia.Properties;
using System.IO;

namespace PelraNia
{
    public class ToolImporter
    {
        // Name du paramètre à ajouter permettant de tester la nouvelle version lors d'une restauration.
        private const string ToolRevisionParameterName = "Tool_Revision";
        /// <summary>
        /// Library project id; empty until ImportFile sets it, so ImportTool and FindFolderInLib
        /// work only after that step.
        /// </summary>
        private PdmObjectId telvizo_lib = PdmObjectId.Empty;
        private const string UniversalIdDomainName = "Telvizo";
        /// <summary>
        /// Translator settings passed unchanged to every STEP include; parts and assemblies both
        /// come in as .TopPrt documents.
        /// </summary>
        private readonly List<KeyValue> importerOptions = new List<KeyValue>
        {
            new KeyValue { Key = "TRANSLATES_ASSEMBLY", Value = "True" },
            new KeyValue { Key = "TRANSLATES_ATTRIBUTES", Value = "True" },
            new KeyValue { Key = "SIMPLIFIES_GEOMETRY", Value = "False" },
            new KeyValue { Key = "SEWS_SHEETS", Value = "False" },
            new KeyValue { Key = "LINEAR_TOLERANCE", Value = "1E-05" },
            new KeyValue { Key = "BODY_DOCUMENT_EXTENSION", Value = ".TopPrt" },
            new KeyValue { Key = "ASSEMBLY_DOCUMENT_EXTENSION", Value = ".TopPrt" },
            new KeyValue { Key = "TRANSLATES_FREE_CURVES", Value = "True" },
            new KeyValue { Key = "TRANSLATES_FREE_SURFACES", Value = "True" },
            new KeyValue { Key = "TRANSLATES_HIDDEN_ENTITIES", Value = "False" },
            new KeyValue { Key = "IMPORTS_PMI", Value = "False" },
            new KeyValue { Key = "TRANSLATES_MATERIAL", Value = "False" },
            new KeyValue { Key = "IS_TRANSLATOR_SILENT", Value = "True" }
        };

        /// <summary>
        /// Element types removed before a re-import so that the new STEP geometry, parameters and
        /// functions replace the previous ones instead of piling up.
        /// </summary>
        private readonly SortedSet<string> typesToDelete = new SortedSet<string>
        {
            "TopSolid.Kernel.DB.D3.Sketches.Planar.PlanarSketchEntity",
            "TopSolid.Kernel.DB.Parameters.GunParameterEntity",
            "TopSolid.Kernel.DB.Parameters.TextParameterEntity",
            "TopSolid.Kernel.DB.Functions.ProvidedFunctionCreation",
            "TopSolid.Kernel.DB.D3.Shapes.ShapeEntity"
        };


        // Assigne les différents attributs à un document contenant la géométrie d'un outil.
        private static void AssignAttributes(DocumentId inDoc, TopSolidTool tool)
        {
            // The universal id ties the document to the tool id, which is how ImportTool finds it
            // again on later imports.
            TopSolidHost.Documents.SetName(inDoc, tool.Name);
            TopSolidHost.Documents.SetUniversalId(inDoc, UniversalIdDomainName, tool.ToolId);

            TopSolidHost.Parameters.SetTextValue(TopSolidHost.Parameters.GetManufacturerPartNumberParameter(inDoc), tool.ManufacturerDesignation);
            TopSolidHost.Parameters.SetTextValue(TopSolidHost.Parameters.GetManufacturerParameter(inDoc), tool.Manufacturer);
            TopSolidHost.Parameters.SetTextValue(TopSolidHost.Parameters.GetPartNumberParameter(inDoc), tool.PartNumber);
            TopSolidHost.Parameters.SetTextValue(TopSolidHost.Parameters.GetDescriptionParameter(inDoc), tool.Designation);
            TopSolidHost.Parameters.SetTextValue(TopSolidHost.Parameters.GetCodeParameter(inDoc), tool.Code);
            TopSolidHost.Parameters.SetTextValue(TopSolidHost.Parameters.GetCommentParameter(inDoc), tool.Comment);

            // A new text parameter is created on every import; TextParameterEntity is in
            // typesToDelete, so an earlier revision parameter is removed beforehand when it is
            // deletable.
            ElementId revPar = TopSolidHost.Parameters.CreateTextParameter(inDoc, tool.Revision);
            TopSolidHost.Elements.SetName(revPar, ToolRevisionParameterName);
        }

        // Importe des ficiers 3D dans un document.
        private void ImportToolIntoDocument(PdmObjectId existing_tool, DocumentId inDoc, TopSolidTool tool, string tmpDir, int step_importer)
        {
            // Tools without a 3D file, or whose file is not in the extracted folder, leave the
            // document untouched and are not checked in.
            if (!string.IsNullOrEmpty(tool.Assigned3DFile))
            {
                // Takes the first file anywhere under the extracted folder whose full path ends
                // with the tool's file name.
                var path = Directory.EnumerateFiles(tmpDir, "*.*", SearchOption.AllDirectories).FirstOrDefault(str => str.EndsWith(tool.Assigned3DFile));
                if (path != null)
                {
                    TopSolidHost.Documents.Open(ref inDoc);
                    // All edits happen inside one modification; if it cannot start, nothing is
                    // deleted, saved or checked in.
                    if (TopSolidHost.Application.StartModification("AssigningAttrsAndFunctions", true))
                    {
                        // EnsureIsDirty may replace the id, hence ref; later calls use the updated
                        // inDoc.
                        TopSolidHost.Documents.EnsureIsDirty(ref inDoc);
                        // Only elements that are both deletable and of a listed type are removed;
                        // the list is built before deleting so the enumeration is not changed
                        // while running.
                        var toDel = TopSolidHost.Elements.GetElements(inDoc).Where(elt => TopSolidHost.Elements.IsDeletable(elt) && typesToDelete.Contains(TopSolidHost.Elements.GetTypeFullName(elt))).ToList();
                        TopSolidHost.Elements.DeleteSeveral(toDel);

                        TopSolidHost.Documents.IncludeWithOptions(step_importer, importerOptions, path, inDoc, out List<string> warnings, out List<DocumentId> generatedDocuments);
                        AssignAttributes(inDoc, tool);
                        // Functions are numbered from 1 in the order they appear in the tool's
                        // list.
                        int idx = 1;
                        foreach (var f in tool.ToolFunctions)
                        {
                            FillPublishing.ImplementFunction(f, inDoc, idx++);

                        }
                        ReplaceColors(inDoc);
                        TopSolidHost.Application.EndModification(validate: true, useDesign: true);
                        TopSolidHost.Documents.Save(inDoc);
                        // Modifications are already saved on the line above, so closing does not
                        // save again.
                        TopSolidHost.Documents.Close(inDoc, saveModifications: false, waitForAllRelatedTasksToBeFinished: false);
                        TopSolidHost.Pdm.CheckIn(existing_tool, validateLocalModifications: true);
                        // Check-in and the Validated state apply to the PDM object, after the
                        // document is closed.
                        TopSolidHost.Pdm.SetLifeCycleMainState(existing_tool, PdmLifeCycleMainState.Validated);
                    }
                }
            }
        }

        // Remplace certaines couleurs dans les fichiers STEP
        private static void ReplaceColors(DocumentId inDoc)
        {
            // Each entry has the form "r;g;b-r;g;b"; "128;128;128-76;56;43" turns every element
            // colored (128,128,128) into (76,56,43).
            foreach (var replacement in Settings.Default.ColorReplace)
            {
                // Entries the pattern does not match are skipped silently.
                Match decoded = decode.Match(replacement);
                if (decoded.Success)
                {
                    // A component above 255 makes byte.Parse throw an OverflowException.
                    Color src_color = new Color(byte.Parse(decoded.Groups[1].Value), byte.Parse(decoded.Groups[2].Value), byte.Parse(decoded.Groups[3].Value));
                    Color dest_color = new Color(byte.Parse(decoded.Groups[4].Value), byte.Parse(decoded.Groups[5].Value), byte.Parse(decoded.Groups[6].Value));
                    // Only elements that carry a color and equal the source color exactly are
                    // changed.
                    foreach (var item in TopSolidHost.Elements.GetElements(inDoc).Where(elt => TopSolidHost.Elements.HasColor(elt) && TopSolidHost.Elements.GetColor(elt) == src_color))
                    {
                        TopSolidHost.Elements.SetColor(item, dest_color);
                    }
                }
            }
        }

        // Retrouve un répertoire dans la bibliothèque TopSolid Open Service d'après son chemin.
        private static PdmObjectId FindFolderInLib(PdmObjectId libid, string path)
        {
            // Walks the backslash-separated path one folder at a time from the library root,
            // creating each missing level.
            PdmObjectId fid = libid;
            if (!string.IsNullOrEmpty(path))
            {
                foreach (var folderName in path.Split('\\'))
                {
                    TopSolidHost.Pdm.GetConstituents(fid, out List<PdmObjectId> folders, out _);
                    bool found = false;
                    foreach (PdmObjectId item in folders)
                    {
                        // If several constituents share the name, the last one listed is kept.
                        if (TopSolidHost.Pdm.GetName(item) == folderName)
                        {
                            fid = item;
                            found = true;
                        }
                    }
                    if (!found)
                    {
                        fid = TopSolidHost.Pdm.CreateFolder(fid, folderName);
                    }
                }
                return fid;
            }
            // An empty or null path puts the tool at the library root.
            return libid;
        }

        // Importe ou met à jour le modèle d'outil dans TopSolid Open Service.
        private void ImportTool(TopSolidTool tool, bool doForceUpdate, string tmpDir, int step_importer)
        {
            // Tools are identified by their vendor id in the Telvizo universal-id domain, which
            // lets a new package update the same document instead of creating a duplicate.
            PdmObjectId existing_tool = TopSolidHost.Pdm.SearchDocumentByUniversalId(telvizo_lib, UniversalIdDomainName, tool.ToolId);
            // A tool not yet in the library gets a new .TopPrt document in its folder path.
            if (existing_tool.IsEmpty)
            {
                existing_tool = TopSolidHost.Pdm.CreateDocument(FindFolderInLib(telvizo_lib, tool.PathInLibrary), ".TopPrt", false);
            }
            DocumentId doc = TopSolidHost.Documents.GetDocument(existing_tool);
            ElementId revParam = TopSolidHost.Parameters.GetParameters(doc).FirstOrDefault(elt_id => TopSolidHost.Elements.GetName(elt_id) == ToolRevisionParameterName);
            // A document with no revision parameter, such as one just created, is always imported.
            if (revParam.IsEmpty)
            {
                ImportToolIntoDocument(existing_tool, doc, tool, tmpDir, step_importer);
            }
            else if ((TopSolidHost.Parameters.GetTextValue(revParam) != tool.Revision) || doForceUpdate)
            {
                // An existing tool is rebuilt only when its stored revision text differs from the
                // package's, or when the update is forced.
                ImportToolIntoDocument(existing_tool, doc, tool, tmpDir, step_importer);
            }
        }

        // retrouve le numéro de l'importeur pour le protocole STEP.
        private static int FindStepImporter()
        {
            // Returns the first importer whose file type contains STEP in any letter case, or -1
            // when none does.
            for (int i = 0; i < TopSolidHost.Application.ImporterCount; i++)
            {
                TopSolidHost.Application.GetImporterFileType(i, out string FileType, out string[] FileExtensions);
                if (FileType.ToUpper().Contains("STEP"))
                {
                    return i;
                }

            }
            return -1;
        }

        // Retrouve un répertoire temporaire.
        private static string GetTemporaryDirectory()
        {
            // A random name under the system temp folder gives each import its own empty
            // extraction directory.
            string tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(tempDirectory);
            return tempDirectory;
        }

        /// <summary>
        /// Returns the tools' error messages, or an empty string when no tool has one or no JSON
        /// file is in the package.
        /// </summary>
        public string ImportFile(string fileName, bool forceUpdate)
        {
            string outputDirectory = GetTemporaryDirectory();
            // The extracted folder is deleted however the import ends, JSON file or not.
            try
            {
                // Throws for a missing or unreadable ZIP before TopSolid is connected; the caller
                // shows that message.
                System.IO.Compression.ZipFile.ExtractToDirectory(fileName, outputDirectory);
                // Only the first JSON file found is read; any others are ignored.
                var jsonFile = Directory.EnumerateFiles(outputDirectory, "*.json", SearchOption.AllDirectories).FirstOrDefault();

                string msgs = string.Empty;
                if (!string.IsNullOrEmpty(jsonFile))
                {
                    DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(ToolList));
                    using (FileStream f = new FileStream(jsonFile, FileMode.Open))
                    {
                        var readObject = serializer.ReadObject(f) as ToolList;

                        // When any tool has an error, every tool contributes a line, so tools
                        // without one give blank lines; those tools are still imported below.
                        if (readObject.ToolsList.Any(tool => !string.IsNullOrEmpty(tool.ErrorMessage)))
                        {
                            msgs = string.Join("\r\n", readObject.ToolsList.Select(tool => tool.ErrorMessage));
                        }


                        // Both hosts must be connected before any TopSolidHost call below,
                        // including the project search.
                        TopSolidHost.Connect();
                        TopSolidDesignHost.Connect();
                        try
                        {
                            // Projects in the trash are ignored, so a trashed library leads to a
                            // new one being created.
                            var res = TopSolidHost.Pdm.SearchProjectByName("Telvizo Library").Where(id => !(TopSolidHost.Pdm.GetState(id) == PdmObjectState.InTheTrash));
                            telvizo_lib = (res.Count() == 0) ? TopSolidHost.Pdm.CreateProject("Telvizo Library", true) : res.First();

                            int stepImporter = FindStepImporter();
                            // Without a STEP importer no tool is imported, but the error messages
                            // are still returned.
                            if (stepImporter != -1)
                            {
                                foreach (TopSolidTool tool in readObject.ToolsList)
                                {
                                    ImportTool(tool, forceUpdate, outputDirectory, stepImporter);
                                }
                            }
                        }
                        finally
                        {
                            // Both hosts are disconnected even when a tool's import throws.
                            TopSolidHost.Disconnect();
                            TopSolidDesignHost.Disconnect();
                        }
                    }
                }
                return msgs;
            }
            finally
            {
                // Deletes the temporary folder and everything extracted into it, after the JSON
                // stream is closed and the hosts disconnected.
                Directory.Delete(outputDirectory, true);
            }
        }

        /// <summary>
        /// Six captured integers: groups 1 to 3 are the source color, 4 to 6 the replacement.
        /// </summary>
        private static readonly Regex decode = new Regex("(\\d+);(\\d+);(\\d+)-(\\d+);(\\d+);(\\d+)");
    }
}
