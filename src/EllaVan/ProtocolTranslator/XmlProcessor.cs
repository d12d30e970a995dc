/*
 * Converts feature objects to and from XML text, returning success as a bool and putting any
 * exception text into an error message instead of throwing. Both methods set their out values
 * before doing any work, so a failure leaves empty strings or a null feature.
 */
using DorraVia.Drasavan.Features;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace EllaVan.ProtocolTranslator
{
    public static class XmlProcessor
    {
        public static bool TryFeatureToXml(FeatureRootElement feature, out string xml, out string errorMessage)
        {
            errorMessage = "";
            xml = "";
            try
            {
                // Uses the runtime type, so a subclass of FeatureRootElement is serialized with
                // its own members.
                XmlSerializer xmlSerializer = new XmlSerializer(feature.GetType());
                MemoryStream memStream = new MemoryStream();
                // UTF8Encoding(false) leaves out the byte order mark, so the decoded string does
                // not start with one.
                using (XmlTextWriter xmlTextWriter = new XmlTextWriter(memStream, new UTF8Encoding(false)))
                {
                    xmlSerializer.Serialize(xmlTextWriter, feature);
                }
                // Runs after the writer's using block ends, so all output has been flushed;
                // ToArray still works on a closed MemoryStream.
                xml = Encoding.UTF8.GetString(memStream.ToArray());
                return true;
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                    errorMessage = "Exception: " + ex.Message + Environment.NewLine + "Inner Exception: " + ex.InnerException.Message;
                else
                    errorMessage = "Exception: " + ex.Message + Environment.NewLine;
            }
            return false;            
        }

        public static bool TryXmlToFeature(string xml, out FeatureRootElement feature, out string errorMessage)
        {
            feature = null;
            errorMessage = "";
            try
            {
                // Every literal "<F>" is replaced, so input with a bare root tag gains an XML
                // declaration and the xsi and xsd namespaces; a null xml throws here and is
                // reported below.
                var modifiedXml = xml.Replace(@"<F>", @"<?xml version=""1.0"" encoding=""utf - 8""?><F xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">");

                XmlSerializer xmlSerializer = new XmlSerializer(typeof(FeatureRootElement));
                MemoryStream memStream = new MemoryStream(Encoding.UTF8.GetBytes(modifiedXml ?? ""));
                using (StreamReader reader = new StreamReader(memStream))
                using (XmlReader xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    object xmlObject = xmlSerializer.Deserialize(xmlReader);
                    // Any other result type falls through to return false with an empty error
                    // message.
                    if (xmlObject is FeatureRootElement)
                    {
                        feature = (FeatureRootElement)xmlObject;
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // The message starts with the original input xml, ahead of the exception text.
                if (ex.InnerException != null)
                    errorMessage = "Message:" + xml + Environment.NewLine + "Exception: " + ex.Message + Environment.NewLine + "Inner Exception: " + ex.InnerException.Message;
                else
                    errorMessage = "Message:" + xml + Environment.NewLine + "Exception: " + ex.Message + Environment.NewLine;
            }
            return false;            
        }
    }
}
