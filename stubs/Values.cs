// Stand-in for the CAD host's automation API (not the host's own code): the ids, colours, geometry
// and smart values that PelraNia hands to the host. Each value keeps what it was built with.
using System;

namespace TopSolid.Kernel.Automating
{
    /// <summary>
    /// The ids wrap one number from Model's shared counter and compare by their fields through
    /// default struct equality, so a default id is empty. The smart values only keep their
    /// arguments and evaluate nothing, unlike the host's smart values, which are resolved within a
    /// document.
    /// </summary>
    public struct PdmObjectId
    {
        public static readonly PdmObjectId Empty = new PdmObjectId();
        internal PdmObjectId(int id) { Id = id; }
        internal int Id { get; }
        public bool IsEmpty => Id == 0;
    }

    public struct DocumentId
    {
        internal DocumentId(int id) { Id = id; }
        internal int Id { get; }
        public bool IsEmpty => Id == 0;
    }

    public struct ElementId
    {
        internal ElementId(DocumentId documentId, int id) { DocumentId = documentId; Id = id; }
        public DocumentId DocumentId { get; }
        internal int Id { get; }
        public bool IsEmpty => Id == 0;
    }

    public struct ElementItemId
    {
        internal ElementItemId(int id) { Id = id; }
        internal int Id { get; }
    }

    public struct Color
    {
        private readonly byte r, g, b;
        public Color(byte r, byte g, byte b) { this.r = r; this.g = g; this.b = b; }
        public static bool operator ==(Color left, Color right) => left.r == right.r && left.g == right.g && left.b == right.b;
        public static bool operator !=(Color left, Color right) => !(left == right);
        public override bool Equals(object obj) => obj is Color other && this == other;
        public override int GetHashCode() => (r << 16) | (g << 8) | b;
    }

    public class KeyValue
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }

    public enum PdmObjectState { CheckedOut, CheckedIn, InTheTrash }
    public enum PdmLifeCycleMainState { WorkInProgress, Validated }
    public enum UnitType { Length, Angle }
    public enum SmartShapeType { Face }

    public class Point2D
    {
        public Point2D(double x, double y) { X = x; Y = y; }
        public double X { get; }
        public double Y { get; }
    }

    public class Point3D
    {
        public Point3D(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }

    public class Direction3D
    {
        public Direction3D(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }

    public class Axis3D
    {
        public Axis3D(Point3D origin, Direction3D direction) { Origin = origin; Direction = direction; }
        public Point3D Origin { get; }
        public Direction3D Direction { get; }
    }

    public class Plane3D
    {
        public Plane3D(Point3D origin, Direction3D xDirection, Direction3D yDirection) { Origin = origin; XDirection = xDirection; YDirection = yDirection; }
        public Point3D Origin { get; }
        public Direction3D XDirection { get; }
        public Direction3D YDirection { get; }
    }

    public class Frame3D
    {
        public Frame3D(Point3D origin, Direction3D xDirection, Direction3D yDirection, Direction3D zDirection)
        {
            Origin = origin; XDirection = xDirection; YDirection = yDirection; ZDirection = zDirection;
        }
        public Point3D Origin { get; }
        public Direction3D XDirection { get; }
        public Direction3D YDirection { get; }
        public Direction3D ZDirection { get; }
    }

    /// <summary>A smart value: it keeps the value it was built with.</summary>
    public abstract class SmartValue<T>
    {
        protected SmartValue(T value) { Value = value; }
        public T Value { get; }
    }

    /// <summary>A smart geometry, with the extents of its display, minimum then maximum along each direction.</summary>
    public abstract class SmartGeometry<T> : SmartValue<T>
    {
        protected SmartGeometry(T value, params double[] extents) : base(value) { Extents = extents; }
        public double[] Extents { get; }
    }

    public class SmartInteger : SmartValue<int>
    {
        public SmartInteger(int value) : base(value) { }
    }

    public class SmartBoolean : SmartValue<bool>
    {
        public SmartBoolean(bool value) : base(value) { }
    }

    public class SmartText : SmartValue<string>
    {
        public SmartText(string value) : base(value) { }
    }

    public class SmartEnumeration : SmartValue<int>
    {
        public SmartEnumeration(Guid enumeration, int value) : base(value) { Enumeration = enumeration; }
        public Guid Enumeration { get; }
    }

    public class SmartReal : SmartValue<double>
    {
        public SmartReal(UnitType unitType, double value) : base(value) { UnitType = unitType; }
        public UnitType UnitType { get; }
    }

    public class SmartPoint2D : SmartValue<Point2D>
    {
        public SmartPoint2D(Point2D point) : base(point) { }
    }

    public class SmartPoint3D : SmartValue<Point3D>
    {
        public SmartPoint3D(Point3D point) : base(point) { }
    }

    public class SmartDirection3D : SmartValue<Direction3D>
    {
        public SmartDirection3D(Direction3D direction, Point3D origin) : base(direction) { Origin = origin; }
        public Point3D Origin { get; }
    }

    public class SmartAxis3D : SmartGeometry<Axis3D>
    {
        public SmartAxis3D(Axis3D axis, double minimum, double maximum) : base(axis, minimum, maximum) { }
    }

    public class SmartPlane3D : SmartGeometry<Plane3D>
    {
        public SmartPlane3D(Plane3D plane, double xMinimum, double xMaximum, double yMinimum, double yMaximum)
            : base(plane, xMinimum, xMaximum, yMinimum, yMaximum) { }
    }

    public class SmartFrame3D : SmartGeometry<Frame3D>
    {
        public SmartFrame3D(Frame3D frame, double xMinimum, double xMaximum, double yMinimum, double yMaximum, double zMinimum, double zMaximum)
            : base(frame, xMinimum, xMaximum, yMinimum, yMaximum, zMinimum, zMaximum) { }
    }

    public class SmartShape : SmartValue<ElementId>
    {
        public SmartShape(ElementId shape) : base(shape) { }
        public SmartShape(SmartShapeType shapeType, ElementId shape) : base(shape) { ShapeType = shapeType; }
        public SmartShapeType? ShapeType { get; }
    }

    // Its value is the sketch that holds the section.
    public class SmartSection3D : SmartValue<ElementId>
    {
        public SmartSection3D(ElementId sketch) : base(sketch) { }
    }
}
