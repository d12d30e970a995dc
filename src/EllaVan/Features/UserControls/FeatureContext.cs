/*
 * Holds a serial device and a user settings manager together in one object; the constructor sets
 * both, and the public setters can replace either later.
 */
using EllaVan.UserSettings;
using EllaVan.SerialConnection;

namespace EllaVan.Features.UserControls
{
    public class FeatureContext
    {
        public SerialDevice SerialDevice { get; set; }
        public UserSettingsManager UserSettingsManager { get; set; }

        public FeatureContext(SerialDevice SerialDevice, UserSettingsManager UserSettingsManager)
        {
            this.SerialDevice = SerialDevice;
            this.UserSettingsManager = UserSettingsManager;
        }
    }
}
