/*
 * Defines several XML shapes side by side. These are a RegisterDevice request with a list of
 * Device entries, DeviceDriverInfo with a nested additional_info list, and PidData, which bundles
 * Resp, DeviceInfo, Skey, Hmac and Data. There are also the small attribute-only PidEncInfo,
 * ProviderModel and RDInterface. Most classes carry both DataContract and XmlRoot metadata, but
 * the two serializers lay them out differently: XmlSerializer honours XmlAttribute and XmlElement,
 * while DataContractSerializer writes each DataMember as a child element in alphabetical order. No
 * class has logic, and every field starts null.
 */
using System.Collections.Generic;

using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Text.Json;
using Newtonsoft.Json;
using mantra.device.reg.aadhaar.pid;
using mantra.mfs100.reg.aadhaar.uidaiclasses;
using mantra.device.reg.aadhaar.data;

namespace mantra.device.reg.aadhaar.framework
{
    [DataContractAttribute(Name = "RegisterDevice", Namespace = "")]
    [XmlRootAttribute(ElementName = "RegisterDevice")]
    public class RegisterDevice
    {
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string ver = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string ts = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string txn = null;
        /// <summary>
        /// XmlElement on a list writes each Device as a direct &lt;Device&gt; child of
        /// RegisterDevice with no wrapper. Two devices therefore give two sibling elements, and a
        /// null list writes none.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlElement(ElementName ="Device")]
        public List<Device> device = null;
    }

    /// <summary>
    /// Seven string attributes, none of them validated. The XmlRoot name matters only when a Device
    /// is serialized on its own; inside RegisterDevice, the XmlElement name applies.
    /// </summary>
    [DataContractAttribute(Name = "Device", Namespace = "")]
    [XmlRootAttribute(ElementName = "Device")]
    public class Device
    {
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string type = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string tid = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string dc = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string mi = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string mc = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string dpId = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string idHash = null;
    }


    /// <summary>
    /// Has no XML mapping of its own: its Params list appears as repeated &lt;Param&gt; children,
    /// with no wrapper, inside &lt;additional_info&gt;.
    /// </summary>
    public class AdditionalInfo
    {
        [XmlElement("Param")]
        public List<AdditionalInfoParam> Params;
    }

    /// <summary>
    /// Same name and value attribute pair as Param in the framework namespace, but a separate type,
    /// so the two do not convert into each other.
    /// </summary>
    public class AdditionalInfoParam
    {
        [XmlAttribute]
        public string name;

        [XmlAttribute]
        public string value;
    }

    /// <summary>
    /// The class name differs from its XML name. XmlRoot and DataContract both map it to
    /// DeviceInfo, the same name PidData uses for its element.
    /// </summary>
    [DataContractAttribute(Name = "DeviceInfo", Namespace = "")]
    [XmlRootAttribute(ElementName = "DeviceInfo")]
    public class DeviceDriverInfo
    {
        /// <summary>
        /// Has no DataMember, so DataContractSerializer skips it on this opted-in DataContract
        /// class. Only XmlSerializer reads or writes &lt;additional_info&gt;.
        /// </summary>
        [XmlElement("additional_info")]
        public AdditionalInfo AdditionalInfo;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string dpId = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string rdsId = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string rdsVer = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string mi = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string mc = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string dc = null;
    }


    /// <summary>
    /// XmlSerializer writes the children in field order: Resp, DeviceInfo, Skey, Hmac, Data. Any
    /// null field is left out, so a PidData holding only resp becomes &lt;PidData&gt; with a single
    /// &lt;Resp&gt; child.
    /// </summary>
    [DataContractAttribute(Name = "PidData", Namespace = "")]
    [XmlRootAttribute(ElementName = "PidData")]
    public class PidData
    {
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlElement(ElementName = "Resp")]
        public Resp resp = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlElement(ElementName = "DeviceInfo")]
        public DeviceDriverInfo deviceDriverInfo = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlElement(ElementName = "Skey")]
        public Skey skey = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlElement(ElementName = "Hmac")]
        public Hmac hmac = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlElement(ElementName = "Data")]
        public Data data = null;
    }

    /// <summary>
    /// Carries ci, ki, skey and hmac as attributes of one element, rather than as separate Skey and
    /// Hmac elements with text content.
    /// </summary>
    [DataContractAttribute(Name = "PidEncInfo", Namespace = "")]
    [XmlRootAttribute(ElementName = "PidEncInfo")]
    public class PidEncInfo
    {
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string skey = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string hmac = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string ci = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string ki = null;
    }
    [DataContractAttribute(Name = "ProviderModel", Namespace = "")]
    [XmlRootAttribute(ElementName = "ProviderModel")]
    public class ProviderModel
    {
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string mi = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string type = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string level = null;
    }
    /// <summary>
    /// The XML name Interface differs from the class name RDInterface. id and path are plain
    /// attributes.
    /// </summary>
    [DataContractAttribute(Name = "Interface", Namespace = "")]
    [XmlRootAttribute(ElementName = "Interface")]
    public class RDInterface
    {
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string id = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string path = null;
    }
}
