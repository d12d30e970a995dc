using DorraVia.Drasavan.Features;

namespace EllaVan.Features.UserControls
{
    /// <summary>
    /// Common base of the enum command controls (buttons or menu) that the enum factory returns.
    /// Holds the feature and sends one chosen pair value.
    /// </summary>
    public class UserControlCommandEnum : UserControlBaseCommand
    {
        protected CommandEnum feature;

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
