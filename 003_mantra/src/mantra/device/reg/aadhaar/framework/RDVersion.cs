/*
 * Maps a Version document for two serializers: XmlSerializer writes the four strings as attributes
 * and each ProviderModel as a child element, while DataContractSerializer writes every member as
 * an element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace mantra.device.reg.aadhaar.framework
{
    [DataContract(Name ="Version", Namespace ="")]
    [XmlRoot(ElementName ="Version")]
    public class RDVersion
    {
        [DataMember(EmitDefaultValue =true)]
        [XmlAttribute]
        public string rdsVer = null;

        [DataMember(EmitDefaultValue = true)]
        [XmlAttribute]
        public string rdsMD5 = null;

        [DataMember(EmitDefaultValue = true)]
        [XmlAttribute]
        public string osId = null;

        [DataMember(EmitDefaultValue = true)]
        [XmlAttribute]
        public string osVer = null;

        /// <summary>
        /// Items appear as repeated ProviderModel elements with no wrapper element; a null list
        /// writes none.
        /// </summary>
        [DataMember(EmitDefaultValue = true)]
        [XmlElement(ElementName = "ProviderModel")]
        public List<ProviderModel> providerModel = null;

        
    }
}
