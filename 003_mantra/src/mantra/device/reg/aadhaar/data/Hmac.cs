/*
 * XmlText places value as the text of <Hmac>, and the element has no attributes. A Hmac object
 * whose value is null serializes as an empty <Hmac /> element.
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
    [DataContractAttribute(Name = "Hmac", Namespace = "")]
    [XmlRootAttribute(ElementName = "Hmac")]
    public class Hmac
    {
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlText]
        public string value = null;
    }

}
