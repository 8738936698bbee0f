/*
 * Declares serializable data-contract classes that describe cutting tools, probes, grinders,
 * tooling parts and tool shapes as typed property bags with no behaviour of their own. Most
 * classes also carry a FunctionUid made of a group string and a name; GrinderFunction and the
 * empty clamp and holder classes have none. Tool kinds inherit from milling, drilling, turning or
 * general tool base types, while grinders, tooling and shape classes derive from TopSolidFunction
 * directly or through GrinderFunction. Every value is a plain auto-property, so nothing here
 * checks ranges or relations between measures.
 */
using System.Runtime.Serialization;

namespace PelraNia
{
    /// <summary>
    /// Mill whose cutting shape travels as one ProfileElement rather than as the separate length
    /// fields the other mills use; only the ramp angle sits beside it.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions.Tools.Cutters.Mills", "SpecialMill")]
    public class SpecialMill : TopSolidToolMillingFunction
    {
        /// <summary>
        /// Because the class opts in with DataContract, only DataMember properties are serialized.
        /// The element name defaults to the property name, so renaming a property changes the
        /// contract even when the C# code still compiles.
        /// </summary>
        [DataMember]
        public Angle MaximumRampAngle { get; set; }

        [DataMember]
        public ProfileElement RevolutionProfile { get; set; }
    }

    /// <summary>
    /// No DataMember sets an Order, so DataContractSerializer writes base-class members first and
    /// then these six alphabetically: CornerRadius, CuttingAngle, CuttingBottomDiameter,
    /// CuttingLength, CuttingTopDiameter, MaximumRampAngle. Reordering declarations therefore does
    /// not change the output.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions.Tools.Cutters.Mills", "HighSpeedMill")]
    public class HighSpeedMill : TopSolidToolMillingFunction
    {
        [DataMember]
        public Angle CuttingAngle { get; set; }

        [DataMember]
        public Length CornerRadius { get; set; }

        [DataMember]
        public Length CuttingLength { get; set; }

        [DataMember]
        public Length CuttingTopDiameter { get; set; }

        [DataMember]
        public Length CuttingBottomDiameter { get; set; }

        [DataMember]
        public Angle MaximumRampAngle { get; set; }
    }

    /// <summary>
    /// Holds the same six measures as OvalMill plus CuttingTopDiameter. Telling the two apart from
    /// data alone needs the contract type or FunctionUid name.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions.Tools.Cutters.Mills", "BarrelMill")]
    public class BarrelMill : TopSolidToolMillingFunction
    {
        [DataMember]
        public Length CornerRadius { get; set; }

        [DataMember]
        public Length CuttingLength { get; set; }

        [DataMember]
        public Length CuttingTopDiameter { get; set; }

        [DataMember]
        public Length CuttingBarrelRadius { get; set; }

        [DataMember]
        public Length CuttingBarrelHeight { get; set; }

        [DataMember]
        public Length CuttingDiameter { get; set; }

        [DataMember]
        public Angle MaximumRampAngle { get; set; }
    }

    /// <summary>
    /// Has OvalMill's fields without CuttingBarrelHeight: a barrel radius but no barrel height.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions.Tools.Cutters.Mills", "LensMill")]
    public class LensMill : TopSolidToolMillingFunction
    {
        [DataMember]
        public Angle MaximumRampAngle { get; set; }

        [DataMember]
        public Length CornerRadius { get; set; }

        [DataMember]
        public Length CuttingLength { get; set; }

        [DataMember]
        public Length CuttingBarrelRadius { get; set; }

        [DataMember]
        public Length CuttingDiameter { get; set; }
    }

    /// <summary>
    /// Adds CuttingBarrelHeight to LensMill's five fields and is in turn a subset of BarrelMill.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions.Tools.Cutters.Mills", "OvalMill")]
    public class OvalMill : TopSolidToolMillingFunction
    {
        [DataMember]
        public Angle MaximumRampAngle { get; set; }

        [DataMember]
        public Length CornerRadius { get; set; }

        [DataMember]
        public Length CuttingLength { get; set; }

        [DataMember]
        public Length CuttingBarrelRadius { get; set; }

        [DataMember]
        public Length CuttingBarrelHeight { get; set; }

        [DataMember]
        public Length CuttingDiameter { get; set; }
    }

    /// <summary>
    /// Extends LensMill's set with ClearanceAngle and CornerRadiusTop. The angle fields are Angle
    /// values, while both corner radii are Length values.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions.Tools.Cutters.Mills", "TaperMill")]
    public class TaperMill : TopSolidToolMillingFunction
    {
        [DataMember]
        public Angle MaximumRampAngle { get; set; }

        [DataMember]
        public Angle ClearanceAngle { get; set; }

        [DataMember]
        public Length CornerRadius { get; set; }

        [DataMember]
        public Length CornerRadiusTop { get; set; }

        [DataMember]
        public Length CuttingLength { get; set; }

        [DataMember]
        public Length CuttingBarrelRadius { get; set; }

        [DataMember]
        public Length CuttingDiameter { get; set; }
    }

    /// <summary>
    /// Derives from the drilling base rather than the milling base, and its FunctionUid group is
    /// the reamer group rather than the mill group.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions.Tools.Cutters.Reamers", "ConstantReamer")]
    public class ConstantReamer : TopSolidToolDrillingFunction
    {
        [DataMember]
        public Angle MaximumRampAngle { get; set; }

        [DataMember]
        public Length OverLength { get; set; }

        [DataMember]
        public Length DepthReaming { get; set; }

        [DataMember]
        public Length CuttingDiameter { get; set; }

        [DataMember]
        public BooleanValue CenterCutting { get; set; }
    }

    /// <summary>
    /// Member-for-member identical to ConstantReamer, including CenterCutting and DepthReaming.
    /// Serialized instances differ only in contract type name and FunctionUid name.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions.Tools.Cutters.Reamers", "BoringBar")]
    public class BoringBar : TopSolidToolDrillingFunction
    {
        [DataMember]
        public Angle MaximumRampAngle { get; set; }

        [DataMember]
        public Length OverLength { get; set; }

        [DataMember]
        public Length DepthReaming { get; set; }

        [DataMember]
        public Length CuttingDiameter { get; set; }

        [DataMember]
        public BooleanValue CenterCutting { get; set; }
    }

    /// <summary>
    /// Derives from TopSolidToolFunction directly, so it gets neither the milling nor the drilling
    /// base. Pitch is a Length measure, while Norm is free text with no fixed set of values in this
    /// class.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions.Tools.Cutters.Taps", "Tap")]
    public class Tap : TopSolidToolFunction
    {
        /// <summary>
        /// Tap names its diameter NominalDiameter, whereas the reamers and thread mills use
        /// CuttingDiameter. Code reading diameters across tool kinds has to pick the member per
        /// class.
        /// </summary>
        [DataMember]
        public Length NominalDiameter { get; set; }

        [DataMember]
        public Length OverLength { get; set; }

        [DataMember]
        public Length DepthTapping { get; set; }

        [DataMember]
        public TextValue Norm { get; set; }

        [DataMember]
        public Length Pitch { get; set; }

        [DataMember]
        public BooleanValue LeftHand { get; set; }

        [DataMember]
        public Length FluteLength { get; set; }

        [DataMember]
        public Length OverLengthTapping { get; set; }
    }

    /// <summary>
    /// Sits in the Taps FunctionUid group but derives from the milling base, unlike Tap itself.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions.Tools.Cutters.Taps", "ExternalThreadMill")]
    public class ExternalThreadMill : TopSolidToolMillingFunction
    {
        /// <summary>
        /// Declared as IntegerValue, the only integer measure in this file.
        /// </summary>
        [DataMember]
        public IntegerValue NumberOfThreadTeeth { get; set; }

        [DataMember]
        public Length DepthThreading { get; set; }

        [DataMember]
        public Length CuttingDiameter { get; set; }

        [DataMember]
        public Length Pitch { get; set; }

        [DataMember]
        public TextValue ThreadProfile { get; set; }
    }

    /// <summary>
    /// Same five members as ExternalThreadMill; only the type and FunctionUid name mark it as
    /// internal.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions.Tools.Cutters.Taps", "InternalThreadMill")]
    public class InternalThreadMill : TopSolidToolMillingFunction
    {
        [DataMember]
        public IntegerValue NumberOfThreadTeeth { get; set; }

        [DataMember]
        public Length DepthThreading { get; set; }

        [DataMember]
        public Length CuttingDiameter { get; set; }

        [DataMember]
        public Length Pitch { get; set; }

        [DataMember]
        public TextValue ThreadProfile { get; set; }
    }

    /// <summary>
    /// ExternalTurn, YAxisExternalTurn and InternalTurn share exactly these two members. Each kind
    /// is recognised only by its type and FunctionUid name.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions.Tools.Cutters.Turnings", "ExternalTurn")]
    public class ExternalTurn : TopSolidToolTurningFunction
    {
        [DataMember]
        public Length EntryDiameter { get; set; }

        [DataMember]
        public Length CornerRadius { get; set; }
    }

    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions.Tools.Cutters.Turnings", "YAxisExternalTurn")]
    public class YAxisExternalTurn : TopSolidToolTurningFunction
    {
        [DataMember]
        public Length EntryDiameter { get; set; }

        [DataMember]
        public Length CornerRadius { get; set; }
    }

    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions.Tools.Cutters.Turnings", "InternalTurn")]
    public class InternalTurn : TopSolidToolTurningFunction
    {
        [DataMember]
        public Length EntryDiameter { get; set; }

        [DataMember]
        public Length CornerRadius { get; set; }
    }

    /// <summary>
    /// Groove cutters add edge depth and width plus two numbered corner radii to the entry
    /// diameter. The radii are numbered, not named by side, so their meaning comes from whatever
    /// reads them.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions.Tools.Cutters.Turnings", "ExternalGroove")]
    public class ExternalGroove : TopSolidToolTurningFunction
    {
        [DataMember]
        public Length EntryDiameter { get; set; }

        [DataMember]
        public Length CuttingEdgeDepth { get; set; }

        [DataMember]
        public Length CuttingEdgeWidth { get; set; }

        [DataMember]
        public Length CornerRadius2 { get; set; }

        [DataMember]
        public Length CornerRadius1 { get; set; }
    }

    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions.Tools.Cutters.Turnings", "YAxisExternalGroove")]
    public class YAxisExternalGroove : TopSolidToolTurningFunction
    {
        [DataMember]
        public Length EntryDiameter { get; set; }

        [DataMember]
        public Length CuttingEdgeDepth { get; set; }

        [DataMember]
        public Length CuttingEdgeWidth { get; set; }

        [DataMember]
        public Length CornerRadius2 { get; set; }

        [DataMember]
        public Length CornerRadius1 { get; set; }
    }

    /// <summary>
    /// Declares its members in a different order from ExternalGroove. With alphabetical DataMember
    /// ordering, both serialize as CornerRadius1, CornerRadius2, CuttingEdgeDepth,
    /// CuttingEdgeWidth, EntryDiameter after the base members.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions.Tools.Cutters.Turnings", "InternalGroove")]
    public class InternalGroove : TopSolidToolTurningFunction
    {
        [DataMember]
        public Length EntryDiameter { get; set; }

        [DataMember]
        public Length CornerRadius2 { get; set; }

        [DataMember]
        public Length CornerRadius1 { get; set; }

        [DataMember]
        public Length CuttingEdgeDepth { get; set; }

        [DataMember]
        public Length CuttingEdgeWidth { get; set; }
    }

    /// <summary>
    /// Replaces EntryDiameter with an external and an internal groove diameter; the class does not
    /// require one to exceed the other.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions.Tools.Cutters.Turnings", "FrontalGroove")]
    public class FrontalGroove : TopSolidToolTurningFunction
    {
        [DataMember]
        public Length GrooveExternalDiameter { get; set; }

        [DataMember]
        public Length GrooveInternalDiameter { get; set; }

        [DataMember]
        public Length CuttingEdgeDepth { get; set; }

        [DataMember]
        public Length CuttingEdgeWidth { get; set; }

        [DataMember]
        public Length CornerRadius2 { get; set; }

        [DataMember]
        public Length CornerRadius1 { get; set; }
    }

    /// <summary>
    /// Threading inserts keep only entry diameter, pitch and a textual thread profile. They lack
    /// the tooth count, depth and diameter of the thread mills.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions.Tools.Cutters.Turnings", "ExternalThread")]
    public class ExternalThread : TopSolidToolTurningFunction
    {
        [DataMember]
        public Length EntryDiameter { get; set; }

        [DataMember]
        public Length Pitch { get; set; }

        [DataMember]
        public TextValue ThreadProfile { get; set; }
    }

    /// <summary>
    /// Identical in members to ExternalThread.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions.Tools.Cutters.Turnings", "InternalThread")]
    public class InternalThread : TopSolidToolTurningFunction
    {
        [DataMember]
        public Length EntryDiameter { get; set; }

        [DataMember]
        public Length Pitch { get; set; }

        [DataMember]
        public TextValue ThreadProfile { get; set; }
    }

    /// <summary>
    /// Probe rather than cutter: its FunctionUid group is under Measures.Probes, and it derives
    /// from the general tool base.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions.Tools.Measures.Probes", "BallTouch")]
    public class BallTouch : TopSolidToolFunction
    {
        /// <summary>
        /// Frame-typed origin for the touch. WorkLength and TouchDiameter are the only other
        /// measures.
        /// </summary>
        [DataMember]
        public Frame TouchOrigin { get; set; }

        [DataMember]
        public Length TouchDiameter { get; set; }

        [DataMember]
        public Length WorkLength { get; set; }
    }

    /// <summary>
    /// Shared base for the four grinder classes below. It has no FunctionUid, so each subclass
    /// supplies its own, and it derives from TopSolidFunction rather than any tool base.
    /// </summary>
    [DataContract]
    public class GrinderFunction : TopSolidFunction
    {
        [DataMember]
        public Frame CuttingEdgeOrigin { get; set; }

        [DataMember]
        public BooleanValue CenterCutting { get; set; }

        [DataMember]
        public Angle MaximumRampAngle { get; set; }

        [DataMember]
        public BooleanValue CoolantNozzle { get; set; }

        [DataMember]
        public Length CuttingLength { get; set; }

        [DataMember]
        public Length CuttingDiameter { get; set; }
    }

    /// <summary>
    /// Adds nothing, so an instance serializes only GrinderFunction's six members and the base
    /// data. The FunctionUid name and type are all that set it apart.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions.Tools.Cutters.Grinders", "CylindricalGrinder")]
    public class CylindricalGrinder : GrinderFunction
    {
    }

    /// <summary>
    /// Adds one corner radius to the cylindrical grinder's fields.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions.Tools.Cutters.Grinders", "RadiusedCylindricalGrinder")]
    public class RadiusedCylindricalGrinder : GrinderFunction
    {
        [DataMember]
        public Length CornerRadius { get; set; }
    }

    /// <summary>
    /// Keeps top and bottom corner radii separate, unlike RadiusedCylindricalGrinder's single
    /// CornerRadius, and adds a cutting width.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions.Tools.Cutters.Grinders", "RadiusedTSlotGrinder")]
    public class RadiusedTSlotGrinder : GrinderFunction
    {
        [DataMember]
        public Length CornerRadiusTop { get; set; }

        [DataMember]
        public Length CornerRadiusBottom { get; set; }

        [DataMember]
        public Length CuttingWidth { get; set; }
    }

    /// <summary>
    /// TSlotGrinder is RadiusedTSlotGrinder without the two corner radii.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions.Tools.Cutters.Grinders", "TSlotGrinder")]
    public class TSlotGrinder : GrinderFunction
    {
        [DataMember]
        public Length CuttingWidth { get; set; }
    }

    /// <summary>
    /// Describes a shank by a frame, a free-text system name and a size. Matching shanks to holders
    /// by name would depend on exact text, since nothing here normalises it.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions.Tooling", "ToolingShank")]
    public class ToolingShank : TopSolidFunction
    {
        [DataMember]
        public Frame ToolingSystemFrame { get; set; }

        [DataMember]
        public TextValue ToolingSystemName { get; set; }

        [DataMember]
        public Length ToolingSystemSize { get; set; }
    }

    /// <summary>
    /// Uses the bare NC.Functions group with no sub-group, like the shape classes below.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions", "ToolOffset")]
    public class ToolOffset : TopSolidFunction
    {
        /// <summary>
        /// Compensation can be given as a point and a plane, with separate 2D and 3D offset
        /// lengths; which ones are set is not enforced here.
        /// </summary>
        [DataMember]
        public PointIn3D PointCompensation { get; set; }

        [DataMember]
        public Plane PlaneCompensation { get; set; }

        [DataMember]
        public Length Offset2D { get; set; }

        [DataMember]
        public Length Offset3D { get; set; }

        [DataMember]
        public Direction PlungeDirection { get; set; }

        [DataMember]
        public Direction RespectDirection { get; set; }

        [DataMember]
        public TextValue OffsetDescription { get; set; }
    }

    /// <summary>
    /// Its profile member is spelled RevoluteSection, while CuttingRevolutionShape uses
    /// RevolutionSection. Since element names follow property names, the two serialize under
    /// different names.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions", "CollisionAnalysisRevolutionShape")]
    public class CollisionAnalysisRevolutionShape : TopSolidFunction
    {
        [DataMember]
        public ProfileElement RevoluteSection { get; set; }
    }

    /// <summary>
    /// The class name differs from its FunctionUid name, which is CuttingRevolutionShape. That is
    /// the same pair the CuttingRevolutionShape class below carries with a single profile member.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions", "CuttingRevolutionShape")]
    public class CuttingRevolutionByShapeAndAxis : TopSolidFunction
    {
        [DataMember]
        public Axis A { get; set; }

        [DataMember]
        public TopSolidMultipleShapesByColors C { get; set; }

        [DataMember]
        public Plane P { get; set; }
    }

    /// <summary>
    /// Shares its FunctionUid pair with CollisionAnalysisRevolutionShape, yet holds three members
    /// where that class holds one profile.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions", "CollisionAnalysisRevolutionShape")]
    public class CollisionAnalysisRevolutionByShapeAndAxis : TopSolidFunction
    {
        [DataMember]
        public Axis A { get; set; }

        [DataMember]
        public TopSolidMultipleShapesByColors C { get; set; }

        [DataMember]
        public Plane P { get; set; }
    }

    /// <summary>
    /// Single-shape form; CollisionAnalysisShapesByColors carries the same FunctionUid pair with a
    /// colour-grouped set of shapes instead.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions", "CollisionAnalysisShape")]
    public class CollisionAnalysisShape : TopSolidFunction
    {
        [DataMember]
        public TopSolidShape Shape { get; set; }
    }

    /// <summary>
    /// Shares its FunctionUid pair with CuttingShapesByColors, so the pair alone does not identify
    /// which member layout an instance has.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions", "CuttingShape")]
    public class CuttingShape : TopSolidFunction
    {
        [DataMember]
        public TopSolidShape Shape { get; set; }

    }

    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions", "CuttingShape")]
    public class CuttingShapesByColors : TopSolidFunction
    {
        [DataMember]
        public TopSolidMultipleShapesByColors C { get; set; }
    }

    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions", "CollisionAnalysisShape")]
    public class CollisionAnalysisShapesByColors : TopSolidFunction
    {
        [DataMember]
        public TopSolidMultipleShapesByColors C { get; set; }
    }

    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions", "CuttingRevolutionShape")]
    public class CuttingRevolutionShape : TopSolidFunction
    {
        [DataMember]
        public ProfileElement RevolutionSection { get; set; }
    }

    /// <summary>
    /// Carries only a flag and no geometry of its own.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions", "ConvexCuttingShape")]
    public class ConvexCuttingShape : TopSolidFunction
    {
        [DataMember]
        public BooleanValue CanUseSolidInsert { get; set; }
    }

    /// <summary>
    /// Like the six member-less classes after it, through CylindricalToolingHolder, this one has no
    /// members and no FunctionUid. A serialized instance holds only what TopSolidFunction
    /// contributes, and its contract type name is what identifies it.
    /// </summary>
    [DataContract]
    public class ClampGroove : TopSolidFunction
    {
    }

    [DataContract]
    public class ClampThread : TopSolidFunction
    {
    }

    [DataContract]
    public class ClampInsert : TopSolidFunction
    {
    }

    [DataContract]
    public class ToolingHolder : TopSolidFunction
    {
    }

    [DataContract]
    public class ClampingInsert : TopSolidFunction
    {
    }

    [DataContract]
    public class CylindricalToolingShank : TopSolidFunction
    {
    }

    [DataContract]
    public class CylindricalToolingHolder : TopSolidFunction
    {
    }

    /// <summary>
    /// Unlike CylindricalToolingShank, this shank has a FunctionUid and carries dimensions and left
    /// and right frames. The maximal, minimal and initial distances are plain properties with no
    /// check that they are ordered.
    /// </summary>
    [DataContract]
    [FunctionUid("$TopSolid.Cam.NC.Functions.Tooling", "SquareToolingShank")]
    public class SquareToolingShank : TopSolidFunction
    {
        [DataMember]
        public Length MaximalDistance { get; set; }

        [DataMember]
        public Length MinimalDistance { get; set; }

        [DataMember]
        public Length InitialDistance { get; set; }

        [DataMember]
        public Length ShankWidth { get; set; }

        [DataMember]
        public Length ShankHeight { get; set; }

        [DataMember]
        public Frame ToolingSystemFrameLeft { get; set; }

        [DataMember]
        public Frame ToolingSystemFrameRight { get; set; }
    }

    /// <summary>
    /// Empty and without FunctionUid, like the cylindrical holder.
    /// </summary>
    [DataContract]
    public class SquareToolingHolder : TopSolidFunction
    {
    }

    /// <summary>
    /// The only empty class here that derives from TopSolidToolFunction instead of
    /// TopSolidFunction, so it carries whatever the tool base declares.
    /// </summary>
    [DataContract]
    public class Tag : TopSolidToolFunction
    {
    }

}
