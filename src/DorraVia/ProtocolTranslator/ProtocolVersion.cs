/*
 * A major and minor protocol number pair, serialized as Mj and Mi and defaulting to 0.0.
 */
using System;
using System.Xml.Serialization;

namespace DorraVia.ProtocolTranslator
{
    [Serializable]
    public class ProtocolVersion
    {
        [XmlElement("Mj")]
        public int Major { get; set; } = 0;
        [XmlElement("Mi")]
        public int Minor { get; set; } = 0;

        public ProtocolVersion()
        {
            
        }

        /// <summary>
        /// Formats as "(2.1)" for Major 2 and Minor 1.
        /// </summary>
        public override string ToString()
        {
            return "(" + Major + "." + Minor + ")";
        }
    }
}
