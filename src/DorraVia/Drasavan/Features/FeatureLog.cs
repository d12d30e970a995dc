/*
 * Records samples of one feature from one serial device, and groups such logs for saving. A log
 * built from a feature names itself from the feature and device and picks a sample type. AddSample
 * then appends a sample only while the log is enabled and only for messages from the named device,
 * letting the protocol translator decode them. Listeners are told about each added sample and each
 * clear.
 */
using System;
using System.Collections.Generic;
using DorraVia.ProtocolTranslator;
using System.Xml.Serialization;

namespace DorraVia.Drasavan.Features
{
    [Serializable]
    public class FeatureLogCollection
    {
        public List<FeatureLog> FeatureLogs { get; set; }

        public FeatureLogCollection()
        {
            this.FeatureLogs = new List<FeatureLog>();
        }
    }

    
    [Serializable]
    public class FeatureLog
    {
        /// <summary>
        /// Not serialized, so a log read back from XML through the parameterless constructor has no
        /// feature and no sample type.
        /// </summary>
        [XmlIgnore]
        public Feature feature;

        [XmlArray("SampleList"), XmlArrayItem("SamplePoint")]
        public List<FeatureSample> SampleLog { get; set; }

        [XmlIgnore]
        public Type FeatureSampleType;

        [XmlElement("Name")]
        public string Name { get; set; }

        [XmlElement("SerialDeviceName")]
        public string SerialDeviceName { get; set; }

        [XmlIgnore]
        public bool Enabled
        {
            get
            {
                return enabled;
            }
            // Every set clears the samples and raises LogClearedEvent, even when the value does
            // not change.
            set
            {
                this.enabled = value;
                this.Clear();
            }
        }
        [XmlIgnore]
        private bool enabled = false;

        public event EventHandler LogDataAddedEvent;
        private void NotifyLogDataAdded()
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot leave a null to invoke.
            EventHandler handler = LogDataAddedEvent;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        public event EventHandler LogClearedEvent;
        private void NotifyLogCleared()
        {
            EventHandler handler = LogClearedEvent;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }



        /// <summary>
        /// Parameterless, as XmlSerializer needs; it leaves feature and FeatureSampleType null.
        /// </summary>
        public FeatureLog()
        {
            this.SampleLog = new List<FeatureSample>();
            
        }

        public FeatureLog(Feature Feature, string serialDeviceName)
        {
            this.feature = Feature;
            this.SerialDeviceName = serialDeviceName;
            // Example: feature "Temp" with Id 3 and SubId 1 on device "Dev1" gives "Temp (3,
            // 1)(Dev1)".
            this.Name = this.feature.Name + " (" + this.feature.Id + ", " + this.feature.SubId + ")(" + this.SerialDeviceName + ")";

            this.setType();

            this.SampleLog = new List<FeatureSample>();
        }

        public void AddSample(List<Byte> msg, EllaVan.SerialConnection.SerialDevice device)
        {
            // Messages from other devices, or that arrive while disabled, are dropped; a message
            // the translator rejects adds nothing and raises no event.
            if ((this.Enabled == true) && device.Name == this.SerialDeviceName)
            {
                FeatureSample newFeatureSample;
                if (ProtocolXmlTranslator.TryProcessEventMsg(msg, this.feature, out newFeatureSample))
                {
                    this.SampleLog.Add(newFeatureSample);
                    this.NotifyLogDataAdded();
                }
            }
        }

        public void Clear()
        {
            this.SampleLog.Clear();
            this.NotifyLogCleared();
        }

        private void setType()
        {
            // A feature of none of these types leaves FeatureSampleType null.
            if (this.feature is EventDouble || this.feature is CommandDouble)
                this.FeatureSampleType = typeof(FeatureSampleDouble);

            else if (this.feature is EventInt32 || this.feature is CommandInt32)
                this.FeatureSampleType = typeof(FeatureSampleInt);

            else if (this.feature is EventBool || this.feature is CommandBool)
                this.FeatureSampleType = typeof(FeatureSampleBool);

            else if (this.feature is EventText || this.feature is CommandText)
                this.FeatureSampleType = typeof(FeatureSampleText);

        }
    }
}
