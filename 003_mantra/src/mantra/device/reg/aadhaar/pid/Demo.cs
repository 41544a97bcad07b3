/*
 * A container with a lang attribute and up to three children, Pi, Pa and Pfa, which XmlSerializer
 * writes in that order. Each child is left out while null, so an empty Demo becomes a bare <Demo
 * />. PidOptions and Pid both embed it.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
using mantra.device.reg.aadhaar.data;
using mantra.mfs100.reg.aadhaar.uidaiclasses;

namespace mantra.device.reg.aadhaar.pid
{
    [DataContractAttribute(Name = "Demo", Namespace = "")]
    [XmlRootAttribute(ElementName = "Demo")]
    public class Demo
    {
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string lang = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlElement(ElementName = "Pi")]
        public Pi pi = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlElement(ElementName = "Pa")]
        public Pa pa = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlElement(ElementName = "Pfa")]
        public Pfa pfa = null;
    }

}
