/*
 * Models a Resp element: error code and text, per-modality counts and types, minutiae count and
 * quality score. Every value is kept as a string, so counts and scores reach callers unparsed, and
 * an absent attribute stays null.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

namespace mantra.device.reg.aadhaar.framework
{
    /// <summary>
    /// The empty Namespace keeps the data contract element unqualified; because no member sets
    /// Order, DataContractSerializer writes the members in alphabetical order rather than
    /// declaration order.
    /// </summary>
    [DataContract(Name ="Resp", Namespace ="")]
    [XmlRoot(ElementName = "Resp")]
    public class Resp
    {
        // Error Code
        [DataMember(EmitDefaultValue = true)]
        [XmlAttribute]
        public string errCode = null;
        // Error Info
        [DataMember(EmitDefaultValue = true)]
        [XmlAttribute]
        public string errInfo = null;
        // Iris Count
        [DataMember(EmitDefaultValue = true)]
        [XmlAttribute]
        public string iCount = null;
        // Palmprint Count
        [DataMember(EmitDefaultValue = true)]
        [XmlAttribute]
        public string pCount = null;
        // Face Count
        [DataMember(EmitDefaultValue = true)]
        [XmlAttribute]
        public string fCount = null;
        // FType
        [DataMember(EmitDefaultValue = true)]
        [XmlAttribute]
        public string fType = null;
        // IType
        [DataMember(EmitDefaultValue = true)]
        [XmlAttribute]
        public string iType = null;
        // PType
        [DataMember(EmitDefaultValue = true)]
        [XmlAttribute]
        public string pType = null;
        // No of detected minutiae points in Bio data
        [DataMember(EmitDefaultValue = true)]
        [XmlAttribute]
        public string nmPoints = null;
        // Quality Score of Bio data
        [DataMember(EmitDefaultValue = true)]
        [XmlAttribute]
        public string qScore = null;         
    }
}
