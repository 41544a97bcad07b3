/*
 * Maps one element with a type attribute and free text content, so <Data type="x">text</Data>
 * fills type with x and value with the text. PidData and Auth both embed it as their Data child.
 */
using System;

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
    [DataContractAttribute(Name = "Data", Namespace = "")]
    [XmlRootAttribute(ElementName = "Data")]
    public class Data
    {
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public String type;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlText]
        public String value = null;
    }
}
