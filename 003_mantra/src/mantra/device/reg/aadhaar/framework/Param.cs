/*
 * A name and value pair written as two attributes, <Param name="a" value="b" />. PidOptions keeps
 * a list of these under CustOpts. Neither field is checked, so duplicate or null names pass
 * through unchanged.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Text.Json;
using Newtonsoft.Json;
using mantra.device.reg.aadhaar.pid;
using mantra.mfs100.reg.aadhaar.uidaiclasses;
using mantra.device.reg.aadhaar.data;

namespace mantra.device.reg.aadhaar.framework
{
    [DataContractAttribute(Name = "Param", Namespace = "")]
    [XmlRootAttribute(ElementName = "Param")]
    public class Param
    {
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string name = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string value = null;
    }
}
