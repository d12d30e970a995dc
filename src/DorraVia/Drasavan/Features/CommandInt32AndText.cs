/*
 * Defines two command feature types for XML feature files: a 32-bit integer command with a unit
 * and an optional range, and a text command with a length limit. The range bounds are stored as
 * text under short element names and parsed into nullable integers on first read. The parsed
 * result is cached, so later edits to the text are not seen. Both types report a fixed type label
 * that is not serialized.
 */
using System;
using System.Xml.Serialization;

namespace DorraVia.Drasavan.Features
{
    [Serializable]
    public class CommandInt32 : Command
    {
        [XmlIgnore]
        public override string TypeString
        {
            get
            {
                return "Command(Int32)";
            }
        }

        [XmlElement("U")]
        public string Unit { get; set; }

        /// <summary>
        /// Raw bound text as it sits in the "Mn" element; RangeMin parses it once and keeps the
        /// result.
        /// </summary>
        [XmlElement("Mn")]
        public string RangeMinString { get; set; }
        [XmlIgnore]
        private bool rangeMinSet = false;
        [XmlIgnore]
        private int? rangeMinInternal = null;
        [XmlIgnore]
        public int? RangeMin
        {
            get
            {
                // Parses only on the first read. Missing, empty or unparsable text leaves null and
                // still marks the value as set, so there is no retry: "-5" gives -5, while "1.5"
                // or "3000000000" gives null.
                if (rangeMinSet == false)
                {
                    if (string.IsNullOrEmpty(RangeMinString) == false)
                    {
                        int valueMin;
                        if (int.TryParse(RangeMinString, out valueMin))
                            rangeMinInternal = valueMin;
                    }

                    rangeMinSet = true;
                }
                return rangeMinInternal;
            }
            set
            {
                // Sets only the parsed value; RangeMinString is not updated, so a saved XML file
                // keeps the old text, which is no longer parsed.
                rangeMinInternal = value;
                rangeMinSet = true;
            }
        }
        [XmlElement("Mx")]
        public string RangeMaxString { get; set; }
        [XmlIgnore]
        private bool rangeMaxSet = false;
        [XmlIgnore]
        private int? rangeMaxInternal = null;
        [XmlIgnore]
        public int? RangeMax
        {
            get
            {
                if (rangeMaxSet == false)
                {
                    if (string.IsNullOrEmpty(RangeMaxString) == false)
                    {
                        int valueMax;
                        if (int.TryParse(RangeMaxString, out valueMax))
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
        [XmlIgnore]
        public bool IsRangeAvailable
        {
            get
            {
                // True only when both bounds parsed or were set; one bound alone is not enough.
                return (RangeMin.HasValue && RangeMax.HasValue);
            }
        }
        public CommandInt32() : base() { }


    }
    [Serializable]
    public class CommandText : Command
    {
        [XmlIgnore]
        public override string TypeString
        {
            get
            {
                return "Command(Text)";
            }
        }

        /// <summary>
        /// Shares the "Mx" element name with RangeMaxString of CommandInt32; they belong to
        /// different types, so the names do not clash.
        /// </summary>
        [XmlElement("Mx")]
        public int MaxLength { get; set; }

        public CommandText() : base() { }
    }
}
