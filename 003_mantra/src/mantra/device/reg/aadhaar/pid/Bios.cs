/*
 * Groups Bio entries under one <Bios> element with a dih attribute. XmlElement on the list writes
 * each entry as a sibling <Bio> child with no wrapper, so an empty or null list leaves <Bios>
 * childless.
 */
using System.Collections.Generic;

using System.Xml.Serialization;
using System.Runtime.Serialization;
using mantra.device.reg.aadhaar.data;
using mantra.mfs100.reg.aadhaar.uidaiclasses;

namespace mantra.device.reg.aadhaar.pid
{
    [DataContractAttribute(Name = "Bios", Namespace = "")]
    [XmlRootAttribute(ElementName = "Bios")]
    public class Bios
    {
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string dih = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlElement(ElementName = "Bio")]
        public List<Bio> bio = null;
    }

}
