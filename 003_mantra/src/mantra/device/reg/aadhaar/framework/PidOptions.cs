/*
 * Root of the options document: a ver attribute plus Opts, Demo and a wrapped Param list.
 * XmlSerializer writes these in field order, leaving out each one that is null.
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
    [DataContractAttribute(Name = "PidOptions", Namespace = "")]
    [XmlRootAttribute(ElementName = "PidOptions")]
    public class PidOptions
    {
        /// <summary>
        /// Defaults to "1.0", so a new object emits a version even when the caller sets nothing.
        /// Reading input that has no ver attribute keeps this default.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string ver = "1.0";
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlElement(ElementName = "Opts")]
        public Opts opts = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlElement(ElementName = "Demo")]
        public Demo demo = null;

        /// <summary>
        /// XmlArray wraps the items in one &lt;CustOpts&gt; element, and each item is named after
        /// its type, Param. A null list omits the wrapper entirely.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlArray(ElementName = "CustOpts")]
        public List<Param> param = null;
    }
}
