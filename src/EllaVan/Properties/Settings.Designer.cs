namespace EllaVan.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public Settings() {
        }
        
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("78, 192, 239")]
        public global::System.Drawing.Color GroupColor_0 {
            get {
                return ((global::System.Drawing.Color)(this["GroupColor_0"]));
            }
            set {
                this["GroupColor_0"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("243, 146, 0")]
        public global::System.Drawing.Color GroupColor_1 {
            get {
                return ((global::System.Drawing.Color)(this["GroupColor_1"]));
            }
            set {
                this["GroupColor_1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 101, 176")]
        public global::System.Drawing.Color GroupColor_2 {
            get {
                return ((global::System.Drawing.Color)(this["GroupColor_2"]));
            }
            set {
                this["GroupColor_2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 192, 255")]
        public global::System.Drawing.Color GroupColor_3 {
            get {
                return ((global::System.Drawing.Color)(this["GroupColor_3"]));
            }
            set {
                this["GroupColor_3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 224, 192")]
        public global::System.Drawing.Color GroupColor_4 {
            get {
                return ((global::System.Drawing.Color)(this["GroupColor_4"]));
            }
            set {
                this["GroupColor_4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 255, 192")]
        public global::System.Drawing.Color GroupColor_5 {
            get {
                return ((global::System.Drawing.Color)(this["GroupColor_5"]));
            }
            set {
                this["GroupColor_5"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("192, 255, 192")]
        public global::System.Drawing.Color GroupColor_6 {
            get {
                return ((global::System.Drawing.Color)(this["GroupColor_6"]));
            }
            set {
                this["GroupColor_6"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("192, 255, 255")]
        public global::System.Drawing.Color GroupColor_7 {
            get {
                return ((global::System.Drawing.Color)(this["GroupColor_7"]));
            }
            set {
                this["GroupColor_7"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("192, 192, 255")]
        public global::System.Drawing.Color GroupColor_8 {
            get {
                return ((global::System.Drawing.Color)(this["GroupColor_8"]));
            }
            set {
                this["GroupColor_8"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 192, 255")]
        public global::System.Drawing.Color GroupColor_9 {
            get {
                return ((global::System.Drawing.Color)(this["GroupColor_9"]));
            }
            set {
                this["GroupColor_9"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 13, 13")]
        public global::System.Drawing.Color GroupColor_10 {
            get {
                return ((global::System.Drawing.Color)(this["GroupColor_10"]));
            }
            set {
                this["GroupColor_10"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("13, 255, 13")]
        public global::System.Drawing.Color GroupColor_11 {
            get {
                return ((global::System.Drawing.Color)(this["GroupColor_11"]));
            }
            set {
                this["GroupColor_11"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("62, 62, 255")]
        public global::System.Drawing.Color GroupColor_12 {
            get {
                return ((global::System.Drawing.Color)(this["GroupColor_12"]));
            }
            set {
                this["GroupColor_12"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("128, 255, 128")]
        public global::System.Drawing.Color GroupColor_13 {
            get {
                return ((global::System.Drawing.Color)(this["GroupColor_13"]));
            }
            set {
                this["GroupColor_13"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("128, 255, 255")]
        public global::System.Drawing.Color GroupColor_14 {
            get {
                return ((global::System.Drawing.Color)(this["GroupColor_14"]));
            }
            set {
                this["GroupColor_14"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("128, 128, 255")]
        public global::System.Drawing.Color GroupColor_15 {
            get {
                return ((global::System.Drawing.Color)(this["GroupColor_15"]));
            }
            set {
                this["GroupColor_15"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 128, 255")]
        public global::System.Drawing.Color GroupColor_16 {
            get {
                return ((global::System.Drawing.Color)(this["GroupColor_16"]));
            }
            set {
                this["GroupColor_16"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 128, 0")]
        public global::System.Drawing.Color GroupColor_17 {
            get {
                return ((global::System.Drawing.Color)(this["GroupColor_17"]));
            }
            set {
                this["GroupColor_17"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Yellow")]
        public global::System.Drawing.Color GroupColor_18 {
            get {
                return ((global::System.Drawing.Color)(this["GroupColor_18"]));
            }
            set {
                this["GroupColor_18"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Lime")]
        public global::System.Drawing.Color GroupColor_19 {
            get {
                return ((global::System.Drawing.Color)(this["GroupColor_19"]));
            }
            set {
                this["GroupColor_19"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Aqua")]
        public global::System.Drawing.Color GroupColor_20 {
            get {
                return ((global::System.Drawing.Color)(this["GroupColor_20"]));
            }
            set {
                this["GroupColor_20"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Silver")]
        public global::System.Drawing.Color DashBoard_BackColor_Run {
            get {
                return ((global::System.Drawing.Color)(this["DashBoard_BackColor_Run"]));
            }
            set {
                this["DashBoard_BackColor_Run"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Fuchsia")]
        public global::System.Drawing.Color DashBoard_BackColor_Edit {
            get {
                return ((global::System.Drawing.Color)(this["DashBoard_BackColor_Edit"]));
            }
            set {
                this["DashBoard_BackColor_Edit"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Microsoft Sans Serif, 12pt")]
        public global::System.Drawing.Font Feature_Font {
            get {
                return ((global::System.Drawing.Font)(this["Feature_Font"]));
            }
            set {
                this["Feature_Font"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color Feature_Font_Color {
            get {
                return ((global::System.Drawing.Color)(this["Feature_Font_Color"]));
            }
            set {
                this["Feature_Font_Color"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200, 90")]
        public global::System.Drawing.Size Feature_2_Row_Size {
            get {
                return ((global::System.Drawing.Size)(this["Feature_2_Row_Size"]));
            }
            set {
                this["Feature_2_Row_Size"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200, 250")]
        public global::System.Drawing.Size Feature_Gauge_Size {
            get {
                return ((global::System.Drawing.Size)(this["Feature_Gauge_Size"]));
            }
            set {
                this["Feature_Gauge_Size"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200, 115")]
        public global::System.Drawing.Size Feature_3_Row_Size {
            get {
                return ((global::System.Drawing.Size)(this["Feature_3_Row_Size"]));
            }
            set {
                this["Feature_3_Row_Size"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Numerical Up/Down")]
        public string Feature_CmdInt32_Type {
            get {
                return ((string)(this["Feature_CmdInt32_Type"]));
            }
            set {
                this["Feature_CmdInt32_Type"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200, 50")]
        public global::System.Drawing.Size Feature_1_Row_Size {
            get {
                return ((global::System.Drawing.Size)(this["Feature_1_Row_Size"]));
            }
            set {
                this["Feature_1_Row_Size"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SerialDevice_ComPort_Name {
            get {
                return ((string)(this["SerialDevice_ComPort_Name"]));
            }
            set {
                this["SerialDevice_ComPort_Name"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("19200")]
        public int SerialDevice_ComPort_Baudrate {
            get {
                return ((int)(this["SerialDevice_ComPort_Baudrate"]));
            }
            set {
                this["SerialDevice_ComPort_Baudrate"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("One")]
        public global::System.IO.Ports.StopBits SerialDevice_ComPort_StopBits {
            get {
                return ((global::System.IO.Ports.StopBits)(this["SerialDevice_ComPort_StopBits"]));
            }
            set {
                this["SerialDevice_ComPort_StopBits"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public int SerialDevice_ComPort_DataBits {
            get {
                return ((int)(this["SerialDevice_ComPort_DataBits"]));
            }
            set {
                this["SerialDevice_ComPort_DataBits"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::System.IO.Ports.Handshake SerialDevice_ComPort_Handshake {
            get {
                return ((global::System.IO.Ports.Handshake)(this["SerialDevice_ComPort_Handshake"]));
            }
            set {
                this["SerialDevice_ComPort_Handshake"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::System.IO.Ports.Parity SerialDevice_ComPort_Parity {
            get {
                return ((global::System.IO.Ports.Parity)(this["SerialDevice_ComPort_Parity"]));
            }
            set {
                this["SerialDevice_ComPort_Parity"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("BUTTONS")]
        public string Feature_Command_Enum_Type {
            get {
                return ((string)(this["Feature_Command_Enum_Type"]));
            }
            set {
                this["Feature_Command_Enum_Type"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("41414")]
        public int SocketServer_PortNumber {
            get {
                return ((int)(this["SocketServer_PortNumber"]));
            }
            set {
                this["SocketServer_PortNumber"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5000")]
        public int SocketServer_ClientHeartbeat {
            get {
                return ((int)(this["SocketServer_ClientHeartbeat"]));
            }
            set {
                this["SocketServer_ClientHeartbeat"] = value;
            }
        }
    }
}
