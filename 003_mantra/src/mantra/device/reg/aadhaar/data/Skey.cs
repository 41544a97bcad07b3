/*
 * Maps one element with two attributes, ci and ki, and text content. So <Skey ci="a"
 * ki="b">text</Skey> fills the three fields one to one. XmlSerializer leaves out ci or ki while
 * they are null, and PidData and Auth embed this class as their Skey child.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Text.Json;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;
using mantra.mfs100.reg.aadhaar.uidaiclasses;

namespace mantra.device.reg.aadhaar.data
{
    [DataContractAttribute(Name = "Skey", Namespace = "")]
    [XmlRootAttribute(ElementName = "Skey")]
    public class Skey
    {
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string ci = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string ki = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlText]
        public string value = null;
    }
}
