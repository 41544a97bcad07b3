/*
 * Holds authentication settings as public string fields that both XmlSerializer and
 * DataContractSerializer can read and write. XmlSerializer writes each field as an attribute of an
 * AuthParam root. DataContractSerializer ignores XmlAttribute and writes the fields as child
 * elements in an empty namespace. The constructor and the udc initializer set starting values, and
 * XmlSerializer keeps those for any attribute missing from its input.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace eAuthPRILARIO
{
    [DataContract(Name = "AuthParam", Namespace = "")]
    [XmlRoot(ElementName = "AuthParam")]
    public class clsAuthParam
    {
        /// <summary>
        /// EmitDefaultValue true makes DataContractSerializer write a null field as a nil element
        /// instead of leaving it out.
        /// </summary>
        [XmlAttribute]
        [DataMember(EmitDefaultValue = true)]
        public string priUrl;

        [XmlAttribute]
        [DataMember(EmitDefaultValue = true)]
        public string secURL;

        [XmlAttribute]
        [DataMember(EmitDefaultValue = true)]
        public string asaLK;

        [XmlAttribute]
        [DataMember(EmitDefaultValue = true)]
        public string auaLK;

        [XmlAttribute]
        [DataMember(EmitDefaultValue = true)]
        public string ac;

        [XmlAttribute]
        [DataMember(EmitDefaultValue = true)]
        public string sa;

        [XmlAttribute]
        [DataMember(EmitDefaultValue = true)]
        public string skf;

        [XmlAttribute]
        [DataMember(EmitDefaultValue = true)]
        public string ska;

        [XmlAttribute]
        [DataMember(EmitDefaultValue = true)]
        public string skp;

        [XmlAttribute]
        [DataMember(EmitDefaultValue = true)]
        public string udc = "MANT0";

        /// <summary>
        /// Sets every field except udc, which keeps its initializer value.
        /// </summary>
        public clsAuthParam()
        {
            this.priUrl = "http://developer.uidai.gov.in/auth/";
            this.secURL = "http://developer.uidai.gov.in/uidauthserver/";
            this.asaLK = "YOUR_ASA_LICENSE_KEY";
            this.auaLK = "YOUR_AUA_LICENSE_KEY";
            this.ac = "public";
            this.sa = "public";
            this.skf = "Staging_Signature_PrivateKey.p12";
            this.ska = "public";
            this.skp = "YOUR_KEY_PASSWORD";
        }
    }
}
