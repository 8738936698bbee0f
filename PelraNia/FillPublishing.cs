/*
 * Converts the program's own value and geometry types into TopSolid automation objects, then uses
 * them to provide function documents into a target document and fill their publishings.
 * ImplementFunction is the entry point. It reads a FunctionUidAttribute from the function object,
 * looks up the function document, builds a sketch for each profile property, then picks a provide
 * path by the object's type. The colour-based paths provide one function per matching shape
 * entity. The general path provides one function and fills each publishing from the property with
 * the same normalised name, via HandleSpecialCase and FillDispatch. Point and length values are
 * scaled by 1/1000, and angles go from degrees to radians.
 */
namespace PelraNia
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Reflection;

    /// <summary>
    /// Extension methods with no state of their own, so every call works only through the
    /// TopSolidHost static API.
    /// </summary>
    internal static class FillPublishing
    {
        #region GET
        /// <summary>
        /// Scales each coordinate by 1/1000, so (250, 0, 12.5) becomes (0.25, 0, 0.0125); every
        /// point conversion in this class goes through this or GetPoint2D.
        /// </summary>
        internal static TopSolid.Kernel.Automating.Point3D GetPoint3D(this PointIn3D pt)
        {
            return new TopSolid.Kernel.Automating.Point3D(pt.X / 1000, pt.Y / 1000, pt.Z / 1000);
        }

        internal static TopSolid.Kernel.Automating.Point2D GetPoint2D(this PointIn2D p)
        {
            return new TopSolid.Kernel.Automating.Point2D(p.X / 1000, p.Y / 1000);
        }

        /// <summary>
        /// Components are copied unscaled, unlike points, because only positions go through the
        /// 1/1000 factor.
        /// </summary>
        internal static TopSolid.Kernel.Automating.Direction3D GetDirection3D(this Direction dir)
        {
            return new TopSolid.Kernel.Automating.Direction3D(dir.VX, dir.VY, dir.VZ);
        }
        #endregion GET

        #region CONVERT
        internal static TopSolid.Kernel.Automating.Axis3D Axis3D(this Axis ax)
        {
            return new TopSolid.Kernel.Automating.Axis3D(ax.P.GetPoint3D(), ax.D.GetDirection3D());
        }

        internal static TopSolid.Kernel.Automating.Plane3D Plane3D(this Plane pl)
        {
            return new TopSolid.Kernel.Automating.Plane3D(pl.P.GetPoint3D(), pl.VX.GetDirection3D(), pl.VY.GetDirection3D());
        }

        /// <summary>
        /// The API frame takes three directions, but the source frame supplies only XD and YD; the
        /// third is their cross product XD × YD, so X=(1,0,0) and Y=(0,1,0) give (0,0,1). The
        /// result is unit and orthogonal only if XD and YD already are.
        /// </summary>
        internal static TopSolid.Kernel.Automating.Frame3D Frame3D(this Frame fr)
        {
            return new TopSolid.Kernel.Automating.Frame3D(fr.O.GetPoint3D(), fr.XD.GetDirection3D(), fr.YD.GetDirection3D(),
                           new TopSolid.Kernel.Automating.Direction3D(fr.XD.VY * fr.YD.VZ - fr.YD.VY * fr.XD.VZ, fr.YD.VX * fr.XD.VZ - fr.XD.VX * fr.YD.VZ, fr.XD.VX * fr.YD.VY - fr.YD.VX * fr.XD.VY));
        }
        #endregion CONVERT

        #region POPULATE
        /// <summary>
        /// Sets the publishing definition of elid from el by testing el against each supported type
        /// in turn. The tests are independent ifs, not else-ifs, so a value matching several types
        /// runs each matching call in this order; a type matching none leaves the publishing
        /// untouched.
        /// </summary>
        internal static void FillDispatch(this TopSolidElement el, TopSolid.Kernel.Automating.ElementId elid)
        {
            if (el is IntegerValue intVal)
            {
                TopSolid.Kernel.Automating.TopSolidHost.Parameters.SetIntegerPublishingDefinition(elid, new TopSolid.Kernel.Automating.SmartInteger(intVal.Value));
            }
            if (el is BooleanValue boolVal)
            {
                TopSolid.Kernel.Automating.TopSolidHost.Parameters.SetBooleanPublishingDefinition(elid, new TopSolid.Kernel.Automating.SmartBoolean(boolVal.Value));
            }
            if (el is TextValue textVal)
            {
                TopSolid.Kernel.Automating.TopSolidHost.Parameters.SetTextPublishingDefinition(elid, new TopSolid.Kernel.Automating.SmartText(textVal.Value));
            }
            if (el is CuttingMaterialCategory cutting)
            {
                // The enumeration is identified by a fixed GUID, and the category's Value is
                // passed as the chosen entry.
                TopSolid.Kernel.Automating.TopSolidHost.Parameters.SetEnumerationPublishingDefinition(elid, new TopSolid.Kernel.Automating.SmartEnumeration(new Guid("{b50e5d21-e504-4a4f-8c60-727fb2a151d0}"), cutting.Value));
            }
            if (el is Length len)
            {
                // Scaled like point coordinates, so a length of 25 becomes 0.025.
                TopSolid.Kernel.Automating.TopSolidHost.Parameters.SetRealPublishingDefinition(elid, new TopSolid.Kernel.Automating.SmartReal(TopSolid.Kernel.Automating.UnitType.Length, len.Value / 1000));
            }
            if (el is Angle ang)
            {
                // Degrees to radians: 90 becomes 90 × π / 180 ≈ 1.5708.
                TopSolid.Kernel.Automating.TopSolidHost.Parameters.SetRealPublishingDefinition(elid, new TopSolid.Kernel.Automating.SmartReal(TopSolid.Kernel.Automating.UnitType.Angle, ang.Value * Math.PI / 180));
            }
            if (el is PointIn3D pt)
            {
                TopSolid.Kernel.Automating.TopSolidHost.Geometries3D.SetPointPublishingDefinition(elid, new TopSolid.Kernel.Automating.SmartPoint3D(pt.GetPoint3D()));
            }
            if (el is PointIn2D pt2)
            {
                TopSolid.Kernel.Automating.TopSolidHost.Geometries2D.SetPointPublishingDefinition(elid, new TopSolid.Kernel.Automating.SmartPoint2D(pt2.GetPoint2D()));
            }
            if (el is Direction dir)
            {
                // A bare direction has no position, so it is published as an axis through the
                // origin with the same fixed extents used for Axis.
                TopSolid.Kernel.Automating.TopSolidHost.Geometries3D.SetAxisPublishingDefinition(elid, new TopSolid.Kernel.Automating.SmartAxis3D(new TopSolid.Kernel.Automating.Axis3D(new TopSolid.Kernel.Automating.Point3D(0, 0, 0), dir.GetDirection3D()), -0.2, 0.2));
            }
            if (el is Axis ax)
            {
                TopSolid.Kernel.Automating.TopSolidHost.Geometries3D.SetAxisPublishingDefinition(elid, new TopSolid.Kernel.Automating.SmartAxis3D(ax.Axis3D(), -0.2, 0.2));
            }
            if (el is Plane pl)
            {
                TopSolid.Kernel.Automating.TopSolidHost.Geometries3D.SetPlanePublishingDefinition(elid, new TopSolid.Kernel.Automating.SmartPlane3D(pl.Plane3D(), -0.2, 0.2, -0.2, 0.2));
            }
            if (el is Frame fr)
            {
                TopSolid.Kernel.Automating.TopSolidHost.Geometries3D.SetFramePublishingDefinition(elid,
                    new TopSolid.Kernel.Automating.SmartFrame3D(fr.Frame3D(), -0.2, 0.2, -0.2, 0.2, -0.2, 0.2));
            }
            if (el is TopSolidShapeByColor col)
            {
                FillShapeByColor(elid, col);
            }
            if (el is TopSolidShapeByName name)
            {
                FillShapeByName(elid, name);
            }
        }

        /// <summary>
        /// Publishes the first element of elid's document whose name equals name.Name under
        /// ordinary string equality; only elements that report a name are compared.
        /// </summary>
        private static void FillShapeByName(TopSolid.Kernel.Automating.ElementId elid, TopSolidShapeByName name)
        {
            var docId = elid.DocumentId;
            var shape = TopSolid.Kernel.Automating.TopSolidHost.Elements.GetElements(docId)
                .Where(elt => TopSolid.Kernel.Automating.TopSolidHost.Elements.HasName(elt))
                .Where(elt => TopSolid.Kernel.Automating.TopSolidHost.Elements.GetName(elt) == name.Name)
                .FirstOrDefault();

            // When nothing matches, FirstOrDefault yields the default ElementId, and the
            // definition is set only when the found id is not empty.
            if (!shape.IsEmpty)
            {
                TopSolid.Kernel.Automating.TopSolidHost.Shapes.SetShapePublishingDefinition(elid,
                    new TopSolid.Kernel.Automating.SmartShape(shape));
            }
        }

        /// <summary>
        /// Same search as FillShapeByName but matching RGB colour; an element of any type with that
        /// colour can be chosen, unlike FindShapesByColor, which also requires the shape entity
        /// type.
        /// </summary>
        private static void FillShapeByColor(TopSolid.Kernel.Automating.ElementId elid, TopSolidShapeByColor col)
        {
            var my_color = new TopSolid.Kernel.Automating.Color(col.R, col.G, col.B);
            var docId = elid.DocumentId;
            var shape = TopSolid.Kernel.Automating.TopSolidHost.Elements.GetElements(docId)
                .Where(elt => TopSolid.Kernel.Automating.TopSolidHost.Elements.HasColor(elt))
                .Where(elt => TopSolid.Kernel.Automating.TopSolidHost.Elements.GetColor(elt) == my_color)
                .FirstOrDefault();

            if (!shape.IsEmpty)
            {
                TopSolid.Kernel.Automating.TopSolidHost.Shapes.SetShapePublishingDefinition(elid,
                    new TopSolid.Kernel.Automating.SmartShape(shape));
            }
        }

        /// <summary>
        /// Builds a closed polyline sketch in docId from the profile's edges and returns the sketch
        /// id, which ProvideFunction later publishes as a section. It expects E to hold at least
        /// one edge, since E[0] is read unconditionally.
        /// </summary>
        private static TopSolid.Kernel.Automating.ElementId Populate(this ProfileElement pf, TopSolid.Kernel.Automating.DocumentId docId)
        {
            TopSolid.Kernel.Automating.ElementItemId MakeVertex(PointIn2D pt)
            {
                var vertex = TopSolid.Kernel.Automating.TopSolidHost.Sketches2D.CreateVertex(pt.GetPoint2D());
                TopSolid.Kernel.Automating.TopSolidHost.Sketches2D.FixItem(vertex);
                return vertex;
            }

            var origin = pf.O.GetPoint3D();
            // The sketch lies on plane P, with origin O and its X direction taken from VX placed
            // at O.
            var sketchId = TopSolid.Kernel.Automating.TopSolidHost.Sketches2D.CreateSketchIn3D(docId,
                new TopSolid.Kernel.Automating.SmartPlane3D(pf.P.Plane3D(), -0.2, 0.2, -0.2, 0.2),
                new TopSolid.Kernel.Automating.SmartPoint3D(origin),
                true,
                new TopSolid.Kernel.Automating.SmartDirection3D(pf.VX.GetDirection3D(), origin));

            // All vertex, segment and profile creation below happens between this call and the
            // matching EndModification.
            TopSolid.Kernel.Automating.TopSolidHost.Sketches2D.StartModification(sketchId);

            var vertexList = new List<TopSolid.Kernel.Automating.ElementItemId>
            {
                MakeVertex(pf.E[0].P1)
            };

            // Keeps one vertex per distinct end point. The inner while skips edges whose P2 lies
            // within 0.005 of the last kept point (in the profile's own, unscaled units), which
            // drops zero-length edges. The last edge's P2 is never added; on reaching the last
            // index the first vertex is appended to close the loop, unless the last kept point
            // already coincides with the start. Edges A→B, B→C, C→D, D→A give A, B, C, D, A.
            var lastPoint = pf.E[0].P1;
            for (int i = 0; i < pf.E.Count; i++)
            {
                while (i < pf.E.Count - 1 && pf.E[i].P2.DistanceFrom(lastPoint) < 0.005) i++;

                if (i < pf.E.Count - 1)
                {
                    vertexList.Add(MakeVertex(pf.E[i].P2));
                    lastPoint = pf.E[i].P2;
                }
                else if (lastPoint.DistanceFrom(pf.E[0].P1) > 0.005)
                {
                    // Reusing the same vertex id, rather than a new vertex at the same place,
                    // makes the closing segment end on the first vertex.
                    vertexList.Add(vertexList[0]);
                }
            }

            var edgeList = new List<TopSolid.Kernel.Automating.ElementItemId>();
            // N vertices give N−1 segments joining consecutive entries, so A, B, C, D, A yields
            // four; a list with a single vertex yields none.
            for (int i = 0; i < vertexList.Count - 1; i++)
            {
                edgeList.Add(TopSolid.Kernel.Automating.TopSolidHost.Sketches2D.CreateLineSegment(vertexList[i], vertexList[i + 1]));
            }

            TopSolid.Kernel.Automating.TopSolidHost.Sketches2D.CreateProfile(edgeList);

            TopSolid.Kernel.Automating.TopSolidHost.Sketches2D.EndModification();

            return sketchId;
        }


        /// <summary>
        /// Provides the function document named by tsFunct's FunctionUidAttribute into inDocId,
        /// using inOccurence to keep function names distinct. First throws
        /// InvalidOperationException if the type lacks that attribute.
        /// </summary>
        internal static void ImplementFunction(this TopSolidFunction tsFunct, TopSolid.Kernel.Automating.DocumentId inDocId, int inOccurence)
        {
            var ids = new Dictionary<string, TopSolid.Kernel.Automating.ElementId>();

            // Retrieving function document to provide
            var attr = tsFunct.GetType().GetCustomAttributes(true).First(obj => obj is FunctionUidAttribute) as FunctionUidAttribute;
            // Finds the function document by the attribute's domain and name; an empty result
            // raises FunctionNotFoundException before anything is created in inDocId.
            var funId = TopSolid.Kernel.Automating.TopSolidHost.Pdm.SearchDocumentByUniversalId(TopSolid.Kernel.Automating.PdmObjectId.Empty, attr.Domain, attr.Name);

            if (funId.IsEmpty)
            {
                throw new FunctionNotFoundException(attr.Domain + "." + attr.Name);
            }

            // Read once here and reused by ProvideFunction to match publishings to properties by
            // name.
            var props = tsFunct.GetType().GetProperties();

            // A sketch is built for every non-null ProfileElement property and stored under the
            // property's name, for ProvideFunction to read back with ids[prop.Name]. This runs
            // before the type branch below, whichever path is then taken.
            foreach (var prop in props.Where(prop => prop.GetValue(tsFunct) as ProfileElement != null))
            {
                ids.Add(prop.Name, (prop.GetValue(tsFunct) as ProfileElement).Populate(inDocId));
            }

            var functionDocId = TopSolid.Kernel.Automating.TopSolidHost.Documents.GetDocument(funId);

            // The four specialised types are tested before the general fallback, and only that
            // fallback uses ids and props. The two revolution cases differ only in the publishing
            // name they fill.
            if (tsFunct is CollisionAnalysisShapesByColors col_an)
                ProvideMultipleFunctionByColor(col_an.C, inDocId, inOccurence, attr, functionDocId);
            else if (tsFunct is CuttingShapesByColors cut)
                ProvideMultipleFunctionByColor(cut.C, inDocId, inOccurence, attr, functionDocId);
            else if (tsFunct is CollisionAnalysisRevolutionByShapeAndAxis col_rev)
                ProvideRevolutionByShapeAndAxis(col_rev.C, col_rev.P, col_rev.A, inDocId, inOccurence, attr, functionDocId, "REVOLUTESECTION");
            else if (tsFunct is CuttingRevolutionByShapeAndAxis cut_rev)
                ProvideRevolutionByShapeAndAxis(cut_rev.C, cut_rev.P, cut_rev.A, inDocId, inOccurence, attr, functionDocId, "REVOLUTIONSECTION");
            else
                ProvideFunction(tsFunct, inDocId, inOccurence, ids, attr, props, functionDocId);
        }

        /// <summary>
        /// Returns the elements of inDocId whose colour equals any colour in colors.C and whose
        /// type full name is the kernel shape entity. The Where filters run lazily as the caller
        /// enumerates, and an empty colour list matches nothing.
        /// </summary>
        private static IEnumerable<TopSolid.Kernel.Automating.ElementId> FindShapesByColor(TopSolid.Kernel.Automating.DocumentId inDocId, TopSolidMultipleShapesByColors colors)
        {
            var colors_i = colors.C.Select(co => new TopSolid.Kernel.Automating.Color(co.R, co.G, co.B)).ToList();
            return TopSolid.Kernel.Automating.TopSolidHost.Elements.GetElements(inDocId)
                .Where(elt => TopSolid.Kernel.Automating.TopSolidHost.Elements.HasColor(elt))
                .Where(elt => colors_i.Any(col => TopSolid.Kernel.Automating.TopSolidHost.Elements.GetColor(elt) == col) &&
                               TopSolid.Kernel.Automating.TopSolidHost.Elements.GetTypeFullName(elt) ==
                               "TopSolid.Kernel.DB.D3.Shapes.ShapeEntity");
        }


        /// <summary>
        /// Names are compared after removing spaces and upper-casing, so "Revolution Section"
        /// matches "REVOLUTIONSECTION"; pubType must therefore be passed upper-case with no spaces.
        /// </summary>
        private static IEnumerable<TopSolid.Kernel.Automating.ElementId> GetPublishingsOfType(TopSolid.Kernel.Automating.ElementId functionId, string pubType)
        {
            return TopSolid.Kernel.Automating.TopSolidHost.Entities.GetFunctionPublishings(functionId)
                .Where(eltId => TopSolid.Kernel.Automating.TopSolidHost.Elements.GetName(eltId).Replace(" ", "").ToUpper() == pubType);
        }
        /// <summary>
        /// For each matching shape, draws a sketch on plane P holding the revolved silhouette of
        /// that shape's face about axis A. It then provides one function and publishes the sketch
        /// as every section named namePub. A throw on a later shape leaves the functions and
        /// sketches made for earlier shapes in place.
        /// </summary>
        private static void ProvideRevolutionByShapeAndAxis(TopSolidMultipleShapesByColors colors, Plane P, Axis A, TopSolid.Kernel.Automating.DocumentId inDocId, int inOccurence, FunctionUidAttribute attr, TopSolid.Kernel.Automating.DocumentId functionDocId, string namePub)
        {
            var planeSketch = new TopSolid.Kernel.Automating.SmartPlane3D(P.Plane3D(), -0.2, 0.2, -0.2, 0.2);
            var origSketch = new TopSolid.Kernel.Automating.SmartPoint3D(P.P.GetPoint3D());
            var axisSketch = new TopSolid.Kernel.Automating.SmartDirection3D(A.D.GetDirection3D(), A.P.GetPoint3D());
            var axis = new TopSolid.Kernel.Automating.SmartAxis3D(A.Axis3D(), -0.1, 0.1);

            // Numbers the provided functions, so name "Cut" with occurrence 2 gives "Cut 2_0",
            // "Cut 2_1", and so on.
            int i = 0;
            foreach (var shape in FindShapesByColor(inDocId, colors))
            {
                var sketchId = TopSolid.Kernel.Automating.TopSolidHost.Sketches2D.CreateSketchIn3D(inDocId, planeSketch, origSketch, false, axisSketch);
                TopSolid.Kernel.Automating.TopSolidHost.Sketches2D.StartModification(sketchId);
                TopSolid.Kernel.Automating.TopSolidHost.Sketches2D.CreateBuildingOperation(sketchId);

                TopSolid.Kernel.Automating.TopSolidHost.Sketches2D.CreateRevolvedSilhouette(
                    new TopSolid.Kernel.Automating.SmartShape(TopSolid.Kernel.Automating.SmartShapeType.Face, shape),
                    axis, true);

                TopSolid.Kernel.Automating.TopSolidHost.Sketches2D.EndModification();

                // The sketch's modification is ended before the function is provided, so the
                // section assigned below refers to a finished sketch.
                var funId = TopSolid.Kernel.Automating.TopSolidHost.Entities.ProvideFunction(inDocId, functionDocId, string.Format("{0} {1}_{2}", attr.Name, inOccurence, i++));

                if (funId.IsEmpty)
                {
                    throw new FunctionNotProvidedException(attr.Domain + " " + attr.Name);
                }

                // Every matching publishing receives the same sketch; if none match, the sketch
                // stays in the document unused.
                foreach (var pub in GetPublishingsOfType(funId, namePub))
                {
                    TopSolid.Kernel.Automating.TopSolidHost.Geometries3D.SetSectionPublishingDefinition(pub, new TopSolid.Kernel.Automating.SmartSection3D(sketchId));
                }
            }
        }
        /// <summary>
        /// Provides one function per matching shape and assigns that shape to each publishing whose
        /// normalised name is "SHAPE". With no matching shapes nothing is provided; names follow
        /// the same "{Name} {occurrence}_{index}" pattern.
        /// </summary>
        private static void ProvideMultipleFunctionByColor(TopSolidMultipleShapesByColors colors, TopSolid.Kernel.Automating.DocumentId inDocId, int inOccurence, FunctionUidAttribute attr, TopSolid.Kernel.Automating.DocumentId functionDocId)
        {
            int i = 0;
            foreach (var shape in FindShapesByColor(inDocId, colors))
            {
                var funId = TopSolid.Kernel.Automating.TopSolidHost.Entities.ProvideFunction(inDocId, functionDocId, string.Format("{0} {1}_{2}", attr.Name, inOccurence, i++));

                if (funId.IsEmpty)
                {
                    throw new FunctionNotProvidedException(attr.Domain + " " + attr.Name);
                }
                foreach (var pub in GetPublishingsOfType(funId, "SHAPE"))
                {
                    TopSolid.Kernel.Automating.TopSolidHost.Shapes.SetShapePublishingDefinition(pub, new TopSolid.Kernel.Automating.SmartShape(shape));
                }
            }
        }

        /// <summary>
        /// Provides a single function named "{Name} {occurrence}", for example "Cut 2", and fills
        /// each of its publishings from the property whose normalised name equals the publishing's.
        /// Publishings with no matching property, or whose value is null or not a TopSolidElement,
        /// are left as provided.
        /// </summary>
        private static void ProvideFunction(TopSolidFunction f, TopSolid.Kernel.Automating.DocumentId inDocId, int inOccurence, Dictionary<string, TopSolid.Kernel.Automating.ElementId> ids, FunctionUidAttribute attr, PropertyInfo[] props, TopSolid.Kernel.Automating.DocumentId functionDocId)
        {
            var funId = TopSolid.Kernel.Automating.TopSolidHost.Entities.ProvideFunction(inDocId, functionDocId, string.Format("{0} {1}", attr.Name, inOccurence));

            if (funId.IsEmpty)
            {
                throw new FunctionNotProvidedException(attr.Domain + " " + attr.Name);
            }

            foreach (TopSolid.Kernel.Automating.ElementId publication in TopSolid.Kernel.Automating.TopSolidHost.Entities.GetFunctionPublishings(funId))
            {
                string publishingName = TopSolid.Kernel.Automating.TopSolidHost.Elements.GetName(publication).Replace(" ", "").ToUpper();
                var prop = props.FirstOrDefault(prop => prop.Name.Replace(" ", "").ToUpper() == publishingName);

                var ts_elem = prop?.GetValue(f) as TopSolidElement;

                if (ts_elem != null)
                {
                    // The special case is applied before the type test, so a replaced value is
                    // dispatched by its new type.
                    ts_elem = HandleSpecialCase(publishingName, ts_elem);

                    if (ts_elem is ProfileElement)
                    {
                        // Profiles are published as sections of the sketch built in
                        // ImplementFunction; the key is present because every non-null
                        // ProfileElement property was populated there.
                        TopSolid.Kernel.Automating.TopSolidHost.Geometries3D.SetSectionPublishingDefinition(publication, new TopSolid.Kernel.Automating.SmartSection3D(ids[prop.Name]));
                    }
                    else
                    {
                        FillDispatch(ts_elem, publication);
                    }
                }
            }
        }

        /// <summary>
        /// For the publishing CUTTINGTOOLMATERIALCATEGORY, an IntegerValue is wrapped as a
        /// CuttingMaterialCategory, so FillDispatch sets an enumeration definition instead of an
        /// integer one; every other combination is returned unchanged.
        /// </summary>
        private static TopSolidElement HandleSpecialCase(string pubName, TopSolidElement ts_elem)
        {
            if (pubName == "CUTTINGTOOLMATERIALCATEGORY")
            {
                if (ts_elem is IntegerValue val)
                    ts_elem = new CuttingMaterialCategory(val.Value);
            }

            return ts_elem;
        }
        #endregion POPULATE
    }
}
