/*
 * Defines the data contracts for exchanging tool descriptions: a ToolList carries an import
 * identifier and a collection of TopSolidTool records, and each tool carries text properties plus
 * its own collection of TopSolidFunction entries. The serializer writes and reads them through the
 * DataMember properties, and both constructors create empty collections so code that builds these
 * objects in memory can add items straight away.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Collections.ObjectModel;

namespace PelraNia
{
    // The DataContractSerializer accepts, within this type's object graph, only the types listed
    // here in place of a declared type. Any type left out of the list makes serialization of an
    // instance of it fail, so each new type that may appear in such a position must be added.
    [DataContract]

    // Drilling
    [KnownType(typeof(SpottingDrill))]
    [KnownType(typeof(CenterDrill))]
    [KnownType(typeof(TwistDrill))]
    [KnownType(typeof(FlatDrill))]
    [KnownType(typeof(GunDrill))]

    //Milling
    [KnownType(typeof(FaceMill))]
    [KnownType(typeof(SideMill))]
    [KnownType(typeof(SlotMill))]
    [KnownType(typeof(TSlotMill))]
    [KnownType(typeof(RadiusedMill))]
    [KnownType(typeof(BallNoseMill))]
    [KnownType(typeof(LollipopMill))]
    [KnownType(typeof(ConicNoseMill))]
    [KnownType(typeof(ConicNoseBallMill))]


    [KnownType(typeof(SpotFaceMill))]
    [KnownType(typeof(BackSpotFaceMill))]
    [KnownType(typeof(CounterboringMill))]

    [KnownType(typeof(CornerRoundingMill))]

    [KnownType(typeof(ChamferMill))]
    [KnownType(typeof(ReverseChamferMill))]
    [KnownType(typeof(DoubleChamferMill))]

    [KnownType(typeof(DiscMill))]
    [KnownType(typeof(RadiusedStaggeredTeethMill))]
    [KnownType(typeof(SpecialMill))]

    //Boring
    [KnownType(typeof(ConstantReamer))]
    [KnownType(typeof(BoringBar))]



    //Tapping
    [KnownType(typeof(Tap))]
    [KnownType(typeof(ExternalThreadMill))]
    [KnownType(typeof(InternalThreadMill))]

    //Turning
    [KnownType(typeof(ExternalTurn))]
    [KnownType(typeof(InternalTurn))]
    [KnownType(typeof(ExternalGroove))]
    [KnownType(typeof(InternalGroove))]
    [KnownType(typeof(FrontalGroove))]
    [KnownType(typeof(ExternalThread))]
    [KnownType(typeof(InternalThread))]
    [KnownType(typeof(BallTouch))]

    [KnownType(typeof(ClampGroove))]
    [KnownType(typeof(ClampThread))]
    [KnownType(typeof(ClampInsert))]


    [KnownType(typeof(ToolingHolder))]
    [KnownType(typeof(ToolingShank))]
    [KnownType(typeof(ClampingInsert))]

    [KnownType(typeof(CylindricalToolingShank))]
    [KnownType(typeof(CylindricalToolingHolder))]

    [KnownType(typeof(SquareToolingShank))]
    [KnownType(typeof(SquareToolingHolder))]
    [KnownType(typeof(ToolOffset))]


    [KnownType(typeof(CollisionAnalysisRevolutionShape))]
    [KnownType(typeof(CollisionAnalysisRevolutionByShapeAndAxis))]
    [KnownType(typeof(CuttingRevolutionByShapeAndAxis))]
    [KnownType(typeof(CollisionAnalysisShapesByColors))]

    [KnownType(typeof(CollisionAnalysisShape))]
    [KnownType(typeof(CuttingShapesByColors))]
    [KnownType(typeof(Tag))]
    [KnownType(typeof(CuttingShape))]

    [KnownType(typeof(CuttingRevolutionShape))]
    [KnownType(typeof(BarrelMill))]
    [KnownType(typeof(LensMill))]
    [KnownType(typeof(OvalMill))]
    [KnownType(typeof(TaperMill))]
    [KnownType(typeof(HighSpeedMill))]
    [KnownType(typeof(ConvexCuttingShape))]


    [KnownType(typeof(CylindricalGrinder))]
    [KnownType(typeof(RadiusedCylindricalGrinder))]
    [KnownType(typeof(RadiusedTSlotGrinder))]
    [KnownType(typeof(TSlotGrinder))]

    [KnownType(typeof(YAxisExternalGroove))]
    [KnownType(typeof(YAxisExternalTurn))]

    public class TopSolidTool
    {

        /// <summary>
        /// No DataMember here sets a Name or an Order, so each property is written under its own
        /// name and in the default alphabetical order. Renaming a property therefore changes the
        /// wire format that the other side must match.
        /// </summary>
        [DataMember]
        public string ToolId { get; set; }

        [DataMember]
        public string Revision { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Designation { get; set; }

        [DataMember]
        public string Manufacturer { get; set; }

        [DataMember]
        public string ManufacturerDesignation { get; set; }

        [DataMember]
        public string PartNumber { get; set; }


        [DataMember]
        public string Comment { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Assigned3DFile { get; set; }

        [DataMember]
        public string PathInLibrary { get; set; }


        /// <summary>
        /// This is serialized like the other strings and stays null until something assigns it.
        /// </summary>
        [DataMember]
        public string ErrorMessage { get; set; }


        [DataMember]
        public Collection<TopSolidFunction> ToolFunctions { get; set; }

        /// <summary>
        /// The DataContractSerializer does not run this constructor when it deserializes.
        /// ToolFunctions is therefore null after reading data that lacks the element, and an empty
        /// collection only when the object is created with new.
        /// </summary>
        public TopSolidTool()
        {

            ToolFunctions = new Collection<TopSolidFunction>();

        }



    }




    /// <summary>
    /// collection of the tools of the orders
    /// </summary>

    [DataContract]
    public class  ToolList
    {

        /// <summary>
        /// ImportId is serialized alongside the tools, so a receiver gets it with the list it
        /// labels.
        /// </summary>
        [DataMember]
        public string ImportId { get; set; }



        [DataMember]
        public Collection<TopSolidTool> ToolsList { get; set; }




        /// <summary>
        /// As with TopSolidTool, this initialization applies only to instances created in code. A
        /// deserialized ToolList gets ToolsList only from the incoming data, so it can be null
        /// there.
        /// </summary>
        public ToolList()
        {

            ToolsList = new Collection<TopSolidTool>();

        }






    }

}
