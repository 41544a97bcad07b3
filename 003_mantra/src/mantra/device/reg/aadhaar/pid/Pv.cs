/*
 * Two optional string attributes on one <Pv> element. XmlSerializer writes only the non-null ones,
 * so a Pv with just pin set becomes <Pv pin="..." />.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
using mantra.device.reg.aadhaar.data;
using mantra.mfs100.reg.aadhaar.uidaiclasses;

namespace mantra.device.reg.aadhaar.pid
{
    [DataContractAttribute(Name = "Pv", Namespace = "")]
    [XmlRootAttribute(ElementName = "Pv")]
    public class Pv
    {
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string otp = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string pin = null;
    }
}
