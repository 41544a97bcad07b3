/*
 * Converts objects to and from XML strings and XmlDocument instances with XmlSerializer. The
 * namespaced Serialize builds on XmlDocSerialize, which builds on the plain Serialize, and
 * finishes with XmlDocToString. The XmlDocument form of Deserialize first turns the document back
 * into text. Every method rethrows any failure as a new System.Exception whose message is the
 * original exception's full text, so callers lose the original type, and each forces a garbage
 * collection in its finally block.
 */
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System.Text;
using System;
namespace eAuthPRILARIO
{
    class XMLUtils
    {
        public string Serialize(Type classType, Object obj)
        {
            string stringResult = null;
            XmlSerializer serialize = new XmlSerializer(classType);
            MemoryStream memoryStream = new MemoryStream();
            XmlSerializerNamespaces namespacess = new XmlSerializerNamespaces();

            try
            {
                namespacess.Add(string.Empty, string.Empty); // Add this to remove namesapce xmlns:xsd and xmlns:xsi
                serialize.Serialize(memoryStream, obj, namespacess);
                // The stream holds the serializer's encoded bytes, which are decoded with
                // Encoding.Default. The Substring from "<?xml" drops anything ahead of the
                // declaration, such as a byte-order mark. If no declaration is found, IndexOf
                // gives -1 and Substring throws.
                stringResult = Encoding.Default.GetString(memoryStream.ToArray());
                return stringResult.Substring(stringResult.IndexOf("<?xml"));
            }
            catch (System.Exception Ex)
            {
                throw new System.Exception(Ex.ToString());
            }
            finally
            {
                // Clearing locals here does not change the value already returned by the try
                // block.
                serialize = null;
                namespacess = null;
                stringResult = null;
                GC.Collect();
            }
        }

        public string Serialize(Type classType, Object obj, string ns2)
        {
            XmlSerializer serialize = new XmlSerializer(classType);
            MemoryStream memoryStream = new MemoryStream();
            XmlSerializerNamespaces namespacess = new XmlSerializerNamespaces();

            try
            {
                XmlDocument xmldoc = XmlDocSerialize(classType, obj);
                // ns2 is set only as an attribute on the root element of the loaded document;
                // child elements keep the namespace they were parsed with.
                xmldoc.DocumentElement.SetAttribute("xmlns", ns2);
                return XmlDocToString(xmldoc);
            }
            catch (Exception Ex)
            {
                throw new System.Exception(Ex.ToString());
            }
            finally
            {
                serialize = null;
                namespacess = null;
                GC.Collect();
            }
        }

        public XmlDocument XmlDocSerialize(Type classType, Object obj)
        {
            XmlDocument xmldoc = null;

            try
            {
                // Parsing the serialized string back gives a document that later steps, such as
                // the namespaced Serialize, can edit.
                string xmlString = Serialize(classType, obj);
                xmldoc = new XmlDocument();
                xmldoc.LoadXml(xmlString);
                xmldoc.PreserveWhitespace = true;
                return xmldoc;
            }
            catch (System.Exception Ex)
            {
                throw new System.Exception(Ex.ToString());
            }
            finally
            {
                // Nulling xmldoc here leaves the returned reference intact, because the return
                // value is fixed before finally runs.
                xmldoc = null;
                GC.Collect();
            }
        }

        public object Deserialize(Type classType, string xml)
        {
            object objectResult = null;
            XmlSerializer serialize = new XmlSerializer(classType);
            Stream stream = null;
            XmlSerializerNamespaces namespacess = new XmlSerializerNamespaces();

            try
            {
                // The bytes come from Encoding.Default, so the text should not declare a different
                // encoding. The XmlDocument overload below handles this by removing the utf-16
                // label.
                stream = new MemoryStream(Encoding.Default.GetBytes(xml));
                objectResult = serialize.Deserialize(stream);
                return objectResult;
            }
            catch (System.Exception e)
            {
                throw new System.Exception(e.ToString());
            }
            finally
            {
                objectResult = null;
                stream = null;
                namespacess = null;
                GC.Collect();
            }
        }

        //This function is used to deserialize the complex object
        public object Deserialize(Type classType, XmlDocument xmlDoc)
        {
            object objectResult = null;
            XmlSerializer serialize = new XmlSerializer(classType);
            Stream stream = null;
            XmlSerializerNamespaces namespacess = new XmlSerializerNamespaces();
            String xml = null;

            try
            {
                using (StringWriter sw = new StringWriter())
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(xmlDoc.GetType());
                    // StringWriter reports UTF-16 as its encoding, so the declaration written here
                    // is labelled utf-16.
                    xmlSerializer.Serialize(sw, xmlDoc);
                    xml = sw.ToString();
                    sw.Close();
                    sw.Dispose();
                }
                // Removing the label lets the reader accept the bytes made by Encoding.Default.
                // For example, <?xml version="1.0" encoding="utf-16"?> becomes <?xml version="1.0"
                // ?>.
                xml = xml.Replace("encoding=\"utf-16\"", string.Empty);
                stream = new MemoryStream(Encoding.Default.GetBytes(xml));
                objectResult = serialize.Deserialize(stream);
                return objectResult;
            }
            catch (System.Exception Ex)
            {
                throw new System.Exception(Ex.ToString());
            }
            finally
            {
                objectResult = null;
                stream = null;
                namespacess = null;
                xml = null;
                GC.Collect();
            }
        }

        //this XML conversion is used utf-16 Encoding which not acceptable as per the requirement
        public string XmlDocToString(XmlDocument xmlDoc)
        {
            String xml = null;
            try
            {
                using (StringWriter sw = new StringWriter())
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(xmlDoc.GetType());
                    xmlSerializer.Serialize(sw, xmlDoc);
                    xml = sw.ToString();
                    sw.Close();
                    sw.Dispose();
                }
                // Only the label changes to utf-8; the result is still a .NET string, so text
                // written out as UTF-8 carries a matching label.
                xml = xml.Replace("encoding=\"utf-16\"", "encoding=\"utf-8\"");
                // Starting at the declaration drops any text before it. Output with no declaration
                // would make IndexOf return -1 and Substring throw.
                return xml.Substring(xml.IndexOf("<?xml"));
            }
            catch (Exception Ex)
            {
                throw new System.Exception(Ex.ToString());
            }
            finally
            {
                xml = null;
                GC.Collect();
            }
        }

        public XmlDocument XmlStringToDoc(string xml)
        {
            XmlDocument doc = null;
            try
            {
                doc = new XmlDocument();
                // LoadXml throws XmlException on malformed text, which the catch rethrows as a
                // plain Exception.
                doc.LoadXml(xml);
                return doc;
            }
            catch (System.Exception Ex)
            {
                throw new System.Exception(Ex.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }
    }
}
