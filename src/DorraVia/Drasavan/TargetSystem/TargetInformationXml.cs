/*
 * Converts target information between XML text and TargetInformation objects with XmlSerializer.
 * Both methods report failure through a false return and put the exception text, with the inner
 * exception's message when there is one, into their string output instead of throwing.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace DorraVia.Drasavan.TargetSystem
{
    public class TargetInformationXml
    {

        /// <summary>
        /// Returns true with info set when the text deserializes; on failure info stays null and
        /// error_message holds the exception text. A null txt fails inside the try and is reported
        /// the same way.
        /// </summary>
        public static bool tryXmlTranslate(string txt,out TargetInformation info,out string error_message)
        {
            info = null;
            error_message = "No Error";
            try
            {
                // Every literal <Info> tag gets an XML declaration and namespace declarations; a
                // root tag written with attributes is not matched and passes unchanged. An XML
                // declaration is only accepted at the very start, so this works when <Info> opens
                // the text.
                string txtCorrected = txt.Replace("<Info>", "<?xml version=\"1.0\" encoding=\"utf - 8\"?><Info xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">");

                XmlSerializer serializer = new XmlSerializer(typeof(TargetInformation));
                using (StreamReader reader = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(txtCorrected ?? ""))))
                {
                    object ob = serializer.Deserialize(reader);
                    if (ob is TargetInformation)
                    {
                        info = (TargetInformation)ob;
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                if (e.InnerException != null)
                {
                    error_message = "Exception: " + e.Message + Environment.NewLine + "Inner Exception: " + e.InnerException.Message;
                }
                else
                {
                    error_message = "Exception: " + e.Message + Environment.NewLine;
                }

            }
            return false;
        }

        public static bool TargetInformationToXmlString(TargetInformation info, out string xml)
        {
            xml = "";
            try
            {
                var serializer = new XmlSerializer(info.GetType());
                var stream = new MemoryStream();
                // The encoding writes no byte-order mark, so the decoded string starts with the
                // XML declaration; the writer is disposed before ToArray so all output is flushed
                // into the stream.
                using (var writer = new XmlTextWriter(stream, new UTF8Encoding(false)))
                {
                    serializer.Serialize(writer, info);
                }
                xml = Encoding.UTF8.GetString(stream.ToArray());
                return true;
            }
            catch (Exception e)
            {
                // On failure xml carries the error text rather than XML, so callers must check the
                // return value.
                if (e.InnerException != null)
                {
                    xml = "Exception: " + e.Message + Environment.NewLine + "Inner Exception: " + e.InnerException.Message;
                }
                else
                {
                    xml = "Exception: " + e.Message + Environment.NewLine;
                }
            }
            return false;
        }


    }
}
