/*
 * Defines one timestamped sample type per kind of value: bool, int, double and text. Each type has
 * a parameterless constructor, which XmlSerializer needs to create instances when reading, and a
 * constructor that sets the time stamp and value together.
 */
using System;
using System.Xml.Serialization;

namespace DorraVia.Drasavan.Features
{
    /// <summary>
    /// One decoded value with its time stamp. The subclasses are named here so XmlSerializer can
    /// write and read a SampleLog that holds them.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(FeatureSampleBool))]
    [XmlInclude(typeof(FeatureSampleInt))]
    [XmlInclude(typeof(FeatureSampleDouble))]
    [XmlInclude(typeof(FeatureSampleText))]
    public abstract class FeatureSample
    {
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// Used by the parameterless subclass constructors; TimeStamp stays default(DateTime) until
        /// set.
        /// </summary>
        protected FeatureSample() { }

        protected FeatureSample(DateTime timeStamp)
        {
            TimeStamp = timeStamp;
        }
    }

    [Serializable]
    public class FeatureSampleBool : FeatureSample
    {
        public bool Value { get; set; }
        public FeatureSampleBool() { }
        public FeatureSampleBool(DateTime timeStamp, bool value) : base(timeStamp) { Value = value; }
    }

    [Serializable]
    public class FeatureSampleInt : FeatureSample
    {
        public int Value { get; set; }
        public FeatureSampleInt() { }
        public FeatureSampleInt(DateTime timeStamp, int value) : base(timeStamp) { Value = value; }
    }

    [Serializable]
    public class FeatureSampleDouble : FeatureSample
    {
        public double Value { get; set; }
        public FeatureSampleDouble() { }
        public FeatureSampleDouble(DateTime timeStamp, double value) : base(timeStamp) { Value = value; }
    }

    [Serializable]
    public class FeatureSampleText : FeatureSample
    {
        /// <summary>
        /// May be null; the CSV export passes it through unchanged.
        /// </summary>
        public string Value { get; set; }
        public FeatureSampleText() { }
        public FeatureSampleText(DateTime timeStamp, string value) : base(timeStamp) { Value = value; }
    }
}
