/*
 * Holds a flat set of options written as attributes of one <Opts> element, which PidOptions
 * embeds. All thirteen fields are strings that start null, so XmlSerializer writes only the
 * attributes that were set. Counts and timeouts are never parsed here: fCount="2" stays the text
 * "2", and any numeric check falls to whoever reads these fields.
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
    [DataContractAttribute(Name = "Opts", Namespace = "")]
    [XmlRootAttribute(ElementName = "Opts")]
    public class Opts
    {
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string fCount = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string fType = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string iCount = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string iType = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string pCount = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string pType = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string format = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string pidVer = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string timeout = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string otp = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string wadh = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string posh = null;

        /// <summary>
        /// Attribute order carries no meaning for XmlSerializer. DataContractSerializer ignores
        /// XmlAttribute, though, and writes all thirteen members as child elements in alphabetical
        /// order, with nulls present because EmitDefaultValue is true.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string env = null;

    }
}
