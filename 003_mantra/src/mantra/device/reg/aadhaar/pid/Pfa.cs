/*
 * Five string attributes on one <Pfa> element, read and written as plain text with no checks. ms
 * starts null like the others despite having no initializer, so a new Pfa serializes as an empty
 * <Pfa />.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
using mantra.device.reg.aadhaar.data;
using mantra.mfs100.reg.aadhaar.uidaiclasses;

namespace mantra.device.reg.aadhaar.pid
{
    [DataContractAttribute(Name = "Pfa", Namespace = "")]
    [XmlRootAttribute(ElementName = "Pfa")]
    public class Pfa
    {
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string ms;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string mv = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string av = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string lav = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string lmv = null;
    }
}
