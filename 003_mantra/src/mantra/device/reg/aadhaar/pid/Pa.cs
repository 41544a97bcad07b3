/*
 * Twelve string attributes on one <Pa> element, none of them parsed or validated. XmlSerializer
 * writes only the ones that are non-null, so a Pa with just state and pc set emits exactly those
 * two attributes.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
using mantra.device.reg.aadhaar.data;
using mantra.mfs100.reg.aadhaar.uidaiclasses;

namespace mantra.device.reg.aadhaar.pid
{
    [DataContractAttribute(Name = "Pa", Namespace = "")]
    [XmlRootAttribute(ElementName = "Pa")]
    public class Pa
    {
        /// <summary>
        /// ms has no initializer, unlike the rest, but a reference field starts null anyway, so all
        /// twelve behave alike when unset. Under DataContractSerializer, which ignores
        /// XmlAttribute, EmitDefaultValue = true makes each null member appear as a nil-marked
        /// element.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string ms;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string co = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string house = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string street = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string lm = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string loc = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string vtc = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string subdist = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string dist = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string state = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string pc = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string po = null;
    }

}
