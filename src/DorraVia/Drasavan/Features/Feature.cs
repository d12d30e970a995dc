/*
 * Defines the abstract base shared by commands and events, and the XML root that wraps one of
 * them. FeatureRootElement maps each concrete type to a short element name. XmlSerializer writes
 * the name that matches the runtime type and, on read, picks the type from the name.
 */
using System;
using System.Xml.Serialization;

namespace DorraVia.Drasavan.Features
{
    [Serializable]
    [XmlRoot("F")]
    public class FeatureRootElement
    {
        [XmlElement("C",Type = typeof(Command))]
        [XmlElement("Cb",Type = typeof(CommandBool))]
        [XmlElement("Ce",Type = typeof(CommandEnum))]
        [XmlElement("Ci",Type = typeof(CommandInt32))]
        [XmlElement("Cd",Type = typeof(CommandDouble))]
        [XmlElement("Ct",Type = typeof(CommandText))]
        [XmlElement("E",Type = typeof(Event))]
        [XmlElement("Eb",Type = typeof(EventBool))]
        [XmlElement("Ei",Type = typeof(EventInt32))]
        [XmlElement("Ed",Type = typeof(EventDouble))]
        [XmlElement("Et",Type = typeof(EventText))]
        public Feature Feature { get; set; }

        public FeatureRootElement() { }
    };

    [Serializable]
    public abstract class Feature
    {
        [XmlIgnore]
        public virtual string TypeString { get; }
        
        [XmlElement("I")]
        public byte Id { get; set; }

        [XmlElement("Is")]
        public byte SubId { get; set; }

        [XmlElement("N")]
        public string Name { get; set; }

        /// <summary>
        /// Stays 0 when the "Gr" element is absent.
        /// </summary>
        [XmlElement("Gr")]
        public byte Group { get; set; } = 0;

        /// <summary>
        /// Both bytes must match: (3, 1) does not match (3, 0).
        /// </summary>
        public bool IdMatch(byte id, byte subId)
        {
            if (Id == id && SubId == subId)
                return true;
            else
                return false;
        }

        protected Feature() { }
    }
}
