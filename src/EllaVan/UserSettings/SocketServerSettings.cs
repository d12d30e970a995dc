using EllaVan.Properties;

namespace EllaVan.UserSettings
{
    /// <summary>
    ///     User custom setting related to SocketServer. 
    /// </summary>
    public class SocketServerSettings
    {
        // Port Number
        public int PortNumber
        {
            // Values go straight through to Settings.Default without a range check, and nothing
            // here saves them.
            get { return Settings.Default.SocketServer_PortNumber; }
            set { Settings.Default.SocketServer_PortNumber = value; }
        }

        // Client Heartbeat
        public int ClientHeartBeat
        {
            get { return Settings.Default.SocketServer_ClientHeartbeat; }
            set { Settings.Default.SocketServer_ClientHeartbeat = value; }
        }

        /// <summary>
        ///     Reset user settings of 'SocketServer' to default.
        /// </summary>
        public void ResetToDefault()
        {
            // These names must match the settings properties exactly, so renaming one means
            // updating these strings.
            UserSettingsManager.ResetOneSetting("SocketServer_ClientHeartbeat");
            UserSettingsManager.ResetOneSetting("SocketServer_PortNumber");
        }
    }
}
