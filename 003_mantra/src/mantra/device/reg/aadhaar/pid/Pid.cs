/*
 * Root <Pid> element: ts, ver and wadh are attributes, while Bios, Demo and Pv are child elements.
 * XmlSerializer writes the children in that order and omits each one that is null. ver defaults to
 * "2.0", and reading a document without ver keeps that default.
 */
using System.Security.Cryptography;

using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using System.Text.Json;
using System.Security.Cryptography.Xml;
using mantra.device.reg.aadhaar.pid;
using mantra.mfs100.reg.aadhaar.uidaiclasses;
using mantra.device.reg.aadhaar.data;
using mantra.device.reg.aadhaar.framework;


namespace mantra.device.reg.aadhaar.pid
{
    [DataContractAttribute(Name = "Pid", Namespace = "")]
    [XmlRootAttribute(ElementName = "Pid")]
    public class Pid
    {
        /// <summary>
        /// bios starts null without an initializer, so a Pid built without it writes no
        /// &lt;Bios&gt; element.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlElement(ElementName = "Bios")]
        public Bios bios;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string ts = null;

        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string ver = "2.0";
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlAttribute]
        public string wadh = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlElement(ElementName = "Demo")]
        public Demo demo = null;
        [DataMemberAttribute(EmitDefaultValue = true)]
        [XmlElement(ElementName = "Pv")]
        public Pv pv = null;
    }
}
