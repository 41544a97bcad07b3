/*
 * XML shape of a device status reply. The status, info, rdsId and dpId fields map to attributes of
 * the RDService root, and each Interface or Version child element becomes one entry of its list.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using mantra.device.reg.aadhaar.framework;

namespace eAuthPRILARIO.Response
{
    [DataContract(Name = "RDService", Namespace = ""), XmlRoot(ElementName = "RDService")]
    public class RDService
    {
        /// <summary>
        /// Every field starts null, so a reply that lacks an attribute leaves that field null.
        /// </summary>
        [DataMember(EmitDefaultValue = true), XmlAttribute]
        public string status = null;

        [DataMember(EmitDefaultValue = true), XmlAttribute]
        public string info = null;

        [DataMember(EmitDefaultValue = true), XmlElement(ElementName = "Interface")]
        public List<RDInterface> rdInterface = null;

        [DataMember(EmitDefaultValue = true), XmlAttribute]
        public string rdsId = null;

        [DataMember(EmitDefaultValue = true), XmlAttribute]
        public string dpId = null;

        [DataMember(EmitDefaultValue = true), XmlElement(ElementName = "Version")]
        public List<RDVersion> rdVersion = null;
    }
}
