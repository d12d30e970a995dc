/*
 * Defines the event feature types: a plain event and typed variants for boolean, double, 32-bit
 * integer and text values. Each overrides TypeString with a fixed label, which XmlIgnore keeps out
 * of the file. The numeric variants hold their range bounds as text in "Mn" and "Mx" and parse
 * them into nullable values on first read, caching the result. IsRangeAvailable reports whether
 * both bounds exist. Before parsing, the double variant swaps "." for the current culture's
 * decimal separator, so text written with "." parses under a culture that uses another separator.
 */
using System;
using System.Xml.Serialization;

namespace DorraVia.Drasavan.Features
{
    /// <summary>
    /// Base for the event features; it adds only its type label, and the typed variants below
    /// derive from it.
    /// </summary>
    [Serializable]
    public class Event : Feature
    {
        [XmlIgnore]
        public override string TypeString
        {
            get
            {
                return "Event()";
            }
        }
        public Event() : base() { }
    }

    [Serializable]
    public class EventBool : Event
    {
        [XmlIgnore]
        public override string TypeString
        {
            get
            {
                return "Event(Bool)";
            }
        }

        /// <summary>
        /// Stored under "B1", with FalseText under "B0"; nothing in this class reads either text.
        /// </summary>
        [XmlElement("B1")]
        public string TrueText { get; set; }

        [XmlElement("B0")]
        public string FalseText { get; set; }

        public EventBool() : base() { }
    }
    [Serializable]
    public class EventDouble : Event
    {
        [XmlIgnore]
        public override string TypeString
        {
            get
            {
                return "Event(Double)";
            }
        }

        [XmlElement("U")]
        public string Unit { get; set; }

        /// <summary>
        /// Format text for values, kept as written under "Vf"; nothing here applies it.
        /// </summary>
        [XmlElement("Vf")]
        public string ValueFormat { get; set; }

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
                // Runs once: after the first read, or after any set, changes to RangeMinString are
                // no longer seen. Empty or unparsable text leaves null, with no retry.
                if (rangeMinSet == false)
                {
                    if (string.IsNullOrEmpty(RangeMinString) == false)
                    {
                        // The file writes "." as the decimal point, but TryParse uses the current
                        // culture. With a "," culture, "2.5" becomes "2,5" and parses as 2.5. Only
                        // a copy is changed, so RangeMinString keeps the text as it was written.
                        string rangeMinText = RangeMinString.Replace(".", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
                        Double valueMin;
                        if (Double.TryParse(rangeMinText, out valueMin))
                            rangeMinInternal = valueMin;
                    }

                    rangeMinSet = true;
                }
                return rangeMinInternal;

            }
            set
            {
                // Sets the parsed value only; RangeMinString keeps its earlier text, which is no
                // longer parsed.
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
                // The same one-time parse as RangeMin. A failed parse leaves null and still sets
                // the flag, so IsRangeAvailable stays false.
                if (rangeMaxSet == false)
                {
                    if (string.IsNullOrEmpty(RangeMaxString) == false)
                    {
                        // Same swap to the current decimal separator as RangeMin, on a copy;
                        // RangeMaxString keeps its text.
                        string rangeMaxText = RangeMaxString.Replace(".", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
                        Double valueMax;
                        if (Double.TryParse(rangeMaxText, out valueMax))
                            rangeMaxInternal = valueMax;
                    }

                    rangeMaxSet = true;
                }
                return rangeMaxInternal;
            }
            // Sets the parsed value only; RangeMaxString is not updated and no longer parsed.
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
                // Both bounds must have values; with only "Mn" present, this is false.
                return (RangeMin.HasValue && RangeMax.HasValue);
            }
        }
        public EventDouble() : base() { }
    }
    [Serializable]
    public class EventInt32 : Event
    {
        [XmlIgnore]
        public override string TypeString
        {
            get
            {
                return "Event(Int32)";
            }
        }

        /// <summary>
        /// Unit text stored under "U", as in EventDouble.
        /// </summary>
        [XmlElement("U")]
        public string Unit { get; set; }

        [XmlElement("Vf")]
        public string ValueFormat { get; set; }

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
                if (rangeMinSet == false)
                {
                    // Integer parse with the current culture and no separator swap: "10" gives 10,
                    // while "10.0", or a value beyond the Int32 range, fails and leaves null.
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
                    // The same cached parse as RangeMin; once the flag is set, only the setter
                    // changes the value.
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
                // Needs both bounds; setting either one to null through its setter makes this
                // false again.
                return (RangeMin.HasValue && RangeMax.HasValue);
            }
        }
        public EventInt32() : base() { }
    }
    [Serializable]
    public class EventText : Event
    {
        [XmlIgnore]
        public override string TypeString
        {
            get
            {
                return "Event(Text)";
            }
        }

        /// <summary>
        /// Maximum text length, stored under "Mx" like CommandText. Unlike in the numeric types,
        /// this element is an int, not text.
        /// </summary>
        [XmlElement("Mx")]
        public int MaxLength { get; set; }

        public EventText() : base() { }
    }
}
