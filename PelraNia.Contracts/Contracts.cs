/*
 * Defines the data-contract types for exchanging tool descriptions. There are value wrappers for
 * integers, booleans, text, reals, lengths and angles, and geometry types for points, directions,
 * axes, planes, frames and 2D profiles of lines and arcs. There are also shape selectors, a
 * class-level attribute that pairs a domain string with a name, two exception types, and a
 * tool-function hierarchy that ends in concrete drills and mills. Each concrete tool inherits the
 * members of TopSolidToolFunction through the rotating and drilling or milling levels, so its
 * serialized form holds those base members plus its own. The only computations are
 * PointIn2D.ToString, PointIn2D.DistanceFrom and Line.Length.
 */
using PelraNia;
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace PelraNia
{
    /// <summary>
    /// Common base for the value, geometry and shape types, so a member can be typed generally. It
    /// declares no data members, so it adds nothing to the serialized form of its subclasses.
    /// </summary>
    [DataContract] public class TopSolidElement
    {
    }

    /// <summary>
    /// Has no parameterless constructor, so code that builds one must supply the value.
    /// DataContractSerializer does not need such a constructor, because it creates instances
    /// without running any constructor.
    /// </summary>
    [DataContract] public class IntegerValue : TopSolidElement
    {
        public IntegerValue(int iVal)
        {
            Value = iVal;
        }

        /// <summary>
        /// The only serialized member; the constructor argument is stored unchanged.
        /// </summary>
        [DataMember] public int Value
        {
            get; set;
        }
    }
    [DataContract] public class BooleanValue : TopSolidElement
    {
        public BooleanValue(bool bValue)
        {
            Value = bValue;
        }

        [DataMember] public bool Value
        {
            get; set;
        }
    }
    [DataContract] public class TextValue : TopSolidElement
    {
        [DataMember] public string Value
        {
            get; set;
        }
        public TextValue(string val)
        {
            Value = val;
        }
    }
    /// <summary>
    /// Base for Length and Angle. Value is serialized under this contract, and the subclasses add
    /// no members, so a Length and an Angle holding the same number differ only by their type in
    /// the data.
    /// </summary>
    [DataContract] public class RealValue : TopSolidElement
    {
        [DataMember] public double Value
        {
            get; set;
        }
        public RealValue()
        {
        }
    }
    /// <summary>
    /// Holds an integer category code with the same shape as IntegerValue. It is a separate type so
    /// that tool members can be typed to it.
    /// </summary>
    [DataContract] public class CuttingMaterialCategory : TopSolidElement
    {
        [DataMember] public int Value
        {
            get; set;
        }
        public CuttingMaterialCategory(int val)
        {
            Value = val;
        }
    }
    /// <summary>
    /// The number is stored as given. No unit, range or sign check is made.
    /// </summary>
    [DataContract] public class Length :RealValue
    {
        public Length(double length)
        {
            Value = length;
        }
    }
    /// <summary>
    /// Stored as given, with no unit conversion or normalisation to any range.
    /// </summary>
    [DataContract] public class Angle : RealValue
    {
        public Angle(double angle)
        {
            Value = angle;
        }
    }
    /// <summary>
    /// Plain coordinate triple used as the origin in Axis, Plane, Frame and ProfileElement. The
    /// constructor sets all three coordinates and does no validation.
    /// </summary>
    [DataContract] public class PointIn3D : TopSolidElement
    {
        public PointIn3D(double xVal, double yVal, double zVal)
        {
            X = xVal;
            Y = yVal;
            Z = zVal;
        }

        [DataMember] public double X
        {
            get; set;
        }
        [DataMember] public double Y
        {
            get; set;
        }
        [DataMember] public double Z
        {
            get; set;
        }
    }
    /// <summary>
    /// 2D coordinate used as the endpoints and centre of profile entities.
    /// </summary>
    [DataContract] public class PointIn2D : TopSolidElement
    {
        [DataMember] public double X
        {
            get;set;
        }
        [DataMember] public double Y
        {
            get; set;
        }

        public PointIn2D(double xVal, double yVal)
        {
            X = xVal;
            Y = yVal;
        }

        /// <summary>
        /// Interpolation formats the doubles with the current culture, so a point at 1.5, 2 reads
        /// "X=1.5 Y=2" in one culture and "X=1,5 Y=2" where the comma is the decimal separator.
        /// </summary>
        public override string ToString()
        {
            return $"X={X} Y={Y}";
        }

        /// <summary>
        /// Computes the Euclidean distance by squaring the coordinate differences, summing them and
        /// taking the square root. For example, from (0,0) to (3,4): dx=3 and dy=4, so sqrt(9+16)
        /// gives 5. The result is symmetric and never negative. A null argument raises
        /// ArgumentNullException instead of returning a value.
        /// </summary>
        public double DistanceFrom(PointIn2D other)
        {
            if (other != null)
            {
                double straightDx = other.X - X;
                double straightDy = other.Y - Y;
                return Math.Sqrt(straightDx * straightDx + straightDy * straightDy);
            }
            else
            {
                throw new ArgumentNullException(nameof(other));
            }
        }
    }
    /// <summary>
    /// The components are stored as given. Nothing normalises them or rejects a zero vector, so
    /// callers that need a unit direction must supply one.
    /// </summary>
    [DataContract] public class Direction : TopSolidElement
    {
        public Direction(double vx, double vy, double vz)
        {
            VX = vx;
            VY = vy;
            VZ = vz;
        }

        [DataMember] public double VX { get; set; }
        [DataMember] public double VY { get; set; }
        [DataMember] public double VZ { get; set; }
    }
    /// <summary>
    /// P and D start null and must be assigned after construction.
    /// </summary>
    [DataContract] public class Axis :TopSolidElement
    {
        public Axis()
        {
        }

        [DataMember] public PointIn3D P { get; set; }
        [DataMember] public Direction D { get; set; }
    }
    /// <summary>
    /// Holds a point and two direction vectors. Nothing here checks that VX and VY are independent
    /// or perpendicular.
    /// </summary>
    [DataContract] public class Plane :TopSolidElement
    {
        public Plane()
        {
        }

        [DataMember] public PointIn3D P { get; set; }
        [DataMember] public Direction VX { get; set; }
        [DataMember] public Direction VY { get; set; }
    }
    /// <summary>
    /// O is the origin, and XD and YD are the two axis directions. As with Plane, the directions
    /// are not checked against each other, and all three members stay null until set.
    /// </summary>
    [DataContract] public class Frame :TopSolidElement
    {
        public Frame()
        {
        }

        [DataMember] public PointIn3D O { get; set; }
        [DataMember] public Direction XD { get; set; }
        [DataMember] public Direction YD { get; set; }
    }
    /// <summary>
    /// Base for 2D profile segments. It does not derive from TopSolidElement, so it can only appear
    /// inside a ProfileElement's list. The virtual Length has no DataMember, so it is recomputed on
    /// demand and never serialized.
    /// </summary>
    [DataContract] public class ProfileEntity
    {
        [DataMember] public PointIn2D P1 { get; set; }
        [DataMember] public PointIn2D P2 { get; set; }

        /// <summary>
        /// The base returns 0. Arc does not override it, so an Arc also reports 0 whatever its
        /// radius or endpoints.
        /// </summary>
        public virtual double Length
        {
            get { return 0; }
        }
    }
    [DataContract] public class Line : ProfileEntity
    {
        /// <summary>
        /// Stores the endpoint references without copying them, so later changes to those points
        /// change this line's length.
        /// </summary>
        public Line(PointIn2D p1, PointIn2D p2)
        {
            P1 = p1;
            P2 = p2;
        }

        /// <summary>
        /// Uses the same formula as PointIn2D.DistanceFrom with the difference taken the other way,
        /// which does not matter once the terms are squared. For example, P1=(1,1) and P2=(4,5)
        /// give dx=-3 and dy=-4, so the length is 5. A null endpoint raises NullReferenceException
        /// here.
        /// </summary>
        public override double Length
        {
            get
            {
                double straightDx = P1.X - P2.X;
                double straightDy = P1.Y - P2.Y;
                return Math.Sqrt(straightDx * straightDx + straightDy * straightDy);
            }
        }
    }
    /// <summary>
    /// The constructor sets only R and the endpoints. C stays null and ClockWise stays false until
    /// they are assigned.
    /// </summary>
    [DataContract] public class Arc : ProfileEntity
    {
        public Arc(double radius, PointIn2D p1, PointIn2D p2)
        {
            R = radius;
            P1 = p1;
            P2 = p2;
        }
        [DataMember] public double R { get; set; }
        [DataMember] public PointIn2D C { get; set; }
        [DataMember] public bool ClockWise { get; set; }
    }
    /// <summary>
    /// The list is declared with element type ProfileEntity, so Line and Arc must be listed as
    /// known types. Otherwise DataContractSerializer rejects them when they appear in E.
    /// </summary>
    [KnownType(typeof(Line))] [KnownType(typeof(Arc))]
    [DataContract] public class ProfileElement : TopSolidElement
    {
        public ProfileElement()
        {
            // The list starts empty only for instances built through this constructor.
            // Deserialization skips constructors, so E then holds whatever the data contains,
            // which can be null.
            E = new Collection<ProfileEntity>();
        }
        [DataMember] public Collection<ProfileEntity> E { get; set; }

        /// <summary>
        /// Nothing in this type ties O and VX to the plane P; each member is set independently.
        /// </summary>
        [DataMember] public Plane P { get; set; }

        [DataMember] public PointIn3D O { get; set; }

        [DataMember] public Direction VX { get; set; }
    }

    /// <summary>
    /// The known types let a member declared as TopSolidShape carry either a colour-based or a
    /// name-based selector, the two subclasses shown here.
    /// </summary>
    [KnownType(typeof(TopSolidShapeByColor)), KnownType(typeof(TopSolidShapeByName))]
    [DataContract] public abstract class TopSolidShape :TopSolidElement
    {
        protected TopSolidShape()
        {
        }
    }

    /// <summary>
    /// Selects by colour with one byte per channel, so each channel ranges from 0 to 255.
    /// </summary>
    [DataContract] public class TopSolidShapeByColor : TopSolidShape
    {
        public TopSolidShapeByColor()
        {
        }
        [DataMember] public byte R { get; set; }
        [DataMember] public byte G { get; set; }
        [DataMember] public byte B { get; set; }
    }
    /// <summary>
    /// Has the same channel layout as TopSolidShapeByColor but is not a TopSolidElement. It serves
    /// as the item type of TopSolidMultipleShapesByColors.C.
    /// </summary>
    [DataContract] public class TopSolidColor
    {
        [DataMember] public byte R { get; set; }
        [DataMember] public byte G { get; set; }
        [DataMember] public byte B { get; set; }
    }
    /// <summary>
    /// The known types let data for the two listed subclasses deserialize where this base type is
    /// declared.
    /// </summary>
    [KnownType(typeof(CuttingShapesByColors)),KnownType(typeof(CollisionAnalysisShapesByColors))]
    [DataContract] public class TopSolidMultipleShapesByColors : TopSolidElement
    {
        public TopSolidMultipleShapesByColors()
        {
            // As with ProfileElement.E, the empty list exists only after this constructor runs,
            // not after deserialization.
            C = new Collection<TopSolidColor>();
        }
        [DataMember] public Collection<TopSolidColor> C { get; set; }
    }
    [DataContract] public class TopSolidShapeByName : TopSolidShape
    {
        public TopSolidShapeByName()
        {
        }

        [DataMember] public string Name { get; set; }
    }
    #region storage for UIDs for functions
    /// <summary>
    /// Marks a class with a domain string and a name. The usage limits it to classes and allows at
    /// most one per class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class FunctionUidAttribute: Attribute
    {
        private readonly string domain;
        private readonly string name;
        /// <summary>
        /// Both arguments are stored unchanged, and null is accepted.
        /// </summary>
        public FunctionUidAttribute(string dom, string nam)
        {
            this.domain = dom;
            this.name = nam;
        }

        /// <summary>
        /// Name and Nam return the same field, as do Domain and Dom, so either pair can be read
        /// with the same result.
        /// </summary>
        public string Name { get => name; }
        public string Domain { get => domain; }
        public string Dom => domain;

        public string Nam => name;
    }
    #endregion
    #region Custom defined exceptions
    /// <summary>
    /// Carries only a message and an optional inner exception; every constructor forwards to
    /// Exception.
    /// </summary>
    [Serializable()]
    public class FunctionNotFoundException : Exception
    {
        public FunctionNotFoundException() : base()
        {
        }

        public FunctionNotFoundException(System.String message) : base(message)
        {
        }

        public FunctionNotFoundException(System.String message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
    /// <summary>
    /// Has the same three forwarding constructors as FunctionNotFoundException.
    /// </summary>
    [Serializable()]
    public class FunctionNotProvidedException : Exception
    {
        public FunctionNotProvidedException() : base() { }
        public FunctionNotProvidedException(String message) : base(message) { }
        public FunctionNotProvidedException(String message, Exception innerException) : base(message, innerException) { }
    }

    #endregion
    #region function definitions
    /// <summary>
    /// Root of the tool hierarchy. It has no members and does not derive from TopSolidElement.
    /// </summary>
    [DataContract] public class TopSolidFunction
    {

        public TopSolidFunction()
        {
        }
    }
    /// <summary>
    /// These three members appear in the serialized form of every tool type below.
    /// </summary>
    [DataContract] public class TopSolidToolFunction :TopSolidFunction
    {
        public TopSolidToolFunction()
        {
        }
        [DataMember] public Frame CuttingEdgeOrigin { get; set; }
        [DataMember] public BooleanValue CoolantNozzle { get; set; }
        [DataMember] public CuttingMaterialCategory CuttingToolMaterialCategory { get; set; }
    }
    /// <summary>
    /// Adds handedness and tooth count. Both the drilling and the milling branches inherit these.
    /// </summary>
    [DataContract] public class TopSolidToolRotatingFunction :TopSolidToolFunction
    {
        public TopSolidToolRotatingFunction()
        {
        }
        [DataMember] public BooleanValue LeftHand { get; set; }
        [DataMember] public IntegerValue NumberOfToolTeeth { get; set; }
    }
    /// <summary>
    /// Adds FluteLength to every drill type below.
    /// </summary>
    [DataContract] public class TopSolidToolDrillingFunction :TopSolidToolRotatingFunction
    {
        public TopSolidToolDrillingFunction()
        {
        }
        [DataMember] public Length FluteLength { get; set; }
    }
    /// <summary>
    /// Adds CenterCutting to every mill type below.
    /// </summary>
    [DataContract] public class TopSolidToolMillingFunction : TopSolidToolRotatingFunction
    {
        public TopSolidToolMillingFunction()
        {
        }
        [DataMember] public BooleanValue CenterCutting { get; set; }
    }
    /// <summary>
    /// Sibling of the rotating branch, so it lacks LeftHand and NumberOfToolTeeth. Hand and edge
    /// shape are held as free text, with no check on their content.
    /// </summary>
    [DataContract] public class TopSolidToolTurningFunction :TopSolidToolFunction
    {
        public TopSolidToolTurningFunction()
        {
        }
        [DataMember] public TextValue HandOfTool { get; set; }
        [DataMember] public Angle ClearanceAngle { get; set; }
        [DataMember] public Length InsertThickness { get; set; }
        [DataMember] public Length CuttingEdgeSize { get; set; }
        [DataMember] public TextValue CuttingEdgeShape { get; set; }
    }

    #region Concrete instances
    #region Concrete Tools for Drilling

    /// <summary>
    /// Every drill shares this domain string and uses its class name as the function name.
    /// DataContractSerializer writes base-class members first and then each class's own members in
    /// alphabetical order unless an Order is set, so the declaration order here does not affect the
    /// data.
    /// </summary>
    [DataContract, FunctionUid( "$TopSolid.Cam.NC.Functions.Tools.Cutters.Drills", "SpottingDrill")]
    public class SpottingDrill :TopSolidToolDrillingFunction
    {
        public SpottingDrill()
        {
        }

        [DataMember] public Angle TipAngle { get; set; }
        [DataMember] public Length CuttingDiameter { get; set; }
    }
    /// <summary>
    /// Describes the cutting profile with a bottom and a top diameter instead of a single
    /// CuttingDiameter.
    /// </summary>
    [DataContract, FunctionUid( "$TopSolid.Cam.NC.Functions.Tools.Cutters.Drills", "CenterDrill")]
    public class CenterDrill :TopSolidToolDrillingFunction
    {
        public CenterDrill()
        {
        }
        [DataMember] public Angle TipAngle { get; set; }
        [DataMember] public Length DepthDrilling { get; set; }
        [DataMember] public Length CuttingBottomDiameter { get; set; }
        [DataMember] public Length CuttingTopDiameter { get; set; }
    }
    [DataContract, FunctionUid( "$TopSolid.Cam.NC.Functions.Tools.Cutters.Drills", "TwistDrill")]
    public class TwistDrill :TopSolidToolDrillingFunction
    {
        public TwistDrill()
        {
        }
        [DataMember] public Angle TipAngle { get; set; }
        [DataMember] public Length DepthDrilling { get; set; }
        [DataMember] public Length CuttingDiameter { get; set; }
        [DataMember] public Length OverLength { get; set; }
    }
    [DataContract, FunctionUid( "$TopSolid.Cam.NC.Functions.Tools.Cutters.Drills", "FlatDrill")]
    public class FlatDrill :TopSolidToolDrillingFunction
    {
        public FlatDrill()
        {
        }
        [DataMember] public Length DepthDrilling { get; set; }
        [DataMember] public Length CuttingDiameter { get; set; }
        [DataMember] public Length OverLength { get; set; }
    }
    /// <summary>
    /// Has the same members as TwistDrill. Listing OverLength first changes nothing in the
    /// serialized order.
    /// </summary>
    [DataContract, FunctionUid( "$TopSolid.Cam.NC.Functions.Tools.Cutters.Drills", "GunDrill")]
    public class GunDrill :TopSolidToolDrillingFunction
    {
        public GunDrill()
        {
        }
        [DataMember] public Length OverLength { get; set; }
        [DataMember] public Length CuttingDiameter { get; set; }
        [DataMember] public Angle TipAngle { get; set; }
        [DataMember] public Length DepthDrilling { get; set; }
    }
    #endregion
    #region Concrete tools for Milling
    /// <summary>
    /// All mills share this domain string, and each name matches its class name.
    /// </summary>
    [DataContract, FunctionUid( "$TopSolid.Cam.NC.Functions.Tools.Cutters.Mills", "FaceMill")]
    public class FaceMill :TopSolidToolMillingFunction
    {
        public FaceMill()
        {
        }
        [DataMember] public Length CuttingDiameter { get; set; }
        [DataMember] public Angle MaximumRampAngle { get; set; }
        [DataMember] public Length CornerRadius { get; set; }
        [DataMember] public Angle CuttingAngle { get; set; }
        [DataMember] public Length CuttingLength { get; set; }
    }
    /// <summary>
    /// Has the same members as SlotMill, BallNoseMill, LollipopMill and CounterboringMill. These
    /// types differ only by type name and attribute name.
    /// </summary>
    [DataContract, FunctionUid( "$TopSolid.Cam.NC.Functions.Tools.Cutters.Mills", "SideMill")]
    public class SideMill :TopSolidToolMillingFunction
    {
        public SideMill()
        {
        }
        [DataMember] public Angle MaximumRampAngle { get; set; }
        [DataMember] public Length CuttingLength { get; set; }
        [DataMember] public Length CuttingDiameter { get; set; }
    }
    [DataContract, FunctionUid( "$TopSolid.Cam.NC.Functions.Tools.Cutters.Mills", "SlotMill") ]
    public class SlotMill :TopSolidToolMillingFunction
    {
        public SlotMill()
        {
        }
        [DataMember] public Angle MaximumRampAngle { get; set; }
        [DataMember] public Length CuttingLength { get; set; }
        [DataMember] public Length CuttingDiameter { get; set; }
    }
    /// <summary>
    /// Adds CuttingWidth to the common ramp angle, cutting length and diameter. DiscMill has the
    /// same member set.
    /// </summary>
    [DataContract, FunctionUid( "$TopSolid.Cam.NC.Functions.Tools.Cutters.Mills", "TSlotMill")]
    public class TSlotMill :TopSolidToolMillingFunction
    {
        public TSlotMill()
        {
        }
        [DataMember] public Angle MaximumRampAngle { get; set; }
        [DataMember] public Length CuttingWidth { get; set; }
        [DataMember] public Length CuttingLength { get; set; }
        [DataMember] public Length CuttingDiameter { get; set; }
    }
    [DataContract, FunctionUid( "$TopSolid.Cam.NC.Functions.Tools.Cutters.Mills", "RadiusedMill")]
    public class RadiusedMill :TopSolidToolMillingFunction
    {
        public RadiusedMill()
        {
        }
        [DataMember] public Angle MaximumRampAngle { get; set; }
        [DataMember] public Length CornerRadius { get; set; }
        [DataMember] public Length CuttingLength { get; set; }
        [DataMember] public Length CuttingDiameter { get; set; }
    }
    [DataContract, FunctionUid( "$TopSolid.Cam.NC.Functions.Tools.Cutters.Mills", "BallNoseMill")]
    public class BallNoseMill :TopSolidToolMillingFunction
    {
        public BallNoseMill()
        {
        }
        [DataMember] public Angle MaximumRampAngle { get; set; }
        [DataMember] public Length CuttingLength { get; set; }
        [DataMember] public Length CuttingDiameter { get; set; }
    }
    [DataContract, FunctionUid( "$TopSolid.Cam.NC.Functions.Tools.Cutters.Mills", "LollipopMill")]
    public class LollipopMill :TopSolidToolMillingFunction
    {
        public LollipopMill()
        {
        }
        [DataMember] public Angle MaximumRampAngle { get; set; }
        [DataMember] public Length CuttingLength { get; set; }
        [DataMember] public Length CuttingDiameter { get; set; }
    }
    /// <summary>
    /// Uses bottom and top diameters plus a clearance angle. ConicNoseBallMill adds CornerRadius to
    /// the same set.
    /// </summary>
    [DataContract, FunctionUid( "$TopSolid.Cam.NC.Functions.Tools.Cutters.Mills", "ConicNoseMill")]
    public class ConicNoseMill :TopSolidToolMillingFunction
    {
        public ConicNoseMill()
        {
        }
        [DataMember] public Angle MaximumRampAngle { get; set; }
        [DataMember] public Length CuttingLength { get; set; }
        [DataMember] public Angle ClearanceAngle { get; set; }
        [DataMember] public Length CuttingBottomDiameter { get; set; }
        [DataMember] public Length CuttingTopDiameter { get; set; }
    }
    [DataContract, FunctionUid( "$TopSolid.Cam.NC.Functions.Tools.Cutters.Mills", "ConicNoseBallMill")]
    public class ConicNoseBallMill :TopSolidToolMillingFunction
    {
        public ConicNoseBallMill()
        {
        }
        [DataMember] public Angle MaximumRampAngle { get; set; }
        [DataMember] public Length CuttingLength { get; set; }
        [DataMember] public Angle ClearanceAngle { get; set; }
        [DataMember] public Length CuttingBottomDiameter { get; set; }
        [DataMember] public Length CuttingTopDiameter { get; set; }
        [DataMember] public Length CornerRadius { get; set; }
    }
    /// <summary>
    /// BackSpotFaceMill has these members plus RigidInsert.
    /// </summary>
    [DataContract, FunctionUid( "$TopSolid.Cam.NC.Functions.Tools.Cutters.Mills", "SpotFaceMill")]
    public class SpotFaceMill :TopSolidToolMillingFunction
    {
        public SpotFaceMill()
        {
        }
        [DataMember] public Angle MaximumRampAngle { get; set; }
        [DataMember] public Length OverLength { get; set; }
        [DataMember] public Length CuttingLength { get; set; }
        [DataMember] public Length CuttingDiameter { get; set; }
    }
    [DataContract, FunctionUid( "$TopSolid.Cam.NC.Functions.Tools.Cutters.Mills", "BackSpotFaceMill")]
    public class BackSpotFaceMill :TopSolidToolMillingFunction
    {
        public BackSpotFaceMill()
        {
        }
        [DataMember] public Angle MaximumRampAngle { get; set; }
        [DataMember] public Length OverLength { get; set; }
        [DataMember] public Length CuttingLength { get; set; }
        [DataMember] public Length CuttingDiameter { get; set; }
        [DataMember] public BooleanValue RigidInsert { get; set; }
    }
    [DataContract, FunctionUid( "$TopSolid.Cam.NC.Functions.Tools.Cutters.Mills", "CounterboringMill")]
    public class CounterboringMill :TopSolidToolMillingFunction
    {
        public CounterboringMill()
        {
        }
        [DataMember] public Angle MaximumRampAngle { get; set; }
        [DataMember] public Length CuttingLength { get; set; }
        [DataMember] public Length CuttingDiameter { get; set; }
    }
    [DataContract, FunctionUid( "$TopSolid.Cam.NC.Functions.Tools.Cutters.Mills", "CornerRoundingMill")]
    public class CornerRoundingMill :TopSolidToolMillingFunction
    {
        public CornerRoundingMill()
        {
        }
        [DataMember] public Angle MaximumRampAngle { get; set; }
        [DataMember] public Length CornerRadius { get; set; }
        [DataMember] public Length CuttingLength { get; set; }
        [DataMember] public Length CuttingDiameter { get; set; }
    }
    /// <summary>
    /// ReverseChamferMill and DoubleChamferMill add RigidInsert to this set and are otherwise
    /// identical to each other.
    /// </summary>
    [DataContract, FunctionUid( "$TopSolid.Cam.NC.Functions.Tools.Cutters.Mills", "ChamferMill")]
    public class ChamferMill :TopSolidToolMillingFunction
    {
        public ChamferMill()
        {
        }
        [DataMember] public Angle MaximumRampAngle { get; set; }
        [DataMember] public Length CuttingLength { get; set; }
        [DataMember] public Angle CuttingAngle { get; set; }
        [DataMember] public Length CuttingBottomDiameter { get; set; }
        [DataMember] public Length CuttingTopDiameter { get; set; }
    }
    [DataContract, FunctionUid( "$TopSolid.Cam.NC.Functions.Tools.Cutters.Mills", "ReverseChamferMill")]
    public class ReverseChamferMill :TopSolidToolMillingFunction
    {
        public ReverseChamferMill()
        {
        }
        [DataMember] public Angle MaximumRampAngle { get; set; }
        [DataMember] public Length CuttingLength { get; set; }
        [DataMember] public Angle CuttingAngle { get; set; }
        [DataMember] public Length CuttingBottomDiameter { get; set; }
        [DataMember] public Length CuttingTopDiameter { get; set; }
        [DataMember] public BooleanValue RigidInsert {  get; set; }
    }
    [DataContract, FunctionUid( "$TopSolid.Cam.NC.Functions.Tools.Cutters.Mills", "DoubleChamferMill")]
    public class DoubleChamferMill :TopSolidToolMillingFunction
    {
        public DoubleChamferMill()
        {
        }
        [DataMember] public Angle MaximumRampAngle { get; set; }
        [DataMember] public Length CuttingLength { get; set; }
        [DataMember] public Angle CuttingAngle { get; set; }
        [DataMember] public Length CuttingBottomDiameter { get; set; }
        [DataMember] public Length CuttingTopDiameter { get; set; }
        [DataMember] public BooleanValue RigidInsert { get; set; }
    }
    [DataContract, FunctionUid( "$TopSolid.Cam.NC.Functions.Tools.Cutters.Mills", "DiscMill")]
    public class DiscMill :TopSolidToolMillingFunction
    {
        public DiscMill()
        {
        }
        [DataMember] public Angle MaximumRampAngle { get; set; }
        [DataMember] public Length CuttingWidth { get; set; }
        [DataMember] public Length CuttingLength { get; set; }
        [DataMember] public Length CuttingDiameter { get; set; }
    }
    /// <summary>
    /// Carries separate top and bottom corner radii instead of the single CornerRadius used by
    /// RadiusedMill.
    /// </summary>
    [DataContract, FunctionUid( "$TopSolid.Cam.NC.Functions.Tools.Cutters.Mills", "RadiusedStaggeredTeethMill")]
    public class RadiusedStaggeredTeethMill :TopSolidToolMillingFunction
    {
        public RadiusedStaggeredTeethMill()
        {
        }
        [DataMember] public Angle MaximumRampAngle { get; set; }
        [DataMember] public Length CornerRadiusTop { get; set; }
        [DataMember] public Length CornerRadiusBottom { get; set; }
        [DataMember] public Length CuttingWidth { get; set; }
        [DataMember] public Length CuttingLength { get; set; }
        [DataMember] public Length CuttingDiameter { get; set; }
    }
    #endregion
    #endregion
    #endregion
}
