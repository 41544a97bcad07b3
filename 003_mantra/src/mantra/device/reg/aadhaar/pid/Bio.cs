/*
 * Maps one <Bio> element: type, posh and bs become attributes and value becomes the text content.
 * So <Bio type="a" posh="b" bs="c">text</Bio> fills all four fields, which start null despite
 * having no initializers.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Text.Json;
using Newtonsoft.Json;
using mantra.mfs100.reg.aadhaar.uidaiclasses;
using mantra.device.reg.aadhaar.data;
using mantra.device.reg.aadhaar.framework;

namespace mantra.device.reg.aadhaar.pid
{
    [DataContractAttribute(Name = "Bio", Namespace = "")]
    [XmlRootAttribute(ElementName = "Bio")]
    public class Bio
    {
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string type;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string posh;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlText]
        public string value;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string bs;
    }
}
