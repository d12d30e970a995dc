/*
 * Describes the command features the device accepts, as classes that XmlSerializer fills from
 * short element names such as n, i, ps, U, Mn and Mx. A plain Command carries no value;
 * CommandBool adds labels for its two states, CommandEnum a list of named integer choices, and
 * CommandDouble a unit and an optional range. The range limits arrive as text and are turned into
 * numbers only when first read, then kept, so each string is parsed at most once per object.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DorraVia.Drasavan.Features
{
    /// <summary>
    /// One named choice of a CommandEnum: the text shown for it and the integer paired with it.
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
        /// <summary>
        /// Starts with an empty list so Count reads 0 rather than throwing before any pairs are
        /// added.
        /// </summary>
        public CommandEnum()
        {
            EnumPairs = new List<EnumPair>();
        }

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
        /// Serialized as a ps element holding one p element per pair, in list order.
        /// </summary>
        [XmlArray("ps")]
        [XmlArrayItem("p", Type = typeof(EnumPair))]
        public List<EnumPair> EnumPairs { get; set; }

        [XmlElement("Dt")]
        public string DisplayType { get; set; }

    }

    /// <summary>
    /// Base for features the program sends to the device; on its own the plain command with no
    /// value.
    /// </summary>
    [Serializable]
    public class Command : Feature
    {
        [XmlIgnore]
        public override string TypeString
        {
            get
            {
                return "Command()";
            }
        }
        public Command() : base() { }
    }

    [Serializable]
    public class CommandBool : Command
    {
        [XmlIgnore]
        public override string TypeString
        {
            get
            {
                return "Command(Bool)";
            }
        }

        [XmlElement("B1")]
        public string TrueText { get; set; }

        [XmlElement("B0")]
        public string FalseText { get; set; }

        public CommandBool() : base() { }
    }

    [Serializable]
    public class CommandDouble : Command
    {
        [XmlIgnore]
        public override string TypeString
        {
            get
            {
                return "Command(Double)";
            }
        }

        [XmlElement("U")]
        public string Unit { get; set; }

        /// <summary>
        /// Lower limit as written in the XML, with a dot as decimal point; RangeMin parses it.
        /// </summary>
        [XmlElement("Mn")]
        public string RangeMinString { get; set; }
        [XmlIgnore]
        private bool rangeMinSet = false;
        [XmlIgnore]
        private double? rangeMinInternal = null;
        [XmlIgnore]
        public double? RangeMin
        {
            get
            {
                // Parsed only on the first read; later reads return the cached result, so changing
                // RangeMinString after that no longer affects RangeMin.
                if (rangeMinSet == false)
                {
                    if (string.IsNullOrEmpty(RangeMinString) == false)
                    {
                        // TryParse without a culture argument uses the current culture, so the dot
                        // is swapped for that culture's separator first: "2.5" becomes "2,5" where
                        // the comma is the separator, and parses to 2.5.
                        string rangeMinText = RangeMinString.Replace(".", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
                        Double valueMin;
                        // Text that still fails to parse leaves the limit null, and that null is
                        // cached like a value.
                        if (Double.TryParse(rangeMinText, out valueMin))
                            rangeMinInternal = valueMin;
                    }
                    rangeMinSet = true;
                }
                return rangeMinInternal;
            }
            set
            {
                // A set value replaces the parsed one and stops any later parsing, but
                // RangeMinString, the member written to XML, is left as it was.
                rangeMinInternal = value;
                rangeMinSet = true;
            }
        }

        [XmlElement("Mx")]
        public string RangeMaxString { get; set; }
        [XmlIgnore]
        private bool rangeMaxSet = false;
        [XmlIgnore]
        private double? rangeMaxInternal = null;
        [XmlIgnore]
        public double? RangeMax
        {
            get
            {
                // Same parse-once rule as RangeMin, applied to RangeMaxString.
                if (rangeMaxSet == false)
                {
                    if (string.IsNullOrEmpty(RangeMaxString) == false)
                    {
                        string rangeMaxText = RangeMaxString.Replace(".", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
                        Double valueMax;
                        if (Double.TryParse(rangeMaxText, out valueMax))
                            rangeMaxInternal = valueMax;
                    }
                    rangeMaxSet = true;
                }
                return rangeMaxInternal;
            }
            set
            {
                rangeMaxInternal = value;
                rangeMaxSet = true;
            }
        }

        /// <summary>
        /// True only when both limits parsed or were set; reading it triggers the parsing of both.
        /// </summary>
        [XmlIgnore]
        public bool IsRangeAvailable
        {
            get
            {
                return (RangeMin.HasValue && RangeMax.HasValue);
            }
        }
        public CommandDouble() : base() { }
    }
}
