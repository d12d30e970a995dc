using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;

namespace DorraVia.Drasavan.Features
{
    /// <summary>
    /// Layout of a number event control: a dial gauge or name, value and a horizontal bar.
    /// </summary>
    public enum ValuePresentationType { GAUGE, HORIZONTAL_VALUE_BAR }

    /// <summary>
    /// The look of one feature control. Color does not serialize, so each colour is written as its
    /// ARGB value; the font is the font converter's string.
    /// </summary>
    [Serializable]
    public class SkinSettings
    {
        [XmlIgnore]
        public Color BackColor { get; set; }

        [XmlElement("BackColor")]
        public int BackColorArgb
        {
            get { return BackColor.ToArgb(); }
            set { BackColor = Color.FromArgb(value); }
        }

        [XmlIgnore]
        public Color FontColor { get; set; }

        [XmlElement("FontColor")]
        public int FontColorArgb
        {
            get { return FontColor.ToArgb(); }
            set { FontColor = Color.FromArgb(value); }
        }

        public string Font { get; set; }
        public Point Location { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        public SkinSettings() { }
    }

    [Serializable]
    public class SkinSettingsEventDouble : SkinSettings
    {
        public ValuePresentationType LayoutType { get; set; }
    }

    [Serializable]
    public class SkinSettingsEventInt : SkinSettings
    {
        public ValuePresentationType LayoutType { get; set; }
    }

    /// <summary>
    /// Each element name picks the settings class, as FeatureRootElement does for features.
    /// </summary>
    [Serializable]
    public class SkinSettingsRootElement
    {
        [XmlElement("S", Type = typeof(SkinSettings))]
        [XmlElement("Sd", Type = typeof(SkinSettingsEventDouble))]
        [XmlElement("Si", Type = typeof(SkinSettingsEventInt))]
        public SkinSettings Settings { get; set; }

        public SkinSettingsRootElement() { }
    }

    /// <summary>
    /// A feature's identity with its look; TrySetSkin matches on the identity.
    /// </summary>
    [Serializable]
    public class Skin
    {
        public FeatureRootElement FeatureRoot { get; set; }
        public SkinSettingsRootElement SettingsRoot { get; set; }

        public Skin() { }
    }

    [Serializable]
    public class SkinList
    {
        public List<Skin> Skins { get; set; }

        public SkinList()
        {
            Skins = new List<Skin>();
        }
    }
}
