/*
 * Eleven string attributes on one <Pi> element. Every value, dob and age included, stays text, so
 * no date or number is parsed or checked here and any format passes through.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
using mantra.device.reg.aadhaar.data;

namespace mantra.device.reg.aadhaar.pid
{
    [DataContractAttribute(Name = "Pi", Namespace = "")]
    [XmlRootAttribute(ElementName = "Pi")]
    public class Pi
    {
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string ms;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string mv = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string name = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string lname = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string lmv = null;

        /// <summary>
        /// gender has no initializer, and neither do dobt and ms, but all default to null like the
        /// rest. XmlSerializer therefore omits them while they are unset.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string gender;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string dob = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string dobt;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string age = null;

        /// <summary>
        /// phone and email are free text; this class applies no format check.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string phone = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string email = null;
    }
}
