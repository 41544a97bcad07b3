/*
 * Carries the four string fields of a RegisterDeviceResp document as XML attributes or as data
 * contract elements.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace mantra.device.reg.aadhaar.framework
{
    [DataContract(Name="RegisterDeviceResp", Namespace ="")]
    [XmlRoot(ElementName = "RegisterDeviceResp")]
    public class RegisterDeviceResp
    {
        /// <summary>
        /// A null value is omitted as an attribute, yet EmitDefaultValue still writes it as a data
        /// contract element.
        /// </summary>
        [DataMember(EmitDefaultValue = true)]
        [XmlAttribute]
        public string ts = null;
        [DataMember(EmitDefaultValue = true)]
        [XmlAttribute]
        public string txn = null;
        [DataMember(EmitDefaultValue = true)]
        [XmlAttribute]
        public string code = null;
        [DataMember(EmitDefaultValue = true)]
        [XmlAttribute]
        public string err = null;
    }
}
