/*
 * Defines the error kind and text carried by SerialDevice.ErrorEvent; the arguments are fixed at
 * construction, and Error holds only NONE and FATAL.
 */
using System;

using System.Windows.Forms;


namespace EllaVan.SerialConnection
{
    public class SerialDeviceError
    {
        public enum Error { NONE, FATAL };

        public SerialDeviceError()
        {
        }
    }

    public class SerialDeviceErrorArgs : EventArgs
    {
        public SerialDeviceError.Error Error_type { get; private set; }
        public string Description { get; private set; }

        public SerialDeviceErrorArgs(SerialDeviceError.Error error_type, string description)
        {
            Error_type = error_type;
            Description = description;
        }

    }
}
