using DorraVia.Drasavan.Features;

namespace EllaVan.Features.UserControls
{
    /// <summary>
    /// Common base of the Int32 command controls (numeric up/down or slider) that the Int32
    /// factory returns. Holds the feature and sends one value.
    /// </summary>
    public class UserControlCommandInt32 : UserControlBaseCommand
    {
        protected CommandInt32 feature;

        public override Feature GetFeature()
        {
            return feature;
        }

        public void SendCommand(int value)
        {
            // Without a device, nothing is sent.
            if (FeatureContext.SerialDevice != null)
            {
                var msg = DorraVia.ProtocolTranslator.ProtocolXmlTranslator.GetMsg(feature, value);
                FeatureContext.SerialDevice.Write(msg.ToArray(), 0, msg.Count);
            }
        }
    }
}
