/*
 * Holds the description a target device reports about itself, read from and written to an XML
 * element named Info with one- or two-letter child elements. Every text field starts as an empty
 * string and the protocol version as 0.0, so ToString works on a fresh object.
 */
using System;
using System.Xml.Serialization;

namespace DorraVia.Drasavan.TargetSystem
{
    using DorraVia.ProtocolTranslator;

    [Serializable()]
    [XmlRoot("Info")]
    public class TargetInformation
    {
        [XmlElement("N")]
        public string Name { get; set; } = "";
        [XmlElement("P")]
        public ProtocolVersion ProtocolVersion { get; set; }
        [XmlElement("V")]
        public string Version { get; set; } = "";
        [XmlElement("D")]
        public string Date { get; set; } = "";
        [XmlElement("Nt")]
        public string Note { get; set; } = "";

        public TargetInformation()
        {
            ProtocolVersion = new ProtocolVersion();
        }

        /// <summary>
        /// Builds one tab-aligned line per field, protocol first, each ending in the platform's
        /// newline.
        /// </summary>
        public override string ToString()
        {
            string str = "";
            str += "Protocol:\t"+ ProtocolVersion.ToString() + Environment.NewLine;
            str += "Name:\t\t" + Name + Environment.NewLine;
            str += "Version:\t\t" + Version + Environment.NewLine;
            str += "Date:\t\t" + Date + Environment.NewLine;
            str += "Note:\t\t" + Note + Environment.NewLine;
            return str;
        }
    }
}
