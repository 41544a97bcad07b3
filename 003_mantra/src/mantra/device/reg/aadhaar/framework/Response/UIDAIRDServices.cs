/*
 * Wraps a list of RDService entries under a UIDAIRDServices root, one RDService element per item.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using eAuthPRILARIO.Response;

namespace mantra.device.reg.aadhaar.framework.Response
{
    [DataContract(Name = "UIDAIRDServices", Namespace = "")]
    [XmlRoot(ElementName = "UIDAIRDServices")]
    public class UIDAIRDServices
    {
        /// <summary>
        /// A null list serializes no RDService elements.
        /// </summary>
        [DataMember(EmitDefaultValue = true)]
        [XmlElement(ElementName = "RDService")]
        public List<RDService> rDService = null;  
    }   
}
