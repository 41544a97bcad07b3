/*
 * Defines the Auth and AuthRes XML shapes with their Meta, Tkn and Uses parts, reusing Skey, Data
 * and Hmac from the data namespace. XMLSigner adds an enveloped XML signature to a document
 * string. It loads a certificate and its private key once in the constructor and reuses them for
 * every SignXml call. SignXml parses the string, signs the whole document, appends the Signature
 * element inside the root and returns the saved text starting at its XML declaration. Any failure
 * inside SignXml reaches the caller as a plain System.Exception.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;

using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Text.Json;
using Newtonsoft.Json;
using System.Data;
using System.Security.Cryptography.X509Certificates;
using mantra.device.reg.aadhaar.data;

namespace mantra.mfs100.reg.aadhaar.uidaiclasses
{
    #region uidaiclasses
    #region Auth --This is Class used for serializing XML string
    /// <summary>
    /// This is Class used for serializing XML string
    /// </summary>
    [DataContract(Name = "Auth", Namespace = "")]
    [XmlRootAttribute(ElementName = "Auth")]
    public class Auth
    {
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string uid = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string tid = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string ac = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string sa = null;
        /// <summary>
        /// Defaults to "1.6", so a new Auth carries this version unless changed. Parsing input
        /// without a ver attribute keeps the default.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string ver = "1.6";

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string txn = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string lk = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string rc = null;

        /// <summary>
        /// Child elements are written in field order, Uses, Tkn, Meta, Skey, Data, Hmac, and each
        /// null one is left out.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlElement(ElementName = "Uses")]
        public Uses uses = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlElement(ElementName = "Tkn")]
        public Tkn tkn = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlElement(ElementName = "Meta")]
        public Meta meta = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlElement(ElementName = "Skey")]
        public Skey skey = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlElement(ElementName = "Data")]
        public Data data = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlElement(ElementName = "Hmac")]
        public Hmac hmac = null;
    }
    #endregion

    #region AuthRes --This is Class used for serializing XML string
    /// <summary>
    /// This is Class used for serializing XML string
    /// </summary>
    [DataContract(Name = "AuthRes", Namespace = "")]
    [XmlRootAttribute(ElementName = "AuthRes")]
    public class AuthRes
    {
        /// <summary>
        /// ret has no initializer, so it holds the default value of YesNoType until it is set or
        /// parsed.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public YesNoType ret;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string code = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string txn = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string err = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string ts = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string actn = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string info = null;
    }
    #endregion

    #region Meta -- This is Class used for serializing XML string
    /// <summary>
    /// This is Class used for serializing XML string
    /// </summary>
    [DataContract(Name = "Meta", Namespace = "")]
    [XmlRootAttribute(ElementName = "Meta")]
    public class Meta
    {
        /// <summary>
        /// Seven string attributes, none of them validated. Apart from udc, they have the same
        /// names as the attributes of DeviceDriverInfo.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string udc = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string rdsId = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string rdsVer = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string dpId = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string dc = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string mi = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string mc = null;
    }
    #endregion

    #region Tkn --This is Class used for serializing XML string
    /// <summary>
    /// This is Class used for serializing XML string
    /// </summary>
    [DataContract(Name = "Tkn", Namespace = "")]
    [XmlRootAttribute(ElementName = "Tkn")]
    public class Tkn
    {

        /// <summary>
        /// Both parts are attributes, so a token is written as &lt;Tkn type="..." value="..." /&gt;
        /// with no text content. This differs from Data, where value is the element text.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string type = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string value = null;
    }
    #endregion

    #region Uses --This is Class used for serializing XML string
    /// <summary>
    /// This is Class used for serializing XML string
    /// </summary>
    [DataContract(Name = "Uses", Namespace = "")]
    [XmlRootAttribute(ElementName = "Uses")]
    public class Uses
    {
        /// <summary>
        /// bt stays null until set, so XmlSerializer omits it. The six fields below start at
        /// YesNoType.n, so a new Uses reports n for each of them until changed.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string bt;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public YesNoType pi = YesNoType.n;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public YesNoType pa = YesNoType.n;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public YesNoType pfa = YesNoType.n;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public YesNoType bio = YesNoType.n;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public YesNoType pin = YesNoType.n;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public YesNoType otp = YesNoType.n;
    }
    #endregion

    #region XMLSigner 
    //Calss used to sign XML string
    /// <summary>
    /// Calss used to sign XML string
    /// </summary>
    public class XMLSigner
    {
        /// <summary>
        /// Set once in the constructor and read by every SignXml call, both for the signing key and
        /// for the subject and certificate placed in KeyInfo.
        /// </summary>
        X509Certificate2 uidCert = null;
        /// <summary>
        /// Opens a certificate file with its password. A wrong password or unreadable file throws
        /// here and reaches the caller, so no signer exists without a loaded certificate.
        /// </summary>
        public XMLSigner(string privatekeyfile, string password)
        {
            try
            {
                uidCert = new X509Certificate2(privatekeyfile, password);
            }
            catch (System.Exception ex)
            {

                throw ex;
            }   
        }
        /// <summary>
        /// Signs the entire document passed in and returns it as text with the Signature element
        /// appended as the last child of the root. Input that is not well-formed XML fails in
        /// LoadXml.
        /// </summary>
        public string SignXml(string xml)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xml);
                xmlDoc.PreserveWhitespace = true;
                // The cast needs the private key to be an RSACryptoServiceProvider; a key of
                // another type throws InvalidCastException. A certificate without a private key
                // yields null, which the Key check below turns into an ArgumentException. Both end
                // up rewrapped by the catch.
                RSACryptoServiceProvider Key = (RSACryptoServiceProvider)uidCert.PrivateKey;
                #region
                if (xmlDoc == null)
                    throw new ArgumentException("xmlDoc");
                if (Key == null)
                    throw new ArgumentException("Key");
                // Create a SignedXml object.
                SignedXml signedXml = new SignedXml(xmlDoc);

                // Add the key to the SignedXml document.
                signedXml.SigningKey = Key;

                // Create a reference to be signed.
                Reference reference = new Reference();
                // pass an empty string here to signal that the entire xml document will be signed
                reference.Uri = "";

                // Add an enveloped transformation to the reference.
                XmlDsigEnvelopedSignatureTransform env = new XmlDsigEnvelopedSignatureTransform();
                // The enveloped transform removes the Signature element from the digest. Without
                // it, appending the signature inside the root it covers would change the digested
                // content and verification would fail.
                reference.AddTransform(env);

                // Add the reference to the SignedXml object.
                signedXml.AddReference(reference);

                // Add an X509Data KeyInfo (helps recipient find key to validate).
                KeyInfo keyInfo = new KeyInfo();
                // Carrying the full certificate, not just the subject name, means every signed
                // document ships the public certificate a verifier needs.
                KeyInfoX509Data clause = new KeyInfoX509Data();
                clause.AddSubjectName(uidCert.Subject);
                clause.AddCertificate(uidCert);
                keyInfo.AddClause(clause);
                signedXml.KeyInfo = keyInfo;

                // Compute the signature.
                signedXml.ComputeSignature();

                // Get the XML representation of the signature and save
                // it to an XmlElement object.
                XmlElement xmlDigitalSignature = signedXml.GetXml();

                // Writes the Signature element's inner XML to standard output on every call, so
                // each signature also appears in the console output.
                Console.WriteLine(signedXml.GetXml().InnerXml);


                // Append the element to the XML document.
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(xmlDigitalSignature, true));


                // The signed document is serialized into memory, and the bytes are then decoded as
                // UTF-8 to build the returned string.
                MemoryStream ms = new MemoryStream();

                xmlDoc.Save(ms);

                string buffer = Encoding.UTF8.GetString(ms.ToArray());

                // Drops anything before the first <?xml, such as a byte-order mark decoded as
                // U+FEFF. If the saved text has no declaration, IndexOf returns -1 and Substring
                // throws, and the catch rewraps that exception.
                return buffer.Substring(buffer.IndexOf("<?xml"));

                #endregion
            }
            catch (Exception e)
            {

                // Rewraps every failure as a System.Exception whose message is the original
                // exception's full ToString text, stack trace included. Callers therefore cannot
                // catch by the original type, such as CryptographicException.
                throw new System.Exception(e.ToString());
            }
        }
    }
    #endregion
    #endregion
}
