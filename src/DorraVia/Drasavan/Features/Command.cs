using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DorraVia.Drasavan.Features
{
    /// <summary>
    /// One enum choice, shown by Name and sent as Value.
    /// </summary>
    [Serializable]
    public class EnumPair
    {
        [XmlElement("n")]
        public string Name { get; set; }
        [XmlElement("i")]
        public int Value { get; set; }
    }

    [Serializable]
    public class CommandEnum : Command
    {
        public CommandEnum()
        {
            EnumPairs = new List<EnumPair>();
        }

        /// <summary>
        /// Derived from EnumPairs and not serialized.
        /// </summary>
        [XmlIgnore]
        public int Count
        {
            get
            {
                return EnumPairs.Count;
            }
        }
        [XmlIgnore]
        public override string TypeString
        {
            get
            {
                return "Command(Enum)";
            }
        }

        /// <summary>
        /// Serialized as a ps element holding p items, matching the target's short tags.
        /// </summary>
        [XmlArray("ps")]
        [XmlArrayItem("p", Type = typeof(EnumPair))]
        public List<EnumPair> EnumPairs { get; set; }

        [XmlElement("Dt")]
        public string DisplayType { get; set; }

    }
}
